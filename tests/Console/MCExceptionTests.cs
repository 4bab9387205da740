using System;
using System.Net;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // Every error the console shows goes through MCException: a failure is mapped to a code, and the
    // text is looked up in Messages by that code as 8 hex digits, then filled with the arguments.
    public class MCExceptionTests
    {
        [Fact]
        public void LocalizedMessage_IsLookedUpByTheMappedCodeAndFilledIn()
        {
            MCException unknownHost = new MCException(new WebException("raw text", WebExceptionStatus.NameResolutionFailure));
            Assert.Equal((uint)MCErrorCodes.NameResolutionFailure, unknownHost.errorNumber);
            string text = unknownHost.localizedMessage;
            Assert.DoesNotContain("raw text", text);
            Assert.EndsWith("Error code: 0000C807", text);

            MCException wrongFile = new MCException(MCErrorCodes.OSDorSPRJFileOnly);
            wrongFile.formatObjects.Add("notes.txt");
            Assert.Contains("notes.txt", wrongFile.localizedMessage);
        }
    }
}
