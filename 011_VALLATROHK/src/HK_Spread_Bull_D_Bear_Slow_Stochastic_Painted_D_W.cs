/*
 * Extends the ratio slow stochastic with a second copy over a longer window. The same weighted
 * ratio of two closes is normalised over LB bars and over WLB bars, and each result is smoothed by
 * N1 and then by N2. Both pairs get crossover fills and overbought and oversold fills, and a zone
 * fill appears only when both lines of a pair are beyond the level. Level lines at 20, 50 and 80
 * are added both as returned series and through SETHLINE.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Spread_Bull_D_Bear_Slow_Stochastic_Painted_D_W : FormulaBase
    {
        public double LB;
        public double N1;
        public double N2;
        public string SYM1 = "";
        public string SYM2 = "";
        public double WEIGHT1;
        public double WEIGHT2;
        /// <summary>
        /// Lookback for the long stochastic, registered with a default of 50 against LB's 10.
        /// </summary>
        public double WLB;

        public HK_Spread_Bull_D_Bear_Slow_Stochastic_Painted_D_W()
        {
            AddParam("LB", "10", "0", "200", "", FormulaParamType.Number);
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Number);
            AddParam("N2", "3", "0", "100", "", FormulaParamType.Number);
            AddParam("Sym1", "TQQQ", "", "", "", FormulaParamType.SymbolType);
            AddParam("Sym2", "SQQQ", "", "", "", FormulaParamType.SymbolType);
            AddParam("Weight1", "1", "0", "100", "", FormulaParamType.Number);
            AddParam("Weight2", "1", "0", "100", "", FormulaParamType.Number);
            AddParam("WLB", "50", "0", "1000", "", FormulaParamType.Number);
        }

        public override string LongName => "Osc";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData FD_BULL = (FML(SYM1, "C") * (FormulaData)(WEIGHT1));
            FD_BULL.Name = "Bull";
            FormulaData FD_BEAR = (FML(SYM2, "C") * (FormulaData)(WEIGHT2));
            FD_BEAR.Name = "Bear";
            // Both K and WK normalise this single ratio series.
            FormulaData FD_A = (FD_BULL / FD_BEAR);
            FD_A.Name = "A";
            FD_A.SetAttrs("Width2,ColorBlue");
            // Short-window %K over LB bars. For example, A=2 within a 1.5..2.5 range gives 0.5 / 1
            // * 100 = 50.
            FormulaData FD_K = ((((FD_A - LLV(FD_A, LB)) / (HHV(FD_A, LB) - LLV(FD_A, LB))) * (FormulaData)(100.0)));
            FD_K.Name = "K";
            FD_K.SetAttrs("Width2,ColorBlue");
            FormulaData FD_D = MA(FD_K, N1);
            FD_D.Name = "D";
            FD_D.SetAttrs("Width2,ColorBlue");
            FormulaData FD_DS = MA(FD_D, N2);
            FD_DS.Name = "DS";
            FD_DS.SetAttrs("Width2,ColorRed");
            // Uses the same formula over WLB bars. When WLB exceeds LB, the long window contains
            // the short one, so its range is at least as wide and a given change in A moves WK no
            // more than K.
            FormulaData FD_WK = ((((FD_A - LLV(FD_A, WLB)) / (HHV(FD_A, WLB) - LLV(FD_A, WLB))) * (FormulaData)(100.0)));
            FD_WK.Name = "WK";
            FD_WK.SetAttrs("Width2,ColorBlue");
            // Uses the same N1 and N2 smoothing as the short pair, so the two pairs differ only in
            // lookback.
            FormulaData FD_WD = MA(FD_WK, N1);
            FD_WD.Name = "WD";
            FD_WD.SetAttrs("Width2,ColorBlue");
            FormulaData FD_WDS = MA(FD_WD, N2);
            FD_WDS.Name = "WDS";
            FD_WDS.SetAttrs("Width2,ColorRed");
            FormulaData FD_EightyLine = (FormulaData)(80.0);
            FD_EightyLine.Name = "EightyLine";
            FD_EightyLine.SetAttrs("Width2,ColorRed");
            FormulaData FD_FiftyLine = (FormulaData)(50.0);
            FD_FiftyLine.Name = "FiftyLine";
            FD_FiftyLine.SetAttrs("ColorBlack");
            FormulaData FD_twentyLine = (FormulaData)(20.0);
            FD_twentyLine.Name = "twentyLine";
            FD_twentyLine.SetAttrs("Width2,ColorGreen");
            // Horizontal guides at the same three levels as the constant series above.
            SETHLINE(new double[] { 20.0, 50.0, 80.0 });
            FormulaData FD_PLOT1 = (FILLRGN((FD_D > FD_DS), FD_D, FD_DS));
            FD_PLOT1.SetAttrs("Brush#300000FF");
            FormulaData FD_PLOT2 = (FILLRGN((FD_D < FD_DS), FD_D, FD_DS));
            FD_PLOT2.SetAttrs("Brush#30FF0000");
            // The overbought fill needs both D and DS above 80, and it runs from the lower of the
            // two down to 80. For example, D=85 and DS=78 give a minimum of 78, so nothing fills.
            FormulaData FD_PLOT3 = (FILLRGN((MIN(new FormulaData[] { FD_D, FD_DS }) > (FormulaData)(80.0)), MIN(new FormulaData[] { FD_D, FD_DS }), (FormulaData)(80.0)));
            FD_PLOT3.SetAttrs("Brush#50FFA500");
            // The oversold fill mirrors it: both lines must be below 20, and the fill runs from
            // the higher line up to 20.
            FormulaData FD_PLOT4 = (FILLRGN((MAX(new FormulaData[] { FD_D, FD_DS }) < (FormulaData)(20.0)), MAX(new FormulaData[] { FD_D, FD_DS }), (FormulaData)(20.0)));
            FD_PLOT4.SetAttrs("Brush#7000FF00");
            // The long-pair fills apply the same four rules to WD and WDS.
            FormulaData FD_PLOT5 = (FILLRGN((FD_WD > FD_WDS), FD_WD, FD_WDS));
            FD_PLOT5.SetAttrs("Brush#800000FF");
            FormulaData FD_PLOT6 = (FILLRGN((FD_WD < FD_WDS), FD_WD, FD_WDS));
            FD_PLOT6.SetAttrs("Brush#80FF0000");
            FormulaData FD_PLOT7 = (FILLRGN((MIN(new FormulaData[] { FD_WD, FD_WDS }) > (FormulaData)(80.0)), MIN(new FormulaData[] { FD_WD, FD_WDS }), (FormulaData)(80.0)));
            FD_PLOT7.SetAttrs("Brush#50FFA500");
            FormulaData FD_PLOT8 = (FILLRGN((MAX(new FormulaData[] { FD_WD, FD_WDS }) < (FormulaData)(20.0)), MAX(new FormulaData[] { FD_WD, FD_WDS }), (FormulaData)(20.0)));
            FD_PLOT8.SetAttrs("Brush#7000FF00");
            // Returns both smoothed pairs, the three level lines and all eight fills. A, K and WK
            // only feed them.
            return new FormulaPackage(new FormulaData[] { FD_D, FD_DS, FD_WD, FD_WDS, FD_EightyLine, FD_FiftyLine, FD_twentyLine, FD_PLOT1, FD_PLOT2, FD_PLOT3, FD_PLOT4, FD_PLOT5, FD_PLOT6, FD_PLOT7, FD_PLOT8 }, "");
        }
    }
}
