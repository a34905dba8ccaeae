/*
 * Works out the world-space point the graphic view pivots about, and draws polylines as open
 * outlines or filled shapes with GDI+. GetGraphicViewPivotPoint gathers world-space bounding boxes
 * for the objects in focus and returns the centre of their joint extent. The objects in focus are
 * those of a running operation, else the selection, else whatever is picked at the middle of the
 * view. GetBoundingBoxFromObject dispatches on the object's runtime type to one helper per kind,
 * each mapping a local box through the scene presentation and, where present, the parent nested
 * part. The drawing methods share OffsetScalePoint, which mirrors Y, shifts and optionally scales
 * each point before it becomes a float coordinate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Dental;
using Sylenix.Utilities;

using fmCompute;

using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.Operation;
using fmInterfaceBase.GUI;

namespace fmInterfaceBase.AppLogic
{
    /// <summary>
    /// Holds only static members; the state it reads comes from Globals, the command context and
    /// its scene.
    /// </summary>
    public sealed class GraphicViewUtilities 
    {     
        /// <summary>
        /// Same as the overload below with spacemouseInput false, so the pivot follows focused or
        /// selected objects rather than the view centre.
        /// </summary>
        public static Point3d GetGraphicViewPivotPoint()
        {
            return GetGraphicViewPivotPoint(false);
        }

        /// <summary>
        /// Returns a default-constructed Point3d when there is no command context, model view,
        /// scene or selection. This check runs before the spacemouse shortcut, so spacemouse input
        /// gets that default too in those cases. Otherwise the result is the centre of the box
        /// enclosing all collected boxes, or the scene's current view centre when no box was
        /// collected.
        /// </summary>
        public static Point3d GetGraphicViewPivotPoint(bool spacemouseInput)
        {
            CommandContext cc = Globals.GetCommandContext();
            if (cc == null) return new Point3d();

            IModelView theView = cc.ModelView;
            ModelScene scene = cc.Scene;
            ObjectSelection selection = cc.Selection;

            if (theView == null || scene == null || selection == null)
                return new Point3d();

            // Spacemouse navigation skips the object lookup and pivots about the current view
            // centre.
            if (spacemouseInput)
            {
                return scene.CurrentViewCentre();
            }

            // Stays null until at least one box is found; null and empty both lead to the
            // view-centre fallback at the end.
            List<BoundingBox3d> bboxes = null;

            IOperationInfo opInfo = Globals.OperationInfo;
            // A running operation takes precedence over the selection: when OperationInfo exists
            // the selection is not consulted, even if the operation has no focused objects, and
            // the pivot then falls back to the view centre.
            if (opInfo != null)
            {
                List<object> focusedObjects = opInfo.FocusedObjectsInOperation;
                if (focusedObjects != null && focusedObjects.Count > 0)
                {
                    foreach (object obj in focusedObjects)
                    {
                        // Objects of kinds GetBoundingBoxFromObject does not handle give null and
                        // are skipped.
                        BoundingBox3d bb = GetBoundingBoxFromObject(cc, obj);
                        if (bb == null) continue;

                        // Each focused object with a box joins the list, so all of them decide the
                        // pivot.
                        if (bboxes == null) bboxes = new List<BoundingBox3d>();
                        bboxes.Add(bb);
                    }
                }
            }
            else 
            {
                // No operation is running, so every selected object that yields a box contributes;
                // if none does, the list stays empty and the view centre is used.
                object[] objects = selection.GetObjects();
                if (objects != null && objects.Length > 0)
                {
                    bboxes = new List<BoundingBox3d>(objects.Length);

                    foreach (object obj in objects)
                    {
                        BoundingBox3d bb = GetBoundingBoxFromObject(cc, obj);
                        if (bb == null) continue;
                        bboxes.Add(bb);
                    }
                }
                else
                {
                    // Nothing is selected, so the object under the middle of the view control
                    // decides the pivot.
                    if (theView.Controller != null)
                    {
                        // The cast happens before the integer division, so a width of 801 gives
                        // 801 / 2 = 400.
                        int mpx = (int)theView.Controller.ControlWidth / 2;
                        int mpy = (int)theView.Controller.ControlHeight / 2;

                        // A pick that hits nothing passes null on, which GetBoundingBoxFromObject
                        // turns into a null box, leaving bboxes null.
                        object o = scene.PickSelect((uint)mpx, (uint)mpy, 4u);
                        BoundingBox3d bb = GetBoundingBoxFromObject(cc, o);
                        if (bb != null)
                        {
                            bboxes = new List<BoundingBox3d>() { bb };
                        }
                    }
                }
            }

            if (bboxes != null && bboxes.Count > 0)
            {
                // Seeded with extreme values so the first box's corners replace them through
                // Math.Min and Math.Max.
                Point3d pmin = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
                Point3d pmax = new Point3d(double.MinValue, double.MinValue, double.MinValue);

                // Merges all boxes axis by axis. Example: boxes (0,0,0)-(2,2,2) and
                // (4,1,-1)-(6,3,1) merge to (0,0,-1)-(6,3,2).
                foreach (BoundingBox3d bb in bboxes)
                {
                    // The lists built above hold no null boxes, since every add is guarded; this
                    // skip only matters if that changes.
                    if (bb == null)
                        continue;

                    Point3d mn = bb.Minimum;
                    Point3d mx = bb.Maximum;

                    pmin.X = Math.Min(pmin.X, mn.X);
                    pmin.Y = Math.Min(pmin.Y, mn.Y);
                    pmin.Z = Math.Min(pmin.Z, mn.Z);

                    pmax.X = Math.Max(pmax.X, mx.X);
                    pmax.Y = Math.Max(pmax.Y, mx.Y);
                    pmax.Z = Math.Max(pmax.Z, mx.Z);
                }

                // Midpoint of the merged extent; for the example above this is (3, 1.5, 0.5).
                Point3d pivot = new Point3d((pmin.X + pmax.X) / 2.0, (pmin.Y + pmax.Y) / 2.0, (pmin.Z + pmax.Z) / 2.0);

                return pivot;
            }
            else
            {
                // Reached when nothing yielded a box, including a running operation with no
                // focused objects.
                return scene.CurrentViewCentre();
            }
        }

        /// <summary>
        /// Tries each supported kind in turn and hands the object to its helper. The first matching
        /// type test wins, so the order of tests decides which helper handles an object that
        /// matches more than one. Returns null for null input and for objects of none of these
        /// kinds.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromObject(CommandContext cc, object obj)
        {
            if (cc == null || obj == null) return null;

            BlankModel blankModel = obj as BlankModel;
            if (blankModel != null)
            {
                return GetBoundingBoxFromBlankModel(cc, blankModel);
            }

            NestedPart nestedPart = obj as NestedPart;
            if (nestedPart != null)
            {
                return GetBoundingBoxFromNestedPart(cc, nestedPart);
            }
            
            // Connector, SinterPin and SinterFrame are dispatched only when they carry a
            // NestedPart; without one they fall through to the remaining tests.
            Connector c = obj as Connector;
            if (c != null && c.NestedPart != null)
            {
                return GetBoundingBoxFromConnector(cc, c);
            }

            SinterPin sp = obj as SinterPin;
            if (sp != null && sp.NestedPart != null)
            {
                return GetBoundingBoxFromSinterPin(cc, sp);
            }

            SinterFrame sf = obj as SinterFrame;
            if (sf != null && sf.NestedPart != null)
            {
                return GetBoundingBoxFromSinterFrame(cc, sf);
            }

            PrepLine pLine = obj as PrepLine;
            if (pLine != null)
            {
                return GetBoundingBoxFromPrepLine(cc, pLine);
            }

            ScrewChannel sChannel = obj as ScrewChannel;
            if (sChannel != null)
            {
                return GetBoundingBoxFromScrewChannel(cc, sChannel);
            }

            PonticPos pPos = obj as PonticPos;
            if (pPos != null)
            {
                return GetBoundingBoxFromPonticPos(cc, pPos);
            }

            MillBoundary mb = obj as MillBoundary;
            if (mb != null)
            {
                return GetBoundingBoxFromMillBoundary(cc, mb);
            }

            ImplantInterfaceCorner icorner = obj as ImplantInterfaceCorner;
            if (icorner != null)
            {
                return GetBoundingBoxFromImplantInterfaceCorner(cc, icorner);
            }

            FeatureCurve fc = obj as FeatureCurve;
            if (fc != null)
            {
                return GetBoundingBoxFromFeatureCurve(cc, fc);
            }

            SLMSupportStructure structure = obj as SLMSupportStructure;
            if (structure != null)
            {
                return GetBoundingBoxFromSLMSupportStructure(cc, structure);
            }

            LabeledTag tag = obj as LabeledTag;
            if (tag != null)
            {
                return GetBoundingBoxFromLabeledTag(cc, tag);
            }

            return null;
        }

        /// <summary>
        /// Returns the blank's box mapped by the presentation's object-to-world transformation.
        /// Returns null when the blank model has no blank or the context has no scene.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromBlankModel(CommandContext cc, BlankModel blankModel)
        {
            if (cc == null || blankModel == null || blankModel.GetBlank() == null ||
                cc.Scene == null) return null;

            // Used unchanged when the scene has no presentation for the blank model.
            Matrix3d whatToWorld = new Matrix3d();

            Presentation p = cc.Scene.GetPresentation(blankModel);
            if (p != null)
            {
                whatToWorld = p.ObjectToWorldTransformation;
            }

            return whatToWorld * blankModel.GetBlank().BoundingBox;
        }

        /// <summary>
        /// Same as for a blank model, but the part's own BoundingBox is mapped by the presentation
        /// transformation found for the nested part.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromNestedPart(CommandContext cc, NestedPart nPart)
        {
            if (cc == null || nPart == null ||
                cc.Scene == null) return null;

            Matrix3d whatToWorld = new Matrix3d();

            Presentation p = cc.Scene.GetPresentation(nPart);
            if (p != null)
            {
                whatToWorld = p.ObjectToWorldTransformation;
            }

            return whatToWorld * nPart.BoundingBox;
        }

        /// <summary>
        /// Maps the connector's local box to world space by applying the nested part's presentation
        /// transformation times the part's PartToWorldTransformation to each corner. With no nested
        /// part, no part inside it, or no scene, the connector's box is returned as it is.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromConnector(CommandContext cc, Connector connector)
        {
            if (cc == null || connector == null) return null;
            
            BoundingBox3d bb = connector.BoundingBox;

            NestedPart nPart = connector.NestedPart;
            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                // Only the two corners are mapped, each by the same product of transformations.
                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Same mapping as for a connector, using the sinter pin's box and nested part.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromSinterPin(CommandContext cc, SinterPin sinterPin)
        {
            if (cc == null || sinterPin == null) return null;

            BoundingBox3d bb = sinterPin.BoundingBox;

            NestedPart nPart = sinterPin.NestedPart;
            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Same mapping as for a connector, using the sinter frame's box and nested part.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromSinterFrame(CommandContext cc, SinterFrame sinterFrame)
        {
            if (cc == null || sinterFrame == null) return null;

            BoundingBox3d bb = sinterFrame.BoundingBox;

            NestedPart nPart = sinterFrame.NestedPart;
            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// A prep line is not asked for a NestedPart here; its part is looked up in the model of
        /// the global command context. Model is searched first, and BlankModel only when Model is
        /// null, not when Model holds no part for the line.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromPrepLine(CommandContext cc, PrepLine pLine)
        {
            if (cc == null || pLine == null) return null;
                
            BoundingBox3d bb = pLine.BoundingBox;

            NestedPart nPart = null;
            // This lookup reads Globals.GetCommandContext(), not the cc argument; the scene check
            // below still uses cc.
            if (Globals.GetCommandContext().Model != null)
                nPart = Globals.GetCommandContext().Model.FindPartOf(pLine);
            else if (Globals.GetCommandContext().BlankModel != null)
                nPart = Globals.GetCommandContext().BlankModel.FindPartOf(pLine);

            // With no part found, the box is returned in its own coordinates.
            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Finds the part the same way as for a prep line. The presentation looked up here is the
        /// screw channel's own rather than the nested part's, and it is combined with the part's
        /// PartToWorldTransformation.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromScrewChannel(CommandContext cc, ScrewChannel sChannel)
        {
            if (cc == null || sChannel == null) return null;

            BoundingBox3d bb = sChannel.BoundingBox;

            NestedPart nPart = null;
            if (Globals.GetCommandContext().Model != null)
                nPart = Globals.GetCommandContext().Model.FindPartOf(sChannel);
            else if (Globals.GetCommandContext().BlankModel != null)
                nPart = Globals.GetCommandContext().BlankModel.FindPartOf(sChannel);
            
            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(sChannel);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Same lookup and mapping as for a prep line, for a pontic position.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromPonticPos(CommandContext cc, PonticPos ponPos)
        {
            if (cc == null || ponPos == null) return null;

            BoundingBox3d bb = ponPos.BoundingBox;

            NestedPart nPart = null;
            if (Globals.GetCommandContext().Model != null)
                nPart = Globals.GetCommandContext().Model.FindPartOf(ponPos);

            else if (Globals.GetCommandContext().BlankModel != null)
                nPart = Globals.GetCommandContext().BlankModel.FindPartOf(ponPos);

            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Same lookup and mapping as for a prep line, for a mill boundary.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromMillBoundary(CommandContext cc, MillBoundary boundary)
        {
            if (cc == null || boundary == null) return null;
            
            BoundingBox3d bb = boundary.BoundingBox;

            NestedPart nPart = null;
            if (Globals.GetCommandContext().Model != null)
                nPart = Globals.GetCommandContext().Model.FindPartOf(boundary);
            else if (Globals.GetCommandContext().BlankModel != null)
                nPart = Globals.GetCommandContext().BlankModel.FindPartOf(boundary);

            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Same lookup and mapping as for a prep line, for an implant interface corner.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromImplantInterfaceCorner(CommandContext cc, ImplantInterfaceCorner corner)
        {
            if (cc == null || corner == null) return null;
            
            BoundingBox3d bb = corner.BoundingBox;

            NestedPart nPart = null;
            if (Globals.GetCommandContext().Model != null)
                nPart = Globals.GetCommandContext().Model.FindPartOf(corner);
            else if (Globals.GetCommandContext().BlankModel != null)
                nPart = Globals.GetCommandContext().BlankModel.FindPartOf(corner);

            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Same lookup and mapping as for a prep line, for a feature curve.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromFeatureCurve(CommandContext cc, FeatureCurve curve)
        {
            if (cc == null || curve == null) return null;

            BoundingBox3d bb = curve.BoundingBox;

            NestedPart nPart = null;
            if (Globals.GetCommandContext().Model != null)
                nPart = Globals.GetCommandContext().Model.FindPartOf(curve);
            else if (Globals.GetCommandContext().BlankModel != null)
                nPart = Globals.GetCommandContext().BlankModel.FindPartOf(curve);

            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Uses the structure's own NestedPart, as for a connector, rather than a model lookup.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromSLMSupportStructure(CommandContext cc, SLMSupportStructure structure)
        {
            if (cc == null || structure == null) return null;
            
            BoundingBox3d bb = structure.BoundingBox;

            NestedPart nPart = structure.NestedPart;
            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Uses the tag's own NestedPart, as for a connector, rather than a model lookup.
        /// </summary>
        public static BoundingBox3d GetBoundingBoxFromLabeledTag(CommandContext cc, LabeledTag tag)
        {
            if (cc == null || tag == null) return null;

            BoundingBox3d bb = tag.BoundingBox;

            NestedPart nPart = tag.NestedPart;
            if (nPart != null && nPart.Part != null && cc.Scene != null)
            {
                Matrix3d whatToWorld = new Matrix3d();

                Presentation p = cc.Scene.GetPresentation(nPart);
                if (p != null)
                {
                    whatToWorld = p.ObjectToWorldTransformation;
                }

                bb.Minimum = whatToWorld * nPart.PartToWorldTransformation * bb.Minimum;
                bb.Maximum = whatToWorld * nPart.PartToWorldTransformation * bb.Maximum;
            }

            return bb;
        }

        /// <summary>
        /// Grows bb in place so it contains pt, one axis at a time; a point already inside leaves
        /// it unchanged. Example: box (0,0,0)-(1,1,1) and point (2,-1,0.5) give (0,-1,0)-(2,1,1).
        /// Does nothing when either argument is null.
        /// </summary>
        public static void AddToBoundingBox(BoundingBox3d bb, Point3d pt)
        {
            if (bb == null || pt == null) return;

            if (pt.X < bb.Minimum.X) bb.Minimum.X = pt.X;
            if (pt.X > bb.Maximum.X) bb.Maximum.X = pt.X;

            if (pt.Y < bb.Minimum.Y) bb.Minimum.Y = pt.Y;
            if (pt.Y > bb.Maximum.Y) bb.Maximum.Y = pt.Y;

            if (pt.Z < bb.Minimum.Z) bb.Minimum.Z = pt.Z;
            if (pt.Z > bb.Maximum.Z) bb.Maximum.Z = pt.Z;
        }

        /// <summary>
        /// Changes pt in place: Y is negated, both axes are shifted, then both are scaled. Example:
        /// (2, 3) with offsets 10 and 10 and scaleFac 2 becomes (12, 7), then (24, 14). A scaleFac
        /// of zero, below zero or exactly 1 leaves the shifted point unscaled. Because scaling
        /// comes last, the offsets are in unscaled units and are multiplied by scaleFac too.
        /// </summary>
        private static void OffsetScalePoint(Point3d pt, double xOffset, double yOffset, double scaleFac)
        {
            if (pt == null) return;

            // -180" view:
            pt.X = ( pt.X) + xOffset;
            pt.Y = (-pt.Y) + yOffset;

            if (scaleFac > 0 && scaleFac != 1.0)
            {
                pt.X *= scaleFac;
                pt.Y *= scaleFac;
            }
        }

        /// <summary>
        /// Draws open segments between consecutive points; the last point is not joined back to the
        /// first. An empty polyline draws nothing.
        /// </summary>
        public static void DrawPolyLine(Polyline2d poly, Graphics g, Pen p, double xOffset, double yOffset, double scaleFac)
        {
            if (poly == null || poly.Count == 0 || g == null || p == null)
                return;

            // Each point is transformed once; p1 carries the already transformed previous point
            // into the next segment, so no point is shifted twice.
            Point3d p1 = poly.Point(0);
            OffsetScalePoint(p1, xOffset, yOffset, scaleFac);

            Point3d p2;

            // A one-point polyline runs no iterations and draws nothing.
            for (int i = 1; i < poly.Count; i++)
            {
                p2 = poly.Point((uint)i);
                OffsetScalePoint(p2, xOffset, yOffset, scaleFac);

                // Coordinates are narrowed to float for GDI+.
                g.DrawLine
                (
                    p,
                    (float)p1.X,
                    (float)p1.Y,
                    (float)p2.X,
                    (float)p2.Y
                );

                p1 = p2;
            }
        }

        /// <summary>
        /// Same as the 2D overload; Z is ignored and only X and Y reach the drawing surface.
        /// </summary>
        public static void DrawPolyLine(Polyline3d poly, Graphics g, Pen p, double xOffset, double yOffset, double scaleFac)
        {
            if (poly == null || poly.Count == 0 || g == null || p == null)
                return;

            Point3d p1 = poly.Point(0);
            OffsetScalePoint(p1, xOffset, yOffset, scaleFac);

            Point3d p2;

            for (int i = 1; i < poly.Count; i++)
            {
                p2 = poly.Point((uint)i);
                OffsetScalePoint(p2, xOffset, yOffset, scaleFac);

                g.DrawLine
                (
                    p,
                    (float)p1.X,
                    (float)p1.Y,
                    (float)p2.X,
                    (float)p2.Y
                );

                p1 = p2;
            }
        }

        /// <summary>
        /// Fills the polygon with fillBrush, then outlines it with p as open segments, so the
        /// outline has no line from the last point back to the first. Unlike DrawPolyLine,
        /// poly.Count is not checked up front; an empty polyline yields an empty array and returns
        /// before drawing.
        /// </summary>
        public static void DrawPolyLineFill(Polyline2d poly, Graphics g, Pen p, double xOffset, double yOffset, Brush fillBrush, double scaleFac)
        {
            if (poly == null || g == null || p == null || fillBrush == null)
                return;

            Point3d pt;
            // Points are transformed once into this array, which then feeds both the fill and the
            // outline.
            PointF[] points = new PointF[poly.Count];

            for (int i = 0; i < poly.Count; i++)
            {
                pt = poly.Point((uint)i);
                OffsetScalePoint(pt, xOffset, yOffset, scaleFac);

                points[i] = new PointF((float)pt.X, (float)pt.Y);
            }

            // Reached with an empty polyline, where there is nothing to fill or outline.
            if (points.Length == 0)
                return;

            // Filling before outlining lets the pen, drawn afterwards, lie on top of the fill's
            // edges.
            g.FillPolygon(fillBrush, points, System.Drawing.Drawing2D.FillMode.Winding);

            // An empty polyline has returned above, so the array has an element 0.
            PointF p1 = points[0];
            PointF p2;
            for (int i = 1; i < poly.Count; i++)
            {
                p2 = points[i];
                g.DrawLine(p, p1.X, p1.Y, p2.X, p2.Y);

                p1 = p2;
            }
        }

        /// <summary>
        /// Same as the 2D overload for a 3D polyline; Z is dropped.
        /// </summary>
        public static void DrawPolyLineFill(Polyline3d poly, Graphics g, Pen p, double xOffset, double yOffset, Brush fillBrush, double scaleFac)
        {
            if (poly == null || g == null || p == null || fillBrush == null)
                return;

            Point3d pt;
            PointF[] points = new PointF[poly.Count];

            for (int i = 0; i < poly.Count; i++)
            {
                pt = poly.Point((uint)i);
                OffsetScalePoint(pt, xOffset, yOffset, scaleFac);

                points[i] = new PointF((float)pt.X, (float)pt.Y);
            }

            if (points.Length == 0)
                return;

            // Winding mode fills regions where a self-overlapping outline winds over itself in the
            // same direction, which the alternate rule would leave empty.
            g.FillPolygon(fillBrush, points, System.Drawing.Drawing2D.FillMode.Winding);

            PointF p1 = points[0];
            PointF p2;
            for (int i = 1; i < poly.Count; i++)
            {
                p2 = points[i];
                g.DrawLine(p, p1.X, p1.Y, p2.X, p2.Y);

                p1 = p2;
            }
        }

    }

}
