using System;

namespace Com.HP.App.AppConstants
{
    /// <summary>
    /// The error list file under the DefaultsDirectory setting, and its element and attribute names.
    /// </summary>
    public struct IErrorConstants
    {
        public static readonly String ErrorListXMLFile = "ErrorList.xml";
        public static readonly String ErrorEntry = "Error";
        public static readonly String ErrorIDAtribName = "id";
        public static readonly String ErrorText1Tag = "Text1";
        public static readonly String ErrorText2Tag = "Text2";
    }
}
