using System;
using System.Runtime.InteropServices;
using Sylenix.Geo;

namespace Sylenix.Dental
{
	/// <summary>
	/// Building elements define objects that are used in the dental software domain to define a construction of
	/// screws, abutments and connectings pieces, etc. Normally they are defined by a CAD user interactively.
	/// </summary>

	public sealed partial class ScrewChannel : DomainObject, IDeleteable
	{
		/** Addresses a message to a screw channel
		*/
		public enum MoveMode
		{
			eMoveUp,
			eMoveDown,
			eRotateCcw,
			eRotateCw,
			MoveTop = eMoveUp,
			MoveBot = eMoveDown,
			RotateLeft = eRotateCcw,
			RotateRight = eRotateCw
		}



		/// <summary>
		/// MinimizedHole determines if the hole provided for the ball handling head is used or not.
		/// </summary>
		unsafe public bool MinimizedHole
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return Module1.ajib(screwChannel()); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { Module1.ajia(screwChannel(), value); }
		}

		
		unsafe public double DeflectionHeightInner
		{
			get { return Module1.ajhv(screwChannel()); }
			set { Module1.ajhu(screwChannel(), value); }
		}

		unsafe public double DeflectionHeightOuter
		{
			get { return Module1.ajhx(screwChannel()); }
			set { Module1.ajhw(screwChannel(), value); }
		}

		unsafe public double DeflectionAngleMax
		{
			get { return Module1.ajhz(screwChannel()); }
			set { Module1.ajhy(screwChannel(), value); }
		}

		/** Determines whether the screw channel is angled - taking the dynamic curve into
		 * account.
		 * <p>
		 * A screw channel is angled, if and only if <ul>
		 * <li>at least one of the axes (first and/or second) have axesAngleTable
		 * angles set</li>
		 * <li>the channel has a non-zero dynamic curve</li>
		 * </ul>
		 */

		unsafe public bool IsAngledScrewChannel
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ajha(screwChannel());
			}
		}

		/** An angled screw channel where no conical expansion should be done (even
		 * if a table does contain a corresponding expansion).*/
		unsafe public bool IsAngledScrewChannelWithoutCavityCylinder
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ajgx(screwChannel());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.ajgy(screwChannel(), value);
			}
		}

		/** Returns the currently used maximum radius of the give screw channel.
		 * Normally, this value is used for model shell construction.
		 * No space is added for CoCr material. */
		unsafe public double MaxRadius
		{
			// The false argument returns the radius without the extra space for CoCr.
			get { return Module1.ajhd(screwChannel(), false); } // normal, invariant value, no space addition for CoCr type
		}

		/** the nominal upper maximum radius of the channel. Can be modified.*/
		unsafe public double NominalMaxDiameter
		{
			get { return Module1.ajhp(screwChannel()); }
			set { Module1.ajhq(screwChannel(), value); }
		}

		/** returns if the value has already computed and fixed*/
		unsafe public bool NominalMaxDiameterModified
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ajho(screwChannel());
			}
		}

		/** Returns the currently used minimum radius of the give screw channel.
		 * Normally, this value is used for building and restoring shell
		 * vertices, e.g. to compute if a point lays within a model and if it
		 * can be moved 'other side out'. */
		unsafe public double MinRadius
		{
			// Argument values select the build, plastic, invariant variant of the minimum radius.
			get { return Module1.ajhe(screwChannel(), true, false); } // build, plastic, invariant, slightly kludgy usage
		}

		/** Returns the nominal minimum radius of the give screw channel.
		 * Can be modified.*/

		unsafe public double NominalMinDiameter
		{
			get { return Module1.ajhs(screwChannel()); }
			set { Module1.ajht(screwChannel(), value); }
		}

		/** Returns if the minimum value has already computed.
		 * @return true if the nominal minimum radius has been modified or false if
		 * the nominal minimum radius is still the same as it was instantiated */

		unsafe public bool NominalMinDiameterModified
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ajhr(screwChannel());
			}
		}

		/** Determines the current position of derived objects on the screw direction axis depending on the lower end of the VelteZoScrewChannelThread.
		* The direction of this axis is downwards. The position now defined by the return value should be close to the lower end
		* (eventually dependent on channel type). The definition is:  thread end pos = screw channel pos - return value directed. That means that
		* the channel grows downwards or upwards depending to whether the return value is positive or negative. Typically dependent on the given type
		* of the channel it can have (close to) 3mm (fixing part screws) or 0mm (abutment screws).
		* @return the offset value or -1.0 if no thread is defined
		*/
		unsafe public double ThreadStartOffset
		{
			get { return Module1.ajhl(screwChannel()); }
			set { Module1.ajhk(screwChannel(), value); }
		}

		/** Determines the current position of derived objects on the screw direction axis depending on the upper end of the VelteZoScrewChannelThread
		* The direction of this axis is downwards.
		* @return the offset value or -1.0 if no thread is defined
		*/
		unsafe public double ThreadEndOffset
		{
			get { return Module1.ajhn(screwChannel()); }
			set { Module1.ajhm(screwChannel(), value); }
		}


		unsafe public double ExternalGeometryXYOffset
		{
			get
			{
				// Guards against a missing native object: the getter returns 0.0 and the setter is
				// skipped.
				if (screwChannel() != null)
					return Module1.alof(screwChannel());
				return 0.0;
			}
			set
			{
				if (screwChannel() != null)
					Module1.alog(screwChannel(), value);
			}
		}

		unsafe public void RepositionExternalGeometry()
		{
			if (screwChannel() != null)
				Module1.alns(screwChannel());
		}

		unsafe public ScrewChannelType Type
		{
			get
			{
				// With no native object this returns ImplantInterface as the default rather than
				// throwing.
				if (screwChannel() == null)
					return ScrewChannelType.ImplantInterface;
				// The native value is cast straight to the enum; nothing checks that it is in
				// range.
				return (ScrewChannelType)Module1.alja(screwChannel());
			}
		}

		unsafe public int Category
		{
		  get
		  {
			// Returns 0 with no native object; the setter then does nothing.
			if (screwChannel() == null)
					return 0;
		    return Module1.alnq(screwChannel());
		  }
		  set
		  {
			if (screwChannel() != null)
		      Module1.alnr(screwChannel(), value);
		  }
		}
	}
}
