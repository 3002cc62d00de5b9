/*
 * Lets the logged-in user replace their password with the text typed into the two new-password
 * boxes. On every postback Page_Load hides the form. btnModify_Click runs after Load on the same
 * request and writes a success or failure message directly to the response.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.User;
	
	/// <summary>
	///		PasswordModification에 대한 요약 설명입니다.
	/// </summary>
	public class PasswordModification : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtNewPassword1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtNewPassword2;
		protected System.Web.UI.WebControls.Button btnModify;
		protected System.Web.UI.WebControls.CompareValidator cvPassword;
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
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			if(Session["userId"] == null)
			{
				Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
				return;
			}
			UserManagement um = new UserManagement();
			string sUserId = Session["userId"].ToString();
			string sPassword = this.txtNewPassword1.Text;

			// Because of &&, modifyPassword runs only when Page.IsValid is true, meaning every
			// validator on the page passed. A validation failure and a failed update both write
			// the same failure message.
			if(this.Page.IsValid && um.modifyPassword(sUserId, sPassword)==true)
				Response.Write("암호를 성공적으로 변경하였습니다.");
			else
				Response.Write("암호를 변경하지 못하였습니다.");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The form is hidden on every postback whatever the outcome, so after one attempt only
			// the written message remains.
			if(this.Page.IsPostBack==true)
			{
				this.Label1.Visible = false;
				this.Label2.Visible = false;
				this.Label3.Visible = false;
				this.txtNewPassword1.Visible = false;
				this.txtNewPassword2.Visible = false;
				this.btnModify.Visible = false;
			}
		}
	}
}
