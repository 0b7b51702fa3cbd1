/*
 * Builds a price-chart overlay: a shifted typical-price average with two pairs of deviation bands,
 * Ichimoku-style Tenkan, Kijun and Senkou lines with shaded fills, a short-average ribbon, and
 * recoloured price bars. Run reads the bars through the assigned data provider and derives every
 * series in one pass. It returns all of them together in a single FormulaPackage. The public
 * fields, filled through the parameters declared in the constructor, supply every period,
 * multiplier and mode. The bar colouring comes from sixteen AA series, and the DALDARA mode
 * decides which group can hold values: modes 1 to 21 use twenty trend votes from Butterworth
 * filters of period p against 2p, mode 22 uses the 3-bar average band, and mode 23 uses the
 * Tenkan/Kijun band.
 */
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the formula under the "HK" category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_BMA_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        #region   Edge.Formula Member Variables
        /// <summary>
        /// Period for the shifted typical-price average and for the standard deviation behind all
        /// four bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner band pair HL/LL; with mid 100 and a deviation of 2, P1 = 1
        /// gives 102 and 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer band pair HL2/LL2; with the same mid 100 and deviation 2, P2 =
        /// 2 gives 104 and 96.
        /// </summary>
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared against 0 only, so any nonzero value turns the Chikou line on.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// A double compared with == against whole numbers, so a fractional value such as 2.5
        /// matches no mode and leaves every AA series empty.
        /// </summary>
        public double DALDARA;
        #endregion
        public DALDARA_HK_OB20_BMA_Minus_BMA_5_Thru_100_IC_BB60_PL_Dots()
        {
            // The parameter order and names here bind to the public fields of matching names. DALDARA
            // selects the bar-colouring mode: 1 to 21 use votes, 22 uses the DD band, and 23 uses
            // Tenkan/Kijun.
            AddParam("BBN", "60", "10", "100", "", 0);
            // Argument order matches the DALDARA line below: name, default, minimum, maximum. P1
            // therefore defaults to 1 within 0.8 to 3.
            AddParam("P1", "1", ".8", "3", "", 0);
            AddParam("P2", "2", "1.8", "4", "", 0);
            AddParam("TenkanPeriod", "9", "0", "100", "", 0);
            AddParam("KijunPeriod", "26", "0", "100", "", 0);
            AddParam("Chikou_Plt", "0", "0", "1", "", 0);
            // DALDARA spans 0 to 23. A value of 0 leaves every AA series empty.
            AddParam("DALDARA", "2", "0", "23", "", 0);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, because H, L, C, OPEN, CLOSE and STOCK below
            // are read from this provider.
            DataProvider = DP;

            // The average of (H+L+C)/3 over BBN bars, moved back one bar, so the current bar's own
            // price never enters its mid value. With BBN 60, the mid on bar t uses bars t-60 to
            // t-1.
            FormulaData Bill_c = REF(MA((H + L + C) / 3, BBN), 1);
            Bill_c.Name = "MID";
            Bill_c.SetAttrs("Width3,ColorBlue");

            // The deviation is the population standard deviation of CLOSE over the BBN bars ending
            // at the current bar, and the same term is reused for all four bands.
            FormulaData HL = Bill_c + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
			
            FormulaData LL = Bill_c - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
			
            FormulaData HL2 = Bill_c + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
			
            FormulaData LL2 = Bill_c - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Switches off the text display for the mid and band lines; the lines themselves are
            // still returned and drawn.
            SETTEXTVISIBLE(Bill_c, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
			
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar range of
            // 90 to 110 gives 100.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
			
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
			
            // With the default CHIKOU_PLT of 0 the whole series is NaN and nothing is drawn.
            // Otherwise REF gets the negative offset -KIJUNPERIOD, the opposite direction to the
            // positive shifts used elsewhere in this method.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
			
            // MnTk and MxTk are the lower and upper of Tenkan and Kijun on each bar. They feed the
            // cloud fills and the three zones of mode 23.
            FormulaData MnTk = MIN(Tenkan, Kijun);
            MnTk.Name = "MnTK";
			
            FormulaData MxTk = MAX(Tenkan, Kijun);
            MxTk.Name = "MxTK";
			
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
			
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
			
            // The Tenkan/Kijun average taken KIJUNPERIOD bars back, 26 by default.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
			
            // Midpoint of the range over twice KIJUNPERIOD (52 bars by default), then taken
            // KIJUNPERIOD bars back like SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
			
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
			
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
			
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
			
            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
			
            // Shades between MnTk and MxSAB only on bars where both Tenkan and Kijun lie above
            // both Senkou lines.
            FormulaData Cloud1 = FILLRGN(MnTk > MxSAB, MnTk, MxSAB);
            Cloud1.SetAttrs("Brush#307FFF00");
			
            // The mirror case: shades only where both Tenkan and Kijun lie below both Senkou
            // lines. On bars where the pairs overlap, neither Cloud1 nor Cloud2 fills.
            FormulaData Cloud2 = FILLRGN(MxTk < MnSAB, MxTk, MnSAB);
            Cloud2.SetAttrs("Brush#30F4A460");
			
            // Cloud3 and CLoud4 use strict opposite tests, so on a bar where SenkouA equals
            // SenkouB neither fills. cloud5 and Cloud6 treat Tenkan and Kijun the same way.
            FormulaData Cloud3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            Cloud3.SetAttrs("Brush#300000FF");
			
            FormulaData CLoud4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            CLoud4.SetAttrs("Brush#30FF0000");
			
            FormulaData cloud5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            cloud5.SetAttrs("Brush#3500FFFF");
			
            FormulaData Cloud6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            Cloud6.SetAttrs("Brush#30FF00FF");
			
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
			
            // Previous bar's 3-bar typical-price average; DD1 is the same value one bar further
            // back, so DD and DD1 form the ribbon that PLmx and PLmn bound.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
			
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
			
            // A 15-bar version built the same way and drawn only as a line; no other series in
            // this method reads it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
			
            // Upper and lower edge of the DD/DD1 ribbon. With DD 101 and DD1 99, PLmx is 101 and
            // PLmn is 99, which are the limits mode 22 tests the close against.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
			
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
			
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
			
            // Bull3 shades when DD is rising over DD1 and Bear3 when it is falling. Equal values
            // shade neither.
            FormulaData Bull3 = FILLRGN(DD > DD1, DD, DD1);
            Bull3.SetAttrs("Brush#5000FF00");
			
            FormulaData Bear3 = FILLRGN(DD < DD1, DD, DD1);
            Bear3.SetAttrs("Brush#80008000");
			
            // Every filter takes the open/close midpoint rather than the typical price used above.
            // Periods step by 5 from 5 to 100 (B1 to B20), then by 10 from 110 to 200 (B21 to
            // B30).
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            B1.Name = "B1";
			
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            B2.Name = "B2";
			
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B3.Name = "B3";
			
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B4.Name = "B4";
			
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            B5.Name = "B5";
			
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B6.Name = "B6";
			
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            B7.Name = "B7";
			
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B8.Name = "B8";
			
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B9.Name = "B9";
			
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            B10.Name = "B10";
			
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
            B11.Name = "B11";
			
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B12.Name = "B12";
			
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
            B13.Name = "B13";
			
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
            B14.Name = "B14";
			
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            B15.Name = "B15";
			
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            B16.Name = "B16";
			
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
            B17.Name = "B17";
			
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            B18.Name = "B18";
			
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
            B19.Name = "B19";
			
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            B20.Name = "B20";
			
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 110);
            B21.Name = "B21";
			
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            B22.Name = "B22";
			
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 130);
            B23.Name = "B23";
			
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 140);
            B24.Name = "B24";
			
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150);
            B25.Name = "B25";
			
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
            B26.Name = "B26";
			
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 170);
            B27.Name = "B27";
			
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
            B28.Name = "B28";
			
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 190);
            B29.Name = "B29";
			
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            B30.Name = "B30";
			
            // Each vote A_k is 1 only when a filter is strictly above the filter of twice its
            // period, for example A1 = B1 against B2 (5 against 10), A10 = B10 against B20 (50
            // against 100) and A20 = B20 against B30 (100 against 200). Equal values vote 0.
            FormulaData A1 = IF(B1 - B2 > 0, 1, 0);
            A1.Name = "A1";
			
            FormulaData A2 = IF(B2 - B4 > 0, 1, 0);
            A2.Name = "A2";
			
            FormulaData A3 = IF(B3 - B6 > 0, 1, 0);
            A3.Name = "A3";
			
            FormulaData A4 = IF(B4 - B8 > 0, 1, 0);
            A4.Name = "A4";
			
            FormulaData A5 = IF(B5 - B10 > 0, 1, 0);
            A5.Name = "A5";
			
            FormulaData A6 = IF(B6 - B12 > 0, 1, 0);
            A6.Name = "A6";
			
            FormulaData A7 = IF(B7 - B14 > 0, 1, 0);
            A7.Name = "A7";
			
            FormulaData A8 = IF(B8 - B16 > 0, 1, 0);
            A8.Name = "A8";
			
            FormulaData A9 = IF(B9 - B18 > 0, 1, 0);
            A9.Name = "A9";
			
            FormulaData A10 = IF(B10 - B20 > 0, 1, 0);
            A10.Name = "A10";
			
            FormulaData A11 = IF(B11 - B21 > 0, 1, 0);
            A11.Name = "A11";
			
            FormulaData A12 = IF(B12 - B22 > 0, 1, 0);
            A12.Name = "A12";
			
            FormulaData A13 = IF(B13 - B23 > 0, 1, 0);
            A13.Name = "A13";
			
            FormulaData A14 = IF(B14 - B24 > 0, 1, 0);
            A14.Name = "A14";
			
            FormulaData A15 = IF(B15 - B25 > 0, 1, 0);
            A15.Name = "A15";
			
            FormulaData A16 = IF(B16 - B26 > 0, 1, 0);
            A16.Name = "A16";
			
            FormulaData A17 = IF(B17 - B27 > 0, 1, 0);
            A17.Name = "A17";
			
            FormulaData A18 = IF(B18 - B28 > 0, 1, 0);
            A18.Name = "A18";
			
            FormulaData A19 = IF(B19 - B29 > 0, 1, 0);
            A19.Name = "A19";
			
            FormulaData A20 = IF(B20 - B30 > 0, 1, 0);
            A20.Name = "A20";
			
            // Counts the bullish votes, 0 to 20. Mode 1 compares it with the previous bar's count,
            // so 13 then 12 reads as falling.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
			
            // CloseUp includes an unchanged close and CloseDn is strictly lower, so every bar
            // falls into exactly one of the two. This split picks the hollow or filled variant of
            // each colour.
            FormulaData CloseUp = CLOSE >= REF(CLOSE, 1);
            CloseUp.Name = "Closeup";
			
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
			
            // Paints the bar with a hollow body when the selected trend vote is bearish and the
            // close is not below the previous close. Only one DALDARA test in the chain can match, so
            // the nesting order has no effect on the result. DALDARA 1 treats a falling Total (fewer
            // bullish votes than on the previous bar) as bearish. DALDARA 2 to 21 read the single vote
            // A(DALDARA-1); for example, DALDARA 5 reads A4, which compares B4 with B8. Any other DALDARA
            // value yields NaN on every bar, so this series draws nothing.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseUp, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseUp, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseUp, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseUp, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseUp, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseUp, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseUp, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseUp, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseUp, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseUp, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseUp, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseUp, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseUp, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseUp, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseUp, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseUp, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseUp, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseUp, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseUp, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseUp, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
            // White fill with a dark red outline marks a bearish vote on a bar that did not close
            // lower.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			
            // The filled dark red variant: same vote tests as AA1, but only on bars that closed
            // below the previous close.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
            // The bullish counterpart of AA1. Mode 1 uses >= here, so an unchanged count (12 then
            // 12) is treated as bullish. Modes 2 to 21 need the selected vote to equal 1.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseUp, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseUp, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseUp, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseUp, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseUp, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseUp, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseUp, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseUp, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseUp, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseUp, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseUp, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseUp, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseUp, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseUp, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseUp, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseUp, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseUp, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseUp, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseUp, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseUp, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseUp, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
            // Filled blue for a bullish vote on a lower close. With AA1 to AA3, it covers every
            // vote/close combination, so in modes 1 to 21 each bar lands in exactly one of the
            // four.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
            // Mode 22 colours each bar against the band between the last two 3-bar averages. A
            // close below both is red, a close at or above both is blue, and a close between them
            // (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & CloseUp, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
            // Using the ribbon of 101 and 99: a close of 98 on a lower close is filled red, 101 or
            // more goes to AA7/AA8, and 100 goes to AA9/AA10.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseUp, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
            // Mode 23 uses the same three-zone, hollow-or-filled scheme as mode 22 but against
            // MnTk and MxTk. With Tenkan 105 and Kijun 100, a close of 99 is red, 102 is gold and
            // 105 is blue.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTk & CloseUp, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTk & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTk & CloseUp, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTk & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
            // The lower bound is inclusive and the upper bound exclusive, so a close exactly equal
            // to Tenkan and Kijun when they coincide counts as blue, not gold.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTk & CLOSE < MxTk & CloseUp, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTk & CLOSE < MxTk & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
            // Switches off the text display for all sixteen bar-colour series; their bars are
            // still drawn.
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
            // All AA series appear here together. DALDARA decides which of them hold values, and the
            // others are NaN throughout.
            return new FormulaPackage(new FormulaData[] { Bill_c, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud1, Cloud2, Cloud3, CLoud4, cloud5, Cloud6, DD, DD1, WD, Bull3, Bear3, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Display name shown for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";

            }
        }

        /// <summary>
        /// Empty, so the formula carries no descriptive text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }

        }
    }
}
