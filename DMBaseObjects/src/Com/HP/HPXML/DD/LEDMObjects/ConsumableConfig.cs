using System;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	#region enums

	/// <summary>
	/// Label of a cartridge: black, cyan, magenta, yellow.
	/// </summary>
	public enum ConsumableLabelCodes
	{
		K,
		C,
		M,
		Y,
	}

	/// <summary>
	/// What the device does with a cartridge in its current state.
	/// </summary>
	public enum ConsumableStateAction
	{
		NONE,
		ALLOW_STORE_CONTINUE,
		INHIBIT_INSTALL_HOLD,
		INHIBIT_INSTALL_CONTINUE,
		INSTALL_ALLOWED_UNTIL_EMPTY,
	}

	/// <summary>
	/// State of a cartridge. Installed is also what an acknowledgement of a new cartridge sends.
	/// </summary>
	public enum ConsumableState
	{
		Installed,
		Authenticated,
		AuthenticationFailed,
		ManufacturedByHPGenuine,
		InstallBlockedNewISPDMismatch,
		OutOfRangePermittedNewISPD,
		Unauthenticated,
		UnauthenticatedBlocked,
		NewEwaste,
		EncryptionError,
		EncryptionTimeout,
	}

	/// <summary>
	/// Measured fill level of a cartridge.
	/// </summary>
	public enum MeasuredQuantityState
	{
		FULL,
		HIGH,
		MEDIUM,
		LOW,
		EMPTY,
	}

	public enum BrandOptions
	{
		HP,
		COMPATIBLE,
		NOT_FROM_HP,
	}

	#endregion

	/// <summary>
	/// Holds the cartridge entry of the consumable configuration tree and its parts.
	/// </summary>
	public static class ConsumableConfig
	{
		/// <summary>
		/// One cartridge. Elements the device omits stay null, or leave their ...Specified flag false.
		/// </summary>
		public class ConsumableInfo
		{
			public ConsumableLabelCodes ConsumableLabelCode { get; set; }

			public ConsumableLifeState ConsumableLifeState { get; set; }

			public string ProductNumber { get; set; }

			public string ConsumableSelectibilityNumber { get; set; }

			public string SerialNumber { get; set; }

			public string CartridgeModelInformation { get; set; }

			public string CartridgeModelLife { get; set; }

			public DateInfo Manufacturer { get; set; }

			public DateInfo Installation { get; set; }

			public decimal ConsumablePercentageLevelRemaining { get; set; }

			[XmlIgnore]
			public bool ConsumablePercentageLevelRemainingSpecified { get; set; }

			[XmlElement(DataType = "date")]
			public DateTime ConsumableLastUsedDate { get; set; }

			[XmlIgnore]
			public bool ConsumableLastUsedDateSpecified { get; set; }

			public ConsumableEstimatedPages ConsumableEstimatedPages { get; set; }

			public ConsumableStateAvailableActions ConsumableStateAvailableActions { get; set; }

			/// <summary>
			/// Contents of the cartridge memory, base64 in the XML.
			/// </summary>
			public byte[] CartridgeMemoryTagData1 { get; set; }

			public byte[] CartridgeMemoryTagData2 { get; set; }

			public byte[] ConsumableManufacturingSignature { get; set; }
		}

		/// <summary>
		/// State of a cartridge. ConsumableState is always sent; the others are optional.
		/// </summary>
		public class ConsumableLifeState
		{
			public ConsumableState ConsumableState { get; set; }

			public MeasuredQuantityState MeasuredQuantityState { get; set; }

			[XmlIgnore]
			public bool MeasuredQuantityStateSpecified { get; set; }

			public BrandOptions Brand { get; set; }

			[XmlIgnore]
			public bool BrandSpecified { get; set; }

			public ConsumableStateAction ConsumableStateAction { get; set; }

			[XmlIgnore]
			public bool ConsumableStateActionSpecified { get; set; }
		}

		/// <summary>
		/// A date of the cartridge (manufacture, installation).
		/// </summary>
		public class DateInfo
		{
			[XmlElement(DataType = "date")]
			public DateTime Date { get; set; }

			[XmlIgnore]
			public bool DateSpecified { get; set; }
		}

		public class ConsumableStateAvailableActions
		{
			public ConsumableStateAction DefaultAction { get; set; }
		}
	}

	/// <summary>
	/// The number of pages the cartridge is estimated to print, as the device writes it.
	/// </summary>
	public class ConsumableEstimatedPages
	{
		public string ValueInt { get; set; }
	}
}
