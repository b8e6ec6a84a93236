/*
 * Sends a screenshot as a hand-built multipart/form-data POST, taking the URL, referer, extra
 * fields, file field name and link pattern from the given HosterBase, then pulls the link out of
 * the response.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace SimpleScreenshot
{
    static class Uploader
    {
        /// <summary>Posts the file and returns the link in the hoster's answer, or null.</summary>
        public static string Upload(HosterBase hoster, string file)
        {
            // The boundary is the current tick count in hex after four dashes, so ticks of 255
            // give ----ff.
            string boundary = "----" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(hoster.GetUploadURL());
            request.Method = "POST";
            request.Referer = hoster.GetRefererURL();
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            NameValueCollection fields = new NameValueCollection();
            hoster.FillNameValueCollection(fields);
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
            {
                foreach (string key in fields)
                    writer.Write("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, key, fields[key]);
                writer.Write("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: image/png\r\n\r\n",
                    boundary, hoster.GetFileFormName(), Path.GetFileName(file));
                // Flush pushes the buffered header text to the request stream before the raw PNG
                // bytes go straight to BaseStream; without it the bytes would land ahead of their
                // header.
                writer.Flush();
                byte[] data = File.ReadAllBytes(file);
                writer.BaseStream.Write(data, 0, data.Length);
                writer.Write("\r\n--{0}--\r\n", boundary);
            }
            using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                Match match = Regex.Match(reader.ReadToEnd(), hoster.GetRegExString());
                // Value is the whole match, not a capture group.
                return match.Success ? match.Value : null;
            }
        }
    }
}
