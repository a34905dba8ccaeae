using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	/// <summary>
	///              managed wrapper class for std::shared_ptr<veltezo::material>
	/// </summary>
	public sealed partial class Material : Properties, IComparable
	{
		/// <summary>
		/// Returns whether the parts build from this material must be scaled
		/// </summary>
		unsafe public bool ScalingRequired
		{
			// Marshalled as a one-byte bool so that it matches the native bool size.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akyl(material());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.ajko(material(), value);
			}
		}

		/// <summary>
		/// Returns the parameter used for scale computation
		/// </summary>
		unsafe public double DefaultScaleX
		{
			get
			{
				return Module1.akym(material());
			}
			set
			{
				Module1.ajkp(material(), value);
			}
		}

		unsafe public double DefaultScaleY
		{
			get
			{
				return Module1.akyn(material());
			}
			set
			{
				Module1.ajkq(material(), value);
			}
		}
		unsafe public double DefaultScaleZ
		{
			get
			{
				return Module1.akyo(material());
			}
			set
			{
				Module1.ajkr(material(), value);
			}
		}

		/// <summary>
		///  Sets whether somebody has assigned a scale value to this material
		/// </summary>
		unsafe public bool ScalingFix
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.ajks(material(), value);
			}
		}

		/// <summary>
		/// Sets a factor that is used for the calculation of the time
		/// required to build a part.
		/// </summary>
		unsafe public double ToolpathLengthFactor
		{
			set
			{
				Module1.ajku(material(), value);
			}
		}

		/// <summary>
		/// Returns the set of all materials belonging to the group of this material
		/// </summary>
		public List<Material> Materials
		{
			get
			{
				List<Material> materialList = new List<Material>();

				// Builds a new set on each call, so every read of this property queries every
				// material again.
				MaterialSet materialSet = new MaterialSet();

				Material[] materials = materialSet.GetAll();

				if (materials != null)
				{
					foreach (Material material in materials)
					{
						// Skips this material itself, since CompareTo returns 0 for an equal Name.
						if (material != null && this.CompareTo(material) != 0)
						{
							// Group membership is matched by name through CompareTo, not by
							// reference.
							if ((material.BelongsToGroup != null) && (this.CompareTo(material.BelongsToGroup) == 0))
							{
								materialList.Add(material);
							}
						}
					}
				}
				materialSet.Dispose();
				return materialList;
			}

		}

		public sealed override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Case-sensitive ordinal-culture comparison by Name; null or a non-Material returns -1, so
		/// the ordering is not symmetric for those.
		/// </summary>
		public int CompareTo(Object obj)
		{
			Material material = obj as Material;
			if (material == null) // cmp with null or alien type is invalid
				return -1;
			return String.Compare(this.Name, material.Name, false);
		}
	}

	/// <summary>
	/// Dispose only clears the pointer and calls akya once; a second Dispose does nothing because
	/// the pointer is already null.
	/// </summary>
	public sealed partial class MaterialSet : IDisposable
	{
		unsafe private veltezo.materialSet* mpInstance;

		
		/// <summary>
		/// The pointer is cleared before the native call, so a re-entrant call sees null and does
		/// not release twice.
		/// </summary>
		unsafe private void InstanceFinalize()
		{
			if (mpInstance != null)
			{
				mpInstance = (veltezo.materialSet*)0L;
				Module1.akya();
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
