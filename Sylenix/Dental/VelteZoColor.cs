using System;
using System.Runtime.InteropServices;


namespace Sylenix.Dental
{
	/// <summary>
	///              managed wrapper class for std::shared_ptr<veltezo::color>
	/// </summary>
	public sealed partial class Color : Properties, IComparable
	{
		/// <summary>
		///              Get/set red value of RGB color model, value range [0,255]
		///
		/// </summary>
		unsafe public int Red
		{
			// Values are expected in the range 0 to 255; nothing here checks the range.
			get
			{
				return veltezo.Module1.color_red(color());
			}
			set
			{
				Module1.ajjn(color(), value);
			}
		}

		/// <summary>
		///              Get/set green value of RGB color model, value range [0,255]
		///
		/// </summary>
		unsafe public int Green
		{
			get
			{
				return veltezo.Module1.color_green(color());
			}
			set
			{
				Module1.ajjp(color(), value);
			}
		}

		/// <summary>
		///              Get/set blue value of RGB color model, value range [0,255]
		///
		/// </summary>
		unsafe public int Blue
		{
			get
			{
				return veltezo.Module1.color_blue(color());
			}
			set
			{
				Module1.ajjr(color(), value);
			}
		}

		/// <summary>
		///      Determines whether the values for red, green and blue value are equal
		///      between self and the given other color.
		///
		///      @return     <code>true</code> if and only if the color values are equal;
		///                        <code>false</code> otherwise
		/// </summary>
		/// <param name="other"></param>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasEqualColor(Color other)
		{
			// Compares only the RGB values, not Name; a null other gives false.
			if (other != null &&
				 other.Red == this.Red &&
				 other.Green == this.Green &&
				 other.Blue == this.Blue)
				return true;

			return false;
		}

		public sealed override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Ordering is by Name, case-sensitive; null or a non-Color sorts as -1.
		/// </summary>
		public int CompareTo(Object obj)
		{
			Color color = obj as Color;
			if (color == null) // cmp with null or alien type is invalid
				return -1;
			return String.Compare(this.Name, color.Name, false);
		}

	}


	/// <summary>
	///              managed wrapper class for std::auto_ptr<veltezo::colorSet>
	/// </summary>
	public sealed partial class ColorSet : IDisposable
	{
		unsafe private veltezo.colorSet* mpInstance;


		/// <summary>
		/// Clears the pointer first so that akgb runs at most once per instance.
		/// </summary>
		unsafe private void InstanceFinalize()
		{
			if (mpInstance != null)
			{
				mpInstance = (veltezo.colorSet*)0L;
				Module1.akgb();
			}
		}

		/// <param name="disposing"></param>

		unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				InstanceFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

}
