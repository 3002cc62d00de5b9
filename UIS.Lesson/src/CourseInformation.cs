/*
 * Stores, edits, searches and deletes course rows in CourseInformationTable with parameterized SQL
 * over the "UIS" connection string. Each method opens its own connection, runs one statement or
 * adapter fill, and closes the connection in a finally block, so a failing statement still
 * releases the connection while the exception reaches the caller. The class joins a caller's COM+
 * transaction when there is one, and the AutoComplete methods vote to commit on a normal return
 * and to abort on an exception. Null string arguments and fields are sent as "", never as SQL
 * NULL.
 */
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.EnterpriseServices;

namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for CourseInformation.
	/// </summary>

	[Transaction(TransactionOption.Supported), 
	JustInTimeActivation]
	public class CourseInformation : ServicedComponent
	{
		/// <summary>
		/// Read once when the type initializes; a missing "UIS" entry makes the indexer return
		/// null, so the type fails to initialize rather than any single method failing.
		/// </summary>
		private static string connectionString = ConfigurationManager.ConnectionStrings[ "UIS" ].ConnectionString;

		public CourseInformation() {}

		/// <summary>
		/// Returns true whenever the insert does not throw; a constraint or connection error
		/// arrives as a SqlException, not as false.
		/// </summary>
		[AutoComplete]
		public bool create( CourseInfo info ) {
			string sql = "INSERT INTO CourseInformationTable (idColumn, nameColumn, creditColumn, deptColumn, descColumn) " +
						 "VALUES (@courseId, @courseName, @credit, @dept, @desc)";
			SqlConnection conn =
				new SqlConnection(connectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);
			// A CourseInfo with only courseId set is stored with "" for name, dept and desc and
			// with its credit as given.
			cmd.Parameters.AddWithValue( "@courseId", info.courseId ?? "" );
			cmd.Parameters.AddWithValue( "@courseName", info.courseName ?? "" );
			cmd.Parameters.AddWithValue( "@credit", info.credit );
			cmd.Parameters.AddWithValue( "@dept", info.dept ?? "" );
			cmd.Parameters.AddWithValue( "@desc", info.desc ?? "" );
			conn.Open();
			try {
				// Insert the row
				cmd.ExecuteNonQuery();
			} finally {
				conn.Close();
			}
			return true;
		}

		[AutoComplete]
		public bool update( CourseInfo info ) {
			// idColumn is only the match key, so this method cannot change a course's id.
			string sql = "UPDATE CourseInformationTable SET nameColumn=@courseName, creditColumn=@credit"
						+ ", deptColumn=@dept, descColumn=@desc WHERE idColumn = @courseId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);
			cmd.Parameters.AddWithValue( "@courseName", info.courseName ?? "" );
			cmd.Parameters.AddWithValue( "@credit", info.credit );
			cmd.Parameters.AddWithValue( "@dept", info.dept ?? "" );
			cmd.Parameters.AddWithValue( "@desc", info.desc ?? "" );
			cmd.Parameters.AddWithValue( "@courseId", info.courseId ?? "" );
			conn.Open();
			try {
				cmd.ExecuteNonQuery();
			} finally {
				conn.Close();
			}
			return true;
		}

		/// <summary>
		/// Both arguments are substring matches, so an empty or null argument matches every row.
		/// Passing "" for both returns the whole table.
		/// </summary>
		public DataTable find( string courseId, string courseName ) {
			string sql = "SELECT idColumn as courseIdColumn, nameColumn as courseNameColumn, creditColumn, deptColumn, descColumn FROM CourseInformationTable WHERE ( idColumn LIKE '%' + @courseId + '%' ) AND ( nameColumn LIKE '%' + @courseName + '%' )";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			// The argument becomes part of a LIKE pattern, so % and _ inside it act as wildcards:
			// "C_1" matches "CS101".
			da.SelectCommand.Parameters.AddWithValue( "@courseId", courseId ?? "" );
			da.SelectCommand.Parameters.AddWithValue( "@courseName", courseName ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblCourseInfo");
			} finally {
				conn.Close();
			}

			// Fill creates the table even when no row matches, so an empty search yields zero
			// rows, not null.
			DataTable tbl = ds.Tables[ "tblCourseInfo" ];
			return tbl;
		}

		[AutoComplete]
		public bool delete( string courseId ) {
			string sql = "DELETE FROM CourseInformationTable WHERE idColumn = @courseId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);
			cmd.Parameters.AddWithValue( "@courseId", courseId ?? "" );
			int result;
			conn.Open();
			try {
				result = cmd.ExecuteNonQuery();
			} finally {
				conn.Close();
			}
			// True when one or more rows were deleted; an unknown id gives false.
			return ( result > 0 );
		}

		/// <summary>
		/// On no match this returns a CourseInfo with null strings and credit 0, never null, so
		/// callers cannot tell a missing course by a null check.
		/// </summary>
		public CourseInfo retrieve( string courseId ) {
			CourseInfo info = new CourseInfo();
			// The id must match exactly; if several rows share the id, only the first filled row
			// is read.
			string sql = "SELECT idColumn as courseIdColumn, nameColumn as courseNameColumn, creditColumn, deptColumn, descColumn FROM CourseInformationTable WHERE IdColumn = @courseId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			da.SelectCommand.Parameters.AddWithValue( "@courseId", courseId ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblCourseInfo");
			} finally {
				conn.Close();
			}

			DataTable tbl = ds.Tables[ "tblCourseInfo" ];
			if ( tbl.Rows.Count == 0 )
				return info;
			DataRow row = tbl.Rows[ 0 ];
			// DBNull.ToString() is "", so a NULL name, dept or desc comes back as "" rather than
			// null.
			info.courseId = row[ "courseIdColumn" ].ToString();
			info.courseName = row[ "courseNameColumn" ].ToString();
			// The value goes through its string form, so a NULL credit yields "" and int.Parse
			// throws.
			info.credit = int.Parse( row[ "creditColumn" ].ToString() );
			info.dept = row[ "deptColumn" ].ToString();
			info.desc = row[ "descColumn" ].ToString();
			return info;
		}


		/// <summary>
		/// Returns "" when the id is unknown.
		/// </summary>
		private string getName( string courseId ) {
			string sql = "SELECT nameColumn FROM CourseInformationTable WHERE IdColumn = @courseId";
			SqlConnection conn =
				new SqlConnection(connectionString);
			DataSet ds = new DataSet();
			SqlDataAdapter da = new SqlDataAdapter( sql, conn );
			da.SelectCommand.Parameters.AddWithValue( "@courseId", courseId ?? "" );
			
			// Fill in the table
			conn.Open();
			try {
				da.Fill(ds, "tblCourseInfo");
			} finally {
				conn.Close();
			}

			DataTable tbl = ds.Tables[ "tblCourseInfo" ];
			if ( tbl.Rows.Count == 0 )
				return "";
			DataRow row = tbl.Rows[ 0 ];
			string result = row[ "nameColumn" ].ToString();
			return result;
		}
	}
}
