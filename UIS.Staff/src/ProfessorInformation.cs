/*
 * Keeps professor records in ProfessorInformationTable and reads them back, as a COM+ serviced
 * component. ProfessorInfo carries one record's id, name, department and SSN between callers and
 * the database. Each ProfessorInformation method builds its own connection from the shared static
 * connection string, runs one parameterized statement and closes the connection in a finally
 * block, so no connection outlives a call. Reads fill a DataSet and return the table or map its
 * first row to a ProfessorInfo, while writes go through SqlCommand. Under the Supported
 * transaction attribute the work joins the caller's COM+ transaction when there is one, as with
 * ProfessorManagement.
 */
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.EnterpriseServices;

namespace UIS.Staff
{     
    /// <summary>
    /// Plain data holder with public fields; the parameterless constructor leaves every field null,
    /// and the write methods send null fields as empty strings.
    /// </summary>
    public class ProfessorInfo
    {
        public string id;
        public string name;
        public string dept;
        public string SSN;
        public ProfessorInfo(string _id, string _name, string _dept, string _SSN)
        {
            id = _id;
            name = _name;
            dept = _dept;
            SSN = _SSN;
        }
        public ProfessorInfo() { }
    }

    [JustInTimeActivation(true)]
    [Transaction(TransactionOption.Supported)]
    public class ProfessorInformation : ServicedComponent 
    {
        /// <summary>
        /// Read once, when the type initializes, from the configuration entry named UIS and shared
        /// by every instance; a missing entry makes the first use of the class fail.
        /// </summary>
        private static string connectionString = ConfigurationManager.ConnectionStrings["UIS"].ConnectionString;

        public ProfessorInformation() { }
        /// <summary>
        /// Exact match on department; the result aliases the id and name columns as
        /// professorIdColumn and professorNameColumn, so code reading this table must use those
        /// names rather than the idColumn and nameColumn that find returns.
        /// </summary>
        public DataTable findByDept(string dept)
        {
            string dml = "SELECT idColumn as professorIdColumn, nameColumn as professorNameColumn, deptColumn, SSNColumn FROM ProfessorInformationTable WHERE ( deptColumn = @dept)";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
			DataSet dataSet = new DataSet();
			SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@dept", dept ?? "");
			// Opened before the try so a failed open leaves nothing to close; the finally releases
			// the connection even when Fill throws.
			sqlConnection.Open();
			try
			{
				dataAdapter.Fill(dataSet, "tblProfessorInfo");
			}
			finally
			{
				sqlConnection.Close();
			}
            DataTable dataTable = dataSet.Tables["tblProfessorInfo"];
            return dataTable;
        }

        /// <summary>
        /// Substring match on both columns, joined by AND: professorId "12" with a null or empty
        /// name returns every row whose id contains 12, such as "A123", because an empty argument
        /// turns its pattern into '%' and accepts any non-NULL value. Percent and underscore inside
        /// the arguments act as LIKE wildcards.
        /// </summary>
        public DataTable find(string professorId, string name)
        {
            string dml = "SELECT idColumn, nameColumn, deptColumn, SSNColumn FROM ProfessorInformationTable WHERE ( idColumn LIKE '%' + @professorId + '%') AND ( nameColumn LIKE '%' + @name + '%')";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
			DataSet dataSet = new DataSet();
			SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@professorId", professorId ?? "");
            dataAdapter.SelectCommand.Parameters.AddWithValue("@name", name ?? "");
			sqlConnection.Open();
			try
			{
				dataAdapter.Fill(dataSet, "tblProfessorInfo");
			}
			finally
			{
				sqlConnection.Close();
			}
            DataTable dataTable = dataSet.Tables["tblProfessorInfo"];
            return dataTable;
        }

        /// <summary>
        /// Only the first matching row is mapped, and null comes back when nothing matches; NULL
        /// columns become empty strings through DBNull's string conversion.
        /// </summary>
        public ProfessorInfo retrieve(string professorId)
        {
            string dml = "SELECT idColumn, nameColumn, deptColumn, SSNColumn FROM ProfessorInformationTable WHERE idColumn = @professorId";
            SqlConnection sqlConnection = new SqlConnection(connectionString);
            DataSet dataSet = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@professorId", professorId ?? "");
            sqlConnection.Open();
            try
            {
                dataAdapter.Fill(dataSet, "tblProfessorInfo");
            }
            finally
            {
                sqlConnection.Close();
            }
            DataTable dataTable = dataSet.Tables["tblProfessorInfo"];
            if (dataTable.Rows.Count == 0) return null;
            DataRow dataRow = dataTable.Rows[0];

            ProfessorInfo info = new ProfessorInfo();
            info.id = dataRow["idColumn"].ToString();
            info.name = dataRow["nameColumn"].ToString();
            info.dept = dataRow["deptColumn"].ToString();
            info.SSN = dataRow["SSNColumn"].ToString();

            return info;
        }

        /// <summary>
        /// Null only when no row has the id; a row whose name is NULL yields an empty string
        /// instead.
        /// </summary>
        public string getName(string professorId)
        {
            string dml = "SELECT nameColumn FROM ProfessorInformationTable WHERE ( idColumn = @professorId)";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
			DataSet dataSet = new DataSet();
			SqlDataAdapter dataAdapter = new SqlDataAdapter(dml, sqlConnection);
            dataAdapter.SelectCommand.Parameters.AddWithValue("@professorId", professorId ?? "");
			sqlConnection.Open();
			try
			{
				dataAdapter.Fill(dataSet, "tblProfessorInfo");
			}
			finally
			{
				sqlConnection.Close();
			}
            DataTable dataTable = dataSet.Tables["tblProfessorInfo"];
            if (dataTable.Rows.Count == 0) return null;
           
            DataRow dataRow = dataTable.Rows[0];


            string name = dataRow["nameColumn"].ToString();

            return name;
        }

        /// <summary>
        /// AutoComplete votes to commit the surrounding transaction when the method returns and to
        /// abort it when the method throws.
        /// </summary>
        [AutoComplete]
        public bool update(ProfessorInfo info) 
        {
            // The same @id both sets and selects the row, so the id itself cannot be changed here;
            // true comes back whenever the statement does not throw, even if no row had that id.
            string str = "UPDATE ProfessorInformationTable SET idColumn=@id, nameColumn=@name, deptColumn=@dept, SSNColumn=@SSN WHERE idColumn = @id";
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
        /// True only when at least one row with the id was removed, so an unknown id gives false
        /// rather than an exception.
        /// </summary>
        [AutoComplete]
        public bool delete(string professorId) 
        {
            string str = "DELETE FROM ProfessorInformationTable WHERE idColumn = @professorId";
			SqlConnection sqlConnection = new SqlConnection(connectionString);
            SqlCommand sqlCommand = new SqlCommand(str, sqlConnection);
            sqlCommand.Parameters.AddWithValue("@professorId", professorId ?? "");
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

        [AutoComplete]
        public bool create(ProfessorInfo info) 
        {
            // info must not be null, since its fields are read before the connection opens; true
            // comes back whenever the insert does not throw, and a failed insert surfaces as an
            // exception.
            string str = "INSERT INTO ProfessorInformationTable (idColumn, nameColumn, deptColumn, SSNColumn) VALUES (@id, @name, @dept, @SSN) ";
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
    }
}
