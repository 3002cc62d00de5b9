/*
 * Runs lecture use cases in a required, serializable COM+ transaction, checking for duplicate keys
 * before writes and assembling display objects from lecture, course and professor lookups.
 * LectureInformation and CourseInformation only support transactions, so the lookups and writes
 * each method makes run inside the one started here.
 */
using System;
using System.EnterpriseServices;
using System.Data;

namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for LectureManagement.
	/// </summary>
	[ Transaction(TransactionOption.Required, 
	Isolation=TransactionIsolationLevel.Serializable ), JustInTimeActivation ]
	public class LectureManagement : ServicedComponent
	{
		public LectureManagement() {}

		[AutoComplete]
		public string register( LectureInfo info ) {
			LectureInformation inst = new LectureInformation();
			// A duplicate of course, year, semester and professor returns null instead of a key;
			// the check and the insert share this method's transaction.
			if ( inst.exist( info ) )
				return null;
			return inst.create( info );
		}

		[AutoComplete]
		public bool modify( LectureInfo newInfo ) {
			LectureInformation inst = new LectureInformation();
			// When the fields still build the current key, the row itself would count as a
			// duplicate, so exist is checked only when the key changes; moving onto a key already
			// in use returns false.
			if ( inst.getLectureId( newInfo ) != newInfo.lectureId && inst.exist( newInfo ) )
				return false;
			return inst.update( newInfo );
		}

		[AutoComplete]
		public bool remove( string lectureId ) {
			LectureInformation info = new LectureInformation();
			return info.delete( lectureId );
		}

		/// <summary>
		/// Uses the substring search with the professor join, keeping only rows whose course id is
		/// exactly courseId; lectures without a professor row are missed.
		/// </summary>
		public bool exist( string courseId ) {
			LectureInformation info = new LectureInformation();

			// With the other filters empty, only the course-id substring filter remains, so "CS10"
			// also returns rows for "CS101"; the exact comparison in the loop drops those.
			DataTable tbl = info.findByCourse( courseId, "", "", "" );
			foreach ( DataRow row in tbl.Rows )
				if ( row[ "courseIdColumn" ].ToString() == courseId )
					return true;
			return false;
		}

		public DataTable searchByCourse( string courseId, string courseName, string year, string semester ) {
			LectureInformation inst = new LectureInformation();

			return inst.findByCourse( courseId, courseName, 
				year, semester );
		}

		public DataTable searchByProfessor( string professorId, string year, string semester ) {
			LectureInformation inst = new LectureInformation();

			return inst.findByProfessor( professorId, year, semester );
		}

		public LectureOfferingInfo retrieveOfferingInfo( string lectureId ) {
			// An unknown lectureId gives an empty info. A missing course leaves the name null and
			// the credit 0.
			LectureOfferingInfo info = new LectureOfferingInfo();
			LectureInformation inst = new LectureInformation();
			LectureInfo linfo = inst.retrieve( lectureId );
			if ( linfo == null )
				return info;
			info.courseId = linfo.courseId;
			info.studentNumber = linfo.studentNumber;

			CourseInformation cinst = new CourseInformation();
			// CourseInformation.retrieve never returns null, so its fields are read without a
			// check.
			CourseInfo cinfo = cinst.retrieve( info.courseId );
			info.courseName = cinfo.courseName;
			info.credit = cinfo.credit;

			UIS.Staff.ProfessorInformation pinst = new UIS.Staff.ProfessorInformation();
			info.professorName = pinst.getName( linfo.professorId );

			return info;
		}

		public LectureDetailedInfo retrieveDetailedInfo( string lectureId ) {
			LectureInformation inst = new LectureInformation();
			LectureDetailedInfo info = new LectureDetailedInfo();

			// An unknown lecture returns the empty info rather than null.
			LectureInfo linfo = inst.retrieve( lectureId );
			if ( linfo == null )
				return info;

			info.courseId = linfo.courseId;
			info.professorId = linfo.professorId;
			// linfo.lectureId is the argument that retrieve copied in.
			info.lectureId = linfo.lectureId;
			info.year = linfo.year;
			info.semester = linfo.semester;
			info.minimum = linfo.minimum;
			info.maximum = linfo.maximum;
			info.studentNumber = linfo.studentNumber;

			CourseInformation cinst = new CourseInformation();
			// As in retrieveOfferingInfo, a missing course leaves courseName and dept null and
			// credit 0.
			CourseInfo cinfo = cinst.retrieve( info.courseId );
			info.courseName = cinfo.courseName;
			info.credit = cinfo.credit;
			info.dept = cinfo.dept;
			
			UIS.Staff.ProfessorInformation pinst = new UIS.Staff.ProfessorInformation();

			info.professorName = pinst.getName( info.professorId );

			return info;
		}

		public LectureInfo retrieve( string lectureId ) {
			LectureInformation inst = new LectureInformation();
			// Returns null for an unknown lecture, passed straight through from
			// LectureInformation.retrieve.
			return inst.retrieve( lectureId );
		}
	}
}
