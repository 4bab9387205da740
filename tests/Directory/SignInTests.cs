using System.Net;
using DallaDex.Management;
using DallaDex.Tests.Remoting;
using Xunit;

namespace DallaDex.Tests.Directory
{
    // The server's sign-in (the console's connect and re-login): Basic credentials of a directory
    // account reach the endpoints, a wrong password is turned away with 401.
    public class SignInTests
    {
        [Fact]
        public void SignIn_AcceptsTheDirectoryPasswordAndRefusesAWrongOne()
        {
            Remote.Get<IAuthorization>("Authorization").Authorize();

            IAuthorization wrong = Remote.Get<IAuthorization>("Authorization", new NetworkCredential(@"CORP\Administrator", "wrong"));
            WebException e = Assert.Throws<WebException>(() => wrong.Authorize());
            Remote.Get<IAuthorization>("Authorization");
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)e.Response).StatusCode);
        }
    }
}
