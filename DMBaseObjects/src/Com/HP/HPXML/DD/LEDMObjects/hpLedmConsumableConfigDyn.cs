using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.HP.HPXML.DD.LEDMObjects
{
	/// <summary>
	/// Consumable state tree (DevMgmt/ConsumableConfigDyn.xml): one ConsumableInfo per cartridge.
	/// Also the settable object that carries new-cartridge acknowledgements to the device.
	/// </summary>
	[XmlRoot("ConsumableConfigDyn", Namespace = "", IsNullable = false)]
	public class hpLedmConsumableConfigDyn : XmlDataModel
	{
		private List<ConsumableConfig.ConsumableInfo> _consumableInfo = new List<ConsumableConfig.ConsumableInfo>();

		[XmlElement("ConsumableInfo")]
		public List<ConsumableConfig.ConsumableInfo> ConsumableInfo
		{
			get { return _consumableInfo; }
			set { _consumableInfo = value; }
		}

		#region public interface

		/// <summary>
		/// Returns the entry of the cartridge with the given label, or null when the device reports none.
		/// </summary>
		public ConsumableConfig.ConsumableInfo GetConsumableInfo(ConsumableLabelCodes labelCode)
		{
			foreach (ConsumableConfig.ConsumableInfo consumableInfo in _consumableInfo)
			{
				if (consumableInfo.ConsumableLabelCode == labelCode)
				{
					return consumableInfo;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the estimated pages of the cartridge with the given label, or null when the
		/// cartridge or its estimate is missing.
		/// </summary>
		public ConsumableEstimatedPages ConsumableEstimatedPages(ConsumableLabelCodes labelCode)
		{
			ConsumableConfig.ConsumableInfo consumableInfo = GetConsumableInfo(labelCode);
			if (consumableInfo == null)
			{
				return null;
			}
			return consumableInfo.ConsumableEstimatedPages;
		}

		/// <summary>
		/// Acknowledges a newly inserted cartridge: sets the state and the action of that
		/// cartridge's entry, adding the entry when the tree holds none (as the empty settable
		/// object does), so that writing this object to the device carries the acknowledgement.
		/// </summary>
		public void SetNewCartridgeAcknowledge(ConsumableLabelCodes labelCode, ConsumableStateAction stateAction, ConsumableState state)
		{
			ConsumableConfig.ConsumableInfo consumableInfo = GetConsumableInfo(labelCode);
			if (consumableInfo == null)
			{
				consumableInfo = new ConsumableConfig.ConsumableInfo();
				consumableInfo.ConsumableLabelCode = labelCode;
				_consumableInfo.Add(consumableInfo);
			}
			if (consumableInfo.ConsumableLifeState == null)
			{
				consumableInfo.ConsumableLifeState = new ConsumableConfig.ConsumableLifeState();
			}
			consumableInfo.ConsumableLifeState.ConsumableState = state;
			consumableInfo.ConsumableLifeState.ConsumableStateAction = stateAction;
			consumableInfo.ConsumableLifeState.ConsumableStateActionSpecified = true;
		}

		#endregion
	}
}
