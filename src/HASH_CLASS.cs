/*
 * Hashes the UTF-8 bytes of the text with SHA-256 and returns the digest as hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace net_prirerel_oblarel_wallet_lite
{
    class HASH_CLASS
    {
        //=========================================================
        public static string HASH_SHA256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                // BitConverter gives uppercase byte pairs joined by dashes, and removing the
                // dashes leaves 64 hex characters.
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
        //=========================================================
    }
}
