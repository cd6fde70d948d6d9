namespace Web
{
    /*Classes needed to generate JSON*/
    class cQuestionAnswered
    {
        /// <summary>
        /// Field names serve as JSON keys, so renaming a field changes the generated output.
        /// </summary>
        public int id;
        public string question;
        public string html;
        public bool answered;
    }
}
