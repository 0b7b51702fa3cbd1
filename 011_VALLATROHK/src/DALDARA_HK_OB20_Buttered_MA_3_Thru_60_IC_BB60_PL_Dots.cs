/*
 * Builds a chart overlay from one price series: Bollinger-style bands around a one-bar-old
 * typical-price average, Ichimoku lines and cloud fills, a two-bar price-line band, and twenty
 * Butterworth filters whose slopes are counted into a Total. The constructor registers the inputs.
 * Run then derives every series in one pass, top to bottom, because later blocks read earlier
 * ones: MnTK, PLmn and PLmx feed the bar-colour signals, and the filter flags feed the DALDARA
 * ladders. The DALDARA input picks which of three bar-colour schemes is live, and the series for
 * the other schemes are NaN on every bar. Run returns the bands, lines, fills and sixteen
 * coloured-bar series in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category. Run rebuilds every series on each call. Apart from
    /// DataProvider, which Run sets itself, the only state it reads is the public fields below.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Buttered_MA_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Inputs read by Run. BBN is the window for both the band average and its deviation, and
        /// P1 and P2 scale the inner and outer bands. The two periods size the Tenkan and Kijun
        /// windows, and KIJUNPERIOD also sets the cloud shift and the Senkou B window at twice its
        /// value. CHIKOU_PLT at 0 blanks the Chikou line, and DALDARA picks the bar-colour scheme.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers the seven inputs under the names the fields use. TenkanPeriod, KijunPeriod and
        /// Chikou_Plt differ from their fields only in letter case.
        /// </summary>
        public DALDARA_HK_OB20_Buttered_MA_3_Thru_60_IC_BB60_PL_Dots() 
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // DALDARA 1 to 21 choose the filter-slope modes, 22 chooses the price-line band and 23
            // chooses the Tenkan/Kijun band. DALDARA 0 turns bar colouring off.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Builds the series in dependency order: bands and Ichimoku lines first, then the price
        /// line, then the filters and their flags, and last the signal series that test MnTK, MxTK,
        /// PLmn, PLmx and the flags. Each of these is a local, so moving a block above one it reads
        /// would not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the first formula call, so the provider for this run is in place
            // before any price series below is read.
            this.DataProvider = DP;

            #region IC1 - BBands
            // The typical price (H+L+C)/3 is averaged over BBN bars and shifted one bar back. With
            // BBN 60, the value on bar 100 is the mean of bars 40 to 99 and leaves out the current
            // bar.
            FormulaData MID = REF(MA((H + L + C) / 3, this.BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Band width uses the population deviation of closes, not of typical prices, over the
            // current BBN bars with no one-bar shift. With MID 100, deviation 2, P1 1 and P2 2,
            // the four bands sit at 102, 98, 104 and 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, this.BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, this.BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, this.BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, this.BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Hides the value text of the band lines; the lines themselves still go into the
            // package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            #endregion

            #region IC2 - Kijun
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. With a 9-bar
            // high of 110 and low of 100, Tenkan is 105. Kijun below is the same over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, this.TENKANPERIOD) + LLV(L, this.TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, this.KIJUNPERIOD) + LLV(L, this.KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // CHIKOU_PLT 0 gives NaN on every bar, so the line is empty. Any other value uses the
            // negative offset, which makes REF take the close KIJUNPERIOD bars later.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -this.KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // These bounds form the Tenkan/Kijun band that DALDARA 23 tests against, and that the
            // two cloud-relative fills below compare with the cloud.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

            // Average of Tenkan and Kijun, delayed KIJUNPERIOD bars. With Tenkan 105 and Kijun 101
            // on bar 50 and a period of 26, SenkouA reads 103 on bar 76.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, this.KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Midpoint of the highest high and lowest low over twice KIJUNPERIOD (52 bars at the
            // default 26). It is delayed by the same KIJUNPERIOD as SenkouA, so both cloud edges
            // line up.
            FormulaData SenkouB = REF((HHV(H, 2 * this.KIJUNPERIOD) + LLV(L, 2 * this.KIJUNPERIOD)) / 2, this.KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Cloud bounds, whichever Senkou line is higher or lower on the bar; the first two
            // fills below test against them.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";

            // FILLRGN fills between its two series on bars where the condition holds. This fill
            // needs both Tenkan and Kijun above the whole cloud, and the next needs both below it.
            // A pair that straddles or touches the cloud gets neither fill, since both tests are
            // strict.
            var RGN_High_SAB = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); RGN_High_SAB.SetAttrs("Brush#307FFF00");
            var RGN_Low_SAB = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); RGN_Low_SAB.SetAttrs("Brush#30F4A460");
            // The cloud and Tenkan/Kijun fills use strict comparisons in both directions, so on a
            // bar where the two lines are equal neither colour is painted.
            var RGN_Senkou_Low = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); RGN_Senkou_Low.SetAttrs("Brush#300000FF");
            var RGN_Senkou_High = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); RGN_Senkou_High.SetAttrs("Brush#30FF0000");
            var RGN_Tenkan_Low = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); RGN_Tenkan_Low.SetAttrs("Brush#3500FFFF");
            var RGN_Tenkan_High = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); RGN_Tenkan_High.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            #endregion

            #region IC3 - Price Line
            // DD is the 3-bar typical-price average from the previous bar, and DD1 is one bar
            // older again. PLmx and PLmn bound the band between them, which DALDARA mode 22 tests
            // against.
            FormulaData DD = REF((MA(((H + L + C) / 3), 3)), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted one more bar, so DD1 on bar t equals DD on bar t-1. Together they give
            // the two-bar band PLmx/PLmn.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // A 15-bar typical-price average, one bar old. It is only drawn; no signal reads it.
            FormulaData WD = REF((MA(((H + L + C) / 3), 15)), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Filled only where DD and DD1 differ: one brush when DD rose on the bar, the other
            // when it fell, and none when they are equal.
            var RGN_Price_Line_Bullish = FILLRGN((DD > DD1), DD, DD1); RGN_Price_Line_Bullish.SetAttrs("Brush#5000FF00");
            var RGN_Price_Line_Bearish = FILLRGN((DD < DD1), DD, DD1); RGN_Price_Line_Bearish.SetAttrs("Brush#80008000");
            #endregion

            #region IC4 - OB20
            // Twenty two-pole Butterworth filters of the open/close midpoint, with lengths 3, 6, 9
            // up to 60, since Bn uses 3 times n. B1 is the shortest and B20 the longest, and the
            // DALDARA ladders reach Bn through flag An.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 3); B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 2)); B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 3)); B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 4)); B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 5)); B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 6)); B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 7)); B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 8)); B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 9)); B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 10)); B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 11)); B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 12)); B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 13)); B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 14)); B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 15)); B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 16)); B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 17)); B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 18)); B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 19)); B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (3 * 20)); B20.Name = "B20";

            // An is 1 when filter n held or rose against the previous bar and 0 when it fell, so a
            // flat filter counts as rising.
            FormulaData A1 = IF((B1 >= REF(B1, 1)), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((B2 >= REF(B2, 1)), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((B3 >= REF(B3, 1)), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((B4 >= REF(B4, 1)), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((B5 >= REF(B5, 1)), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((B6 >= REF(B6, 1)), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((B7 >= REF(B7, 1)), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((B8 >= REF(B8, 1)), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((B9 >= REF(B9, 1)), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((B10 >= REF(B10, 1)), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((B11 >= REF(B11, 1)), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((B12 >= REF(B12, 1)), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((B13 >= REF(B13, 1)), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((B14 >= REF(B14, 1)), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((B15 >= REF(B15, 1)), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((B16 >= REF(B16, 1)), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((B17 >= REF(B17, 1)), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((B18 >= REF(B18, 1)), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((B19 >= REF(B19, 1)), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((B20 >= REF(B20, 1)), 1, 0); A20.Name = "A20";

            // Counts the rising filters, so it ranges from 0 to 20. If filters 1 to 12 rose and 13
            // to 20 fell, Total is 12. DALDARA 1 compares this count with the previous bar's
            // count.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            #endregion

            #region IC5 - DALDARA Triggers & Signals
            // An unchanged close counts as up; CloseDn needs a strictly lower close.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Each DALDARA value from 1 to 21 selects one condition; any other value leaves every bar
            // of this series NaN, so nothing is drawn. DALDARA 1 compares Total with the previous bar,
            // and DALDARA n from 2 to 21 tests the single slope flag A(n-1). For example, DALDARA 2 reads
            // A1, the length-3 filter, and DALDARA 21 reads A20, the length-60 filter.
            FormulaData FD_DALDARA_RB = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // This is the same ladder as FD_DALDARA_RB with CloseDn in place of Closeup. The two are
            // disjoint because CloseDn is the strict negation of Closeup.
            FormulaData FD_DALDARA_BR = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // This condition is the complement of FD_DALDARA_RB: Total did not fall, or the chosen A
            // flag is 1. So for DALDARA 1 to 21, each bar lands in exactly one of RB, BR, SW and SB.
            FormulaData FD_DALDARA_SW = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Complement of FD_DALDARA_BR under the same mode. With DALDARA 1, a bar whose Total
            // is 12 after 11 and whose close fell lands here, not in BR.
            FormulaData FD_DALDARA_SB = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // DALDARA 22 sorts bars against the DD/DD1 band. A close below PLmn gives RB or BR, and a
            // close at or above PLmx gives SW or SB. A close inside the band (or on PLmn) gives RW or
            // RY. A close exactly on PLmn, below PLmx, is gold.
            FormulaData FD_PL_RB = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Relational operators bind tighter than &, so each test reads as (mode) & (CLOSE
            // against bound) & (close direction) without extra brackets.
            FormulaData FD_PL_BR = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            FormulaData FD_PL_SW = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            FormulaData FD_PL_SB = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            // When DD equals DD1, PLmn equals PLmx and the inside test cannot hold, so RW and RY
            // stay NaN and every bar goes to RB/BR or SW/SB. With DD 101 and DD1 99, a close of
            // 100 falls in RW or RY.
            FormulaData FD_PL_RW = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            FormulaData FD_PL_RY = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            // DALDARA 23 uses the same three-way split as DALDARA 22, but against the Tenkan/Kijun band
            // from MnTK to MxTK. The same rule applies when the close equals MnTK exactly.
            FormulaData FD_K_RB = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            FormulaData FD_K_BR = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            FormulaData FD_K_SW = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            FormulaData FD_K_SB = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            // In the same way, when Tenkan equals Kijun the band has no width and RW and RY stay
            // NaN. With Tenkan 104 and Kijun 100, a close of 100 counts as inside and a close of
            // 104 as above.
            FormulaData FD_K_RW = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            FormulaData FD_K_RY = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            // The sixteen bar series are renamed AA1 to AA16 and carry the MONOSTOCK attribute. In
            // every pair, the up-close series takes a white brush with a coloured outline, and the
            // down-close series takes the same colour for both.
            FormulaData DALDARA_RB = FD_DALDARA_RB; DALDARA_RB.Name = "AA1"; DALDARA_RB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData DALDARA_BR = FD_DALDARA_BR; DALDARA_BR.Name = "AA2"; DALDARA_BR.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData DALDARA_SW = FD_DALDARA_SW; DALDARA_SW.Name = "AA3"; DALDARA_SW.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData DALDARA_SB = FD_DALDARA_SB; DALDARA_SB.Name = "AA4"; DALDARA_SB.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData PLine_RB = FD_PL_RB; PLine_RB.Name = "AA5"; PLine_RB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData PLine_BR = FD_PL_BR; PLine_BR.Name = "AA6"; PLine_BR.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData PLine_SW = FD_PL_SW; PLine_SW.Name = "AA7"; PLine_SW.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData PLine_SB = FD_PL_SB; PLine_SB.Name = "AA8"; PLine_SB.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData PLine_RW = FD_PL_RW; PLine_RW.Name = "AA9"; PLine_RW.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData PLine_RY = FD_PL_RY; PLine_RY.Name = "AA10"; PLine_RY.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            FormulaData Kijun_RB = FD_K_RB; Kijun_RB.Name = "AA11"; Kijun_RB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData Kijun_BR = FD_K_BR; Kijun_BR.Name = "AA12"; Kijun_BR.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData Kijun_SW = FD_K_SW; Kijun_SW.Name = "AA13"; Kijun_SW.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData Kijun_SB = FD_K_SB; Kijun_SB.Name = "AA14"; Kijun_SB.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData Kijun_RW = FD_K_RW; Kijun_RW.Name = "AA15"; Kijun_RW.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData Kijun_Ry = FD_K_RY; Kijun_Ry.Name = "AA16"; Kijun_Ry.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text of all sixteen bar series.
            SETTEXTVISIBLE(DALDARA_RB, false);
            SETTEXTVISIBLE(DALDARA_BR, false);
            SETTEXTVISIBLE(DALDARA_SW, false);
            SETTEXTVISIBLE(DALDARA_SB, false);
            SETTEXTVISIBLE(PLine_RB, false);
            SETTEXTVISIBLE(PLine_BR, false);
            SETTEXTVISIBLE(PLine_SW, false);
            SETTEXTVISIBLE(PLine_SB, false);
            SETTEXTVISIBLE(PLine_RW, false);
            SETTEXTVISIBLE(PLine_RY, false);
            SETTEXTVISIBLE(Kijun_RB, false);
            SETTEXTVISIBLE(Kijun_BR, false);
            SETTEXTVISIBLE(Kijun_SW, false);
            SETTEXTVISIBLE(Kijun_SB, false);
            SETTEXTVISIBLE(Kijun_RW, false);
            SETTEXTVISIBLE(Kijun_Ry, false);
            #endregion

            // Only the series listed here are returned. Total, the filters, their flags, Closeup,
            // CloseDn and the MnTK, MxTK, PLmn and PLmx bounds only feed the signals and are not
            // in the package.
            FormulaPackage FP = new FormulaPackage(
                new[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                    RGN_High_SAB, RGN_Low_SAB, RGN_Senkou_Low, RGN_Senkou_High, RGN_Tenkan_Low, RGN_Tenkan_High,
                    DD, DD1, WD, RGN_Price_Line_Bullish, RGN_Price_Line_Bearish,
                    DALDARA_RB, DALDARA_BR, DALDARA_SW, DALDARA_SB, PLine_RB, PLine_BR, PLine_SW, PLine_SB, PLine_RW, PLine_RY,
                    Kijun_RB, Kijun_BR, Kijun_SW, Kijun_SB, Kijun_RW, Kijun_Ry
                }, "");

            return FP;
        }

        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
