/*
 * Drives the site's pages over HTTP like a user would: logging in, using the menu, changing a
 * password, and managing professors, students, courses and lectures, along with lecture taking,
 * report cards, roll books and grade submission. Each test sets up its data either directly
 * through the component classes or with MakeLecture and MakeStudent from ComponentTests. It then
 * walks the pages with a Browser that keeps its current Url and Html between Get and Post calls.
 * Finally it checks page labels, markup or component lookups. Each test uses its own prefix for
 * ids, so tests don't share rows.
 */
using System.Linq;
using UIS.Lesson;
using UIS.Registration;
using UIS.Staff;
using UIS.User;
using Xunit;
using static UIS.Tests.ComponentTests;

namespace UIS.Tests
{
	// The site's jobs as a user does them in a browser, against the site that test.sh starts.
	public class PageTests
	{
		[Fact]
		public void LoginRefusesAWrongPasswordResetsAndOpensTheFrames() {
			// An empty path is expected to redirect to the login page.
			Browser b = new Browser().Get( "" );
			Assert.EndsWith( "/Login.aspx", b.Url );
			b.Post( "txtId", "H0001", "txtPassword", "bad", "btnLogin", "로그인" );
			Assert.Equal( "아이디 또는 암호가 부정확합니다.", b.Label( "lblFailureMsg" ) );
			// The reset button must clear the id box even though the form posts a value for it.
			b.Post( "txtId", "H0001", "txtPassword", "bad", "btnReset", "다시 입력" );
			Assert.Equal( "", b.Value( "txtId" ) );
			// A correct login goes to the frame page, whose markup must load Menu.aspx.
			b.Post( "txtId", "H0001", "txtPassword", "haksa", "btnLogin", "로그인" );
			Assert.EndsWith( "/MainFrame.html", b.Url );
			Assert.Contains( "Menu.aspx", b.Html );
		}

		[Fact]
		public void MenuShowsTheNameAndTheLinksOfEachUserType() {
			// The following asserts rely on MakeLecture having created professor PMN with password
			// pw.
			MakeLecture( "MN", 3, 10 );
			MakeStudent( "SMN" );
			Assert.Contains( "StudentManagementMain.aspx", new Browser( "H0001", "haksa" ).Get( "Menu.aspx" ).Html );
			Assert.Contains( "LectureManagementMain.aspx", new Browser( "G0001", "sugang" ).Get( "Menu.aspx" ).Html );
			Assert.Contains( "RollBookRetrievalMain.aspx", new Browser( "PMN", "pw" ).Get( "Menu.aspx" ).Html );
			Browser b = new Browser( "SMN", "pw" ).Get( "Menu.aspx" );
			Assert.Equal( "SMN 학생 님", b.Label( "lblName" ) );
			Assert.Contains( "href=\"LectureTakingMain.aspx\" target=\"main\"", b.Html );
			Assert.Contains( "PasswordModification.aspx", b.Html );
			// Logging out and opening the menu without a session must both answer with script that
			// sends the top window back to Login.aspx.
			Assert.Contains( "parent.window.location='Login.aspx'", b.Post( "btnLogout", "로그아웃" ).Html );
			Assert.Contains( "parent.window.location='Login.aspx'", new Browser().Get( "Menu.aspx" ).Html );
		}

		[Fact]
		public void PasswordModificationChangesTheLoginPassword() {
			MakeStudent( "SPW" );
			Browser b = new Browser( "SPW", "pw" ).Get( "PasswordModification.aspx" );
			b.Post( "txtNewPassword1", "new", "txtNewPassword2", "new", "btnModify", "변경" );
			Assert.Contains( "암호를 성공적으로 변경하였습니다.", b.Html );
			// Logging in with the new password must reach the frame page, which shows the change
			// reached the stored login.
			Assert.EndsWith( "/MainFrame.html", new Browser( "SPW", "new" ).Url );
		}

		[Fact]
		public void ProfessorRegistrationKeepsTheDeptAndTheNameAsPassword() {
			Browser b = new Browser( "H0001", "haksa" ).Get( "ProfessorRegistration.aspx" );
			b.Post( "txtId", "PPR", "txtName", "강교수", "txtDept", "경영", "txtSSN", "700101-1234567", "btnRegister", "등록" );
			Assert.Equal( "경영", b.Label( "lblDept" ) );
			// A newly registered professor's first password is their name, so logging in with 강교수
			// must succeed.
			Assert.EndsWith( "/MainFrame.html", new Browser( "PPR", "강교수" ).Url );
		}

		[Fact]
		public void ProfessorSearchDetailsModificationAndRemoval() {
			MakeLecture( "PD", 3, 10 );
			// PDX has no lectures, unlike PPD, which MakeLecture created. Only PDX can therefore
			// be removed.
			new ProfessorManagement().register( new ProfessorInfo( "PDX", "노교수", "경제", "" ) );
			Browser b = new Browser( "H0001", "haksa" ).Get( "ProfessorManagementMain.aspx" );
			b.Post( "txtId", "PD", "txtName", "", "btnSearch", "검색" );
			// Searching by id PD finds PPD, whose name MakeLecture made "PD 교수".
			Assert.Contains( "ProfessorDetailedInformation.aspx?professorId=PPD\">PD 교수</a>", b.Html );
			b.Get( "ProfessorDetailedInformation.aspx?professorId=PPD" );
			Assert.Contains( "PD 과목", b.Html );
			// PPD teaches a lecture, so its remove button must be rendered disabled.
			Assert.Contains( "disabled", b.Find( "(<input[^>]*btnRemove[^>]*>)" ) );
			b.Get( "ProfessorModification.aspx?professorId=PDX" );
			Assert.Equal( "노교수", b.Value( "txtName" ) );
			b.Post( "txtName", "노교수", "txtDept", "통계", "txtSSN", "", "btnModify", "수정" );
			Assert.Equal( "통계", b.Label( "lblDept" ) );
			// A browser that is not logged in posts remove. The next assert checks that PDX still
			// exists afterwards.
			new Browser().Get( "ProfessorDetailedInformation.aspx?professorId=PDX" ).Post( "btnRemove", "삭제" );
			Assert.NotNull( new ProfessorManagement().retrieve( "PDX" ) );
			// The same remove posted by the logged-in academic-affairs user deletes PDX and
			// returns to the search page.
			b.Post( "btnRemove", "삭제" );
			Assert.EndsWith( "/ProfessorManagementMain.aspx", b.Url );
			Assert.Null( new ProfessorManagement().retrieve( "PDX" ) );
		}

		[Fact]
		public void StudentRegistrationSearchModificationAndRemoval() {
			Browser b = new Browser( "H0001", "haksa" ).Get( "StudentRegistration.aspx" );
			b.Post( "txtId", "SPR", "txtName", "오학생", "txtDept", "수학", "txtSSN", "800101-1234567", "btnRegister", "등록" );
			Assert.Equal( "수학", b.Label( "lblDept" ) );
			// As with professors, a new student's initial password is the name.
			Assert.EndsWith( "/MainFrame.html", new Browser( "SPR", "오학생" ).Url );
			b.Get( "StudentManagementMain.aspx" ).Post( "txtId", "SPR", "txtName", "", "btnSearch", "검색" );
			Assert.Contains( "StudentDetailedInformation.aspx?studentId=SPR\">오학생</a>", b.Html );
			b.Get( "StudentModification.aspx?studentId=SPR" );
			b.Post( "txtName", "오학생", "txtDept", "물리", "txtSSN", "800101-1234567", "btnModify", "수정" );
			Assert.Equal( "물리", b.Label( "lblDept" ) );
			b.Post( "btnRemove", "삭제" );
			Assert.EndsWith( "/StudentManagementMain.aspx", b.Url );
			// Removing the student must also remove its login, so verifying the old credentials
			// fails.
			Assert.False( new UserManagement().verify( "SPR", "오학생" ) );
		}

		[Fact]
		public void LectureTakingSearchAndRegistration() {
			MakeLecture( "LP", 3, 10 );
			Browser b = new Browser( MakeStudent( "SLP" ), "pw" ).Get( "LectureTakingMain.aspx" );
			b.Post( "txtCourseId", "LPC", "txtCourseName", "", "btnSearch", "검색" );
			// The registration link carries a query string built by the page, so it is read from
			// the results rather than built here.
			string href = b.Find( "href=\"(LectureTakingRegistrationProc.aspx[^\"]*)\"" );
			Assert.Equal( "수강신청이 성공하였습니다.", b.Get( href ).Label( "lblMsg" ) );
			// Following the same link a second time must fail, because the student already takes
			// the lecture.
			Assert.Equal( "수강신청이 실패하였습니다.", b.Get( href ).Label( "lblMsg" ) );
			b.Get( "LectureTakingMain.aspx" ).Post( "txtCourseId", "LPC", "txtCourseName", "", "btnSearch", "검색" );
			Assert.Contains( "이미 신청", b.Html );
		}

		// A lecture from prefix with one registered student, prefix's S..., who got grade.
		static string Enrolled( string prefix, string grade ) {
			// MakeStudent returns the student id, which is "S" + prefix, and the grade row key
			// below is "studentId:lectureId".
			string lectureId = MakeLecture( prefix, 3, 10 );
			new LectureTaking().register( MakeStudent( "S" + prefix ), lectureId );
			new GradeSubmission().register( new GradeSubmissionInfo[] { new GradeSubmissionInfo( "S" + prefix + ":" + lectureId, grade ) } );
			return lectureId;
		}

		[Fact]
		public void ReportCardAndStudentDetailsShowGradesCreditsAndAverage() {
			Enrolled( "RC", "A" );
			Browser b = new Browser( "SRC", "pw" ).Get( "ReportCardRetrievalMain.aspx" );
			Assert.Contains( "RC 과목", b.Html );
			// A single A in a 3-credit lecture gives a total of 3 credits and an average of 4.
			Assert.Equal( new[] { "3", "4" }, new[] { b.Label( "lblTotalCredit" ), b.Label( "lblAvgGrade" ) } );
			b = new Browser( "H0001", "haksa" ).Get( "StudentDetailedInformation.aspx?studentId=SRC" );
			Assert.Equal( new[] { "3", "4" }, new[] { b.Label( "lblTotalCredit" ), b.Label( "lblAvgGrade" ) } );
		}

		[Fact]
		public void RollBookListsAProfessorsLecturesAndTheirStudents() {
			Enrolled( "RB", "B" );
			Browser b = new Browser( "PRB", "pw" ).Get( "RollBookRetrievalMain.aspx" );
			// Year 2002 with semester "all" must list the lecture that Enrolled created for
			// professor PRB.
			b.Post( "txtYear", "2002", "ddlSemester", "all", "btnSearch", "검색" );
			b.Get( b.Find( "href=\"(RollBookDetailedInformation.aspx[^\"]*)\"" ) );
			Assert.Equal( new[] { "RB 과목", "1" }, new[] { b.Label( "lblCourseName" ), b.Label( "lblStudentNumber" ) } );
			Assert.Contains( "SRB 학생", b.Html );
		}

		[Fact]
		public void GradeSubmissionGradesTheStudentsOfALecture() {
			// The student starts with grade N/A, so the later check for B proves the submission
			// replaced it.
			string lectureId = Enrolled( "GS", "N/A" );
			Browser b = new Browser( "PGS", "pw" ).Get( "GradeSubmissionMain.aspx" );
			b.Post( "ddlLecture", lectureId, "btnSelect", "선택" );
			// The grade box name is generated by the page's grid, so it is read from the markup
			// before it is posted.
			b.Post( "ddlLecture", lectureId, b.Find( "name=\"([^\"]*txtGrade)\"" ), "B", "btnSubmit", "성적 제출" );
			Assert.Equal( "성적을 등록하였습니다.", b.Label( "lblMsg" ) );
			// The search for 2002 spring depends on MakeLecture placing its lecture in that term.
			Assert.Equal( "B", new ReportCardRetrieval().searchGrade( "SGS", "2002", "spring" ).Rows[0]["gradeColumn"] );
		}

		[Fact]
		public void CourseManagementRegistersFindsModifiesAndRemoves() {
			// The array alternates field names and values, which lets each post append a different
			// button pair.
			string[] form = { "txtId", "CPG", "txtName", "컴파일러", "txtCredit", "3", "txtDept", "컴퓨터", "txtDesc", "" };
			Browser b = new Browser( "G0001", "sugang" ).Get( "CourseManagementMain.aspx" );
			Assert.Equal( "강좌를 등록하였습니다.", b.Post( form.Concat( new[] { "btnRegister", "등록" } ).ToArray() ).Label( "lblMsg" ) );
			// Registering the same course id again must be refused.
			Assert.Equal( "강좌를 등록하지 못하였습니다.", b.Post( form.Concat( new[] { "btnRegister", "등록" } ).ToArray() ).Label( "lblMsg" ) );
			b.Post( "txtSearchId", "CPG", "txtSearchName", "", "btnSearch", "검색" );
			b.Get( b.Find( "href=\"(CourseManagementMain.aspx\\?courseId=[^\"]*)\"" ) );
			Assert.Equal( "컴파일러", b.Value( "txtName" ) );
			// Index 5 is the value of txtCredit, which changes the credit from 3 to 2.
			form[5] = "2";
			Assert.Equal( "강좌를 수정하였습니다.", b.Post( form.Concat( new[] { "btnModify", "수정" } ).ToArray() ).Label( "lblMsg" ) );
			Assert.Equal( 2, new CourseManagement().retrieve( "CPG" ).credit );
			Assert.Equal( "강좌를 삭제하였습니다.", b.Post( form.Concat( new[] { "btnRemove", "삭제" } ).ToArray() ).Label( "lblMsg" ) );
		}

		[Fact]
		public void LectureManagementRegistersFindsModifiesAndRemoves() {
			new ProfessorManagement().register( new ProfessorInfo( "PLG", "문교수", "LGD", "" ) );
			new CourseManagement().register( new CourseInfo( "LGC", "네트워크", 3, "LGD", "" ) );
			// Index 13 is the value of txtMaximum.
			string[] form = { "txtCourseId", "LGC", "txtDept", "LGD", "ddlProfessor", "PLG", "txtYear", "2002", "ddlSemester", "spring", "txtMinimum", "0", "txtMaximum", "30" };
			Browser b = new Browser( "G0001", "sugang" ).Get( "LectureManagementMain.aspx" );
			// The professor button fills ddlProfessor with the professors of dept LGD. The
			// assertion checks that PLG is listed before the form submits it.
			b.Post( "txtDept", "LGD", "btnProfessor", "교수 찾기" );
			Assert.Contains( "<option value=\"PLG\">문교수</option>", b.Html );
			b.Post( form.Concat( new[] { "btnRegister", "등록" } ).ToArray() );
			// The lecture id is built as course:year:semester:professor, here LGC:2002:spring:PLG.
			Assert.Equal( new[] { "강의를 등록하였습니다.", "LGC:2002:spring:PLG" }, new[] { b.Label( "lblMsg" ), b.Label( "lblLectureId" ) } );
			Assert.Equal( "강의를 등록하지 못하였습니다.", b.Post( form.Concat( new[] { "btnRegister", "등록" } ).ToArray() ).Label( "lblMsg" ) );
			b.Post( "txtSearchCourseId", "LGC", "txtSearchCourseName", "", "txtSearchYear", "2002", "ddlSearchSemester", "spring", "btnSearch", "검색" );
			b.Get( b.Find( "href=\"(LectureManagementMain.aspx\\?lectureId=[^\"]*)\"" ) );
			Assert.Equal( "30", b.Value( "txtMaximum" ) );
			// Raising the maximum from 30 to 40 must show up in the stored lecture after the
			// modify post.
			form[13] = "40";
			Assert.Equal( "강의를 수정하였습니다.", b.Post( form.Concat( new[] { "btnModify", "수정" } ).ToArray() ).Label( "lblMsg" ) );
			Assert.Equal( 40, new LectureManagement().retrieve( "LGC:2002:spring:PLG" ).maximum );
			Assert.Equal( "강의를 삭제하였습니다.", b.Post( "btnRemove", "삭제" ).Label( "lblMsg" ) );
			Assert.Null( new LectureManagement().retrieve( "LGC:2002:spring:PLG" ) );
		}
	}
}
