/*
 * Turns a prop type into a display name from a fixed table of singular and optional plural forms,
 * picking the form by count.
 */
using UnityEngine;
using System.Collections.Generic;

public static class PropNames
{
	private static readonly Dictionary<PropType, string[]> names = new Dictionary<PropType, string[]>
	 {
		{PropType.RoomDoor, new string[]{ "Room door"}},
		{PropType.Box, new string[]{"Box", "Boxes"}},
		{PropType.FireExtinguisher, new string[]{ "Fire Extinguisher"}},
		{PropType.Shelf, new string[]{ "Shelf", "Shelves"}},
		{PropType.Table, new string[]{ "Table"}},
		{PropType.Seat, new string[]{ "Seat"}},
		{PropType.Sign, new string[]{ "Sign"}},
		{PropType.Electronics, new string[]{ "Electronics", "Electronics"}},
		{PropType.Pallet, new string[]{ "Pallet"}},
		{PropType.Food, new string[]{ "Food"}},
		{PropType.Cart, new string[]{ "Shopping cart"}}
	};

	public static string getName(PropType _type, int _amountForPlurality = 1)
	{
		// Throws KeyNotFoundException for a type missing from the table.
		string[] names = PropNames.names[_type];
		if(_amountForPlurality == 1)
		{
			return names[0];
		}
		// Any count but 1, zero included, is plural; without a listed plural, "s" is appended, so
		// Table with 3 gives "Tables".
		if(names.Length > 1)
		{
			return names[1];
		}
		else
		{
			return names[0] + "s";
		}
	}
}
