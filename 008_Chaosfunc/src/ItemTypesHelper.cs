using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.DgnPlatformNET.Elements;
using Bentley.ECObjects.Instance;
using Bentley.ECObjects.Schema;
using Bentley.GeometryNET;

using MSCommon64;

namespace Chaosfunc
	{
	/// <summary>
	/// The information to be saved in the DgnDb for each object.
	/// </summary>
	internal static class ItemTypesHelper
		{

		/// <summary>
		/// Marks the given element as a Chaosfunc object for Chaos and Configuration access.
		/// </summary>
		internal static void AttachChaosInfo(Element element, ChaosInfo chaosInfo)
			{
			// Any failure (missing library or item type, write error) is caught and shown as a
			// message, so callers get no error signal.
			try
			{
			ItemTypeLibrary itemTypeLibrary = GetItemTypeLibraryByName(Globals.ITEM_LIBRARY_NAME);
			ItemType itemType = itemTypeLibrary.GetItemTypeByName(Globals.ITEM_TYPE_NAME);
			CustomItemHost customItemHost = new CustomItemHost(element, allowManaged: true);

			IDgnECInstance dgnECInstance = null;
			// An existing instance is reused so that repeated calls update the values instead of
			// attaching a second item.
			if(element.HasItemTypeAttached(Globals.ITEM_TYPE_NAME))
				dgnECInstance = customItemHost.GetCustomItem(Globals.ITEM_LIBRARY_NAME, Globals.ITEM_TYPE_NAME);
			else
				dgnECInstance = customItemHost.ApplyCustomItem(itemType, true);

			dgnECInstance.SetString(Globals.ITEM_TYPE_PROPERTY_COMPONENT_NAME, chaosInfo.ComponentName);
			dgnECInstance.SetInteger(Globals.ITEM_TYPE_PROPERTY_OBJECTID, chaosInfo.ObjectId);
			dgnECInstance.SetInteger(Globals.ITEM_TYPE_PROPERTY_COMPONENTID, chaosInfo.ComponentId);
			dgnECInstance.SetString(Globals.ITEM_TYPE_PROPERTY_JUSTIFICATION, chaosInfo.flagSettings.Justification.ToString());
			dgnECInstance.SetString(Globals.ITEM_TYPE_PROPERTY_FORMAT, chaosInfo.flagSettings.LabelFormat.ToString());

			// If we have metadata - add as array; an array already there is rewritten, emptied when
			// the list is empty
			if (chaosInfo.flagSettings.FlagTextList.Count > 0 || dgnECInstance.GetPropertyValue(Globals.ITEM_TYPE_PROPERTY_METADATA) != null)
				{
				IEnumerable<string> metaDataStrings = chaosInfo.flagSettings.GetNameList().ToArray(); // string to pass to arrayValue

				IECArrayValue arrayValue = dgnECInstance.GetOrCreateArray(Globals.ITEM_TYPE_PROPERTY_METADATA);
				arrayValue.SetStrings(metaDataStrings);
				}

			// Changes are scheduled on the element and then written with ReplaceInModel; without
			// the replace nothing is persisted.
			dgnECInstance.ScheduleChanges(element);
			element.ReplaceInModel(element);
			}
			catch (Exception e)
			{
			DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, $"AttachChaosInfo: {e.Message}", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
			}
			}

		// Update flag settings for a specific element
		internal static void UpdateChaosInfo(Element element, FlagSettings flagSettings)
			{
			// Elements without a ChaosInfo item or readable data are skipped silently.
			ChaosInfo chaosInfo = GetChaosInfoFromElement(element);
			if (chaosInfo != null && element.HasItemTypeAttached(Globals.ITEM_TYPE_NAME))
				{
				chaosInfo.SetFlagSettings(flagSettings);
				AttachChaosInfo(element, chaosInfo);
				}
			}

		/// <summary>
		/// Create ChaosInfo from itemtype strings on element.
		/// </summary>
		/// <param name="element"></param>
		/// <returns>ChaosInfo</returns>
		internal static ChaosInfo GetChaosInfoFromElement(this Element element)
			{
			// Assume a read-only element
			ChaosInfo chaosInfo = null;

            CustomItemHost customItemHost = new CustomItemHost(element, allowManaged: true);
			if (customItemHost == null)
				{
				DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, $"GetChaosInfoFromElement: CustomItemHost failed", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
				return chaosInfo;
				}

			try
				{
				// An element without a ChaosInfo item still returns a default, non-null ChaosInfo;
				// null means only that reading threw.
				chaosInfo = new ChaosInfo();

				foreach (IDgnECInstance dgnECInstance in customItemHost.CustomItems)
					{
					// Items and properties are matched by display label, not by internal name, so
					// renaming a label in the library breaks reading.
					if (dgnECInstance.ClassDefinition.DisplayLabel != Globals.ITEM_TYPE_NAME)
						continue;

					foreach (IECProperty prop in dgnECInstance.ClassDefinition.Properties(false))
						{
						IECPropertyValue propValue = dgnECInstance.GetPropertyValue(prop.Name);
						if (propValue == null)
							continue;

						string typeName = prop.Type.Name.ToLower();
						if (prop.DisplayLabel.Equals(Globals.ITEM_TYPE_PROPERTY_COMPONENT_NAME))
							chaosInfo.ComponentName = propValue.StringValue;
						else if (prop.DisplayLabel.Equals(Globals.ITEM_TYPE_PROPERTY_OBJECTID))
							chaosInfo.ObjectId = propValue.IntValue;
						else if (prop.DisplayLabel.Equals(Globals.ITEM_TYPE_PROPERTY_COMPONENTID))
							chaosInfo.ComponentId = propValue.IntValue;
						else if (prop.DisplayLabel.Equals(Globals.ITEM_TYPE_PROPERTY_JUSTIFICATION))
							{
							if (Enum.TryParse(propValue.StringValue, out FlagSettings.ComponentLabelJustification labeljustification))
								chaosInfo.flagSettings.Justification = labeljustification;
							}
						else if (prop.DisplayLabel.Equals(Globals.ITEM_TYPE_PROPERTY_FORMAT))
							{
							if (Enum.TryParse(propValue.StringValue, out FlagSettings.ComponentLabelFormat labelFormat))
								chaosInfo.flagSettings.LabelFormat = labelFormat;
							}
						// metadata is an array of strings
						else if (prop.DisplayLabel.Equals(Globals.ITEM_TYPE_PROPERTY_METADATA))
							{
							// A metadata property that is not an array throws here and makes the
							// whole read return null.
							IECArrayValue arrayValue = propValue.ContainedValues as IECArrayValue;
							for (int i = 0; i < arrayValue.Count; i++)
								{
								// Only the names are restored; the second constructor argument is
								// null.
								MetadataFlagItem flagItem = new MetadataFlagItem(arrayValue[i].StringValue, null);
								chaosInfo.flagSettings.FlagTextList.Add(flagItem);
								}
							}
						}
					}
				}
			catch (Exception ex)
				{
				DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, $"GetChaosInfoFromElement:{ex.Message}", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
				chaosInfo = null;
				}
			return chaosInfo;
			}

		internal static ItemTypeLibrary GetItemTypeLibraryByName(string libraryName)
			{
			return DgnHelper.GetItemTypeLibraryByName(libraryName);
			}

		///<summary>
		/// Attaches and schedules the given item type to the given element.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="itemTypeName"></param>
		internal static void AttachItemTypeByName(Element element, string itemTypeName)
			{
			try
			{
			ItemTypeLibrary itemTypeLibrary = GetItemTypeLibraryByName(Globals.ITEM_LIBRARY_NAME);
			ItemType itemType = itemTypeLibrary.GetItemTypeByName(itemTypeName);
			CustomItemHost customItemHost = new CustomItemHost(element, allowManaged: true);
			IDgnECInstance dgnECInstance = customItemHost.ApplyCustomItem(itemType, true);
			dgnECInstance.ScheduleChanges(element);
			element.ReplaceInModel(element);
			}
			catch (Exception e)
			{
			DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Error, $"AttachItemTypeByName: {e.Message}", "", Bentley.DgnPlatformNET.OutputMessageAlert.None);
			}
			}

		/// <summary>
		/// Create an item type library with the given name.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="createdName"></param>
		/// <returns></returns>
		internal static bool CreateNewLibrary(string name, out string createdName)
			{
			createdName = name;
			using (ItemTypeLibrary itemTypeLibrary = ItemTypeLibrary.Create(name, DgnHelper.GetActiveDesignFile()))
				{
				// Write returns false when the library cannot be stored; createdName may differ
				// from the requested name.
				if (itemTypeLibrary == null) return false;
				createdName = itemTypeLibrary.Name;
				return itemTypeLibrary.Write();
				}
			}

		/// <summary>
		/// Find an item type library with the given name and create a new item type in that library.
		/// </summary>
		/// <param name="libraryName"></param>
		/// <param name="itemTypeName"></param>
		/// <param name="createdName"></param>
		/// <param name="createdId"></param>
		/// <returns></returns>
		internal static bool CreateNewItemType(string libraryName, string itemTypeName, out string createdName, out uint createdId)
			{
			createdName = "";
			createdId = 0u;
			using (ItemTypeLibrary itemTypeLibrary = ItemTypeLibrary.FindByName(libraryName, DgnHelper.GetActiveDesignFile()))
				{
				ItemType itemType = itemTypeLibrary?.AddItemType(itemTypeName);
				if (itemType != null)
					{
					createdName = itemType.Name;
					createdId = itemType.Id;
					}
				// Returns true when the library was written even if the item type could not be
				// added; check createdId for 0.
				return (itemTypeLibrary != null && itemTypeLibrary.Write());
				}
			}

		/// <summary>
		/// Find an item type library in the active DGN, find an item type with the given id 
		/// in that library, and create a new custom property in that item type.
		/// </summary>
		/// <param name="library"></param>
		/// <param name="itemTypeId"></param>
		/// <param name="propertyName"></param>
		/// <param name="type"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		internal static CustomProperty CreateNewItemTypePropertyDefinition(ItemTypeLibrary library, uint itemTypeId, string propertyName, CustomProperty.TypeKind type, object value)
			{
			ItemType itemType = library?.GetItemTypeById(itemTypeId);
			if (itemType != null)
				{
				CustomProperty property = itemType.AddProperty(propertyName);
				if (property != null)
					{
					property.Type = type;
					property.DefaultValue = value;
					// Properties created here are always scalar.
					property.IsArray = false;
					}
				// The library is written even when AddProperty returned null, in which case null
				// is returned.
				if(library.Write()) return property;
				}
			return null;
			}
		}
	}
