/*
 * Checks how CCustomException finds an error number, either from its own type or from the digits
 * before the pipe in another exception's Source, and that Rethrow keeps a custom exception or
 * builds one from that number.
 */
using System;
using custom_exception;
using Xunit;

namespace Security.Tests
{
	public class CustomExceptionTests
	{
		[Fact]
		public void CheckErrorIDExsistsNeedsANumberBeforeThePipe()
		{
			Assert.True(CCustomException.CheckErrorIDExsists(new CCustomException(7u, "src", "here", "")));
			Assert.True(CCustomException.CheckErrorIDExsists(new Exception { Source = "3456|mscorlib" }));
			Assert.False(CCustomException.CheckErrorIDExsists(new Exception { Source = "mscorlib" }));
			// The part before the pipe must parse as an unsigned number, so "a|b" carries no error
			// number.
			Assert.False(CCustomException.CheckErrorIDExsists(new Exception { Source = "a|b" }));
		}

		[Fact]
		public void RethrowKeepsACustomExceptionAndNumbersAnyOther()
		{
			CCustomException custom = new CCustomException(7u, "src", "here", "");
			Assert.Same(custom, Assert.Throws<CCustomException>(() => CCustomException.Rethrow(custom)));
			CCustomException rethrown = Assert.Throws<CCustomException>(() => CCustomException.Rethrow(new InvalidOperationException { Source = "3458|System" }));
			// SplitSource takes 3458 from before the pipe and leaves "System" as the new Source.
			Assert.Equal(3458u, rethrown.ErrorID);
			Assert.Equal("System", rethrown.Source);
		}
	}
}
