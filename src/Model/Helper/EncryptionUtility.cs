/*
 * Encrypts and decrypts text with AES under one fixed key, turning UTF-8 text into Base64 and
 * back; Encrypt and Decrypt derive the same key and IV, so each reverses the other.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Model.Helper
{
    /// <summary>
    /// Reversible encryption shared with the client: the same text always encrypts to the same Base64 text.
    /// </summary>
    public static class EncryptionUtility
    {
        /// <summary>
        /// 32-byte SHA-256 digest, computed once when the class is first used and passed as the AES
        /// key, which makes it AES-256.
        /// </summary>
        private static readonly byte[] _Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("CYLEDOR.Web"));

        public static string Encrypt(string vText)
        {
            using (Aes oAes = Aes.Create())
            {
                byte[] vBytes = Encoding.UTF8.GetBytes(vText);
                return Convert.ToBase64String(oAes.CreateEncryptor(_Key, IV()).TransformFinalBlock(vBytes, 0, vBytes.Length));
            }
        }

        public static string Decrypt(string vText)
        {
            using (Aes oAes = Aes.Create())
            {
                // Input that is not Base64 throws FormatException here; a wrong or damaged
                // ciphertext can throw CryptographicException at TransformFinalBlock.
                byte[] vBytes = Convert.FromBase64String(vText);
                return Encoding.UTF8.GetString(oAes.CreateDecryptor(_Key, IV()).TransformFinalBlock(vBytes, 0, vBytes.Length));
            }
        }

        /// <summary>
        /// The IV is a fresh copy of the key's first 16 bytes, so it is the same on every call.
        /// </summary>
        private static byte[] IV()
        {
            byte[] vIV = new byte[16];
            Array.Copy(_Key, vIV, 16);
            return vIV;
        }
    }
}
