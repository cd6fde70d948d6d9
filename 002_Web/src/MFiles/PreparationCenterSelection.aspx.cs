namespace Web.MFiles
{
    /// <summary>
    /// Preparation center selection window, opened from the service zone selection. For a fire
    /// reason (EditType FireReason) the selection is kept in session under
    /// SESSION_NAME_PREPARATION_CENTERS_SELECTION as a dictionary keyed by service zone ID, each
    /// holding the preparation centers keyed by their ID, and the fire reason edit page saves it on
    /// confirm.
    /// </summary>
    public partial class PreparationCenterSelection : WebUIBasePage
    {
        public const string SESSION_NAME_PREPARATION_CENTERS_SELECTION = "PreparationCentersSelection";

        public enum eEditType
        {
            FireReason = 0
        }

        /// <summary>
        /// One preparation center of a service zone. OriginalID is the stored link's ID, 0 when
        /// the center is not yet linked.
        /// </summary>
        public class cPreparationCenter
        {
            public int PreparationCenterID;
            public int OriginalID;
            public bool Selected;
        }
    }
}
