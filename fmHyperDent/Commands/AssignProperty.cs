/*
 * Collects string key/value pairs and, when executed, writes each pair into the user properties of
 * the part behind every selected free nested part. Callers add the pairs through AddProperty
 * before execution. PreExecute only checks that at least one free nested part is selected. Execute
 * then walks that selection and skips entries that have no part or no property set. The message
 * type starts as no message and is raised to text only when parts were processed or an error was
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Actions;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Manager;
using Sylenix;
using Sylenix.Utils;
using Sylenix.Logging;
using Sylenix.Geometry;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    public sealed class AssignProperty : fmInterfaceBase.Commands.Command
    {
        /// <summary>
        /// Created on the first GetLabel call and then shared by every instance; the context
        /// argument is not used.
        /// </summary>
        private static LocString mLabel = null;
        /// <summary>
        /// Pairs belong to this command instance and are applied to every selected part. Keys are
        /// unique because Dictionary.Add rejects a repeated key.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> mProperties = new System.Collections.Generic.Dictionary<string, string>();

        public AssignProperty()
            : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_AssignProperty_ErrorMessage", "Could not assign properties.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_AssignProperty_MainMessage", "Properties assigned.");

            // Starts silent so that nothing is shown unless Execute switches the type to
            // TEXT_MESSAGE.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.NO_MESSAGE;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (null == mLabel)
            {
                mLabel = new LocString("Menu_MacroInterpreter_AssignProperty", "Assign property");
            }

            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<NestedPart>();
        }


        /// <summary>
        /// Adds a pair of key and value.
        /// </summary>
        /// <param name="key">Name of the property, such as "threadColor".</param>
        /// <param name="value">What do you want to assign to the key?</param>
        public void AddProperty(string key, string value)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key and ArgumentNullException
            // on a null key. For example, adding "threadColor" twice fails on the second call.
            mProperties.Add(key, value);
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
            {
                return false;
            }

            return true;       
        }

        public override void PostExecute(CommandContext cc)
        {

        }


        public override bool Execute(CommandContext cc)
        {
          

            try
            {
                // Uses the same selection rule as CanBeExecuted, so the list matches what
                // PreExecute approved.
                System.Collections.Generic.List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

                foreach (NestedPart nPart in parts)
                {
                    Part actualPart = nPart.Part;

                    if (null == actualPart)
                    {
                        continue;
                    }

                    Sylenix.Dental.Properties properties = actualPart.UserProperties;

                    if (null == properties)
                    {
                        continue;
                    }

                    foreach (System.Collections.Generic.KeyValuePair<string, string> keyValuePair in mProperties)
                    {

                        // Every part receives all stored pairs. With two pairs and three parts,
                        // this runs six times.
                        properties.SetValue(keyValuePair.Key, keyValuePair.Value);
                    }
                }

                // With an empty list the type stays NO_MESSAGE, so no success text appears.
                if (parts.Count > 0)
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.TEXT_MESSAGE;
            }
            catch (System.Exception e)
            {
                // Any exception from the selection or a property write is shown in a message box.
                // Parts written before the failure keep their new values.
                LocString title = new LocString("Msg_Title_Error", "Error");

                fmInterfaceBase.Globals.ShowMessageBox(e.Message,
                                       title.GetString(),
                                       System.Windows.Forms.MessageBoxButtons.OK,
                                       System.Windows.Forms.MessageBoxIcon.Error);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.TEXT_MESSAGE;
            }
            

            // Fire event at last to update all information
            FireCommandEnded();

            // Returns true even after an error; the outcome is signalled only through the message
            // type and the message box.
            return true;
        }

    }

}
