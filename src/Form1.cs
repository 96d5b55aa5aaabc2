/*
 * Wallet window that makes a random key pair on the chosen curve, stores it through ECC_CLASS
 * under the wallet id and the SHA-256 of the secret, and signs or verifies a message using base58
 * keys and base64 signatures. Every button hands its work to run_job, which puts either the
 * returned text or the exception into txt_output. Keys pass between handlers through static fields
 * of Program. Sign reads Program.keys_prvkey_d, the key that New keys recovers its public key
 * from, so Sign starts disabled and only New keys enables it.
 */
using System;
using System.Windows.Forms;
using net_prirerel_oblarel_wallet_Lite;

namespace net_prirerel_oblarel_wallet_lite
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // Index 0 is "secp256k1", the first item the designer adds, so a curve is selected
            // from the start.
            cmb_curve.SelectedIndex = 0;
            // Program.my_projects holds name*stem*url. Fewer than three fields throws
            // IndexOutOfRangeException here, before the form shows. With the default projects the
            // title reads "Oblarel Wallet Lite edition 4.03 - oblarel_coin", as the tests expect.
            string[] project = Program.my_projects.Split('*');
            Program.my_project_name = project[0];
            Program.my_project_stem = project[1];
            Program.my_project_url = project[2];
            this.Text = Program.my_app_name + " " + Program.my_app_edition + " " + Program.my_app_version + " - " + Program.my_project_name;
        }
        //=========================================================
        //runs the job under a button, showing its result or its error in the output box
        private void run_job(Func<string> job)
        {
            try
            {
                // The output box is replaced, not appended, so only the last job's result shows.
                txt_output.Text = job();
            }
            catch (Exception ex)
            {
                // Every exception is caught and shown with its type name first, for example
                // "FormatException: ..." when the signature is not base64.
                txt_output.Text = ex.GetType().Name + ": " + ex.Message;
            }
        }
        //=========================================================
        private void btn_new_keys_Click(object sender, EventArgs e)
        {
            run_job(() =>
            {
                string curvename = cmb_curve.Text;
                string keys_sequence = ECC_CLASS.random_key_pairs_sequence(curvename);
                // Recovery reads Program.keys_prvkey_d, so it has to come after the key sequence
                // call above. Its result has the form QX^x^QY^y^, with X and Y each written as 64
                // upper-case hex digits.
                string qxqy = (curvename == "nistp256")
                    ? ECC_Recovery_pubkey.nistp_recovery(Program.keys_prvkey_d, true, true)
                    : ECC_Recovery_pubkey.secp_recovery(Program.keys_prvkey_d, true, true);
                string[] q_seq = qxqy.Split('^');
                // The parity of Y comes from its last hex digit: an even digit gives "2" and an
                // odd one gives "1". For a Y ending in 2A, 'A' is even, so the parity is "2".
                string parity = ("02468ACE".IndexOf(q_seq[3][63]) >= 0) ? "2" : "1";
                // The record appended to the key sequence keeps X in full but puts only the parity
                // in the QY field. The secret is passed as its SHA-256 hex rather than as typed.
                string anonymous_id = ECC_CLASS.save_key_pairs_in_hex_with_aes256(txt_wallet_id.Text,
                    HASH_CLASS.HASH_SHA256(txt_wallet_secret.Text), chk_secret_expose.Checked,
                    keys_sequence + "QX^" + q_seq[1] + "^QY^" + parity + "^");
                // The compressed public key is base58 of X with a leading "0" hex digit, then "~"
                // and the parity. Sign and Verify expand it again with ECC_decompress.
                txt_public_key.Text = new base58_class().Encode_in_hex("0" + q_seq[1]) + "~" + parity;
                // Sign stays disabled, as set in the designer, until this point, because it signs
                // with the key just made.
                btn_sign.Enabled = true;
                return "Anonymous id: " + anonymous_id + Environment.NewLine +
                       "Keys file: " + Program.my_app_path + "\\" + txt_wallet_id.Text + "_keys.txt";
            });
        }
        //=========================================================
        private void btn_sign_Click(object sender, EventArgs e)
        {
            run_job(() =>
            {
                // Turns "X~parity" into base58 X, "~", base58 Y for the selected curve, so the
                // curve box must match the curve the key was made on.
                string xy = ECC_decompress.decompress_b58_in_b58_out(txt_public_key.Text, cmb_curve.Text);
                // The private key is passed base58-coded in the same way as X, with a leading "0".
                Program.form_sign = ECC_CLASS.sign_data_b58param_b64ret(txt_message.Text,
                    new base58_class().Encode_in_hex("0" + Program.keys_prvkey_d), xy, cmb_curve.Text);
                // The new signature is checked at once against the same message and key, so a
                // failure shows without pressing Verify.
                Program.form_sign_qc = ECC_CLASS.sign_data_b58param_b64ret_check(txt_message.Text, Program.form_sign, xy, cmb_curve.Text);
                txt_signature.Text = Program.form_sign;
                return Program.form_sign_qc ? "Signature verifies" : "Signature not verified!";
            });
        }
        //=========================================================
        private void btn_verify_Click(object sender, EventArgs e)
        {
            run_job(() =>
            {
                // Verify uses only the text boxes and the curve, not the stored key, so it works
                // for any pasted public key and signature.
                string xy = ECC_decompress.decompress_b58_in_b58_out(txt_public_key.Text, cmb_curve.Text);
                bool verifies = ECC_CLASS.sign_data_b58param_b64ret_check(txt_message.Text, txt_signature.Text, xy, cmb_curve.Text);
                return verifies ? "Signature verifies" : "Signature not verified!";
            });
        }
        //=========================================================
        private void btn_self_test_Click(object sender, EventArgs e)
        {
            // Runs the key self-test for wallet name ecc_me with the hashed secret, then the
            // signing self-test, and shows both reports one after the other.
            run_job(() => ECC_CLASS.test_ecc_keys("ecc_me", HASH_CLASS.HASH_SHA256(txt_wallet_secret.Text)) + ECC_CLASS.test_ecc_sign());
        }
        //=========================================================
    }
}
