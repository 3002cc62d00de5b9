/*
 * Runs a course administration form: a search grid, edit fields for one course, and buttons that
 * register, modify or remove it, each through a new CourseManagement. A grid link built by
 * MakeHref reopens the page with a courseId query value, and Page_Load uses it on the first GET to
 * fill the edit fields from retrieve. Register and modify send a CourseInfo built by
 * getCourseInfo, remove sends only the id, and showResult puts the bool result into lblMsg.
 */
namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Lesson;
	
	/// <summary>
	///		CourseManagementMain에 대한 요약 설명입니다.
	/// </summary>
	public class CourseManagementMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtSearchId;
		protected System.Web.UI.WebControls.TextBox txtSearchName;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid dgCourseList;
		protected System.Web.UI.WebControls.TextBox txtId;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtCredit;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.TextBox txtDesc;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvId;
		protected System.Web.UI.WebControls.CompareValidator cvCredit;
		protected System.Web.UI.WebControls.Button btnRegister;
		protected System.Web.UI.WebControls.Button btnModify;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.Label lblMsg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only on a first GET: on a postback the text boxes hold what the user typed, and
			// reloading here would overwrite those edits before the button handler reads them.
			if(!this.Page.IsPostBack && this.Request["courseId"] != null)
			{
				CourseManagement cm = new CourseManagement();
				CourseInfo cif = cm.retrieve(this.Request["courseId"]);
				this.txtId.Text = cif.courseId;
				this.txtName.Text = cif.courseName;
				this.txtCredit.Text = cif.credit.ToString();
				this.txtDept.Text = cif.dept;
				this.txtDesc.Text = cif.desc;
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
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			CourseManagement cm = new CourseManagement();
			this.dgCourseList.DataSource = cm.search(this.txtSearchId.Text, this.txtSearchName.Text);
			this.dgCourseList.DataBind();
		}

		private CourseInfo getCourseInfo()
		{
			// int.Parse throws FormatException when the credit box is empty or holds a non-integer
			// such as "3.5", so the whole post fails instead of reaching register or modify.
			return new CourseInfo(this.txtId.Text, this.txtName.Text, int.Parse(this.txtCredit.Text), this.txtDept.Text, this.txtDesc.Text);
		}

		private void showResult(bool bSuccess, string sJob)
		{
			// For sJob "등록" and true this gives "강좌를 등록하였습니다."; false swaps in the failure ending.
			this.lblMsg.Text = "강좌를 " + sJob + (bSuccess ? "하였습니다." : "하지 못하였습니다.");
		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			CourseManagement cm = new CourseManagement();
			showResult(cm.register(getCourseInfo()), "등록");
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			CourseManagement cm = new CourseManagement();
			showResult(cm.modify(getCourseInfo()), "수정");
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			CourseManagement cm = new CourseManagement();
			showResult(cm.remove(this.txtId.Text), "삭제");
		}

		protected static string MakeHref(string name, string id)
		{
			// The id is URL-encoded so a value such as "A&B" comes back whole through
			// Request["courseId"], and the name is HTML-encoded for display; being protected
			// static, it can be called from the page's binding expressions.
			return "<a href=\"CourseManagementMain.aspx?" + "courseId=" + HttpUtility.UrlEncode(id) + "\">"+HttpUtility.HtmlEncode(name)+"</a>";
		}
	}
}
