/*
 * Drives a settings panel: it reads the categories of a Sylenix.Dental.Properties object, filters
 * them through ExceptCategories, and exposes them as CategoryCollection with optional icons.
 * Choosing a category destroys the previous DentalPropertyDictionary and builds one for that
 * category, and choosing a grid item shows the description stored at its TabIndex.
 * GetAllCategories (run by OnLoaded) attaches handlers to the Properties events, and OnClosing
 * detaches them and destroys the dictionary. A PropertyInfoChanged event only sets a flag, and the
 * next FieldChanged event uses it to rebuild the current category's dictionary. A "language" field
 * change reloads the categories and reselects by position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using zalviNor.Utilities;
using alroTia.DataBinding;
using Sylenix.Dental;
using landaRex;
using System.Windows;


namespace alroTia.Controls
{
    public class PropertyControlViewModel : INotifyPropertyChanged
    {
        public PropertyControlViewModel(Sylenix.Dental.Properties properties)
        {
            // Only stores the object: no handlers are attached and no categories are read until
            // OnLoaded or GetAllCategories runs.
            this.Properties = properties;
        }

        public DentalPropertyDictionary SettingsDictionary
        {
            get => mSettingsDictionary;
            set
            {
                mSettingsDictionary = value;
                NotifyPropertyChanged("SettingsDictionary");
            }

        }

        private DentalPropertyDictionary mSettingsDictionary;


        /// <summary>
        /// ExceptCategories, ExceptAsOnly and CategoryIcons should be set before this, because
        /// GetAllCategories reads them once to build the list. Selecting item 0 then builds its
        /// dictionary through the SelectedCategory setter.
        /// </summary>
        public void OnLoaded()
        {
            GetAllCategories();

            if (CategoryCollection != null && CategoryCollection.Count > 0)
            {
                SelectedCategory = CategoryCollection[0];
            }
        }

        public void OnClosing()
        {
            if (Properties != null)
            {
                // Removing the handlers stops the Properties object from keeping this view model
                // reachable through its event delegates.
                Properties.PropertyInfoChanged -= OnPropInfoChanged;
                Properties.FieldChanged -= OnFieldChanged;
            }

            if (SettingsDictionary != null)
            {
                // The dictionary is destroyed but the property still refers to it.
                SettingsDictionary.Destroy();
            }
        }

        public Sylenix.Dental.Properties Properties
        {
            get => mProperties;
            set
            {
                if (mProperties != value)
                {
                    // Replacing the object does not move the event handlers. GetAllCategories and
                    // OnClosing detach from whichever object is current when they run.
                    mProperties = value;
                    NotifyPropertyChanged("Properties");
                }
            }
        }

        private Sylenix.Dental.Properties mProperties;

        /// <summary>
        /// Keys are category IDs, not the translated names shown in the list.
        /// </summary>
        public Dictionary<string, string> CategoryIcons
        {
            get { return mCategoryIcons; }
            set
            {
                if (mCategoryIcons != value)
                {
                    mCategoryIcons = value;
                    NotifyPropertyChanged("CategoryIcons");
                }
            }
        }
        private Dictionary<string, string> mCategoryIcons;


        private void OnPropertiesChanged()
        {
            BuildProperties();
        }

        public CategoryItem SelectedCategory
        {
            get { return mSelectedCategory; }
            set
            {
                if (mSelectedCategory != value)
                {
                    mSelectedCategory = value;
                    // The dictionary is rebuilt before SelectedCategory is announced, so bindings
                    // see the new SettingsDictionary first.
                    OnSelectedCategoryChanged();
                    NotifyPropertyChanged("SelectedCategory");
                }

            }
        }

        private void OnSelectedCategoryChanged()
        {

            if (SettingsDictionary != null)
            {
                // The old dictionary is destroyed before it is replaced, so only one per selected
                // category is ever live from this path.
                SettingsDictionary.Destroy();

            }

            SettingsDictionary = SelectedCategory != null ?
                    new DentalPropertyDictionary(Properties, SelectedCategory, false) : null;

        }
        private CategoryItem mSelectedCategory;


        public Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem SelectedProperty
        {
            get { return mSelectedProperty; }
            set
            {
                if (mSelectedProperty != value)
                {
                    mSelectedProperty = value;
                    NotifyPropertyChanged("SelectedProperty");
                    OnSelectedPropertyItemChanged();
                }
            }
        }
        private Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem mSelectedProperty;


        public void OnSelectedPropertyItemChanged()
        {
            // The selected item's TabIndex is the position of its description. With no selected
            // item the description is cleared; otherwise SettingsDictionary must be non-null here.
            if (mSelectedProperty == null)
            {
                DescriptionText = string.Empty;
                return;
            }
            DescriptionText = SettingsDictionary.DescriptionText[mSelectedProperty.TabIndex];
        }

        public string DescriptionText
        {
            get { return mDescriptionText; }
            set
            {
                mDescriptionText = value;
                NotifyPropertyChanged("DescriptionText");
            }
        }
        private string mDescriptionText = string.Empty;

        /// <summary>
        /// Entries use the same raw form as the Properties categories. They are translated for name
        /// matching and split at '|' for ID matching.
        /// </summary>
        public List<string> ExceptCategories
        {
            get { return mExceptCategories; }
            set
            {
                mExceptCategories = value;
                NotifyPropertyChanged("ExceptCategories");
            }
        }
        private List<string> mExceptCategories;


        /// <summary>
        /// When true, ExceptCategories lists the only categories to show. When false, it lists
        /// categories to hide.
        /// </summary>
        public bool ExceptAsOnly
        {
            get { return mExceptAsOnly; }
            set
            {
                mExceptAsOnly = value;
                NotifyPropertyChanged("ExceptAsOnly");
            }
        }
        private bool mExceptAsOnly;


        public void GetAllCategories()
        {
            try
            {
                if (Properties != null)
                {
                    // Detaching first, then reattaching in the finally block, keeps exactly one
                    // subscription per handler however often this method is called.
                    Properties.PropertyInfoChanged -= OnPropInfoChanged;
                    Properties.FieldChanged -= OnFieldChanged;
                }

                // Clearing the selection also destroys the current dictionary and sets
                // SettingsDictionary to null through OnSelectedCategoryChanged.
                SelectedCategory = null;    // we have to de-select the selecteditem explicitly in this case, or it will not fire the SelectionChanged event

                if (Properties != null)
                {
                    List<string> categories = new List<string>();
                    List<string> categoryIDs = new List<string>();

                    string[] cs = Properties.GetCategories(true);
                    if (cs != null)
                    {
                        foreach (var rawCategory in cs)
                        {
                            if (!string.IsNullOrEmpty(rawCategory))
                            {
                                // The newline characters are trimmed first and the carriage
                                // returns second, so "Name\r\n" becomes "Name\r" and then "Name".
                                var category = rawCategory.Trim(new char[] { '\n' }).Trim(new char[] { '\r' });

                                string s = MultiLanguageUtil.TranslateStringID(category);
                                categories.Add(s);

                                string[] split1 = StringUtil.SplitStringAfterChar(category, '|');
                                // If the split returns nothing, the ID is an empty string, so the
                                // list never gets a null entry here.
                                var id = (split1 != null && split1.Length > 0) ? split1[0] : string.Empty;

                                categoryIDs.Add(id);
                            }
                        }
                    }

                    if (categories != null)
                    {
                        // Names and IDs are de-duplicated separately, so they stay paired by
                        // position only while neither list loses an item the other keeps.
                        List<string> processedCategories = categories.Distinct().ToList();
                        List<string> processedCategoryIDs = categoryIDs.Distinct().ToList();
                        // ExceptCategories is read in both branches, so it must be non-null
                        // whenever Properties is set.
                        if (ExceptAsOnly)
                        {
                            processedCategories.Clear();
                            processedCategoryIDs.Clear();

                            // We should thus only process (ie, accept) the categories that appear in ExceptCategories (and no others)

                            for (int i = 0; i < ExceptCategories.Count; i++)
                            {
                                string category = ExceptCategories[i];
                                string s = MultiLanguageUtil.TranslateStringID(category);
                                processedCategories.Add(s);

                                string[] split1 = StringUtil.SplitStringAfterChar(category, '|');
                                var id = (split1 != null && split1.Length > 0) ? split1[0] : string.Empty;

                                // Empty IDs are skipped, so in include-only mode the ID list can
                                // be shorter than the name list.
                                if (!string.IsNullOrEmpty(id))
                                {
                                    processedCategoryIDs.Add(id);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < ExceptCategories.Count; i++)
                            {
                                string category = ExceptCategories[i];
                                string s = MultiLanguageUtil.TranslateStringID(category);
                                // List.Remove drops only the first match, which is enough because
                                // the list was made distinct above.
                                processedCategories.Remove(s);

                                string[] split1 = StringUtil.SplitStringAfterChar(category, '|');
                                var id = (split1 != null && split1.Length > 0) ? split1[0] : string.Empty;

                                if (!string.IsNullOrEmpty(id))
                                {
                                    processedCategoryIDs.Remove(id);
                                }
                            }
                        }

                        categoryIDs = processedCategoryIDs;
                        categories = processedCategories;

                        List<CategoryItem> categoryItems = new List<CategoryItem>();
                        // index always equals p, so each CategoryItem's Index is its position in
                        // CategoryCollection, and OnFieldChanged relies on this.
                        int index = 0;
                        for (int p = 0; p < categories.Count; p++)
                        {
                            string icon = string.Empty;
                            if (CategoryIcons != null)
                            {
                                string categoryName = categories[p];
                                if (p < categoryIDs.Count)
                                {
                                    // TryGetValue sets icon to null when the ID has no entry. The
                                    // item keeps the empty string only when p is past the end of
                                    // the ID list.
                                    CategoryIcons.TryGetValue(categoryIDs[p], out icon);
                                }
                                categoryItems.Add(new CategoryItem(categoryName, icon, index));
                            }
                            else
                            {
                                categoryItems.Add(new CategoryItem(categories[p], icon, index));
                            }
                            index++;
                        }

                        // A new collection replaces the old one instead of being edited, and the
                        // selection stays null until a caller picks an item.
                        CategoryCollection = new ObservableCollection<CategoryItem>(categoryItems);
                    }

                }

            }
            finally
            {
                if (Properties != null)
                {
                    // Runs even if reading or filtering throws, so the handlers are reattached on
                    // every exit path.
                    Properties.PropertyInfoChanged += OnPropInfoChanged;
                    Properties.FieldChanged += OnFieldChanged;
                }
            }
        }

        public ObservableCollection<CategoryItem> CategoryCollection
        {
            get { return mCategoryCollection; }
            set
            {
                mCategoryCollection = value;
                NotifyPropertyChanged("CategoryCollection");
            }
        }
        private ObservableCollection<CategoryItem> mCategoryCollection;


        /// <summary>
        /// Only stored and announced here. Nothing in this class reads it.
        /// </summary>
        public bool IsCategoryNeeded
        {
            get { return mIsCategoryNeeded; }
            set
            {
                mIsCategoryNeeded = value;
                NotifyPropertyChanged("IsCategoryNeeded");
            }
        }
        private bool mIsCategoryNeeded;



        public void BuildProperties()
        {
            try
            {
                // The two-argument constructor covers all of Properties, not one category.
                SettingsDictionary = new DentalPropertyDictionary(Properties, false);
            }
            finally
            {
                // Raised even if the constructor throws, so bindings refresh against the unchanged
                // dictionary. On success it follows the setter's own notification.
                NotifyPropertyChanged("SettingsDictionary");
            }
        }

        private void OnFieldChanged(object sender, string prop)
        {
            if (string.IsNullOrEmpty(prop)) { return; }

            // Translated names may change with the language, so the list is rebuilt and the old
            // selection is restored by position rather than by reference.
            if (prop == "language")
            {
                var category = SelectedCategory;  // This may be only a work-around since there is no notification when the currently selected item is changed.
                GetAllCategories();    // Since the order of the categories may have been changed, update the Categories list box

                if (CategoryCollection != null && category != null)
                {
                    // If the old item had Index 2 and the new list has 5 items, item 2 is
                    // selected. If the new list has only 2 items, the selection becomes null.
                    SelectedCategory = category.Index >= 0 && category.Index < CategoryCollection.Count ? CategoryCollection[category.Index] : null;
                }
            }

            // A property-info change counts only when a field change follows it. The flag is
            // cleared before the rebuild so each info change triggers one rebuild.
            if (mPropInfoChanged)
            {
                mPropInfoChanged = false;
                OnSelectedCategoryChanged();
            }
        }

        private void OnPropInfoChanged(object sender, string prop)
        {
            // Only records the change. The dictionary is rebuilt on the next FieldChanged call.
            mPropInfoChanged = true;

        }

        private bool mPropInfoChanged = false;



        /// <summary>
        /// All callers here pass the property name explicitly, so the CallerMemberName default is
        /// not used by this class.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
