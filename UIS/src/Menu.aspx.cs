/*
 * Fills the menu for the logged-in user: a greeting built from UserManagement.getName, and two
 * links picked by UserManagement.getUserType. With no session user it sends the parent window to
 * Login.aspx instead. Logout clears the session and sends the parent window to Login.aspx.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.User;
	
	/// <summary>
	///		Menu에 대한 요약 설명입니다.
	/// </summary>
	public class Menu : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnLogout;
		protected System.Web.UI.WebControls.HyperLink hypMenu1;
		protected System.Web.UI.WebControls.HyperLink hypMenu2;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HypPasswordModify;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["userId"] == null)
			{
				Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
				return;
			}
			string sUserId = Session["userId"].ToString();
			UserManagement um = new UserManagement();
			string sName = um.getName(sUserId);
			lblName.Text = sName+" 님";

			string sType = um.getUserType(sUserId);
			// Four types are matched as exact, case-sensitive strings: Student, Professor, Sugang
			// and Haksa. For any other value this handler leaves both links unchanged.
			if(sType == "Student")
			{
				hypMenu1.Text = "수강 신청";
				hypMenu1.NavigateUrl = "LectureTakingMain.aspx";
				hypMenu2.Text = "성적 조회";
				hypMenu2.NavigateUrl = "ReportCardRetrievalMain.aspx";
			}
			else if (sType == "Professor")
			{
				hypMenu1.Text = "성적 등록";
				hypMenu1.NavigateUrl = "GradeSubmissionMain.aspx";
				hypMenu2.Text = "출석부 조회";
				hypMenu2.NavigateUrl = "RollBookRetrievalMain.aspx";
			}
			else if(sType == "Sugang")
			{
				hypMenu1.Text = "강좌 관리";
				hypMenu1.NavigateUrl = "CourseManagementMain.aspx";
				hypMenu2.Text = "강의 관리";
				hypMenu2.NavigateUrl = "LectureManagementMain.aspx";
			}
			else if(sType == "Haksa")
			{
				hypMenu1.Text = "교수 관리";
				hypMenu1.NavigateUrl = "ProfessorManagementMain.aspx";
				hypMenu2.Text = "학생 관리";
				hypMenu2.NavigateUrl = "StudentManagementMain.aspx";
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
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnLogout_Click(object sender, System.EventArgs e)
		{
			// Clearing the session removes "userId", so the null check on each page then sends the
			// user back to login. The script targets parent so the whole frameset changes, not
			// only this frame.
			Session.Clear();

			Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
		}
	}
}
