/*
 * Checks that a request body not wrapped as an encrypted JSON string is rejected with 400.
 */
using System.Net;
using System.Net.Http.Json;

namespace CalroZo.Tests
{
    [Collection("api")]
    public class EncryptionTests(ApiFixture api)
    {
        [Fact]
        public async Task A_body_that_is_not_a_JSON_string_is_refused()
        {
            // Sent straight through Client, skipping the fixture's encryption.
            var response = await api.Client.PostAsync("/ingredient", JsonContent.Create(new { Name = "Sucre" }));
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        }
    }
}
