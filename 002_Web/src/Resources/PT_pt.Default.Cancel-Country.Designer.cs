namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string DefaultCancelReasonNoMoney {
            get {
                return ResourceManager.GetString("DefaultCancelReasonNoMoney", resourceCulture);
            }
        }
        
        internal static string DefaultCancelReasonRuined {
            get {
                return ResourceManager.GetString("DefaultCancelReasonRuined", resourceCulture);
            }
        }
        
        internal static string DefaultCashDrawerExternalFileDesignation {
            get {
                return ResourceManager.GetString("DefaultCashDrawerExternalFileDesignation", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyAddress {
            get {
                return ResourceManager.GetString("DefaultCompanyAddress", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyComercialDesignation {
            get {
                return ResourceManager.GetString("DefaultCompanyComercialDesignation", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyComercialRegistration {
            get {
                return ResourceManager.GetString("DefaultCompanyComercialRegistration", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyCountryCode {
            get {
                return ResourceManager.GetString("DefaultCompanyCountryCode", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyDemoComercialDesignation {
            get {
                return ResourceManager.GetString("DefaultCompanyDemoComercialDesignation", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyDemoEntityName {
            get {
                return ResourceManager.GetString("DefaultCompanyDemoEntityName", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyDemoTaxPayerID {
            get {
                return ResourceManager.GetString("DefaultCompanyDemoTaxPayerID", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyLocation {
            get {
                return ResourceManager.GetString("DefaultCompanyLocation", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyRegisterDesignation {
            get {
                return ResourceManager.GetString("DefaultCompanyRegisterDesignation", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyTaxPayerID {
            get {
                return ResourceManager.GetString("DefaultCompanyTaxPayerID", resourceCulture);
            }
        }
        
        internal static string DefaultCompanyZipCode {
            get {
                return ResourceManager.GetString("DefaultCompanyZipCode", resourceCulture);
            }
        }
        
        internal static string DefaultCountry1 {
            get {
                return ResourceManager.GetString("DefaultCountry1", resourceCulture);
            }
        }
        
        internal static string DefaultCountry10 {
            get {
                return ResourceManager.GetString("DefaultCountry10", resourceCulture);
            }
        }
        
        internal static string DefaultCountry100 {
            get {
                return ResourceManager.GetString("DefaultCountry100", resourceCulture);
            }
        }
        
        internal static string DefaultCountry101 {
            get {
                return ResourceManager.GetString("DefaultCountry101", resourceCulture);
            }
        }
        
        internal static string DefaultCountry102 {
            get {
                return ResourceManager.GetString("DefaultCountry102", resourceCulture);
            }
        }
        
        internal static string DefaultCountry103 {
            get {
                return ResourceManager.GetString("DefaultCountry103", resourceCulture);
            }
        }
        
        internal static string DefaultCountry104 {
            get {
                return ResourceManager.GetString("DefaultCountry104", resourceCulture);
            }
        }
        
        internal static string DefaultCountry105 {
            get {
                return ResourceManager.GetString("DefaultCountry105", resourceCulture);
            }
        }
        
        internal static string DefaultCountry106 {
            get {
                return ResourceManager.GetString("DefaultCountry106", resourceCulture);
            }
        }
        
        internal static string DefaultCountry107 {
            get {
                return ResourceManager.GetString("DefaultCountry107", resourceCulture);
            }
        }
        
        internal static string DefaultCountry108 {
            get {
                return ResourceManager.GetString("DefaultCountry108", resourceCulture);
            }
        }
        
        internal static string DefaultCountry109 {
            get {
                return ResourceManager.GetString("DefaultCountry109", resourceCulture);
            }
        }
        
        internal static string DefaultCountry11 {
            get {
                return ResourceManager.GetString("DefaultCountry11", resourceCulture);
            }
        }
        
        internal static string DefaultCountry110 {
            get {
                return ResourceManager.GetString("DefaultCountry110", resourceCulture);
            }
        }
        
        internal static string DefaultCountry111 {
            get {
                return ResourceManager.GetString("DefaultCountry111", resourceCulture);
            }
        }
        
        internal static string DefaultCountry112 {
            get {
                return ResourceManager.GetString("DefaultCountry112", resourceCulture);
            }
        }
        
        internal static string DefaultCountry113 {
            get {
                return ResourceManager.GetString("DefaultCountry113", resourceCulture);
            }
        }
        
        internal static string DefaultCountry114 {
            get {
                return ResourceManager.GetString("DefaultCountry114", resourceCulture);
            }
        }
        
        internal static string DefaultCountry115 {
            get {
                return ResourceManager.GetString("DefaultCountry115", resourceCulture);
            }
        }
        
        internal static string DefaultCountry116 {
            get {
                return ResourceManager.GetString("DefaultCountry116", resourceCulture);
            }
        }
        
        internal static string DefaultCountry117 {
            get {
                return ResourceManager.GetString("DefaultCountry117", resourceCulture);
            }
        }
        
        internal static string DefaultCountry118 {
            get {
                return ResourceManager.GetString("DefaultCountry118", resourceCulture);
            }
        }
        
        internal static string DefaultCountry119 {
            get {
                return ResourceManager.GetString("DefaultCountry119", resourceCulture);
            }
        }
        
        internal static string DefaultCountry12 {
            get {
                return ResourceManager.GetString("DefaultCountry12", resourceCulture);
            }
        }
        
        internal static string DefaultCountry120 {
            get {
                return ResourceManager.GetString("DefaultCountry120", resourceCulture);
            }
        }
        
        internal static string DefaultCountry121 {
            get {
                return ResourceManager.GetString("DefaultCountry121", resourceCulture);
            }
        }
        
        internal static string DefaultCountry122 {
            get {
                return ResourceManager.GetString("DefaultCountry122", resourceCulture);
            }
        }
        
        internal static string DefaultCountry123 {
            get {
                return ResourceManager.GetString("DefaultCountry123", resourceCulture);
            }
        }
        
        internal static string DefaultCountry124 {
            get {
                return ResourceManager.GetString("DefaultCountry124", resourceCulture);
            }
        }
        
        internal static string DefaultCountry125 {
            get {
                return ResourceManager.GetString("DefaultCountry125", resourceCulture);
            }
        }
        
        internal static string DefaultCountry126 {
            get {
                return ResourceManager.GetString("DefaultCountry126", resourceCulture);
            }
        }
        
        internal static string DefaultCountry127 {
            get {
                return ResourceManager.GetString("DefaultCountry127", resourceCulture);
            }
        }
        
        internal static string DefaultCountry128 {
            get {
                return ResourceManager.GetString("DefaultCountry128", resourceCulture);
            }
        }
        
        internal static string DefaultCountry129 {
            get {
                return ResourceManager.GetString("DefaultCountry129", resourceCulture);
            }
        }
        
        internal static string DefaultCountry13 {
            get {
                return ResourceManager.GetString("DefaultCountry13", resourceCulture);
            }
        }
        
        internal static string DefaultCountry130 {
            get {
                return ResourceManager.GetString("DefaultCountry130", resourceCulture);
            }
        }
        
        internal static string DefaultCountry131 {
            get {
                return ResourceManager.GetString("DefaultCountry131", resourceCulture);
            }
        }
        
        internal static string DefaultCountry132 {
            get {
                return ResourceManager.GetString("DefaultCountry132", resourceCulture);
            }
        }
        
        internal static string DefaultCountry133 {
            get {
                return ResourceManager.GetString("DefaultCountry133", resourceCulture);
            }
        }
        
        internal static string DefaultCountry134 {
            get {
                return ResourceManager.GetString("DefaultCountry134", resourceCulture);
            }
        }
        
        internal static string DefaultCountry135 {
            get {
                return ResourceManager.GetString("DefaultCountry135", resourceCulture);
            }
        }
        
        internal static string DefaultCountry136 {
            get {
                return ResourceManager.GetString("DefaultCountry136", resourceCulture);
            }
        }
        
        internal static string DefaultCountry137 {
            get {
                return ResourceManager.GetString("DefaultCountry137", resourceCulture);
            }
        }
        
        internal static string DefaultCountry138 {
            get {
                return ResourceManager.GetString("DefaultCountry138", resourceCulture);
            }
        }
        
        internal static string DefaultCountry139 {
            get {
                return ResourceManager.GetString("DefaultCountry139", resourceCulture);
            }
        }
        
        internal static string DefaultCountry14 {
            get {
                return ResourceManager.GetString("DefaultCountry14", resourceCulture);
            }
        }
        
        internal static string DefaultCountry140 {
            get {
                return ResourceManager.GetString("DefaultCountry140", resourceCulture);
            }
        }
        
        internal static string DefaultCountry141 {
            get {
                return ResourceManager.GetString("DefaultCountry141", resourceCulture);
            }
        }
        
        internal static string DefaultCountry142 {
            get {
                return ResourceManager.GetString("DefaultCountry142", resourceCulture);
            }
        }
        
        internal static string DefaultCountry143 {
            get {
                return ResourceManager.GetString("DefaultCountry143", resourceCulture);
            }
        }
        
        internal static string DefaultCountry144 {
            get {
                return ResourceManager.GetString("DefaultCountry144", resourceCulture);
            }
        }
        
        internal static string DefaultCountry145 {
            get {
                return ResourceManager.GetString("DefaultCountry145", resourceCulture);
            }
        }
        
        internal static string DefaultCountry146 {
            get {
                return ResourceManager.GetString("DefaultCountry146", resourceCulture);
            }
        }
        
        internal static string DefaultCountry147 {
            get {
                return ResourceManager.GetString("DefaultCountry147", resourceCulture);
            }
        }
        
        internal static string DefaultCountry148 {
            get {
                return ResourceManager.GetString("DefaultCountry148", resourceCulture);
            }
        }
        
        internal static string DefaultCountry149 {
            get {
                return ResourceManager.GetString("DefaultCountry149", resourceCulture);
            }
        }
        
        internal static string DefaultCountry15 {
            get {
                return ResourceManager.GetString("DefaultCountry15", resourceCulture);
            }
        }
        
        internal static string DefaultCountry150 {
            get {
                return ResourceManager.GetString("DefaultCountry150", resourceCulture);
            }
        }
        
        internal static string DefaultCountry151 {
            get {
                return ResourceManager.GetString("DefaultCountry151", resourceCulture);
            }
        }
        
        internal static string DefaultCountry152 {
            get {
                return ResourceManager.GetString("DefaultCountry152", resourceCulture);
            }
        }
        
        internal static string DefaultCountry153 {
            get {
                return ResourceManager.GetString("DefaultCountry153", resourceCulture);
            }
        }
        
        internal static string DefaultCountry154 {
            get {
                return ResourceManager.GetString("DefaultCountry154", resourceCulture);
            }
        }
        
        internal static string DefaultCountry155 {
            get {
                return ResourceManager.GetString("DefaultCountry155", resourceCulture);
            }
        }
        
        internal static string DefaultCountry156 {
            get {
                return ResourceManager.GetString("DefaultCountry156", resourceCulture);
            }
        }
        
        internal static string DefaultCountry157 {
            get {
                return ResourceManager.GetString("DefaultCountry157", resourceCulture);
            }
        }
        
        internal static string DefaultCountry158 {
            get {
                return ResourceManager.GetString("DefaultCountry158", resourceCulture);
            }
        }
        
        internal static string DefaultCountry159 {
            get {
                return ResourceManager.GetString("DefaultCountry159", resourceCulture);
            }
        }
        
        internal static string DefaultCountry16 {
            get {
                return ResourceManager.GetString("DefaultCountry16", resourceCulture);
            }
        }
        
        internal static string DefaultCountry160 {
            get {
                return ResourceManager.GetString("DefaultCountry160", resourceCulture);
            }
        }
        
        internal static string DefaultCountry161 {
            get {
                return ResourceManager.GetString("DefaultCountry161", resourceCulture);
            }
        }
        
        internal static string DefaultCountry162 {
            get {
                return ResourceManager.GetString("DefaultCountry162", resourceCulture);
            }
        }
        
        internal static string DefaultCountry163 {
            get {
                return ResourceManager.GetString("DefaultCountry163", resourceCulture);
            }
        }
        
        internal static string DefaultCountry164 {
            get {
                return ResourceManager.GetString("DefaultCountry164", resourceCulture);
            }
        }
        
        internal static string DefaultCountry165 {
            get {
                return ResourceManager.GetString("DefaultCountry165", resourceCulture);
            }
        }
        
        internal static string DefaultCountry166 {
            get {
                return ResourceManager.GetString("DefaultCountry166", resourceCulture);
            }
        }
        
        internal static string DefaultCountry167 {
            get {
                return ResourceManager.GetString("DefaultCountry167", resourceCulture);
            }
        }
        
        internal static string DefaultCountry168 {
            get {
                return ResourceManager.GetString("DefaultCountry168", resourceCulture);
            }
        }
        
        internal static string DefaultCountry169 {
            get {
                return ResourceManager.GetString("DefaultCountry169", resourceCulture);
            }
        }
        
        internal static string DefaultCountry17 {
            get {
                return ResourceManager.GetString("DefaultCountry17", resourceCulture);
            }
        }
        
        internal static string DefaultCountry170 {
            get {
                return ResourceManager.GetString("DefaultCountry170", resourceCulture);
            }
        }
        
        internal static string DefaultCountry171 {
            get {
                return ResourceManager.GetString("DefaultCountry171", resourceCulture);
            }
        }
        
        internal static string DefaultCountry172 {
            get {
                return ResourceManager.GetString("DefaultCountry172", resourceCulture);
            }
        }
        
        internal static string DefaultCountry173 {
            get {
                return ResourceManager.GetString("DefaultCountry173", resourceCulture);
            }
        }
        
        internal static string DefaultCountry174 {
            get {
                return ResourceManager.GetString("DefaultCountry174", resourceCulture);
            }
        }
        
        internal static string DefaultCountry175 {
            get {
                return ResourceManager.GetString("DefaultCountry175", resourceCulture);
            }
        }
        
        internal static string DefaultCountry176 {
            get {
                return ResourceManager.GetString("DefaultCountry176", resourceCulture);
            }
        }
        
        internal static string DefaultCountry177 {
            get {
                return ResourceManager.GetString("DefaultCountry177", resourceCulture);
            }
        }
        
        internal static string DefaultCountry178 {
            get {
                return ResourceManager.GetString("DefaultCountry178", resourceCulture);
            }
        }
        
        internal static string DefaultCountry179 {
            get {
                return ResourceManager.GetString("DefaultCountry179", resourceCulture);
            }
        }
        
        internal static string DefaultCountry18 {
            get {
                return ResourceManager.GetString("DefaultCountry18", resourceCulture);
            }
        }
        
        internal static string DefaultCountry180 {
            get {
                return ResourceManager.GetString("DefaultCountry180", resourceCulture);
            }
        }
        
        internal static string DefaultCountry181 {
            get {
                return ResourceManager.GetString("DefaultCountry181", resourceCulture);
            }
        }
        
        internal static string DefaultCountry182 {
            get {
                return ResourceManager.GetString("DefaultCountry182", resourceCulture);
            }
        }
        
        internal static string DefaultCountry183 {
            get {
                return ResourceManager.GetString("DefaultCountry183", resourceCulture);
            }
        }
        
        internal static string DefaultCountry184 {
            get {
                return ResourceManager.GetString("DefaultCountry184", resourceCulture);
            }
        }
        
        internal static string DefaultCountry185 {
            get {
                return ResourceManager.GetString("DefaultCountry185", resourceCulture);
            }
        }
        
        internal static string DefaultCountry186 {
            get {
                return ResourceManager.GetString("DefaultCountry186", resourceCulture);
            }
        }
        
        internal static string DefaultCountry187 {
            get {
                return ResourceManager.GetString("DefaultCountry187", resourceCulture);
            }
        }
        
        internal static string DefaultCountry188 {
            get {
                return ResourceManager.GetString("DefaultCountry188", resourceCulture);
            }
        }
        
        internal static string DefaultCountry189 {
            get {
                return ResourceManager.GetString("DefaultCountry189", resourceCulture);
            }
        }
        
        internal static string DefaultCountry19 {
            get {
                return ResourceManager.GetString("DefaultCountry19", resourceCulture);
            }
        }
        
        internal static string DefaultCountry190 {
            get {
                return ResourceManager.GetString("DefaultCountry190", resourceCulture);
            }
        }
        
        internal static string DefaultCountry191 {
            get {
                return ResourceManager.GetString("DefaultCountry191", resourceCulture);
            }
        }
        
        internal static string DefaultCountry192 {
            get {
                return ResourceManager.GetString("DefaultCountry192", resourceCulture);
            }
        }
        
        internal static string DefaultCountry193 {
            get {
                return ResourceManager.GetString("DefaultCountry193", resourceCulture);
            }
        }
        
        internal static string DefaultCountry194 {
            get {
                return ResourceManager.GetString("DefaultCountry194", resourceCulture);
            }
        }
        
        internal static string DefaultCountry195 {
            get {
                return ResourceManager.GetString("DefaultCountry195", resourceCulture);
            }
        }
        
        internal static string DefaultCountry196 {
            get {
                return ResourceManager.GetString("DefaultCountry196", resourceCulture);
            }
        }
        
        internal static string DefaultCountry197 {
            get {
                return ResourceManager.GetString("DefaultCountry197", resourceCulture);
            }
        }
        
        internal static string DefaultCountry198 {
            get {
                return ResourceManager.GetString("DefaultCountry198", resourceCulture);
            }
        }
        
        internal static string DefaultCountry199 {
            get {
                return ResourceManager.GetString("DefaultCountry199", resourceCulture);
            }
        }
        
        internal static string DefaultCountry2 {
            get {
                return ResourceManager.GetString("DefaultCountry2", resourceCulture);
            }
        }
        
        internal static string DefaultCountry20 {
            get {
                return ResourceManager.GetString("DefaultCountry20", resourceCulture);
            }
        }
        
        internal static string DefaultCountry200 {
            get {
                return ResourceManager.GetString("DefaultCountry200", resourceCulture);
            }
        }
        
        internal static string DefaultCountry201 {
            get {
                return ResourceManager.GetString("DefaultCountry201", resourceCulture);
            }
        }
        
        internal static string DefaultCountry202 {
            get {
                return ResourceManager.GetString("DefaultCountry202", resourceCulture);
            }
        }
        
        internal static string DefaultCountry203 {
            get {
                return ResourceManager.GetString("DefaultCountry203", resourceCulture);
            }
        }
        
        internal static string DefaultCountry204 {
            get {
                return ResourceManager.GetString("DefaultCountry204", resourceCulture);
            }
        }
        
        internal static string DefaultCountry205 {
            get {
                return ResourceManager.GetString("DefaultCountry205", resourceCulture);
            }
        }
        
        internal static string DefaultCountry206 {
            get {
                return ResourceManager.GetString("DefaultCountry206", resourceCulture);
            }
        }
        
        internal static string DefaultCountry207 {
            get {
                return ResourceManager.GetString("DefaultCountry207", resourceCulture);
            }
        }
        
        internal static string DefaultCountry208 {
            get {
                return ResourceManager.GetString("DefaultCountry208", resourceCulture);
            }
        }
        
        internal static string DefaultCountry209 {
            get {
                return ResourceManager.GetString("DefaultCountry209", resourceCulture);
            }
        }
        
        internal static string DefaultCountry21 {
            get {
                return ResourceManager.GetString("DefaultCountry21", resourceCulture);
            }
        }
        
        internal static string DefaultCountry210 {
            get {
                return ResourceManager.GetString("DefaultCountry210", resourceCulture);
            }
        }
        
        internal static string DefaultCountry211 {
            get {
                return ResourceManager.GetString("DefaultCountry211", resourceCulture);
            }
        }
        
        internal static string DefaultCountry212 {
            get {
                return ResourceManager.GetString("DefaultCountry212", resourceCulture);
            }
        }
        
        internal static string DefaultCountry213 {
            get {
                return ResourceManager.GetString("DefaultCountry213", resourceCulture);
            }
        }
        
        internal static string DefaultCountry214 {
            get {
                return ResourceManager.GetString("DefaultCountry214", resourceCulture);
            }
        }
        
        internal static string DefaultCountry215 {
            get {
                return ResourceManager.GetString("DefaultCountry215", resourceCulture);
            }
        }
        
        internal static string DefaultCountry216 {
            get {
                return ResourceManager.GetString("DefaultCountry216", resourceCulture);
            }
        }
        
        internal static string DefaultCountry217 {
            get {
                return ResourceManager.GetString("DefaultCountry217", resourceCulture);
            }
        }
        
        internal static string DefaultCountry218 {
            get {
                return ResourceManager.GetString("DefaultCountry218", resourceCulture);
            }
        }
        
        internal static string DefaultCountry219 {
            get {
                return ResourceManager.GetString("DefaultCountry219", resourceCulture);
            }
        }
        
        internal static string DefaultCountry22 {
            get {
                return ResourceManager.GetString("DefaultCountry22", resourceCulture);
            }
        }
        
        internal static string DefaultCountry220 {
            get {
                return ResourceManager.GetString("DefaultCountry220", resourceCulture);
            }
        }
        
        internal static string DefaultCountry221 {
            get {
                return ResourceManager.GetString("DefaultCountry221", resourceCulture);
            }
        }
        
        internal static string DefaultCountry222 {
            get {
                return ResourceManager.GetString("DefaultCountry222", resourceCulture);
            }
        }
        
        internal static string DefaultCountry223 {
            get {
                return ResourceManager.GetString("DefaultCountry223", resourceCulture);
            }
        }
        
        internal static string DefaultCountry224 {
            get {
                return ResourceManager.GetString("DefaultCountry224", resourceCulture);
            }
        }
        
        internal static string DefaultCountry225 {
            get {
                return ResourceManager.GetString("DefaultCountry225", resourceCulture);
            }
        }
        
        internal static string DefaultCountry226 {
            get {
                return ResourceManager.GetString("DefaultCountry226", resourceCulture);
            }
        }
        
        internal static string DefaultCountry227 {
            get {
                return ResourceManager.GetString("DefaultCountry227", resourceCulture);
            }
        }
        
        internal static string DefaultCountry228 {
            get {
                return ResourceManager.GetString("DefaultCountry228", resourceCulture);
            }
        }
        
        internal static string DefaultCountry229 {
            get {
                return ResourceManager.GetString("DefaultCountry229", resourceCulture);
            }
        }
        
        internal static string DefaultCountry23 {
            get {
                return ResourceManager.GetString("DefaultCountry23", resourceCulture);
            }
        }
        
        internal static string DefaultCountry230 {
            get {
                return ResourceManager.GetString("DefaultCountry230", resourceCulture);
            }
        }
        
        internal static string DefaultCountry231 {
            get {
                return ResourceManager.GetString("DefaultCountry231", resourceCulture);
            }
        }
        
        internal static string DefaultCountry232 {
            get {
                return ResourceManager.GetString("DefaultCountry232", resourceCulture);
            }
        }
        
        internal static string DefaultCountry233 {
            get {
                return ResourceManager.GetString("DefaultCountry233", resourceCulture);
            }
        }
        
        internal static string DefaultCountry234 {
            get {
                return ResourceManager.GetString("DefaultCountry234", resourceCulture);
            }
        }
        
        internal static string DefaultCountry235 {
            get {
                return ResourceManager.GetString("DefaultCountry235", resourceCulture);
            }
        }
        
        internal static string DefaultCountry236 {
            get {
                return ResourceManager.GetString("DefaultCountry236", resourceCulture);
            }
        }
        
        internal static string DefaultCountry237 {
            get {
                return ResourceManager.GetString("DefaultCountry237", resourceCulture);
            }
        }
        
        internal static string DefaultCountry238 {
            get {
                return ResourceManager.GetString("DefaultCountry238", resourceCulture);
            }
        }
        
        internal static string DefaultCountry239 {
            get {
                return ResourceManager.GetString("DefaultCountry239", resourceCulture);
            }
        }
        
        internal static string DefaultCountry24 {
            get {
                return ResourceManager.GetString("DefaultCountry24", resourceCulture);
            }
        }
        
        internal static string DefaultCountry240 {
            get {
                return ResourceManager.GetString("DefaultCountry240", resourceCulture);
            }
        }
        
        internal static string DefaultCountry241 {
            get {
                return ResourceManager.GetString("DefaultCountry241", resourceCulture);
            }
        }
        
        internal static string DefaultCountry242 {
            get {
                return ResourceManager.GetString("DefaultCountry242", resourceCulture);
            }
        }
        
        internal static string DefaultCountry243 {
            get {
                return ResourceManager.GetString("DefaultCountry243", resourceCulture);
            }
        }
        
        internal static string DefaultCountry244 {
            get {
                return ResourceManager.GetString("DefaultCountry244", resourceCulture);
            }
        }
        
        internal static string DefaultCountry245 {
            get {
                return ResourceManager.GetString("DefaultCountry245", resourceCulture);
            }
        }
        
        internal static string DefaultCountry246 {
            get {
                return ResourceManager.GetString("DefaultCountry246", resourceCulture);
            }
        }
        
        internal static string DefaultCountry25 {
            get {
                return ResourceManager.GetString("DefaultCountry25", resourceCulture);
            }
        }
        
        internal static string DefaultCountry26 {
            get {
                return ResourceManager.GetString("DefaultCountry26", resourceCulture);
            }
        }
        
        internal static string DefaultCountry27 {
            get {
                return ResourceManager.GetString("DefaultCountry27", resourceCulture);
            }
        }
        
        internal static string DefaultCountry28 {
            get {
                return ResourceManager.GetString("DefaultCountry28", resourceCulture);
            }
        }
        
        internal static string DefaultCountry29 {
            get {
                return ResourceManager.GetString("DefaultCountry29", resourceCulture);
            }
        }
        
        internal static string DefaultCountry3 {
            get {
                return ResourceManager.GetString("DefaultCountry3", resourceCulture);
            }
        }
        
        internal static string DefaultCountry30 {
            get {
                return ResourceManager.GetString("DefaultCountry30", resourceCulture);
            }
        }
        
        internal static string DefaultCountry31 {
            get {
                return ResourceManager.GetString("DefaultCountry31", resourceCulture);
            }
        }
        
        internal static string DefaultCountry32 {
            get {
                return ResourceManager.GetString("DefaultCountry32", resourceCulture);
            }
        }
        
        internal static string DefaultCountry33 {
            get {
                return ResourceManager.GetString("DefaultCountry33", resourceCulture);
            }
        }
        
        internal static string DefaultCountry34 {
            get {
                return ResourceManager.GetString("DefaultCountry34", resourceCulture);
            }
        }
        
        internal static string DefaultCountry35 {
            get {
                return ResourceManager.GetString("DefaultCountry35", resourceCulture);
            }
        }
        
        internal static string DefaultCountry36 {
            get {
                return ResourceManager.GetString("DefaultCountry36", resourceCulture);
            }
        }
        
        internal static string DefaultCountry37 {
            get {
                return ResourceManager.GetString("DefaultCountry37", resourceCulture);
            }
        }
        
        internal static string DefaultCountry38 {
            get {
                return ResourceManager.GetString("DefaultCountry38", resourceCulture);
            }
        }
        
        internal static string DefaultCountry39 {
            get {
                return ResourceManager.GetString("DefaultCountry39", resourceCulture);
            }
        }
        
        internal static string DefaultCountry4 {
            get {
                return ResourceManager.GetString("DefaultCountry4", resourceCulture);
            }
        }
        
        internal static string DefaultCountry40 {
            get {
                return ResourceManager.GetString("DefaultCountry40", resourceCulture);
            }
        }
        
        internal static string DefaultCountry41 {
            get {
                return ResourceManager.GetString("DefaultCountry41", resourceCulture);
            }
        }
        
        internal static string DefaultCountry42 {
            get {
                return ResourceManager.GetString("DefaultCountry42", resourceCulture);
            }
        }
        
        internal static string DefaultCountry43 {
            get {
                return ResourceManager.GetString("DefaultCountry43", resourceCulture);
            }
        }
        
        internal static string DefaultCountry44 {
            get {
                return ResourceManager.GetString("DefaultCountry44", resourceCulture);
            }
        }
        
        internal static string DefaultCountry45 {
            get {
                return ResourceManager.GetString("DefaultCountry45", resourceCulture);
            }
        }
        
        internal static string DefaultCountry46 {
            get {
                return ResourceManager.GetString("DefaultCountry46", resourceCulture);
            }
        }
        
        internal static string DefaultCountry47 {
            get {
                return ResourceManager.GetString("DefaultCountry47", resourceCulture);
            }
        }
        
        internal static string DefaultCountry48 {
            get {
                return ResourceManager.GetString("DefaultCountry48", resourceCulture);
            }
        }
        
        internal static string DefaultCountry49 {
            get {
                return ResourceManager.GetString("DefaultCountry49", resourceCulture);
            }
        }
        
        internal static string DefaultCountry5 {
            get {
                return ResourceManager.GetString("DefaultCountry5", resourceCulture);
            }
        }
        
        internal static string DefaultCountry50 {
            get {
                return ResourceManager.GetString("DefaultCountry50", resourceCulture);
            }
        }
        
        internal static string DefaultCountry51 {
            get {
                return ResourceManager.GetString("DefaultCountry51", resourceCulture);
            }
        }
        
        internal static string DefaultCountry52 {
            get {
                return ResourceManager.GetString("DefaultCountry52", resourceCulture);
            }
        }
        
        internal static string DefaultCountry53 {
            get {
                return ResourceManager.GetString("DefaultCountry53", resourceCulture);
            }
        }
        
        internal static string DefaultCountry54 {
            get {
                return ResourceManager.GetString("DefaultCountry54", resourceCulture);
            }
        }
        
        internal static string DefaultCountry55 {
            get {
                return ResourceManager.GetString("DefaultCountry55", resourceCulture);
            }
        }
        
        internal static string DefaultCountry56 {
            get {
                return ResourceManager.GetString("DefaultCountry56", resourceCulture);
            }
        }
        
        internal static string DefaultCountry57 {
            get {
                return ResourceManager.GetString("DefaultCountry57", resourceCulture);
            }
        }
        
        internal static string DefaultCountry58 {
            get {
                return ResourceManager.GetString("DefaultCountry58", resourceCulture);
            }
        }
        
        internal static string DefaultCountry59 {
            get {
                return ResourceManager.GetString("DefaultCountry59", resourceCulture);
            }
        }
        
        internal static string DefaultCountry6 {
            get {
                return ResourceManager.GetString("DefaultCountry6", resourceCulture);
            }
        }
        
        internal static string DefaultCountry60 {
            get {
                return ResourceManager.GetString("DefaultCountry60", resourceCulture);
            }
        }
        
        internal static string DefaultCountry61 {
            get {
                return ResourceManager.GetString("DefaultCountry61", resourceCulture);
            }
        }
        
        internal static string DefaultCountry62 {
            get {
                return ResourceManager.GetString("DefaultCountry62", resourceCulture);
            }
        }
        
        internal static string DefaultCountry63 {
            get {
                return ResourceManager.GetString("DefaultCountry63", resourceCulture);
            }
        }
        
        internal static string DefaultCountry64 {
            get {
                return ResourceManager.GetString("DefaultCountry64", resourceCulture);
            }
        }
        
        internal static string DefaultCountry65 {
            get {
                return ResourceManager.GetString("DefaultCountry65", resourceCulture);
            }
        }
        
        internal static string DefaultCountry66 {
            get {
                return ResourceManager.GetString("DefaultCountry66", resourceCulture);
            }
        }
        
        internal static string DefaultCountry67 {
            get {
                return ResourceManager.GetString("DefaultCountry67", resourceCulture);
            }
        }
        
        internal static string DefaultCountry68 {
            get {
                return ResourceManager.GetString("DefaultCountry68", resourceCulture);
            }
        }
        
        internal static string DefaultCountry69 {
            get {
                return ResourceManager.GetString("DefaultCountry69", resourceCulture);
            }
        }
        
        internal static string DefaultCountry7 {
            get {
                return ResourceManager.GetString("DefaultCountry7", resourceCulture);
            }
        }
        
        internal static string DefaultCountry70 {
            get {
                return ResourceManager.GetString("DefaultCountry70", resourceCulture);
            }
        }
        
        internal static string DefaultCountry71 {
            get {
                return ResourceManager.GetString("DefaultCountry71", resourceCulture);
            }
        }
        
        internal static string DefaultCountry72 {
            get {
                return ResourceManager.GetString("DefaultCountry72", resourceCulture);
            }
        }
    }
}
