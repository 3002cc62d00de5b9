/*
 * Runs the lecture administration form. btnSearch lists lectures by course, year and semester, and
 * a grid link from MakeHref reopens the page with a lectureId that Page_Load loads into the edit
 * fields. lblLectureId holds the id of the lecture being edited: register sets it to the returned
 * id, modify recomputes it, and remove deletes whatever it holds. The professor list depends on
 * txtDept and is refilled by fillProfessor on load or when btnProfessor is pressed.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Lesson;
	using UIS.Staff;
	
	/// <summary>
	///		LectureManagementMain에 대한 요약 설명입니다.
	/// </summary>
	public class LectureManagementMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtSearchCourseId;
		protected System.Web.UI.WebControls.TextBox txtSearchCourseName;
		protected System.Web.UI.WebControls.TextBox txtSearchYear;
		protected System.Web.UI.WebControls.DropDownList ddlSearchSemester;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid dgLectureList;
		protected System.Web.UI.WebControls.Label lblLectureId;
		protected System.Web.UI.WebControls.TextBox txtCourseId;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.Button btnProfessor;
		protected System.Web.UI.WebControls.DropDownList ddlProfessor;
		protected System.Web.UI.WebControls.TextBox txtYear;
		protected System.Web.UI.WebControls.DropDownList ddlSemester;
		protected System.Web.UI.WebControls.TextBox txtMinimum;
		protected System.Web.UI.WebControls.TextBox txtMaximum;
		protected System.Web.UI.WebControls.CompareValidator cvMinimum;
		protected System.Web.UI.WebControls.CompareValidator cvMaximum;
		protected System.Web.UI.WebControls.Button btnRegister;
		protected System.Web.UI.WebControls.Button btnModify;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.Label lblMsg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack && this.Request["lectureId"] != null)
			{
				LectureManagement lm = new LectureManagement();
				LectureDetailedInfo ldi = lm.retrieveDetailedInfo(this.Request["lectureId"]);
				this.lblLectureId.Text = ldi.lectureId;
				this.txtCourseId.Text = ldi.courseId;
				this.txtDept.Text = ldi.dept;
				// The list is filled from the department before the selection is made. The
				// lecture's own professor is appended when the list lacks them, because assigning
				// a SelectedValue that is not among the items throws ArgumentOutOfRangeException.
				this.fillProfessor();
				if(this.ddlProfessor.Items.FindByValue(ldi.professorId) == null)
					this.ddlProfessor.Items.Add(new ListItem(ldi.professorName, ldi.professorId));
				this.ddlProfessor.SelectedValue = ldi.professorId;
				this.txtYear.Text = ldi.year;
				// The stored semester must match one of ddlSemester's values, or this assignment
				// throws in the same way.
				this.ddlSemester.SelectedValue = ldi.semester;
				this.txtMinimum.Text = ldi.minimum.ToString();
				this.txtMaximum.Text = ldi.maximum.ToString();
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
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this.btnProfessor.Click += new System.EventHandler(this.btnProfessor_Click);
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string sSemester = this.ddlSearchSemester.SelectedItem.Value;
			// The "all" choice is sent to searchByCourse as an empty semester.
			if(sSemester == "all")
				sSemester = "";

			LectureManagement lm = new LectureManagement();
			this.dgLectureList.DataSource = lm.searchByCourse(this.txtSearchCourseId.Text, this.txtSearchCourseName.Text, this.txtSearchYear.Text, sSemester);
			this.dgLectureList.DataBind();
		}

		private void fillProfessor()
		{
			ProfessorManagement pm = new ProfessorManagement();
			this.ddlProfessor.DataSource = pm.getProfessor(this.txtDept.Text);
			this.ddlProfessor.DataBind();
		}

		private void btnProfessor_Click(object sender, System.EventArgs e)
		{
			this.fillProfessor();
		}

		private LectureInfo getLectureInfo()
		{
			// int.Parse throws FormatException on an empty or non-integer minimum or maximum.
			// lectureId is taken from the label, so it is empty for a new lecture and names the
			// stored row for modify.
			LectureInfo info = new LectureInfo(this.txtCourseId.Text, this.ddlProfessor.SelectedValue, this.txtYear.Text, this.ddlSemester.SelectedValue, int.Parse(this.txtMinimum.Text), int.Parse(this.txtMaximum.Text));
			info.lectureId = this.lblLectureId.Text;
			return info;
		}

		private void showResult(bool bSuccess, string sJob)
		{
			this.lblMsg.Text = "강의를 " + sJob + (bSuccess ? "하였습니다." : "하지 못하였습니다.");
		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			LectureManagement lm = new LectureManagement();
			// register returns the new id, or null when it fails; the component tests show null
			// when the same course, year, semester and professor are already registered. Only a
			// success moves the label to the new id.
			string sLectureId = lm.register(getLectureInfo());
			showResult(sLectureId != null, "등록");
			if(sLectureId != null)
				this.lblLectureId.Text = sLectureId;
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			LectureManagement lm = new LectureManagement();
			LectureInfo info = getLectureInfo();
			bool bSuccess = lm.modify(info);
			showResult(bSuccess, "수정");
			if(bSuccess)
				this.lblLectureId.Text = new LectureInformation().getLectureId(info);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			LectureManagement lm = new LectureManagement();
			// Uses the label, so the label must hold an id from a loaded or registered lecture.
			showResult(lm.remove(this.lblLectureId.Text), "삭제");
		}

		protected static string MakeHref(string courseName, string lectureId)
		{
			// The lecture id is URL-encoded so it survives the query string, and the course name
			// is HTML-encoded for display.
			return "<a href=\"LectureManagementMain.aspx?lectureId=" + HttpUtility.UrlEncode(lectureId) + "\">"+HttpUtility.HtmlEncode(courseName)+"</a>";
		}
	}
}
