/*
 * Draws a price-chart overlay from one data provider: Bollinger-style bands around a lagged
 * typical-price average, Ichimoku lines with shaded regions, a lagged short-average "dot" pair,
 * and recoloured candles. Run rebuilds every series from the provider's bars on each call and
 * returns them in one package. Twenty momentum flags over spans of 3 to 60 bars feed a 0 to 20
 * count. The DALDARA field picks whether the count, one flag, the dot pair or the Tenkan/Kijun
 * band sets each candle's colour. Candle series outside the chosen mode are NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    // # This is the Ichimoku approach
    [UserCategory("HK")] // my custom formulas
    public class DALDARA_HK_OB20_Momentum_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Parameter values read by Run. BBN is the band window, and P1 and P2 are the inner and
        /// outer band multipliers. TENKANPERIOD and KIJUNPERIOD are the Ichimoku windows,
        /// CHIKOU_PLT switches Chikou on when nonzero, and DALDARA selects the candle mode.
        /// KIJUNPERIOD also sets the shift of Chikou and both Senkou lines, and doubled it is
        /// SenkouB's window.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers one parameter for each field above. Each AddParam call passes a name and three
        /// numeric strings.
        /// </summary>
        public DALDARA_HK_OB20_Momentum_3_Thru_60_IC_BB60_PL_Dots()
        {
            // The same BBN feeds the midline average and every STDP below, so changing it moves
            // the midline and all four bands together.
            AddParam("BBN", "60", "10", "100");
            // P1 scales the inner HL/LL pair and P2 the outer HL2/LL2 pair. Keeping P1 below P2
            // keeps the inner pair inside the outer one.
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");

            // KijunPeriod is used beyond the Kijun window: Chikou and both Senkou lines are
            // shifted by it, and SenkouB's window is twice it.
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Run tests this for zero: at 0 the Chikou series is all NaN, and any other value
            // draws it.
            AddParam("Chikou_Plt", "0", "0", "1");

            // DALDARA picks the candle-colouring mode: 1 uses the Total trend, 2..21 each use one
            // momentum flag, 22 uses the pivot pair and 23 uses the Tenkan/Kijun band. A value of
            // 0 colours no candles.
            AddParam("DALDARA", "2", "0", "23");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Bound before any series is built, so the H, L, C, CLOSE and STOCK used below come
            // from this provider.
            DataProvider = DP;
            // Moving average of the typical price (H+L+C)/3 over BBN bars, taken from the previous
            // bar by REF(..., 1), so the current bar's prices do not move it.
            FormulaData midline = REF(MA((H + L + C) / 3, BBN), 1);
            midline.Name = "MID";
            midline.SetAttrs("Width3,ColorBlue");

            // The offset uses the standard deviation of CLOSE over BBN bars on the current bar,
            // while midline is one bar old. Example: midline 100 and STDP 2 with P1 = 1 give HL
            // 102 and LL 98; with P2 = 2 the outer pair is 104 and 96.
            FormulaData hl = midline + P1 * STDP(CLOSE, BBN);
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");

            FormulaData ll = midline - P1 * STDP(CLOSE, BBN);
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");

            FormulaData hl2 = midline + P2 * STDP(CLOSE, BBN);
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");

            FormulaData ll2 = midline - P2 * STDP(CLOSE, BBN);
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");
            // Only the value text is hidden; the band series are still returned below.
            SETTEXTVISIBLE(midline, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);
            // ICHIMOKU STUFF:
            // ********+ IIIII ************************************ - ichimoko in upper frame
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars,
            // e.g. a high of 110 and a low of 100 give 105. Kijun does the same over KIJUNPERIOD
            // bars.
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // A negative REF shift reads forward, so with CHIKOU_PLT nonzero each bar shows the
            // close from KIJUNPERIOD bars later.
            FormulaData chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");

            // ---------------------------------------------
            // Cloud Attributes
            FormulaData mnTK = MIN(tenkan, kijun);
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun band. The green and
            // peach fills and candle mode 23 test against them.
            mnTK.Name = "MnTK";
            FormulaData mxTK = MAX(tenkan, kijun);
            mxTK.Name = "MxTK";
            (tenkan >= kijun).Name = "BLTK";
            (tenkan < kijun).Name = "BRTK";

            // The Tenkan/Kijun average is lagged by REF, so each bar shows the value computed
            // KIJUNPERIOD bars earlier, 26 bars back when KIJUNPERIOD is 26.
            FormulaData SenkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB is the high/low midpoint over 2*KIJUNPERIOD bars (52 when KIJUNPERIOD is
            // 26), lagged by KIJUNPERIOD like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnSAB and MxSAB are the cloud's lower and upper edges. The green and peach fills use
            // them to test whether the whole Tenkan/Kijun band lies outside the cloud.
            FormulaData mnSAB = MIN(SenkouA, SenkouB);
            mnSAB.Name = "MnSAB";
            FormulaData mxSAB = MAX(SenkouA, SenkouB);
            mxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";

            // COLOR THE CLOUDS OR ICHIMOKU AREAS
            FormulaData green = FILLRGN(mnTK > mxSAB, mnTK, mxSAB);
            // Green fills only where even the lower of Tenkan and Kijun is above the cloud top.
            // Example: Tenkan 105, Kijun 103, SenkouA 101 and SenkouB 99 give 103 > 101, so the
            // area from 101 to 103 is shaded.
            green.SetAttrs("Brush#307FFF00");

            // This is the mirror case of green: it fills where the higher of Tenkan and Kijun is
            // below the cloud bottom, shading the gap between them.
            FormulaData peach = FILLRGN(mxTK < mnSAB, mxTK, mnSAB);
            peach.SetAttrs("Brush#30F4A460");

            // Blue and red shade the cloud itself, depending on which Senkou line is on top.
            // Neither condition holds where the two lines are equal, so those bars stay unshaded.
            FormulaData blue = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            blue.SetAttrs("Brush#300000FF");

            FormulaData red = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            red.SetAttrs("Brush#30FF0000");

            // Cyan and magenta shade the space between Tenkan and Kijun, depending on which is
            // higher; where the two are equal neither fills.
            FormulaData cyan = FILLRGN(tenkan > kijun, tenkan, kijun);
            cyan.SetAttrs("Brush#3500FFFF");

            FormulaData magenta = FILLRGN(kijun > tenkan, tenkan, kijun);
            magenta.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DOuble Dot indicator
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the previous bar's 3-bar average of typical price, and DD1 is DD one bar
            // earlier, so the pair holds two consecutive short averages. WD is the matching 15-bar
            // average, also one bar old.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Ordering the pair lets mode 22 test the close against the upper and lower dot
            // without tracking which of DD and DD1 is higher.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The two fills shade the gap between DD and DD1, using one brush when DD is above DD1
            // and another when it is below. When the two are equal there is no gap and neither
            // fill applies.
            FormulaData PLTcolGREEN = FILLRGN(DD > DD1, DD, DD1);
            PLTcolGREEN.SetAttrs("Brush#5000FF00");

            FormulaData PLTcolGreen = FILLRGN(DD < DD1, DD, DD1);
            PLTcolGreen.SetAttrs("Brush#80008000");
            // ---------------------------------------------
            // END of Ichiomoku visuals
            // -----------------------------
            // ---------------------------------------------
            // NEW INSERTIONS
            // ---------------------------------------------
            // INDICATOR CALCULATIONS
            // ---------------------------------------------

            // MTM 1 THROUGH 20
            FormulaData MTM1 = CLOSE - REF(CLOSE, 3);
            // Each MTMk is the close minus the close 3k bars earlier, so MTM1 spans 3 bars and
            // MTM20 spans 60. Example: a close of 50 against 47 three bars back gives MTM1 = 3.
            MTM1.Name = "MTM1";
            FormulaData MTM2 = CLOSE - REF(CLOSE, 6);
            MTM2.Name = "MTM2";
            FormulaData MTM3 = CLOSE - REF(CLOSE, 9);
            MTM3.Name = "MTM3";
            FormulaData MTM4 = CLOSE - REF(CLOSE, 12);
            MTM4.Name = "MTM4";
            FormulaData MTM5 = CLOSE - REF(CLOSE, 15);
            MTM5.Name = "MTM5";
            FormulaData MTM6 = CLOSE - REF(CLOSE, 18);
            MTM6.Name = "MTM6";
            FormulaData MTM7 = CLOSE - REF(CLOSE, 21);
            MTM7.Name = "MTM7";
            FormulaData MTM8 = CLOSE - REF(CLOSE, 24);
            MTM8.Name = "MTM8";
            FormulaData MTM9 = CLOSE - REF(CLOSE, 27);
            MTM9.Name = "MTM9";
            FormulaData MTM10 = CLOSE - REF(CLOSE, 30);
            MTM10.Name = "MTM10";
            FormulaData MTM11 = CLOSE - REF(CLOSE, 33);
            MTM11.Name = "MTM11";
            FormulaData MTM12 = CLOSE - REF(CLOSE, 36);
            MTM12.Name = "MTM12";
            FormulaData MTM13 = CLOSE - REF(CLOSE, 39);
            MTM13.Name = "MTM13";
            FormulaData MTM14 = CLOSE - REF(CLOSE, 42);
            MTM14.Name = "MTM14";
            FormulaData MTM15 = CLOSE - REF(CLOSE, 45);
            MTM15.Name = "MTM15";
            FormulaData MTM16 = CLOSE - REF(CLOSE, 48);
            MTM16.Name = "MTM16";
            FormulaData MTM17 = CLOSE - REF(CLOSE, 51);
            MTM17.Name = "MTM17";
            FormulaData MTM18 = CLOSE - REF(CLOSE, 54);
            MTM18.Name = "MTM18";
            FormulaData MTM19 = CLOSE - REF(CLOSE, 57);
            MTM19.Name = "MTM19";
            FormulaData MTM20 = CLOSE - REF(CLOSE, 60);
            MTM20.Name = "MTM20";

            // A1 through A20
            FormulaData A1 = IF((MTM1 >= 0), 1, 0);
            // Each Ak is 1 when its MTMk is zero or positive and 0 otherwise, so an unchanged
            // close over that span counts as up.
            A1.Name = "A1";
            FormulaData A2 = IF((MTM2 >= 0), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((MTM3 >= 0), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((MTM4 >= 0), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((MTM5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((MTM6 >= 0), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((MTM7 >= 0), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((MTM8 >= 0), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((MTM9 >= 0), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((MTM10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((MTM11 >= 0), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((MTM12 >= 0), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((MTM13 >= 0), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((MTM14 >= 0), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((MTM15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((MTM16 >= 0), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((MTM17 >= 0), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((MTM18 >= 0), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((MTM19 >= 0), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((MTM20 >= 0), 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty spans show a non-negative change, so it ranges
            // from 0 to 20. Example: a close above the closes 3, 6 and 9 bars back but below every
            // older one gives A1 to A3 = 1, so Total = 3.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are complements wherever a previous close exists, and a close
            // equal to the previous one counts as up. Every coloured candle therefore falls into
            // exactly one of the two variants.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Candle colour for mode DALDARA: 1 compares Total with the previous bar, 2..21 read
            // A(DALDARA-1), so DALDARA 2 uses the 3-bar momentum and DALDARA 21 the 60-bar one. AA1 and AA2
            // take the falling or negative case, AA3 and AA4 the rising or zero case. The up-close
            // and down-close variants split each case, so each bar gets at most one of AA1..AA4.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
            IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
            IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            // Example for DALDARA 5, which reads A4, the 12-bar momentum. A close of 50 against 52
            // twelve bars back makes A4 = 0; if the previous close was 49, Closeup holds and the
            // bar lands in AA1. Each nested branch tests a different DALDARA value, so at most one
            // branch can match and the nesting order has no effect.
            AA1.Name = "AA1";
            // MONOSTOCK draws the series as candles. Up-close variants use BRUSHWhite, and
            // down-close variants use a brush matching their COLOR, which is how the two are told
            // apart.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 uses the same falling or zero-flag tests as AA1 but is restricted to bars where
            // the close fell.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
            IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
            IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 is the rising case. In mode 1, Total is at or above the previous bar's Total; in
            // modes 2 to 21, the chosen flag is 1.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
            IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
            IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
            IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
            IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // VERY NEW 2022_08_11_12_09
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
            // Mode 22 sorts the close against the dot pair: below PLmn goes to AA5/AA6, at or
            // above PLmx to AA7/AA8, and in between to AA9/AA10. Example: DD 101 and DD1 99 give
            // PLmx 101 and PLmn 99, so closes of 98.5, 100 and 101 land below, between and above.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The between test uses >= PLmn and < PLmx, so the three ranges do not overlap. When
            // DD equals DD1 this range is empty and each bar is either below or above.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA = 23 - USES THE CLOUDS
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < mnTK & Closeup, STOCK, NaN);
            // Mode 23 applies the same three-way split to the close against MnTK and MxTK, the
            // Tenkan/Kijun band, rather than against SenkouA and SenkouB. Example: with Tenkan 105
            // and Kijun 103, a close of 102 lands in the low (red) group, 104 in between (gold)
            // and 105 in the high (blue) group.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < mnTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= mxTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= mxTK & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As in mode 22, the >= mnTK and < mxTK bounds keep the gold range separate from red
            // and blue. If Tenkan equals Kijun, no bar is gold.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text for all sixteen candle series while still returning them for
            // drawing.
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

            // Each output series is drawn once it is listed here. The AA series are NaN outside
            // the chosen DALDARA, so only the active mode shows.
            return new FormulaPackage(new FormulaData[] {
                midline, hl, ll, hl2, ll2, tenkan, kijun, chikou, SenkouA, SenkouB, green, peach
                , blue, red, cyan, magenta,
                DD, DD1, WD, PLTcolGREEN, PLTcolGreen, AA1, AA2, AA3, AA4, AA5, AA6, AA7
                , AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// LongName is the display name "Clouds", and Description is an empty string.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";
    }
}
