/*
 * Builds one chart study that overlays a shifted typical-price average with two pairs of
 * standard-deviation bands, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded
 * fills, and a short DD/DD1 pair with its own fill. Run builds every series from the data provider
 * in one top-to-bottom pass, because later series are made from earlier ones. Twenty 0/1 flags
 * each compare a two-pole Butterworth filter of the open/close midpoint with a filter of twice its
 * period, and their sum is Total. The DALDARA parameter then picks which test drives sixteen
 * bar-colouring series, and Run returns the drawn series in one package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;


namespace VALLATRO.HK
{
    /// <summary>
    /// Holds no fields besides the seven parameter fields below; every series is a local of Run.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Look-back for both MID and the band width. With BBN 60, MID averages the 60 typical
        /// prices ending one bar back, while STDP uses the 60 closes ending at the current bar.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner band HL/LL. P2 sets the outer band HL2/LL2, so the outer band
        /// lies outside the inner one only while P2 is larger than P1.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Look-back for the Tenkan midpoint. KIJUNPERIOD also sets the Senkou shift, the doubled
        /// Senkou B look-back and the Chikou offset.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Only zero is tested: 0 blanks the Chikou line with NaN, and any other value draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Run compares this with exact whole numbers 1 to 23, so a fractional value matches no
        /// mode and colours no bars.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs as Double parameters. Each call passes the name and then
        /// three numeric strings, for example 2, 0 and 23 for DALDARA.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_5_Thru_100_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA picks the colouring mode. 1 uses the Total trend, 2 to 21 use flags A1 to A20,
            // 22 uses the DD band, and 23 uses the Tenkan/Kijun band. 0 colours nothing.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Assigns the provider before any series is built. Each statement after that may read
        /// series defined above it, so moving a line above the series it uses breaks the build.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Averages the typical price (H+L+C)/3 over BBN bars, and REF(...,1) moves the result
            // back one bar, so the current bar's own price does not enter MID.
            var MID = REF(MA((H + L + C) / 3,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
            // The bands sit a multiple of the population standard deviation of closes around MID.
            // With MID 100, STDP 2, P1 1 and P2 2: HL 102, LL 98, HL2 104, LL2 96.
            var HL = MID + P1 * STDP(CLOSE,BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * STDP(CLOSE,BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + P2 * STDP(CLOSE,BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * STDP(CLOSE,BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID,false);
            SETTEXTVISIBLE(HL,false);
            SETTEXTVISIBLE(LL,false);
            SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2,false);

            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods. A highest high of 110 and a lowest low of 90 give 100.
            var TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; TENKAN.Name = "Tenkan"; TENKAN.SetAttrs("ColorCyan");
			var KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; KIJUN.Name = "Kijun"; KIJUN.SetAttrs("ColorMagenta");
			// The condition is a fixed value for the whole run, so the line is all NaN or all
			// shifted closes. The negated Kijun period shifts the close the opposite way from the
			// positive REF offsets used elsewhere.
			var CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); CHIKOU.Name = "Chikou"; CHIKOU.SetAttrs("ColorBlack");
			var MNTK = MIN(TENKAN, KIJUN); MNTK.Name = "MnTK";
			var MXTK = MAX(TENKAN, KIJUN); MXTK.Name = "MxTK";
			var BLTK = TENKAN >= KIJUN; BLTK.Name = "BLTK";
			var BRTK = TENKAN < KIJUN; BRTK.Name = "BRTK";
			// Senkou A is the Tenkan/Kijun average moved KIJUNPERIOD bars by REF, the same shift
			// that Senkou B gets.
			var SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD); SENKOUA.Name = "SenkouA"; SENKOUA.SetAttrs("colorBlue");
			// Senkou B takes the midpoint over twice the Kijun period. With KijunPeriod 26 it
			// spans 52 bars of highs and lows and is then shifted by 26.
			var SENKOUB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SENKOUB.Name = "SenkouB"; SENKOUB.SetAttrs("Colorred");
			var MNSAB = MIN(SENKOUA, SENKOUB); MNSAB.Name = "MnSAB";
			var MXSAB = MAX(SENKOUA, SENKOUB); MXSAB.Name = "MxSAB";
			var BLSAB = SENKOUA >= SENKOUB; BLSAB.Name = "BLSAB";
			var BRSAB = SENKOUA < SENKOUB; BRSAB.Name = "BRSAB";
			// CLOUD1 shades only where the whole Tenkan/Kijun pair is above both Senkou lines (its
			// lower edge above their upper edge), and CLOUD2 only where the pair is wholly below.
			// Where the pairs overlap, neither fills.
			var CLOUD1 = FILLRGN(MNTK > MXSAB, MNTK, MXSAB); CLOUD1.SetAttrs("Brush#307FFF00");
			var CLOUD2 = FILLRGN(MXTK < MNSAB, MXTK, MNSAB); CLOUD2.SetAttrs("Brush#30F4A460");
			// CLOUD3 and CLOUD4 shade the Senkou gap by which line is higher. On bars where the
			// two are equal, neither fills.
			var CLOUD3 = FILLRGN(SENKOUA > SENKOUB, SENKOUA, SENKOUB); CLOUD3.SetAttrs("Brush#300000FF");
			var CLOUD4 = FILLRGN(SENKOUB > SENKOUA, SENKOUA, SENKOUB); CLOUD4.SetAttrs("Brush#30FF0000");
			// CLOUD7 and CLOUD8 shade the Tenkan/Kijun gap in the same way, with strict
			// comparisons, so ties are left unfilled.
			var CLOUD7 = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN); CLOUD7.SetAttrs("Brush#3500FFFF");
			var CLOUD8 = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN); CLOUD8.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(TENKAN,false);
            SETTEXTVISIBLE(KIJUN,false);
            SETTEXTVISIBLE(CHIKOU,false);
            SETTEXTVISIBLE(SENKOUA,false);
            SETTEXTVISIBLE(SENKOUB,false);
			
	 	    // DD is a 3-bar average of the typical price taken one bar back, and DD1 is DD one bar
	 	    // further back. Together they bound the PLMN to PLMX band used by mode 22.
	 	    var DD = REF(MA((H + L + C) / 3, 3),1);DD.Name = "DD";DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD,1);DD1.Name = "DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD uses the same shifted typical-price average over 15 bars.
            var WD = REF(MA((H + L + C) / 3, 15),1); WD.Name = "WD";WD.SetAttrs("Width3,ColorRed");
            var PLMX = MAX(DD,DD1);PLMX.Name = "PLmx";
            var PLMN = MIN(DD,DD1);PLMN.Name = "PLmn";
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);
            // Shades the DD/DD1 gap green-tinted when DD is rising and with a second brush when it
            // is falling. Equal values fill nothing.
            var CLDPLT1 = FILLRGN(DD > DD1,DD,DD1); CLDPLT1.SetAttrs("Brush#5000FF00");
            var CLDPLT2 = FILLRGN(DD < DD1,DD,DD1); CLDPLT2.SetAttrs("Brush#80008000");
			
			// Twenty filters at periods 5 to 100 in steps of 5 smooth the open/close midpoint.
			var B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,5); B1.Name ="B1";
			var B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,10); B2.Name ="B2";
			var B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,15); B3.Name ="B3";
			var B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,20); B4.Name ="B4";
			var B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,25); B5.Name ="B5";
			var B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,30); B6.Name ="B6";
			var B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,35); B7.Name ="B7";
			var B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,40); B8.Name ="B8";
			var B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,45); B9.Name ="B9";
			var B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,50); B10.Name ="B10";
			
			var B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,55); B11.Name ="B11";
			var B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,60); B12.Name ="B12";
			var B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,65); B13.Name ="B13";
			var B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,70); B14.Name ="B14";
			var B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,75); B15.Name ="B15";
			var B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,80); B16.Name ="B16";
			var B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,85); B17.Name ="B17";
			var B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,90); B18.Name ="B18";
			var B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,95); B19.Name ="B19";
			var B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,100); B20.Name ="B20";
			
			// From B21 the step widens to 10, so B21 to B30 run from 110 to 200. This keeps each A
			// flag's second filter at exactly twice the first's period.
			var B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,110); B21.Name ="B21";
			var B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,120); B22.Name ="B22";
			var B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,130); B23.Name ="B23";
			var B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,140); B24.Name ="B24";
			var B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,150); B25.Name ="B25";
			var B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,160); B26.Name ="B26";
			var B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,170); B27.Name ="B27";
			var B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,180); B28.Name ="B28";
			var B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,190); B29.Name ="B29";
			var B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2,200); B30.Name ="B30";
			
			// A flag is 1 when the faster filter's ratio to the slower exceeds 1. For positive
			// prices that means the faster filter is above. A1 compares period 5 with 10, and A10
			// compares 50 with 100.
			var A1 = IF(B1 / B2 > 1, 1, 0); A1.Name = "A1";
			var A2 = IF(B2 / B4 > 1, 1, 0); A2.Name = "A2";
			var A3 = IF(B3 / B6 > 1, 1, 0); A3.Name = "A3";
			var A4 = IF(B4 / B8 > 1, 1, 0); A4.Name = "A4";
			var A5 = IF(B5 / B10 > 1, 1, 0); A5.Name = "A5";
			var A6 = IF(B6 / B12 > 1, 1, 0); A6.Name = "A6";
			var A7 = IF(B7 / B14 > 1, 1, 0); A7.Name = "A7";
			var A8 = IF(B8 / B16 > 1, 1, 0); A8.Name = "A8";
			var A9 = IF(B9 / B18 > 1, 1, 0); A9.Name = "A9";
			var A10 = IF(B10 / B20 > 1, 1, 0); A10.Name = "A10";

			// These pair B(i) with B(i+10), which again doubles the period. A11 compares 55 with
			// 110, and A20 compares 100 with 200.
			var A11 = IF(B11 / B21 > 1, 1, 0); A11.Name = "A11";
			var A12 = IF(B12 / B22 > 1, 1, 0); A12.Name = "A12";
			var A13 = IF(B13 / B23 > 1, 1, 0); A13.Name = "A13";
			var A14 = IF(B14 / B24 > 1, 1, 0); A14.Name = "A14";
			var A15 = IF(B15 / B25 > 1, 1, 0); A15.Name = "A15";
			var A16 = IF(B16 / B26 > 1, 1, 0); A16.Name = "A16";
			var A17 = IF(B17 / B27 > 1, 1, 0); A17.Name = "A17";
			var A18 = IF(B18 / B28 > 1, 1, 0); A18.Name = "A18";
			var A19 = IF(B19 / B29 > 1, 1, 0); A19.Name = "A19";
			var A20 = IF(B20 / B30 > 1, 1, 0); A20.Name = "A20";

			// Counts the flags that are 1, so Total runs from 0 to 20. For example, 14 filters
			// above their doubled partners gives 14.
			var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
            
            // An unchanged close counts as up. Closeup and CloseDn are complements, so each bar
            // falls on exactly one side.
            var Closeup = CLOSE >= REF(CLOSE,1) ; Closeup.Name="Closeup";
            var CloseDn = CLOSE < REF(CLOSE,1) ; CloseDn.Name="CloseDn";
            
            // Bar colouring for modes 1 to 21: the nested IFs test DALDARA in turn, and only the
            // branch matching DALDARA can return STOCK; any other value yields NaN, so no bar is drawn
            // in this series. AA1 marks bars that closed up while the selected test is bearish:
            // mode 1 needs Total to fall from the prior bar, and modes 2 to 21 need A(DALDARA-1) to be
            // 0, so mode 2 reads A1 and mode 21 reads A20.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA ==6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));  AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
			// AA2 is AA1's bearish test paired with a down close, and it is drawn with a filled
			// dark-red body instead of a white one.
			var AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA ==6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));  AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
			// AA3 and AA4 are the bullish side. Mode 1 needs Total at or above the prior bar, so
			// an unchanged Total counts as bullish, and modes 2 to 21 need the chosen flag to be
			// 1.
			var AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA ==6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));  AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			// In modes 1 to 21, the up/down split and the bearish/bullish test place a bar in one
			// of AA1 to AA4. In every other mode, all four stay NaN.
			var AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA ==6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));  AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			// Mode 22 compares the close with the band between DD and DD1. A close exactly on
			// PLMN, below PLMX, is gold. When DD equals DD1, the >= PLMX test catches the tie.
			var AA5 = IF(DALDARA == 22 & CLOSE < PLMN & Closeup, STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			// Below the band is red, at or above PLMX is blue, and inside is gold. The up or down
			// close then picks a white body or a filled one.
			var AA6 = IF(DALDARA == 22 & CLOSE < PLMN & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			var AA7 = IF(DALDARA == 22 & CLOSE >= PLMX & Closeup, STOCK, double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			var AA8 = IF(DALDARA == 22 & CLOSE >= PLMX & CloseDn, STOCK, double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLMN & CLOSE < PLMX & Closeup, STOCK, double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 = IF(DALDARA == 22 & CLOSE >= PLMN & CLOSE < PLMX & CloseDn, STOCK, double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			// Mode 23 repeats mode 22's six cases against the Tenkan/Kijun band MNTK to MXTK. A
			// close exactly on MNTK is gold, and when Tenkan equals Kijun, the >= MXTK test takes
			// the bar.
			var AA11 = IF(DALDARA == 23 & CLOSE < MNTK & Closeup, STOCK, double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			var AA12 = IF(DALDARA == 23 & CLOSE < MNTK &	CloseDn, STOCK, double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(DALDARA == 23 & CLOSE >= MXTK & Closeup, STOCK, double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF(DALDARA == 23 & CLOSE >= MXTK & CloseDn, STOCK, double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & Closeup, STOCK, double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF(DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK & CloseDn, STOCK, double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            SETTEXTVISIBLE(AA1,false);
            SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);
            SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);
            SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);
            SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);
            SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);
            SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);
            
            // Only the listed series reach the chart. Total, the B filters, the A flags and the
            // PLMX/PLMN and MNTK/MXTK helpers are computed only to feed the series here.
            return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,TENKAN,KIJUN,CHIKOU,SENKOUA,SENKOUB,CLOUD1,CLOUD2,CLOUD3,CLOUD4,CLOUD7,CLOUD8,DD,DD1,WD,CLDPLT1,CLDPLT2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }
        /// <summary>
        /// Supplies the display name "Clouds", which differs from the class name. The description
        /// is left empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
