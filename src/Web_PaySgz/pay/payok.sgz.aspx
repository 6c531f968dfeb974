<%@ Page Language="C#" Inherits="Web_PaySgz.pay.SanguoPayNotify" %>
