using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
	/// <summary>
	///              managed wrapper class for std::shared_ptr&lt;mellanor::color&gt;
	/// </summary>
	public sealed partial class Color : Dental.Properties, IComparable
	{
		internal unsafe Color(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}

		public unsafe string ID => global::Module1.GetObjectText(this.Unmanaged(), "ID");

		/// <summary>
		///              Get/set red value of RGB color model, value range [0,255]
		/// </summary>
		public unsafe int Red
		{
			get { return global::Module1.GetObjectValue<int>(this.Unmanaged(), "Red"); }
			set { global::Module1.SetObjectValue(this.Unmanaged(), "Red", value); }
		}

		public unsafe int Green
		{
			get { return global::Module1.GetObjectValue<int>(this.Unmanaged(), "Green"); }
			set { global::Module1.SetObjectValue(this.Unmanaged(), "Green", value); }
		}

		public unsafe int Blue
		{
			get { return global::Module1.GetObjectValue<int>(this.Unmanaged(), "Blue"); }
			set { global::Module1.SetObjectValue(this.Unmanaged(), "Blue", value); }
		}

		/// <summary>
		///      Determines whether the values for red, green and blue value are equal
		///      between self and the given other color.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasEqualColor(Color other)
		{
			return other != null && other.Red == this.Red && other.Green == this.Green && other.Blue == this.Blue;
		}

		public sealed override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Ordering is by Name, case-sensitive; null or a non-Color sorts as -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			Color color = obj as Color;
			if (color == null)
				return -1;
			return string.Compare(this.Name, color.Name, false);
		}
	}

	/// <summary>
	/// The database's colours.
	/// </summary>
	public sealed class ColorSet
	{
	}

	/// <summary>
	/// Represents a blank color layer inside a blank color scheme that is a part
	/// of a blank container. Its colours are kept as 0xRRGGBB numbers.
	/// </summary>
	public sealed partial class BlankColorSchemeLayer : Dental.Properties
	{
		internal unsafe BlankColorSchemeLayer(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}

		/// <summary>
		/// The percentage height of this color scheme layer. 1.0 is 100%.
		/// </summary>
		public unsafe double Height
		{
			get { return global::Module1.GetObjectValue<double>(this.Unmanaged(), "Height"); }
			set { global::Module1.SetObjectValue(this.Unmanaged(), "Height", value); }
		}

		private unsafe Utils.RgbColor rgb(string name)
		{
			object v = global::Module1.GetObjectValue<object>(this.Unmanaged(), name);
			if (v == null)
				return null;
			int c = Convert.ToInt32(v);
			return new Utils.RgbColor((byte)(c >> 16), (byte)(c >> 8), (byte)c);
		}

		public Utils.RgbColor TopColor => rgb("TopColor");

		public Utils.RgbColor BottomColor => rgb("BottomColor");
	}

	/// <summary>
	/// Represents a blank color scheme that is a part of a blank container.
	/// It contains several different BlankColorSchemeLayer.
	/// </summary>
	public sealed partial class BlankColorScheme : Dental.Properties, IComparable
	{
		internal unsafe BlankColorScheme(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}

		public unsafe string ID => global::Module1.GetObjectText(this.Unmanaged(), "ID");

		/// <summary>
		/// The layers from top to bottom.
		/// </summary>
		public unsafe BlankColorSchemeLayer[] GetAllLayers()
		{
			return global::Module1.DbChildren(this.Unmanaged(), "BlankColorSchemeLayer").Select(p => new BlankColorSchemeLayer(p)).ToArray();
		}

		public sealed override string ToString()
		{
			return Name;
		}

		public int CompareTo(object obj)
		{
			BlankColorScheme scheme = obj as BlankColorScheme;
			if (scheme == null)
				return -1;
			return string.Compare(this.Name, scheme.Name, false);
		}
	}

	/// <summary>
	/// Represents the collection of BlankColorScheme.
	/// </summary>
	public sealed class BlankColorSchemeSet
	{
	}

	/// <summary>
	/// Models the union of colors and schemes. Often colors and schemes are mixed
	/// in the UI. ColorDefinition helps to provide alternatives to a color pick list.
	/// Note that per case only one of both has to be available
	/// </summary>
	public sealed class ColorDefinition : IComparable
	{
		private readonly Color mColor;
		private readonly BlankColorScheme mScheme;

		public ColorDefinition(BlankColorScheme sch)
		{
			mScheme = sch;
		}

		public ColorDefinition(Color color)
		{
			mColor = color;
		}

		public int CompareTo(object obj)
		{
			ColorDefinition rhs = obj as ColorDefinition;
			if (rhs != null)
			{
				if (mColor != null && rhs.mColor != null)
					return mColor.CompareTo(rhs.mColor);
				if (mScheme != null && rhs.mScheme != null)
					return mScheme.CompareTo(rhs.mScheme);
			}
			return -1;
		}

		public Color ColorPlain => mColor;

		public BlankColorScheme ColorScheme => mScheme;

		public string Name => mColor?.Name ?? mScheme?.Name ?? string.Empty;

		public string ObjectID => mColor?.ID ?? mScheme?.ID ?? string.Empty;

		/// <summary>
		/// True only when exactly one of the two members is set.
		/// </summary>
		public bool IsValid => (mColor != null) != (mScheme != null);

		public sealed override string ToString() => Name;

		public sealed override bool Equals(object obj) => CompareTo(obj) == 0;

		public sealed override int GetHashCode() => ObjectID.GetHashCode();
	}
}
