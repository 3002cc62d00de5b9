/*
 * Keeps lecture offerings in LectureInformationTable, keyed by a string built from course, year,
 * semester and professor, and answers credit and enrollment questions by joining with the course,
 * professor and registration tables. Every query and command opens its own connection, runs once
 * and closes in a finally block, with null string arguments sent as "". The derived key ties the
 * methods together: create and update compute it with getLectureId, exist looks it up through
 * retrieve, and update carries a key change over to the LectureTakingInformationTable rows. The
 * enrollment count starts at 0 on insert and moves by reading it and writing back a whole new
 * value.
 */
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.EnterpriseServices;

namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for LectureInformation.
	/// </summary>
	[Transaction(TransactionOption.Supported) , 
	JustInTimeActivation]
	public class LectureInformation : ServicedComponent
	{
		/// <summary>
		/// Read once when the type initializes; every method in this class reuses the same string.
		/// </summary>
		private static string connectionString = ConfigurationManager.ConnectionStrings[ "UIS" ].ConnectionString;

		public LectureInformation() {}

		/// <summary>
		/// The lecture key is courseId:year:semester:professorId. For example, "CS101", "2004",
		/// "1", "P7" gives "CS101:2004:1:P7". Changing the order or separator orphans existing
		/// rows.
		/// </summary>
		public string getLectureId( LectureInfo info ) {
			// A null part concatenates as "", so a null year gives "CS101::1:P7"; the result is
			// never null.
			return info.courseId + ":" + info.year + ":" + info.semester + ":" + info.professorId;
		}

		/// <summary>
		/// Two offerings with the same course, year, semester and professor count as duplicates,
		/// because their keys collide.
		/// </summary>
		public bool exist( LectureInfo info ) {
			// Only the four key fields matter here; minimum, maximum and lectureId on info are
			// ignored.
			string lectureId = getLectureId( info );
			LectureInfo inf = this.retrieve( lectureId );
			return ( inf != null );
		}

		[AutoComplete]
		public string create( LectureInfo info ) {
			string lectureId = getLectureId( info );

			// studentNumberColumn is written as the literal 0, so any studentNumber on info is
			// ignored and every new offering starts empty.
			string sql = "INSERT INTO LectureInformationTable (lectureIdColumn, courseIdColumn, yearColumn, semesterColumn, minimumColumn, maximumColumn, studentNumberColumn, professorIdColumn) " +
						 "VALUES (@lectureId, @courseId, @year, @semester, @minimum, @maximum, 0, @professorId)";
			SqlConnection conn =
				new SqlConnection(connectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);
			// No null guard is needed, since getLectureId always returns a string.
			cmd.Parameters.AddWithValue( "@lectureId", lectureId );
			cmd.Parameters.AddWithValue( "@courseId", info.courseId ?? "" );
			cmd.Parameters.AddWithValue( "@year", info.year ?? "" );
			cmd.Parameters.AddWithValue( "@semester", info.semester ?? "" );
			cmd.Parameters.AddWithValue( "@minimum", info.minimum );
			cmd.Parameters.AddWithValue( "@maximum", info.maximum );
			cmd.Parameters.AddWithValue( "@professorId", info.professorId ?? "" );
			conn.Open();
			try {
				// Insert the row
				cmd.ExecuteNonQuery();
			} finally {
				conn.Close();
			}
			// The computed key is the caller's handle for later retrieve, update and delete calls.
			return lectureId;
		}

		[AutoComplete]
		public bool delete( string lectureId ) {
			// The full key must match exactly; registration rows that refer to it are not touched
			// by this statement.
			string sql = "DELETE FROM LectureInformationTable WHERE lectureIdColumn = @lectureId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);
			cmd.Parameters.AddWithValue( "@lectureId", lectureId ?? "" );
			int result;
			conn.Open();
			try {
				result = cmd.ExecuteNonQuery();
			} finally {
				conn.Close();
			}
			// True when at least one row was deleted; an unknown key gives false.
			return ( result > 0 );
		}

		/// <summary>
		/// Only the key fields, the capacity limits, year and semester change; studentNumberColumn
		/// keeps its value across the update.
		/// </summary>
		[AutoComplete]
		public bool update( LectureInfo info ) {
			// The key follows the new fields, and the lecture's registrations follow the key.
			string sql = "UPDATE LectureInformationTable SET " + "lectureIdColumn=@newLectureId, courseIdColumn=@courseId, professorIdColumn=@professorId, " + "yearColumn=@year, semesterColumn=@semester, maximumColumn=@maximum, minimumColumn=@minimum" + " WHERE lectureIdColumn = @lectureId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);
			cmd.Parameters.AddWithValue( "@courseId", info.courseId ?? "" );
			cmd.Parameters.AddWithValue( "@professorId", info.professorId ?? "" );
			cmd.Parameters.AddWithValue( "@year", info.year ?? "" );
			cmd.Parameters.AddWithValue( "@semester", info.semester ?? "" );
			cmd.Parameters.AddWithValue( "@maximum", info.maximum );
			cmd.Parameters.AddWithValue( "@minimum", info.minimum );
			// info.lectureId must still hold the current key, while the new key is rebuilt from
			// the changed fields: changing semester 1 to 2 on "CS101:2004:1:P7" moves the row to
			// "CS101:2004:2:P7".
			cmd.Parameters.AddWithValue( "@lectureId", info.lectureId ?? "" );
			cmd.Parameters.AddWithValue( "@newLectureId", getLectureId( info ) );
			conn.Open();
			try {
				cmd.ExecuteNonQuery();
				// The same command and parameters are reused, so @lectureId still names the old
				// key. Each registration gets its id rebuilt as studentId:newKey, e.g.
				// "S1:CS101:2004:2:P7", on the same open connection right after the lecture row
				// changes.
				cmd.CommandText = "UPDATE LectureTakingInformationTable SET lectureIdColumn=@newLectureId, lectureTakingIdColumn=studentIdColumn + ':' + @newLectureId WHERE lectureIdColumn = @lectureId";
				cmd.ExecuteNonQuery();
			} finally {
				conn.Close();
			}
			return true;
		}

		/// <summary>
		/// Inner joins with the professor table, so a lecture whose professorId has no professor
		/// row is left out. Every filter is a substring LIKE, and empty strings match everything.
		/// </summary>
		public DataTable findByCourse( string courseId, string courseName, string year, string semester ) {
			// The three tables are joined in the WHERE clause, and the aliases give the returned
			// table courseIdColumn, courseNameColumn, deptColumn, professorIdColumn,
			// professorNameColumn and lectureIdColumn, which callers read by name. A row whose
			// filtered column is NULL is left out even for an empty filter, because NULL never
			// satisfies LIKE.
			string sql = "SELECT CourseInformationTable.idColumn as courseIdColumn, CourseInformationTable.nameColumn as courseNameColumn, CourseInformationTable.deptColumn as deptColumn, creditColumn, ProfessorInformationTable.idColumn as professorIdColumn, ProfessorInformationTable.nameColumn as professorNameColumn, LectureInformationTable.lectureIdColumn as lectureIdColumn, yearColumn, semesterColumn, minimumColumn, maximumColumn, studentNumberColumn FROM CourseInformationTable, LectureInformationTable, ProfessorInformationTable WHERE ( CourseInformationTable.idColumn LIKE '%' + @courseId + '%' ) AND ( CourseInformationTable.nameColumn LIKE '%' + @courseName + '%' ) AND ( LectureInformationTable.yearColumn LIKE '%' + @year + '%' ) AND ( LectureInformationTable.semesterColumn LIKE '%' + @semester + '%' ) AND ( CourseInformationTable.idColumn = LectureInformationTable.courseIdColumn ) AND ( LectureInformationTable.professorIdColumn = ProfessorInformationTable.idColumn )";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			da.SelectCommand.Parameters.AddWithValue( "@courseId", courseId ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@courseName", courseName ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@year", year ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@semester", semester ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblLectureInfo");
			} finally {
				conn.Close();
			}

			// The table is named tblLectureInfo and has zero rows, not null, when nothing matches.
			DataTable tbl = ds.Tables[ "tblLectureInfo" ];
			return tbl;
		}

		/// <summary>
		/// The professor table is joined only to drop lectures whose professor has no row; none of
		/// its columns is returned, and the result table is named tblLectureOfferingInfo.
		/// </summary>
		public DataTable findByProfessor( string professorId, string year, string semester ) {
			// No course-name filter. professorId is also matched as a substring.
			string sql = "SELECT CourseInformationTable.idColumn as courseIdColumn, CourseInformationTable.nameColumn as courseNameColumn, creditColumn, LectureInformationTable.lectureIdColumn as lectureIdColumn, studentNumberColumn, LectureInformationTable.professorIdColumn, yearColumn, semesterColumn FROM CourseInformationTable, LectureInformationTable, ProfessorInformationTable WHERE ( LectureInformationTable.professorIdColumn LIKE '%' + @professorId + '%' ) AND ( LectureInformationTable.yearColumn LIKE '%' + @year + '%' ) AND ( LectureInformationTable.semesterColumn LIKE '%' + @semester + '%' ) AND ( CourseInformationTable.idColumn = LectureInformationTable.courseIdColumn ) AND ( LectureInformationTable.professorIdColumn = ProfessorInformationTable.idColumn )";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			// A partial id such as "P" matches every professor id that contains it.
			da.SelectCommand.Parameters.AddWithValue( "@professorId", professorId ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@year", year ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@semester", semester ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblLectureOfferingInfo");
			} finally {
				conn.Close();
			}

			DataTable tbl = ds.Tables[ "tblLectureOfferingInfo" ];
			return tbl;
		}

		[AutoComplete]
		public bool updateStudentNumber( string lectureId, int studentNumber ) {
			// Writes an absolute count, so callers must compute the new value first; an unknown
			// key changes no row.
			string sql = "UPDATE LectureInformationTable SET " + "studentNumberColumn=@studentNumber WHERE lectureIdColumn = @lectureId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);
			cmd.Parameters.AddWithValue( "@studentNumber", studentNumber );
			cmd.Parameters.AddWithValue( "@lectureId", lectureId ?? "" );
			conn.Open();
			try {
				cmd.ExecuteNonQuery();
			} finally {
				conn.Close();
			}
			return true;
		}

		[AutoComplete]
		public bool incrementStudentNumber( string lectureId ) {
			// The read and the write are two statements on two connections; a count of 4 is
			// written back as 5. An unknown lecture reads as 0, and the write of 1 matches no row.
			int sn = this.getStudentNumber( lectureId ) + 1;
			return this.updateStudentNumber( lectureId, sn );
		}

		[AutoComplete]
		public bool decrementStudentNumber( string lectureId ) {
			// No lower bound is applied here, so an offering at 0 is written back as -1.
			int sn = this.getStudentNumber( lectureId ) - 1;
			return this.updateStudentNumber( lectureId, sn );
		}

		/// <summary>
		/// Returns 0 both for an unknown lecture and for an empty offering.
		/// </summary>
		public int getStudentNumber( string lectureId ) {
			// The count goes through its string form, so a NULL value makes int.Parse throw a
			// FormatException.
			string sql = "SELECT studentNumberColumn FROM LectureInformationTable WHERE LectureInformationTable.lectureIdColumn = @lectureId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			da.SelectCommand.Parameters.AddWithValue( "@lectureId", lectureId ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblLectureInfo");
			} finally {
				conn.Close();
			}

			DataTable tbl = ds.Tables[ "tblLectureInfo" ];
			if ( tbl.Rows.Count == 0 )
				return 0;
			DataRow row = tbl.Rows[ 0 ];
			return int.Parse( row[ "studentNumberColumn" ].ToString() );
		}

		/// <summary>
		/// An unknown lecture gives 0, which callers cannot tell apart from a real cap of 0.
		/// </summary>
		public int getMaximum( string lectureId ) {
			// Works like getStudentNumber but reads maximumColumn instead.
			string sql = "SELECT maximumColumn FROM LectureInformationTable WHERE LectureInformationTable.lectureIdColumn = @lectureId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			da.SelectCommand.Parameters.AddWithValue( "@lectureId", lectureId ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblLectureInfo");
			} finally {
				conn.Close();
			}

			DataTable tbl = ds.Tables[ "tblLectureInfo" ];
			if ( tbl.Rows.Count == 0 )
				return 0;
			DataRow row = tbl.Rows[ 0 ];
			return int.Parse( row[ "maximumColumn" ].ToString() );
		}

		/// <summary>
		/// Unlike CourseInformation.retrieve, this returns null when nothing matches; exist relies
		/// on that.
		/// </summary>
		public LectureInfo retrieve( string lectureId ) {
			LectureInfo info = new LectureInfo();
			// lectureIdColumn is not selected; the returned lectureId is the argument as passed.
			string sql = "SELECT courseIdColumn, professorIdColumn, yearColumn, semesterColumn, minimumColumn, maximumColumn, studentNumberColumn FROM LectureInformationTable WHERE LectureInformationTable.lectureIdColumn = @lectureId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			da.SelectCommand.Parameters.AddWithValue( "@lectureId", lectureId ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblLectureInfo");
			} finally {
				conn.Close();
			}


			DataTable tbl = ds.Tables[ "tblLectureInfo" ];
			if ( tbl.Rows.Count == 0 )
				return null;
						
			DataRow row = tbl.Rows[ 0 ];
			info.lectureId = lectureId;
			info.courseId = row[ "courseIdColumn" ].ToString();
			info.professorId = row[ "professorIdColumn" ].ToString();
			// The three counters are parsed from their string forms, so a NULL in any of them
			// throws instead of returning.
			info.minimum = int.Parse( row[ "minimumColumn" ].ToString() );
			info.maximum = int.Parse( row[ "maximumColumn" ].ToString() );
			info.studentNumber = int.Parse( row[ "studentNumberColumn" ].ToString() );
			info.year = row[ "yearColumn" ].ToString();
			info.semester = row[ "semesterColumn" ].ToString();

			return info;
		}

		// 특정년도, 특정 학기에 주어진 학생이 등록한 학점 수 계산
		public int getTotalCredit( string studentId, string year, string semester ) {
			// Year and semester are passed to LIKE without wildcards, so they act as exact matches
			// unless the caller supplies % or _. Each enrolled row adds its course credit, e.g. 3
			// + 3 + 2 = 8, and no rows gives 0.
			string sql = "SELECT CourseInformationTable.creditColumn FROM CourseInformationTable, LectureTakingInformationTable, LectureInformationTable WHERE ( LectureTakingInformationTable.studentIdColumn = @studentId ) AND ( LectureInformationTable.yearColumn LIKE @year ) AND ( LectureInformationTable.semesterColumn LIKE @semester ) AND ( LectureTakingInformationTable.lectureIdColumn = LectureInformationTable.lectureIdColumn) AND ( LectureInformationTable.courseIdColumn = CourseInformationTable.idColumn) ";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			// A null studentId is sent as "", which matches only registrations stored with an
			// empty student id.
			da.SelectCommand.Parameters.AddWithValue( "@studentId", studentId ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@year", year ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@semester", semester ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblLectureInfo");
			} finally {
				conn.Close();
			}

			DataTable tbl = ds.Tables[ "tblLectureInfo" ];
			int total = 0;
			foreach ( DataRow row in tbl.Rows ) {
				// Each row is one registration joined to its course, so the same course taken in
				// two lectures of that term adds its credit twice.
				int credit = int.Parse( row[ "creditColumn" ].ToString() );
				total += credit;
			}
			return total;
		}

		/// <summary>
		/// Joins the lecture to its course through courseIdColumn and reads the credit from the
		/// first row.
		/// </summary>
		public int getCredit( string lectureId ) {
			// Returns 0 when the lecture or its course is missing.
			string sql = "SELECT CourseInformationTable.creditColumn FROM CourseInformationTable, LectureInformationTable WHERE ( LectureInformationTable.lectureIdColumn = @lectureId ) AND ( LectureInformationTable.courseIdColumn = CourseInformationTable.idColumn) ";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			da.SelectCommand.Parameters.AddWithValue( "@lectureId", lectureId ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblLectureInfo");
			} finally {
				conn.Close();
			}

			DataTable tbl = ds.Tables[ "tblLectureInfo" ];
			if ( tbl.Rows.Count == 0 )
				return 0;
			DataRow row = tbl.Rows[ 0 ];
			// A NULL credit makes int.Parse throw here, as it does for the other counters.
			return int.Parse( row[ "creditColumn" ].ToString() );
		}
	}
}
