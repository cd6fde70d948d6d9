/*
 * Reads user groups from the company database into API models, narrowed by an optional filter. Get
 * builds one projected query, applies the filter's ID, designation and active-state conditions
 * plus the shared Filter.Apply step, then materializes the list. The list is then enriched in
 * place when the filter asks for it: AddServiceZones fills in service-zone codes, and
 * AddAccessOptions fills in read rights for the requested menu options. Both enrichers need Get's
 * materialized list, so they run after it.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Collections.Generic;

using ValleBex;
using CompanyDatabase = DorneTia;
using Model = Web.API.Model;
using static Web.WebUIBaseDefinitions;
using Web.BusinessFunctions;

namespace Web.API.Services.Files
{
    public class UserGroups
    {
        public static List<Model.Files.UserGroup> Get(CompanyDatabase.DorneTiaDataContext CompanyDatabase, Model.Files.UserGroupsFilter filter, cApplicationInfo applicationInfo, Company company)
        {
            // ServiceZonesCodes and AccessOptions start as null; they stay null unless an enricher
            // below sets them.
            IQueryable<Model.Files.UserGroup> query = (from ug in CompanyDatabase.UserGroups select new Model.Files.UserGroup() { ID = ug.ID, Designation = ug.Designation, IsActive = ug.IsActive, MaximumLoginAttempts = ug.MaximumLoginAttempts, MaximumConcurrentLogin = ug.MaximumConcurrentLogin, MinutesToDeleteIdleUsers = ug.MinutesToDeleteIdleUsers, Type = (eUserGroupType)ug.Type, Email = ug.Email, ServiceZonesCodes = null, AccessOptions = null });

            if (filter != null)
            {
                if (filter.ID.HasValue)
                {
                    query = query.Where(c => c.ID == filter.ID);
                }
                if (filter.Designation.HasContent())
                {
                    // A designation matches when the filter text appears anywhere in it, for
                    // example "Sales" matches "Field Sales Team".
                    query = query.Where(c => (c.Designation.IndexOf(filter.Designation) >= 0));
                }
                if (filter.IsActive.HasValue)
                {
                    query = query.Where(c => (c.IsActive == filter.IsActive));
                }
            }
            else
            {
                // Later steps read filter properties, so a null filter is replaced by a default
                // one with nothing set.
                filter = new Model.Files.UserGroupsFilter();
            }

            // Filter.Apply receives the already narrowed query and the filter, and ToList executes
            // it once here.
            List<Model.Files.UserGroup> userGroupsList = Filter.Apply<Model.Files.UserGroup>(query, filter).ToList();

            // Service zones are added only when IncludeServiceZones is explicitly true; null or
            // false skips it.
            if (filter.IncludeServiceZones.HasValue)
            {
                if (filter.IncludeServiceZones.Value)
                {
                    AddServiceZones(CompanyDatabase, ref userGroupsList);
                }
            }

            // A null or empty option list leaves AccessOptions null on every group.
            if (filter.AccessOptions != null && filter.AccessOptions.Any())
            {
                AddAccessOptions(CompanyDatabase, applicationInfo, company, filter.AccessOptions, ref userGroupsList);
            }

            return userGroupsList;
        }

        #region Private Methods

        /// <summary>
        /// For each group, collects the codes of active service zones that are not linked to that
        /// group through its service-zone access rows.
        /// </summary>
        private static void AddServiceZones(CompanyDatabase.DorneTiaDataContext CompanyDatabase, ref List<Model.Files.UserGroup> userGroupsList)
        {
            var activeServiceZonesCodes = CompanyDatabase.ServiceZones.Where(sz => sz.IsActive == true).Select(sz => sz.Code);

            foreach (var userGroup in userGroupsList)
            {
                // Only access rows for this group, module "moduleServiceZone" and option type
                // ServiceZone count as assignments.
                var assignedServiceZonesCodes = CompanyDatabase.UserGroupAccesses.Join(CompanyDatabase.ServiceZones,
                                                                               usa => usa.ServiceZoneID,
                                                                                sz => sz.ID,
                                                                                (usa, sz) => new { usa, sz }).
                                                                            Where(temp => temp.usa.UserGroupID == userGroup.ID && temp.usa.ModuleID == "moduleServiceZone" && temp.usa.OptionType == eUserGroupAccessOptionType.ServiceZone.AsByte()).
                                                                            Select(temp => temp.sz.Code);

                // For example, active zones A, B and C with B assigned gives A and C.
                var serviceZonesCodes = activeServiceZonesCodes.Except(assignedServiceZonesCodes);

                // When every active zone is assigned, ServiceZonesCodes keeps its null value
                // rather than becoming an empty list.
                if (serviceZonesCodes.Any())
                {
                    userGroup.ServiceZonesCodes = serviceZonesCodes.ToList();
                }
            }
        }

        private static void AddAccessOptions(CompanyDatabase.DorneTiaDataContext CompanyDatabase, cApplicationInfo applicationInfo, Company company, List<string> accessOptions, ref List<Model.Files.UserGroup> userGroupsList)
        {
            // Single requires exactly one general configuration row and throws otherwise.
            var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            // All access rows are loaded once and reused for every group and option check.
            var userGroupAccesses = CompanyDatabase.UserGroupAccesses.ToList();
            var certificationCountry = CertificationTools.GetCertificationCountry(new BFCountry(CompanyDatabase).GetCountryCodeFromID(company.CountryID));

            foreach (var userGroup in userGroupsList)
            {
                userGroup.AccessOptions = new List<Model.Files.UserAccessOption>();

                foreach (var accessOption in accessOptions)
                {
                    Global.IsMenuOptionAvailable(false, CompanyDatabase, company.Number, certificationCountry, applicationInfo, false, null,
                                                 accessOption, userGroup.ID, out cPageOptionAccess pageOptionAccess,
                                                 generalConfiguration.ApplyGDPR,
                                                 generalConfiguration.TAComercialv2SendDocuments,
                                                 userGroupAccesses);

                    // Entries follow the order of accessOptions, one per requested option, holding
                    // only the read right.
                    userGroup.AccessOptions.Add(new Model.Files.UserAccessOption() { ID = accessOption, CanRead = pageOptionAccess.CanRead });
                }

                // Because Get passes only a non-empty option list, this reset applies only when
                // accessOptions is empty.
                if (!userGroup.AccessOptions.Any())
                {
                    userGroup.AccessOptions = null;
                }
            }
        }

        #endregion
    }
}
