/*
 * Data access for the enrollment table. Each method opens its own SqlConnection from the "UIS"
 * connection string, runs one parameterized statement, and closes the connection in a finally
 * block. The enrollment id is built as studentId:lectureId, so create and exist agree on the key
 * without any lookup. Writes insert enrollments with the placeholder grade 'N/A', update grades,
 * or delete rows. Reads join the enrollment table with lecture, course, student or professor
 * tables and return the first DataTable of the result. Transaction support is Supported, so calls
 * join a caller's COM+ transaction when one exists.
 */
using System;
using System.EnterpriseServices;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

namespace UIS.Registration
{
    [JustInTimeActivationAttribute(true)]
    [TransactionAttribute(TransactionOption.Supported)]
    public class LectureTakingInformation : ServicedComponent
    {
        /// <summary>
        /// Read once, when the type is initialized. A missing "UIS" entry makes the indexer return
        /// null, so the first use of the class fails.
        /// </summary>
        private static string connectionString = ConfigurationManager.ConnectionStrings["UIS"].ConnectionString;

        public LectureTakingInformation()
        {
        }
        private string getLectureTakingId(string studentId, String lectureId)
        {
            // For example, "S100" and "L7" give "S100:L7". A null part concatenates as empty, so a
            // null studentId gives ":L7".
            return studentId + ":" + lectureId;
        }
    
    
        [AutoCompleteAttribute()]
        public bool create(string studentId, String lectureId)
        {
            string lectureTakingId = getLectureTakingId(studentId, lectureId);
            string sql = 	"INSERT INTO LectureTakingInformationTable " +
                    	"(" +
                        	"lectureTakingIdColumn," + 
				"studentIdColumn," +
				"lectureIdColumn,"+
				"gradeColumn" +
				") " + 
				"VALUES (@lectureTakingId" +
					", @studentId" + 
					", @lectureId" +
					", " + "'N/A'" +
			") ";
                        
            SqlConnection cnn = new SqlConnection(connectionString);
            SqlCommand command= new SqlCommand(sql,cnn);
            command.Parameters.AddWithValue("@lectureTakingId", lectureTakingId);
            // Nulls become empty strings, which keeps the stored ids consistent with the key built
            // above, since that key also treats null as empty.
            command.Parameters.AddWithValue("@studentId", studentId ?? "");
            command.Parameters.AddWithValue("@lectureId", lectureId ?? "");
            cnn.Open();
            try
            {
                command.ExecuteNonQuery();
            }
            finally
            {
                cnn.Close();
            }
            
            // Returns true whenever the insert runs; database errors surface as exceptions from
            // ExecuteNonQuery.
            return true;
        }
        
        public DataTable findByStudent(string studentId, string year, string semester)
        {
	
            // Year and semester are matched with LIKE, so callers may pass % patterns; without
            // wildcards, LIKE behaves as equality. Enrollments whose lecture or course row is
            // missing drop out of the comma joins. The credit and grade columns feed
            // LectureTaking's totals and averages.
            string querySQL = 
                "SELECT " + 
  					    "CourseInformationTable.idColumn as courseIdColumn, " +
					"CourseInformationTable.nameColumn as courseNameColumn, " +

                        "CourseInformationTable.creditColumn, " +
                        "LectureTakingInformationTable.gradeColumn, " +
				"LectureTakingInformationTable.lectureTakingIdColumn " +
			"FROM " +
					"CourseInformationTable, "+
					"LectureTakingInformationTable, "+
					"LectureInformationTable "+
			"WHERE " +
					"( LectureTakingInformationTable.studentIdColumn = @studentId ) "+
					"AND ( LectureInformationTable.yearColumn LIKE @year ) "+
					"AND ( LectureInformationTable.semesterColumn LIKE @semester ) "+
					"AND ( LectureTakingInformationTable.lectureIdColumn = LectureInformationTable.lectureIdColumn) "+
					"AND ( LectureInformationTable.courseIdColumn = CourseInformationTable.idColumn) ";


   		  SqlConnection cnn = new SqlConnection(connectionString);
   		 DataSet ds = new DataSet();

		 SqlDataAdapter adapter=new SqlDataAdapter(querySQL, cnn); 
		 adapter.SelectCommand.Parameters.AddWithValue("@studentId", studentId ?? "");
		 adapter.SelectCommand.Parameters.AddWithValue("@year", year ?? "");
		 adapter.SelectCommand.Parameters.AddWithValue("@semester", semester ?? "");
		// The connection is opened explicitly so the finally block closes it even when Fill
		// throws.
		cnn.Open(); 
		try
		{
			adapter.Fill(ds, "tblLectureTakingInfo");
		}
		finally
		{
			cnn.Close();
		}

		 DataTable source = ds.Tables["tblLectureTakingInfo"];
		return source;
        }
        public bool exist(string studentId, String lectureId)
        {
            // Matching on the composed key finds only this exact student and lecture pair.
            string lectureTakingId = getLectureTakingId(studentId, lectureId);

           string querySQL = 
		"SELECT lectureTakingIdColumn " +
			"FROM LectureTakingInformationTable "+
			"WHERE LectureTakingInformationTable.lectureTakingIdColumn = @lectureTakingId"; 

   		  SqlConnection cnn = new SqlConnection(connectionString);
   		 DataSet ds = new DataSet();

		 SqlDataAdapter adapter=new SqlDataAdapter(querySQL, cnn); 
		 adapter.SelectCommand.Parameters.AddWithValue("@lectureTakingId", lectureTakingId);
		cnn.Open(); 
		try
		{
			adapter.Fill(ds, "tblLectureTakingInfo");
		}
		finally
		{
			cnn.Close();
		}

		 DataTable source = ds.Tables["tblLectureTakingInfo"];
                // Any returned row counts as registered.
                return (source.Rows.Count >0 ); 
        }
       

        public DataTable findByLecture(string lectureId)
        {
  
           // Every listed enrollment must have matching lecture, course and student rows;
           // enrollments without a student record are omitted. The result includes SSNColumn for
           // LectureTaking.searchStudentByLecture.
           string querySQL = 
"SELECT " +
  					"CourseInformationTable.creditColumn, "+
                   	"LectureTakingInformationTable.studentIdColumn as studentIdColumn, " +
				"StudentInformationTable.nameColumn as studentNameColumn, " +
				"StudentInformationTable.SSNColumn, " +
                       	"LectureTakingInformationTable.gradeColumn, " +
				"LectureTakingInformationTable.lectureTakingIdColumn " +
			"FROM " +
				"StudentInformationTable, " +
					"LectureTakingInformationTable, " +
					"LectureInformationTable, "+
					"CourseInformationTable "+
			"WHERE " +
					"( LectureTakingInformationTable.lectureIdColumn = @lectureId" + " ) "+
					"AND ( LectureTakingInformationTable.lectureIdColumn = LectureInformationTable.lectureIdColumn) "+
					"AND ( LectureInformationTable.courseIdColumn = CourseInformationTable.idColumn) " +
					"AND ( LectureTakingInformationTable.studentIdColumn = StudentInformationTable.idColumn) ";

   		  SqlConnection cnn = new SqlConnection(connectionString);
   		 DataSet ds = new DataSet();

		 SqlDataAdapter adapter=new SqlDataAdapter(querySQL, cnn); 
		 adapter.SelectCommand.Parameters.AddWithValue("@lectureId", lectureId ?? "");
		cnn.Open(); 
		try
		{
			adapter.Fill(ds, "tblLectureTakingInfo");
		}
		finally
		{
			cnn.Close();
		}

		 DataTable source = ds.Tables["tblLectureTakingInfo"];
            return source;
        }
        
        [AutoCompleteAttribute()]
        public bool updateGrade(string lectureTakingId, string newGrade)
        {
            string sql = 	"UPDATE LectureTakingInformationTable " + 
				"SET gradeColumn=@newGrade " +
				"WHERE lectureTakingIdColumn = @lectureTakingId"; 
  		  SqlConnection cnn = new SqlConnection(connectionString);
  		  SqlCommand command= new SqlCommand(sql,cnn);
            command.Parameters.AddWithValue("@newGrade", newGrade ?? "");
            command.Parameters.AddWithValue("@lectureTakingId", lectureTakingId ?? "");
            int count;
            cnn.Open();
            try
            {
                count = command.ExecuteNonQuery();
            }
            finally
            {
                cnn.Close();
            }
            // An unknown enrollment id changes no rows and returns false without throwing.
            return count > 0;

        }

        public string getLectureId(string lectureTakingId)
        {
           string querySQL = 
		"SELECT lectureIdColumn " +
			"FROM LectureTakingInformationTable "+
			"WHERE LectureTakingInformationTable.lectureTakingIdColumn = @lectureTakingId"; 

   		  SqlConnection cnn = new SqlConnection(connectionString);
   		 DataSet ds = new DataSet();

		 SqlDataAdapter adapter=new SqlDataAdapter(querySQL, cnn); 
		 adapter.SelectCommand.Parameters.AddWithValue("@lectureTakingId", lectureTakingId ?? "");
		cnn.Open(); 
		try
		{
			adapter.Fill(ds, "tblLectureTakingInfo");
		}
		finally
		{
			cnn.Close();
		}

   		 DataTable source = ds.Tables["tblLectureTakingInfo"];

	// Returns an empty string rather than null when the enrollment does not exist.
	if (source.Rows.Count==0)
		return "";

            DataRow row = source.Rows  [0]; 
            return row["lectureIdColumn"].ToString();
        }

       [AutoCompleteAttribute()]
        public bool delete(string lectureTakingId)
        {
  		  SqlConnection cnn = new SqlConnection(connectionString);
  		  string sql = 	"DELETE FROM LectureTakingInformationTable " + 
				"WHERE lectureTakingIdColumn = @lectureTakingId"; 
            int count;
            cnn.Open();
            try
            {
                SqlCommand command= new SqlCommand(sql,cnn);
                command.Parameters.AddWithValue("@lectureTakingId", lectureTakingId ?? "");
                count = command.ExecuteNonQuery();
            }
            finally
            {
                cnn.Close();
            }
            // False means no row had this id.
            return count > 0;
        }
        public DataTable findGradeByStudent(string studentId, string year, string semester)
        {



            // Unlike findByStudent, year and semester must match exactly here. The added professor
            // join also drops lectures that have no matching professor row.
            string querySQL = 
"SELECT " +
  					    "CourseInformationTable.idColumn as courseIdColumn, " +
					"CourseInformationTable.nameColumn as courseNameColumn, " +
                        "CourseInformationTable.creditColumn, " +
				"LectureTakingInformationTable.lectureIdColumn, " +
                        "LectureTakingInformationTable.gradeColumn, " +
                        "ProfessorInformationTable.nameColumn as professorNameColumn " +
			"FROM " +
					"CourseInformationTable, "+
					"LectureTakingInformationTable, "+
					"LectureInformationTable, "+
					"ProfessorInformationTable "+
			"WHERE " +
					"LectureTakingInformationTable.studentIdColumn = @studentId "+
                        "AND LectureInformationTable.yearColumn = @year " +
                        "AND LectureInformationTable.semesterColumn = @semester " +
					"AND LectureTakingInformationTable.lectureIdColumn = LectureInformationTable.lectureIdColumn "+
					"AND LectureInformationTable.courseIdColumn = CourseInformationTable.idColumn "+
					"AND LectureInformationTable.professorIdColumn = ProfessorInformationTable.idColumn";

   		  SqlConnection cnn = new SqlConnection(connectionString);
   		 DataSet ds = new DataSet();

		 SqlDataAdapter adapter=new SqlDataAdapter(querySQL, cnn); 
		 adapter.SelectCommand.Parameters.AddWithValue("@studentId", studentId ?? "");
		 adapter.SelectCommand.Parameters.AddWithValue("@year", year ?? "");
		 adapter.SelectCommand.Parameters.AddWithValue("@semester", semester ?? "");
		cnn.Open(); 
		try
		{
			adapter.Fill(ds, "tblGradeInfo");
		}
		finally
		{
			cnn.Close();
		}

		 DataTable source = ds.Tables["tblGradeInfo"];
		return source;
        }


    }

}
