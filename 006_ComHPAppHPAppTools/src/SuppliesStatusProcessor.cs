/*
 * Turns one cartridge's SuppliesStatusData into display values: localized level and title strings,
 * an approximate pages-remaining text, gas-gauge choices and an alert severity. The constructor
 * takes its string source from the device's "ViewProcessor" entry.
 * getApproximatePagesRemainingString clears and then sets three flags that record how its text was
 * built. GatheringData, ApproximateValueShown and PercentAfterEstimatedPagesShown report those
 * flags, so read them only after calling it. The constructor, the pages string and both gas-gauge
 * methods accept null data; members that read data fields directly, such as the level, title and
 * severity getters, require it non-null.
 */
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.Mapper;
using System;

namespace Com.HP.App.HPAppTools
{
    public class SuppliesStatusProcessor
    {
        private ClientDevice _device;
        /// <summary>
        /// Localized text source taken from the device's ViewProcessor; every resource string
        /// returned below comes from it.
        /// </summary>
        private StringFactory _sf;

        private SuppliesStatusData _suppliesData;

        /// <summary>
        /// These three flags describe the last string built by getApproximatePagesRemainingString,
        /// which clears all three at the start of each call.
        /// </summary>
        private bool _gatheringData;
        private bool _approximateValueShown;
        private bool _percentAfterEstimatedPagesShown;
        /// <summary>
        /// Starts as None and changes only through the OcvStatus setter.
        /// </summary>
        private UiElementMapper.OCVAuthenticationStatus _ocvStatus;
        /// <summary>
        /// Copied from the data once at construction; the setter changes only this field and does
        /// not write back to the data object.
        /// </summary>
        private bool _needHPGenuineAck;

        public SuppliesStatusProcessor(ClientDevice device, SuppliesStatusData suppliesData)
        {
            _device = device;
            _suppliesData = suppliesData;

            DebugOutput.WriteLine("SuppliesStatusProcessor() entered...", 3);
            if (suppliesData != null)
            {
                DebugOutput.WriteLine("SuppliesStatusProcessor() suppliesData = " + suppliesData.ToString(), 3);
                DebugOutput.WriteLine("                                         " + suppliesData.DetailsToString(), 3);
            }
            else
            {
                DebugOutput.WriteLine("SuppliesStatusProcessor() suppliesData = null ", 3);
            }

            // The cast throws InvalidCastException if the entry is not a ViewProcessor; if the
            // lookup yields null, the next line throws NullReferenceException.
            ViewProcessor vp = (ViewProcessor)_device["ViewProcessor"];
            _sf = vp.StringFactory;

            _gatheringData = false;
            _approximateValueShown = false;
            _percentAfterEstimatedPagesShown = false;
            _ocvStatus = UiElementMapper.OCVAuthenticationStatus.None;

            // Null data gives false here rather than throwing.
            _needHPGenuineAck = suppliesData != null && suppliesData.NeedHPGenuineAck;
        }

        public string getSupplyLevelString()
        {
            string levelString;

            // VeryLow and UnsupportedVeryLow share one text, and any state not listed falls to the
            // default and yields an empty string.
            switch (_suppliesData.measuredQuantityState)
            {
                case UiElementMapper.UiConsumablesMeasuredQuantityState.Low:
                    levelString = _sf.GetString("res_supplyLevel_low");
                    break;
                case UiElementMapper.UiConsumablesMeasuredQuantityState.VeryLow:
                case UiElementMapper.UiConsumablesMeasuredQuantityState.UnsupportedVeryLow:
                    levelString = _sf.GetString("res_supplyLevel_veryLow");
                    break;
                case UiElementMapper.UiConsumablesMeasuredQuantityState.Out:
                    levelString = _sf.GetString("res_supplyLevel_replace");
                    break;
                case UiElementMapper.UiConsumablesMeasuredQuantityState.Ok:
                    levelString = _sf.GetString("res_supplyLevel_normal");
                    break;
                default:
                    levelString = "";
                    break;
            }
            return levelString;   
        }

        public string getApproximatePagesRemainingString()
        {
            string pagesRemainingString = null;

            if (_suppliesData != null)
            {
                // Resetting first keeps flags from a previous call out of this result; the
                // branches that set none of them leave all three false.
                _gatheringData = false;
                _approximateValueShown = false;
                _percentAfterEstimatedPagesShown = false;

                // Checked first, so a cartridge that is not installed shows an empty string
                // whatever its percentages and counts say.
                if (_suppliesData.state.Equals(UiElementMapper.UiConsumablesAuthorizationState.NotInstalled))
                {
                    pagesRemainingString = "";
                }
                else if (_suppliesData.consumableEstimatedPagesSupported && _suppliesData.pagesRemainingSupported &&
                        _suppliesData.percentRemainingSupported)
                {
                    decimal percentRemaining = _suppliesData.percentRemaining;
                    int estPages = _suppliesData.consumableEstimatedPages;
                    // The cast truncates: an estimate of 1234 pages gives 987.2, stored as 987.
                    int eightyPercentPages = (int)(estPages * 0.8);

                    int estCount = _suppliesData.pagesRemaining;

                    // Above 80 percent the live count is not shown; a "greater than" figure from
                    // 80 percent of the estimate is shown instead, e.g. 987 rounds down to 950.
                    if (percentRemaining > 80)
                    {
                        string stringFormat = _sf.GetString("res_greater_than_number");
                        pagesRemainingString = String.Format(stringFormat, RoundToNearest50(eightyPercentPages));
                        _approximateValueShown = true;
                        _percentAfterEstimatedPagesShown = true;
                    }
                    else if (estCount < 50)
                    {
                        // Zero shows "--"; any other value under 50, negatives included, shows a
                        // "less than 50" text.
                        if (estCount == 0)
                        {
                            pagesRemainingString = "--";
                        }
                        else
                        {
                            string stringFormat = _sf.GetString("res_less_than_number");
                            pagesRemainingString = String.Format(stringFormat, 50);
                            _approximateValueShown = true;
                        }
                    }
                    else
                    {
                        // For example, 149 remaining pages shows as 100, because the rounding goes
                        // down to a multiple of 50.
                        int nNumber = RoundToNearest50(_suppliesData.pagesRemaining);
                        pagesRemainingString = nNumber.ToString();
                        _approximateValueShown = true;
                    }
                }
                else if (_suppliesData.percentRemaining > 80)
                {
                    // Reached only when one of the three supports is missing, so a high percentage
                    // produces a gathering-data text and sets that flag instead of a page figure.
                    pagesRemainingString = _sf.GetString("res_Gathering_data_star2");
                    _gatheringData = true;
                    _approximateValueShown = true;
                }
                else if (_suppliesData.pagesRemainingSupported)
                {
                    if (_suppliesData.pagesRemaining == 0)
                    {
                        pagesRemainingString = "--";
                    }
                    else if (_suppliesData.pagesRemaining < 50)
                    {
                        pagesRemainingString = _sf.GetString("res_lt_fifty_long");
                        _approximateValueShown = true;
                    }
                    else
                    {
                        // Unlike the fully supported path, this count is shown exactly, not
                        // rounded to a multiple of 50.
                        pagesRemainingString = _suppliesData.pagesRemaining.ToString();
                        _approximateValueShown = true;
                    }
                }
                else
                {
                    pagesRemainingString = "--";
                }
            }
            // Null only when the data object is null; every other path assigns a string.
            return pagesRemainingString;
        }

        private int RoundToNearest50(int num)
        {
            // Subtracts the remainder, so positive values round down to a multiple of 50: 987 - 37
            // = 950. C#'s remainder keeps the sign of num, so negatives round toward zero: -70 -
            // (-20) = -50.
            return (num - (num % 50));
        }

        public bool showSliverGasGage()
        {
            // True for VeryLow, UnsupportedVeryLow and Out; null data or any other state gives
            // false.
            bool foundState = false;

            if (_suppliesData != null)
            {
                switch (_suppliesData.measuredQuantityState)
                {
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.VeryLow:
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.Out:
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.UnsupportedVeryLow:
                        foundState = true;
                        break;
                }
            }
 
            return foundState;
        }

        public bool showNormalGasGage()
        {
            bool foundState = false;

            // Without percentage support the normal gauge is never chosen. Either an Authorized
            // state or an Ok or Low level is enough. Both this and showSliverGasGage can therefore
            // be true at once, e.g. for an Authorized cartridge that is Out.
            if ((_suppliesData != null) && _suppliesData.percentRemainingSupported)
            {
                UiElementMapper.UiConsumablesAuthorizationState authorizationState = _suppliesData.state;
                if (authorizationState == UiElementMapper.UiConsumablesAuthorizationState.Authorized)
                {
                    foundState = true;
                }

                switch (_suppliesData.measuredQuantityState)
                {
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.Ok:
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.Low:
                        foundState = true;
                        break;
                }
            }
            return foundState;
        }

        public SuppliesStatusData SuppliesData
        {
            get { return _suppliesData; }
        }

        public bool GatheringData
        {
            get 
            {
                // Besides the flag set by the pages string, any percentage above 80 latches it
                // true. It stays true until the next getApproximatePagesRemainingString call
                // clears it. Requires non-null data.
                if (!_gatheringData && (_suppliesData.percentRemaining > 80))
                {
                    _gatheringData = true;
                }
                return _gatheringData; 
            }
        }

        public bool ApproximateValueShown
        {
            get { return _approximateValueShown; }
        }

        public bool PercentAfterEstimatedPagesShown
        {
            get { return _percentAfterEstimatedPagesShown; ; }
        }

        public UiElementMapper.UiConsumablesMeasuredQuantityState MeasuredQuantityState
        {
            get { return _suppliesData.measuredQuantityState; }
        }

        public UiElementMapper.OCVAuthenticationStatus OcvStatus
        {
            get { return _ocvStatus; }
            set { _ocvStatus = value; }
        }

        public bool NeedHPGenuineAck
        {
            get { return _needHPGenuineAck; }
            set { _needHPGenuineAck = value; }
        }

        public ClientDevice ClientDevice
        {
            get { return _device; }
        }

        /// <summary>
        /// These cartridge properties pass data fields straight through and require non-null data;
        /// cartridgeSerialNumber reads the field named serialNumber.
        /// </summary>
        public string cartridgeModelInformation
        {
            get { return _suppliesData.cartridgeModelInformation; }
        }

        public DateTime cartridgeManufacturerDate
        {
            get { return _suppliesData.cartridgeManufacturerDate; }
        }

        public string cartridgeLife
        {
            get { return _suppliesData.cartridgeLife; }
        }

        public string cartridgeSignature
        {
            get { return _suppliesData.cartridgeSignature; }
        }

        public string RSAcartridgeSignature
        {
            get { return _suppliesData.RSAcartridgeSignature; }
        }

        public string cartridgeSerialNumber
        {
            get { return _suppliesData.serialNumber; }
        }

        public UiElementMapper.UiConsumablesAuthorizationState cartridgeState
        {
            get { return _suppliesData.state; }
        }

        public UiElementMapper.UiAlertSeverity StateSeverity
        {
            get
            {
                // Out maps to high, either very-low state to medium and Low to low; Ok and any
                // unlisted state give none.
                switch (_suppliesData.measuredQuantityState)
                {
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.Out:
                        return UiElementMapper.UiAlertSeverity.Severity_high;
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.VeryLow:
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.UnsupportedVeryLow:
                        return UiElementMapper.UiAlertSeverity.Severity_medium;
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.Low:
                        return UiElementMapper.UiAlertSeverity.Severity_low;
                    case UiElementMapper.UiConsumablesMeasuredQuantityState.Ok:
                        return UiElementMapper.UiAlertSeverity.Severity_none;
                    default:
                        return UiElementMapper.UiAlertSeverity.Severity_none;
                }
            }
        }

        /// <summary>
        /// A used cartridge takes precedence over a non-IXVEVO brand. Any label other than the
        /// four colors returns null. Throws on null data.
        /// </summary>
        public string getCartridgeTitleString()
        {
            if (_suppliesData.state.Equals(UiElementMapper.UiConsumablesAuthorizationState.Used))
            {
                switch (_suppliesData.labelCode)
                {
                    case UiElementMapper.UiConsumableLabelCodes.Black:
                        return _sf.GetString("res_Used_Black_Cartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Cyan:
                        return _sf.GetString("res_Used_Cyan_Cartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Magenta:
                        return _sf.GetString("res_Used_Magenta_Cartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Yellow:
                        return _sf.GetString("res_Used_Yellow_Cartridge");
                }
                return null;
            }
            else if (_suppliesData.brandOption.Equals(UiElementMapper.UiConsumablesBrandOptions.Non_HP))
            {
                switch (_suppliesData.labelCode)
                {
                    case UiElementMapper.UiConsumableLabelCodes.Black:
                        return _sf.GetString("res_event_NonHPBlackCartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Cyan:
                        return _sf.GetString("res_event_NonHPCyanCartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Magenta:
                        return _sf.GetString("res_event_NonHPMagentaCartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Yellow:
                        return _sf.GetString("res_event_NonHPYellowCartridge");
                }
                return null;
            }
            else
            {
                switch (_suppliesData.labelCode)
                {
                    case UiElementMapper.UiConsumableLabelCodes.Black:
                        return _sf.GetString("res_Black_Cartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Cyan:
                        return _sf.GetString("res_Cyan_Cartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Magenta:
                        return _sf.GetString("res_Magenta_Cartridge");
                    case UiElementMapper.UiConsumableLabelCodes.Yellow:
                        return _sf.GetString("res_Yellow_Cartridge");
                }
                return null;
            }
        }
    }
}
