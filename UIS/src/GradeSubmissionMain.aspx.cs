/*
 * Lets the logged-in user grade students. The first GET fills ddlLecture with that user's
 * lectures, btnSelect binds the grid to the students of the chosen lecture, and btnSubmit reads
 * every grid row's txtGrade box and sends all grades to GradeSubmission.register in one call.
 * Without a userId in the session, the page only writes a redirect script.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Lesson;
	using UIS.Registration;
	
	/// <summary>
	///		GradeSubmissionMain에 대한 요약 설명입니다.
	/// </summary>
	public class GradeSubmissionMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList ddlLecture;
		protected System.Web.UI.WebControls.Button btnSelect;
		protected System.Web.UI.WebControls.DataGrid dgStudentList;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Label lblMsg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["userId"] == null)
			{
				// The script moves the parent window, not just this frame, to Login.aspx; the
				// return skips the lecture lookup, which would read the missing session value.
				Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
				return;
			}
			if(!this.Page.IsPostBack)
			{
				LectureManagement lm = new LectureManagement();
				this.ddlLecture.DataSource = lm.searchByProfessor(Session["userId"].ToString(), "", "");
				this.ddlLecture.DataBind();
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
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			LectureTaking lt = new LectureTaking();
			this.dgStudentList.DataSource = lt.searchStudentByLecture(this.ddlLecture.SelectedValue);
			this.dgStudentList.DataBind();
		}

		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			// Rows come from the posted grid, so btnSelect must have bound it first; an empty grid
			// gives an empty array. Each row's data key, a lecture-taking id such as "SGA:" plus
			// the lecture id in the component tests, is paired with that row's grade text.
			GradeSubmissionInfo[] grades = new GradeSubmissionInfo[this.dgStudentList.Items.Count];
			for(int i = 0; i < grades.Length; i++)
			{
				TextBox txtGrade = (TextBox)this.dgStudentList.Items[i].FindControl("txtGrade");
				grades[i] = new GradeSubmissionInfo(this.dgStudentList.DataKeys[i].ToString(), txtGrade.Text);
			}

			GradeSubmission gs = new GradeSubmission();
			if(gs.register(grades)==true)
				this.lblMsg.Text = "성적을 등록하였습니다.";
			else
				this.lblMsg.Text = "성적을 등록하지 못하였습니다.";
		}
	}
}
