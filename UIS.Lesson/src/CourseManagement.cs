/*
 * Handles course checks, searches, creation, updates, reads and deletion, passing each call to a
 * new CourseInformation object. As a serviced component, each call runs in a required serializable
 * transaction with just-in-time activation. On register, modify and remove, AutoComplete commits
 * when the method returns, even with false, and aborts on an exception.
 */
using System;
using System.EnterpriseServices;
using System.Data;

namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for CourseManagement.
	/// </summary>
	[ JustInTimeActivation, Transaction(TransactionOption.Required, Isolation=TransactionIsolationLevel.Serializable )]
	public class CourseManagement : ServicedComponent
	{
		public CourseManagement() {}

		/// <summary>
		/// Goes through retrieve, which matches the id exactly and leaves courseId null on no match.
		/// </summary>
		public bool exist( string courseId ) {
			CourseInformation info = new CourseInformation();

			return ( info.retrieve( courseId ).courseId != null );
		}

		public DataTable search( string courseId, string courseName ) {
			CourseInformation info = new CourseInformation();

			return info.find( courseId, courseName );
		}

		[AutoComplete]
		public bool register( CourseInfo info ) {
			// A course id that already exists makes this return false instead of creating it. The
			// check and the insert run in the same transaction.
			if ( exist( info.courseId ) )
				return false;
			
			CourseInformation inst = new CourseInformation();
			return inst.create( info );
		}

		[AutoComplete]
		public bool modify( CourseInfo newInfo ) {
			// Only an existing course can be modified. An unknown id returns false.
			if ( !exist( newInfo.courseId ) )
				return false;
			
			CourseInformation inst = new CourseInformation();
			return inst.update( newInfo );
		}

		public CourseInfo retrieve( string courseId ) {
			CourseInformation inst = new CourseInformation();
			return inst.retrieve( courseId );
		}

		[AutoComplete]
		public bool remove( string courseId ) {
			CourseInformation info = new CourseInformation();

			LectureManagement lectureManagement = new LectureManagement();
			if ( lectureManagement.exist( courseId ) )
				return false; // LectureInfo에 courseId에 해당하는 강의가 존재하면 삭제되지 않음
			
			return info.delete( courseId );
		}
	}
}
