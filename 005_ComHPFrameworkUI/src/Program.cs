using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Com.HP.App.AppConstants;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools;
using Com.HP.HPXML;
using HPServiceCommunicator;

namespace Com.HP.FrameworkUI
{
    /// <summary>
    /// The start: builds the configured printer's device with its object manager and view
    /// processor, then runs the main window.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The tree the service polls to tell whether the printer is reachable.
        /// </summary>
        public const string PollingUrl = "/DevMgmt/ProductStatusDyn.xml";

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(CreateDevice()));
        }

        /// <summary>
        /// Creates the error log, the service, the device list and the configured printer's
        /// device, with its "XmlObjectManager", "ViewProcessor" and "BaseModelName".
        /// </summary>
        public static ClientDevice CreateDevice()
        {
            StringFactory stringFactory = new StringFactory(IHWEPConstants_Fields.GlobalStringsPropertiesFile, CultureInfo.CurrentUICulture.Name);
            new ErrorLog((string)Preferences.GetValue("AppName"), stringFactory.GetString("res_error_dialog_name"),
                stringFactory.GetString("res_error_dialog_description"), stringFactory.GetString("res_toolbox_version"),
                stringFactory.GetString("res_windows_version"));

            string devGuid = (string)Preferences.GetValue("DeviceGuid");
            string deviceUrl = (string)Preferences.GetValue("DeviceURL");
            ServiceCommunicator service = new ServiceCommunicator(Int32.Parse((string)Preferences.GetValue("PollingInterval")));
            bool connected = service.AddDevice(devGuid, deviceUrl, PollingUrl) == ServiceCommunicator.ConnectionState.CONNECTED;

            PrinterInfo info = new PrinterInfo();
            info.guid = devGuid;
            info.modelName = (string)Preferences.GetValue("ModelName");
            info.portName = (string)Preferences.GetValue("PortName");
            info.portNum = (uint)new Uri(deviceUrl).Port;
            info.isNetworked = true;
            info.addrsFromEnum = new ArrayList();
            ClientDevice device = new ClientDeviceList(service).Add(info, Device.ConnectionOverride.None);
            device["BaseModelName"] = Preferences.GetValue("BaseModelName");
            device["XmlObjectManager"] = new LedmXmlObjectManager(device, devGuid, service, connected, PollingUrl);

            ViewProcessor viewProcessor = new ViewProcessor(stringFactory);
            device["ViewProcessor"] = viewProcessor;
            viewProcessor.InitializeView(device.ModelName);
            return device;
        }
    }
}
