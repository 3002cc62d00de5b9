<%@ Page language="c#" Codebehind="StudentRegistration.aspx.cs" AutoEventWireup="false" Inherits="UIS.StudentRegistration" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>학생 등록</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>학생 등록</h3>
		<table>
			<tr>
				<td><asp:Label id="Label1" runat="server">아이디</asp:Label></td>
				<td><asp:TextBox id="txtId" runat="server"></asp:TextBox>
					<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtId" ErrorMessage="아이디를 입력하십시오."></asp:RequiredFieldValidator></td>
			</tr>
			<tr>
				<td><asp:Label id="Label2" runat="server">이름</asp:Label></td>
				<td><asp:TextBox id="txtName" runat="server"></asp:TextBox>
					<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtName" ErrorMessage="이름을 입력하십시오."></asp:RequiredFieldValidator></td>
			</tr>
			<tr>
				<td><asp:Label id="Label3" runat="server">학과</asp:Label></td>
				<td><asp:TextBox id="txtDept" runat="server"></asp:TextBox></td>
			</tr>
			<tr>
				<td><asp:Label id="Label6" runat="server">주민등록번호</asp:Label></td>
				<td><asp:TextBox id="txtSSN" runat="server"></asp:TextBox>
					<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="txtSSN" ErrorMessage="주민등록번호를 입력하십시오."></asp:RequiredFieldValidator>
					<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtSSN" ValidationExpression="\d{6}-\d{7}" ErrorMessage="형식: 000000-0000000"></asp:RegularExpressionValidator></td>
			</tr>
		</table>
		<asp:Button id="btnRegister" runat="server" Text="등록"></asp:Button>
	</form>
</body>
</html>
