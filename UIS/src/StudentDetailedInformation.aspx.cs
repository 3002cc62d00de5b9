/*
 * Shows one student, named by the studentId request parameter: id, name, department, SSN, total
 * credit and average grade from StudentManagement. It also provides an edit link and a remove
 * button. Removing deletes the student record and then the user account with the same id, and
 * returns to the student list.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Staff;
	
	/// <summary>
	///		StudentDetailedInformation에 대한 요약 설명입니다.
	/// </summary>
	public class StudentDetailedInformation : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblDept;
		protected System.Web.UI.WebControls.Label lblTotalCredit;
		protected System.Web.UI.WebControls.HyperLink hypModify;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.Label lblSSN;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label lblAvgGrade;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Request.Params searches the query string, form fields, cookies and server variables,
			// in that order, for studentId.
			string sStudentId = this.Request.Params["studentId"];
			StudentManagement sm = new StudentManagement();
			StudentInfo sif = sm.retrieve(sStudentId);

			this.lblId.Text = sif.id;
			this.lblName.Text = sif.name;
			this.lblDept.Text = sif.dept;
			this.lblSSN.Text = sif.SSN;
			// These two calls take only the student id, with no year or semester. The report-card
			// page, by contrast, passes a fixed term.
			this.lblTotalCredit.Text = sm.getTotalCredit(sStudentId).ToString();
			this.lblAvgGrade.Text = sm.getAverageGrade(sStudentId).ToString();
			this.hypModify.NavigateUrl = "StudentModification.aspx?studentId="+sStudentId;
		
			// Page.DataBind binds the page and every child control, which evaluates any
			// data-binding expressions in the markup.
			this.DataBind();
		}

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
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// On the postback, studentId must still be present in Request, or ToString throws
			// NullReferenceException.
			string sStudentId = this.Request["studentId"].ToString();
			
			UIS.Staff.StudentManagement sm = new UIS.Staff.StudentManagement();
			// The student record is removed first, then the user account with the same id.
			sm.remove(sStudentId);

			UIS.User.UserManagement um = new UIS.User.UserManagement();
			um.remove(sStudentId);

			this.Response.Redirect("StudentManagementMain.aspx");
		}
	}
}
