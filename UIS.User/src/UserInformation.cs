/*
 * Reads and writes rows of UserInformationTable, keyed by user id, as a COM+ serviced component
 * that joins a caller's transaction when one exists. Each method opens its own connection from the
 * "UIS" connection string and runs one parameterized statement. It closes the connection in a
 * finally block, so the connection is released even when the statement throws. The two query
 * methods fill a DataSet table named tblUserInfo and inspect its rows after the connection is
 * closed. Calls share no state beyond the static connection string.
 */
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.EnterpriseServices;

namespace UIS.User
{
	/// <summary>
	/// UserInformation에 대한 요약 설명입니다.
	/// </summary>
	[Transaction(TransactionOption.Supported)]
	[JustInTimeActivation( true )]
	public class UserInformation : ServicedComponent
	{
		/// <summary>
		/// Read once when the type is first used; if no "UIS" entry is configured, the lookup
		/// yields null and the type cannot initialize.
		/// </summary>
		private static string connectionString = ConfigurationManager.ConnectionStrings["UIS"].ConnectionString;

		public UserInformation()
		{
		}

		public bool exist(string userId)
		{
			string selectString = "SELECT userIdColumn FROM UserInformationTable "
								+ "WHERE userIdColumn = @userId";

			SqlConnection conn = new SqlConnection(connectionString); 
			
			DataSet dataSet = new DataSet();
			SqlDataAdapter dataAdapter = new SqlDataAdapter(selectString, conn);
			// A null id is bound as an empty string, so the query searches for an empty id instead
			// of binding a null value.
			dataAdapter.SelectCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);

			conn.Open();
			try
			{
				dataAdapter.Fill(dataSet, "tblUserInfo");
			}
			finally
			{
				conn.Close();
			}

			DataTable dataTable = dataSet.Tables["tblUserInfo"];

			// True when at least one row matches, so duplicate ids also count as existing.
			return dataTable.Rows.Count != 0;
		}

		public string getPassword(string userId)
		{		
			string selectString = "SELECT passwordColumn FROM UserInformationTable "
				+ "WHERE userIdColumn = @userId";

			SqlConnection conn = new SqlConnection(connectionString); 
			
			DataSet dataSet = new DataSet();
			SqlDataAdapter dataAdapter = new SqlDataAdapter(selectString, conn);
			dataAdapter.SelectCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);

			conn.Open();
			try
			{
				dataAdapter.Fill(dataSet, "tblUserInfo");
			}
			finally
			{
				conn.Close();
			}

			DataTable dataTable = dataSet.Tables["tblUserInfo"];

			// No matching row yields null, which callers treat as an unknown user.
			if( dataTable.Rows.Count == 0 ) return null;

			DataRow row = dataTable.Rows[0];
			// Only the first matching row is used, and a DBNull value becomes an empty string
			// through ToString.
			string password = row["passwordColumn"].ToString();

			return password;
		}

		/// <summary>
		/// AutoComplete votes to commit when the method returns normally and to abort when it
		/// throws, so a failed delete rolls back the enclosing transaction.
		/// </summary>
		[AutoComplete]
		public bool delete(string userId)
		{
			string deleteString = "DELETE FROM UserInformationTable "
								+ "WHERE userIdColumn = @userId";

			SqlConnection conn = new SqlConnection(connectionString); 
			SqlCommand deleteCommand = new SqlCommand(deleteString, conn);
			deleteCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);

			int count;
			conn.Open();
			try
			{
				count = deleteCommand.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
			
			// count is the number of rows removed, so any deleted row gives true.
			return count > 0;
		}

		[AutoComplete]
		public bool updatePassword(string userId, string password)
		{
			// The id is assigned to itself, so only the password changes.
			string updateString = "UPDATE UserInformationTable SET "
				+ "userIdColumn=@userId"
				+ ", passwordColumn=@password"
				+ " WHERE userIdColumn = @userId"; 	

			SqlConnection conn = new SqlConnection(connectionString); 
			SqlCommand updateCommand = new SqlCommand(updateString, conn);
			updateCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
			updateCommand.Parameters.AddWithValue("@password", password ?? string.Empty);

			conn.Open();
			try
			{
				updateCommand.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
			
			// Returns true whenever the statement runs without throwing, even if no row matched;
			// callers check existence first.
			return true;
		}

		[AutoComplete]
		public bool create(string userId, string password)
		{
			string insertString = "INSERT INTO UserInformationTable "
			    + "(userIdColumn, passwordColumn) "
				+ "VALUES (@userId, @password) ";

			SqlConnection conn = new SqlConnection(connectionString); 
			SqlCommand insertCommand = new SqlCommand(insertString, conn);
			insertCommand.Parameters.AddWithValue("@userId", userId ?? string.Empty);
			insertCommand.Parameters.AddWithValue("@password", password ?? string.Empty);

			conn.Open();
			try
			{
				insertCommand.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
			
			// As with updatePassword, a database error surfaces as an exception rather than as
			// false.
			return true;
		}
	}
}
