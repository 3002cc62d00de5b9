<%@ Page language="c#" Codebehind="ProfessorDetailedInformation.aspx.cs" AutoEventWireup="false" Inherits="UIS.ProfessorDetailedInformation" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>교수 상세 정보</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>교수 상세 정보</h3>
		<table>
			<tr><td><asp:Label id="Label1" runat="server">아이디</asp:Label></td><td><asp:Label id="lblId" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label2" runat="server">이름</asp:Label></td><td><asp:Label id="lblName" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label3" runat="server">학과</asp:Label></td><td><asp:Label id="lblDept" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label4" runat="server">주민등록번호</asp:Label></td><td><asp:Label id="lblSSN" runat="server"></asp:Label></td></tr>
		</table>
		<p><asp:Label id="Label6" runat="server">담당 강의</asp:Label></p>
		<asp:DataGrid id="dgLectureList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="courseIdColumn" HeaderText="과목 코드"></asp:BoundColumn>
				<asp:BoundColumn DataField="courseNameColumn" HeaderText="과목명"></asp:BoundColumn>
				<asp:BoundColumn DataField="creditColumn" HeaderText="학점"></asp:BoundColumn>
				<asp:BoundColumn DataField="yearColumn" HeaderText="연도"></asp:BoundColumn>
				<asp:BoundColumn DataField="semesterColumn" HeaderText="학기"></asp:BoundColumn>
				<asp:BoundColumn DataField="studentNumberColumn" HeaderText="수강 인원"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
		<p><asp:HyperLink id="hypModify" runat="server">수정</asp:HyperLink>
			<asp:Button id="btnRemove" runat="server" Text="삭제"></asp:Button></p>
	</form>
</body>
</html>
