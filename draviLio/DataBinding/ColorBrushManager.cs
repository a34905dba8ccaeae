/*
 * Turns database color records into WPF brushes for data binding: a plain color becomes a solid
 * brush, and a layered color scheme becomes a top-to-bottom linear gradient.
 * ColorDefinitionToBrush uses the plain color when present and otherwise the scheme. When no color
 * is available, each path returns the "HatchBrush" resource from Globals, or Transparent.
 */
using System;
using System.Windows.Media;

namespace draviLio.DataBinding
{
    public static class ColorBrushManager
    {
        public static Brush SolidColorToBrush(Sylenix.DentalDB.Color color)
        {
            if (color != null)
            {
                return new SolidColorBrush(System.Windows.Media.Color.FromRgb((Byte)(color.Red), (Byte)(color.Green), (Byte)(color.Blue)));
            }

            // Falls back to Transparent when there is no Globals instance or the resource is not a
            // Brush.
            return zalviNor.Globals.GetInstance()?.GetResource("HatchBrush") as Brush ?? Brushes.Transparent;
        }

        public static Brush ColorSchemeToBrush(Sylenix.DentalDB.BlankColorScheme colorScheme)
        {
            Sylenix.DentalDB.BlankColorSchemeLayer[] layers = colorScheme?.GetAllLayers();

            if (layers != null)
            {
                var gradientBrush = new LinearGradientBrush();
                // Both points sit at the horizontal center, so the gradient runs vertically.
                gradientBrush.StartPoint = new System.Windows.Point(0.5, 0);
                gradientBrush.EndPoint = new System.Windows.Point(0.5, 1);

                // Adds up the heights of the non-null layers so each layer can be given its share
                // of the brush.
                double sum = 0;
                foreach (var layer in layers)
                {
                    if (layer != null)
                    {
                        sum += layer.Height;
                    }
                }

                double colorOffset = 0;
                foreach (var layer in layers)
                {
                    if (layer != null)
                    {
                        double lastColorOffset = colorOffset;
                        // Each layer's share is kept as a running percentage and then divided by
                        // 100 into WPF's 0..1 offset range; heights 1 and 3 (sum 4) give bands
                        // 0–0.25 and 0.25–1.0.
                        colorOffset += (layer.Height * 100) / sum;
                        double topOffset = lastColorOffset / 100;
                        double bottomOffset = colorOffset / 100;

                        Sylenix.Utils.RgbColor topColor = layer.TopColor;
                        Sylenix.Utils.RgbColor bottomColor = layer.BottomColor;
                        if (topColor != null)
                        {
                            // Neighbouring layers share an offset, so the edge between layers is
                            // sharp rather than blended.
                            gradientBrush.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromRgb(topColor.Red, topColor.Green, topColor.Blue), Offset = topOffset });
                        }
                        if (bottomColor != null)
                        {
                            gradientBrush.GradientStops.Add(new GradientStop() { Color = System.Windows.Media.Color.FromRgb(bottomColor.Red, bottomColor.Green, bottomColor.Blue), Offset = bottomOffset });
                        }

                    }
                }

                // An empty layer array still returns this brush, with no stops, instead of the
                // fallback.
                return gradientBrush;
            }

            return zalviNor.Globals.GetInstance()?.GetResource("HatchBrush") as Brush ?? Brushes.Transparent;
        }

        public static Brush ColorDefinitionToBrush(Sylenix.DentalDB.ColorDefinition colorDef)
        {
            Sylenix.DentalDB.Color plainColor = colorDef?.ColorPlain;
            if (plainColor != null)
            {
                return SolidColorToBrush(plainColor);
            }

            // A null colorDef reaches here as a null scheme and so gets the fallback brush.
            return ColorSchemeToBrush(colorDef?.ColorScheme);
        }
    }
}
