using System;
using System.Globalization;

namespace custom_exception
{
	/// <summary>
	/// The company's exception: an error number, the component that raised it and where.
	/// An exception of another type carries its number in Source as "number|source".
	/// </summary>
	public class CCustomException : Exception
	{
		private const char PIPE = '|';

		private uint errorID;
		private string trace;

		public CCustomException()
		{
		}

		public CCustomException(uint errorID, string source, string location, string trace)
			: base(errorID.ToString(CultureInfo.InvariantCulture) + PIPE + location)
		{
			this.errorID = errorID;
			this.trace = trace;
			Source = source;
		}

		public uint ErrorID
		{
			get { return errorID; }
		}

		public override string StackTrace
		{
			get { return trace ?? base.StackTrace; }
		}

		/// <summary>
		/// True when the exception already carries an error number.
		/// </summary>
		public static bool CheckErrorIDExsists(Exception ex)
		{
			uint errorID;
			string source;
			return ex is CCustomException || SplitSource(ex.Source, out errorID, out source);
		}

		/// <summary>
		/// Throws the exception as a CCustomException, with the number that its Source carries.
		/// </summary>
		public static void Rethrow(Exception ex)
		{
			CCustomException custom = ex as CCustomException;
			if (custom == null)
			{
				uint errorID;
				string source;
				SplitSource(ex.Source, out errorID, out source);
				custom = new CCustomException(errorID, source, ex.Message, ex.StackTrace);
			}
			throw custom;
		}

		private static bool SplitSource(string text, out uint errorID, out string source)
		{
			int pipe = (text == null) ? -1 : text.IndexOf(PIPE);
			source = (pipe < 0) ? text : text.Substring(pipe + 1);
			errorID = 0;
			return pipe > 0 && uint.TryParse(text.Substring(0, pipe), NumberStyles.None, CultureInfo.InvariantCulture, out errorID);
		}
	}
}
