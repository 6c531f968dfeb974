using System.Web;

namespace Duoe.Common
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public class MessageBox
    {
        /// <summary>
        /// 弹出提示并转到 url（type 3：顶层窗口，2：本窗口），end 为 true 时结束输出
        /// </summary>
        public static void ShowMsg(string msg, int type, string url, bool end)
        {
            HttpResponse r = HttpContext.Current.Response;
            // Type 3 navigates the top window. Any other value navigates the current window.
            r.Write("<script>alert('" + msg + "');" + (type == 3 ? "top" : "self") + ".location.href='" + url + "';</script>");
            // Response.End aborts the thread, so code after this call does not run.
            if (end) r.End();
        }
    }
}
