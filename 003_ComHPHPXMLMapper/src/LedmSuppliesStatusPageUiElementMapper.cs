/*
 * Builds read-only supplies-status data for the black, cyan, magenta and yellow consumables from
 * the consumable capability, consumable dynamic and product-usage trees, all fetched once at
 * construction. The capability tree decides which colors are reported and in what order.
 * getConsumableData pulls one color's info from the dynamic tree and translates its life-state
 * values into UI enums through the determine helpers. It then builds a SuppliesStatusData and
 * fills in the optional fields, including page counts taken from product usage. Writing is refused
 * both in the constructor's set mode and in WriteSettings.
 */
using System;
using System.Collections;

using Com.HP.HPXML;
using Com.HP.HPXML.DD;
using Com.HP.HPXML.DD.LEDMObjects;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.HPXML.Mapper
{
	public class LedmSuppliesStatusPageUiElementMapper : LedmUiElementMapper, SuppliesStatusPageElementMapper
	{
		private Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigCap _consumableConfigCap;
		private Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigDyn _consumableConfigDyn;
		private Com.HP.HPXML.DD.LEDMObjects.hpLedmProductUsageDyn _productUsageDyn;
		/// <summary>
		/// Count of supported codes that are K, C, M or Y; it sizes the array built in
		/// getSupportedConsumableLabelCodes.
		/// </summary>
		private int _numConsumables = 0;

		public LedmSuppliesStatusPageUiElementMapper(XmlObjectManager xmlObjManager, bool set) : base(xmlObjManager)
		{
			if (set)
			{
				throw new InvalidOperationException("cannot set elements into LedmSuppliesStatusPageUiElementMapper");
			}
			ArrayList treeObjects = new ArrayList();

			treeObjects.Add("hpLedmConsumableConfigDyn");
			treeObjects.Add("hpLedmConsumableConfigCap");
			treeObjects.Add("hpLedmProductUsageDyn");
			System.Collections.Hashtable hashtable = xmlObjManager.GetMultipleTreeObjects(treeObjects);

			_consumableConfigDyn = (Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigDyn)hashtable["hpLedmConsumableConfigDyn"];
			_consumableConfigCap = (Com.HP.HPXML.DD.LEDMObjects.hpLedmConsumableConfigCap)hashtable["hpLedmConsumableConfigCap"];
			_productUsageDyn = (Com.HP.HPXML.DD.LEDMObjects.hpLedmProductUsageDyn)hashtable["hpLedmProductUsageDyn"];

			// Codes other than the four colors are skipped, and a color listed twice is counted
			// twice. Example: support for K, C, M, Y and one other code gives a count of 4.
			foreach (ConsumableLabelCodes cnsmbLblCd in _consumableConfigCap.ConsumableLabelCodeSupport)
			{
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.K))
				{
					_numConsumables++;
					continue;
				}
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.C))
				{
					_numConsumables++;
					continue;
				}
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.M))
				{
					_numConsumables++;
					continue;
				}
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.Y))
				{
					_numConsumables++;
					continue;
				}
			}
		}

		/// <summary>
		/// Hides the base WriteSettings for calls made through this class's type, so any write
		/// attempt throws instead of posting.
		/// </summary>
		public new void WriteSettings(XmlObjectManager.SetType setMethod)
		{
			throw new InvalidOperationException("Cannot set elements into LedmSuppliesStatusPageUiElementMapper");
		}

		public UiConsumableLabelCodes[] getSupportedConsumableLabelCodes()
		{
			// The array length comes from the constructor's count, so this loop must accept
			// exactly the same codes. Accepting more would index past the end, and accepting fewer
			// would leave default entries at the tail. It also relies on
			// ConsumableLabelCodeSupport yielding the same sequence it yielded at construction.
			UiConsumableLabelCodes[] consumableCodes = new UiConsumableLabelCodes[_numConsumables];
			int index = 0;

			// Output order follows the capability list: a list of K, Y, C gives BlackOrMono,
			// Yellow, Cyan.
			foreach (ConsumableLabelCodes cnsmbLblCd in _consumableConfigCap.ConsumableLabelCodeSupport)
			{
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.K))
				{
					consumableCodes[index] = UiConsumableLabelCodes.NotSet;
					consumableCodes[index] = UiConsumableLabelCodes.BlackOrMono;
					index++;
					continue;
				}
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.C))
				{
					consumableCodes[index] = UiConsumableLabelCodes.NotSet;
					consumableCodes[index] = UiConsumableLabelCodes.Cyan;
					index++;
					continue;
				}
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.M))
				{
					consumableCodes[index] = UiConsumableLabelCodes.NotSet;
					consumableCodes[index] = UiConsumableLabelCodes.Magenta;
					index++;
					continue;
				}
				if (cnsmbLblCd.Equals(ConsumableLabelCodes.Y))
				{
					consumableCodes[index] = UiConsumableLabelCodes.NotSet;
					consumableCodes[index] = UiConsumableLabelCodes.Yellow;
					index++;
					continue;
				}
			}
			return consumableCodes;
		}

		public SuppliesStatusData getConsumableData(UiConsumableLabelCodes consumableCode)
		{
			SuppliesStatusData suppliesStatusData = null;
			ConsumableConfig.ConsumableInfo consumableInfo = null;

			// Only the four color codes map to a label code; any other UI code, such as NotSet,
			// leaves consumableInfo null, so the method returns null.
			if (consumableCode.Equals(UiConsumableLabelCodes.BlackOrMono))
			{
				consumableInfo = _consumableConfigDyn.GetConsumableInfo(ConsumableLabelCodes.K);
			}
			else
			{
				if (consumableCode.Equals(UiConsumableLabelCodes.Cyan))
				{
					consumableInfo = _consumableConfigDyn.GetConsumableInfo(ConsumableLabelCodes.C);
				}
				else
				{
					if (consumableCode.Equals(UiConsumableLabelCodes.Magenta))
					{
						consumableInfo = _consumableConfigDyn.GetConsumableInfo(ConsumableLabelCodes.M);
					}
					else
					{
						if (consumableCode.Equals(UiConsumableLabelCodes.Yellow))
						{
							consumableInfo = _consumableConfigDyn.GetConsumableInfo(ConsumableLabelCodes.Y);
						}
					}
				}
			}
			// If the dynamic tree has no info for a requested color the result is also null, so
			// callers must handle null.
			if (consumableInfo != null)
			{
				UiConsumablesAuthorizationState authorizationState = determineConsumableAuthorizationState(consumableInfo);
				UiConsumablesMeasuredQuantityState quantityState = determineMeasuredQuantityState(consumableInfo);
				UiConsumablesBrandOptions brandOption = determineBrandOption(consumableInfo);
				UiConsumableStateAction stateAction = determineStateAction(consumableInfo);

				// The last argument is true only when available actions exist and their default
				// action is NONE; a null action set gives false. The constructor fills the fixed
				// fields, and setConditionalConsumableElements then adds the ones whose source may
				// be absent.
				suppliesStatusData = new SuppliesStatusData(
					consumableCode,
					authorizationState,
					quantityState,
					brandOption,
					stateAction,
					consumableInfo.CartridgeModelInformation,
					consumableInfo.CartridgeModelLife,
					consumableInfo.Manufacturer.Date,
					consumableInfo.CartridgeMemoryTagData1,
					consumableInfo.CartridgeMemoryTagData2,
					consumableInfo.ConsumableManufacturingSignature,
					consumableInfo.SerialNumber,
					consumableInfo.ConsumableStateAvailableActions != null &&
						consumableInfo.ConsumableStateAvailableActions.DefaultAction == ConsumableStateAction.NONE);
				this.setConditionalConsumableElements(consumableInfo, suppliesStatusData);
			}
			return suppliesStatusData;
		}

		/// <summary>
		/// Determine authorization state.
		/// </summary>
		/// <param name="consumableInfo">Info about the consumable.</param>
		/// <returns>Authorization state.</returns>
		private UiConsumablesAuthorizationState determineConsumableAuthorizationState(ConsumableConfig.ConsumableInfo consumableInfo)
		{
			UiConsumablesAuthorizationState uiAuthState = UiConsumablesAuthorizationState.NotSet;
			// ConsumableLifeState is read without a null check, so a life state must be present;
			// the other determine helpers rely on the same thing.
			ConsumableState consumableState = consumableInfo.ConsumableLifeState.ConsumableState;

			// Each listed device state maps to one UI state; any state not tested here, such as
			// Installed, returns NotSet.
			if (consumableState.Equals(ConsumableState.Authenticated))
			{
				uiAuthState = UiConsumablesAuthorizationState.Authenticated;
			}
			else
			{
				if (consumableState.Equals(ConsumableState.AuthenticationFailed))
				{
					uiAuthState = UiConsumablesAuthorizationState.AuthenticationFailed;
				}
				else
				{
					if (consumableState.Equals(ConsumableState.ManufacturedByHPGenuine))
					{
						uiAuthState = UiConsumablesAuthorizationState.Genuine;
					}
					else
					{
						if (consumableState.Equals(ConsumableState.InstallBlockedNewISPDMismatch))
						{
							uiAuthState = UiConsumablesAuthorizationState.NewConsumableInstallationBlocked;
						}
						else
						{
							if (consumableState.Equals(ConsumableState.OutOfRangePermittedNewISPD))
							{
								uiAuthState = UiConsumablesAuthorizationState.OutOfRange;
							}
							else
							{
								if (consumableState.Equals(ConsumableState.Unauthenticated))
								{
									uiAuthState = UiConsumablesAuthorizationState.Unauthenticated;
								}
								else
								{
									if (consumableState.Equals(ConsumableState.UnauthenticatedBlocked))
									{
										uiAuthState = UiConsumablesAuthorizationState.UnauthenticatedInstallationBlocked;
									}
									else
									{
										if (consumableState.Equals(ConsumableState.NewEwaste))
										{
											uiAuthState = UiConsumablesAuthorizationState.NewExcessWaste;
										}
										else
										{
											if (consumableState.Equals(ConsumableState.EncryptionError))
											{
												uiAuthState = UiConsumablesAuthorizationState.EncryptionError;
											}
											else if (consumableState.Equals(ConsumableState.EncryptionTimeout))
											{
												uiAuthState = UiConsumablesAuthorizationState.EncryptionTimeout;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return uiAuthState;
		}

		/// <summary>
		/// Determine measured quantity state.
		/// </summary>
		/// <param name="consumableInfo">Info about the consumable.</param>
		/// <returns>Measured quantity state.</returns>
		private UiConsumablesMeasuredQuantityState determineMeasuredQuantityState(ConsumableConfig.ConsumableInfo consumableInfo)
		{
			UiConsumablesMeasuredQuantityState uiMQState = UiConsumablesMeasuredQuantityState.NotSet;

			// Unless the Specified flag is set, the stored value is ignored and NotSet is
			// returned; a value not listed below also returns NotSet.
			if (consumableInfo.ConsumableLifeState.MeasuredQuantityStateSpecified)
			{
				if (consumableInfo.ConsumableLifeState.MeasuredQuantityState == MeasuredQuantityState.FULL)
				{
					uiMQState = UiConsumablesMeasuredQuantityState.Full;
				}
				else
				{
					if (consumableInfo.ConsumableLifeState.MeasuredQuantityState == MeasuredQuantityState.HIGH)
					{
						uiMQState = UiConsumablesMeasuredQuantityState.High;
					}
					else
					{
						if (consumableInfo.ConsumableLifeState.MeasuredQuantityState == MeasuredQuantityState.MEDIUM)
						{
							uiMQState = UiConsumablesMeasuredQuantityState.Medium;
						}
						else
						{
							if (consumableInfo.ConsumableLifeState.MeasuredQuantityState == MeasuredQuantityState.LOW)
							{
								uiMQState = UiConsumablesMeasuredQuantityState.Low;
							}
							else if (consumableInfo.ConsumableLifeState.MeasuredQuantityState == MeasuredQuantityState.EMPTY)
							{
								uiMQState = UiConsumablesMeasuredQuantityState.Empty;
							}
						}
					}
				}
			}
			return uiMQState;
		}

		/// <summary>
		/// Determine brand Option.
		/// </summary>
		/// <param name="consumableInfo">Info about the consumable.</param>
		/// <returns>Brand option.</returns>
		private UiConsumablesBrandOptions determineBrandOption(ConsumableConfig.ConsumableInfo consumableInfo)
		{
			UiConsumablesBrandOptions uiBrandOpt = UiConsumablesBrandOptions.NotSet;

			// IXVEVO maps to Original. An absent brand, or one not listed here, stays NotSet.
			if (consumableInfo.ConsumableLifeState.BrandSpecified)
			{
				if (consumableInfo.ConsumableLifeState.Brand == BrandOptions.HP)
				{
					uiBrandOpt = UiConsumablesBrandOptions.Original;
				}
				else
				{
					if (consumableInfo.ConsumableLifeState.Brand == BrandOptions.COMPATIBLE)
					{
						uiBrandOpt = UiConsumablesBrandOptions.Compatible;
					}
					else if (consumableInfo.ConsumableLifeState.Brand == BrandOptions.NOT_FROM_HP)
					{
						uiBrandOpt = UiConsumablesBrandOptions.NotFromHp;
					}
				}
			}
			return uiBrandOpt;
		}

		/// <summary>
		/// Maps the device state action to the UI action, defaulting to Reserved rather than
		/// NotSet. NONE, an unlisted action, or an action whose Specified flag is clear all return
		/// Reserved.
		/// </summary>
		private UiConsumableStateAction determineStateAction(ConsumableConfig.ConsumableInfo consumableInfo)
		{
			UiConsumableStateAction uiSttAct = UiConsumableStateAction.Reserved;

			if (consumableInfo.ConsumableLifeState.ConsumableStateActionSpecified)
			{
				if (consumableInfo.ConsumableLifeState.ConsumableStateAction == ConsumableStateAction.ALLOW_STORE_CONTINUE)
				{
					uiSttAct = UiConsumableStateAction.AllowStoreContinue;
				}
				else
				{
					if (consumableInfo.ConsumableLifeState.ConsumableStateAction == ConsumableStateAction.INHIBIT_INSTALL_HOLD)
					{
						uiSttAct = UiConsumableStateAction.InhibitInstallHold;
					}
					else
					{
						if (consumableInfo.ConsumableLifeState.ConsumableStateAction ==
							ConsumableStateAction.INHIBIT_INSTALL_CONTINUE)
						{
							uiSttAct = UiConsumableStateAction.InhibitInstallContinue;
						}
						else if (consumableInfo.ConsumableLifeState.ConsumableStateAction == ConsumableStateAction.INSTALL_ALLOWED_UNTIL_EMPTY)
						{
							uiSttAct = UiConsumableStateAction.InstallAllowedUntilEmpty;
						}
					}
				}
			}
			return uiSttAct;
		}

		/// <summary>
		/// Set conditional consumable elements
		/// </summary>
		/// <param name="consumableInfo">Info about the consumable.</param>
		/// <param name="suppliesStatusData">Supplies status data.</param>
		private void setConditionalConsumableElements(ConsumableConfig.ConsumableInfo consumableInfo, SuppliesStatusData suppliesStatusData)
		{
			// Part, selectibility and serial numbers are copied unconditionally. Every other field
			// is set only when its source is present and otherwise keeps the value the constructor
			// left.
			suppliesStatusData.partNumber = consumableInfo.ProductNumber;
			suppliesStatusData.selectibilityNumber = consumableInfo.ConsumableSelectibilityNumber;
			if (consumableInfo.ConsumablePercentageLevelRemainingSpecified)
			{
				suppliesStatusData.percentRemaining = (int)consumableInfo.ConsumablePercentageLevelRemaining;
			}
			suppliesStatusData.serialNumber = consumableInfo.SerialNumber;
			// Installation is null-checked before its DateSpecified flag is read, so a missing
			// installation record leaves installDate untouched.
			if (consumableInfo.Installation != null && consumableInfo.Installation.DateSpecified)
			{
				suppliesStatusData.installDate = (DateTime)consumableInfo.Installation.Date;
			}
			if (consumableInfo.ConsumableLastUsedDateSpecified)
			{
				suppliesStatusData.lastUseDate = consumableInfo.ConsumableLastUsedDate;
			}

			// Estimated pages are looked up by the info's own label code rather than by the UI
			// code passed to getConsumableData.
			ConsumableEstimatedPages estimatedPages = _consumableConfigDyn.ConsumableEstimatedPages(consumableInfo.ConsumableLabelCode);

			if (estimatedPages != null)
			{
				// ValueInt is text. Int32.Parse throws FormatException on non-numeric text and
				// OverflowException outside the int range, and neither is caught here, so the
				// exception propagates out of getConsumableData.
				suppliesStatusData.consumableEstimatedPages = Int32.Parse(estimatedPages.ValueInt);
			}

			// Product usage is keyed by color name rather than label code; any other label code
			// leaves the key null and skips both page counts.
			string consumableKey = null;

			if (consumableInfo.ConsumableLabelCode == ConsumableLabelCodes.K)
			{
				consumableKey = "Black";
			}
			else
			{
				if (consumableInfo.ConsumableLabelCode == ConsumableLabelCodes.C)
				{
					consumableKey = "Cyan";
				}
				else
				{
					if (consumableInfo.ConsumableLabelCode == ConsumableLabelCodes.M)
					{
						consumableKey = "Magenta";
					}
					else
					{
						if (consumableInfo.ConsumableLabelCode == ConsumableLabelCodes.Y)
						{
							consumableKey = "Yellow";
						}
					}
				}
			}
			if (consumableKey != null)
			{
				// pagesRemaining is set only when product usage reports a value as specified for
				// this color.
				if (_productUsageDyn.ConsumableEstimatedPagesRemainingSpecified(consumableKey))
				{
					suppliesStatusData.pagesRemaining = _productUsageDyn.ConsumableEstimatedPagesRemaining(consumableKey);
				}
				// A failure reading total impressions is logged as two lines at level 3 and
				// swallowed. pagesPrinted keeps its earlier value and the rest of the data is
				// still returned.
				try
				{
					suppliesStatusData.pagesPrinted = _productUsageDyn.ConsumableTotalImpressions(consumableKey);
				}
				catch (Exception ex)
				{
					DebugOutput.WriteLine("LedmSuppliesStatusPageUiElementMapper: Exception thrown trying to retrieve TotalImpressions for " + consumableKey, 3);
					DebugOutput.WriteLine("                                       Message: " + ex.Message, 3);
				}
			}
		}
	}
}
