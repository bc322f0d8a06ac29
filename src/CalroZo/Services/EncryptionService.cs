using System.Security.Cryptography;
using System.Text;

namespace CalroZo.Services
{
    /// <summary>
    /// AES-256-CBC with PKCS7 padding, key and IV as hex text in the "Encryption" settings; cipher
    /// text travels as Base64.
    /// </summary>
    public class EncryptionService
    {
        private readonly byte[] _key;
        private readonly byte[] _iv;

        public EncryptionService(IConfiguration configuration)
        {
            _key = Convert.FromHexString(configuration["Encryption:Key"]!);
            _iv = Convert.FromHexString(configuration["Encryption:IV"]!);
        }

        public string EncryptData(string data)
        {
            using var aes = Aes.Create();
            aes.Key = _key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(data), _iv));
        }

        public string DecryptData(string data)
        {
            using var aes = Aes.Create();
            aes.Key = _key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(data), _iv));
        }
    }
}
