using System;
using custom_exception;

namespace licensing
{
	/// <summary>
	/// CCustomExceptionHandler is used to create CCustomException objects based
	/// on their data type. CCustomException is a lean nice 'n easy constructor.
	/// </summary>
	public class CCustomExceptionHandler
	{
		private const String COMP_SOURCE = "Licensing";
		private const String COMMA_SPACE = ", ";
		
		public CCustomExceptionHandler()
		{
		}

		#region "CCustomException Creator"


		/// <summary>
		/// Location becomes "className, functionName". The source is always "Licensing".
		/// </summary>
		public static CCustomException CreateException(uint errorID, 
			String className, 
			String functionName, 
			String trace)
		{
			return new CCustomException(
				errorID,
				COMP_SOURCE,
				className + COMMA_SPACE + functionName,
				trace);
		}
		#endregion
	}
}
