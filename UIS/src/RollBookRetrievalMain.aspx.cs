/*
 * Lists the lectures taught by the logged-in user for a chosen year and semester. The session id
 * is passed as the professor id to LectureManagement.searchByProfessor. MakeHref links each course
 * name to RollBookDetailedInformation.aspx with the lecture id.
 */
namespace UIS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Lesson;
	
	/// <summary>
	///		RollBookRetrievalMain에 대한 요약 설명입니다.
	/// </summary>
	public class RollBookRetrievalMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList ddlSemester;
		protected System.Web.UI.WebControls.TextBox txtYear;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.DataGrid dgLectureList;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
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

		protected static string MakeHref(string courseName, string lectureId)
		{
			// Example: course "C&D" with lecture id "L 7" gives <a
			// href="RollBookDetailedInformation.aspx?lectureId=L+7">C&amp;D</a>.
			return "<a href=\"RollBookDetailedInformation.aspx?lectureId=" + HttpUtility.UrlEncode(lectureId) + "\">"+HttpUtility.HtmlEncode(courseName)+"</a>";
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			if(Session["userId"] == null)
			{
				Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
				return;
			}
			string sUserId = Session["userId"].ToString();
			string sYear = txtYear.Text;
			string sSemester = this.ddlSemester.SelectedItem.Value;
			// The drop-down value "all" becomes an empty string, and any other value is sent as
			// is. The year text is passed unchecked, even when empty.
			if(sSemester == "all")
				sSemester = "";

			UIS.Lesson.LectureManagement lm = new UIS.Lesson.LectureManagement();
			// Using the session user id as the professor id means only that user's lectures are
			// returned.
			DataTable dt = lm.searchByProfessor(sUserId, sYear, sSemester);
			this.dgLectureList.DataSource = dt;
			dgLectureList.DataBind();
		}
	}
}
