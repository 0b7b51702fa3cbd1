/*
 * Scores the trend of a chosen symbol, by default $SPX, from the order of four exponential
 * averages of its OHLC mean on each bar. Run reads the symbol's open, high, low and close,
 * averages them, and builds EMAs over the periods N1 to N4. Twenty-two of the 24 possible
 * orderings are tested with strict comparisons and mapped to scores from +5 down to -5, and each
 * negative case is the exact reverse of a positive one. The level scores are summed into Total,
 * and ten shaded bands, five up and five down, mark which level is active.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_SPX_4_EMA_Rank : FormulaBase
    {
        /// <summary>
        /// Periods of the four EMAs. With the registered defaults they rise from 5 to 120, so under
        /// default inputs SMA1 is the fastest line and SMA4 the slowest.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// Symbol whose bars are scored. Run reads it through FML, not from the chart's own series.
        /// </summary>
        public string SYM = "";

        /// <summary>
        /// Registers the five inputs. The second argument is the default, such as 5 for N1 and $SPX
        /// for SYM.
        /// </summary>
        public HK_SPX_4_EMA_Rank()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Number);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Number);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Number);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Number);
            AddParam("SYM", "$SPX", "", "", "", FormulaParamType.SymbolType);
        }

        public override string LongName => "Rank";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is read, so FML and the indicator calls below work on
            // this run's data.
            DataProvider = DP;
            FormulaData SPC = FML(SYM, "C");
            SPC.Name = "SC";
            FormulaData SPH = FML(SYM, "H");
            SPH.Name = "SH";
            FormulaData SPL = FML(SYM, "L");
            SPL.Name = "SL";
            FormulaData SPO = FML(SYM, "O");
            SPO.Name = "SO";
            // The bar price is the mean of all four OHLC fields. For example, O=10, H=12, L=9 and
            // C=11 gives 42 / 4 = 10.5.
            FormulaData FD_Price = ((((SPO + SPH) + SPL) + SPC) / (FormulaData)(4.0));
            FD_Price.Name = "Price";
            // Despite the SMA names, all four lines are exponential averages of Price. Only their
            // relative order matters below, not their values.
            FormulaData FD_SMA1 = EMA(FD_Price, N1);
            FD_SMA1.Name = "SMA1";
            FormulaData FD_SMA2 = EMA(FD_Price, N2);
            FD_SMA2.Name = "SMA2";
            FormulaData FD_SMA3 = EMA(FD_Price, N3);
            FD_SMA3.Name = "SMA3";
            FormulaData FD_SMA4 = EMA(FD_Price, N4);
            FD_SMA4.Name = "SMA4";
            // Scores 5 when the lines are stacked in index order, 1>2>3>4. Every test in this
            // method uses strict >, so a tie between any two EMAs fails every condition and scores
            // 0.
            FormulaData FD_P5 = IF(((((FD_SMA1 > FD_SMA2) & (FD_SMA2 > FD_SMA3)) & (FD_SMA3 > FD_SMA4))), (FormulaData)(5.0), (FormulaData)(0.0));
            FD_P5.Name = "P5";
            FD_P5.SetAttrs("Width2,PointDot,ColorGreen");
            // The three score-4 orders are 1>2>4>3, 1>3>2>4 and 2>1>3>4. Each differs from the
            // full stack by one adjacent swap.
            FormulaData FD_Con4A = IF(((((FD_SMA1 > FD_SMA2) & (FD_SMA2 > FD_SMA4)) & (FD_SMA4 > FD_SMA3))), (FormulaData)(4.0), (FormulaData)(0.0));
            FD_Con4A.Name = "Con4A";
            FormulaData FD_Con4B = IF(((((FD_SMA1 > FD_SMA3) & (FD_SMA3 > FD_SMA2)) & (FD_SMA2 > FD_SMA4))), (FormulaData)(4.0), (FormulaData)(0.0));
            FD_Con4B.Name = "Con4B";
            FormulaData FD_Con4C = IF(((((FD_SMA2 > FD_SMA1) & (FD_SMA1 > FD_SMA3)) & (FD_SMA3 > FD_SMA4))), (FormulaData)(4.0), (FormulaData)(0.0));
            FD_Con4C.Name = "Con4C";
            // The three orders are mutually exclusive, so at most one term is 4 on a bar. P4 is
            // therefore 0 or 4, never 8 or 12.
            FormulaData FD_P4 = ((FD_Con4A + FD_Con4B) + FD_Con4C);
            FD_P4.Name = "P4";
            FD_P4.SetAttrs("Width2,PointDot,ColorGreen");
            // Scores 3 only for 2>1>4>3, where both outer adjacent pairs are swapped.
            FormulaData FD_P3 = IF(((((FD_SMA2 > FD_SMA1) & (FD_SMA1 > FD_SMA4)) & (FD_SMA4 > FD_SMA3))), (FormulaData)(3.0), (FormulaData)(0.0));
            FD_P3.Name = "P3";
            FD_P3.SetAttrs("Width2,PointDot,ColorGreen");
            // The score-2 orders are 1>3>4>2, 1>4>2>3, 2>3>1>4 and 3>1>2>4. As with P4, at most
            // one can hold, so P2 is 0 or 2.
            FormulaData FD_Con2A = IF(((((FD_SMA1 > FD_SMA3) & (FD_SMA3 > FD_SMA4)) & (FD_SMA4 > FD_SMA2))), (FormulaData)(2.0), (FormulaData)(0.0));
            FD_Con2A.Name = "Con2A";
            FormulaData FD_Con2B = IF(((((FD_SMA1 > FD_SMA4) & (FD_SMA4 > FD_SMA2)) & (FD_SMA2 > FD_SMA3))), (FormulaData)(2.0), (FormulaData)(0.0));
            FD_Con2B.Name = "Con2B";
            FormulaData FD_Con2C = IF(((((FD_SMA2 > FD_SMA3) & (FD_SMA3 > FD_SMA1)) & (FD_SMA1 > FD_SMA4))), (FormulaData)(2.0), (FormulaData)(0.0));
            FD_Con2C.Name = "Con2C";
            FormulaData FD_Con2D = IF(((((FD_SMA3 > FD_SMA1) & (FD_SMA1 > FD_SMA2)) & (FD_SMA2 > FD_SMA4))), (FormulaData)(2.0), (FormulaData)(0.0));
            FD_Con2D.Name = "Con2D";
            FormulaData FD_P2 = (((FD_Con2A + FD_Con2B) + FD_Con2C) + FD_Con2D);
            FD_P2.Name = "P2";
            FD_P2.SetAttrs("Width2,PointDot,ColorGreen");
            // The score-1 orders are 1>4>3>2 and 3>2>1>4.
            FormulaData FD_Con1A = IF(((((FD_SMA1 > FD_SMA4) & (FD_SMA4 > FD_SMA3)) & (FD_SMA3 > FD_SMA2))), (FormulaData)(1.0), (FormulaData)(0.0));
            FD_Con1A.Name = "Con1A";
            FormulaData FD_Con1B = IF(((((FD_SMA3 > FD_SMA2) & (FD_SMA2 > FD_SMA1)) & (FD_SMA1 > FD_SMA4))), (FormulaData)(1.0), (FormulaData)(0.0));
            FD_Con1B.Name = "Con1B";
            FormulaData FD_P1 = (FD_Con1A + FD_Con1B);
            FD_P1.Name = "P1";
            FD_P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative side mirrors the positive one: every M condition is the reverse of a P
            // condition. Here 4>3>2>1 reverses P5's 1>2>3>4, so reversing the EMA order flips the
            // sign of the score.
            FormulaData FD_M5 = IF(((((FD_SMA4 > FD_SMA3) & (FD_SMA3 > FD_SMA2)) & (FD_SMA2 > FD_SMA1))), (FormulaData)(-5.0), (FormulaData)(0.0));
            FD_M5.Name = "M5";
            FD_M5.SetAttrs("Width2,PointDot,ColorRed");
            // These are the reverses of the three score-4 orders: 3>4>2>1, 4>2>3>1 and 4>3>1>2.
            FormulaData FD_ConM4A = IF(((((FD_SMA3 > FD_SMA4) & (FD_SMA4 > FD_SMA2)) & (FD_SMA2 > FD_SMA1))), (FormulaData)(-4.0), (FormulaData)(0.0));
            FD_ConM4A.Name = "ConM4A";
            FormulaData FD_ConM4B = IF(((((FD_SMA4 > FD_SMA2) & (FD_SMA2 > FD_SMA3)) & (FD_SMA3 > FD_SMA1))), (FormulaData)(-4.0), (FormulaData)(0.0));
            FD_ConM4B.Name = "ConM4B";
            FormulaData FD_ConM4C = IF(((((FD_SMA4 > FD_SMA3) & (FD_SMA3 > FD_SMA1)) & (FD_SMA1 > FD_SMA2))), (FormulaData)(-4.0), (FormulaData)(0.0));
            FD_ConM4C.Name = "ConM4C";
            FormulaData FD_M4 = ((FD_ConM4A + FD_ConM4B) + FD_ConM4C);
            FD_M4.Name = "M4";
            FD_M4.SetAttrs("Width2,PointDot,ColorRed");
            // Reverse of P3's 2>1>4>3.
            FormulaData FD_M3 = IF(((((FD_SMA3 > FD_SMA4) & (FD_SMA4 > FD_SMA1)) & (FD_SMA1 > FD_SMA2))), (FormulaData)(-3.0), (FormulaData)(0.0));
            FD_M3.Name = "M3";
            FD_M3.SetAttrs("Width2,PointDot,ColorRed");
            // These are the reverses of the four score-2 orders, in the same sequence.
            FormulaData FD_ConM2A = IF(((((FD_SMA2 > FD_SMA4) & (FD_SMA4 > FD_SMA3)) & (FD_SMA3 > FD_SMA1))), (FormulaData)(-2.0), (FormulaData)(0.0));
            FD_ConM2A.Name = "ConM2A";
            FormulaData FD_ConM2B = IF(((((FD_SMA3 > FD_SMA2) & (FD_SMA2 > FD_SMA4)) & (FD_SMA4 > FD_SMA1))), (FormulaData)(-2.0), (FormulaData)(0.0));
            FD_ConM2B.Name = "ConM2B";
            FormulaData FD_ConM2C = IF(((((FD_SMA4 > FD_SMA1) & (FD_SMA1 > FD_SMA3)) & (FD_SMA3 > FD_SMA2))), (FormulaData)(-2.0), (FormulaData)(0.0));
            FD_ConM2C.Name = "ConM2C";
            FormulaData FD_ConM2D = IF(((((FD_SMA4 > FD_SMA2) & (FD_SMA2 > FD_SMA1)) & (FD_SMA1 > FD_SMA3))), (FormulaData)(-2.0), (FormulaData)(0.0));
            FD_ConM2D.Name = "ConM2D";
            FormulaData FD_M2 = ((((FD_ConM2A + FD_ConM2B) + FD_ConM2C) + FD_ConM2D));
            FD_M2.Name = "M2";
            FD_M2.SetAttrs("Width2,PointDot,ColorRed");
            // These are the reverses of the two score-1 orders.
            FormulaData FD_ConM1A = IF(((((FD_SMA2 > FD_SMA3) & (FD_SMA3 > FD_SMA4)) & (FD_SMA4 > FD_SMA1))), (FormulaData)(-1.0), (FormulaData)(0.0));
            FD_ConM1A.Name = "ConM1A";
            FormulaData FD_ConM1B = IF(((((FD_SMA4 > FD_SMA1) & (FD_SMA1 > FD_SMA2)) & (FD_SMA2 > FD_SMA3))), (FormulaData)(-1.0), (FormulaData)(0.0));
            FD_ConM1B.Name = "ConM1B";
            FormulaData FD_M1 = (FD_ConM1A + FD_ConM1B);
            FD_M1.Name = "M1";
            FD_M1.SetAttrs("Width2,PointDot,ColorRed");
            // All 22 tested orders are distinct strict orders, so at most one of the ten terms is
            // nonzero on a bar and Total is a single value in -5..5. The orders 2>4>1>3 and
            // 3>1>4>2 match no test and score 0, as do bars with tied EMAs.
            FormulaData FD_Total = ((((((((((FD_P5 + FD_P4) + FD_P3) + FD_P2) + FD_P1) + FD_M5) + FD_M4) + FD_M3) + FD_M2) + FD_M1));
            FD_Total.Name = "Total";
            FD_Total.SetAttrs("ColorBlack");
            // Each up band spans 0 to its level and is drawn only where that level is active, so
            // at most one band shows per bar. For example, a bar with P2 = 2 fills from 0 to 2.
            FormulaData FD_PlotUp1 = (FILLRGN((FD_P1 > (FormulaData)(0.0)), (FormulaData)(0.0), (FormulaData)(1.0)));
            FD_PlotUp1.Name = "PlotUp1";
            FD_PlotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
            FormulaData FD_PlotUp2 = (FILLRGN((FD_P2 > (FormulaData)(0.0)), (FormulaData)(0.0), (FormulaData)(2.0)));
            FD_PlotUp2.Name = "PlotUp2";
            FD_PlotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");
            FormulaData FD_PlotUp3 = (FILLRGN((FD_P3 > (FormulaData)(0.0)), (FormulaData)(0.0), (FormulaData)(3.0)));
            FD_PlotUp3.Name = "PlotUp3";
            FD_PlotUp3.SetAttrs("ExtendLR,Brush#8000FF00");
            FormulaData FD_PlotUp4 = (FILLRGN((FD_P4 > (FormulaData)(0.0)), (FormulaData)(0.0), (FormulaData)(4.0)));
            FD_PlotUp4.Name = "PlotUp4";
            FD_PlotUp4.SetAttrs("ExtendLR,Brush#803CB371");
            FormulaData FD_PlotUp5 = (FILLRGN((FD_P5 > (FormulaData)(0.0)), (FormulaData)(0.0), (FormulaData)(5.0)));
            FD_PlotUp5.Name = "PlotUp5";
            FD_PlotUp5.SetAttrs("ExtendLR,Brush#80006400");
            // Each down band runs from its negative level up to 0, filled only where the matching
            // M score is below zero.
            FormulaData FD_PlotDn1 = (FILLRGN((FD_M1 < (FormulaData)(0.0)), (FormulaData)(-1.0), (FormulaData)(0.0)));
            FD_PlotDn1.Name = "PlotDn1";
            FD_PlotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
            FormulaData FD_PlotDn2 = (FILLRGN((FD_M2 < (FormulaData)(0.0)), (FormulaData)(-2.0), (FormulaData)(0.0)));
            FD_PlotDn2.Name = "PlotDn2";
            FD_PlotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");
            FormulaData FD_PlotDn3 = (FILLRGN((FD_M3 < (FormulaData)(0.0)), (FormulaData)(-3.0), (FormulaData)(0.0)));
            FD_PlotDn3.Name = "PlotDn3";
            FD_PlotDn3.SetAttrs("ExtendLR,Brush#80FA8072");
            FormulaData FD_PlotDn4 = (FILLRGN((FD_M4 < (FormulaData)(0.0)), (FormulaData)(-4.0), (FormulaData)(0.0)));
            FD_PlotDn4.Name = "PlotDn4";
            FD_PlotDn4.SetAttrs("ExtendLR,Brush#80FF0000");
            FormulaData FD_PlotDn5 = (FILLRGN((FD_M5 < (FormulaData)(0.0)), (FormulaData)(-5.0), (FormulaData)(0.0)));
            FD_PlotDn5.Name = "PlotDn5";
            FD_PlotDn5.SetAttrs("ExtendLR,Brush#908B008B");
            // Only Total and the ten bands are returned. Price, the EMAs and the per-level scores
            // feed them and are not plotted themselves.
            return new FormulaPackage(new FormulaData[] { FD_Total, FD_PlotUp1, FD_PlotUp2, FD_PlotUp3, FD_PlotUp4, FD_PlotUp5, FD_PlotDn1, FD_PlotDn2, FD_PlotDn3, FD_PlotDn4, FD_PlotDn5 }, "");
        }
    }
}
