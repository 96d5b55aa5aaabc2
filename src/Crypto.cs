/*
 * Turns text and a password into one Base64 string that holds everything needed to decrypt except
 * the password. The method derives the key, encrypts, then puts the IV in front of the cipher
 * text, so decryption must split off the first 16 bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace net_prirerel_oblarel_wallet_lite
{
    class Crypto
    {
        //=========================================================
        //AES-256-CBC, key = SHA-256 of the secret, ISO10126 padding;
        //returns Base64 of the random IV followed by the cipher text
        public static string AES_Encrypt_by_secret_with_custom_padding(string plain_text, string secret)
        {
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.ISO10126;
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(secret));
                // A new IV on each call means equal inputs give different outputs.
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(plain_text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                // Example: 5 plain bytes pad to one 16-byte block, and with the 16-byte IV that
                // gives 32 bytes, or 44 Base64 characters.
                byte[] iv_cipher = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(iv_cipher, 0);
                cipher.CopyTo(iv_cipher, aes.IV.Length);
                return Convert.ToBase64String(iv_cipher);
            }
        }
        //=========================================================
    }
}
