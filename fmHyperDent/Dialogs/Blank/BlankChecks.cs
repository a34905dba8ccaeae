/*
 * Two static guards run before a blank is loaded into a fixture slot. Each returns true to let
 * loading go on, or false after showing a message box. The first looks for the same database file
 * already in use by another blank, but only on multi-slot fixtures, and reports that slot's index
 * through its out parameter. The second refuses when the command context reports a system lock on
 * the blank now at the target slot. A missing command context, model or blank makes either check
 * pass.
 */
using System;
using System.Text;
using System.IO;

using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Application.Publics;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Notifications;

using InfoBox;

using fmHyperDent.Dialogs.Blank;


namespace fmHyperDent.Dialogs.Blank
{
	public sealed class BlankChecks
	{
        /// <summary>
        /// Checks whether a blank from the given database path is already loaded on another slot position.
        /// </summary>
        public static bool CheckBlankLoadedOnOtherSlotPosition(string databaseFile, int slotIdxToLoad, out int slotIdxAlreadyLoaded)
        {
            // -1 means no other slot holds this database; it stays -1 on every path that returns
            // true.
            slotIdxAlreadyLoaded = -1;

            // no database path -> check not possible
            if (string.IsNullOrEmpty(databaseFile))
                return true;

            // check slot type -> we need a multi-slot fixture
            fmInterfaceBase.Commands.CommandContext cmdContext = fmInterfaceBase.Globals.GetCommandContext();
            if(cmdContext == null || cmdContext.Model == null)
                return true;
            if (!cmdContext.Fixture_IsMultiSlot())
                return true;

            // check complete model for blank with matching database path
            for(uint i = 0; i < cmdContext.Model.CountBlankmodels(); ++i)
            {
                BlankModel blankModel = cmdContext.Model.GetBlankmodelAt(i);
                if(blankModel == null)
                    continue;

                ModelDatabase modelDatabase = cmdContext.Model.GetModelDatabase(blankModel);
                if(modelDatabase == null)
                    continue;

                // database paths match
                int cmpRes = System.String.Compare(Path.GetFullPath(modelDatabase.Filename).TrimEnd('\\'),
                                                   Path.GetFullPath(databaseFile).TrimEnd('\\'),
                                                   StringComparison.InvariantCultureIgnoreCase);

                // cmpRes is zero when both full paths match with trailing backslashes trimmed and
                // case ignored, so C:\Db\ and c:\db count as the same file.
                if(cmpRes == 0)
                {
                    Fixture fixture = cmdContext.Model.GetFixture();
                    FixtureType fixtureType = (fixture == null) ? null : fixture.Type;
                    // The blank's index i is used as the fixture slot index; a missing fixture,
                    // type or slot info leaves the slot name empty in the message.
                    FixtureSlotInfo fixtureSlotInfo = (fixtureType == null) ? null : fixtureType.GetFixtureSlotInfo(i);
                    string slotName = (fixtureSlotInfo == null) ? string.Empty : fixtureSlotInfo.Name;

                    LocString locStr = new LocString("Form_Dialog_SlotBlankAlreadyLoadedReload", "This blank is already loaded at slot '[p1]' and will be reloaded to this slot position.");
                    locStr.InsertParameter("p1", slotName);
                    fmInterfaceBase.Globals.ShowMessageBox(locStr.GetString(),
                        new object[] { AppGlobals.Instance().AppName(), InformationBoxButtons.OK, InformationBoxIcon.Information });

                    // The loop ends at the first match, so only the lowest matching slot index is
                    // reported.
                    slotIdxAlreadyLoaded = (int)i;
                    return false; // do not proceed with loading!
                }
            }

            return true;
        }


        public static bool CheckCurrentBlankSystemLockPresent(int slotIdxToLoad)
        {
            if (slotIdxToLoad < 0)
                return true; // blank will be reloaded - see CheckBlankLoadedOnOtherSlotPosition() method - no need to check

            fmInterfaceBase.Commands.CommandContext cmdContext = fmInterfaceBase.Globals.GetCommandContext();
            if (cmdContext == null || cmdContext.Model == null)
                return true;

            // The cast to uint happens only after the negative check above, so the index cannot
            // wrap to a huge value.
            BlankModel blankModel = cmdContext.Model.GetBlankmodelAt((uint)slotIdxToLoad);
            if (blankModel == null)
                return true;

            if(cmdContext.IsSystemLockPresent(blankModel))
            {
                fmInterfaceBase.Globals.ShowMessageBox(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_SlotWarningLockedBlank", 
                                           "Part(s) are calculated in currently assigned blank."),
                                       new object[] { AppGlobals.Instance().AppName(), 
                                                      InformationBoxButtons.OK, 
                                                      InformationBoxIcon.Warning });
                // Loading is refused while parts are calculated in the blank currently assigned to
                // this slot.
                return false;
            }

            return true;
        }
    }

}
