using System.Net;

namespace CalroZo.Tests
{
    /// <summary>
    /// Runs against the Kerberos realm of stubs/krb5-realm.sh, which the README's test command sources
    /// first: its ticket is for HTTP/localhost, so the program is called as localhost.
    /// </summary>
    [Collection("api")]
    public class WindowsTests(ApiFixture api)
    {
        [Fact]
        public async Task GetCurrentUser_challenges_without_a_ticket_and_answers_Kerberos_with_one()
        {
            var address = new Uri($"http://localhost:{api.Client.BaseAddress!.Port}/GetCurrentUser");

            using var anonymous = new HttpClient();
            var refused = await anonymous.GetAsync(address);
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
            Assert.Contains("Negotiate", refused.Headers.WwwAuthenticate.Select(h => h.Scheme));

            using var signedIn = new HttpClient(new HttpClientHandler { UseDefaultCredentials = true });
            Assert.Equal("Kerberos", await signedIn.GetStringAsync(address));
        }
    }
}
