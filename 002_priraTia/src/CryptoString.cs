/*
 * Encrypts and decrypts strings and byte arrays with AES-128 in CBC mode with PKCS7 padding,
 * deriving both key and IV from a password. The string overloads turn UTF-8 text into Base64
 * ciphertext and back, and the byte overloads work on raw arrays. An empty password makes each
 * method return its input unchanged.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace priraTia
{
    public class CryptoString
    {
        /// <summary>
        /// Returns "" for empty text. The key is the password's UTF-8 bytes and those same bytes
        /// also serve as the IV, so the same text and password always give the same Base64 output.
        /// </summary>
        public static string EncryptAES(string text, string password)
        {
            if (text == "") return "";
            if (password == "") return text;
            RijndaelManaged aes = new RijndaelManaged();
	        aes.Mode = CipherMode.CBC;
	        aes.Padding = PaddingMode.PKCS7;
	        aes.KeySize = 128; 
	        aes.BlockSize = 128; 
            byte[] bytP = System.Text.Encoding.UTF8.GetBytes(password);
            byte[] bytK = new byte[16];
            int n = bytP.Length;
            // A 20-byte password keeps only bytes 0 to 15, so passwords sharing their first 16
            // bytes give one key; a 5-byte password fills bytes 0 to 4 and leaves 11 zero bytes.
            if (n > bytK.Length) n = bytK.Length;
            Array.Copy(bytP, bytK, n);
  	        aes.Key = bytK;
	        aes.IV = aes.Key;
	        ICryptoTransform enc = aes.CreateEncryptor();
	        byte[] bytA=System.Text.Encoding.UTF8.GetBytes(text);
	        return Convert.ToBase64String(enc.TransformFinalBlock(bytA, 0, bytA.Length));
        }
        /// <summary>
        /// Uses the same key and IV derivation as the string overload; a null array comes back as
        /// null.
        /// </summary>
        public static byte[] EncryptAES(byte[] bytes, string password)
        {
            if (bytes == null) return null;
            if (password == "") return bytes;
            RijndaelManaged aes = new RijndaelManaged();
	        aes.Mode = CipherMode.CBC;
	        aes.Padding = PaddingMode.PKCS7;
	        aes.KeySize = 128; 
	        aes.BlockSize = 128; 
            byte[] bytP = System.Text.Encoding.UTF8.GetBytes(password);
            byte[] bytK = new byte[16];
            int n = bytP.Length;
            if (n > bytK.Length) n = bytK.Length;
            Array.Copy(bytP, bytK, n);
  	        aes.Key = bytK;
	        aes.IV = aes.Key;
	        ICryptoTransform enc = aes.CreateEncryptor();
	        byte[] bytA = bytes;
	        return enc.TransformFinalBlock(bytA, 0, bytA.Length);
        }
        /// <summary>
        /// Mirrors the string encryptor: decodes Base64, decrypts with the same derived key and IV,
        /// and decodes UTF-8. Malformed Base64 throws FormatException, and a wrong password usually
        /// throws CryptographicException on the padding.
        /// </summary>
        public static string DecryptAES(string text, string password)
        {
            if (text == "") return "";
            if (password == "") return text;
            RijndaelManaged aes = new RijndaelManaged();
	        aes.Mode = CipherMode.CBC;
	        aes.Padding = PaddingMode.PKCS7;
	        aes.KeySize = 128; 
	        aes.BlockSize = 128; 
	        byte[] bytT = Convert.FromBase64String(text);
		    byte[] bytP = System.Text.Encoding.UTF8.GetBytes(password);
            byte[] bytK = new byte[16];
            int n = bytP.Length;
            if (n > bytK.Length) n = bytK.Length;
            Array.Copy(bytP, bytK, n);
  	        aes.Key = bytK;
	        aes.IV = aes.Key;
	        ICryptoTransform enc = aes.CreateDecryptor();
	        byte[] bytA = enc.TransformFinalBlock(bytT, 0, bytT.Length);
	        return System.Text.Encoding.UTF8.GetString(bytA);
        }

        /// <summary>
        /// Reverses the byte-array EncryptAES only with the same password; the input length must be
        /// a multiple of 16 bytes.
        /// </summary>
        public static byte[] DecryptAES(byte[] bytes, string password)
        {
            if (bytes == null) return null;
            if (password == "") return bytes;
            RijndaelManaged aes = new RijndaelManaged();
	        aes.Mode = CipherMode.CBC;
	        aes.Padding = PaddingMode.PKCS7;
	        aes.KeySize = 128; 
	        aes.BlockSize = 128; 
		    byte[] bytT = bytes;
		    byte[] bytP = System.Text.Encoding.UTF8.GetBytes(password);
            byte[] bytK = new byte[16];
            int n = bytP.Length;
            if (n > bytK.Length) n = bytK.Length;
            Array.Copy(bytP, bytK, n);
  	        aes.Key = bytK;
	        aes.IV = aes.Key;
	        ICryptoTransform enc = aes.CreateDecryptor();
	        byte[] bytA = enc.TransformFinalBlock(bytT, 0, bytT.Length);
	        return bytA;
        }

    }
}
