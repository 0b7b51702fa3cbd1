/*
 * Builds two chart formulas from the STOCKHEIKINASHI series and its O, H and L parts, after Run
 * stores the provider it is given. The first turns the close into twice-smoothed stochastics over
 * a short and a long window. It shades their crossovers and the zones above 80 and below 20, and
 * draws fixed-ratio levels across the recent range of the D line. The second scores how eight EMAs
 * of the candle body midpoint are ordered, then uses that score to choose between two ATR-offset
 * stop lines. Each Run returns only the series listed in its FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
    /// <summary>
    /// K places the close inside the lowest HL and highest HH of the last LB bars; D and DS smooth
    /// it with MA over N1 and then N2. The W series repeat this over WLB bars with the same N1 and
    /// N2.
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Slow_Stochastic_Painted_D_W_w_Fib_Channels : FormulaBase
    {
        /// <summary>
        /// Window lengths and smoothing periods read by Run; the constructor registers a parameter
        /// for each under the same name, except PER, which is registered as "per".
        /// </summary>
        public double LB;
        public double N1;
        public double N2;
        public double PER;
        public double WLB;

        public HK_HA_Slow_Stochastic_Painted_D_W_w_Fib_Channels()
            : base()
        {
            base.AddParam("LB", "10", "0", "100", "", FormulaParamType.Int);
            base.AddParam("N1", "3", "0", "100", "", FormulaParamType.Int);
            base.AddParam("N2", "3", "0", "100", "", FormulaParamType.Int);
            base.AddParam("per", "50", "0", "500", "", FormulaParamType.Int);
            base.AddParam("WLB", "50", "0", "500", "", FormulaParamType.Int);
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so the series built below draw on this provider.
            DataProvider = DP;

            FormulaData HC = STOCKHEIKINASHI; HC.Name = "HC";
            FormulaData HO = HC["O"]; HO.Name = "HO";
            FormulaData HH = HC["H"]; HH.Name = "HH";
            FormulaData HL = HC["L"]; HL.Name = "HL";
            // Example with LB of 10: close 105, lowest HL 100, highest HH 110 gives (105 - 100) /
            // (110 - 100) * 100 = 50.
            FormulaData K = (HC - LLV(HL, LB)) / (HHV(HH, LB) - LLV(HL, LB)) * 100; K.Name = "K"; K.SetAttrs("Width2,ColorBlue");
            FormulaData D = MA(K, N1); D.Name = "D"; D.SetAttrs("Width2,ColorGreen");
            FormulaData DS = MA(D, N2); DS.Name = "DS"; DS.SetAttrs("Width2,ColorBlack");
            FormulaData WK = (HC - LLV(HL, WLB)) / (HHV(HH, WLB) - LLV(HL, WLB)) * 100; WK.Name = "WK"; WK.SetAttrs("Width2,ColorBlue");
            FormulaData WD = MA(WK, N1); WD.Name = "WD"; WD.SetAttrs("Width2,ColorBlue");
            FormulaData WDS = MA(WD, N2); WDS.Name = "WDS"; WDS.SetAttrs("Width2,ColorRed");
            // Constant series drawn as the 80, 50 and 20 reference lines, with SETHLINE marking
            // the same three levels.
            FormulaData EightyLine = 80; EightyLine.Name = "EightyLine"; EightyLine.SetAttrs("Width2,ColorRed");
            FormulaData FiftyLine = 50; FiftyLine.Name = "FiftyLine"; FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = 20; twentyLine.Name = "twentyLine"; twentyLine.SetAttrs("Width2,ColorGreen");
            SETHLINE(new double[] { 20, 50, 80 });
            // Shades between D and DS on bars where D is above, and the next line shades bars
            // where it is below; bars where they are equal get neither fill.
            FormulaData DKD = FILLRGN(D > DS, D, DS); DKD.SetAttrs("Brush#400000FF");
            FormulaData DKDI = FILLRGN(D < DS, D, DS); DKDI.SetAttrs("Brush#40FF0000");
            // Fills from the lower of D and DS up to 80 only when both lines are above 80; the
            // next line mirrors this below 20, using the higher line.
            FormulaData DOBU = FILLRGN(MIN(D, DS) > 80.0, MIN(D, DS), 80); DOBU.SetAttrs("Brush#55FFA500");
            FormulaData DOSE = FILLRGN(MAX(D, DS) < 20.0, MAX(D, DS), 20); DOSE.SetAttrs("Brush#7500FF00");

            // Same four fills for the WLB-window lines, with a larger first brush byte than the D
            // fills.
            FormulaData WKD = FILLRGN(WD > WDS, WD, WDS); WKD.SetAttrs("Brush#850000FF");
            FormulaData WKDI = FILLRGN(WD < WDS, WD, WDS); WKDI.SetAttrs("Brush#85FF0000");
            FormulaData WOBU = FILLRGN(MIN(WD, WDS) > 80.0, MIN(WD, WDS), 80); WOBU.SetAttrs("Brush#55FFA500");
            FormulaData WOSE = FILLRGN(MAX(WD, WDS) < 20.0, MAX(WD, WDS), 20); WOSE.SetAttrs("Brush#7500FF00");

            // REF(D, 1) takes D from the previous bar, so the current bar's D does not move the
            // range that the levels are cut from.
            FormulaData hlval = HHV(REF(D, 1), PER); hlval.Name = "hlVal"; hlval.SetAttrs("Width2,ColorBlue");
            FormulaData llval = LLV(REF(D, 1), PER); llval.Name = "llVal"; llval.SetAttrs("Width2,ColorBlue");
            FormulaData dist = hlval - llval; dist.Name = "dist";
            // Each level lies the given fraction of the range below hlval. Example: hlval 90 and
            // llval 10 give dist 80, so hf 71.12, cfh 59.44, Mid 50, cfl 40.56 and lf 28.88.
            FormulaData hf = hlval - dist * 0.236; hf.Name = "hf";
            FormulaData cfh = hlval - dist * 0.382; cfh.Name = "cfh";
            FormulaData Mid = hlval - dist * 0.500; Mid.Name = "Mid"; Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl = hlval - dist * 0.618; cfl.Name = "cfl";
            FormulaData lf = hlval - dist * 0.764; lf.Name = "lf";
            // The constant condition 1 fills on every bar: top band from hlval to hf, middle from
            // cfh to cfl, bottom from llval to lf.
            FormulaData HAfb0 = FILLRGN(1, hlval, hf); HAfb0.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData HAfb1 = FILLRGN(1, cfh, cfl); HAfb1.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData HAfb2 = FILLRGN(1, llval, lf); HAfb2.SetAttrs("ExtendLR,Brush#30FFA500");

            // K, WK, dist and the four fraction levels are only inputs to other series and are not
            // returned.
            return new FormulaPackage(new FormulaData[] { D, DS, WD, WDS, EightyLine, FiftyLine, twentyLine, DKD, DKDI, DOBU, DOSE, WKD, WKDI, WOBU, WOSE, hlval, llval, Mid, HAfb0, HAfb1, HAfb2 }, "");
        }
    }
    /// <summary>
    /// Ranks the order of four short EMAs and four long EMAs of the candle body midpoint. The sign
    /// of the short rank decides which of two ATR-offset stops each output line shows.
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_TN_ChandeKroll_Stops : FormulaBase
    {
        /// <summary>
        /// EMA periods: N1 to N4 feed D1 to D4, and N5 to N8 feed W1 to W4.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;

        public HK_HA_TN_ChandeKroll_Stops()
            : base()
        {
            base.AddParam("N1", "3", "2", "100", "", FormulaParamType.Int);
            base.AddParam("N2", "6", "4", "125", "", FormulaParamType.Int);
            base.AddParam("N3", "9", "6", "150", "", FormulaParamType.Int);
            base.AddParam("N4", "12", "8", "175", "", FormulaParamType.Int);
            base.AddParam("N5", "15", "10", "225", "", FormulaParamType.Int);
            base.AddParam("N6", "30", "12", "275", "", FormulaParamType.Int);
            base.AddParam("N7", "45", "14", "325", "", FormulaParamType.Int);
            base.AddParam("N8", "60", "16", "375", "", FormulaParamType.Int);
        }
        public override string LongName { get { return "Stops"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData HC = STOCKHEIKINASHI; HC.Name = "HC";
            FormulaData HO = HC["O"]; HO.Name = "HO";
            FormulaData HH = HC["H"]; HH.Name = "HH";
            FormulaData HL = HC["L"]; HL.Name = "HL";
            // Midpoint of the candle's open and close; all eight EMAs are taken from it.
            FormulaData Price = (HO + HC) / 2; Price.Name = "Price";
            FormulaData D1 = EMA(Price, N1); D1.Name = "D1";
            FormulaData D2 = EMA(Price, N2); D2.Name = "D2";
            FormulaData D3 = EMA(Price, N3); D3.Name = "D3";
            FormulaData D4 = EMA(Price, N4); D4.Name = "D4";
            FormulaData W1 = EMA(Price, N5); W1.Name = "W1";
            FormulaData W2 = EMA(Price, N6); W2.Name = "W2";
            FormulaData W3 = EMA(Price, N7); W3.Name = "W3";
            FormulaData W4 = EMA(Price, N8); W4.Name = "W4";
            // Each term tests one complete strict order of D1 to D4, so on any bar at most one
            // term is nonzero. The fully ascending order D1 > D2 > D3 > D4 scores 5, and other
            // orders score 4 down to 1.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0); DP5.Name = "DP5";
            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0); DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0); DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0); DP4C3.Name = "DP4C3";
            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name = "DP4";
            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0); DP3.Name = "DP3";
            FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0); DP2C1.Name = "DP2C1";
            FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0); DP2C2.Name = "DP2C2";
            FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0); DP2C3.Name = "DP2C3";
            FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0); DP2C4.Name = "DP2C4";
            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name = "DP2";
            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0); DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0); DP1C2.Name = "DP1C2";
            FormulaData DP1 = DP1C1 + DP1C2; DP1.Name = "DP1";
            // Negative terms mirror the positive ones: each order scores the negative of its
            // reverse, so D4 > D3 > D2 > D1 scores -5.
            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0); DM5.Name = "DM5";
            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0); DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0); DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0); DM4C3.Name = "DM4C3";
            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name = "DM4";
            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0); DM3.Name = "DM3";
            FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0); DM2C1.Name = "DM2C1";
            FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0); DM2C2.Name = "DM2C2";
            FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0); DM2C3.Name = "DM2C3";
            FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0); DM2C4.Name = "DM2C4";
            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name = "DM2";
            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0); DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0); DM1C2.Name = "DM1C2";
            FormulaData DM1 = DM1C1 + DM1C2; DM1.Name = "DM1";
            // DRank ranges from -5 to 5. It is 0 for the orders D2 > D4 > D1 > D3 and D3 > D1 > D4
            // > D2, which no term tests, and for any bar where two averages are equal, since every
            // test is strict.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";

            // Same order table for W1 to W4 with ten times the scores, so WRank is a multiple of
            // 10 from -50 to 50 and stays separable from DRank inside TRank.
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0); WP5.Name = "WP5";
            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0); WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0); WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0); WP4C3.Name = "WP4C3";
            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name = "WP4";
            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0); WP3.Name = "WP3";
            FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0); WP2C1.Name = "WP2C1";
            FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0); WP2C2.Name = "WP2C2";
            FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0); WP2C3.Name = "WP2C3";
            FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0); WP2C4.Name = "WP2C4";
            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name = "WP2";
            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0); WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0); WP1C2.Name = "WP1C2";
            FormulaData WP1 = WP1C1 + WP1C2; WP1.Name = "WP1";
            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0); WM5.Name = "WM5";
            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0); WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0); WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0); WM4C3.Name = "WM4C3";
            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name = "WM4";
            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0); WM3.Name = "WM3";
            FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0); WM2C1.Name = "WM2C1";
            FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0); WM2C2.Name = "WM2C2";
            FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0); WM2C3.Name = "WM2C3";
            FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0); WM2C4.Name = "WM2C4";
            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name = "WM2";
            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0); WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0); WM1C2.Name = "WM1C2";
            FormulaData WM1 = WM1C1 + WM1C2; WM1.Name = "WM1";
            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name = "WRank";
            // Example: D1 > D2 > D3 > D4 gives DRank 5, and W2 > W1 > W3 > W4 gives WRank 40, so
            // TRank is 45.
            FormulaData TRank = DRank + WRank; TRank.Name = "TRank"; TRank.SetAttrs("width2,ColorBlack");
            // Built from the raw HIGH and LOW series and ATR(10), not from the candle parts above.
            // LS1 adds one ATR to the lowest high of 10 bars, and CKL keeps its lowest value over
            // 9 bars.
            FormulaData LS1 = LLV(HIGH, 10) + 1 * ATR(10); LS1.Name = "LS1";
            FormulaData CKL = LLV(LS1, 9); CKL.Name = "CKL"; CKL.SetAttrs("Width2,ColorGreen");
            // Mirror of LS1 and CKL: the highest low of 10 bars minus one ATR, with CKS keeping
            // its highest value over 9 bars.
            FormulaData SS1 = HHV(LOW, 10) - 1 * ATR(10); SS1.Name = "SS1";
            FormulaData CKS = HHV(SS1, 9); CKS.Name = "CKS"; CKS.SetAttrs("Width2,ColorRed");
            FormulaData MXS = MAX(CKL, CKS); MXS.Name = "MXS";
            FormulaData MNS = MIN(CKL, CKS); MNS.Name = "MNS";
            // TRank > WRank holds exactly when DRank > 0, so STP1 shows CKL on bars with a
            // positive short rank and CKS otherwise. In the example above, 45 > 40 selects CKL.
            FormulaData STP1 = IF((TRank > WRank), CKL, CKS); STP1.Name = "STP1"; STP1.SetAttrs("Width2,ColorRed");
            // Shows CKL only when DRank < 0. When DRank is 0, STP1 and STP2 both show CKS.
            FormulaData STP2 = IF((TRank < WRank), CKL, CKS); STP2.Name = "STP2"; STP2.SetAttrs("Width2,ColorGreen");
            // Shades between the two stop lines in one brush or the other, depending on which is
            // higher. Bars where DRank is 0 make the lines equal, so neither fill is drawn.
            FormulaData RET1 = FILLRGN(STP2 > STP1, STP2, STP1); RET1.SetAttrs("Brush#1500FF00");
            FormulaData RET2 = FILLRGN(STP2 < STP1, STP1, STP2); RET2.SetAttrs("Brush#15FF0000");

            // Only the two stop lines and their fills are returned; the EMAs, ranks and MXS and
            // MNS are not.
            return new FormulaPackage(new FormulaData[] { STP1, STP2, RET1, RET2 }, "");
        }
    }
}
