using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Com.HP.App.AppConstants;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.HPXML;
using Com.HP.HPXML.DD.LEDMObjects;
using System.IO;
using Com.HP.App.HPTools;

namespace Com.HP.FrameworkUI
{
    /// <summary>
    /// Builds the privacy page HTML from a template under the resources folder, writes it under
    /// CommonApplicationData, and shows it in the standard browser.
    /// </summary>
    public class PrivacyPageWebForm : Com.HP.App.HPAppTools.ExternalWebForm
    {
        private IContainer components;

        #region member data
        Hashtable _stringsTable;
        Hashtable _urlTable;
        string _formData;
        public string _language;
        public string _country;

        HPXML.DD.LEDMObjects.ShopForSupplies.GloballyUniqueDeviceModelID _skuID;
        #endregion

        #region constructors
        public PrivacyPageWebForm()
        {
            InitializeComponent();
            _skuID = null;
        }

        public PrivacyPageWebForm(Hashtable stringsTable, Hashtable urlTable, string formData)
        {
            InitializeComponent();

            _stringsTable = stringsTable;
            _urlTable = urlTable;
            _formData = formData;
            _skuID = null;
        }
        #endregion

        #region public interface
        public void setStringsTable(Hashtable table)
        {
            _stringsTable = table;
        }

        public void setURLTable(Hashtable table)
        {
            _urlTable = table;
        }

        public void setFormData(string formData)
        {
            _formData = formData;
        }

        public void setskuID(HPXML.DD.LEDMObjects.ShopForSupplies.GloballyUniqueDeviceModelID skuid)
        {
            _skuID = skuid;
        }

        /// <summary>
        /// Hides Form.Show. It builds the HTML file first, then shows the form with _targetURL
        /// pointing at that file.
        /// </summary>
        public void Show()
        {
            this.Text = (String)_stringsTable[IPrivacyPageConstants.Priv_Str_PageTitle];
            if (this.Text == null)
            {
                this.Text = "HP Printer Status and Alerts - Supplies Ordering";
            }

            _useStandardBrowser = true;

            // Launch the HTML-generating routines here
            //needed to return filename and path as setter.
            _targetURL = generateHTMLFile();

            base.Show();
        }

        private string generateHTMLFile()
        {
            HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile()...", HPDebug.LOGMASK_PAGE_LOAD);
            //Set up return string
            String returnString = null;

            // Start by configuring the template file pathname;

            //
            // This file path and name must be safely resolved across the boundaries
            // that span the breadth of system configurations of these applications
            // and the various means by which they are launched, as well as OS configuration, and software components installed.
            //
            // We'll take the strategy of using the defaults directory as the starting path
            //
            StringBuilder templateFilePath = new StringBuilder((String)Com.HP.App.HPTools.Preferences.GetValue("DefaultsDirectory"));
            //We'll change the "defaults" to "resources\html"
            templateFilePath.Replace("defaults", "resources\\html");
            // and we'll append the name of the template file:
            templateFilePath.Append("" + "\\");
            HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  templateFilePath = " + templateFilePath.ToString(), HPDebug.LOGMASK_PAGE_LOAD);

            StringBuilder templateFileName = new StringBuilder(templateFilePath.ToString());
            templateFileName.Append(IPrivacyPageConstants.SS_Priv_Pg_TemplateName);
            HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  templateFileName = " + templateFileName.ToString(), HPDebug.LOGMASK_PAGE_LOAD);

            StreamReader inputFileStream = null;
            string inputFileString = null;

            try
            {
                inputFileStream = new StreamReader(templateFileName.ToString());
                inputFileString = inputFileStream.ReadToEnd();
            }
            catch (Exception e)
            {
                ErrorLog.WriteLine(IAssembly_Errors.FrameworkUI_ErrorVer, IFrameworkUI_ErrorConstants.HTML_Template_Missing, e.Message);
            }
            finally
            {
                if (inputFileStream != null)
                    inputFileStream.Close();
            }

            // Let's verify that the template text isn't null before we go any further
            HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  Done reading fileBuf.", HPDebug.LOGMASK_PAGE_LOAD);

            // Stays null when the template is missing or unreadable. The method then returns null
            // and no page file is written.
            if (inputFileString != null)
            {
                // Now substitute any strings that exist in the template file
                // with the strings contained in the string table passed here.
                StringBuilder outputFileData = new StringBuilder(inputFileString.ToString());
                // Order matters: direction markers are filled first, then table strings, then form
                // data last, so markers inside table values or device XML are left as they are.
                substituteStandardStrings(outputFileData);
                if (_stringsTable != null && _stringsTable.Count > 0)
                {
                    substituteStringsInTable(outputFileData, _stringsTable);
                }
                if (_formData != null)
                {
                    substituteFormData(outputFileData, _formData);
                }

                // The template directory, ending in a backslash, doubles as the source folder for
                // the image and CSS copies.
                returnString = writeStringBuilderToFile(outputFileData, templateFilePath.ToString());
            }
            else
            {
                HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.generateHTMLFile():  fileBuf is null.", HPDebug.LOGMASK_PAGE_LOAD);
            }

            return returnString;
            
        }        

        private void copyHTMLResources(string fromPath, string toPath)
        {
            //Determine the page layout direction file needed
            string LtoR_RtoL_file_Name = null;
            // The set of right-to-left languages must match substituteStandardStrings so the image
            // agrees with the page's dir value.
            if (_language != null)
            {
                if (_language.ToLower().Equals("ar") || _language.ToLower().Equals("iw")
                    || _language.ToLower().Equals("he"))
                {
                    LtoR_RtoL_file_Name = IPrivacyPageConstants.Priv_Pg_PrivacyPage_RtoL_Img;
                }
                else
                {
                    LtoR_RtoL_file_Name = IPrivacyPageConstants.Priv_Pg_PrivacyPage_LtoR_Img ;
                }
            }
            else
            {
                LtoR_RtoL_file_Name = IPrivacyPageConstants.Priv_Pg_PrivacyPage_LtoR_Img;
            }

            // A file already in the output folder is kept even if the resource has changed. It is
            // only copied when missing.
            if (!File.Exists(toPath + LtoR_RtoL_file_Name))
            {
                File.Copy(fromPath + LtoR_RtoL_file_Name, toPath + LtoR_RtoL_file_Name, true);
                //now set the attributes on the previous copy so that it can be overwritten later
                File.SetAttributes(toPath + LtoR_RtoL_file_Name, FileAttributes.Normal);

                //set permissions
                Com.HP.App.HPTools.OSUtils.SetEveryoneFullAccessFileSecurity(toPath + LtoR_RtoL_file_Name);
            }
            string bkgrnd_file_Name = IPrivacyPageConstants.Priv_Pg_PrivacyPageCss;
            if (!File.Exists(toPath + bkgrnd_file_Name))
            {
                File.Copy(fromPath + bkgrnd_file_Name, toPath + bkgrnd_file_Name, true);
                //now set the attributes on the previous copy so that it can be overwritten later
                File.SetAttributes(toPath + bkgrnd_file_Name, FileAttributes.Normal);

                //set permissions
                Com.HP.App.HPTools.OSUtils.SetEveryoneFullAccessFileSecurity(toPath + bkgrnd_file_Name);
            }

        }

        private void substituteStringsInTable(StringBuilder strBldrToModify, Hashtable table)
        {
            IDictionaryEnumerator enumerator = table.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string subKey = (string)enumerator.Key;
                string subValue = (string)enumerator.Value;
                // Template placeholders are table keys wrapped in double tildes, e.g. key
                // "res_private_Page_string3" matches "~~res_private_Page_string3~~".
                string oldStr = "~~" + subKey + "~~";
                //
                // Shop for Supplies sometimes contains a LOCALE string in the url
                // that must be replaced - the following block of code modifies the
                // task bar icon url before replacing it in the file buffer.
                // 
                if (subValue.Contains("LOCALE"))
                {
                    PrivacyPageURLGenerator cgen = new PrivacyPageURLGenerator(_country);
                    string cLocale = cgen.getLocale();  // This should be the updated _language string.
                    subValue = subValue.Replace("LOCALE/", cLocale);
                }
                //
                // Shop for Supplies needs the C_APPNAME string to identify Status and Alerts,
                // including version, in the contents of an HTML file.
                // 
                else if (subValue.Contains("C_APPNAME"))
                {
                    // For AppVersion "1.2" this gives "StatusAlerts_1.2", the same format as the
                    // referrer in getFormData.
                    string jediAppNameIdentifier = "StatusAlerts" + "_" + Com.HP.App.HPTools.Preferences.GetValue("AppVersion");
                    subValue = subValue.Replace("C_APPNAME", jediAppNameIdentifier);
                }

                strBldrToModify.Replace(oldStr, subValue);
            }

            //Shop for Supplies needs the  ZZ_LANG  string to identify language and locale.
            string subKey0 = "ZZ_LANG";
            // ZZ_LANG is replaced as bare text, not in ~~ delimiters, and after the table pass, so
            // it is also replaced inside table values. A null language removes the marker.
            string subValue0 = this._language;
            strBldrToModify.Replace(subKey0, subValue0);
        }

        private void substituteFormData(StringBuilder strBldrToModify, string subValue)
        {
            // The device XML is HTML-encoded, so its markup ends up as text in the page.
            string encodedSubValue = System.Web.HttpUtility.HtmlEncode(subValue);
            string subKey = IPrivacyPageConstants.FormDataNewMarker;
            strBldrToModify.Replace(subKey, encodedSubValue);
        }

        private void substituteStandardStrings(StringBuilder strBldrToModify)
        {
            string subKey1 = "ZZ_DIR";
            string subValue1 = "ltr";
            // Only "ar", "iw" and "he", in any letter case, give "rtl". Any other language, or a
            // null one, gives "ltr". This list must match the one in copyHTMLResources.
            if (this._language != null)
            {
                if (this._language.ToLower().Equals("ar") || this._language.ToLower().Equals("iw")
                    || this._language.ToLower().Equals("he"))
                {
                    subValue1 = "rtl";
                    strBldrToModify.Replace(subKey1, subValue1);
                }
            }

            strBldrToModify.Replace(subKey1, subValue1);

        }

        private string writeStringBuilderToFile(StringBuilder fileData, string resourcePath)
        {
            // Set up the StringBuilder to build pathname of the final HTML output file:
            StringBuilder outputDirectoryName = new StringBuilder(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            
            //Before we have anything to write - we need the app name.
            //This is where we build the ApplicationName\HTML directory structure and location.
            String gAppName = (String)Com.HP.App.HPTools.Preferences.GetValue("AppName");

            if (gAppName == null)
            {
                // A missing AppName gives an empty folder name instead of failing on null.
                gAppName = string.Empty;
            }

            // Build the output resource's parent directories under CommonAppData
            string NewDirectoryString = "\\MellaDor";
            outputDirectoryName.Append(NewDirectoryString);

            // If the base folder is missing, the full App\HTML path is built at once. Otherwise
            // each level is checked separately.
            if (!Directory.Exists(outputDirectoryName.ToString()))
            {
                outputDirectoryName.Append("\\").Append(gAppName).Append("\\").Append("HTML");
                Com.HP.App.HPTools.OSUtils.SetEveryoneFullAccessDirectorySecurity(outputDirectoryName.ToString());
            }
            else
            {
              
                outputDirectoryName.Append("\\").Append(gAppName);

                if (!Directory.Exists(outputDirectoryName.ToString()))
                {
                    Com.HP.App.HPTools.OSUtils.SetEveryoneFullAccessDirectorySecurity(outputDirectoryName.ToString());
                }
                outputDirectoryName.Append("\\").Append("HTML");
                if (!Directory.Exists(outputDirectoryName.ToString()))
                {
                    Com.HP.App.HPTools.OSUtils.SetEveryoneFullAccessDirectorySecurity(outputDirectoryName.ToString());
                }
            }

            //First we set up the StringBuilder to build pathname of the final HTML output file:
            StringBuilder outputFilesBasePath = new StringBuilder(outputDirectoryName.ToString());

            outputFilesBasePath.Append("" + "\\");

            StringBuilder htmlOutputFileName = new StringBuilder(outputFilesBasePath.ToString());
            htmlOutputFileName.Append(IPrivacyPageConstants.Priv_Pg_HTMLFileName);

            // Use the string builder back at the path/filename to write the file
            byte[] byteData = System.Text.Encoding.UTF8.GetBytes(fileData.ToString());
            // UTF-8 byte count can exceed the character count. For example, "é" is 1 character but
            // 2 bytes, so the write length uses this count, not fileData.Length.
            int dataByteCount = byteData.Length;

            HPDebug.DebugOutput.WriteLine("Writing Privacy Page HTML file: " + htmlOutputFileName.ToString(), 3);
            HPDebug.DebugOutput.WriteLine("Data length: " + fileData.Length + " characters.", 3);
            HPDebug.DebugOutput.WriteLine("Byte array size: " + dataByteCount + " bytes.", 3);
            HPDebug.DebugOutput.WriteLine(fileData.ToString(), HPDebug.LOGMASK_PAGE_DATA_DUMP);

            // FileMode.Create truncates any earlier page, so each Show rewrites the HTML in full.
            using (FileStream outputFileStream = new FileStream(htmlOutputFileName.ToString(), FileMode.Create, FileAccess.ReadWrite))
            {
                outputFileStream.Write(System.Text.Encoding.UTF8.GetBytes(fileData.ToString()), 0, dataByteCount);
                //set permissions
                Com.HP.App.HPTools.OSUtils.SetEveryoneFullAccessFileSecurity(htmlOutputFileName.ToString());
                HPDebug.DebugOutput.WriteLine("Done writing outputFileStream...", HPDebug.LOGMASK_PAGE_LOAD);

                // Now we need to copy support files to the base directory.
                //Copy files from their present location in resources to the new OS system
                copyHTMLResources(resourcePath, outputFilesBasePath.ToString());
            }
            return htmlOutputFileName.ToString();
        }

        /// <summary>
        /// Returns false only when a password dialog is shown and is cancelled or rejected. No
        /// page, no password page, no device password, or a password already matching the stored
        /// one all return true.
        /// </summary>
        protected bool CheckPassword(Com.HP.App.HPToolkit.HPDevice.ClientDevice currentDevice, PageType page)
        {
            HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.CheckPassword() called...", HPDebug.LOGMASK_PAGE_LOAD);

            //if this page has a password page associated, verify it
            if (page != null)
            {
                //Create instance of the password form 
                if (page.PasswordPage != null)
                {
                    // GetUIObject can return null, which the check below treats as "no password".
                    using (BasePasswordForm pswrdForm = (BasePasswordForm)GetUIObject(page.PasswordPage.assembly, page.PasswordPage.Value, currentDevice))
                    {
                        //Access password from device and continue
                        if ((pswrdForm != null) && (pswrdForm.DevicePassword != null) && !(pswrdForm.DevicePassword.Equals("")))
                        {
                            //see if we've authenticated th password at device init time
                            if (!pswrdForm.DevicePassword.Equals(pswrdForm.SWPassword))
                            {
                                //show password form
                                if (pswrdForm.ShowDialog() == DialogResult.OK && pswrdForm.PasswordValid)
                                    return true;
                            }
                            //else we good to go!
                            else
                                return true;
                        }
                        else
                        //password doesn't exist - good to go
                        {
                            return true;
                        }
                    }
                }
                //no password page, call device processor to load the status page if we have one
                else
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        private object GetUIObject(string assemblyName, string objName, Com.HP.App.HPToolkit.HPDevice.ClientDevice currentDevice)
        {
            HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.GetUIObject() called...", HPDebug.LOGMASK_PAGE_LOAD);

            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(assemblyName);
            Type objClass = assembly.GetType(objName);

            // When the type is missing, the event is logged, and CreateInstance then throws on the
            // null type. That is caught below, so the method returns null.
            if(objClass == null)
                ErrorLog.WriteEvent(IAssembly_Errors.FrameworkUI_ErrorVer, IHPAppTools_ErrorConstants.View_Processor_Class_Type_Error,
                    "GetUIObject error: Could not obtain class type");

            object uiObject = null;
            try
            {
                object[] argument = new object[] {currentDevice};
                
                // The target type needs a constructor taking a single ClientDevice.
                uiObject = Activator.CreateInstance(objClass, argument);
            }
            catch (Exception ex)
            {
                //log and return null
                ErrorLog.WriteEvent(IAssembly_Errors.FrameworkUI_ErrorVer, IHPAppTools_ErrorConstants.View_Processor_No_Instance_Error,
                    "GetUIObject error: " + ex.Message);
            }
            HPDebug.DebugOutput.WriteLine("PrivacyPageWebForm.GetUIObject() exiting...", HPDebug.LOGMASK_PAGE_LOAD);

            return uiObject;
        }
        #endregion

        #region provate methods
        /// <summary>
        /// Each class disposes its own components container and then chains to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }


    /// <summary>
    /// Fills the privacy page with localized strings and the device's shop-for-supplies XML, then
    /// shows it after an optional password check.
    /// </summary>
    public class SuppliesOrderingWebForm : PrivacyPageWebForm
    {
        private IContainer components;

        #region member data

        Com.HP.App.HPToolkit.HPDevice.ClientDevice _currentDevice;
        string _errorMsg = null;
        #endregion

        #region constructors

        public SuppliesOrderingWebForm(Com.HP.App.HPToolkit.HPDevice.ClientDevice currentDevice, string sfsBaseURLPath)
        {
            HPDebug.DebugOutput.WriteLine("SuppliesOrderingWebForm currentDevice = " + currentDevice.ModelName.ToString(), HPDebug.LOGMASK_PAGE_LOAD);
 
            InitializeComponent();
            _currentDevice = currentDevice;
            _errorMsg = null;

            Hashtable stringsTable = new Hashtable();
            Hashtable URLTable = new Hashtable();

            // This sets _language and _country, which the page generation later reads. It must run
            // before Show.
            populateStringsTable(stringsTable);
            // Contacts the device during construction and may show password dialogs before the
            // form appears.
            string formdata = getFormData();
            HPXML.DD.LEDMObjects.ShopForSupplies.GloballyUniqueDeviceModelID skuID = getSKU();
            setskuID(skuID);
            setStringsTable(stringsTable);
            // Null form data leaves _formData unset, so the form-data marker is not replaced.
            if (formdata != null)
            {
                setFormData(formdata);
            }
        }

        private void populateStringsTable(Hashtable stringsTable)
        {
            ViewProcessor vp = (ViewProcessor)_currentDevice["ViewProcessor"];
            StringFactory stringFactory = vp.StringFactory;
            _language = stringFactory.Language;
            _country = stringFactory.Country; 
            for (int i = 1; i <= 19; i++)
            {
                string currentKey = "res_private_Page_string" + i.ToString();
                stringsTable.Add(currentKey, stringFactory.GetString(currentKey));
                // True only for i in {5, 10, 12, 15, 17, 18}, which also get an "a" key. With 15's
                // extra "b" key, the table holds 19 + 6 + 1 = 26 entries. Hashtable.Add throws on
                // a duplicate key, so the passed table must start empty.
                if (((i != 5) && (i != 10) && (i != 12) && (i != 15) &&
                    (i != 17) && (i != 18)) == false)
                {
                    currentKey = currentKey + "a";
                    stringsTable.Add(currentKey, stringFactory.GetString(currentKey));
                }

                //handle split url's
                if(i == 15)
                {
                    currentKey = "res_private_Page_string" + i.ToString() + "b";
                    stringsTable.Add(currentKey, stringFactory.GetString(currentKey));
                }
            }
        }

        private HPXML.DD.LEDMObjects.ShopForSupplies.GloballyUniqueDeviceModelID getSKU()
        {
            XmlObjectManager manager = (XmlObjectManager)(_currentDevice["XmlObjectManager"]);
            LedmXmlObjectManager ledmManager = (LedmXmlObjectManager)(manager);
            HPXML.DD.LEDMObjects.hpLedmShopForSupplies shopForSupplies = null;

            try
            {
                shopForSupplies = (HPXML.DD.LEDMObjects.hpLedmShopForSupplies)ledmManager.GetTreeObject(typeof(HPXML.DD.LEDMObjects.hpLedmShopForSupplies));
                // A null tree object throws here, and the catch below turns that into a null
                // return.
                return shopForSupplies.GloballyUniqueDeviceModelID;
            }
            catch (Exception ex)
            {
                //log the error
                HPDebug.DebugOutput.WriteLine("SuppliesOrderingWebForm.getFormData({0}), exception while requesting device info: {1}",
                    5, _currentDevice.PortName, ex.Message);
            }
            return null;
        }

        private string getFormData()
        {
            //Every time the user launches the supplies URL we should ping the 
            //ledm device to get order parms for better sales conversion since
            //supplies status can change.
            //

            string finalFormData = null;

            string formdata = null;
            HPXmlDocument form = null;

            XmlObjectManager manager = (XmlObjectManager)(_currentDevice["XmlObjectManager"]);
            LedmXmlObjectManager ledmManager = (LedmXmlObjectManager)(manager);
            HPXML.DD.LEDMObjects.hpLedmShopForSupplies shopForSupplies = null;

            try
            {
                shopForSupplies = (HPXML.DD.LEDMObjects.hpLedmShopForSupplies)ledmManager.GetTreeObject(typeof(HPXML.DD.LEDMObjects.hpLedmShopForSupplies));

                // While the device answers 401, ask for the password (stored in the LEDM Manager)
                while ((manager.CurrentResponseCode != null) && (manager.CurrentResponseCode.Equals("401")))
                {
                    using (BeldaFen.PasswordForm pwForm = new BeldaFen.PasswordForm(_currentDevice))
                    {
                        pwForm.Password = manager.Password;
                        if (pwForm.ShowDialog() == DialogResult.OK)
                        {
                            manager.Password = pwForm.Password;
                            shopForSupplies = (HPXML.DD.LEDMObjects.hpLedmShopForSupplies)ledmManager.GetTreeObject(typeof(HPXML.DD.LEDMObjects.hpLedmShopForSupplies));
                        }
                        else
                            break;
                    }
                    if ((manager.CurrentResponseCode != null) && (manager.CurrentResponseCode.Equals("401")))
                    {
                        // Invalid password
                        ViewProcessor vp = (ViewProcessor)_currentDevice["ViewProcessor"];
                        StringFactory stringFactory = vp.StringFactory;
                        OOVMessageBox.Show(stringFactory.GetString("res_HPToolboxFX"),
                            stringFactory.GetString("res_invalid_pw_entry"),
                            OOVMessageBoxButtons.OK, OOVMessageBoxImageType.WARNING);
                    }
                }

            }
            catch (System.IO.InvalidDataException ex)
            {
                HPDebug.DebugOutput.WriteLine("SuppliesOrderingWebForm.getFormData({0}), InvalidDataException while requesting device info: {1}",
                    5, _currentDevice.PortName, ex.Message);
            }
            catch (Exception ex)
            {
                //log the error
                HPDebug.DebugOutput.WriteLine("SuppliesOrderingWebForm.getFormData({0}), exception while requesting device info: {1}",
                    5, _currentDevice.PortName, ex.Message);
            }

            // A null result, whether from an exception or nothing returned, marks the form
            // "canceled", so Show does nothing.
            if (shopForSupplies != null)
            {
                StringBuilder Referrer = new StringBuilder("<ss:Referrer type=\"x-referrer-path\">");
                Referrer.Append("StatusAlerts").Append('_').Append(Com.HP.App.HPTools.Preferences.GetValue("AppVersion")).Append("</ss:Referrer>");
                // The raw response text of the last request is used, not the parsed object.
                StringBuilder SFS_xmlResponse = new StringBuilder(manager.CurrentResponse);

                //Put the new Referrer info after the end of Version tag
                String versionTagEnd = "</dd:Version>";
                // The referrer goes right after the closing Version tag. If "</dd:Version>" (13
                // characters) starts at index 40, insertion happens at 53.
                int versionTagEndLoc = SFS_xmlResponse.ToString().IndexOf(versionTagEnd) + versionTagEnd.Length;

                SFS_xmlResponse.Insert(versionTagEndLoc, Referrer.ToString());

                form = new HPXmlDocument(SFS_xmlResponse.ToString());
            }
            else
                _errorMsg = "canceled";

            if (form != null)
            {
                formdata = form.Document.OuterXml;
                if (formdata != null)
                    finalFormData = formdata;
           }
           return finalFormData;
        }

        #endregion

        /// <summary>
        /// Hides, rather than overrides, the base Show, so a call through a PrivacyPageWebForm
        /// reference skips the device checks here.
        /// </summary>
        public void Show()
        {
            // In this class _errorMsg is only ever null or "canceled". Any other value must be a
            // numeric code, since it is parsed with int.Parse.
            if (_errorMsg == null)
            {
                ViewProcessor vp = (ViewProcessor)_currentDevice["ViewProcessor"];
                ErrorLog.WriteEvent(IAssembly_Errors.FrameworkUI_ErrorVer, IFrameworkUI_ErrorConstants.Non_Error_Event,
                    "- User Event: Supplies Ordering privacy page opened.");

                // The view is built lazily on first use, so GetPage has a page list to search.
                if (vp.PageList == null)
                {
                    //init the view
                    vp.InitializeView(_currentDevice.ModelName.ToString());
                }

                // Privacy page can be a status, a supplies, or other page type
                // but it should never have a password specified, even in Sentral
                // so we get a null back for garbage as well.
                PageType page = vp.GetPage("SuppliesOrdering");

                //Show the privacy page, etc, etc, etc
                if (page != null && page.PasswordPage != null)
                {
                    if (CheckPassword(_currentDevice, page))
                    {
                        base.Show();
                    }
                }
                else
                {
                    base.Show();
                }

                //done
            }
            else if (!_errorMsg.Equals("canceled"))
            {
                ErrorManager.ShowAndLogError(int.Parse(_errorMsg), _currentDevice.ModelName);
            }
            
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
