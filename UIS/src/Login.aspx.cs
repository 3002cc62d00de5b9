/*
 * Checks the typed id and password with UserManagement.verify. On success it stores the id in
 * session under "userId", the key the other pages test to decide whether someone is logged in, and
 * redirects to MainFrame.html. On failure it shows a message and the session is not touched. Reset
 * empties both text boxes.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		Login에 대한 요약 설명입니다.
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.Label lblPassword;
		protected System.Web.UI.WebControls.TextBox txtId;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvId;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvPassword;
		protected System.Web.UI.WebControls.Label lblFailureMsg;
		protected System.Web.UI.WebControls.Button btnReset;
		protected System.Web.UI.WebControls.Button btnLogin;
	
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
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
		}

		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			string userId = txtId.Text;
			string password = txtPassword.Text;

			UIS.User.UserManagement um = new UIS.User.UserManagement();
			// The id goes into the session only after verify returns true. It is stored before the
			// redirect, so pages loaded inside the frameset can read it.
			if (um.verify(userId, password)==false) 
				lblFailureMsg.Text="아이디 또는 암호가 부정확합니다.";
			else
			{
				Session["userId"] = userId;
				Response.Redirect("MainFrame.html");
			}
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			txtId.Text = "";
			txtPassword.Text="";
		}
	}
}
