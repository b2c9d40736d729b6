/*
 * Turns a printer alert record and the device's status categories into display text and flags for
 * a status view: device status lines, alert lines, a system tray line, severity, a help link code,
 * a picture key and which link buttons to show. Both constructors choose the alert, take the
 * string factory from the device's ViewProcessor, reset every output field and then compute
 * everything once, so the public properties are snapshots taken at construction. The second
 * constructor chooses the alert by scanning a whole alert table. Message text comes from resource
 * keys built from enum names, and the alert ID selects one handler per kind of alert. A separate
 * path, DetailConditionBody, looks up one consumable through the mapper and turns its
 * authorization and level state into flags that pick a single condition sentence.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using Com.HP.HPXML;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.Mapper;
using Com.HP.App.HPTools;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.AppConstants;
using static Com.HP.HPXML.Mapper.UiElementMapper;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// This class handles the status and alert string generation.
    /// </summary>
    public class StatusAndAlertsProcessor
    {
        #region Public Methods
        
        public StatusAndAlertsProcessor(LedmAlertsUiElementMapper alertsMapper, ClientDevice device, AlertTableData alertData, UiStatusCategory[] statusItems)
        {
            _device = device;
            _statusItems = statusItems;
            // Stays false for this constructor because findAlertToUseForStatus, the only code that
            // sets it to true, is not called here.
            _showAlertAsPrimaryStatusMessage = false;
            _alertData = alertData;
            _alertsMapper = alertsMapper;
            DebugOutput.WriteLine("StatusAndAlertsProcessor() entered...", (int)DebugOutput.Level.L3);
            if (alertData != null)
                DebugOutput.WriteLine("StatusAndAlertsProcessor() alertData = " + alertData.ToString(), (int)DebugOutput.Level.L3);
            else
                DebugOutput.WriteLine("StatusAndAlertsProcessor() alertData = null ", (int)DebugOutput.Level.L3);

            if (statusItems != null)
            {
                int count = 0;
                foreach (UiStatusCategory uisc in statusItems)
                {
                    DebugOutput.WriteLine("StatusAndAlertsProcessor() statusItem[" + (count++) + "] = " + uisc.ToString(), (int)DebugOutput.Level.L3);
                }
            }
            else
                DebugOutput.WriteLine("StatusAndAlertsProcessor() statusItem = null ", (int)DebugOutput.Level.L3);

            // The string factory must be in place before message generation below, because every
            // handler resolves its resource keys through _sf. The cast expects the device's
            // "ViewProcessor" entry to hold a ViewProcessor.
            ViewProcessor viewProcessor = (ViewProcessor)_device["ViewProcessor"];
            _sf = viewProcessor.StringFactory;
            // Resetting comes first: initializeMembers clears the outputs and
            // setStatusAndAlertMembers then fills them from the chosen alert.
            initializeMembers();
            setStatusAndAlertMembers();
        }

        /// <summary>
        /// Chooses the alert from a whole table instead of taking one, and leaves the mapper null,
        /// so DetailConditionBody returns null for objects built here.
        /// </summary>
        public StatusAndAlertsProcessor(ClientDevice device, AlertTableData[] alertTable, UiStatusCategory[] statusItems, bool showWarningAlertsInDevStatus)
        {
            _device = device;
            // _statusItems must be assigned before findAlertToUseForStatus runs, because that
            // method compares table entries against _statusItems[0].
            _statusItems = statusItems;
            // Cleared before the search, which sets it to true whenever it returns an entry. As a
            // result, any alert that reaches the message handlers on this path is shown as
            // primary.
            _showAlertAsPrimaryStatusMessage = false;
            _alertData = findAlertToUseForStatus(alertTable);

            if (alertTable != null)
                DebugOutput.WriteLine("StatusAndAlertsProcessor() entered.  Alert Table length = " + alertTable.Length, (int)DebugOutput.Level.L3);
            
            if (_alertData != null)
                DebugOutput.WriteLine("StatusAndAlertsProcessor() alertData = " + _alertData.ToString(), (int)DebugOutput.Level.L3);
            else
                DebugOutput.WriteLine("StatusAndAlertsProcessor() alertData = null ", (int)DebugOutput.Level.L3);

            if (statusItems != null)
            {
                int count = 0;
                foreach (UiStatusCategory uisc in statusItems)
                {
                    DebugOutput.WriteLine("StatusAndAlertsProcessor() statusItem[" + (count++) + "] = " + uisc.ToString(), (int)DebugOutput.Level.L3);
                }
            }
            else
                DebugOutput.WriteLine("StatusAndAlertsProcessor() statusItem = null ", (int)DebugOutput.Level.L3);

            // Same order as the other constructor: the string factory first, then the reset, then
            // all computed outputs.
            ViewProcessor viewProcessor = (ViewProcessor)_device["ViewProcessor"];
            _sf = viewProcessor.StringFactory;
            initializeMembers();
            setStatusAndAlertMembers();
        }

        /// <summary>
        /// After construction this always holds four entries. Slots no handler wrote stay empty
        /// strings, and a status line with no string for its key is a single space.
        /// </summary>
        public string[] DeviceStatusMessages
        {
            get { return _deviceStatusMessages; }
        }

        /// <summary>
        /// Recomputed on every read by scanning the alert details for the first consumableLabelCode
        /// entry and casting its data to the label enum. Returns Unknown when there is no alert, no
        /// detail list or no such entry.
        /// </summary>
        public UiConsumableLabelCodes MarkerColor
        {
            get
            {
                if (_alertData != null && _alertData.alertDetails != null)
                {
                    foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                    {
                        if (detail._alertDetailsCategory == UiAlertDetailsCategory.consumableLabelCode)
                        {
                            return (UiConsumableLabelCodes)detail._alertDetailsData;
                        }
                    }
                    return UiConsumableLabelCodes.Unknown;
                }
                return UiConsumableLabelCodes.Unknown;
            }
        }

        /// <summary>
        /// An alert counts only when a record exists and its ID is not Unknown. Severity, the
        /// supply flag, the link lookups and the choice of message path are all gated on this same
        /// test.
        /// </summary>
        public bool isAlertPresent()
        {
            if (_alertData != null && !_alertData.productStatusAlertID.Equals(UiProductStatusAlertID.Unknown))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Null when no alert is present, because the array is created only on the alert path.
        /// Otherwise it has two entries, each empty unless a handler filled it.
        /// </summary>
        public string[] AlertMessages
        {
            get { return _alertMessages; }
        }
        
        /// <summary>
        /// Set only by the supplies-alert handler, from whether the per-model help file exists;
        /// false on every other path.
        /// </summary>
        public bool HelpMessage { get; private set; }
        
        /// <summary>
        /// Null with no alert. An empty string when an alert is present but its handler sets no
        /// tray text, for example otherWarning1 or an alert ID the dispatch switch has no case for.
        /// </summary>
        public string SystrayMessage
        {
            get { return _systrayMessage; }
        }

        /// <summary>
        /// Copied from the alert when one is present; otherwise it keeps the unknown value set by
        /// initializeMembers.
        /// </summary>
        public UiAlertSeverity Severity
        {
            get { return _severity; }
        }

        /// <summary>
        /// True only when an alert is present and the alert record reports itself as supplies
        /// related.
        /// </summary>
        public bool SupplyAlert
        {
            get { return _supplyAlert; }
        }

        /// <summary>
        /// Null unless the picture table has an entry for the key built by getDynamicPictureID.
        /// </summary>
        public string DynamicPicture
        {
            get { return _dynamicPicture; }
        }

        /// <summary>
        /// Null when there is no alert, when the help code table is empty, when it has neither the
        /// alert ID nor a Default entry, or when loading it throws.
        /// </summary>
        public string HelpLinkCode
        {
            get { return _helpLinkCode; }
        }

        /// <summary>
        /// Each link flag is true only when the matching table from AlertLinksNeededFinder contains
        /// the alert ID name. All stay false when there is no alert or the finder did not get its
        /// file.
        /// </summary>
        public bool FraudLink
        {
            get { return _fraudLink; }
        }

        public bool OrderSuppliesLink
        {
            get { return _orderSuppliesLink; }
        }

        public bool SuppliesStatusLink
        {
            get { return _suppliesStatusLink; }
        }

        public bool ReturnAndRecyclingLink
        {
            get { return _returnandRecyclingLink; }
        }

        public bool SuppliesOffersLink
        {
            get { return _suppliesOffersLink; }
        }
        #endregion Public Methods
        
        #region Private methods
        /// <summary>
        /// Puts every computed output back to its empty state, so fields a path does not touch read
        /// as null, false or unknown. The condition flags used by DetailConditionBody are not part
        /// of this reset.
        /// </summary>
        private void initializeMembers()
        {
            _deviceStatusMessages = null;
            _alertMessages = null;
            _systrayMessage = null;
            _severity = UiAlertSeverity.unknown;
            _supplyAlert = false;
            _dynamicPicture = null;
            _helpLinkCode = null;
            _fraudLink = false;
            _orderSuppliesLink = false;
            _suppliesStatusLink = false;
            _returnandRecyclingLink = false;
            _suppliesOffersLink = false;
        }

        /// <summary>
        /// Each step reads the alert chosen in the constructor and writes only its own fields.
        /// generateMessageStrings is the step that creates the message arrays.
        /// </summary>
        private void setStatusAndAlertMembers()
        {
            generateMessageStrings();
            setSeverity();
            setSupplyAlert();
            setAlertLinks_HelpCodes_Picture();
        }

        /// <summary>
        /// The device status array is created on both paths, so DeviceStatusMessages is never null
        /// after construction. The alert array and tray text are created only on the alert path.
        /// </summary>
        private void generateMessageStrings()
        {
            initializeDevStatusMessageStrings(_maxDevStatusMessages);
            if (isAlertPresent())
                generateAlertAndDeviceStatusMessages();
            else
                generateDeviceStatusMessages();
        }

        private void generateDeviceStatusMessages()
        {
            String devStatus = null;
            // closeDoorOrCover reuses the door alert's key instead of the res_statusCategory_
            // prefix. Any other item, for example one named X, gives the key res_statusCategory_X.
            if (_statusItems[0].ToString().Equals("closeDoorOrCover"))
            {
                devStatus = "res_alertID_closeDoor";
            }
            else
            {
                devStatus = "res_statusCategory_" + _statusItems[0].ToString();
            }

            // A result that contains the key text itself is treated as having no string for that
            // key. The line then becomes a single space instead of showing the raw key.
            if (_sf.GetString(devStatus).Contains(devStatus))
            {
                _deviceStatusMessages[0] = " ";
            }
            else
            {
                _deviceStatusMessages[0] = _sf.GetString(devStatus);
            }
        }

        public String SupplyPercentageRemaining { get; private set; }
        /// <summary>
        /// SupplyPagesRemaining, SupplyPartNumber and ConsumableEstimatedPagesSupported are filled
        /// only as a side effect of reading DetailConditionBody. Until then they hold null or
        /// false.
        /// </summary>
        public String SupplyPagesRemaining { get; private set; }
        public String SupplyPartNumber { get; private set; }
        public bool ConsumableEstimatedPagesSupported { get; private set; }


        /// <summary>
        ///  Helper function which can return the condition for an alert.  If there is no conditions, we will return NULL.
        /// </summary>
        public String DetailConditionBody
        {
            // Returns null without a mapper, when the mapper lists no supported labels, or when
            // none of them equals MarkerColor. Reading it also fills the supply properties and
            // sets condition flags. Those flags are only ever set to true, so flags from an
            // earlier read stay set for later reads.
            get
            {
                String result = null;
                if (_alertsMapper != null)
                {
                    // Read consumers the device supports
                    UiConsumableLabelCodes[] tisLabels = _alertsMapper.getSupportedConsumableLabelCodes();
                    if (tisLabels != null)
                    {
                        if (tisLabels.Length > 0)
                        {
                            SuppliesStatusData supply;
                            SuppliesStatusProcessor processor;
                            // MarkerColor is read again for each supported label. The first label
                            // that matches is processed, and the break ends the loop.
                            foreach (UiConsumableLabelCodes supplylabel in tisLabels)
                            {
                                // Check which supply alert has triggered.
                                if (this.MarkerColor == supplylabel)
                                {
                                    supply = _alertsMapper.getConsumableData(supplylabel);
                                    processor = new SuppliesStatusProcessor(_device, supply);
                                    // These three properties get their values here, so read
                                    // DetailConditionBody first when you need them.
                                    ConsumableEstimatedPagesSupported = supply.consumableEstimatedPagesSupported;
                                    SupplyPagesRemaining = GetAPR(supply);
                                    SupplyPartNumber = supply.partNumber;
                                    // Only the four process colors reach setSuppliesInformation.
                                    // Any other matching label skips the switch, and the body is
                                    // chosen from the flags as they already stand.
                                    switch (supplylabel)
                                    {
                                        case UiConsumableLabelCodes.Black:
                                            processBlack(processor);
                                            break;
                                        case UiConsumableLabelCodes.Cyan:
                                            processCyan(processor);
                                            break;
                                        case UiConsumableLabelCodes.Magenta:
                                            processMagenta(processor);
                                            break;
                                        case UiConsumableLabelCodes.Yellow:
                                            processYellow(processor);
                                            break;
                                    }
                                    // Set just before the body is chosen, because the missing and
                                    // bad-data cases pass the gate only on a monochrome product.
                                    _monochromeProduct = !_alertsMapper.ColorSupported;
                                    result = getDetailConditionBodyString();
                                    break;
                                }
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Returns null unless the supply reports estimated pages, pages remaining and percent
        /// remaining as supported. Otherwise it picks one of three texts: a greater-than figure, a
        /// less-than-50 figure, or the rounded page count. The last two get a trailing asterisk.
        /// </summary>
        private String GetAPR(SuppliesStatusData suppliesData)
        {
            String apr = null;
            if (suppliesData.consumableEstimatedPagesSupported && 
                suppliesData.pagesRemainingSupported &&
                suppliesData.percentRemainingSupported)
            {
                decimal percentRemaining = suppliesData.percentRemaining;
                int consumableEstPages = suppliesData.consumableEstimatedPages;
                // The product is computed in double and the cast truncates. For an estimate of
                // 1234 pages: 1234 × 0.80 = 987.2, truncated to 987, later rounded down to 950.
                int consumablePageAt80 = (int)(consumableEstPages * .80);
                int pagesRemaining = suppliesData.pagesRemaining;
                // Percent is checked first, so a supply above 80 percent shows the greater-than
                // text even if it reports fewer than 50 pages.
                if (percentRemaining > 80)
                {
                    string gt80 = _sf.GetString("res_greater_than_number");
                    apr = String.Format(gt80, RoundToNearest50(consumablePageAt80));
                }
                else if (pagesRemaining < 50)
                {
                    string lt50 = _sf.GetString("res_less_than_number");
                    apr = String.Format(lt50, 50) + " *";
                }
                else
                {
                    // The middle range shows the page count rounded down to a multiple of 50, so
                    // 437 pages reads as 400 followed by an asterisk.
                    apr = RoundToNearest50(suppliesData.pagesRemaining).ToString() + " *";
                }
            }
            return apr;
        }

        /// <summary>
        /// Subtracts the remainder modulo 50, which rounds non-negative input down to a multiple of
        /// 50: 987 gives 950, 149 gives 100, and 50 stays 50. A negative value moves toward zero,
        /// because the C# remainder keeps the sign of the dividend.
        /// </summary>
        private int RoundToNearest50(int num)
        {
            return num - (num % 50);
        }


        /// <summary>
        /// All four color handlers pass the same processor to setSuppliesInformation, so every
        /// color is treated alike.
        /// </summary>
        private void processBlack(SuppliesStatusProcessor ssp)
        {
            setSuppliesInformation(ssp);
        }

        private void processCyan(SuppliesStatusProcessor ssp)
        {
            setSuppliesInformation(ssp);
        }

        private void processMagenta(SuppliesStatusProcessor ssp)
        {
            setSuppliesInformation(ssp);
        }

        private void processYellow(SuppliesStatusProcessor ssp)
        {
            setSuppliesInformation(ssp);
        }

        /// <summary>
        /// Translates the supply's authorization state into the condition flags read by
        /// getDetailConditionBodyString. Flags are only set, never cleared, and states without a
        /// case set nothing. Only the note state looks further, at the brand and at the measured
        /// level.
        /// </summary>
        private void setSuppliesInformation(SuppliesStatusProcessor ssp)
        {
            switch (ssp.SuppliesData.state)
            {
                case UiConsumablesAuthorizationState.missing:
                    _missingMem = true;
                    
                    break;
                case UiConsumablesAuthorizationState.badData:
                    _badDataFromMem = true;
                    break;
                case UiConsumablesAuthorizationState.used:
                    _used = true;
                    break;
                case UiConsumablesAuthorizationState.antiTheftEnabled:
                    _inkprotected = true;
                    break;
                case UiConsumablesAuthorizationState.unsupportedVendor:
                    _nonhpsupply= true;
                    break;
                case UiConsumablesAuthorizationState.note:
                    // Any brand option other than the one compared against sets _nonHP. This is
                    // independent of the level checks that follow, so one supply can set both.
                    if (!ssp.SuppliesData.brandOption.Equals(UiConsumablesBrandOptions.HP))
                        _nonHP = true;

                    switch (ssp.SuppliesData.measuredQuantityState)
                    {
                        case UiConsumablesMeasuredQuantityState.low:
                            _low = true;
                            break;
                        case UiConsumablesMeasuredQuantityState.veryLowPrompt:
                            _veryLowPrompt = true;
                            break;
                        case UiConsumablesMeasuredQuantityState.veryLowWarning:
                            // For veryLowWarning the action code picks the flag: C sets
                            // _veryLowContinue, B sets _veryLowContinueInBlack, and S sets
                            // _veryLowStop. Any other code sets no flag.
                            switch (ssp.SuppliesData.stateAction)
                            {
                                case UiConsumableStateAction.C:
                                    _veryLowContinue = true;
                                    break;
                                case UiConsumableStateAction.B:
                                    _veryLowContinueInBlack = true;
                                    break;
                                case UiConsumableStateAction.S:
                                    _veryLowStop = true;
                                    break;
                            }

                            break;
                        // The overridable very-low state sets the same flag as the continue
                        // action, so both produce the same body text.
                        case UiConsumablesMeasuredQuantityState.veryLowOverrideable:
                            _veryLowContinue = true;
                            break;
                    }                    
                    break;
            }
        }

        /// <summary>
        /// Priority for the detail condition body in marker icon pop-up:
        /// 1.  Bad, Used
        /// 2.  Very Low Stop notify, Very Low Prompt, Very Low 
        ///     Override able, Very Low Click OK and Continue, Very Low Continue with Black
        /// 3.  Low
        /// 4.  Non-HP
        /// </summary>
        private String getDetailConditionBodyString()
        {
            String detailCondBody = null;

            // The gate lets missing or bad data through only on a monochrome product. Once any
            // other flag passes it, however, missing and bad data still win the chain below on any
            // product. A color product with both _missingMem and _low shows the missing-or-bad
            // note, while one with only _missingMem returns null.
            if ((_missingMem && _monochromeProduct) || 
                (_badDataFromMem && _monochromeProduct) || 
                _used ||
                _veryLowContinue || 
                _veryLowContinueInBlack || 
                _nonHP ||
                _veryLowStop || 
                _veryLowPrompt || 
                _low || 
                _nonhpsupply || 
                _inkprotected)
            {
                // On a monochrome product, low is checked ahead of every other case, so it
                // outranks missing, used and very-low there. On a color product, low comes after
                // all the very-low cases.
                if (_monochromeProduct && _low)
                {
                    detailCondBody = _sf.GetString("res_alertID_supplies_descr_low");
                }
                else if (_missingMem)
                {
                    detailCondBody = _sf.GetString("res_sup_bad_missing_elable_note");
                }
                else if (_badDataFromMem)
                {
                    detailCondBody = _sf.GetString("res_sup_bad_missing_elable_note");
                }
                else if (_used)
                {
                    detailCondBody = _sf.GetString("res_supply_note_used");
                }
                else if (_veryLowStop)
                {
                    detailCondBody = _sf.GetString("res_alertID_supplies_descr_veryLowStop");
                }
                else if (_veryLowPrompt)
                {
                    detailCondBody = _sf.GetString("res_alertID_supplies_descr_veryLowPrompt");
                }
                else if (_veryLowContinue)
                {
                    detailCondBody = _sf.GetString("res_alertID_supplies_descr_veryLowPrompt");
                }
                else if (_veryLowContinueInBlack)
                {
                    detailCondBody = _sf.GetString("res_alertID_supplies_descr_veryContInBlack");
                }
                else if (_low)
                {
                    detailCondBody = _sf.GetString("res_alertID_supplies_descr_low");
                }
                else if (_nonHP)
                {
                    detailCondBody = _sf.GetString("res_supply_note_nonHP");
                }
                else if (_inkprotected)
                {
                    detailCondBody = _sf.GetString("res_alertID_antiTheftEnabledSupplyDetected_decrp");
                }
                else if (_nonhpsupply)
                {
                    detailCondBody = _sf.GetString("res_alertID_nonHPSupplyDetected_decrp");
                }
            }
            return detailCondBody;
        }

        /// <summary>
        /// Fills every slot with an empty string, so handlers can write any index below the size
        /// and untouched lines read as empty, not null.
        /// </summary>
        private void initializeDevStatusMessageStrings(int numMessages)
        {
            _deviceStatusMessages = new String[numMessages];
            for (int i = 0; i < _deviceStatusMessages.Length; ++i)
                _deviceStatusMessages[i] = "";
        }
              
        /// <summary>
        /// Walks the table from its last entry to its first and stops at the first entry that is
        /// critical or whose alert ID name equals the first status item's name. With status items
        /// [X] and a table [critical A, warning X], the warning X wins because it is reached first.
        /// A chosen entry is marked primary.
        /// </summary>
        private AlertTableData findAlertToUseForStatus(AlertTableData[] alertTable)
        {
            AlertTableData alertEntryToUse = null;

            if (alertTable != null)
            {
                // i-- > 0 tests before it decrements, so the body sees indices Length-1 down to 0.
                // An empty or null table yields no alert.
                for (int i = alertTable.Length; i-- > 0; )
                {
                    AlertTableData alertEntry = alertTable[i];
                    if (alertEntry.alertSeverity.Equals(UiAlertSeverity.critical))
                    {
                        _showAlertAsPrimaryStatusMessage = true;
                        alertEntryToUse = alertEntry;
                        break;
                    }
                    else if (_statusItems[0].ToString().Equals(alertEntry.productStatusAlertID.ToString()))
                    {
                        _showAlertAsPrimaryStatusMessage = true;
                        alertEntryToUse = alertEntry;
                        break;
                    }
                }
            }

            if (alertEntryToUse != null)
            {
                DebugOutput.WriteLine("StatusAndAlertsProcessor.findAlertToUseForStatus():  Alert found to show for Status: " + alertEntryToUse.ToString(), (int)DebugOutput.Level.L2);
                bool firstTime = false;
                // Groups entries with the same alert ID, except otherSuppliesAlert. Matching is by
                // reference, so identical copies still count. Before the first match, the chosen
                // entry's own first detail value is added once. Each match then adds its first
                // detail value to the chosen entry's MarkerColors, so two blackSupply entries give
                // a list of two values. Matched entries need at least one detail. The list belongs
                // to the table's own entry, so anyone holding the table sees the additions.
                foreach (AlertTableData ate in alertTable)
                {
                    if (ate.productStatusAlertID != UiProductStatusAlertID.otherSuppliesAlert && ate != alertEntryToUse && ate.productStatusAlertID == alertEntryToUse.productStatusAlertID)
                    {
                        if (!firstTime)
                        {
                            alertEntryToUse.MarkerColors.Add(alertEntryToUse.alertDetails[0]._alertDetailsData);
                            firstTime = true;
                        }
                        alertEntryToUse.MarkerColors.Add(ate.alertDetails[0]._alertDetailsData);
                    }
                }
            }
            else
                DebugOutput.WriteLine("StatusAndAlertsProcessor.findAlertToUseForStatus():  No Alerts found.", (int)DebugOutput.Level.L2);

            return alertEntryToUse;
        }

        /// <summary>
        /// Creates the alert lines and tray text, then hands off by alert ID. manuallyFeed shares
        /// the paper-prompt handler, and otherSuppliesAlert gets only the status-category line.
        /// otherWarning1 and any ID without a case leave all lines empty and the tray text an empty
        /// string.
        /// </summary>
        private void generateAlertAndDeviceStatusMessages()
        {
            initializeAlertMessageStrings();
            switch(_alertData.productStatusAlertID)
            {
                case UiProductStatusAlertID.openDoorLidCoverOrDuplexer: 
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.feeder: 
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.reverseOutputFull: 
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.trayOpenExtensionLocked: 
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.printerMemory: 
                    handleAlertCase_simpleCase(); break ;
                case UiProductStatusAlertID.printerError: 
                    handleAlertCase_errorCode(); break ;
                case UiProductStatusAlertID.printerError2: 
                    handleAlertCase_errorCode(); break ;
                case UiProductStatusAlertID.doorOpen: 
                    handleAlertCase_doorOpen(); break ;
                case UiProductStatusAlertID.jamInPrinter: 
                    handleAlertCase_jamInPrinter(); break ;
                case UiProductStatusAlertID.trayEmptyOrOpen: 
                    handleAlertCase_trayEmptyOrOpen(); break;
                case UiProductStatusAlertID.paperPrompt: 
                    handleAlertCase_paperPrompt(); break ;
                case UiProductStatusAlertID.rotatePaperInTray: 
                    handleAlertCase_rotatePaperInTray(); break ;
                case UiProductStatusAlertID.unexpectedSizeInTray: 
                    handleAlertCase_unexpectedSizeInTray(); break ;
                case UiProductStatusAlertID.manuallyFeed: 
                    handleAlertCase_paperPrompt(); break ;
                case UiProductStatusAlertID.blackSupply: 
                    handleAlertCase_suppliesAlert(); break ;
                case UiProductStatusAlertID.cyanSupply: 
                    handleAlertCase_suppliesAlert(); break ;
                case UiProductStatusAlertID.magentaSupply: 
                    handleAlertCase_suppliesAlert(); break ;
                case UiProductStatusAlertID.yellowSupply: 
                    handleAlertCase_suppliesAlert(); break ;
                case UiProductStatusAlertID.acirSupply: 
                    handleAlertCase_suppliesAlert(); break ;
                case UiProductStatusAlertID.staplerStapleJam:
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.outOfStaples:
                    handleAlertCase_suppliesAlert(); break;
                case UiProductStatusAlertID.otherSuppliesAlert:
                    generateDeviceStatusMessages(); break;
                case UiProductStatusAlertID.otherWarning1:
                    break;
                case UiProductStatusAlertID.accessoryError3: 
                    handleAlertCase_suppliesAlert(); break ;
                case UiProductStatusAlertID.staple: 
                    handleAlertCase_suppliesAlert(); break ;
                case UiProductStatusAlertID.saddleStitchStaplerStapleJam:
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.saddleStitchStaplerStapleCutterFail:
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.saddleStitchStaplerOut:
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.saddleStitchSubsystemPositionError:
                    handleAlertCase_simpleCase(); break;
                case UiProductStatusAlertID.saddleStitchOut:
                    handleAlertCase_suppliesAlert(); break;
                case UiProductStatusAlertID.tonerCollectionUnitFull:
                    handleAlertCase_simpleCase(); break;
            }
        }

        private void initializeAlertMessageStrings()
        {
            _alertMessages = new String[_maxAlertMessages];
            for (int i = 0; i < _alertMessages.Length; ++i)
                _alertMessages[i] = "";
            _systrayMessage = "";
        }

        private void setSeverity()
        {
            // Without an alert, severity keeps the unknown value set by initializeMembers.
            if (isAlertPresent())
                _severity = _alertData.alertSeverity;
        }

        private void setSupplyAlert()
        {
            // Only supplies-related alerts set this flag; without an alert it stays false.
            if (isAlertPresent() && (_alertData.isSuppliesRelated()))
            {
                DebugOutput.WriteLine("StatusAndAlertsProcessor:  Supply Alert detected.", (int)DebugOutput.Level.L3);
                _supplyAlert = true;
            }
        }

        private void handleAlertCase_simpleCase()
        {

            int i = 0;
            String resID = "res_alertID_" + _alertData.productStatusAlertID.ToString();
            _deviceStatusMessages[i] = _sf.GetString(resID);
            _alertMessages[i] = _deviceStatusMessages[i];
            _systrayMessage = _deviceStatusMessages[i];
            i++;
            if (_alertData.alertDetails != null && _alertData.alertDetails.Length > 0 )
            {
                int cnt = 0;
                foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                {
                    if (_alertData.alertDetails[cnt]._alertDetailsCategory.Equals(UiAlertDetailsCategory.userAction))
                    {
                        if (i < _maxDevStatusMessages)
                            _deviceStatusMessages[i] = _sf.GetString("res_alertID_userAction_" + 
                                _alertData.alertDetails[cnt]._alertDetailsData.ToString());
                        i++;
                    }
                    cnt++;
                }
            }
        }

        private void handleAlertCase_errorCode()
        {
            int i = 0;
            String resID = "res_alertID_" + _alertData.productStatusAlertID.ToString();

            _deviceStatusMessages[i] = _sf.GetString(resID);
            _alertMessages[i] = _deviceStatusMessages[i];
            _systrayMessage = _sf.GetString("res_alertID_printerError_short");
            i++;

            if (_alertData.alertDetails != null && _alertData.alertDetails.Length > 0)
            {
                int cnt = 0;
                String resErrorCode;
                foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                {
                    if (_alertData.alertDetails[cnt]._alertDetailsCategory.Equals(UiAlertDetailsCategory.errorCode))
                    {
                        resErrorCode = _sf.GetString("res_alertID_errorCode");
                        if (i < _maxDevStatusMessages)
                            _deviceStatusMessages[i] = String.Format(resErrorCode, 
                                _alertData.alertDetails[cnt]._alertDetailsData.ToString());
                        if (i < _maxAlertMessages)
                            _alertMessages[i] = String.Format(resErrorCode,
                                _alertData.alertDetails[cnt]._alertDetailsData.ToString());
                        i++;
                    }
                    cnt++;
                }
            }
            
        }

        private void handleAlertCase_doorOpen()
        {
            _systrayMessage = _sf.GetString("res_result_doorOpen");
            if (_alertData.alertDetails != null)
            {
                if (_alertData.alertDetails.Length > 0 )
                {           
                    foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                    {
                        if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.accessPoint))
                        {
                            _deviceStatusMessages[0] = _sf.GetString("res_alertID_closeDoor_" + detail._alertDetailsData.ToString());
                            _alertMessages[0] = _deviceStatusMessages[0];
                        }

                    }
                }
                else
                {
                    _deviceStatusMessages[0] = _sf.GetString("res_alertID_closeDoor");
                    _alertMessages[0] = _deviceStatusMessages[0];
                }
            }
            else
            {
                _deviceStatusMessages[0] = _sf.GetString("res_alertID_closeDoor");
                _alertMessages[0] = _deviceStatusMessages[0];
            }
        }

        private void handleAlertCase_jamInPrinter()
        {
            _systrayMessage = _sf.GetString("res_alertID_jamLocation_unknown");
            if (_alertData.alertDetails != null)
            {
                if (_alertData.alertDetails.Length > 0 )
                {
                    foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                    {
                        if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.jamLocation))
                        {
                            _deviceStatusMessages[0] = _sf.GetString("res_alertID_jamLocation_" + detail._alertDetailsData.ToString());
                            _alertMessages[0] = _deviceStatusMessages[0];
                        }
                        else if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.jamClearAccessLocation))
                        {
                            _deviceStatusMessages[1] = _sf.GetString("res_alertID_jamClearAccessLocation_" + detail._alertDetailsData.ToString());
                            _alertMessages[1] = _deviceStatusMessages[1];
                        }
                        else if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.userAction))
                        {
                            _deviceStatusMessages[2] = _sf.GetString("res_alertID_userAction_pressOK");
                        }
                    }
                }
                else
                {
                    _deviceStatusMessages[0] = _sf.GetString("res_alertID_jamLocation_unknown");
                    _alertMessages[0] = _deviceStatusMessages[0];
                }
            }
            else
            {
                _deviceStatusMessages[0] = _sf.GetString("res_alertID_jamLocation_unknown");
                _alertMessages[0] = _deviceStatusMessages[0];
            }
        }

        private void handleAlertCase_trayEmptyOrOpen()
        {
            _systrayMessage = _sf.GetString("res_alertID_trayEmptyOrOpen");
            if (_alertData.alertDetails != null)
            {
                if (_alertData.alertDetails.Length > 0)
                {
                    foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                    {
                        if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.trayInfo))
                        {
                            _deviceStatusMessages[0] = _sf.GetString("res_alertID_trayEmptyOrOpen_" + detail._alertDetailsData.ToString());
                            _alertMessages[0] = _deviceStatusMessages[0];
                        }
                        else
                        {
                            _deviceStatusMessages[0] = _systrayMessage;
                            _alertMessages[0] = _systrayMessage;
                        }
                    }
                }
                else
                {
                    _deviceStatusMessages[0] = _systrayMessage;
                    _alertMessages[0] = _systrayMessage;
                }
            }
            else
            {
                _deviceStatusMessages[0] = _systrayMessage;
                _alertMessages[0] = _systrayMessage;
            }
        }

        private void handleAlertCase_manuallyFeed()
        {
            _systrayMessage = _sf.GetString("res_alertID_manuallyFeed");
            _deviceStatusMessages[0] = _systrayMessage;
            _alertMessages[0] = _systrayMessage;

            if (_alertData.alertDetails != null && _alertData.alertDetails.Length > 0)
            {
                foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                {
                    if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.trayInfo))
                    {
                        _deviceStatusMessages[1] = _sf.GetString("res_alertID_trayEmptyOrOpen_" + detail._alertDetailsData.ToString());
                        _alertMessages[1] = _deviceStatusMessages[0];
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same last-detail-decides pattern as the empty-tray handler, using
        /// res_alertID_rotatePaperInTray_ keys and a short generic text for the tray and fallback.
        /// </summary>
        private void handleAlertCase_rotatePaperInTray()
        {
            _systrayMessage = _sf.GetString("res_alertID_rotatePaperInTray_short");
            if (_alertData.alertDetails != null)
            {
                if (_alertData.alertDetails.Length > 0)
                {
                    foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                    {
                        if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.trayInfo))
                        {
                            _deviceStatusMessages[0] = _sf.GetString("res_alertID_rotatePaperInTray_" + detail._alertDetailsData.ToString());
                            _alertMessages[0] = _deviceStatusMessages[0];
                        }
                        else
                        {
                            _deviceStatusMessages[0] = _systrayMessage;
                            _alertMessages[0] = _systrayMessage;
                        }
                    }
                }
                else
                {
                    _deviceStatusMessages[0] = _systrayMessage;
                    _alertMessages[0] = _systrayMessage;
                }
            }
            else
            {
                _deviceStatusMessages[0] = _systrayMessage;
                _alertMessages[0] = _systrayMessage;
            }
        }

        private void handleAlertCase_unexpectedSizeInTray()
        {
            
            _systrayMessage = _sf.GetString("res_alertID_unexpectedSizeInTray_short");
            if (_alertData.alertDetails != null)
            {
                if (_alertData.alertDetails.Length > 0)
                {
                    foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                    {
                        if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.trayInfo))
                        {
                            _deviceStatusMessages[0] = _sf.GetString("res_alertID_unexpectedSizeInTray_" + detail._alertDetailsData.ToString());
                            _alertMessages[0] = _deviceStatusMessages[0];
                        }
                        else if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.mediaSize))
                        {
                            String resSize = _sf.GetString("res_alertID_unexpectedSizeInTray_size");
                            String resMediaSize = _sf.GetString("res_mediaSize_" + detail._alertDetailsData.ToString());
                            _deviceStatusMessages[1] = String.Format(resSize, resMediaSize);
                            _alertMessages[1] = _deviceStatusMessages[1];
                        }
                        else if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.userAction)
                                && detail._alertDetailsData.ToString().Equals(UiAlertDetailsUserAction.OK.ToString()))
                        {
                            _deviceStatusMessages[2] = _sf.GetString("res_alertID_userAction_pressOK_available");
                        }

                    }
                }
                else
                {
                    _deviceStatusMessages[0] = _systrayMessage;
                    _alertMessages[0] = _systrayMessage;
                }
            }
            else
            {
                _deviceStatusMessages[0] = _systrayMessage;
                _alertMessages[0] = _systrayMessage;
            }
        }

        private void handleAlertCase_paperPrompt()
        {
            String resMediaType = null;
            String resMediaSize = null;

            _systrayMessage = _sf.GetString("res_alertID_paperPrompt_short");
            if (_alertData.alertDetails != null)
            {
                if (_alertData.alertDetails.Length > 0)
                {
                    foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                    {
                        if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.trayInfo))
                        {
                            _deviceStatusMessages[0] = _sf.GetString("res_alertID_paperPrompt_" + detail._alertDetailsData.ToString());
                            _alertMessages[0] = _deviceStatusMessages[0];
                        }
                        else if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.mediaType))
                        {
                            resMediaType = "res_mediaType_" + detail._alertDetailsData.ToString();
                        }
                        else if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.mediaSize))
                        {
                            resMediaSize = "res_mediaSize_" + detail._alertDetailsData.ToString();
                        }
                    }

                    if (resMediaType != null && resMediaSize != null)
                    {
                        String resType = _sf.GetString("res_alertID_paperPrompt_type");
                        String stringResType = _sf.GetString(resMediaType);
                        _deviceStatusMessages[1] = String.Format(resType, stringResType);

                        String resSize = _sf.GetString("res_alertID_paperPrompt_size");
                        String stringResSize = _sf.GetString(resMediaSize);
                        _deviceStatusMessages[2] = String.Format(resSize, stringResSize);

                        String resTypeSize = _sf.GetString("res_alertID_paperPrompt_typesize");
                        _alertMessages[1] = String.Format(resTypeSize, stringResType, stringResSize);

                        foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                        {
                            if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.userAction)
                                && detail._alertDetailsData.ToString().Equals(UiAlertDetailsUserAction.OK.ToString()))
                            {
                                _deviceStatusMessages[3] = _sf.GetString("res_alertID_userAction_pressOK_available");
                            }
                        }
                        
                    }
                    else
                    {
                        foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                        {
                            if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.userAction)
                                && detail._alertDetailsData.ToString().Equals(UiAlertDetailsUserAction.OK.ToString()))
                            {
                                _deviceStatusMessages[1] = _sf.GetString("res_alertID_userAction_pressOK_available");
                            }
                        }
                    }

                }
                else
                {
                    _deviceStatusMessages[0] = _systrayMessage;
                    _alertMessages[0] = _systrayMessage;
                }
            }
            else
            {
                _deviceStatusMessages[0] = _systrayMessage;
                _alertMessages[0] = _systrayMessage;
            }
        }

        private void handleAlertCase_suppliesAlert()
        {
            // Without details nothing is written, leaving all lines empty and the tray text an
            // empty string.
            if (_alertData.alertDetails != null && _alertData.alertDetails.Length > 0)
            {
                int cnt = 0;
                DebugOutput.WriteLine("StatusAndAlertsProcessor.handleAlertCase_suppliesAlert()", (int)DebugOutput.Level.L3);
                DebugOutput.WriteLine("   " + _alertData.productStatusAlertID.ToString(), (int)DebugOutput.Level.L3);
                foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                {
                    DebugOutput.WriteLine("   " + _alertData.alertDetails[cnt]._alertDetailsCategory.ToString() + ": " +
                        _alertData.alertDetails[cnt++]._alertDetailsData.ToString(), (int)DebugOutput.Level.L3);
                }
                // The key starts as res_alertID_<ID>, with staple mapped to unsupportedConsumable.
                // It then grows to <key>_multi when there is more than one detail, or to
                // <key>_<first detail data> for one: blackSupply with a single detail D gives
                // res_alertID_blackSupply_D.
                StringBuilder key = new StringBuilder("res_alertID_");

                if (_alertData.productStatusAlertID == UiProductStatusAlertID.staple)
                    key.Append("unsupportedConsumable");
                else
                    key.Append(_alertData.productStatusAlertID.ToString());

                // Concatenating the StringBuilder with a string uses its ToString, so the tray key
                // is <key>_short and the builder itself is unchanged.
                _systrayMessage = _sf.GetString(key + "_short");
                
                if (_alertData.alertDetails.Length > 1)
                {
                    key.Append("_multi");
                }
                else
                {
                    key.Append("_").Append(_alertData.alertDetails[0]._alertDetailsData.ToString());
                }

                _alertMessages[0] = _sf.GetString(key.ToString());

                if (_alertData.MarkerColors.Count > 0)
                {
                    key = new StringBuilder("res_alertID_");
                    key.Append(_alertData.productStatusAlertID.ToString());
                    key.Append("_");
                    key.Append(_alertData.MarkerColors.Count);
                    String consumablesLabelCodes = _sf.GetString(key.ToString());

                    ArrayList arrCLCs = new ArrayList();
                    
                    foreach (UiConsumableLabelCodes ulc in _alertData.MarkerColors)
                    {
                        arrCLCs.Add(_sf.GetString("res_color_" + ulc.ToString()));
                    }

                    // Converting the list to a string array passes the color names as the format
                    // argument array, one argument per color.
                    _alertMessages[0] = String.Format(consumablesLabelCodes, arrCLCs.ToArray(typeof(String)) as String[]);
                }

                // A help line is offered only when a per-model AlertHelpLinks.xml exists under
                // Program Files\IXVEVO\AlertHelpLinks\<model name>. It overwrites alert line [1].
                String strPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                // The device's ModelName becomes a folder level between the fixed folder and the
                // file name.
                strPath = System.IO.Path.Combine(strPath, "HP\\AlertHelpLinks");
                strPath = System.IO.Path.Combine(strPath, _device.ModelName);
                strPath = System.IO.Path.Combine(strPath, "AlertHelpLinks.xml");

                if (System.IO.File.Exists(strPath))
                {
                    _alertMessages[1] = _sf.GetString("res_for_more_info_help");
                    HelpMessage = true;
                }
                else
                    HelpMessage = false;

                int arrayIndex = 0;                

                if (_showAlertAsPrimaryStatusMessage == false)
                {
                    this.generateDeviceStatusMessages();
                    arrayIndex = 1;
                }

                // With marker colors, the device line copies the alert line at the same index.
                // Otherwise it is the text for the key built above, which still has the _multi or
                // detail suffix because key was rebuilt only inside the marker-color branch.
                if (_alertData.MarkerColors.Count > 0)
                    _deviceStatusMessages[arrayIndex] = _alertMessages[arrayIndex]; // MultiSupplies
                else
                    _deviceStatusMessages[arrayIndex] = _sf.GetString(key.ToString()); // Status

                ++arrayIndex;

                switch (_alertData.productStatusAlertID)
                {
                    case UiProductStatusAlertID.blackSupply:
                    case UiProductStatusAlertID.acirSupply:
                    case UiProductStatusAlertID.accessoryError3:
                    case UiProductStatusAlertID.outOfStaples:
                    case UiProductStatusAlertID.cyanSupply:
                    case UiProductStatusAlertID.magentaSupply:
                    case UiProductStatusAlertID.yellowSupply:
                    case UiProductStatusAlertID.saddleStitchOut:
                        _deviceStatusMessages[arrayIndex] = _sf.GetString("res_for_more_info_supplies_status");
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Runs only when an alert is present. Each of the three lookups below has its own catch,
        /// which logs at level 2 and leaves that lookup's fields at the values set by
        /// initializeMembers, so one failure does not block the others.
        /// </summary>
        private void setAlertLinks_HelpCodes_Picture()
        {
            if (isAlertPresent())
            {
                string productStatusAlertID = _alertData.productStatusAlertID.ToString();
                // These two reads sit outside the try blocks, so an exception from either leaves
                // the constructor.
                string sstPath = (string)Preferences.GetValue("RootDirectory");
                string modelName = (string)((Device)_device)["BaseModelName"];
                try
                {
                    HelpCodeFinder helpCodeFinder = new HelpCodeFinder(sstPath, modelName, _device.ModelName);
                    Hashtable helpCodeTable = null;

                    // An empty table is treated like no table and leaves the help code null. An
                    // exact alert ID key wins; otherwise the Default entry is used if present.
                    if (0 < helpCodeFinder.Values.Count)
                    {
                        helpCodeTable = helpCodeFinder.Values;
                    }

                    if (helpCodeTable != null)
                    {
                        if (helpCodeTable.ContainsKey(productStatusAlertID))
                        {
                            _helpLinkCode = (string)helpCodeTable[productStatusAlertID];
                        }
                        else
                        {
                            string defaultKey = "Default";
                            if (helpCodeTable.ContainsKey(defaultKey))
                            {
                                _helpLinkCode = (string)helpCodeTable[defaultKey];
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugOutput.WriteLine("StatusAndAlertsProcessor.setAlertLinks_HelpCodes_Picture:  Exception caught attempting to new up HelpCodeFinder", (int)DebugOutput.Level.L2);
                    DebugOutput.WriteLine("               Message = " + e.Message, (int)DebugOutput.Level.L2);
                }

                try
                {
                    DynamicPictureFinder dynamicPictureFinder = new DynamicPictureFinder(sstPath, modelName, _device.ModelName);
                    // The key is the alert ID name, with location suffixes added for door, jam and
                    // tray alerts; the lookup happens only when the picture table is non-empty.
                    string dynamicPictureID = getDynamicPictureID();
                    DebugOutput.WriteLine("StatusAndAlertsProcessor.setAlertLinks_HelpCodes_Picture:  dynamicPictureID " + dynamicPictureID, (int)DebugOutput.Level.L2);
                    if (0 < dynamicPictureFinder.Values.Count)
                    {
                        if (dynamicPictureFinder.Values.ContainsKey(dynamicPictureID))
                        {
                            _dynamicPicture = (string)dynamicPictureFinder.Values[dynamicPictureID];
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugOutput.WriteLine("StatusAndAlertsProcessor.setAlertLinks_HelpCodes_Picture:  Exception caught attempting to new up DynamicPictureFinder", (int)DebugOutput.Level.L2);
                    DebugOutput.WriteLine("               Message = " + e.Message, (int)DebugOutput.Level.L2);
                }

                try
                {
                    AlertLinksNeededFinder alertLinksNeededFinder = new AlertLinksNeededFinder(sstPath, modelName, _device.ModelName);
                    // The link flags change only when the finder reports it got its file. Each
                    // flag is then true exactly when its table contains the alert ID name, and
                    // only the supplies-offers table is checked for null first.
                    if (alertLinksNeededFinder.SuccessInGettingNewFile)
                    {

                        if (alertLinksNeededFinder.FraudInformationTable.ContainsKey(productStatusAlertID))
                        {
                            _fraudLink = true;
                        }
                        else
                        {
                            _fraudLink = false;
                        }

                        if (alertLinksNeededFinder.OrderSuppliesTable.ContainsKey(productStatusAlertID))
                        {
                            _orderSuppliesLink = true;
                        }
                        else
                        {
                            _orderSuppliesLink = false;
                        }

                        if (alertLinksNeededFinder.SuppliesStatusTable.ContainsKey(productStatusAlertID))
                        {
                            _suppliesStatusLink = true;
                        }
                        else
                        {
                            _suppliesStatusLink = false;
                        }


                        if (alertLinksNeededFinder.ReturnAndRecyclingTable.ContainsKey(productStatusAlertID))
                        {
                            _returnandRecyclingLink = true;
                        }
                        else
                        {
                            _returnandRecyclingLink = false;
                        }
                        _suppliesOffersLink = false;
                        if ((alertLinksNeededFinder.SuppliesOffersTable != null) && 
                            alertLinksNeededFinder.SuppliesOffersTable.ContainsKey(productStatusAlertID))
                        {
                            _suppliesOffersLink = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugOutput.WriteLine("StatusAndAlertsProcessor.setAlertLinks_HelpCodes_Picture:  Exception caught attempting to new up AlertLinksNeededFinder", (int)DebugOutput.Level.L2);
                    DebugOutput.WriteLine("               Message = " + e.Message, (int)DebugOutput.Level.L2);
                }
            }
        }

        /// <summary>
        /// Starts with the alert ID name. For door, jam and tray-related alerts it appends
        /// _&lt;data&gt; for each detail of the matching category: a door alert with access point P
        /// gives doorOpen_P, and two such details would give two suffixes. Other IDs, or an alert
        /// without details, return the bare name.
        /// </summary>
        private String getDynamicPictureID()
        {
            StringBuilder dynamicPictureID = new StringBuilder(_alertData.productStatusAlertID.ToString());

            if (_alertData.alertDetails != null && _alertData.alertDetails.Length > 0)
            {
                switch(_alertData.productStatusAlertID)
                {
                    case UiProductStatusAlertID.doorOpen:
                        foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                        {
                            if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.accessPoint))
                            {
                                dynamicPictureID.Append("_").Append(detail._alertDetailsData.ToString());
                            }
                        }
                        break;
                    case UiProductStatusAlertID.jamInPrinter:
                        foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                        {
                            if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.jamLocation))
                            {
                                dynamicPictureID.Append("_").Append(detail._alertDetailsData.ToString());
                            }
                        }
                        break;
                    case UiProductStatusAlertID.unexpectedSizeInTray:
                    case UiProductStatusAlertID.trayEmptyOrOpen:
                    case UiProductStatusAlertID.rotatePaperInTray:
                    case UiProductStatusAlertID.manuallyFeed:
                        foreach (AlertTableData.UiAlertsDetails detail in _alertData.alertDetails)
                        {
                            if (detail._alertDetailsCategory.Equals(UiAlertDetailsCategory.trayInfo))
                            {
                                dynamicPictureID.Append("_").Append(detail._alertDetailsData.ToString());
                            }
                        }
                        break;
                }
            }
            return dynamicPictureID.ToString();
        }
        #endregion Private Methods

        /// <summary>
        /// Size of the device line array. Handlers write fixed indices up to 3, and the counted
        /// loops check against this value.
        /// </summary>
        private int _maxDevStatusMessages = 4;
        /// <summary>
        /// Size of the alert line array: index 0 holds the main text and index 1 detail or help
        /// text.
        /// </summary>
        private int _maxAlertMessages = 2;
        /// <summary>
        /// Condition flags set by setSuppliesInformation and read only by
        /// getDetailConditionBodyString; nothing in this class resets them.
        /// </summary>
        private bool _used;
        private bool _veryLowPrompt;
        private bool _veryLowStop;
        private bool _veryLowContinue;
        private bool _veryLowContinueInBlack;
        private bool _low;
        private bool _nonHP;
        private bool _missingMem;
        private bool _badDataFromMem;
        /// <summary>
        /// Set from the mapper's color support just before the condition body is chosen.
        /// </summary>
        private bool _monochromeProduct;

        /// <summary>
        /// Set for the anti-theft and unsupported-vendor states; these are the last two cases in
        /// the body priority chain.
        /// </summary>
        private bool _inkprotected;
        private bool _nonhpsupply;

        private ClientDevice _device;
        private UiStatusCategory[] _statusItems;
        private AlertTableData _alertData;
        private bool _showAlertAsPrimaryStatusMessage;
        /// <summary>
        /// String source for every resource key, taken from the device's ViewProcessor in each
        /// constructor.
        /// </summary>
        private StringFactory _sf;
        private String[] _deviceStatusMessages;
        private String[] _alertMessages;
        private String _systrayMessage;
        private UiAlertSeverity _severity;
        private bool _supplyAlert;
        private String _dynamicPicture;
        private String _helpLinkCode;
        private bool _fraudLink;
        private bool _orderSuppliesLink;
        private bool _suppliesStatusLink;
        private bool _returnandRecyclingLink;
        private bool _suppliesOffersLink;

        /// <summary>
        /// Null for objects built from an alert table, which makes DetailConditionBody return null
        /// for them.
        /// </summary>
        private LedmAlertsUiElementMapper _alertsMapper;
    }
}
