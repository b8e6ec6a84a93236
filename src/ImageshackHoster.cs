/*
 * Supplies fixed imageshack.us values for the HosterBase contract: extra upload form fields, the
 * file field name, upload and referer addresses, and a link pattern.
 */
using System;
using System.Collections.Specialized;

namespace SimpleScreenshot
{
    class ImageshackHoster : HosterBase
    {
        public override void FillNameValueCollection(NameValueCollection nvc)
        {
            nvc["uploadtype"] = "on";
            nvc["url"] = "";
            nvc["email"] = "";
            nvc["MAX_FILE_SIZE"] = "13145728";
            nvc["refer"] = "http://imageshack.us/";
            nvc["brand"] = "";
            nvc["optimage"] = "resample";
            nvc["optsize"] = "resample";
            nvc["rembar"] = "0";
            // The indexer replaces the value set above, so optsize stays a single entry.
            nvc["optsize"] = "resample";
        }

        public override String GetRegExString()
        {
            // The \1 backreference makes the path repeat the subdomain number:
            // img123.imageshack.us/img123/4567/a.png matches, but the same link with /img124/ in
            // the path does not.
            return "http://img([0-9]{2,3})\\.imageshack.us/img\\1/[0-9]{4}/[a-zA-Z_0-9\\.]+";
        }

        public override String GetFileFormName()
        {
            return "fileupload";
        }

        public override String GetUploadURL()
        {
            return "http://www.imageshack.us/index.php";
        }

        public override String GetRefererURL()
        {
            return "http://www.imageshack.us";
        }
    }
}
