/*
 * Acknowledges a newly inserted black, cyan, magenta or yellow cartridge by updating a
 * consumable-config dynamic object and posting it back through the object manager. In set mode the
 * constructor asks the manager for a fresh settable dynamic object and stops there. Otherwise it
 * reads the dynamic and capability trees in one fetch. Each acknowledge method marks its color
 * Installed and picks the state action from testmode. It then writes with SetList and returns the
 * response text, turning any failure into a message string instead of throwing.
 */
using System;
using System.Collections;

using Com.HP.HPXML;
using Com.HP.HPXML.DD;
using Com.HP.HPXML.DD.LEDMObjects;

namespace Com.HP.HPXML.Mapper
{
	public class LedmOCVPageElementMapper : LedmUiElementMapper, OCVPageElementMapper
	{
		private Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigDyn _consumableConfigDyn = null;
		private Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigCap _consumableConfigCap = null;

		public LedmOCVPageElementMapper(XmlObjectManager xmlObjManager, bool set) : base(xmlObjManager)
		{
			if (set)
			{
				_consumableConfigDyn = (Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigDyn)ObjectManager.GetNewSettableLedmObject(typeof(Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigDyn));
				// Returning here skips the tree fetch, so _consumableConfigCap stays null in set
				// mode.
				return;
			}
			ArrayList treeObjects = new ArrayList();

			treeObjects.Add("hpLedmConsumableConfigDyn");
			treeObjects.Add("hpLedmConsumableConfigCap");
			// Both objects come back in one hashtable keyed by the names added above; if a key is
			// absent the Hashtable indexer yields null and that field stays null.
			Hashtable hashtable = xmlObjManager.GetMultipleTreeObjects(treeObjects);

			_consumableConfigDyn = (Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigDyn)hashtable["hpLedmConsumableConfigDyn"];
			_consumableConfigCap = (Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigCap)hashtable["hpLedmConsumableConfigCap"];
		}

		public string BlackCartridgeInsertAcknowledge(bool testmode = false)
		{
			try
			{
				// A normal acknowledgement sends action NONE, while testmode sends
				// INSTALL_ALLOWED_UNTIL_EMPTY; the state is Installed either way.
				if (!testmode)
					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.K, ConsumableStateAction.NONE, ConsumableState.Installed);
				else // testmode true
					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.K, ConsumableStateAction.INSTALL_ALLOWED_UNTIL_EMPTY, ConsumableState.Installed);
				return WriteSettings(XmlObjectManager.SetType.SetList);
			}
			catch (Exception exception)
			{
				// The exception text is appended directly after the prefix with no separator. A
				// null _consumableConfigDyn also ends up here as a NullReferenceException message
				// rather than reaching the caller.
				return "K Cartridge Ack" + exception.Message;
			}
		}

		public string CyanCartridgeInsertAcknowledge(bool testmode = false)
		{
			try
			{
				if (!testmode)
					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.C, ConsumableStateAction.NONE, ConsumableState.Installed);
				else // testmode true

					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.C, ConsumableStateAction.INSTALL_ALLOWED_UNTIL_EMPTY, ConsumableState.Installed);
				return WriteSettings(XmlObjectManager.SetType.SetList);

			}
			catch (Exception exception)
			{
				return "C Cartridge Ack" + exception.Message;
			}
		}

		public string MagentaCartridgeInsertAcknowledge(bool testmode = false)
		{
			try
			{
				if (!testmode)
					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.M, ConsumableStateAction.NONE, ConsumableState.Installed);
				else
					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.M, ConsumableStateAction.INSTALL_ALLOWED_UNTIL_EMPTY, ConsumableState.Installed);
				return WriteSettings(XmlObjectManager.SetType.SetList);
			}
			catch (Exception exception)
			{
				return "M Cartridge Ack" + exception.Message;
			}
		}

		public string YellowCartridgeInsertAcknowledge(bool testmode = false)
		{
			try
			{
				if (!testmode)
					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.Y, ConsumableStateAction.NONE, ConsumableState.Installed);
				else
					_consumableConfigDyn.SetNewCartridgeAcknowledge(ConsumableLabelCodes.Y, ConsumableStateAction.INSTALL_ALLOWED_UNTIL_EMPTY, ConsumableState.Installed);
				return WriteSettings(XmlObjectManager.SetType.SetList);
			}
			catch (Exception exception)
			{
				return "Y Cartridge Ack" + exception.Message;
			}
		}

		/// <summary>
		/// Returns the HTTP response text from the write, or null when there is no dynamic object
		/// to send.
		/// </summary>
		public string WriteSettings(XmlObjectManager.SetType setMethod)
		{
			string sHttpResponse = null;
			if (_consumableConfigDyn != null)
			{
				// Delegates to the base overload that takes the object to send; when
				// _consumableConfigDyn is null nothing is written and null is returned.
				sHttpResponse = WriteSettings(_consumableConfigDyn, setMethod);
			}
			return sHttpResponse;
		}

	}	
}
