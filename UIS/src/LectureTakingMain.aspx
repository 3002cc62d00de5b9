<%@ Page language="c#" Codebehind="LectureTakingRegistration.aspx.cs" AutoEventWireup="false" Inherits="UIS.LectureTakingRegistration" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>수강 신청</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label1" runat="server">수강 신청 (2002년 봄학기)</asp:Label></h3>
		<asp:Label id="Label2" runat="server">과목 코드</asp:Label>
		<asp:TextBox id="txtCourseId" runat="server"></asp:TextBox>
		<asp:Label id="Label3" runat="server">과목명</asp:Label>
		<asp:TextBox id="txtCourseName" runat="server"></asp:TextBox>
		<asp:Button id="btnSearch" runat="server" Text="검색"></asp:Button>
		<p><asp:Label id="Label4" runat="server">강의 목록</asp:Label></p>
		<asp:DataGrid id="dgLectureList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="courseIdColumn" HeaderText="과목 코드"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="과목명">
					<ItemTemplate><%# MakeHref(DataBinder.Eval(Container.DataItem, "courseNameColumn").ToString(), DataBinder.Eval(Container.DataItem, "lectureIdColumn").ToString(), DataBinder.Eval(Container.DataItem, "noteColumn").ToString()) %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="creditColumn" HeaderText="학점"></asp:BoundColumn>
				<asp:BoundColumn DataField="professorNameColumn" HeaderText="교수"></asp:BoundColumn>
				<asp:BoundColumn DataField="minimumColumn" HeaderText="최소 인원"></asp:BoundColumn>
				<asp:BoundColumn DataField="maximumColumn" HeaderText="최대 인원"></asp:BoundColumn>
				<asp:BoundColumn DataField="noteColumn" HeaderText="비고"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
	</form>
</body>
</html>
