using System;

namespace Com.HP.FrameworkUI
{
    /// <summary>
    /// The privacy page's files, its title's string key and the marker that the form data replaces.
    /// </summary>
    public struct IPrivacyPageConstants
    {
        public static readonly String SS_Priv_Pg_TemplateName = "SuppliesOrderingTemplate.html";
        public static readonly String Priv_Pg_HTMLFileName = "SuppliesOrdering.html";
        public static readonly String Priv_Pg_PrivacyPageCss = "PrivacyPage.css";
        public static readonly String Priv_Pg_PrivacyPage_LtoR_Img = "PrivacyPage_ltr.png";
        public static readonly String Priv_Pg_PrivacyPage_RtoL_Img = "PrivacyPage_rtl.png";
        public static readonly String Priv_Str_PageTitle = "res_private_Page_string1";
        public static readonly String FormDataNewMarker = "ZZ_FORM_DATA";
    }
}
