/*
 * Builds two chart indicators that turn each bar's close into a trend state and draw a stepped
 * line from it. In an up state the line follows the lagged moving average of lows, and in a down
 * state the lagged moving average of highs. For each period, the close is compared with the
 * previous bar's averages of highs and lows. BARSSINCE then shows which of the two breakouts
 * happened last, and that picks the line's value. The first class uses two adjustable periods, the
 * second seven fixed ones, and both return lines plus shaded fills in a FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Draws two activator lines, one per period field, and shades between them in one brush while
    /// the first line is above the second and another while it is below.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Gann_HiLo_Activator : FormulaBase
    {
        /// <summary>
        /// Averaging period, in bars, used by Con1, Con2 and HiLoAct1.
        /// </summary>
        public double LB1;
        /// <summary>
        /// Averaging period, in bars, used by Con3, Con4 and HiLoAct2.
        /// </summary>
        public double LB2;

        /// <summary>
        /// Registers both periods as chart parameters of type Period, with defaults of 10 and 15.
        /// </summary>
        public HK_Gann_HiLo_Activator()
        {
            this.AddParam("Lb1", "10", "2", "100", "", FormulaParamType.Period);
            this.AddParam("LB2", "15", "4", "200", "", FormulaParamType.Period);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set first, because base.C, base.H and base.L read their series
            // from it.
            base.DataProvider = DP;
            // Con1 is 1 when the close is above the previous bar's LB1-bar average of highs.
            // REF(...,1) keeps the current bar's own high out of that average.
            FormulaData Con1 = IF(base.C > REF(MA(base.H, LB1), 1), 1, 0);
            Con1.Name = "Con1";
            // Con2 is the mirror test against the average of lows. An average of highs is never
            // below the matching average of lows, so Con1 and Con2 are never both 1 on the same
            // bar.
            FormulaData Con2 = IF(base.C < REF(MA(base.L, LB1), 1), 1, 0);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(base.C > REF(MA(base.H, LB2), 1), 1, 0);
            Con3.Name = "Con3";
            FormulaData Con4 = IF(base.C < REF(MA(base.L, LB2), 1), 1, 0);
            Con4.Name = "Con4";
            // Result1 is 1 when the last upside break is more recent than the last downside break.
            // Example: an up break 2 bars ago and a down break 5 bars ago give 2 < 5, so Result1
            // stays 1 until a new down break resets the count.
            FormulaData Result1 = BARSSINCE(Con1 == 1) < BARSSINCE(Con2 == 1);
            Result1.Name = "Result1";
            FormulaData Result2 = BARSSINCE(Con3 == 1) < BARSSINCE(Con4 == 1);
            Result2.Name = "Result2";


            // The line switches sides only on a breakout, so between breaks it keeps following the
            // same average.
            FormulaData HiLoAct1 = IF(Result1 == 1, REF(MA(base.L, LB1), 1), REF(MA(base.H, LB1), 1));
            HiLoAct1.Name = "HiLoAct1";
            HiLoAct1.SetAttrs("Width2,ColorBlue");
            FormulaData HiLoAct2 = IF(Result2 == 1, REF(MA(base.L, LB2), 1), REF(MA(base.H, LB2), 1));
            HiLoAct2.Name = "HiLoAct2";
            HiLoAct2.SetAttrs("Width2,ColorBlack");
            // Brush1 and Brush2 use opposite strict comparisons, so bars where the two lines are
            // equal get no fill.
            FormulaData Brush1 = FILLRGN(HiLoAct1 > HiLoAct2, HiLoAct1, HiLoAct2);
            Brush1.SetAttrs("Brush#66008000");
            FormulaData Brush2 = FILLRGN(HiLoAct1 < HiLoAct2, HiLoAct1, HiLoAct2);
            Brush2.SetAttrs("Brush#66800000");
            // Only the lines and fills are returned; the Con and Result series are intermediate
            // values and are not drawn.
            return new FormulaPackage(
               new FormulaData[] {
                        HiLoAct1,HiLoAct2,Brush1,Brush2
                        }
               , ""
             );

        }
        public override string LongName
        {
            get
            {
                return "Price";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// The same activator, computed for fixed periods 3, 5, 8, 13, 21, 34 and 55.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Gann_HiLo_Activator_Fib_Fan : FormulaBase
    {
        /// <summary>
        /// No parameters are registered, so none of the seven periods can be changed from the
        /// chart.
        /// </summary>
        public HK_Gann_HiLo_Activator_Fib_Fan()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            // Each odd-numbered Con tests the close above the previous average of highs, and the
            // following even-numbered Con tests it below the previous average of lows, for the
            // same period.
            FormulaData Con1 = IF(base.C > REF(MA(base.H, 3), 1), 1, 0);
            Con1.Name = "Con1";
            FormulaData Con2 = IF(base.C < REF(MA(base.L, 3), 1), 1, 0);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(base.C > REF(MA(base.H, 5), 1), 1, 0);
            Con3.Name = "Con3";
            FormulaData Con4 = IF(base.C < REF(MA(base.L, 5), 1), 1, 0);
            Con4.Name = "Con4";
            FormulaData Con5 = IF(base.C > REF(MA(base.H, 8), 1), 1, 0);
            Con5.Name = "Con5";
            FormulaData Con6 = IF(base.C < REF(MA(base.L, 8), 1), 1, 0);
            Con6.Name = "Con6";
            FormulaData Con7 = IF(base.C > REF(MA(base.H, 13), 1), 1, 0);
            Con7.Name = "Con7";
            FormulaData Con8 = IF(base.C < REF(MA(base.L, 13), 1), 1, 0);
            Con8.Name = "Con8";
            FormulaData Con9 = IF(base.C > REF(MA(base.H, 21), 1), 1, 0);
            Con9.Name = "Con9";
            FormulaData Con10 = IF(base.C < REF(MA(base.L, 21), 1), 1, 0);
            Con10.Name = "Con10";
            FormulaData Con11 = IF(base.C > REF(MA(base.H, 34), 1), 1, 0);
            Con11.Name = "Con11";
            FormulaData Con12 = IF(base.C < REF(MA(base.L, 34), 1), 1, 0);
            Con12.Name = "Con12";
            FormulaData Con13 = IF(base.C > REF(MA(base.H, 55), 1), 1, 0);
            Con13.Name = "Con13";
            FormulaData Con14 = IF(base.C < REF(MA(base.L, 55), 1), 1, 0);
            Con14.Name = "Con14";







            // Result k pairs Con(2k-1) with Con(2k). For example, Result3 is the 8-bar state built
            // from Con5 and Con6.
            FormulaData Result1 = BARSSINCE(Con1 == 1) < BARSSINCE(Con2 == 1);
            Result1.Name = "Result1";
            FormulaData Result2 = BARSSINCE(Con3 == 1) < BARSSINCE(Con4 == 1);
            Result2.Name = "Result2";
            FormulaData Result3 = BARSSINCE(Con5 == 1) < BARSSINCE(Con6 == 1);
            Result3.Name = "Result3";
            FormulaData Result4 = BARSSINCE(Con7 == 1) < BARSSINCE(Con8 == 1);
            Result4.Name = "Result4";
            FormulaData Result5 = BARSSINCE(Con9 == 1) < BARSSINCE(Con10 == 1);
            Result5.Name = "Result5";
            FormulaData Result6 = BARSSINCE(Con11 == 1) < BARSSINCE(Con12 == 1);
            Result6.Name = "Result6";
            FormulaData Result7 = BARSSINCE(Con13 == 1) < BARSSINCE(Con14 == 1);
            Result7.Name = "Result7";



            // The lines run from the shortest period to the longest and share one style, so only
            // the fills tell them apart.
            FormulaData HiLoAct1 = IF(Result1 == 1, REF(MA(base.L, 3), 1), REF(MA(base.H, 3), 1));
            HiLoAct1.Name = "HiLoAct1";
            HiLoAct1.SetAttrs("Width2,ColorBlack");
            FormulaData HiLoAct2 = IF(Result2 == 1, REF(MA(base.L, 5), 1), REF(MA(base.H, 5), 1));
            HiLoAct2.Name = "HiLoAct2";
            HiLoAct2.SetAttrs("Width2,ColorBlack");
            FormulaData HiLoAct3 = IF(Result3 == 1, REF(MA(base.L, 8), 1), REF(MA(base.H, 8), 1));
            HiLoAct3.Name = "HiLoAct3";
            HiLoAct3.SetAttrs("Width2,ColorBlack");
            FormulaData HiLoAct4 = IF(Result4 == 1, REF(MA(base.L, 13), 1), REF(MA(base.H, 13), 1));
            HiLoAct4.Name = "HiLoAct4";
            HiLoAct4.SetAttrs("Width2,ColorBlack");
            FormulaData HiLoAct5 = IF(Result5 == 1, REF(MA(base.L, 21), 1), REF(MA(base.H, 21), 1));
            HiLoAct5.Name = "HiLoAct5";
            HiLoAct5.SetAttrs("Width2,ColorBlack");
            FormulaData HiLoAct6 = IF(Result6 == 1, REF(MA(base.L, 34), 1), REF(MA(base.H, 34), 1));
            HiLoAct6.Name = "HiLoAct6";
            HiLoAct6.SetAttrs("Width2,ColorBlack");
            FormulaData HiLoAct7 = IF(Result7 == 1, REF(MA(base.L, 55), 1), REF(MA(base.H, 55), 1));
            HiLoAct7.Name = "HiLoAct7";
            HiLoAct7.SetAttrs("Width2,ColorBlack");




            // Every brush pair shades between HiLoAct1 and one longer-period line, never between
            // two longer-period lines. All six pairs use the same two colours.
            FormulaData Brush1 = FILLRGN(HiLoAct1 > HiLoAct2, HiLoAct1, HiLoAct2);
            Brush1.SetAttrs("Brush#15008000");
            FormulaData Brush2 = FILLRGN(HiLoAct1 < HiLoAct2, HiLoAct1, HiLoAct2);
            Brush2.SetAttrs("Brush#15800000");
            FormulaData Brush3 = FILLRGN(HiLoAct1 > HiLoAct3, HiLoAct1, HiLoAct3);
            Brush3.SetAttrs("Brush#15008000");
            FormulaData Brush4 = FILLRGN(HiLoAct1 < HiLoAct3, HiLoAct1, HiLoAct3);
            Brush4.SetAttrs("Brush#15800000");
            FormulaData Brush5 = FILLRGN(HiLoAct1 > HiLoAct4, HiLoAct1, HiLoAct4);
            Brush5.SetAttrs("Brush#15008000");
            FormulaData Brush6 = FILLRGN(HiLoAct1 < HiLoAct4, HiLoAct1, HiLoAct4);
            Brush6.SetAttrs("Brush#15800000");
            FormulaData Brush7 = FILLRGN(HiLoAct1 > HiLoAct5, HiLoAct1, HiLoAct5);
            Brush7.SetAttrs("Brush#15008000");
            FormulaData Brush8 = FILLRGN(HiLoAct1 < HiLoAct5, HiLoAct1, HiLoAct5);
            Brush8.SetAttrs("Brush#15800000");
            FormulaData Brush9 = FILLRGN(HiLoAct1 > HiLoAct6, HiLoAct1, HiLoAct6);
            Brush9.SetAttrs("Brush#15008000");
            FormulaData Brush10 = FILLRGN(HiLoAct1 < HiLoAct6, HiLoAct1, HiLoAct6);
            Brush10.SetAttrs("Brush#15800000");
            FormulaData Brush11 = FILLRGN(HiLoAct1 > HiLoAct7, HiLoAct1, HiLoAct7);
            Brush11.SetAttrs("Brush#15008000");
            FormulaData Brush12 = FILLRGN(HiLoAct1 < HiLoAct7, HiLoAct1, HiLoAct7);
            Brush12.SetAttrs("Brush#15800000");
            // All seven lines have SETTEXTVISIBLE(..., false) applied; the first class does not do
            // this for its two lines.
            SETTEXTVISIBLE(HiLoAct1, false);
            SETTEXTVISIBLE(HiLoAct2, false);
            SETTEXTVISIBLE(HiLoAct3, false);
            SETTEXTVISIBLE(HiLoAct4, false);
            SETTEXTVISIBLE(HiLoAct5, false);
            SETTEXTVISIBLE(HiLoAct6, false);
            SETTEXTVISIBLE(HiLoAct7, false);

            // Returns 19 series: the seven lines first, then the twelve fills.
            return new FormulaPackage(
               new FormulaData[] {
                        HiLoAct1,HiLoAct2,HiLoAct3,HiLoAct4,HiLoAct5,HiLoAct6,HiLoAct7,
                        Brush1,Brush2,Brush3,Brush4,Brush5,Brush6,Brush7,Brush8,Brush9,Brush10,Brush11,Brush12
                        }
               , ""
             );

        }
        public override string LongName
        {
            get
            {
                return "Price";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
