/*
 * Draws a price overlay made of several parts: a band around a lagged typical-price average,
 * Ichimoku-style Tenkan, Kijun, optional Chikou and a shifted cloud, and a short pivot pair. It
 * also builds a family of price-bar series that recolour bars. The constructor registers the seven
 * tunable inputs, and Run reads them through the matching public double fields. Run derives every
 * series from the open, high, low and close of the supplied data. DALDARA selects which rule group
 * feeds the bar colouring; all colouring series are built on every run, and the unselected ones
 * stay NaN. The plotted lines, fills and colouring series go back together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the "HK" category; Run uses the public double fields as the current
    /// parameter values.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Pct_Buyers_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {



        // These variable names must match the names given in the AddParam call and be be declared as the same type.
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Each AddParam registers one input as strings: a default, then a lower and an upper
        /// bound. For example, BBN defaults to 60 bars within 10..100.
        /// </summary>
        public DALDARA_HK_OB20_Pct_Buyers_4_Thru_80_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.FPT_double);
            // P1 and P2 scale the standard deviation for the inner and outer band pairs.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.FPT_double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FPT_double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_double);
            // Chikou_Plt works as a switch: 0 hides Chikou, and any other value plots it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_double);
            // DALDARA picks the bar colouring rule. 1 is TOTAL direction, 2 to 21 are single buyer
            // flags, 22 is pivot position, and 23 is position against Tenkan/Kijun. 0, and any
            // value with no matching branch, leaves every colouring series NaN, so no bars are
            // coloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FPT_double);
        }

        // Override this for your custom formula.
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must set the DataProvider to allow the rest of the methods to work.
            DataProvider = DP;
            // Define the vars
            FormulaData MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, MnTK, MxTK, MnSAB, MxSAB, DD, DD1, WD, PLMX, PLMN, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, TOTAL, TOTALA, AA1, AA1_1, AA2, AA2_1, AA3, AA3_1, AA4, AA4_1, AA5, AA5_1, AA6, AA6_1, AA7, AA7_1, AA8, AA8_1, Closeup, CloseDn, BLTK, BRTK, BLSAB, BRSAB;

            // The definition of the long form plot should go here.
            // e.g the work of calculation, and assignment of new values should go in this section.

            MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of typical price (H+L+C)/3 taken from the previous bar,
            // so the current bar never moves its own centre line.
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The bands are MID plus or minus a multiple of the population standard deviation of
            // the close over BBN bars, and that deviation is not lagged like MID. Example: MID 100
            // and deviation 2 with P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            HL = MID + (P1 * STDP(CLOSE, BBN));
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            LL = MID - (P1 * STDP(CLOSE, BBN));
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            HL2 = MID + (P2 * STDP(CLOSE, BBN));
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            LL2 = MID - (P2 * STDP(CLOSE, BBN));
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan is the midpoint of the highest high and lowest low over the last TENKANPERIOD
            // bars; a high of 110 and a low of 100 give 105. Kijun repeats this over KIJUNPERIOD.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0 every bar is NaN and nothing is drawn. Otherwise the negative
            // offset turns REF around, so each bar shows the close from KIJUNPERIOD bars after it
            // rather than before.
            Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They feed the
            // cloud comparison fills and the DALDARA 23 colouring.
            MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun and shows at each bar the value from KIJUNPERIOD
            // bars earlier. SenkouB does the same with the midpoint of the 2*KIJUNPERIOD high/low
            // range, which is 52 bars at the default of 26.
            SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the cloud's lower and upper edge, whichever span is on top.
            MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // TopFill shades between the Tenkan/Kijun pair and the cloud only where even the lower
            // of the pair is above the cloud's top. BottomFill is the mirror case, where the upper
            // of the pair is below the cloud's bottom. Bars where the pair sits inside or across
            // the cloud get neither fill.
            FormulaData TopFill = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            TopFill.SetAttrs("Brush#307FFF00");
            FormulaData BottomFill = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            BottomFill.SetAttrs("Brush#30F4A460");
            // The cloud takes one brush where SenkouA is above SenkouB and the other where it is
            // below, and bars with equal spans get no shading. WhiteFill1 and WhiteFill2 split
            // Tenkan against Kijun the same way.
            FormulaData FillWhite3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillWhite3.SetAttrs("Brush#300000FF");
            FormulaData FillWhite4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillWhite4.SetAttrs("Brush#30FF0000");
            FormulaData WhiteFill1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            WhiteFill1.SetAttrs("Brush#3500FFFF");
            FormulaData WhiteFill2 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            WhiteFill2.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more.
            // PLMX/PLMN bound the pair for the DALDARA 22 tests.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            DD1 = REF(DD, 1);
            DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar typical-price average lagged one bar, drawn as a slower line beside
            // DD and DD1.
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // Example: DD 101 and DD1 99 give PLMX 101 and PLMN 99. When DD equals DD1 the two
            // bounds coincide.
            PLMX = MAX(DD, DD1);
            PLMX.Name = "PLmx";
            PLMN = MIN(DD, DD1);
            PLMN.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The fill between DD and DD1 takes one brush where DD is above DD1 and the other
            // where it is below; equal values get no fill.
            FormulaData Greeen5 = FILLRGN(DD > DD1, DD, DD1);
            Greeen5.SetAttrs("Brush#5000FF00");
            FormulaData GREEN2 = FILLRGN(DD < DD1, DD, DD1);
            GREEN2.SetAttrs("Brush#80008000");

            // Buyer strength per bar is ((H-O)+(C-L))/(H-L)/2*100, a 0..100 score. Example: O=10,
            // H=12, L=9, C=11.5 gives (2+2.5)/3/2*100 = 75. A bar with H equal to L counts as 50, and that value runs through the moving averages.
            A1 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 4), 2), 2) > 50, 1, 0);
            // Each flag An smooths the strength with an MA of 4*n bars and then two 2-bar MAs.
            // Together the two 2-bar MAs weight the last three long-MA values 1/4, 1/2 and 1/4.
            // The flag is 1 only when the result is strictly above 50. Example: long-MA values 60,
            // 50 and 40 (newest first) give 15+25+10 = 50, which is not above 50, so the flag is
            // 0.
            A1.Name = "A1";
            A2 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 8), 2), 2) > 50, 1, 0);
            A2.Name = "A2";
            A3 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12), 2), 2) > 50, 1, 0);
            A3.Name = "A3";
            A4 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 16), 2), 2) > 50, 1, 0);
            A4.Name = "A4";
            A5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 20), 2), 2) > 50, 1, 0);
            A5.Name = "A5";
            A6 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24), 2), 2) > 50, 1, 0);
            A6.Name = "A6";
            A7 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 28), 2), 2) > 50, 1, 0);
            A7.Name = "A7";
            A8 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 32), 2), 2) > 50, 1, 0);
            A8.Name = "A8";
            A9 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 36), 2), 2) > 50, 1, 0);
            A9.Name = "A9";
            A10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 40), 2), 2) > 50, 1, 0);
            A10.Name = "A10";
            A11 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 44), 2), 2) > 50, 1, 0);
            A11.Name = "A11";
            A12 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 48), 2), 2) > 50, 1, 0);
            A12.Name = "A12";
            A13 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 52), 2), 2) > 50, 1, 0);
            A13.Name = "A13";
            A14 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 56), 2), 2) > 50, 1, 0);
            A14.Name = "A14";
            A15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 60), 2), 2) > 50, 1, 0);
            A15.Name = "A15";
            A16 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 64), 2), 2) > 50, 1, 0);
            A16.Name = "A16";
            A17 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 68), 2), 2) > 50, 1, 0);
            A17.Name = "A17";
            A18 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 72), 2), 2) > 50, 1, 0);
            A18.Name = "A18";
            A19 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 76), 2), 2) > 50, 1, 0);
            A19.Name = "A19";
            A20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 80), 2), 2) > 50, 1, 0);
            A20.Name = "A20";
            // TOTAL counts how many of the twenty flags are on, from 0 to 20. For example, flags
            // A1 to A10 on and the rest off give 10.
            TOTAL = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width3,ColorBlack");
            TOTALA = MA(TOTAL, 5);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are exact complements, and an unchanged close counts as up.
            // Every colouring rule below is split into an up and a down series on this test, so a
            // bar matching a rule lands in only one series of the pair.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Bar colouring for DALDARA 1 to 21: up-closing bars whose buyer flag is off. DALDARA 1 uses
            // TOTAL falling from the prior bar, and DALDARA n (2..21) reads flag A(n-1), so DALDARA 2 uses
            // the 4-bar lookback and DALDARA 21 the 80-bar one. Only one branch can match a given DALDARA,
            // so the nesting order does not change the result.
            AA1 = IF(1 == DALDARA & TOTAL < REF(TOTAL, 1) & Closeup, STOCK
            , IF(2 == DALDARA & A1 == 0 & Closeup, STOCK
            , IF(3 == DALDARA & A2 == 0 & Closeup, STOCK
            , IF(4 == DALDARA & A3 == 0 & Closeup, STOCK
            , IF(5 == DALDARA & A4 == 0 & Closeup, STOCK
            , IF(6 == DALDARA & A5 == 0 & Closeup, STOCK
            , IF(7 == DALDARA & A6 == 0 & Closeup, STOCK
            , IF(8 == DALDARA & A7 == 0 & Closeup, STOCK
            , IF(9 == DALDARA & A8 == 0 & Closeup, STOCK
            , IF(10 == DALDARA & A9 == 0 & Closeup, STOCK
            , IF(11 == DALDARA & A10 == 0 & Closeup, STOCK
            , IF(12 == DALDARA & A11 == 0 & Closeup, STOCK
            , IF(13 == DALDARA & A12 == 0 & Closeup, STOCK
            , IF(14 == DALDARA & A13 == 0 & Closeup, STOCK
            , IF(15 == DALDARA & A14 == 0 & Closeup, STOCK
            , IF(16 == DALDARA & A15 == 0 & Closeup, STOCK
            , IF(17 == DALDARA & A16 == 0 & Closeup, STOCK
            , IF(18 == DALDARA & A17 == 0 & Closeup, STOCK
            , IF(19 == DALDARA & A18 == 0 & Closeup, STOCK
            , IF(20 == DALDARA & A19 == 0 & Closeup, STOCK
            , IF(21 == DALDARA & A20 == 0 & Closeup, STOCK
            , double.NaN)))))))))))))))))))));
            // Each colouring series holds the bar itself (STOCK) where its rule holds and NaN
            // elsewhere. The Name strings run AA1 to AA16 in output order and do not follow the
            // variable names; for example AA1_1 is named "AA2" and AA2 is named "AA3".
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            AA1_1 = IF(1 == DALDARA & TOTAL < REF(TOTAL, 1) & CloseDn, STOCK
            , IF(2 == DALDARA & A1 == 0 & CloseDn, STOCK
            , IF(3 == DALDARA & A2 == 0 & CloseDn, STOCK
            , IF(4 == DALDARA & A3 == 0 & CloseDn, STOCK
            , IF(5 == DALDARA & A4 == 0 & CloseDn, STOCK
            , IF(6 == DALDARA & A5 == 0 & CloseDn, STOCK
            , IF(7 == DALDARA & A6 == 0 & CloseDn, STOCK
            , IF(8 == DALDARA & A7 == 0 & CloseDn, STOCK
            , IF(9 == DALDARA & A8 == 0 & CloseDn, STOCK
            , IF(10 == DALDARA & A9 == 0 & CloseDn, STOCK
            , IF(11 == DALDARA & A10 == 0 & CloseDn, STOCK
            , IF(12 == DALDARA & A11 == 0 & CloseDn, STOCK
            , IF(13 == DALDARA & A12 == 0 & CloseDn, STOCK
            , IF(14 == DALDARA & A13 == 0 & CloseDn, STOCK
            , IF(15 == DALDARA & A14 == 0 & CloseDn, STOCK
            , IF(16 == DALDARA & A15 == 0 & CloseDn, STOCK
            , IF(17 == DALDARA & A16 == 0 & CloseDn, STOCK
            , IF(18 == DALDARA & A17 == 0 & CloseDn, STOCK
            , IF(19 == DALDARA & A18 == 0 & CloseDn, STOCK
            , IF(20 == DALDARA & A19 == 0 & CloseDn, STOCK
            , IF(21 == DALDARA & A20 == 0 & CloseDn, STOCK
            , double.NaN)))))))))))))))))))));
            AA1_1.Name = "AA2";
            // Within each up/down pair the up-closing series uses a white brush and the
            // down-closing series a brush in the outline colour.
            AA1_1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA2 and AA2_1 are the complement of AA1 and AA1_1 for the same DALDARA: TOTAL
            // holding or rising for rule 1, or the flag on for rules 2 to 21. Weak buyers
            // therefore draw dark red and strong buyers blue. Example under DALDARA 1: TOTAL 12
            // after 14 is falling and goes dark red, while 14 after 14 holds and goes blue.
            AA2 = IF(1 == DALDARA & TOTAL >= REF(TOTAL, 1) & Closeup, STOCK
            , IF(2 == DALDARA & A1 == 1 & Closeup, STOCK
            , IF(3 == DALDARA & A2 == 1 & Closeup, STOCK
            , IF(4 == DALDARA & A3 == 1 & Closeup, STOCK
            , IF(5 == DALDARA & A4 == 1 & Closeup, STOCK
            , IF(6 == DALDARA & A5 == 1 & Closeup, STOCK
            , IF(7 == DALDARA & A6 == 1 & Closeup, STOCK
            , IF(8 == DALDARA & A7 == 1 & Closeup, STOCK
            , IF(9 == DALDARA & A8 == 1 & Closeup, STOCK
            , IF(10 == DALDARA & A9 == 1 & Closeup, STOCK
            , IF(11 == DALDARA & A10 == 1 & Closeup, STOCK
            , IF(12 == DALDARA & A11 == 1 & Closeup, STOCK
            , IF(13 == DALDARA & A12 == 1 & Closeup, STOCK
            , IF(14 == DALDARA & A13 == 1 & Closeup, STOCK
            , IF(15 == DALDARA & A14 == 1 & Closeup, STOCK
            , IF(16 == DALDARA & A15 == 1 & Closeup, STOCK
            , IF(17 == DALDARA & A16 == 1 & Closeup, STOCK
            , IF(18 == DALDARA & A17 == 1 & Closeup, STOCK
            , IF(19 == DALDARA & A18 == 1 & Closeup, STOCK
            , IF(20 == DALDARA & A19 == 1 & Closeup, STOCK
            , IF(21 == DALDARA & A20 == 1 & Closeup, STOCK
            , double.NaN)))))))))))))))))))));
            AA2.Name = "AA3";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA2_1 = IF(1 == DALDARA & TOTAL >= REF(TOTAL, 1) & CloseDn, STOCK
            , IF(2 == DALDARA & A1 == 1 & CloseDn, STOCK
            , IF(3 == DALDARA & A2 == 1 & CloseDn, STOCK
            , IF(4 == DALDARA & A3 == 1 & CloseDn, STOCK
            , IF(5 == DALDARA & A4 == 1 & CloseDn, STOCK
            , IF(6 == DALDARA & A5 == 1 & CloseDn, STOCK
            , IF(7 == DALDARA & A6 == 1 & CloseDn, STOCK
            , IF(8 == DALDARA & A7 == 1 & CloseDn, STOCK
            , IF(9 == DALDARA & A8 == 1 & CloseDn, STOCK
            , IF(10 == DALDARA & A9 == 1 & CloseDn, STOCK
            , IF(11 == DALDARA & A10 == 1 & CloseDn, STOCK
            , IF(12 == DALDARA & A11 == 1 & CloseDn, STOCK
            , IF(13 == DALDARA & A12 == 1 & CloseDn, STOCK
            , IF(14 == DALDARA & A13 == 1 & CloseDn, STOCK
            , IF(15 == DALDARA & A14 == 1 & CloseDn, STOCK
            , IF(16 == DALDARA & A15 == 1 & CloseDn, STOCK
            , IF(17 == DALDARA & A16 == 1 & CloseDn, STOCK
            , IF(18 == DALDARA & A17 == 1 & CloseDn, STOCK
            , IF(19 == DALDARA & A18 == 1 & CloseDn, STOCK
            , IF(20 == DALDARA & A19 == 1 & CloseDn, STOCK
            , IF(21 == DALDARA & A20 == 1 & CloseDn, STOCK
            , double.NaN)))))))))))))))))))));
            AA2_1.Name = "AA4";
            AA2_1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 compares the close with the pivot envelope PLMN/PLMX. A close exactly equal
            // to PLMN matches none of AA3, AA4 or AA5, so that bar stays uncoloured.
            AA3 = IF(22 == DALDARA & CLOSE < PLMN & Closeup, STOCK, double.NaN);
            AA3.Name = "AA5";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA3_1 = IF(22 == DALDARA & CLOSE < PLMN & CloseDn, STOCK, double.NaN);
            AA3_1.Name = "AA6";
            AA3_1.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Example with PLMN 99 and PLMX 101: a close of 98 is red, 100 is gold, and 101 is
            // blue because the upper test uses >=.
            AA4 = IF(22 == DALDARA & CLOSE >= PLMX & Closeup, STOCK, double.NaN);
            AA4.Name = "AA7";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA4_1 = IF(22 == DALDARA & CLOSE >= PLMX & CloseDn, STOCK, double.NaN);
            AA4_1.Name = "AA8";
            AA4_1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA5 = IF(22 == DALDARA & CLOSE > PLMN & CLOSE < PLMX & Closeup, STOCK, double.NaN);
            AA5.Name = "AA9";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA5_1 = IF(22 == DALDARA & CLOSE > PLMN & CLOSE < PLMX & CloseDn, STOCK, double.NaN);
            AA5_1.Name = "AA10";
            AA5_1.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 compares the close with MnTK/MxTK, the lower and upper of Tenkan and Kijun. A
            // close exactly on MnTK is left uncoloured, like the DALDARA 22 edge.
            AA6 = IF(23 == DALDARA & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA6.Name = "AA11";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA6_1 = IF(23 == DALDARA & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA6_1.Name = "AA12";
            AA6_1.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Example with Tenkan 105 and Kijun 103: a close of 105 or more is blue, 103.5 is
            // gold, and 102 is red.
            AA7 = IF(23 == DALDARA & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA7.Name = "AA13";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA7_1 = IF(23 == DALDARA & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA7_1.Name = "AA14";
            AA7_1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA8 = IF(23 == DALDARA & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA8.Name = "AA15";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA8_1 = IF(23 == DALDARA & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA8_1.Name = "AA16";
            AA8_1.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA1_1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA2_1, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA3_1, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA4_1, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA5_1, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA6_1, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA7_1, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA8_1, false);


            // The array sets what the chart receives. A1 to A20, TOTAL, PLMX and PLMN, and the
            // MnTK, MxTK, MnSAB and MxSAB bounds are absent; they serve only as inputs to the
            // listed series.
            return new FormulaPackage(new FormulaData[] {
                  MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, TopFill, BottomFill, FillWhite3, FillWhite4, WhiteFill1, WhiteFill2, DD, DD1, WD, Greeen5, GREEN2, AA1, AA1_1, AA2, AA2_1, AA3, AA3_1, AA4, AA4_1, AA5, AA5_1, AA6, AA6_1, AA7, AA7_1, AA8, AA8_1 }, "");

        }

        // Overriding the defaults for the attributes declared within the IFormula interface.
        // This is optional and the result of their omission is that the default names will appear.
        // This can be useful for testing a formula before it is approved and has its official name.
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
