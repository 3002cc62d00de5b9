<%@ Page language="c#" Codebehind="StudentDetailedInformation.aspx.cs" AutoEventWireup="false" Inherits="UIS.StudentDetailedInformation" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>학생 상세 정보</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label8" runat="server">학생 상세 정보</asp:Label></h3>
		<table>
			<tr><td><asp:Label id="Label1" runat="server">아이디</asp:Label></td><td><asp:Label id="lblId" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label2" runat="server">이름</asp:Label></td><td><asp:Label id="lblName" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label3" runat="server">학과</asp:Label></td><td><asp:Label id="lblDept" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label4" runat="server">주민등록번호</asp:Label></td><td><asp:Label id="lblSSN" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label5" runat="server">총 이수 학점</asp:Label></td><td><asp:Label id="lblTotalCredit" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label6" runat="server">평균 평점</asp:Label></td><td><asp:Label id="lblAvgGrade" runat="server"></asp:Label></td></tr>
		</table>
		<p><asp:HyperLink id="hypModify" runat="server">수정</asp:HyperLink>
			<asp:Button id="btnRemove" runat="server" Text="삭제"></asp:Button></p>
	</form>
</body>
</html>
