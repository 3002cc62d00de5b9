<%@ Page language="c#" Codebehind="GradeSubmissionMain.aspx.cs" AutoEventWireup="false" Inherits="UIS.GradeSubmissionMain" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>성적 등록</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>성적 등록</h3>
		강의 <asp:DropDownList id="ddlLecture" runat="server" DataTextField="lectureIdColumn" DataValueField="lectureIdColumn"></asp:DropDownList>
		<asp:Button id="btnSelect" runat="server" Text="선택"></asp:Button>
		<asp:DataGrid id="dgStudentList" runat="server" AutoGenerateColumns="False" DataKeyField="lectureTakingIdColumn">
			<Columns>
				<asp:BoundColumn DataField="seqNumber" HeaderText="번호"></asp:BoundColumn>
				<asp:BoundColumn DataField="studentIdColumn" HeaderText="학번"></asp:BoundColumn>
				<asp:BoundColumn DataField="studentNameColumn" HeaderText="이름"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="성적 (A, B, C, D, F)">
					<ItemTemplate><asp:TextBox id="txtGrade" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "gradeColumn") %>'></asp:TextBox></ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
		<asp:Button id="btnSubmit" runat="server" Text="성적 제출"></asp:Button>
		<p><asp:Label id="lblMsg" runat="server"></asp:Label></p>
	</form>
</body>
</html>
