/*
 * Computes an elliptic-curve public key Q = d·G from a private scalar d, on either NIST P-256 or
 * secp256k1, and returns its coordinates as the text "QX^x^QY^y^". Each method first builds its
 * curve object. It then creates the generator point bound to that curve, registers it with
 * SetGeneratorPoint, and multiplies it by d through ECPoint_Recovery's * operator. A negative Y is
 * brought into the range of P, and both coordinates are printed either in decimal or as 64-digit
 * upper-case hex.
 */
using System;

namespace net_prirerel_oblarel_wallet_Lite
{
    public class ECC_Recovery_pubkey
    {
        public static string nistp_recovery(string prvkey_d, bool d_is_hex, bool need_hex)
        {
            //NIST P-256 curve
            System.Numerics.BigInteger A = System.Numerics.BigInteger.Parse("-3");
            System.Numerics.BigInteger B = System.Numerics.BigInteger.Parse("5ac635d8aa3a93e7b3ebbd55769886bc651d06b0cc53b0f63bce3c3e27d2604b", System.Globalization.NumberStyles.HexNumber);
            System.Numerics.BigInteger P = System.Numerics.BigInteger.Parse("0ffffffff00000001000000000000000000000000ffffffffffffffffffffffff", System.Globalization.NumberStyles.HexNumber);
            // The curve is built first because the generator point takes a reference to it; the
            // point is then attached back to the curve with SetGeneratorPoint.
            EllipticCurve_Recovery nistp256 = new EllipticCurve_Recovery(A, B, P);

            System.Numerics.BigInteger G_x = System.Numerics.BigInteger.Parse("6b17d1f2e12c4247f8bce6e563a440f277037d812deb33a0f4a13945d898c296", System.Globalization.NumberStyles.HexNumber);
            System.Numerics.BigInteger G_y = System.Numerics.BigInteger.Parse("4fe342e2fe1a7f9b8ee7eb4a7c0f9e162bce33576b315ececbb6406837bf51f5", System.Globalization.NumberStyles.HexNumber);

            ECPoint_Recovery G = new ECPoint_Recovery(G_x, G_y, nistp256, "G (Generator point)");
            nistp256.SetGeneratorPoint(G);


            System.Numerics.BigInteger d;

            if (d_is_hex)
            {
                // The leading "0" keeps a hex key whose first digit is 8 to F from being read as a
                // negative two's-complement value; for example "FF" alone parses to -1, but "0FF"
                // parses to 255.
                d = System.Numerics.BigInteger.Parse("0" + prvkey_d, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            else
            {
                // With d_is_hex false the key is read as a signed decimal integer.
                d = System.Numerics.BigInteger.Parse(prvkey_d);
            }
            ECPoint_Recovery Q = G * d;



            System.Numerics.BigInteger QX;
            System.Numerics.BigInteger QY;

            QX = Q.X;
            QY = Q.Y;

            // A negative Y is shifted by one modulus, so -5 becomes P - 5, the same residue in the
            // range 0 to P-1.
            if (QY < 0)
            {
                QY = P + QY;
            }


            string QX_res;
            string QY_res;

            QX_res = QX.ToString();
            QY_res = QY.ToString();
            if (need_hex)
            {
                // BigInteger's "X" format puts a 0 in front when a positive value's top hex digit
                // is 8 or above, and uses leading F digits for negative values, so a 256-bit
                // coordinate can come out 65 characters long.
                QX_res = QX.ToString("X");
                QY_res = QY.ToString("X");
                // One leading 0 or F is dropped only when the string is longer than 64 digits,
                // which brings a 65-digit result back to 64.
                if (QX_res.StartsWith("0") || QX_res.StartsWith("F"))
                {
                    if (QX_res.Length > 64)
                    {
                        QX_res = QX_res.Substring(1, QX_res.Length - 1);
                    }
                }


                if (QY_res.StartsWith("0") || QY_res.StartsWith("F"))
                {
                    if (QY_res.Length > 64)
                    {
                        QY_res = QY_res.Substring(1, QY_res.Length - 1);
                    }
                }

                // Shorter values are left-padded with zeros, so a coordinate of 0x1A becomes 62
                // zeros followed by 1A.
                while (QX_res.Length < 64)
                {
                    QX_res = "0" + QX_res;
                }
                while (QY_res.Length < 64)
                {
                    QY_res = "0" + QY_res;
                }
            }
            else
            {
                QX_res = QX.ToString();
                QY_res = QY.ToString();

            }
            // Each coordinate follows its label, and every field is closed by a ^, including the
            // last.
            return "QX^" + QX_res + "^QY^" + QY_res + "^";
        }
        public static string secp_recovery(string prvkey_d, bool d_is_hex, bool need_hex)
        {
            //SECP
            System.Numerics.BigInteger A = System.Numerics.BigInteger.Zero;
            System.Numerics.BigInteger B = System.Numerics.BigInteger.Parse("7");
            // As with the key, the leading 0 makes the modulus, whose hex starts with F, parse as
            // a positive number.
            System.Numerics.BigInteger P = System.Numerics.BigInteger.Parse("0FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEFFFFFC2F", System.Globalization.NumberStyles.AllowHexSpecifier);
            EllipticCurve_Recovery secp256k1 = new EllipticCurve_Recovery(A, B, P);

            System.Numerics.BigInteger G_x = System.Numerics.BigInteger.Parse("79BE667EF9DCBBAC55A06295CE870B07029BFCDB2DCE28D959F2815B16F81798", System.Globalization.NumberStyles.AllowHexSpecifier);
            System.Numerics.BigInteger G_y = System.Numerics.BigInteger.Parse("483ADA7726A3C4655DA4FBFC0E1108A8FD17B448A68554199C47D08FFB10D4B8", System.Globalization.NumberStyles.AllowHexSpecifier);
            ECPoint_Recovery G = new ECPoint_Recovery(G_x, G_y, secp256k1, "G (Generator point)");
            secp256k1.SetGeneratorPoint(G);

            System.Numerics.BigInteger d;

            if (d_is_hex)
            {
                d = System.Numerics.BigInteger.Parse("0" + prvkey_d, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            else
            {
                d = System.Numerics.BigInteger.Parse(prvkey_d);
            }

            ECPoint_Recovery Q = G * d;



            System.Numerics.BigInteger QX;
            System.Numerics.BigInteger QY;

            QX = Q.X;
            QY = Q.Y;

            if (QY < 0)
            {
                QY = P + QY;
            }


            string QX_res;
            string QY_res;


            QX_res = QX.ToString();
            QY_res = QY.ToString();

            if (need_hex)
            {
                QX_res = QX.ToString("X");
                QY_res = QY.ToString("X");
                // Here only a leading 0 is checked before trimming a 65-digit string to 64.
                if (QX_res.StartsWith("0"))
                {
                    if (QX_res.Length > 64)
                    {
                        QX_res = QX_res.Substring(1, QX_res.Length - 1);
                    }
                }

                if (QY_res.StartsWith("0"))
                {
                    if (QY_res.Length > 64)
                    {
                        QY_res = QY_res.Substring(1, QY_res.Length - 1);
                    }
                }

                while (QX_res.Length < 64)
                {
                    QX_res = "0" + QX_res;
                }
                while (QY_res.Length < 64)
                {
                    QY_res = "0" + QY_res;
                }
            }
            else
            {
                QX_res = QX.ToString();
                QY_res = QY.ToString();

            }

            return "QX^" + QX_res + "^QY^" + QY_res + "^";
        }
    }
}
