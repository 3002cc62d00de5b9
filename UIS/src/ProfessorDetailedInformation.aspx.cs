/*
 * Shows one professor, chosen by the professorId request parameter, together with that professor's
 * lectures, a link to ProfessorModification.aspx and a remove button. Page_Load fills the labels
 * from ProfessorManagement.retrieve and the grid from LectureManagement.searchByProfessor. Removal
 * is allowed only for a session user whose type is Haksa. It deletes the professor record and then
 * the user account with the same id, and returns to the professor list.
 */
namespace UIS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Staff;
	using UIS.Lesson;
	
	/// <summary>
	///		ProfessorDetailedInformation에 대한 요약 설명입니다.
	/// </summary>
	public class ProfessorDetailedInformation : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink hypModify;
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label lblDept;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid dgLectureList;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label lblSSN;
		protected System.Web.UI.WebControls.Button btnRemove;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			string sProfessorId = this.Request.Params["professorId"];
			ProfessorManagement pm = new ProfessorManagement();
			ProfessorInfo pif = pm.retrieve(sProfessorId);
			this.lblId.Text = pif.id;
			this.lblName.Text = pif.name;
			this.lblDept.Text = pif.dept;
			this.lblSSN.Text = pif.SSN;
			this.hypModify.NavigateUrl = "ProfessorModification.aspx?professorId="+sProfessorId;

			LectureManagement lm = new LectureManagement();
			// Empty year and semester are passed here, the same empty semester that
			// RollBookRetrievalMain sends when "all" is chosen.
			DataTable dt = lm.searchByProfessor(sProfessorId, "", "");
			this.dgLectureList.DataSource = dt;
			this.dgLectureList.DataBind();
			// If the search returns even one lecture row, the remove button is disabled. A
			// professor with lectures therefore cannot be removed from this page.
			if(dt.Rows.Count !=0)
				this.btnRemove.Enabled = false;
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
			string sProfessorId = this.Request["professorId"].ToString();
			// When there is no session user, || short-circuits, so getUserType is never called.
			// The check runs before any deletion.
			if(this.Session["userId"] == null || new UIS.User.UserManagement().getUserType(this.Session["userId"].ToString()) != "Haksa")
				return;
			
			ProfessorManagement pm = new ProfessorManagement();
			// The professor record is removed first, then the user account under the same id.
			pm.remove(sProfessorId);

			UIS.User.UserManagement um = new UIS.User.UserManagement();
			um.remove(sProfessorId);

			this.Response.Redirect("ProfessorManagementMain.aspx");
		}
	}
}
