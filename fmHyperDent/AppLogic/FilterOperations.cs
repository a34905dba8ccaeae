/*
 * Caches catalog data for the filter dialogs in arrays that stay null until the matching
 * Initialize method loads them from the Sylenix.Dental sets: materials, blank geometries, colors,
 * color schemes, blank types, part types, machine tools and tool types. ID and name lookups search
 * those arrays linearly. The blank type filters walk the cached blank types and drop any that fail
 * the material, geometry or blank type, color and usable height tests, and each test is skipped
 * when its argument is empty. Other methods build the translated option lists for the minimum and
 * maximum height filters. A static method merges general and machine-specific mill strategy
 * profiles.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using InfoBox;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmHyperDent;
using fmHyperDent.Devices;


using Sylenix.Dental;
using System.Windows.Forms;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// Holds no state beyond the cached arrays; calling an Initialize method again replaces that
    /// array with a freshly loaded one.
    /// </summary>
    public sealed class FilterOperations
    {
        #region Members

        /// <summary>
        /// Sorted by Array.Sort after loading, so the elements' own comparison decides the order
        /// callers see.
        /// </summary>
        private Material[] mMaterials = null;
        /// <summary>
        /// Filled lazily on the first read of GetMaterialsValidForSelection and not reloaded
        /// afterwards, independent of InitializeMaterials.
        /// </summary>
        private Material[] mMaterialsValidForSelection = null;
        /// <summary>
        /// Geometries and blank types are sorted on load, while colors and color schemes keep the
        /// order their set returns.
        /// </summary>
        private Sylenix.Dental.BlankGeometry[] mGeometries = null;
        private Sylenix.Dental.Color[] mColors = null;
        private Sylenix.Dental.BlankColorScheme[] mColorSchemes = null;
        private Sylenix.Dental.BlankType[] mBlankTypes = null;
        /// <summary>
        /// Arrives already sorted from UserPartTypeSet.GetAllTypesSorted, with no further
        /// Array.Sort.
        /// </summary>
        private Sylenix.Dental.IPartType[] mPartTypes = null;
        private Sylenix.Dental.Machinetool[] mMachinetools = null;
        /// <summary>
        /// Copied from the enum items of the tool property "type" and handed out as is by
        /// GetToolTypes.
        /// </summary>
        private EnumItem[] mToolTypes= null;
        #endregion
        #region Initialize

        /// <summary>
        /// Loads nothing, so lookups and array getters backed by the cached arrays return null
        /// until the Initialize methods are called.
        /// </summary>
        public FilterOperations()
        {
        }

        /// <summary>
        /// Replaces mMaterials with all materials from a new MaterialSet, sorted;
        /// mMaterialsValidForSelection is left untouched.
        /// </summary>
        public void InitializeMaterials()
        {
            MaterialSet materialSet = new MaterialSet();
            if (materialSet != null)
            {
                mMaterials = materialSet.GetAll();
                Array.Sort(mMaterials);
            }
        }

        public void InitializeBlankGeometries()
        {
            BlankGeometrySet geometrySet = new BlankGeometrySet();
            if (geometrySet != null)
            {
                mGeometries = geometrySet.GetAll();
                Array.Sort(mGeometries);
            }
        }

        public void InitializeColors()
        {
            ColorSet colorSet = new ColorSet();
            if (colorSet != null)
                mColors = colorSet.GetAll();
        }

        public void InitializeColorSchemes()
        {
            BlankColorSchemeSet colorSchemeSet = new BlankColorSchemeSet();
            if (colorSchemeSet != null)
                mColorSchemes = colorSchemeSet.GetAll();
        }

        public void InitializeBlankTypes()
        {
            BlankTypeSet blankTypeSet = new BlankTypeSet();
            if (blankTypeSet != null)
            {
                mBlankTypes = blankTypeSet.GetAll();
                Array.Sort(mBlankTypes);
            }
        }

        public void InitializePartTypes()
        {
            UserPartTypeSet utSet = new UserPartTypeSet();
            mPartTypes = utSet.GetAllTypesSorted();
        }

        /// <summary>
        /// Takes the machine tools from the static MachinetoolSet accessor, unsorted.
        /// </summary>
        public void InitializeMachinetools()
        {
            mMachinetools = MachinetoolSet.GetMachinetools();
        }

        public void InitializeMillStrategies()
        {

        }

        /// <summary>
        /// Reads the property description "type" from a new Tool viewed through its Properties base
        /// and copies each enum item into a fresh array of the same length, so the cache does not
        /// share the array instance held by the PropertyInfo.
        /// </summary>
        public void InitializeToolTypes()
        {
            PropertyInfo pi = ((Sylenix.Dental.Properties)new Sylenix.Dental.Tool()).GetInfo("type");
            mToolTypes= new EnumItem[pi.EnumItems.Length];
            for (int i = 0; i < pi.EnumItems.Length; i++) 
            {
                mToolTypes[i] = pi.EnumItems[i];
            }
        }

        #endregion Initialize

        #region Set/Get

        /// <summary>
        /// Linear search by exact, case-sensitive ID that returns the first match, or null when
        /// nothing matches or materials were never loaded.
        /// </summary>
        public Material GetMaterial(string id)
        {
            if (mMaterials != null)
            {
                foreach (Material item in mMaterials)
                {
                    if (item.ID == id)
                        return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the cached array itself, not a copy, so changes made by the caller show up in
        /// later lookups.
        /// </summary>
        public Material[] GetMaterials()
        {
            return mMaterials;
        }

        /// <summary>
        /// A property: its first read builds and sorts the list from
        /// MaterialSet.GetAllValidForSelection, and later reads return that same cached array.
        /// </summary>
        public Material[] GetMaterialsValidForSelection
        {
            get
            {
                if (mMaterialsValidForSelection == null)
                {
                    MaterialSet materialSet = new MaterialSet();
                    if (materialSet != null)
                    {
                        mMaterialsValidForSelection = materialSet.GetAllValidForSelection();
                        Array.Sort(mMaterialsValidForSelection);
                    }
                }

                return mMaterialsValidForSelection;
            }
        }

        /// <summary>
        /// Compares by ID rather than by reference, so a different Material instance with the same
        /// ID counts as valid; null input or an empty valid list gives false.
        /// </summary>
        public bool IsMaterialValidForSelection(Material matToAsk)
        {
            if (matToAsk == null)
                return false;

            Material[] materials = GetMaterialsValidForSelection;
            if ((materials != null) && (materials.Length > 0))
            {
                foreach (Material mat in materials)
                {
                    if (mat == null)
                        continue;

                    if (mat.ID == matToAsk.ID)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same first-match ID search as GetMaterial, over the loaded geometries.
        /// </summary>
        public BlankGeometry GetGeometry(string id)
        {
            if (mGeometries != null)
            {
                foreach (Sylenix.Dental.BlankGeometry item in mGeometries)
                {
                    if (item.ID == id)
                        return item;
                }
            }

            return null;
        }

        public BlankGeometry[] GetGeometries()
        {
            return mGeometries;
        }

        /// <summary>
        /// Takes the first space-separated token as a number only when the text has at least two
        /// tokens. For example "12.5 mm" sets minBlankHeight to 12.5 and returns true, while "12.5"
        /// alone returns false and leaves minBlankHeight unchanged. selectedString must not be
        /// null, since Split is called on it directly.
        /// </summary>
        public bool GetMinHeight(string selectedString, ref double minBlankHeight)
        {
            string[] splittedString = selectedString.Split(new char[1] { ' ' });
            string firstString = " ";
            if (splittedString.Length > 0)
                firstString = splittedString[0];
            if (splittedString.Length > 1)
            {
                try
                {
                    // Double.Parse uses the current culture, so the decimal separator in the text
                    // must match it; a token that does not parse lands in the catch, which resets
                    // the value to 0.0 and returns false.
                    minBlankHeight = Double.Parse(firstString);
                    return true;
                }
                catch
                {
                    minBlankHeight = 0.0;
                    return false;
                }
            }
            else
                return false;

        }

        /// <summary>
        /// Builds the item list for the maximum height filter. A "none" entry with an empty value
        /// always comes first. When the model has a blank, two entries follow that share the same
        /// height text: value "1" for the current blank height and value "2" for the height
        /// adjusted to the current environment.
        /// </summary>
        public ArrayList BuildMaxHeightFilterList(Sylenix.Dental.BlankModel blankModel)
        {
            string noneString = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");

            ArrayList availableFilter = new ArrayList();
            availableFilter.Add(new fmInterfaceBase.PropertyGridPanelFiltering.enumItem(noneString, "", true));

            if (blankModel == null)
                return availableFilter;

            Blank blank = blankModel.GetBlank();
            if (blank == null)
                return availableFilter;

            
            // The height text is assembled once here, and both entries below reuse it through
            // ToString.
            StringBuilder builder= new StringBuilder();

            string millimeter = " " + MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm");

            // Height and usable height both come from the blank's type, so this list describes the
            // loaded blank.
            double blankHeight = blank.Type.Height;

            double bHeightUsable = blank.Type.UsableHeight;

            int nrOfDigits = fmHyperDent.Globals.NrDecimalDigits();

            // don't allow decimal place for blank heights of 0
            if (blankHeight == 0.0)
                nrOfDigits = 0;

            builder.Append(landaRex.StringUtil.GetFormattedMinText(Convert.ToDecimal(blankHeight),nrOfDigits ));
            builder.Append(millimeter);

            // The usable height is appended in parentheses only when it differs. For example, a
            // blank of 20 with usable height 18 shows the formatted 20 mm followed by the
            // formatted 18 mm in parentheses; when both are equal only one value appears.
            if (blankHeight != bHeightUsable)
            {
                builder.Append(" (");
                builder.Append(landaRex.StringUtil.GetFormattedMinText(Convert.ToDecimal(bHeightUsable),nrOfDigits) );
                builder.Append(millimeter);
                builder.Append(")");
            }

            string currentBlankString = builder.ToString() +" - "+ MultiLanguageUtil.TranslateStringID("Compact_InqueueList_CurrentBlankHeight", "Current blank height");
            fmInterfaceBase.PropertyGridPanelFiltering.enumItem currentBlank = new fmInterfaceBase.PropertyGridPanelFiltering.enumItem(currentBlankString, "1", true);
            availableFilter.Add(currentBlank);
            string environmentString = builder.ToString() + " - " + MultiLanguageUtil.TranslateStringID("Compact_InqueueList_EnvironmentHeight", "Adjusted part height according to current environment");
            fmInterfaceBase.PropertyGridPanelFiltering.enumItem environment = new fmInterfaceBase.PropertyGridPanelFiltering.enumItem(environmentString, "2", true);
            availableFilter.Add(environment);

            return availableFilter;
        }

        /// <summary>
        /// Builds the item list for the minimum height filter. The "none" entry with an empty value
        /// comes first, then exactly one entry with value "1". Its text is the model's minimum
        /// blank height, scaled when the intended material requires scaling, followed by a scaled
        /// or unscaled label.
        /// </summary>
        public ArrayList BuildMinHeightFilterList(Sylenix.Dental.Material intendedMaterial, Sylenix.Dental.BlankModel blankModel)
        {
            string noneString = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");

            ArrayList availableFilter = new ArrayList();
            availableFilter.Add(new fmInterfaceBase.PropertyGridPanelFiltering.enumItem(noneString, "", true));

            string s;
            // The label suffix is chosen before the number is known, and the formatted number is
            // prepended to it further down.
            if (intendedMaterial != null && intendedMaterial.ScalingRequired)
                s = " - " + MultiLanguageUtil.TranslateStringID("Form_Dialog_LoadBlank_ScaledCurrent", "scaled from current") + " " + intendedMaterial.Name;
            else
                s = " - " + MultiLanguageUtil.TranslateStringID("Form_Dialog_LoadBlank_UnScaled", "unscaled");

            // CalculateHeight yields 0.0 for a null model, so without a model the entry shows zero
            // with no decimal places.
            double fHeight = CalculateHeight(blankModel);
            double fCurrentScale = fHeight;

            if (blankModel!=null && blankModel.GetBlank()!=null)
            {
                // With a loaded blank, the blank's own ScalingZ scales the height: a minimum
                // height of 10 and ScalingZ 1.25 give 12.5.
                if (intendedMaterial != null && intendedMaterial.ScalingRequired)
                    fCurrentScale = fHeight * blankModel.GetBlank().ScalingZ;
                int nrOfDigits = fmHyperDent.Globals.NrDecimalDigits();
                if (fCurrentScale == 0.0)
                    nrOfDigits = 0;

                s = MultiLanguageUtil.FormatDecimalNumber(fCurrentScale, nrOfDigits) + s;
                fmInterfaceBase.PropertyGridPanelFiltering.enumItem fCurrent = new fmInterfaceBase.PropertyGridPanelFiltering.enumItem(s, "1", true);
                availableFilter.Add(fCurrent);
            }
            else
            {
                // Without a blank, the material's DefaultScaleZ is used instead: a minimum height
                // of 10 and DefaultScaleZ 1.2 give 12.
                if (intendedMaterial != null && intendedMaterial.ScalingRequired)
                    fCurrentScale = fHeight * intendedMaterial.DefaultScaleZ;
                int nrOfDigits = fmHyperDent.Globals.NrDecimalDigits();
                if (fCurrentScale ==0.0)
                    nrOfDigits = 0;

                s = MultiLanguageUtil.FormatDecimalNumber(fCurrentScale, nrOfDigits) + s;
                fmInterfaceBase.PropertyGridPanelFiltering.enumItem fCurrent = new fmInterfaceBase.PropertyGridPanelFiltering.enumItem(s, "1", true);
                availableFilter.Add(fCurrent);
            }

            

            return availableFilter;
        }

        /// <summary>
        /// Wraps GetMinimumBlankHeight so that a null model counts as height 0.0 instead of
        /// throwing.
        /// </summary>
        private double CalculateHeight(Sylenix.Dental.BlankModel blankModel)
        {
            if (blankModel == null)
                return 0.0;

            return blankModel.GetMinimumBlankHeight();           
        }



        /// <summary>
        /// First match by exact ID over the loaded colors; null if colors were not loaded or no ID
        /// matches.
        /// </summary>
        public Sylenix.Dental.Color GetColor(string id)
        {
            if (mColors!=null)
            {
                foreach (Sylenix.Dental.Color item in mColors)
                {
                    if (item.ID == id)
                        return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Exact, case-sensitive name comparison; with duplicate names the first color in the order
        /// ColorSet returned wins.
        /// </summary>
        public Sylenix.Dental.Color GetColorByName(string name)
        {
            if (mColors != null)
            {
                foreach (Sylenix.Dental.Color item in mColors)
                {
                    if (item.Name == name)
                        return item;
                }
            }

            return null;
        }

        public Sylenix.Dental.Color[] GetColors()
        {
            return mColors;
        }

        /// <summary>
        /// Same first-match ID search over the color schemes.
        /// </summary>
        public BlankColorScheme GetColorScheme(string id)
        {
            if (mColorSchemes !=null)
            {
                foreach (BlankColorScheme item in mColorSchemes)
                {
                    if (item.ID == id)
                        return item;
                }
            }

            return null;
        }

        /// <summary>
        /// First scheme whose Name equals the argument exactly, in the unsorted load order.
        /// </summary>
        public BlankColorScheme GetColorSchemeByName(string name)
        {
            if (mColorSchemes != null)
            {
                foreach (BlankColorScheme item in mColorSchemes)
                {
                    if (item.Name == name)
                        return item;
                }
            }

            return null;
        }

        public BlankColorScheme[] GetColorSchemes()
        {
            return mColorSchemes;
        }

        public BlankType GetBlankType(string id)
        {
            if (mBlankTypes != null)
            {
                foreach (BlankType item in mBlankTypes)
                {
                    if (item.ID == id)
                        return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null at once for a null or empty name, so a blank type with an empty name can
        /// never be found by name.
        /// </summary>
        public BlankType GetBlankTypeByName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            if (mBlankTypes != null)
            {
                foreach (BlankType item in mBlankTypes)
                {
                    if (item.Name == name)
                        return item;
                }
            }

            return null;
        }


        /// <summary>
        /// Returns the cached sorted array itself, or null before InitializeBlankTypes has run.
        /// </summary>
        public BlankType[] GetBlankTypes()
        {
            if (mBlankTypes != null)
                return mBlankTypes;

            return null;
        }

        /// <summary>
        /// Part types are matched on IdentifierString rather than on an ID property.
        /// </summary>
        public IPartType GetPartType(string id)
        {
            if (mPartTypes != null)
            {
                foreach (IPartType item in mPartTypes)
                {
                    if (item.IdentifierString == id)
                        return item;
                }
            }

            return null;
        }

        public IPartType[] GetPartTypes()
        {
            if (mPartTypes != null)
                return mPartTypes;

            return null;
        }

        /// <summary>
        /// Same first-match ID search over the machine tools from MachinetoolSet.
        /// </summary>
        public Machinetool GetMachineTool(string id)
        {
            if (mMachinetools != null)
            {
                foreach (Machinetool item in mMachinetools)
                {
                    if (item.ID == id)
                        return item;
                }
            }

            return null;
        }


        public Machinetool[] GetMachinetools()
        {
            if (mMachinetools != null)
                return mMachinetools;

            return null;
        }

        


        #endregion Set/Get

        #region Get Filtered

        /// <summary>
        /// Walks the cached blank types in sorted order and keeps those that pass every active
        /// test. Returns null, not an empty array, when none pass or blank types were never loaded.
        /// Each test is switched off by its argument: _material null, _blankGeometry null, _colors
        /// null or empty, or _useMinBlankHeight false.
        /// </summary>
        public Sylenix.Dental.BlankType[] GetBlankTypesFiltered(Material _material, bool materialUngroupedOnly, Sylenix.Dental.BlankGeometry _blankGeometry, List<ColorDefinition> _colors, bool _useMinBlankHeight, double _minBlankHeight)
        {
            ArrayList filteredObjects = new ArrayList();

        if (mBlankTypes != null)
        {
            foreach (Sylenix.Dental.BlankType item in mBlankTypes)
            {
                // When ungrouped-only is requested, _material is ignored entirely, and only blank
                // types whose material is in no group, or that have no material, remain.
                if (materialUngroupedOnly)
                {
                    if  ( (item.Mat != null) && (item.Mat.BelongsToGroup != null)  )
                        continue;
                }
                else
                {
                    if (_material != null)
                    {
                        // A blank type matches the requested material by ID directly or, when that
                        // material is a group, by the ID of any of its member materials.
                        bool matalreadyFound = (item.Mat.ID == _material.ID);
                        if (!matalreadyFound && _material.IsAGroup)
                        {
                            List<Material> lMat = _material.Materials;
                            if (lMat != null)
                                foreach(Material mat in lMat )
                                {
                                    if (mat == null)
                                        continue;

                                    if (item.Mat.ID == mat.ID)
                                    {
                                        matalreadyFound = true;
                                        break;
                                    }
                                }
                        }

                        if (!matalreadyFound)
                        {
                            continue;
                        }
                    }
                }

                if (_blankGeometry != null)
                {
                    // Blank types without a geometry are kept whatever geometry is asked for.
                    if (item.Geom != null)
                    {
                         if (item.Geom.ID != _blankGeometry.ID)
                        {
                            
                           continue;
                        }
                    }
                }

                if ((_colors != null)&& (_colors.Count>0))
                {
                    if (item.ColorScheme != null)
                    {
                        
                        // A blank type passes when it has no color scheme, when the scheme
                        // supports all tooth colors, or when the scheme has no tooth color list.
                        // Otherwise at least one requested color's plain color ID must be among
                        // the scheme's tooth colors.
                        if (item.ColorScheme.AllToothColorsSupported == false)
                        {
                            Sylenix.Dental.Color[] colors = item.ColorScheme.GetToothColors();
                            if (colors != null)
                            {
                                bool colorFound = false;
                                foreach (ColorDefinition color in _colors)
                                {
                                    if (color == null)
                                        continue;
                                    if (color.ColorPlain == null)
                                        continue;
                                    
                                    foreach (Sylenix.Dental.Color itemColor in colors)
                                    {
                                        if (itemColor == null)
                                            continue;

                                        if (itemColor.ID == color.ColorPlain.ID)
                                        {
                                            colorFound = true;
                                            break;
                                        }                                        
                                    }
                                    if (colorFound)
                                        break;
                                }
                                // One match is enough: requesting colors A and B against a scheme
                                // that lists only B keeps the blank type.
                                if (!colorFound)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                }

                if (_useMinBlankHeight)
                {
                    if (item.Geom != null)
                    {
                        // Prefabricated abutment blanks and blank types without a geometry bypass
                        // the height test. All others need a UsableHeight of at least
                        // _minBlankHeight: with a minimum of 14, a usable height of 14 passes and
                        // 13.5 does not.
                        if ((!item.Geom.IsPrefabAbutmentBlank) && (item.UsableHeight < _minBlankHeight))
                        {
                            continue;
                        }
                    }
                }

                filteredObjects.Add(item);
            }
         }

            // The ArrayList is copied into a typed array that keeps the iteration order.
            Sylenix.Dental.BlankType[] filteredArray = null;
            if (filteredObjects.Count > 0)
            {
                filteredArray = new Sylenix.Dental.BlankType[filteredObjects.Count];
   

                for (int i = 0; i < filteredObjects.Count; i++)
                {
                    filteredArray[i] = (Sylenix.Dental.BlankType)filteredObjects[i];
                }
            }

            return filteredArray;


        }

        /// <summary>
        /// Filters like the geometry overload, except that it keeps only the blank type whose ID
        /// matches _blankType and applies no geometry test. Any exception is shown in an error
        /// message box and the method then returns null, the same result as when nothing matches.
        /// </summary>
        public Sylenix.Dental.BlankType[] GetBlankTypesFiltered(Material _material, bool materialUngroupedOnly, Sylenix.Dental.BlankType _blankType, List<ColorDefinition> _colors, bool _useMinBlankHeight, double _minBlankHeight)
        {

            try
            {

                ArrayList filteredObjects = new ArrayList();

                if (mBlankTypes != null)
                {
                    foreach (Sylenix.Dental.BlankType item in mBlankTypes)
                    {
                        if (materialUngroupedOnly)
                        {
                            if ((item.Mat != null) && (item.Mat.BelongsToGroup != null))
                                continue;
                        }
                        else
                        {
                            if (_material != null)
                            {
                                bool matalreadyFound = (item.Mat.ID == _material.ID);
                                if (!matalreadyFound && _material.IsAGroup)
                                {
                                    List<Material> lMat = _material.Materials;
                                    if (lMat != null)
                                        foreach(Material mat in lMat )
                                        {
                                            if (mat == null)
                                                continue;
                                            if (item.Mat.ID == mat.ID)
                                            {
                                                matalreadyFound = true;
                                                break;
                                            }
                                        }
                                }
                                if (!matalreadyFound)
                                {
                                    continue;
                                }
                            }
                        }

                        if (_blankType != null)
                        {
                            if (item.ID != _blankType.ID)
                            {

                                continue;
                            }

                        }

                        if ((_colors != null) && (_colors.Count > 0))
                        {
                            if (item.ColorScheme != null)
                            {

                                if (item.ColorScheme.AllToothColorsSupported == false)
                                {
                                    Sylenix.Dental.Color[] colors = item.ColorScheme.GetToothColors();
                                    if (colors != null)
                                    {
                                        bool colorFound = false;

                                        // The loops are nested the other way round from the
                                        // geometry overload, but the outcome is the same: one
                                        // shared ID between the scheme's tooth colors and the
                                        // requested plain colors keeps the blank type.
                                        foreach (Sylenix.Dental.Color itemColor in colors)
                                        {
                                            if (itemColor == null)
                                                continue;

                                            foreach (ColorDefinition color in _colors)
                                            {

                                                if (color == null)
                                                    continue;

                                                // A definition without a plain color yields null
                                                // here, so it matches no tooth color whose ID is
                                                // set.
                                                if (itemColor.ID == color.ColorPlain?.ID)
                                                {
                                                    colorFound = true;
                                                    break;
                                                }
                                            }
                                            if (colorFound)
                                                break;
                                        }

                                        if (!colorFound)
                                        {
                                            continue;
                                        }
                                    }
                                }


                            }

                        }//if colors

                        if (_useMinBlankHeight)
                        {
                            if (item.Geom != null)
                            {
                                if ((!item.Geom.IsPrefabAbutmentBlank) && (item.UsableHeight < _minBlankHeight))
                                {
                                    continue;
                                }
                            }
                        }

                        filteredObjects.Add(item);
                    }
                }

                Sylenix.Dental.BlankType[] filteredArray = null;
                if (filteredObjects.Count > 0)
                {

                    filteredArray = new Sylenix.Dental.BlankType[filteredObjects.Count];

                    for (int i = 0; i < filteredObjects.Count; i++)
                    {
                        filteredArray[i] = (Sylenix.Dental.BlankType)filteredObjects[i];
                    }
                }

                return filteredArray;

            }
            catch (Exception exc)
	        {
                fmInterfaceBase.Globals.ShowMessageBox(exc.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Stop });
	        }

            return null;
        }

        /// <summary>
        /// Runs the geometry overload and returns only the IDs, in the same order; unlike that
        /// method it returns an empty list rather than null when nothing passes.
        /// </summary>
        public ArrayList GetBlankTypesFilteredIDs(Material _material, bool materialUngroupedOnly, Sylenix.Dental.BlankGeometry _blankGeometry, List<ColorDefinition> _colors, bool _useMinBlankHeight, double _minBlankHeight)
        {
            ArrayList filteredIDs = new ArrayList();

            Sylenix.Dental.BlankType[] blankTypes = GetBlankTypesFiltered(_material, materialUngroupedOnly, _blankGeometry, _colors, _useMinBlankHeight, _minBlankHeight);


            if (blankTypes!= null)
            {
                foreach (Sylenix.Dental.BlankType item in blankTypes)
                    filteredIDs.Add(item.ID);             
            }      

          return filteredIDs;
        }

        #endregion Get Filtered

        #region Optionlist
        /// <summary>
        /// Static and independent of the cached arrays; it creates a new MillStrategyProfileSet on
        /// every call.
        /// </summary>
        public static List<MillStrategyProfile> GetValidMillStrategies(IPartType parttype, Material material, Machinetool machinetool)
        {
            List<MillStrategyProfile> profiles = new List<MillStrategyProfile>();

            MillStrategyProfileSet profileSet = new MillStrategyProfileSet();
            // The value of hyperDENT.cl for "multiMachines", together with a non-null machinetool,
            // sets the fifth argument of the first query and decides whether the machine-specific
            // query runs at all.
            bool multiMachines = hyperDENT.cl("multiMachines");
            MillStrategyProfile[] generalProfiles = profileSet.GetAll(ProfileLevel.MachineLevel, parttype, material, true, (machinetool != null) && multiMachines, null);
            MillStrategyProfile[] machineProfiles = null;
            if ((machinetool != null) && multiMachines)
            {
                machineProfiles = profileSet.GetAll(ProfileLevel.MachineLevel, parttype, material, true, true, machinetool);
            }

            // General profiles are added first, then machine profiles. Nulls are skipped, and a
            // profile already in the list, as found by List.Contains through Equals, is not added
            // twice.
            if (generalProfiles != null)
            {
                foreach (MillStrategyProfile profile in generalProfiles)
                {
                    if (profile == null)
                        continue;
                    if (profiles.Contains(profile))
                        continue;

                    profiles.Add(profile);
                }
            }

            if (machineProfiles != null)
            {
                foreach (MillStrategyProfile profile in machineProfiles)
                {
                    if (profile == null)
                        continue;
                    if (profiles.Contains(profile))
                        continue;

                    profiles.Add(profile);
                }
            }

            // The final sort uses the profiles' own comparison, so the order of the two queries is
            // not kept.
            profiles.Sort();

            return profiles;

        }

  
        #endregion Optionlist 

        #region Tool

        /// <summary>
        /// Returns the array built by InitializeToolTypes, or null if that method has not been
        /// called.
        /// </summary>
        public EnumItem[] GetToolTypes()
        {
             return mToolTypes;
        }

        #endregion Tool 
 }




}
