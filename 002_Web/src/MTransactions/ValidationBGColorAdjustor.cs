/*
 * Marks inputs with a red border when validation fails. Validators are grouped by the control ID
 * they check, and their IsValid results are ANDed, so a single failure marks the control invalid.
 * The matching control is then found anywhere in the page tree and its inline border is rewritten.
 */
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MTransactions
{
    public class ValidationBGColorAdjustor
    {
        public static void SetBGColor(Page page)
        {
            // For example, two validators on txtName reporting true and false give txtName →
            // [true, false], which ANDs to invalid.
            var dict = new Dictionary<string, List<bool>>();
            foreach (BaseValidator validator in page.Validators)
            {
                if (dict.ContainsKey(validator.ControlToValidate))
                {
                    dict[validator.ControlToValidate].Add(validator.IsValid);
                }
                else
                {
                    dict[validator.ControlToValidate] = new List<bool> { validator.IsValid };
                }
            }

            foreach (var key in dict.Keys)
            {
                var isValid = true;
                foreach (var v in dict[key])
                {
                    isValid &= v;
                }

                Control ctrl = FindControlRecursive(page, key);
                if (ctrl != null)
                {
                    ManualValidate(ctrl, isValid);
                }
            }
        }
        /// <summary>
        /// Depth-first search that returns the first control whose ID matches, checking the root
        /// itself first. Returns null when there is no match.
        /// </summary>
        public static Control FindControlRecursive(Control root, string id)
        {
            if (root == null) return null;
            if (root.ID == id) return root;

            foreach (Control ctrl in root.Controls)
            {
                Control foundCtrl = FindControlRecursive(ctrl, id);
                if (foundCtrl != null) return foundCtrl;
            }

            return null;
        }

        /// <summary>
        /// Expects a WebControl. Border declarations written by earlier calls are removed first, so
        /// repeated calls do not pile up. For example, "width:100px" becomes "width:100px; border:
        /// 1px solid #ff0000;". A valid control gets a transparent 1px border.
        /// </summary>
        public static void ManualValidate(Control control, bool IsValid)
        {
            string style = "";
            if (((WebControl)control).Attributes["style"] != null)
            {
                style = ((WebControl)control).Attributes["style"];
                style = style.Replace(" border: 1px solid rgba(255, 255, 255, 0);", "");
                style = style.Replace(" border: 1px solid #ff0000;", "");
            }

            if (!style.EndsWith(";"))
            {
                style += ";";
            }

            if (IsValid)
            {
                style += " border: 1px solid rgba(255, 255, 255, 0);";
            }
            else
            {
                style += " border: 1px solid #ff0000;";
            }
            ((WebControl)control).Attributes["style"] = style;
        }
    }
}
