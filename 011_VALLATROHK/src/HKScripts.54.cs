/*
 * Defines four chart formulas on FormulaBase. Each registers integer parameters in its constructor
 * and, in Run, assigns DataProvider before reading CLOSE. It then builds series from the closing
 * price and returns the ones to draw in a FormulaPackage. The formulas are: three EMAs with shaded
 * gaps; the same EMAs plus price bars coloured by where the close sits against them; two RSI lines
 * with reference levels and fills; and four EMAs reduced to one numeric crossover signal. Series
 * left out of a package, such as C1, MaxMA or CloseUp, only feed other series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Plots three EMAs of the close and shades the gap between MA1 and MA2, and between MA2 and
    /// MA3, with a different brush depending on which line is on top.
    /// </summary>
    [UserCategory("HK")]
    public class HK_3_EMAs : FormulaBase
    {
        /// <summary>
        /// The parameter names passed to AddParam match these fields, and Run uses the fields as
        /// EMA periods.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;

        public HK_3_EMAs() : base()
        {
            // The three strings after the name read as default, minimum and maximum, so P1
            // defaults to 5 within 2 to 100.
            AddParam("P1", "5", "2", "100", "", FormulaParamType.FPT_Integer);
            AddParam("P2", "8", "5", "100", "", FormulaParamType.FPT_Integer);
            AddParam("P3", "24", "8", "200", "", FormulaParamType.FPT_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before CLOSE is read, so every series in this Run is built from this
            // provider.
            DataProvider = DP;

            FormulaData C1 = CLOSE;
            C1.Name = "Price";

            FormulaData MA1 = EMA(C1, P1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width3,ColorCyan");

            FormulaData MA2 = EMA(C1, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width3,ColorRed");

            FormulaData MA3 = EMA(C1, P3);
            MA3.Name = "MA3";
            MA3.SetAttrs("width3,ColorBlue");

            // Each pair of fills uses strict comparisons in both directions, so on a bar where the
            // two EMAs are equal neither brush is drawn.
            FormulaData R1 = FILLRGN(MA1 > MA2, MA1, MA2);
            R1.SetAttrs(",Brush#3000FFFF");
            FormulaData R2 = FILLRGN(MA2 > MA1, MA2, MA1);
            R2.SetAttrs(",Brush#30FF00FF");
            FormulaData R3 = FILLRGN(MA2 > MA3, MA2, MA3);
            R3.SetAttrs(",Brush#200000FF");
            FormulaData R4 = FILLRGN(MA3 > MA2, MA3, MA2);
            R4.SetAttrs(",Brush#20FF0000");

            
            // Only the EMAs and fills are returned, so C1 is not drawn as its own line.
            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, R1, R2, R3, R4 }, "");
        }
        public override string LongName { get { return "MA's"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class DALDARA_HK_3_EMAs : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        /// <summary>
        /// Selects the bar-colouring mode: 1 compares the close with MA1 and MA2, 2 with MA2 and
        /// MA3, and 0 matches no condition, so every AA series is NaN and only the lines and fills
        /// show.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_3_EMAs() : base()
        {
            AddParam("P1", "5", "2", "100", "", FormulaParamType.FPT_Integer);
            AddParam("P2", "8", "3", "100", "", FormulaParamType.FPT_Integer);
            AddParam("P3", "24", "5", "200", "", FormulaParamType.FPT_Integer);
            // DALDARA range 0 to 2 matches the three bar-colouring modes used in Run.
            AddParam("DALDARA", "1", "0", "2", "", FormulaParamType.FPT_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData C1 = CLOSE;
            C1.Name = "Price";

            FormulaData MA1 = EMA(C1, P1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width3,ColorCyan");

            FormulaData MA2 = EMA(C1, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width3,ColorRed");

            FormulaData MA3 = EMA(C1, P3);
            MA3.Name = "MA3";
            MA3.SetAttrs("width3,ColorBlue");

            FormulaData R1 = FILLRGN(MA1 > MA2, MA1, MA2);
            R1.SetAttrs(",Brush#3000FFFF");
            FormulaData R2 = FILLRGN(MA2 > MA1, MA2, MA1);
            R2.SetAttrs(",Brush#30FF00FF");
            FormulaData R3 = FILLRGN(MA2 > MA3, MA2, MA3);
            R3.SetAttrs(",Brush#200000FF");
            FormulaData R4 = FILLRGN(MA3 > MA2, MA3, MA2);
            R4.SetAttrs(",Brush#20FF0000");

            //turn off labels
            SETTEXTVISIBLE(MA1, false);
            SETTEXTVISIBLE(MA2, false);
            SETTEXTVISIBLE(MA3, false);

            //Establish MAX and MIN MA's
            FormulaData MaxMA = MAX(MA1, MA2);
            MaxMA.Name = "Mx";
            FormulaData MinMA = MIN(MA1, MA2);
            MinMA.Name = "Mn";
            // The second envelope, from MA2 and MA3, is used only by mode 2.
            FormulaData MaxMA2 = MAX(MA2, MA3);
            MaxMA2.Name = "Mx2";
            FormulaData MinMA2 = MIN(MA2, MA3);
            MinMA2.Name = "Mn2";

            //CloseUp
            FormulaData CloseUp = CLOSE >= REF(CLOSE, 1);
            CloseUp.Name = "Closeup";
            // CloseUp uses >= and CloseDn uses <, so a close equal to the previous one counts as
            // up.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            //Draw stocks
            FormulaData AA1_1 = IF((FormulaData)(DALDARA == 1) & CLOSE < MinMA & CloseUp, STOCK, double.NaN); AA1_1.Name = "AA1"; AA1_1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA1_2 = IF((FormulaData)(DALDARA == 1) & CLOSE < MinMA & CloseDn, STOCK, double.NaN); AA1_2.Name = "AA2"; AA1_2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Up bars get a white body and down bars get a body in the band colour; the outline
            // colour matches the band either way.
            FormulaData AA2_1 = IF((FormulaData)(DALDARA == 1) & CLOSE >= MaxMA & CloseUp, STOCK, double.NaN); AA2_1.Name = "AA3"; AA2_1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2_2 = IF((FormulaData)(DALDARA == 1) & CLOSE >= MaxMA & CloseDn, STOCK, double.NaN); AA2_2.Name = "AA4"; AA2_2.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Here >= MinMA and < MaxMA, so a close exactly on MinMA, below MaxMA, is gold.
            FormulaData AA3_1 = IF((FormulaData)(DALDARA == 1) & CLOSE < MaxMA & CLOSE >= MinMA & CloseUp, STOCK, double.NaN); AA3_1.Name = "AA5"; AA3_1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA3_2 = IF((FormulaData)(DALDARA == 1) & CLOSE < MaxMA & CLOSE >= MinMA & CloseDn, STOCK, double.NaN); AA3_2.Name = "AA6"; AA3_2.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

            // Same three bands as mode 1 but against MinMA2 and MaxMA2. When the two EMAs are
            // equal, the middle band is empty and every close falls in the low or high band.
            FormulaData AA4_1 = IF((FormulaData)(DALDARA == 2) & CLOSE < MinMA2 & CloseUp, STOCK, double.NaN); AA4_1.Name = "AA7"; AA4_1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4_2 = IF((FormulaData)(DALDARA == 2) & CLOSE < MinMA2 & CloseDn, STOCK, double.NaN); AA4_2.Name = "AA8"; AA4_2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA5_1 = IF((FormulaData)(DALDARA == 2) & CLOSE >= MaxMA2 & CloseUp, STOCK, double.NaN); AA5_1.Name = "AA9"; AA5_1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA5_2 = IF((FormulaData)(DALDARA == 2) & CLOSE >= MaxMA2 & CloseDn, STOCK, double.NaN); AA5_2.Name = "AA10"; AA5_2.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            FormulaData AA6_1 = IF((FormulaData)(DALDARA == 2) & CLOSE < MaxMA2 & CLOSE >= MinMA2 & CloseUp, STOCK, double.NaN); AA6_1.Name = "AA11"; AA6_1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6_2 = IF((FormulaData)(DALDARA == 2) & CLOSE < MaxMA2 & CLOSE >= MinMA2 & CloseDn, STOCK, double.NaN); AA6_2.Name = "AA12"; AA6_2.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the text labels of all twelve coloured-bar series, as was done for the EMA
            // lines above.
            SETTEXTVISIBLE(AA1_1, false);
            SETTEXTVISIBLE(AA1_2, false);
            SETTEXTVISIBLE(AA2_1, false);
            SETTEXTVISIBLE(AA2_2, false);
            SETTEXTVISIBLE(AA3_1, false);
            SETTEXTVISIBLE(AA3_2, false);
            SETTEXTVISIBLE(AA4_1, false);
            SETTEXTVISIBLE(AA4_2, false);
            SETTEXTVISIBLE(AA5_1, false);
            SETTEXTVISIBLE(AA5_2, false);
            SETTEXTVISIBLE(AA6_1, false);
            SETTEXTVISIBLE(AA6_2, false);

            // For a given bar and mode at most one band and one direction match, so at most one of
            // the twelve AA series holds STOCK.
            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, R1, R2, R3, R4, AA1_1, AA1_2, AA2_1, AA2_2, AA3_1, AA3_2, AA4_1, AA4_2, AA5_1, AA5_2, AA6_1, AA6_2 }, "");
        }
        public override string LongName { get { return "Price"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class HK_Two_RSI : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_Two_RSI() : base()
        {
            // N1 and N2 are the RSI periods for the faster and slower lines, defaulting to 25 and
            // 100.
            AddParam("N1", "25", "0", "200", "", FormulaParamType.FPT_Integer);
            AddParam("N2", "100", "0", "400", "", FormulaParamType.FPT_Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData PlotRSIA = RSI(CLOSE, N1);
            PlotRSIA.Name = "PlotRSIA";
            PlotRSIA.SetAttrs("Width3,ColorBlue");
            SETNAME(PlotRSIA, "RSIA");
            FormulaData PlotRSIB = RSI(CLOSE, N2);
            PlotRSIB.Name = "PlotRSIB";
            PlotRSIB.SetAttrs("width3,ColorRed");
            SETNAME(PlotRSIB, "RSIB");


            // Numbers converted to FormulaData give flat series, drawn in grey at 30, 50 and 70
            // without value labels.
            FormulaData H1 = 30; H1.SetAttrs(" Color#808080,NoValueLabel");
            FormulaData M1 = 50; M1.SetAttrs(" Color#808080,NoValueLabel");
            FormulaData HH1 = 70; HH1.SetAttrs(" Color#808080,NoValueLabel");

            // R5 and R6 shade only RSIA beyond 70 or below 30, filling between the line and the
            // level; RSIB gets no such fill.
            FormulaData R5 = FILLRGN(PlotRSIA > 70, PlotRSIA, 70);
            R5.SetAttrs("Brush#3500FFFF");
            FormulaData R6 = FILLRGN(PlotRSIA < 30, PlotRSIA, 30);
            R6.SetAttrs("Brush#35FF00FF");
            // R1 and R2 shade the gap between the two RSI lines, choosing the brush by which line
            // is higher; on bars where they are equal neither applies.
            FormulaData R1 = FILLRGN(PlotRSIA > PlotRSIB, PlotRSIA, PlotRSIB);
            R1.SetAttrs("Brush#2000FFFF");
            FormulaData R2 = FILLRGN(PlotRSIA < PlotRSIB, PlotRSIA, PlotRSIB);
            R2.SetAttrs("Brush#20FF00FF");

            //turn off labels
            SETTEXTVISIBLE(PlotRSIA, false);
            SETTEXTVISIBLE(PlotRSIB, false);

            return new FormulaPackage(new FormulaData[] { PlotRSIA, PlotRSIB, H1, M1, HH1, R5, R6, R1, R2 }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class HK_4_EMA_Tradeview_MA_Cross_Signal : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_EMA_Tradeview_MA_Cross_Signal() : base()
        {
            // Defaults put the EMAs at 8, 9, 24 and 50; the non-overlapping minimums keep P2 at
            // least 3 and P4 at least 30.
            AddParam("P1", "8", "2", "100", "", FormulaParamType.FPT_Integer);
            AddParam("P2", "9", "3", "100", "", FormulaParamType.FPT_Integer);
            AddParam("P3", "24", "10", "100", "", FormulaParamType.FPT_Integer);
            AddParam("P4", "50", "30", "100", "", FormulaParamType.FPT_Integer);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MA1 = EMA(CLOSE, P1);
            MA1.Name = "MA1";
            MA1.SetAttrs("width3,ColorBlue");
            FormulaData MA2 = EMA(CLOSE, P2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width3,ColorDarkOrange");
            FormulaData MA3 = EMA(CLOSE, P3);
            MA3.Name = "MA3";
            MA3.SetAttrs("width3,ColorRed");
            FormulaData MA4 = EMA(CLOSE, P4);
            MA4.Name = "MA4";
            MA4.SetAttrs("width3,ColorBlack");

            // Signal codes are +1, +2 and +3 when MA1 crosses above MA2, MA3 or MA4, the negatives
            // for crosses below, and 0 otherwise. The nested IF stops at the first match, so
            // upward crosses win and the nearer EMA wins. For example, a bar where MA1 crosses
            // above both MA2 and MA3 yields 1.
            FormulaData D0 = IF(CROSSABOVE(MA1, MA2), 1,
                            IF(CROSSABOVE(MA1, MA3), 2,
                            IF(CROSSABOVE(MA1, MA4), 3,
                            IF(CROSSBELOW(MA1, MA2), -1,
                            IF(CROSSBELOW(MA1, MA3), -2,
                            IF(CROSSBELOW(MA1, MA4), -3, 0)))))); D0.Name = "Signal";

            // Only the signal series is returned, so the four EMAs are computed to derive it but
            // are not plotted by this formula.
            return new FormulaPackage(new FormulaData[] { D0 }, "");
        }
        public override string LongName { get { return "Signals"; } }
        public override string Description { get { return ""; } }
    }
}
