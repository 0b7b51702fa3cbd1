/*
 * Builds one chart package from the price series: two band pairs around a lagged average of
 * (H+L+C)/3, a Tenkan/Kijun set with shifted SenkouA/SenkouB lines and shaded regions, averages of
 * open, close, high and low, and eighteen bar-colouring series. The constructor registers the
 * public parameter fields, and Run reads them. Four series fetched through FML combine into Sys.
 * DALDARA then chooses whether Sys, the short averages or the Tenkan/Kijun pair decides each bar's
 * colour.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Bongo_D_W_w_JB_8OC_MAC_Channel : FormulaBase
	{
		/// <summary>
		/// Parameter fields read by Run. Each is registered in the constructor under a matching
		/// name, some spelled in mixed case.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double N;
		public double DALDARA;
		
		public DALDARA_HK_Bongo_D_W_w_JB_8OC_MAC_Channel()
		{
			// Each call passes a name and three numeric strings. In every call the first value
			// lies between the other two, e.g. BBN 60 within 10 to 100.
			AddParam("BBN", "60", "10", "100");
			AddParam("P1", "1", ".8", "3");
			AddParam("P2", "2", "1.8", "4");

			AddParam("TenkanPeriod", "9", "0", "100");
			AddParam("KijunPeriod", "26", "0", "100");	
			AddParam("Chikou_Plt", "0", "0", "1");
			AddParam("N", "8", "0", "100");
			AddParam("DALDARA", "1", "0", "3");
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, because none of the helpers below take a provider
			// argument.
			DataProvider = DP;
			
			// The BBN-bar average is shifted one bar by REF. The bands add or subtract P1 or P2
			// times STDP of CLOSE over the same window: with MID 100, STDP 2, P1 1 and P2 2, HL is
			// 102, LL 98, HL2 104 and LL2 96.
			var MID = REF(MA((H+L+C)/3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			var HL = MID + P1*STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");			
			var LL = MID - P1*STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");	
			
			var HL2 = MID + P2*STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");			
			var LL2 = MID - P2*STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");	
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			
			// Midpoint of the highest high and lowest low over the period: a high of 110 and a low
			// of 90 give 100. Kijun does the same over KIJUNPERIOD.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L,TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L,KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// At the default CHIKOU_PLT of 0 this is NaN on every bar. Otherwise it is CLOSE
			// referenced at a negative offset, the opposite direction to the other REF calls.
			var Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -(KIJUNPERIOD)));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			//YunCloud_EN
			var MnTK = MIN(Tenkan, Kijun);
			// MnTK and MxTK bound the Tenkan/Kijun pair, and regime 3 uses them as its zone edges.
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			
			var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// Uses a window of twice KIJUNPERIOD, which is 52 bars at the default 26, and the same
			// KIJUNPERIOD shift as SenkouA.
			var SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			var BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			var BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";
			
			// Shades only where the whole Tenkan/Kijun pair lies above both Senkou lines, or, in
			// the next fill, below both. Bars where the pairs overlap get neither.
			var FLTK_SAB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			FLTK_SAB.SetAttrs("Brush#307FFF00");
			var FLMxTK_SAB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			FLMxTK_SAB.SetAttrs("Brush#30F4A460");//SandyBrown
			// Each pair of fills splits on which line is higher, so at most one of the pair draws
			// on a bar, and none where the lines are equal.
			var FLSAB1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
			FLSAB1.SetAttrs("Brush#300000FF");
			var FLSAB2 = FILLRGN(SenkouA < SenkouB, SenkouA, SenkouB);
			FLSAB2.SetAttrs("Brush#30FF0000");
			var FLTK1 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			FLTK1.SetAttrs("Brush#3500FFFF");
			var FLTK2 = FILLRGN(Kijun > Tenkan , Tenkan, Kijun );
			FLTK2.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			//YunCloud_EN_End
			
			var DD = REF(MA((H+L+C)/3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD = REF(MA((H+L+C)/3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			// The larger and smaller of DD and its one-bar-older value, used as regime 2's zone
			// edges.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			var M8O = MA(OPEN,N);
			M8O.Name = "M8O";
			M8O.SetAttrs("Width2,ColorRed");
			var M8C = MA(CLOSE,N);
			M8C.Name = "M8C";
			M8C.SetAttrs("Width2,ColorGreen");
			
			var Fm8Down = FILLRGN(M8O < M8C , M8C , M8O );
			Fm8Down.SetAttrs("Brush#70008000");
			var Fm8Up = FILLRGN( M8O > M8C , M8O , M8C );
			Fm8Up.SetAttrs("Brush#70800000");	
			SETTEXTVISIBLE(M8O, false);
			SETTEXTVISIBLE(M8C, false);
			
			var MAH = MA(H, 10);
			MAH.Name = "MAH";
			MAH.SetAttrs("Width2,ColorGreen");
			var MAL = MA(L, 8);
			MAL.Name = "MAL";
			MAL.SetAttrs("Width2,ColorRed");
			SETTEXTVISIBLE(MAH, false);
			SETTEXTVISIBLE(MAL, false);
			
			var DailyDn = FML(DP,"Bongo[BongoDn]#DAY1");
			DailyDn.Name = "DailyDn";
			var DailyUp = FML(DP,"Bongo[BongoUp]#DAY1");
			DailyUp.Name = "DailyUp";
			var WeeklyDn = FML(DP,"Bongo[BongoDn]#Week1");
			WeeklyDn.Name = "WeeklyDn";
			var WeeklyUp = FML(DP,"Bongo[BongoUp]#Week1");
			WeeklyUp.Name = "WeeklyUp";
			
			// The Up test runs first, so if all four series equalled 1, Sys would be 1. Any other
			// mix gives 0.
			var Sys = IF(DailyUp == 1 & WeeklyUp == 1, 1, IF(DailyDn == 1 & WeeklyDn == 1, -1, 0)); 
			Sys.Name = "Sys";
			
			// A close equal to the previous one counts as up, so Closeup and CloseDn never both
			// hold on a bar with defined values.
			var Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			
			// DALDARA picks the bar-colouring regime: 1 uses Sys, 2 the short-average range, and 3 the
			// Tenkan/Kijun pair. At 0 none of the eighteen series match, and bars keep their
			// normal style.
			var AA1 = IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, NaN); 
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA2 = IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, NaN); 
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA3 = IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, NaN); 
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4 = IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, NaN); 
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			var AA5 = IF(DALDARA == 1 & Sys == 0 & Closeup, STOCK, NaN); 
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA6 = IF(DALDARA == 1 & Sys == 0 & CloseDn, STOCK, NaN); 
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Regime 2 places CLOSE in one of three zones: below PLmn, at or above PLmx, or in
			// between. Combined with the up/down split, one of AA7–AA12 matches. Example: DD 50
			// and DD1 52 give PLmn 50 and PLmx 52, so a rising close of 49 picks AA7 and a falling
			// close of 51 picks AA12.
			var AA7 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, NaN); 
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA8 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, NaN); 
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA9 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, NaN); 
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA10 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, NaN); 
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA11 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN); 
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA12 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN); 
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Regime 3 uses the same three-zone scheme, with MnTK and MxTK as the edges.
			var AA13 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, NaN); 
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA14 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, NaN); 
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA15 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, NaN); 
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA16 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, NaN); 
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA17 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN); 
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA18 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN); 
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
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
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			
			// Sys and all eighteen colouring series go into the package alongside the bands, the
			// Tenkan/Kijun set, the fills and the averages.
			return new FormulaPackage(new FormulaData[] { HL, LL, HL2, LL2, MID,
			Tenkan, Kijun, Chikou, SenkouA, SenkouB, 
			FLTK_SAB, FLMxTK_SAB, FLSAB1, FLSAB2, FLTK1, FLTK2, 
			M8O, M8C, Fm8Down, Fm8Up, MAH, MAL, 
			Sys, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18 }, "");
		}
		
		public override string LongName { get { return ""; } }
		public override string Description { get {return "";} }
	}
}
