/**
 * Crypt.cs
 * 
 * Class containing cryptographic functions.
 * 
 * */

using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace GALBEVIK.LORVORIX.Protocol.Utilities
{
    public class Crypt
    {
        /// <summary>
        /// The key that PasswordDeriveBytes(password, no salt).CryptDeriveKey("RC2", "MD5", 128, ...)
        /// gives on Windows: the MD5 of the UTF-8 password. Mono has no CryptDeriveKey.
        /// </summary>
        private static byte[] DeriveKey(string password)
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(new UTF8Encoding(false).GetBytes(password));
        }

        public static byte[] EncryptBytesUsingTripleDES(byte[] msgBytes, string password)
        {
            // Create instance of Symmetric Algorithm
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            tdes.IV = new byte[8];

            // Define key based on password
            tdes.Key = DeriveKey(password); // Convert password to key

            // MemoryStream for encrypted Bytes.
            MemoryStream memStream = new MemoryStream(msgBytes.Length * 2);
            CryptoStream cStream = new CryptoStream(memStream, tdes.CreateEncryptor(), CryptoStreamMode.Write);

            byte[] bytes = msgBytes;

            // Write the Bytes array to the crypto Bytes.
            cStream.Write(bytes, 0, bytes.Length);
            // _flush the crypto Bytes.
            cStream.FlushFinalBlock();

            // Now get the encrypted Bytes Bytes value by reading the memory Bytes.            
            byte[] encrypted = new byte[memStream.Length];
            memStream.Position = 0;
            memStream.Read(encrypted, 0, (int)memStream.Length);

            // Close the streams.            
            cStream.Close();

            // Return encrypted Bytes
            return encrypted;
        }

        public static byte[] EncryptBytesUsingTripleDES(byte[] msgBytes, byte[] password)
        {
            // Create instance of Symmetric Algorithm
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            tdes.IV = new byte[8];

            tdes.Key = password;

            // MemoryStream for encrypted Bytes.
            MemoryStream memStream = new MemoryStream(msgBytes.Length * 2);
            CryptoStream cStream = new CryptoStream(memStream, tdes.CreateEncryptor(), CryptoStreamMode.Write);

            byte[] bytes = msgBytes;

            // Write the Bytes array to the crypto Bytes.
            cStream.Write(bytes, 0, bytes.Length);
            // _flush the crypto Bytes.
            cStream.FlushFinalBlock();

            // Now get the encrypted Bytes Bytes value by reading the memory Bytes.            
            byte[] encrypted = new byte[memStream.Length];
            memStream.Position = 0;
            memStream.Read(encrypted, 0, (int)memStream.Length);

            // Close the streams.            
            cStream.Close();

            // Return encrypted Bytes
            return encrypted;
        }

        public static byte[] DecryptBytesUsingTripleDES(byte[] encryptedMsg, string password)
        {
            try
            {
                // Create instance of Symmetric Algorithm
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

                tdes.IV = new byte[8];

                // Define key based on password
                tdes.Key = DeriveKey(password); // Convert password to key

                byte[] DecryptedBytes = encryptedMsg;

                // Crate a new MemoryStream for decrypted Bytes.
                MemoryStream msDecrypt = new MemoryStream(encryptedMsg.Length);
                CryptoStream cStream = new CryptoStream(msDecrypt, tdes.CreateDecryptor(), CryptoStreamMode.Write);

                cStream.Write(DecryptedBytes, 0, DecryptedBytes.Length);

                // Flush the crypto Bytes.
                cStream.FlushFinalBlock();

                // Move the memory Bytes in MemoryStream memory Bytes
                byte[] forDecrypted = new byte[msDecrypt.Length];
                msDecrypt.Position = 0;
                msDecrypt.Read(forDecrypted, 0, (int)msDecrypt.Length);

                // Close the streams.
                cStream.Close();

                return forDecrypted;
            }
            catch (Exception)
            {
                throw;
            }
        }


        public static byte[] DecryptBytesUsingTripleDES(byte[] encryptedMsg, byte[] password)
        {
            // Create instance of Symmetric Algorithm
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            tdes.IV = new byte[8];

            tdes.Key = password;

            byte[] DecryptedBytes = encryptedMsg;

            // Crate a new MemoryStream for decrypted Bytes.
            MemoryStream msDecrypt = new MemoryStream(encryptedMsg.Length);
            CryptoStream cStream = new CryptoStream(msDecrypt, tdes.CreateDecryptor(), CryptoStreamMode.Write);

            cStream.Write(DecryptedBytes, 0, DecryptedBytes.Length);

            // Flush the crypto Bytes.
            cStream.FlushFinalBlock();

            // Move the memory Bytes in MemoryStream memory Bytes
            byte[] forDecrypted = new byte[msDecrypt.Length];
            msDecrypt.Position = 0;
            msDecrypt.Read(forDecrypted, 0, (int)msDecrypt.Length);

            // Close the streams.
            cStream.Close();

            return forDecrypted;
        }

        public static string EncryptMessage(string plainMessage, string password)
        {
            // Create instance of Symmetric Algorithm
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            tdes.IV = new byte[8];

            // Define key based on password
            tdes.Key = DeriveKey(password); // Convert password to key

            // MemoryStream for encrypted bytes.
            MemoryStream memStream = new MemoryStream(plainMessage.Length * 2);
            CryptoStream cStream = new CryptoStream(memStream, tdes.CreateEncryptor(), CryptoStreamMode.Write);

            // Convert string to an array of bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(plainMessage);

            // Write the bytes array to the crypto bytes.
            cStream.Write(bytes, 0, bytes.Length);
            // Flush the crypto bytes.
            cStream.FlushFinalBlock();

            // Now get the encrypted bytes bytes value by reading the memory bytes.            
            byte[] encrypted = new byte[memStream.Length];
            memStream.Position = 0;
            memStream.Read(encrypted, 0, (int)memStream.Length);

            // Close the streams.            
            cStream.Close();

            // Return encrypted bytes converted to Base64 string
            return Convert.ToBase64String(encrypted);
        }

        public static string DecryptMessage(string encryptedBase64, string password)
        {
            // Create instance of Symmetric Algorithm
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            tdes.IV = new byte[8];

            // Define key based on password
            tdes.Key = DeriveKey(password); // Convert password to key

            // Convert base64 encrypted value to bytes.
            byte[] DecryptedBytes = Convert.FromBase64String(encryptedBase64);

            // Crate a new MemoryStream for decrypted bytes.
            MemoryStream msDecrypt = new MemoryStream(encryptedBase64.Length);
            CryptoStream cStream = new CryptoStream(msDecrypt, tdes.CreateDecryptor(), CryptoStreamMode.Write);

            cStream.Write(DecryptedBytes, 0, DecryptedBytes.Length);

            // Flush the crypto bytes.
            cStream.FlushFinalBlock();

            // Move the memory bytes in MemoryStream memory bytes
            byte[] forDecrypted = new byte[msDecrypt.Length];
            msDecrypt.Position = 0;
            msDecrypt.Read(forDecrypted, 0, (int)msDecrypt.Length);

            // Close the streams.
            cStream.Close();

            return Encoding.UTF8.GetString(forDecrypted);
        }
    }
}
