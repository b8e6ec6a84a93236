/*
 * Entry point that loads settings and translations from files beside the executable, then runs the
 * main window.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SimpleScreenshot
{
    static class Program
    {
        public static readonly string LangDir = Path.Combine(Application.StartupPath, "lang");
        public static readonly string SettingsFile = Path.Combine(Application.StartupPath, "settings.txt");

        [STAThread]
        static void Main()
        {
            SettingsManger.LoadSettings(SettingsFile);
            Translation.LoadDefaultLangFile(Path.Combine(LangDir, "English.txt"));
            // Runs after the settings load, since the language file name comes from the stored
            // language.
            Translation.LoadLangFile(Path.Combine(LangDir, SettingsManger.Language + ".txt"));
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
