/*
 * Keeps student records in StudentInformationTable and derives credit totals and grade averages
 * from the lectures a student has taken. StudentInformation runs one parameterized statement per
 * method on a fresh connection closed in a finally block, mapping rows to StudentInfo or returning
 * DataTables; getTotalCredit and getAverageGrade both rebuild their figures from getAllCreditGrade
 * on every call. StudentManagement wraps it under a Required COM+ transaction, creating a new
 * StudentInformation for each call so the inner work joins that transaction. register is the only
 * caller of exist, so its duplicate check and the insert run in one transaction.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.EnterpriseServices;

namespace UIS.Staff
{
    /// <summary>
    /// Same shape as ProfessorInfo; fields left null by the parameterless constructor are written
    /// as empty strings.
    /// </summary>
    public class StudentInfo
    {
        public string id;
        public string name;
        public string dept;
        public string SSN;
        public StudentInfo(string _id, string _name, string _dept, string _SSN)
        {
            id = _id;
            name = _name;
            dept = _dept;
            SSN = _SSN;
        }
        public StudentInfo() { }
    }
    //*******************StudentInformation*******************
    [JustInTimeActivation(true)]
    [Transaction(TransactionOption.Supported)]
    public class StudentInformation : ServicedComponent 
    {
        /// <summary>
        /// Read once at type initialization from the UIS connection string entry and shared by
        /// every instance.
        /// </summary>
        private static string connectionString = ConfigurationManager.ConnectionStrings["UIS"].ConnectionString;

        public StudentInformation() { }
        /// <summary>
        /// Both patterns must match: a null or empty studentId or name becomes '%' and accepts any
        /// non-NULL value, so find(null, null) lists every student whose id and name are not NULL,
        /// and name "an" keeps only names containing "an".
        /// </summary>
        public DataTable find(string studentId, string name)
        {
            string dml = "SELECT idColumn, nameColumn, deptColumn, SSNColumn FROM StudentInformationTable WHERE idColumn LIKE '%' + @studentId + '%' AND nameColumn LIKE '%' + @name + '%' ";
            SqlConnection sqlConnection = new SqlConnection(connectionString);
            DataSet dataSet = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@studentId", studentId ?? "");
            dataAdapter.SelectCommand.Parameters.AddWithValue("@name", name ?? "");
            sqlConnection.Open();
            try
            {
                dataAdapter.Fill(dataSet, "tblStudentInfo");
            }
            finally
            {
                sqlConnection.Close();
            }
            DataTable dataTable = dataSet.Tables["tblStudentInfo"];
            return dataTable;
        }

        /// <summary>
        /// Exact id lookup that maps only the first row; null when nothing matches, and NULL
        /// columns arrive as empty strings.
        /// </summary>
        public StudentInfo retrieve(string studentId)
        {
            string dml = "SELECT idColumn, nameColumn, deptColumn, SSNColumn FROM StudentInformationTable WHERE idColumn = @studentId";
            SqlConnection sqlConnection = new SqlConnection(connectionString);
            DataSet dataSet = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@studentId", studentId ?? "");
            sqlConnection.Open();
            try
            {
                dataAdapter.Fill(dataSet, "tblStudentInfo");
            }
            finally
            {
                sqlConnection.Close();
            }
            DataTable dataTable = dataSet.Tables["tblStudentInfo"];
            if (dataTable.Rows.Count == 0) return null;
            DataRow dataRow = dataTable.Rows[0];

            StudentInfo info = new StudentInfo();
            info.id = dataRow["idColumn"].ToString();
            info.name = dataRow["nameColumn"].ToString();
            info.dept = dataRow["deptColumn"].ToString();
            info.SSN = dataRow["SSNColumn"].ToString();

            return info;
        }

        /// <summary>
        /// Links each lecture the student took to its lecture row and that lecture's course, giving
        /// one credit and grade pair per taken lecture; a taking without a matching lecture or
        /// course drops out, and a student with no lectures gets an empty table rather than null.
        /// </summary>
        public DataTable getAllCreditGrade(string studentId)
        {
			string dml = "SELECT CourseInformationTable.creditColumn, LectureTakingInformationTable.gradeColumn FROM CourseInformationTable, LectureInformationTable, LectureTakingInformationTable " + 
				"WHERE LectureTakingInformationTable.studentIdColumn = @studentId " + 
				"AND CourseInformationTable.idColumn = LectureInformationTable.courseIdColumn " + 
				"AND LectureTakingInformationTable.lectureIdColumn = LectureInformationTable.lectureIdColumn";
            SqlConnection sqlConnection = new SqlConnection(connectionString);
            DataSet dataSet = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@studentId", studentId ?? "");
            sqlConnection.Open();
            try
            {
                dataAdapter.Fill(dataSet, "tblGrade");
            }
            finally
            {
                sqlConnection.Close();
            }
            DataTable dataTable = dataSet.Tables["tblGrade"];
            return dataTable;            
        }

        /// <summary>
        /// AutoComplete commits the caller's transaction on normal return and aborts it on an
        /// exception; the result is true only when a row was deleted.
        /// </summary>
        [AutoComplete]
        public bool delete(string studentId)
        {
            string str = "DELETE FROM StudentInformationTable WHERE idColumn = @studentId";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
            SqlCommand sqlCommand = new SqlCommand(str, sqlConnection);
            sqlCommand.Parameters.AddWithValue("@studentId", studentId ?? "");
			int rowsAffected;
			sqlConnection.Open();
			try
			{
				rowsAffected = sqlCommand.ExecuteNonQuery();
			}
			finally
			{
				sqlConnection.Close();
			}
            return rowsAffected > 0;
        }

        /// <summary>
        /// Does not check for duplicates itself, since StudentManagement.register does that first;
        /// true comes back whenever ExecuteNonQuery does not throw.
        /// </summary>
        public bool create(StudentInfo info)
        {
            string str = "INSERT INTO StudentInformationTable (idColumn, nameColumn, deptColumn, SSNColumn) VALUES (@id, @name, @dept, @SSN) ";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
            SqlCommand sqlCommand = new SqlCommand(str, sqlConnection);
            sqlCommand.Parameters.AddWithValue("@id", info.id ?? "");
            sqlCommand.Parameters.AddWithValue("@name", info.name ?? "");
            sqlCommand.Parameters.AddWithValue("@dept", info.dept ?? "");
            sqlCommand.Parameters.AddWithValue("@SSN", info.SSN ?? "");
			sqlConnection.Open();
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			finally
			{
				sqlConnection.Close();
			}

            return true;
        }

        [AutoComplete]
        public bool update(StudentInfo info)
        {
            // The id both sets and selects the row, so an id cannot be renamed here, and true
            // comes back even when no row has that id.
            string str = "UPDATE StudentInformationTable SET idColumn=@id, nameColumn=@name, deptColumn=@dept, SSNColumn=@SSN WHERE idColumn = @id";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
			SqlCommand sqlCommand = new SqlCommand(str, sqlConnection);
            sqlCommand.Parameters.AddWithValue("@id", info.id ?? "");
            sqlCommand.Parameters.AddWithValue("@name", info.name ?? "");
            sqlCommand.Parameters.AddWithValue("@dept", info.dept ?? "");
            sqlCommand.Parameters.AddWithValue("@SSN", info.SSN ?? "");
			sqlConnection.Open();
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			finally
			{
				sqlConnection.Close();
			}

            return true;
        }

        /// <summary>
        /// True when getName finds a row, even one whose name is NULL, because getName returns null
        /// only for a missing id.
        /// </summary>
        public bool exist(string studentId)
        {
            return (getName(studentId) != null);
        }
        /// <summary>
        /// Null when no row matches, empty string for a NULL name.
        /// </summary>
        public string getName(string studentId)
        {
            string dml = "SELECT nameColumn FROM StudentInformationTable WHERE ( idColumn = @studentId)";
            SqlConnection sqlConnection = new SqlConnection(connectionString);
            DataSet dataSet = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@studentId", studentId ?? "");
            sqlConnection.Open();
            try
            {
                dataAdapter.Fill(dataSet, "tblStudentInfo");
            }
            finally
            {
                sqlConnection.Close();
            }
            DataTable dataTable = dataSet.Tables["tblStudentInfo"];
            if (dataTable.Rows.Count == 0) return null;
            DataRow dataRow = dataTable.Rows[0];


            string name = dataRow["nameColumn"].ToString();
            return name;
        }

        /// <summary>
        /// Sums credits over every taken lecture whatever its grade, so a failed course still
        /// counts: rows with credits 3 and 2 give 5. int.Parse throws on a NULL or non-numeric
        /// credit, and that exception reaches the caller.
        /// </summary>
        public int getTotalCredit(string studentId)
        {
            DataTable table = getAllCreditGrade(studentId);
            int cumulatedCredit = 0;

            int credit;
            foreach (DataRow row in table.Rows)
            {
                credit = int.Parse(row["creditColumn"].ToString());
                cumulatedCredit += credit;
            }
            return cumulatedCredit;
        }

        /// <summary>
        /// Credit-weighted mean on a 4-point scale: rows (3, "A-") and (2, "C+") give 3*4 + 2*2 =
        /// 16 points over 5 credits, returning 3.2.
        /// </summary>
        public float getAverageGrade(string studentId)
        {
            DataTable table = getAllCreditGrade(studentId);   
            int cumulatedCredit = 0;
            int cumulatedPoint = 0;

            foreach (DataRow row in table.Rows)
            {
                int credit = int.Parse(row["creditColumn"].ToString());
                cumulatedCredit += credit;

                // Grades are read as strings with NULL becoming empty; PadRight(1) turns an empty
                // grade into one space so that taking the first character cannot throw.
                int point = 0;
                // Only the first letter counts, so A+, A and A- all score 4. An empty grade string,
                // like any letter other than A to D, including F, scores 0 but its credits still
                // count toward the divisor.
                switch (row["gradeColumn"].ToString().ToUpper().PadRight(1)[0])
                {
                    case 'A': //A OR A+ OR A-
                        point = 4;
                        break;
                    case 'B': //B OR B+ OR B-
                        point = 3;
                        break;
                    case 'C':
                        point = 2;
                        break;
                    case 'D':
                        point = 1;
                        break;
                    default:
                        point = 0; // F -> 0
                        break;
                }
                cumulatedPoint += point * credit;
            }

            // Without this guard a student with no lectures would get 0 divided by 0, which for
            // float is NaN; 0 is returned instead.
            if (cumulatedCredit == 0) return 0f;
            return (float)cumulatedPoint/cumulatedCredit;
        }
    }

    //*******************StudentManagement*******************
    [JustInTimeActivation(true)]
    [Transaction(TransactionOption.Required)]
    public class StudentManagement : ServicedComponent
    {
        public StudentManagement() { }

        public DataTable search(string studentId, string name)
        {
            StudentInformation studentInformation = new StudentInformation();
            return studentInformation.find(studentId, name);
        }

        public StudentInfo retrieve(string studentId)
        {
            StudentInformation studentInformation = new StudentInformation();
            // Null when no student has the id.
            return studentInformation.retrieve(studentId);
        }
        public int getTotalCredit(string studentId)
        {
            StudentInformation studentInformation = new StudentInformation();
            return studentInformation.getTotalCredit(studentId);
        }


        public float getAverageGrade(string studentId)
        {
            StudentInformation studentInformation = new StudentInformation();
            return studentInformation.getAverageGrade(studentId);
        }

        [AutoComplete]
        public bool remove(string studentId)
        {
            StudentInformation studentInformation = new StudentInformation();
            return studentInformation.delete(studentId);
        }

        [AutoComplete]
        public bool register(StudentInfo info)
        {
            StudentInformation studentInformation = new StudentInformation();
			// Refuses an id that already exists by returning false before inserting; the check and
			// the insert both run inside this method's transaction.
			if (studentInformation.exist(info.id)) return false;
            return studentInformation.create(info);
        }

        [AutoComplete]
        public bool modify(StudentInfo newInfo)
        {            
            StudentInformation studentInformation = new StudentInformation();
            // True even when no student has the id, since update does not count affected rows.
            return studentInformation.update(newInfo);
        }

        public string getName(string studentId)
        {
            StudentInformation studentInformation = new StudentInformation();
            return studentInformation.getName(studentId);
        }

    }
        
}
