namespace Web.MFiles
{
    /// <summary>
    /// Family selection window. For a descriptive (EditType DescriptiveFamilies) the selection is
    /// kept in session under SESSION_NAME_FAMILY_SELECTION as a dictionary keyed by family ID, and
    /// the descriptive edit page saves it on confirm.
    /// </summary>
    public partial class FamilySelection : WebUIBasePage
    {
        public const string SESSION_NAME_FAMILY_SELECTION = "FamilySelection";

        public enum eEditType
        {
            DescriptiveFamilies = 0
        }

        /// <summary>
        /// One family of the selection. OriginalID is the stored link's ID, 0 when the family is
        /// not yet linked.
        /// </summary>
        public class cFamily
        {
            public int FamilyID;
            public int OriginalID;
            public bool Selected;
            public bool Print;
            public bool Changed;
        }
    }
}
