/*
 * Rotates the 3D scene so the user looks at one side of a single nested part, either the cavity or
 * the occlusal side, instantly or with an animation. CanBeExecuted checks that the selection or
 * the focus resolves to one part. PreExecute runs that check and stores the context in mCc, which
 * Execute needs because it reads the scene through mCc; PostExecute clears it again. Execute
 * derives a world-space viewer direction from the part's stored transformations, then chooses a
 * top, bottom or custom view. Thin subclasses fix the side and the timing and supply localized
 * messages, icon names and cached labels.
 */
using System;
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmHyperDent;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using InfoBox;

namespace fmHyperDent.Commands
{
    public class SetViewToPartSide : Command
    {
        /// <summary>
        /// Set by the subclass constructors. Cavity selects the cavity branch in Execute, and any
        /// other value takes the occlusal branch.
        /// </summary>
        private PartSide mPartSide;
        // <summary>determined whether the view is rotated immediately or via an animation</summary>
        private bool mImmediate;

        /// <summary>initializing constructor</summary>
        /// <param name="partSide">side of the part to look on</param>
        /// <param name="immediate">determined whether the view is rotated immediately or via an animation</param>
        public SetViewToPartSide(PartSide partSide, bool immediate)
        {
            mPartSide = partSide;
            mImmediate = immediate;
        }

        /// <summary>
        /// Returns true when the non-null selected objects belong to exactly one nested part,
        /// either as the NestedPart itself or as domain objects that the model or blank model maps
        /// to one part. Otherwise it falls back to whether exactly one NestedPart is focused. A
        /// selected object of any other kind, or a domain object with no part or a different part,
        /// returns false at once.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            NestedPart np = null;
            bool npFound = false;
            bool includingModelOrBlank = false;
            object[] sel = null;


            if (cc?.Selection != null)
                sel = cc.Selection.GetObjects();

            if (sel != null)
            {
                int i;
                for (i = 0; i < sel.Length; ++i)
                {
                    object cur = sel[i];

                    if (cur == null)
                        continue;

                    if (cur is NestedPart)
                    {
                        if (!npFound)
                        {
                            npFound = true;
                            includingModelOrBlank = true;
                        }
                        else
                        {
                            // A second part is in the selection, so we stop here.
                            includingModelOrBlank = false;
                            break;
                        }
                    }
                    else if (cur is DomainObject)
                    {
                        // If neither the model nor the blanks are loaded, then
                        // the domain object in the argument can't belong to a part.
                        NestedPart np2 = cc.Model?.FindPartOf((DomainObject)cur);

                        // The model is searched first, and the blank model only when the model has
                        // no part for the object.
                        if (np2 == null)
                            np2 = cc.BlankModel?.FindPartOf((DomainObject)cur);

                        if (np2 == null)
                            return false;

                        if (np == null)
                        {
                            np = np2;
                            includingModelOrBlank = true;
                        }
                        else if (np != np2)
                        {
                            // The selection contains objects belonging to different part,
                            // so we cannot decide which side to look at.
                            return false;
                        }
                    }
                    else
                        return false;
                }
            }

            // With a null or empty selection, or with two NestedParts selected, the flag is false
            // and the focused object alone decides.
            if (includingModelOrBlank || cc.IsExactlyOneObjectFocused<NestedPart>())
                return true;

            return false;
        }



        /// <summary>
        /// Refuses the command when CanBeExecuted fails. Otherwise it keeps the context, because
        /// Execute reads its scene through mCc, so PreExecute must run before Execute.
        /// </summary>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            mCc = cc;

            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            mCc = null;
        }

        public override bool Execute(CommandContext cc)
        {
            NestedPart np;

            try
            {
                // A selected NestedPart takes precedence over a focused one. A selection made only
                // of domain objects passes CanBeExecuted but yields null here, so the focused part
                // is used instead. With neither, the command ends and returns false.
                np = cc.ExactlyOneObjectSelected<NestedPart>();

                if (np == null)
                    np = cc.ExactlyOneObjectFocused<NestedPart>();

                if (np == null)
                {
                    FireCommandEnded(); //can't do anything, finish up
                    return false;
                }


				if (np == null || np.Part == null)
				{
					FireCommandEnded(); //can't do anything, finish up
					return false;
				}


                Vector3d viewerDir = new Vector3d();

                //retrieve the transformation of the part from the logicalpart/nestedpart ownership structure
                Matrix3d pt = np.Part.BaseTransformation;

                //retrieve the transformation of the part in the assembled model 
                Matrix3d ot2 = np.PartToWorldTransformation;

                Presentation graphicView = mCc.Scene.GetPresentation(np);

                //retrieve the transformation of the part in the scene which may differ from above by partactions
                Matrix3d ot = (graphicView != null) ? graphicView.ObjectToWorldTransformation : new Matrix3d();

                // Both branches map a part-space direction into world space. They apply the
                // inverse base transformation first, then the part-to-world matrix, then the
                // scene's object-to-world matrix. Without a presentation, the raw world Z axis is
                // used instead.
                if (mPartSide == PartSide.Cavity)
                {
					if (graphicView != null)
					{
						//NOTE: We do NOT want the user-modified insertion direction here, 
						//since this function is meant to rotate the view to a standard view (as stored in the part)
						//so we use (0, 0, 1)

						Vector3d defaultCavityDir = pt.Inverse() * new Vector3d(0, 0, 1);

						viewerDir = ot * ot2 * defaultCavityDir;
					}
					else
					{
						// Example: with no presentation the cavity side gives (0, 0, 1). Its X and
						// Y are zero and its Z is positive, so the bottom view is chosen below.
						viewerDir = new Vector3d(0, 0, 1);
					}
                }
				else
				{
					if (graphicView != null)
					{
						// direction of the occlusal side
						Vector3d occlusalDir = np.Part.OcclusalInsertionDirection;

						// A zero-length stored occlusal direction counts as unset and is replaced
						// by the part's -Z, the opposite of the cavity default.
						if (occlusalDir.Length == 0)
							occlusalDir = pt.Inverse() * new Vector3d(0, 0, -1);

						viewerDir = ot * ot2 * occlusalDir;
					}
					else
					{
						// Gives (0, 0, -1), which leads to the top view below.
						viewerDir = new Vector3d(0, 0, -1);
					}
				}

                // A zero-length result leaves the view unchanged, yet the command still reports
                // that it finished.
                if (viewerDir.Length > 0)
                {
                    // Rotate into a view which is determined by the viewer direction.
                    Matrix3d o = new Matrix3d();


					
					// The same pivot point is passed to every view call below.
					Point3d graphicViewPivotPoint = GraphicViewUtilities.GetGraphicViewPivotPoint();

                    // Only a direction lying exactly on the Z axis uses the top and bottom view
                    // calls. Any nonzero X or Y, however small, goes to the custom direction
                    // branch.
                    if (viewerDir.X == 0 && viewerDir.Y == 0)
                    {
                        // Z access rotation mode

                        // by default we rotate around the x axis
                        Vector3d rotationAxis = new Vector3d(1, 0, 0);

                        // check on special model settings.
                        if (cc.Model != null && cc.Model.GetFixture() != null && cc.Model.GetFixture().Type != null && cc.Model.GetFixture().Type.Properties != null)
                        {
                            object viewRotationAxisPreference = cc.Model.GetFixture().Type.Properties.GetValue("viewRotationAxisPreference");

                            // A fixture property value of 1 swaps the animated rotation axis from
                            // X to Y, while a missing value or any other value keeps X. The
                            // immediate calls take no axis.
                            if (viewRotationAxisPreference != null && (Int32)viewRotationAxisPreference == 1)
                                rotationAxis = new Vector3d(0, 1, 0);
                        }

                        // A viewer direction pointing down -Z selects the top view and +Z the
                        // bottom view. In both cases o is passed as a newly constructed Matrix3d.
                        if (viewerDir.Z < 0)
                        {
                            if (mImmediate)
                                cc.Scene.SetTopViewImmediate(o, graphicViewPivotPoint);
                            else
                                cc.Scene.SetTopView(o, graphicViewPivotPoint, rotationAxis);
                        }
                        else
                        {
                            if (mImmediate)
                                cc.Scene.SetBottomViewImmediate(o, graphicViewPivotPoint);
                            else
                                cc.Scene.SetBottomView(o, graphicViewPivotPoint, rotationAxis);
                        }
                    }
                    else
                    {
                        // The world-space direction components are passed through unchanged.
                        if (mImmediate)
                            mCc.Scene.SetCustomViewDirectionImmediate(viewerDir.X, viewerDir.Y, viewerDir.Z, graphicViewPivotPoint);
                        else
                            mCc.Scene.SetCustomViewDirection(viewerDir.X, viewerDir.Y, viewerDir.Z, graphicViewPivotPoint);
                    }
                }

                // undoable commands must always be marked as successfully finished,
                // otherwise cancelled or aborted commands are removed from the command history

				commandMessage.MessageType = CommandMessage.MessageTypeEnum.CommandFinished;

				FireCommandEnded();

                return true;
            }
            catch (Exception e)
            {
                // Any exception from the computation or the scene calls is shown to the user under
                // a localized title. The command is then marked failed and ended.
                Globals.ShowMessageBox(e.Message,
                    MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                    InformationBoxButtons.OKCancel,
                    InformationBoxIcon.Error);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.CommandFailed;

                FireCommandEnded();

                return false;
            }
        }
    }

    /// <summary>
    /// Looks at the cavity side and animates the rotation, unless it is constructed with true.
    /// </summary>
    public class SetViewToPartCavitySide : SetViewToPartSide
    {
        private static LocString mLabel = null;

        public SetViewToPartCavitySide()
            : this(false)
        {
        }

        public SetViewToPartCavitySide(bool immediate)
            : base(PartSide.Cavity, immediate)
        {
            // The messages are translated once, at construction, with English fallbacks.
            // MessageType starts at the enum default, and Execute later sets it to finished or
            // failed.
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage    = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
			commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToPartCavitySide_MainMessage",
				"View rotated to part cavity side.");
			commandMessage.ErrorMessage   = MultiLanguageUtil.TranslateStringID("Command_SetViewToPartCavitySide_ErrorMessage",
				"Could not rotate view to part cavity side.");
			commandMessage.MessageType    = default(CommandMessage.MessageTypeEnum);
        }


        /// <summary>
        /// The context is not used, and the icon name is fixed.
        /// </summary>
        public static string GetIconName(CommandContext cc)
        {
            return "cavity_view";
        }


        public static LocString GetLabel(CommandContext cc)
        {
            // The label is created lazily on the first call and shared by every instance. The
            // static field belongs to this class, so the occlusal subclass keeps its own label.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SetViewToCavitySide", "Rotate view to part cavity side");
            }
            return mLabel;
        }
    }


    /// <summary>
    /// Works like the cavity command but passes PartSide.Occlusal, so Execute uses the part's
    /// occlusal insertion direction.
    /// </summary>
    public class SetViewToPartOcclusalSide : SetViewToPartSide
    {
        private static LocString mLabel = null;

        public SetViewToPartOcclusalSide()
            : this(false)
        {
        }

        public SetViewToPartOcclusalSide(bool immediate)
            : base(PartSide.Occlusal, immediate)
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage    = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToPartOcclusalSide_MainMessage",
				"View rotated to part occlusal side.");
			commandMessage.ErrorMessage   = MultiLanguageUtil.TranslateStringID("Command_SetViewToPartOcclusalSide_ErrorMessage",
				"Could not rotate view to part occlusal side.");
			commandMessage.MessageType    = default(CommandMessage.MessageTypeEnum);
        }


        public static string GetIconName(CommandContext cc)
        {
            return "occlusal_view";
        }


        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SetViewToOcclusalSide", "Rotate view to part occlusal side");
            }
            return mLabel;
        }
    }


    /// <summary>
    /// The cavity view without animation. It inherits the label, icon and messages of its base
    /// class.
    /// </summary>
    public sealed class SetViewToPartCavitySideImmediate : SetViewToPartCavitySide
    {
        public SetViewToPartCavitySideImmediate()
            : base(true)
        {
        }
    }

    /// <summary>
    /// The occlusal counterpart of the immediate cavity command.
    /// </summary>
    public sealed class SetViewToPartOcclusalSideImmediate : SetViewToPartOcclusalSide
    {
        public SetViewToPartOcclusalSideImmediate()
            : base(true)
        {
        }
    }
}
