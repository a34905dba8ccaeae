/*
 * Brightens a UI color in two passes. First all three channels are raised by one shared amount.
 * Then each channel moves toward white or black by how far the global uiColorTone setting differs
 * from its declared default. The setting and its default are read from the AppGlobals singleton on
 * every call, so the result follows the current setting. When there is no singleton, only the
 * brightening pass is applied.
 */
using System;

using Sylenix.Utils;
using Sylenix.Dental;
using Sylenix.Graphics;

namespace fmInterfaceBase.AppLogic
{
    //
    // Класс, работающий с настройками UI тонирования.
    //
    public sealed class ColorTuner
    {
        private static double ColorRatio { get { return 1.5; } }                      // нормировочный коэффициент
        private static int ColorBrightAdd { get { return 15; } }                      // изменение цвета для его повышения контрастности

        //
        // получить подстроенный цвет
        //
        public static RgbColor GetTunedColor(RgbColor color)
        {
            if (color == null) return null;

            // Сначала увеличиваем яркость
            var add = Math.Min(255 - color.Red, ColorBrightAdd);
            add = Math.Min(255 - color.Green, add);
            add = Math.Min(255 - color.Blue, add);

            var red = Math.Min(color.Red + add, 255);
            var green = Math.Min(color.Green + add, 255);
            var blue = Math.Min(color.Blue + add, 255);

            color = new RgbColor((byte)red, (byte)green, (byte)blue);

            var g = AppGlobals.Instance();
            if (g == null) return color;

            var uiColorTone = new RgbColor(0, 0, 0);
            var uiColorToneVal = g.GetValue("uiColorTone");

            if (uiColorToneVal != null) uiColorTone = uiColorToneVal as RgbColor;

            var defaultColorTone = new RgbColor(0, 0, 0);
            var pi = g.GetInfo("uiColorTone");
            if (pi != null) defaultColorTone = pi.DefaultValue as RgbColor;

            // A tone equal to the default gives zero offsets and leaves the brightened color
            // unchanged.
            var rColor = (uiColorTone.Red - defaultColorTone.Red) * ColorRatio;
            var gColor = (uiColorTone.Green - defaultColorTone.Green) * ColorRatio;
            var bColor = (uiColorTone.Blue - defaultColorTone.Blue) * ColorRatio;

            // The scaled offset becomes a fraction of the headroom left to 255: a red offset of 60
            // gives 90/255, so a red of 105 (headroom 150) gains 52 after truncation.
            var redNorm = rColor / 255;
            var greenNorm = gColor / 255;
            var blueNorm = bColor / 255;

            var addRed = 255 - color.Red;
            var addGreen = 255 - color.Green;
            var addBlue = 255 - color.Blue;

            var addRedValue = (int)(addRed * redNorm);
            var addGreenValue = (int)(addGreen * greenNorm);
            var addBlueValue = (int)(addBlue * blueNorm);

            var redTemp = color.Red + addRedValue;
            var greenTemp = color.Green + addGreenValue;
            var blueTemp = color.Blue + addBlueValue;

            // A negative offset lowers the channel and can drive it below 0, while an offset above
            // 170 makes the fraction exceed 1 and passes 255, so the values are clamped before the
            // byte cast.
            redTemp = Math.Max(redTemp, 0);
            greenTemp = Math.Max(greenTemp, 0);
            blueTemp = Math.Max(blueTemp, 0);
            redTemp = Math.Min(redTemp, 255);
            greenTemp = Math.Min(greenTemp, 255);
            blueTemp = Math.Min(blueTemp, 255);

            return new RgbColor((byte)redTemp, (byte)greenTemp, (byte)blueTemp);
        }
    }
}
