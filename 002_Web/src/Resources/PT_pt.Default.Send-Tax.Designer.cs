namespace Web.Resources {
    internal partial class PT_pt {

        internal static string DefaultSendDocumentEmailSubject {
            get {
                return ResourceManager.GetString("DefaultSendDocumentEmailSubject", resourceCulture);
            }
        }

        internal static string DefaultServiceZoneCode {
            get {
                return ResourceManager.GetString("DefaultServiceZoneCode", resourceCulture);
            }
        }

        internal static string DefaultServiceZoneDesignation {
            get {
                return ResourceManager.GetString("DefaultServiceZoneDesignation", resourceCulture);
            }
        }

        internal static string DefaultServiceZoneDocumentsHeader {
            get {
                return ResourceManager.GetString("DefaultServiceZoneDocumentsHeader", resourceCulture);
            }
        }

        internal static string DefaultSetInTable {
            get {
                return ResourceManager.GetString("DefaultSetInTable", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason1 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason1", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason10 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason10", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason11 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason11", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason12 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason12", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason13 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason13", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason14 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason14", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason15 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason15", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason16 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason16", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason17 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason17", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason18 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason18", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason19 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason19", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason2 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason2", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason20 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason20", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason21 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason21", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason22 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason22", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason23 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason23", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason24 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason24", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason25 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason25", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason26 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason26", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason27 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason27", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason28 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason28", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason29 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason29", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason3 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason3", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason30 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason30", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason31 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason31", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason32 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason32", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason33 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason33", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason34 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason34", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason35 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason35", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason36 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason36", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason37 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason37", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason38 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason38", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason39 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason39", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason4 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason4", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason5 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason5", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason6 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason6", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason7 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason7", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason8 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason8", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReason9 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReason9", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO1 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO1", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO10 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO10", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO11 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO11", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO12 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO12", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO13 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO13", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO14 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO14", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO15 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO15", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO16 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO16", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO17 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO17", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO18 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO18", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO19 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO19", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO2 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO2", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO20 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO20", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO21 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO21", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO22 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO22", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO23 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO23", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO24 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO24", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO25 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO25", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO26 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO26", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO27 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO27", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO28 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO28", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO29 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO29", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO3 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO3", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO30 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO30", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO31 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO31", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO32 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO32", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO33 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO33", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO34 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO34", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO35 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO35", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO36 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO36", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO37 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO37", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO38 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO38", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO39 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO39", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO4 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO4", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO5 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO5", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO6 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO6", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO7 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO7", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO8 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO8", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonAO9 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonAO9", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV1 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV1", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV10 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV10", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV11 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV11", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV12 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV12", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV13 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV13", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV14 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV14", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV15 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV15", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV16 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV16", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV17 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV17", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV18 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV18", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV19 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV19", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV2 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV2", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV20 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV20", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV21 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV21", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV3 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV3", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV4 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV4", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV5 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV5", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV6 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV6", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV7 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV7", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV8 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV8", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonCV9 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonCV9", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation11 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation11", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation12 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation12", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation13 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation13", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation14 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation14", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation15 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation15", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation16 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation16", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation17 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation17", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation18 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation18", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation19 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation19", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation20 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation20", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation21 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation21", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation22 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation22", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation23 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation23", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation26 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation26", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation27 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation27", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation28 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation28", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation29 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation29", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation30 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation30", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation31 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation31", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation32 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation32", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation33 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation33", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation34 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation34", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation35 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation35", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation36 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation36", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation37 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation37", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation38 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation38", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonExtraInformation39 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonExtraInformation39", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode1 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode1", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode10 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode10", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode11 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode11", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode12 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode12", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode13 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode13", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode14 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode14", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode15 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode15", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode16 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode16", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode17 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode17", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode18 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode18", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode19 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode19", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode2 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode2", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode20 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode20", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode21 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode21", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode22 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode22", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode23 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode23", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode24 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode24", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode25 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode25", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode26 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode26", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode27 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode27", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode3 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode3", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode4 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode4", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode5 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode5", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode6 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode6", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode7 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode7", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode8 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode8", resourceCulture);
            }
        }

        internal static string DefaultTaxExemptionReasonSAFTCode9 {
            get {
                return ResourceManager.GetString("DefaultTaxExemptionReasonSAFTCode9", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeCode {
            get {
                return ResourceManager.GetString("DefaultTaxFeeCode", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeDesignation {
            get {
                return ResourceManager.GetString("DefaultTaxFeeDesignation", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoREEECode {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoREEECode", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoREEEDesignation {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoREEEDesignation", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoREEETextWhenDemandedAndDeductibleOnPayment {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoREEETextWhenDemandedAndDeductibleOnPayment", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoREEETextWhenRevertToEntities {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoREEETextWhenRevertToEntities", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoValorCode {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoValorCode", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoValorDesignation {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoValorDesignation", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoValorTextWhenDemandedAndDeductibleOnPayment {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoValorTextWhenDemandedAndDeductibleOnPayment", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeEcoValorTextWhenRevertToEntities {
            get {
                return ResourceManager.GetString("DefaultTaxFeeEcoValorTextWhenRevertToEntities", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeRatePercentageExempt {
            get {
                return ResourceManager.GetString("DefaultTaxFeeRatePercentageExempt", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeRatePercentageMiddle {
            get {
                return ResourceManager.GetString("DefaultTaxFeeRatePercentageMiddle", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeRatePercentageNormal {
            get {
                return ResourceManager.GetString("DefaultTaxFeeRatePercentageNormal", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeRatePercentageReduced {
            get {
                return ResourceManager.GetString("DefaultTaxFeeRatePercentageReduced", resourceCulture);
            }
        }

        internal static string DefaultTaxFeeTextWhenCashAccountingScheme {
            get {
                return ResourceManager.GetString("DefaultTaxFeeTextWhenCashAccountingScheme", resourceCulture);
            }
        }
    }
}
