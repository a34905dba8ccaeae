using System;

using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;

using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Adjusts the interface geometry (external geometry) of a screw channel to the part with two
    /// clicks: the first on the interface geometry, the second on the matching interface of the
    /// part. The positions are taken on the channel axis: a translation moves the geometry along
    /// the axis by their distance, a rotation turns it about the axis by their angle. The kernel
    /// moves the geometry; when it refuses, the error message is shown.
    /// </summary>
    public class AdjustExtGeoToInterface : Move {
        public enum TransformationType {
            Translation,
            RotationPoint,
            RotationPlane
        }

        protected NestedPart mPart;
        protected ScrewChannel mScrewChannel;
        protected TransformationType mType;

        private Point3d mFirstPoint;
        private Vector3d mFirstDir;
        private bool mHasFirst;

        public AdjustExtGeoToInterface(NestedPart nPart, ScrewChannel sChannel, TransformationType type) {
            mPart = nPart;
            mScrewChannel = sChannel;
            mType = type;
            commandMessage.ErrorMessage = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Command_AdjustExtGeoToInterface_Error", "The interface geometry could not be adjusted.");
        }

        public static bool CanBeExecuted(CommandContext cc) {
            return true;
        }

        public override bool PreExecute(CommandContext cc) {
            if(mPart == null || mScrewChannel == null || mScrewChannel.ExternalGeometry == null || cc.Scene == null)
                return false;
            mCc = cc;
            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);
            return true;
        }

        public override bool Execute(CommandContext cc) {
            InsertInformation(commandMessage.UserInteractionMessage);
            return true;
        }

        public override void PostExecute(CommandContext cc) {
            if(mMouseMoveHandler != null) cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;
            if(mMouseLMouseDownHandler != null) cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;
            if(mKeyDownHandler != null) cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;
        }

        public override void MouseMove(object sender, MouseEventArgs e) {
            if(mCc.Controller != null)
                mCc.Controller.MouseMoveInfo(sender, e);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e) {
            if(e.ChangedButton != MouseButtons.Left) {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            Scene scene = mCc.Scene;
            if(scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 5) == null) {
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                InsertInformation(commandMessage.ErrorMessage);
                return;
            }
            Point3d p;
            Vector3d v;
            scene.GetViewRayAt(e.Position.X, e.Position.Y, out p, out v);
            if(!mHasFirst) {
                mFirstPoint = p;
                mFirstDir = v;
                mHasFirst = true;
                InsertInformation(commandMessage.SupportMessage);
                return;
            }
            mHasFirst = false;
            if(Apply(mFirstPoint, mFirstDir, p, v)) {
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
                InsertInformation(commandMessage.SuccessMessage);
                FireCommandEnded();
            }
            else {
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                InsertInformation(commandMessage.ErrorMessage);
            }
        }

        /// <summary>
        /// Moves the interface geometry so that the first picked position comes onto the second.
        /// </summary>
        private bool Apply(Point3d p1, Vector3d v1, Point3d p2, Vector3d v2) {
            Matrix3d toWorld = mPart.PartToWorldTransformation;
            BoundingBox3d box = mScrewChannel.BoundingBox;
            Point3d c = toWorld * (box.Minimum + (box.Maximum - box.Minimum) * 0.5);
            Vector3d a = (toWorld * mScrewChannel.MainAxis).Normalized();
            if(a.Length == 0)
                return false;
            if(mType == TransformationType.Translation) {
                double amount = AxisParameter(c, a, p2, v2) - AxisParameter(c, a, p1, v1);
                return mScrewChannel.MoveExternalGeometry(amount >= 0 ? ScrewChannel.MoveMode.eMoveUp : ScrewChannel.MoveMode.eMoveDown, Math.Abs(amount));
            }
            Vector3d r1 = Radial(c, a, p1, v1);
            Vector3d r2 = Radial(c, a, p2, v2);
            double angle = r1.AngleTo(r2, a);
            if(angle > 180.0)
                return mScrewChannel.MoveExternalGeometry(ScrewChannel.MoveMode.eRotateCw, 360.0 - angle);
            return mScrewChannel.MoveExternalGeometry(ScrewChannel.MoveMode.eRotateCcw, angle);
        }

        /// <summary>
        /// Parameter on the axis (c + t a) of the point nearest to the view ray (p + s v).
        /// </summary>
        private static double AxisParameter(Point3d c, Vector3d a, Point3d p, Vector3d v) {
            Vector3d w = c - p;
            double b = a.Dot(v), d = a.Dot(w), f = v.Dot(v), g = v.Dot(w);
            double den = a.Dot(a) * f - b * b;
            return den == 0 ? -d : (b * g - f * d) / den;
        }

        /// <summary>
        /// Direction from the axis to the point of the view ray nearest to it, across the axis.
        /// </summary>
        private static Vector3d Radial(Point3d c, Vector3d a, Point3d p, Vector3d v) {
            double t = AxisParameter(c, a, p, v);
            Point3d onAxis = c + a * t;
            Vector3d w = p - onAxis;
            double s = v.Dot(v) == 0 ? 0 : -(v.Dot(w)) / v.Dot(v);
            Vector3d r = (p + v * s) - onAxis;
            double k = r.Dot(a);
            return new Vector3d(r.X - a.X * k, r.Y - a.Y * k, r.Z - a.Z * k);
        }
    }
}
