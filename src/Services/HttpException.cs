using System;
using System.Net;

namespace SyroFen.CytaVik.Services {
	/// <summary>
	/// Ends an HTTP request: HttpServer answers with Code.
	/// </summary>
	internal class HttpException : Exception {
		public HttpStatusCode Code { get; private set; }

		public HttpException (string message, HttpStatusCode code) : base (message) {
			this.Code = code;
		}

		public HttpException (HttpStatusCode code) : this (code.ToString ( ), code) {
		}
	}
}
