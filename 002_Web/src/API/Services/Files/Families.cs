/*
 * Reads product families from the company database into API models and narrows them by the
 * optional fields of a FamiliesFilter. The query then goes through Filter.Apply and is
 * materialised. When the filter asks for it, AddSubFamilies walks each returned family and fills
 * its sub-family tree down to as many as three further levels. How deep it goes depends on
 * MaximumSubFamilyLevel in the single general configuration row. Child lists that come back empty
 * are set to null, and each level costs one extra database query per parent entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Web.API.Model.Files;
using DorneTia;

namespace Web.API.Services.Files
{
    public class Families
    {
        /// <summary>
        /// The query is composed lazily: each Where only adds a condition. Nothing is read from the
        /// database until ToList, which runs after Filter.Apply has received the query. With a null
        /// filter no field conditions are added and sub-families are never loaded.
        /// </summary>
        public static List<Web.API.Model.Files.Family> Get(DorneTiaDataContext CompanyDatabase, FamiliesFilter filter)
        {
            var query = from f in CompanyDatabase.Families
                        select new Web.API.Model.Files.Family
                        {
                            ID = f.ID,
                            Code = f.FamilyCode,
                            Designation = f.Designation,
                            IsActive = f.IsActive,
                        };

            // A condition is added only for a field the filter sets, so unset fields do not
            // restrict the result, and set fields combine so that a family must satisfy all of
            // them.
            if (filter != null)
            {
                if (filter.ID.HasValue)
                {
                    query = query.Where(c => c.ID == filter.ID);
                }

                if (filter.Code.HasValue)
                {
                    query = query.Where(c => c.Code == filter.Code);
                }

                if (filter.Designation.HasContent())
                {
                    // Designation matches by containment, so a filter of "ami" keeps a family
                    // whose designation is "Family".
                    query = query.Where(c => c.Designation.IndexOf(filter.Designation) >= 0);
                }

                if (filter.IsActive.HasValue)
                {
                    query = query.Where(c => c.IsActive == filter.IsActive);
                }
            }
            else
            {
                // A default filter replaces null so that Filter.Apply receives an object and the
                // IncludeSubFamilies check below cannot dereference null.
                filter = new FamiliesFilter();
            }

            var result = Filter.Apply(query, filter).ToList();

            // Sub-families are loaded only when IncludeSubFamilies is explicitly true; null and
            // false both skip the extra queries.
            if (filter.IncludeSubFamilies.HasValue)
            {
                if (filter.IncludeSubFamilies.Value)
                {
                    AddSubFamilies(CompanyDatabase, ref result);
                }
            }

            return result;
        }

        /// <summary>
        /// Works on the Family objects already in the list, setting their child collections in
        /// place; the list itself is never replaced.
        /// </summary>
        private static void AddSubFamilies(DorneTiaDataContext CompanyDatabase, ref List<Web.API.Model.Files.Family> familiesList)
        {
            // Single throws unless exactly one general configuration row exists, so loading
            // sub-families depends on that row being present.
            var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();

            var maximumSubFamilyLevel = generalConfiguration.MaximumSubFamilyLevel;

            // Each level is loaded only while the configured maximum exceeds its depth. With a
            // maximum of 2, sub-families and sub-sub-families are filled and SubSubSubFamilies
            // stays unset. A maximum of 0 or less leaves every family untouched.
            if (maximumSubFamilyLevel > 0)
            {
                foreach (var family in familiesList)
                {
                    var subFamilies = from sf in CompanyDatabase.SubFamilies
                                      where sf.FamilyID == family.ID
                                      select new Web.API.Model.Files.SubFamily
                                      {
                                          ID = sf.ID,
                                          Code = sf.Code,
                                          Designation = sf.Designation
                                      };

                    family.SubFamilies = subFamilies.ToList();

                    // A family with no sub-families ends with SubFamilies set to null rather than
                    // an empty list, and the same rule holds at each deeper level, so callers must
                    // check for null.
                    if (family.SubFamilies.Any())
                    {
                        if (maximumSubFamilyLevel > 1)
                        {
                            foreach (var subFamily in family.SubFamilies)
                            {
                                var subSubFamilies = from ssf in CompanyDatabase.SubSubFamilies
                                                     where ssf.SubFamilyID == subFamily.ID
                                                     select new Web.API.Model.Files.SubSubFamily
                                                     {
                                                         ID = ssf.ID,
                                                         Code = ssf.Code,
                                                         Designation = ssf.Designation
                                                     };

                                subFamily.SubSubFamilies = subSubFamilies.ToList();

                                if (subFamily.SubSubFamilies.Any())
                                {
                                    if (maximumSubFamilyLevel > 2)
                                    {
                                        foreach (var subSubFamily in subFamily.SubSubFamilies)
                                        {
                                            var subSubSubFamilies = from sssf in CompanyDatabase.SubSubSubFamilies
                                                                    where sssf.SubSubFamilyID == subSubFamily.ID
                                                                    select new Web.API.Model.Files.SubSubSubFamily
                                                                    {
                                                                        ID = sssf.ID,
                                                                        Code = sssf.Code,
                                                                        Designation = sssf.Designation
                                                                    };

                                            subSubFamily.SubSubSubFamilies = subSubSubFamilies.ToList();

                                            if (!subSubFamily.SubSubSubFamilies.Any())
                                            {
                                                subSubFamily.SubSubSubFamilies = null;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    subFamily.SubSubFamilies = null;
                                }
                            }
                        }
                    }
                    else
                    {
                        family.SubFamilies = null;
                    }
                }
            }
        }
    }
}
