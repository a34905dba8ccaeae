/*
 * Defines commands that each open an edit panel for one kind of selected dental object. Every
 * sealed subclass of ShowEditPanel follows the same pattern: a static label built once and cached,
 * a static availability check that needs at least one free selected object of one specific type,
 * and an Execute override that inserts a newly created panel and reports success. The constructors
 * set the inherited interruption flags before any call. CanBeExecuted is static and marked new, so
 * it hides the base member rather than overriding it. Which check runs therefore depends on the
 * type the caller names, not on an instance.
 */
using System.Windows.Forms;

using Sylenix.ApplicationBase;
using Sylenix.Utils;
using Sylenix.Graphics;
using Sylenix.Graphics.Animation;

using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Common base for the edit-panel commands. It adds no state of its own, so the subclasses
    /// differ only in label, selection type and panel.
    /// </summary>
    public class ShowEditPanel : ShowOperation
    {
        /// <summary>
        /// The base version returns true without inserting a panel. Each subclass below overrides
        /// it, so an instance of ShowEditPanel itself shows nothing.
        /// </summary>
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            return true;
        }
    }
        
    public sealed class ShowSupportStructureEditPanel : ShowEditPanel
    {
        /// <summary>
        /// Static, so one label object is shared by all instances of this class. Each subclass
        /// declares its own field, so their labels stay separate.
        /// </summary>
        private static LocString mLabel = null;

        /// <summary>
        /// Allows the command to be interrupted while not cancelling it on interrupt. Every command
        /// in this document sets the same pair.
        /// </summary>
        public ShowSupportStructureEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        /// <summary>
        /// Builds the LocString on the first call and returns that same object afterwards. cc is
        /// not read, so the label is identical for every context.
        /// </summary>
        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext  cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Operation_SupportStructure_Edit", "Edit support structures");                
            }
            return mLabel;
        }

        /// <summary>
        /// Static and declared new, so it hides the base member instead of overriding it and is
        /// reached only through this class name. Returns false when no free SLMSupportStructure is
        /// selected.
        /// </summary>
        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.SLMSupportStructure>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            // A fresh panel instance is created on each execution, and the second argument is
            // false, as in every sibling command.
            InsertPanel(new OperationSupportStructureEditPanel(), false);
            return true;
        }
    }

    /// <summary>
    /// Same pattern as the support structure command, keyed to LabeledTag selections.
    /// </summary>
    public sealed class ShowLabeledTagEditPanel : ShowEditPanel
    {
        private static LocString mLabel = null;

        public ShowLabeledTagEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext  cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Operation_LabeledTag_Edit", "Edit labeled tags");                
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.LabeledTag>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            InsertPanel(new OperationLabeledTagEditPanel(), false);
            return true;
        }
    }

    /// <summary>
    /// Same pattern, keyed to PartTag selections, with its own label key and panel type.
    /// </summary>
    public sealed class ShowTagEditPanel : ShowEditPanel
    {
        private static LocString mLabel = null;

        public ShowTagEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext  cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Operation_Tag_Edit", "Edit tags");                
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.PartTag>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            InsertPanel(new OperationTagEditPanel(), false);
            return true;
        }
    }

    /// <summary>
    /// Same pattern, enabled only when a free Connector is selected.
    /// </summary>
    public sealed class ShowConnectorEditPanel : ShowEditPanel
    {
        private static LocString mLabel = null;

        public ShowConnectorEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Operation_EditConnectors", "Edit connectors");                
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.Connector>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            InsertPanel(new OperationConnectorEditPanel(), false);
            return true;
        }
    }

    /// <summary>
    /// Same pattern, enabled only when a free SinterPin is selected.
    /// </summary>
    public sealed class ShowSinteringPinEditPanel : ShowEditPanel
    {
        private static LocString mLabel = null;

        public ShowSinteringPinEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Operation_EditSinteringPins", "Edit sintering pins");                
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.SinterPin>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            InsertPanel(new OperationSinteringPinEditPanel(), false);
            return true;
        }
    }

    /// <summary>
    /// Same pattern, enabled only when a free SinterFrame is selected.
    /// </summary>
    public sealed class ShowSinterFrameEditPanel : ShowEditPanel
    {
        private static LocString mLabel = null;

        public ShowSinterFrameEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Operation_EditSinterFrames", "Edit sinter frames");                
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.SinterFrame>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            InsertPanel(new OperationSinterFrameEditPanel(), false);
            return true;
        }
    }

    /// <summary>
    /// Same pattern, enabled only when a free Bar is selected.
    /// </summary>
    public sealed class ShowBarEditPanel : ShowEditPanel
    {
        private static LocString mLabel = null;

        public ShowBarEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Form_Operation_EditBars", "Edit bars");                
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.Bar>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            InsertPanel(new OperationBarEditPanel(), false);
            return true;
        }
    }

    /// <summary>
    /// Same pattern, enabled only when a free PrepLine is selected.
    /// </summary>
    public sealed class ShowPrepLineEditPanel : ShowEditPanel
    {
        private static LocString mLabel = null;

        public ShowPrepLineEditPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (mLabel == null)
            {
                // The label key carries the Menu_ prefix instead of the Form_Operation_ prefix
                // used by the sibling commands.
                mLabel = new LocString ("Menu_Prep_EditParams", "Edit margin line parameters");                
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext  cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
        }
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            InsertPanel(new OperationPrepLineEditPanel(), false);
            return true;
        }
    }
}
