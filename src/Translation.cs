/*
 * Loads key-to-text pairs from language files into two static tables and looks text up by key,
 * preferring the current language table and falling back to the default one. Each load clears its
 * table first, so loading again replaces rather than merges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SimpleScreenshot
{
    static class Translation
    {
        private static Dictionary<string, string> Strings = new Dictionary<string, string>();
        private static Dictionary<string, string> DefultStrings = new Dictionary<string, string>();
        
        /// <summary>
        /// Each line splits on "@@" into key and text; a line without "@@" or a repeated key
        /// throws, which shows a message and exits with code 1.
        /// </summary>
        private static void LoadLangFile(String Path, bool isDefault)
        {

            try
            {
                System.IO.StreamReader rd = new System.IO.StreamReader(Path, System.Text.Encoding.Default);
                string line;
                string[] splitt;
                if (isDefault) DefultStrings.Clear(); else Strings.Clear();
                while (rd.Peek() != -1)
                {
                    line = rd.ReadLine();
                    splitt = line.Split(new string[] { "@@" },StringSplitOptions.None);
                    if(isDefault)DefultStrings.Add(splitt[0], splitt[1]);else Strings.Add(splitt[0], splitt[1]);
                    
                }
                rd.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error loading Language File! Application will terminate now.\nPlease contact info@support.example!\n" + e.Message, "Fatal Error");
                Environment.Exit(1);//Critical Error! Systems fail = shut down the system
            }
        }

        public static void LoadLangFile(String Path) { LoadLangFile(Path, false); }

        public static void LoadDefaultLangFile(String Path) { LoadLangFile(Path, true); }

        public static String GetTranslatedString(String key)
        {
            try
            {
                return Strings[key];
            }
            catch (Exception)
            {

                // Reached when Strings lacks the key; if the default table lacks it too, this
                // lookup throws to the caller.
                return DefultStrings[key];
            }
      
       }
    }
}
