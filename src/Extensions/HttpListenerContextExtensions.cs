using System.Net;
using System.Text;

namespace SyroFen.CytaVik.Extensions
{
    public static class HttpListenerContextExtensions
    {
        /// <summary>
        /// Sets the status and writes the text as UTF-8; the caller closes the response.
        /// </summary>
        public static void SendResponse(this HttpListenerContext context, string text, HttpStatusCode statusCode)
        {
            var buffer = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = (int)statusCode;
            context.Response.OutputStream.Write(buffer, 0, buffer.Length);
        }
    }
}
