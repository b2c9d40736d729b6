using System;

namespace Com.HP.FrameworkUI
{
    /// <summary>
    /// Gives the locale part of a shop-for-supplies URL for the user's country.
    /// </summary>
    public class PrivacyPageURLGenerator
    {
        private string _country;

        public PrivacyPageURLGenerator(string country)
        {
            _country = country;
        }

        /// <summary>
        /// The country in lower case followed by a slash, as "us/" for "US"; it takes the place
        /// of "LOCALE/" in the URL.
        /// </summary>
        public string getLocale()
        {
            return (_country ?? String.Empty).ToLower() + "/";
        }
    }
}
