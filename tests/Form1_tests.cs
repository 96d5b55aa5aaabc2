/*
 * Drives the real Form1 through its controls, pressing buttons with PerformClick and reading
 * txt_output. It also runs the program's entry point to check how it handles its project config
 * file. Files go to a temp folder set before each test, and the tests run one at a time because
 * they change static fields of Program.
 */
using System;
using System.IO;
using System.Windows.Forms;
using net_prirerel_oblarel_wallet_lite;
using net_prirerel_oblarel_wallet_Lite;
using Xunit;

public class Form1_tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so these paths are reset before every one.
    /// ECC_CLASS keeps its own copy of the path, with a trailing backslash.
    /// </summary>
    public Form1_tests()
    {
        //the program's files go to a folder of the tests' own
        Program.my_app_path = Path.Combine(Path.GetTempPath(), "oblarel_wallet_tests");
        Directory.CreateDirectory(Program.my_app_path);
        ECC_CLASS.my_app_path = Program.my_app_path + "\\";
    }

    /// <summary>
    /// Finds a control by name at all nesting levels. A wrong name throws IndexOutOfRangeException,
    /// and a wrong type throws InvalidCastException.
    /// </summary>
    static T find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    static void click(Form form, string name)
    {
        // PerformClick raises Click only when the button can be selected, which needs it to be
        // visible and enabled. That is why forms are shown first, and why a click on the disabled
        // Sign button would do nothing.
        find<Button>(form, name).PerformClick();
    }

    static Form1 show_form()
    {
        Form1 form = new Form1();
        form.Show();
        return form;
    }

    /// <summary>
    /// algorithm_id is the value the keys file records for each curve.
    /// </summary>
    [Theory]
    [InlineData("secp256k1", "B")]
    [InlineData("nistp256", "C")]
    public void new_keys_are_saved_and_sign_then_verify(string curvename, string algorithm_id)
    {
        using (Form1 form = show_form())
        {
            // Sign starts disabled, before any key exists.
            Assert.False(find<Button>(form, "btn_sign").Enabled);
            find<TextBox>(form, "txt_wallet_id").Text = "test_" + curvename;
            find<TextBox>(form, "txt_wallet_secret").Text = "secret";
            find<ComboBox>(form, "cmb_curve").SelectedItem = curvename;
            click(form, "btn_new_keys");

            // The keys file is <wallet id>_keys.txt under the app path, with each tag on its own
            // line followed by its value.
            string keys = File.ReadAllText(Program.my_app_path + "\\test_" + curvename + "_keys.txt");
            string public_key = find<TextBox>(form, "txt_public_key").Text;
            Assert.Contains("<algorithm_id>" + Environment.NewLine + algorithm_id + Environment.NewLine, keys);
            Assert.Contains("<public_key_b58>" + Environment.NewLine + public_key + Environment.NewLine, keys);
            // Recovers the full point from the stored private key, so the test can check that
            // decompressing the shown public key gives back exactly base58 X ~ base58 Y.
            string[] q = ((curvename == "secp256k1")
                ? ECC_Recovery_pubkey.secp_recovery(Program.keys_prvkey_d, true, true)
                : ECC_Recovery_pubkey.nistp_recovery(Program.keys_prvkey_d, true, true)).Split('^');
            base58_class b58 = new base58_class();
            Assert.Equal(b58.Encode_in_hex("0" + q[1]) + "~" + b58.Encode_in_hex("0" + q[3]),
                ECC_decompress.decompress_b58_in_b58_out(public_key, curvename));

            TextBox output = find<TextBox>(form, "txt_output");
            find<TextBox>(form, "txt_message").Text = "pay 5 to bob";
            // Sign checks its own signature, so the output already reads as verified before Verify
            // is pressed.
            click(form, "btn_sign");
            Assert.Equal("Signature verifies", output.Text);
            click(form, "btn_verify");
            Assert.Equal("Signature verifies", output.Text);
            // Changing the amount in the message must make the same signature fail.
            find<TextBox>(form, "txt_message").Text = "pay 50 to bob";
            click(form, "btn_verify");
            Assert.Equal("Signature not verified!", output.Text);
        }
    }

    [Fact]
    public void a_mistyped_signature_or_public_key_shows_the_error()
    {
        using (Form1 form = show_form())
        {
            TextBox output = find<TextBox>(form, "txt_output");
            // Wallet id and secret are left empty here; New keys is pressed only to fill the
            // public key box.
            click(form, "btn_new_keys");
            find<TextBox>(form, "txt_signature").Text = "not base64!";
            click(form, "btn_verify");
            // run_job turns the decoding failure into its type name and message instead of letting
            // it escape.
            Assert.StartsWith("FormatException", output.Text);
            find<TextBox>(form, "txt_public_key").Text = "0OIl~2";
            click(form, "btn_verify");
            Assert.Equal("ArgumentException: Invalid Base58 character: 0", output.Text);
        }
    }

    [Fact]
    public void self_test_signs_with_the_keys_it_wrote()
    {
        using (Form1 form = show_form())
        {
            find<TextBox>(form, "txt_wallet_secret").Text = "secret";
            // The self-test writes keys under wallet name ecc_me and signs with them. Its signing
            // report comes last in the output.
            click(form, "btn_self_test");
            Assert.EndsWith("Signature verifies", find<TextBox>(form, "txt_output").Text);
        }
    }

    /// <summary>
    /// Runs Main and returns the title of its first open form. The Idle handler fires once the
    /// message loop is waiting, unhooks itself so it runs only once, reads the title and closes the
    /// form, which lets Main return.
    /// </summary>
    static string run_main()
    {
        string title = null;
        // Declared as null first so the lambda can refer to itself when it unhooks.
        EventHandler close = null;
        close = (sender, e) =>
        {
            Application.Idle -= close;
            title = Application.OpenForms[0].Text;
            Application.OpenForms[0].Close();
        };
        Application.Idle += close;
        // Invoke passes no arguments, so this relies on Main taking no parameters. The call blocks
        // until the form closes.
        typeof(Program).Assembly.EntryPoint.Invoke(null, null);
        return title;
    }

    [Fact]
    public void main_writes_the_default_projects_when_missing_and_reads_them_when_present()
    {
        string config = Program.my_app_path + "\\config_project.txt";
        string default_projects = Program.my_projects;
        // With no config file, Main must write the default projects and use the first project
        // name, oblarel_coin, in the title.
        File.Delete(config);
        Assert.Equal("Oblarel Wallet Lite edition 4.03 - oblarel_coin", run_main());
        Assert.Equal(default_projects, File.ReadAllText(config));

        // A config with its own project and a trailing line break; my_projects must come back
        // without the break.
        File.WriteAllText(config, "test_coin*test_coin*http://localhost/hub_api/actions.asp\r\n");
        Assert.Equal("Oblarel Wallet Lite edition 4.03 - test_coin", run_main());
        Assert.Equal("test_coin*test_coin*http://localhost/hub_api/actions.asp", Program.my_projects);
        // Restores the default, because my_projects is static and later tests build the title from
        // it.
        Program.my_projects = default_projects;
    }
}
