/*
 * Provides account operations over UserInformation: removal, password check, password change,
 * registration, and lookups of user type and display name. The class requires a COM+ transaction,
 * so within one call the existence check and the following write share that transaction. Each
 * method creates a fresh UserInformation and tests whether the id exists before it reads or
 * writes. getName builds on getUserType and passes students and professors to the staff lookup
 * classes.
 */
using System;
using System.EnterpriseServices;

using UIS.Staff;

namespace UIS.User
{
	/// <summary>
	/// UserManagement에 대한 요약 설명입니다.
	/// </summary>
	[Transaction(TransactionOption.Required)]
	[JustInTimeActivation( true )]
	public class UserManagement : ServicedComponent
	{
		public UserManagement()
		{
		}

		[AutoComplete]
		public bool remove(string userId)
		{
			UserInformation userInformation = new UserInformation();
			if(! userInformation.exist(userId)) return false;

			return userInformation.delete(userId);
		}

		public bool verify(string userId, string password)
		{
			UserInformation userInformation = new UserInformation();
			if(! userInformation.exist(userId)) return false;

			string passwordInDB = userInformation.getPassword(userId);

			// CompareTo is a culture-aware comparison, and 0 means equal: "abc" against "abc"
			// gives true, while a null argument compares as greater and gives false.
			return passwordInDB != null && passwordInDB.CompareTo(password) == 0;
		}

		[AutoComplete]
		public bool modifyPassword(string userId, string password)
		{
			UserInformation userInformation = new UserInformation();
			if(! userInformation.exist(userId)) return false;

			return userInformation.updatePassword(userId, password);
		}

		[AutoComplete]
		public bool register(string userId, string password)
		{	
			UserInformation userInformation = new UserInformation();
			// An existing id makes registration return false instead of inserting a second row.
			if(userInformation.exist(userId)) return false;

			return userInformation.create(userId, password);
		}

		public string getUserType(string userId)
		{
			UserInformation userInformation = new UserInformation();
			if(! userInformation.exist(userId)) return null;

			// The type comes only from the id's first letter, ignoring case: "s1234" and "S1234"
			// both give Student, and any other letter gives null even for an existing user.
			if(userId.ToUpper()[0] == 'S') return "Student";
		    if(userId.ToUpper()[0] == 'P') return "Professor";
			if(userId.ToUpper()[0] == 'H') return "Haksa";
			if(userId.ToUpper()[0] == 'G') return "Sugang";

			return null;
		}

		public string getName(string userId)
		{
			// A null type, for an unknown id or an unrecognized prefix, falls through to the final
			// null.
			string userType = getUserType(userId);
			if(userType == "Student")
			{
				StudentInformation studentInformation = new StudentInformation();
				return studentInformation.getName(userId);
			}
			if(userType == "Professor")
			{
				ProfessorInformation professorInformation = new ProfessorInformation();
				return professorInformation.getName(userId);
			}
			// Staff roles get fixed display labels instead of a lookup.
			if(userType == "Haksa") return "학사 담당자";
			if(userType == "Sugang") return "수강 담당자";

			return null;
		}
	}

}
