<%@ Page language="c#" Codebehind="RollBookDetailedInformation.aspx.cs" AutoEventWireup="false" Inherits="UIS.RollBookDetailedInformation" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>출석부</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label1" runat="server">출석부</asp:Label></h3>
		<table>
			<tr><td><asp:Label id="Label2" runat="server">과목 코드</asp:Label></td><td><asp:Label id="lblCourseId" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label3" runat="server">과목명</asp:Label></td><td><asp:Label id="lblCourseName" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label4" runat="server">학점</asp:Label></td><td><asp:Label id="lblCredit" runat="server"></asp:Label></td></tr>
			<tr><td><asp:Label id="Label5" runat="server">수강 인원</asp:Label></td><td><asp:Label id="lblStudentNumber" runat="server"></asp:Label></td></tr>
		</table>
		<p><asp:Label id="Label6" runat="server">수강생 목록</asp:Label></p>
		<asp:DataGrid id="dgStudentList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="seqNumber" HeaderText="번호"></asp:BoundColumn>
				<asp:BoundColumn DataField="studentIdColumn" HeaderText="학번"></asp:BoundColumn>
				<asp:BoundColumn DataField="studentNameColumn" HeaderText="이름"></asp:BoundColumn>
				<asp:BoundColumn DataField="SSNColumn" HeaderText="주민등록번호"></asp:BoundColumn>
				<asp:BoundColumn DataField="gradeColumn" HeaderText="성적"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
	</form>
</body>
</html>
