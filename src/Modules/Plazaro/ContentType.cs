/*
 * MIME type strings that CreateRequest sets as the Content-Type of a POST body.
 */
namespace SyroFen.CytaVik.Modules.Plazaro
{
    public class ContentType
    {
        public const string Json = "application/json";
        public const string Query = "application/x-www-form-urlencoded";
    }
}
