/*
 * Presents a Properties object to a property grid as a dictionary of named values. It also builds
 * the grid's property descriptors and creates a WPF editor control for each property type.
 * BuildPropertyInfos caches PropertyInfo lookups for the current category, plus a second set when
 * Overwrite is on. BuildProperties fills the dictionary with current values and turns the visible
 * entries into a descriptor collection, only once per instance. EvaluateCustomEditor is then
 * called per grid item: it picks an editor through GetCustomEditor, records it, and in overwrite
 * mode may wrap it. The editors' event handlers write edits back through SetValue, and Destroy
 * detaches every recorded handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xaml;

using Xceed.Wpf.Toolkit.PropertyGrid;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Graph;
using Sylenix.Utils;

using alroTia.Controls;
using alroTia.Controls.Property;

using zalviNor.Controls.CustomControls;
using zalviNor.Image;

namespace alroTia.DataBinding
{
    /// <summary>
    /// Both GetProperties overloads hand back the same cached collection from BuildProperties, so
    /// the attributes filter is ignored.
    /// </summary>
    public class DentalPropertyDictionary : PropertyDictionary
    {
        #region Members

        /// <summary>
        /// Source of every value read and written; when it is null, BuildProperties yields null,
        /// GetValue yields null and SetValue yields false.
        /// </summary>
        protected Properties    mProperties;
        /// <summary>
        /// Fixed at construction. It decides whether overwrite infos are built, which info set
        /// supplies keys when there is no category, and whether editors get wrapped.
        /// </summary>
        protected bool          mOverwrite;

        /// <summary>
        /// When set, BuildProperties keeps only properties whose trimmed category name equals this
        /// category's trimmed name.
        /// </summary>
        protected CategoryItem  mCategory;
        /// <summary>
        /// Set before the null check in BuildProperties, so after the first call every later call
        /// returns the cached collection, even when that was null.
        /// </summary>
        protected bool          mWasBuild;

        protected PropertyDescriptorCollection mPropCollection;
        /// <summary>
        /// Key to info from GetInfo(key, false, false). It is rebuilt only while null or empty, so
        /// a category with no properties is looked up again on each call.
        /// </summary>
        protected Dictionary<string, PropertyInfo> mPropInfos;
        /// <summary>
        /// Key to info from GetInfo(key, true, false). It is built once and only when Overwrite is
        /// true, and BuildProperties uses it to decide visibility in overwrite mode.
        /// </summary>
        private Dictionary<string, PropertyInfo> mOverwritePropInfos;

        #endregion

        #region Interface

        public Properties Properties
        {
            get
            {
                return mProperties;
            }
        }

        public bool Overwrite
        {
            get
            {
                return mOverwrite;
            }
        }

        public CategoryItem Category
        {
            get
            {
                return mCategory;
            }

            set
            {
                if (mCategory != value)
                {
                    mCategory = value;
                }
            }
        }

        /// <summary>
        /// Set only by FillDescriptions, and only when at least one dictionary key has a cached
        /// info; otherwise it keeps its previous value.
        /// </summary>
        public string[] DescriptionText { get; set; }

        /// <summary>
        /// Every editor and overwrite wrapper handed out by EvaluateCustomEditor, kept so Destroy
        /// can unhook their event handlers.
        /// </summary>
        private List<object> mCustomEditors = new List<object>();

        #endregion

        #region Construction

        /// <summary>
        /// Calls FillDescriptions, so the info cache for this category is built at construction
        /// rather than on the first GetProperties call.
        /// </summary>
        public DentalPropertyDictionary(Properties properties, CategoryItem category, bool overwrite)
        {
            mProperties = properties;
            mCategory = category;
            mOverwrite = overwrite;

            FillDescriptions();
        }

        /// <summary>
        /// No category and no descriptions; the info cache is built lazily on the first
        /// BuildProperties call, and then covers all categories.
        /// </summary>
        public DentalPropertyDictionary(Properties properties, bool overwrite)
        {
            mProperties = properties;
            mOverwrite = overwrite;
        }

        #endregion

        #region Inherited

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return BuildProperties();
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return BuildProperties();
        }

        /// <summary>
        /// Descriptions are packed in the order of the keys that have an info, not by key position.
        /// For keys a, b, c with no info for b, the result is [desc(a), desc(c), null], because the
        /// array is sized to Keys.Count.
        /// </summary>
        public void FillDescriptions()
        {
            BuildPropertyInfos();

            string[] descriptions = null;
            int propIdx = 0;

            PropertyInfo propInfo = null;
            foreach (var key in Keys)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    if (mPropInfos.TryGetValue(key, out propInfo))
                    {
                        if (propInfo != null)
                        {
                            if (descriptions == null)
                            {
                                descriptions = new string[Keys.Count];
                            }
                            descriptions[propIdx] = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(propInfo.Description.GetStringId());
                            propIdx++;
                        }
                    }
                }
            }

            if (descriptions != null)
            {
                DescriptionText = descriptions;
            }
        }

        private void BuildPropertyInfos()
        {
            // Only rebuilds when there is no usable cache; the overwrite set below is built inside
            // this branch, so it is never refreshed independently.
            if (mPropInfos == null || mPropInfos.Count == 0)
            {
                mPropInfos = new Dictionary<string, PropertyInfo>();

                // An empty or missing category name means the properties of all categories are
                // fetched.
                string category = Category != null ? Category.CategoryName : string.Empty;
                // Get all property Names of the current category or of all categories.
                string[] propKeys = string.IsNullOrEmpty(category) ? mProperties.GetProperties() : mProperties.GetProperties(category);
                if (propKeys != null && propKeys.Length > 0)
                {
                    foreach (var key in propKeys)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            PropertyInfo prop = mProperties.GetInfo(key, false, false);
                            if (prop != null)
                            {
                                // Dictionary.Add throws on a repeated key, so GetProperties is
                                // expected to return distinct names.
                                mPropInfos.Add(key, prop);
                            }
                        }
                    }
                }

                // The overwrite lookup differs only in its first flag being true. It runs over the
                // same key list, so both sets share keys wherever GetInfo returns an info.
                if (Overwrite && mOverwritePropInfos == null)
                {
                    mOverwritePropInfos = new Dictionary<string, PropertyInfo>();

                    if (propKeys != null && propKeys.Length > 0)
                    {
                        foreach (var key in propKeys)
                        {
                            if (!string.IsNullOrEmpty(key))
                            {
                                PropertyInfo prop = mProperties.GetInfo(key, true, false);
                                if (prop != null)
                                {
                                    mOverwritePropInfos.Add(key, prop);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Newline and carriage-return characters are trimmed from both category names before
        /// comparing, so "Bridge\n" matches "Bridge".
        /// </summary>
        protected static readonly char[] literalCollection = { '\n', '\r' };

        /// <summary>
        /// Repopulates the dictionary with current values, then turns each visible entry into a
        /// descriptor. The result is cached, so values or visibility that change later are not
        /// picked up here.
        /// </summary>
        protected virtual PropertyDescriptorCollection BuildProperties()
        {
            // avoid multiple calls of BuildProperties()
            if (mWasBuild)
            {
                return mPropCollection;
            }

            mWasBuild = true;

            if (mProperties == null)
            {
                return null;
            }

            // Clear existing Properties
            BuildPropertyInfos();

            // Drops any previous entries so only the properties selected below remain.
            Clear();
            PropertyInfo propInfo = null;
            PropertyInfo overInfo = null;

            // First add additional values which are not dependend on the selected properties.
            if (Category != null)
            {
                string catName = Category.CategoryName.Trim(literalCollection);
                foreach (var key in mPropInfos.Keys)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        if (mPropInfos.TryGetValue(key, out propInfo))
                        {
                            if (propInfo != null)
                            {
                                string propCatName = propInfo.Category?.GetString()?.Trim(literalCollection);
                                // Comparison is exact and case-sensitive after trimming; a
                                // property with no category name is never included under a
                                // category.
                                if (!string.IsNullOrEmpty(propCatName) && propCatName.Equals(catName))
                                {
                                    object value = GetValue(key);
                                    // Entries are stored under propInfo.Name, but the descriptor
                                    // loop looks them up in mPropInfos by dictionary key. A
                                    // property therefore only appears if its Name equals the key
                                    // it was cached under.
                                    Add(propInfo.Name, value);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a category, overwrite mode takes its keys from the overwrite infos, so a
                // property that has no overwrite info is not even added.
                Dictionary<string, PropertyInfo> propInfos = Overwrite ? mOverwritePropInfos : mPropInfos;
                foreach (var key in propInfos.Keys)
                {
                    if (!string.IsNullOrEmpty(key))
                    {
                        if (propInfos.TryGetValue(key, out propInfo))
                        {
                            if (propInfo != null)
                            {
                                object value = GetValue(key);
                                Add(propInfo.Name, value);
                            }
                        }
                    }
                }
            }

            // Counts only visible descriptors, so OrderIndex stays contiguous: with keys a, b, c
            // and b hidden, a gets 0 and c gets 1.
            int orderIdx = 0;
            var passedDescriptor = new List<PropertyDictionaryDescriptor>(Keys.Count);
            foreach (var key in Keys)
            {
                if (!string.IsNullOrEmpty(key))
                {
                    if (mPropInfos != null && mPropInfos.TryGetValue(key, out propInfo))
                    {
                        if (propInfo != null)
                        {
                            bool visible = true;

                            if (Overwrite)
                            {
                                // In overwrite mode a property is hidden when overwriting is not
                                // enabled for it, or its overwrite info is missing, null or
                                // disabled. overInfo stays null when the overwrite set itself is
                                // null, which also hides the property.
                                if (!propInfo.IsOverwriteEnabled ||
                                    mOverwritePropInfos != null && !mOverwritePropInfos.TryGetValue(key, out overInfo) ||
                                    overInfo == null ||
                                    overInfo.IsDisabled)
                                {
                                    visible = false;
                                }
                            }
                            else
                            {
                                if (propInfo.IsDisabled)
                                {
                                    visible = false;
                                }
                            }
                            
                            // The virtual IsPropertyVisible is asked only after the built-in
                            // disabled checks pass, so a subclass can hide more but never reveal a
                            // disabled property.
                            if (visible && IsPropertyVisible(key, propInfo))
                            {
                                var descr = new PropertyDictionaryDescriptor(key, propInfo, this)
                                {
                                    OrderIndex = orderIdx
                                };
                                passedDescriptor.Add(descr);

                                orderIdx++;
                            }
                        }
                    }
                }
            }

            mPropCollection = new PropertyDescriptorCollection(passedDescriptor.ToArray());
            return mPropCollection;
        }

        /// <summary>
        /// Default lets every property through; subclasses override it to filter further.
        /// </summary>
        protected virtual bool IsPropertyVisible(string key, PropertyInfo propInfo)
        {
            return true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Items returned by the handler are appended after the property's own enum items, and only
        /// when the property has its own items. With several subscribers, only the last handler's
        /// list is used.
        /// </summary>
        public event AttachExternalEnumItemsHandler AttachExternalEnumItems;
        public delegate List<EnumItem> AttachExternalEnumItemsHandler(PropertyInfo propInfo);

        /// <summary>
        /// Cached per process from the "incrNumUpDown" setting on first use, defaulting to 0.1. The
        /// setting must be null or a boxed double, and later changes to it are not seen.
        /// </summary>
        private static decimal? mIncrNumUpDown = null;
        private static decimal IncrNumUpDown
        {
            get
            {
                if (mIncrNumUpDown == null)
                {
                    var settings = Sylenix.AppBase.Application.Instance?.AppSettings;
                    var incr = (double?)settings?.GetValue("incrNumUpDown");
                    mIncrNumUpDown = (decimal)(incr ?? 0.1);
                }
                return mIncrNumUpDown.Value;
            }
        }

        public event GetDataTemplateSelectorHandler GetDataTemplateSelector;
        public delegate object GetDataTemplateSelectorHandler(PropertyInfo propInfo);

        /// <summary>
        /// Returns whatever the GetDataTemplateSelector subscriber supplies, or null when nobody
        /// subscribes.
        /// </summary>
        protected object GetDataTemplate(PropertyInfo propInfo)
        {
            return GetDataTemplateSelector?.Invoke(propInfo);
        }

        #endregion

        /// <summary>
        /// Needs the item's descriptor to be a PropertyDictionaryDescriptor, otherwise it returns
        /// null. The item itself must be a CustomPropertyItem, because the cast below throws for
        /// other item types.
        /// </summary>
        public FrameworkElement EvaluateCustomEditor(PropertyItem propertyItem, bool isReadOnly)
        {
            if (propertyItem == null)
            {
                return null;
            }

            var propInfo = (propertyItem.PropertyDescriptor as PropertyDictionaryDescriptor)?.PropInfo;
            if (propInfo == null)
            {
                return null;
            }

            FrameworkElement customEditor = GetCustomEditor(propInfo, ((CustomPropertyItem)propertyItem).Value, isReadOnly);
            // this is only necessary since OverwritePropertyControl implements Destroy()
            if (customEditor != null)
            {
                mCustomEditors.Add(customEditor);

                // In overwrite mode non-constant properties are wrapped so the control can offer
                // the original value; both the inner editor and the wrapper are recorded for
                // release.
                if (Overwrite && !propInfo.IsConstant)
                {
                    var overwriteElement = new OverwritePropertyControl(customEditor, Properties, propInfo, isReadOnly);
                    overwriteElement.SetOriginalValue += OnSetOriginalValue;

                    mCustomEditors.Add(overwriteElement);

                    return overwriteElement;
                }
                else
                {
                    return customEditor;
                }
            }
            return null;
        }

        /// <summary>
        /// The enum check comes first; otherwise the lower-cased type string chooses the editor,
        /// and an unknown type returns null. Each editor is disabled for constant or read-only
        /// properties, except strings, which switch to a display-only control.
        /// </summary>
        protected virtual FrameworkElement GetCustomEditor(PropertyInfo propInfo, object value, bool isReadOnly)
        {
            if (propInfo == null)
            {
                return null;
            }

            string type = propInfo.Type.ToLower(CultureInfo.InvariantCulture);
            if (propInfo.IsEnum)
            {
                int idxCnt = 0;
                // selIdx stays 0 when no item equals the value, so the first item is shown. idxCnt
                // counts only non-null items, so it matches positions in the combo box.
                int selIdx = 0;
                var comboBox = new ComboBox();
                EnumItem[] enumItems = propInfo.EnumItems;
                if (enumItems != null)
                {
                    var enumItemsToAdd = new List<EnumItem>();
                    enumItemsToAdd.AddRange(enumItems);

                    // invoke the external enum item augmenter
                    List<EnumItem> attachedEnumItems = AttachExternalEnumItems?.Invoke(propInfo);
                    if (attachedEnumItems != null)
                    {
                        enumItemsToAdd.AddRange(attachedEnumItems);
                    }

                    foreach (var enumItem in enumItemsToAdd)
                    {
                        if (enumItem != null)
                        {
                            string img = Globals.GetInstance().GetPropertyValueImageFile(propInfo.Name, enumItem.Value);
                            comboBox.Items.Add(new EnumAppItem(enumItem, img));

                            if (enumItem.Value != null && value != null &&
                                enumItem.Value.Equals(value))
                            {
                                // If several items equal the value, the last one wins.
                                selIdx = idxCnt;
                            }
                            idxCnt++;
                        }
                    }
                    comboBox.ItemTemplate = Globals.GetInstance().GetResource("ComboboxAppItemDataTemplate") as DataTemplate;

                    // The selection is set before the handler is attached, so showing the current
                    // value does not write it back.
                    comboBox.SelectedIndex = selIdx;
                    comboBox.SelectionChanged += OnSelectedItemChanged;
                }
                // When EnumItems is null an empty, unhooked combo box is returned.
                if (propInfo.IsConstant || isReadOnly)
                {
                    comboBox.IsEnabled = false;
                }
                return comboBox;
            } 
            
            if (type.Equals("color"))
            {
                var colorPicker = new PropertyGridEditorColorPicker
                {
                    Style = Globals.GetInstance().GetResource("ColorPickerStyle") as Style,
                    DisplayColorAndName = true,
                    UsingAlphaChannel = false
                };

                // The value must be a boxed RgbColor; only red, green and blue are used, matching
                // UsingAlphaChannel = false.
                var val = (RgbColor)value;
                colorPicker.SelectedColor = System.Windows.Media.Color.FromRgb(val.Red, val.Green, val.Blue);
                // Hooked after the initial colour is assigned, so the initial assignment is not
                // reported as an edit.
                colorPicker.SelectedColorChanged += OnSelectedColorChanged;

                if (propInfo.IsConstant || isReadOnly)
                {
                    colorPicker.IsEnabled = false;
                }

                return colorPicker;
            }
            
            if (type.Equals("directory"))
            {
                // No value and no change handler are attached here, so this editor writes nothing
                // back through this class.
                var folderEditor = new FolderEditor();
                if (propInfo.IsConstant || isReadOnly)
                {
                    folderEditor.IsEnabled = false;
                }

                return folderEditor;
            }
            
            if (type.Equals("bool"))
            {
                // we don't use Xceed's Boolean editor since the look differs too much for my kind of wpf knowledge
                var chkBox = new CheckBox();

                // The touch setting is read fresh on every call, so it takes effect for editors
                // built after it changes.
                if (EnableTouchManipulation)
                {
                    chkBox.Height = 27;
                    chkBox.Margin = new Thickness(0, -2, 0, 0);
                }
                else
                {
                    chkBox.Height = 24;
                    chkBox.Margin = new Thickness(6, 0, 0, 0);
                }
                chkBox.HorizontalAlignment = HorizontalAlignment.Stretch;
                chkBox.VerticalAlignment = VerticalAlignment.Stretch;
                chkBox.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                chkBox.VerticalContentAlignment = VerticalAlignment.Stretch; ;
                // The transparent, hit-testable rectangle fills the stretched content area, so a
                // click anywhere in the cell reaches the check box.
                var focusRect = new Rectangle
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Fill = Brushes.Transparent,
                    IsHitTestVisible = true
                };
                chkBox.Content = focusRect;
                // The value must be a boxed bool; a null value throws on this unboxing.
                chkBox.IsChecked = (bool)value;

                // Click is used rather than Checked, so setting IsChecked in code does not trigger
                // a write.
                chkBox.Click += OnCheckBoxStatusChanged;

                if (propInfo.IsConstant || isReadOnly)
                {
                    chkBox.IsEnabled = false;
                }
                return chkBox;
            }
           
            // type int and value/range conversation on textchange
            if (type.Equals("int"))
            {
                var intUpDown = new CustomNumericUpDown();
                intUpDown.ValMode = CustomNumericUpDown.ValidationMode.Integer;
                // The spinner spans the whole int range; the value must be a boxed int.
                intUpDown.Minimum = int.MinValue;
                intUpDown.Maximum = int.MaxValue;
                intUpDown.Increment = 1;
                intUpDown.UnitText = propInfo.Unit.GetString();

                intUpDown.Value = (int)value;

                intUpDown.ValueChangedEvent += OnValueChanged;

                if (propInfo.IsConstant || isReadOnly)
                {
                    intUpDown.IsEnabled = false;
                }
                return intUpDown;
            }
            
            // type double / value and range conversation on textchanged
            if (type.Equals("double"))
            {
                var doubleUpDown = new CustomNumericUpDown();
                doubleUpDown.ValMode = CustomNumericUpDown.ValidationMode.Double;
                // Bounded by the int range as well, stepping by the shared setting-based
                // increment.
                doubleUpDown.Minimum = int.MinValue;
                doubleUpDown.Maximum = int.MaxValue;
                doubleUpDown.Increment = IncrNumUpDown;
                doubleUpDown.UnitText = propInfo.Unit.GetString();

                // Unboxes as double first, so the stored value must be a double, then converts it
                // for the decimal-based control.
                doubleUpDown.Value = (decimal)(double)value;

                doubleUpDown.ValueChangedEvent += OnValueChanged;

                if (propInfo.IsConstant || isReadOnly)
                {
                    doubleUpDown.IsEnabled = false;
                }

                return doubleUpDown;
            }
            
            if (type.Equals("date"))
            {
                var datePicker = new DatePicker();
                datePicker.Margin = new Thickness(-1);
                // A null value shows today's date rather than leaving the picker empty.
                DateTime val = value != null ? (DateTime)value : DateTime.Today;

                datePicker.SelectedDate = val;

                if (propInfo.IsConstant || isReadOnly)
                {
                    datePicker.IsEnabled = false;
                }

                // Hooked after SelectedDate is set, so the initial date is not written back.
                datePicker.SelectedDateChanged += this.OnSelectedDateChanged;
                
                return datePicker;
            }
            
            if (type.Equals("time"))
            {
                var timePicker = new Xceed.Wpf.Toolkit.TimePicker();
                // A null value shows the current time.
                DateTime val = value != null ? (DateTime)value : DateTime.Now;

                timePicker.Value = val;

                if (propInfo.IsConstant || isReadOnly)
                {
                    timePicker.IsEnabled = false;
                }
                timePicker.ValueChanged += this.OnSelectedTimeChanged;
                
                return timePicker;
            }

            // not exactly correct but nevertheless
            if (type.Equals("string")) 
            {
                // A read-only string gets a display control with no handlers. CustomType must be
                // non-null here, since it is lower-cased.
                if (propInfo.IsConstant || isReadOnly)
                {
                    if (propInfo.CustomType.ToLower(CultureInfo.InvariantCulture) == "directory")
                    {
                        return new DirectoryPropertyControl
                        {
                            DirectoryPath = (string)value
                        };
                    }
                    else
                    {
                        var textBlock = new TextBlock
                        {
                            TextAlignment = TextAlignment.Left,
                            HorizontalAlignment = HorizontalAlignment.Stretch,
                            VerticalAlignment = VerticalAlignment.Center,
                            Margin = new Thickness(4, 0, 4, 0),
                            Text = (string)value
                        };
                        zalviNor.Utilities.TextBlockUtils.SetAutoTooltip(textBlock, true);

                        return textBlock;
                    }
                }
                // Tag carries the PropertyInfo, so the key and focus handlers find the property
                // without going through DataContext.
                var txtBox = new TextBox
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    Tag = propInfo,
                    Text = (string)value
                };
                txtBox.KeyUp += OnTextBoxKeyUp;
                txtBox.LostFocus += OnTextBoxLostFocus;

                return txtBox;
            }

            return null;
        }

        /// <summary>
        /// Attached to every overwrite wrapper; this base version returns false, and subclasses
        /// override it to handle restoring the original value.
        /// </summary>
        protected virtual bool OnSetOriginalValue(FrameworkElement valueElement, PropertyInfo propInfo, object origVal)
        {
            return false;
        }

        // This is done dynamically. To be quite sure we only evaluate when signalled
        public bool EnableTouchManipulation
        {
            // A missing setting counts as false; any other value must be a boxed bool.
            get
            {
                var settings = Sylenix.AppBase.Application.Instance?.AppSettings;
                object isEnabled = settings?.GetValue("enableTouchManipulation");
                if (isEnabled == null)
                {
                    return false;
                }
                return (bool)isEnabled;
            }
        }

        

        #region Custom Editors
        
        /// <summary>
        /// Like the other editor handlers, it resolves the property through the editor's
        /// DataContext, which the grid sets to the PropertyItem.
        /// </summary>
        private void OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            var datePicker = sender as DatePicker;
            if (datePicker == null)
            {
                return;
            }
            var propItem = datePicker.DataContext as PropertyItem;
            if (propItem == null)
            {
                return;
            }
            var propInfo = (propItem.PropertyDescriptor as PropertyDictionaryDescriptor)?.PropInfo;
            if (propInfo == null)
            {
                return;
            }

            if (datePicker.SelectedDate == null)
            {
                return;
            }

            // Only the date part is stored, dropping any time of day.
            SetValue(propInfo.Name, datePicker.SelectedDate.Value.Date);
        }

        private void OnSelectedTimeChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var timePicker = sender as Xceed.Wpf.Toolkit.TimePicker;
            if (timePicker == null)
            {
                return;
            }
            var propItem = timePicker.DataContext as PropertyItem;
            if (propItem == null)
            {
                return;
            }
            var propInfo = (propItem.PropertyDescriptor as PropertyDictionaryDescriptor)?.PropInfo;
            if (propInfo == null)
            {
                return;
            }

            if (timePicker.Value == null)
            {
                return;
            }

            SetValue(propInfo.Name, timePicker.Value);
        }

        /// <summary>
        /// Assumes the sender is a CheckBox whose DataContext is a PropertyItem. The result of
        /// SetValue is ignored, so a rejected value leaves the box as clicked.
        /// </summary>
        private void OnCheckBoxStatusChanged(object sender, RoutedEventArgs e)
        {
            var chkBox = sender as CheckBox;
            var propItem = chkBox.DataContext as PropertyItem;
            var propInfo = (propItem.PropertyDescriptor as PropertyDictionaryDescriptor)?.PropInfo;
            if (propInfo == null)
            {
                return;
            }

            SetValue(propInfo.Name, chkBox.IsChecked);
        }

        /// <summary>
        /// The decimal is converted to double or int according to ValMode. Converting to int
        /// truncates toward zero, so 3.7 is written as 3.
        /// </summary>
        void OnValueChanged(object sender, decimal? oldValue, decimal? newValue)
        {
            var numUpDown = sender as CustomNumericUpDown;
            var propItem = numUpDown.DataContext as PropertyItem;
            var propInfo = (propItem.PropertyDescriptor as PropertyDictionaryDescriptor)?.PropInfo;
            if (propInfo == null)
            {
                return;
            }

            if (numUpDown.ValMode == CustomNumericUpDown.ValidationMode.Double)
            {
                if (newValue == null || !SetValue(propInfo.Name, (double)newValue.Value))
                {
                    // The handler is detached while the old value is restored, so the reset does
                    // not raise another change and another SetValue.
                    numUpDown.ValueChangedEvent -= OnValueChanged;
                    // in case value is not set we reset it to the old value
                    numUpDown.Value = oldValue;
                    numUpDown.ValueChangedEvent += OnValueChanged;
                }
            }

            if (numUpDown.ValMode == CustomNumericUpDown.ValidationMode.Integer)
            {
                if (newValue == null || !SetValue(propInfo.Name, (int)newValue.Value))
                {
                    numUpDown.ValueChangedEvent -= OnValueChanged;
                    // in case value is not set we reset it to the old value
                    numUpDown.Value = oldValue;
                    numUpDown.ValueChangedEvent += OnValueChanged;
                }
            }
        }

        void OnSelectedItemChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is used, so a selection change must add exactly
            // one item.
            var enumItemBox = e.AddedItems[0] as EnumAppItem;
            var propItem = (sender as ComboBox).DataContext as PropertyItem;
            var propInfo = (propItem.PropertyDescriptor as PropertyDictionaryDescriptor)?.PropInfo;
            if (propInfo == null)
            {
                return;
            }

            SetValue(propInfo.Name, enumItemBox.Value);
        }

        /// <summary>
        /// Writes through the grid item's Value instead of SetValue, so no rejection check or
        /// revert happens here.
        /// </summary>
        void OnSelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color> e)
        {
            var newVal = e.NewValue;

            var colorPicker = sender as PropertyGridEditorColorPicker;
            var propItem = colorPicker.DataContext as CustomPropertyItem;
            var rgbVal = new RgbColor(newVal.R, newVal.G, newVal.B);
            
            propItem.Value = rgbVal;
        }

        /// <summary>
        /// Return commits the text; if the write is rejected, the box shows the stored value again.
        /// Escape discards the edit in the same way. A non-string stored value becomes null through
        /// the as-cast.
        /// </summary>
        void OnTextBoxKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (sender == null) return;

            var txtBox = sender as TextBox;
            if (txtBox == null)
            {
                return;
            }
            var prop = txtBox.Tag != null ? txtBox.Tag as PropertyInfo : null;
            if (prop == null)
            {
                return;
            }

            if (Properties == null)
            {
                return;
            }

            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (!SetValue(prop.Name, txtBox.Text))
                {
                    string str = string.Empty;
                    object val = GetValue(prop.Name);
                    if (val != null)
                    {
                        str = val as string;
                    }
                    txtBox.Text = str;
                }
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                string str = string.Empty;
                object val = GetValue(prop.Name);
                if (val != null)
                {
                    str = val as string;
                }
                txtBox.Text = str;
            }
        }

        /// <summary>
        /// Losing focus commits as well, so text confirmed with Return is written again when focus
        /// leaves.
        /// </summary>
        void OnTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            if (sender == null) return;

            var txtBox = sender as TextBox;
            if (txtBox == null)
            {
                return;
            }
            var prop = txtBox.Tag != null ? txtBox.Tag as PropertyInfo : null;
            if (prop == null)
            {
                return;
            }

            if (Properties == null)
            {
                return;
            }
            if (!SetValue(prop.Name, txtBox.Text))
            {
                string str = string.Empty;
                object val = GetValue(prop.Name);
                if (val != null)
                {
                    str = val as string;
                }
                txtBox.Text = str;
            }
        }

        /// <summary>
        /// Virtual so subclasses can read values from somewhere other than Properties; the editors
        /// and BuildProperties read through it.
        /// </summary>
        protected virtual object GetValue(string name)
        {
            if (Properties == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            return Properties.GetValue(name);
        }

        /// <summary>
        /// Returns false when the write is refused. The numeric and text handlers use that to
        /// revert their controls.
        /// </summary>
        protected virtual bool SetValue(string name, object val)
        {
            if (Properties == null || string.IsNullOrEmpty(name))
            {
                return false;
            }
            return Properties.SetValue(name, val);
        }

        #endregion

        /// <summary>
        /// Handlers are unhooked before the descriptor collection is cleared and nulled, and the
        /// base cleanup runs last.
        /// </summary>
        public override void Destroy()
        {
            if (mCustomEditors != null)
            {
                foreach (var editor in mCustomEditors)
                {
                    ReleaseCustomEditor(editor);
                }
                mCustomEditors.Clear();
            }

            mPropCollection?.Clear();
            mPropCollection = null;

            base.Destroy();
        }

        /// <summary>
        /// The first matching control type detaches its handlers and returns. Overwrite wrappers
        /// are also destroyed, and controls of any other type are left untouched.
        /// </summary>
        protected virtual void ReleaseCustomEditor(object obj)
        {
            if (obj == null)
            {
                return;
            }

            var comboBox = obj as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectionChanged -= OnSelectedItemChanged;
                return;
            }

            var colorPicker = obj as PropertyGridEditorColorPicker;
            if (colorPicker != null)
            {
                colorPicker.SelectedColorChanged -= OnSelectedColorChanged;
                return;
            }

            var numKeyVal = obj as CustomNumericUpDown;
            if (numKeyVal != null)
            {
                numKeyVal.ValueChangedEvent -= OnValueChanged;
                return;
            }

            var chkBox = obj as CheckBox;
            if (chkBox != null)
            {
                chkBox.Click -= OnCheckBoxStatusChanged;
                return;
            }

            var textBox = obj as TextBox;
            if (textBox != null)
            {
                textBox.KeyUp -= OnTextBoxKeyUp;
                textBox.LostFocus -= OnTextBoxLostFocus;
                return;
            }
            
            var datePicker = obj as DatePicker;
            if (datePicker != null)
            {
                datePicker.SelectedDateChanged -= this.OnSelectedDateChanged;
                return;
            }

            var timePicker = obj as Xceed.Wpf.Toolkit.TimePicker;
            if (timePicker != null)
            {
                timePicker.ValueChanged -= this.OnSelectedTimeChanged;
                return;
            }

            var overWriteControl = obj as OverwritePropertyControl;
            if (overWriteControl != null)
            {
                overWriteControl.SetOriginalValue -= OnSetOriginalValue;

                overWriteControl.Destroy();
            }
        }
    }
}
