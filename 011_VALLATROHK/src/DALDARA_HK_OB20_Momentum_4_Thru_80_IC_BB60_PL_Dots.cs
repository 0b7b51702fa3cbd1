/*
 * Builds a chart overlay from bar prices: deviation bands around a lagged typical-price average,
 * two high/low midpoint lines with lagged and forward-read companions and shaded regions between
 * them, a pair of short smoothed lines, and bar colouring chosen by the DALDARA parameter. The
 * constructor registers seven numeric parameters whose names match the public fields apart from
 * case, and Run reads those fields to build every series in one pass, returning the drawn ones in
 * a single package. Twenty momentum flags compare the close with closes 4 to 80 bars back, and
 * their sum feeds one colouring mode. Other modes use a single flag, the 3-bar lines or the
 * midpoint lines. Each colouring series holds STOCK on qualifying bars and NaN elsewhere, so
 * DALDARA decides which of the sixteen colouring series can show anything.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// All computation happens in Run; the class itself declares only the seven parameter fields
    /// below as state.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Momentum_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
		/// <summary>
		/// Window length in bars for both the band average and the close deviation; registered with
		/// a default of 60 in the range 10 to 100.
		/// </summary>
		public double BBN;
        /// <summary>
        /// Inner band multiplier on the close deviation, 0.8 to 3. Its range overlaps that of P2,
        /// so a setting such as P1 3 with P2 2 puts HL outside HL2.
        /// </summary>
        public double P1; 
        /// <summary>
        /// Outer band multiplier on the same deviation, 1.8 to 4.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the shorter high/low midpoint line (Tenkan).
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the longer midpoint line, and also the lag applied to both shifted lines and
        /// the forward offset of Chikou. SenkouB's window is twice this value.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value other than exactly 0 shows the Chikou line.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Each colouring test is an exact equality on this double, so only whole values 1 to 23
        /// match a test.
        /// </summary>
        public double DALDARA;

		public DALDARA_HK_OB20_Momentum_4_Thru_80_IC_BB60_PL_Dots()
		{
			// Each parameter is given as name, default, minimum and maximum. DALDARA runs from 0 to
			// 23, but the colouring only reacts to 1 through 23, so 0 leaves all bars uncoloured.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			// A double from 0 to 1, so a fractional setting such as 0.5 also counts as non-zero
			// and shows Chikou.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

		public override FormulaPackage Run(IDataProvider DP)
        {
			// Stored before any series is built; all price series below are read after this
			// assignment.
			DataProvider = DP;

			// The typical price (H+L+C)/3 is averaged over BBN bars and taken from the previous
			// bar, so the current bar does not move the centre line.
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// The deviation itself is not shifted, unlike MID. With MID 100, a deviation of 2 and
			// P1 1, HL is 102 and LL is 98; with P2 2, HL2 is 104 and LL2 is 96.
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

			// Hides the text labels of the five band lines; the lines themselves are still
			// returned and drawn.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Midpoint of the highest high and lowest low over the window. A 9-bar high of 110 and
			// low of 100 give 105.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan"); 

			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");  

			// A negative offset reads the close KIJUNPERIOD bars later. The whole series becomes
			// NaN when CHIKOU_PLT is 0.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// Lower and upper of Tenkan and Kijun; these feed the FILLR1/FILLR3 tests and the
			// DALDARA 23 colouring.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK"; 

			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			var BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";

			// Each bar shows the Tenkan–Kijun midpoint from KIJUNPERIOD bars earlier. With the
			// default of 26, bar t shows the value computed at bar t-26.
			var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Same midpoint method as Kijun but over twice the window, and also taken KIJUNPERIOD
			// bars back. With the default, that is a 52-bar window lagged 26 bars.
			var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred"); 

			// Lower and upper of the two shifted lines, used only by the FILLR1 and FILLR3 tests.
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";  			

			var BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB"; 
			var BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB"; 

			// Shades only where both Tenkan and Kijun sit above both shifted lines. The fill spans
			// from the lower of the pair down to the upper shifted line.
			var FILLR1 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			FILLR1.SetAttrs("Brush#307FFF00");

			// The mirror case: both Tenkan and Kijun sit below both shifted lines, shaded from the
			// upper of the pair up to the lower shifted line.
			var FILLR3 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			FILLR3.SetAttrs("Brush#30F4A460");

			// FILLR5 and FILLR6 share one region between the shifted lines and differ only in
			// which line is higher. Where the two are equal, neither fills.
			var FILLR5 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			FILLR5.SetAttrs("Brush#300000FF");

			var FILLR6 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			FILLR6.SetAttrs("Brush#30FF0000");

			// Same two-way split for Tenkan against Kijun; bars where they are equal get no fill.
			var FILLR7 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			FILLR7.SetAttrs("Brush#3500FFFF");

			var FILLR8 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			FILLR8.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// DD is a 3-bar typical-price average shifted one bar; DD1 is DD one bar earlier
			// again. PLmx and PLmn are the larger and smaller of the two and are used only by DALDARA
			// 22.
			var DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			// Lagging DD once more makes DD1 the 3-bar average ending two bars before the current
			// one.
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// A 15-bar typical-price average from the previous bar. It is drawn but takes part in
			// no colouring test.
			var WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			 
			// Because PLmn is never above PLmx, the DALDARA 22 tests split every close into
			// exactly one of below, between or at-or-above.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			 
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
		 
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
 
			
			// FILL and FILL1 shade between DD and DD1 by direction of the 3-bar line; where DD
			// equals DD1 neither fills.
			var FILL = FILLRGN((DD > DD1), DD, DD1);
			FILL.SetAttrs("Brush#5000FF00");

			var FILL1 = FILLRGN((DD < DD1), DD, DD1);
			FILL1.SetAttrs("Brush#80008000");
			

			// Each MTM is the close minus the close n bars back, for n = 4, 8, …, 80 in steps of
			// 4, making twenty lags. A close of 50 against 48 four bars earlier gives MTM1 = 2.
			var MTM1 = CLOSE - REF(CLOSE, 4); 
			MTM1.Name = "MTM1";

			var MTM2 = CLOSE - REF(CLOSE, 8);
			MTM2.Name = "MTM2";

			var MTM3 = CLOSE - REF(CLOSE, 12);
			MTM3.Name = "MTM3";

			var MTM4 = CLOSE - REF(CLOSE, 16);
			MTM4.Name = "MTM4";

			var MTM5 = CLOSE - REF(CLOSE, 20);
			MTM5.Name = "MTM5";

			var MTM6 = CLOSE - REF(CLOSE, 24);
			MTM6.Name = "MTM6";

			var MTM7 = CLOSE - REF(CLOSE, 28);
			MTM7.Name = "MTM7";

			var MTM8 = CLOSE - REF(CLOSE, 32);
			MTM8.Name = "MTM8";

			var MTM9 = CLOSE - REF(CLOSE, 36);
			MTM9.Name = "MTM9";

			var MTM10 = CLOSE - REF(CLOSE, 40);
			MTM10.Name = "MTM10";

			var MTM11 = CLOSE - REF(CLOSE, 44);
			MTM11.Name = "MTM11";

			var MTM12 = CLOSE - REF(CLOSE, 48);
			MTM12.Name = "MTM12";

			var MTM13 = CLOSE - REF(CLOSE, 52);
			MTM13.Name = "MTM13";

			var MTM14 = CLOSE - REF(CLOSE, 56);
			MTM14.Name = "MTM14";

			var MTM15 = CLOSE - REF(CLOSE, 60);
			MTM15.Name = "MTM15";

			var MTM16 = CLOSE - REF(CLOSE, 64);
			MTM16.Name = "MTM16";

			var MTM17 = CLOSE - REF(CLOSE, 68);
			MTM17.Name = "MTM17";

			var MTM18 = CLOSE - REF(CLOSE, 72);
			MTM18.Name = "MTM18";

			var MTM19 = CLOSE - REF(CLOSE, 76);
			MTM19.Name = "MTM19";

			var MTM20 = CLOSE - REF(CLOSE, 80);
			MTM20.Name = "MTM20";

			// The test is >= 0, so a close unchanged from n bars back counts as up (flag 1).
			var A1 = IF((MTM1 >= 0), 1d, 0d);
			A1.Name = "A1";

			var A2 = IF((MTM2 >= 0), 1d, 0d);
			A2.Name = "A2";

			var A3 = IF((MTM3 >= 0), 1d, 0d);
			A3.Name = "A3";

			var A4 = IF((MTM4 >= 0), 1d, 0d);
			A4.Name = "A4";

			var A5 = IF((MTM5 >= 0), 1d, 0d);
			A5.Name = "A5";

			var A6 = IF((MTM6 >= 0), 1d, 0d);
			A6.Name = "A6";

			var A7 = IF((MTM7 >= 0), 1d, 0d);
			A7.Name = "A7";

			var A8 = IF((MTM8 >= 0), 1d, 0d);
			A8.Name = "A8";

			var A9 = IF((MTM9 >= 0), 1d, 0d);
			A9.Name = "A9";

			var A10 = IF((MTM10 >= 0), 1d, 0d);
			A10.Name = "A10";

			var A11 = IF((MTM11 >= 0), 1d, 0d);
			A11.Name = "A11";

			var A12 = IF((MTM12 >= 0), 1d, 0d);
			A12.Name = "A12";

			var A13 = IF((MTM13 >= 0), 1d, 0d);
			A13.Name = "A13";

			var A14 = IF((MTM14 >= 0), 1d, 0d);
			A14.Name = "A14";

			var A15 = IF((MTM15 >= 0), 1d, 0d);
			A15.Name = "A15";

			var A16 = IF((MTM16 >= 0), 1d, 0d);
			A16.Name = "A16";

			var A17 = IF((MTM17 >= 0), 1d, 0d);
			A17.Name = "A17";

			var A18 = IF((MTM18 >= 0), 1d, 0d);
			A18.Name = "A18";

			var A19 = IF((MTM19 >= 0), 1d, 0d);
			A19.Name = "A19";

			var A20 = IF((MTM20 >= 0), 1d, 0d);
			A20.Name = "A20";


			// Counts how many of the twenty lags have the close at or above the older close, from
			// 0 to 20. If 15 lags qualify, Total is 15. DALDARA 1 compares it with its previous
			// bar.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; 
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			var TotalA = MA(Total, 5d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

			// Closeup uses >=, so an unchanged close counts as an up bar. CloseDn is its exact
			// complement, which lets each colour pair split cleanly by close direction.
			var Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
			var CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";

			// DALDARA picks the bar-colouring signal: 1 compares Total with its previous bar, 2 to 21
			// test a single momentum flag (DALDARA n uses A(n-1), so DALDARA 2 tests the 4-bar flag and
			// DALDARA 21 the 80-bar flag). AA1 marks bars whose chosen signal is bearish and whose
			// close is not below the prior close; every other DALDARA value yields NaN, so nothing is
			// drawn.
			var AA1 = IF(DALDARA==1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & A1 == 0 & Closeup, STOCK, IF(DALDARA==3 & A2 == 0 & Closeup, STOCK, IF(DALDARA==4 & A3 == 0 & Closeup, STOCK, IF(DALDARA==5 & A4 == 0 & Closeup, STOCK, IF(DALDARA==6 & A5 == 0 & Closeup, STOCK, IF(DALDARA==7 & A6 == 0 & Closeup, STOCK, IF(DALDARA==8 & A7 == 0 & Closeup, STOCK, IF(DALDARA==9 & A8 == 0 & Closeup, STOCK, IF(DALDARA==10 & A9 == 0 & Closeup, STOCK, IF(DALDARA==11 & A10 == 0 & Closeup, STOCK, IF(DALDARA==12 & A11 == 0 & Closeup, STOCK, IF(DALDARA==13 & A12 == 0 & Closeup, STOCK, IF(DALDARA==14 & A13 == 0 & Closeup, STOCK, IF(DALDARA==15 & A14 == 0 & Closeup, STOCK, IF(DALDARA==16 & A15 == 0 & Closeup, STOCK, IF(DALDARA==17 & A16 == 0 & Closeup, STOCK, IF(DALDARA==18 & A17 == 0 & Closeup, STOCK, IF(DALDARA==19 & A18 == 0 & Closeup, STOCK, IF(DALDARA==20 & A19 == 0 & Closeup, STOCK, IF(DALDARA==21 & A20 == 0 & Closeup, STOCK, double.NaN )))))))))))))))))))));
            AA1.Name = "AA1";
            // Up-close variants use a white brush, while down-close variants fill with their pen
            // colour, so within one colour the close direction shows as white versus filled.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


            // Same signal tests as AA1, paired with a down close. For DALDARA 1, a Total of 12
            // after 13 on a bar that closes lower lands here.
            var AA2 = IF(DALDARA==1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA==3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA==4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA==5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA==6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA==7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA==8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA==9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA==10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA==11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA==12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA==13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA==14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA==15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA==16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA==17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA==18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA==19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA==20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA==21 & A20 == 0 & CloseDn, STOCK, double.NaN )))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // Bullish complement of AA1: Total not below its prior bar, or the chosen flag equal
            // to 1. The four series AA1 to AA4 use complementary tests, so any bar gets STOCK in
            // at most one of them.
            var AA3 = IF(DALDARA==1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA==2 & A1 == 1 & Closeup, STOCK, IF(DALDARA==3 & A2 == 1 & Closeup, STOCK, IF(DALDARA==4 & A3 == 1 & Closeup, STOCK, IF(DALDARA==5 & A4 == 1 & Closeup, STOCK, IF(DALDARA==6 & A5 == 1 & Closeup, STOCK, IF(DALDARA==7 & A6 == 1 & Closeup, STOCK, IF(DALDARA==8 & A7 == 1 & Closeup, STOCK, IF(DALDARA==9 & A8 == 1 & Closeup, STOCK, IF(DALDARA==10 & A9 == 1 & Closeup, STOCK, IF(DALDARA==11 & A10 == 1 & Closeup, STOCK, IF(DALDARA==12 & A11 == 1 & Closeup, STOCK, IF(DALDARA==13 & A12 == 1 & Closeup, STOCK, IF(DALDARA==14 & A13 == 1 & Closeup, STOCK, IF(DALDARA==15 & A14 == 1 & Closeup, STOCK, IF(DALDARA==16 & A15 == 1 & Closeup, STOCK, IF(DALDARA==17 & A16 == 1 & Closeup, STOCK, IF(DALDARA==18 & A17 == 1 & Closeup, STOCK, IF(DALDARA==19 & A18 == 1 & Closeup, STOCK, IF(DALDARA==20 & A19 == 1 & Closeup, STOCK, IF(DALDARA==21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            // Bullish signal with a down close, filled blue. A non-whole DALDARA such as 2.5
            // matches no branch here or in AA1 to AA3.
            var AA4 = IF(DALDARA==1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA==2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA==3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA==4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA==5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA==6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA==7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA==8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA==9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA==10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA==11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA==12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA==13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA==14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA==15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA==16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA==17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA==18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA==19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA==20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA==21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // DALDARA 22 colours against the 3-bar lines: below PLmn is bearish, at or above PLmx is
            // bullish, between (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
            var AA5 = IF(DALDARA==22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // With PLmn 100 and PLmx 102, a close of 99 is red, 101 is gold and 102 is blue. When
            // DD equals DD1 the gold range is empty, so every close is either red or blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            // Below PLmn with a down close; filled red rather than white-brushed.
            var AA6 = IF(DALDARA==22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            // At or above PLmx; equality counts as bullish here, not gold.
            var AA7 = IF(DALDARA==22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            var AA8 = IF(DALDARA==22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Gold band: at or above PLmn but strictly below PLmx.
            var AA9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN );
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            var AA10 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN );
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // DALDARA 23 applies the same three-way test against the lower and upper of Tenkan and
            // Kijun; a close exactly on MnTK, below MxTK, is gold.
            var AA11 = IF(DALDARA==23 & CLOSE < MnTK & Closeup, STOCK, double.NaN );
            // With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK 105: a close of 102 is red, 104
            // gold, and 105 blue. If Tenkan equals Kijun, no close can be gold.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


            var AA12 = IF(DALDARA==23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN );
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


            // At or above the upper of Tenkan and Kijun counts as bullish, whichever of the two is
            // on top.
            var AA13 = IF(DALDARA==23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN );
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


            var AA14 = IF(DALDARA==23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN );
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // Between the two lines, including a close exactly on the lower one.
            var AA15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN );
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


            var AA16 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN );
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// Only the text labels of the colouring series are hidden; their bar drawing is
			// unaffected.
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

            // Only these series are returned. Helpers such as the momentum differences, the flags,
            // Total and the min/max lines shape the output but are not returned themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, FILLR1, FILLR3, FILLR5, FILLR6, FILLR7, FILLR8, DD, DD1, WD, FILL, FILL1, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

		/// <summary>
		/// Display name, fixed to "Clouds" whatever the class is called.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}

    }

}
