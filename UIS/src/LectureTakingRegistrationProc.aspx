<%@ Page language="c#" Codebehind="LectureTakingRegistrationProc.aspx.cs" AutoEventWireup="false" Inherits="UIS.LectureTakingRegistrationProc" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>수강 신청</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label3" runat="server">수강 신청 결과</asp:Label></h3>
		<p><asp:Label id="lblMsg" runat="server"></asp:Label></p>
		<a href="LectureTakingMain.aspx">수강 신청으로 돌아가기</a>
	</form>
</body>
</html>
