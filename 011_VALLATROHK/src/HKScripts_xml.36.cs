/*
 * Defines chart formulas that each take an IDataProvider in Run, store it in DataProvider, build
 * their series from it and return a FormulaPackage of the series to draw. Three of them build two
 * Butterworth-filtered lines of the open-close midpoint, over 7 and 65 bars, shifted by a lookback
 * parameter, and shade the gap in one of two colours depending on which line is higher. The bands
 * formula adds offsets around the slower line, scaled by a 65-bar average of scaled ATR. The
 * channel and cloud formulas add zones built from the highest and lowest shifted highs and lows.
 * Each parameter is declared in a constructor with AddParam, and each has a public Double field
 * named after it that Run reads.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	public partial class HK_5_MA_Buttered_Rank_10_X_Binary : FormulaBase
	{

		public override string LongName
		{ get { return "Rank"; } }
		public override string Description
		{ get { return ""; } }
	}


[UserCategory("HK")]
	public class HK_7_65_Buttered_MA : FormulaBase
	{
		public Double LB;
		public HK_7_65_Buttered_MA()
		{
			// Registers LB as an integer parameter; the three numeric strings read as a default of
			// 0 with bounds 0 and 10, so by default REF shifts the filters by zero bars.
			this.AddParam("LB", "0", "0", "10", "", FormulaParamType.Integer);
		}		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

			// The filter input is the bar's open-close midpoint; for example, open 10 and close 12
			// give 11. The 7-bar filter tracks price more closely than the 65-bar filter used for
			// B2.
			FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,7), LB); B1.Name = "B1"; B1.SetAttrs("width2,ColorBlue");
			FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65), LB); B2.Name = "B2"; B2.SetAttrs("width2,ColorRed");

			// The two fills use opposite strict conditions, so each bar is shaded by at most one
			// of them, and a bar where B1 equals B2 gets no shading. The higher line is passed
			// first in both.
			FormulaData Fill_1 = FILLRGN(B1 > B2, B1, B2); Fill_1.SetAttrs("Brush#300000FF");
			FormulaData Fill_2 = FILLRGN(B2 > B1, B2, B1); Fill_2.SetAttrs("Brush#50FF0000");


			SETTEXTVISIBLE(B1,false);
			SETTEXTVISIBLE(B2,false);
			
			return new FormulaPackage(new FormulaData[]{ B1,B2,Fill_1,Fill_2}, "");
		}
		
		public override string LongName
		{ get { return "MA's"; } }
		public override string Description
		{ get { return ""; } }
	}

[UserCategory("HK")]
	public class DALDARA_HK_7_65_Buttered_MA_ATR_Bands : FormulaBase
	{
		/// <summary>
		/// LBACK shifts both filters by the same number of bars through REF.
		/// </summary>
		public Double LBACK;
		/// <summary>
		/// DALDARA is 0 or 1 and gates the six painted-bar series further down.
		/// </summary>
		public Double DALDARA;
		public DALDARA_HK_7_65_Buttered_MA_ATR_Bands()
		{
			this.AddParam("LBack", "1", "0", "10", "", FormulaParamType.Integer);
			this.AddParam("DALDARA", "1", "0", "1", "", FormulaParamType.Integer);
		}
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData BF1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,7), LBACK); BF1.Name = "BF1"; BF1.SetAttrs("width2,ColorBlue");
			FormulaData BF2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65), LBACK); BF2.Name = "BF2"; BF2.SetAttrs("width2,ColorRed");
			// Mn and Mx are the lower and upper of the two filters on each bar. They are not
			// returned and serve only to classify closes for the painted bars.
			FormulaData Mn = MIN(BF1,BF2); Mn.Name="Mn";
			FormulaData Mx = MAX(BF1,BF2); Mx.Name="Mx";

			FormulaData Fill_1 = FILLRGN(BF1 > BF2, BF1, BF2); Fill_1.SetAttrs("Brush#300000FF");
			FormulaData Fill_2 = FILLRGN(BF2 > BF1, BF2, BF1); Fill_2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(BF1,false);
			SETTEXTVISIBLE(BF2,false);
			
			// The band unit is ATR(10) scaled by 1.3, then averaged over 65 bars into TR. With BF2
			// at 100 and TR at 2, UB1 is 103.236, LB1 is 96.764 and UB4 is 113.7.
			FormulaData A = 1.3 * ATR(10); A.Name="A"; 
			FormulaData TR = MA(A,65); TR.Name="TR";
			// The eight offsets are symmetric around BF2. The UB and LB series are not in the
			// package, so they appear only through B1 to B4.
			FormulaData UB4 = BF2 + 6.85 * TR; UB4.Name="UB4"; UB4.SetAttrs("ColorViolet");
			FormulaData UB3= BF2 + 4.25 * TR;  UB3.Name="UB3"; UB3.SetAttrs("ColorOrange");
			FormulaData UB2 = BF2 + 2.618 * TR; UB2.Name="UB2"; UB2.SetAttrs("ColorViolet");
			FormulaData UB1 = BF2 + 1.618 * TR; UB1.Name="UB1"; UB1.SetAttrs("ColorOrange");
			FormulaData LB1= BF2 - 1.618 * TR; LB1.Name="LB1"; LB1.SetAttrs("ColorOrange");
			FormulaData LB2 = BF2 - 2.618 * TR; LB2.Name="LB2"; LB2.SetAttrs("ColorViolet");
			FormulaData LB3 = BF2 - 4.25 * TR; LB3.Name="LB3"; LB3.SetAttrs("ColorOrange");
			FormulaData LB4 = BF2 - 6.85 * TR; LB4.Name="LB4"; LB4.SetAttrs("ColorViolet");
			// A 2-bar SUM of a boolean exceeds 1 only when the condition held on both bars. After
			// two closes at or above BF2 the line sits on the upper band, and after two below it
			// sits on the lower band. A mixed pair, such as above then below, gives sums of 1 and
			// 1, so the value is NaN and the line has a gap.
			FormulaData B1 = IF(SUM(CLOSE >= BF2,2) > 1, UB1, IF(SUM(CLOSE < BF2,2) > 1, LB1, double.NaN)); B1.Name="B1"; B1.SetAttrs("Width2,ColorBlack");
			FormulaData B2 = IF(SUM(CLOSE >= BF2,2) > 1, UB2, IF(SUM(CLOSE < BF2,2) > 1, LB2, double.NaN)); B2.Name="B2"; B2.SetAttrs("Width2,ColorBlack");
			FormulaData B3 = IF(SUM(CLOSE >= BF2,2) > 1, UB3, IF(SUM(CLOSE < BF2,2) > 1, LB3, double.NaN)); B3.Name="B3"; B3.SetAttrs("Width2,ColorBlack");
			FormulaData B4 = IF(SUM(CLOSE >= BF2,2) > 1, UB4, IF(SUM(CLOSE < BF2,2) > 1, LB4, double.NaN)); B4.Name="B4"; B4.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(B1,false);
			SETTEXTVISIBLE(B2,false);
			SETTEXTVISIBLE(B3,false);
			SETTEXTVISIBLE(B4,false);
			// Closeup uses >=, so a close equal to the one REF returns counts as up. Closeup and
			// CloseDn are complements, which gives each bar one of the two directions.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn";
			// The six painted-bar series split each bar by where its close sits relative to both
			// filters and by its direction. With DALDARA 0 they are all NaN and the bars are not
			// recoloured. A close exactly on Mn, below Mx, is gold.
			FormulaData AA1 = IF(DALDARA == 1 & CLOSE >= Mx & Closeup, STOCK, double.NaN); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA2= IF(DALDARA == 1 & CLOSE >= Mx & CloseDn, STOCK, double.NaN); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA3 = IF(DALDARA == 1 & CLOSE < Mn & Closeup, STOCK, double.NaN); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA4 = IF(DALDARA == 1 & CLOSE < Mn & CloseDn, STOCK, double.NaN); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA5 = IF(DALDARA == 1 & CLOSE >= Mn & CLOSE < Mx & Closeup, STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA6 = IF(DALDARA == 1 & CLOSE >= Mn & CLOSE < Mx & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			
			// Mn, Mx, A, TR, Closeup and CloseDn feed the returned series but are not drawn
			// themselves.
			return new FormulaPackage(new FormulaData[]{ BF1,BF2,Fill_1,Fill_2,B1,B2,B3,B4,AA1,AA2,AA3,AA4,AA5,AA6}, "");
		}
		
		public override string LongName
		{ get { return "Bands"; } }
		public override string Description
		{ get { return ""; } }
	}

[UserCategory("HK")]
	public class DALDARA_HK_7_65_Buttered_MA_Donchain_Channel : FormulaBase
	{

		public Double LBACK;
		public Double DALDARA;
		public DALDARA_HK_7_65_Buttered_MA_Donchain_Channel()
		{
			this.AddParam("LBack", "1", "0", "10", "", FormulaParamType.Integer);
			this.AddParam("DALDARA", "1", "0", "1", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

		// These are four 65-bar extremes of the high and low series, each shifted one bar by REF:
		// hh is the highest high, hl the highest low, lh the lowest high and ll the lowest low.
		// The top zone spans hh to hl and the bottom zone spans lh to ll.
		FormulaData hh = HHV(REF(HIGH, 1), 65);hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack");
		FormulaData hl = HHV(REF(LOW, 1), 65);hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");
		FormulaData lh = LLV(REF(HIGH, 1), 65);lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
		FormulaData ll = LLV(REF(LOW, 1), 65);ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");
		// DCA2 is the midpoint between lh and hl: with lh at 100 and hl at 120, Height is 20 and
		// DCA2 is 110. Height is negative when lh lies above hl, and the sum still lands on the
		// midpoint.
		FormulaData Height = hl - lh; Height.Name = "Height"; 
		FormulaData DCA2 = ((lh + (Height * 0.5)));  DCA2.Name = "DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
		// A constant condition of 1 shades both zones on every bar.
		FormulaData Fill_1_1 = FILLRGN(1, hh, hl); Fill_1_1.SetAttrs("ExtendLR,Brush#40FF0000");
		FormulaData Fill_2_1 = FILLRGN(1, lh,ll); Fill_2_1.SetAttrs("ExtendLR,Brush#4098FB98");
		
		SETTEXTVISIBLE(hh,false);
		SETTEXTVISIBLE(ll,false);
		SETTEXTVISIBLE(hl,false);
		SETTEXTVISIBLE(lh,false);
		SETTEXTVISIBLE(DCA2,false);
		
		// These are the same filters as in the bands formula, named BF1 and BF2 but held in the
		// variables B1 and B2.
		FormulaData B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,7), LBACK); B1.Name = "BF1"; B1.SetAttrs("width2,ColorBlue");
		FormulaData B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65), LBACK); B2.Name = "BF2"; B2.SetAttrs("width2,ColorRed");
		FormulaData Mn = MIN(B1,B2); Mn.Name="Mn";
		FormulaData Mx = MAX(B1,B2); Mx.Name="Mx";

		FormulaData FillB_1 = FILLRGN(B1 > B2, B1, B2); FillB_1.SetAttrs("Brush#300000FF");
		FormulaData FillB_2 = FILLRGN(B2 > B1, B2, B1); FillB_2.SetAttrs("Brush#50FF0000");
		SETTEXTVISIBLE(B1,false);
		SETTEXTVISIBLE(B2,false);
		
		FormulaData Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup";
		FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn";
		// The painted-bar logic matches the bands formula: the close's position against Mx and Mn
		// picks the colour, and Closeup or CloseDn picks the brush.
		FormulaData AA1 = IF(DALDARA == 1 & CLOSE >= Mx & Closeup, STOCK, double.NaN); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		FormulaData AA2= IF(DALDARA == 1 & CLOSE >= Mx & CloseDn, STOCK, double.NaN); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		FormulaData AA3 = IF(DALDARA == 1 & CLOSE < Mn & Closeup, STOCK, double.NaN); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		FormulaData AA4 = IF(DALDARA == 1 & CLOSE < Mn & CloseDn, STOCK, double.NaN); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		FormulaData AA5 = IF(DALDARA == 1 & CLOSE >= Mn & CLOSE < Mx & Closeup, STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		FormulaData AA6 = IF(DALDARA == 1 & CLOSE >= Mn & CLOSE < Mx & CloseDn, STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
		SETTEXTVISIBLE(AA1,false);
		SETTEXTVISIBLE(AA2,false);
		SETTEXTVISIBLE(AA3,false);
		SETTEXTVISIBLE(AA4,false);
		SETTEXTVISIBLE(AA5,false);
		SETTEXTVISIBLE(AA6,false);
		
		
		return new FormulaPackage(new FormulaData[]{hh,hl,lh,ll,DCA2,Fill_1_1 ,Fill_2_1,B1,B2,FillB_1,FillB_2,AA1,AA2,AA3,AA4,AA5,AA6}, ""); 
		}
		
		public override string LongName
		{ get { return "Bands"; } }
		public override string Description
		{ get { return ""; } }
	}
	
[UserCategory("HK")]
	public class HK_Ichimoku_Clouds_w_Donchain_Channel : FormulaBase
	{
	
	public Double TENKANPERIOD;
	public Double KIJUNPERIOD;
	/// <summary>
	/// CHIKOU_PLT is 0 or 1; at 0 the Chikou line is all NaN and so is not drawn.
	/// </summary>
	public Double CHIKOU_PLT;

	public HK_Ichimoku_Clouds_w_Donchain_Channel()
		{
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Integer);
			this.AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.Integer);
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

		// The zones here use 60 bars instead of the 65 in the channel formula; the construction is
		// otherwise the same.
		FormulaData hh = HHV(REF(HIGH, 1), 60);hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlack");
		FormulaData hl = HHV(REF(LOW, 1), 60);hl.Name = "hl"; hl.SetAttrs("Width2,ColorBlack");
		FormulaData lh = LLV(REF(HIGH, 1), 60);lh.Name = "lh"; lh.SetAttrs("Width2,ColorBlack");
		FormulaData ll = LLV(REF(LOW, 1), 60);ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlack");
		FormulaData Height = hl - lh; Height.Name = "Height";
		
		FormulaData DCA2 = ((lh + (Height * 0.5))); DCA2.Name = "DCA2"; DCA2.SetAttrs("Width2,ColorBlue");
		FormulaData Fill_1_1 = FILLRGN(1, hh, hl); Fill_1_1.SetAttrs("ExtendLR,Brush#40FF0000");
		FormulaData Fill_2_1 = FILLRGN(1, lh,ll); Fill_2_1.SetAttrs("ExtendLR,Brush#4098FB98");
		SETTEXTVISIBLE(hh,false);
		SETTEXTVISIBLE(ll,false);
		SETTEXTVISIBLE(hl,false);
		SETTEXTVISIBLE(lh,false);
		SETTEXTVISIBLE(DCA2,false);

		// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; for
		// example, 110 and 90 give 100. Kijun does the same over KIJUNPERIOD.
		FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2); Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
		
		FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2); Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");

		// With CHIKOU_PLT at 1, the close is passed to REF with a negative count (-26 at the
		// default), which shifts it the opposite way from the positive REF calls below.
		FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");

		// SenkouA averages Tenkan and Kijun. SenkouB takes the high-low midpoint over twice
		// KIJUNPERIOD, which is 52 bars by default. REF shifts both by KIJUNPERIOD bars.
		FormulaData SenkouA = REF( (Tenkan + Kijun) / 2, KIJUNPERIOD ); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
		
		FormulaData SenkouB = REF( (HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD ); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

		// The cloud and the Tenkan-Kijun gap each get two fills with opposite strict conditions,
		// so each bar is shaded in at most one colour per pair.
		FormulaData Fill_1 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); Fill_1.SetAttrs("Brush#350000FF");
		
		FormulaData Fill_2 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); Fill_2.SetAttrs("Brush#35FF0000");

		FormulaData Fill_3 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Fill_3.SetAttrs("Brush#3500FFFF");
		
		FormulaData Fill_4 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); Fill_4.SetAttrs("Brush#35FF00FF");
		
		SETTEXTVISIBLE(Tenkan, false);
		SETTEXTVISIBLE(Kijun, false);
		SETTEXTVISIBLE(Chikou, false);
		SETTEXTVISIBLE(SenkouA, false);
		SETTEXTVISIBLE(SenkouB, false);
		
		return new FormulaPackage(new FormulaData[]{hh,hl,lh,ll,DCA2,Fill_1_1 ,Fill_2_1, Tenkan , Kijun , Chikou , SenkouA , SenkouB , Fill_1 , Fill_2 , Fill_3 , Fill_4}, ""); 
		}
		
		public override string LongName
		{ get { return "Clouds"; } }
		public override string Description
		{ get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; } }
	}
}
