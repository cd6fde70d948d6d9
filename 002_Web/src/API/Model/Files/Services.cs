/*
 * Data shapes for user accounts, user groups and warehouses. The user account and group lists are
 * plain Lists, already materialized when the response is built, while the warehouse list is an
 * IQueryable that runs only when enumerated. Classes marked with ItemNullValueHandling.Ignore
 * leave null members out of the JSON, so optional parts such as the logged-in status, service
 * zones or access options disappear from the output when left unfilled. Unlike the other items and
 * filters here, UserGroup and UserGroupsFilter carry no JsonIgnore or VisibilityAttr on ID, so a
 * group's ID is written to the JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Web.API.Model.Files;
using DorneTia;
using Web.API.Docs;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class UserAccountsRS
    {
        public List<UserAccount> UserAccounts;
        public UserAccountsFilter Filter;
    }

    public class UserAccountRS
    {
        public UserAccount UserAccount;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class UserAccount
    {
        /// <summary>
        /// Excluded from the JSON output even though the rest of the account is serialized.
        /// </summary>
        [JsonIgnore]
        public int ID;
        public string UserName;
        public bool IsActive;
        public string UserLogin;
        public string Email;
        public string Phone;
        public int UserGroupID;
        public string UserGroupDesignation;
        /// <summary>
        /// Both nullable so they stay out of the JSON when not filled.
        /// </summary>
        public bool? LoggedIn;
        public DateTime? LoggedInDateTime;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class UserAccountsFilter : BaseFilter
    {
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }
        public string UserName { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// Nullable, so leaving it unset keeps it out of the serialized filter.
        /// </summary>
        public bool? IncludeLoggedStatus { get; set; }
    }

    public class UserGroupsRS
    {
        public List<UserGroup> UserGroups;
        public UserGroupsFilter Filter;
    }

    public class UserGroupRS
    {
        public UserGroup UserGroup;
    }

    public class UserAccessOption
    {
        public string ID { get; set; }
        /// <summary>
        /// Carries only the read permission for each option, not edit, insert or delete.
        /// </summary>
        public bool CanRead { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class UserGroup
    {
        public Int32 ID;
        public String Designation;
        public Boolean IsActive;
        public Int32 MaximumLoginAttempts;
        public Int32 MaximumConcurrentLogin;
        public Int32 MinutesToDeleteIdleUsers;
        public eUserGroupType Type;
        public String Email;
        /// <summary>
        /// Null lists are omitted from the JSON rather than written as null.
        /// </summary>
        public List<int> ServiceZonesCodes;
        public List<UserAccessOption> AccessOptions;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class UserGroupsFilter : BaseFilter
    {
        public int? ID { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
        public bool? IncludeServiceZones { get; set; }
        /// <summary>
        /// Option IDs are strings, matching the string ID of UserAccessOption.
        /// </summary>
        public List<string> AccessOptions { get; set; }
    }


    public class WarehousesRS
    {
        /// <summary>
        /// Deferred query like the other IQueryable lists; it runs when enumerated.
        /// </summary>
        public IQueryable<Warehouse> Warehouses;
        public WarehousesFilter Filter;
    }

    public class WarehouseRS
    {
        public Warehouse Warehouse;
    }

    public class Warehouse
    {
        /// <summary>
        /// Excluded from the JSON, so clients identify a warehouse by Code rather than ID.
        /// </summary>
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
        public string Suffix;
        public bool IsActive;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class WarehousesFilter : BaseFilter
    {
        [VisibilityAttr(eVisibility.Hidden)]
        public int? ID { get; set; }
        public int? Code { get; set; }
        public string Designation { get; set; }
        public string Suffix { get; set; }
        public bool? IsActive { get; set; }
    }
}
