/*
 * Builds a urlencoded form body from the collection's keys and values, encoding both in code page
 * 1251.
 */
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace Exchanger.HTTP
{
    /// <summary>
    /// Form fields of a POST request; ToString gives the urlencoded body.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    class POSTContainer : NameValueCollection
    {
        public override string ToString()
        {
            StringBuilder body = new StringBuilder();
            foreach (string key in AllKeys)
            {
                // An ampersand goes before every pair except the first.
                if (0 != body.Length) body.Append('&');
                body.Append(HttpUtility.UrlEncode(key, Encoding.GetEncoding(1251)));
                body.Append('=');
                // For a key added more than once, this[key] joins the values with commas, so the
                // key becomes one field.
                body.Append(HttpUtility.UrlEncode(this[key], Encoding.GetEncoding(1251)));
            }
            return body.ToString();
        }
    }
}
