/*
 * Returns a student's grades for one year and semester by delegating to
 * LectureTakingInformation.findGradeByStudent, which adds course and professor names.
 */
using System.EnterpriseServices;
using System.Data;

namespace UIS.Registration
{
    [JustInTimeActivationAttribute(true)]
    [TransactionAttribute(TransactionOption.Required)]
    public class ReportCardRetrieval : ServicedComponent
    {
        public ReportCardRetrieval()
        {
        }

        public DataTable searchGrade(string studentId, string year, string semester){
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            return lectureTaking.findGradeByStudent(studentId, year, semester);

        }
    }

}
