/*
 * Supplies fixed directupload.net values for the HosterBase contract: extra upload form fields,
 * the file field name, upload and referer addresses, and a link pattern.
 */
using System;
using System.Collections.Specialized;

namespace SimpleScreenshot
{
    class DirectUploadHoster : HosterBase
    {
        public override void FillNameValueCollection(NameValueCollection nvc)
        {
            nvc["input"] = "file";
            nvc["image_link"] = "Die Bild-URL bitte hier einfügen";
            nvc["image_comment"] = "Uploaded using SimpleScreenshot";
            // Empty strings still add these keys, so the fields are sent but blank.
            nvc["image_tags"] = "";
            nvc["image_mail"] = "";
            nvc["showtext"] = "checkbox";
	    nvc["Upload_file.x"] = "1";
	    nvc["Upload_file.y"] = "1";
        }

        public override String GetRegExString()
        {
            return "http://s[0-9]\\.directupload.net/images/[0-9]{6}/[a-zA-Z_0-9\\.]+";
        }

        public override String GetFileFormName()
        {
            return "bilddatei";
        }

        public override String GetUploadURL()
        {
            return "http://www.directupload.net/index.php?mode=upload";
        }

        public override String GetRefererURL()
        {
            return "http://directupload.net";
        }
    }
}
