<%@ Page language="c#" Codebehind="PasswordModification.aspx.cs" AutoEventWireup="false" Inherits="UIS.PasswordModification" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>암호 변경</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label1" runat="server">암호 변경</asp:Label></h3>
		<table>
			<tr>
				<td><asp:Label id="Label2" runat="server">새 암호</asp:Label></td>
				<td><asp:TextBox id="txtNewPassword1" runat="server" TextMode="Password"></asp:TextBox></td>
			</tr>
			<tr>
				<td><asp:Label id="Label3" runat="server">새 암호 확인</asp:Label></td>
				<td><asp:TextBox id="txtNewPassword2" runat="server" TextMode="Password"></asp:TextBox>
					<asp:CompareValidator id="cvPassword" runat="server" ControlToValidate="txtNewPassword2" ControlToCompare="txtNewPassword1" ErrorMessage="두 암호가 다릅니다."></asp:CompareValidator></td>
			</tr>
		</table>
		<asp:Button id="btnModify" runat="server" Text="변경"></asp:Button>
	</form>
</body>
</html>
