/*
 * Creates, stores and uses elliptic-curve key pairs on named curves through .NET ECDsa. Key
 * components leave ECDsa as uppercase hex, gain a leading "0" and are Base58-encoded with
 * base58_class. Private material is then AES-encrypted through Crypto and written by
 * txt_log.log_it_over, with HASH_CLASS giving the SHA-256 anonymous id of the "X~Y" public key
 * string. Signing and verifying reverse that path: Base58 to decimal, then to hex trimmed or
 * padded to 64 digits, then bytes into ECParameters. The two test methods pair up through files
 * named for wallet id "ecc_me".
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Numerics;
using System.Linq;
using System.Text;
using System.IO;
using net_prirerel_oblarel_wallet_lite;

namespace net_prirerel_oblarel_wallet_Lite
{
    class ECC_CLASS
    {
        //=========================================================
        public static string my_app_path = (Program.my_app_path + "\\");
        //=========================================================
        //=========================================================
        public static string random_key_pairs_sequence(string curvename)
        {
            // Makes a fresh random key on the named curve and exports only the private scalar D,
            // as hex with the dashes removed (two uppercase digits per byte).
            ECCurve curve = ECCurve.CreateFromFriendlyName(curvename);
            byte[] privateKey = ECDsa.Create(curve).ExportParameters(true).D;
            string s1 = BitConverter.ToString(privateKey).Replace("-", string.Empty);
            // Shared state: the same hex D is left in Program.keys_prvkey_d for other code to
            // read.
            Program.keys_prvkey_d = s1;
            // Split on '^', this string puts the curve name at index 1 and D at index 3, the
            // positions save_key_pairs_in_hex_with_aes256 reads.
            string out_sequence = "curvename^" + curvename + "^D^" + s1 + "^";
            return out_sequence;
        }
        //=========================================================
        public static string save_key_pairs_in_hex_with_aes256(string wallet_id, string wallet_secret_sha256,
                                                    bool wallet_secret_expose, 
                                                    string keys_sequence)
        {
            base58_class b58 = new base58_class();
            txt_log log_it = new txt_log();

            //zero is added to prevent the hex key from being a number in big int format,
            //since it really isnt a number at all, it will remain as is and not be removed
            string curvename, d, qx, qy, aes_secret_salted;
            // Expects caret-separated fields with the curve name at index 1, D at 3, X at 5 and Y
            // at 7. A sequence with fewer fields throws IndexOutOfRangeException here.
            string[] key_seq = keys_sequence.Split(new[] { "^" }, StringSplitOptions.None);
            curvename = key_seq[1];
            d = key_seq[3];
            qx = key_seq[5];
            qy = key_seq[7];

            d = "0" + d;
            qx = "0" + qx;
            d = b58.Encode_in_hex(d);
            qx = b58.Encode_in_hex(qx);

            string pubkey_str_b58 = qx + "~" + qy;
            // The anonymous id depends only on the public key string, so the same key pair always
            // gives the same id.
            string anonymous_id_pt = HASH_CLASS.HASH_SHA256(pubkey_str_b58);
            // Salting the wallet secret hash with the anonymous id gives each key pair its own AES
            // secret, even when several wallets share one secret.
            aes_secret_salted = HASH_CLASS.HASH_SHA256(wallet_secret_sha256 + "~" + anonymous_id_pt);
            string anonymous_id_aes = Crypto.AES_Encrypt_by_secret_with_custom_padding(anonymous_id_pt, aes_secret_salted);

            // The id and the Base58 private key are both encrypted under the salted secret, so
            // rebuilding that secret later needs the public key string as well as the wallet
            // secret hash.
            string prvkey_aes = Crypto.AES_Encrypt_by_secret_with_custom_padding(d, aes_secret_salted);





            // Curve names map to one-letter ids: B for secp256k1 and C for nistp256. Any other
            // name leaves the id empty in the output.
            string algorithm_id = "";
            if (curvename == "secp256k1") { algorithm_id = "B"; }
            if (curvename == "nistp256") { algorithm_id = "C"; }
            // Builds the key file as tag lines, with one value line between each opening and
            // closing tag. The anonymous id appears both encrypted and in plain text.
            string s1 = "";
            s1 += "<oblarel_chain_keys>" + Environment.NewLine;
            s1 += "<algorithm_id>" + Environment.NewLine;
            s1 += algorithm_id + Environment.NewLine;
            s1 += "</algorithm_id>" + Environment.NewLine;
            s1 += "<public_key_b58>" + Environment.NewLine;
            s1 += pubkey_str_b58 + Environment.NewLine;
            s1 += "</public_key_b58>" + Environment.NewLine;
            s1 += "<private_key_aes>" + Environment.NewLine;
            s1 += prvkey_aes + Environment.NewLine;
            s1 += "</private_key_aes>" + Environment.NewLine;
            s1 += "<anonymous_id_aes>" + Environment.NewLine;
            s1 += anonymous_id_aes + Environment.NewLine;
            s1 += "</anonymous_id_aes>" + Environment.NewLine;
            s1 += "<anonymous_id_pt>" + Environment.NewLine;
            s1 += anonymous_id_pt + Environment.NewLine;
            s1 += "</anonymous_id_pt>" + Environment.NewLine;
            s1 += "<aes_secret_salted>" + Environment.NewLine;
            // The salted AES secret is written only when wallet_secret_expose is true; otherwise
            // the field holds the text n/a.
            if (wallet_secret_expose) { s1 += aes_secret_salted + Environment.NewLine; } else { s1 += "n/a" + Environment.NewLine; }
            s1 += "</aes_secret_salted>" + Environment.NewLine;
            s1 += "<aes_info>" + Environment.NewLine;
            s1 += "https://mailarchive.ietf.org/arch/msg/ideas/VEzD4RXKlCFIUftYIrrEdMFgoW0/" + Environment.NewLine;
            s1 += "</aes_info>" + Environment.NewLine;
            s1 += "</oblarel_chain_keys>" + Environment.NewLine;
            // The whole block goes to txt_log under wallet_id + "_keys.txt".
            log_it.log_it_over(s1, wallet_id + "_keys.txt");

            // Returns the plaintext anonymous id, not the encrypted one.
            return anonymous_id_pt;
        }
        //=========================================================
        public static string generate_key_pairs_with_aes256(string wallet_id, string wallet_secret_sha256, string curvename)
        {
            base58_class b58 = new base58_class();
            txt_log log_it = new txt_log();
            ECCurve curve = ECCurve.CreateFromFriendlyName(curvename);
            ECDsa ec = ECDsa.Create(curve);

            // ExportParameters(true) includes the private scalar D along with the public point Q.
            ECParameters privateKey = ec.ExportParameters(true);
            string pd, qx, qy;
            pd = BitConverter.ToString(privateKey.D).Replace("-", string.Empty);
            qx = BitConverter.ToString(privateKey.Q.X).Replace("-", string.Empty);
            qy = BitConverter.ToString(privateKey.Q.Y).Replace("-", string.Empty);
            // Each component gets a leading zero before Base58 encoding, as the comment in
            // save_key_pairs_in_hex_with_aes256 explains.
            pd = "0" + pd;
            qx = "0" + qx;
            qy = "0" + qy;
            pd = b58.Encode_in_hex(pd);
            qx = b58.Encode_in_hex(qx);
            qy = b58.Encode_in_hex(qy);
            // Only D is encrypted here. It uses wallet_secret_sha256 directly, not a secret salted
            // with the anonymous id as save_key_pairs_in_hex_with_aes256 does.
            pd = Crypto.AES_Encrypt_by_secret_with_custom_padding(pd, wallet_secret_sha256);
            log_it.log_it_over(pd, wallet_id + "_prvkey_aes256.txt");
            // The public key is stored as Base58 X and Y joined by '~', the same form that signing
            // and verification split apart.
            log_it.log_it_over(qx + "~" + qy, wallet_id + "_pubkey_basexx.txt");
            string prv_id, prv_id_aes;
            prv_id = HASH_CLASS.HASH_SHA256(qx + "~" + qy);
            // The id is the SHA-256 of that public key string, encrypted under the same wallet
            // secret hash.
            prv_id_aes = Crypto.AES_Encrypt_by_secret_with_custom_padding(prv_id, wallet_secret_sha256);


            // The id file gets a curve letter prefix, B or C. For any other curve no id file is
            // written, though the encrypted id is still returned.
            if (curvename == "secp256k1")
            {
                log_it.log_it_over("B~" + prv_id_aes, wallet_id + "_anonymous_id.txt");
            }
            if (curvename == "nistp256")
            {
                log_it.log_it_over("C~" + prv_id_aes, wallet_id + "_anonymous_id.txt");
            }
            return prv_id_aes;
        }
        //=========================================================
        public static string sign_data_b58param_b64ret(string dataString, string d_b58, string xy_b58, string curvename)
        {
            string algorithm = "SHA256";
            base58_class b58 = new base58_class();
            // xy_b58 must be Base58 X and Y joined by '~'; without a '~' the index 1 lookup
            // throws.
            string[] key_seq = xy_b58.Split(new[] { "~" }, StringSplitOptions.None);
            string qx_b58 = key_seq[0];
            string qy_b58 = key_seq[1];
            // Decode_out_bint returns decimal text, which is why the parse below uses no hex style
            // and the value is re-formatted with "X".
            d_b58 = b58.Decode_out_bint(d_b58);
            qx_b58 = b58.Decode_out_bint(qx_b58);
            qy_b58 = b58.Decode_out_bint(qy_b58);
            string d, qx, qy;
            BigInteger d_big = BigInteger.Parse(d_b58);
            // Formatting with "X" adds a leading 0 when the top bit is set, so a 256-bit value
            // whose first hex digit is 8 to F comes out as 65 digits.
            d = d_big.ToString("X");
            BigInteger qx_big = BigInteger.Parse(qx_b58);
            qx = qx_big.ToString("X");
            BigInteger qy_big = BigInteger.Parse(qy_b58);
            qy = qy_big.ToString("X");
            // That sign zero is dropped only when the string is longer than 64 digits: "0F"
            // followed by 63 more digits becomes 64 digits. Strings of 64 digits or fewer are left
            // alone.
            if ((d.StartsWith("0")) && (d.Length > 64)) { d = d.Substring(1, d.Length - 1); }
            if ((qx.StartsWith("0")) && (qx.Length > 64)) { qx = qx.Substring(1, qx.Length - 1); }
            if ((qy.StartsWith("0")) && (qy.Length > 64)) { qy = qy.Substring(1, qy.Length - 1); }

            // Short values are left-padded to 64 digits so FromHexString returns exactly 32 bytes;
            // for example, a D of 62 digits gains two zeros. This fixes every component at 256
            // bits, the size of both supported curves.
            while (d.Length < 64) { d = ("0" + d); }
            while (qx.Length < 64) { qx = ("0" + qx); }
            while (qy.Length < 64) { qy = ("0" + qy); }
            HashAlgorithm signerAlg = HashAlgorithm.Create(algorithm);
            // The message is signed as UTF-8 bytes hashed with SHA-256, and SignHash then signs
            // that digest directly.
            byte[] dataBytes = Encoding.UTF8.GetBytes(dataString);
            byte[] hash = signerAlg.ComputeHash(dataBytes);
            ECParameters ecParams = new ECParameters
            {
                Curve = ECCurve.CreateFromFriendlyName(curvename),
                D = FromHexString(d),
                Q =
                {
                    X = FromHexString(qx),
                    Y = FromHexString(qy)
                }
            };

            ECDsa ecdsa = ECDsa.Create(ecParams);
            // .NET returns the signature as r followed by s at fixed width, which is 64 bytes for
            // a 256-bit curve and becomes 88 Base64 characters.
            byte[] signedData = ecdsa.SignHash(hash);
            return Convert.ToBase64String(signedData);
        }
        //=========================================================
        public static bool sign_data_b58param_b64ret_check(string dataString, string signedDataText_b64, string xy_b58, string curvename)
        {
            // Mirrors sign_data_b58param_b64ret with the public point only: the same decode, trim
            // and pad steps turn X and Y into 32-byte arrays.
            string algorithm = "SHA256";
            base58_class b58 = new base58_class();
            string[] key_seq = xy_b58.Split(new[] { "~" }, StringSplitOptions.None);
            string qx_b58 = key_seq[0];
            string qy_b58 = key_seq[1];
            qx_b58 = b58.Decode_out_bint(qx_b58);
            qy_b58 = b58.Decode_out_bint(qy_b58);
            string qx, qy;
            BigInteger qx_big = BigInteger.Parse(qx_b58);
            qx = qx_big.ToString("X");
            BigInteger qy_big = BigInteger.Parse(qy_b58);
            qy = qy_big.ToString("X");
            if ((qx.StartsWith("0")) && (qx.Length > 64)) { qx = qx.Substring(1, qx.Length - 1); }
            if ((qy.StartsWith("0")) && (qy.Length > 64)) { qy = qy.Substring(1, qy.Length - 1); }
            while (qx.Length < 64) { qx = ("0" + qx); }
            while (qy.Length < 64) { qy = ("0" + qy); }
            // Signature text that is not valid Base64 throws FormatException rather than returning
            // false.
            byte[] signedData = Convert.FromBase64String(signedDataText_b64);
            HashAlgorithm signerAlg = HashAlgorithm.Create(algorithm);
            byte[] dataBytes = Encoding.UTF8.GetBytes(dataString);
            byte[] hash = signerAlg.ComputeHash(dataBytes);
            ECParameters ecParams = new ECParameters
            {
                Curve = ECCurve.CreateFromFriendlyName(curvename),
                Q =
                {
                    X = FromHexString(qx),
                    Y = FromHexString(qy)
                }
            };

            // Parameters without D give a key that can only verify.
            ECDsa ecdsa = ECDsa.Create(ecParams);

            // Any mismatch of message, public key, curve or signature yields false.
            bool verified = ecdsa.VerifyHash(hash, signedData);
            if (verified == true)
            {
                return true;
            }
            return false;
        }
        //=========================================================
        public static byte[] FromHexString(string hex)
        {
            // Reads two hex digits per byte, most significant first: "0A1F" gives {0x0A, 0x1F}. An
            // odd length throws when the last Substring runs past the end, and a non-hex digit
            // throws FormatException.
            int hex_length = hex.Length;
            byte[] returnBytes = new byte[hex_length / 2];

            for (int i = 0; i < hex_length; i += 2)
            {
                returnBytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }

            return returnBytes;
        }
        //=========================================================
        public static string test_ecc_keys(string wallet_id, string wallet_secret_sha256)
        {
            // Runs a diagnostic on secp256k1 and returns a text trace of D, X and Y at each stage:
            // raw hex, zero-prefixed hex and Base58.
            string curvename = "secp256k1";
            base58_class b58 = new base58_class();
            txt_log log_it = new txt_log();

            string test_output = "";



            // generate a new public/private key pair (stored in an ECParameters structure)
            ECCurve curve = ECCurve.CreateFromFriendlyName(curvename);
            ECDsa ec = ECDsa.Create(curve);

            ECParameters privateKey = ec.ExportParameters(true);
            string pd, qx, qy;
            pd = BitConverter.ToString(privateKey.D).Replace("-", string.Empty);
            qx = BitConverter.ToString(privateKey.Q.X).Replace("-", string.Empty);
            qy = BitConverter.ToString(privateKey.Q.Y).Replace("-", string.Empty);
            test_output = (test_output + ("D= " + pd) + Environment.NewLine);
            test_output = (test_output + ("X= " + qx) + Environment.NewLine);
            test_output = (test_output + ("Y= " + qy) + Environment.NewLine);
            test_output += Environment.NewLine;
            test_output += Environment.NewLine;
            pd = "0" + pd;
            qx = "0" + qx;
            qy = "0" + qy;
            test_output = (test_output + ("D= " + pd) + Environment.NewLine);
            test_output = (test_output + ("X= " + qx) + Environment.NewLine);
            test_output = (test_output + ("Y= " + qy) + Environment.NewLine);
            test_output += Environment.NewLine;
            test_output += Environment.NewLine;
            pd = b58.Encode_in_hex(pd);
            qx = b58.Encode_in_hex(qx);
            qy = b58.Encode_in_hex(qy);
            test_output = (test_output + ("D= " + pd) + Environment.NewLine);
            test_output = (test_output + ("X= " + qx) + Environment.NewLine);
            test_output = (test_output + ("Y= " + qy) + Environment.NewLine);
            test_output += Environment.NewLine;
            test_output += Environment.NewLine;
            // These file names match what test_ecc_sign reads when wallet_id is "ecc_me". The
            // private key file holds the Base58 D without encryption.
            log_it.log_it_over(pd, wallet_id + "_prvkey_aes256.txt");
            log_it.log_it_over(qx, wallet_id + "_pubkey_x_base64.txt");
            log_it.log_it_over(qy, wallet_id + "_pubkey_y_base64.txt");
            string prv_id;
            // The anonymous id here is written without encryption and without a curve letter.
            prv_id = HASH_CLASS.HASH_SHA256(qx + "~" + qy);
            log_it.log_it_over(prv_id, wallet_id + "_anonymous_id.txt");
            return test_output;
        }
        //=========================================================
        public static string test_ecc_sign()
        {
            string curvename = "secp256k1";
            string algorithm = "SHA256";
            base58_class b58 = new base58_class();
            string test_output = "";
            string file_name_1, d, qx, qy;

            // Reads the three Base58 components that test_ecc_keys wrote. CRLF pairs are removed
            // so a trailing newline never reaches the decoder, where '\r' would throw.
            file_name_1 = my_app_path + "ecc_me_prvkey_aes256.txt";
            d = File.ReadAllText(file_name_1).Replace("\r\n", "");
            file_name_1 = my_app_path + "ecc_me_pubkey_x_base64.txt";
            qx = File.ReadAllText(file_name_1).Replace("\r\n", "");
            file_name_1 = my_app_path + "ecc_me_pubkey_y_base64.txt";
            qy = File.ReadAllText(file_name_1).Replace("\r\n", "");
            // Each stage is traced with its length, which makes sign zeros and short values
            // visible before normalising.
            test_output = (test_output + ("D= " + d + " (" + d.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("X= " + qx + " (" + qx.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("Y= " + qy + " (" + qy.Length + ")") + Environment.NewLine);
            test_output += Environment.NewLine;
            test_output += Environment.NewLine;
            d = b58.Decode_out_bint(d);
            qx = b58.Decode_out_bint(qx);
            qy = b58.Decode_out_bint(qy);
            test_output = (test_output + ("D= " + d + " (" + d.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("X= " + qx + " (" + qx.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("Y= " + qy + " (" + qy.Length + ")") + Environment.NewLine);
            test_output += Environment.NewLine;
            test_output += Environment.NewLine;

            BigInteger d_big = BigInteger.Parse(d);
            d = d_big.ToString("X");
            BigInteger qx_big = BigInteger.Parse(qx);
            qx = qx_big.ToString("X");
            BigInteger qy_big = BigInteger.Parse(qy);
            qy = qy_big.ToString("X");
            test_output = (test_output + ("D= " + d + " (" + d.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("X= " + qx + " (" + qx.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("Y= " + qy + " (" + qy.Length + ")") + Environment.NewLine);
            test_output += Environment.NewLine;
            test_output += Environment.NewLine;
            // Uses the same trim and pad as sign_data_b58param_b64ret, so this run exercises that
            // normalisation.
            if ((d.StartsWith("0")) && (d.Length > 64)) { d = d.Substring(1, d.Length - 1); }
            if ((qx.StartsWith("0")) && (qx.Length > 64)) { qx = qx.Substring(1, qx.Length - 1); }
            if ((qy.StartsWith("0")) && (qy.Length > 64)) { qy = qy.Substring(1, qy.Length - 1); }

            while (d.Length < 64) { d = ("0" + d); }
            while (qx.Length < 64) { qx = ("0" + qx); }
            while (qy.Length < 64) { qy = ("0" + qy); }
            test_output = (test_output + ("D= " + d + " (" + d.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("X= " + qx + " (" + qx.Length + ")") + Environment.NewLine);
            test_output = (test_output + ("Y= " + qy + " (" + qy.Length + ")") + Environment.NewLine);
            test_output += Environment.NewLine;
            test_output += Environment.NewLine;


            HashAlgorithm signerAlg = HashAlgorithm.Create(algorithm);
            // Signs a fixed message and verifies it with the same ECDsa object, so "Signature
            // verifies" is the expected outcome.
            byte[] dataBytes = Encoding.UTF8.GetBytes("Hi there..");
            byte[] hash = signerAlg.ComputeHash(dataBytes);

            ECParameters ecParams = new ECParameters
            {
                Curve = ECCurve.CreateFromFriendlyName(curvename),
                D = FromHexString(d),
                Q =
                {
                    X = FromHexString(qx),
                    Y = FromHexString(qy)
                }
            };

            ECDsa ecdsa = ECDsa.Create(ecParams);
            byte[] signedData = ecdsa.SignHash(hash);

            test_output = (test_output + Environment.NewLine + "ECDSA (Hex)=" +
                Environment.NewLine + BitConverter.ToString(signedData).Replace("-", string.Empty));

            test_output = (test_output + Environment.NewLine + Environment.NewLine + "ECDSA (Base64)=" +
                Environment.NewLine + Convert.ToBase64String(signedData));


            bool verified = ecdsa.VerifyHash(hash, signedData);
            if (verified == true)
            {
                test_output = (test_output + Environment.NewLine + Environment.NewLine + "Signature verifies");
            }
            else
            {
                test_output = (test_output + Environment.NewLine + Environment.NewLine + "Signature not verified!");
            }

            return test_output;
        }
        //=========================================================
        //=========================================================
    }
}
