<%@ Page language="c#" Codebehind="StudentModification.aspx.cs" AutoEventWireup="false" Inherits="UIS.StudentModification" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>학생 정보 수정</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>학생 정보 수정</h3>
		<table>
			<tr><td>아이디</td><td><asp:Label id="lblId" runat="server"></asp:Label></td></tr>
			<tr><td>이름</td><td><asp:TextBox id="txtName" runat="server"></asp:TextBox></td></tr>
			<tr><td>학과</td><td><asp:TextBox id="txtDept" runat="server"></asp:TextBox></td></tr>
			<tr><td>주민등록번호</td><td><asp:TextBox id="txtSSN" runat="server"></asp:TextBox></td></tr>
		</table>
		<asp:Button id="btnModify" runat="server" Text="수정"></asp:Button>
	</form>
</body>
</html>
