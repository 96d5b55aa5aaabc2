/*
 * Holds a curve's coefficients A and B and its modulus P, set once in the constructor. It also
 * holds a generator point and a public-key point, which are attached afterwards through their
 * setter methods.
 */
namespace net_prirerel_oblarel_wallet_Lite
{
    public class EllipticCurve_Recovery
    {
        public System.Numerics.BigInteger A { get; }
        public System.Numerics.BigInteger B { get; }
        public System.Numerics.BigInteger P { get; }
        public ECPoint_Recovery Generator { get; private set; }
        /// <summary>
        /// Stays null until SetPublicKey is called.
        /// </summary>
        public ECPoint_Recovery PublicKey { get; private set; }

        public EllipticCurve_Recovery(System.Numerics.BigInteger a, System.Numerics.BigInteger b, System.Numerics.BigInteger p)
        {
            A = a;
            B = b;
            P = p;

        }

        public void SetGeneratorPoint(ECPoint_Recovery g)
        {
            this.Generator = g;
        }

        public void SetPublicKey(ECPoint_Recovery q)
        {
            this.PublicKey = q;
        }

    }
}
