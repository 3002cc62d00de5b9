/*
 * Describes one lecture of a course, taught by a professor in a given year and semester, with
 * enrollment bounds and a student count.
 */
namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for LectureInfo.
	/// </summary>
	public class LectureInfo
	{
		public string lectureId;
		public string courseId;
		public string professorId;
		public string year;
		public string semester;
		public int maximum;
		public int minimum;

		public int studentNumber;

		public LectureInfo() {}
		public LectureInfo( string _courseId, string _professorId, string _year, string _semester,
			int _minimum, int _maximum ) {
			courseId = _courseId;
			professorId = _professorId;
			year = _year;
			semester = _semester;
			minimum = _minimum;
			maximum = _maximum;
			// A new lecture starts with no students. This constructor leaves lectureId unset.
			studentNumber = 0;
		}
	}
}
