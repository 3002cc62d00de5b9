/*
 * Searches students by the id and name typed in and binds the result to a grid. MakeHref turns
 * each name into a link to StudentDetailedInformation.aspx that carries the student's id.
 */
namespace UIS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Staff;
	
	/// <summary>
	///		StudentManagementMain에 대한 요약 설명입니다.
	/// </summary>
	public class StudentManagementMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtId;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DataGrid dgStudentList;
		protected System.Web.UI.WebControls.HyperLink hypRegister;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Button btnSearch;
	
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 이 호출은 ASP.NET 웹 폼 디자이너에 필요합니다.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		디자이너 지원에 필요한 메서드입니다.
		///		이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);

		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string sId = this.txtId.Text;
			string sName = this.txtName.Text;

			StudentManagement sm = new StudentManagement();
			// Both filters are passed exactly as typed. An empty box is sent as an empty string.
			DataTable dt = sm.search(sId, sName);
			this.dgStudentList.DataSource = dt;
			this.dgStudentList.DataBind();

		}

		protected static string MakeHref(string name, string id)
		{
			// Example: name "A<B" with id "s 2" gives <a
			// href="StudentDetailedInformation.aspx?studentId=s+2">A&lt;B</a>. The id is
			// URL-encoded and the name HTML-encoded.
			return "<a href=\"StudentDetailedInformation.aspx?" + "studentId=" + HttpUtility.UrlEncode(id) + "\">"+HttpUtility.HtmlEncode(name)+"</a>";
		}
	}
}
