namespace Com.HP.HPXML.Mapper 
{
    //This class is used to hold supplies data gathered from the printer
    public class SuppliesStatusData
    {
        //Private members of the class
        UiElementMapper.UiConsumableLabelCodes _labelCode;
        UiElementMapper.UiConsumablesAuthorizationState _state;
        UiElementMapper.UiConsumablesMeasuredQuantityState _measuredQuantityState;
        UiElementMapper.UiConsumablesBrandOptions _brandOption;
        UiElementMapper.UiConsumableStateAction _stateAction;
        string _partNumber;
        bool _percentRemainingSupported;
        decimal _percentRemaining;
        bool _pagesRemainingSupported;
        int _pagesRemaining;
        bool _consumableEstimatedPagesSupported;
        int _consumableEstimatedPages;
        string _serialNumber;
        bool _pagesPrintedSupported;
        int _pagesPrinted;
        bool _installDateSupported;
        System.DateTime _installDate;
        bool _lastUseDateSupported;
        System.DateTime _lastUseDate;
        string _selectibilityNumber;
        string _cmi;
        string _cl;
        string _cSignature;
        string _RSAcSignature;
        System.DateTime _cmd;
        bool _needHPGenuineAck;

        public SuppliesStatusData(UiElementMapper.UiConsumableLabelCodes labelCode,
             UiElementMapper.UiConsumablesAuthorizationState state,
             UiElementMapper.UiConsumablesMeasuredQuantityState measuredQuantityState,
             UiElementMapper.UiConsumablesBrandOptions brandOption,
             UiElementMapper.UiConsumableStateAction stateAction,
             string cartridgeModelInfomation, string cartridgeLife, System.DateTime cartridgeManufacturingDate,
             byte[] cartridgeMemoryTag1, byte[] cartridgeMemoryTag2, byte[] ConsumableManufacturingSig,
             string cartridgeSerialNumber, bool needAck)
        {
            _labelCode = labelCode;
            _state = state;
            _measuredQuantityState = measuredQuantityState;
            _brandOption = brandOption;
            _stateAction = stateAction;
            _partNumber = null;
            _selectibilityNumber = null;
            _percentRemainingSupported = false;
            _pagesRemainingSupported = false;
            _consumableEstimatedPagesSupported = false;
            _pagesPrintedSupported = false;
            _installDateSupported = false;
            _lastUseDateSupported = false;
            _cmi = cartridgeModelInfomation;
            _cl = cartridgeLife;
            _cmd = cartridgeManufacturingDate;
            string signatureStr1=null;
            if (cartridgeMemoryTag1 != null)
            {
                signatureStr1 = convertToHexString(cartridgeMemoryTag1);
                signatureStr1 = signatureStr1.Substring(signatureStr1.Length - 4,4);
            }
            string signatureStr2 = null;
            if (cartridgeMemoryTag2 != null)
            {
                signatureStr2 = convertToHexString(cartridgeMemoryTag2);
                signatureStr2=signatureStr2.Substring(signatureStr2.Length-4,4);
            }
            string signatureStr3 = null;
            if (ConsumableManufacturingSig != null)
            {
                signatureStr3 = convertToHexString(ConsumableManufacturingSig);
            }
            _cSignature = signatureStr1 + signatureStr2;
            _RSAcSignature = signatureStr3;
            _serialNumber = cartridgeSerialNumber;
            _needHPGenuineAck=needAck;
        }

        public UiElementMapper.UiConsumableLabelCodes labelCode
        {
            get { return _labelCode; }
        }

        public string cartridgeModelInformation
        {
            get { return _cmi; }
        }

        public System.DateTime cartridgeManufacturerDate
        {
            get { return _cmd; }
        }

        public string cartridgeLife
        {
            get { return _cl; }
        }

        public string cartridgeSignature
        {
            get { return _cSignature; }
        }

        public string RSAcartridgeSignature
        {
            get { return _RSAcSignature; }
        }

        public bool NeedHPGenuineAck
        {
            get { return _needHPGenuineAck; }
        }

        public UiElementMapper.UiConsumablesAuthorizationState state
        {
            get { return _state; }
        }

        public UiElementMapper.UiConsumablesMeasuredQuantityState measuredQuantityState
        {
            get { return _measuredQuantityState; }
        }

        public UiElementMapper.UiConsumableStateAction stateAction
        {
            get { return _stateAction; }
        }

        public UiElementMapper.UiConsumablesBrandOptions brandOption
        {
            get { return _brandOption; }
        }

        public bool percentRemainingSupported
        {
            get { return _percentRemainingSupported; }
        }

        public bool pagesRemainingSupported
        {
            get { return _pagesRemainingSupported; }
        }

        public bool consumableEstimatedPagesSupported
        {
            get { return _consumableEstimatedPagesSupported; }
        }

        public bool pagesPrintedSupported
        {
            get { return _pagesPrintedSupported; }
        }

        public bool installDateSupported
        {
            get { return _installDateSupported; }
        }

        public bool lastUseDateSupported
        {
            get { return _lastUseDateSupported; }
        }

        public string partNumber
        {
            get { return _partNumber; }
            set { _partNumber = value; }
        }

        public string selectibilityNumber
        {
            get { return _selectibilityNumber; }
            set { _selectibilityNumber = value; }
        }

        public decimal percentRemaining
        {
            get { return _percentRemaining; }
            set
            {
                _percentRemaining = value;
                _percentRemainingSupported = true;
            }
        }

        public int pagesRemaining
        {
            get { return _pagesRemaining; }
            set
            {
                _pagesRemaining = value;
                _pagesRemainingSupported = true;
            }
        }

        public int consumableEstimatedPages
        {
            get { return _consumableEstimatedPages; }
            set
            {
                _consumableEstimatedPages = value;
                _consumableEstimatedPagesSupported = true;
            }
        }

        public string serialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public int pagesPrinted
        {
            get { return _pagesPrinted; }
            set
            {
                _pagesPrinted = value;
                _pagesPrintedSupported = true;
            }
        }

        public System.DateTime installDate
        {
            get { return _installDate; }
            set
            {
                _installDate = value;
                _installDateSupported = true;
            }
        }

        public System.DateTime lastUseDate
        {
            get { return _lastUseDate; }
            set
            {
                _lastUseDate = value;
                _lastUseDateSupported = true;
            }
        }

        override public string ToString()
        {
            System.Text.StringBuilder returnString = new System.Text.StringBuilder();
            returnString.Append(_labelCode.ToString()).Append(": ")
            .Append("State: ").Append(_state.ToString()).Append(", ")
            .Append("Measured qty: ").Append(_measuredQuantityState.ToString()).Append(", ")
            .Append("Brand: ").Append(_brandOption.ToString()).Append(", ")
            .Append("Action: ").Append(_stateAction.ToString());
            return returnString.ToString();
        }

        private string convertToHexString(byte[] bytes)
        {
            string result = null;
            for (int i = 0; i < bytes.Length; i++)
            {
                string cur = bytes[i].ToString("X2");
                result += cur;
            }
            return result;
        }
        
        public string DetailsToString()
        {
            System.Text.StringBuilder returnString = new System.Text.StringBuilder();
            returnString.Append(_labelCode.ToString()).Append(" details: ")
            .Append("Part number: ").Append(_partNumber);
            if (_percentRemainingSupported)
            {
                returnString.Append(", ").Append("Percent remaining: ").Append(_percentRemaining.ToString());
            }
            if (_consumableEstimatedPagesSupported)
            {
                returnString.Append(", ").Append("Consumable Estimated Pages: ").Append(_consumableEstimatedPages.ToString());
            }
            if (_pagesRemainingSupported)
            {
                returnString.Append(", ").Append("Pages remaining: ").Append(_pagesRemaining.ToString());
            }
            if (_pagesPrintedSupported)
            {
                returnString.Append(", ").Append("Pages printed: ").Append(_pagesPrinted.ToString());
            }
            try
            {
                if (_installDateSupported)
                {
                    returnString.Append(", ").Append("Install date: ").Append(_installDate.ToShortDateString());
                }
                if (_lastUseDateSupported)
                {
                    returnString.Append(", ").Append("Last used date: ").Append(_lastUseDate.ToShortDateString());
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("Could not output date string: {0}", e.Message);
            }
            return returnString.ToString();
        }
    }

    public interface AlertsElementMapper
    {
        bool ColorSupported { get; }
        bool FaxSupported { get; }
        UiElementMapper.UiStatusCategory[] StatusMessages { get; }
        AlertTableData[] AlertTable { get; }
        SuppliesStatusData[] SuppliesStatus { get; }
        UiElementMapper.UiConsumableLabelCodes[] getSupportedConsumableLabelCodes();
    }

    public interface DeviceConfigPageElementMapper
    {
        string ProductName { get; }
        string FormatterNumber { get; }
        string ProductSerialNumber { get; }
        string ServiceId { get; }
        string FirmwareDatecode { get; }
        string TelecomVersion { get; }
        bool AdfSupported { get; }
        bool AdfInstalled { get; }
        bool ColorSupported { get; }
        bool ColorEnabled { get; }
        bool MaxMonoPrintResolutionSupported { get; }
        string MaxMonoPrintResolution { get; }
        bool MaxColorPrintResolutionSupported { get; }
        string MaxColorPrintResolution { get; }
        string ControllerNumber { get; }
        string DeviceDescription { get; }
        string DeviceLanguage { get; }
        System.Collections.ArrayList DeviceLanguageSupport { get; }
        string AssetNumber { get; }
        string CompanyName { get; }
        string ContactPerson { get; }
        bool PasswordSet { get; }
        bool PasswordSetSupported { get; }
        string HardwareAddress { get; }
        string DefaultHostName { get; }
        string IpAddress { get; }
        string Ipv6Address { get; }
        string Ipv4Status { get; }
        string Ipv6Status { get; }
        System.Collections.ArrayList Ipv4StatusSupport { get; }
        System.Collections.ArrayList Ipv6StatusSupport { get; }
        bool ShowIpOnCpSupported { get; }
        bool ShowIpOnCp { get; }
        string TotalMemory { get; }
        string AvailableMemory { get; }
        bool PclSupported { get; }
        bool Pcl5cSupported { get; }
        bool Pcl5eSupported { get; }
        bool PclXlSupported { get; }
        bool PsSupported { get; }
        bool PdfSupported { get; }
        bool DIMM1Enabled { get; }
        bool DIMM2Enabled { get; }
        string DIMM1_Side1Size { get; }
        string DIMM1_Side1Type { get; }
        string DIMM1_Side2Size { get; }
        string DIMM1_Side2Type { get; }
        System.Collections.ArrayList DIMM1_TypeSupport { get; }
        int TotalPagesPrinted { get; }
        bool TotalPagesPrintedSupported { get; }
        int TotalColorPagesPrinted { get; }
        bool TotalColorPagesPrintedSupported { get; }
        int TotalMonoPagesPrinted { get; }
        bool TotalMonoPagesPrintedSupported { get; }
        int TotalDuplexPagesPrinted { get; }
        bool TotalDuplexPagesPrintedSupported { get; }
        int TotalPagesMispicked { get; }
        bool TotalPagesMispickedSupported { get; }
        int TotalPagesJammed { get; }
        bool TotalPagesJammedSupported { get; }
        int TotalPagesEconomode { get; }
        bool TotalPagesEconomodeSupported { get; }
        int TotalPCL6PagesPrinted { get; }
        bool TotalPCL6PagesPrintedSupported { get; }
        int TotalPSPagesPrinted { get; }
        bool TotalPSPagesPrintedSupported { get; }
        int TotalPCLPagesPrinted { get; }
        bool TotalPCLPagesPrintedSupported { get; }
        int PhotoColorPagesPrinted { get; }
        bool PhotoColorPagesPrintedSupported { get; }
        int PhotoMonoPagesPrinted { get; }
        bool PhotoMonoPagesPrintedSupported { get; }
        int PhotoCompactFlashInsertCount { get; }
        bool PhotoCompactFlashInsertCountSupported { get; }
        int PhotoMemoryStickInsertCount { get; }
        bool PhotoMemoryStickInsertCountSupported { get; }
        int PhotoMemoryStickProInsertCount { get; }
        bool PhotoMemoryStickProInsertCountSupported { get; }
        int PhotoSmartMediaInsertCount { get; }
        bool PhotoSmartMediaInsertCountSupported { get; }
        int PhotoSecureDigitalInsertCount { get; }
        bool PhotoSecureDigitalInsertCountSupported { get; }
        int PhotoMMCInsertCount { get; }
        bool PhotoMMCInsertCountSupported { get; }
        int PhotoXDInsertCount { get; }
        bool PhotoXDInsertCountSupported { get; }
        int PictBridgePagesPrinted { get; }
        bool PictBridgePagesPrintedSupported { get; }
        int PictBridgeConnections { get; }
        bool PictBridgeConnectionsSupported { get; }
        int CopyFlatbedPagesScanned { get; }
        bool CopyFlatbedPagesScannedSupported { get; }
        int CopyADFPagesScanned { get; }
        bool CopyADFPagesScannedSupported { get; }
        int CopyMonoPagesPrinted { get; }
        bool CopyMonoPagesPrintedSupported { get; }
        int CopyColorPagesPrinted { get; }
        bool CopyColorPagesPrintedSupported { get; }
        int ScanADFPagesToHost { get; }
        bool ScanADFPagesToHostSupported { get; }
        int ScanFlatbedPagesToHost { get; }
        bool ScanFlatbedPagesToHostSupported { get; }
        bool FaxEnabled { get; }
        bool FaxSupported { get; }
        int FaxADFPagesScanned { get; }
        bool FaxADFPagesScannedSupported { get; }
        int FaxFlatbedPagesScanned { get; }
        bool FaxFlatbedPagesScannedSupported { get; }
        int FaxPagesPrinted { get; }
        bool FaxPagesPrintedSupported { get; }
        int FaxPagesSentFromPC { get; }
        bool FaxPagesSentFromPCSupported { get; }
        int FaxPagesReceivedToPC { get; }
        bool FaxPagesReceivedToPCSupported { get; }
        int ScannerEngineTotalADFPages { get; }
        bool ScannerEngineTotalADFPagesSupported { get; }
        int ScannerEngineTotalFlatbedPages { get; }
        bool ScannerEngineTotalFlatbedPagesSupported { get; }
        int ScannerEnginePagesJammed { get; }
        bool ScannerEnginePagesJammedSupported { get; }
        string DefaultPaperSize { get; }
        System.Collections.ArrayList DefaultPaperSizeSupport { get; }
        string DefaultPaperType { get; }
        System.Collections.ArrayList DefaultPaperTypeSupport { get; }
        bool Tray1SizeSupported { get; }
        string Tray1Size { get; }
        System.Collections.ArrayList Tray1SizeSupport { get; }
        bool Tray1TypeSupported { get; }
        string Tray1Type { get; }
        System.Collections.ArrayList Tray1TypeSupport { get; }
        bool Tray2SizeSupported { get; }
        string Tray2Size { get; }
        System.Collections.ArrayList Tray2SizeSupport { get; }
        bool Tray2TypeSupported { get; }
        string Tray2Type { get; }
        System.Collections.ArrayList Tray2TypeSupport { get; }
        bool Tray3SizeSupported { get; }
        string Tray3Size { get; }
        System.Collections.ArrayList Tray3SizeSupport { get; }
        bool Tray3TypeSupported { get; }
        string Tray3Type { get; }
        System.Collections.ArrayList Tray3TypeSupport { get; }
        int PaperOutTime { get; }
        string PaperOutAction { get; }
        bool ManualFeed { get; }
        bool ManualFeedSupported { get; }
        bool Duplex { get; }
        bool DuplexSupported { get; }
        string DuplexBind { get; }
        bool DuplexBindSupported { get; }
        System.Collections.ArrayList DuplexBindSupport { get; }
        System.Collections.ArrayList MediaTypeModeSupport { get; }
        string PlainMediaType { get; }
        string HPMatte90gMediaType { get; }
        string HPMatte105gMediaType { get; }
        string HPMatte120gMediaType { get; }
        string HPMatte160gMediaType { get; }
        string HPCoverMediaType { get; }
        string HPMattePhotoMediaType { get; }
        string HPGlossy130gMediaType { get; }
        string HPGlossy120gMediaType { get; }
        string HPGlossy160gMediaType { get; }
        string HPTriGlossy160gMediaType { get; }
        string HPGlossyPhotoMediaType { get; }
        string HPPhotoMediaType { get; }
        string HPPhotoPlusMediaType { get; }
        string HPPremiumCoverMediaType { get; }
        string HPPremiumPlusPhotoMediaType { get; }
        string LightMediaType { get; }
        string MidWeightMediaType { get; }
        string HeavyMediaType { get; }
        string ExtraHeavyMediaType { get; }
        string CardStockMediaType { get; }
        string LightGlossyMediaType { get; }
        string GlossMediaType { get; }
        string HeavyGlossMediaType { get; }
        string XHeavyGlossyMediaType { get; }
        string CardGlossyMediaType { get; }
        string TransparencyMediaType { get; }
        string LabelsMediaType { get; }
        string LetterheadMediaType { get; }
        string EnvelopeMediaType { get; }
        string HeavyEnvelopeMediaType { get; }
        string PreprintedMediaType { get; }
        string PrepunchedMediaType { get; }
        string ColoredMediaType { get; }
        string BondMediaType { get; }
        string RecycledMediaType { get; }
        string RoughMediaType { get; }
        string HeavyRoughMediaType { get; }
        string ToughMediaType { get; }
        string OpaqueFilmMediaType { get; }
        bool AutoContinue { get; }
        bool AutoContinueSupported { get; }
        int Copies { get; }
        bool CopiesSupported { get; }
        string Courier { get; }
        string Orientation { get; }
        bool Ret { get; }
        bool RetSupported { get; }
        bool WideA4 { get; }
        bool WideA4Supported { get; }
        string MonoPrintResolution { get; }
        string MonoBitsPerPixel { get; }
        bool MonoPrintResolutionSupported { get; }
        string ColorPrintResolution { get; }
        string ColorBitsPerPixel { get; }
        bool ColorPrintResolutionSupported { get; }
        bool Economode { get; }
        bool EconomodeSupported { get; }
        int BlackPrintDensity { get; }
        bool BlackPrintDensitySupported { get; }
        bool FastFirstPageOut { get; }
        bool FastFirstPageOutSupported { get; }
        int ConnectionTimeout { get; }
        bool ConnectionTimeoutSupported { get; }
        string JamRecovery { get; }
        System.Collections.ArrayList JamRecoverySupport { get; }
        string Pcl5FontSource { get; }
        string Pcl5FontNumber { get; }
        string Pcl5FontPitch { get; }
        string Pcl5FontPointSize { get; }
        string Pcl5SymbolSet { get; }
        System.Collections.ArrayList Pcl5SymbolSetSupport { get; }
        string Pcl5FormLines { get; }
        bool Pcl5LineTermination { get; }
        bool PsPrintError { get; }
        bool RestrictColorSupported { get; }
        bool RestrictColor { get; }
        bool OverrideActive { get; }
        bool MPACCOActiveSupported { get; }
        bool MPACCOActive { get; }
        string SleepDelay { get; }
        string AutoOffDelay { get; }
        bool PhotoCardSupported { get; }
        bool PhotoCardEnabled { get; }
        string PhotoImageSize { get; }
        System.Collections.ArrayList PhotoImageSizeSupport { get; }
        bool PhotoNumCopiesSupported { get; }
        int PhotoNumCopies { get; }
        string PhotoOutputColor { get; }
        System.Collections.ArrayList PhotoOutputColorSupport { get; }
        bool CopySupported { get; }
        bool CopyEnabled { get; }
        string CopyQuality { get; }
        System.Collections.ArrayList CopyQualitySupport { get; }
        UiElementMapper.UiContrast CopyContrast { get; }
        string Collation { get; }
        int NumberCopies { get; }
        string DefaultCopyReduceEnlarge { get; }
        System.Collections.ArrayList DeviceReduceEnlargeSupport { get; }
        int CopyOptionsCustom { get; }
        string FaxResolution { get; }
        System.Collections.ArrayList FaxResolutionSupport { get; }
        UiElementMapper.UiContrast FaxContrast { get; }
        string FaxGlassPageSize { get; }
        System.Collections.ArrayList FaxGlassPageSizeSupport { get; }
        string DialMode { get; }
        System.Collections.ArrayList DialModeSupport { get; }
        bool RedialOnBusy { get; }
        bool RedialOnNoAnswer { get; }
        bool RedialOnCommError { get; }
        string DialPrefixValue { get; }
        bool DetectDialTone { get; }
        bool BillingCodes { get; }
        string AnswerMode { get; }
        System.Collections.ArrayList AnswerModeSupport { get; }
        int RingsToAnswer { get; }
        string AnswerRingPattern { get; }
        System.Collections.ArrayList AnswerRingPatternSupport { get; }
        bool ExtensionPhone { get; }
        bool SilenceDetectionSupported { get; }
        bool SilenceDetectionEnabled { get; }
        bool FitToPage { get; }
        bool StampReceivedFaxes { get; }
        bool FaxNumberConfirmationSupported { get; }
        bool FaxNumberConfirmationEnabled { get; }
        bool FaxForwardEnabled { get; }
        bool BlockFaxesEnabled { get; }
        bool ErrorCorrectionEnabled { get; }
        bool V34Supported { get; }
        bool V34Enabled { get; }
        bool FaxSpeedSupported { get; }
        string FaxSpeed { get; }
        System.Collections.ArrayList FaxSpeedSupport { get; }
        string LineMonitorVolume { get; }
        System.Collections.ArrayList LineMonitorVolumeSupport { get; }
        string AlarmVolume { get; }
        System.Collections.ArrayList AlarmVolumeSupport { get; }
        string RingVolume { get; }
        System.Collections.ArrayList RingVolumeSupport { get; }
        string KeyPressVolume { get; }
        System.Collections.ArrayList KeyPressVolumeSupport { get; }
        string FaxCallReport { get; }
        System.Collections.ArrayList FaxCallReportSupport { get; }
        string FaxConfirmationReport { get; }
        System.Collections.ArrayList FaxConfirmationSupport { get; }
        string FaxErrorReport { get; }
        System.Collections.ArrayList FaxErrorReportSupport { get; }
        bool IncludeFirstPageEnabled { get; }
        bool AutoLogPrintingEnabled { get; }
        string T30TraceOptions { get; }
        System.Collections.ArrayList T30TraceOptionsSupport { get; }
    }

    public interface DeviceInfoPageElementMapper
    {
        void WriteSettings(XmlObjectManager.SetType setMethod);
        string DeviceDescription { get; set; }
        int DeviceDescriptionStringLength { get; }
        string AssetNumber { get; set; }
        int AssetNumberStringLength { get; }
        string CompanyName { get; set; }
        int CompanyNameStringLength { get; }
        string ContactPerson { get; set; }
        int ContactPersonStringLength { get; }
    }

    public interface DeviceStatusPageElementMapper
    {
        bool ColorSupported { get; }
        bool FaxSupported { get; }
        UiElementMapper.UiStatusCategory[] StatusMessages { get; }
        AlertTableData[] AlertTable { get; }
        SuppliesStatusData[] SuppliesStatus { get; }
        UiElementMapper.UiConsumableLabelCodes[] getSupportedConsumableLabelCodes();
    }

    public interface ErrorLogPageElementMapper
    {
        string ErrorLogData { get; }
    }

    public interface EventLogPageElementMapper
    {
        int NumberEntriesInUse { get; }
        int MaximumNumberOfEntries { get; }
        EventLogEntry[] EventLogEntryList {get;}
    }

    public interface OCVPageElementMapper
    {
        string WriteSettings(XmlObjectManager.SetType setMethod);
        string BlackCartridgeInsertAcknowledge(bool testmode = false);
        string CyanCartridgeInsertAcknowledge(bool testmode = false);
        string MagentaCartridgeInsertAcknowledge(bool testmode = false);
        string YellowCartridgeInsertAcknowledge(bool testmode = false);
    }

    public interface PaperTypesPageElementMapper
    {
        void WriteSettings(XmlObjectManager.SetType setMethod);
        string PlainMediaType { get; set; }
        string LightMediaType { get; set; }
        string HeavyMediaType { get; set; }
        string CardStockMediaType { get; set; }
        string ColoredMediaType { get; set; }
        string BondMediaType { get; set; }
        string LetterheadMediaType { get; set; }
        string PrepunchedMediaType { get; set; }
        string PreprintedMediaType { get; set; }
        string RecycledMediaType { get; set; }
        string LabelsMediaType { get; set; }
        string EnvelopeMediaType { get; set; }
        string RoughMediaType { get; set; }
        string TransparencyMediaType { get; set; }
        string IntermediateMediaType { get; set; }
        string HeavyRoughMediaType { get; set; }
        string ExtraHeavyMediaType { get; set; }
        string MidWeightMediaType { get; set; }
        System.Collections.ArrayList PlainMediaTypeList { get; }
        System.Collections.ArrayList LightMediaTypeList { get; }
        System.Collections.ArrayList HeavyMediaTypeList { get; }
        System.Collections.ArrayList CardStockMediaTypeList { get; }
        System.Collections.ArrayList ColoredMediaTypeList { get; }
        System.Collections.ArrayList BondMediaTypeList { get; }
        System.Collections.ArrayList LetterheadMediaTypeList { get; }
        System.Collections.ArrayList PrepunchedMediaTypeList { get; }
        System.Collections.ArrayList PreprintedMediaTypeList { get; }
        System.Collections.ArrayList RecycledMediaTypeList { get; }
        System.Collections.ArrayList LabelsMediaTypeList { get; }
        System.Collections.ArrayList EnvelopeMediaTypeList { get; }
        System.Collections.ArrayList RoughMediaTypeList { get; }
        System.Collections.ArrayList TransparencyMediaTypeList { get; }
        System.Collections.ArrayList IntermediateMediaTypeList { get; }
        System.Collections.ArrayList HeavyRoughMediaTypeList { get; }
        System.Collections.ArrayList ExtraHeavyMediaTypeList { get; }
        System.Collections.ArrayList MidWeightMediaTypeList { get; }
        void RestorePrintModes();
    }

    public interface PasswordPageElementMapper
    {
        void WriteSettings(XmlObjectManager.SetType setMethod);
        string Password { get; set; }
        string ProductSerialNumber { get; }
    }

    public interface SuppliesStatusPageElementMapper
    {
        UiElementMapper.UiConsumableLabelCodes[] getSupportedConsumableLabelCodes();
        SuppliesStatusData getConsumableData(UiElementMapper.UiConsumableLabelCodes consumableCode);
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    public enum UiElementMapperClassDataModel
    {
        LEDM=0,
        PLSXML = 1,
        PML = 2,
    }

    /// <summary>
    /// Base of the UI element mappers. It holds the UI values the mappers produce and the
    /// processors read. Where the mappers and the processors name one value differently, the
    /// second name is an alias of the first. Numbered values carry the name of the device value
    /// that the LEDM mappers map to that number.
    /// </summary>
    public abstract class UiElementMapper
    {
        public enum UiConsumableLabelCodes
        {
            // Declared after the mappers' names so that ToString() gives the processors' names
            // (Mono): "res_color_Black", "res_alertID_..._Black".
            NotSet = 0,
            // The processors' name for no colour
            Unknown = NotSet,
            BlackOrMono = 2,
            // The processors' name for the black cartridge
            Black = BlackOrMono,
            Cyan = 3,
            Magenta = 4,
            Yellow = 5,
        }

        public enum UiConsumablesAuthorizationState
        {
            NotSet = 0,
            // A cartridge in no special state takes the processor's "note" path (brand and level checks)
            note = NotSet,
            Authenticated = 1,
            // A cartridge the device authenticated is authorized
            Authorized = Authenticated,
            AuthenticationFailed = 2,
            Genuine = 3,
            NewConsumableInstallationBlocked = 4,
            OutOfRange = 5,
            Unauthenticated = 6,
            UnauthenticatedInstallationBlocked = 7,
            NewExcessWaste = 8,
            EncryptionError = 9,
            EncryptionTimeout = 10,
            NotInstalled = 11,
            Used = 12,
            // StatusAndAlertsProcessor's spelling
            used = Used,
            missing = 13,
            badData = 14,
            antiTheftEnabled = 15,
            unsupportedVendor = 16,
        }

        public enum UiConsumablesMeasuredQuantityState
        {
            NotSet = 0,
            Ok = 1,
            // The device's three normal levels are all the processors' Ok
            Full = Ok,
            High = Ok,
            Medium = Ok,
            Low = 2,
            // StatusAndAlertsProcessor's spelling
            low = Low,
            VeryLow = 3,
            UnsupportedVeryLow = 4,
            Out = 5,
            // An empty cartridge is the processors' Out (replace)
            Empty = Out,
            veryLowPrompt = 6,
            veryLowWarning = 7,
            veryLowOverrideable = 8,
        }

        public enum UiConsumablesBrandOptions
        {
            NotSet = 0,
            Original = 1,
            // The device's own brand
            HP = Original,
            Compatible = 2,
            NotFromHp = 3,
            // The processors' name for another brand
            Non_HP = NotFromHp,
        }

        public enum UiConsumableStateAction
        {
            Reserved = 0,
            AllowStoreContinue,
            InhibitInstallHold,
            InhibitInstallContinue,
            InstallAllowedUntilEmpty,
            C,
            B,
            S,
        }

        public enum UiAlertSeverity
        {
            unknown = 0,
            // The mapper's undefined severity is the processor's unknown
            undefined = unknown,
            fatal = 1,
            // The processor looks for critical alerts; the mapper produces fatal ones
            critical = fatal,
            warning = 2,
            message = 3,
            attention = 4,
            Severity_high = 5,
            Severity_medium = 6,
            Severity_low = 7,
            Severity_none = 8,
        }

        public enum UiAlertDetailsCategory
        {
            consumableLabelCode = 1,
            // The mapper's name for the marker colour detail
            cosumableType = consumableLabelCode,
            errorCode = 2,
            accessPoint = 3,
            // The mapper's name for the door or cover detail
            doorCoverLocation = accessPoint,
            jamLocation = 4,
            jamClearAccessLocation = 5,
            // The mapper's name for the jam clearing detail
            jamClearingLocation = jamClearAccessLocation,
            trayInfo = 6,
            // The mapper's name for the tray detail
            inputbin = trayInfo,
            mediaSize = 7,
            mediaType = 8,
            userAction = 9,
        }

        public enum UiAlertDetailsUserAction
        {
            // 0 is what the mapper gives for the device's userAcknowledgment: the user presses OK
            OK = 0,
            technician = 1,
            user = 2,
        }

        public enum UiDoorCoverLocation
        {
            registrationRelease = 1,
            cassette,
            MPTray,
            tray2,
            genericCover,
        }

        public enum UiJamLocation
        {
            cleaningUnit = 1,
            fuser,
            MPTray,
            registrationToFuser,
            innerTray1,
            cassette,
            trayExit,
        }

        public enum UiInputBin
        {
            innerTray1 = 1,
            cassette,
            tray3,
            MPTray,
            duplex,
            outputBin1,
            outputBin2,
        }

        public enum UiMediaType
        {
            plain = 1,
            presir,
            transparency,
            presePhotographic,
            ecologisticStress,
            preglued,
            prepunched,
            letterHead,
            colored,
            prefPrinted,
            hardGloss,
            refusePall,
            custom1,
            custom2,
            custom3,
            custom4,
            custom5,
            custom6,
            custom7,
            custom8,
            custom9,
            custom10,
            custom11,
            preperforated,
            printed,
            recycled,
            rough,
            userDefined1,
            tabStock,
            thick,
            userDefined2,
            userDefined3,
            other,
        }

        public enum OCVAuthenticationStatus
        {
            None,
        }

        /// <summary>
        /// 1-39 are the numbers the LEDM status mapper gives the device alert IDs. The processor's
        /// names for the same alerts are aliases; its other names follow from 40. ToString() of the
        /// aliased values (tested under Mono) gives printerError and printerMemory, as the keys
        /// "res_alertID_" + name need, and paperJam, the status name it is compared with; moving
        /// members can change that.
        /// </summary>
        public enum UiProductStatusAlertID
        {
            Unknown = 0,
            cancelJob = 1,
            chooseOriginalOrClone = 2,
            checkCartridgeStatus = 3,
            contactSupportPrintHeadCommunicationError = 4,
            contactSupportRecoverableIOError = 5,
            contactSupportUnrecoverableIOError = 6,
            deviceError = 7,
            // The processor's printerError (shown with its error code details) is the device error
            printerError = deviceError,
            dontkillJob = 8,
            pressBoldGoButtonToResume = 9,
            pressJobCancelButtonToCancel = 10,
            printer24HourShutdown = 11,
            printerFirmwareFatalError = 12,
            printerFirmwareWarning = 13,
            printerFirmwareWarningOrFatalError = 14,
            printerInitializing = 15,
            contactSupportPrintHeadError = 16,
            contactSupportPrintHeadHardwareError = 17,
            checkBodyCoverTrayAndCables = 18,
            checkOrientationOrRegistrationOrDuplex = 19,
            checkPrintHeadAlignment = 20,
            notEnoughMemory = 21,
            // The processor's printerMemory alert
            printerMemory = notEnoughMemory,
            paperJam = 22,
            // The processor's jamInPrinter alert (jam location details)
            jamInPrinter = paperJam,
            pressJobCancelButtonToClear = 23,
            removeInputLoadBottlenecks = 24,
            reorderSupplies = 25,
            replaceCartridge = 26,
            replaceOrReinstallCartridge = 27,
            reprintPage = 28,
            reprintRange = 29,
            reprintPlusOneToEnd = 30,
            restartJob = 31,
            ringOrFaxCannotBeSent = 32,
            scanJamRemovePage = 33,
            setSendHeaderPromptForDialingPrefix = 34,
            sendCancelPressed = 35,
            useSqueezeHandlesToClear = 36,
            setSendHeaderPromptForLineTypeChoice = 37,
            scanJobPageRemaining = 38,
            keyPadUnlocked = 39,
            openDoorLidCoverOrDuplexer = 40,
            feeder = 41,
            reverseOutputFull = 42,
            trayOpenExtensionLocked = 43,
            printerError2 = 44,
            doorOpen = 45,
            trayEmptyOrOpen = 46,
            paperPrompt = 47,
            rotatePaperInTray = 48,
            unexpectedSizeInTray = 49,
            manuallyFeed = 50,
            blackSupply = 51,
            cyanSupply = 52,
            magentaSupply = 53,
            yellowSupply = 54,
            acirSupply = 55,
            staplerStapleJam = 56,
            outOfStaples = 57,
            otherSuppliesAlert = 58,
            otherWarning1 = 59,
            accessoryError3 = 60,
            staple = 61,
            saddleStitchStaplerStapleJam = 62,
            saddleStitchStaplerStapleCutterFail = 63,
            saddleStitchStaplerOut = 64,
            saddleStitchSubsystemPositionError = 65,
            saddleStitchOut = 66,
            tonerCollectionUnitFull = 67,
        }

        /// <summary>
        /// The numbers the LEDM status mapper gives the device status categories (44-72 unused).
        /// </summary>
        public enum UiStatusCategory
        {
            ready = 1,
            processing = 2,
            warmingUp = 3,
            panelCoverOpen = 4,
            cartridgeMissing = 5,
            paperTypeMismatch = 6,
            paperOut = 7,
            manualFeed = 8,
            paperJam = 9,
            offline = 10,
            servicing = 11,
            ioTimeout = 12,
            clearingJam = 13,
            cleaningPaperPath = 14,
            processingColorCalibration = 15,
            calibrating = 16,
            cleaning = 17,
            sleep = 18,
            cartridgeLow = 19,
            cartridgeVeryLow = 20,
            photoOnLineSupplyLow = 21,
            photoOnLineCartridgeLow = 22,
            photoOnLineCartridgeVeryLow = 23,
            managedTrayRequestSourceTray = 24,
            managedTrayRequestSourceManual = 25,
            managedTrayRequestDestinationTray = 26,
            managedTrayRequestTraysFull = 27,
            managedTrayRequestTrayNotInstalled = 28,
            managedRequestTrayNoActiveBinsAvailable = 29,
            paperOutInputTray1 = 30,
            paperOutInputTray2 = 31,
            paperOutInputTray3 = 32,
            paperOutInputTray4OrManual = 33,
            paperOutInputTray5OrManual = 34,
            supplyOut = 35,
            cleaningReady = 36,
            cleaningDone = 37,
            offLine = 38,
            shutdown = 39,
            warning = 40,
            deviceError = 41,
            supplyLow = 42,
            supplyVeryLow = 43,
            supplyTypeMissing = 73,
            clearJam = 74,
            printCartridgeNotInstalled = 75,
            emptyingInkSystem1 = 76,
            inkSystemError = 77,
            calibratingStart = 78,
            unsupportedPaperSize = 79,
            printheadMissing = 80,
            errorDevice = 81,
            cardSlotDataError = 82,
            chainingPresetDataError = 83,
            binAResetDataError = 84,
            binBResetDataError = 85,
            lidOpenError = 86,
            escanNotPresentError = 87,
            escanNotReadyError = 88,
            escanOccupiedError = 89,
            escanRemovedError = 90,
            jobManagerIsBusyError = 91,
            faxUploadQueueError = 92,
            faxUploadMonoError = 93,
            faxUploadColorError = 94,
            faxUploadArchiveError = 95,
            formFlashConfigNotRead = 96,
            insufficientFormFlashMemory = 97,
            faxFormFlashError = 98,
            tray6FailedPrinting = 99,
        }

        /// <summary>
        /// The numbers the LEDM status mapper gives the device media sizes.
        /// </summary>
        public enum UiMediaSize
        {
            anySize = 1,
            japaneseDoublePostcard = 2,
            aPlanet7x47 = 3,
            aPlanet7x135 = 4,
            iso216 = 5,
            isoB5 = 6,
            jisB6j = 7,
            b5jis = 8,
            hagakiPaper = 9,
            jisB6 = 10,
            a3 = 11,
            a4 = 12,
            a5 = 13,
            a6 = 14,
            executive = 15,
            legal = 16,
            letter = 17,
            roll5in = 18,
            w11x17 = 19,
            english10x13 = 20,
            english12x19 = 21,
            english11x17 = 22,
            w12x18 = 23,
            english10x15 = 24,
            f8x13 = 25,
            w9xh14 = 26,
            w9xh14wide = 27,
            squareFrenchFanfoldGermanStandardFanfold = 28,
            largePostcard = 29,
            japanesePostcard = 30,
            oficio216x340 = 31,
            padfolio21v59perE = 32,
        }

        public enum UiContrast
        {
        }
    }
}
