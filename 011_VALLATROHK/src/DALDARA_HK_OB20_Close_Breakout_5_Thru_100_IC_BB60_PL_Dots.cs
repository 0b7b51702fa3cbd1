/*
 * Builds a price-chart overlay from bar data in one pass. It draws a shifted typical-price band
 * set, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded fills, and a short
 * shifted moving-average ribbon. It also runs twenty close-breakout tests on lookbacks from 5 to
 * 100 bars. The constructor registers seven parameters, and Run reads the public fields named
 * after them. The breakout tests and their Total are never plotted themselves. Together with the
 * DALDARA mode, they only decide which of sixteen AA series repaint each price bar and in which
 * colour.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_Close_Breakout_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count shared by the typical-price average behind MID and by the close's STDP that
        /// sets the width of all four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the STDP term for the inner band pair HL/LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on the STDP term for the outer band pair HL2/LL2.
        /// </summary>
        public double P2;
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD does more than set Kijun's window. It is also the forward shift of both
        /// Senkou lines and of Chikou, and it is half the window of SenkouB.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// A value of 0 makes Chikou NaN on every bar. Any other value plots the close shifted by
        /// minus KIJUNPERIOD bars.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode selector. The AA conditions in Run are the only code that reads it.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Close_Breakout_5_Thru_100_IC_BB60_PL_Dots()
        {
            this.AddParam("BBN", "60",   "10",   "100", "", FormulaParamType.Integer);
            this.AddParam("P1",  "1",    ".8",   "3",   "", FormulaParamType.Integer);
            this.AddParam("P2",  "2",    "1.8",  "4",   "", FormulaParamType.Integer);
            this.AddParam("TenkanPeriod",  "9",    "0",  "100",   "",FormulaParamType.Integer);
            this.AddParam("KijunPeriod",   "26",    "0", "100",   "",  FormulaParamType.Integer);
            this.AddParam("Chikou_Plt", "0",    "0",  "1",   "",  FormulaParamType.Integer);
            // DALDARA selects one colouring mode. 1 uses the Total trend, 2 to 21 use the breakout
            // state at lookbacks 5 through 100, 22 uses the ribbon, and 23 uses the Tenkan/Kijun
            // lines. With 0, no AA series passes its condition, so no bar is recoloured.
            this.AddParam("DALDARA",        "2",    "0",  "23",  "", FormulaParamType.Integer);

        }

        /// <summary>
        /// Builds every series from the bar data in a fixed order. Each later group reads series
        /// made earlier: mode 22 uses PLmn/PLmx from the ribbon, mode 23 uses MnTK/MxTK from the
        /// Tenkan/Kijun pair, and modes 1 to 21 use the breakout tests. Only the series listed in
        /// the returned package reach the chart.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Averages the typical price (H + L + C) / 3 over BBN bars, then shifts it back one
            // bar. With BBN = 60, the value on bar 100 therefore comes from bars 40 to 99, and the
            // current bar never moves its own midline.
            FormulaData MID = MA((H + L + C) / 3, BBN).REF(1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted, so it includes the current close while MID does
            // not. For example, MID 100, STDP 2 and P1 1 give HL 102 and LL 98. With P2 2, HL2 is
            // 104 and LL2 is 96.
            FormulaData HL = MID + P1 * C.STDP(BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * C.STDP(BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * C.STDP(BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * C.STDP(BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); SETTEXTVISIBLE(LL, false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false); 

            // Midpoint of the highest high and the lowest low over TENKANPERIOD bars. A window
            // whose high is 110 and whose low is 90 gives 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With the default CHIKOU_PLT of 0, the whole series is NaN and holds nothing to draw.
            // Otherwise each bar takes the close KIJUNPERIOD bars away, shifted the opposite way
            // to the Senkou lines.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // The lower and upper of Tenkan and Kijun on each bar. These edges bound the mode-23
            // gold zone and the CB1/CR1 fills.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // Averages Tenkan and Kijun, then takes that value from KIJUNPERIOD bars earlier. With
            // 26, bar 50 shows the average from bar 24.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high/low range over twice KIJUNPERIOD bars, shifted by KIJUNPERIOD.
            // With 26, that is a 52-bar range read 26 bars back.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // The lower and upper of the two Senkou lines, used only as cloud edges by the CB1/CR1
            // fills.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // CB1 shades only where both Tenkan and Kijun sit wholly above the cloud, because even
            // the lower of the two beats the cloud's top. CR1 is the mirror case, where both lie
            // wholly below. Bars that touch or cross the cloud get neither fill.
            FormulaData CB1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            CB1.SetAttrs("Brush#307FFF00");
            FormulaData CR1 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            CR1.SetAttrs("Brush#30F4A460");
            // Fills the cloud between the two Senkou lines, with the brush chosen by which line is
            // on top. On bars where SenkouA equals SenkouB, both conditions are false and nothing
            // is filled.
            FormulaData CB2 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            CB2.SetAttrs("Brush#300000FF");
            FormulaData CR2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CR2.SetAttrs("Brush#30FF0000");
            // The same two-brush fill between Tenkan and Kijun. Equal values leave that bar
            // unshaded.
            FormulaData CG = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            CG.SetAttrs("Brush#3500FFFF");
            FormulaData CGR = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            CGR.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false); SETTEXTVISIBLE(Kijun, false); SETTEXTVISIBLE(Chikou, false); SETTEXTVISIBLE(SenkouA, false); SETTEXTVISIBLE(SenkouB, false); 
            // Three-bar average of the typical price, shifted back one bar, so it uses bars t-3 to
            // t-1.
            FormulaData DDD = REF(MA((H + L + C) / 3, 3), 1);
            DDD.Name = "DD";
            DDD.SetAttrs("Width2,ColorDarkGreen");
            // The same line one more bar back. Together with DDD it forms a two-line ribbon.
            FormulaData DDD1 = DDD.REF(1);
            DDD1.Name = "DD1";
            DDD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average, also shifted one bar. It is plotted only and
            // feeds no condition.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower edges of the DDD/DDD1 ribbon, which mode 22 compares the close
            // against.
            FormulaData PLmx = MAX(DDD, DDD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DDD, DDD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DDD, false); SETTEXTVISIBLE(DDD1, false);SETTEXTVISIBLE(WD, false);
            // Shades the ribbon by the direction of DDD against its previous value. When DDD
            // equals DDD1, neither brush applies.
            FormulaData CY = FILLRGN(DDD > DDD1, DDD, DDD1);
            CY.SetAttrs("Brush#5000FF00");
            FormulaData CR = FILLRGN(DDD < DDD1, DDD, DDD1);
            CR.SetAttrs("Brush#80008000");

            // A1 is true when the close clears the lowest low of the last 5 bars by more than
            // twice the 10-bar ATR. B1 is true when the close sits more than that distance below
            // the 5-bar highest high. With a low of 95 and ATR 1.5, A1 needs a close above 98.
            FormulaData A1 = CLOSE > LLV(L, 5) + 2 * ATR(10);
            A1.Name = "A1";
            FormulaData B1 = CLOSE < HHV(H, 5) - 2 * ATR(10);
            B1.Name = "B1";
            // Holds the most recent breakout direction. It is 1 when A1 fired more recently than
            // B1: A1 three bars ago and B1 seven bars ago give 3 < 7, so the value is 1. If both
            // fired on the same bar, the counts are equal and the result is 0.
            FormulaData AB1 = IF(A1.BARSSINCE() < B1.BARSSINCE(), 1, 0);
            AB1.Name = "AB1";
            AB1.SetAttrs("Colorstick");
            // The blocks from here to AB20 repeat the same A/B/AB test with the lookback growing
            // by 5 bars each time, up to 100. Every block keeps ATR(10) and the factor 2, so only
            // the window changes.
            FormulaData A2 = CLOSE > LLV(L, 10) + 2 * ATR(10);
            A2.Name = "A2";
            FormulaData B2 = CLOSE < HHV(H, 10) - 2 * ATR(10);
            B2.Name = "B2";
            FormulaData AB2 = IF(A2.BARSSINCE() < B2.BARSSINCE(), 1, 0);
            AB2.Name = "AB2";
            AB2.SetAttrs("Colorstick");
            FormulaData A3 = CLOSE > LLV(L, 15) + 2 * ATR(10);
            A3.Name = "A3";
            FormulaData B3 = CLOSE < HHV(H, 15) - 2 * ATR(10);
            B3.Name = "B3";
            FormulaData AB3 = IF(A3.BARSSINCE() < B3.BARSSINCE(), 1, 0);
            AB3.Name = "AB3";
            AB3.SetAttrs("Colorstick");
            FormulaData A4 = CLOSE > LLV(L, 20) + 2 * ATR(10);
            A4.Name = "A4";
            FormulaData B4 = CLOSE < HHV(H, 20) - 2 * ATR(10);
            B4.Name = "B4";
            FormulaData AB4 = IF(A4.BARSSINCE() < B4.BARSSINCE(), 1, 0);
            AB4.Name = "AB4";
            AB4.SetAttrs("Colorstick");
            FormulaData A5 = CLOSE > LLV(L, 25) + 2 * ATR(10);
            A5.Name = "A5";
            FormulaData B5 = CLOSE < HHV(H, 25) - 2 * ATR(10);
            B5.Name = "B5";
            FormulaData AB5 = IF(A5.BARSSINCE() < B5.BARSSINCE(), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            FormulaData A6 = CLOSE > LLV(L, 30) + 2 * ATR(10);
            A6.Name = "A6";
            FormulaData B6 = CLOSE < HHV(H, 30) - 2 * ATR(10);
            B6.Name = "B6";
            FormulaData AB6 = IF(A6.BARSSINCE() < B6.BARSSINCE(), 1, 0);
            AB6.Name = "AB6";
            AB6.SetAttrs("Colorstick");
            FormulaData A7 = CLOSE > LLV(L, 35) + 2 * ATR(10);
            A7.Name = "A7";
            FormulaData B7 = CLOSE < HHV(H, 35) - 2 * ATR(10);
            B7.Name = "B7";
            FormulaData AB7 = IF(A7.BARSSINCE() < B7.BARSSINCE(), 1, 0);
            AB7.Name = "AB7";
            AB7.SetAttrs("Colorstick");
            FormulaData A8 = CLOSE > LLV(L, 40) + 2 * ATR(10);
            A8.Name = "A8";
            FormulaData B8 = CLOSE < HHV(H, 40) - 2 * ATR(10);
            B8.Name = "B8";
            FormulaData AB8 = IF(A8.BARSSINCE() < B8.BARSSINCE(), 1, 0);
            AB8.Name = "AB8";
            AB8.SetAttrs("Colorstick");
            FormulaData A9 = CLOSE > LLV(L, 45) + 2 * ATR(10);
            A9.Name = "A9";
            FormulaData B9 = CLOSE < HHV(H, 45) - 2 * ATR(10);
            B9.Name = "B9";
            FormulaData AB9 = IF(A9.BARSSINCE() < B9.BARSSINCE(), 1, 0);
            AB9.Name = "AB9";
            AB9.SetAttrs("Colorstick");
            FormulaData A10 = CLOSE > LLV(L, 50) + 2 * ATR(10);
            A10.Name = "A10";
            FormulaData B10 = CLOSE < HHV(H, 50) - 2 * ATR(10);
            B10.Name = "B10";
            FormulaData AB10 = IF(A10.BARSSINCE() < B10.BARSSINCE(), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            FormulaData A11 = CLOSE > LLV(L, 55) + 2 * ATR(10);
            A11.Name = "A11";
            FormulaData B11 = CLOSE < HHV(H, 55) - 2 * ATR(10);
            B11.Name = "B11";
            FormulaData AB11 = IF(A11.BARSSINCE() < B11.BARSSINCE(), 1, 0);
            AB11.Name = "AB11";
            AB11.SetAttrs("Colorstick");
            FormulaData A12 = CLOSE > LLV(L, 60) + 2 * ATR(10);
            A12.Name = "A12";
            FormulaData B12 = CLOSE < HHV(H, 60) - 2 * ATR(10);
            B12.Name = "B12";
            FormulaData AB12 = IF(A12.BARSSINCE() < B12.BARSSINCE(), 1, 0);
            AB12.Name = "AB12";
            AB12.SetAttrs("Colorstick");
            FormulaData A13 = CLOSE > LLV(L, 65) + 2 * ATR(10);
            A13.Name = "A13";
            FormulaData B13 = CLOSE < HHV(H, 65) - 2 * ATR(10);
            B13.Name = "B13";
            FormulaData AB13 = IF(A13.BARSSINCE() < B13.BARSSINCE(), 1, 0);
            AB13.Name = "AB13";
            AB13.SetAttrs("Colorstick");
            FormulaData A14 = CLOSE > LLV(L, 70) + 2 * ATR(10);
            A14.Name = "A14";
            FormulaData B14 = CLOSE < HHV(H, 70) - 2 * ATR(10);
            B14.Name = "B14";
            FormulaData AB14 = IF(A14.BARSSINCE() < B14.BARSSINCE(), 1, 0);
            AB14.Name = "AB14";
            AB14.SetAttrs("Colorstick");
            FormulaData A15 = CLOSE > LLV(L, 75) + 2 * ATR(10);
            A15.Name = "A15";
            FormulaData B15 = CLOSE < HHV(H, 75) - 2 * ATR(10);
            B15.Name = "B15";
            FormulaData AB15 = IF(A15.BARSSINCE() < B15.BARSSINCE(), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            FormulaData A16 = CLOSE > LLV(L, 80) + 2 * ATR(10);
            A16.Name = "A16";
            FormulaData B16 = CLOSE < HHV(H, 80) - 2 * ATR(10);
            B16.Name = "B16";
            FormulaData AB16 = IF(A16.BARSSINCE() < B16.BARSSINCE(), 1, 0);
            AB16.Name = "AB16";
            AB16.SetAttrs("Colorstick");
            FormulaData A17 = CLOSE > LLV(L, 85) + 2 * ATR(10);
            A17.Name = "A17";
            FormulaData B17 = CLOSE < HHV(H, 85) - 2 * ATR(10);
            B17.Name = "B17";
            FormulaData AB17 = IF(A17.BARSSINCE() < B17.BARSSINCE(), 1, 0);
            AB17.Name = "AB17";
            AB17.SetAttrs("Colorstick");
            FormulaData A18 = CLOSE > LLV(L, 90) + 2 * ATR(10);
            A18.Name = "A18";
            FormulaData B18 = CLOSE < HHV(H, 90) - 2 * ATR(10);
            B18.Name = "B18";
            FormulaData AB18 = IF(A18.BARSSINCE() < B18.BARSSINCE(), 1, 0);
            AB18.Name = "AB18";
            AB18.SetAttrs("Colorstick");
            FormulaData A19 = CLOSE > LLV(L, 95) + 2 * ATR(10);
            A19.Name = "A19";
            FormulaData B19 = CLOSE < HHV(H, 95) - 2 * ATR(10);
            B19.Name = "B19";
            FormulaData AB19 = IF(A19.BARSSINCE() < B19.BARSSINCE(), 1, 0);
            AB19.Name = "AB19";
            AB19.SetAttrs("Colorstick");
            FormulaData A20 = CLOSE > LLV(L, 100) + 2 * ATR(10);
            A20.Name = "A20";
            FormulaData B20 = CLOSE < HHV(H, 100) - 2 * ATR(10);
            B20.Name = "B20";
            FormulaData AB20 = IF(A20.BARSSINCE() < B20.BARSSINCE(), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            // Counts how many of the twenty lookbacks hold the upward state, from 0 to 20. Mode 1
            // reads only the bar-to-bar change: a move from 12 to 11 counts as a drop, and 12 to
            // 12 does not.
            FormulaData Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Five-bar average of Total. Nothing else in Run reads it, and it is not in the
            // returned package.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // These two tests split every bar into exactly one class. A close equal to the
            // previous close counts as up, so 50 after 50 goes to Closeup.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // AA1 through AA4 split each mode into down/up-state × up/down-close. Modes 2 to 21
            // test A1 to A20 directly on the current bar, not the held AB state. DALDARA 2 therefore
            // reads the 5-bar test and DALDARA 21 the 100-bar test.
            FormulaData AA1 = IF(DALDARA == 1 & (Total < REF(Total, 1)) & (Closeup), STOCK,
                              IF(DALDARA == 2 & (A1 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 3 & (A2 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 4 & (A3 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 5 & (A4 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 6 & (A5 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 7 & (A6 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 8 & (A7 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 9 & (A8 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 10 & (A9 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 11 & (A10 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 12 & (A11 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 13 & (A12 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 14 & (A13 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 15 & (A14 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 16 & (A15 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 17 & (A16 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 18 & (A17 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 19 & (A18 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 20 & (A19 == 0) & (Closeup), STOCK,
                              IF(DALDARA == 21 & (A20 == 0) & (Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Each AA series is STOCK on the bars it matches and NaN elsewhere, drawn as
            // monochrome bars. In every mode the up-close series uses a white brush and the
            // down-close series a brush of the outline colour, so only the outline colour carries
            // the state.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Mirror of AA1 for down closes. For any one DALDARA value, at most one branch of each
            // chain can pass, so the nesting only selects the branch for the mode.
            FormulaData AA2 = IF(DALDARA == 1 & (Total < REF(Total, 1)) & (CloseDn), STOCK,
                              IF(DALDARA == 2 & (A1 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 3 & (A2 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 4 & (A3 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 5 & (A4 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 6 & (A5 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 7 & (A6 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 8 & (A7 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 9 & (A8 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 10 & (A9 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 11 & (A10 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 12 & (A11 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 13 & (A12 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 14 & (A13 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 15 & (A14 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 16 & (A15 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 17 & (A16 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 18 & (A17 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 19 & (A18 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 20 & (A19 == 0) & (CloseDn), STOCK,
                              IF(DALDARA == 21 & (A20 == 0) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The up-state counterpart of AA1 for mode 1 uses >= rather than <. A bar whose Total
            // is unchanged is therefore painted blue, not dark red. In modes 2 to 21, the state is
            // simply A_k being 1 on that bar.
            FormulaData AA3 = IF(DALDARA == 1 & (Total >= REF(Total, 1)) & Closeup, STOCK,
                              IF(DALDARA == 2 & (A1 == 1) & Closeup, STOCK,
                              IF(DALDARA == 3 & (A2 == 1) & Closeup, STOCK,
                              IF(DALDARA == 4 & (A3 == 1) & Closeup, STOCK,
                              IF(DALDARA == 5 & (A4 == 1) & Closeup, STOCK,
                              IF(DALDARA == 6 & (A5 == 1) & Closeup, STOCK,
                              IF(DALDARA == 7 & (A6 == 1) & Closeup, STOCK,
                              IF(DALDARA == 8 & (A7 == 1) & Closeup, STOCK,
                              IF(DALDARA == 9 & (A8 == 1) & Closeup, STOCK,
                              IF(DALDARA == 10 & (A9 == 1) & Closeup, STOCK,
                              IF(DALDARA == 11 & (A10 == 1) & Closeup, STOCK,
                              IF(DALDARA == 12 & (A11 == 1) & Closeup, STOCK,
                              IF(DALDARA == 13 & (A12 == 1) & Closeup, STOCK,
                              IF(DALDARA == 14 & (A13 == 1) & Closeup, STOCK,
                              IF(DALDARA == 15 & (A14 == 1) & Closeup, STOCK,
                              IF(DALDARA == 16 & (A15 == 1) & Closeup, STOCK,
                              IF(DALDARA == 17 & (A16 == 1) & Closeup, STOCK,
                              IF(DALDARA == 18 & (A17 == 1) & Closeup, STOCK,
                              IF(DALDARA == 19 & (A18 == 1) & Closeup, STOCK,
                              IF(DALDARA == 20 & (A19 == 1) & Closeup, STOCK,
                              IF(DALDARA == 21 & (A20 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Up state with a down close, drawn with a filled blue brush. Together, AA1 to AA4
            // cover every bar in modes 1 to 21 that has a defined state.
            FormulaData AA4 = IF(DALDARA == 1 & (Total >= REF(Total, 1)) & CloseDn, STOCK,
                              IF(DALDARA == 2 & (A1 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 3 & (A2 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 4 & (A3 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 5 & (A4 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 6 & (A5 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 7 & (A6 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 8 & (A7 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 9 & (A8 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 10 & (A9 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 11 & (A10 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 12 & (A11 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 13 & (A12 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 14 & (A13 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 15 & (A14 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 16 & (A15 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 17 & (A16 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 18 & (A17 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 19 & (A18 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 20 & (A19 == 1) & CloseDn, STOCK,
                              IF(DALDARA == 21 & (A20 == 1) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 colours by position against the ribbon edges. A close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With PLmn 99 and PLmx 101, a close of 98 is red (AA5 or AA6) and a close of 101 is
            // blue (AA7 or AA8). A close of 100 falls in the gold zone of AA9 and AA10.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DDD equals DDD1, PLmn equals PLmx and this band is empty. Each close is then
            // either red below it or blue at or above it.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same three-zone split against the Tenkan/Kijun pair. A close
            // exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // The blue zone starts at the upper of Tenkan and Kijun, inclusive. With Tenkan 105
            // and Kijun 100, a close of 105 is blue, 104 is gold and 99 is red.
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When Tenkan equals Kijun, MnTK equals MxTK, so no close can satisfy both bounds and
            // mode 23 paints only red or blue.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false);
            // Returns thirty-seven series: the five bands, the five Ichimoku lines, the six fills,
            // the three ribbon lines, the two ribbon fills and the sixteen AA bar series. The A,
            // B, AB, Total and comparison series are not included; they reach the chart only
            // through the AA conditions.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2,Tenkan, Kijun, Chikou, SenkouA, SenkouB, CB1, CR1, CB2, CR2, CG, CGR, DDD,  DDD1, WD, CY, CR, AA1,AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, ""
            );
        }

        /// <summary>
        /// Display name reported for the formula; the description is left empty.
        /// </summary>
        public override string LongName => "Clouds";
        public override string Description => "";
    }
}
