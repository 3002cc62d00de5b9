/*
 * Handles student course registration. register checks for a duplicate enrollment, then lecture
 * capacity, then an 18-credit limit per semester before it inserts an enrollment row and raises
 * the lecture's student count; remove reverses both steps. The other methods read enrollment
 * tables through LectureTakingInformation and either reshape them or reduce them to credit totals
 * and grade averages on a 4-point scale. Each method creates its own LectureTakingInformation or
 * Lesson.LectureInformation, so no state is shared between calls. register and remove run in a
 * COM+ transaction that completes automatically when they return without an exception.
 */
using System;
using System.EnterpriseServices;
using System.Data;
using Lesson = UIS.Lesson;
namespace UIS.Registration
{
    [TransactionAttribute(TransactionOption.Required)]
    [JustInTimeActivationAttribute(true)]
    public class LectureTaking : ServicedComponent
    {
        public LectureTaking()
        {
        }

        [AutoCompleteAttribute()]
        public bool register(string studentId, string lectureId)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();

            // The duplicate check runs first, so a repeated request returns false before any count
            // is read or changed.
            if (isRegistered(studentId,lectureId))
                return false;
            Lesson.LectureInformation lecture = new Lesson.LectureInformation();

            int maximum = lecture.getMaximum(lectureId);
            int number = lecture.getStudentNumber(lectureId);

            // The lecture is full once the enrolled count reaches the maximum: with a maximum of
            // 40 and 40 enrolled, this returns false.
            if (number >=maximum)
                return false;

            Lesson.LectureInfo info = lecture.retrieve(lectureId);
            // Credits already taken in the same year and semester as this lecture.
            int total = lecture.getTotalCredit(studentId,info.year,info.semester);
            int cur = lecture.getCredit(lectureId);
            	
            // The credit limit includes 18: 15 taken plus a 3-credit lecture is allowed, but 16
            // plus 3 = 19 is rejected.
            if (total+cur>18)
                return false;

            // The insert and the count increment run only after all three checks pass.
            lectureTaking.create(studentId, lectureId);
            		
            lecture.incrementStudentNumber(lectureId);
            return true;
        }
        public DataTable searchLectureByStudent(string studentId, string year, string semester)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            return lectureTaking.findByStudent(studentId, year, semester);
        }
        /// <summary>
        /// Copies each enrollment row into a new StudentList table with a 1-based seqNumber stored
        /// as a string, and leaves out the source's creditColumn.
        /// </summary>
        public DataTable searchStudentByLecture(string lectureId)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            DataTable source = lectureTaking.findByLecture(lectureId); 

            DataTable results = new DataTable("StudentList");
            results.Columns.Add("seqNumber", typeof(string));
            results.Columns.Add("studentIdColumn", typeof(string));
            results.Columns.Add("studentNameColumn", typeof(string));
            results.Columns.Add("SSNColumn", typeof(string));
            results.Columns.Add("gradeColumn", typeof(string));
            results.Columns.Add("lectureTakingIdColumn", typeof(string));

            int seq = 0;
            foreach (DataRow row in source.Rows)
            {
                DataRow newRow = results.NewRow();
                seq++;
                newRow["seqNumber"] = seq.ToString();
                newRow["studentIdColumn"] = row["studentIdColumn"];
                newRow["studentNameColumn"] = row["studentNameColumn"];
                newRow["SSNColumn"] = row["SSNColumn"];
                newRow["gradeColumn"] = row["gradeColumn"];
                newRow["lectureTakingIdColumn"] = row["lectureTakingIdColumn"];
                results.Rows.Add(newRow);
            }
            return results; 
        }
        /// <summary>
        /// Adds creditColumn over all of the student's enrollments for the term and returns 0 when
        /// there are none. int.Parse throws if any credit value is not numeric.
        /// </summary>
        public int getTotalCreditForStudent(string studentId,string year,string semester)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            DataTable source = lectureTaking.findByStudent(studentId, year, semester); 
            int sum = 0;
            foreach (DataRow row in source.Rows){
                int c = int.Parse(row["creditColumn"].ToString());
                sum = sum + c;
            }
            return sum;
        }
        public float getAverageGradeForLecture(string lectureId)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            DataTable source = lectureTaking.findByLecture(lectureId); 

            int count = 0;
            int sum = 0;
            foreach (DataRow row in source.Rows){
                int gradeScore = 0;
                // PadRight(1) keeps [0] valid for an empty grade, which becomes " " and falls to
                // 0. The 'N/A' placeholder written by create maps to 'N', so it also scores 0 and
                // still counts.
                switch (row["gradeColumn"].ToString().ToUpper().PadRight(1)[0]){
                    case 'A': gradeScore = 4; break;
                    case 'B': gradeScore = 3; break;
                    case 'C': gradeScore = 2; break;
                    case 'D': gradeScore = 1; break;
                    default: gradeScore = 0; break;
                    
                }
                count = count + 1;
                sum = sum + gradeScore;
            }
            // Returns 0 when there are no rows, so there is no division by zero.
            if (count == 0) return 0;
            // The cast applies to sum before the division, so the result is fractional: A, B and
            // N/A give 7/3, about 2.33.
            return (float) sum/count;
        }
        /// <summary>
        /// Weights each grade by its course credits: an A in a 3-credit course and a C in a
        /// 1-credit course give (12 + 2) / 4 = 3.5. Ungraded rows add credits but no points.
        /// </summary>
        public float getAverageGradeForStudent(string studentId, string year, string semester)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            DataTable source = lectureTaking.findByStudent(studentId,year, semester); 

            int count = 0;
            int sum = 0;
            foreach (DataRow row in source.Rows){
                int credit = int.Parse(row["creditColumn"].ToString());
                int gradeScore = 0;
                switch (row["gradeColumn"].ToString().ToUpper().PadRight(1)[0]){
                    case 'A': gradeScore = 4; break;
                    case 'B': gradeScore = 3; break;
                    case 'C': gradeScore = 2; break;
                    case 'D': gradeScore = 1; break;
                    default: gradeScore = 0; break;
                    
                }
                count = count + credit;
                sum = sum + credit*gradeScore;
            }
            if (count == 0) return 0;
            return (float) sum/count;
        }
        [AutoCompleteAttribute()]
        public bool remove(string lectureTakingId)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            // The lecture id must be read before the delete, because the row no longer exists
            // afterward. An unknown id yields an empty string, and that string is still passed to
            // the decrement.
            string lectureId = lectureTaking.getLectureId(lectureTakingId);

            lectureTaking.delete(lectureTakingId); 

            Lesson.LectureInformation lecture = new Lesson.LectureInformation();
            lecture.decrementStudentNumber(lectureId);

            return true;
        }

        private bool isRegistered(string studentId, string lectureId)
        {
            LectureTakingInformation lectureTaking = new LectureTakingInformation();
            return lectureTaking.exist(studentId, lectureId);
        
        }
        /// <summary>
        /// Lists the lectures that match the course filters. Each row carries a note that marks it
        /// as already registered, full, or open to this student.
        /// </summary>
        public DataTable searchRegisterableLecture(string studentId, string courseId, string courseName, string year, string semester)
        {
            Lesson.LectureInformation lecture = new Lesson.LectureInformation();
            DataTable lectureSource = lecture.findByCourse(courseId, courseName, year,semester); 
            DataTable results = new DataTable("UnregisteredList");
            results.Columns.Add("courseIdColumn", typeof(string));
            results.Columns.Add("courseNameColumn", typeof(string));
            results.Columns.Add("creditColumn", typeof(int));
            results.Columns.Add("professorNameColumn", typeof(string));
            results.Columns.Add("minimumColumn", typeof(int));
            results.Columns.Add("maximumColumn", typeof(int));
            results.Columns.Add("lectureIdColumn", typeof(string));
            results.Columns.Add("noteColumn", typeof(string));

            foreach (DataRow row in lectureSource.Rows)
            {

                DataRow newRow = results.NewRow();
                newRow["courseIdColumn"] = row["courseIdColumn"];
                newRow["courseNameColumn"] = row["courseNameColumn"];
                newRow["creditColumn"] = row["creditColumn"];
                newRow["professorNameColumn"] = row["professorNameColumn"];
                newRow["minimumColumn"] = row["minimumColumn"];
                newRow["maximumColumn"] = row["maximumColumn"];
                newRow["lectureIdColumn"] = row["lectureIdColumn"];
                newRow["noteColumn"] = "";
                // The row is added before its note is set; the later assignments still reach it
                // because newRow is the same object held by the table.
                results.Rows.Add(newRow);
                string lectureId = row["lectureIdColumn"].ToString();
                bool alreadyRegisteredFlag = isRegistered(studentId, lectureId);
                int maximumNumber = int.Parse(row["maximumColumn"].ToString());
                // Each listed lecture costs two more database queries, one for the registration
                // check and one for the live count. The maximum comes from the search row.
                int currentNumber = lecture.getStudentNumber(lectureId);
                if (alreadyRegisteredFlag)
                    newRow["noteColumn"] = "이미 신청";
                else if (currentNumber == maximumNumber)
                    newRow["noteColumn"] = "수강 정원 도달";
                else
                    newRow["noteColumn"] = "신청 가능";
                
            } 
            return results;
        }
    }

}
