using System;

namespace Com.HP.App.AppConstants
{
    /// <summary>
    /// Files shared by the whole application.
    /// </summary>
    public struct IHWEPConstants_Fields
    {
        /// <summary>
        /// The localized strings, a key=value file under the RootDirectory setting.
        /// </summary>
        public static readonly String GlobalStringsPropertiesFile = "resources\\strings\\GlobalStrings.properties";
    }
}
