/*
 * Generates connectors for every part of the blank in the command context. It uses the parameter
 * set and profile list that were fixed when the command was built. Execute passes the blank, its
 * parts and both of those values to SuggestConnectors.SetAllConnectors. Any exception becomes an
 * error message box, and the command reports its end and returns true either way.
 */
#region using_directives
using System;
using System.Collections.Generic;

using Sylenix.Dental;
using Sylenix.AppBase;
using Sylenix.Geo;
using Sylenix.Geo2d;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using InfoBox;
using fmInterfaceBase.Wizards;
#endregion

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Generates connectors for all parts of the selected Blank
    /// </summary>
    public sealed class SetAllConnectorsForBlank : Command
    {
		// Settings for the connector generation
		Sylenix.Dental.SuggestConnectorsParams Params { get; }

		// Named profiles for the connector generation
		List<Sylenix.Dental.ConnectorGenerationProfile> ConnectorGenerationProfiles { get; }

        /// <summary>
        /// Stores both values unchanged; every Execute of this instance reuses them.
        /// </summary>
        public SetAllConnectorsForBlank(Sylenix.Dental.SuggestConnectorsParams par,
                                        List<Sylenix.Dental.ConnectorGenerationProfile> connectorGenerationProfiles)
        {
            Params = par;
            ConnectorGenerationProfiles = connectorGenerationProfiles;
        }

		public static bool CanBeExecuted(CommandContext cc)
		{
			if (null == cc)
				return false;

			var blank = cc.GetBlankModelFromContext(true);
			var parts = blank?.GetParts();
			// Only checks that the blank has parts; unlike the delete command, it ignores lock and
			// deletion state.
			return null != parts && 0 != parts.Length;
		}

		public override bool PreExecute(CommandContext cc)
        {
			if (!CanBeExecuted(cc))
				return false;

            return true;
        }



        public override void PostExecute(CommandContext cc)
        {
        }



        public override bool Execute(CommandContext cc)
        {
            try
            {
                var dental_blank = cc?.GetBlankModelFromContext(true);
                var parts = dental_blank?.GetParts();
                var connectors = new Sylenix.Dental.SuggestConnectors();
                connectors.SetAllConnectors(dental_blank, parts, Params, ConnectorGenerationProfiles);
            }
            catch (Exception e)
            {
                var locCaption = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(e.Message, locCaption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            // Called after success and after a reported error alike.
            FireCommandEnded();
			return true;
        }
    }
}
