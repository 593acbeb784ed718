/*
 * Builds the exceptions the controller throws, giving each this component's source name and a
 * location made of the class and function names.
 */
using System;
namespace LdapAuthenticationInterfaceController
{
	public class CCustomExceptionHandler : custom_exception.CCustomException
	{
		/// <summary>
		/// Constructor class.
		/// </summary>
		public CCustomExceptionHandler() : base()
		{ 

		}
		/// <summary>
		/// Object construction.
		/// </summary>
      
		public static custom_exception.CCustomException CreateException(uint ErrorID, string ClassName, string FunctionName, string Trace)
		{
			// For example, class "C" and function "Open" give the location "C, Open".
			return new custom_exception.CCustomException(ErrorID, CCCConstants.COMP_SOURCE, ClassName + CCCConstants.COMMA_SPACE + FunctionName, Trace);
		}

	}
}
