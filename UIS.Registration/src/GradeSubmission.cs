/*
 * Applies a batch of grade changes inside one COM+ transaction by passing each GradeSubmissionInfo
 * pair to LectureTakingInformation.updateGrade. With AutoComplete, an exception from any update
 * aborts the whole batch.
 */
using System;
using System.EnterpriseServices;
namespace UIS.Registration
{
    [JustInTimeActivationAttribute(true)]
    [TransactionAttribute(TransactionOption.Required)]
    public class GradeSubmission : ServicedComponent
    {
        public GradeSubmission()
        {
        }

        [AutoCompleteAttribute()]       
        public bool register(GradeSubmissionInfo[] grades)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            // Items are written in array order; a null array throws before any update.
            for (int i = 0; i < grades.Length; i++)
            	lectureTaking.updateGrade(grades[i].lectureTakingId, grades[i].grade);
            return true;
        }
    }

    public class GradeSubmissionInfo
    {
        public String lectureTakingId;
        public String grade;
        public GradeSubmissionInfo(String _lectureTakingId, String _grade)
        {
                lectureTakingId = _lectureTakingId;
                grade = _grade;
        }
    }
}
