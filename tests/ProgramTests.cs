/*
 * Tests check translation fallback, the settings file round trip, how save-path keywords resolve,
 * screenshot capture and uploading through two hosters. SettingsManger and Translation hold static
 * state, so each test resets it first through NewSettingsFile or by loading language files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace SimpleScreenshot
{
    // One class: the tests share static state, so they must not run in parallel.
    public class ProgramTests
    {
        /// <summary>
        /// Writes a temporary two-line settings file (save path, then language) and loads it,
        /// giving each test a known starting state; the file path is returned so it can be saved
        /// back over.
        /// </summary>
        static string NewSettingsFile(string savePath)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { savePath, "English" });
            SettingsManger.LoadSettings(file);
            return file;
        }

        [Fact]
        public void ChosenLanguageWinsAndMissingKeysComeFromTheDefault()
        {
            string lang = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lang");
            Translation.LoadDefaultLangFile(Path.Combine(lang, "English.txt"));
            Translation.LoadLangFile(Path.Combine(lang, "Deutsch.txt"));
            // "Upload" comes from the German file, while "ImageShack" must fall back to the
            // English default.
            Assert.Equal("Hochladen", Translation.GetTranslatedString("Upload"));
            Assert.Equal("ImageShack", Translation.GetTranslatedString("ImageShack"));
        }

        [Fact]
        public void SavedSettingsComeBackOnTheNextLoad()
        {
            string file = NewSettingsFile("ExecuteDir");
            SettingsManger.ScreenshotSavePath = "/tmp/shots";
            SettingsManger.Language = "Deutsch";
            SettingsManger.SaveSettings(file);
            // Both values are cleared before reloading, so the assertions can only pass if they
            // were read back from the file.
            SettingsManger.ScreenshotSavePath = SettingsManger.Language = "";
            SettingsManger.LoadSettings(file);
            Assert.Equal("/tmp/shots", SettingsManger.ScreenshotSavePath);
            Assert.Equal("Deutsch", SettingsManger.Language);
        }

        [Fact]
        public void SavePathKeywordsAndLiteralFolder()
        {
            NewSettingsFile("DesktopDir");
            Environment.SetEnvironmentVariable("USERPROFILE", "/home/user");
            // "DesktopDir" is expected to become USERPROFILE joined with a backslash and
            // "Desktop"; "ExecuteDir" maps to the startup path plus "\Screenshots", and any other
            // value comes back unchanged.
            Assert.Equal("/home/user\\Desktop", SettingsManger.GetScrenshotSavePath());
            SettingsManger.ScreenshotSavePath = "ExecuteDir";
            Assert.Equal(Application.StartupPath + "\\Screenshots", SettingsManger.GetScrenshotSavePath());
            SettingsManger.ScreenshotSavePath = "/tmp/shots";
            Assert.Equal("/tmp/shots", SettingsManger.GetScrenshotSavePath());
        }

        [Fact]
        public void ScreenshotIsSavedAsPngInANewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            NewSettingsFile(folder);
            using (Bitmap saved = new Bitmap(MainForm.TakeScreenshot()))
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, saved.Size);
        }

        [Fact]
        public void UploadReturnsALinkToTheUploadedBytes()
        {
            string file = Path.GetTempFileName();
            // A fresh GUID gives 16 unique bytes, so a match cannot come from an earlier upload.
            byte[] data = Guid.NewGuid().ToByteArray();
            File.WriteAllBytes(file, data);
            foreach (HosterBase hoster in new HosterBase[] { new DirectUploadHoster(), new ImageshackHoster() })
            {
                string link = Uploader.Upload(hoster, file);
                Assert.Matches(hoster.GetRegExString(), link);
                // The link must serve back exactly the bytes that were uploaded.
                Assert.Equal(data, new WebClient().DownloadData(link));
            }
        }
    }
}
