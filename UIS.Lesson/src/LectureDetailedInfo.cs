namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for LectureDetailedInfo.
	/// </summary>
	public class LectureDetailedInfo : LectureInfo
	{
		/// <summary>
		/// Adds course, professor and department fields that are filled from separate lookups.
		/// </summary>
		public string courseName;
		public string professorName;
		public int credit;

		public string dept;

		public LectureDetailedInfo() {}
	}
}
