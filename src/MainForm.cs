/*
 * Builds the single window whose buttons take screenshots, save settings and upload them. Shoot
 * keeps the newest capture's path in lastScreenshot, and Upload sends that file through the hoster
 * picked in the combo box, so a screenshot must be taken before an upload can work. Save writes
 * the typed path and the chosen language to the settings file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace SimpleScreenshot
{
    class MainForm : Form
    {
        TextBox file = new TextBox { ReadOnly = true, Width = 400 };
        TextBox savePath = new TextBox { Text = SettingsManger.ScreenshotSavePath, Width = 400 };
        ComboBox language = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        ComboBox hoster = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        TextBox link = new TextBox { ReadOnly = true, Width = 400 };
        /// <summary>
        /// The order here must match the items added to the hoster combo box, because Upload
        /// indexes this array with its SelectedIndex: index 0 is direct upload and index 1 is
        /// ImageShack.
        /// </summary>
        HosterBase[] hosters = { new DirectUploadHoster(), new ImageshackHoster() };
        string lastScreenshot;

        static string T(string key) { return Translation.GetTranslatedString(key); }

        static Button NewButton(string key, EventHandler click)
        {
            Button button = new Button { Text = T(key), AutoSize = true };
            button.Click += click;
            return button;
        }

        public MainForm()
        {
            Text = T("Title");
            AutoSize = true;
            // Each .txt in the language folder becomes a choice named by its file name without
            // extension, so English.txt appears as English.
            foreach (string langFile in Directory.GetFiles(Program.LangDir, "*.txt"))
                language.Items.Add(Path.GetFileNameWithoutExtension(langFile));
            // If the stored language matches no file, no item is selected, and Save later passes
            // null as the language.
            language.SelectedItem = SettingsManger.Language;
            hoster.Items.AddRange(new object[] { T("DirectUpload"), T("ImageShack") });
            hoster.SelectedIndex = 0;
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            panel.Controls.AddRange(new Control[] {
                NewButton("Screenshot", Shoot), file,
                new Label { Text = T("SavePath"), AutoSize = true }, savePath,
                new Label { Text = T("Language"), AutoSize = true }, language,
                NewButton("Save", Save), hoster, NewButton("Upload", Upload), link });
            Controls.Add(panel);
        }

        public static string TakeScreenshot()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            string folder = SettingsManger.GetScrenshotSavePath();
            Directory.CreateDirectory(folder);
            // Names go down only to the second, so two shots in the same second get the same name,
            // and FileMode.Create makes the later one replace the earlier.
            string path = Path.Combine(folder, DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png");
            using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height))
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                bitmap.Save(stream, ImageFormat.Png);
            }
            return path;
        }

        void Shoot(object sender, EventArgs e)
        {
            file.Text = lastScreenshot = TakeScreenshot();
        }

        void Save(object sender, EventArgs e)
        {
            SettingsManger.ScreenshotSavePath = savePath.Text;
            SettingsManger.Language = (string)language.SelectedItem;
            SettingsManger.SaveSettings(Program.SettingsFile);
        }

        void Upload(object sender, EventArgs e)
        {
            if (lastScreenshot == null)
            {
                MessageBox.Show(T("NoScreenshot"));
                return;
            }
            string url = null, reason;
            try
            {
                url = Uploader.Upload(hosters[hoster.SelectedIndex], lastScreenshot);
                reason = T("NoLink");
            }
            catch (WebException ex)
            {
                reason = ex.Message;
            }
            // url is null both when the hoster's answer has no link (reason keeps the no-link
            // text) and when a WebException is caught, so the link box is cleared and the failure
            // is shown.
            link.Text = url;
            if (url == null)
                MessageBox.Show(T("UploadFailed") + "\n" + reason);
        }
    }
}
