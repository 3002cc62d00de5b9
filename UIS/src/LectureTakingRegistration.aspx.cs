/*
 * Searches the lectures the logged-in user can register for and shows them in a grid. The search
 * handler reads the user id from session state under "userId", which Login sets. It passes that id
 * with the course id and name filters to LectureTaking.searchRegisterableLecture, with the term
 * fixed to year "2002" and semester "spring". MakeHref builds each row's cell: a link to
 * LectureTakingRegistrationProc.aspx or plain text.
 */
namespace UIS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Registration;
	
	/// <summary>
	///		LectureTakingRegistration에 대한 요약 설명입니다.
	/// </summary>
	public class LectureTakingRegistration : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtCourseName;
		protected System.Web.UI.WebControls.DataGrid dgLectureList;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtCourseId;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button btnSearch;
	
		/// <summary>
		/// InitializeComponent attaches the Click handler before base.OnInit runs, so the handler
		/// is in place before postback events are raised.
		/// </summary>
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
			// With no session user, the script moves the whole parent window to Login.aspx and
			// returns before any search runs.
			if(Session["userId"] == null)
			{
				Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
				return;
			}
			string sUserId = Session["userId"].ToString();
			string sCourseId = txtCourseId.Text;
			string sCourseName = txtCourseName.Text;

			Registration.LectureTaking lt = new UIS.Registration.LectureTaking();
			// Empty filter boxes are passed as empty strings, not null, because TextBox.Text
			// returns an empty string.
			DataTable dt = lt.searchRegisterableLecture(sUserId, sCourseId, sCourseName, "2002", "spring");


			this.dgLectureList.DataSource = dt;
			this.dgLectureList.DataBind();
		}

		protected static string MakeHref(string courseName, string lectureId, string noteColumn)
		{
			// Only a note equal to "신청 가능" gives a link, with the lecture id URL-encoded and the
			// name HTML-encoded. Any other note returns the course name as it stands, without
			// encoding.
			if(noteColumn == "신청 가능")
				return "<a href=\"LectureTakingRegistrationProc.aspx?" + "lectureId=" + HttpUtility.UrlEncode(lectureId) + "\">"+HttpUtility.HtmlEncode(courseName)+"</a>";
			else
				return courseName;
		}
	}
}
