/*
 * Edits one professor. The first GET loads the record named by the professorId query value into
 * the form. btnModify sends the edited name, department and SSN with the unchanged id to
 * ProfessorManagement.modify, then redirects to ProfessorDetailedInformation.aspx for that id.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Staff;
	
	/// <summary>
	///		ProfessorModification에 대한 요약 설명입니다.
	/// </summary>
	public class ProfessorModification : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.TextBox txtSSN;
		protected System.Web.UI.WebControls.Button btnModify;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				ProfessorManagement pm = new ProfessorManagement();
				// The component tests show retrieve returning null for an id with no record, and
				// reading pif.id then throws NullReferenceException.
				ProfessorInfo pif = pm.retrieve(this.Request["professorId"]);
				this.lblId.Text = pif.id;
				this.txtName.Text = pif.name;
				this.txtDept.Text = pif.dept;
				this.txtSSN.Text = pif.SSN;
			}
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
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			// The id comes from the label, which keeps its loaded text across the postback, so the
			// id cannot be edited here.
			string sId = this.lblId.Text;

			ProfessorInfo pif = new ProfessorInfo(sId, this.txtName.Text, this.txtDept.Text, this.txtSSN.Text);
			ProfessorManagement pm = new ProfessorManagement();
			pm.modify(pif);

			this.Response.Redirect("ProfessorDetailedInformation.aspx?professorId="+sId);
		}
	}
}
