/*
 * Converts database colors into WPF brushes: a plain color becomes a solid brush, and a layered
 * scheme becomes a top-to-bottom gradient whose stops follow each layer's share of the total
 * height. ColorDefinitionToBrush picks between the two and prefers the plain color.
 */
using System.Windows.Media;
using Sylenix.DentalDB;
using Sylenix.Utils;

namespace draviLio.DataBinding
{
    /// <summary>
    /// Turns database colors and layered schemes into WPF brushes. Missing data falls back to the
    /// HatchBrush resource from zalviNor.Globals, or Transparent if that is absent.
    /// </summary>
    public static class ColorBrushManager
    {
        public static System.Windows.Media.Brush SolidColorToBrush(Sylenix.DentalDB.Color color)
        {
            if (color != null)
            {
               return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)color.Red, (byte)color.Green, (byte)color.Blue));
            }
            // Falls through to Transparent when the Globals instance or the resource is missing,
            // or when the resource is not a Brush.
            return zalviNor.Globals.GetInstance()?.GetResource("HatchBrush") as System.Windows.Media.Brush ?? Brushes.Transparent; 
        }

        public static System.Windows.Media.Brush ColorSchemeToBrush(BlankColorScheme colorScheme)
        {
          
            // A null scheme and a null layer array both reach the fallback at the end, while an
            // empty array yields an empty gradient brush.
            BlankColorSchemeLayer[] colorSchemeLayers = colorScheme?.GetAllLayers();
        
            if (colorSchemeLayers != null)
            {
                LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                // Both points sit on the vertical center line, so the gradient runs from top
                // (offset 0) to bottom (offset 1).
                linearGradientBrush.StartPoint = new System.Windows.Point(0.5, 0);
                linearGradientBrush.EndPoint = new System.Windows.Point(0.5, 1.0);

                // Heights are totaled first so that offsets can be fractions of the whole; null
                // layers count in neither pass.
                double colorHeightSum = 0.0;
                foreach (BlankColorSchemeLayer blankColorSchemeLayer in colorSchemeLayers)
                {
                    if (blankColorSchemeLayer != null)
                    {
                        colorHeightSum += blankColorSchemeLayer.Height;
                    }
                }
                double percentCounter = 0;
                foreach (BlankColorSchemeLayer blankColorSchemeLayer in colorSchemeLayers)
                {
                    if (blankColorSchemeLayer != null)
                    {
                        double percentBeforeLayer = percentCounter;
                        // Example: heights 2 and 6 (sum 8) give the first layer 0 to 25 percent
                        // and the second 25 to 100, so the stops land at 0, 0.25, 0.25 and 1.0.
                        percentCounter += (blankColorSchemeLayer.Height * 100) / colorHeightSum;
                        double percentColor1 = percentBeforeLayer / 100.0;
                        double percentColor2 = percentCounter / 100.0;
                        RgbColor rgbColor = blankColorSchemeLayer.TopColor;
                        RgbColor rgbColor2 = blankColorSchemeLayer.BottomColor;

                        // The top color goes at the layer's start and the bottom color at its end,
                        // so adjacent layers meet with a sharp change; a null color leaves out its
                        // stop.
                        if (rgbColor != null)
                        {
                            linearGradientBrush.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb((byte)rgbColor.Red, (byte)rgbColor.Green, (byte)rgbColor.Blue), Offset = percentColor1 });
                        }
                        if (rgbColor2 != null)
                        {
                            linearGradientBrush.GradientStops.Add(new GradientStop { Color = System.Windows.Media.Color.FromRgb((byte)rgbColor2.Red, (byte)rgbColor2.Green, (byte)rgbColor2.Blue), Offset = percentColor2 });
                        }
                    }
                }

                return linearGradientBrush;
            }
            return zalviNor.Globals.GetInstance()?.GetResource("HatchBrush") as System.Windows.Media.Brush ?? Brushes.Transparent; ;
        }

        public static System.Windows.Media.Brush ColorDefinitionToBrush(ColorDefinition colorDef)
        {
            Sylenix.DentalDB.Color color = colorDef?.ColorPlain;
            if (color != null)
            {
                return SolidColorToBrush(color);
            }
            // Also reached when colorDef is null, so the scheme call gets null and returns the
            // fallback brush.
            return ColorSchemeToBrush(colorDef?.ColorScheme);
        }
    }
}
