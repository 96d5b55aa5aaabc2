/*
 * Holds the wallet's global state in public static fields and starts the Windows Forms UI. Main
 * first settles the project list. When config_project.txt is absent from the working directory, it
 * hands the built-in default to txt_log.log_it_over under that name. Otherwise it loads the file,
 * drops CRLF pairs and overwrites my_projects. It then opens Form1. The key, form and torch fields
 * start empty and are filled by other classes; for example, ECC_CLASS sets keys_prvkey_d.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace net_prirerel_oblarel_wallet_lite
{
    static class Program
    {
        /// <summary>
        /// This is the process working directory at startup, which need not be the executable's
        /// folder; ECC_CLASS builds its own path from it with a trailing backslash.
        /// </summary>
        public static string my_app_path = Directory.GetCurrentDirectory();
        public static string my_app_name = "Oblarel Wallet";
        public static string my_app_edition = "Lite edition";
        public static string my_app_version = "4.03";
        public static string my_sign_session = "";

        /// <summary>
        /// Default project entry, with its fields separated by '*'. It is replaced wholesale when
        /// config_project.txt exists.
        /// </summary>
        public static string my_projects = "oblarel_coin*oblarel_coin*http://coin-hub.example/hub_api/actions.asp";

        public static string my_project_name = "";
        public static string my_project_stem = "";
        public static string my_project_url = "";

        public static string keys_prvkey_d = "";
        public static string keys_pubkey_qx = "";
        public static string keys_pubkey_qy = "";

        public static string form_wallet_secret    = "";
        public static string form_algorithm__id    = "";
        public static string form_anonymous__id    = "";
        public static string form_pubkey____b58    = "";
        public static string form_prvkey____aes    = "";
        public static string form_wallet_address   = "";
        public static string torch_flash_back_id   = "";
        public static string torch_flash_back_md5  = "";
        public static string torch_flash_back_difficulty = "";
        public static string torch_fee_network     = "";
        public static string torch_fee_system      = "";
        public static string torch_balance         = "";
        public static string torch_wallet_miner    = "";
        public static string old_txt_utc = "";
        public static string old_txt_order_hash = "";
        public static bool form_sign_qc = false;
        public static string form_sign = "";



        [STAThread]
        static void Main()
        {
            string s1 = "";


            if (!File.Exists(my_app_path + "\\config_project.txt"))
            {
                s1 = my_projects;
                txt_log log_it = new txt_log();
                log_it.log_it_over(s1, "config_project.txt");
            }
            else
            {
                // Removing each "\r\n" joins a multi-line file into one string, so a trailing
                // newline never ends up in my_projects.
                s1 = File.ReadAllText(my_app_path + "\\config_project.txt").Replace("\r\n","");
                my_projects = s1;
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }


    }
}
