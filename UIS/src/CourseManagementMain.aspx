<%@ Page language="c#" Codebehind="CourseManagementMain.aspx.cs" AutoEventWireup="false" Inherits="UIS.CourseManagementMain" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>강좌 관리</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3>강좌 관리</h3>
		과목 코드 <asp:TextBox id="txtSearchId" runat="server"></asp:TextBox>
		과목명 <asp:TextBox id="txtSearchName" runat="server"></asp:TextBox>
		<asp:Button id="btnSearch" runat="server" Text="검색" CausesValidation="False"></asp:Button>
		<asp:DataGrid id="dgCourseList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="courseIdColumn" HeaderText="과목 코드"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="과목명">
					<ItemTemplate><%# MakeHref(DataBinder.Eval(Container.DataItem, "courseNameColumn").ToString(), DataBinder.Eval(Container.DataItem, "courseIdColumn").ToString()) %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="creditColumn" HeaderText="학점"></asp:BoundColumn>
				<asp:BoundColumn DataField="deptColumn" HeaderText="학과"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
		<table>
			<tr><td>과목 코드</td><td><asp:TextBox id="txtId" runat="server"></asp:TextBox>
				<asp:RequiredFieldValidator id="rfvId" runat="server" ControlToValidate="txtId" ErrorMessage="과목 코드를 입력하십시오."></asp:RequiredFieldValidator></td></tr>
			<tr><td>과목명</td><td><asp:TextBox id="txtName" runat="server"></asp:TextBox></td></tr>
			<tr><td>학점</td><td><asp:TextBox id="txtCredit" runat="server">0</asp:TextBox>
				<asp:CompareValidator id="cvCredit" runat="server" ControlToValidate="txtCredit" Operator="DataTypeCheck" Type="Integer" ErrorMessage="학점은 숫자입니다."></asp:CompareValidator></td></tr>
			<tr><td>학과</td><td><asp:TextBox id="txtDept" runat="server"></asp:TextBox></td></tr>
			<tr><td>설명</td><td><asp:TextBox id="txtDesc" runat="server" TextMode="MultiLine"></asp:TextBox></td></tr>
		</table>
		<asp:Button id="btnRegister" runat="server" Text="등록"></asp:Button>
		<asp:Button id="btnModify" runat="server" Text="수정"></asp:Button>
		<asp:Button id="btnRemove" runat="server" Text="삭제"></asp:Button>
		<p><asp:Label id="lblMsg" runat="server"></asp:Label></p>
	</form>
</body>
</html>
