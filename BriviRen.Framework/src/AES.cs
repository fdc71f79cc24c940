/*
 * Encrypt and Decrypt build their cipher through CreateCipher, so a text decrypts only when every
 * argument matches the ones used to encrypt it. Encrypt turns UTF-8 text into cipher bytes
 * returned as Base64, and Decrypt reverses each step.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BriviRen.Framework
{
    /// <summary>
    /// Symmetric encryption of settings text: the key is derived from a pass phrase and salt with
    /// the named hash over the given iterations, the text is encrypted with AES in CBC mode and
    /// carried as Base64.
    /// </summary>
    public static class AES
    {
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            using (var transform = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateEncryptor())
            using (var memory = new MemoryStream())
            {
                // The inner using disposes the CryptoStream before memory.ToArray, which writes
                // the final padded block; reading the memory earlier would drop it.
                using (var crypto = new CryptoStream(memory, transform, CryptoStreamMode.Write))
                {
                    crypto.Write(plainBytes, 0, plainBytes.Length);
                }
                return Convert.ToBase64String(memory.ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // Text that is not valid Base64 throws FormatException here, before any key is
            // derived.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (var transform = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateDecryptor())
            using (var crypto = new CryptoStream(new MemoryStream(cipherBytes), transform, CryptoStreamMode.Read))
            using (var reader = new StreamReader(crypto, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static SymmetricAlgorithm CreateCipher(string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            var password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations);
            var cipher = new RijndaelManaged();
            cipher.Mode = CipherMode.CBC;
            // keySize is counted in bits, so 256 takes 32 derived bytes.
            cipher.Key = password.GetBytes(keySize / 8);
            // initVector must be 16 ASCII characters to fit the default 128-bit block size, or
            // setting IV throws.
            cipher.IV = Encoding.ASCII.GetBytes(initVector);
            return cipher;
        }
    }
}
