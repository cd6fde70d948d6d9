/*
 * Shapes the category list response, the single-category response and the filter that selects
 * categories. A Category nests its SubCategories, and the internal IDs on both levels stay out of
 * the JSON.
 */
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;

namespace Web.API.Model.Files
{
    public class CategoriesRS
    {
        /// <summary>
        /// The filter is carried alongside the list, so the response states the criteria that
        /// produced it.
        /// </summary>
        public List<Category> Categories;
        public CategoriesFilter Filter;
    }

    public class CategoryRS
    {
        public Category Category;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Category
    {
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
        public bool IsActive;
        public List<SubCategory> SubCategories;
    }

    /// <summary>
    /// Unlike Category, SubCategory has no null-omitting attribute, so a null Designation is
    /// written as null.
    /// </summary>
    public class SubCategory
    {
        [JsonIgnore]
        public int ID;
        public int Code;
        public string Designation;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class CategoriesFilter : BaseFilter
    {
        [Docs.VisibilityAttr(Docs.eVisibility.Hidden)]
        public int? ID { get; set; }
        public int? Code { get; set; }
        public string Designation { get; set; }
        public bool? IsActive { get; set; }
    }
}
