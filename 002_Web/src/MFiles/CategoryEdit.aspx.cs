using System;
using System.Collections.Generic;
using System.Linq;

namespace Web.MFiles
{
    /// <summary>
    /// Category edit page. Its subcategories are edited in a session copy, under
    /// SESSION_NAME_SUBCATEGORIES, shared with the subcategory list and edit windows.
    /// </summary>
    public partial class CategoryEdit : WebUIBasePage
    {
        public const string SESSION_NAME_SUBCATEGORIES = "CategorySubCategories";

        /// <summary>
        /// In-memory subcategory kept in session while the subcategory windows are open. UniqueID
        /// is local to one cSubCategories list. OriginalID is the database ID, or 0 until the
        /// subcategory is inserted. dicServiceZoneArticles holds the POS article selection per
        /// service zone ID.
        /// </summary>
        public class cSubCategory
        {
            private int parentUniqueID;
            public int OriginalID;
            public int UniqueID;
            public int Code;
            public String Designation;
            public eObjectStatus Status;
            public Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> dicServiceZoneArticles;

            public int ParentUniqueID
            {
                get { return parentUniqueID; }
            }

            public cSubCategory() { }

            /// <summary>
            /// A subcategory with originalID 0 starts as Inserted.
            /// </summary>
            public cSubCategory(int originalID, int parentUniqueID, int uniqueID, int code, String designation, Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> dicServiceZoneArticles)
            {
                this.OriginalID = originalID;
                this.UniqueID = uniqueID;
                this.parentUniqueID = parentUniqueID;
                this.Code = code;
                this.Designation = designation;
                this.dicServiceZoneArticles = dicServiceZoneArticles;

                if (originalID == 0)
                {
                    this.Status = eObjectStatus.Inserted;
                }
            }

            public bool Deleted
            {
                get { return this.Status == eObjectStatus.Deleted; }
            }
        }

        /// <summary>
        /// The subcategories of the edited category, keyed by a per-list counter that is never
        /// reused.
        /// </summary>
        public class cSubCategories
        {
            public Dictionary<int, cSubCategory> List = new Dictionary<int, cSubCategory>();
            public int LastUniqueID = 0;

            /// <summary>
            /// Returns the new UniqueID.
            /// </summary>
            public int Add(int originalID, int parentUniqueID, int code, String designation, Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> dicServiceZoneArticles)
            {
                this.LastUniqueID++;
                List.Add(this.LastUniqueID, new cSubCategory(originalID, parentUniqueID, this.LastUniqueID, code, designation, dicServiceZoneArticles));
                return this.LastUniqueID;
            }

            public Dictionary<int, cSubCategory>.ValueCollection GetAll()
            {
                return List.Values;
            }

            /// <summary>
            /// Returns null when the UniqueID is unknown.
            /// </summary>
            public cSubCategory GetFromUniqueID(int uniqueID)
            {
                cSubCategory returnValue;
                List.TryGetValue(uniqueID, out returnValue);
                return returnValue;
            }

            /// <summary>
            /// Ignores deleted subcategories, so a code freed by a delete can be used again.
            /// </summary>
            public cSubCategory GetFromCode(int parentUniqueID, int code)
            {
                return List.Values.SingleOrDefault(s => s.ParentUniqueID == parentUniqueID && !s.Deleted && s.Code == code);
            }

            /// <summary>
            /// Soft delete: the subcategory stays in the list with Deleted status so the category
            /// save can remove its database row. Returns false if the UniqueID is unknown.
            /// </summary>
            public bool DeleteFromID(int uniqueID)
            {
                cSubCategory found = this.GetFromUniqueID(uniqueID);

                if (found != null)
                {
                    found.Status = eObjectStatus.Deleted;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Next code under a parent is one above the highest live code, or 1 when there is
            /// none.
            /// </summary>
            public int GetNewCode(int parentUniqueID)
            {
                cSubCategory subCategoryWithGreaterCode =
                    List.Values.Where(s => s.ParentUniqueID == parentUniqueID && !s.Deleted).OrderByDescending(s => s.Code).FirstOrDefault();

                if (subCategoryWithGreaterCode != null)
                {
                    return subCategoryWithGreaterCode.Code + 1;
                }

                return 1;
            }
        }
    }
}
