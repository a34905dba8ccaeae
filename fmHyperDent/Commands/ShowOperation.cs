using System;
using System.Windows.Forms;
using System.Collections.Generic;

using InfoBox;
using fmGraphics;

using fmInterfaceBase;
using fmInterfaceBase.Windows;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Slots;
using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Commands
{
    using UserQueries;
    using Sylenix.Utils;
    using Sylenix.Dental;
    using Sylenix.Growl.Dental;
    using System.Collections.Generic;
    using System.Linq;
    using Sylenix.AppBase;
    using Sylenix.Dental.Utils;

    /// <summary>
    /// show dialog for nonstandard operation
    /// </summary>
    public class ShowOperation : Command
    {
        #region member variables

        /// <summary>
        /// Handling the "show Window" event
        /// </summary>
        /// <param name="panel">the panel to show</param>
        /// <param name="saveRestoreView">
        /// if <code>true</code> the view in the current window will also be saved
        /// </param>
        public delegate void ShowOperationWindowHandler(
            OperationBasePanel panel,
            bool saveRestoreView);

        /// <summary>
        /// The event that shows a panel in main window
        /// </summary>
        public static event ShowOperationWindowHandler ShowOperationWindowEvent;

        /// <summary>
        /// Call this function if you want to show an operation panel in the
        /// main form.
        /// </summary>
        /// <param name="panel">
        /// the panel that will appear in the view section of the main window
        /// </param>
        /// <param name="saveRestoreView">
        /// if <code>true</code> the view will be saved before the panel is
        /// shown; when the panel is closed the view will be restored
        /// to its previous state.
        /// </param>
        protected void InsertPanel(
            OperationBasePanel panel,
            bool saveRestoreView)
        {
            // With no subscriber, the panel is silently not shown.
            if (ShowOperationWindowEvent != null)
            {
                ShowOperationWindowEvent(panel, saveRestoreView);
            }
        }

        /// <summary>
        /// Call this function if you want to show an operation panel in the
        /// main form from a static member function like PerformGlobalPreparation
        /// </summary>
        /// <param name="panel">
        /// the panel that will appear in the view section of the main window
        /// </param>
        /// <param name="saveRestoreView">
        /// if <code>true</code> the view will be saved before the panel is
        /// shown; when the panel is closed the view will be restored
        /// to its previous state.
        /// </param>
        public static void InsertPanelStatic(
            OperationBasePanel panel,
            bool saveRestoreView)
        {
            // Static twin of InsertPanel for callers with no command instance; it raises the same
            // event.
            if (ShowOperationWindowEvent != null)
            {
                ShowOperationWindowEvent(panel, saveRestoreView);
            }
        }


        /// <summary>
        /// Different parent-child hierarchy when changing panels,
        /// since the ReplacePanels command restores the old view when
        /// removing a panel, ChildToParent panel switches will remove
        /// the child first because the restore actions must happen in
        /// reverse order for the viw to be restored properly
        /// </summary>
        public enum OperPanelHierarchy
        {
            /// <summary>
            /// a child panel opens, current panel stays open
            /// example: clicking in browser while in preparation window
            /// </summary>
            ParentToChild,

            /// <summary>
            /// the child panel is only finished when a parent panel opens anyway
            /// example: opening a preparation sub window while the browser is open
            /// </summary>
            ChildToParent
        }

        /// <summary>
        /// Handling the "change panel" event
        /// </summary>
        /// <param name="panel">the panel to show</param>
        /// <param name="saveRestoreView">
        /// if <code>true</code> the view in the current window
        /// will also be saved, on replacing back the same view
        /// will be reselected
        /// </param>
        /// <param name="panelHier">
        /// the relation between the panel that is closed and the panel that
        /// is opened, relevant for operation.procedure.systemvariable</param>
        public delegate void ChangeOperationWindowHandler(
            OperationBasePanel panel,
            bool saveRestoreView,
            OperPanelHierarchy panelHier);

        /// <summary>
        /// The event that shows a panel in main window
        /// </summary>
        public static event ChangeOperationWindowHandler ChangeOperationWindowEvent;

        /// <summary>
        /// Call this function if you want to show an operation panel in the
        /// main form.
        /// </summary>
        /// <param name="panel">
        /// the panel that will appear in the view section of the main window
        /// </param>
        /// <param name="saveRestoreView">
        /// if <code>true</code> the view will be saved before the panel is
        /// shown; when the panel is closed the view will be restored
        /// to its previous state.
        /// </param>
        protected void ChangePanel(
            OperationBasePanel panel,
            bool saveRestoreView,
            OperPanelHierarchy panelHier)
        {
            // With no subscriber, the panel change is silently dropped.
            if (ChangeOperationWindowEvent != null)
            {
                ChangeOperationWindowEvent(panel, saveRestoreView, panelHier);
            }
        }

        /// <summary>
        /// Call this function if you want to show an operation panel in the
        /// main form in a static environment.
        /// </summary>
        /// <param name="panel">
        /// the panel that will appear in the view section of the main window
        /// </param>
        /// <param name="saveRestoreView">
        /// if <code>true</code> the view will be saved before the panel is
        /// shown; when the panel is closed the view will be restored
        /// to its previous state.
        /// </param>
        /// <param name="panelHier">
        /// ParentToChild if the new panel opens a dialog window over the current panel,
        /// ChildToParent if the new panel removes a dialog window over the current panel</param>
        public static void ChangePanelStatic(
            OperationBasePanel panel,
            bool saveRestoreView,
            OperPanelHierarchy panelHier)
        {
            if (ChangeOperationWindowEvent != null)
            {
                ChangeOperationWindowEvent(panel, saveRestoreView, panelHier);
            }
        }


        #endregion

        #region static methods

        /// <summary>
        /// static method to check if command executable in the given context
        /// </summary>
        /// <param name="cc">CommandContext instance</param>
        /// <returns>true if execution is possible</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Reads cc with no null check, so the context must not be null.
            return cc.IsExactlyOneFreeObjectSelected<NestedPart>();
        }

        #endregion

        #region virtual members of Command base class

        /// <summary>
        /// override this function for functionality in your command
        /// should not be implemented by derived classes
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if the command was executed</returns>
        public override bool Execute(CommandContext cc)
        {

            // The base does nothing; each derived command shows its own panel.
            return true;
        }
        #endregion

    }

    /// <summary>
    /// Show the milling direction panel
    /// </summary>
    public sealed class ShowOperationMillingDirection : ShowOperation
    {

        #region member variables

        /// <summary>
        /// label used in menus and buttons
        /// </summary>
        private static LocString mLabel;

        #endregion

        #region virtual functions

        /// <summary>
        /// Get commands that are valid in conjunction
        /// with this comamnd in the current context
        /// </summary>
        /// <param name="cc">the Context that may contain commands</param>
        /// <returns>A list of types, null if none</returns>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<Type> list = base.GetValidCommandsInContext(cc);

            // Keeps setting the buccal direction valid while the milling direction panel is open.
            list.Add(typeof(SetBuccalDirection));

            return list;
        }

        #endregion

        #region public instatiation
        /// <summary>
        /// public instantiation
        /// </summary>
        public ShowOperationMillingDirection()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        #endregion

        #region static members

        /// <summary>
        /// Get the text notation that is to appear on buttons etc.
        /// Since this function is also used when translation the command into
        /// a button, this function should be robust even when the
        /// CommandContext is null.
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>the text notation</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString(
                    "Form_Operation_SetMillingDir", "Set milling direction");
            }
            return mLabel;
        }

        /// <summary>
        /// Is it allowed to exeute the command
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if all conditions for execution are met</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Needs exactly one free part selected, and that part must allow setting its main
            // direction.
            var part = cc.ExactlyOneFreeObjectSelected<NestedPart>();
            
            if(part != null)
            {
                if (!part.SetMainDirAllowed)
                    return false;
                return true;
            }

            return false;
        }

        #endregion

        #region virtual functions

        /// <summary>
        /// override this function for functionality in your command
        /// If this function returns false, the caller does not know about
        /// this circuimstance and continues as if
        /// the function returned true
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if the command was executed</returns>
        public override bool Execute(CommandContext cc)
        {
            // true saves the current view so it is restored when the panel closes.
            InsertPanel(new OperationMillingDirectionPanel(), true);
            return true;
        }
        #endregion

    }

    /// <summary>
    /// Show the part type change panel
    /// </summary>
    public sealed class ShowOperationPartType : ShowOperation
    {
        #region member variables

        /// <summary>
        /// label used in menus and buttons
        /// </summary>
        private static LocString mLabel;

        #endregion

        #region public instatiation
        /// <summary>
        /// public instantiation
        /// </summary>
        public ShowOperationPartType()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            // Messages are not updated at once; the success text holds placeholder [p1] for the
            // new type name.
            commandMessage.UpdateImmediately = false;
            
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_ChangePartType_ErrorMessage", "Could not change part type.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_ChangePartType_MainMessage", "Changed part type to '[p1]'.");

            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
        }

        #endregion

        #region static members

        /// <summary>
        /// Get the text notation that is to appear on buttons etc.
        /// Since this function is also used when translation the command into
        /// a button, this function should be robust even when the
        /// CommandContext is null.
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>the text notation</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString(
                    "Form_Dialog_ChangePartType", "Change type");
            }
            return mLabel;
        }

        /// <summary>
        /// Is it allowed to exeute the command
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if all conditions for execution are met</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            bool result = false;

            // Enabled when at least one selected free part is shown in the browser; null parts and
            // hidden parts are skipped.
            List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            if (parts != null)
            {
                foreach (NestedPart part in parts)
                {
                    if (part == null)
                    {
                        continue;
                    }
                    if (!part.ShowInBrowser)
                    {
                        continue;
                    }

                    result = true;
                    break;
                }
            }

            return result;
        }

        #endregion

        #region virtual functions

        /// <summary>
        /// Pre-execution tasks for command execution
        /// </summary>
        /// <remarks>
        /// implement preparation here
        /// If this function returns 'false', Execute() will not be called
        /// </remarks>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>'true' if execution should go on</returns>
        public override bool PreExecute(CommandContext cc)
        {
            // Re-checks the selection at run time, so the panel never opens when no visible part
            // is selected.
            if (!CanBeExecuted(cc))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// override this function for functionality in your command
        /// If this function returns false, the caller does not know about
        /// this circuimstance and continues as if
        /// the function returned true
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if the command was executed</returns>
        public override bool Execute(CommandContext cc)
        {
            // true saves the current view so it is restored when the panel closes.
            InsertPanel(new OperationPartTypePanel(), true);
            return true;
        }
        #endregion

    }

    /// <summary>
    /// Show the part intended properties change panel
    /// </summary>
    public sealed class ShowOperationIntendedProperties : ShowOperation
    {
        #region member variables

        /// <summary>
        /// label used in menus and buttons
        /// </summary>
        private static LocString mLabel;

        #endregion

        #region public instatiation
        /// <summary>
        /// public instantiation
        /// </summary>
        public ShowOperationIntendedProperties()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            // Only a lock message is set here, with no error or success text.
            commandMessage.UpdateImmediately = false;

            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;

        }

        #endregion

        #region static members

        /// <summary>
        /// Get the text notation that is to appear on buttons etc.
        /// Since this function is also used when translation the command into
        /// a button, this function should be robust even when the
        /// CommandContext is null.
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>the text notation</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString(
                    "Form_Dialog_ChangePartIntendedProperties", "Change part intended properties");
            }
            return mLabel;
        }

        /// <summary>
        /// Get the icon name to be used instead of the command name
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>the icon name in CommandHandler, null if none</returns>
        public static string GetIconName(CommandContext cc)
        {
            return "edit_24";
        }

        /// <summary>
        /// Is it allowed to exeute the command
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if all conditions for execution are met</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            bool result = false;

            // Same rule as for the part type: at least one selected free part that is shown in the
            // browser.
            List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            if (parts != null)
            {
                foreach (NestedPart part in parts)
                {
                    if (part == null)
                    {
                        continue;
                    }
                    if (!part.ShowInBrowser)
                    {
                        continue;
                    }

                    result = true;
                    break;
                }
            }

            return result;
        }

        #endregion

        #region virtual functions

        /// <summary>
        /// Pre-execution tasks for command execution
        /// </summary>
        /// <remarks>
        /// implement preparation here
        /// If this function returns 'false', Execute() will not be called
        /// </remarks>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>'true' if execution should go on</returns>
        public override bool PreExecute(CommandContext cc)
        {
            // Re-checks the selection at run time, since it may have changed after the button was
            // enabled.
            if (!CanBeExecuted(cc))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// override this function for functionality in your command
        /// If this function returns false, the caller does not know about
        /// this circuimstance and continues as if
        /// the function returned true
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if the command was executed</returns>
        public override bool Execute(CommandContext cc)
        {
            InsertPanel(new OperationPartIntendedPropertiesPanel(), true);
            return true;
        }
        #endregion

    }

    /// <summary>
    /// Show the undercut panel
    /// </summary>
    public sealed class ShowOperationUndercutPanel : Command
    {
        #region member variables

        /// <summary>
        /// caches the toolbar visible state
        /// </summary>
        private static bool? mShow_Undercut = null;

        /// <summary>
        /// label used in menus and buttons
        /// </summary>
        private static LocString mLabel;

        #endregion

        #region public instatiation
        /// <summary>
        /// public instantiation
        /// </summary>
        public ShowOperationUndercutPanel()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        #endregion

        #region static members

        /// <summary>
        /// Get the text notation that is to appear on buttons etc.
        /// Since this function is also used when translation the command into
        /// a button, this function should be robust even when the
        /// CommandContext is null.
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>the text notation</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString(
                    "Command_SetUndercutMode_Label", "Handle undercuts");
            }
            return mLabel;
        }

        /// <summary>
        /// Is it allowed to exeute the command
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if all conditions for execution are met</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Needs exactly one free part selected.
            NestedPart part = cc.ExactlyOneFreeObjectSelected<NestedPart>();
            if (part != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Visibility is read from the app settings once and then cached for the process; a later
        /// change to "opButtonUndercutVisible" is not seen. A missing setting or missing
        /// application means visible.
        /// </summary>
        public static bool CanBeShown(
            fmInterfaceBase.Commands.CommandContext cc)
        {
            if (mShow_Undercut == null)
            {
                var app = Sylenix.AppBase.Application.Instance?.AppSettings;
                var temp = app?.GetValue("opButtonUndercutVisible");
                // A stored value that is not a bool would throw on this cast.
                mShow_Undercut = temp != null ? (bool)temp : true;
            }

            return (bool)mShow_Undercut;
        }
        #endregion

        #region virtual functions

        /// <summary>
        /// Get commands that are valid in conjunction
        /// with this comamnd in the current context
        /// </summary>
        /// <param name="cc">the Context that may contain commands</param>
        /// <returns>A list of types, null if none</returns>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            // Keeps EditUndercuts valid while this command runs.
            List<Type> list = base.GetValidCommandsInContext(cc);

            list.Add(typeof(EditUndercuts));

            return list;
        }

        /// <summary>
        /// override this function for functionality in your command
        /// If this function returns false, the caller does not know about
        /// this circuimstance and continues as if
        /// the function returned true
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if the command was executed</returns>
        public override bool Execute(CommandContext cc)
        {
            CommandHandler ch = CommandHandler.GetInstance();
            if (ch != null)
            {
                // Delegates the work to EditUndercuts for the single selected part, through the
                // command handler.
                EditUndercuts ccomponent = new EditUndercuts
                {
                    Part = cc.ExactlyOneFreeObjectSelected<NestedPart>()
                };

                bool executed = ch.CommandExe(ccomponent);

                // On success the command does not end here; it is left running alongside the
                // handed-off EditUndercuts.
                if (executed)
                {
                    return true;
                }
            }

            // Ends the command only when there is no handler or the handler did not run
            // EditUndercuts, and reports it as not executed.
            FireCommandEnded();
            return false;
        }
        #endregion

    }
}
