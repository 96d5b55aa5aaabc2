using System;
using System.Text;
using System.Globalization;
using System.Numerics;

namespace net_prirerel_oblarel_wallet_Lite
{
    class base58_class
    {
        private const string Base58Chars = "123456789ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz";

        public string Encode_in_hex(string data)
        {
            // The leading "0" stops AllowHexSpecifier from reading a high first digit as a sign:
            // "FF" alone parses as -1, while "0FF" parses as 255.
            BigInteger bigInt = BigInteger.Parse(
                  "0" + data, NumberStyles.AllowHexSpecifier);

            StringBuilder result = new StringBuilder();

            while (bigInt > 0)
            {
                int remainder = (int)(bigInt % 58);
                // Digits come out least significant first, so each is inserted at the front. For
                // example, 58 gives remainder 0 ('1') and then 1 ('2'), producing "21". A zero
                // value yields an empty string.
                result.Insert(0, Base58Chars[remainder]);

                bigInt = BigInteger.Divide(bigInt, 58);
            }

            foreach (var b in data)
            {
                if (b != 0) break;
                result.Insert(0, '1');
            }

            return result.ToString();
        }

        public string Decode_out_bint(string base58)
        {
            BigInteger bigInt = BigInteger.Zero;

            foreach (char character in base58)
            {
                int value = Base58Chars.IndexOf(character);
                if (value == -1)
                {
                    throw new ArgumentException("Invalid Base58 character: " + character);
                }
                // Each character's alphabet index is folded in as value*58 + index; any character
                // outside the alphabet throws ArgumentException.
                bigInt = bigInt * 58 + value;
            }
            byte[] bigIntBytes = bigInt.ToByteArray();
            foreach (char character in base58)
            {
                if (character != '1') break;
                Array.Resize(ref bigIntBytes, bigIntBytes.Length + 1);
                bigIntBytes[bigIntBytes.Length - 1] = 0;
            }

            BigInteger hex_out_bint = new BigInteger(bigIntBytes);
            return hex_out_bint.ToString();
        }




    }
}
