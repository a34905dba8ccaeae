using System;
using System.Text;
//required for aes encryption
using System.IO;
using System.Security.Cryptography;

namespace landaRex
{
    /// <summary>Holds functions for various encryption algorithms.</summary>
    public sealed class EncryptionUtil
    {
        /// <summary>
        /// One shared cryptographic generator serves every key and vector this class produces.
        /// </summary>
        private static RandomNumberGenerator mRand = RandomNumberGenerator.Create();

        /// <summary>Establish a character pool for random password generation.</summary>
        private const string Charset = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        /// <summary>get a new encryption key for use in the aes encryption prozedure.</summary>
        /// <returns>a key string</returns>
        public static string SymmetricAes_GenerateKey()
        {
            // 32 characters from the pool become 32 UTF-8 bytes, which gives a 256-bit AES key.
            return GenerateString(32);
        }

        /// <summary>get a new encryption vector for use in the aes encryption prozedure.</summary>
        /// <returns>a vector string</returns>
        public static string SymmetricAes_GenerateIv()
        {
            // 16 characters become 16 bytes, the AES block size that the vector must match.
            return GenerateString(16);
        }

        /// <summary>generate a random string.</summary>
        /// <param name="length">length of the string</param>
        /// <returns>a string</returns>
        private static string GenerateString(int length)
        {
            StringBuilder sb = new StringBuilder();
            byte[] buffer = new byte[1];

            for (int i = 0; i < length; i++)
            {
                // reject values above the largest multiple of 62 to avoid bias
                do
                {
                    mRand.GetBytes(buffer);
                }
                while (buffer[0] >= 248);
                int index = buffer[0] % 62;
                sb.Append(Charset[index]);
            }

            return sb.ToString();
        }

        /// <summary>performs the aes symmetric encryption.</summary>
        /// <param name="plainText">plaintext to be encrypted</param>
        /// <param name="key">the key</param>
        /// <param name="iv">the vector</param>
        public static string SymmetricAes_Encrypt(string plainText, string key, string iv)
        {
            // The vector goes in front as plain text, followed by the marker "c", so the result
            // looks like 16 vector characters, then "c", then Base64 ciphertext.
            return iv + "c" + Convert.ToBase64String(EncryptStringToBytes_Aes(plainText, Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)));
        }

        /// <summary>performs the aes symmetric decryption.</summary>
        /// <param name="encryptedText">encrypedtext</param>
        /// <param name="key">the key</param>
        public static string SymmetricAes_Decrypt(string encryptedText, string key)
        {
            //IV is always 16 and ends with a "c"
            return DecryptStringFromBytes_Aes(Convert.FromBase64String(encryptedText.Substring(17)), Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(encryptedText.Substring(0, 16)));
        }

        /// <summary>encryption algorithm.</summary>
        /// <param name="plainText">input text</param>
        /// <returns>output return value</returns>
        private static byte[] EncryptStringToBytes_Aes(string plainText, byte[] arrKey, byte[] arrIv)
        {
            byte[] encrypted;

            using (AesManaged aesAlg = new AesManaged())
            {
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(arrKey, arrIv);
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // The writer is closed before reading the stream, which flushes the final
                        // padded block into msEncrypt. Moving ToArray inside that block would lose
                        // the last block.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            swEncrypt.Write(plainText);
                        // ToArray still works after CryptoStream disposal has closed the memory
                        // stream.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            return encrypted;
        }

        /// <summary>decryption algorithm.</summary>
        /// <returns>output return value</returns>
        private static string DecryptStringFromBytes_Aes(byte[] arrCipherText, byte[] arrKey, byte[] arrIv)
        {
            string plaintext;

            using (AesManaged aesAlg = new AesManaged())
            {
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(arrKey, arrIv);
                using (MemoryStream msDecrypt = new MemoryStream(arrCipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // A wrong key or vector usually throws CryptographicException while the
                        // padding is checked.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                            plaintext = srDecrypt.ReadToEnd();
                    }
                }
            }
            return plaintext;
        }
    }
}
