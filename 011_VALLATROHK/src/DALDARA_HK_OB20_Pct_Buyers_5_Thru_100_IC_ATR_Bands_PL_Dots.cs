/*
 * Builds a price-chart overlay from bar data. It draws nine bands around a 60-bar average of a
 * lagged typical-price average, spaced by multiples of a smoothed 10-bar ATR. It adds Tenkan,
 * Kijun, Senkou and Chikou midpoint lines with shaded fills between them, a short two-line pivot
 * pair with its own fill, and sets of recoloured bars. The constructor only registers parameters.
 * Run then reads the fields, derives every series in one pass from H, L, C and OPEN, and returns
 * the drawable ones as a single package. DALDARA picks the bar colouring: 1 to 21 use
 * buying-pressure flags, 22 the pivot pair, and 23 the Tenkan/Kijun pair.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Lists the formula under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Pct_Buyers_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window of the moving average of the typical price (H+L+C)/3 that gives MID; the
        /// registered range is 10 to 100, default 60.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for Tenkan, the midpoint of the highest high and lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used in four places: the Kijun lookback, the bar shift of both Senkou lines, half of
        /// SenkouB's lookback, and the Chikou offset.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// 0 turns Chikou into NaN on every bar, so nothing is drawn; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Compared with whole numbers only, so a fractional value matches no colouring branch.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Pct_Buyers_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // Each parameter is given a default followed by a lower and upper bound. DALDARA allows 0
            // to 23, and only 1 to 23 colour bars.
            AddParam("BBN", "60", "10", "100","",  FormulaParamType.Number);
            AddParam("P1", "1", ".8", "3","",  FormulaParamType.Number);
            AddParam("P2", "2", "1.8","4","",  FormulaParamType.Number);
            AddParam("TenkanPeriod",   "9",  "0","100",  "",FormulaParamType.Number);
            AddParam("KijunPeriod",    "26", "0","100",  "",FormulaParamType.Number);
            AddParam("Chikou_Plt",   "0","0","1",  "",FormulaParamType.Number);
            AddParam("DALDARA",    "2", "0","23",  "",FormulaParamType.Number);
        }

        /// <summary>
        /// Every series is a whole-history expression, and later ones are built from earlier ones,
        /// so the order of the statements below follows their dependencies.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built from H, L, C and OPEN below.
            this.DataProvider = DP;

            // REF by 1 shifts the average back one bar, so bar t shows the BBN-bar typical-price
            // average as it stood at bar t-1. For example, with BBN 3 and typical prices 10, 11,
            // 12 on bars t-3 to t-1, MID at bar t is 11.
            FormulaData BB = REF(MA((H + L + C) / 3, BBN), 1);              BB.Name = "MID";                                   BB.SetAttrs ("Width3,ColorBlue");
            // The second smoothing uses a fixed 60-bar window, whatever BBN is set to.
            FormulaData Base = MA(BB, 60);          Base.Name = "Base";
            FormulaData A = 1 * ATR(10);                                     A.Name = "A";
            // TR is the unit of band spacing. With Base 100 and TR 2 the upper bands come out as
            // UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror them at
            // 96.764, 94.764, 91.5 and 86.3.
            FormulaData TR = MA(A, 60);             TR.Name = "TR";
            ////UB 4
            FormulaData UB4 = Base + 6.85 * TR;  UB4.Name = "UB4";                              UB4.SetAttrs("width2,colorGray");  SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR;  UB3.Name = "UB3";                              UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2";                              UB2.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618* TR;  UB1.Name = "UB1";                              UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1, false);
            // The centre line sits on Base itself but carries its own name and wider blue style.
            FormulaData CEN = Base.Clone();                  CEN.Name = "Cen";     CEN.SetAttrs("Width3,ColorBlue");  SETTEXTVISIBLE(CEN, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1";                              LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2";                              LB2.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR;  LB3.Name = "LB3";                              LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;  LB4.Name = "LB4";                              LB4.SetAttrs("width2,ColorGray");  SETTEXTVISIBLE(LB4, false);


            // Midpoint of the range: if the highest high over the last 9 bars is 110 and the
            // lowest low is 100, Tenkan is 105. Kijun is the same calculation over KIJUNPERIOD
            // bars.
            FormulaData Tenkan   = (HHV(H, TENKANPERIOD)  + LLV(L, TENKANPERIOD))  / 2;        Tenkan.Name =   "Tenkan";         Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun    = (HHV(H, KIJUNPERIOD)   + LLV(L, KIJUNPERIOD))   / 2;        Kijun.Name =    "Kijun";          Kijun.SetAttrs("ColorMagenta");
            // The offset is -KIJUNPERIOD, the opposite direction to the KIJUNPERIOD shift applied
            // to SenkouA and SenkouB.
            FormulaData Chikou   = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));      Chikou.Name =   "Chikou";         Chikou.SetAttrs("ColorBlack");
            // The lower and upper of the two lines. They drive the FLC1/FRC1 fills and the DALDARA
            // 23 colouring.
            FormulaData MnTK     = MIN(Tenkan, Kijun);                                          MnTK.Name =      "MnTK";
            FormulaData MxTK     = MAX(Tenkan, Kijun);                                          MxTK.Name =      "MxTK";
            FormulaData BLTK     = Tenkan >= Kijun;                                             BLTK.Name =     "BLTK";
            FormulaData BRTK     = Tenkan < Kijun;                                              BRTK.Name =     "BRTK";

            // Average of Tenkan and Kijun, shifted by KIJUNPERIOD bars. With the default of 26,
            // each bar shows the value computed 26 bars earlier.
            FormulaData SenkouA  = REF((Tenkan + Kijun) / 2,KIJUNPERIOD);                     SenkouA.Name =  "SenkouA";    SenkouA.SetAttrs("colorBlue");
            // Midpoint over twice the Kijun window, which is 52 bars by default, shifted by the
            // same KIJUNPERIOD bars as SenkouA.
            FormulaData SenkouB  = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");


            // The bottom and top of the Senkou pair, used only by the FLC1/FRC1 tests below.
            FormulaData MnSAB    = MIN(SenkouA, SenkouB);                                       MnSAB.Name =  "MnSAB";
            FormulaData MxSAB    = MAX(SenkouA, SenkouB);                                       MxSAB.Name =  "MxSAB";
            FormulaData BLSAB    = SenkouA >= SenkouB;                                          BLSAB.Name =  "BLSAB";
            FormulaData BRSAB    = SenkouA < SenkouB;                                           BRSAB.Name =  "BRSAB";

            // Fills only where the lower of Tenkan/Kijun is above the higher of SenkouA/SenkouB,
            // so both lines are clear of the pair; FRC1 fills when both are below it. Where the
            // two pairs overlap, neither region is filled.
            FormulaData FLC1     = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);                          FLC1.SetAttrs("Brush#307FFF00");
            FormulaData FRC1     = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);                          FRC1.SetAttrs("Brush#30F4A460");

            // The tests are strict, so on a bar where SenkouA equals SenkouB neither FLC2 nor FRC2
            // fills. FLC3/FRC3 follow the same rule for Tenkan and Kijun.
            FormulaData FLC2     = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);                FLC2.SetAttrs("Brush#300000FF");
            FormulaData FRC2     = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);                FRC2.SetAttrs("Brush#30FF0000");

            FormulaData FLC3     = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);                      FLC3.SetAttrs("Brush#3500FFFF");
            FormulaData FRC3     = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);                      FRC3.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);    SETTEXTVISIBLE(Kijun,  false);    SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);   SETTEXTVISIBLE(SenkouB,  false);

            //plt
            FormulaData DD   = REF(MA((H + L + C) / 3, 3), 1);                 DD.Name = "DD";  DD.SetAttrs("Width2,ColorDarkGreen");
            // The 3-bar average one bar further back, so it reflects the average as of two bars
            // before the current bar.
            FormulaData DD1  = REF(DD, 1);                                     DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Slower companion line, a 15-bar typical-price average also lagged one bar.
            FormulaData WD   = REF(MA((H + L + C) / 3, 15), 1);                WD.Name = "WD";   WD.SetAttrs("Width3,ColorRed");
            // The band between DD and DD1 that DALDARA 22 measures the close against.
            FormulaData PLmx = MAX(DD, DD1);                                   PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);                                   PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);   SETTEXTVISIBLE(DD1,  false);   SETTEXTVISIBLE(WD, false);

            // Fills where DD is above DD1 (rising) with one brush and below it with another; bars
            // where the two are equal get no fill.
            FormulaData PLFLC1   = FILLRGN(DD > DD1, DD, DD1);                  PLFLC1.SetAttrs("Brush#5000FF00");
            FormulaData PLFRC1   = FILLRGN(DD < DD1, DD, DD1);                  PLFRC1.SetAttrs("Brush#80008000");

            //plt dots

            ////1-100
            FormulaData A1   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 5), 2), 2) > 50, 1, 0);                    A1.Name = "A1";
            // A2 to A20 repeat A1 with first windows of 10, 15 and so on up to 100, in steps of 5,
            // so flag An uses a window of 5*n bars.
            FormulaData A2   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 10), 2), 2) > 50, 1, 0);                   A2.Name = "A2";
            FormulaData A3   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 15), 2), 2) > 50, 1, 0);                   A3.Name = "A3";
            FormulaData A4   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 20), 2), 2) > 50, 1, 0);                   A4.Name = "A4";
            FormulaData A5   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 25), 2), 2) > 50, 1, 0);                   A5.Name = "A5";
            FormulaData A6   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 30), 2), 2) > 50, 1, 0);                   A6.Name = "A6";
            FormulaData A7   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 35), 2), 2) > 50, 1, 0);                   A7.Name = "A7";
            FormulaData A8   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 40), 2), 2) > 50, 1, 0);                   A8.Name = "A8";
            FormulaData A9   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 45), 2), 2) > 50, 1, 0);                   A9.Name = "A9";
            FormulaData A10   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 50), 2), 2) > 50, 1, 0);                  A10.Name = "A10";
            FormulaData A11   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 55), 2), 2) > 50, 1, 0);                  A11.Name = "A11";
            FormulaData A12   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 60), 2), 2) > 50, 1, 0);                  A12.Name = "A12";
            FormulaData A13   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 65), 2), 2) > 50, 1, 0);                  A13.Name = "A13";
            FormulaData A14   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 70), 2), 2) > 50, 1, 0);                  A14.Name = "A14";
            FormulaData A15   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 75), 2), 2) > 50, 1, 0);                  A15.Name = "A15";
            FormulaData A16   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 80), 2), 2) > 50, 1, 0);                  A16.Name = "A16";
            FormulaData A17   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 85), 2), 2) > 50, 1, 0);                  A17.Name = "A17";
            FormulaData A18   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 90), 2), 2) > 50, 1, 0);                  A18.Name = "A18";
            FormulaData A19   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 95), 2), 2) > 50, 1, 0);                  A19.Name = "A19";
            FormulaData A20   = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE-LOW)) / (HIGH - LOW) / 2 * 100), 100), 2), 2) > 50, 1, 0);                 A20.Name = "A20";

            // Counts how many of the twenty flags are set, from 0 to 20. If the 5- to 60-bar flags
            // (A1 to A12) are 1 and the rest are 0, Total is 12.
            FormulaData  Total  = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
                                  A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";    Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);      TotalA.Name = "TotalA";                  TotalA.SetAttrs("Width3,ColorRed");

            // An unchanged close counts as up, and CloseDn is the strict opposite, so a bar falls
            // into exactly one of the two.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            //allow
            FormulaData AA1    = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,                              IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,                   IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));                                  AA1.Name    = "AA1";      AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same chain as AA1 for "flag 0 (or Total falling), close down". The rungs must stay
            // in step with AA1, AA3 and AA4 so each DALDARA value keeps all four cases.
            FormulaData AA2    = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,                              IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,                   IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));                                  AA2.Name    = "AA2";                          AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the opposite flag (1, or Total not falling). With AA1 and AA2 they
            // give each bar exactly one of four colours under DALDARA 1 to 21.
            FormulaData AA3    = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,                             IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,                   IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));                                  AA3.Name    = "AA3";      AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // For DALDARA n from 2 to 21, each chain's rung n tests flag A(n-1). DALDARA 5
            // therefore reads A4, the 20-bar flag, and 21 reads A20, the 100-bar flag. DALDARA 1
            // instead compares Total with the previous bar. DALDARA 0, 22, 23 or any non-whole
            // value falls through every rung to NaN, so AA1 to AA4 paint no bars. This chain is
            // the blue-filled down-close case.
            FormulaData AA4    = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,                             IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,                   IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));                                  AA4.Name    = "AA4";                          AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 places the close against the two-line pivot band PLmn..PLmx. Below the band
            // is red, at or above the top is blue, inside is gold. A white brush marks an up close
            // and a filled brush a down close.
            FormulaData AA5    = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);        AA5.Name    = "AA5";                          AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6    = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);        AA6.Name    = "AA6";                          AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7    = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);       AA7.Name    = "AA7";                          AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8    = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);       AA8.Name    = "AA8";                          AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9    = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);       AA9.Name    = "AA9";    AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // When DD equals DD1, PLmn equals PLmx and the gold range is empty, so AA9 and AA10
            // never fire and every bar goes red or blue.
            FormulaData AA10   = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);       AA10.Name   = "AA10";   AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same layout as DALDARA 22, with MnTK/MxTK (the lower and upper of Tenkan
            // and Kijun) in place of the pivot lines.
            FormulaData AA11   = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);        AA11.Name   = "AA11";   AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12   = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);        AA12.Name   = "AA12";   AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // In the same way, a bar where Tenkan equals Kijun has MnTK equal to MxTK, which
            // leaves AA15/AA16 empty and sends the close to red or blue.
            FormulaData AA13   = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);       AA13.Name   = "AA13";   AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14   = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);       AA14.Name   = "AA14";   AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15   = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);   AA15.Name   = "AA15";   AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16   = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);   AA16.Name   = "AA16";   AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            SETTEXTVISIBLE(AA1, false);  SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false);  SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);

            // Only the series listed here are handed back. Base, TR, MnTK, MxTK, PLmn, PLmx, the A
            // flags and Total only feed them. The AA series that a given DALDARA value does not
            // select are NaN on every bar.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FLC1, FRC1, FLC2,
                                     FRC2, FLC3, FRC3, DD, DD1, WD, PLFLC1, PLFRC1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13,
                                     AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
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
