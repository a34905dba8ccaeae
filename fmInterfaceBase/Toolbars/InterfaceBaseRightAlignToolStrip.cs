/*
 * A transparent toolbar fills its container, hides its grip and border, and right-aligns the
 * buttons added to it. Callers add buttons and then call OnResize with the container width. That
 * sets the strip 25 pixels narrower, sizes each button to its image, and sets the strip height to
 * the tallest button image or logo. Of the two renderers, one draws no border and the other draws
 * an image at the top right in place of the border.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using fmInterfaceBase.Components;

namespace fmInterfaceBase.Toolbars
{
	public class InterfaceBaseRightAlignToolStrip : CustomToolStrip
	{
		#region Declarations
		/// <summary>
		/// When set, its height also counts toward the strip height in SetButtonScalingSize.
		/// </summary>
		protected System.Drawing.Image mLogoImage = null;
		/// <summary>
		/// Makes Dispose(bool) return early on a second call, whether from Dispose or the
		/// finalizer.
		/// </summary>
		protected bool mHasBeenDisposed = false;
		#endregion
		public InterfaceBaseRightAlignToolStrip()
		{
			this.BackColor = System.Drawing.Color.Transparent;
			this.AutoSize = false;
			this.Dock = DockStyle.Fill;
			this.Width = 300;
			this.GripStyle = ToolStripGripStyle.Hidden;
			this.RenderMode = ToolStripRenderMode.Professional;

			// Set after RenderMode, so this renderer is the one used, and it draws no border.
			this.Renderer = new HiddenBorderToolStripRenderer();
		}

		#region ToolStripItems Stuff
		public void AddToolStripButton( ToolStripButton tStripButton )
		{
			if (tStripButton == null)
				return;

			tStripButton.AutoSize = false;
			// Right-aligned items stack from the right, so each later button sits left of the
			// earlier ones.
			tStripButton.Alignment = ToolStripItemAlignment.Right;
			this.Items.Add( tStripButton );
		}
		public void OnResize( int width )
		{
			// Example: a width of 400 gives a strip 375 pixels wide.
			this.Width = width - 25;
			SetButtonScalingSize();
		}
		private void SetButtonScalingSize()
		{
			//determine the best height:
			int maxHeight = 0;
			ToolStripButton btn = null;
			foreach (object obj in this.Items)
			{
				// Exact type match, so subclasses of ToolStripButton are skipped and keep their
				// size.
				if (obj.GetType() == typeof( ToolStripButton ))
				{
					btn = (ToolStripButton)obj;
					if (btn != null && btn.Image != null)
					{
						btn.Size = btn.Image.Size;
						maxHeight = (btn.Image.Height > maxHeight) ? btn.Image.Height : maxHeight;
					}
				}
			}

			if (mLogoImage != null)
				maxHeight = (mLogoImage.Height > maxHeight) ? mLogoImage.Height : maxHeight;

			// With no images, the height stays unchanged instead of dropping to zero.
			if (maxHeight > 0)
				this.Height = maxHeight;
		}
		#endregion ToolStripItems Stuff

		#region Dispose Methods
		~InterfaceBaseRightAlignToolStrip()
		{
			this.Dispose( false );
		}
		public void Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		protected override void Dispose( bool disposing )
		{
			if (mHasBeenDisposed)
				return;

			if (disposing)
			{
			}

			mHasBeenDisposed = true;

			base.Dispose( disposing );
		}
		#endregion

	}

	#region CustomRenderers
	public sealed class HiddenBorderToolStripRenderer : ToolStripRenderer
	{
		public HiddenBorderToolStripRenderer()
		{
		}
		protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e )
		{
			//no border
		}
	}

	public sealed class ImageToolStripRenderer : ToolStripRenderer
	{
		#region private DataMembers
		private System.Drawing.Image mImg = null;
		#endregion

		public ImageToolStripRenderer( System.Drawing.Image img )
		{
			this.mImg = img;
		}
		protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e )
		{
			if (e != null && e.Graphics != null && this.mImg != null)
			{
				// Puts the image flush with the right edge: bounds 300 wide and an image 80 wide
				// draw it at x 220; an image wider than the bounds gives a negative offset.
				int xLocOffset = e.AffectedBounds.Width - mImg.Width;
				e.Graphics.DrawImage( this.mImg, xLocOffset, 0, this.mImg.Width, this.mImg.Height );
			}
		}
	}
	#endregion CustomRenderers
}
