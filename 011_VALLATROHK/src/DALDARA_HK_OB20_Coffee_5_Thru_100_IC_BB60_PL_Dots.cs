/*
 * Builds one chart overlay from bar prices: lagged typical-price bands, a cloud of Tenkan, Kijun
 * and Senkou lines with shaded regions, short pivot lines, and coloured dots whose rule the
 * DALDARA setting selects. The constructor registers seven numeric settings, and Run turns them,
 * with the price series, into FormulaData series that it returns in one package. Inside Run the
 * order follows dependence: the bands and cloud come first, then a bounded price-position score
 * averaged at twenty lengths, and the dot series last. The dots come last because they read the
 * Tenkan/Kijun band, the DD band and the twenty flags.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Each public double field below holds one setting used by Run: BBN is the band length, P1 and
    /// P2 the inner and outer width multipliers, TENKANPERIOD and KIJUNPERIOD the cloud lengths,
    /// CHIKOU_PLT a switch, and DALDARA the dot-rule selector.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Coffee_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Only 0 hides the lagging line; any other value, not just 1, draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Values 1 to 23 each pick one dot rule in Run; 0, the low end of its registered range,
        /// matches no rule, so every dot series is NaN.
        /// </summary>
        public double DALDARA;
		
        /// <summary>
        /// Registers each setting with a default, a minimum and a maximum, in that argument order
        /// as the values show; for BBN the default is 60 within 10 to 100.
        /// </summary>
        public DALDARA_HK_OB20_Coffee_5_Thru_100_IC_BB60_PL_Dots()
        {
			//Bollinger bands 1std and 2 std
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            // P1 and P2 scale the same deviation term, so the defaults put the outer bands twice
            // as far from MID as the inner ones.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
			
			//Ichimoku
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
			// A KijunPeriod of 26 also sets the 52-bar span of SenkouB and the 26-bar shift of
			// both Senkou lines and of Chikou.
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
			
			//Pivot Dots
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }

        /// <summary>
        /// Builds every series from DP's prices in one pass and hands back only the plotted ones;
        /// periods and multipliers are read from the fields on each call, so a changed setting
        /// takes effect on the next run.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stays first, since every later expression reads price series such as H, L and CLOSE.
            DataProvider = DP;
			
			//Bollinger Bands Calculations
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			// MID is the BBN-bar average of the typical price (H + L + C) / 3, shifted back one
			// bar so the current bar does not enter it; a bar with H 12, L 8 and C 10 adds 10 to
			// that average.
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			
			// The spread comes from the unshifted closes over BBN bars, not from the typical price
			// MID uses; with MID 100, a deviation of 2 and P1 1, HL is 102 and LL 98, and with P2
			// 2 the outer lines are 104 and 96.
			FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");
			
			FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			
			//Ichimoku Calculations
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			// Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
			// bars: a 9-bar high of 110 and low of 100 give 105. Kijun does the same over
			// KIJUNPERIOD.
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// With CHIKOU_PLT 0 the whole series is NaN and nothing is drawn; otherwise it takes
			// the close KIJUNPERIOD bars away, the negative offset running opposite to the
			// positive lags used elsewhere in Run.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			// MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun pair on each bar;
			// they bound the Al and Ar fills and the DALDARA 23 zones.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";
			
			//Senkou A & B lines
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			// SenkouA is the Tenkan/Kijun midpoint as it stood KIJUNPERIOD bars earlier, using the
			// same REF lag as MID.
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// SenkouB uses a window twice KIJUNPERIOD long, 52 bars at the default, before the
			// same KIJUNPERIOD shift.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			// MnSAB and MxSAB are the cloud's lower and upper edges, whichever Senkou line is on
			// top.
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";
			
			//Brushes
			FormulaData Al = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			Al.SetAttrs("Brush#307FFF00");
			FormulaData Ar = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			Ar.SetAttrs("Brush#30F4A460");
			// Bl and Br split the cloud by which Senkou line is higher, and Tl and Tr split the
			// Tenkan/Kijun gap the same way; on bars where the two lines are equal, neither fill
			// of that pair applies.
			FormulaData Bl = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			Bl.SetAttrs("Brush#300000FF");
			FormulaData Br = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			Br.SetAttrs("Brush#30FF0000");
			FormulaData Tl = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			Tl.SetAttrs("Brush#3500FFFF");
			FormulaData Tr = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			Tr.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			
			//Pivot Dots DALDARA Calcs
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			
			// PLmx and PLmn order DD and DD1 per bar: DD 101 and DD1 99 give PLmx 101 and PLmn 99.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			
			// PLGup shades where DD rose from the previous bar and PLGdn where it fell; a flat DD
			// leaves the gap unshaded, and that gap has zero width anyway.
			FormulaData PLGup = FILLRGN(DD > DD1, DD, DD1);
			PLGup.SetAttrs("Brush#5000FF00");
			FormulaData PLGdn = FILLRGN(DD < DD1, DD, DD1);
			PLGdn.SetAttrs("Brush#80008000");
			
			// MaxHigh and MinLow widen the current bar's range to take in the close ten bars back,
			// so the range spans both that close and this bar's extremes.
			FormulaData MaxHigh = MAX(REF(CLOSE, 10), HIGH);
			MaxHigh.Name = "MaxHigh";
			
			FormulaData MinLow = MIN(REF(CLOSE, 10), LOW);
			MinLow.Name = "MinLow";
			
			FormulaData Range = MaxHigh - MinLow;
			Range.Name = "Range";
			
			// A zero range would divide by zero, so 0.0001 stands in; for a bar whose close lies
			// within its high and low, a zero range also means the close equals both bounds, so
			// Coffee comes out 0.
			FormulaData Divisor = IF(Range == 0, 0.0001, Range);
			Divisor.Name = "Divisor";
			
			// For a close within its bar, Coffee places it in the widened range on a scale from -1
			// at MinLow to +1 at MaxHigh: MaxHigh 110, MinLow 100 and a close of 108 give (8 - 2)
			// / 10 = 0.6, and a close of 105 gives 0.
			FormulaData Coffee = ((CLOSE - MinLow) - (MaxHigh - CLOSE)) / Divisor;
			Coffee.Name = "Coffee";
			
			// Each flag is 1 where the weighted average of Coffee over its length is above zero
			// and 0 otherwise, with a zero average counting as 0; lengths step by 5 from 5 for A1
			// up to 100 for A20, so An uses 5 * n bars.
			FormulaData A1 = IF(WMA(Coffee, 5) > 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(WMA(Coffee, 10) > 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(WMA(Coffee, 15) > 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(WMA(Coffee, 20) > 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(WMA(Coffee, 25) > 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(WMA(Coffee, 30) > 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(WMA(Coffee, 35) > 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(WMA(Coffee, 40) > 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(WMA(Coffee, 45) > 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(WMA(Coffee, 50) > 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(WMA(Coffee, 55) > 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(WMA(Coffee, 60) > 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(WMA(Coffee, 65) > 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(WMA(Coffee, 70) > 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(WMA(Coffee, 75) > 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(WMA(Coffee, 80) > 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(WMA(Coffee, 85) > 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(WMA(Coffee, 90) > 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(WMA(Coffee, 95) > 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(WMA(Coffee, 100) > 0, 1, 0);
			A20.Name = "A20";
			
			// Total counts how many of the twenty averages are positive, from 0 to 20; if only the
			// 5- to 65-bar ones are positive, Total is 13.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			//DALDARA post calcs and plots
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// Closeup and CloseDn are complementary on each bar that has a previous close, and a
			// repeated close counts as up, so every dot rule below splits into one up series and
			// one down series.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			
			// Only one branch of the chain can match, because DALDARA picks it: 1 compares Total with
			// the previous bar, 2..21 test A1..A20 for 0, and any other value gives NaN, so no dot
			// is drawn. AA2..AA4 repeat the same chain, so a change to one must be made to all
			// four.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			// For DALDARA n from 2 to 21 the flag tested is A(n - 1), so its average covers 5 * (n
			// - 1) bars: the default 2 uses the 5-bar flag and 11 the 50-bar one. AA1 marks a flag
			// of 0 on an up close and AA2 on a down close, and AA3 and AA4 mark a flag of 1 the
			// same way.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			
			// AA3 mirrors AA1 with the opposite test, Total >= its previous value or a flag of 1,
			// so a Total equal to the previous bar's counts with the rising side.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// DALDARA 22 places the close against the band between DD and its previous bar. A close
			// exactly on PLmn, below PLmx, is gold.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
			// With DD 101 and DD1 99, a close of 98 is red, 100 is gold and 101 is blue; when DD
			// equals DD1 the gold zone is empty, so each close is red or blue.
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// DALDARA 23 applies the same three zones to the band between Tenkan and Kijun.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
			// If Tenkan equals Kijun, MnTK equals MxTK and no close falls in the gold zone; a
			// close equal to MxTK is blue.
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// DALDARA 22 and 23 leave AA1 to AA4 all NaN, since those chains stop at 21, and
			// settings 1 to 21 leave AA5 to AA16 NaN.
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
			
            // Only these series are returned; MnTK, Coffee, the twenty flags and Total are built
            // above solely as inputs to listed ones.
            return new FormulaPackage(new FormulaData[] {
				//Bollinger Bands Elements
				MID, HL, LL, HL2, LL2,
				//Ichimoku Elements
				Tenkan, Kijun, Chikou, SenkouA, SenkouB,
				//Brushes for Ichimoku
				Al, Ar, Bl, Br, Tl, Tr,
				//Pivot Dots Elements
				DD, DD1, WD, PLGup, PLGdn,
				//Pivot Dots DALDARA Elements
				AA1, AA2, AA3, AA4, AA5,
				AA6, AA7, AA8, AA9, AA10,
				AA11, AA12, AA13, AA14, AA15, AA16 },
                "");
        }

        /// <summary>
        /// Returns a fixed name, distinct from the class name, while Description below is empty.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
