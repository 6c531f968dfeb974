/*
 * Looks up the order named by the o query value. If its pay log has IsOk 1, it sends a signed pay
 * request carrying server, order, user, time, money and gold to a fixed game endpoint, and on a
 * success reply updates the log with setok=2. It then always redirects to the order page.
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
    public class SanguoPayNotify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string oid = Utils.ClearSqlz(DuoeRequest.QString("o"));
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
                string time = Utils.GetDateTimeName("3");
                // Gold is ten per unit of CMoney after conversion to int, while PayMoney uses
                // CMoney as stored. A CMoney of 30 gives PayMoney 30 and PayGold 300.
                int point = Utils.ToInt(modelPayLog.CMoney) * 10;
				// The hashed text is the URL's query string without sign, in the same field order,
				// with the key appended straight after PayGold.
				string md = Utils.Md5("sid=" + modelGameServer.serverID + "&PayNum=" + modelPayLog.OrderID + "&PayToUserId=" + modelPayLog.UserID.ToString() + "&PayTime=" + time + "&PayMoney=" + modelPayLog.CMoney + "&PayGold=" + point + "YOUR_SANGUO_SIGN_KEY", 32);
				string url = "http://sanguo-api.example/homeapi/pay.php?sid=" + modelGameServer.serverID +
					"&PayNum=" + modelPayLog.OrderID + "&PayToUserId=" + modelPayLog.UserID.ToString() + "&PayTime=" + time +
					 "&PayMoney=" + modelPayLog.CMoney + "&PayGold=" + point + "&sign=" + md;
                string result = DuoeResponse.OpenUrl(url, "", "UTF-8", 50000);
                // Only a reply of exactly success, after trimming and lowercasing, updates the
                // log.
                if (result.Trim().ToLower() == "success")
                {
                    bll_PayLog.UpDatePayLog("setok=2", "PayLogID", modelPayLog.PayLogID);
                }
            }
            Response.Redirect("/pay/showorder.aspx?o=" + oid);
        }
    }
}
