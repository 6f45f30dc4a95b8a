/*
 * Encrypts and decrypts strings with AES in CBC mode and PKCS7 padding. The key, IV and text
 * encoding are read through the CryptoParameter that the base class supplies. Ciphertext travels
 * as Base64, so Encrypt output round-trips through Decrypt when the key, IV and charset match.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace MELREVIO.Server.NewCommon.ApiPolice.JiangXi
{
    /// <summary>
    /// AES算法
    /// </summary>
    public class Aes : CryptoParameterBase, ICrypto
    {
        /// <summary>
        /// 解密方法
        /// </summary>
        public string Decrypt(string cipherText)
        {
            try
            {
                // Key and IV bytes depend on the parameter's charset. For example, a 16-character
                // ASCII key is 16 bytes (AES-128) under UTF8 but 32 bytes (AES-256) under Unicode.
                // CreateDecryptor throws unless the key is 16, 24 or 32 bytes and the IV is 16
                // bytes.
                byte[] key = CryptoParameter.ConvertStringToBytes(CryptoParameter.Key);
                byte[] vector = CryptoParameter.ConvertStringToBytes(CryptoParameter.Iv);
                byte[] encryptedData = Convert.FromBase64String(cipherText);

                System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = aes.CreateDecryptor(key, vector);
                MemoryStream dms = new MemoryStream();
                CryptoStream cStream = new CryptoStream(dms, cTransform, CryptoStreamMode.Write);
                cStream.Write(encryptedData, 0, encryptedData.Length);
                // FlushFinalBlock processes the last block and strips its PKCS7 padding, so
                // without it the tail of the text would be missing. A wrong key or damaged data
                // usually fails here.
                cStream.FlushFinalBlock();
                return CryptoParameter.ConvertBytesToString(dms.ToArray()).Replace("\0", string.Empty);
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 加密方法
        /// </summary>
        public string Encrypt(string plainString)
        {
            byte[] key = CryptoParameter.ConvertStringToBytes(CryptoParameter.Key);
            byte[] vector = CryptoParameter.ConvertStringToBytes(CryptoParameter.Iv);
            byte[] textBytes = CryptoParameter.ConvertStringToBytes(plainString);
            System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7; 
             
            ICryptoTransform cTransform = aes.CreateEncryptor(key, vector); 
            MemoryStream newms = new MemoryStream();
            CryptoStream cStream = new CryptoStream(newms, cTransform, CryptoStreamMode.Write);
            // PKCS7 always pads, so 5 bytes of text become 16 bytes (24 Base64 characters), and
            // exactly 16 bytes become 32 bytes (44 characters).
            cStream.Write(textBytes, 0, textBytes.Length);
            cStream.FlushFinalBlock();
            return Convert.ToBase64String(newms.ToArray());
        }
    }
}
