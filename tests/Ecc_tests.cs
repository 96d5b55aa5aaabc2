/*
 * xUnit checks of the wallet's building blocks against fixed values: public key recovery on both
 * curves, the layout of the AES output, base58 coding and the text form of SHA-256. Parallel runs
 * are switched off for the whole assembly because the tests share static fields of Program and
 * ECC_CLASS, which Form1_tests changes.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using net_prirerel_oblarel_wallet_lite;
using net_prirerel_oblarel_wallet_Lite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Ecc_tests
{
    /// <summary>
    /// Each row gives a curve, a private key d in hex, and the expected X and Y as 64 upper-case
    /// hex digits.
    /// </summary>
    [Theory]
    [InlineData("secp256k1", "2", "C6047F9441ED7D6D3045406E95C07CD85C778E4B8CEF3CA7ABAC09B95C709EE5", "1AE168FEA63DC339A3C58419466CEAEEF7F632653266D0E1236431A950CFE52A")]
    [InlineData("nistp256", "2", "7CF27B188D034F7E8A52380304B51AC3C08969E277F21B35A60B48FC47669978", "07775510DB8ED040293D9AC69F7430DBBA7DADE63CE982299E04B79D227873D1")]
    //d = n - 1, a key whose first hex digit is F, gives -G
    [InlineData("secp256k1", "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFEBAAEDCE6AF48A03BBFD25E8CD0364140", "79BE667EF9DCBBAC55A06295CE870B07029BFCDB2DCE28D959F2815B16F81798", "B7C52588D95C3B9AA25B0403F1EEF75702E84BB7597AABE663B82F6F04EF2777")]
    [InlineData("nistp256", "FFFFFFFF00000000FFFFFFFFFFFFFFFFBCE6FAADA7179E84F3B9CAC2FC632550", "6B17D1F2E12C4247F8BCE6E563A440F277037D812DEB33A0F4A13945D898C296", "B01CBD1C01E58065711814B583F061E9D431CCA994CEA1313449BF97C840AE0A")]
    public void recovery_gives_the_public_key_of_a_private_key(string curvename, string d, string qx, string qy)
    {
        // Any name other than secp256k1 goes to the NIST recovery, just as in Form1.
        string q = (curvename == "secp256k1")
            ? ECC_Recovery_pubkey.secp_recovery(d, true, true)
            : ECC_Recovery_pubkey.nistp_recovery(d, true, true);
        // The trailing ^ means Split('^') yields five parts, with X at index 1 and Y at index 3;
        // Form1 relies on this.
        Assert.Equal("QX^" + qx + "^QY^" + qy + "^", q);
    }

    [Fact]
    public void aes_gives_a_fresh_iv_then_cbc_cipher_text_under_the_secrets_sha256()
    {
        // The output is base64 of a 16-byte IV followed by the CBC cipher text. The key is the
        // SHA-256 of the UTF-8 secret.
        string iv_cipher_b64 = Crypto.AES_Encrypt_by_secret_with_custom_padding("wallet text", "secret");
        byte[] iv_cipher = Convert.FromBase64String(iv_cipher_b64);
        using (Aes aes = Aes.Create())
        {
            aes.Mode = CipherMode.CBC;
            // ISO10126 pads with random bytes and only the last byte's count matters, so
            // decryption strips the padding whatever the filler bytes are.
            aes.Padding = PaddingMode.ISO10126;
            aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("secret"));
            aes.IV = iv_cipher.Take(16).ToArray();
            byte[] plain = aes.CreateDecryptor().TransformFinalBlock(iv_cipher, 16, iv_cipher.Length - 16);
            Assert.Equal("wallet text", Encoding.UTF8.GetString(plain));
        }
        // A second encryption of the same text must differ, since a fresh IV is expected on every
        // call.
        Assert.NotEqual(iv_cipher_b64, Crypto.AES_Encrypt_by_secret_with_custom_padding("wallet text", "secret"));
    }

    [Fact]
    public void base58_reads_hex_with_a_high_first_digit_and_a_leading_1()
    {
        base58_class b58 = new base58_class();
        // FF is 255 = 4*58 + 23. In the base58 alphabet digit 4 is '5' and digit 23 is 'Q', hence
        // "5Q".
        Assert.Equal("5Q", b58.Encode_in_hex("FF"));
        // A leading '1' is digit zero, so "15Q" still has the value 255, returned as a decimal
        // string.
        Assert.Equal("255", b58.Decode_out_bint("15Q"));
    }

    [Fact]
    public void hash_is_sha256_of_the_utf8_text_in_upper_case_hex()
    {
        // The standard SHA-256 vector for "abc", expected in upper-case hex.
        Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", HASH_CLASS.HASH_SHA256("abc"));
    }
}
