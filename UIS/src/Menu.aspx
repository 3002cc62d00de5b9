<%@ Page language="c#" Codebehind="Menu.aspx.cs" AutoEventWireup="false" Inherits="UIS.Menu" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>메뉴</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<p><asp:Label id="lblName" runat="server"></asp:Label><br>
			<asp:Label id="Label1" runat="server">환영합니다.</asp:Label></p>
		<p><asp:HyperLink id="hypMenu1" runat="server" Target="main"></asp:HyperLink></p>
		<p><asp:HyperLink id="hypMenu2" runat="server" Target="main"></asp:HyperLink></p>
		<p><asp:HyperLink id="HypPasswordModify" runat="server" Target="main" NavigateUrl="PasswordModification.aspx">암호 변경</asp:HyperLink></p>
		<asp:Button id="btnLogout" runat="server" Text="로그아웃"></asp:Button>
	</form>
</body>
</html>
