/*
 * Encrypts and decrypts strings with Rijndael in ECB mode with PKCS7 padding, using the UTF-8
 * bytes of a key string, with Base64 text as the ciphertext form. Both methods can apply several
 * layers, and AesDecrypt with the same key and times undoes AesEncrypt by removing the outermost
 * layer first.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace MELREVIO.Server.NewCommon.ApiPolice
{
    /// <summary>
    /// 派出所加密解密
    /// </summary>
    public static class EncryptUtil
    {
        public const string Key = "YOUR_32_CHARACTER_AES_KEY_HERE!!";
        /// <summary>
        /// Applies times layers, so times = 3 computes Encode(Encode(Encode(content))); each layer
        /// encrypts the previous layer's Base64 text, so the output grows with every layer.
        /// </summary>
        public static string AesEncrypt(string content, string key= Key, int times = 1)
        {
            
            string Encode(string str)
            {
                // Null or empty input gives null, and that null passes unchanged through any
                // further layers.
                if (string.IsNullOrEmpty(str))
                {
                    return null;
                }

                //把字符串放到byte数组中 
                byte[] keyArray = Encoding.UTF8.GetBytes(str);

                // The key's UTF-8 bytes must be 16, 24 or 32 long, or the cipher rejects the key.
                RijndaelManaged rmCipher = new RijndaelManaged
                {
                    Key = Encoding.UTF8.GetBytes(key),
                    Mode = CipherMode.ECB,              
                    Padding = PaddingMode.PKCS7
                };

                ICryptoTransform cTransform = rmCipher.CreateEncryptor();
                byte[] cipherBytes = cTransform.TransformFinalBlock(keyArray, 0, keyArray.Length);

                return Convert.ToBase64String(cipherBytes, 0, cipherBytes.Length);
            }

            return Encode(times==1?content:AesEncrypt(content,key,times-1));
        }

        public static string AesDecrypt(string content, string key = Key, int times = 1)
        {



            string Decode(string str)
            {
                if (string.IsNullOrEmpty(str))
                {
                    return null;
                }
                // Throws FormatException when the text is not valid Base64.
                byte[] cipherText = Convert.FromBase64String(str);

                //实例化RijndaelManaged对象
                RijndaelManaged rmCipher = new RijndaelManaged
                {
                    Key = Encoding.UTF8.GetBytes(key),
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

      

               ICryptoTransform cTransform = rmCipher.CreateDecryptor();
               byte[] plainText = cTransform.TransformFinalBlock(cipherText, 0, cipherText.Length);

                return Encoding.UTF8.GetString(plainText);
            }
            // With times = 2, the inner call decodes content once and this call decodes that
            // result again.
            return Decode(times == 1 ? content : AesDecrypt(content, key, times - 1));
        }


    }
}
