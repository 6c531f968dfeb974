/*
 * Rebuilds the logged-in user's ID and password from the Duoe cookie and fetches remote URLs.
 * GetUserCookie fills only those two fields. OpenUrl sends a form POST when postData is not empty,
 * otherwise a GET.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Duoe.Model;

namespace Duoe.Common
{
    /// <summary>
    /// 输出与远程请求
    /// </summary>
    public class DuoeResponse
    {
        /// <summary>
        /// 从 Cookie（Duoe）读取登录用户
        /// </summary>
        public static M_User GetUserCookie()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["Duoe"];
            if (cookie == null) return null;
            M_User model = new M_User();
            // A missing or non-numeric UserID becomes 0.
            model.UserID = Utils.ToInt(cookie["UserID"]);
            model.Password = cookie["Password"];
            return model;
        }
        /// <summary>
        /// 请求远程地址（postData 非空时 POST），返回按 charset 解码的内容
        /// </summary>
        public static string OpenUrl(string url, string postData, string charset, int timeout)
        {
            // One encoding serves both the POST body and the reply; an unknown charset throws
            // here, outside the try.
            Encoding enc = Encoding.GetEncoding(charset);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // Timeout is in milliseconds.
            req.Timeout = timeout;
            try
            {
                if (postData != "")
                {
                    byte[] data = enc.GetBytes(postData);
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
                }
                using (StreamReader sr = new StreamReader(req.GetResponse().GetResponseStream(), enc)) return sr.ReadToEnd();
            }
            catch (WebException)
            {
                // Network failures and error HTTP statuses raise WebException and yield an empty
                // string.
                return "";
            }
        }
    }
}
