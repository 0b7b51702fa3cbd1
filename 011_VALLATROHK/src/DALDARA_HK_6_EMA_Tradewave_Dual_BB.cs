/*
 * Builds a price-chart overlay from closing prices: six exponential moving averages grouped into
 * three pairs, with slope-coloured segments and shaded fills between each pair. It also draws a
 * 34-bar deviation band around the 34-period EMA, compared with a copy of itself shifted by one
 * bar, and 1- and 2-deviation bands around the 50-period EMA. The DALDARA parameter picks one EMA
 * pair, and each bar is coloured by where the close sits against that pair and whether it rose or
 * fell. All work happens in one pass of Run, where each series is built from ones made before it.
 * Only the series listed in the returned package come back to the caller; intermediate ones such
 * as the pair extremes and the close-direction flags only feed conditions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_6_EMA_Tradewave_Dual_BB : FormulaBase
    {
        /// <summary>
        /// Selects the EMA pair used for bar colouring in Run; it is compared with 1, 2 and 3 by
        /// exact equality.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_6_EMA_Tradewave_Dual_BB()
        {
            // The parameter's default is 1, its minimum 0 and its maximum 3. It is read into the
            // DALDARA field by name.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series from the current data provider and returns them together in one
        /// package; nothing is kept between calls except what the base class holds.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series is built from CLOSE.
            DataProvider = DP;

            // The pairs are grouped by variable number, not by period: EM1/EM2 use 5 and 12,
            // EM3/EM4 use 8 and 9, EM5/EM6 use 34 and 50. The fills, extremes and bar colours
            // below all use these same pairings.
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

            // Upper and lower edge of each pair on each bar. For example, with EM1 at 10.2 and EM2
            // at 10.0, Mx1 is 10.2 and Mn1 is 10.0, so a close of 10.1 falls in the between case
            // used for gold bars.
            var Mx1 = MAX(EM1, EM2);
            Mx1.Name = "Mx1";
            var Mn1 = MIN(EM1, EM2);
            Mn1.Name = "Mn1";
            var Mx2 = MAX(EM3, EM4);
            Mx2.Name = "Mx2";
            var Mn2 = MIN(EM3, EM4);
            Mn2.Name = "Mn2";
            var Mx3 = MAX(EM5, EM6);
            Mx3.Name = "Mx3";
            var Mn3 = MIN(EM5, EM6);
            Mn3.Name = "Mn3";

            // Rising flag is 1 when the previous value is at or below the current one, so a flat
            // EMA counts as rising. The EMxF flags below use the strict opposite, so on any bar
            // where both values compare, exactly one of the two is 1.
            var EM1R = IF(REF(EM1, 1) <= EM1, 1, 0);
            EM1R.Name = "EM1R";
            var EM2R = IF(REF(EM2, 1) <= EM2, 1, 0);
            EM2R.Name = "EM2R";
            var EM3R = IF(REF(EM3, 1) <= EM3, 1, 0);
            EM3R.Name = "EM3R";
            var EM4R = IF(REF(EM4, 1) <= EM4, 1, 0);
            EM4R.Name = "EM4R";
            var EM5R = IF(REF(EM5, 1) <= EM5, 1, 0);
            EM5R.Name = "EM5R";
            var EM6R = IF(REF(EM6, 1) <= EM6, 1, 0);
            EM6R.Name = "EM6R";

            var EM1F = IF(REF(EM1, 1) > EM1, 1, 0);
            EM1F.Name = "EM1F";
            var EM2F = IF(REF(EM2, 1) > EM2, 1, 0);
            EM2F.Name = "EM2F";
            var EM3F = IF(REF(EM3, 1) > EM3, 1, 0);
            EM3F.Name = "EM3F";
            var EM4F = IF(REF(EM4, 1) > EM4, 1, 0);
            EM4F.Name = "EM4F";
            var EM5F = IF(REF(EM5, 1) > EM5, 1, 0);
            EM5F.Name = "EM5F";
            var EM6F = IF(REF(EM6, 1) > EM6, 1, 0);
            EM6F.Name = "EM6F";

            // Each EMA is split into two series, the EMA value on rising bars and NaN elsewhere
            // for U, the reverse for D. The line shows in the up colour or the down colour bar by
            // bar. The 34 and 50 lines use a different colour set from the shorter pairs.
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

            // Each pair gets two fills, one for each EMA being on top, with a different brush per
            // side. On bars where both EMAs are equal, neither condition holds and nothing is
            // filled.
            var FILLLB1 = FILLRGN(EM1 > EM2, EM1, EM2);
            FILLLB1.SetAttrs(",Brush#30008000");
            var FILLRB1 = FILLRGN(EM2 > EM1, EM2, EM1);
            FILLRB1.SetAttrs(",Brush#30FF0000");
            var FILLLB3 = FILLRGN(EM3 > EM4, EM3, EM4);
            FILLLB3.SetAttrs(",Brush#70008000");
            var FILLRB3 = FILLRGN(EM4 > EM3, EM4, EM3);
            FILLRB3.SetAttrs(",Brush#70FF0000");
            var FILLLB5 = FILLRGN(EM5 > EM6, EM5, EM6);
            FILLLB5.SetAttrs(",Brush#300000FF");
            var FILLRB5 = FILLRGN(EM6 > EM5, EM6, EM5);
            FILLRB5.SetAttrs(",Brush#30FF8C00");

            // Text display is switched off for all six EMA lines and their twelve up and down
            // segments.
            SETTEXTVISIBLE(EM1, false);
            SETTEXTVISIBLE(EM2, false);
            SETTEXTVISIBLE(EM3, false);
            SETTEXTVISIBLE(EM4, false);
            SETTEXTVISIBLE(EM5, false);
            SETTEXTVISIBLE(EM6, false);
            SETTEXTVISIBLE(EM1U, false);
            SETTEXTVISIBLE(EM2U, false);
            SETTEXTVISIBLE(EM3U, false);
            SETTEXTVISIBLE(EM4U, false);
            SETTEXTVISIBLE(EM5U, false);
            SETTEXTVISIBLE(EM6U, false);
            SETTEXTVISIBLE(EM1D, false);
            SETTEXTVISIBLE(EM2D, false);
            SETTEXTVISIBLE(EM3D, false);
            SETTEXTVISIBLE(EM4D, false);
            SETTEXTVISIBLE(EM5D, false);
            SETTEXTVISIBLE(EM6D, false);

            // Band of two population deviations of the last 34 closes around EM5. For example, EM5
            // at 100 with a deviation of 1.5 gives UPPER1 103 and LOWER1 97.
            var UPPER1 = EM5 + 2 * STDP(CLOSE, 34);
            UPPER1.Name = "UPPER1";
            UPPER1.SetAttrs("Width3,ColorYellow");
            var LOWER1 = EM5 - 2 * STDP(CLOSE, 34);
            LOWER1.Name = "LOWER1";
            LOWER1.SetAttrs("Width3,ColorYellow");

            // Same band shifted by one bar in the opposite direction from the REF(…, 1) used for
            // the slope flags.
            var RU1 = REF(UPPER1, -1);
            RU1.Name = "RU1";
            RU1.SetAttrs("Width3,ColorYellow");
            var RL1 = REF(LOWER1, -1);
            RL1.Name = "RL1";
            RL1.SetAttrs("Width3,ColorYellow");

            // Shades the gap between each band edge and its shifted copy, with one brush when the
            // edge is above its copy and another when below. Equal values leave that bar unshaded.
            var REDBG1 = FILLRGN(UPPER1 > RU1, UPPER1, RU1);
            REDBG1.SetAttrs("Brush#80880000");
            var REDBG2 = FILLRGN(LOWER1 > RL1, LOWER1, RL1);
            REDBG2.SetAttrs("Brush#80880000");
            var REDBG3 = FILLRGN(UPPER1 < RU1, UPPER1, RU1);
            REDBG3.SetAttrs("Brush#50FFFF00");
            var REDBG4 = FILLRGN(LOWER1 < RL1, LOWER1, RL1);
            REDBG4.SetAttrs("Brush#50FFFF00");
            // Inner and outer limits of each edge and its shifted copy. BBUMn is the lower of the
            // two upper edges and BBLMx the higher of the two lower edges, so together they mark
            // the band's narrowest extent.
            var BBUMx = MAX(UPPER1, RU1);
            BBUMx.Name = "BBUMx";
            var BBUMn = MIN(UPPER1, RU1);
            BBUMn.Name = "BBUMn";
            var BBLMx = MAX(LOWER1, RL1);
            BBLMx.Name = "BBLMx";
            var BBLMn = MIN(LOWER1, RL1);
            BBLMn.Name = "BBLMn";
            // A constant condition of 1 shades every bar between the inner limits of the 34-bar
            // band.
            var WIDEBG1 = FILLRGN(1, BBLMx, BBUMn);
            WIDEBG1.SetAttrs("Brush#30C0C0C0");

            // Bands of one and two population deviations of the last 50 closes around EM6. For
            // example, EM6 at 100 with a deviation of 2 gives 98 and 102 for the inner band and 96
            // and 104 for the outer band.
            var UPPER21 = EM6 + 1 * STDP(CLOSE, 50);
            UPPER21.Name = "UPPER21";
            UPPER21.SetAttrs("ColorBlue");
            var LOWER21 = EM6 - 1 * STDP(CLOSE, 50);
            LOWER21.Name = "LOWER21";
            LOWER21.SetAttrs("ColorBlue");
            var UPPER2 = EM6 + 2 * STDP(CLOSE, 50);
            UPPER2.Name = "UPPER2";
            UPPER2.SetAttrs("ColorBlue");
            var LOWER2 = EM6 - 2 * STDP(CLOSE, 50);
            LOWER2.Name = "LOWER2";
            LOWER2.SetAttrs("ColorBlue");

            // The outer 50-bar band is shaded on every bar.
            var YELLOWBG = FILLRGN(1, LOWER2, UPPER2);
            YELLOWBG.SetAttrs("Brush#10D3D3D3");
            // Marks where the 34-bar band reaches past the outer 50-bar band, filling from the
            // 50-bar edge to the nearer of the 34-bar edge and its shifted copy. For example,
            // UPPER1 105, RU1 104 and UPPER2 103 fill 103 to 104.
            var RBG1 = FILLRGN(UPPER1 > UPPER2, BBUMn, UPPER2);
            RBG1.SetAttrs("Brush#95A9A9A9");
            var RBG2 = FILLRGN(LOWER1 < LOWER2, BBLMx, LOWER2);
            RBG2.SetAttrs("Brush#95A9A9A9");

            SETTEXTVISIBLE(UPPER1, false);
            SETTEXTVISIBLE(LOWER1, false);
            SETTEXTVISIBLE(UPPER21, false);
            SETTEXTVISIBLE(LOWER21, false);
            SETTEXTVISIBLE(UPPER2, false);
            SETTEXTVISIBLE(LOWER2, false);
            SETTEXTVISIBLE(RU1, false);
            SETTEXTVISIBLE(RL1, false);

            // A close equal to the previous close counts as up, so Closeup and CloseDn never hold
            // together.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks which EMA pair colours the bars: 1 uses EM1/EM2, 2 uses EM3/EM4, 3 uses
            // EM5/EM6. At 0, or any value that is not exactly 1, 2 or 3, every AA series stays NaN
            // and no coloured bars are drawn. Each pair has six cases: below Mn, at or above Mx, or
            // between (or on Mn), each split by Closeup and CloseDn. A close exactly on Mn, below
            // Mx, is gold. A close equal to Mx counts as above.
            var AA1 = IF(DALDARA == 1 & CLOSE < Mn1 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF(DALDARA == 1 & CLOSE < Mn1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3 = IF(DALDARA == 1 & CLOSE >= Mx1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & CLOSE >= Mx1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA5 = IF(DALDARA == 1 & CLOSE < Mx1 & CLOSE >= Mn1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA6 = IF(DALDARA == 1 & CLOSE < Mx1 & CLOSE >= Mn1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            var AA7 = IF(DALDARA == 2 & CLOSE < Mn2 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA8 = IF(DALDARA == 2 & CLOSE < Mn2 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA9 = IF(DALDARA == 2 & CLOSE >= Mx2 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10 = IF(DALDARA == 2 & CLOSE >= Mx2 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA11 = IF(DALDARA == 2 & CLOSE < Mx2 & CLOSE >= Mn2 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA12 = IF(DALDARA == 2 & CLOSE < Mx2 & CLOSE >= Mn2 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            var AA13 = IF(DALDARA == 3 & CLOSE < Mn3 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA14 = IF(DALDARA == 3 & CLOSE < Mn3 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA15 = IF(DALDARA == 3 & CLOSE >= Mx3 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF(DALDARA == 3 & CLOSE >= Mx3 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA17 = IF(DALDARA == 3 & CLOSE < Mx3 & CLOSE >= Mn3 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA18 = IF(DALDARA == 3 & CLOSE < Mx3 & CLOSE >= Mn3 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is switched off for every coloured bar series.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);

            // Series go into the package in this listed order.
            FormulaPackage pkg = new FormulaPackage(new FormulaData[] {
                EM1, EM2, EM3, EM4, EM5, EM6, 
                EM1U, EM1D, EM2U, EM2D, EM3U, EM3D, EM4U, EM4D, EM5U, EM5D, EM6U, EM6D,
                FILLLB1, FILLRB1, FILLLB3, FILLRB3, FILLLB5, FILLRB5,
                UPPER1, LOWER1, RU1, RL1, REDBG1, REDBG2, REDBG3, REDBG4, WIDEBG1, 
                UPPER21, LOWER21, UPPER2, LOWER2, YELLOWBG, RBG1, RBG2, 
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18
            }, "");

            return pkg;
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
