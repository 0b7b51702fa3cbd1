/*
 * Builds a price-chart overlay in one Run call: a typical-price average with two pairs of
 * deviation bands, Tenkan/Kijun/Senkou lines with shaded regions between them, a 3-bar ribbon
 * beside a 15-bar line, and sixteen candle-colouring series. The constructor registers seven
 * numeric parameters. Run reads their values from the public fields and builds each series from H,
 * L, C and from series made earlier in the same method. The DALDARA value decides which family of
 * candle series can be non-NaN on a bar. Helper series such as Total, MNTK and MXP feed later
 * expressions but are not part of the returned package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO.HK
{
[UserCategory("HK")]
    public class DALDARA_HK_OB20_Pct_M_Midpoint_3_Thru_60_IC_BB60_PL_Dots: FormulaBase
    {
       	/// <summary>
       	/// Window length shared by the MID average and every STDP term in the bands, so the centre
       	/// line and all four bands always use one lookback.
       	/// </summary>
       	public double BBN;
        /// <summary>
        /// Multiplier for the inner band pair HL/LL. With MID 100 and STDP 2, the default 1 puts HL
        /// at 102 and LL at 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer band pair HL2/LL2. With the same MID 100 and STDP 2, the
        /// default 2 puts HL2 at 104 and LL2 at 96.
        /// </summary>
        public double P2;
        public double TENKANPERIOD;
        /// <summary>
        /// KIJUNPERIOD is used in four places: the Kijun window, the SenkouA and SenkouB offset,
        /// the doubled SenkouB window and the negated Chikou offset. Changing it moves all of them
        /// together.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only tests this for equality with 0, so any non-zero value in its 0 to 1 range turns
        /// the Chikou line on.
        /// </summary>
        public double CHIKOU_PLT;			
        /// <summary>
        /// Run matches this against whole numbers 1 to 23 with "==". A fractional value such as 2.5
        /// therefore matches no mode and leaves every AA series NaN.
        /// </summary>
        public double DALDARA;			
        
		public override string LongName { get {return "Clouds";} }
		public override string Description{ get {return "";} }
		
		public DALDARA_HK_OB20_Pct_M_Midpoint_3_Thru_60_IC_BB60_PL_Dots()
		{
			// The parameter order and defaults decide which numbered mode DALDARA selects. Values 1 to
			// 21 use the range-position signals, 22 uses the ribbon and 23 uses the Tenkan/Kijun
			// band.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);	
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);	
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);	
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);	
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);	
			// Range 0 to 23 covers every mode the AA series test, plus 0, which matches none of
			// them.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);	
				
		}
		
		public override FormulaPackage Run( IDataProvider DP )
		{
			// Assigned before any series in this method is built, so every later H, L, C and CLOSE
			// expression comes after it.
			DataProvider = DP;

            // Typical price is (H + L + C) / 3, averaged over BBN bars and passed through REF with
            // offset 1. A bar with H 12, L 9, C 9 contributes 10 to the average.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Each band is MID plus or minus a multiple of STDP(CLOSE, BBN). HL/LL and HL2/LL2
            // differ only in using P1 or P2.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //Ichimoku Cloud
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // Tenkan above and Kijun here share one formula: the average of HHV(H, n) and LLV(L,
            // n), that is, the midpoint of the window's extremes. They differ only in n, which is
            // 9 and 26 by default.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0 the whole series is NaN, so nothing is drawn. Otherwise it is
            // the close, passed through REF with the negative of KIJUNPERIOD, the opposite sign to
            // the Senkou offsets.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MNTK and MXTK give the lower and upper edge of the Tenkan/Kijun band regardless of
            // which line is on top. The region fills and mode 23 compare against these edges.
            var MNTK = MIN(Tenkan, Kijun);
            MNTK.Name = "MnTK";
            var MXTK = MAX(Tenkan, Kijun);
            MXTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun, then goes through REF with KIJUNPERIOD as the
            // offset.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The window here is twice KIJUNPERIOD, 52 bars by default, and the result is shifted
            // by the same KIJUNPERIOD as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MNSAB = MIN(SenkouA, SenkouB);
            MNSAB.Name = "MnSAB";
            var MXSAB = MAX(SenkouA, SenkouB);
            MXSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // This region is filled only when the lower edge of the Tenkan/Kijun band is above the
            // upper edge of the SenkouA/SenkouB pair, that is, when the whole band clears the
            // cloud.
            var MXSA = FILLRGN(MNTK > MXSAB, MNTK, MXSAB);
            MXSA.SetAttrs("Brush#307FFF00");
            // This region is the mirror case: the upper edge of the band is below the lower edge
            // of the cloud. When the band and the cloud overlap, neither MXSA nor MXSB is filled.
            var MXSB = FILLRGN(MXTK < MNSAB, MXTK, MNSAB);
            MXSB.SetAttrs("Brush#30F4A460");
            // MXCLA and MXCLB use strict comparisons, so on bars where SenkouA equals SenkouB
            // neither cloud colour is filled.
            var MXCLA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            MXCLA.SetAttrs("Brush#300000FF");
            var MXCLB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            MXCLB.SetAttrs("Brush#30FF0000");
            // MXTKA and MXTKB use the same strict split for Tenkan against Kijun, so a tie leaves
            // the band unshaded.
            var MXTKA = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            MXTKA.SetAttrs("Brush#3500FFFF");
            var MXTKB = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            MXTKB.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // CMA is a 3-bar average of typical price with REF offset 1, and DD1 applies REF
            // offset 1 again to CMA. The two lines form the ribbon that mode 22 tests.
            var CMA = REF(MA((H + L + C) / 3, 3), 1);
            CMA.Name = "DD";
            CMA.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(CMA, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WMA is a 15-bar average built the same way. It is only drawn, and no condition below
            // reads it.
            var WMA = REF(MA((H + L + C) / 3, 15), 1);
            WMA.Name = "WD";
            WMA.SetAttrs("Width3,ColorRed");
            // MXP and MNP give the upper and lower edge of the ribbon whichever line leads. Mode
            // 22 compares the close with them.
            var MXP = MAX(CMA, DD1);
            MXP.Name = "PLmx";
            var MNP = MIN(CMA, DD1);
            MNP.Name = "PLmn";
            SETTEXTVISIBLE(CMA, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WMA, false);
            // PLA and PLB use strict comparisons, so bars where CMA equals DD1 get no ribbon fill.
            var PLA = FILLRGN(CMA > DD1, CMA, DD1);
            PLA.SetAttrs("Brush#5000FF00");
            var PLB = FILLRGN(CMA < DD1, CMA, DD1);
            PLB.SetAttrs("Brush#80008000");

            //DALDARASignals
            var B1 = 100 * ((2 * C - HHV(H, 3) - LLV(L, 3)) / (HHV(H, 3) - LLV(L, 3)));
            // B scales the close's position within the window's high-low range to -100 (at the
            // low) through +100 (at the high). For example, HHV 110, LLV 100, C 107 gives 2*107 -
            // 110 - 100 = 4, divided by 10 is 0.4, times 100 is 40, so A1 is 1.
            B1.Name = "B1";
            B1.SetAttrs("ColorGreen");
            // B1 to B20 use lookbacks that step by 3, from 3 bars (B1) to 60 bars (B20). Bn uses
            // 3n bars.
            var B2 = 100 * ((2 * C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6)));
            B2.Name = "B2";
            B2.SetAttrs("ColorGreen");
            var B3 = 100 * ((2 * C - HHV(H, 9) - LLV(L, 9)) / (HHV(H, 9) - LLV(L, 9)));
            B3.Name = "B3";
            B3.SetAttrs("ColorGreen");
            var B4 = 100 * ((2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12)));
            B4.Name = "B4";
            B4.SetAttrs("ColorGreen");
            var B5 = 100 * ((2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15)));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            var B6 = 100 * ((2 * C - HHV(H, 18) - LLV(L, 18)) / (HHV(H, 18) - LLV(L, 18)));
            B6.Name = "B6";
            B6.SetAttrs("ColorGreen");
            var B7 = 100 * ((2 * C - HHV(H, 21) - LLV(L, 21)) / (HHV(H, 21) - LLV(L, 21)));
            B7.Name = "B7";
            B7.SetAttrs("ColorGreen");
            var B8 = 100 * ((2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24)));
            B8.Name = "B8";
            B8.SetAttrs("ColorGreen");
            var B9 = 100 * ((2 * C - HHV(H, 27) - LLV(L, 27)) / (HHV(H, 27) - LLV(L, 27)));
            B9.Name = "B9";
            B9.SetAttrs("ColorGreen");
            var B10 = 100 * ((2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30)));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            var B11 = 100 * ((2 * C - HHV(H, 33) - LLV(L, 33)) / (HHV(H, 33) - LLV(L, 33)));
            B11.Name = "B11";
            B11.SetAttrs("ColorGreen");
            var B12 = 100 * ((2 * C - HHV(H, 36) - LLV(L, 36)) / (HHV(H, 36) - LLV(L, 36)));
            B12.Name = "B12";
            B12.SetAttrs("ColorGreen");
            var B13 = 100 * ((2 * C - HHV(H, 39) - LLV(L, 39)) / (HHV(H, 39) - LLV(L, 39)));
            B13.Name = "B13";
            B13.SetAttrs("ColorGreen");
            var B14 = 100 * ((2 * C - HHV(H, 42) - LLV(L, 42)) / (HHV(H, 42) - LLV(L, 42)));
            B14.Name = "B14";
            B14.SetAttrs("ColorGreen");
            var B15 = 100 * ((2 * C - HHV(H, 45) - LLV(L, 45)) / (HHV(H, 45) - LLV(L, 45)));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            var B16 = 100 * ((2 * C - HHV(H, 48) - LLV(L, 48)) / (HHV(H, 48) - LLV(L, 48)));
            B16.Name = "B16";
            B16.SetAttrs("ColorGreen");
            var B17 = 100 * ((2 * C - HHV(H, 51) - LLV(L, 51)) / (HHV(H, 51) - LLV(L, 51)));
            B17.Name = "B17";
            B17.SetAttrs("ColorGreen");
            var B18 = 100 * ((2 * C - HHV(H, 54) - LLV(L, 54)) / (HHV(H, 54) - LLV(L, 54)));
            B18.Name = "B18";
            B18.SetAttrs("ColorGreen");
            var B19 = 100 * ((2 * C - HHV(H, 57) - LLV(L, 57)) / (HHV(H, 57) - LLV(L, 57)));
            B19.Name = "B19";
            B19.SetAttrs("ColorGreen");
            var B20 = 100 * ((2 * C - HHV(H, 60) - LLV(L, 60)) / (HHV(H, 60) - LLV(L, 60)));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");
            // A value of exactly 0, meaning the close sits at the range midpoint, counts as 0
            // here. A NaN B also compares false and so counts as 0, which lets DALDARA 2 to 21 take
            // the "A == 0" branch on flat windows.
            var A1 = IF(B1 > 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF(B2 > 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF(B3 > 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF(B4 > 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF(B6 > 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF(B7 > 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF(B8 > 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF(B9 > 0, 1, 0);
            A9.Name = "A9";
            var A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";
            var A11 = IF(B11 > 0, 1, 0);
            A11.Name = "A11";
            var A12 = IF(B12 > 0, 1, 0);
            A12.Name = "A12";
            var A13 = IF(B13 > 0, 1, 0);
            A13.Name = "A13";
            var A14 = IF(B14 > 0, 1, 0);
            A14.Name = "A14";
            var A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";
            var A16 = IF(B16 > 0, 1, 0);
            A16.Name = "A16";
            var A17 = IF(B17 > 0, 1, 0);
            A17.Name = "A17";
            var A18 = IF(B18 > 0, 1, 0);
            A18.Name = "A18";
            var A19 = IF(B19 > 0, 1, 0);
            A19.Name = "A19";
            var A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";
            // Counts how many of the twenty lookbacks have the close above their midpoint, from 0
            // to 20. DALDARA 1 reads its change from the previous bar rather than its level.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // Total is drawn as its own series but is not in the returned package. The only
            // returned output that reads it is the DALDARA 1 branch of AA1 to AA4.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var Total1 = MA(Total, 5);
            Total1.Name = "TotalA";
            Total1.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are exact complements for numeric closes. An unchanged close
            // counts as up, so it takes the white-bodied AA series.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Only one mode matches at a time, so each bar lands in exactly one of AA1 to AA4 for
            // DALDARA 1 to 21: AA1 is lower signal on an up close, AA2 lower on a down close, AA3
            // higher on an up close, AA4 higher on a down close. DALDARA 1 compares Total with the
            // previous bar; DALDARA n from 2 to 21 reads A(n-1), so DALDARA 2 uses the 3-bar lookback and
            // DALDARA 21 uses the 60-bar one. DALDARA 0, and any value above 23, leaves every colour
            // series NaN.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // The chain tests DALDARA from 1 upward and falls through to NaN. Mode 2 reads A1, and
            // each later mode reads the next A. On any bar at most one branch can match, because
            // DALDARA equals only one whole number.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 1 example: Total 12 with 14 on the previous bar goes to AA1 or AA2. Total 14
            // after 14 goes to AA3 or AA4, because the tie passes ">=".
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 compares the close with the 3-bar ribbon (CMA and DD1). A close exactly on
            // MNP, below MXP, is gold. When CMA equals DD1, a close at that level goes to AA7 or
            // AA8 through ">=".
            var AA5 = IF(DALDARA == 22 & CLOSE < MNP & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22 & CLOSE < MNP & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22 & CLOSE >= MXP & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22 & CLOSE >= MXP & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 example: CMA 101 and DD1 99 give MXP 101 and MNP 99. A close of 98 lands in
            // AA5/AA6, 100 in AA9/AA10, and 101 in AA7/AA8.
            var AA9 = IF(DALDARA == 22 & CLOSE >= MNP & CLOSE < MXP & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22 & CLOSE >= MNP & CLOSE < MXP & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same three-way split against the Tenkan/Kijun band. A close exactly
            // on MNTK, below MXTK, is gold.
            var AA11 = IF(DALDARA == 23 & CLOSE < MNTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23 & CLOSE < MNTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23 & CLOSE >= MXTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23 & CLOSE >= MXTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 23 example: Tenkan 50 and Kijun 52 give MNTK 50 and MXTK 52. A close of 49
            // lands in AA11/AA12, 51 in AA15/AA16, and 52 in AA13/AA14.
            var AA15 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
			// Packs 37 series: 5 band lines, 5 Ichimoku lines, 6 Ichimoku fills, 3 ribbon/average
			// lines, 2 ribbon fills and the 16 AA candle series. Any series built above but left
			// out of this array, such as Total or MNTK, is not returned.
			return new FormulaPackage(new[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, MXSA, MXSB, MXCLA, MXCLB, MXTKA, MXTKB, CMA, DD1, WMA, PLA, PLB, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
		}
	}
}
