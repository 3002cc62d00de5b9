/*
 * Registers a professor from four text boxes. It stores a ProfessorInfo through
 * ProfessorManagement.register, creates a user account with the same id and name through
 * UserManagement.register, then redirects to that professor's detail page.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Staff;
	
	/// <summary>
	///		ProfessorRegistration에 대한 요약 설명입니다.
	/// </summary>
	public class ProfessorRegistration : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnRegister;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtId;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtSSN;
		protected System.Web.UI.WebControls.Label Label1;
	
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
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);

		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			string sId = this.txtId.Text;
			string sName = this.txtName.Text;
			string sDept = this.txtDept.Text;
			string sSSN = this.txtSSN.Text;

			// The constructor arguments follow the order id, name, dept, SSN, which is the order
			// of the text boxes read above.
			ProfessorInfo pif = new ProfessorInfo(sId, sName, sDept, sSSN);
			ProfessorManagement pm = new ProfessorManagement();
			// The professor record is written first and the user account second, both keyed by
			// sId.
			pm.register(pif);

			UIS.User.UserManagement um = new UIS.User.UserManagement();
			um.register(sId, sName);

			// ProfessorDetailedInformation reads this professorId parameter to load the record
			// just stored.
			this.Response.Redirect("ProfessorDetailedInformation.aspx?professorId="+sId);
		}
	}
}
