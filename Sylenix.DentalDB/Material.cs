/*
 * Material forwards its scaling values and tool-path factor to native setters, and some of them
 * can only be written. It collects the materials that belong to it by loading every material from
 * a temporary MaterialSet and keeping those whose group matches this material by name. Ordering is
 * by Name. MaterialSet owns a native pointer, and all of its disposal goes through DeleteNative,
 * which clears the pointer before deleting so the native set is freed at most once.
 */
using Sylenix.Dental;
using System;
using System.Collections.Generic;

namespace Sylenix.DentalDB
{
    public sealed partial class Material : Properties, IComparable
    {
        /// <summary>
        /// This property and ScalingFix and ToolpathLengthFactor have only setters, so their values
        /// cannot be read back through this class.
        /// </summary>
        public bool ScalingRequired
        {
            set { SetScalingRequiredNative(value); }
        }

        public double DefaultScaleX
        {
            get { return GetDefaultScaleXNative(); }
            set { SetDefaultScaleXNative(value); }
        }

        public double DefaultScaleY
        {
            get { return GetDefaultScaleYNative(); }
            set { SetDefaultScaleYNative(value); }
        }

        public double DefaultScaleZ
        {
            get { return GetDefaultScaleZNative(); }
            set { SetDefaultScaleZNative(value); }
        }

        public bool ScalingFix
        {
            set { SetScalingFixNative(value); }
        }

        public Double ToolpathLengthFactor
        {
            set { SetToolpathLengthFactorNative(value); }
        }

        /// <summary>
        /// Collects the materials whose BelongsToGroup matches this material by name; the
        /// MaterialSet created here is disposed before returning.
        /// </summary>
        public List<Material> Materials
        {
            get
            {
                // A new list is built on every read, and it stays empty when GetAll returns null
                // or nothing matches.
                List<Material> materials = new List<Material>();
                MaterialSet materialSet = new MaterialSet();

                Material[] mats = materialSet.GetAll();
                if (mats != null)
                {
                    foreach (Material material in mats)
                    {
                        // Comparing with the candidate itself leaves out materials whose name
                        // equals this one, and a candidate is kept only when its BelongsToGroup
                        // compares equal to this by CompareTo, which needs a Material with the
                        // same Name.
                        if (material != null &&
                            CompareTo(material) != 0 &&
                            material.BelongsToGroup != null &&
                            this.CompareTo(material.BelongsToGroup) == 0)
                        {
                            materials.Add(material);
                        }
                    }
                }

                materialSet.Dispose();
                return materials;
            }
        }

        // overrides base methods
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Compares this with another Material
        /// </summary>
        /// <param name="obj">the other Material to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public int CompareTo(object obj)
        {
            Material o = obj as Material;
            if (o == null)
            {
                // A null or a non-Material sorts after this material.
                return -1;
            }

            // The comparison is culture-sensitive, and a null name sorts before any other name.
            return String.Compare(this.Name, o.Name);
        }
    }

    public sealed partial class MaterialSet : IDisposable
    {
        private unsafe mellanor.materialSet* mpInstance;

        private unsafe void DeleteNative()
        {
            if (mpInstance != null)
            {
                // Clearing the pointer before the native delete means a second call finds null and
                // does nothing.
                mpInstance = null;

                DeleteMaterialSetNative();
            }
        }

        protected void Dispose(bool disposing)
        {
            // When disposing is false nothing is released.
            if (disposing)
            {
                DeleteNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The cleanup is already done, so no finalizer should run for this object.
            GC.SuppressFinalize(this);
        }
    }
}
