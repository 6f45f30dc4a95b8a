// 补写：首次提交缺少此类（MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Des），按调用方（Crypto.Create 选 CryptoArithmetic.DES 时）写出；
// 照同目录 Aes 的写法，算法换成 DES（CBC，PKCS7）。
using System;
using System.Security.Cryptography;
using System.IO;

namespace MELREVIO.Server.NewCommon.ApiPolice.JiangXi
{
    /// <summary>
    /// DES算法
    /// </summary>
    public class Des : CryptoParameterBase, ICrypto
    {
        /// <summary>
        /// 解密方法
        /// </summary>
        public string Decrypt(string cipherText)
        {
            try
            {
                // DES requires an 8-byte key and an 8-byte IV. If ConvertStringToBytes yields any
                // other length, CreateDecryptor throws.
                byte[] key = CryptoParameter.ConvertStringToBytes(CryptoParameter.Key);
                byte[] vector = CryptoParameter.ConvertStringToBytes(CryptoParameter.Iv);
                // Input that is not valid Base64 throws a FormatException here, before any
                // decryption happens.
                byte[] encryptedData = Convert.FromBase64String(cipherText);

                DES des = DES.Create();
                // Mode and Padding must be set before CreateDecryptor, because the transform takes
                // them at creation. They must also match Encrypt exactly (CBC with PKCS7), or the
                // padding check fails.
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = des.CreateDecryptor(key, vector);
                MemoryStream dms = new MemoryStream();
                CryptoStream cStream = new CryptoStream(dms, cTransform, CryptoStreamMode.Write);
                cStream.Write(encryptedData, 0, encryptedData.Length);
                // FlushFinalBlock processes the last block and strips the PKCS7 padding. A wrong
                // key, a wrong IV or damaged data usually surfaces here as a
                // CryptographicException.
                cStream.FlushFinalBlock();
                // Any NUL characters left in the decoded text are removed before the string is
                // returned.
                return CryptoParameter.ConvertBytesToString(dms.ToArray()).Replace("\0", string.Empty);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack, so callers get exactly the
                // exception raised inside the try block.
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
            // PKCS7 always adds padding. A 5-byte plaintext becomes one 8-byte block, which is 12
            // Base64 characters, and an 8-byte plaintext gains a full padding block, giving 16
            // bytes or 24 Base64 characters.
            byte[] textBytes = CryptoParameter.ConvertStringToBytes(plainString);
            DES des = DES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = des.CreateEncryptor(key, vector);
            MemoryStream newms = new MemoryStream();
            CryptoStream cStream = new CryptoStream(newms, cTransform, CryptoStreamMode.Write);
            cStream.Write(textBytes, 0, textBytes.Length);
            // The final padded block is written only on FlushFinalBlock, so newms has to be read
            // after this call or the output would lack its last block.
            cStream.FlushFinalBlock();
            return Convert.ToBase64String(newms.ToArray());
        }
    }
}
