using System;
using System.Text;

namespace SyroFen.CytaVik.Services
{
	/// <summary>
	/// Tells a bar code reader, which types a code as fast keystrokes ended by Enter, from a person
	/// typing. Digits are collected while they come less than MaxInterval apart; a pause starts a
	/// new code. A code is Valid once it is long enough and its last digit is recent.
	/// </summary>
	public static class BarCodeReaderService
	{
		private const int MaxInterval = 50;
		private const int MinLength = 8;

		private static readonly StringBuilder code = new StringBuilder();
		private static DateTime lastKey = DateTime.MinValue;

		public static string Code
		{
			get { return code.ToString(); }
		}

		public static bool Valid
		{
			get { return code.Length >= MinLength && (DateTime.Now - lastKey).TotalMilliseconds <= MaxInterval * 4; }
		}

		/// <summary>
		/// Translates the key value of a KeyDown (top row or numeric pad) to its digit.
		/// </summary>
		public static bool Translate(char keyValue, out char c)
		{
			if (keyValue >= '0' && keyValue <= '9')
				c = keyValue;
			else if (keyValue >= (char)0x60 && keyValue <= (char)0x69)
				c = (char)('0' + keyValue - 0x60);
			else
				c = '\0';
			return c != '\0';
		}

		/// <summary>
		/// Adds a digit. Returns true when it continues a fast sequence, false when it starts a new
		/// one (the caller then remembers the state of the control the keys went to, to undo them if
		/// they turn out to be a code).
		/// </summary>
		public static bool Add(char c)
		{
			DateTime now = DateTime.Now;
			bool continued = code.Length > 0 && (now - lastKey).TotalMilliseconds <= MaxInterval;
			if (!continued)
				code.Clear();
			code.Append(c);
			lastKey = now;
			return continued;
		}

		public static void Reset()
		{
			code.Clear();
			lastKey = DateTime.MinValue;
		}
	}
}
