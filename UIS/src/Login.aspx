<%@ Page language="c#" Codebehind="Login.aspx.cs" AutoEventWireup="false" Inherits="UIS.Login" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>로그인</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h2>UIS 로그인</h2>
		<table>
			<tr>
				<td><asp:Label id="lblId" runat="server">아이디</asp:Label></td>
				<td><asp:TextBox id="txtId" runat="server"></asp:TextBox>
					<asp:RequiredFieldValidator id="rfvId" runat="server" ControlToValidate="txtId" ErrorMessage="아이디를 입력하십시오."></asp:RequiredFieldValidator></td>
			</tr>
			<tr>
				<td><asp:Label id="lblPassword" runat="server">암호</asp:Label></td>
				<td><asp:TextBox id="txtPassword" runat="server" TextMode="Password"></asp:TextBox>
					<asp:RequiredFieldValidator id="rfvPassword" runat="server" ControlToValidate="txtPassword" ErrorMessage="암호를 입력하십시오."></asp:RequiredFieldValidator></td>
			</tr>
		</table>
		<asp:Button id="btnLogin" runat="server" Text="로그인"></asp:Button>
		<asp:Button id="btnReset" runat="server" Text="다시 입력" CausesValidation="False"></asp:Button>
		<p><asp:Label id="lblFailureMsg" runat="server" ForeColor="Red"></asp:Label></p>
	</form>
</body>
</html>
