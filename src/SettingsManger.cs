using System;
namespace SimpleScreenshot
{
    static internal class SettingsManger
    {
        static string[] Lines;
        public static void LoadSettings(string path)
        {
            // Any lines after the second are kept, and SaveSettings writes them back unchanged.
            Lines = System.IO.File.ReadAllLines(path);
        }
        public static void SaveSettings(string path)
        {
            System.IO.File.WriteAllLines(path,Lines);
        }
        public static string ScreenshotSavePath
        {
            get
            {
                return Lines[0];
            }
            set
            {
                Lines[0] = value;
            }
        }
        /// <summary>
        /// If the file has fewer than two lines, this property throws IndexOutOfRangeException.
        /// </summary>
        public static string Language
        {
            get
            {
                return Lines[1];
            }
            set
            {
                Lines[1] = value;
            }
        }
        public static string GetScrenshotSavePath()
        {
            // "DesktopDir" and "ExecuteDir" are keywords; any other value is returned as a literal
            // path. ExecuteDir uses the program's folder.
            if (ScreenshotSavePath == "DesktopDir")
                return Environment.ExpandEnvironmentVariables("%USERPROFILE%") + "\\Desktop";
            if(ScreenshotSavePath == "ExecuteDir")
                return System.Windows.Forms.Application.StartupPath+"\\Screenshots";
            return ScreenshotSavePath;
        }
    }
}
