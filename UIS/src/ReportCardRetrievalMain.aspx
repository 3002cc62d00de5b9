<%@ Page language="c#" Codebehind="ReportCardRetrievalMain.aspx.cs" AutoEventWireup="false" Inherits="UIS.ReportCardRetrievalMain" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>성적 조회</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label5" runat="server">성적 조회 (2002년 봄학기)</asp:Label></h3>
		<asp:DataGrid id="dgGradeList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="courseIdColumn" HeaderText="과목 코드"></asp:BoundColumn>
				<asp:BoundColumn DataField="courseNameColumn" HeaderText="과목명"></asp:BoundColumn>
				<asp:BoundColumn DataField="creditColumn" HeaderText="학점"></asp:BoundColumn>
				<asp:BoundColumn DataField="professorNameColumn" HeaderText="교수"></asp:BoundColumn>
				<asp:BoundColumn DataField="gradeColumn" HeaderText="성적"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
		<p><asp:Label id="Label1" runat="server">총 학점</asp:Label>
			<asp:Label id="lblTotalCredit" runat="server"></asp:Label><br>
			<asp:Label id="Label2" runat="server">평균 평점</asp:Label>
			<asp:Label id="lblAvgGrade" runat="server"></asp:Label></p>
	</form>
</body>
</html>
