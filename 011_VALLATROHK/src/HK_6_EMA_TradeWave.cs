/*
 * Draws six EMA lines of the closing price, with periods 5, 12, 8, 9, 34 and 50, used as the pairs
 * 5/12, 8/9 and 34/50. Run computes each line and sets 0/1 flags that compare each bar with the
 * bar before it. It then splits each line into an up series and a down series by writing NaN on
 * the bars that do not match. Shaded fills mark which line of each pair is on top, and all plotted
 * series go back in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// A formula under the HK category. All output comes from Run, and the constructor adds nothing
    /// to the base constructor.
    /// </summary>
    [UserCategory("HK")]
    public class HK_6_EMA_TradeWave : FormulaBase
    {
        public HK_6_EMA_TradeWave() : base()
        {

        }

        public override string LongName
        {
            get { return "MAs"; }
        }
        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// DataProvider is assigned before anything else, so that CLOSE and the series functions
        /// below work on the data passed to this call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // The numbers follow position, not period: EM2 is 12 and EM3 is 8. The pairs are
            // therefore EM1/EM2, EM3/EM4 and EM5/EM6. Every base line is gray, and the U/D series
            // below carry the direction colors.
            var EM1 = EMA(CLOSE, 5);
            EM1.Name = "EM1";
            EM1.SetAttrs("width2,ColorGray");

            var EM2 = EMA(CLOSE, 12);
            EM2.Name = "EM2";
            EM2.SetAttrs("width2,ColorGray");

            var EM3 = EMA(CLOSE, 8);
            EM3.Name = "EM3";
            EM3.SetAttrs("width2,ColorGray");

            var EM4 = EMA(CLOSE, 9);
            EM4.Name = "EM4";
            EM4.SetAttrs("width2,ColorGray");

            var EM5 = EMA(CLOSE, 34);
            EM5.Name = "EM5";
            EM5.SetAttrs("width2,ColorGray");

            var EM6 = EMA(CLOSE, 50);
            EM6.Name = "EM6";
            EM6.SetAttrs("width2,ColorGray");

            // An R flag is 1 when the line did not fall since the previous bar, so a flat bar
            // counts as rising. For example, 10.0 followed by 10.0 gives EM1R = 1.
            var EM1R = IF(REF(EM1, 1) <= EM1, 1d, 0d);
            EM1R.Name = "EM1R";

            var EM2R = IF(REF(EM2, 1) <= EM2, 1d, 0d);
            EM2R.Name = "EM2R";

            var EM3R = IF(REF(EM3, 1) <= EM3, 1d, 0d);
            EM3R.Name = "EM3R";

            var EM4R = IF(REF(EM4, 1) <= EM4, 1d, 0d);
            EM4R.Name = "EM4R";

            var EM5R = IF(REF(EM5, 1) <= EM5, 1d, 0d);
            EM5R.Name = "EM5R";

            var EM6R = IF(REF(EM6, 1) <= EM6, 1d, 0d);
            EM6R.Name = "EM6R";

            // An F flag is 1 only on a strict fall, the exact opposite of the R test. When both
            // values exist, exactly one of R and F is 1 on each bar.
            var EM1F = IF(REF(EM1, 1) > EM1, 1d, 0d);
            EM1F.Name = "EM1F";

            var EM2F = IF(REF(EM2, 1) > EM2, 1d, 0d);
            EM2F.Name = "EM2F";

            var EM3F = IF(REF(EM3, 1) > EM3, 1d, 0d);
            EM3F.Name = "EM3F";

            var EM4F = IF(REF(EM4, 1) > EM4, 1d, 0d);
            EM4F.Name = "EM4F";

            var EM5F = IF(REF(EM5, 1) > EM5, 1d, 0d);
            EM5F.Name = "EM5F";

            var EM6F = IF(REF(EM6, 1) > EM6, 1d, 0d);
            EM6F.Name = "EM6F";

            // U keeps the line's value only on rising bars, and D only on falling bars. For
            // example, EM1 at 10.2 after 10.1 gives EM1U = 10.2 and EM1D = NaN.
            var EM1U = IF(EM1R == 1, EM1, double.NaN);
            EM1U.Name = "EM1U";
            EM1U.SetAttrs("ColorGreen,Partline,Width2");

            var EM1D = IF(EM1F == 1, EM1, double.NaN);
            EM1D.Name = "EM1D";
            EM1D.SetAttrs("ColorRed,Partline,Width2");

            var EM2U = IF(EM2R == 1, EM2, double.NaN);
            EM2U.Name = "EM2U";
            EM2U.SetAttrs("ColorGreen,Partline,Width2");

            var EM2D = IF(EM2F == 1, EM2, double.NaN);
            EM2D.Name = "EM2D";
            EM2D.SetAttrs("ColorRed,Partline,Width2");

            var EM3U = IF(EM3R == 1, EM3, double.NaN);
            EM3U.Name = "EM3U";
            EM3U.SetAttrs("ColorDarkGreen,Partline,Width2");

            var EM3D = IF(EM3F == 1, EM3, double.NaN);
            EM3D.Name = "EM3D";
            EM3D.SetAttrs("ColorDarkRed,Partline,Width2");

            var EM4U = IF(EM4R == 1, EM4, double.NaN);
            EM4U.Name = "EM4U";
            EM4U.SetAttrs("ColorDarkGreen,Partline,Width2");

            var EM4D = IF(EM4F == 1, EM4, double.NaN);
            EM4D.Name = "EM4D";
            EM4D.SetAttrs("ColorDarkRed,Partline,Width2");

            // The long pair uses blue and dark orange instead of green and red, so its segments
            // stand apart from the short pairs.
            var EM5U = IF(EM5R == 1, EM5, double.NaN);
            EM5U.Name = "EM5U";
            EM5U.SetAttrs("ColorBlue,Partline,Width2");

            var EM5D = IF(EM5F == 1, EM5, double.NaN);
            EM5D.Name = "EM5D";
            EM5D.SetAttrs("ColorDarkOrange,Partline,Width2");

            var EM6U = IF(EM6R == 1, EM6, double.NaN);
            EM6U.Name = "EM6U";
            EM6U.SetAttrs("ColorBlue,Partline,Width2");

            var EM6D = IF(EM6F == 1, EM6, double.NaN);
            EM6D.Name = "EM6D";
            EM6D.SetAttrs("ColorDarkOrange,Partline,Width2");

            // Both fills of a pair use a strict >, so on a bar where the two lines are equal
            // neither region is shaded. The 8/9 brushes lead with 70 instead of 30, a higher alpha
            // byte, so that band draws more opaque.
            var EM1_2 = this.FILLRGN(EM1 > EM2, EM1, EM2);
            EM1_2.SetAttrs(",Brush#30008000");

            var EM2_1 = this.FILLRGN(EM2 > EM1, EM2, EM1);
            EM2_1.SetAttrs(",Brush#30FF0000");

            var EM3_4 = this.FILLRGN(EM3 > EM4, EM3, EM4);
            EM3_4.SetAttrs(",Brush#70008000");

            var EM4_3 = this.FILLRGN(EM4 > EM3, EM4, EM3);
            EM4_3.SetAttrs(",Brush#70FF0000");

            var EM5_6 = this.FILLRGN(EM5 > EM6, EM5, EM6);
            EM5_6.SetAttrs(",Brush#300000FF");

            var EM6_5 = this.FILLRGN(EM6 > EM5, EM6, EM5);
            EM6_5.SetAttrs(",Brush#30FF8C00");

            // Text is turned off for all eighteen line series. The fills are not passed here.
            this.SETTEXTVISIBLE(EM1, false);
            this.SETTEXTVISIBLE(EM2, false);
            this.SETTEXTVISIBLE(EM3, false);
            this.SETTEXTVISIBLE(EM4, false);
            this.SETTEXTVISIBLE(EM5, false);
            this.SETTEXTVISIBLE(EM6, false);

            this.SETTEXTVISIBLE(EM1U, false);
            this.SETTEXTVISIBLE(EM2U, false);
            this.SETTEXTVISIBLE(EM3U, false);
            this.SETTEXTVISIBLE(EM4U, false);
            this.SETTEXTVISIBLE(EM5U, false);
            this.SETTEXTVISIBLE(EM6U, false);

            this.SETTEXTVISIBLE(EM1D, false);
            this.SETTEXTVISIBLE(EM2D, false);
            this.SETTEXTVISIBLE(EM3D, false);
            this.SETTEXTVISIBLE(EM4D, false);
            this.SETTEXTVISIBLE(EM5D, false);
            this.SETTEXTVISIBLE(EM6D, false);

            // Only the plotted series are returned. The R and F flags serve only as inputs to the
            // U/D series and are left out.
            return new FormulaPackage(new FormulaData[]
                {EM1, EM2, EM3, EM4, EM5, EM6, EM1U, EM1D, EM2U, EM2D, EM3U, EM3D, EM4U, EM4D, EM5U, EM5D, EM6U, EM6D, EM1_2, EM2_1
                    , EM3_4, EM4_3, EM5_6, EM6_5}, "");
        }
    }
}
