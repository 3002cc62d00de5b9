/*
 * Exercises the business components directly, in the order the pages use them, against one fresh
 * database; parallelization is off for the assembly, so the tests run one at a time. MakeLecture
 * and MakeStudent create the professor, account, course, lecture and student rows that later steps
 * register against, and each test uses its own id prefix. The expectations pin down the id formats
 * (course:year:semester:professor for lectures, student:lecture for enrolments), which failures
 * return false and which throw, and how grades become credit-weighted averages.
 */
using System.Data;
using System.Data.SqlClient;
using UIS.Lesson;
using UIS.Registration;
using UIS.Staff;
using UIS.User;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace UIS.Tests
{
	// The components' jobs, called as the pages call them, against the SQL Server stand-in that
	// test.sh starts on a fresh database. Each test makes its own ids.
	public class ComponentTests
	{
		// A professor, a course and its 2002 spring lecture, all named from prefix; returns the lecture id.
		public static string MakeLecture( string prefix, int credit, int maximum ) {
			new ProfessorManagement().register( new ProfessorInfo( "P" + prefix, prefix + " 교수", prefix + "D", "700101-1234567" ) );
			new UserManagement().register( "P" + prefix, "pw" );
			new CourseManagement().register( new CourseInfo( prefix + "C", prefix + " 과목", credit, prefix + "D", "" ) );
			// Every lecture made here is for 2002 spring with minimum 0, so they share one term
			// and count together toward a student's credit limit. With prefix LM, the returned id
			// is "LMC:2002:spring:PLM".
			return new LectureManagement().register( new LectureInfo( prefix + "C", "P" + prefix, "2002", "spring", 0, maximum ) );
		}

		// A student (id starting with S) with the account password "pw".
		public static string MakeStudent( string id ) {
			new StudentManagement().register( new StudentInfo( id, id + " 학생", "D", "800101-1234567" ) );
			new UserManagement().register( id, "pw" );
			return id;
		}

		[Fact]
		public void ComponentsHoldNoDatabasePassword() {
			// Each assembly file is read as ISO-8859-1, one char per byte, and searched for "PWD="
			// in UTF-16LE, the form .NET stores string literals in. A connection-string password
			// literal in any of these types' assemblies therefore fails the test.
			foreach ( System.Type type in new[] { typeof( CourseInformation ), typeof( ProfessorInformation ), typeof( LectureTakingInformation ), typeof( UserInformation ) } )
				Assert.DoesNotContain( "P\0W\0D\0=", System.Text.Encoding.GetEncoding( 28591 ).GetString( System.IO.File.ReadAllBytes( type.Assembly.Location ) ) );
		}

		[Fact]
		public void UserAccountsRegisterVerifyAndChangePassword() {
			UserManagement um = new UserManagement();
			Assert.True( um.register( "SUA", "pw" ) );
			// Registering an existing id returns false rather than replacing the password.
			Assert.False( um.register( "SUA", "other" ) );
			Assert.True( um.verify( "SUA", "pw" ) );
			Assert.False( um.verify( "SUA", "bad" ) );
			Assert.False( um.verify( "SUNKNOWN", "pw" ) );
			Assert.True( um.modifyPassword( "SUA", "new" ) );
			Assert.True( um.verify( "SUA", "new" ) );
			Assert.False( um.modifyPassword( "SUNKNOWN", "new" ) );
			Assert.Equal( "Student", um.getUserType( "SUA" ) );
			// No test creates H0001 or G0001, so these accounts must come from the schema the
			// database starts with.
			Assert.Equal( "학사 담당자", um.getName( "H0001" ) );
			Assert.Equal( "수강 담당자", um.getName( "G0001" ) );
			Assert.Null( um.getUserType( "SUNKNOWN" ) );
			Assert.True( um.remove( "SUA" ) );
			Assert.False( um.verify( "SUA", "new" ) );
		}

		[Fact]
		public void ProfessorsRegisterSearchModifyAndRemove() {
			ProfessorManagement pm = new ProfessorManagement();
			Assert.True( pm.register( new ProfessorInfo( "PRA", "최교수", "물리", "700101-1111111" ) ) );
			// search returns a DataTable whose column names end in Column, and the second argument
			// here is only a fragment of the name.
			Assert.Equal( "최교수", pm.search( "PRA", "최" ).Rows[0]["nameColumn"] );
			Assert.True( pm.modify( new ProfessorInfo( "PRA", "최교수", "화학", "700101-1111111" ) ) );
			Assert.Equal( "화학", pm.retrieve( "PRA" ).dept );
			Assert.Equal( "PRA", pm.getProfessor( "화학" ).Rows[0]["professorIdColumn"] );
			Assert.Equal( "최교수", pm.getName( "PRA" ) );
			Assert.True( pm.remove( "PRA" ) );
			Assert.Null( pm.retrieve( "PRA" ) );
			Assert.False( pm.remove( "PRA" ) );
		}

		[Fact]
		public void DuplicateKeyReachesTheCallerAsSqlException() {
			ProfessorManagement pm = new ProfessorManagement();
			pm.register( new ProfessorInfo( "PDUP", "정교수", "수학", "" ) );
			// A duplicate professor surfaces as SqlException, unlike students and courses, whose
			// register returns false for a taken id; the SQL stub sends SQLite's constraint error
			// as number 2627.
			Assert.Throws<SqlException>( () => pm.register( new ProfessorInfo( "PDUP", "정교수", "수학", "" ) ) );
		}

		[Fact]
		public void StudentsRegisterOnceSearchModifyAndRemove() {
			StudentManagement sm = new StudentManagement();
			Assert.True( sm.register( new StudentInfo( "SSA", "한학생", "영문", "800101-2222222" ) ) );
			Assert.False( sm.register( new StudentInfo( "SSA", "다른학생", "영문", "" ) ) );
			Assert.Equal( "한학생", sm.search( "SSA", "" ).Rows[0]["nameColumn"] );
			Assert.True( sm.modify( new StudentInfo( "SSA", "한학생", "국문", "800101-2222222" ) ) );
			Assert.Equal( "국문", sm.retrieve( "SSA" ).dept );
			Assert.Equal( "한학생", sm.getName( "SSA" ) );
			Assert.True( sm.remove( "SSA" ) );
			Assert.Null( sm.retrieve( "SSA" ) );
		}

		[Fact]
		public void CoursesRegisterSearchModifyAndRemoveOnlyWithoutLectures() {
			CourseManagement cm = new CourseManagement();
			Assert.True( cm.register( new CourseInfo( "CMA", "운영체제", 3, "컴퓨터", "설명" ) ) );
			Assert.False( cm.register( new CourseInfo( "CMA", "운영체제", 3, "컴퓨터", "" ) ) );
			Assert.Equal( "운영체제", cm.search( "CMA", "운영" ).Rows[0]["courseNameColumn"] );
			Assert.True( cm.modify( new CourseInfo( "CMA", "운영체제", 2, "컴퓨터", "새 설명" ) ) );
			Assert.Equal( 2, cm.retrieve( "CMA" ).credit );
			new ProfessorManagement().register( new ProfessorInfo( "PCM", "윤교수", "컴퓨터", "" ) );
			string lectureId = new LectureManagement().register( new LectureInfo( "CMA", "PCM", "2002", "spring", 0, 10 ) );
			// The course cannot be removed while one of its lectures exists; removing that lecture
			// first lets the removal succeed.
			Assert.False( cm.remove( "CMA" ) );
			new LectureManagement().remove( lectureId );
			Assert.True( cm.remove( "CMA" ) );
			// For a missing course, retrieve returns a CourseInfo whose courseId is null rather
			// than null itself.
			Assert.Null( cm.retrieve( "CMA" ).courseId );
		}

		[Fact]
		public void CourseExistMatchesTheWholeId() {
			CourseManagement cm = new CourseManagement();
			cm.register( new CourseInfo( "CW101", "알고리즘", 3, "컴퓨터", "" ) );
			// CW1 is a prefix of CW101, so a prefix match would find CW1 already present; modify
			// must fail and register must succeed.
			Assert.False( cm.modify( new CourseInfo( "CW1", "없는 과목", 3, "컴퓨터", "" ) ) );
			Assert.True( cm.register( new CourseInfo( "CW1", "새 과목", 3, "컴퓨터", "" ) ) );
		}

		[Fact]
		public void CourseRemoveLooksOnlyAtItsOwnLectures() {
			MakeLecture( "CR10", 3, 10 );
			CourseManagement cm = new CourseManagement();
			cm.register( new CourseInfo( "CR1", "강의 없는 과목", 3, "컴퓨터", "" ) );
			// Course CR10C has a lecture and its id starts with CR1, so a prefix check on the
			// course id would block this removal.
			Assert.True( cm.remove( "CR1" ) );
		}

		[Fact]
		public void LecturesRegisterOnceSearchRetrieveModifyAndRemove() {
			string lectureId = MakeLecture( "LM", 3, 10 );
			LectureManagement lm = new LectureManagement();
			Assert.Equal( "LMC:2002:spring:PLM", lectureId );
			// Registering the same course, year, semester and professor again returns null instead
			// of an id.
			Assert.Null( lm.register( new LectureInfo( "LMC", "PLM", "2002", "spring", 0, 10 ) ) );
			Assert.Equal( "LM 교수", lm.searchByCourse( "LMC", "", "2002", "spring" ).Rows[0]["professorNameColumn"] );
			Assert.Equal( lectureId, lm.searchByProfessor( "PLM", "2002", "" ).Rows[0]["lectureIdColumn"] );
			LectureDetailedInfo detail = lm.retrieveDetailedInfo( lectureId );
			Assert.Equal( new object[] { "LM 과목", "LM 교수", 3, "LMD", 10 }, new object[] { detail.courseName, detail.professorName, detail.credit, detail.dept, detail.maximum } );
			LectureOfferingInfo offering = lm.retrieveOfferingInfo( lectureId );
			Assert.Equal( new object[] { "LMC", "LM 과목", 3, 0 }, new object[] { offering.courseId, offering.courseName, offering.credit, offering.studentNumber } );
			LectureInfo info = lm.retrieve( lectureId );
			info.maximum = 20;
			Assert.True( lm.modify( info ) );
			Assert.Equal( 20, lm.retrieve( lectureId ).maximum );
			new LectureTaking().register( MakeStudent( "SLM" ), lectureId );
			// info still carries the original lectureId, so modify finds the stored row by it and
			// renames the lecture, and the enrolment id follows: "SLM:" plus the new lecture id.
			info.professorId = "PLM2";
			Assert.True( lm.modify( info ) );
			Assert.Equal( "SLM:LMC:2002:spring:PLM2", new LectureTaking().searchStudentByLecture( "LMC:2002:spring:PLM2" ).Rows[0]["lectureTakingIdColumn"] );
			// With the old id free again, registering the original combination succeeds and
			// returns the original id.
			Assert.Equal( lectureId, lm.register( new LectureInfo( "LMC", "PLM", "2002", "spring", 0, 10 ) ) );
			info.lectureId = "LMC:2002:spring:PLM2";
			info.professorId = "PLM";
			// Renaming PLM2 back to PLM collides with the lecture just registered, so modify
			// returns false.
			Assert.False( lm.modify( info ) );
			Assert.True( lm.remove( lectureId ) );
			Assert.Null( lm.retrieve( lectureId ) );
		}

		[Fact]
		public void LectureTakingRefusesFullRepeatedAndPastEighteenCredits() {
			string full = MakeLecture( "LTF", 3, 1 );
			LectureTaking lt = new LectureTaking();
			Assert.True( lt.register( MakeStudent( "SLT1" ), full ) );
			// A repeat by the same student is refused; with maximum 1, SLT1 holds the only seat,
			// so SLT2's request fails as full.
			Assert.False( lt.register( "SLT1", full ) );
			Assert.False( lt.register( MakeStudent( "SLT2" ), full ) );
			Assert.True( lt.register( "SLT2", MakeLecture( "LTA", 9, 10 ) ) );
			Assert.True( lt.register( "SLT2", MakeLecture( "LTB", 9, 10 ) ) );
			// Two 9-credit lectures make 18 credits in 2002 spring, and a 1-credit lecture would
			// make 19, so it is refused; the 2003 fall lecture counts toward another term and is
			// accepted.
			Assert.False( lt.register( "SLT2", MakeLecture( "LTC", 1, 10 ) ) );
			Assert.True( lt.register( "SLT2", new LectureManagement().register( new LectureInfo( "LTCC", "PLTC", "2003", "fall", 0, 10 ) ) ) );
		}

		[Fact]
		public void LectureNotesStudentListAndRemoveFreeTheSeat() {
			string lectureId = MakeLecture( "LN", 3, 1 );
			LectureTaking lt = new LectureTaking();
			MakeStudent( "SLN2" );
			// The note reads "신청 가능" while a seat is open, "이미 신청" for a student already enrolled,
			// and "수강 정원 도달" once the maximum of 1 is reached.
			Assert.Equal( "신청 가능", lt.searchRegisterableLecture( "SLN2", "LNC", "", "2002", "spring" ).Rows[0]["noteColumn"] );
			lt.register( MakeStudent( "SLN1" ), lectureId );
			Assert.Equal( "이미 신청", lt.searchRegisterableLecture( "SLN1", "LNC", "", "2002", "spring" ).Rows[0]["noteColumn"] );
			Assert.Equal( "수강 정원 도달", lt.searchRegisterableLecture( "SLN2", "LNC", "", "2002", "spring" ).Rows[0]["noteColumn"] );
			DataRow row = lt.searchStudentByLecture( lectureId ).Rows[0];
			// seqNumber comes back as the string "1", and an ungraded enrolment shows "N/A" as its
			// grade.
			Assert.Equal( new object[] { "1", "SLN1", "SLN1 학생", "N/A" }, new object[] { row["seqNumber"], row["studentIdColumn"], row["studentNameColumn"], row["gradeColumn"] } );
			Assert.True( lt.remove( (string)row["lectureTakingIdColumn"] ) );
			// Removing the enrolment lowers studentNumber back to 0, which frees the seat for
			// SLN2.
			Assert.Equal( 0, new LectureManagement().retrieve( lectureId ).studentNumber );
			Assert.True( lt.register( "SLN2", lectureId ) );
		}

		[Fact]
		public void GradesReachReportCardCreditsAndAverages() {
			string three = MakeLecture( "GA", 3, 10 );
			string one = MakeLecture( "GB", 1, 10 );
			LectureTaking lt = new LectureTaking();
			lt.register( MakeStudent( "SGA" ), three );
			lt.register( "SGA", one );
			lt.register( MakeStudent( "SGB" ), three );
			lt.register( "SGB", one );
			Assert.True( new GradeSubmission().register( new GradeSubmissionInfo[] {
				new GradeSubmissionInfo( "SGA:" + three, "A" ), new GradeSubmissionInfo( "SGA:" + one, "C" ), new GradeSubmissionInfo( "SGB:" + three, "B+" ), new GradeSubmissionInfo( "SGB:" + one, "" ) } ) );
			DataTable report = new ReportCardRetrieval().searchGrade( "SGA", "2002", "spring" );
			Assert.Equal( 2, report.Rows.Count );
			Assert.Equal( "A", report.Select( "courseIdColumn = 'GAC'" )[0]["gradeColumn"] );
			Assert.Equal( 2, lt.searchLectureByStudent( "SGA", "2002", "spring" ).Rows.Count );
			Assert.Equal( 4, lt.getTotalCreditForStudent( "SGA", "2002", "spring" ) );
			// Averages are weighted by credit with A=4 and C=2: (4×3 + 2×1) / 4 = 3.5. The lecture
			// average for three is (4 + 3) / 2 = 3.5, so B+ scores 3, and SGB gets (3×3 + 0×1) / 4
			// = 2.25.
			Assert.Equal( 3.5f, lt.getAverageGradeForStudent( "SGA", "2002", "spring" ) );
			Assert.Equal( 3.5f, lt.getAverageGradeForLecture( three ) );
			Assert.Equal( 4, new StudentManagement().getTotalCredit( "SGA" ) );
			// StudentManagement's totals cover all terms, but SGA has only this term, so they
			// equal the 4 credits and 3.5 average above.
			Assert.Equal( 3.5f, new StudentManagement().getAverageGrade( "SGA" ) );
			// A blank grade scores 0, as any grade other than A to D does.
			Assert.Equal( new[] { 2.25f, 1f, 2.25f }, new[] { lt.getAverageGradeForStudent( "SGB", "2002", "spring" ), lt.getAverageGradeForLecture( one ), new StudentManagement().getAverageGrade( "SGB" ) } );
		}
	}
}
