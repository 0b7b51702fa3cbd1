/*
 * Scores each bar by how four moving averages of one price series are ordered, then flags long or
 * short when that score's sign agrees with an oscillator built from one-bar close changes. The
 * price is the average of O, H, L and C, and the order of SMA1..SMA4 is matched against fixed
 * patterns worth +5 to -5. The oscillator smooths the close change and its absolute value twice,
 * with LONGL then SHORTL, scales their ratio into TSI, and takes Erg as TSI minus its
 * SIGNALL-period EMA. Long needs a positive score with Erg above its 3-bar average, and Short a
 * negative score with Erg below it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_Ergodoic_Osc : FormulaBase
    {
        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }

        public double LONGL;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double SHORTL;
        public double SIGNALL;

        /// <summary>
        /// LongL, ShortL and SignalL default to 70, 10 and 10; N1 to N4 default to 5, 20, 60 and
        /// 120, making SMA1 the shortest average with defaults.
        /// </summary>
        public HK_4_MA_Rank_w_Ergodoic_Osc()
        {
            // input
            AddParam("LongL", "70", "10", "200", "", FormulaParamType.Integer);
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
            AddParam("ShortL", "10", "2", "200", "", FormulaParamType.Integer);
            AddParam("SignalL", "10", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4";

            // long
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            // short
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total equals the one matched score. Ties, and the two orderings SMA2>SMA4>SMA1>SMA3
            // and SMA3>SMA1>SMA4>SMA2 that have no pattern, leave it at 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

            // trend
            FormulaData Diff = CLOSE - REF(CLOSE, 1); Diff.Name = "diff";
            FormulaData Min1 = EMA(EMA(ABS(Diff), LONGL), SHORTL); Min1.Name = "doubleSmoothedAbsDiff";
            // When Min1 is 0, for example when closes never change, TSI is set to 0 instead of
            // dividing. Otherwise the signed and absolute changes get the same double smoothing,
            // so the ratio stays within -100..100; closes rising by 2 on every bar give 2/2*100 =
            // 100.
            FormulaData TSI = IF(Min1 == 0, 0, EMA(EMA(Diff, LONGL), SHORTL) / Min1 * 100); TSI.Name = "TSI";
            FormulaData Signal = EMA(TSI, SIGNALL); Signal.Name = "Signal";

            // oscillator
            FormulaData Erg = TSI - Signal; Erg.Name = "Erg"; Erg.SetAttrs("ColorStick");
            FormulaData EM = MA(Erg, 3); EM.Name = "EM"; EM.SetAttrs("width2,ColorBlue");

            // sell and buy signal
            FormulaData Long = (Total > 0 & Erg > EM); Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = (Total < 0 & Erg < EM); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            // Each flag is passed to FILLRGN with the levels 0 and 1 to shade the bars where it
            // holds.
            FormulaData PlotUp = FILLRGN(Long > 0, 0, 1); PlotUp.Name = "PlotUp"; PlotUp.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn = FILLRGN(Short > 0, 0, 1); PlotDn.Name = "PlotDn"; PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

            // Only these four series are returned; the rank terms, Total, TSI, Signal, Erg and EM
            // are intermediates.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
        }
    }
}
