using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using BrightIdeasSoftware;
using WeifenLuo.WinFormsUI.Docking;
using OLVColumn = BrightIdeasSoftware.OLVColumn;

namespace fmHyperDent
{
	/// <summary>
	/// The part browser of the main form: for every blank of the model a subtitle row, then its
	/// parts, or an empty row when it holds none. Choosing a part row selects that part.
	/// </summary>
	public sealed class FormPartList : DockContent
	{
		private readonly BrightIdeasSoftware.ObjectListView mListView;
		private readonly OLVColumn mColumnIcon;
		private readonly OLVColumn mColumnName;
		private DomainModel mModel;
		private bool mUpdating;

		public FormPartList()
		{
			Font = SystemFonts.MessageBoxFont;
			Text = MultiLanguageUtil.TranslateStringID("Form_PartList_Title", "Parts");
			Name = "FormPartList";
			CloseButtonVisible = false;

			mListView = new BrightIdeasSoftware.ObjectListView();
			mListView.Dock = DockStyle.Fill;
			mListView.FullRowSelect = true;
			mListView.HideSelection = false;
			mListView.OwnerDraw = true;
			mListView.MultiSelect = false;
			mListView.HeaderStyle = ColumnHeaderStyle.None;
			mListView.View = View.Details;

			mColumnIcon = new OLVColumn();
			mColumnIcon.Width = 48;
			mColumnIcon.Renderer = new PartIconRenderer();
			mColumnName = new OLVColumn();
			mColumnName.FillsFreeSpace = true;
			mColumnName.Renderer = new PartNameRenderer();
			mListView.AllColumns.Add(mColumnIcon);
			mListView.AllColumns.Add(mColumnName);
			mListView.Columns.AddRange(new ColumnHeader[] { mColumnIcon, mColumnName });

			mListView.SelectedIndexChanged += new EventHandler(ListView_SelectedIndexChanged);
			Controls.Add(mListView);
		}

		/// <summary>
		/// The model whose blanks and parts are listed; its added and removed objects refill the list.
		/// </summary>
		public DomainModel Model
		{
			get { return mModel; }
			set
			{
				if (mModel != null)
				{
					mModel.ObjectAdded -= new ObjectAddedHandler(Model_ObjectChanged);
					mModel.ObjectRemoved -= new ObjectRemovedHandler(Model_ObjectChanged);
				}
				mModel = value;
				if (mModel != null)
				{
					mModel.ObjectAdded += new ObjectAddedHandler(Model_ObjectChanged);
					mModel.ObjectRemoved += new ObjectRemovedHandler(Model_ObjectChanged);
				}
				UpdateSelectedObjectInfo();
			}
		}

		/// <summary>
		/// The rows now shown.
		/// </summary>
		public IList<object> Rows { get; private set; } = new List<object>();

		/// <summary>
		/// Refills the rows from the model (deleted parts left out) and marks the part that is selected in the context.
		/// </summary>
		public void UpdateSelectedObjectInfo()
		{
			List<object> rows = new List<object>();
			if (mModel != null)
			{
				for (uint n = 0; n < mModel.CountBlankmodels(); ++n)
				{
					BlankModel blankModel = mModel.GetBlankmodelAt(n);
					if (blankModel == null)
						continue;

					rows.Add(new SubtitleItem(blankModel.GetBlank()?.Name ?? string.Empty));
					NestedPart[] parts = blankModel.GetParts()?.Where(p => p != null && !p.IsDeleted()).ToArray();
					if (parts == null || parts.Length == 0)
						rows.Add(new EmptyBlankItem(blankModel));
					else
						rows.AddRange(parts);
				}
			}

			mUpdating = true;
			try
			{
				Rows = rows;
				mListView.Objects = rows;
				CommandContext cc = Globals.GetCommandContext();
				NestedPart selected = cc?.ExactlyOneObjectSelected<NestedPart>();
				if (selected != null)
					mListView.SelectedObject = selected;
			}
			finally
			{
				mUpdating = false;
			}
		}

		private void Model_ObjectChanged(object sender, object obj)
		{
			if (obj is NestedPart || obj is BlankModel)
				UpdateSelectedObjectInfo();
		}

		private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mUpdating)
				return;

			CommandContext cc = Globals.GetCommandContext();
			if (cc?.Selection == null)
				return;

			if (mListView.SelectedObject is NestedPart part)
			{
				cc.Selection.Clear();
				cc.Selection.Add(part);
				Globals.GetApplicationForm()?.UpdateUIBuilder();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mListView.SelectedIndexChanged -= new EventHandler(ListView_SelectedIndexChanged);
				Model = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The title row of a blank in the part browser.
	/// </summary>
	public sealed class SubtitleItem
	{
		public SubtitleItem(string subtitle)
		{
			Subtitle = subtitle;
		}

		public string Subtitle { get; }
	}

	/// <summary>
	/// The row shown under a blank that holds no parts.
	/// </summary>
	public sealed class EmptyBlankItem
	{
		public EmptyBlankItem(BlankModel blankModel)
		{
			BlankModel = blankModel;
		}

		public BlankModel BlankModel { get; }
	}

	/// <summary>
	/// Colours, formats and texts of the part browser rows. Background brushes are new on every
	/// call because the renderer disposes them after each row.
	/// </summary>
	public static class PartBrowserUtils
	{
		public static Brush ItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.White);
		public static Brush HighlightItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.FromArgb(204, 228, 247));
		public static Brush LockedItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.FromArgb(255, 236, 214));
		public static Brush LockedHighlightItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.FromArgb(255, 214, 170));
		public static Brush DisabledItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.FromArgb(240, 240, 240));
		public static Brush DisabledHighlightItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.FromArgb(220, 220, 220));
		public static Brush LockedDisabledItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.FromArgb(245, 230, 215));
		public static Brush LockedHighlightItemDisabledItemBackgroundBrush(Rectangle r) => Gradient(r, System.Drawing.Color.FromArgb(235, 210, 185));

		/// <summary>
		/// Top to bottom from white to the colour over the row.
		/// </summary>
		private static Brush Gradient(Rectangle r, System.Drawing.Color color)
		{
			Rectangle area = new Rectangle(r.X, r.Y, System.Math.Max(1, r.Width), System.Math.Max(1, r.Height));
			return new System.Drawing.Drawing2D.LinearGradientBrush(area, System.Drawing.Color.White, color, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
		}

		public static Brush ItemForegroundBrush => Brushes.Black;
		public static Brush HighlightItemForegroundBrush => Brushes.Black;
		public static Brush DisabledItemForegroundBrush => Brushes.Gray;

		public static StringFormat ItemStringFormat { get; } = new StringFormat
		{
			Alignment = StringAlignment.Near,
			LineAlignment = StringAlignment.Center,
			Trimming = StringTrimming.EllipsisCharacter,
			FormatFlags = StringFormatFlags.NoWrap
		};

		public static StringFormat EmptyItemStringFormat { get; } = new StringFormat
		{
			Alignment = StringAlignment.Center,
			LineAlignment = StringAlignment.Center,
			Trimming = StringTrimming.EllipsisCharacter,
			FormatFlags = StringFormatFlags.NoWrap
		};

		public static string EmptyMsg => MultiLanguageUtil.TranslateStringID("Form_PartList_EmptyBlank", "No parts in blank");
	}
}
