/*
 * Holds one course's id, name, credit, department and description as public fields, set one by one
 * or through the five-argument constructor.
 */
namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for CourseInfo.
	/// </summary>
	public class CourseInfo
	{
		public string courseId;
		public string courseName;
		public int credit;
		public string dept;
		public string desc;

		public CourseInfo() {}

		public CourseInfo( string _courseId, string _courseName, 
						   int _credit, string _dept, string _desc ) {
			courseId = _courseId;
			courseName = _courseName;
			credit = _credit;
			dept = _dept;
			desc = _desc;
		}
	}
}
