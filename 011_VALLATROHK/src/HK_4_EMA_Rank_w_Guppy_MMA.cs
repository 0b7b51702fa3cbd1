/*
 * Scores the top-to-bottom ordering of four exponential averages of each bar's average price from
 * +5 to -5. It then gates that score with the slope of a smoothed close-price oscillator, marking
 * each bar as long, short or neutral. Run builds every series in one pass. The four averages feed
 * twenty-two ordering tests whose sum is the Total score. Six fast-minus-slow close EMAs are
 * blended into one oscillator, whose sign and slope are combined with the sign of Total.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_Guppy_MMA : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are the EMA periods used in Run, and the constructor registers parameters under
        /// these same names.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public HK_4_EMA_Rank_w_Guppy_MMA()
        {
            AddParam("N1", "5", "2", "200");
            AddParam("N2", "20", "4", "250");
            AddParam("N3", "60", "8", "300");
            AddParam("N4", "120", "10", "350");

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built from O, H, L and C.
            this.DataProvider = DP;
            // Averages open, high, low and close of each bar, e.g. 10, 12, 9 and 11 give 10.5.
            var price = (O + H + L + C) / 4; price.Name = "Price";
            var sma1 = EMA(price, N1); sma1.Name = "SMA1";
            var sma2 = EMA(price, N2); sma2.Name = "SMA2";
            var sma3 = EMA(price, N3); sma3.Name = "SMA3";
            var sma4 = EMA(price, N4); sma4.Name = "SMA4";
            // Each IF below tests one strict top-to-bottom ordering of the four EMAs and yields
            // its score or 0. The 22 orderings are all different, so at most one fires per bar.
            // Any tie between two EMAs makes every test fail and scores 0, as do the orderings
            // 2-4-1-3 and 3-1-4-2, which no test lists.
            var Con1 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4, 5, 0); Con1.Name = "P5";
            Con1.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2C = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3, 4, 0); Con2C.Name = "Con4A";
            var Con2D = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4, 4, 0); Con2D.Name = "Con4B";
            var Con2E = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4, 4, 0); Con2E.Name = "Con4C";
            var Con2 = Con2C + Con2D + Con2E; Con2.Name = "P4";
            Con2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con3 = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3, 3, 0); Con3.Name = "P3";
            Con3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4C = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2, 2, 0); Con4C.Name = "Con2A";
            var Con4D = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3, 2, 0); Con4D.Name = "Con2B";
            var Con4E = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4, 2, 0); Con4E.Name = "Con2C";
            var Con4F = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4, 2, 0); Con4F.Name = "Con2D";
            var Con4 = Con4C + Con4D + Con4E + Con4F; Con4.Name = "P2";
            Con4.SetAttrs("Width2,PointDot,ColorGreen");
            var Con5C = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2, 1, 0); Con5C.Name = "Con1A";
            var Con6D = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4, 1, 0); Con6D.Name = "Con1B";
            var Con6 = Con5C + Con6D; Con6.Name = "P1";
            Con6.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative score belongs to the exact reverse of the ordering with the same
            // positive score, e.g. 1>2>4>3 scores 4 and 3>4>2>1 scores -4.
            var Con7 = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -5, 0); Con7.Name = "M5";
            Con7.SetAttrs("Width2,PointDot,ColorRed");
            var Con8C = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -4, 0); Con8C.Name = "ConM4A";
            var Con8D = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -4, 0); Con8D.Name = "ConM4B";
            var Con8E = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -4, 0); Con8E.Name = "ConM4C";
            var Con8 = Con8C + Con8D + Con8E; Con8.Name = "M4";
            Con8.SetAttrs("Width2,PointDot,ColorRed");
            var Con9 = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -3, 0); Con9.Name = "M3";
            Con9.SetAttrs("Width2,PointDot,ColorRed");
            var Con10C = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -2, 0); Con10C.Name = "ConM2A";
            var Con10D = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -2, 0); Con10D.Name = "ConM2B";
            var Con10E = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -2, 0); Con10E.Name = "ConM2C";
            var Con10F = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -2, 0); Con10F.Name = "ConM2D";
            var Con10 = Con10C + Con10D + Con10E + Con10F; Con10.Name = "M2";
            Con10.SetAttrs("Width2,PointDot,ColorRed");
            var Con11C = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -1, 0); Con11C.Name = "ConM1A";
            var Con11D = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -1, 0); Con11D.Name = "ConM1B";
            var Con11 = Con11C + Con11D; Con11.Name = "M1";
            Con11.SetAttrs("Width2,PointDot,ColorRed");
            // Because at most one test fires on a bar, Total equals that single score and stays
            // within -5 to 5.
            var Strength = Con1 + Con2 + Con3 + Con4 + Con6 + Con7 + Con8 + Con9 + Con10 + Con11; Strength.Name = "Total";
            Strength.SetAttrs("ColorBlack");
            var os1 = EMA(CLOSE, 3) - EMA(CLOSE, 30); os1.Name = "OS1";
            var os2 = EMA(CLOSE, 5) - EMA(CLOSE, 35); os2.Name = "OS2";
            var os3 = EMA(CLOSE, 8) - EMA(CLOSE, 40); os3.Name = "OS3";
            var os4 = EMA(CLOSE, 10) - EMA(CLOSE, 45); os4.Name = "OS4";
            var os5 = EMA(CLOSE, 12) - EMA(CLOSE, 50); os5.Name = "OS5";
            var os6 = EMA(CLOSE, 15) - EMA(CLOSE, 60); os6.Name = "OS6";
            // The six differences are weighted 1 to 6, favouring the slower pairs, and divided by
            // 21, the sum of the weights, giving a weighted mean. Two passes of a 2-bar MA then
            // smooth it. If every difference is 0.6, the mean is 0.6 before smoothing.
            var os = MA(MA((os1 + os2 * 2 + os3 * 3 + os4 * 4 + os5 * 5 + os6 * 6) / 21, 2), 2); os.Name = "OST";
            var bullState = os >= 0; bullState.Name = "Con1";
            var bearState = os < 0; bearState.Name = "Con2";
            // Both compare OST with the previous bar, so on a flat bar neither holds and all four
            // state flags below are 0.
            var rising = os > REF(os, 1); rising.Name = "Con3";
            var falling = os < REF(os, 1); falling.Name = "Con4";
            var bullRise = IF(bullState & rising, 1, 0); bullRise.Name = "BullRise";
            bullRise.SetAttrs("Width2,ColorLime");
            var bullFall = IF(bullState & falling, 1, 0); bullFall.Name = "BullFall";
            bullFall.SetAttrs("Width2,ColorGreen");
            var bearFall = IF(bearState & falling, 1, 0); bearFall.Name = "BearFall";
            bearFall.SetAttrs("Width2,ColorRed");
            var bearRise = IF(bearState & rising, 1, 0); bearRise.Name = "BearRise";
            bearRise.SetAttrs("Width2,ColorDarkRed");
            // & binds tighter than |, so this reads (Total>0 and BullRise) or (Total>0 and
            // BearRise). The bull and bear states cover every value of OST, so this amounts to
            // Total above zero while OST rises. Example: Total 4 and OST moving from -0.2 to -0.1
            // gives BearRise 1 and Long true.
            var longSignal = Strength > 0 & bullRise == 1 | Strength > 0 & bearRise == 1; longSignal.Name = "Long";
            longSignal.SetAttrs("Width2,ColorBlack");
            // Likewise Short means Total below zero while OST falls, so Long and Short are never
            // both true on one bar.
            var shortSignal = Strength < 0 & bullFall == 1 | Strength < 0 & bearFall == 1; shortSignal.Name = "Short";
            shortSignal.SetAttrs("Width2,ColorBlack");
            // Neutral covers every other bar, including those with Total 0 or a flat OST.
            var neutral = NOT(longSignal) & NOT(shortSignal); neutral.Name = "Neutral";
            neutral.SetAttrs("Width2,ColorBlack");
            var plotUp = FILLRGN(longSignal > 0, 0, 1); plotUp.Name = "PlotUp";
            plotUp.SetAttrs("ExtendLR,Brush#80006400");
            var plotDn = FILLRGN(shortSignal > 0, 1, 0); plotDn.Name = "PlotDn";
            plotDn.SetAttrs("ExtendLR,Brush#908B008B");
            var plotNeut = FILLRGN(neutral == 1, 1, 0); plotNeut.Name = "PlotNeut";
            plotNeut.SetAttrs("ExtendLR,Brush#504169E1");
            // Only these six series are returned; the rank and oscillator series above serve only
            // as intermediates.
            return new FormulaPackage(new FormulaData[] { longSignal, shortSignal, neutral, plotUp, plotDn, plotNeut }, "");
        }

        public override string LongName
        {
            get
            {
                return "Rank";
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
