using System.Collections;

namespace Com.HP.HPXML.Mapper
{
    /// <summary>
    /// One alert of the device's alert table: its UI alert ID, severity and sort priority, and
    /// the details the status processor turns into text.
    /// </summary>
    public class AlertTableData
    {
        /// <summary>
        /// One detail of an alert: what kind of detail it is and its value (a UI enum value, a
        /// device value or a string).
        /// </summary>
        public class UiAlertsDetails
        {
            public UiElementMapper.UiAlertDetailsCategory _alertDetailsCategory;
            public object _alertDetailsData;
        }

        public AlertTableData(UiElementMapper.UiProductStatusAlertID alertID, UiElementMapper.UiAlertSeverity severity, int priority)
        {
            productStatusAlertID = alertID;
            alertSeverity = severity;
            Priority = priority;
            MarkerColors = new ArrayList();
        }

        public UiElementMapper.UiProductStatusAlertID productStatusAlertID { get; private set; }

        public UiElementMapper.UiAlertSeverity alertSeverity { get; private set; }

        public int Priority { get; private set; }

        public bool needAcknowledgement { get; set; }

        // Null when the device gave no details
        public UiAlertsDetails[] alertDetails { get; set; }

        // Consumable label codes of the alerts the status processor merges into this one
        public ArrayList MarkerColors { get; private set; }

        /// <summary>
        /// True for the supplies alert IDs and for any alert that names a cartridge colour in its
        /// details.
        /// </summary>
        public bool isSuppliesRelated()
        {
            switch (productStatusAlertID)
            {
                case UiElementMapper.UiProductStatusAlertID.checkCartridgeStatus:
                case UiElementMapper.UiProductStatusAlertID.reorderSupplies:
                case UiElementMapper.UiProductStatusAlertID.replaceCartridge:
                case UiElementMapper.UiProductStatusAlertID.replaceOrReinstallCartridge:
                case UiElementMapper.UiProductStatusAlertID.blackSupply:
                case UiElementMapper.UiProductStatusAlertID.cyanSupply:
                case UiElementMapper.UiProductStatusAlertID.magentaSupply:
                case UiElementMapper.UiProductStatusAlertID.yellowSupply:
                case UiElementMapper.UiProductStatusAlertID.acirSupply:
                case UiElementMapper.UiProductStatusAlertID.otherSuppliesAlert:
                case UiElementMapper.UiProductStatusAlertID.accessoryError3:
                case UiElementMapper.UiProductStatusAlertID.outOfStaples:
                case UiElementMapper.UiProductStatusAlertID.staple:
                case UiElementMapper.UiProductStatusAlertID.saddleStitchOut:
                    return true;
            }
            if (alertDetails != null)
            {
                foreach (UiAlertsDetails detail in alertDetails)
                {
                    if (detail._alertDetailsCategory == UiElementMapper.UiAlertDetailsCategory.consumableLabelCode)
                        return true;
                }
            }
            return false;
        }
    }
}
