/*
 * Abstract contract that each upload hoster fills: extra form fields, the file field name, upload
 * and referer addresses, and a regular-expression string.
 */
using System;
using System.Collections.Specialized;

namespace SimpleScreenshot
{
    abstract class HosterBase
    {
        public abstract void FillNameValueCollection(NameValueCollection nvc);

        public abstract String GetRegExString();
        public abstract String GetFileFormName();

        public abstract String GetUploadURL();
        public abstract String GetRefererURL();
    }
}
