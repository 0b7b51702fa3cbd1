/*
 * Fills the closed polygon drawn by PolygonObject with a configurable BrushMapper, painted over
 * the outline. Fill applies a preset solid color and alpha, and Empty sets alpha to zero.
 */
using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    internal class FillPolygonObject : PolygonObject
    {
        private BrushMapper brush = new BrushMapper();

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            if (Brush.BrushStyle != BrushMapperStyle.Invisible)
            {
                // A solid brush with an empty color is skipped. Otherwise the brush is built for
                // the bounding rectangle from GetMaxRect.
                if (Brush.BrushStyle != BrushMapperStyle.Solid || Brush.Color != Color.Empty)
                {
                    try
                    {
                        g.FillPolygon(Brush.GetBrush(GetMaxRect()), AllPoints);
                    }
                    catch { }
                }
            }
        }

        public void Empty()
        {
            Brush.Alpha = 0;
        }

        public void Fill()
        {
            Brush.BrushStyle = BrushMapperStyle.Solid;
            Brush.Color = Color.FromArgb(160, 160, 64);
            Brush.Alpha = 40;
        }

        /// <summary>
        /// Under the ShouldSerialize naming convention, Brush is persisted only when
        /// BrushMapper.NotDefault returns true.
        /// </summary>
        public bool ShouldSerializeBrush()
        {
            return BrushMapper.NotDefault(Brush);
        }

        public BrushMapper Brush { get => brush; set => brush = value; }
        public override bool Closed => true;
    }
}
