/*
 * Writes text to a named file under the folder held in Program.my_app_path, replacing any existing
 * content instead of appending to it.
 */
using System.IO;

namespace net_prirerel_oblarel_wallet_lite
{
    class txt_log
    {
        //=========================================================
        public void log_it_over(string text, string file_name)
        {
            File.WriteAllText(Program.my_app_path + "\\" + file_name, text);
        }
        //=========================================================
    }
}
