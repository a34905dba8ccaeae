/*
 * Stand-in for the native kernel's predefined part types: each is one native partType object
 * holding its own value in its first 16 bits (as the wrapper reads it), numbered in the order
 * the wrapper declares them. The value's identifier (the name the database stores) and its
 * display text come from the same list; the display text is the identifier in words.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

internal unsafe partial class Module1
{
	private static readonly string[] PredefinedPartTypes =
	{
		"Coping", "CopingFine", "CopingBridge", "Crown", "CrownBridge", "Telescope", "TelescopeBridge",
		"SecondaryTelescope", "SecondaryTelescopeBridge", "Abutment", "AbutmentCrown", "ReducedAbutmentCrown",
		"AbutmentBridge", "AbutmentCrownBridge", "ReducedAbutmentCrownBridge", "Overpress", "Onlay", "OnlayCrown",
		"OnlayBridge", "OnlayCrownBridge", "Test", "Bitesplint", "BitesplintTooth", "Model", "ModelStump",
		"LowerDenture", "UpperDenture", "LowerPartial", "UpperPartial", "Veneer", "VeneerBridge", "ThimbleBridge",
	};

	/// <summary>
	/// The one native object of the predefined part type.
	/// </summary>
	private static global::veltezo.partType* PredefinedPartType(string identifier)
	{
		void* p = DentalKernel.Singleton("partType:" + identifier);
		*(ushort*)p = (ushort)Array.IndexOf(PredefinedPartTypes, identifier);
		return (global::veltezo.partType*)p;
	}

	internal static global::veltezo.partType* wcv() => PredefinedPartType("Coping");
	internal static global::veltezo.partType* wcw() => PredefinedPartType("CopingFine");
	internal static global::veltezo.partType* wcx() => PredefinedPartType("CopingBridge");
	internal static global::veltezo.partType* wcy() => PredefinedPartType("Crown");
	internal static global::veltezo.partType* wcz() => PredefinedPartType("CrownBridge");
	internal static global::veltezo.partType* wda() => PredefinedPartType("Telescope");
	internal static global::veltezo.partType* wdb() => PredefinedPartType("TelescopeBridge");
	internal static global::veltezo.partType* wdc() => PredefinedPartType("SecondaryTelescope");
	internal static global::veltezo.partType* wdd() => PredefinedPartType("SecondaryTelescopeBridge");
	internal static global::veltezo.partType* wde() => PredefinedPartType("Abutment");
	internal static global::veltezo.partType* wdf() => PredefinedPartType("AbutmentCrown");
	internal static global::veltezo.partType* wdg() => PredefinedPartType("ReducedAbutmentCrown");
	internal static global::veltezo.partType* wdh() => PredefinedPartType("AbutmentBridge");
	internal static global::veltezo.partType* wdi() => PredefinedPartType("AbutmentCrownBridge");
	internal static global::veltezo.partType* wdj() => PredefinedPartType("ReducedAbutmentCrownBridge");
	internal static global::veltezo.partType* wdk() => PredefinedPartType("Overpress");
	internal static global::veltezo.partType* wdl() => PredefinedPartType("Onlay");
	internal static global::veltezo.partType* wdm() => PredefinedPartType("OnlayCrown");
	internal static global::veltezo.partType* wdn() => PredefinedPartType("OnlayBridge");
	internal static global::veltezo.partType* wdo() => PredefinedPartType("OnlayCrownBridge");
	internal static global::veltezo.partType* wdp() => PredefinedPartType("Test");
	internal static global::veltezo.partType* wdq() => PredefinedPartType("Bitesplint");
	internal static global::veltezo.partType* wdr() => PredefinedPartType("BitesplintTooth");
	internal static global::veltezo.partType* wds() => PredefinedPartType("Model");
	internal static global::veltezo.partType* wdt() => PredefinedPartType("ModelStump");
	internal static global::veltezo.partType* wdu() => PredefinedPartType("LowerDenture");
	internal static global::veltezo.partType* wdv() => PredefinedPartType("UpperDenture");
	internal static global::veltezo.partType* wdw() => PredefinedPartType("LowerPartial");
	internal static global::veltezo.partType* wdx() => PredefinedPartType("UpperPartial");
	internal static global::veltezo.partType* wdy() => PredefinedPartType("Veneer");
	internal static global::veltezo.partType* wdz() => PredefinedPartType("VeneerBridge");
	internal static global::veltezo.partType* wea() => PredefinedPartType("ThimbleBridge");

	/// <summary>
	/// Whether the value is one of a predefined part type.
	/// </summary>
	internal static bool ajdb(int p0) => p0 >= 0 && p0 < PredefinedPartTypes.Length;

	/// <summary>
	/// The values of the predefined part types, in their order.
	/// </summary>
	internal static int[] partTypeSet_values() => Enumerable.Range(0, PredefinedPartTypes.Length).ToArray();

	/// <summary>
	/// The identifier of the part type value; null for a value of no predefined type.
	/// </summary>
	internal static string partType_identifier(int value) => ajdb(value) ? PredefinedPartTypes[value] : null;

	/// <summary>
	/// The display text of the part type value: its identifier in words ("Coping bridge").
	/// </summary>
	internal static string partType_displayString(int value)
	{
		string identifier = partType_identifier(value);
		if (identifier == null)
			return null;
		string words = Regex.Replace(identifier, "(?<=[a-z])(?=[A-Z])", " ");
		return words.Substring(0, 1) + words.Substring(1).ToLowerInvariant();
	}
}
