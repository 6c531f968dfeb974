<%@ Page Language="C#" Inherits="Web_Game.UserPage" %>
<script runat="server">void Page_Load(object s, EventArgs e) { if (Request.QueryString["g"] == "ref") IsRef(); else IsLogin(); Response.Write(UserID + " " + UserName + " " + UserIntergral + " " + GroupName + " " + SiteName); }</script>
