<%@ Page language="c#" Codebehind="ProfessorManagementMain.aspx.cs" AutoEventWireup="false" Inherits="UIS.ProfessorManagementMain" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>교수 관리</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="Label1" runat="server">교수 관리</asp:Label></h3>
		<asp:Label id="Label2" runat="server">아이디</asp:Label>
		<asp:TextBox id="txtId" runat="server"></asp:TextBox>
		<asp:Label id="Label4" runat="server">이름</asp:Label>
		<asp:TextBox id="txtName" runat="server"></asp:TextBox>
		<asp:Button id="btnSearch" runat="server" Text="검색"></asp:Button>
		<asp:DataGrid id="dgProfessorList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn DataField="idColumn" HeaderText="아이디"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="이름">
					<ItemTemplate><%# MakeHref(DataBinder.Eval(Container.DataItem, "nameColumn").ToString(), DataBinder.Eval(Container.DataItem, "idColumn").ToString()) %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="deptColumn" HeaderText="학과"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
		<p><asp:HyperLink id="hypRegister" runat="server" NavigateUrl="ProfessorRegistration.aspx">교수 등록</asp:HyperLink></p>
	</form>
</body>
</html>
