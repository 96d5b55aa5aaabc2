/*
 * Multiplies a point by a scalar on a curve of the form y² = x³ + Ax + B modulo a prime P. The
 * multiply operator walks the scalar's bits and calls add for each doubling and set bit. Add uses
 * mod and inverse for all field arithmetic and reads P and A from the first point's curve.
 */
using System.Numerics;

namespace net_prirerel_oblarel_wallet_Lite
{
    public class ECPoint_Recovery
    {
        public BigInteger X { get; }
        public BigInteger Y { get; }
        private readonly EllipticCurve_Recovery curve;

        public ECPoint_Recovery(BigInteger x, BigInteger y, EllipticCurve_Recovery curve, string name)
        {
            X = x;
            Y = y;
            this.curve = curve;
        }

        //=========================================================
        //scalar multiplication k*p by double-and-add; null stands for the point at infinity
        public static ECPoint_Recovery operator *(ECPoint_Recovery p, BigInteger k)
        {
            // Example k = 5 (binary 101): bit 0 sets result to p and addend to 2p, bit 1 only
            // doubles the addend to 4p, and bit 2 adds it to give 5p; a k of zero or less returns
            // null.
            ECPoint_Recovery result = null;
            ECPoint_Recovery addend = p;
            while (k > 0)
            {
                if (!k.IsEven)
                {
                    result = add(result, addend);
                }
                addend = add(addend, addend);
                k >>= 1;
            }
            return result;
        }
        //=========================================================
        private static ECPoint_Recovery add(ECPoint_Recovery p, ECPoint_Recovery q)
        {
            if (p == null) { return q; }
            if (q == null) { return p; }
            EllipticCurve_Recovery c = p.curve;
            BigInteger slope;
            if (p.X == q.X)
            {
                // Equal X means q is either p or its negative. A Y sum of zero gives infinity, and
                // this check also keeps 2*Y from being zero before it is inverted.
                if (mod(p.Y + q.Y, c.P) == 0) { return null; }
                slope = (3 * p.X * p.X + c.A) * inverse(2 * p.Y, c.P);
            }
            else
            {
                slope = (q.Y - p.Y) * inverse(q.X - p.X, c.P);
            }
            BigInteger x = mod(slope * slope - p.X - q.X, c.P);
            BigInteger y = mod(slope * (p.X - x) - p.Y, c.P);
            return new ECPoint_Recovery(x, y, c, "");
        }
        //=========================================================
        private static BigInteger mod(BigInteger value, BigInteger m)
        {
            // In C#, % keeps the dividend's sign, so -3 % 7 is -3, which is shifted here to 4.
            BigInteger r = value % m;
            return (r < 0) ? r + m : r;
        }
        //=========================================================
        //modular inverse by Fermat's little theorem (the modulus is prime)
        private static BigInteger inverse(BigInteger value, BigInteger m)
        {
            // Example: the inverse of 3 mod 7 is 3^5 = 243 ≡ 5, and 3*5 = 15 ≡ 1.
            return BigInteger.ModPow(mod(value, m), m - 2, m);
        }
        //=========================================================
    }
}
