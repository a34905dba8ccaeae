/*
 * A toggle button for one workflow step that binds to itself, shows an image chosen from its
 * ImageName, checked state and parent flag, and can draw a coloured progress fill. Its look is set
 * by swapping the whole Style: IsLastButton, IsHidden and IsParent each replace Style when they
 * change, so whichever changed last decides it. The image is recomputed on check, uncheck, press,
 * ImageName change and IsParent change. UpdateProcess clips a progress rectangle to the step's
 * outline and colours it by calculation status. Destroy detaches the check handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using zalviNor;
using zalviNor.Utilities;
using zalviNor.Image;
using Sylenix.Dental;
using System.Windows.Controls;
using alroTia;
using zalviNor.Interfaces;
using Sylenix.Graphics;

namespace alroTia.Controls
{
	/// <summary>
	/// Interaction logic for WorkflowButtonPL.xaml
	/// </summary>
	public partial class WorkflowButtonPL : ToggleButton, IDestroyable
	{
		/// <summary>
		/// These are the outline size in device-independent units used by UpdateProcess; cutWidth
		/// is how far the left-edge notch reaches into the shape.
		/// </summary>
		const double pathWidth = 108;
		const double pathHeight = 52;
		const double cutWidth = 15;

		public WorkflowButtonPL()
		{
			InitializeComponent();

			// Making the button its own DataContext lets bindings in the XAML resolve against this
			// button's own properties.
			this.DataContext = this;

			// The property callback does not run for the default value, so the initial false is
			// applied by hand to give the button stepComStyle.
			OnIsLastButtonChanged(IsLastButton);

			Checked += OnChecked;
			Unchecked += OnUnchecked;
		}

		void OnChecked(object sender, RoutedEventArgs e)
		{
			UpdateToggledImage();
		}

		void OnUnchecked(object sender, RoutedEventArgs e)
		{
			UpdateToggledImage();
		}

		/// <summary>
		/// Changes in pressed state also refresh the image, although UpdateToggledImage itself
		/// reads only IsChecked, IsParent and ImageName.
		/// </summary>
		protected override void OnIsPressedChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnIsPressedChanged(e);
			UpdateToggledImage();
		}

		// Code for the dependency properties (for binding)

		string mID = string.Empty;
		/// <summary>
		/// A plain field-backed property: it raises no change notification and cannot be a binding
		/// target.
		/// </summary>
		public string ID
		{
			get { return mID; }
			set { mID = value; }
		}

		public string Label
		{
			get { return (string)GetValue(LabelProperty); }
			set
			{
				SetValue(LabelProperty, value);
			}
		}

		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(WorkflowButtonPL), new PropertyMetadata(string.Empty, OnLabelChanged));
		public static void OnLabelChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
		}

		public string Description
		{
			get { return (string)GetValue(DescriptionProperty); }
			set { SetValue(DescriptionProperty, value); }
		}

		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(WorkflowButtonPL), new PropertyMetadata(string.Empty, OnDescriptionChanged));
		public static void OnDescriptionChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
		}

		public string ImageName
		{
			get { return (string)GetValue(ImageNameProperty); }
			set { SetValue(ImageNameProperty, value); }
		}

		public static readonly DependencyProperty ImageNameProperty = DependencyProperty.Register("ImageName", typeof(string), typeof(WorkflowButtonPL), new PropertyMetadata(string.Empty, OnImageNameChanged));
		public static void OnImageNameChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			if (depObj == null)
				return;

			WorkflowButtonPL button = depObj as WorkflowButtonPL;
			button.UpdateToggledImage();
		}

		public void UpdateToggledImage()
		{
			// Parent steps ask ImageHandler for the "Color_014" variant; other steps pass an empty
			// colour.
			string color = string.Empty;
			if (IsParent == true)
				color = "Color_014";

			// A null IsChecked (the indeterminate state) is treated as unchecked.
			if (IsChecked != null && (bool)IsChecked == true)
				ImageSrc = ImageHandler.GetImage(ImageName, true, color);
			else
				ImageSrc = ImageHandler.GetImage(ImageName, false, color);
		}

		public ImageSource ImageSrc
		{
			get { return (ImageSource)GetValue(ImageSrcProperty); }
			set { SetValue(ImageSrcProperty, value); }
		}

		public static readonly DependencyProperty ImageSrcProperty = DependencyProperty.Register("ImageSrc", typeof(ImageSource), typeof(WorkflowButtonPL), new PropertyMetadata(null, OnImageSrcChanged));
		public static void OnImageSrcChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
		}

		public void UpdateProcess(CalculationStatus calcStatus, CalculationSuccess calcSuccess, int percentCompleted)
		{
			Path pathController = VisualUtil.FindChild<Path>(this, "processPath");
			if(pathController == null)
				return;

			// Percent maps linearly onto the 108-unit width: 50 gives 54, 100 fills the whole
			// width, and values above 100 are still cut back by the outline intersection.
			double progressWidth = pathWidth * (percentCompleted/100.0);

			RectangleGeometry progressRect = new RectangleGeometry(new Rect(0, 0, progressWidth, pathHeight));
			
			List<PathFigure> figures = new List<PathFigure>();
			List<PathSegment> segments = new List<PathSegment>();
			PathFigure figure = new PathFigure();
			// The outline runs (0,0), (108,0), (108,52), (0,52), then in to (cutWidth, 26) and
			// closes back to (0,0), which makes a notch in the left edge.
			figure.StartPoint = new Point(0, 0);
			segments.Add(new LineSegment(new Point(pathWidth, 0), true));
			segments.Add(new LineSegment(new Point(pathWidth, pathHeight), true));
			segments.Add(new LineSegment(new Point(0, pathHeight), true));
			segments.Add(new LineSegment(new Point(cutWidth, 26), true));
			figure.Segments = new PathSegmentCollection(segments);
			figure.IsClosed = true;
			figures.Add(figure);
			PathGeometry outline = new PathGeometry(figures);

			// Intersecting keeps only the part of the progress rectangle that lies inside the
			// outline, so the fill follows the notch.
			pathController.Data = new CombinedGeometry(GeometryCombineMode.Intersect, progressRect, outline);

			Brush brush = null;

			try
			{
				switch(calcStatus)
				{
					case CalculationStatus.InProgress:
					{
						// While in progress, any result other than Success gets the error brush,
						// not only a failure value.
						if(calcSuccess == CalculationSuccess.Success)
							brush = TryFindResource("WorkflowButtonProcessSuccessBrush") as Brush;
						else
							brush =  TryFindResource("WorkflowButtonProcessErrorBrush") as Brush;
						break;
					}
					case CalculationStatus.Waiting:
					{
						brush = TryFindResource("WorkflowButtonProcessSuspendedBrush") as Brush;
						break;
					}

					// Ready and every unlisted status share the general progress bar brush.
					case CalculationStatus.Ready:
					default:
					{
						brush = TryFindResource("ProgressBarForegroundBrush") as Brush;
						break;
					}
				}
			}
			catch(Exception) {}

			// A missing resource leaves the previous Fill in place rather than clearing it.
			if(brush!=null)
				pathController.Fill = brush;
		}

		public bool IsLastButton
		{
			get { return (bool)GetValue(IsLastButtonProperty); }
			set { SetValue(IsLastButtonProperty, value); }
		}

		public static readonly DependencyProperty IsLastButtonProperty = DependencyProperty.Register("IsLastButton", typeof(bool), typeof(WorkflowButtonPL), new PropertyMetadata(false, OnIsLastButtonChanged));
		public static void OnIsLastButtonChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			WorkflowButtonPL button = depObj as WorkflowButtonPL;
			button.OnIsLastButtonChanged((bool)args.NewValue);
		}

		public void OnIsLastButtonChanged(bool isLastButton)
		{
			// A false value resets to stepComStyle even if IsHidden or IsParent had set a
			// different style.
			Style = isLastButton ? TryFindResource("stepEndStyle") as Style : TryFindResource("stepComStyle") as Style;
		}

		public bool IsHidden
		{
			get { return (bool)GetValue(IsHiddenProperty); }
			set { SetValue(IsHiddenProperty, value); }
		}

		public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.Register("IsHidden", typeof(bool), typeof(WorkflowButtonPL), new PropertyMetadata(false, OnIsHiddenChanged));
		public static void OnIsHiddenChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			WorkflowButtonPL button = depObj as WorkflowButtonPL;
			button.OnIsHiddenChanged((bool)args.NewValue);
		}

		public void OnIsHiddenChanged(bool isHidden)
		{
			// Both branches also force Width to 90, so setting IsHidden back to false still fixes
			// the width.
			Style = isHidden ? TryFindResource("stepComHiddenStyle") as Style : TryFindResource("stepComStyle") as Style;
			Width = 90;
		}

		public bool IsParent
		{
			get { return (bool)GetValue(IsParentProperty); }
			set { SetValue(IsParentProperty, value); }
		}

		public static readonly DependencyProperty IsParentProperty = DependencyProperty.Register("IsParent", typeof(bool), typeof(WorkflowButtonPL), new PropertyMetadata(false, OnIsParentChanged));
		public static void OnIsParentChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			WorkflowButtonPL button = depObj as WorkflowButtonPL;
			button.OnIsParentChanged((bool)args.NewValue);
		}

		public void OnIsParentChanged(bool isParent)
		{
			// The image is refreshed because IsParent selects the colour variant in
			// UpdateToggledImage.
			Style =  isParent ? TryFindResource("stepComParentStyle") as Style : TryFindResource("stepComStyle") as Style;
			UpdateToggledImage();
		}

		public void Destroy()
		{
			// Only the Checked and Unchecked handlers are detached here.
			Checked -= OnChecked;
			Unchecked -= OnUnchecked;
		}
	}
}
