/*
 * Shows one lecture, named by the lectureId request parameter. The course id, name, credit and
 * student count come from LectureManagement.retrieveOfferingInfo, and the enrolled students come
 * from LectureTaking.searchStudentByLecture.
 */
namespace UIS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Lesson;
	using UIS.Registration;
	
	/// <summary>
	///		RollBookDetailedInformation에 대한 요약 설명입니다.
	/// </summary>
	public class RollBookDetailedInformation : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblStudentNumber;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DataGrid dgStudentList;
		protected System.Web.UI.WebControls.Label lblCredit;
		protected System.Web.UI.WebControls.Label lblCourseName;
		protected System.Web.UI.WebControls.Label lblCourseId;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Data is loaded only on the first request. On a postback the labels and grid are not
			// filled again by this code.
			if(!this.Page.IsPostBack)
			{
				// ToString on the indexer result throws NullReferenceException when lectureId
				// appears nowhere in the request.
				string sLectureId = this.Request["lectureId"].ToString();
				UIS.Lesson.LectureManagement lm = new UIS.Lesson.LectureManagement();
				LectureOfferingInfo lof = lm.retrieveOfferingInfo(sLectureId);
				this.lblCourseId.Text = lof.courseId;
				this.lblCourseName.Text = lof.courseName;
				this.lblCredit.Text = lof.credit.ToString();
				this.lblStudentNumber.Text = lof.studentNumber.ToString();

				LectureTaking lt = new LectureTaking();
				// The same lecture id drives both lookups, so the header and the student grid
				// always describe one lecture.
				DataTable dt = lt.searchStudentByLecture(sLectureId);
				this.dgStudentList.DataSource = dt;
				this.dgStudentList.DataBind();				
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
	}
}
