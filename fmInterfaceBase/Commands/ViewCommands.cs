/*
 * Implements instant view commands that zoom the scene or turn it to a fixed orientation.
 * ZoomSelected and every SetView subclass read the scene from the CommandContext given to Execute,
 * leave the view alone when the context or its scene is null, and then call FireCommandEnded and
 * return true. The directional commands share SetView.GetContextCoordSystem to choose the frame
 * the view is aligned to. Menu labels are built lazily on first request and cached in a static
 * field per class.
 */
using System;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;

// ReSharper disable once CheckNamespace
namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// The zoom-to-selection command
    /// Zooms all selected items
    /// </summary>
    public sealed class ZoomSelected : InstantCommand
    {
        /// <summary>
        /// Shared by every instance of this class; null until GetLabel is first called.
        /// </summary>
        static LocString mLabel;

        public ZoomSelected()
        {
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            // The first call builds the label from its resource key and fallback text, and later
            // calls return that same object.
            if( mLabel == null )
            {
                mLabel = new LocString("Menu_View_ZoomSelected", 
                    "Zoom selected");
            }

            return mLabel;
        }

        /// <summary>
        /// Reports the command as executable with no check of scene or selection.
        /// </summary>
        public static bool CanAlwaysBeExecuted()
        {
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            // A null context or scene skips the zoom, but the end event below is still raised.
            if (cc != null && cc.Scene != null)
            {
                // Only a non-null selection with size 0 falls back to ZoomAll. A null Selection
                // takes the else branch, so ZoomSelected is called in that case.
                if (cc.Selection != null && cc.Selection.Size == 0)
                {
                    cc.Scene.ZoomAll();
                }
                else
                {
                    cc.Scene.ZoomSelected();
                }
                
            }

            // Raised on every path, including when nothing was zoomed, so the end of the command
            // is always signalled.
            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// The set view command
    /// Base Command for getting correct view on a scene given type and axis
    /// </summary>
    public class SetView : InstantCommand
    {
        /// <summary>
        /// Each constructor, including the subclass constructors, sets this to the view the command
        /// stands for.
        /// </summary>
        protected ViewType mViewType = ViewType.Top;

        /// <summary>
        /// Axis to be used for rotation
        /// </summary>
        protected Vector3d mViewRotAxis = new Vector3d(0, 0, 0);

        /// <summary>
        /// Both flags are inherited from InstantCommand and are set the same way as in
        /// ZoomSelected.
        /// </summary>
        public SetView()
        {
            mViewType = ViewType.Top;
            mCanInterrupt = true;
            mDirectExec = true;
        }

        public SetView(ViewType type)
            : this()
        {
            mViewType = type;
        }

        public SetView(ViewType type, TopBotViewPrefRotAxis viewRotAxis)
            : this(type)
        {
            // The axis starts at (0,0,0), so exactly one component becomes 1. X gives (1,0,0), and
            // any other value gives (0,1,0).
            if (viewRotAxis == TopBotViewPrefRotAxis.X)
            {
                mViewRotAxis.X = 1;
            }
            else
            {
                mViewRotAxis.Y = 1;
            }
        }

        public static bool CanAlwaysBeExecuted()
        {
            return true;
        }

        #region ICommand Members

        public override bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        /// <summary>
        /// The base Execute leaves the scene untouched, and each directional subclass overrides it
        /// with its own view change.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            return true;
        }
        #endregion

        public delegate Matrix3d GetContextCoordSystemHandler();
        /// <summary>
        /// This static hook lets outside code supply the alignment frame for all view commands at
        /// once. If several handlers subscribe, the value returned by the last one is used.
        /// </summary>
        public static event GetContextCoordSystemHandler GetContextCoordSystemEvent;

        public static Matrix3d GetContextCoordSystem(CommandContext cc)
        {
            // With no scene there is nothing to align to, so a default Matrix3d is returned.
            if (cc == null || cc.Scene == null)
            {
                return new Matrix3d();
            }
            else if (GetContextCoordSystemEvent != null)
            {
                // A subscribed handler takes precedence over the blank model lookup below.
                return GetContextCoordSystemEvent();
            }
            else
            {
                // The frame comes from the context's blank model as presented in the scene. If
                // either the model or its presentation is missing, the method falls through to the
                // default matrix.
                BlankModel blankmodel = cc.GetBlankModelFromContextForViewCommands();

                if (blankmodel != null)
                {
                    Presentation p = cc.Scene.GetPresentation(blankmodel);
                    if (p != null)
                        return p.WorldToObjectTransformation;
                }

                return new Matrix3d();
            }
        }
    }

    /// <summary>
    /// The set view top command
    /// </summary>
    public sealed class SetViewTop : SetView
    {
        static LocString mLabel;

        public SetViewTop()
            : base()
        {
            mViewType = ViewType.Top;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_Top", 
                    "Top view");
            }

            return mLabel;
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc != null && cc.Scene != null)
            {
                // Reset to X on every run, which overwrites any axis set by a constructor. Only
                // the fixture property below can switch it to Y.
                mViewRotAxis = new Vector3d(1, 0, 0);
                // Each step of the fixture chain is checked for null, so a model without a
                // fixture, type or property set keeps the X axis.
                if ((cc.Model != null) && 
                    (cc.Model.GetFixture() != null) && 
                    (cc.Model.GetFixture().Type != null) && 
                    (cc.Model.GetFixture().Type.Properties != null))
                {
                    // The property value is stored as an object. A null value means no preference
                    // was set, and the X axis is kept.
                    object orientation = cc.Model.GetFixture().Type.Properties.GetValue("viewRotationAxisPreference");
                    if (orientation != null)
                    {
                        // The unboxing cast only succeeds if the stored value is a
                        // TopBotViewPrefRotAxis or its underlying integer type. Any value other
                        // than Y leaves the X axis.
                        if ((TopBotViewPrefRotAxis) orientation == TopBotViewPrefRotAxis.Y)
                            mViewRotAxis = new Vector3d(0, 1, 0);
                    }
                }
                // Passes the context frame, the view's current pivot point and the chosen axis, so
                // the top view turns about that axis around the pivot.
                cc.Scene.SetTopView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint(), mViewRotAxis);
            }

            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// The set view bottom command
    /// </summary>
    public sealed class SetViewBottom : SetView
    {
        static LocString mLabel;

        public SetViewBottom()
            : base()
        {
            mViewType = ViewType.Bottom;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_Bottom", 
                    "Bottom view");
            }

            return mLabel;
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc != null && cc.Scene != null)
            {
                // Uses the same axis choice as SetViewTop: X by default, and Y only when the
                // fixture's preference property says Y.
                mViewRotAxis = new Vector3d(1, 0, 0);
                if ((cc.Model != null) &&
                    (cc.Model.GetFixture() != null) &&
                    (cc.Model.GetFixture().Type != null) && 
                    (cc.Model.GetFixture().Type.Properties != null))
                {
                    object orientation = cc.Model.GetFixture().Type.Properties.GetValue("viewRotationAxisPreference");
                    if (orientation != null)
                    {
                        if ((TopBotViewPrefRotAxis) orientation == TopBotViewPrefRotAxis.Y)
                            mViewRotAxis = new Vector3d(0, 1, 0);
                    }
                }
                // Gets the same frame, pivot and axis inputs as the top view, but asks the scene
                // for the opposite side.
                cc.Scene.SetBottomView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint(), mViewRotAxis);
            }

            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// The set view front command
    /// </summary>
    public sealed class SetViewFront : SetView
    {
        static LocString mLabel;

        public SetViewFront()
            : base()
        {
            mViewType = ViewType.Bottom;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_Front", 
                    "Front view");
            }

            return mLabel;
        }

        public override bool Execute(CommandContext cc)
        {
            // Unlike top and bottom, the side views take no rotation axis. Only the frame and the
            // pivot point are passed.
            if (cc != null && cc.Scene != null)
                cc.Scene.SetFrontView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());
            // Raised even when the context or scene was null and no view was set.
            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// The set view back command
    /// </summary>
    public sealed class SetViewBack : SetView
    {
        static LocString mLabel;

        public SetViewBack()
            : base()
        {
            mViewType = ViewType.Bottom;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_Back", 
                    "Back view");
            }

            return mLabel;
        }

        public override bool Execute( CommandContext cc )
        {
            // Follows the same pattern as the front view: the context frame and the current pivot,
            // with no axis.
            if (cc != null && cc.Scene != null)
                cc.Scene.SetBackView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());
            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// The set view left command
    /// </summary>
    public sealed class SetViewLeft : SetView
    {
        static LocString mLabel;

        public SetViewLeft()
            : base()
        {
            mViewType = ViewType.Bottom;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_Left", 
                    "Left view");
            }

            return mLabel;
        }

        public override bool Execute( CommandContext cc )
        {
            // The left view is set the same way, from the context frame and the pivot point.
            if (cc != null && cc.Scene != null)
                cc.Scene.SetLeftView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());
            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// The set view right command
    /// </summary>
    public sealed class SetViewRight : SetView
    {
        static LocString mLabel;

        public SetViewRight()
            : base()
        {
            mViewType = ViewType.Bottom;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_Right", 
                    "Right view");
            }

            return mLabel;
        }

        public override bool Execute( CommandContext cc )
        {
            // The right view is set the same way, from the context frame and the pivot point.
            if (cc != null && cc.Scene != null)
                cc.Scene.SetRightView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());
            FireCommandEnded();

            return true;
        }
    }

    /// <summary>
    /// The  set view back left command
    /// </summary>
    public sealed class SetViewBackLeft : SetView
    {
        static LocString mLabel;

        public SetViewBackLeft()
            : base()
        {
            mViewType = ViewType.Bottom;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_View_BackLeft", 
                    "Back left view");
            }

            return mLabel;
        }

        public override bool Execute( CommandContext cc )
        {
            // The diagonal back-left view takes the same two inputs as the axis-aligned side
            // views.
            if (cc != null && cc.Scene != null)
                cc.Scene.SetBackLeftView(GetContextCoordSystem(cc), GraphicViewUtilities.GetGraphicViewPivotPoint());
            // As in every command here, the end event fires whether or not the view was changed.
            FireCommandEnded();

            return true;
        }
    }
}
