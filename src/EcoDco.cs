/*
 * Encrypts and decrypts strings with AES and hashes them with SHA-256. Both cipher methods build
 * their AES instance through Make_aes, so the same key and iv strings always give the same key
 * bytes and IV. Ciphertext travels as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SchoolContact
{
    // 暗号化・ハッシュ（AES，鍵と初期化ベクトルは文字列のSHA-256から作成，出力はBase64）
    class EcoDco
    {
        public string sha256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // Returns 64 uppercase hex characters: BitConverter.ToString writes each byte as
                // an uppercase pair with hyphens between them, and the hyphens are removed.
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
            }
        }
        public string Encrypt(string text, string key, string iv)
        {
            using (Aes aes = Make_aes(key, iv))
            using (ICryptoTransform ct = aes.CreateEncryptor())
            {
                byte[] plane = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(ct.TransformFinalBlock(plane, 0, plane.Length));
            }
        }
        public string Decrypt(string text, string key, string iv)
        {
            using (Aes aes = Make_aes(key, iv))
            using (ICryptoTransform ct = aes.CreateDecryptor())
            {
                byte[] code = Convert.FromBase64String(text);
                // 鍵違いで復号した値はUTF-8として不正になるので例外とする
                return new UTF8Encoding(false, true).GetString(ct.TransformFinalBlock(code, 0, code.Length));
            }
        }
        public string Encrypt2(string text, string key, string iv) => Encrypt(text, key, iv);
        public string Decrypt2(string text, string key, string iv) => Decrypt(text, key, iv);

        /// <summary>
        /// The key string's 32-byte SHA-256 digest becomes an AES-256 key, and the first 16 bytes
        /// of the iv string's digest become the IV. Mode and padding stay at the library defaults.
        /// </summary>
        private Aes Make_aes(string key, string iv)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                byte[] ivbytes = new byte[16];
                Array.Copy(sha.ComputeHash(Encoding.UTF8.GetBytes(iv)), ivbytes, 16);
                aes.IV = ivbytes;
            }
            return aes;
        }
    }
}
