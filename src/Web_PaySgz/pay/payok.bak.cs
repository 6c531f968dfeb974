/*
 * Handles the return for an order named by the o query value. When the pay log has IsOk 1, it
 * sends a signed credit request to the server's payUrl and, on a success reply, updates the log
 * with setok=2. In every case it then redirects to the order display page.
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

namespace Web_PaySgz.pay
{
    public class GamePayNotify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string oid = Utils.ClearSqlz(DuoeRequest.QString("o"));
            // Order IDs shorter than six characters after ClearSqlz are rejected before any
            // lookup.
            if (oid.Length < 6)
            {
                Duoe.Common.MessageBox.ShowMsg("订单号错误，无相关订单查询！", 3, "/pay/", true);
            }
            bllPayLog bll_PayLog = new bllPayLog();
            M_PayLog modelPayLog = bll_PayLog.GetModel(oid);
            if (modelPayLog == null)
            {
                Duoe.Common.MessageBox.ShowMsg("无法获取相关订单，可能无该订单或定义已删除！", 3, "/pay/", true);
            }
            if (modelPayLog.IsOk == 1)
            {
                bllGameServer bll_GameServer = new bllGameServer();
                M_GameServer modelGameServer = bll_GameServer.GetModel(modelPayLog.ServerID, true);
               
                string md5key = "YOUR_GAME_SIGN_KEY";
                string time = Utils.GetDateTimeName("3");
                int cmoney = Utils.ToInt(modelPayLog.CMoney);
                // Points are ten per unit of CMoney after conversion to int: a CMoney of 30 gives
                // amount 30 and point 300. Both values go into the hash and into the URL.
                int point = cmoney * 10;
                string md = Utils.Md5(modelPayLog.UserID.ToString() + modelGameServer.serverID + time + oid + cmoney.ToString() + point.ToString() + md5key, 32);
                string url = modelGameServer.payUrl + "?uid=" + modelPayLog.UserID.ToString() + "&uname=" + Utils.UrlEncode(modelPayLog.UserName) +
                    "&gametype=2&serverid=" + modelGameServer.serverID + "&type=CALRINOR&order=" + modelPayLog.OrderID +
                    "&amount=" + cmoney.ToString() + "&point="+point+"&time=" + time + "&sign=" + md;
                string result = DuoeResponse.OpenUrl(url, "", "UTF-8", 50000);
                // A reply of either success or dsuccess, trimmed and lowercased, counts as
                // credited, and any other reply leaves the log unchanged.
                if (result.Trim().ToLower() == "success" || result.Trim().ToLower() == "dsuccess")
                {
                    bll_PayLog.UpDatePayLog("setok=2", "PayLogID", modelPayLog.PayLogID);
                }
            }
            Response.Redirect("/pay/showorder.aspx?o=" + oid);
        }
    }
}
