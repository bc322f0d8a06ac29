using System.Net;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace CalroZo.Tests
{
    /// <summary>
    /// The program as Program.cs joins it, on Kestrel (the Negotiate handler refuses the in-memory
    /// test server) and on the SQLite stand-in, called over HTTP with bodies encrypted as a caller
    /// encrypts them: AES-256-CBC with the key and IV of appsettings.json, as Base64 in a JSON string.
    /// </summary>
    public class ApiFixture : IDisposable
    {
        private readonly string _database = Path.Combine(Path.GetTempPath(), $"calrozo-{Guid.NewGuid():N}.db");
        private readonly Aes _aes = Aes.Create();
        private readonly byte[] _iv;

        public WebApplicationFactory<Program> Factory { get; }
        public HttpClient Client { get; }

        public ApiFixture()
        {
            Factory = new WebApplicationFactory<Program>()
                .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Sqlite", $"Data Source={_database}"));
            Factory.UseKestrel(options => options.Listen(IPAddress.Loopback, 0));
            Factory.StartServer();
            Client = Factory.CreateClient();
            var settings = Factory.Services.GetRequiredService<IConfiguration>();
            _aes.Key = Convert.FromHexString(settings["Encryption:Key"]!);
            _iv = Convert.FromHexString(settings["Encryption:IV"]!);
        }

        public string Encrypt(string json) => Convert.ToBase64String(_aes.EncryptCbc(Encoding.UTF8.GetBytes(json), _iv));

        public string Decrypt(string cipher) => Encoding.UTF8.GetString(_aes.DecryptCbc(Convert.FromBase64String(cipher), _iv));

        /// <summary>Sends the JSON of body, encrypted, and returns the answer as it comes.</summary>
        public async Task<string> Send(HttpMethod method, string url, object? body = null)
        {
            var request = new HttpRequestMessage(method, url);
            if (body != null)
                request.Content = JsonContent.Create(Encrypt(JsonSerializer.Serialize(body)));
            var response = await Client.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>Sends as Send does and reads the decrypted answer as T.</summary>
        public async Task<T> Read<T>(HttpMethod method, string url, object? body = null) =>
            JsonSerializer.Deserialize<T>(Decrypt(await Send(method, url, body)))!;

        public Task<T> Get<T>(string url) => Read<T>(HttpMethod.Get, url);

        public Task<T> Post<T>(string url, T body) => Read<T>(HttpMethod.Post, url, body);

        public void Dispose()
        {
            Factory.Dispose();
            File.Delete(_database);
        }
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }
}
