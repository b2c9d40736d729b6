using System;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Holds the alert entry of the product status tree and the value sets of its elements.
	/// Every enum member is written in the XML by its name.
	/// </summary>
	public static class ProductStatus
	{
		#region enums

		/// <summary>
		/// Device status categories. offline and offLine are two separate device values.
		/// </summary>
		public enum StatusCategory
		{
			ready,
			processing,
			warmingUp,
			panelCoverOpen,
			cartridgeMissing,
			paperTypeMismatch,
			paperOut,
			manualFeed,
			paperJam,
			unsupportedPaperSize,
			offline,
			servicing,
			ioTimeout,
			clearingJam,
			cleaningPaperPath,
			processingColorCalibration,
			calibrating,
			cleaning,
			errorDevice,
			sleep,
			cartridgeLow,
			cartridgeVeryLow,
			photoOnLineSupplyLow,
			photoOnLineCartridgeLow,
			photoOnLineCartridgeVeryLow,
			managedTrayRequestSourceTray,
			managedTrayRequestSourceManual,
			managedTrayRequestDestinationTray,
			managedTrayRequestTraysFull,
			managedTrayRequestTrayNotInstalled,
			managedRequestTrayNoActiveBinsAvailable,
			paperOutInputTray1,
			paperOutInputTray2,
			paperOutInputTray3,
			paperOutInputTray4OrManual,
			paperOutInputTray5OrManual,
			supplyOut,
			cleaningReady,
			cleaningDone,
			offLine,
			shutdown,
			warning,
			deviceError,
			supplyLow,
			supplyVeryLow,
			supplyTypeMissing,
			clearJam,
			printCartridgeNotInstalled,
			emptyingInkSystem1,
			inkSystemError,
			calibratingStart,
			printheadMissing,
			cardSlotDataError,
			chainingPresetDataError,
			binAResetDataError,
			binBResetDataError,
			lidOpenError,
			escanNotPresentError,
			escanNotReadyError,
			escanOccupiedError,
			escanRemovedError,
			jobManagerIsBusyError,
			faxUploadQueueError,
			faxUploadMonoError,
			faxUploadColorError,
			faxUploadArchiveError,
			formFlashConfigNotRead,
			insufficientFormFlashMemory,
			faxFormFlashError,
			tray6FailedPrinting,
		}

		/// <summary>
		/// Identifies the condition an alert reports.
		/// </summary>
		public enum ProductStatusAlertID
		{
			cancelJob,
			chooseOriginalOrClone,
			checkCartridgeStatus,
			contactSupportPrintHeadCommunicationError,
			contactSupportRecoverableIOError,
			contactSupportUnrecoverableIOError,
			deviceError,
			dontkillJob,
			pressBoldGoButtonToResume,
			pressJobCancelButtonToCancel,
			printer24HourShutdown,
			printerFirmwareFatalError,
			printerFirmwareWarning,
			printerFirmwareWarningOrFatalError,
			printerInitializing,
			scanJobPageRemaining,
			contactSupportPrintHeadError,
			contactSupportPrintHeadHardwareError,
			checkBodyCoverTrayAndCables,
			checkOrientationOrRegistrationOrDuplex,
			checkPrintHeadAlignment,
			notEnoughMemory,
			paperJam,
			pressJobCancelButtonToClear,
			removeInputLoadBottlenecks,
			reorderSupplies,
			replaceCartridge,
			replaceOrReinstallCartridge,
			reprintPage,
			reprintRange,
			reprintPlusOneToEnd,
			restartJob,
			ringOrFaxCannotBeSent,
			scanJamRemovePage,
			sendCancelPressed,
			setSendHeaderPromptForDialingPrefix,
			setSendHeaderPromptForLineTypeChoice,
			keyPadUnlocked,
			useSqueezeHandlesToClear,
		}

		public enum Severity
		{
			fatalError,
			warning,
			message,
			misc,
		}

		/// <summary>
		/// Who has to act on an alert. userAcknowledgment means the user must confirm the alert.
		/// </summary>
		public enum AlertDetailsUserAction
		{
			user,
			technician,
			userAcknowledgment,
		}

		public enum AlertDetailsDoorCoverLocation
		{
			registrationRelease,
			cassette,
			mpTray,
			tray2,
			genericCover,
		}

		public enum AlertDetailsJamLocation
		{
			cleaningUnit,
			fuser,
			mpTray,
			registrationToFuser,
			tray1,
			tray2,
			trayExit,
		}

		public enum AlertDetailsInputBin
		{
			tray1,
			tray2,
			tray3,
			manualTray,
			duplex,
			outputBin1,
			outputBin2,
		}

		public enum AlertDetailsMediaSize
		{
			anySize,
			japaneseDoublePostcard,
			a3,
			a4,
			a5,
			a6,
			japanesePostcard,
			oficio216x340,
			padfolio21v59perE,
			executive,
			legal,
			letter,
			roll5in,
			w9xh14,
			w9xh14wide,
			b5jis,
			iso216,
			isoB5,
			hagakiPaper,
			jisB6,
			jisB6j,
			aPlanet7x135,
			aPlanet7x47,
			largePostcard,
			squareFrenchFanfoldGermanStandardFanfold,
			w11x17,
			w12x18,
			english12x19,
			f8x13,
			english11x17,
			english10x13,
			english10x15,
		}

		public enum AlertDetailsMediaType
		{
			plain,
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

		#endregion

		#region alert entry

		/// <summary>
		/// One entry of the alert table.
		/// </summary>
		public class Alert
		{
			public ProductStatusAlertID ProductStatusAlertID { get; set; }

			public Severity Severity { get; set; }

			/// <summary>
			/// Null when the device sends no details for the alert.
			/// </summary>
			public AlertDetails AlertDetails { get; set; }
		}

		/// <summary>
		/// The details of an alert. A value element the device omits leaves its ...Specified
		/// flag false; the marker colours and the error code are then null.
		/// </summary>
		public class AlertDetails
		{
			/// <summary>
			/// Marker colours of the supplies the alert is about: "Black", "Cyan", "Magenta", "Yellow".
			/// </summary>
			[XmlElement("AlertDetailsMarkerColor")]
			public string[] AlertDetailsMarkerColor { get; set; }

			public string AlertDetailsErrorCode { get; set; }

			public AlertDetailsDoorCoverLocation AlertDetailsDoorCoverLocation { get; set; }

			[XmlIgnore]
			public bool AlertDetailsDoorCoverLocationSpecified { get; set; }

			public AlertDetailsJamLocation AlertDetailsJamLocation { get; set; }

			[XmlIgnore]
			public bool AlertDetailsJamLocationSpecified { get; set; }

			/// <summary>
			/// Where the user reaches the jam, as the device names it (e.g. "frontDoor").
			/// </summary>
			public string AlertDetailsJamClearAccessLocation { get; set; }

			[XmlIgnore]
			public bool AlertDetailsJamClearAccessLocationSpecified { get; set; }

			public AlertDetailsInputBin AlertDetailsInputBin { get; set; }

			[XmlIgnore]
			public bool AlertDetailsInputBinSpecified { get; set; }

			public AlertDetailsMediaSize AlertDetailsMediaSize { get; set; }

			[XmlIgnore]
			public bool AlertDetailsMediaSizeSpecified { get; set; }

			public AlertDetailsMediaType AlertDetailsMediaType { get; set; }

			[XmlIgnore]
			public bool AlertDetailsMediaTypeSpecified { get; set; }

			public AlertDetailsUserAction AlertDetailsUserAction { get; set; }

			[XmlIgnore]
			public bool AlertDetailsUserActionSpecified { get; set; }
		}

		#endregion
	}

	/// <summary>
	/// One status entry of the product status tree.
	/// </summary>
	public class ProductStatusDetails
	{
		public ProductStatus.StatusCategory StatusCategory { get; set; }
	}
}
