/*
 * Draws the rows of a part list in an ObjectListView and orders the extra rows mixed in with the
 * parts. A row can be a NestedPart, a SubtitleItem or an EmptyBlankItem, and each renderer checks
 * the row object's runtime type to pick what to draw. The icon renderer paints a part's type icon
 * and process-status icon. The name renderer paints the part name on a rounded background chosen
 * by enabled, selected and locked state. The comparer moves subtitle rows ahead of the rows they
 * are compared with and otherwise keeps the current index order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using Sylenix.Dental;
using fmHyperDentAPI;
using BrightIdeasSoftware;
using OLVColumn = BrightIdeasSoftware.OLVColumn;

namespace fmHyperDent
{
	#region PartIconRenderer

	/// <summary>
	/// Draws the icon cell: the type icon at the top left, the status icon beside it, and a dark
	/// gray border on three sides. Subtitle rows get only a corner overlay.
	/// </summary>
	public sealed class PartIconRenderer : BrightIdeasSoftware.BaseRenderer
	{
		public override void Render(Graphics g, Rectangle r)
		{
			// Cast RowObject to NestedPart
			// Then get statusBitmap and typeBitmap
			// Render typeBitmaps
			// Render statusBitmap

			DrawBackground(g, r);
			// Shrinks the cell by one pixel so the border lines drawn at r.Right and r.Bottom fall
			// inside the cell.
			r = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);

			NestedPart nPart = this.RowObject as NestedPart;

			if (nPart != null)
			{
				Bitmap statusBitmap = GetStatusImage(nPart);
				Bitmap typeBitmap = GetTypeImage(nPart.Part);

				g.FillRectangle(Brushes.White, r);

				if (typeBitmap != null)
					g.DrawImage(typeBitmap, r.X + 1, r.Y + 1, typeBitmap.Width, typeBitmap.Height);

				// The status icon sits at a fixed offset of (24, 4) from the cell corner, while
				// the type icon starts at (1, 1).
				if (statusBitmap != null)
					g.DrawImage(statusBitmap, r.X + 23 + 1, r.Y + 3 + 1, statusBitmap.Width, statusBitmap.Height);

				// The top, left and bottom edges are drawn, and the right edge is left open.
				g.DrawLine(Pens.DarkGray, r.Left, r.Top, r.Right, r.Top);
				g.DrawLine(Pens.DarkGray, r.Left, r.Top, r.Left, r.Bottom);
				g.DrawLine(Pens.DarkGray, r.Left, r.Bottom, r.Right, r.Bottom);
			}

			// A row that is neither a part nor a subtitle gets only the background from
			// DrawBackground.
			SubtitleItem stItem = this.RowObject as SubtitleItem;
			if (stItem != null)
			{
				Bitmap bgOvBmp = fmInterfaceBase.Globals.GetOverlayBitmap("blank", true);
				if (bgOvBmp != null)
				{
					// Anchors the overlay to the bottom-right corner with a 2 pixel margin. For
					// example, a cell shrunk to width 39 with a 16-wide bitmap gives right = 39 -
					// 16 - 2 = 21.
					int right = r.Width - bgOvBmp.Width - 2;
					int bottom = r.Height - bgOvBmp.Height - 2;
					g.DrawImage(bgOvBmp, r.X + right, r.Y + bottom, bgOvBmp.Width, bgOvBmp.Height);
				}
			}
		}

		/// <summary>
		/// The three calculation states map straight to an icon. Any other status falls to the lock
		/// checks, where a system lock takes priority over existing tool paths.
		/// </summary>
		private Bitmap GetStatusImage(NestedPart nPart)
		{
			if (nPart.ProcessStatus == ProcessStatus.NotCalculated)
				return Globals.imBmpProcessStatusNotReady;
			else if (nPart.ProcessStatus == ProcessStatus.Calculated)
				return Globals.imBmpProcessStatusReady;
			else if (nPart.ProcessStatus == ProcessStatus.CalculationFailed)
				return Globals.imBmpProcessStatusProblems;
			else
			{
				if (nPart.GetSystemLocked())
					return Globals.imBmpProcessStatusSystemLocked;
				
				if (nPart.GetToolPathsExist())
					return Globals.imBmpProcessStatusLockedCalculated;

				return Globals.imBmpProcessStatusLocked;
			}
		}

		/// <summary>
		/// Resolves the icon for a part's type. A user-defined type returns its own icon when it
		/// has one. Otherwise its base identifier is resolved, and the result is used only if it is
		/// a PartType. Anything still unresolved ends at the coping fallback.
		/// </summary>
		private Bitmap GetTypeImage(Part part)
		{
			PartType partType = PartType.Coping();
			IPartType typeOfPart=null;

			if (part != null && part.Type != null)
				typeOfPart = part.Type;

			if (typeOfPart != null && typeOfPart is UserPartType)
			{
				UserPartType userPartType = (typeOfPart as UserPartType);

				Bitmap partIcon = userPartType.Icon;
				
				if (partIcon != null)
				{
					return partIcon;
				}
				else
				{
					// If the base lookup yields nothing or a non-PartType, partType keeps its
					// Coping default.
					IPartType baseType = UserPartType.FromPartTypeString(part.Type.BaseIdentifierString);

					if (baseType != null && baseType is PartType)
						partType = baseType as PartType;
				}
			}
			else
			{
				// A null part, a null type or a type that is not a PartType makes partType null
				// here, so no check below matches.
				partType = (typeOfPart as PartType);
			}

			// Checks are tried in order and the first match wins.
			if (partType == PartType.Coping()) return Globals.imBmpPartIconCoping;
			if (partType == PartType.CopingFine()) return Globals.imBmpPartIconCopingFine;
			if (partType == PartType.CopingBridge()) return Globals.imBmpPartIconCopingBridge;
			if (partType == PartType.Crown()) return Globals.imBmpPartIconCrown;
			if (partType == PartType.CrownBridge()) return Globals.imBmpPartIconCrownBridge;
			if (partType == PartType.Telescope()) return Globals.imBmpPartIconTelescope;
			if (partType == PartType.Abutment()) return Globals.imBmpPartIconAbutment;
			if (partType == PartType.AbutmentCrown()) return Globals.imBmpPartIconAbutmentCrown;
			if (partType == PartType.AbutmentBridge()) return Globals.imBmpPartIconAbutmentBridge;
			if (partType == PartType.AbutmentCrownBridge()) return Globals.imBmpPartIconAbutmentCrownBridge;
			if (partType == PartType.Onlay()) return Globals.imBmpPartIconOnlay;
			if (partType == PartType.OnlayCrown()) return Globals.imBmpPartIconOnlayCrown;
			if (partType == PartType.Overpress()) return Globals.imBmpPartIconOverpress;
			if (partType == PartType.OnlayBridge()) return Globals.imBmpPartIconOnlayBridge;
			if (partType == PartType.OnlayCrownBridge()) return Globals.imBmpPartIconOnlayCrownBridge;
			if (partType == PartType.Test()) return Globals.imBmpPartIconTest;
			if (partType == PartType.Bitesplint()) return Globals.imBmpPartIconBitesplint;
			if (partType == PartType.Model()) return Globals.imBmpPartIconModel;
			if (partType == PartType.ModelStump()) return Globals.imBmpPartIconModelStump;
			if (partType == PartType.LowerDenture()) return Globals.imBmpPartIconLowerDenture;
			if (partType == PartType.UpperDenture()) return Globals.imBmpPartIconUpperDenture;
			if (partType == PartType.BitesplintTooth()) return Globals.imBmpPartIconAnatomicalBitesplint;
			if (partType == PartType.LowerPartial()) return Globals.imBmpPartIconLowerPartial;
			if (partType == PartType.VeneerBridge()) return Globals.imBmpPartIconMarylandBridge;
			if (partType == PartType.ReducedAbutmentCrown()) return Globals.imBmpPartIconReducedAbutmentCrown;
			if (partType == PartType.ReducedAbutmentCrownBridge()) return Globals.imBmpPartIconReducedAbutmentCrownBridge;
			if (partType == PartType.SecondaryTelescope()) return Globals.imBmpPartIconSecondaryTelescope;
			if (partType == PartType.SecondaryTelescopeBridge()) return Globals.imBmpPartIconSecondaryTelescopeBridge;
			if (partType == PartType.ThimbleBridge()) return Globals.imBmpPartIconThimbleBridge;
			if (partType == PartType.UpperPartial()) return Globals.imBmpPartIconUpperPartial;
			if (partType == PartType.Veneer()) return Globals.imBmpPartIconVeneer;

			//Fallback Image
			return Globals.imBmpPartIconCoping;
		}
	}
	#endregion

	#region PartNameRenderer
	/// <summary>
	/// Draws the name cell. Placeholder and subtitle rows draw only their text and return early. A
	/// part row with no Part draws only the background.
	/// </summary>
	public sealed class PartNameRenderer : BrightIdeasSoftware.BaseRenderer
	{
		public override void Render(Graphics g, Rectangle r)
		{
			DrawBackground(g, r);
			r = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);

			EmptyBlankItem ebItem = this.RowObject as EmptyBlankItem;
			if (ebItem != null)
			{
				DrawEmptyBlankItem(g, r, ebItem);
				return;
			}

			SubtitleItem stItem = this.RowObject as SubtitleItem;
			if (stItem != null)
			{
				DrawSubtitleItem(g, r, stItem);
				return;
			}

			NestedPart nPart = this.RowObject as NestedPart;
			if (nPart == null || nPart.Part == null)
				return;

			// Only the Locked status counts as locked here. It changes both the background brush
			// and the text colour.
			bool isPartLocked = false;
			if (nPart.ProcessStatus == ProcessStatus.Locked)
				isPartLocked = true;

			Brush backgroundBrush = null;

			// Picks one of eight background brushes from three flags: whether the list is enabled,
			// whether the row is selected and whether the part is locked. Each brush is built from
			// the cell rectangle.
			if (!ListView.Enabled)
			{
				if (IsItemSelected)
				{
					if (isPartLocked)
						backgroundBrush = PartBrowserUtils.LockedHighlightItemDisabledItemBackgroundBrush(r);
					else
						backgroundBrush = PartBrowserUtils.DisabledHighlightItemBackgroundBrush(r);
				}
				else
				{
					if (isPartLocked)
						backgroundBrush = PartBrowserUtils.LockedDisabledItemBackgroundBrush(r);
					else
						backgroundBrush = PartBrowserUtils.DisabledItemBackgroundBrush(r);
				}
			}
			else
			{
				if (IsItemSelected)
				{
					if (isPartLocked)
						backgroundBrush = PartBrowserUtils.LockedHighlightItemBackgroundBrush(r);
					else
						backgroundBrush = PartBrowserUtils.HighlightItemBackgroundBrush(r);
				}
				else
				{
					if (isPartLocked)
						backgroundBrush = PartBrowserUtils.LockedItemBackgroundBrush(r);
					else
						backgroundBrush = PartBrowserUtils.ItemBackgroundBrush(r);
				}
			}

			if (backgroundBrush != null)
			{
				// A selected row fills the full cell width, while an unselected row stops 4 pixels
				// short, so the selection sticks out to the right.
				if (IsItemSelected)
				{
					using (GraphicsPath gPath = GetRightRoundedRect((RectangleF)r, 16))
					{ 
						g.FillPath(backgroundBrush, gPath);
						g.DrawPath(Pens.DarkGray, gPath);
					}
				}
				else
				{
					using (GraphicsPath gPath = GetRightRoundedRect(new RectangleF(r.X,r.Y,r.Width - 4, r.Height), 16))
					{
						g.FillPath(backgroundBrush, gPath);
						g.DrawPath(Pens.DarkGray, gPath);
					}
				}

				// The background brush is created per call, so it is disposed here. The foreground
				// brushes below come from shared properties and are not disposed.
				backgroundBrush.Dispose();
			}

			Brush foregroundBrush = PartBrowserUtils.ItemForegroundBrush;
			// A locked part always uses the disabled text colour, even when selected.
			if (isPartLocked)
			{
				foregroundBrush = PartBrowserUtils.DisabledItemForegroundBrush;
			}
			else
			{
				if (IsItemSelected)
					foregroundBrush = PartBrowserUtils.HighlightItemForegroundBrush;
				else
					foregroundBrush = PartBrowserUtils.ItemForegroundBrush;
			}

			g.DrawString(nPart.Part.Name, Font, foregroundBrush, r, PartBrowserUtils.ItemStringFormat);
		}

		private void DrawEmptyBlankItem(Graphics g, Rectangle r, EmptyBlankItem ebItem)
		{
			if (ebItem == null)
				return;

			Brush foregroundBrush = PartBrowserUtils.ItemForegroundBrush; // blackForeground

			g.DrawString(PartBrowserUtils.EmptyMsg, Font, foregroundBrush, r, PartBrowserUtils.EmptyItemStringFormat);
		}
		private void DrawSubtitleItem(Graphics g, Rectangle r, SubtitleItem stItem)
		{
			if (stItem == null)
				return;

			Brush foregroundBrush = PartBrowserUtils.ItemForegroundBrush; // blackForeground

			g.DrawString(stItem.Subtitle, Font, foregroundBrush, r, PartBrowserUtils.EmptyItemStringFormat);
		}

		/// <summary>
		/// Builds a path with all four corners rounded by adding quarter arcs clockwise, starting
		/// at the top left (180°). The diameter is the arc box size, so 16 gives an 8 pixel corner
		/// radius.
		/// </summary>
		public static GraphicsPath GetRoundedRect(RectangleF rect, float diameter)
		{
			GraphicsPath gPath = new GraphicsPath();

			RectangleF arc = new RectangleF(rect.X, rect.Y, diameter, diameter);
			gPath.AddArc(arc, 180, 90);
			arc.X = rect.Right - diameter;
			gPath.AddArc(arc, 270, 90);
			arc.Y = rect.Bottom - diameter;
			gPath.AddArc(arc, 0, 90);
			arc.X = rect.Left;
			gPath.AddArc(arc, 90, 90);

			gPath.CloseFigure();

			return gPath;
		}

		/// <summary>
		/// Builds a path with square left corners and rounded right corners. It starts at (Left,
		/// Top + diameter) and goes up to the top-left corner. It then runs along the top, and
		/// GraphicsPath joins that line to the top-right arc. After the bottom-right arc, lines run
		/// along the bottom to the bottom-left corner and up to Bottom - diameter. CloseFigure
		/// joins this back to the start.
		/// </summary>
		public static GraphicsPath GetRightRoundedRect(RectangleF rect, float diameter)
		{
			GraphicsPath gPath = new GraphicsPath();

			RectangleF arc = new RectangleF(rect.X, rect.Y, diameter, diameter);

			gPath.AddLine(rect.Left, rect.Top + diameter, rect.Left , rect.Top);
			gPath.AddLine(rect.Left, rect.Top, rect.Left + diameter, rect.Top);

			arc.X = rect.Right - diameter;
			gPath.AddArc(arc, 270, 90);

			arc.Y = rect.Bottom - diameter;
			gPath.AddArc(arc, 0, 90);
			
			arc.X = rect.Left;
			gPath.AddLine(rect.Left + diameter, rect.Bottom, rect.Left, rect.Bottom);
			gPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Bottom - diameter);

			gPath.CloseFigure();

			return gPath;
		}
	}

	#endregion

	#region GroupItemComparer
	/// <summary>
	/// Used to correctly sort our additional listviewItems!
	/// </summary>
	public sealed class GroupItemComparer : IComparer<OLVListItem>
	{
		/// <summary>
		/// Null items sort first, and two nulls are equal. A SubtitleItem sorts before an
		/// EmptyBlankItem or a NestedPart. Every other pair, including rows with null RowObjects,
		/// keeps the list's current Index order.
		/// </summary>
		public int Compare(OLVListItem item1, OLVListItem item2)
		{
			if (item1 == null && item2 == null)
				return 0;
			else if (item1 == null && item2 != null)
				return -1;
			else if (item1 != null && item2 == null)
				return 1;
			else if (item1.RowObject != null && item2.RowObject != null)
			{
				if (item1.RowObject is SubtitleItem && item2.RowObject is EmptyBlankItem) return -1;
				if (item1.RowObject is EmptyBlankItem && item2.RowObject is SubtitleItem) return 1;

				if (item1.RowObject is SubtitleItem && item2.RowObject is NestedPart) return -1;
				if (item1.RowObject is NestedPart && item2.RowObject is SubtitleItem) return 1;
			}
			
			return item1.Index.CompareTo(item2.Index);
		}
	}

	#endregion
}
