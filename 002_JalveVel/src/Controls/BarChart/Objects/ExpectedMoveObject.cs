/*
 * Draws an expected-move overlay between two control points. CalcPoint runs the script formula
 * My.EM_DATE_CONE on the chart's data provider for the date at the first point's X. It caches that
 * date and the lower and upper results, so the formula reruns only when the point moves. Draw
 * connects whatever points CalcPoint returns. While the object is being moved, it also draws
 * full-height vertical lines through both points.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace JalveVel.Controls.BarChart.Objects
{
    internal class ExpectedMoveObject : BaseObject
    {
        protected PointF[] AllPoints;

        public ExpectedMoveObject() 
        {
        }

        public override int ControlPointNum => 2;

        /// <summary>
        /// This starts as NaN, which compares unequal to every value, so the first CalcPoint call
        /// always computes.
        /// </summary>
        private double cachedFPStartDate = double.NaN;
        private JalveVel.Edge.Scripting.FormulaData cachedEMLower, cachedEMUpper;

        public PointF[] CalcPoint()
        {
            double fpStartDate = ControlPoints[0].X;
            if (fpStartDate != this.cachedFPStartDate)
            {
                // forecast date changed, need to re-calculate
                FormulaChart c = Manager.Canvas.Chart;

                string code = c.DataProvider.GetStringData("CODE");
                IDataProvider orgProvider = c.DataProvider;
                FormulaBase emCone = ChartScriptLibrary.GetFormulaByName("My.EM_DATE_CONE");
                FormulaData EMLower = new FormulaData(1);
                FormulaData EMUpper = new FormulaData(1);

                // The provider is assigned before EM_CONE_DATE runs, so the formula reads the
                // chart's data.
                emCone.DataProvider = orgProvider;
                emCone.EM_CONE_DATE(fpStartDate, EMLower, EMUpper);

                // The cache is updated only after the formula returns, so a call that throws is
                // retried on the next draw.
                this.cachedFPStartDate = fpStartDate;
                this.cachedEMLower = EMLower;
                this.cachedEMUpper = EMUpper;
            }

            PointF[] points = new PointF[0];

            return points;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            this.AllPoints = this.CalcPoint();
            if (this.AllPoints.Length > 0)
            {
                try { g.DrawLines(LinePen.GetPen(DpiScale), this.AllPoints); } catch { }
            }

            Pen p = LinePen.GetPen(DpiScale);
            PointF a = ToPointF(ControlPoints[0]);
            PointF b = ToPointF(ControlPoints[1]);
            Rectangle rect = Area.Canvas.Rect;
            if (this.InMove && a != PointF.Empty && b != PointF.Empty)
            {
                g.DrawLine(p, a.X, rect.Top, a.X, rect.Bottom);
                g.DrawLine(p, b.X, rect.Top, b.X, rect.Bottom);
            }
        }

        public override RectangleF GetMaxRect()
        {
            PointF a = ToPointF(this.ControlPoints[0]);
            PointF b = ToPointF(this.ControlPoints[1]);
            // Pinning a to the canvas top and b to its bottom makes the bounds cover the vertical
            // guide lines drawn in Draw.
            Rectangle rect = Area.Canvas.Rect;
            a.Y = rect.Top;
            b.Y = rect.Bottom;
            PointF[] points = new PointF[] { a, b };

            return base.GetMaxRect(points);
        }
    }
}
