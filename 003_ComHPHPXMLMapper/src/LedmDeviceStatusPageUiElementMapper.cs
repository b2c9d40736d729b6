/*
 * Turns a device's product status and configuration-capability objects into the numeric UI values
 * that a device status page reads, and refuses any attempt to write settings back. The constructor
 * fetches both device objects once from the XmlObjectManager and keeps them in fields, so later
 * reads translate those objects as they were at construction. Each property then works on that
 * data: status entries become UI status categories, alerts become AlertTableData rows with
 * priorities and detail lists, and capability flags become booleans. Supply data is not built here
 * but passed on to a LedmSuppliesStatusPageUiElementMapper built from the same manager. The
 * private get* helpers are the translation tables behind the alert table.
 */
using System;
using System.Collections.Specialized;
using System.Resources;
using System.Collections;
using Com.HP.HPXML;
using Com.HP.HPXML.DD.LEDMObjects;

namespace Com.HP.HPXML.Mapper
{
  /// <summary>
  /// Read-only mapper for the device status page; every public getter works from the objects
  /// fetched in the constructor, and a missing device object gives false or null instead of an
  /// exception.
  /// </summary>
  public class LedmDeviceStatusPageUiElementMapper : LedmUiElementMapper, DeviceStatusPageElementMapper
  {
    /// <summary>
    /// Dynamic status object supplying the status entries and the alert table; null when the
    /// manager returned no object under its type name, which makes StatusMessages and AlertTable
    /// return null.
    /// </summary>
    private hpLedmProductStatusDyn _productStatusDyn;
    /// <summary>
    /// Capability object behind ColorSupported and FaxSupported; it may be null, so each reader
    /// checks it before use.
    /// </summary>
    private hpLedmProductConfigCap _productConfigCap;
    /// <summary>
    /// String map loaded in the constructor from the named property resource through the base
    /// class.
    /// </summary>
    private NameValueCollection _ledmStringMap;
    /// <summary>
    /// Helper mapper that does the supply work; the supply members of this class hand their calls
    /// to it unchanged.
    /// </summary>
    private LedmSuppliesStatusPageUiElementMapper _ledmSuppliesStatusPageUiElementMapper;

    /// <summary>
    /// The flag selects read or write mode, but only read mode is accepted; the object manager must
    /// already hold the device trees, since everything is fetched here and nothing is fetched again
    /// later.
    /// </summary>
    public LedmDeviceStatusPageUiElementMapper(XmlObjectManager xmlObjManager, bool set) : base(xmlObjManager)
    {
      // Throwing before any fetch means a write-mode caller gets an exception and no half-built
      // mapper.
      if (set)
        throw new InvalidOperationException("cannot set elements into LedmDeviceStatusPageUiElementMapper");

      // The wanted objects are named by their type names, and those same names are the keys used
      // to pull the results out of the returned Hashtable below.
      ArrayList ledmObjs1 = new ArrayList();
      ledmObjs1.Add(typeof(hpLedmProductStatusDyn).Name);
      ledmObjs1.Add(typeof(hpLedmProductConfigCap).Name);

      // Both objects come back from one call in a Hashtable keyed by type name. A missing key
      // makes the Hashtable indexer return null, and casting null gives a null field rather than
      // an error.
      Hashtable ledmObjsHT1 = xmlObjManager.GetMultipleTreeObjects(ledmObjs1);
      // Assumes the entry stored under this key is an hpLedmProductStatusDyn; an entry of another
      // type would throw InvalidCastException here and abort construction.
      _productStatusDyn = (hpLedmProductStatusDyn)ledmObjsHT1[typeof(hpLedmProductStatusDyn).Name];
      _productConfigCap = (hpLedmProductConfigCap)ledmObjsHT1[typeof(hpLedmProductConfigCap).Name];

      // Built with false, so the helper is also in read mode and cannot throw from its own write
      // check; it reads from the same object manager as this mapper.
      _ledmSuppliesStatusPageUiElementMapper = new LedmSuppliesStatusPageUiElementMapper(xmlObjManager, false);

      // Loaded last, after the device objects and the helper mapper, so a failure here surfaces
      // only after those fetches have already run.
      _ledmStringMap = LoadStringMap("LEDMMapperObjects", "LEDMMapperObjects.LedmStringMap.properties");
    }

    /// <summary>
    /// Always throws, whatever write method is passed; this mapper has no write path.
    /// </summary>
    public void WriteSettings(XmlObjectManager.SetType setMethod)
    {
      throw new InvalidOperationException("Cannot set elements into LedmSuppliesStatusPageUiElementMapper");
    }

    /// <summary>
    /// False when the device gave no configuration capability object.
    /// </summary>
    public bool ColorSupported
    {
      get
      {
        return _productConfigCap != null && _productConfigCap.ColorPrintingSupported;
      }
    }

    /// <summary>
    /// Same null guard as ColorSupported: with no capability object the answer is false, never an
    /// exception.
    /// </summary>
    public bool FaxSupported
    {
      get
      {
        return _productConfigCap != null && _productConfigCap.FaxSupported;
      }
    }

    /// <summary>
    /// Returns one UI status category per status entry, in the order the device lists them; null
    /// when there is no status object, and an empty array when the object has no entries.
    /// </summary>
    public UiElementMapper.UiStatusCategory[] StatusMessages
    {
      get
      {
        // A null status object gives null here; callers must tell this apart from an empty array,
        // which means the device reported no entries.
        if (_productStatusDyn != null)
        {
          ArrayList ledmStatusDetails = _productStatusDyn.StatusEntries;
          // Sized from the entry count, so every slot is filled by the loop below; each entry
          // yields exactly one value even when its category is not recognised.
          UiElementMapper.UiStatusCategory[] uiStatusCategories = new UiElementMapper.UiStatusCategory[ledmStatusDetails.Count];
          int count = 0;
          foreach (ProductStatusDetails ledmStatusDetail in ledmStatusDetails)
          {
            // Starting value for categories the switch below does not list: such an entry stays as
            // UI status value 0 instead of being skipped, keeping the array length equal to the
            // entry count.
            UiElementMapper.UiStatusCategory uiStatusCategory = (UiElementMapper.UiStatusCategory)0;
            // Translates the device category into the UI numbering by direct casts. The UI numbers
            // do not follow the case order; for example unsupportedPaperSize gets 79 between
            // paperJam at 9 and offline at 10, so changes must keep each pair as written.
            switch (ledmStatusDetail.StatusCategory)
            {
              case ProductStatus.StatusCategory.ready:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)1;
                break;
              case ProductStatus.StatusCategory.processing:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)2;
                break;
              case ProductStatus.StatusCategory.warmingUp:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)3;
                break;
              case ProductStatus.StatusCategory.panelCoverOpen:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)4;
                break;
              case ProductStatus.StatusCategory.cartridgeMissing:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)5;
                break;
              case ProductStatus.StatusCategory.paperTypeMismatch:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)6;
                break;
              case ProductStatus.StatusCategory.paperOut:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)7;
                break;
              case ProductStatus.StatusCategory.manualFeed:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)8;
                break;
              case ProductStatus.StatusCategory.paperJam:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)9;
                break;
              case ProductStatus.StatusCategory.unsupportedPaperSize:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)79;
                break;
              case ProductStatus.StatusCategory.offline:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)10;
                break;
              case ProductStatus.StatusCategory.servicing:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)11;
                break;
              case ProductStatus.StatusCategory.ioTimeout:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)12;
                break;
              case ProductStatus.StatusCategory.clearingJam:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)13;
                break;
              case ProductStatus.StatusCategory.cleaningPaperPath:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)14;
                break;
              case ProductStatus.StatusCategory.processingColorCalibration:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)15;
                break;
              case ProductStatus.StatusCategory.calibrating:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)16;
                break;
              case ProductStatus.StatusCategory.cleaning:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)17;
                break;
              case ProductStatus.StatusCategory.errorDevice:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)81;
                break;
              case ProductStatus.StatusCategory.sleep:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)18;
                break;
              case ProductStatus.StatusCategory.cartridgeLow:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)19;
                break;
              case ProductStatus.StatusCategory.cartridgeVeryLow:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)20;
                break;
              case ProductStatus.StatusCategory.photoOnLineSupplyLow:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)21;
                break;
              case ProductStatus.StatusCategory.photoOnLineCartridgeLow:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)22;
                break;
              case ProductStatus.StatusCategory.photoOnLineCartridgeVeryLow:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)23;
                break;
              case ProductStatus.StatusCategory.managedTrayRequestSourceTray:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)24;
                break;
              case ProductStatus.StatusCategory.managedTrayRequestSourceManual:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)25;
                break;
              case ProductStatus.StatusCategory.managedTrayRequestDestinationTray:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)26;
                break;
              case ProductStatus.StatusCategory.managedTrayRequestTraysFull:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)27;
                break;
              case ProductStatus.StatusCategory.managedTrayRequestTrayNotInstalled:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)28;
                break;
              case ProductStatus.StatusCategory.managedRequestTrayNoActiveBinsAvailable:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)29;
                break;
              case ProductStatus.StatusCategory.paperOutInputTray1:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)30;
                break;
              case ProductStatus.StatusCategory.paperOutInputTray2:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)31;
                break;
              case ProductStatus.StatusCategory.paperOutInputTray3:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)32;
                break;
              case ProductStatus.StatusCategory.paperOutInputTray4OrManual:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)33;
                break;
              case ProductStatus.StatusCategory.paperOutInputTray5OrManual:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)34;
                break;
              case ProductStatus.StatusCategory.supplyOut:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)35;
                break;
              case ProductStatus.StatusCategory.cleaningReady:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)36;
                break;
              case ProductStatus.StatusCategory.cleaningDone:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)37;
                break;
              // offLine is a different device member from offline above and maps to a different UI
              // value, 38 instead of 10; the two cases must stay apart.
              case ProductStatus.StatusCategory.offLine:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)38;
                break;
              case ProductStatus.StatusCategory.shutdown:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)39;
                break;
              case ProductStatus.StatusCategory.warning:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)40;
                break;
              case ProductStatus.StatusCategory.deviceError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)41;
                break;
              case ProductStatus.StatusCategory.supplyLow:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)42;
                break;
              case ProductStatus.StatusCategory.supplyVeryLow:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)43;
                break;
              case ProductStatus.StatusCategory.supplyTypeMissing:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)73;
                break;
              case ProductStatus.StatusCategory.clearJam:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)74;
                break;
              case ProductStatus.StatusCategory.printCartridgeNotInstalled:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)75;
                break;
              case ProductStatus.StatusCategory.emptyingInkSystem1:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)76;
                break;
              case ProductStatus.StatusCategory.inkSystemError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)77;
                break;
              case ProductStatus.StatusCategory.calibratingStart:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)78;
                break;
              case ProductStatus.StatusCategory.printheadMissing:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)80;
                break;
              case ProductStatus.StatusCategory.cardSlotDataError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)82;
                break;
              case ProductStatus.StatusCategory.chainingPresetDataError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)83;
                break;
              case ProductStatus.StatusCategory.binAResetDataError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)84;
                break;
              case ProductStatus.StatusCategory.binBResetDataError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)85;
                break;
              case ProductStatus.StatusCategory.lidOpenError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)86;
                break;
              case ProductStatus.StatusCategory.escanNotPresentError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)87;
                break;
              case ProductStatus.StatusCategory.escanNotReadyError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)88;
                break;
              case ProductStatus.StatusCategory.escanOccupiedError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)89;
                break;
              case ProductStatus.StatusCategory.escanRemovedError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)90;
                break;
              case ProductStatus.StatusCategory.jobManagerIsBusyError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)91;
                break;
              case ProductStatus.StatusCategory.faxUploadQueueError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)92;
                break;
              case ProductStatus.StatusCategory.faxUploadMonoError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)93;
                break;
              case ProductStatus.StatusCategory.faxUploadColorError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)94;
                break;
              case ProductStatus.StatusCategory.faxUploadArchiveError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)95;
                break;
              case ProductStatus.StatusCategory.formFlashConfigNotRead:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)96;
                break;
              case ProductStatus.StatusCategory.insufficientFormFlashMemory:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)97;
                break;
              case ProductStatus.StatusCategory.faxFormFlashError:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)98;
                break;
              case ProductStatus.StatusCategory.tray6FailedPrinting:
                uiStatusCategory = (UiElementMapper.UiStatusCategory)99;
                break;

            }
            // count runs beside the foreach so the n-th status entry fills the n-th slot; the
            // array keeps the device's entry order.
            uiStatusCategories[count] = uiStatusCategory;
            count++;
          }
          return (uiStatusCategories);
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Builds one AlertTableData per device alert, sets severity, ID, priority, an acknowledgement
    /// flag and at most one kind of detail list, then sorts the rows. Returns null when the status
    /// object or its alert table is missing, or when any step throws.
    /// </summary>
    public AlertTableData[] AlertTable
    {
      get
      {
        // Assigned only on the path that builds a table; the other paths return null directly.
        AlertTableData[] uiAlerts;

        // Wraps the whole mapping, so an exception in any helper, such as a null reference in an
        // alert's details, turns the whole table into null and not just one row.
        try
        {
          if (_productStatusDyn != null)
          {
            ProductStatus.Alert[] alertEntry = _productStatusDyn.AlertTable;

            // A status object with no alert table returns null, not an empty array.
            if (alertEntry != null)
            {
              // One row per alert, in device order until the sort below reorders them.
              uiAlerts = new AlertTableData[alertEntry.Length];
              int count = 0;

              foreach (ProductStatus.Alert alert in alertEntry)
              {
                UiElementMapper.UiAlertSeverity uiAlertSeverity;
                ProductStatusAlertIDAndPriority alertIDAndPriority;
                AlertTableData uiAlert;
                // Holds the length of whichever detail array is checked below; it starts at 0 for
                // each alert so a prior alert's length cannot carry over.
                int len = 0;

                // Get the alert severity
                uiAlertSeverity = getAlertSeverity(alert.Severity);

                // Get the ProductStatusAlertID and the customer priority
                alertIDAndPriority = getProductStatusAlertIDAndPriority(alert.ProductStatusAlertID, uiAlertSeverity);

                // Set the Alert ID and the customer priority
                uiAlert = new AlertTableData(alertIDAndPriority.AlertID, uiAlertSeverity, alertIDAndPriority.Priority);

                // Alerts without details keep only ID, severity and priority; needAcknowledgement
                // and alertDetails are left as the constructor set them.
                if (alert.AlertDetails != null)
                {
                  // Get Needs Acknowledgement
                  if (alert.AlertDetails.AlertDetailsUserAction == ProductStatus.AlertDetailsUserAction.userAcknowledgment)
                  {
                    uiAlert.needAcknowledgement = true;
                  }

                  // Map ledm AlertDetailsMakerColour to UI Alert Details marker color
                  if (alert.AlertDetails.AlertDetailsMarkerColor != null)
                  {
                    // The branches below form an else-if chain, so only the first kind of detail
                    // found is used. A marker color array that is non-null but empty ends the
                    // chain here, giving no details at all even if a jam location or input bin is
                    // also given.
                    len = alert.AlertDetails.AlertDetailsMarkerColor.Length;
                    if (len > 0)
                    {
                      uiAlert.alertDetails = getMarkerColorAlerts(alert);
                    }
                  }

                  // Map ledm AlertDetailsErrorCode to UI Alert Details error code
                  else if (alert.AlertDetails.AlertDetailsErrorCode != null)
                  {
                    // Same length rule as for marker colors: a non-null but empty error code stops
                    // the chain and leaves no details.
                    len = alert.AlertDetails.AlertDetailsErrorCode.Length;
                    if (len > 0)
                    {
                      uiAlert.alertDetails = getErrorCodeAlerts(alert);
                    }
                  }

                  // Map ledm AlertDetailsDoorCoverLocation to UI Alert Details door/cover location
                  else if (alert.AlertDetails.AlertDetailsDoorCoverLocationSpecified)
                  {
                    // Reached only when neither marker colors nor an error code are present; the
                    // door cover helper always yields exactly one detail.
                    uiAlert.alertDetails = getDoorCoverAlerts(alert);
                  }

                  // Map ledm AlertDetailsJamLocation, AlertDetailsJamClearAccessLocation, AlertDetailsUserAction to UI Alert Details Jam, Jam Clearing and UserAction
                  else if (alert.AlertDetails.AlertDetailsJamLocationSpecified)
                  {
                    // The jam helper also adds a clearing location and user action when they are
                    // specified; in this branch the jam location is always specified, so the
                    // result holds at least one detail.
                    uiAlert.alertDetails = getJamAlerts(alert);
                  }
                  // Map ledm AlertDetailsInputBin, AlertDetailsMediaSize, AlertDetailsMediaType, and AlertDetailsuserAction to UI Alert Details input bin, media size, type
                  else if (alert.AlertDetails.AlertDetailsInputBinSpecified)
                  {
                    // The input bin helper always adds the bin and then any media size, media type
                    // and user action that are specified, so this branch produces one to four
                    // details.
                    uiAlert.alertDetails = getInputBinAlerts(alert);
                  }
                  // Map ledm AlertDetailsUserAction to UI Alert Details user action
                  else if (alert.AlertDetails.AlertDetailsUserActionSpecified)
                  {
                    // Last resort: an alert whose only detail is a user action gets a single user
                    // action entry.
                    uiAlert.alertDetails = getUserActionAlertDetails(alert);
                  }
                }

                // Every alert produces a row, even when none of the detail branches matched.
                uiAlerts[count] = uiAlert;
                count++;
              }
              // Sorting happens after all rows are filled, so the returned order is the sorter's
              // order, not the device's; the array holds no null slots because each alert filled
              // one.
              Array.Sort(uiAlerts, new ProductStatusAlertIDSorter());
              return uiAlerts;
            }
            else
            {
              // Missing alert table: null, the same result as a missing status object.
              return null;
            }
          }
          else
          {
            return null;
          }
        }
        catch (Exception)
        {
          // Any exception inside the mapping is swallowed; callers see null exactly as if the
          // device had reported no alerts.
          return null;
        }
      }
    }

    /// <summary>
    /// Passes straight to the supplies mapper; this class keeps no list of consumables of its own.
    /// </summary>
    public UiElementMapper.UiConsumableLabelCodes[] getSupportedConsumableLabelCodes()
    {
      return _ledmSuppliesStatusPageUiElementMapper.getSupportedConsumableLabelCodes();
    }

    /// <summary>
    /// Also forwarded unchanged, so the result and the handling of an unsupported code are whatever
    /// the supplies mapper returns.
    /// </summary>
    public SuppliesStatusData getConsumableData(UiElementMapper.UiConsumableLabelCodes consumableCode)
    {
      return _ledmSuppliesStatusPageUiElementMapper.getConsumableData(consumableCode);
    }

    /// <summary>
    /// Builds one SuppliesStatusData per consumable code that the supplies mapper reports, in that
    /// mapper's order, by calling getConsumableData for each.
    /// </summary>
    public SuppliesStatusData[] SuppliesStatus
    {
      get
      {
        // Details not available in DeviceStatusPage Object, Hence collect the same from the supplies status page mapper
        UiElementMapper.UiConsumableLabelCodes[] codes = _ledmSuppliesStatusPageUiElementMapper.getSupportedConsumableLabelCodes();
        // A null code list from the supplies mapper gives null here, while an empty list gives an
        // empty array.
        if (codes != null)
        {
          int numOfConsumables = codes.Length;
          // The array is made before the count check, so zero codes still give an empty array and
          // not null.
          SuppliesStatusData[] suppliesStatusData = new SuppliesStatusData[codes.Length];
          // With zero codes the loop is skipped and the empty array is returned as it is.
          if (numOfConsumables > 0)
          {
            int i = 0;
            foreach (UiElementMapper.UiConsumableLabelCodes code in codes)
            {
              suppliesStatusData[i] = getConsumableData(code);
              i++;
            }
          }
          // A slot holds whatever getConsumableData returned for that code, null included; the
          // array itself is never shortened.
          return(suppliesStatusData);
        }
        return null;
      }
    }

    /// <summary>
    /// Accepts alert marker colors and maps back to the UI constants
    /// </summary>
    /// <param name="alertEntry">alert holding the marker colors as standard strings</param>
    /// <returns>mapped UI constants</returns>
    private AlertTableData.UiAlertsDetails[] getMarkerColorAlerts(ProductStatus.Alert alertEntry)
    {
      // Caller has already checked that the marker color array is non-null and non-empty; each
      // color gives one consumable-type detail at the same index.
      int len = alertEntry.AlertDetails.AlertDetailsMarkerColor.Length;
      AlertTableData.UiAlertsDetails[] uiAlerts = new AlertTableData.UiAlertsDetails[len];
      for (int i = 0; i < len; i++)
      {
        AlertTableData.UiAlertsDetails uiAlert = new AlertTableData.UiAlertsDetails();
        uiAlert._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.cosumableType;
        // Example: colors {"Cyan", "Yellow"} give two details with label codes 3 and 5; a color
        // not in the lookup gives code 0 but still takes its slot.
        uiAlert._alertDetailsData = getConsumableLabelCode(alertEntry.AlertDetails.AlertDetailsMarkerColor[i]);
        uiAlerts[i] = uiAlert;
      }
      return (uiAlerts);
    }

    /// <summary>
    /// map the error code from the alert entry
    /// </summary>
    /// <param name="alertEntry"></param>
    /// <returns></returns>
    private AlertTableData.UiAlertsDetails[] getErrorCodeAlerts(ProductStatus.Alert alertEntry)
    {
      // Fixed at one: the error code becomes a single detail however long it is.
      int len = 1;
      AlertTableData.UiAlertsDetails[] uiAlerts = new AlertTableData.UiAlertsDetails[len];
      for (int i = 0; i < len; i++)
      {
        AlertTableData.UiAlertsDetails uiAlert = new AlertTableData.UiAlertsDetails();
        uiAlert._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.errorCode;
        // The error code goes in as the string from its ToString call, with no lookup into a UI
        // code.
        uiAlert._alertDetailsData = alertEntry.AlertDetails.AlertDetailsErrorCode.ToString();
        uiAlerts[i] = uiAlert;
      }
      return (uiAlerts);
    }

    /// <summary>
    /// map the door cover location from the alert entry
    /// </summary>
    /// <param name="alertEntry"></param>
    /// <returns></returns>
    private AlertTableData.UiAlertsDetails[] getDoorCoverAlerts(ProductStatus.Alert alertEntry)
    {
      // Exactly one detail; the caller reaches this only when a door cover location is specified.
      AlertTableData.UiAlertsDetails[] uiAlerts = new AlertTableData.UiAlertsDetails[1];
      AlertTableData.UiAlertsDetails doorCoverAlertEntry = new AlertTableData.UiAlertsDetails();
      doorCoverAlertEntry._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.doorCoverLocation;
      // An unknown location is reported as registrationRelease by the lookup, not as 0, so it
      // cannot be told apart from a real registrationRelease location.
      doorCoverAlertEntry._alertDetailsData = getDoorCoverLocation(alertEntry.AlertDetails.AlertDetailsDoorCoverLocation);
      uiAlerts[0] = doorCoverAlertEntry;
      return (uiAlerts);
    }

    /// <summary>
    /// map the Jam details from the alert entry
    /// </summary>
    /// <param name="alertEntry"></param>
    /// <returns></returns>
    private AlertTableData.UiAlertsDetails[] getJamAlerts(ProductStatus.Alert alertEntry)
    {
      // Counts the specified parts first so the result array can be sized exactly, with no null
      // slots.
      int numOfEntries = 0;
      AlertTableData.UiAlertsDetails jamLocationEntry = null;
      AlertTableData.UiAlertsDetails jamClearAccessLocationEntry = null;
      AlertTableData.UiAlertsDetails userAcctionEntry = null;

      // Checked again here even though the caller has tested it, which lets the helper stand on
      // its own; each part is built only if the device marked it specified.
      if (alertEntry.AlertDetails.AlertDetailsJamLocationSpecified)
      {
        numOfEntries++;
        jamLocationEntry = new AlertTableData.UiAlertsDetails();
        jamLocationEntry._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.jamLocation;
        // The jam location and the user action below are mapped to their UI values; the
        // clearing location has no UI value and is stored as the device gives it.
        jamLocationEntry._alertDetailsData = getJamLocation(alertEntry.AlertDetails.AlertDetailsJamLocation);
      }

      // The clearing location is kept under its own category so the UI can show it apart from
      // where the jam happened.
      if (alertEntry.AlertDetails.AlertDetailsJamClearAccessLocationSpecified)
      {
        numOfEntries++;
        jamClearAccessLocationEntry = new AlertTableData.UiAlertsDetails();
        jamClearAccessLocationEntry._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.jamClearingLocation;
        jamClearAccessLocationEntry._alertDetailsData = alertEntry.AlertDetails.AlertDetailsJamClearAccessLocation;
      }

      // Only technician and user actions get UI values; any other action, userAcknowledgment
      // included, maps to 0.
      if (alertEntry.AlertDetails.AlertDetailsUserActionSpecified)
      {
        numOfEntries++;
        userAcctionEntry = new AlertTableData.UiAlertsDetails();
        userAcctionEntry._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.userAction;
        userAcctionEntry._alertDetailsData = getUserAction(alertEntry.AlertDetails.AlertDetailsUserAction);
      }

      // Example: jam location and user action specified, clearing location not, gives numOfEntries
      // 2 and the array [jamLocation, userAction].
      AlertTableData.UiAlertsDetails[] uiAlerts = new AlertTableData.UiAlertsDetails[numOfEntries];
      int count = 0;

      // Copying in a fixed order, jam location, clearing location, then user action, with count as
      // the next free slot, keeps the array dense whichever parts were missing.
      if (jamLocationEntry != null)
      {
        uiAlerts[count] = jamLocationEntry;
        count++;
      }

      if (jamClearAccessLocationEntry != null)
      {
        uiAlerts[count] = jamClearAccessLocationEntry;
        count++;
      }

      if (userAcctionEntry != null)
      {
        uiAlerts[count] = userAcctionEntry;
        count++;
      }
      return (uiAlerts);
    }

    /// <summary>
    /// map the input bin details from the alert entry
    /// </summary>
    /// <param name="alertEntry"></param>
    /// <returns></returns>
    private AlertTableData.UiAlertsDetails[] getInputBinAlerts(ProductStatus.Alert alertEntry)
    {
      // Replaced below once the real size is known; the value built here is never returned.
      AlertTableData.UiAlertsDetails[] uiAlerts = new AlertTableData.UiAlertsDetails[1];
      // Starts at one because the input bin itself is always added, with no check that it is
      // specified.
      int numOfEntries = 1;

      if (alertEntry.AlertDetails.AlertDetailsMediaSizeSpecified)
        numOfEntries++;
      if (alertEntry.AlertDetails.AlertDetailsMediaTypeSpecified)
        numOfEntries++;
      if (alertEntry.AlertDetails.AlertDetailsUserActionSpecified)
        numOfEntries++;

      // Example: media size and user action specified, media type not, gives 1 + 1 + 1 = 3 slots
      // holding inputbin, mediaSize and userAction in that order.
      uiAlerts = new AlertTableData.UiAlertsDetails[numOfEntries];
      int count = 0;

      // Always the first entry; the order inputbin, mediaSize, mediaType, userAction is fixed by
      // the order of the blocks below.
      AlertTableData.UiAlertsDetails inputbinAlertEntry = new AlertTableData.UiAlertsDetails();
      inputbinAlertEntry._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.inputbin;
      inputbinAlertEntry._alertDetailsData = getInputBin(alertEntry.AlertDetails.AlertDetailsInputBin);
      uiAlerts[count] = inputbinAlertEntry;
      count++;

      // Each optional block repeats the same test used in counting above, so the number of filled
      // slots always equals the array length.
      if (alertEntry.AlertDetails.AlertDetailsMediaSizeSpecified)
      {
        AlertTableData.UiAlertsDetails uiAlert = new AlertTableData.UiAlertsDetails();
        uiAlert._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.mediaSize;
        uiAlert._alertDetailsData = getMediaSize(alertEntry.AlertDetails.AlertDetailsMediaSize);
        uiAlerts[count] = uiAlert;
        count++;
      }

      if (alertEntry.AlertDetails.AlertDetailsMediaTypeSpecified)
      {
        AlertTableData.UiAlertsDetails uiAlert = new AlertTableData.UiAlertsDetails();
        uiAlert._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.mediaType;
        uiAlert._alertDetailsData = getMediaType(alertEntry.AlertDetails.AlertDetailsMediaType);
        uiAlerts[count] = uiAlert;
        count++;
      }

      // Same user action lookup as the jam helper, so unrecognised actions become 0 here too.
      if (alertEntry.AlertDetails.AlertDetailsUserActionSpecified)
      {
        AlertTableData.UiAlertsDetails uiAlert = new AlertTableData.UiAlertsDetails();
        uiAlert._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.userAction;
        uiAlert._alertDetailsData = getUserAction(alertEntry.AlertDetails.AlertDetailsUserAction);
        uiAlerts[count] = uiAlert;
        count++;
      }

      return (uiAlerts);
    }

    /// <summary>
    /// map the user action details from the alert entry
    /// </summary>
    /// <param name="alertEntry"></param>
    /// <returns></returns>
    private AlertTableData.UiAlertsDetails[] getUserActionAlertDetails(ProductStatus.Alert alertEntry)
    {
      // Always exactly one detail, holding the user action mapped to its UI value.
      AlertTableData.UiAlertsDetails[] uiAlerts = new AlertTableData.UiAlertsDetails[1];
      // The caller reaches this only when the user action is specified.
      AlertTableData.UiAlertsDetails uiAlert = new AlertTableData.UiAlertsDetails();
      uiAlert._alertDetailsCategory = UiElementMapper.UiAlertDetailsCategory.userAction;
      uiAlert._alertDetailsData = getUserAction(alertEntry.AlertDetails.AlertDetailsUserAction);
      uiAlerts[0] = uiAlert;
      return (uiAlerts);
    }

    /// <summary>
    /// Accepts alertEntryID and maps back to the UI constants
    /// </summary>
    /// <param name="alertEntryID">UI Mapped Alert entry ID</param>
    /// <param name="alertSeverity">UI Mapped Alert severity</param>
    /// <returns></returns>
    private ProductStatusAlertIDAndPriority getProductStatusAlertIDAndPriority(ProductStatus.ProductStatusAlertID alertEntryID, UiElementMapper.UiAlertSeverity alertSeverity)
    {
      // Returns both the UI alert ID and a priority number; the severity must already be mapped,
      // since a few IDs take a different priority for warnings.
      ProductStatusAlertIDAndPriority alertIDAndPriority;

      // Unlike the status categories, an unrecognised alert still yields a pair, through the
      // default case, so the caller never gets null.
      switch (alertEntryID)
      {

        case ProductStatus.ProductStatusAlertID.cancelJob:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)1, 24);
          break;
        case ProductStatus.ProductStatusAlertID.chooseOriginalOrClone:
          // Severity-dependent case: a warning gives ID 2 with priority 15, any other severity
          // gives ID 2 with priority 17. The same pattern appears for four more IDs below.
          if (alertSeverity == UiElementMapper.UiAlertSeverity.warning)
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)2, 15);
          else
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)2, 17);
          break;
        case ProductStatus.ProductStatusAlertID.checkCartridgeStatus:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)3, 1);
          break;
        case ProductStatus.ProductStatusAlertID.contactSupportPrintHeadCommunicationError:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)4, 14);
          break;
        case ProductStatus.ProductStatusAlertID.contactSupportRecoverableIOError:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)5, 24);
          break;
        case ProductStatus.ProductStatusAlertID.contactSupportUnrecoverableIOError:
          // Example: contactSupportUnrecoverableIOError with warning severity gives (6, 9); with
          // fatal, message, attention or undefined severity it gives (6, 19).
          if (alertSeverity == UiElementMapper.UiAlertSeverity.warning)
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)6, 9);
          else
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)6, 19);
          break;
        case ProductStatus.ProductStatusAlertID.deviceError:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)7, 24);
          break;
        case ProductStatus.ProductStatusAlertID.dontkillJob:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)8, 24);
          break;
        case ProductStatus.ProductStatusAlertID.pressBoldGoButtonToResume:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)9, 4);
          break;
        case ProductStatus.ProductStatusAlertID.pressJobCancelButtonToCancel:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)10, 7);
          break;
        case ProductStatus.ProductStatusAlertID.printer24HourShutdown:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)11, 24);
          break;
        case ProductStatus.ProductStatusAlertID.printerFirmwareFatalError:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)12, 24);
          break;
        case ProductStatus.ProductStatusAlertID.printerFirmwareWarning:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)13, 24);
          break;
        case ProductStatus.ProductStatusAlertID.printerFirmwareWarningOrFatalError:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)14, 24);
          break;
        case ProductStatus.ProductStatusAlertID.printerInitializing:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)15, 24);
          break;
        case ProductStatus.ProductStatusAlertID.scanJobPageRemaining:
          // UI IDs do not follow case order; scanJobPageRemaining takes 38 among cases in the
          // teens, so entries must be changed as pairs and not renumbered by position.
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)38, 24);
          break;
        case ProductStatus.ProductStatusAlertID.contactSupportPrintHeadError:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)16, 24);
          break;
        case ProductStatus.ProductStatusAlertID.contactSupportPrintHeadHardwareError:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)17, 24);
          break;
        case ProductStatus.ProductStatusAlertID.checkBodyCoverTrayAndCables:
          if (alertSeverity == UiElementMapper.UiAlertSeverity.warning)
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)18, 8);
          else
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)18, 18);
          break;
        case ProductStatus.ProductStatusAlertID.checkOrientationOrRegistrationOrDuplex:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)19, 24);
          break;
        case ProductStatus.ProductStatusAlertID.checkPrintHeadAlignment:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)20, 15);
          break;
        case ProductStatus.ProductStatusAlertID.notEnoughMemory:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)21, 24);
          break;
        case ProductStatus.ProductStatusAlertID.paperJam:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)22, 24);
          break;
        case ProductStatus.ProductStatusAlertID.pressJobCancelButtonToClear:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)23, 24);
          break;
        case ProductStatus.ProductStatusAlertID.removeInputLoadBottlenecks:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)24, 24);
          break;
        case ProductStatus.ProductStatusAlertID.reorderSupplies:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)25, 24);
          break;
        case ProductStatus.ProductStatusAlertID.replaceCartridge:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)26, 12);
          break;
        case ProductStatus.ProductStatusAlertID.replaceOrReinstallCartridge:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)27, 24);
          break;
        case ProductStatus.ProductStatusAlertID.reprintPage:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)28, 24);
          break;
        case ProductStatus.ProductStatusAlertID.reprintRange:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)29, 24);
          break;
        case ProductStatus.ProductStatusAlertID.reprintPlusOneToEnd:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)30, 24);
          break;
        case ProductStatus.ProductStatusAlertID.restartJob:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)31, 24);
          break;
        case ProductStatus.ProductStatusAlertID.ringOrFaxCannotBeSent:
          // Its priority of 26 is above the 24 given to most alerts here and below only the 27 of
          // the default case.
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)32, 26);
          break;
        case ProductStatus.ProductStatusAlertID.scanJamRemovePage:
          if (alertSeverity == UiElementMapper.UiAlertSeverity.warning)
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)33, 13);
          else
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)33, 22);
          break;
        case ProductStatus.ProductStatusAlertID.sendCancelPressed:
          if (alertSeverity == UiElementMapper.UiAlertSeverity.warning)
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)35, 10);
          else
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)35, 20);
          break;
        case ProductStatus.ProductStatusAlertID.setSendHeaderPromptForDialingPrefix:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)34, 24);
          break;
        case ProductStatus.ProductStatusAlertID.setSendHeaderPromptForLineTypeChoice:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)37, 5);
          break;
        case ProductStatus.ProductStatusAlertID.keyPadUnlocked:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)39, 6);
          break;
        case ProductStatus.ProductStatusAlertID.useSqueezeHandlesToClear:
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)36, 24);
          break;
        default:
          // Any alert ID not listed becomes UI ID 0 with priority 27, the largest priority number
          // in this method.
          alertIDAndPriority = new ProductStatusAlertIDAndPriority((UiElementMapper.UiProductStatusAlertID)0, 27);
          break;

      }
      return (alertIDAndPriority);
    }

    /// <summary>
    /// Accepts alertEntry severity and maps back to the UI constants
    /// </summary>
    /// <param name="alertEntrySeverity"></param>
    /// <returns></returns>
    private UiElementMapper.UiAlertSeverity getAlertSeverity(ProductStatus.Severity alertEntrySeverity)
    {
      // The starting value is always overwritten, since the default branch assigns undefined.
      UiElementMapper.UiAlertSeverity alertSeverity = (UiElementMapper.UiAlertSeverity)0;
      switch (alertEntrySeverity)
      {
        case ProductStatus.Severity.fatalError:
          alertSeverity = UiElementMapper.UiAlertSeverity.fatal;
          break;
        case ProductStatus.Severity.warning:
          alertSeverity = UiElementMapper.UiAlertSeverity.warning;
          break;
        case ProductStatus.Severity.message:
          alertSeverity = UiElementMapper.UiAlertSeverity.message;
          break;
        // The device's misc severity is shown as attention in the UI; the other three named
        // severities map to UI members of matching names.
        case ProductStatus.Severity.misc:
          alertSeverity = UiElementMapper.UiAlertSeverity.attention;
          break;
        // Any other severity becomes undefined, which counts as not warning in the
        // severity-dependent priority choices.
        default:
          alertSeverity = UiElementMapper.UiAlertSeverity.undefined;
          break;
      }
      return (alertSeverity);
    }

    /// <summary>
    /// Map marker color codes back to consumable labels
    /// </summary>
    /// <param name="markerColor"></param>
    /// <returns></returns>
    private UiElementMapper.UiConsumableLabelCodes getConsumableLabelCode(string markerColor)
    {
      // Converts a marker color string to a consumable label code; only these four strings are
      // recognised.
      UiElementMapper.UiConsumableLabelCodes consumableCode = 0;
      // String switch compares case-sensitively, so "black" or "BLACK" fall to the default; a null
      // string also goes to the default and does not throw.
      switch (markerColor)
      {
        case "Black":
          consumableCode = (UiElementMapper.UiConsumableLabelCodes)2;
          break;
        case "Cyan":
          consumableCode = (UiElementMapper.UiConsumableLabelCodes)3;
          break;
        case "Magenta":
          consumableCode = (UiElementMapper.UiConsumableLabelCodes)4;
          break;
        case "Yellow":
          consumableCode = (UiElementMapper.UiConsumableLabelCodes)5;
          break;
        // Unrecognised colors give code 0, so the detail still appears but without a known
        // consumable.
        default:
          consumableCode = 0;
          break; ;
      }
      return consumableCode;
    }

    /// <summary>
    /// Map ledm door cover location
    /// </summary>
    /// <param name="doorCoverLocation"></param>
    /// <returns></returns>
    private UiElementMapper.UiDoorCoverLocation getDoorCoverLocation(ProductStatus.AlertDetailsDoorCoverLocation doorCoverLocation)
    {
      // Every listed device location maps to the UI member of the same meaning; mpTray becomes
      // MPTray.
      UiElementMapper.UiDoorCoverLocation uiDoorCoverLocation = (UiElementMapper.UiDoorCoverLocation)0;
      switch (doorCoverLocation)
      {
        case ProductStatus.AlertDetailsDoorCoverLocation.registrationRelease:
          uiDoorCoverLocation = UiElementMapper.UiDoorCoverLocation.registrationRelease;
          break;
        case ProductStatus.AlertDetailsDoorCoverLocation.cassette:
          uiDoorCoverLocation = UiElementMapper.UiDoorCoverLocation.cassette;
          break;
        case ProductStatus.AlertDetailsDoorCoverLocation.mpTray:
          uiDoorCoverLocation = UiElementMapper.UiDoorCoverLocation.MPTray;
          break;
        case ProductStatus.AlertDetailsDoorCoverLocation.tray2:
          uiDoorCoverLocation = UiElementMapper.UiDoorCoverLocation.tray2;
          break;
        case ProductStatus.AlertDetailsDoorCoverLocation.genericCover:
          uiDoorCoverLocation = UiElementMapper.UiDoorCoverLocation.genericCover;
          break;
        // Unlisted locations fall back to registrationRelease, not to 0 as the other lookups do.
        default:
          uiDoorCoverLocation = UiElementMapper.UiDoorCoverLocation.registrationRelease;
          break;
      }
      return uiDoorCoverLocation;
    }

    /// <summary>
    /// Map ledm jam location
    /// </summary>
    /// <param name="jamLocation"></param>
    /// <returns></returns>
    private UiElementMapper.UiJamLocation getJamLocation(ProductStatus.AlertDetailsJamLocation jamLocation)
    {
      // Maps device jam locations to UI jam locations; most keep their name, but the tray entries
      // are renamed below.
      UiElementMapper.UiJamLocation uiJamLocation = (UiElementMapper.UiJamLocation)0;
      switch (jamLocation)
      {
        case ProductStatus.AlertDetailsJamLocation.cleaningUnit:
          uiJamLocation = UiElementMapper.UiJamLocation.cleaningUnit;
          break;
        case ProductStatus.AlertDetailsJamLocation.fuser:
          uiJamLocation = UiElementMapper.UiJamLocation.fuser;
          break;
        case ProductStatus.AlertDetailsJamLocation.mpTray:
          uiJamLocation = UiElementMapper.UiJamLocation.MPTray;
          break;
        case ProductStatus.AlertDetailsJamLocation.registrationToFuser:
          uiJamLocation = UiElementMapper.UiJamLocation.registrationToFuser;
          break;
        case ProductStatus.AlertDetailsJamLocation.tray1:
          uiJamLocation = UiElementMapper.UiJamLocation.innerTray1;
          break;
        // Device tray1 becomes innerTray1 and tray2 becomes cassette; the same renaming is used
        // for input bins, so both lookups must agree.
        case ProductStatus.AlertDetailsJamLocation.tray2:
          uiJamLocation = UiElementMapper.UiJamLocation.cassette;
          break;
        case ProductStatus.AlertDetailsJamLocation.trayExit:
          uiJamLocation = UiElementMapper.UiJamLocation.trayExit;
          break;
        // Unlisted jam locations map to UI value 0.
        default:
          uiJamLocation = (UiElementMapper.UiJamLocation)0;
          break;
      }
      return uiJamLocation;
    }

    /// <summary>
    /// Map ledm inputbin
    /// </summary>
    /// <param name="inputBin"></param>
    /// <returns></returns>
    private UiElementMapper.UiInputBin getInputBin(ProductStatus.AlertDetailsInputBin inputBin)
    {
      // Maps the alert's input bin to a UI bin; output bins and duplex are in this lookup as well
      // as the input trays.
      UiElementMapper.UiInputBin uiInputBin = (UiElementMapper.UiInputBin)0;
      switch (inputBin)
      {
        case ProductStatus.AlertDetailsInputBin.tray1:
          uiInputBin = UiElementMapper.UiInputBin.innerTray1;
          break;
        // tray2 maps to cassette and tray1 to innerTray1, matching the jam location lookup.
        case ProductStatus.AlertDetailsInputBin.tray2:         
          uiInputBin = UiElementMapper.UiInputBin.cassette;
          break;
        case ProductStatus.AlertDetailsInputBin.tray3:
          uiInputBin = UiElementMapper.UiInputBin.tray3;
          break;
        // The manual tray is shown as MPTray in the UI.
        case ProductStatus.AlertDetailsInputBin.manualTray:
          uiInputBin = UiElementMapper.UiInputBin.MPTray;
          break;
        case ProductStatus.AlertDetailsInputBin.duplex:
          uiInputBin = UiElementMapper.UiInputBin.duplex;
          break;
        case ProductStatus.AlertDetailsInputBin.outputBin1:
          uiInputBin = UiElementMapper.UiInputBin.outputBin1;
          break;
        case ProductStatus.AlertDetailsInputBin.outputBin2:
          uiInputBin = UiElementMapper.UiInputBin.outputBin2;
          break;
        // Any other bin becomes UI value 0, yet the input bin detail is still added.
        default:
          uiInputBin = (UiElementMapper.UiInputBin)0;
          break;
      }
      return uiInputBin;
    }

    /// <summary>
    /// Map ledm mediasize
    /// </summary>
    /// <param name="mediaSize"></param>
    /// <returns></returns>
    private UiElementMapper.UiMediaSize getMediaSize(ProductStatus.AlertDetailsMediaSize mediaSize)
    {
      // Maps the device media size to a UI media size number by direct casts; the UI numbers are
      // not in case order, so each pair has to be kept as written.
      UiElementMapper.UiMediaSize uiMediaSize = (UiElementMapper.UiMediaSize)0;
      switch (mediaSize)
      {
        case ProductStatus.AlertDetailsMediaSize.anySize:
          uiMediaSize = (UiElementMapper.UiMediaSize)1;
          break;
        case ProductStatus.AlertDetailsMediaSize.japaneseDoublePostcard:
          uiMediaSize = (UiElementMapper.UiMediaSize)2;
          break;
        case ProductStatus.AlertDetailsMediaSize.a3:
          uiMediaSize = (UiElementMapper.UiMediaSize)11;
          break;
        case ProductStatus.AlertDetailsMediaSize.a4:
          uiMediaSize = (UiElementMapper.UiMediaSize)12;
          break;
        case ProductStatus.AlertDetailsMediaSize.a5:
          uiMediaSize = (UiElementMapper.UiMediaSize)13;
          break;
        case ProductStatus.AlertDetailsMediaSize.a6:
          uiMediaSize = (UiElementMapper.UiMediaSize)14;
          break;
        case ProductStatus.AlertDetailsMediaSize.japanesePostcard:
          uiMediaSize = (UiElementMapper.UiMediaSize)30;
          break;
        case ProductStatus.AlertDetailsMediaSize.oficio216x340:
          uiMediaSize = (UiElementMapper.UiMediaSize)31;
          break;
        case ProductStatus.AlertDetailsMediaSize.padfolio21v59perE:
          uiMediaSize = (UiElementMapper.UiMediaSize)32;
          break;
        case ProductStatus.AlertDetailsMediaSize.executive:
          uiMediaSize = (UiElementMapper.UiMediaSize)15;
          break;
        case ProductStatus.AlertDetailsMediaSize.legal:
          uiMediaSize = (UiElementMapper.UiMediaSize)16;
          break;
        case ProductStatus.AlertDetailsMediaSize.letter:
          uiMediaSize = (UiElementMapper.UiMediaSize)17;
          break;
        case ProductStatus.AlertDetailsMediaSize.roll5in:
          uiMediaSize = (UiElementMapper.UiMediaSize)18;
          break;
        case ProductStatus.AlertDetailsMediaSize.w9xh14:
          uiMediaSize = (UiElementMapper.UiMediaSize)26;
          break;
        case ProductStatus.AlertDetailsMediaSize.w9xh14wide:
          uiMediaSize = (UiElementMapper.UiMediaSize)27;
          break;
        case ProductStatus.AlertDetailsMediaSize.b5jis:
          uiMediaSize = (UiElementMapper.UiMediaSize)8;
          break;
        case ProductStatus.AlertDetailsMediaSize.iso216:
          uiMediaSize = (UiElementMapper.UiMediaSize)5;
          break;
        case ProductStatus.AlertDetailsMediaSize.isoB5:
          uiMediaSize = (UiElementMapper.UiMediaSize)6;
          break;
        case ProductStatus.AlertDetailsMediaSize.hagakiPaper:
          uiMediaSize = (UiElementMapper.UiMediaSize)9;
          break;
        case ProductStatus.AlertDetailsMediaSize.jisB6:
          uiMediaSize = (UiElementMapper.UiMediaSize)10;
          break;
        case ProductStatus.AlertDetailsMediaSize.jisB6j:
          uiMediaSize = (UiElementMapper.UiMediaSize)7;
          break;
        case ProductStatus.AlertDetailsMediaSize.aPlanet7x135:
          uiMediaSize = (UiElementMapper.UiMediaSize)4;
          break;
        case ProductStatus.AlertDetailsMediaSize.aPlanet7x47:
          uiMediaSize = (UiElementMapper.UiMediaSize)3;
          break;
        case ProductStatus.AlertDetailsMediaSize.largePostcard:
          uiMediaSize = (UiElementMapper.UiMediaSize)29;
          break;
        case ProductStatus.AlertDetailsMediaSize.squareFrenchFanfoldGermanStandardFanfold:
          uiMediaSize = (UiElementMapper.UiMediaSize)28;
          break;
        case ProductStatus.AlertDetailsMediaSize.w11x17:
          uiMediaSize = (UiElementMapper.UiMediaSize)19;
          break;
        case ProductStatus.AlertDetailsMediaSize.w12x18:
          uiMediaSize = (UiElementMapper.UiMediaSize)23;
          break;
        case ProductStatus.AlertDetailsMediaSize.english12x19:
          uiMediaSize = (UiElementMapper.UiMediaSize)21;
          break;
        case ProductStatus.AlertDetailsMediaSize.f8x13:
          uiMediaSize = (UiElementMapper.UiMediaSize)25;
          break;
        case ProductStatus.AlertDetailsMediaSize.english11x17:
          uiMediaSize = (UiElementMapper.UiMediaSize)22;
          break;
        case ProductStatus.AlertDetailsMediaSize.english10x13:
          uiMediaSize = (UiElementMapper.UiMediaSize)20;
          break;
        case ProductStatus.AlertDetailsMediaSize.english10x15:
          uiMediaSize = (UiElementMapper.UiMediaSize)24;
          break;
        // Unlisted media sizes become UI value 0 and still fill the media size slot, since the
        // caller has already counted it.
        default:
          uiMediaSize = (UiElementMapper.UiMediaSize)0;
          break;
      }
      return uiMediaSize;
    }

    /// <summary>
    /// Map ledm mediatype
    /// </summary>
    /// <param name="mediaType"></param>
    /// <returns></returns>
    private UiElementMapper.UiMediaType getMediaType(ProductStatus.AlertDetailsMediaType mediaType)
    {
      // Every listed device media type maps to the UI member of the same name.
      UiElementMapper.UiMediaType uiMediaType = (UiElementMapper.UiMediaType)0;
      switch (mediaType)
      {
        case ProductStatus.AlertDetailsMediaType.plain:
          uiMediaType = UiElementMapper.UiMediaType.plain;
          break;
        case ProductStatus.AlertDetailsMediaType.presir:
          uiMediaType = UiElementMapper.UiMediaType.presir;
          break;
        case ProductStatus.AlertDetailsMediaType.transparency:
          uiMediaType = UiElementMapper.UiMediaType.transparency;
          break;
        case ProductStatus.AlertDetailsMediaType.presePhotographic:
          uiMediaType = UiElementMapper.UiMediaType.presePhotographic;
          break;
        case ProductStatus.AlertDetailsMediaType.ecologisticStress:
          uiMediaType = UiElementMapper.UiMediaType.ecologisticStress;
          break;
        case ProductStatus.AlertDetailsMediaType.preglued:
          uiMediaType = UiElementMapper.UiMediaType.preglued;
          break;
        case ProductStatus.AlertDetailsMediaType.prepunched:
          uiMediaType = UiElementMapper.UiMediaType.prepunched;
          break;
        case ProductStatus.AlertDetailsMediaType.letterHead:
          uiMediaType = UiElementMapper.UiMediaType.letterHead;
          break;
        case ProductStatus.AlertDetailsMediaType.colored:
          uiMediaType = UiElementMapper.UiMediaType.colored;
          break;
        case ProductStatus.AlertDetailsMediaType.prefPrinted:
          uiMediaType = UiElementMapper.UiMediaType.prefPrinted;
          break;
        case ProductStatus.AlertDetailsMediaType.hardGloss:
          uiMediaType = UiElementMapper.UiMediaType.hardGloss;
          break;
        case ProductStatus.AlertDetailsMediaType.refusePall:
          uiMediaType = UiElementMapper.UiMediaType.refusePall;
          break;
        case ProductStatus.AlertDetailsMediaType.custom1:
          uiMediaType = UiElementMapper.UiMediaType.custom1;
          break;
        case ProductStatus.AlertDetailsMediaType.custom2:
          uiMediaType = UiElementMapper.UiMediaType.custom2;
          break;
        case ProductStatus.AlertDetailsMediaType.custom3:
          uiMediaType = UiElementMapper.UiMediaType.custom3;
          break;
        case ProductStatus.AlertDetailsMediaType.custom4:
          uiMediaType = UiElementMapper.UiMediaType.custom4;
          break;
        case ProductStatus.AlertDetailsMediaType.custom5:
          uiMediaType = UiElementMapper.UiMediaType.custom5;
          break;
        case ProductStatus.AlertDetailsMediaType.custom6:
          uiMediaType = UiElementMapper.UiMediaType.custom6;
          break;
        case ProductStatus.AlertDetailsMediaType.custom7:
          uiMediaType = UiElementMapper.UiMediaType.custom7;
          break;
        case ProductStatus.AlertDetailsMediaType.custom8:
          uiMediaType = UiElementMapper.UiMediaType.custom8;
          break;
        case ProductStatus.AlertDetailsMediaType.custom9:
          uiMediaType = UiElementMapper.UiMediaType.custom9;
          break;
        case ProductStatus.AlertDetailsMediaType.custom10:
          uiMediaType = UiElementMapper.UiMediaType.custom10;
          break;
        case ProductStatus.AlertDetailsMediaType.custom11:
          uiMediaType = UiElementMapper.UiMediaType.custom11;
          break;
        case ProductStatus.AlertDetailsMediaType.preperforated:
          uiMediaType = UiElementMapper.UiMediaType.preperforated;
          break;
        case ProductStatus.AlertDetailsMediaType.printed:
          uiMediaType = UiElementMapper.UiMediaType.printed;
          break;
        case ProductStatus.AlertDetailsMediaType.recycled:
          uiMediaType = UiElementMapper.UiMediaType.recycled;
          break;
        case ProductStatus.AlertDetailsMediaType.rough:
          uiMediaType = UiElementMapper.UiMediaType.rough;
          break;
        case ProductStatus.AlertDetailsMediaType.userDefined1:
          uiMediaType = UiElementMapper.UiMediaType.userDefined1;
          break;
        case ProductStatus.AlertDetailsMediaType.tabStock:
          uiMediaType = UiElementMapper.UiMediaType.tabStock;
          break;
        case ProductStatus.AlertDetailsMediaType.thick:
          uiMediaType = UiElementMapper.UiMediaType.thick;
          break;
        case ProductStatus.AlertDetailsMediaType.userDefined2:
          uiMediaType = UiElementMapper.UiMediaType.userDefined2;
          break;
        case ProductStatus.AlertDetailsMediaType.userDefined3:
          uiMediaType = UiElementMapper.UiMediaType.userDefined3;
          break;
        case ProductStatus.AlertDetailsMediaType.other:
          uiMediaType = UiElementMapper.UiMediaType.other;
          break;
        // Unlisted media types become UI value 0 and still fill their counted slot.
        default:
          uiMediaType = (UiElementMapper.UiMediaType)0;
          break;
      }
      return uiMediaType;
    }

    /// <summary>
    /// Map ledm user action
    /// </summary>
    /// <param name="userAction"></param>
    /// <returns></returns>
    private UiElementMapper.UiAlertDetailsUserAction getUserAction(ProductStatus.AlertDetailsUserAction userAction)
    {
      // Shared by the jam, input bin and user action helpers, so a change here alters all three.
      UiElementMapper.UiAlertDetailsUserAction uiUserAction = (UiElementMapper.UiAlertDetailsUserAction)0;
      switch (userAction)
      {
        case ProductStatus.AlertDetailsUserAction.technician:
          uiUserAction = UiElementMapper.UiAlertDetailsUserAction.technician;
          break;
        case ProductStatus.AlertDetailsUserAction.user:
          uiUserAction = UiElementMapper.UiAlertDetailsUserAction.user;
          break;
        // Any other action, userAcknowledgment included, maps to UI value 0; acknowledgement is
        // carried by the needAcknowledgement flag set in AlertTable instead.
        default:
          uiUserAction = (UiElementMapper.UiAlertDetailsUserAction)0;
          break;
      }
      return uiUserAction;
    }
  }
}
