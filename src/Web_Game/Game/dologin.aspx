<%@ Page Language="C#" Inherits="Web_Game.Game.GameLaunch" %>
<html><head><title><%: SiteName %></title></head>
<body style="margin:0"><iframe src="<%: gameurl %>" style="width:100%;height:100vh;border:0"></iframe></body></html>
