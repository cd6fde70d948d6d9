namespace Web
{
    /*
     * Classes oriented in collecting all the different types of data sents on POS MESSAGES
     */
    public class cProcessMessage
    {
        /// <summary>
        /// The field names are the short keys used in POS messages, so they must match what is
        /// sent. Nullable fields may be absent from a message.
        /// </summary>
        public string processtype;
        public int aid; //article id
        public double aqt; //article quantity
        public decimal? ap; //article price
        public int? ad1; //artilce field 1 (nr Bilhete)
        public int? ad2; //article field 2 (nr Auimentação)
        public int? ad3; //article field 3 (nr Animal)
        public int? ad4; //article field 4 (nr Utente)
        public int? ad5; //article field 5 (nr Bilhete (Toureiro) (1 ou 2 todos inteiro))
        public int? ad6; //article field 6 (nr Data (10102012))
        /// <summary>
        /// Example: 510 means 05H10.
        /// </summary>
        public int? ad7; //article field 7 (nr Hora (510 = 05H10) all numeric)
        public int? ad8; //article field 8 (nr Campanha)
        public int? ad9; //article field 9 (nr Nº documento)
        public string iN; //item name: snap field, because articlename is to long to send all the time in the post message
        public int? ERID; //entity responsability customer, if this field is not null then Entity customer will be set in his place when selected
        public string SN; //serial number
        public double d; //discount
        public string b; //Batch process
        public int isAnswer;
        public int aT; //article type
        public int idp;
        public int? hs; //has left
        public int? so; //sequence order
    }
}
