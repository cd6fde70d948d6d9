/*
 * Composes an unexecuted query of questions with their ID, designation and active flag. It is
 * narrowed by the fields a QuestionsFilter sets and passed through Filter.Apply, and the caller
 * executes it by enumerating.
 */
using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
    public class Questions
    {
        public static IQueryable<Web.API.Model.Files.Question> Get(DorneTiaDataContext CompanyDatabase, QuestionsFilter filter)
        {
            var query = from i in CompanyDatabase.Questions
                        select new Web.API.Model.Files.Question
                        {
                            ID = i.ID,
                            Designation = i.Designation,
                            IsActive = i.IsActive
                        };

            // Fields left unset add no condition and set ones combine, so ID 4 with IsActive false
            // returns question 4 only when it is inactive.
            if (filter != null)
            {
                if (filter.ID.HasValue)
                {
                    query = query.Where(c => c.ID == filter.ID);
                }

                if (filter.Designation.HasContent())
                {
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                }

                if (filter.IsActive.HasValue)
                {
                    query = query.Where(c => c.IsActive == filter.IsActive);
                }
            }
            else
            {
                // A default filter replaces null so Filter.Apply still receives an object.
                filter = new QuestionsFilter();
            }

            query = Filter.Apply(query, filter);

            return query;
        }
    }
}
