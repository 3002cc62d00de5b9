/*
 * Shows the logged-in student's grades for year "2002", semester "spring". The grades come from
 * ReportCardRetrieval.searchGrade, and the term's total credit and average grade come from
 * LectureTaking. The labels are set before the grid is bound.
 */
namespace UIS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		ReportCardRetrievalMain에 대한 요약 설명입니다.
	/// </summary>
	public class ReportCardRetrievalMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label lblTotalCredit;
		protected System.Web.UI.WebControls.Label lblAvgGrade;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.DataGrid dgGradeList;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["userId"] == null)
			{
				Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
				return;
			}
			UIS.Registration.ReportCardRetrieval rcr = new  UIS.Registration.ReportCardRetrieval();
			string sUserId=Session["userId"].ToString();

			// The term values here are repeated in the two LectureTaking calls below. All three
			// must match for the totals to describe the listed grades.
			DataTable dt = rcr.searchGrade(sUserId,"2002","spring");
			this.dgGradeList.DataSource = dt;

			UIS.Registration.LectureTaking lt = new UIS.Registration.LectureTaking();

			this.lblTotalCredit.Text=lt.getTotalCreditForStudent(sUserId, "2002", "spring").ToString();
			this.lblAvgGrade.Text = lt.getAverageGradeForStudent(sUserId, "2002", "spring").ToString();

			// Assigning DataSource alone shows nothing. The rows appear only after this DataBind
			// call.
			this.dgGradeList.DataBind();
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
