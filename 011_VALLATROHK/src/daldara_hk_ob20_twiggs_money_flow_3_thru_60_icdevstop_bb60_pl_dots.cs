/*
 * Draws a price-chart overlay from one bar series. First it adds bands around a shifted
 * typical-price average. Next it builds a stack of band lines whose side flips on a score that
 * ranks the close against four high/low midpoint lines. Then it adds two short shifted averages
 * with fills between them, and twenty volume-weighted money-flow ratios over widening periods. Run
 * builds every series in one pass, each from series made earlier, and the DALDARA and AB
 * parameters choose which coloured price-bar overlay is drawn. Only the series in the returned
 * package reach the chart.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static System.Math;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	/// <summary>
	/// Indicator formula whose settings are registered once in the constructor and read as public
	/// fields each time Run builds its series.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Twiggs_Money_Flow_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase {
		/// <summary>
		/// Run reads these as the current settings. Each corresponds by name to a parameter
		/// registered below, though the letter case differs for several of them.
		/// </summary>
		public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA, AB, BL, INC, AVGPERIOD;

		/// <summary>
		/// Registers eleven integer parameters. In each call the three numbers after the name are
		/// the default, lower bound and upper bound, and every default lies between the other two.
		/// </summary>
		public DALDARA_HK_OB20_Twiggs_Money_Flow_3_Thru_60_ICDevStop_BB60_PL_Dots ( ) {
			// Period of the mid-band average and of the close's deviation that sets the band
			// widths.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.INT);
			// Multiplier of the close's deviation for the inner pair of bands. The outer pair uses
			// Pz2.
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.INT);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.INT);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INT);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INT);
			// Zero makes the shifted close series all NaN. One uses the close from KijunPeriod
			// bars ahead.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INT);
			// Selects the bar-colouring rule. Values 1 to 21 read the money-flow flags, 22 and 23
			// compare the close with average pairs, and any other value leaves every bar-colouring
			// series NaN.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.INT);
			// Chooses the flag family for DALDARA 1 to 21: 1 for the sign flags, 2 for the flags
			// that compare each ratio with its own average. Modes 22 and 23 ignore it.
			AddParam("AB", "2", "1", "2", "", FormulaParamType.INT);
			// Period of the first money-flow ratio. Ratio k, counting from 0, uses BL + k*Inc, so
			// with the defaults 3 and 3 the twenty periods run 3, 6, ..., 60.
			AddParam("BL", "3", "2", "100", "", FormulaParamType.INT);
			AddParam("Inc", "3", "2", "100", "", FormulaParamType.INT);
			// EMA period that smooths each money-flow ratio for the B flags.
			AddParam("AvgPeriod", "2", "0", "100", "", FormulaParamType.INT);
		}

		/// <summary>
		/// Builds all series in dependency order and returns the drawable ones. Later steps reuse
		/// Total, the Val lines, PLmn/PLmx, MnTK/MxTK and the money-flow flags, so their
		/// definitions must stay ahead of their uses.
		/// </summary>
		public override FormulaPackage Run ( DataProvider.IDataProvider DP ) {
			// The provider is stored before any expression reads price data.
			DataProvider = DP;
			// Mid band: BBN-bar average of (H+L+C)/3, shifted so each bar shows the previous bar's
			// average. The deviation below uses the close and is not shifted.
			var BB = REF(MA(( H + L + C) / 3, BBN),1) ;
			BB.Name = "MID";
			BB.SetAttrs("Width3,ColorBlue");
			// Bands sit at mid ± Pz times the population deviation of the close. With mid 100,
			// deviation 2, Pz1 1 and Pz2 2 the lines are HL 102, LL 98, HL2 104 and LL2 96.
			var BBHigh = BB + PZ1 * STDP(CLOSE, BBN);
			BBHigh.Name = "HL";
			BBHigh.SetAttrs("Width2,ColorBlack");
			var BBLow = BB - PZ1 * STDP(CLOSE, BBN);
			BBLow.Name = "LL";
			BBLow.SetAttrs("Width2,ColorBlack");
			var BBHigh2 = BB + PZ2 * STDP(CLOSE, BBN);
			BBHigh2.Name = "HL2";
			BBHigh2.SetAttrs("Width2,ColorBlack");
			var BBLow2 = BB - PZ2 * STDP(CLOSE, BBN);
			BBLow2.Name = "LL2";
			BBLow2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE( BB ,false);
			SETTEXTVISIBLE( BBHigh ,false);
			SETTEXTVISIBLE( BBLow ,false);
			SETTEXTVISIBLE( BBHigh2 ,false);
			SETTEXTVISIBLE( BBLow2 ,false);
			// Midpoint of the highest high and the lowest low over TenkanPeriod bars. With a 9-bar
			// high of 110 and low of 100 it is 105.
			var TenKan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
				TenKan.Name = "Tenkan";
				TenKan.SetAttrs("ColorCyan");
			// Same midpoint over KijunPeriod bars. With Tenkan it sets MnTK and MxTK for mode 23
			// and feeds the ranking.
			var KiJun = ( HHV( H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
				KiJun.Name = "Kijun";
				KiJun.SetAttrs("ColorMagenta");
			var Chikou = IF(CHIKOU_PLT == 0,double.NaN,REF(C,-KIJUNPERIOD));
				Chikou.Name = "Chikou";
				Chikou.SetAttrs("ColorBlack");
			// Average of Tenkan and Kijun, shifted so bar t shows the value computed KijunPeriod
			// bars earlier.
			var SenkouA = REF((TenKan + KiJun)/2, KIJUNPERIOD);
				SenkouA.Name = "SenkouA";
				SenkouA.SetAttrs("colorBlue");
			// Midpoint over twice KijunPeriod bars, 52 with the default, shifted by KijunPeriod
			// like SenkouA.
			var SenkouB = REF(( HHV( H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
				SenkouB.Name = "SenkouB";
				SenkouB.SetAttrs("Colorred");
			// Lower and upper of Tenkan and Kijun. Mode 23 uses these as its gold band.
			var MnTK = MIN( TenKan, KiJun );
				MnTK.Name = "MnTK";
			var MxTK = MAX( TenKan, KiJun);
				MxTK.Name = "MxTK";
			var BLTK = TenKan >= KiJun;
				BLTK.Name = "BLTK";
			var BRTK = TenKan < KiJun ;
				BRTK.Name = "BRTK";
			// SMA1 to SMA5 alias the five lines being ranked: close, Tenkan, Kijun, SenkouA,
			// SenkouB. Every condition below tests one strict order of these five.
			var SMA1 = CLOSE;
				SMA1.Name = "SMA1";
			var SMA2 = TenKan.Clone(); 
				SMA2.Name = "SMA2";
			var SMA3 =  KiJun.Clone();
				SMA3.Name = "SMA3";
			var SMA4 = SenkouA.Clone();
				SMA4.Name = "SMA4";
			var SMA5 = SenkouB.Clone();
				SMA5.Name = "SMA5";
			// Close above Tenkan above Kijun above SenkouA above SenkouB scores 10. The reverse
			// order scores -10 in M10. Each & is an element-wise AND of the bar conditions, and
			// because every comparison is strict, any tie between two of the five lines makes the
			// chain false.
			var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,10 ,0);
				P10.Name = "P10";
			// Example: close 105, Tenkan 104, Kijun 103, SenkouB 102, SenkouA 101 matches this
			// order, so Con9A is 9 and the other 9-point orders are 0.
			var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,9 , 0);
				Con9A.Name = "Con9A";
			var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,9 , 0);
				Con9B.Name = "Con9B";
			var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5,9 , 0);
				Con9C.Name = "Con9C";
			var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,9 , 0);
				Con9D.Name = "Con9D";
			// Each P or M group adds the fixed scores of its listed orders. A bar that matches
			// none of the listed orders adds 0 here.
			var P9 = ( Con9A + Con9B + Con9C + Con9D ) ;
				P9.Name = "P9";
			var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,8 , 0);
				Con8A.Name = "Con8A";
			var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4,8 , 0);
				Con8B.Name = "Con8B";
			var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5,8 , 0);
				Con8C.Name = "Con8C";
			var P8 = ( Con8A + Con8B + Con8C ) ;
				P8.Name = "P8";
			var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,7 , 0);
				Con7A.Name = "Con7A";
			var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,7 , 0);
				Con7B.Name = "Con7B";
			var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5,7 , 0);
				Con7C.Name = "Con7C";
			var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,7 , 0);
				Con7D.Name = "Con7D";
			var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,7 , 0);
				Con7E.Name = "Con7E";
			var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,7 , 0);
				Con7F.Name = "Con7F";
			var P7 = ( Con7A + Con7B + Con7C + Con7D + Con7E + Con7F );
				P7.Name = "P7";
			var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4,6 , 0);
				Con6A.Name = "Con6A";
			var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,6 , 0);
				Con6B.Name = "Con6B";
			var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4,6 , 0);
				Con6C.Name = "Con6C";
			var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5,6 , 0);
				Con6D.Name = "Con6D";
			var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,6 , 0);
				Con6E.Name = "Con6E";
			var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,6 , 0);
				Con6F.Name = "Con6F";
			var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3,6 , 0);
				Con6G.Name = "Con6G";
			var P6 = ( Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G ) ;
				P6.Name = "P6";
			var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,5 , 0);
				Con5A.Name = "Con5A";
			var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4,5 , 0);
				Con5B.Name = "Con5B";
			var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3,5 , 0);
				Con5C.Name = "Con5C";
			var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5,5 , 0);
				Con5D.Name = "Con5D";
			var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,5 , 0);
				Con5E.Name = "Con5E";
			var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,5 , 0);
				Con5F.Name = "Con5F";
			var P5 = ( Con5A + Con5B + Con5C + Con5D + Con5E + Con5F ) ;
				P5.Name = "P5";
			var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4,4 , 0);
				Con4A.Name = "Con4A";
			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,4 , 0);
				Con4B.Name = "Con4B";
			var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,4 , 0);
				Con4C.Name = "Con4C";
			var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5,4 , 0);
				Con4D.Name = "Con4D";
			var P4 = ( Con4A + Con4B + Con4C + Con4D ) ;
				P4.Name = "P4";
			var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,3 , 0);
				Con3A.Name = "Con3A";
			var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4,3 , 0);
				Con3B.Name = "Con3B";
			var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,3 , 0);
				Con3C.Name = "Con3C";
			var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,3 , 0);
				Con3D.Name = "Con3D";
			var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5,3 , 0);
				Con3E.Name = "Con3E";
			var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2,3 , 0);
				Con3F.Name = "Con3F";
			var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,3 , 0);
				Con3G.Name = "Con3G";
			var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,3 , 0);
				Con3H.Name = "Con3H";
			var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5,3 , 0);
				Con3I.Name = "Con3I";
			var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5,3 , 0);
				Con3J.Name = "Con3J";
			var P3 = ( Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J) ;
				P3.Name = "P3";
			var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,2 , 0);
				Con2A.Name = "Con2A";
			var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,2 , 0);
				Con2B.Name = "Con2B";
			var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2,2 , 0);
				Con2C.Name = "Con2C";
			var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,2 , 0);
				Con2D.Name = "Con2D";
			var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,2 , 0);
				Con2E.Name = "Con2E";
			var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3,2 , 0);
				Con2F.Name = "Con2F";
			var P2 = ( Con2A + Con2B + Con2C + Con2D + Con2E + Con2F ) ;
				P2.Name = "P2";
			var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4,1 , 0);
				Con1A.Name = "Con1A";
			var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,1 , 0);
				Con1B.Name = "Con1B";
			var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,1 , 0);
				Con1C.Name = "Con1C";
			var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2,1 , 0);
				Con1D.Name = "Con1D";
			var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,1 , 0);
				Con1E.Name = "Con1E";
			var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,1 , 0);
				Con1F.Name = "Con1F";
			var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5,1 , 0);
				Con1G.Name = "Con1G";
			var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3,1 , 0);
				Con1H.Name = "Con1H";
			var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5,1 , 0);
				Con1I.Name = "Con1I";
			var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5,1 , 0);
				Con1J.Name = "Con1J";
			var P1 = ( Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J) ;
				P1.Name = "P1";
			// The negative groups mirror the positive ones, scoring -1 to -10 as SenkouB and
			// SenkouA rise toward the top of the order.
			var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4,-1 , 0);
				ConM1A.Name = "ConM1A";
			var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4,-1 , 0);
				ConM1B.Name = "ConM1B";
			var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-1 , 0);
				ConM1C.Name = "ConM1C";
			var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3,-1 , 0);
				ConM1D.Name = "ConM1D";
			var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-1 , 0);
				ConM1E.Name = "ConM1E";
			var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1,-1 , 0);
				ConM1F.Name = "ConM1F";
			var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-1 , 0);
				ConM1G.Name = "ConM1G";
			var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-1 , 0);
				ConM1H.Name = "ConM1H";
			var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-1 , 0);
				ConM1I.Name = "ConM1I";
			var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3,-1 , 0);
				ConM1J.Name = "ConM1J";
			var M1 = ( ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J) ;
				M1.Name = "M1";
			var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3,-2 , 0);
				ConM2A.Name = "ConM2A";
			var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-2 , 0);
				ConM2B.Name = "ConM2B";
			var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1,-2 , 0);
				ConM2C.Name = "ConM2C";
			var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-2 , 0);
				ConM2D.Name = "ConM2D";
			var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2,-2 , 0);
				ConM2E.Name = "ConM2E";
			var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2,-2 , 0);
				ConM2F.Name = "ConM2F";
			var M2 = ( ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F ) ;
				M2.Name = "M2";
			var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4,-3 , 0);
				ConM3A.Name = "ConM3A";
			var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4,-3 , 0);
				ConM3B.Name = "ConM3B";
			var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2,-3 , 0);
				ConM3C.Name = "ConM3C";
			var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-3 , 0);
				ConM3D.Name = "ConM3D";
			var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-3 , 0);
				ConM3E.Name = "ConM3E";
			var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3,-3 , 0);
				ConM3F.Name = "ConM3F";
			var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-3 , 0);
				ConM3G.Name = "ConM3G";
			var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-3 , 0);
				ConM3H.Name = "ConM3H";
			var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3,-3 , 0);
				ConM3I.Name = "ConM3I";
			var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1,-3 , 0);
				ConM3J.Name = "ConM3J";
			var M3 = ( ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J) ;
				M3.Name = "M3";
			var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4,-4 , 0);
				ConM4A.Name = "ConM4A";
			var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2,-4 , 0);
				ConM4B.Name = "ConM4B";
			var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-4 , 0);
				ConM4C.Name = "ConM4C";
			var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1,-4 , 0);
				ConM4D.Name = "ConM4D";
			var M4 = ( ConM4A + ConM4B + ConM4C + ConM4D ) ;
				M4.Name = "M4";
			var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2,-5 , 0);
				ConM5A.Name = "ConM5A";
			var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-5 , 0);
				ConM5B.Name = "ConM5B";
			var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3,-5 , 0);
				ConM5C.Name = "ConM5C";
			var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-5 , 0);
				ConM5D.Name = "ConM5D";
			var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-5 , 0);
				ConM5E.Name = "ConM5E";
			var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1,-5 , 0);
				ConM5F.Name = "ConM5F";
			var M5 = ( ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F ) ;
				M5.Name = "M5";
			var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1,-6 , 0);
				ConM6A.Name = "ConM6A";
			var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-6 , 0);
				ConM6B.Name = "ConM6B";
			var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-6 , 0);
				ConM6C.Name = "ConM6C";
			var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3,-6 , 0);
				ConM6D.Name = "ConM6D";
			var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-6 , 0);
				ConM6E.Name = "ConM6E";
			var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2,-6 , 0);
				ConM6F.Name = "ConM6F";
			var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-6 , 0);
				ConM6G.Name = "ConM6G";
			var M6 = ( ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G ) ;
				M6.Name = "M6";
			var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1,-7 , 0);
				ConM7A.Name = "ConM7A";
			var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1,-7 , 0);
				ConM7B.Name = "ConM7B";
			var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-7 , 0);
				ConM7C.Name = "ConM7C";
			var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2,-7 , 0);
				ConM7D.Name = "ConM7D";
			var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3,-7 , 0);
				ConM7E.Name = "ConM7E";
			var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1,-7 , 0);
				ConM7F.Name = "ConM7F";
			var M7 = ( ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F ) ;
				M7.Name = "M7";
			var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2,-8 , 0);
				ConM8A.Name = "ConM8A";
			var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-8 , 0);
				ConM8B.Name = "ConM8B";
			var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-8 , 0);
				ConM8C.Name = "ConM8C";
			var M8 = ( ConM8A + ConM8B + ConM8C ) ;
				M8.Name = "M8";
			var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1,-9 , 0);
				ConM9A.Name = "ConM9A";
			var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1,-9 , 0);
				ConM9B.Name = "ConM9B";
			var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2,-9 , 0);
				ConM9C.Name = "ConM9C";
			var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-9 , 0);
				ConM9D.Name = "ConM9D";
			var M9 = ( ConM9A + ConM9B + ConM9C + ConM9D ) ;
				M9.Name = "M9";
			// SenkouB above SenkouA above Kijun above Tenkan above close, the fully reversed
			// order, scores -10.
			var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1,-10 , 0);
				M10.Name = "M10";
			// Sum of all twenty groups. A bar with a tie among the five lines, or one that matches
			// no listed order, totals 0, and the band stack below then takes its Total >= 0 side.
			var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
			var OldTotal = REF(Total , 1);
				OldTotal.Name = "RT";
				OldTotal.SetAttrs("width2,ColorBlue");
			// 20-bar average of the two-bar range, the highest of the last 2 highs minus the
			// lowest of the last 2 lows.
			var AVTR = MA(HHV( H , 2 ) - LLV( L , 2 ) , 20);
				AVTR.Name = "AVTR";
			// Deviation of the same two-bar range over 20 bars. It spaces the seven band lines one
			// deviation apart.
			var SD = STD( HHV(H,2) - LLV(L,2) , 20 );
				SD.Name = "SD";
			// The BLV lines are 20-bar highest values of H minus AVTR, offset by k times SD for k
			// from -3 (BLV7) to +3 (BLV1). With H 50, AVTR 2 and SD 0.5 held steady this gives
			// BLV7 46.5, BLV4 48 and BLV1 49.5.
			var BLV7 = HHV( ( H - AVTR - 3*SD ) , 20 );
				BLV7.Name = "BLV7";
			// The BrV lines mirror the BLV lines: 20-bar lowest values of L plus AVTR, with the
			// same offsets reversed. With L 48, AVTR 2 and SD 0.5 held steady this gives BrV7
			// 51.5, BrV4 50 and BrV1 48.5.
			var BrV7 = LLV( ( L + AVTR + 3*SD ) , 20 );
				BrV7.Name = "BrV7";
			var BLV6 = HHV( ( H - AVTR - 2*SD ) , 20 );
				BLV6.Name = "BLV6";
			var BrV6 = LLV( ( L + AVTR + 2*SD ) , 20 );
				BrV6.Name = "BrV6";
			var BLV5 = HHV( ( H - AVTR - SD ) , 20 );
				BLV5.Name = "BLV5";
			var BrV5 = LLV( ( L + AVTR + SD ) , 20 );
				BrV5.Name = "BrV5";
			var BLV4 = HHV( ( H - AVTR ) , 20 );
				BLV4.Name = "BLV4";
			var BrV4 = LLV( ( L + AVTR ) , 20 );
				BrV4.Name = "BrV4";
			var BLV3 = HHV( ( H - AVTR + SD ) , 20 );
				BLV3.Name = "BLV3";
			var BrV3 = LLV( ( L + AVTR - SD ) , 20 );
				BrV3.Name = "BrV3";
			var BLV2 = HHV( ( H - AVTR + 2*SD ) , 20 );
				BLV2.Name = "BLV2";
			var BrV2 = LLV( ( L + AVTR - 2*SD ) , 20 );
				BrV2.Name = "BrV2";
			var BLV1 = HHV( ( H - AVTR + 3*SD ) , 20 );
				BLV1.Name = "BLV1";
			var BrV1 = LLV( ( L + AVTR - 3*SD ) , 20 );
				BrV1.Name = "BrV1";
			// On each bar every Val line takes the BLV value when Total is zero or more and the
			// BrV value otherwise. All seven lines therefore switch side together on the bar where
			// Total changes sign.
			var Val7 = IF((Total >= 0) , BLV7, BrV7);
				Val7.Name = "Val7";
				Val7.SetAttrs("ColorBlack");
			var Val6 = IF((Total >= 0) , BLV6, BrV6 );
				Val6.Name = "Val6";
				Val6.SetAttrs("ColorBlue");
			var Val5 = IF((Total >= 0) , BLV5, BrV5 );
				Val5.Name = "Val5";
				Val5.SetAttrs("ColorCyan");
			var Val4 = IF((Total >= 0) , BLV4, BrV4 );
				Val4.Name = "Val4";
				Val4.SetAttrs("ColorRed");
			var Val3 = IF((Total >= 0) , BLV3, BrV3 );
				Val3.Name = "Val3";
				Val3.SetAttrs("ColorGreen");
			var Val2 = IF((Total >= 0), BLV2, BrV2 );
				Val2.Name = "Val2";
				Val2.SetAttrs("ColorLime");
			var Val1 = IF((Total >= 0), BLV1, BrV1 );
				Val1.Name = "Val1";
				Val1.SetAttrs("ColorGold");
			// The first argument is the constant 1, so each of the six fills shades the gap
			// between two adjacent Val lines on every bar.
			var RGN8 = FILLRGN( 1, Val1, Val2);
				RGN8.SetAttrs("Brush#45FFD700");
			var RGN7 =FILLRGN( 1, Val2, Val3);
				RGN7.SetAttrs("Brush#55ADFF2F");
			var RGN6 = FILLRGN( 1, Val3, Val4);
				RGN6.SetAttrs("Brush#35008000");
			var RGN5 = FILLRGN( 1, Val4, Val5);
				RGN5.SetAttrs("Brush#30FF0000");
			var RGN3 = FILLRGN( 1, Val5, Val6);
				RGN3.SetAttrs("Brush#2000FFFF");
			var RGN2 = FILLRGN( 1, Val6, Val7);
				RGN2.SetAttrs("Brush#30D3D3D3");
			SETTEXTVISIBLE( Val7 ,false);
			SETTEXTVISIBLE( Val6 ,false);
			SETTEXTVISIBLE( Val5 ,false);
			SETTEXTVISIBLE( Val4 ,false);
			SETTEXTVISIBLE( Val3 ,false);
			SETTEXTVISIBLE( Val2 ,false);
			SETTEXTVISIBLE( Val1 ,false);
			// 3-bar typical-price average shifted one bar. DD1 shifts it one bar more, so the pair
			// compares the averages ending one and two bars back.
			var DD = REF( MA( (H+L+C)/3, 3 ), 1 );
				DD.Name = "DD";
				DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF( DD, 1 );
				DD1.Name = "DD1";
				DD1.SetAttrs("Width2,ColorDarkGreen");
			// 15-bar typical-price average with the same one-bar shift.
			var WD = REF( MA( (H+L+C)/3, 15 ), 1 );
				WD.Name = "WD";
				WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of the two short averages. Mode 22 uses them as its gold band.
			var PLmx = MAX( DD, DD1 );
				PLmx.Name = "PLmx";
			var PLmn = MIN( DD, DD1 );
				PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD ,false);
			SETTEXTVISIBLE(DD1 ,false);
			SETTEXTVISIBLE(WD ,false);
			// Each condition picks the bars where one fill is drawn: DD above DD1 for one brush,
			// below for the other. On a bar where they are equal neither fill is drawn.
			var RGN1 = FILLRGN( DD > DD1, DD, DD1);
				RGN1.SetAttrs("Brush#5000FF00");
			var RGN4 = FILLRGN( DD < DD1, DD, DD1);
				RGN4.SetAttrs("Brush#80008000");
			// High and low widened to include the previous close, so a gap between bars counts
			// toward the range TR.
			var TRH = MAX(HIGH , REF(CLOSE , 1));
				TRH.Name = "TRH";
			var TRL = MIN(LOW , REF(CLOSE, 1));
				TRL.Name = "TRL";
			var TR = TRH - TRL;
				TR.Name = "TR";
			// Money-flow volume: (2*close - TRL - TRH) / TR times volume, from -volume at TRL to
			// +volume at TRH. Example: TRH 12, TRL 10, close 11.5 and volume 1000 give (1.5 - 0.5)
			// / 2 * 1000 = 500. When TR is 0, close equals both ends, so the numerator is 0 and
			// the 999999 divisor only avoids dividing by zero.
			var ADV = ( CLOSE - TRL - ( TRH - CLOSE ) ) / ( IF( TR == 0, 999999, TR ) ) * VOLUME;
				ADV.Name = "ADV";
			// Weighted-average money flow divided by weighted-average volume over BL bars. If the
			// weighted volume is 0 the ratio is 0. With volumes never negative the ratio stays
			// between -1 and 1.
			var TMFa = IF(WMA(VOLUME, BL) == 0, 0, WMA(ADV, BL) / WMA(VOLUME, BL));
				TMFa.Name = "TMFa";
			// EMA of the ratio over AvgPeriod. The B flags compare each ratio with its own
			// smoothed value.
			var TMFAa = EMA(TMFa, AVGPERIOD);
				TMFAa.Name = "TMFAa";
			// The same ratio over BL + 1*Inc bars. Each later letter adds one more Inc, up to BL +
			// 19*Inc for TMFt.
			var TMFb = IF(WMA(VOLUME, BL + 1 * INC) == 0, 0, WMA(ADV, BL + 1 * INC) / WMA(VOLUME, BL + 1 * INC));
				TMFb.Name = "TMFb";
			var TMFAb = EMA(TMFb, AVGPERIOD);
				TMFAb.Name = "TMFAb";
			var TMFc = IF(WMA(VOLUME, BL + 2 * INC) == 0, 0, WMA(ADV, BL + 2 * INC) / WMA(VOLUME, BL + 2 * INC));
				TMFc.Name = "TMFc";
			var TMFAc = EMA(TMFc, AVGPERIOD);
				TMFAc.Name = "TMFAc";
			var TMFd = IF(WMA(VOLUME, BL + 3 * INC) == 0, 0, WMA(ADV, BL + 3 * INC) / WMA(VOLUME, BL + 3 * INC));
				TMFd.Name = "TMFd";
			var TMFAd = EMA(TMFd, AVGPERIOD);
				TMFAd.Name = "TMFAd";
			var TMFe = IF(WMA(VOLUME, BL + 4 * INC) == 0, 0, WMA(ADV, BL + 4 * INC) / WMA(VOLUME, BL + 4 * INC));
				TMFe.Name = "TMFe";
			var TMFAe = EMA(TMFe, AVGPERIOD);
				TMFAe.Name = "TMFAe";
			var TMFf = IF(WMA(VOLUME, BL + 5 * INC) == 0, 0, WMA(ADV, BL + 5 * INC) / WMA(VOLUME, BL + 5 * INC));
				TMFf.Name = "TMFf";
			var TMFAf = EMA(TMFf, AVGPERIOD);
				TMFAf.Name = "TMFAf";
			var TMFg = IF(WMA(VOLUME, BL + 6 * INC) == 0, 0, WMA(ADV, BL + 6 * INC) / WMA(VOLUME, BL + 6 * INC));
				TMFg.Name = "TMFg";
			var TMFAg = EMA(TMFg, AVGPERIOD);
				TMFAg.Name = "TMFAg";
			var TMFh = IF(WMA(VOLUME, BL + 7 * INC) == 0, 0, WMA(ADV, BL + 7 * INC) / WMA(VOLUME, BL + 7 * INC));
				TMFh.Name = "TMFh";
			var TMFAh = EMA(TMFh, AVGPERIOD);
				TMFAh.Name = "TMFAh";
			var TMFi = IF(WMA(VOLUME, BL + 8 * INC) == 0, 0, WMA(ADV, BL + 8 * INC) / WMA(VOLUME, BL + 8 * INC));
				TMFi.Name = "TMFi";
			var TMFAi = EMA(TMFi, AVGPERIOD);
				TMFAi.Name = "TMFAi";
			var TMFj = IF(WMA(VOLUME, BL + 9 * INC) == 0, 0, WMA(ADV, BL + 9 * INC) / WMA(VOLUME, BL + 9 * INC));
				TMFj.Name = "TMFj";
			var TMFAj = EMA(TMFj, AVGPERIOD);
				TMFAj.Name = "TMFAj";
			var TMFk = IF(WMA(VOLUME, BL + 10 * INC) == 0, 0, WMA(ADV, BL + 10 * INC) / WMA(VOLUME, BL + 10 * INC));
				TMFk.Name = "TMFk";
			var TMFAk = EMA(TMFk, AVGPERIOD);
				TMFAk.Name = "TMFAk";
			var TMFl = IF(WMA(VOLUME, BL + 11 * INC) == 0, 0, WMA(ADV, BL + 11 * INC) / WMA(VOLUME, BL + 11 * INC));
				TMFl.Name = "TMFl";
			var TMFAl = EMA(TMFl, AVGPERIOD);
				TMFAl.Name = "TMFAl";
			var TMFm = IF(WMA(VOLUME, BL + 12 * INC) == 0, 0, WMA(ADV, BL + 12 * INC) / WMA(VOLUME, BL + 12 * INC));
				TMFm.Name = "TMFm";
			var TMFAm = EMA(TMFm, AVGPERIOD);
				TMFAm.Name = "TMFAm";
			var TMFn = IF(WMA(VOLUME, BL + 13 * INC) == 0, 0, WMA(ADV, BL + 13 * INC) / WMA(VOLUME, BL + 13 * INC));
				TMFn.Name = "TMFn";
			var TMFAn = EMA(TMFn, AVGPERIOD);
				TMFAn.Name = "TMFAn";
			var TMFo = IF(WMA(VOLUME, BL + 14 * INC) == 0, 0, WMA(ADV, BL + 14 * INC) / WMA(VOLUME, BL + 14 * INC));
				TMFo.Name = "TMFo";
			var TMFAo = EMA(TMFo, AVGPERIOD);
				TMFAo.Name = "TMFAo";
			var TMFp = IF(WMA(VOLUME, BL + 15 * INC) == 0, 0, WMA(ADV, BL + 15 * INC) / WMA(VOLUME, BL + 15 * INC));
				TMFp.Name = "TMFp";
			var TMFAp = EMA(TMFp, AVGPERIOD);
				TMFAp.Name = "TMFAp";
			var TMFq = IF(WMA(VOLUME, BL + 16 * INC) == 0, 0, WMA(ADV, BL + 16 * INC) / WMA(VOLUME, BL + 16 * INC));
				TMFq.Name = "TMFq";
			var TMFAq = EMA(TMFq, AVGPERIOD);
				TMFAq.Name = "TMFAq";
			var TMFr = IF(WMA(VOLUME, BL + 17 * INC) == 0, 0, WMA(ADV, BL + 17 * INC) / WMA(VOLUME, BL + 17 * INC));
				TMFr.Name = "TMFr";
			var TMFAr = EMA(TMFr, AVGPERIOD);
				TMFAr.Name = "TMFAr";
			var TMFs = IF(WMA(VOLUME, BL + 18 * INC) == 0, 0, WMA(ADV, BL + 18 * INC) / WMA(VOLUME, BL + 18 * INC));
				TMFs.Name = "TMFs";
			var TMFAs = EMA(TMFs, AVGPERIOD);
				TMFAs.Name = "TMFAs";
			var TMFt = IF(WMA(VOLUME, BL + 19 * INC) == 0, 0, WMA(ADV, BL + 19 * INC) / WMA(VOLUME, BL + 19 * INC));
				TMFt.Name = "TMFt";
			var TMFAt = EMA(TMFt, AVGPERIOD);
				TMFAt.Name = "TMFAt";
			// The A flags are 1 when the ratio is zero or above. The B flags are 1 when the ratio
			// is at or above its EMA. Flag n uses the ratio with period BL + (n-1)*Inc.
			var A1 = IF(TMFa >= 0,1,0);
				A1.Name = "A1";
			var B1 = IF(TMFa >= TMFAa,1,0);
				B1.Name = "B1";
			var A2 = IF(TMFb >= 0,1,0);
				A2.Name = "A2";
			var B2 = IF(TMFb >= TMFAb,1,0);
				B2.Name = "B2";
			var A3 = IF(TMFc >= 0,1,0);
				A3.Name = "A3";
			var B3 = IF(TMFc >= TMFAc,1,0);
				B3.Name = "B3";
			var A4 = IF(TMFd >= 0,1,0);
				A4.Name = "A4";
			var B4 = IF(TMFd >= TMFAd,1,0);
				B4.Name = "B4";
			var A5 = IF(TMFe >= 0,1,0);
				A5.Name = "A5";
			var B5 = IF(TMFe >= TMFAe,1,0);
				B5.Name = "B5";
			var A6 = IF(TMFf >= 0,1,0);
				A6.Name = "A6";
			var B6 = IF(TMFf >= TMFAf,1,0);
				B6.Name = "B6";
			var A7 = IF(TMFg >= 0,1,0);
				A7.Name = "A7";
			var B7 = IF(TMFg >= TMFAg,1,0);
				B7.Name = "B7";
			var A8 = IF(TMFh >= 0,1,0);
				A8.Name = "A8";
			var B8 = IF(TMFh >= TMFAh,1,0);
				B8.Name = "B8";
			var A9 = IF(TMFi >= 0,1,0);
				A9.Name = "A9";
			var B9 = IF(TMFi >= TMFAi,1,0);
				B9.Name = "B9";
			var A10 = IF(TMFj >= 0,1,0);
				A10.Name = "A10";
			var B10 = IF(TMFj >= TMFAj,1,0);
				B10.Name = "B10";
			var A11 = IF(TMFk >= 0,1,0);
				A11.Name = "A11";
			var B11 = IF(TMFk >= TMFAk,1,0);
				B11.Name = "B11";
			var A12 = IF(TMFl >= 0,1,0);
				A12.Name = "A12";
			var B12 = IF(TMFl >= TMFAl,1,0);
				B12.Name = "B12";
			var A13 = IF(TMFm >= 0,1,0);
				A13.Name = "A13";
			var B13 = IF(TMFm >= TMFAm,1,0);
				B13.Name = "B13";
			var A14 = IF(TMFn >= 0,1,0);
				A14.Name = "A14";
			var B14 = IF(TMFn >= TMFAn,1,0);
				B14.Name = "B14";
			var A15 = IF(TMFo >= 0,1,0);
				A15.Name = "A15";
			var B15 = IF(TMFo >= TMFAo,1,0);
				B15.Name = "B15";
			var A16 = IF(TMFp >= 0,1,0);
				A16.Name = "A16";
			var B16 = IF(TMFp >= TMFAp,1,0);
				B16.Name = "B16";
			var A17 = IF(TMFq >= 0,1,0);
				A17.Name = "A17";
			var B17 = IF(TMFq >= TMFAq,1,0);
				B17.Name = "B17";
			var A18 = IF(TMFr >= 0,1,0);
				A18.Name = "A18";
			var B18 = IF(TMFr >= TMFAr,1,0);
				B18.Name = "B18";
			var A19 = IF(TMFs >= 0,1,0);
				A19.Name = "A19";
			var B19 = IF(TMFs >= TMFAs,1,0);
				B19.Name = "B19";
			var A20 = IF(TMFt >= 0,1,0);
				A20.Name = "A20";
			var B20 = IF(TMFt >= TMFAt,1,0);
				B20.Name = "B20";
			// Number of A flags set, times 5, so the value runs from 0 to 100 in steps of 5.
			// Thirteen ratios at or above zero give 65.
			var TotalA = ( A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18+ A19 + A20) * 5  ;
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorBlack");
			// Same count for the B flags. Mode 1 with AB 2 compares it with the previous bar.
			var TotalB = ( B1 + B2 + B3 + B4 +B5 + B6 + B7 + B8 + B9 + B10 + B11 + B12 + B13 + B14 + B15 + B16 + B17 + B18+ B19 + B20) * 5 ;
				TotalB.Name = "TotalB";
				TotalB.SetAttrs("Width2,ColorBlack");
			// Exactly one of the pair holds on a bar where both closes are numbers. An unchanged
			// close counts as up.
			var Closeup = CLOSE >= REF( CLOSE, 1 );
				Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF( CLOSE, 1 );
				CloseDn.Name = "CloseDn";

			// DALDARA picks the rule and AB picks the flag family: AB 1 uses the A flags and AB 2 uses
			// the B flags. DALDARA 1 compares the total with the previous bar, and DALDARA n from 2 to 21
			// reads flag n-1, whose period is BL + (n-2)*INC.
			var AA9 = IF((DALDARA == 1 & AB == 1) & (TotalA < REF(TotalA , 1)) & Closeup, STOCK,IF((DALDARA == 2 & AB == 1) & (A1 == 0) & Closeup , STOCK , IF((DALDARA == 3 & AB == 1) & (A2 == 0) & Closeup , STOCK , IF((DALDARA == 4 & AB == 1) & (A3 == 0) & Closeup , STOCK, IF((DALDARA == 5 & AB == 1) & (A4 == 0) & Closeup , STOCK , IF((DALDARA == 6 & AB == 1) & (A5 == 0) & Closeup , STOCK , IF((DALDARA == 7 & AB == 1) & (A6 == 0) & Closeup , STOCK , IF((DALDARA == 8 & AB == 1) & (A7 == 0) & Closeup , STOCK , IF((DALDARA == 9 & AB == 1) & (A8 == 0) & Closeup , STOCK , IF((DALDARA == 10 & AB == 1) & (A9 == 0) & Closeup , STOCK , IF((DALDARA == 11 & AB == 1) & (A10 == 0) & Closeup , STOCK , IF((DALDARA == 12 & AB == 1) & (A11 == 0) & Closeup , STOCK , IF((DALDARA == 13 & AB == 1) & (A12 == 0) & Closeup , STOCK , IF((DALDARA == 14 & AB == 1) & (A13 == 0) & Closeup , STOCK , IF((DALDARA == 15 & AB == 1) & (A14 == 0) & Closeup , STOCK , IF((DALDARA == 16 & AB == 1) & (A15 == 0) & Closeup , STOCK , IF((DALDARA == 17 & AB == 1) & (A16 == 0) & Closeup , STOCK , IF((DALDARA == 18 & AB == 1) & (A17 == 0) & Closeup , STOCK , IF((DALDARA == 19 & AB == 1) & (A18 == 0) & Closeup , STOCK , IF((DALDARA == 20 & AB == 1) & (A19 == 0) & Closeup , STOCK , IF( (DALDARA == 21 & AB == 1) & (A20 == 0) & Closeup , STOCK,double.NaN)))))))))))))))))))));
				// At most one branch of the nest can match, because it holds a single DALDARA
				// value. A match draws the bar, and no match leaves NaN, so no bar is drawn.
				// Example with defaults BL 3 and Inc 3: DALDARA 4 and AB 1 read A3, the 9-bar
				// ratio, and if it is negative on an up-close bar this series draws it. The
				// plotted name differs from the variable name.
				AA9.Name = "AA1";
				AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same selection as AA9 but on down-close bars, drawn with a filled dark-red brush.
			var AA10 = IF((DALDARA == 1 & AB == 1) & (TotalA < REF(TotalA , 1)) & CloseDn, STOCK,IF((DALDARA == 2 & AB == 1) & (A1 == 0) & CloseDn , STOCK , IF((DALDARA == 3 & AB == 1) & (A2 == 0) & CloseDn , STOCK , IF((DALDARA == 4 & AB == 1) & (A3 == 0) & CloseDn , STOCK, IF((DALDARA == 5 & AB == 1) & (A4 == 0) & CloseDn , STOCK , IF((DALDARA == 6 & AB == 1) & (A5 == 0) & CloseDn , STOCK , IF((DALDARA == 7 & AB == 1) & (A6 == 0) & CloseDn , STOCK , IF((DALDARA == 8 & AB == 1) & (A7 == 0) & CloseDn , STOCK , IF((DALDARA == 9 & AB == 1) & (A8 == 0) & CloseDn , STOCK , IF((DALDARA == 10 & AB == 1) & (A9 == 0) & CloseDn , STOCK , IF((DALDARA == 11 & AB == 1) & (A10 == 0) & CloseDn , STOCK , IF((DALDARA == 12 & AB == 1) & (A11 == 0) & CloseDn , STOCK , IF((DALDARA == 13 & AB == 1) & (A12 == 0) & CloseDn , STOCK , IF((DALDARA == 14 & AB == 1) & (A13 == 0) & CloseDn , STOCK, IF((DALDARA == 15 & AB == 1) & (A14 == 0) & CloseDn , STOCK , IF((DALDARA == 16 & AB == 1) & (A15 == 0) & CloseDn , STOCK , IF((DALDARA == 17 & AB == 1) & (A16 == 0) & CloseDn , STOCK , IF((DALDARA == 18 & AB == 1) & (A17 == 0) & CloseDn , STOCK , IF((DALDARA == 19 & AB == 1) & (A18 == 0) & CloseDn , STOCK , IF((DALDARA == 20 & AB == 1) & (A19 == 0) & CloseDn , STOCK , IF( (DALDARA == 21 & AB == 1) & (A20 == 0) & CloseDn , STOCK,double.NaN)))))))))))))))))))));
				AA10.Name = "AA2";
				AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Opposite case: mode 1 needs TotalA at or above the previous bar, and modes 2 to 21
			// need the chosen A flag set. Together with AA9, AA10 and AA4, each bar in these modes
			// lands in exactly one of the four.
			var AA3 = IF((DALDARA == 1 & AB == 1) & (TotalA >= REF(TotalA , 1)) & Closeup, STOCK,IF((DALDARA == 2 & AB == 1) & (A1 == 1) & Closeup , STOCK , IF((DALDARA == 3 & AB == 1) & (A2 == 1) & Closeup , STOCK , IF((DALDARA == 4 & AB == 1) & (A3 == 1) & Closeup , STOCK, IF((DALDARA == 5 & AB == 1) & (A4 == 1) & Closeup , STOCK , IF((DALDARA == 6 & AB == 1) & (A5 == 1) & Closeup , STOCK , IF((DALDARA == 7 & AB == 1) & (A6 == 1) & Closeup , STOCK , IF((DALDARA == 8 & AB == 1) & (A7 == 1) & Closeup , STOCK , IF((DALDARA == 9 & AB == 1) & (A8 == 1) & Closeup , STOCK , IF((DALDARA == 10 & AB == 1) & (A9 == 1) & Closeup , STOCK , IF((DALDARA == 11 & AB == 1) & (A10 == 1) & Closeup , STOCK , IF((DALDARA == 12 & AB == 1) & (A11 == 1) & Closeup , STOCK , IF((DALDARA == 13 & AB == 1) & (A12 == 1) & Closeup , STOCK , IF((DALDARA == 14 & AB == 1) & (A13 == 1) & Closeup , STOCK, IF((DALDARA == 15 & AB == 1) & (A14 == 1) & Closeup , STOCK , IF((DALDARA == 16 & AB == 1) & (A15 == 1) & Closeup , STOCK , IF((DALDARA == 17 & AB == 1) & (A16 == 1) & Closeup , STOCK , IF((DALDARA == 18 & AB == 1) & (A17 == 1) & Closeup , STOCK , IF((DALDARA == 19 & AB == 1) & (A18 == 1) & Closeup , STOCK , IF((DALDARA == 20 & AB == 1) & (A19 == 1) & Closeup , STOCK , IF( (DALDARA == 21 & AB == 1) & (A20 == 1) & Closeup , STOCK,double.NaN)))))))))))))))))))));
				AA3.Name = "AA3";
				AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Set flag, or a TotalA that did not fall, on a down-close bar, drawn with a blue
			// brush.
			var AA4 = IF((DALDARA == 1 & AB == 1) & (TotalA >= REF(TotalA , 1)) & CloseDn, STOCK,IF((DALDARA == 2 & AB == 1) & (A1 == 1) & CloseDn , STOCK , IF((DALDARA == 3 & AB == 1) & (A2 == 1) & CloseDn , STOCK , IF((DALDARA == 4 & AB == 1) & (A3 == 1) & CloseDn , STOCK, IF((DALDARA == 5 & AB == 1) & (A4 == 1) & CloseDn , STOCK , IF((DALDARA == 6 & AB == 1) & (A5 == 1) & CloseDn , STOCK , IF((DALDARA == 7 & AB == 1) & (A6 == 1) & CloseDn , STOCK , IF((DALDARA == 8 & AB == 1) & (A7 == 1) & CloseDn , STOCK , IF((DALDARA == 9 & AB == 1) & (A8 == 1) & CloseDn , STOCK , IF((DALDARA == 10 & AB == 1) & (A9 == 1) & CloseDn , STOCK , IF((DALDARA == 11 & AB == 1) & (A10 == 1) & CloseDn , STOCK , IF((DALDARA == 12 & AB == 1) & (A11 == 1) & CloseDn , STOCK , IF((DALDARA == 13 & AB == 1) & (A12 == 1) & CloseDn , STOCK , IF((DALDARA == 14 & AB == 1) & (A13 == 1) & CloseDn , STOCK, IF((DALDARA == 15 & AB == 1) & (A14 == 1) & CloseDn , STOCK , IF((DALDARA == 16 & AB == 1) & (A15 == 1) & CloseDn , STOCK , IF((DALDARA == 17 & AB == 1) & (A16 == 1) & CloseDn , STOCK , IF((DALDARA == 18 & AB == 1) & (A17 == 1) & CloseDn , STOCK , IF((DALDARA == 19 & AB == 1) & (A18 == 1) & CloseDn , STOCK , IF((DALDARA == 20 & AB == 1) & (A19 == 1) & CloseDn , STOCK , IF( (DALDARA == 21 & AB == 1) & (A20 == 1) & CloseDn , STOCK,double.NaN)))))))))))))))))))));
				AA4.Name = "AA4";
				AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			SETTEXTVISIBLE( AA9 , false ) ;
			SETTEXTVISIBLE( AA10 , false ) ;
			SETTEXTVISIBLE( AA3 , false ) ;
			SETTEXTVISIBLE( AA4 , false ) ;
			// Same four-way split as the A family, but gated on AB 2 and reading TotalB and the B
			// flags. A bar whose ratio is below its EMA goes to this series or AA2, depending on
			// the close's direction.
			var AA1 = IF((DALDARA == 1 & AB == 2) & (TotalB < REF(TotalB , 1)) & Closeup, STOCK,IF((DALDARA == 2 & AB == 2) & (B1 == 0) & Closeup , STOCK , IF((DALDARA == 3 & AB == 2) & (B2 == 0) & Closeup , STOCK , IF((DALDARA == 4 & AB == 2) & (B3 == 0) & Closeup , STOCK, IF((DALDARA == 5 & AB == 2) & (B4 == 0) & Closeup , STOCK , IF((DALDARA == 6 & AB == 2) & (B5 == 0) & Closeup , STOCK , IF((DALDARA == 7 & AB == 2) & (B6 == 0) & Closeup , STOCK , IF((DALDARA == 8 & AB == 2) & (B7 == 0) & Closeup , STOCK , IF((DALDARA == 9 & AB == 2) & (B8 == 0) & Closeup , STOCK , IF((DALDARA == 10 & AB == 2) & (B9 == 0) & Closeup , STOCK , IF((DALDARA == 11 & AB == 2) & (B10 == 0) & Closeup , STOCK , IF((DALDARA == 12 & AB == 2) & (B11 == 0) & Closeup , STOCK , IF((DALDARA == 13 & AB == 2) & (B12 == 0) & Closeup , STOCK, IF((DALDARA == 14 & AB == 2) & (B13 == 0) & Closeup , STOCK , IF((DALDARA == 15 & AB == 2) & (B14 == 0) & Closeup , STOCK , IF((DALDARA == 16 & AB == 2) & (B15 == 0) & Closeup , STOCK , IF((DALDARA == 17 & AB == 2) & (B16 == 0) & Closeup , STOCK , IF((DALDARA == 18 & AB == 2) & (B17 == 0) & Closeup , STOCK , IF((DALDARA == 19 & AB == 2) & (B18 == 0) & Closeup , STOCK , IF((DALDARA == 20 & AB == 2) & (B19 == 0) & Closeup , STOCK , IF( (DALDARA == 21 & AB == 2) & (B20 == 0) & Closeup , STOCK,double.NaN)))))))))))))))))))));
				AA1.Name = "AA5";
				AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA2 = IF( (DALDARA == 1 & AB == 2) & (TotalB < REF(TotalB , 1)) & CloseDn, STOCK,IF((DALDARA == 2 & AB == 2) & (B1 == 0) & CloseDn , STOCK , IF((DALDARA == 3 & AB == 2) & (B2 == 0) & CloseDn , STOCK , IF((DALDARA == 4 & AB == 2) & (B3 == 0) & CloseDn , STOCK, IF((DALDARA == 5 & AB == 2) & (B4 == 0) & CloseDn , STOCK , IF((DALDARA == 6 & AB == 2) & (B5 == 0) & CloseDn , STOCK , IF((DALDARA == 7 & AB == 2) & (B6 == 0) & CloseDn , STOCK , IF((DALDARA == 8 & AB == 2) & (B7 == 0) & CloseDn , STOCK , IF((DALDARA == 9 & AB == 2) & (B8 == 0) & CloseDn , STOCK , IF((DALDARA == 10 & AB == 2) & (B9 == 0) & CloseDn , STOCK , IF((DALDARA == 11 & AB == 2) & (B10 == 0) & CloseDn , STOCK , IF((DALDARA == 12 & AB == 2) & (B11 == 0) & CloseDn , STOCK , IF((DALDARA == 13 & AB == 2) & (B12 == 0) & CloseDn , STOCK, IF((DALDARA == 14 & AB == 2) & (B13 == 0) & CloseDn , STOCK , IF((DALDARA == 15 & AB == 2) & (B14 == 0) & CloseDn , STOCK , IF((DALDARA == 16 & AB == 2) & (B15 == 0) & CloseDn , STOCK , IF((DALDARA == 17 & AB == 2) & (B16 == 0) & CloseDn , STOCK , IF((DALDARA == 18 & AB == 2) & (B17 == 0) & CloseDn , STOCK , IF((DALDARA == 19 & AB == 2) & (B18 == 0) & CloseDn , STOCK , IF((DALDARA == 20 & AB == 2) & (B19 == 0) & CloseDn , STOCK , IF( (DALDARA == 21 & AB == 2) & (B20 == 0) & CloseDn , STOCK,double.NaN)))))))))))))))))))));
				AA2.Name = "AA6";
				AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// B-family up case: the chosen ratio is at or above its EMA, or TotalB did not fall.
			var AA5 = IF((DALDARA == 1 & AB == 2) & (TotalB >= REF(TotalB , 1)) & Closeup, STOCK,IF((DALDARA == 2 & AB == 2) & (B1 == 1) & Closeup , STOCK , IF((DALDARA == 3 & AB == 2) & (B2 == 1) & Closeup , STOCK , IF((DALDARA == 4 & AB == 2) & (B3 == 1) & Closeup , STOCK, IF((DALDARA == 5 & AB == 2) & (B4 == 1) & Closeup , STOCK , IF((DALDARA == 6 & AB == 2) & (B5 == 1) & Closeup , STOCK , IF((DALDARA == 7 & AB == 2) & (B6 == 1) & Closeup , STOCK , IF((DALDARA == 8 & AB == 2) & (B7 == 1) & Closeup , STOCK , IF((DALDARA == 9 & AB == 2) & (B8 == 1) & Closeup , STOCK , IF((DALDARA == 10 & AB == 2) & (B9 == 1) & Closeup , STOCK , IF((DALDARA == 11 & AB == 2) & (B10 == 1) & Closeup , STOCK , IF((DALDARA == 12 & AB == 2) & (B11 == 1) & Closeup , STOCK , IF((DALDARA == 13 & AB == 2) & (B12 == 1) & Closeup , STOCK, IF((DALDARA == 14 & AB == 2) & (B13 == 1) & Closeup , STOCK , IF((DALDARA == 15 & AB == 2) & (B14 == 1) & Closeup , STOCK , IF((DALDARA == 16 & AB == 2) & (B15 == 1) & Closeup , STOCK , IF((DALDARA == 17 & AB == 2) & (B16 == 1) & Closeup , STOCK , IF((DALDARA == 18 & AB == 2) & (B17 == 1) & Closeup , STOCK , IF((DALDARA == 19 & AB == 2) & (B18 == 1) & Closeup , STOCK , IF((DALDARA == 20 & AB == 2) & (B19 == 1) & Closeup , STOCK , IF( (DALDARA == 21 & AB == 2) & (B20 == 1) & Closeup , STOCK,double.NaN)))))))))))))))))))));
				AA5.Name = "AA7";
				AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA6 = IF((DALDARA == 1 & AB == 2) & (TotalB >= REF(TotalB , 1)) & CloseDn, STOCK,IF((DALDARA == 2 & AB == 2) & (B1 == 1) & CloseDn , STOCK , IF((DALDARA == 3 & AB == 2) & (B2 == 1) & CloseDn , STOCK , IF((DALDARA == 4 & AB == 2) & (B3 == 1) & CloseDn , STOCK, IF((DALDARA == 5 & AB == 2) & (B4 == 1) & CloseDn , STOCK , IF((DALDARA == 6 & AB == 2) & (B5 == 1) & CloseDn , STOCK , IF((DALDARA == 7 & AB == 2) & (B6 == 1) & CloseDn , STOCK , IF((DALDARA == 8 & AB == 2) & (B7 == 1) & CloseDn , STOCK , IF((DALDARA == 9 & AB == 2) & (B8 == 1) & CloseDn , STOCK , IF((DALDARA == 10 & AB == 2) & (B9 == 1) & CloseDn , STOCK , IF((DALDARA == 11 & AB == 2) & (B10 == 1) & CloseDn , STOCK , IF((DALDARA == 12 & AB == 2) & (B11 == 1) & CloseDn , STOCK , IF((DALDARA == 13 & AB == 2) & (B12 == 1) & CloseDn , STOCK, IF((DALDARA == 14 & AB == 2) & (B13 == 1) & CloseDn , STOCK , IF((DALDARA == 15 & AB == 2) & (B14 == 1) & CloseDn , STOCK , IF((DALDARA == 16 & AB == 2) & (B15 == 1) & CloseDn , STOCK , IF((DALDARA == 17 & AB == 2) & (B16 == 1) & CloseDn , STOCK , IF((DALDARA == 18 & AB == 2) & (B17 == 1) & CloseDn , STOCK , IF((DALDARA == 19 & AB == 2) & (B18 == 1) & CloseDn , STOCK , IF((DALDARA == 20 & AB == 2) & (B19 == 1) & CloseDn , STOCK , IF( (DALDARA == 21 & AB == 2) & (B20 == 1) & CloseDn , STOCK,double.NaN)))))))))))))))))))));
				AA6.Name = "AA8";
				AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 classes the close against the pair of shifted 3-bar averages. A close
			// exactly on PLmn, below PLmx, is gold.
			var AA17 = IF((DALDARA == 22 & (CLOSE < PLmn) & Closeup),STOCK,double.NaN);
				// Example: DD 101 and DD1 99 give PLmn 99 and PLmx 101. A close of 98 is red, 101
				// is blue and 100 is gold. When DD equals DD1 the gold range is empty, so every
				// close is red or blue.
				AA17.Name = "AA17";
				AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA18 = IF((DALDARA == 22 & (CLOSE < PLmn) & CloseDn),STOCK,double.NaN);
				AA18.Name = "AA18";
				AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close at or above PLmx is blue, and the brush follows the close's direction as in
			// the other modes.
			var AA19 = IF((DALDARA == 22 & (CLOSE >= PLmx) & Closeup),STOCK,double.NaN);
				AA19.Name = "AA19";
				AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA20 = IF((DALDARA == 22 & (CLOSE >= PLmx) & CloseDn),STOCK,double.NaN);
				AA20.Name = "AA20";
				AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold needs both bounds, so it fills the gap left between the red and blue tests.
			var AA7 = IF((DALDARA == 22 & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup),STOCK,double.NaN);
				AA7.Name = "AA9";
				AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA8 = IF((DALDARA == 22 & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn),STOCK,double.NaN);
				AA8.Name = "AA10";
				AA8.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 does the same against Tenkan and Kijun. A close exactly on MnTK, below
			// MxTK, is gold.
			var AA11 = IF((DALDARA == 23 & (CLOSE < MnTK) & Closeup),STOCK,double.NaN);
				// When Tenkan equals Kijun, MnTK equals MxTK and the gold range is empty, so the
				// close is red when below and blue otherwise.
				AA11.Name = "AA11";
				AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF((DALDARA == 23 & (CLOSE < MnTK) & CloseDn),STOCK,double.NaN);
				AA12.Name = "AA12";
				AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF((DALDARA == 23 & (CLOSE >= MxTK) & Closeup),STOCK,double.NaN);
				AA13.Name = "AA13";
				AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 = IF((DALDARA == 23 & (CLOSE >= MxTK) & CloseDn),STOCK,double.NaN);
				AA14.Name = "AA14";
				AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold bars need the close to be at least MnTK and below MxTK.
			var AA15 = IF((DALDARA == 23 & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup),STOCK,double.NaN);
				AA15.Name = "AA15";
				AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 = IF((DALDARA == 23 & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn),STOCK,double.NaN);
				AA16.Name = "AA16";
				AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE( AA9 , false ) ;
			SETTEXTVISIBLE( AA10 , false ) ;
			SETTEXTVISIBLE( AA3 , false ) ;
			SETTEXTVISIBLE( AA4 , false ) ;
			SETTEXTVISIBLE( AA1 , false ) ;
			SETTEXTVISIBLE( AA2 , false ) ;
			SETTEXTVISIBLE( AA5 , false ) ;
			SETTEXTVISIBLE( AA6 , false ) ;
			SETTEXTVISIBLE( AA17 , false ) ;
			SETTEXTVISIBLE( AA18 , false ) ;
			SETTEXTVISIBLE( AA19 , false ) ;
			SETTEXTVISIBLE( AA20 , false ) ;
			SETTEXTVISIBLE( AA7 , false ) ;
			SETTEXTVISIBLE( AA8 , false ) ;
			SETTEXTVISIBLE( AA11 , false ) ;
			SETTEXTVISIBLE( AA12 , false ) ;
			SETTEXTVISIBLE( AA13 , false ) ;
			SETTEXTVISIBLE( AA14 , false ) ;
			SETTEXTVISIBLE( AA15 , false ) ;
			SETTEXTVISIBLE( AA16 , false ) ;
			// Only these series are returned, in this order: bands, Val lines and their fills,
			// short averages and their fills, then the bar overlays. The other series only feed
			// these.
			return new FormulaPackage( new FormulaData [] {
				BB,BBHigh,BBLow,BBHigh2,BBLow2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,RGN8,RGN7,RGN6,RGN5,RGN3,RGN2,DD,DD1,WD,RGN1,RGN4,AA9,AA10,AA3,AA4,AA1,AA2,AA5,AA6,AA17,AA18,AA19,AA20,AA7,AA8,AA11,AA12,AA13,AA14,AA15,AA16
			}, "") ;
		}

		/// <summary>
		/// The display name is a fixed string and does not change with the parameters.
		/// </summary>
		public override string LongName {
			get {
				return "Clouds";
			}
		}

		/// <summary>
		/// No description text is supplied.
		/// </summary>
		public override string Description {
			get {
				return "";
			}
		}
	}
}	//  End of Namespace
