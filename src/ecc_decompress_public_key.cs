/*
 * Rebuilds a full public key point from its x coordinate and a parity marker, on secp256k1 or
 * nistp256. The input is "x~parity". The per-curve functions solve the curve equation for y with a
 * modular square root, pick the root by parity, and return "QX~<x>~QY~<y>" in 64-digit uppercase
 * hex. The two wrappers accept x in Base58 or hex and dispatch on the curve name. They take fields
 * 1 and 3 of that result and re-encode them as Base58 "X~Y", the public key form ECC_CLASS signs
 * and verifies with.
 */
using System;
using System.Globalization;
using System.Numerics;

namespace net_prirerel_oblarel_wallet_Lite
{
    public class ECC_decompress
    {
        //=========================================================
        public static string decompress_b58_in_b58_out(string compressed, string curvename)
        {
            // An unrecognised curve name leaves both coordinates empty. Each then encodes as an
            // empty string, so the result is just "~".
            base58_class b58 = new base58_class();
            string[] key_seq = compressed.Split(new[] { "~" }, StringSplitOptions.None);
            string x_str = key_seq[0];
            string parity_id = key_seq[1];
            // The Base58 x is decoded to decimal, then re-expressed as 64-digit hex, with a
            // 65-digit sign-zero form trimmed back.
            x_str = b58.Decode_out_bint(x_str);
            BigInteger x_value = BigInteger.Parse(x_str);
            x_str = x_value.ToString("X").PadLeft(64,'0');
            if (x_str.StartsWith("0") && x_str.Length > 64)
            {
                x_str = x_str.Substring(1, x_str.Length - 1);
            }
            while (x_str.Length < 64)
            {
                x_str = "0" + x_str;
            }
            // The parity marker passes through unchanged into the hex form that the curve
            // functions split on '~'.
            string compressed_hex = x_str + "~" + parity_id;
            string x_y = "";
            string x_q = "", y_q = "";
            string xy = "";
            if (curvename == "secp256k1")
            {
                x_y = decompress_hex_in_hex_out_secp256k1(compressed_hex);
                string[] xy_seq = x_y.Split(new[] { "~" }, StringSplitOptions.None);
                // Indices 1 and 3 of the QX~x~QY~y result hold the coordinate values.
                x_q = xy_seq[1];
                y_q = xy_seq[3];
            }
            if (curvename == "nistp256")
            {
                x_y = decompress_hex_in_hex_out_nistp256(compressed_hex);
                string[] xy_seq = x_y.Split(new[] { "~" }, StringSplitOptions.None);
                x_q = xy_seq[1];
                y_q = xy_seq[3];
            }
            string x_b58;

            x_b58 = x_q;
            // Each coordinate is zero-prefixed before Base58 encoding, as ECC_CLASS does, so the
            // output takes the same form as stored public keys.
            x_b58 = "0" + x_b58;
            x_b58 = b58.Encode_in_hex(x_b58);
            string y_b58;

            y_b58 = y_q;
            y_b58 = "0" + y_b58;
            y_b58 = b58.Encode_in_hex(y_b58);
            xy = x_b58 + "~" + y_b58;
            return xy;
        }
        //=========================================================
        //=========================================================
        public static string decompress_hex_in_b58_out(string compressed, string curvename)
        {
            // Works like decompress_b58_in_b58_out but takes x already in hex as "x~parity", so it
            // skips the Base58 decode and the 64-digit normalisation.
            base58_class b58 = new base58_class();
            string x_y = "";
            string x_q = "", y_q = "";
            string xy = "";
            if (curvename == "secp256k1")
            {
                x_y = decompress_hex_in_hex_out_secp256k1(compressed);
                string[] xy_seq = x_y.Split(new[] { "~" }, StringSplitOptions.None);
                x_q = xy_seq[1];
                y_q = xy_seq[3];
            }
            if (curvename == "nistp256")
            {
                x_y = decompress_hex_in_hex_out_nistp256(compressed);
                string[] xy_seq = x_y.Split(new[] { "~" }, StringSplitOptions.None);
                x_q = xy_seq[1];
                y_q = xy_seq[3];
            }
            string x_b58;

            x_b58 = x_q;
            x_b58 = "0" + x_b58;
            x_b58 = b58.Encode_in_hex(x_b58);
            string y_b58;

            y_b58 = y_q;
            y_b58 = "0" + y_b58;
            y_b58 = b58.Encode_in_hex(y_b58);
            xy = x_b58 + "~" + y_b58;
            return xy;
        }
        //=========================================================
        public static string decompress_hex_in_hex_out_secp256k1(string compressed)
        {
            string[] key_seq = compressed.Split(new[] { "~" }, StringSplitOptions.None);
            string x_hex = key_seq[0];
            string parity_id = key_seq[1];
            // A first digit of 8 to F would make AllowHexSpecifier parse a negative number, so a
            // zero is prefixed: "8A" alone is -118, while "08A" is 138.
            if ("89ABCDEF".IndexOf(x_hex.Substring(0, 1).ToUpper()) >= 0)
            {
                x_hex = ("0" + x_hex);
            }
            BigInteger x_value = BigInteger.Parse(x_hex, NumberStyles.AllowHexSpecifier);
            BigInteger p_value = BigInteger.Parse("0fffffffffffffffffffffffffffffffffffffffffffffffffffffffefffffc2f", NumberStyles.AllowHexSpecifier);
            // For a prime p with p ≡ 3 (mod 4), raising a quadratic residue to the power (p+1)/4
            // modulo p gives one of its square roots.
            BigInteger exponent = (p_value + 1) / 4;

            // Computes y from y² = x³ + 7 (mod p).
            BigInteger y_value = BigInteger.ModPow(((BigInteger.Pow(x_value, 3) + 7) % p_value), exponent, p_value);
            // Marker "2" selects the even root and "1" the odd root. When the computed root has
            // the other parity, it is replaced by p − y, which has the opposite parity because p
            // is odd. Any other marker keeps the root as computed.
            if (((parity_id == "2") && ((y_value % 2) != 0)) || ((parity_id == "1") && ((y_value % 2) == 0)))
            {
                y_value = (p_value - y_value);
            }
            string q_x = x_value.ToString("X").PadLeft(64, '0');
            string q_y = y_value.ToString("X").PadLeft(64, '0');
            // Formatting with "X" can add a sign zero; it is trimmed at 65 digits, and shorter
            // values are padded to 64.
            if (q_x.StartsWith("0") && q_x.Length > 64)
            {
                q_x = q_x.Substring(1, q_x.Length - 1);
            }
            if (q_y.StartsWith("0") && q_y.Length > 64)
            {
                q_y = q_y.Substring(1, q_y.Length - 1);
            }
            while (q_x.Length < 64)
            {
                q_x = ("0" + q_x);
            }
            while (q_y.Length < 64)
            {
                q_y = ("0" + q_y);
            }
            // Returned as labelled pairs, so callers take index 1 for x and index 3 for y.
            string qxqy = ("QX" + "~" + q_x + "~" + "QY" + "~" + q_y);
            return qxqy;
        }
        //=========================================================
        public static string decompress_hex_in_hex_out_nistp256(string compressed)
        {
            string[] key_seq = compressed.Split(new[] { "~" }, StringSplitOptions.None);
            string x_hex = key_seq[0];
            string parity_id = key_seq[1];
            if ("89ABCDEF".IndexOf(x_hex.Substring(0, 1).ToUpper()) >= 0)
            {
                x_hex = ("0" + x_hex);
            }
            BigInteger x_value = BigInteger.Parse(x_hex, NumberStyles.AllowHexSpecifier);
            BigInteger p_value = BigInteger.Parse("0ffffffff00000001000000000000000000000000ffffffffffffffffffffffff", NumberStyles.AllowHexSpecifier);
            // b is given in decimal. The equation solved below is y² = x³ − 3x + b (mod p), with
            // the same (p+1)/4 exponent.
            BigInteger b_value = BigInteger.Parse("41058363725152142129326129780047268409114441015993725554835256314039467401291");
            BigInteger exponent = (p_value + 1) / 4;

            BigInteger y_value = BigInteger.ModPow(((x_value * x_value * x_value) - (3 * x_value) + b_value), exponent, p_value);
            // Parity is chosen exactly as in the secp256k1 version.
            if (((parity_id == "2") && ((y_value % 2) != 0)) || ((parity_id == "1") && ((y_value % 2) == 0)))
            {
                y_value = (p_value - y_value);
            }
            string q_x = x_value.ToString("X").PadLeft(64, '0');
            string q_y = y_value.ToString("X").PadLeft(64, '0');
            if (q_x.StartsWith("0") && q_x.Length > 64)
            {
                q_x = q_x.Substring(1, q_x.Length - 1);
            }
            if (q_y.StartsWith("0") && q_y.Length > 64)
            {
                q_y = q_y.Substring(1, q_y.Length - 1);
            }
            while (q_x.Length < 64)
            {
                q_x = ("0" + q_x);
            }
            while (q_y.Length < 64)
            {
                q_y = ("0" + q_y);
            }
            string qxqy = ("QX" + "~" + q_x + "~" + "QY" + "~" + q_y);
            return qxqy;
        }
        //=========================================================

    }
}
