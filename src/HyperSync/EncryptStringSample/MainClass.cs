using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EncryptStringSample
{
    /// <summary>
    /// Encrypts short texts such as stored passwords with a passphrase. The base64 text holds
    /// salt, IV, AES-CBC cipher text and an HMAC-SHA256 of the three, in that order.
    /// </summary>
    public static class MainClass
    {
        private const int SaltSize = 16;
        private const int IvSize = 16;
        private const int MacSize = 32;
        private const int Iterations = 10000;

        /// <summary>
        /// Encrypts text with passphrase; each call uses a new random salt and IV.
        /// </summary>
        public static string EncryptString(string text, string passphrase)
        {
            var salt = RandomBytes(SaltSize);
            var iv = RandomBytes(IvSize);
            DeriveKeys(passphrase, salt, out var aesKey, out var macKey);

            byte[] cipher;
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(aesKey, iv))
            {
                var plain = Encoding.UTF8.GetBytes(text);
                cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            }

            using (var output = new MemoryStream())
            {
                output.Write(salt, 0, salt.Length);
                output.Write(iv, 0, iv.Length);
                output.Write(cipher, 0, cipher.Length);
                var body = output.ToArray();
                using (var hmac = new HMACSHA256(macKey))
                {
                    var mac = hmac.ComputeHash(body);
                    output.Write(mac, 0, mac.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        /// <summary>
        /// Decrypts text made by EncryptString. A wrong passphrase or altered text throws
        /// CryptographicException.
        /// </summary>
        public static string DecryptString(string text, string passphrase)
        {
            var data = Convert.FromBase64String(text);
            var bodyLength = data.Length - MacSize;
            if (bodyLength < SaltSize + IvSize + 16)
                throw new CryptographicException("The encrypted text is too short.");

            var salt = new byte[SaltSize];
            var iv = new byte[IvSize];
            Buffer.BlockCopy(data, 0, salt, 0, SaltSize);
            Buffer.BlockCopy(data, SaltSize, iv, 0, IvSize);
            DeriveKeys(passphrase, salt, out var aesKey, out var macKey);

            using (var hmac = new HMACSHA256(macKey))
            {
                var mac = hmac.ComputeHash(data, 0, bodyLength);
                var diff = 0;
                for (var i = 0; i < MacSize; i++)
                    diff |= mac[i] ^ data[bodyLength + i];
                if (diff != 0)
                    throw new CryptographicException("The passphrase is wrong or the encrypted text was altered.");
            }

            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(aesKey, iv))
            {
                var start = SaltSize + IvSize;
                var plain = decryptor.TransformFinalBlock(data, start, bodyLength - start);
                return Encoding.UTF8.GetString(plain);
            }
        }

        private static void DeriveKeys(string passphrase, byte[] salt, out byte[] aesKey, out byte[] macKey)
        {
            using (var derive = new Rfc2898DeriveBytes(passphrase, salt, Iterations))
            {
                var keys = derive.GetBytes(64);
                aesKey = new byte[32];
                macKey = new byte[32];
                Buffer.BlockCopy(keys, 0, aesKey, 0, 32);
                Buffer.BlockCopy(keys, 32, macKey, 0, 32);
            }
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return bytes;
        }
    }
}
