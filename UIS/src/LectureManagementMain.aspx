<%@ Page language="c#" Codebehind="LectureManagementMain.aspx.cs" AutoEventWireup="false" Inherits="UIS.LectureManagementMain" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>강의 관리</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>강의 관리</h3>
		과목 코드 <asp:TextBox id="txtSearchCourseId" runat="server"></asp:TextBox>
		과목명 <asp:TextBox id="txtSearchCourseName" runat="server"></asp:TextBox>
		연도 <asp:TextBox id="txtSearchYear" runat="server"></asp:TextBox>
		학기 <asp:DropDownList id="ddlSearchSemester" runat="server">
			<asp:ListItem Value="all">전체</asp:ListItem>
			<asp:ListItem Value="spring">봄학기</asp:ListItem>
			<asp:ListItem Value="fall">가을학기</asp:ListItem>
		</asp:DropDownList>
		<asp:Button id="btnSearch" runat="server" Text="검색" CausesValidation="False"></asp:Button>
		<asp:DataGrid id="dgLectureList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="courseIdColumn" HeaderText="과목 코드"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="과목명">
					<ItemTemplate><%# MakeHref(DataBinder.Eval(Container.DataItem, "courseNameColumn").ToString(), DataBinder.Eval(Container.DataItem, "lectureIdColumn").ToString()) %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="professorNameColumn" HeaderText="교수"></asp:BoundColumn>
				<asp:BoundColumn DataField="yearColumn" HeaderText="연도"></asp:BoundColumn>
				<asp:BoundColumn DataField="semesterColumn" HeaderText="학기"></asp:BoundColumn>
				<asp:BoundColumn DataField="minimumColumn" HeaderText="최소 인원"></asp:BoundColumn>
				<asp:BoundColumn DataField="maximumColumn" HeaderText="최대 인원"></asp:BoundColumn>
				<asp:BoundColumn DataField="studentNumberColumn" HeaderText="수강 인원"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
		<table>
			<tr><td>강의 번호</td><td><asp:Label id="lblLectureId" runat="server"></asp:Label></td></tr>
			<tr><td>과목 코드</td><td><asp:TextBox id="txtCourseId" runat="server"></asp:TextBox></td></tr>
			<tr><td>학과</td><td><asp:TextBox id="txtDept" runat="server"></asp:TextBox>
				<asp:Button id="btnProfessor" runat="server" Text="교수 찾기" CausesValidation="False"></asp:Button></td></tr>
			<tr><td>교수</td><td><asp:DropDownList id="ddlProfessor" runat="server" DataTextField="professorNameColumn" DataValueField="professorIdColumn"></asp:DropDownList></td></tr>
			<tr><td>연도</td><td><asp:TextBox id="txtYear" runat="server"></asp:TextBox></td></tr>
			<tr><td>학기</td><td><asp:DropDownList id="ddlSemester" runat="server">
				<asp:ListItem Value="spring">봄학기</asp:ListItem>
				<asp:ListItem Value="fall">가을학기</asp:ListItem>
			</asp:DropDownList></td></tr>
			<tr><td>최소 인원</td><td><asp:TextBox id="txtMinimum" runat="server">0</asp:TextBox>
				<asp:CompareValidator id="cvMinimum" runat="server" ControlToValidate="txtMinimum" Operator="DataTypeCheck" Type="Integer" ErrorMessage="숫자를 입력하십시오."></asp:CompareValidator></td></tr>
			<tr><td>최대 인원</td><td><asp:TextBox id="txtMaximum" runat="server">0</asp:TextBox>
				<asp:CompareValidator id="cvMaximum" runat="server" ControlToValidate="txtMaximum" Operator="DataTypeCheck" Type="Integer" ErrorMessage="숫자를 입력하십시오."></asp:CompareValidator></td></tr>
		</table>
		<asp:Button id="btnRegister" runat="server" Text="등록"></asp:Button>
		<asp:Button id="btnModify" runat="server" Text="수정"></asp:Button>
		<asp:Button id="btnRemove" runat="server" Text="삭제" CausesValidation="False"></asp:Button>
		<p><asp:Label id="lblMsg" runat="server"></asp:Label></p>
	</form>
</body>
</html>
