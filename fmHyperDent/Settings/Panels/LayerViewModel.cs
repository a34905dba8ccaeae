using Sylenix.Dental;
using Sylenix.Utils;
using System.ComponentModel;

namespace fmHyperDent.Settings.Panels
{
    internal class LayerViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Setters write straight into this wrapped layer, so changes are visible to anyone holding
		/// the instance returned by GetBlankColorSchemeLayer.
		/// </summary>
		private BlankColorSchemeLayer mBlankColorSchemeLayer;
		/// <summary>
		/// Scale for converting Height, a percentage of this value, into millimetres.
		/// </summary>
		private double mVirtualBlankHeight;

		public LayerViewModel(BlankColorSchemeLayer layer, double virtualBlankHeight)
		{
			mBlankColorSchemeLayer = layer;
			SetVirtualBlankHeight(virtualBlankHeight);
		}

		public RgbColor TopColor {
			get => mBlankColorSchemeLayer.TopColor;
			set
			{
				// The casts make this a reference comparison, not a comparison of color
				// components.
				if ((object)mBlankColorSchemeLayer.TopColor != (object)value)
				{
					mBlankColorSchemeLayer.TopColor = value;
					FirePropertyChanged("TopColor");
				}
			}
		}

		public RgbColor BottomColor
		{
			get => mBlankColorSchemeLayer.BottomColor;
			set
			{
				if ((object)mBlankColorSchemeLayer.BottomColor != (object)value)
				{
					mBlankColorSchemeLayer.BottomColor = value;
					FirePropertyChanged("BottomColor");
				}
			}
		}

		public double Height
		{
			get => mBlankColorSchemeLayer.Height;
			set
			{
				if (mBlankColorSchemeLayer.Height != value)
				{
					mBlankColorSchemeLayer.Height = value;
					FirePropertyChanged("Height");
				}
			}
		}

		public double HeightInMm
		{
			// With Height 25 and virtual height 20 this gives 5.0 mm; a zero Height still reports
			// 0.1.
			get => System.Math.Max(0.1, Round.Round1(mBlankColorSchemeLayer.Height * mVirtualBlankHeight / 100.0));
			set
			{
				if (HeightInMm != value)
				{
					// The reverse conversion turns 5 mm at virtual height 20 into Height 25. Only
					// "Height" is announced, never "HeightInMm".
					Height = Round.Round1(value * 100.0 / mVirtualBlankHeight);
				}
			}
		}

		private void FirePropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// No change event is raised, so bound HeightInMm values are not refreshed.
		/// </summary>
		public void SetVirtualBlankHeight(double value)
		{
			this.mVirtualBlankHeight = value;
		}

		public BlankColorSchemeLayer GetBlankColorSchemeLayer()
		{
			return mBlankColorSchemeLayer;
		}
	}
}
