using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sylenix.Dental;
using zalviNor.DataBinding;
using zalviNor.Utilities;
using alroTia.Interaction.WPF;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentWPF.DataBinding
{
    /// <summary>
    /// Prepares the fixed parts one after the other, each through the modes its type needs:
    /// part type, part properties, milling and occlusal direction, then the preparation line
    /// (parts seated on a preparation), pontics (bridges), implant interface and screw hole
    /// (abutments) or feature curves (splints, models and dentures). With
    /// ContinueWorkflowAfterLastPrepareMode the modes end in "nextPart" (more parts follow) or
    /// "checkOK" (the last part).
    /// </summary>
    public class PrepareOperationViewModel : NotifyPropertyChangedBase
    {
        private readonly List<NestedPart> mFixedParts = new List<NestedPart>();
        private int mPartIndex = -1;
        private PrepareModeItem mSelectedPrepareMode;
        private ObservableCollection<PrepareModeItem> mPrepareModes = new ObservableCollection<PrepareModeItem>();
        private bool mIsOKEnabled = true;

        /// <summary>
        /// The modes of the current part end in "nextPart"/"checkOK".
        /// </summary>
        public bool ContinueWorkflowAfterLastPrepareMode { get; set; }

        /// <summary>
        /// Every part goes through the modes in their order (the mode buttons cannot be left).
        /// </summary>
        public bool IsWizardEnabled { get; set; } = true;

        /// <summary>
        /// The wizard starts with the first mode as soon as the parts are set.
        /// </summary>
        public bool StartWithAutomaticWizard { get; set; }

        /// <summary>
        /// The parts are prepared on their way into a blank.
        /// </summary>
        public bool IsLoadPartWorkflow { get; set; }

        private bool mIsFreeModeSelected;

        /// <summary>
        /// In free mode (no mode chosen) the selection brought a panel of its own.
        /// </summary>
        public bool IsFreeModeSelected
        {
            get { return mIsFreeModeSelected; }
            set { mIsFreeModeSelected = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// The feature objects the collection is prepared for; null for whole parts.
        /// </summary>
        public List<object> FeatureDataObjects { get; set; }

        /// <summary>
        /// The selection and model of the view the parts are prepared in.
        /// </summary>
        public ObjectSelection InitialSelection { get; private set; }
        public DomainModel InitialModel { get; private set; }

        public IReadOnlyList<NestedPart> FixedParts { get { return mFixedParts; } }

        public NestedPart CurrentPart { get { return mPartIndex >= 0 && mPartIndex < mFixedParts.Count ? mFixedParts[mPartIndex] : null; } }

        public bool IsOKEnabled { get { return mIsOKEnabled; } }

        /// <summary>
        /// The parts can be put into a blank: every part has a type.
        /// </summary>
        public bool CanLoadInBlank { get { return mFixedParts.Count > 0 && mFixedParts.All(p => p?.Part?.Type != null); } }

        public ObservableCollection<PrepareModeItem> PrepareModes
        {
            get { return mPrepareModes; }
            private set { mPrepareModes = value; NotifyPropertyChanged(); }
        }

        public PrepareModeItem SelectedPrepareMode
        {
            get { return mSelectedPrepareMode; }
            set
            {
                if (mSelectedPrepareMode == value)
                    return;
                mSelectedPrepareMode = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged(nameof(NextPrepareModeItem));
                NotifyPropertyChanged(nameof(NextPrepareModeLabel));
                NotifyPropertyChanged(nameof(PreviousPrepareModeLabel));
            }
        }

        private int SelectedIndex { get { return mSelectedPrepareMode == null ? -1 : PrepareModes.IndexOf(mSelectedPrepareMode); } }

        public PrepareModeItem NextPrepareModeItem
        {
            get
            {
                int next = SelectedIndex + 1;
                return next < PrepareModes.Count ? PrepareModes[next] : null;
            }
        }

        public PrepareModeItem PreviousPrepareModeItem
        {
            get
            {
                int previous = SelectedIndex - 1;
                return previous >= 0 && previous < PrepareModes.Count ? PrepareModes[previous] : null;
            }
        }

        public string NextPrepareModeLabel { get { return NextPrepareModeItem?.Label ?? string.Empty; } }
        public string PreviousPrepareModeLabel { get { return PreviousPrepareModeItem?.Label ?? string.Empty; } }

        /// <summary>
        /// The mode keys a part of the type goes through, in order.
        /// </summary>
        public static List<string> GetPrepareModeKeys(IPartType type)
        {
            List<string> keys = new List<string> { "partType" };
            if (type == null)
                return keys;
            keys.Add("partProps");
            keys.Add("mainDir");
            keys.Add("occDir");
            string id = type.IdentifierString ?? string.Empty;
            bool freeForm = new[] { "Bitesplint", "Model", "Denture", "Partial" }.Any(k => id.IndexOf(k, StringComparison.OrdinalIgnoreCase) >= 0);
            bool abutment = id.IndexOf("Abutment", StringComparison.OrdinalIgnoreCase) >= 0;
            if (freeForm)
            {
                keys.Add("featureCurve");
                return keys;
            }
            if (!abutment)
                keys.Add("prepLine");
            if (type.Construction == ConstructionType.Bridge)
                keys.Add("pontic");
            if (abutment)
            {
                keys.Add("implantInterface");
                keys.Add("hole");
            }
            return keys;
        }

        private static string LabelOf(string key)
        {
            switch (key)
            {
                case "partType": return MultiLanguageUtil.TranslateStringID("Compact_Mode_PartType", "Part type");
                case "partProps": return MultiLanguageUtil.TranslateStringID("Compact_Mode_PartProps", "Part properties");
                case "mainDir": return MultiLanguageUtil.TranslateStringID("Compact_Mode_MainDir", "Milling direction");
                case "occDir": return MultiLanguageUtil.TranslateStringID("Compact_Mode_OccDir", "Occlusal direction");
                case "prepLine": return MultiLanguageUtil.TranslateStringID("Compact_Mode_PrepLine", "Preparation line");
                case "pontic": return MultiLanguageUtil.TranslateStringID("Compact_Mode_Pontic", "Pontic");
                case "implantInterface": return MultiLanguageUtil.TranslateStringID("Compact_Mode_ImplantInterface", "Implant interface");
                case "hole": return MultiLanguageUtil.TranslateStringID("Compact_Mode_Hole", "Screw hole");
                case "featureCurve": return MultiLanguageUtil.TranslateStringID("Compact_Mode_FeatureCurve", "Feature curve");
                case "nextPart": return MultiLanguageUtil.TranslateStringID("Compact_NextPart", "Next part");
                default: return MultiLanguageUtil.TranslateStringID("General_OK", "OK");
            }
        }

        /// <summary>
        /// Builds the modes of the current part.
        /// </summary>
        private void BuildPrepareModes()
        {
            List<string> keys = GetPrepareModeKeys(CurrentPart?.Part?.Type);
            if (ContinueWorkflowAfterLastPrepareMode && CurrentPart != null)
                keys.Add(mPartIndex < mFixedParts.Count - 1 ? "nextPart" : "checkOK");
            PrepareModes = new ObservableCollection<PrepareModeItem>(keys.Select(k => new PrepareModeItem(k, LabelOf(k), "prepare_" + k)));
        }

        /// <summary>
        /// The parts to prepare; the first becomes the current one.
        /// </summary>
        public void SetFixedParts(List<NestedPart> parts)
        {
            mFixedParts.Clear();
            if (parts != null)
                mFixedParts.AddRange(parts.Where(p => p != null));
            mPartIndex = mFixedParts.Count > 0 ? 0 : -1;
            SelectedPrepareMode = null;
            BuildPrepareModes();
            if (StartWithAutomaticWizard)
                ChangeToNextPrepareMode();
        }

        public void ChangeToNextPrepareMode()
        {
            if (PrepareModes.Count == 0)
                BuildPrepareModes();
            SelectedPrepareMode = NextPrepareModeItem ?? SelectedPrepareMode;
        }

        public void ChangeToPreviousPrepareMode()
        {
            PrepareModeItem previous = PreviousPrepareModeItem;
            if (previous != null)
                SelectedPrepareMode = previous;
        }

        /// <summary>
        /// The part type was chosen: the modes of the new type follow.
        /// </summary>
        public void OnPartTypeDecision()
        {
            string key = SelectedPrepareMode?.ModeKey;
            BuildPrepareModes();
            mSelectedPrepareMode = PrepareModes.FirstOrDefault(m => m.ModeKey == key);
            NotifyPropertyChanged(nameof(SelectedPrepareMode));
            NotifyPropertyChanged(nameof(NextPrepareModeItem));
        }

        /// <summary>
        /// Goes on with the next part, from its first mode; after the last part the wizard is
        /// complete.
        /// </summary>
        public void OnNextPart()
        {
            if (mPartIndex < mFixedParts.Count - 1)
            {
                mPartIndex++;
                SelectedPrepareMode = null;
                BuildPrepareModes();
                ChangeToNextPrepareMode();
            }
            else
            {
                CompleteWizard();
            }
        }

        public delegate void WizardEventHandler(PrepareOperationViewModel sender);

        /// <summary>
        /// Every part is prepared.
        /// </summary>
        public event WizardEventHandler WizardCompleted;

        /// <summary>
        /// The preparation is closed (by OK or cancel).
        /// </summary>
        public event WizardEventHandler Closed;

        public void CompleteWizard()
        {
            WizardCompleted?.Invoke(this);
        }

        public void SetOKEnabled(bool enabled)
        {
            mIsOKEnabled = enabled;
            NotifyPropertyChanged(nameof(IsOKEnabled));
        }

        public void Execute_OK()
        {
            if (mIsOKEnabled)
                OnOK();
        }

        /// <summary>
        /// Ends the running command with its result kept.
        /// </summary>
        public void OnOK()
        {
            var handler = fmInterfaceBase.Commands.CommandHandler.GetInstance();
            handler?.CurrentCommand?.FireCommandEnded();
        }

        public void OnOKClose()
        {
            OnOK();
            SelectedPrepareMode = null;
        }

        public void OnCancel()
        {
            fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CurrentCommand?.CancelCommand();
        }

        public void OnClose()
        {
            fmInterfaceBase.Commands.CommandHandler.GetInstance()?.EndAllCommands();
            SelectedPrepareMode = null;
            Closed?.Invoke(this);
        }

        /// <summary>
        /// Takes the selection and model of the view the parts are prepared in.
        /// </summary>
        public void OnLoaded()
        {
            SceneView view = ModelViewHandler.Instance.CurrentSceneView;
            InitialModel = view?.Model;
            InitialSelection = view?.ModelView?.Selection;
        }

        /// <summary>
        /// Builds the modes when there are none yet; true when it did.
        /// </summary>
        public bool OnLoadedPost()
        {
            if (PrepareModes.Count > 0)
                return false;
            BuildPrepareModes();
            return true;
        }

        public void OnClosing()
        {
            SelectedPrepareMode = null;
            mFixedParts.Clear();
            mPartIndex = -1;
        }

        /// <summary>
        /// Only the current part is selected in the view.
        /// </summary>
        public void HandlePartVisiblity(WPFOpenGLModelView modelView)
        {
            if (modelView?.Selection == null || CurrentPart == null)
                return;
            modelView.Selection.Clear();
            modelView.Selection.Add(CurrentPart);
            modelView.Controller.SceneInvalid();
        }

        /// <summary>
        /// Shows all parts in the view.
        /// </summary>
        public void ZoomToParts(WPFOpenGLModelView modelView)
        {
            modelView?.Controller?.Scene?.ZoomAll();
            modelView?.Controller?.SceneInvalid();
        }
    }
}
