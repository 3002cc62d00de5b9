namespace UIS.Lesson
{
	/// <summary>
	/// Summary description for LectureOfferingInfo.
	/// </summary>
	public class LectureOfferingInfo
	{
		/// <summary>
		/// A flat view returned by LectureManagement.retrieveOfferingInfo.
		/// </summary>
		public string courseId;
		public string courseName;
		public int credit;
		public int studentNumber;

		public string professorName;

		public LectureOfferingInfo() {}
	}
}
