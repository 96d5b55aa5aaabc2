// Stand-in for the framework's System.Security.Cryptography.ECDsa, which Mono lacks
// (its ECDsa.Create throws NotImplementedException). It holds only what ecc_class.cs
// calls and hands the elliptic-curve work to the BouncyCastle.Cryptography package.
// Compiled only off Windows (see the csproj); on Windows the framework's own ECDsa runs.
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;

namespace System.Security.Cryptography
{
    public class ECDsa
    {
        private ECCurve curve;
        private ECDomainParameters domain;
        private BigInteger d;
        private Org.BouncyCastle.Math.EC.ECPoint q;

        private ECDsa(ECCurve curve)
        {
            string name = curve.Oid.FriendlyName;
            if (name.ToLowerInvariant() == "nistp256") { name = "P-256"; }
            this.curve = curve;
            this.domain = new ECDomainParameters(ECNamedCurveTable.GetByName(name));
        }

        private int size
        {
            get { return (domain.N.BitLength + 7) / 8; }
        }

        //a random key on the curve
        public static ECDsa Create(ECCurve curve)
        {
            ECDsa ec = new ECDsa(curve);
            ec.d = BigIntegers.CreateRandomInRange(BigInteger.One, ec.domain.N.Subtract(BigInteger.One), new SecureRandom());
            ec.q = ec.domain.G.Multiply(ec.d).Normalize();
            return ec;
        }

        //the key that the parameters give: D (if any), Q.X and Q.Y big-endian
        public static ECDsa Create(ECParameters parameters)
        {
            ECDsa ec = new ECDsa(parameters.Curve);
            if (parameters.D != null) { ec.d = new BigInteger(1, parameters.D); }
            // The point is not checked to lie on the curve, unlike the framework's ECDsa.Create,
            // which rejects such parameters.
            ec.q = ec.domain.Curve.CreatePoint(new BigInteger(1, parameters.Q.X), new BigInteger(1, parameters.Q.Y));
            return ec;
        }

        public ECParameters ExportParameters(bool includePrivateParameters)
        {
            ECParameters parameters = new ECParameters { Curve = curve };
            if (includePrivateParameters) { parameters.D = BigIntegers.AsUnsignedByteArray(size, d); }
            parameters.Q.X = BigIntegers.AsUnsignedByteArray(size, q.AffineXCoord.ToBigInteger());
            parameters.Q.Y = BigIntegers.AsUnsignedByteArray(size, q.AffineYCoord.ToBigInteger());
            return parameters;
        }

        //r || s, each big-endian in the size of the curve's order
        public byte[] SignHash(byte[] hash)
        {
            ECDsaSigner signer = new ECDsaSigner();
            signer.Init(true, new ECPrivateKeyParameters(d, domain));
            BigInteger[] rs = signer.GenerateSignature(hash);
            return Arrays.Concatenate(BigIntegers.AsUnsignedByteArray(size, rs[0]), BigIntegers.AsUnsignedByteArray(size, rs[1]));
        }

        public bool VerifyHash(byte[] hash, byte[] signature)
        {
            if (signature.Length != 2 * size) { return false; }
            ECDsaSigner signer = new ECDsaSigner();
            signer.Init(false, new ECPublicKeyParameters(q, domain));
            return signer.VerifySignature(hash, new BigInteger(1, signature, 0, size), new BigInteger(1, signature, size, size));
        }
    }
}
