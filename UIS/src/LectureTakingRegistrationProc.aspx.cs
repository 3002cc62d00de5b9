namespace UIS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UIS.Registration;
	
	/// <summary>
	///		LectureTakingRegistrationProc에 대한 요약 설명입니다.
	/// </summary>
	public class LectureTakingRegistrationProc : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label lblMsg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["userId"] == null)
			{
				Response.Write("<SCRIPT language='javascript'>parent.window.location='Login.aspx';</SCRIPT>");
				return;
			}
			string sUserId = Session["userId"].ToString();
			string sLectureId = this.Request["lectureId"];
			LectureTaking lt = new LectureTaking();
			if (lt.register(sUserId, sLectureId)==true) 
				lblMsg.Text = "수강신청이 성공하였습니다.";
			else
				lblMsg.Text = "수강신청이 실패하였습니다.";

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
