/*
 * Builds a signed login URL to a fixed game endpoint for the signed-in user and the server picked
 * by the id query value. The URL is kept in gameurl and followed at once when t=go is in the
 * query.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Duoe.Common;
using Duoe.BLL;
using Duoe.Model;

namespace Web_Game.Game
{
    public class SanguoGameLaunch : UserPage
    {
        protected string gameurl = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            string url = "http://sanguo-api.example/homeapi/login.php";
            string md5key = "YOUR_SANGUO_SIGN_KEY";
            if (UserID < 1) Duoe.Common.MessageBox.ShowMsg("未登录无法进入游戏！", 3, "/user/login.html", true);
            int pid = DuoeRequest.QInt("id");
            bllGameServer bll_GameServer = new bllGameServer();
            M_GameServer modelGameServer = bll_GameServer.GetModel(pid, true);
            if (modelGameServer == null) Duoe.Common.MessageBox.ShowMsg("无法获取相关服务器，无法登录！", 3, "/", true);
            string time = Utils.GetDateTimeName("3");
            // The hashed text is written in query-string form with the key appended right after
            // the server ID. For user 5 on server 12 it reads qid=5&time=<time>&sid=12 followed by
            // the key, and the same fields, minus the key, make up the URL.
            string sig = Utils.Md5("qid=" + UserID.ToString() + "&time=" + time + "&sid=" + modelGameServer.serverID+md5key, 32);
            string urls = url +"?qid=" + UserID.ToString() + "&time=" + time + "&sid=" + modelGameServer.serverID + "&sign=" + sig;
            gameurl = urls;
            if (Duoe.Common.DuoeRequest.QString("t") == "go")
            {
                Response.Redirect(urls);
            }
        }
    }
}
