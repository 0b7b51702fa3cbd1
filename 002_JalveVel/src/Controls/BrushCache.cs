/*
 * Maps a price to a solid brush: green shades above 0.1, red below -0.1, the stock blue brush in
 * between; shades are cached per whole-number price in a static dictionary and shared by all
 * callers.
 */
using System;
using System.Drawing;

namespace JalveVel.Controls
{
    internal sealed class BrushCache
    {
        private static System.Collections.Generic.Dictionary<int, SolidBrush> priceBrushDict = new System.Collections.Generic.Dictionary<int, SolidBrush>();

        public static SolidBrush GetBrushForPrice(double price)
        {
            SolidBrush valueOrDefault = (SolidBrush)Brushes.Blue;
            if (price > 0.1)
            {
                var flooredPrice = (int)Math.Floor(price);
                if (!priceBrushDict.TryGetValue(flooredPrice, out valueOrDefault))
                {
                    // Brightness rises linearly and caps at 30 so it stays within a byte, e.g.
                    // 12.7 floors to 12, giving 12*255/30 = 102.
                    var g = (byte)(Math.Min(30.0, flooredPrice) * 255.0 / 30.0);
                    valueOrDefault = new SolidBrush(Color.FromArgb(255, 0, g, 0));
                    priceBrushDict.Add(flooredPrice, valueOrDefault);
                }
            }
            else if (price < -0.1)
            {
                var ceilingPrice = (int)Math.Ceiling(price);
                if (!priceBrushDict.TryGetValue(ceilingPrice, out valueOrDefault))
                {
                    // The key stays negative, and the negated value feeds the scale, so -45 caps
                    // at 30 and gives full red, 255.
                    var g = (byte)(Math.Min(30.0, ceilingPrice * -1) * 255.0 / 30.0);
                    valueOrDefault = new SolidBrush(Color.FromArgb(255, g, 0, 0));
                    priceBrushDict.Add(ceilingPrice, valueOrDefault);
                }
            }
            return valueOrDefault;
        }
    }
}
