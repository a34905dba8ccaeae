/*
 * Collects every material that belongs to no group and presents it as if it were a material group,
 * with a fixed ID and a translated name. Each read of Materials loads all materials from a new
 * MaterialSet, sorts them and filters them. The name properties use no instance state.
 */
using System;
using System.Collections.Generic;

namespace fmHyperDent.Dialogs.Object
{
    /// <summary>
    /// This is a psedo MaterialsGroup to join generic materials with.
    /// The goal is to have a complete overview of all materials.
    /// </summary>
    public sealed class GeneralMaterialGroup
    {
        public GeneralMaterialGroup()
        {
        }

        /// <summary>
        /// This is recomputed on every read, and it returns an empty list rather than null when
        /// GetAll returns null.
        /// </summary>
        public List<Sylenix.Dental.Material> Materials
        {
            get
            {
                List<Sylenix.Dental.Material> list_materials =
                    new List<Sylenix.Dental.Material>();

                Sylenix.Dental.MaterialSet materialset = new Sylenix.Dental.MaterialSet();
                Sylenix.Dental.Material[] array_materials = materialset.GetAll();
                if (array_materials != null)
                {
                    // Sorting before filtering means the returned list keeps the elements' default
                    // comparison order.
                    Array.Sort(array_materials);
                    foreach (Sylenix.Dental.Material material in array_materials)
                    {
                        // Null entries and group entries are skipped, and a material is kept only
                        // when BelongsToGroup is null.
                        if (material == null) continue;
                        if (material.IsAGroup) continue;
                        if (material.BelongsToGroup == null)
                            list_materials.Add(material);
                    }
                }
                return list_materials;
            }
        }

        public static string GeneralID
        {
            get
            {
                return "ungrouped"; 
            }
        }

        public static string GeneralName
        {
            get
            {
                return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_BlankTypes_MaterialsUngrouped", "Ungrouped materials");
            }
        }

        public string Name
        {
            get
            {
                return GeneralName;

            }
        }

        /// <summary>
        /// Returning the translated name lets lists that display objects through ToString show it.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
