/*
 * Reads query-string values of the current request and checks that a POST came from a page on the
 * same host.
 */
using System.Web;

namespace Duoe.Common
{
    /// <summary>
    /// 请求参数读取
    /// </summary>
    public class DuoeRequest
    {
        public static string QString(string name)
        {
            return HttpContext.Current.Request.QueryString[name] ?? "";
        }
        public static int QInt(string name)
        {
            int i;
            // Missing or non-integer values such as "1.5" give 0.
            return int.TryParse(QString(name), out i) ? i : 0;
        }
        /// <summary>
        /// 是否由本站提交
        /// </summary>
        public static bool CheckPost()
        {
            HttpRequest r = HttpContext.Current.Request;
            // Requests without a Referer header, and every GET, fail this check.
            return r.HttpMethod == "POST" && r.UrlReferrer != null && r.UrlReferrer.Host == r.Url.Host;
        }
    }
}
