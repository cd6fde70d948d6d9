namespace Web
{
    /*Classes needed to generate JSON*/
    public class cPOSBatch
    {
        /// <summary>
        /// Field names serve as JSON keys, so renaming a field changes the generated output.
        /// </summary>
        public string ID;
        public string quantity;
    }
}
