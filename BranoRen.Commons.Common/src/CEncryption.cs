/*
 * Two-way DES encryption between text and Base64, plus a short MD5 digest. Encode and Decode both
 * build their key and IV from the public static KEY_64 and IV_64 strings. Text encrypted by Encode
 * can therefore only be read back while both strings hold the same values. MD5 is one-way and
 * independent of the key fields.
 */
using System;
using System.Text;
using  System.Security.Cryptography;
using System.IO;
using System.Web.Security;

namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 加密类
    /// </summary>
    public class CEncryption
    {
        /// <summary>
        /// DES needs an 8-byte key and IV, and both are taken as ASCII bytes, so each string must
        /// stay exactly eight ASCII characters or the encryptor and decryptor constructors throw.
        /// </summary>
        public static string KEY_64 = "changeme";
        public static string IV_64 = "changeiv";
        /// <summary>
        /// 可逆加密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Encode(string data)
        {
            byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(KEY_64);
            byte[] byIV =System.Text.ASCIIEncoding.ASCII.GetBytes(IV_64);

            // The provider keeps its default CBC mode and PKCS7 padding, and Decode relies on the
            // same defaults to reverse the output.
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, byIV), CryptoStreamMode.Write))
                {
                    using (StreamWriter sw = new StreamWriter(cst))
                    {
                        sw.Write(data);
                        sw.Flush();
                        // FlushFinalBlock writes the last padded block, so the memory stream holds
                        // the complete ciphertext before it is read below.
                        cst.FlushFinalBlock();
                        sw.Flush();
                        // GetBuffer can be longer than the data written, so only the first
                        // ms.Length bytes are encoded.
                        string str = Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
                        sw.Close();
                        cst.Close();
                        ms.Close();
                        return str;
                    }
                }
            }
        }

        public static string Decode(string data)
        {

            byte[] byKey = System.Text.ASCIIEncoding.ASCII.GetBytes(KEY_64);
            byte[] byIV = System.Text.ASCIIEncoding.ASCII.GetBytes(IV_64);
            byte[] byEnc;

            try
            {
                // Text that is not valid Base64 returns null instead of throwing.
                byEnc = Convert.FromBase64String(data);
            }
            catch
            {
                return null;
            }


            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            using (MemoryStream ms = new MemoryStream(byEnc))
            {
                using (CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateDecryptor(byKey, byIV), CryptoStreamMode.Read))
                {
                    using (StreamReader sr = new StreamReader(cst))
                    {

                        // A wrong key, a changed IV or damaged ciphertext usually fails the
                        // padding check here and throws a CryptographicException.
                        string outStr = sr.ReadToEnd();

                        sr.Close();
                        cst.Close();
                        ms.Close();
                        return outStr;
                    }
                }
            }
        }

        public static string MD5(string p_Source) 
        {
            // The hash comes back as 32 hex characters, and only characters 8 to 23 are kept,
            // giving a 16-character digest.
            string oVal = FormsAuthentication.HashPasswordForStoringInConfigFile(p_Source, "MD5").Substring(8, 16);
            return oVal;
        }

    }
}
