/*
 * Builds an arch curve for each selected free nested part and stores it on that part as a feature
 * curve. CanBeExecuted enables the command only when at least one such part is selected.
 * PreExecute repeats that check and keeps the context. Execute then derives an up vector for each
 * part, asks GeoAlgoWrapper for the curve and attaches it. An error is shown in a message box, and
 * FireCommandEnded is raised on both paths.
 */
#region

using System;
using System.Collections.Generic;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.Commands;

#endregion

namespace fmHyperDent.Commands
{
    public sealed class GenerateArchcurve : Command
    {
        public GenerateArchcurve()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                // Created on first request and cached in the static field, so every instance
                // shares one label.
                mLabel = new LocString("...", "Generate archcurve");
            }

            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null) return false;

            if (!cc.IsAtLeastOneFreeObjectSelected<NestedPart>()) return false;

            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc)) return false;
            mCc = cc;


            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            bool result = false;
            try
            {
                List<NestedPart> selNestedParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
                if (selNestedParts != null)
                {
                    foreach (NestedPart nPart in selNestedParts)
                    {
                        if (nPart == null) continue;
                        Vector3d up = new Vector3d(0, 0, 1);
                        // The up vector is the reverse of the part's occlusal insertion direction,
                        // falling back to +Z when that direction has zero length; for example an
                        // insertion direction of (0, 0, -1) gives up = (0, 0, 1).
                        Vector3d invertDirection = nPart.Part.OcclusalInsertionDirection;
                        if (invertDirection.Length == 0)
                        {
                            up = new Vector3d(0, 0, 1);
                        }
                        else
                        {
                            up = invertDirection * (-1);
                        }

                        Polyline3d polyline3D = GeoAlgoWrapper.GenerateArchCurve(nPart.Part.Mesh, up);
                        if (polyline3D == null)
                        {
                            // Throwing ends the loop: later parts get no curve, curves already
                            // added to earlier parts stay, and the catch below leaves the result
                            // false.
                            throw new Exception("Polyline does not exist.");
                        }

                        nPart.Part.CreateFeatureCurve(up, polyline3D, FeatureCurveType.Archcurve);
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
                InfoBox.InformationBox.Show(
                    ex.Message,
                    fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                    InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            // Reached after success and after a caught error alike.
            FireCommandEnded();

            return result;
        }

        public override void PostExecute(CommandContext cc)
        {
        }
    }
}
