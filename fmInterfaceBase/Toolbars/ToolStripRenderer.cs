/*
 * Paints hover and pressed highlights for buttons, split buttons and menu items, and leaves other
 * states to the base professional renderer. The constructor reads three optional colors from
 * AppGlobals and passes each through ColorTuner. It then builds one pen and two brushes that all
 * render overrides share, and the finalizer disposes them.
 */
#region Using directives

using System.Windows.Forms;
using System.Drawing;

using Sylenix.Utils;

using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using Color = System.Drawing.Color;

#endregion

namespace fmInterfaceBase.Toolbars
{
	/// <summary>
	/// Summary of ToolStripRenderer.
	/// </summary>
	public class ToolStripRenderer: ToolStripProfessionalRenderer
	{
		#region Protected member variables
		
		/// <summary>
		/// Fallback colors, kept when AppGlobals.Instance() returns null or a key yields null.
		/// </summary>
		Color mHoverBoundaryColor = Color.DarkBlue;
		Color mHoverFillColor = Color.LightBlue;
		Color mHoverPressedFillColor = Color.Blue;

		/// <summary>
		/// Built once in the constructor, so later changes to the color fields do not change
		/// drawing.
		/// </summary>
		Pen mHoverBoundaryPen = null;
		Brush mHoverFillBrush = null;
		Brush mHoverPressedFillBrush = null;

		#endregion
		#region Constructor / destructor
		
		public ToolStripRenderer()
		{
			AppGlobals globals = AppGlobals.Instance();
			if( globals != null )
			{
				object propValue;
				propValue = globals.GetValue( "toolstripItemHoverBoundaryColor" );
				if( propValue != null )
				{
					// The direct cast throws if the stored value is not an RgbColor, and
					// Color.FromArgb throws if a tuned component falls outside 0 to 255.
					RgbColor col = (RgbColor)propValue;
					if( col != null )
					{
						// Adjust for luminocity
						col = ColorTuner.GetTunedColor( col );
						mHoverBoundaryColor = Color.FromArgb( (int)col.Red, (int)col.Green, (int)col.Blue );
					}
				}

				propValue = globals.GetValue( "toolstripItemHoverFillColor" );
				if( propValue != null )
				{
					RgbColor col = (RgbColor)propValue;
					if( col != null )
					{
						// Adjust for luminocity
						col = ColorTuner.GetTunedColor( col );
						mHoverFillColor = Color.FromArgb( (int)col.Red, (int)col.Green, (int)col.Blue );
					}
				}

				propValue = globals.GetValue( "toolstripItemHoverPressedFillColor" );
				if( propValue != null )
				{
					RgbColor col = (RgbColor)propValue;
					if( col != null )
					{
						// Adjust for luminocity
						col = ColorTuner.GetTunedColor( col );
						mHoverPressedFillColor = Color.FromArgb( (int)col.Red, (int)col.Green, (int)col.Blue );
					}
				}
			}

			this.mHoverBoundaryPen = new Pen( mHoverBoundaryColor );
			this.mHoverFillBrush = new SolidBrush( mHoverFillColor );
			this.mHoverPressedFillBrush = new SolidBrush( mHoverPressedFillColor );
		}

		/// <summary>
		/// Releases the GDI+ pen and brushes only when the garbage collector finalizes the
		/// renderer.
		/// </summary>
		~ToolStripRenderer()
		{
			if( this.mHoverBoundaryPen != null )
			{
				this.mHoverBoundaryPen.Dispose();
				this.mHoverBoundaryPen = null;
			}
			if( this.mHoverFillBrush != null )
			{
				this.mHoverFillBrush.Dispose();
				this.mHoverFillBrush = null;
			}
			if( this.mHoverPressedFillBrush != null )
			{
				this.mHoverPressedFillBrush.Dispose();
				this.mHoverPressedFillBrush = null;
			}
		}
		#endregion

		#region Overridden ToolStripProfessionalRenderer methods

		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			// Null arguments and unselected items get the base class look, so only hovered or
			// pressed buttons use the custom colors.
			if( e == null || e.Item == null)
			{
				base.OnRenderButtonBackground( e );
				return;
			}

			if( e.Item.Selected == false )
			{
				base.OnRenderButtonBackground( e );
				return;
			}

			// DrawRectangle covers width plus one pixels, so a 23 by 22 item gets a 22 by 21
			// rectangle whose outline ends on its last column and row.
			Rectangle rect = new Rectangle(0, 0, e.Item.Size.Width-1, e.Item.Size.Height-1);
			if (e.Item.Pressed)
				e.Graphics.FillRectangle(this.mHoverPressedFillBrush, rect);
			else
				e.Graphics.FillRectangle(this.mHoverFillBrush, rect);

			e.Graphics.DrawRectangle(this.mHoverBoundaryPen, rect);
		}

		protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if( e==null || e.Item==null )
			{
				base.OnRenderSplitButtonBackground( e );
				return;
			}

			bool bRender = e.Item.Selected;
			// A split button is also highlighted while its button part is selected
			if (e.Item is ToolStripSplitButton)
			{
				if ((e.Item as ToolStripSplitButton).ButtonSelected)
					bRender = true;
			}

			if( bRender == false )
			{
				base.OnRenderSplitButtonBackground( e );
				return;
			}

			Rectangle rect = new Rectangle(0, 0, e.Item.Size.Width - 1, e.Item.Size.Height - 1);
			if (e.Item.Pressed)
				e.Graphics.FillRectangle(this.mHoverPressedFillBrush, rect);
			else
				e.Graphics.FillRectangle(this.mHoverFillBrush, rect);
			e.Graphics.DrawRectangle(this.mHoverBoundaryPen, rect);
			// The divider is 11 pixels from the right edge and the arrow sits in the 10-pixel box
			// beside it: a 40-pixel-wide item gets the line at x 29 and the arrow over x 29 to 38.
			e.Graphics.DrawLine(this.mHoverBoundaryPen, new System.Drawing.Point(e.Item.Size.Width - 11, 1),
			  new System.Drawing.Point(e.Item.Size.Width - 11, e.Item.Size.Height - 1));
			// Paint arrow
			this.DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics, e.Item, new Rectangle(e.Item.Size.Width - 11, 1, 10, e.Item.Size.Height - 1), Color.Black, ArrowDirection.Down));
		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			// The fill covers the whole item, while borderRect is inset so its outline stays
			// inside: a 100 by 20 item gets outline columns 1 to 99 and rows 1 to 19.
			Rectangle rect = new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height);
			Rectangle borderRect = new Rectangle(1, 1, e.Item.Size.Width - 2, e.Item.Size.Height - 2);
			if (!e.Item.Selected)
			{
				// Unselected menu items get MenuColorTable.CustomToolStripDropDownBackground
				// instead of the base look; this brush lives only for the call, unlike the shared
				// hover brushes.
				using (Brush backgroundBrush = new SolidBrush(MenuColorTable.CustomToolStripDropDownBackground))
				{
					e.Graphics.FillRectangle(backgroundBrush, rect);
				}
			}
			else
			{
				if (e.Item.Pressed)
					e.Graphics.FillRectangle(this.mHoverPressedFillBrush, rect);
				else
					e.Graphics.FillRectangle(this.mHoverFillBrush, rect);
				e.Graphics.DrawRectangle(this.mHoverBoundaryPen, borderRect);
			}
		}

		#endregion
	}
}
