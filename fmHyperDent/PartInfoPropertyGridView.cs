/*
 * Shows the user properties of a single selected nested part in a property grid panel and writes
 * edits made in the grid back to that part. The Selection setter and the selection's added,
 * removed and cleared events all lead to UpdateGrid. UpdateGrid unhooks the previous part and
 * property object, fills a fresh property object with the part's visible values and with computed
 * height, folder, type and template entries, and then hooks both sides again. Grid edits reach the
 * part's UserProperties through PartInfoProperties_FieldChanged, and changes to a few part fields
 * trigger a rebuild. Selections of any size other than one fall back to default read-only
 * properties, and Dispose removes the subscriptions made along the way.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.Components;
using fmInterfaceBase.AppLogic;
using fmGraphics;

namespace fmHyperDent
{
    public class PartInfoPropertyGridView : InfoPropertyGridView
    {
        /// <summary>
        /// While this is true, UpdateGrid returns without rebuilding, so a selection or part change
        /// during a mouse press leaves the grid as it is until the next UpdateGrid call.
        /// </summary>
        public bool IsMousePressed
        {
            set { isMousePressed = value; }
        }

        // The underlying ObjectSelection instance
        private ObjectSelection mSelection = null;
        /// <summary>
        /// Swapping the selection moves the three event subscriptions from the old instance to the
        /// new one before rebuilding. Assigning the same instance again does nothing, and assigning
        /// null shows the default read-only properties.
        /// </summary>
        public ObjectSelection Selection
        {
            get { return mSelection; }
            set
            {
                if (mSelection != value)
                {
                    if (mSelection != null)
                    {
                        mSelection.ObjectAdded -= new ObjectAddedHandler(mSelection_ObjectAdded);
                        mSelection.ObjectRemoved -= new ObjectRemovedHandler(mSelection_ObjectRemoved);
                        mSelection.Cleared -= new ClearedHandler(mSelection_Cleared);
                    }
                    mSelection = value;
                    if (mSelection != null)
                    {
                        mSelection.ObjectAdded += new ObjectAddedHandler(mSelection_ObjectAdded);
                        mSelection.ObjectRemoved += new ObjectRemovedHandler(mSelection_ObjectRemoved);
                        mSelection.Cleared += new ClearedHandler(mSelection_Cleared);
                    }
                    UpdateGrid();
                }
            }
        }

        // The selected part.
        private NestedPart mSelectedPart = null;
        private DomainModel mModel = null;
        /// <summary>
        /// Docked grid panel created in InitializeFMDentalPropertyGridView during construction.
        /// UpdateGrid dereferences it without a null check, so it must exist before the first
        /// rebuild.
        /// </summary>
        private PropertyGridPanelFMDentalProp propGrid = null;


        /* Check if this info panel is editable, 
         * - so far only for the 'Manual workflow'
         * 
         */
        private bool isEditable = true;
        private bool isMousePressed = false;

        /// <summary>
        /// Records whether PartInfoProperties_FieldChanged is attached to mCurrentProps, so that
        /// only an object that was actually hooked gets unhooked. The read-only fallback object is
        /// never hooked.
        /// </summary>
        private bool mCurrentPropsFieldChangedRegistered = false;
        /// <summary>
        /// Property object shown in the grid. UpdateGrid creates it anew on every rebuild and does
        /// not reuse it.
        /// </summary>
        private Sylenix.Dental.Properties mCurrentProps = null;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose(true).
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Stores the model and builds the child controls. No selection is attached until Selection
        /// is assigned.
        /// </summary>
        public PartInfoPropertyGridView(DomainModel model)
        {
            mModel = model;
            InitializeComponent();
        }
        #region "Private"

        /// <summary>
        /// Builds the grid once with default read-only properties, so the panel has rows before any
        /// part is selected, and sets the sizing fields of the base view.
        /// </summary>
        private void InitializeFMDentalPropertyGridView(
            )
        {
            // The PartInformationSet is disposed as soon as the properties have been created; only
            // the created property object is kept.
            using (PartInformationSet data = new PartInformationSet())
            {
                IProperties defaultReadonlyProps =
                    data.CreateDefaultReadonlyProperties();
                propGrid =
                    new PropertyGridPanelFMDentalProp(defaultReadonlyProps, false, true);
                Controls.Add(propGrid);
                propGrid.Dock = DockStyle.Fill;
                propGrid.Margin = new Padding(0);
                Margin = new Padding(0);
                propGrid.EnableHelpRow(false);
            }
            // If the global is unset, the grid stays editable. When it is set, it must hold a
            // bool, because it is cast directly.
            object val = AppGlobals.Instance().GetValue("partButtonSetInfoVisible");
            if (val != null)
                isEditable = (bool)val;
            mSmallFactor = fmInterfaceBase.Globals.StandardControlMarginSize;
            mMaxTextWidth = 0;
            // Widths scale with the current horizontal scale factor. For example, a factor of 1.5
            // gives maxWidthContent 300 and addWidthContent 9.
            maxWidthContent = (int)(200 * mCurrentScaleFactor.Width);
            addWidthContent = (int)(6 * mCurrentScaleFactor.Width);
        }

        #endregion








        // Handler for ObjectSelection changes
        private void mSelection_ObjectAdded(object sender, object obj)
        {
            // The added or removed object itself is ignored; the grid is rebuilt from the whole
            // current selection.
            UpdateGrid();
        }

        private void mSelection_ObjectRemoved(object sender, object obj)
        {
            UpdateGrid();
        }

        private void mSelection_Cleared(object sender)
        {
            UpdateGrid();
        }
         
        /// <summary>
        /// Hooks or unhooks OnPart_FieldChanged on the current part only, and does nothing when no
        /// part is selected. Each call with true adds one more subscription and each call with
        /// false removes one, so calls should come in pairs.
        /// </summary>
        public void SetUpdateEnabled(bool enabled)
        {
            if (mSelectedPart != null)
            {
                if (enabled)
                {
                    mSelectedPart.FieldChanged += new FieldChangedHandler(OnPart_FieldChanged);
                }
                else
                {
                    mSelectedPart.FieldChanged -= new FieldChangedHandler(OnPart_FieldChanged);
                }
            }
        }
         
        /// <summary>
        /// Returns the height of the first row only, not a sum over rows, and zero before the grid
        /// exists.
        /// </summary>
        public override int GetRowsTotalHeight()
        {
            if (propGrid == null)
                return 0;
            return propGrid.GetRowHeight(0);
        }

        /// <summary>
        /// Skipped while the base view is still initializing or when the grid is missing.
        /// </summary>
        protected override void AdjustTextColumnWidth()
        {
            if (propGrid == null || initializeGrid)
                return;
            propGrid.SetColumnWidth();
        }

        /// <summary>
        /// Rebuilds the grid content from the current selection. isInBuildMode acts as a reentrancy
        /// guard: any nested call made while it is set returns immediately.
        /// </summary>
        public void UpdateGrid()
        {
            // Can happen because form is shown before part loading is finished.
            if (isInBuildMode || isMousePressed)
                return;

            isInBuildMode = true;

            // Clear rows                      
            ClearRows();

            // Starts editable. The read-only state is decided again below only when a single part
            // with a Part is found.
            propGrid.SetReadOnly(false);

            // Set current object pointers to null

            if (mSelectedPart != null && mSelectedPart.Messages != null)
            {
                // Unhooking before the reference is dropped keeps the old part from calling into
                // this view after the selection moves on.
                mSelectedPart.FieldChanged -= new FieldChangedHandler(OnPart_FieldChanged);
                mSelectedPart = null;
            }

            if (mCurrentProps != null)
            {
                if (mCurrentPropsFieldChangedRegistered)
                    mCurrentProps.FieldChanged -= new FieldChangedHandler(PartInfoProperties_FieldChanged);
            }
            // Reset unconditionally, so the flag always describes the object about to be created.
            mCurrentPropsFieldChangedRegistered = false;

            mCurrentProps = null;

            // Get the selected part. This is only effective when only one object is selected.
            if (mSelection != null && mSelection.GetObjects().Length == 1)
            {
                // A selected object that is not a NestedPart yields null here, which leads to the
                // read-only fallback below.
                mSelectedPart = mSelection.GetObjects()[0] as NestedPart;

                if (mSelectedPart != null && mSelectedPart.Part != null)
                {
                    // Check if this part is already in production
                    // means that it has been sent to 'Mill'
                    bool readOnly =
                        mSelectedPart.ProcessStatus != ProcessStatus.Initialized || !isEditable;
                    // A part whose ProcessStatus has moved past Initialized cannot be edited, and
                    // the global switch read at start-up can make every part read-only.
                    propGrid.SetReadOnly(readOnly);

                    // Register for any data changes 
                    mSelectedPart.FieldChanged +=
                        new FieldChangedHandler(OnPart_FieldChanged);

                    Sylenix.Dental.PartInformation[] pi = null;

                    using (PartInformationSet data = new PartInformationSet())
                    {
                        // Retrieve the default property object
                        mCurrentProps = data.CreateDefaultPropertyObject();
                        // pi lists the descriptors of all known part properties; they decide which
                        // values the loop below copies.
                        pi = data.GetAll();
                    }

                    Sylenix.Dental.Properties ours =
                        mSelectedPart.Part.UserProperties;

                    if (mCurrentProps != null && ours != null && pi != null)
                    {

                        // A descriptor is copied when it is visible or mandatory, so a hidden
                        // mandatory property is still filled. Names are lowercased both for lookup
                        // and for storage, and a property with no value on the part keeps its
                        // default in mCurrentProps.
                        for (int i = 0; i < pi.Length; i++)
                        {
                            // Only show the ones that need to be shown...
                            if (!pi[i].Hidden || pi[i].Mandatory)
                            {
                                object val = ours.GetValue(pi[i].Name.ToLower());

                                // Be sure to only set values that exist
                                if (val != null)
                                {
                                    mCurrentProps.SetValue(pi[i].Name.ToLower(), val);
                                }
                            }
                        }

                        // Add the required height as extra information.
                        string heightString =
                            // format the height value to use the 
                            // apropriate number of decimal
                            MultiLanguageUtil.FormatDecimalNumber(
                                mSelectedPart.RequiredHeight,
                                Globals.NrDecimalDigits())

                            + " " +

                            MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm");


                        // partheight is the formatted required height, a space, and the translated
                        // millimetre unit. For example, a number formatted as 12.50 with the unit
                        // mm gives "12.50 mm".
                        mCurrentProps.SetValue("partheight", heightString);

                        string modelPath =
                            mSelectedPart.Part.ModelPath;

                        mCurrentProps.SetValue("partfolder", modelPath);

                        // The null-conditional chain makes a part without a type show an empty
                        // string instead of throwing.
                        string partType =
                            mSelectedPart?.Part?.Type?.DisplayString ?? string.Empty;

                        mCurrentProps.SetValue("parttype", partType);

                        // parttemplate holds one of four values: the base profile name when the
                        // strategy equals its base profile, that name plus a translated modified
                        // marker when it differs, a translated no-name text when there is no base
                        // profile, or empty when the part has no mill strategy.
                        string partTemplate = "";
                        MillStrategy millStrategy = mSelectedPart?.MillStrategy;
                        if (millStrategy != null)
                        {
                            if (millStrategy.BaseProfile != null)
                            {
                                if (millStrategy.IsEqualToBaseProfile())
                                    partTemplate = millStrategy.BaseProfile.Name;
                                else
                                    partTemplate = millStrategy.BaseProfile.Name + " " +
                                        MultiLanguageUtil.TranslateStringID("Milling_Template_Modified", "( modified )");
                            }
                            else
                                partTemplate =
                                    MultiLanguageUtil.TranslateStringID("General_NoName", "No name");
                        }
                        else
                            partTemplate = "";


                        mCurrentProps.SetValue("parttemplate", partTemplate);

                        // Hooked only after every value has been set, so filling the object above
                        // does not write back into the part's UserProperties.
                        mCurrentProps.FieldChanged += new FieldChangedHandler(PartInfoProperties_FieldChanged);
                        mCurrentPropsFieldChangedRegistered = true;
                    }
                }
            }

            // No property object was created above, either because the selection is not exactly
            // one object or because that object is not a part with a Part. In that case the grid
            // shows default read-only properties.
            if (mCurrentProps == null)
            {
                using (PartInformationSet data = new PartInformationSet())
                {
                    mCurrentProps = data.CreateDefaultReadonlyProperties();
                }
            }

            propGrid.SetProperties(mCurrentProps);

            // Cleared only at the end, so every call arriving while the grid is being filled is
            // ignored.
            isInBuildMode = false;
        }

        // Signal that the data has changed in the grid.
        private void PartInfoProperties_FieldChanged(object sender, string fieldname)
        {
            // Check if a part is attached.
            if (sender == null || fieldname == string.Empty ||
                mSelectedPart == null ||
                mSelectedPart.Part == null || mSelectedPart.Part.UserProperties == null)
                return;

            // Copies the edited field from the grid's property object into the part's
            // UserProperties under the same name. Null values and empty field names are not
            // written.
            Sylenix.Dental.Properties source = sender as Sylenix.Dental.Properties;

            if (source == null)
                return;

            object val = source.GetValue(fieldname);

            if (val == null) return;

            if (mSelectedPart.Part.UserProperties != null)
            {
                mSelectedPart.Part.UserProperties.SetValue(fieldname, val);
            }


            // After the part has changed, the application form is asked to refresh its UI builder.
            Globals.GetApplicationForm().UpdateUIBuilder();
        }


        // This methods handles changes to the Part Object
        protected void OnPart_FieldChanged(object sender, string fieldname)
        {

            // Only these five field names lead to a rebuild, compared exactly and
            // case-sensitively; any other part change is ignored here.
            if (fieldname == "millstrategyname" ||
                fieldname == "requiredheight" ||
                fieldname == "userlocked" ||
                fieldname == "systemlocked" ||
                fieldname == "processstatus")
            {

                // These fields are not always visible in the UI
                // when they change. Force an update.
                UpdateGrid();
            }
        }

        /// <summary>
        /// Reads the single selected part again and walks its user property names. It translates
        /// each name to find its PropertyInfo, skipping null names, names without info, and info
        /// marked disabled or constant.
        /// </summary>
        protected override void SaveInfoProperties()
        {
            if (mSelection != null && mSelection.GetObjects().Length == 1)
            {
                // mSelectedPart is reassigned here from the current selection, and the event
                // subscriptions stay as UpdateGrid set them.
                mSelectedPart = mSelection.GetObjects()[0] as NestedPart;

                if (mSelectedPart != null && mSelectedPart.Part != null)
                {
                    Sylenix.Dental.Properties ours =
                        mSelectedPart.Part.UserProperties;

                    if (ours != null)
                    {
                        string[] names = ours.GetProperties();

                        if (names != null && names.Length > 0)
                        {
                            foreach (string name in names)
                            {
                                if (name == null)
                                {
                                    continue;
                                }

                                // Translate the name
                                string param =
                                    MultiLanguageUtil.TranslateStringID(name).ToLower();

                                PropertyInfo info =
                                    ours.GetInfo(param);

                                if (info == null)
                                {
                                    continue;
                                }

                                if (info.IsDisabled || info.IsConstant)
                                {
                                    continue;
                                }

                                string display =
                                    MultiLanguageUtil.TranslateStringID(info.Label.GetString()).ToLower();

                                string type =
                                    info.Type;

                                if (type == "string")
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        #region IDisposable Members
        /// <summary>
        /// The finalizer passes false, so event unhooking and component disposal happen only
        /// through an explicit Dispose.
        /// </summary>
        ~PartInfoPropertyGridView()
        {
            Dispose(false);
        }

        /// <summary>
        /// Hides rather than overrides the base Dispose. It runs the full cleanup and tells the
        /// garbage collector to skip the finalizer.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Returns immediately on any call after the first, so subscriptions are removed and
            // the base is disposed only once.
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                if (components != null) { components.Dispose(); }

                if (mSelection != null)
                {
                    mSelection.ObjectAdded -= new ObjectAddedHandler(mSelection_ObjectAdded);
                    mSelection.ObjectRemoved -= new ObjectRemovedHandler(mSelection_ObjectRemoved);
                    mSelection.Cleared -= new ClearedHandler(mSelection_Cleared);
                }

                if (mCurrentProps != null)
                {
                    if (mCurrentPropsFieldChangedRegistered)
                        mCurrentProps.FieldChanged -= new FieldChangedHandler(PartInfoProperties_FieldChanged);
                }

                if (mSelectedPart != null)
                {
                    mSelectedPart.FieldChanged -= new FieldChangedHandler(OnPart_FieldChanged);
                }
            }

            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }
        #endregion "Dispose Pattern"

        /// <summary>
        /// The container is created before the grid panel is built, and AutoScaleMode is set
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            InitializeFMDentalPropertyGridView();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
