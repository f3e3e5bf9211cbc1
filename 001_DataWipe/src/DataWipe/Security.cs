using System;
using System.IO;
using System.Security.Cryptography;

namespace DataWipe
{
    /// <summary>
    /// Extension methods for AES text encryption. The cipher string format is "&lt;Base64
    /// ciphertext&gt;|&lt;Base64 IV&gt;".
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// Throws ArgumentNullException for a null or empty clearValue, raised by
        /// AesEncryptStringToBytes.
        /// </summary>
        public static string Encrypt(this string clearValue, string encryptionKey)
        {
            // Aes.Create produces a random IV per instance, so the same text and password give
            // different output on each call. The IV travels with the result so Decrypt can recover
            // it.
            using (Aes algorithm = Aes.Create())
            {
                // CreateKey is used to generate key for encryption that match with algorithm require key size.
                algorithm.Key = CreateKey(encryptionKey);

                byte[] encryptedBytes = AesEncryptStringToBytes(clearValue, algorithm.Key, algorithm.IV);
                // '|' is not in the Base64 alphabet, so the separator cannot occur inside either
                // part.
                return Convert.ToBase64String(encryptedBytes) + "|" + Convert.ToBase64String(algorithm.IV);
            }
        }
        /// <summary>
        /// Encrypt string with AES algorithm and return Cipher string that is used for Decryption
        /// </summary>
        /// <remarks>
        /// https://msdn.microsoft.com/en-us/library/system.security.cryptography.aes(v=vs.110).aspx
        /// </remarks>
        /// <param name="plainText">The string that will be encrypted.</param>
        /// <param name="key">The AES key</param>
        /// <param name="iv">The AES initialization vector</param>
        /// <returns>Encrypted data as a byte array.</returns>
        public static byte[] AesEncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            // Check arguments.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (key == null || key.Length == 0)
                throw new ArgumentNullException("key");
            if (iv == null || iv.Length == 0)
                throw new ArgumentNullException("iv");
            byte[] encrypted;

            // Create an Aes object
            // with the specified key and IV.
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    // Create an encryptor to perform the stream transform.
                    using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                    {
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            // Disposing the writer and the CryptoStream flushes the final padded
                            // block.
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                                //Write all data to the stream.
                                swEncrypt.Write(plainText);
                            }
                        }
                    }
                    // ToArray must come after the inner using blocks close, or the last block
                    // would be missing.
                    encrypted = msEncrypt.ToArray();
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        /// <summary>
        /// PBKDF2 with a fixed salt and 300 iterations, so the same password always yields the same
        /// key; Decrypt relies on this. The default of 32 bytes gives an AES-256 key.
        /// </summary>
        public static byte[] CreateKey(string password, int keyBytes = 32)
        {
            const int Iterations = 300;

            byte[] salt = System.Text.Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

            var keyGenerator = new Rfc2898DeriveBytes(password, salt, Iterations);
            return keyGenerator.GetBytes(keyBytes);
        }

        public static string Decrypt(this string encryptedValue, string encryptionKey)
        {
            // Splits at the first '|': cipher receives the IV part after it, and encryptedValue
            // keeps the ciphertext before it. Without a '|', IndexOf returns -1 and Substring(0,
            // -1) throws ArgumentOutOfRangeException.
            var cipher = encryptedValue.Substring(encryptedValue.IndexOf('|') + 1, encryptedValue.Length - encryptedValue.IndexOf('|') - 1);
            encryptedValue = encryptedValue.Substring(0, encryptedValue.IndexOf('|'));

            // A different password derives a different key, and decryption then normally fails
            // with a CryptographicException on the padding.
            return AesDecryptStringFromBytes(Convert.FromBase64String(encryptedValue), CreateKey(encryptionKey), Convert.FromBase64String(cipher));
        }
        /// <summary>
        /// Decrypt string with AES algorithm and return string
        /// </summary>
        /// <remarks>
        /// https://msdn.microsoft.com/en-us/library/system.security.cryptography.aes(v=vs.110).aspx
        /// </remarks>
        /// <param name="cipherText">Ciphertext as a byte array</param>
        /// <param name="key">The AES key</param>
        /// <param name="iv">The AES initialization vector</param>
        /// <returns>Decrypted string</returns>
        public static string AesDecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length == 0)
                throw new ArgumentNullException(nameof(cipherText));
            if (key == null || key.Length == 0)
                throw new ArgumentNullException(nameof(key));
            if (iv == null || iv.Length == 0)
                throw new ArgumentNullException(nameof(iv));

            string plaintext = null;

            // Create an Aes object
            // with the specified key and IV.
            using (Aes aesAlg = Aes.Create())
            {
                // Key must be 16, 24 or 32 bytes and IV 16 bytes; other lengths throw when
                // assigned.
                aesAlg.Key = key;
                aesAlg.IV = iv;

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    // Create a decryptor to perform the stream transform.
                    using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            {
                                // Read the decrypted bytes from the decrypting stream
                                // and place them in a string.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }

            return plaintext;
        }
    }
}
