<%@ Page language="c#" Codebehind="RollBookRetrievalMain.aspx.cs" AutoEventWireup="false" Inherits="UIS.RollBookRetrievalMain" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>출석부 조회</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label1" runat="server">출석부 조회</asp:Label></h3>
		<asp:Label id="Label6" runat="server">연도</asp:Label>
		<asp:TextBox id="txtYear" runat="server"></asp:TextBox>
		<asp:Label id="Label7" runat="server">학기</asp:Label>
		<asp:DropDownList id="ddlSemester" runat="server">
			<asp:ListItem Value="all">전체</asp:ListItem>
			<asp:ListItem Value="spring">봄학기</asp:ListItem>
			<asp:ListItem Value="fall">가을학기</asp:ListItem>
		</asp:DropDownList>
		<asp:Button id="btnSearch" runat="server" Text="검색"></asp:Button>
		<p><asp:Label id="Label2" runat="server">강의 목록</asp:Label></p>
		<asp:DataGrid id="dgLectureList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="courseIdColumn" HeaderText="과목 코드"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="과목명">
					<ItemTemplate><%# MakeHref(DataBinder.Eval(Container.DataItem, "courseNameColumn").ToString(), DataBinder.Eval(Container.DataItem, "lectureIdColumn").ToString()) %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="yearColumn" HeaderText="연도"></asp:BoundColumn>
				<asp:BoundColumn DataField="semesterColumn" HeaderText="학기"></asp:BoundColumn>
				<asp:BoundColumn DataField="studentNumberColumn" HeaderText="수강 인원"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
	</form>
</body>
</html>
