/*
 * Checks that ToFullString renders an exception chain outer first, with each exception's header,
 * message and stack trace, and renders null as an empty string.
 */
using System;
using Xunit;

namespace Obravel.Extentions.Tests
{
    /// <summary>
    /// Тесты <see cref="ExceptionExt" />
    /// </summary>
    public class ExceptionExtTests
    {
        [Fact]
        public void ToFullStringIncludesInnerExceptions()
        {
            Exception caught = null;
            try
            {
                // The exceptions are actually thrown so that StackTrace is filled in for both;
                // merely constructing them leaves it empty.
                try
                {
                    throw new ArgumentException("inner");
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("outer", ex);
                }
            }
            catch (Exception ex)
            {
                caught = ex;
            }

            string text = caught.ToFullString();

            // Each header has the form "Exception of type 'Name': message". The outer one must
            // start the text at index 0 and the inner one must follow it.
            int outer = text.IndexOf("Exception of type 'InvalidOperationException': outer");
            int inner = text.IndexOf("Exception of type 'ArgumentException': inner");
            Assert.True(outer == 0 && inner > outer, text);
            Assert.Contains(caught.StackTrace, text);
            Assert.Contains(caught.InnerException.StackTrace, text);
            Assert.Equal(string.Empty, ((Exception)null).ToFullString());
        }
    }
}
