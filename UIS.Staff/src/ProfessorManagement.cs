/*
 * Exposes professor operations under a Required COM+ transaction, passing each request unchanged
 * to a new ProfessorInformation instance, which joins that transaction. Methods marked
 * AutoComplete commit when they return normally and abort when an exception escapes.
 */
using System.Data;
using System.Data.SqlClient;
using System.EnterpriseServices;

namespace UIS.Staff
{
    //*******************ProfessorManagement*******************
    [JustInTimeActivation(true)]
    [Transaction(TransactionOption.Required)]
    public class ProfessorManagement : ServicedComponent 
    {
        public ProfessorManagement() { }
        public DataTable search(string professorId, string name)
        {
            //No Validation
            ProfessorInformation information = new ProfessorInformation();
            return information.find(professorId, name);
        }

        /// <summary>
        /// Inserts without first checking for an existing id, unlike student registration; the
        /// result is whatever create returns.
        /// </summary>
        [AutoComplete]
        public bool register(ProfessorInfo info)
        {
            ProfessorInformation information = new ProfessorInformation();
            return information.create(info);
        }

        public ProfessorInfo retrieve(string professorId)
        {
            //no validation
            ProfessorInformation information = new ProfessorInformation();
            // Null when no professor has the id.
            return information.retrieve(professorId);
        }

        [AutoComplete]
        public bool modify(ProfessorInfo newInfo)
        {
            //No Validation
            ProfessorInformation information = new ProfessorInformation();
            return information.update(newInfo);
        }

        //no validation
        public DataTable getProfessor(string dept)
        {
            // Returns the department's whole table from findByDept, with its id and name columns
            // under the aliased names.
            ProfessorInformation information = new ProfessorInformation();
            return information.findByDept(dept);
        }

        public string getName(string professorId)
        {
            ProfessorInformation information = new ProfessorInformation();
            return information.getName(professorId);
        }

        [AutoComplete]
        public bool remove(string professorId)
        {
            //No Validation
            ProfessorInformation information = new ProfessorInformation();
            // False when no row had the id.
            return information.delete(professorId);
        }
    }
}
