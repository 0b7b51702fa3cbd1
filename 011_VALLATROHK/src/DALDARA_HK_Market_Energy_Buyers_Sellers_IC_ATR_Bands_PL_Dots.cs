/*
 * Builds one chart formula that overlays ATR bands around a lagged typical-price average, the
 * Ichimoku lines and shaded cloud regions, a short pivot envelope, and coloured replacement bars
 * chosen by the DALDARA parameter. Everything happens in Run. It binds the data provider first,
 * then derives each series from price, and returns the visible ones in a single package. The bar
 * colouring has three modes. For DALDARA 1 to 10 it compares normalised buying and selling
 * pressure over 5 to 50 bar windows. For 11 it tests the close against the DD/DD1 envelope, and
 * for 12 against the Tenkan/Kijun pair. Each bar is also split by whether the close rose or fell.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class listed under the HK category. Its constructor registers the user parameters,
	/// and Run turns the price data into plotted series each time it is called.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_Market_Energy_Buyers_Sellers_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Registers the nine user parameters. Each call passes a name and three numeric strings,
		/// for example 9, 0 and 100 for TenkanPeriod, where the first is the starting value and the
		/// next two bound the allowed range. DALDARA spans 0 to 12, which covers every mode Run
		/// tests for, and Type spans 1 to 2. Run reads the values through the upper-case fields of
		/// the same names.
		/// </summary>
		public DALDARA_HK_Market_Energy_Buyers_Sellers_IC_ATR_Bands_PL_Dots()
		{
			AddParam("TenkanPeriod","9","0","100","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("KijunPeriod","26","0","200","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("Chikou_Plt","0","0","1","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("BBN","60","20","100","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("P1","1",".8","2","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("P2","2","1.8","3","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("DALDARA","2","0","12","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("Type","1","1","2","",(JalveVel.Edge.Scripting.FormulaParamType)0);
			AddParam("Length","150","100","200","",(JalveVel.Edge.Scripting.FormulaParamType)0);
		}
		/// <summary>
		/// Display name shown for the formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		/// <summary>
		/// Fixed help text about the cloud method; no calculation in this class reads it.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
			}
		}
		/// <summary>
		/// Tenkan line window in bars (default 9); Run feeds it to HHV and LLV.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Kijun line window (default 26). It also sets how far SenkouA and SenkouB are lagged, the
		/// SenkouB window (twice this value) and the Chikou shift.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch: 0 replaces the whole Chikou series with NaN, and any other value plots
		/// the shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Window, in bars, of the typical-price average that anchors the ATR bands (default 60).
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 is registered with a default of 1 and a range of 0.8 to 2.
		/// </summary>
		public double P1;
		/// <summary>
		/// P2 is registered with a default of 2 and a range of 1.8 to 3.
		/// </summary>
		public double P2;
		/// <summary>
		/// Bar-colouring mode. Values 1 to 10 pick the buy/sell lookback pair (5 × value bars), 11
		/// uses the DD/DD1 envelope and 12 uses Tenkan/Kijun. 0 turns off every coloured-bar
		/// series.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Selects how the VBuy and VSell distances are measured. 1 measures from the close to the
		/// window extreme including the current bar, and any other value measures from the current
		/// low or high to the prior bar's extreme.
		/// </summary>
		public double TYPE;
		/// <summary>
		/// Window for the SMA that gives the average buy and sell distance used to normalise each
		/// bar (default 150).
		/// </summary>
		public double LENGTH;
		/// <summary>
		/// Computes every series from the provider's bars and returns the ones to draw. The order
		/// of the array at the end decides which series the package carries; intermediate series
		/// such as the BuyPCT and SellPCT values are only inputs to the bar colouring.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Sets the provider before any H, L, C, HIGH, LOW, CLOSE or STOCK access, because all
			// of them are read through the base class.
			base.DataProvider=DP;
			// Typical price (H+L+C)/3, averaged over BBN bars, then lagged one bar so the current
			// bar's prices never move the band centre. For example, with BBN 60 the value on bar t
			// is the mean typical price of bars t-60 to t-1.
			JalveVel.Edge.Scripting.FormulaData Mid=JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((base.H + base.L + base.C) / (JalveVel.Edge.Scripting.FormulaData)3d, BBN), 1d);
			Mid.Name="MID";
			Mid.SetAttrs("Width3,ColorBlue");
			base.SETTEXTVISIBLE(Mid,false);
			// The name is replaced before Base is taken from Mid, so the returned Mid series
			// carries the name Base, not MID.
			Mid.Name="Base";
			JalveVel.Edge.Scripting.FormulaData Base=Mid;
			// 30-bar average true range. The next line smooths it again over 60 bars, so band
			// widths react slowly to volatility changes.
			JalveVel.Edge.Scripting.FormulaData AtrRaw=(JalveVel.Edge.Scripting.FormulaData)1d * base.ATR(30d);
			AtrRaw.Name="A";
			JalveVel.Edge.Scripting.FormulaData ATR=JalveVel.Edge.Scripting.FormulaBase.MA(AtrRaw, 60d);
			ATR.Name="TR";
			// Each band is Base plus or minus a fixed multiple of the smoothed ATR. For example,
			// with Base 100 and ATR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7.
			JalveVel.Edge.Scripting.FormulaData UB4=Base + (JalveVel.Edge.Scripting.FormulaData)6.85 * ATR;
			UB4.Name="UB4";
			UB4.SetAttrs("width2,colorGray");
			base.SETTEXTVISIBLE(UB4,false);
			JalveVel.Edge.Scripting.FormulaData UB3=Base + (JalveVel.Edge.Scripting.FormulaData)4.25 * ATR;
			UB3.Name="UB3";
			UB3.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(UB3,false);
			JalveVel.Edge.Scripting.FormulaData UB2=Base + (JalveVel.Edge.Scripting.FormulaData)2.618 * ATR;
			UB2.Name="UB2";
			UB2.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(UB2,false);
			JalveVel.Edge.Scripting.FormulaData UB1=Base + (JalveVel.Edge.Scripting.FormulaData)1.618 * ATR;
			UB1.Name="UB1";
			UB1.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(UB1,false);
			// Cen is a clone, so giving it its own name and attributes does not change the
			// Base/Mid series it copies.
			JalveVel.Edge.Scripting.FormulaData Cen=Base.Clone();
			Cen.Name="Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			base.SETTEXTVISIBLE(Cen,false);
			// Lower bands mirror the upper ones with the same multipliers. With Base 100 and ATR
			// 2, LB1 is 96.764 and LB4 is 86.3.
			JalveVel.Edge.Scripting.FormulaData LB1=Base - (JalveVel.Edge.Scripting.FormulaData)1.618 * ATR;
			LB1.Name="LB1";
			LB1.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(LB1,false);
			JalveVel.Edge.Scripting.FormulaData LB2=Base - (JalveVel.Edge.Scripting.FormulaData)2.618 * ATR;
			LB2.Name="LB2";
			LB2.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(LB2,false);
			JalveVel.Edge.Scripting.FormulaData LB3=Base - (JalveVel.Edge.Scripting.FormulaData)4.25 * ATR;
			LB3.Name="LB3";
			LB3.SetAttrs("width2,ColorOrange");
			base.SETTEXTVISIBLE(LB3,false);
			JalveVel.Edge.Scripting.FormulaData LB4=Base - (JalveVel.Edge.Scripting.FormulaData)6.85 * ATR;
			LB4.Name="LB4";
			LB4.SetAttrs("width2,ColorGray");
			base.SETTEXTVISIBLE(LB4,false);
			// Midpoint of the highest high and the lowest low over TENKANPERIOD bars, counting the
			// current one. A 110 high and a 90 low give 100.
			JalveVel.Edge.Scripting.FormulaData Tenkan=(JalveVel.Edge.Scripting.FormulaBase.HHV(H, TENKANPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, TENKANPERIOD)) / (JalveVel.Edge.Scripting.FormulaData)2d;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over the longer KIJUNPERIOD window, so it moves more slowly than
			// Tenkan.
			JalveVel.Edge.Scripting.FormulaData Kijun=(JalveVel.Edge.Scripting.FormulaBase.HHV(H, KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, KIJUNPERIOD)) / (JalveVel.Edge.Scripting.FormulaData)2d;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// A negative REF offset moves in the opposite direction to the REF(...,1) lags used
			// elsewhere, so each bar shows the close from KIJUNPERIOD bars away. With CHIKOU_PLT 0
			// the whole series is NaN and nothing is drawn.
			JalveVel.Edge.Scripting.FormulaData Chikou=JalveVel.Edge.Scripting.FormulaBase.IF(CHIKOU_PLT == 0, double.NaN,JalveVel.Edge.Scripting.FormulaBase.REF(C, -KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair regardless of which line is on top. DALDARA 12
			// and the above- and below-cloud fills depend on them.
			JalveVel.Edge.Scripting.FormulaData MnTK=JalveVel.Edge.Scripting.FormulaBase.MIN(Tenkan, Kijun);
			MnTK.Name="MnTK";
			JalveVel.Edge.Scripting.FormulaData MxTK=JalveVel.Edge.Scripting.FormulaBase.MAX(Tenkan, Kijun);
			MxTK.Name="MxTK";
			(Tenkan >= Kijun).Name="BLTK";
			(Tenkan < Kijun).Name="BRTK";
			// Average of Tenkan and Kijun, lagged KIJUNPERIOD bars, so the value shown on a bar
			// was computed that many bars earlier. Tenkan 102 and Kijun 98 give 100.
			JalveVel.Edge.Scripting.FormulaData SenkouA=JalveVel.Edge.Scripting.FormulaBase.REF((Tenkan + Kijun) / (JalveVel.Edge.Scripting.FormulaData)2d, KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// Midpoint of the high/low range over twice KIJUNPERIOD (52 bars at the default),
			// lagged by the same KIJUNPERIOD as SenkouA so both cloud edges line up.
			JalveVel.Edge.Scripting.FormulaData SenkouB=JalveVel.Edge.Scripting.FormulaBase.REF((JalveVel.Edge.Scripting.FormulaBase.HHV(H, 2d * KIJUNPERIOD) + JalveVel.Edge.Scripting.FormulaBase.LLV(L, 2d * KIJUNPERIOD)) / (JalveVel.Edge.Scripting.FormulaData)2d, KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			// Lower and upper cloud edges whichever Senkou line is on top, used by the above- and
			// below-cloud fills.
			JalveVel.Edge.Scripting.FormulaData MnSAB=JalveVel.Edge.Scripting.FormulaBase.MIN(SenkouA, SenkouB);
			MnSAB.Name="MnSAB";
			JalveVel.Edge.Scripting.FormulaData MxSAB=JalveVel.Edge.Scripting.FormulaBase.MAX(SenkouA, SenkouB);
			MxSAB.Name="MxSAB";
			(SenkouA >= SenkouB).Name="BLSAB";
			(SenkouA < SenkouB).Name="BRSAB";
			// Fills between the lower Tenkan/Kijun line and the top of the cloud only where both
			// lines sit above the whole cloud. The next fill is the mirror case, where both lie
			// below it.
			JalveVel.Edge.Scripting.FormulaData TKAboveCloud=base.FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			TKAboveCloud.SetAttrs("Brush#307FFF00");
			JalveVel.Edge.Scripting.FormulaData TKBelowCloud=base.FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			TKBelowCloud.SetAttrs("Brush#30F4A460");
			// CloudUp and CloudDn shade the same two edges under opposite conditions. Equal Senkou
			// values match neither, so those bars stay unshaded.
			JalveVel.Edge.Scripting.FormulaData CloudUp=base.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			CloudUp.SetAttrs("Brush#300000FF");
			JalveVel.Edge.Scripting.FormulaData CloudDn=base.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			CloudDn.SetAttrs("Brush#30FF0000");
			// Shades between Tenkan and Kijun with one brush where Tenkan is higher and another
			// where Kijun is higher; ties get no shade.
			JalveVel.Edge.Scripting.FormulaData TKUp=base.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			TKUp.SetAttrs("Brush#3500FFFF");
			JalveVel.Edge.Scripting.FormulaData TKDn=base.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			TKDn.SetAttrs("Brush#30FF00FF");
			// Turns off text display for the Ichimoku lines, as is done for the bands above.
			base.SETTEXTVISIBLE(Tenkan,false);
			base.SETTEXTVISIBLE(Kijun,false);
			base.SETTEXTVISIBLE(Chikou,false);
			base.SETTEXTVISIBLE(SenkouA,false);
			base.SETTEXTVISIBLE(SenkouB,false);
			// DD is a 3-bar average of typical price lagged one bar, and DD1 is DD lagged one more
			// bar. PLmx and PLmn are their upper and lower values, which DALDARA 11 compares the close
			// against.
			JalveVel.Edge.Scripting.FormulaData DD=JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((base.H + base.L + base.C) / (JalveVel.Edge.Scripting.FormulaData)3d, 3d), 1d);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD1 repeats DD one bar later, so it is a two-bar lag of the 3-bar typical-price
			// average.
			JalveVel.Edge.Scripting.FormulaData DD1=JalveVel.Edge.Scripting.FormulaBase.REF(DD, 1d);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// 15-bar typical-price average, lagged one bar. It is plotted only; no signal below
			// reads it.
			JalveVel.Edge.Scripting.FormulaData WD=JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.MA((base.H + base.L + base.C) / (JalveVel.Edge.Scripting.FormulaData)3d, 15d), 1d);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn order DD and DD1. With DD 101 and DD1 99, PLmx is 101 and PLmn 99, and
			// DALDARA 11 then colours a close of 98 red, 100 gold and 101 blue.
			JalveVel.Edge.Scripting.FormulaData PLmx=JalveVel.Edge.Scripting.FormulaBase.MAX(DD, DD1);
			PLmx.Name="PLmx";
			JalveVel.Edge.Scripting.FormulaData PLmn=JalveVel.Edge.Scripting.FormulaBase.MIN(DD, DD1);
			PLmn.Name="PLmn";
			base.SETTEXTVISIBLE(DD,false);
			base.SETTEXTVISIBLE(DD1,false);
			base.SETTEXTVISIBLE(WD,false);
			// Shades between DD and DD1 with one brush when DD is rising and the other when it is
			// falling; equal values get neither.
			JalveVel.Edge.Scripting.FormulaData PLUp=base.FILLRGN((DD > DD1), DD, DD1);
			PLUp.SetAttrs("Brush#5000FF00");
			JalveVel.Edge.Scripting.FormulaData PLDn=base.FILLRGN((DD < DD1), DD, DD1);
			PLDn.SetAttrs("Brush#80008000");
			// A close equal to the previous close counts as up, so Closeup and CloseDn never both
			// hold on one bar.
			JalveVel.Edge.Scripting.FormulaData Closeup=base.CLOSE >= JalveVel.Edge.Scripting.FormulaBase.REF(base.CLOSE, 1d);
			Closeup.Name="Closeup";
			JalveVel.Edge.Scripting.FormulaData CloseDn=base.CLOSE < JalveVel.Edge.Scripting.FormulaBase.REF(base.CLOSE, 1d);
			CloseDn.Name="CloseDn";
			// Buying distance over a 5-bar window. With TYPE 1 it is the close minus the lowest
			// low of the last 5 bars including this one, which is never negative; a close of 105
			// against a 100 low gives 5. Otherwise it is this bar's low minus the previous bar's
			// 5-bar lowest low, which turns negative when the low breaks below that level.
			JalveVel.Edge.Scripting.FormulaData VBuy1=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 5d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 5d), 1d));
			VBuy1.Name="VBuy1";
			// VBuy2 to VBuy10 repeat VBuy1 with windows growing by 5 bars each, up to 50. The
			// index matches the DALDARA value that selects it later.
			JalveVel.Edge.Scripting.FormulaData VBuy2=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 10d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 10d), 1d));
			VBuy2.Name="VBuy2";
			JalveVel.Edge.Scripting.FormulaData VBuy3=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 15d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 15d), 1d));
			VBuy3.Name="VBuy3";
			JalveVel.Edge.Scripting.FormulaData VBuy4=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 20d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 20d), 1d));
			VBuy4.Name="VBuy4";
			JalveVel.Edge.Scripting.FormulaData VBuy5=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 25d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 25d), 1d));
			VBuy5.Name="VBuy5";
			JalveVel.Edge.Scripting.FormulaData VBuy6=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 30d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 30d), 1d));
			VBuy6.Name="VBuy6";
			JalveVel.Edge.Scripting.FormulaData VBuy7=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 35d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 35d), 1d));
			VBuy7.Name="VBuy7";
			JalveVel.Edge.Scripting.FormulaData VBuy8=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 40d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 40d), 1d));
			VBuy8.Name="VBuy8";
			JalveVel.Edge.Scripting.FormulaData VBuy9=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 45d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 45d), 1d));
			VBuy9.Name="VBuy9";
			JalveVel.Edge.Scripting.FormulaData VBuy10=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1, base.CLOSE - JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 50d),base.LOW - JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.LLV(base.LOW, 50d), 1d));
			VBuy10.Name="VBuy10";
			// Average buying distance over LENGTH bars. Each bar's distance is later divided by
			// twice this average.
			JalveVel.Edge.Scripting.FormulaData AvgBP1=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy1, LENGTH);
			AvgBP1.Name="AvgBP1";
			JalveVel.Edge.Scripting.FormulaData AvgBP2=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy2, LENGTH);
			AvgBP2.Name="AvgBP2";
			JalveVel.Edge.Scripting.FormulaData AvgBP3=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy3, LENGTH);
			AvgBP3.Name="AvgBP3";
			JalveVel.Edge.Scripting.FormulaData AvgBP4=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy4, LENGTH);
			AvgBP4.Name="AvgBP4";
			JalveVel.Edge.Scripting.FormulaData AvgBP5=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy5, LENGTH);
			AvgBP5.Name="AvgBP5";
			JalveVel.Edge.Scripting.FormulaData AvgBP6=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy6, LENGTH);
			AvgBP6.Name="AvgBP6";
			JalveVel.Edge.Scripting.FormulaData AvgBP7=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy7, LENGTH);
			AvgBP7.Name="AvgBP7";
			JalveVel.Edge.Scripting.FormulaData AvgBP8=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy8, LENGTH);
			AvgBP8.Name="AvgBP8";
			JalveVel.Edge.Scripting.FormulaData AvgBP9=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy9, LENGTH);
			AvgBP9.Name="AvgBP9";
			JalveVel.Edge.Scripting.FormulaData AvgBP10=JalveVel.Edge.Scripting.FormulaBase.SMA(VBuy10, LENGTH);
			AvgBP10.Name="AvgBP10";
			// Twice the average buying distance, used as the divisor for BuyPCT. An exact zero is
			// replaced by 1 so the division below never divides by zero; a zero average then
			// leaves BuyPCT equal to 100 times the raw distance.
			JalveVel.Edge.Scripting.FormulaData VarZB1=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP1 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP1);
			VarZB1.Name="VarZB1";
			JalveVel.Edge.Scripting.FormulaData VarZB2=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP2 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP2);
			VarZB2.Name="VarZB2";
			JalveVel.Edge.Scripting.FormulaData VarZB3=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP3 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP3);
			VarZB3.Name="VarZB3";
			JalveVel.Edge.Scripting.FormulaData VarZB4=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP4 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP4);
			VarZB4.Name="VarZB4";
			JalveVel.Edge.Scripting.FormulaData VarZB5=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP5 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP5);
			VarZB5.Name="VarZB5";
			JalveVel.Edge.Scripting.FormulaData VarZB6=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP6 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP6);
			VarZB6.Name="VarZB6";
			JalveVel.Edge.Scripting.FormulaData VarZB7=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP7 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP7);
			VarZB7.Name="VarZB7";
			JalveVel.Edge.Scripting.FormulaData VarZB8=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP8 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP8);
			VarZB8.Name="VarZB8";
			JalveVel.Edge.Scripting.FormulaData VarZB9=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP9 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP9);
			VarZB9.Name="VarZB9";
			JalveVel.Edge.Scripting.FormulaData VarZB10=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgBP10 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgBP10);
			VarZB10.Name="VarZB10";
			// Buying pressure as a percentage of twice its own average: a bar equal to its average
			// scores 50. A distance of 5 against an average of 4 gives 5 / 8 × 100 = 62.5.
			JalveVel.Edge.Scripting.FormulaData BuyPCT1=VBuy1 / VarZB1 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT1.Name="BuyPCT1";
			JalveVel.Edge.Scripting.FormulaData BuyPCT2=VBuy2 / VarZB2 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT2.Name="BuyPCT2";
			JalveVel.Edge.Scripting.FormulaData BuyPCT3=VBuy3 / VarZB3 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT3.Name="BuyPCT3";
			JalveVel.Edge.Scripting.FormulaData BuyPCT4=VBuy4 / VarZB4 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT4.Name="BuyPCT4";
			JalveVel.Edge.Scripting.FormulaData BuyPCT5=VBuy5 / VarZB5 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT5.Name="BuyPCT5";
			JalveVel.Edge.Scripting.FormulaData BuyPCT6=VBuy6 / VarZB6 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT6.Name="BuyPCT6";
			JalveVel.Edge.Scripting.FormulaData BuyPCT7=VBuy7 / VarZB7 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT7.Name="BuyPCT7";
			JalveVel.Edge.Scripting.FormulaData BuyPCT8=VBuy8 / VarZB8 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT8.Name="BuyPCT8";
			JalveVel.Edge.Scripting.FormulaData BuyPCT9=VBuy9 / VarZB9 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT9.Name="BuyPCT9";
			JalveVel.Edge.Scripting.FormulaData BuyPCT10=VBuy10 / VarZB10 * (JalveVel.Edge.Scripting.FormulaData)100d;
			BuyPCT10.Name="BuyPCT10";
			// Selling distance, the mirror of VBuy. With TYPE 1 it is the highest high of the
			// window minus the close, which is never negative. Otherwise it is the previous bar's
			// highest high minus this bar's high. It uses the same 5 to 50 bar windows as VBuy1 to
			// VBuy10.
			JalveVel.Edge.Scripting.FormulaData VSell1=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 5d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 5d), 1d) - base.HIGH);
			VSell1.Name="VSell1";
			JalveVel.Edge.Scripting.FormulaData VSell2=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 10d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 10d), 1d) - base.HIGH);
			VSell2.Name="VSell2";
			JalveVel.Edge.Scripting.FormulaData VSell3=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 15d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 15d), 1d) - base.HIGH);
			VSell3.Name="VSell3";
			JalveVel.Edge.Scripting.FormulaData VSell4=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 20d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 20d), 1d) - base.HIGH);
			VSell4.Name="VSell4";
			JalveVel.Edge.Scripting.FormulaData VSell5=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 25d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 25d), 1d) - base.HIGH);
			VSell5.Name="VSell5";
			JalveVel.Edge.Scripting.FormulaData VSell6=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 30d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 30d), 1d) - base.HIGH);
			VSell6.Name="VSell6";
			JalveVel.Edge.Scripting.FormulaData VSell7=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 35d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 35d), 1d) - base.HIGH);
			VSell7.Name="VSell7";
			JalveVel.Edge.Scripting.FormulaData VSell8=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 40d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 40d), 1d) - base.HIGH);
			VSell8.Name="VSell8";
			JalveVel.Edge.Scripting.FormulaData VSell9=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 45d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 45d), 1d) - base.HIGH);
			VSell9.Name="VSell9";
			JalveVel.Edge.Scripting.FormulaData VSell10=JalveVel.Edge.Scripting.FormulaBase.IF(TYPE == 1 , JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 50d) - base.CLOSE , JalveVel.Edge.Scripting.FormulaBase.REF(JalveVel.Edge.Scripting.FormulaBase.HHV(base.HIGH, 50d), 1d) - base.HIGH);
			VSell10.Name="VSell10";
			// Average selling distance over LENGTH bars, the same smoothing as the buy side, so
			// buy and sell scores share a scale.
			JalveVel.Edge.Scripting.FormulaData AvgSP1=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell1, LENGTH);
			AvgSP1.Name="AvgSP1";
			JalveVel.Edge.Scripting.FormulaData AvgSP2=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell2, LENGTH);
			AvgSP2.Name="AvgSP2";
			JalveVel.Edge.Scripting.FormulaData AvgSP3=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell3, LENGTH);
			AvgSP3.Name="AvgSP3";
			JalveVel.Edge.Scripting.FormulaData AvgSP4=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell4, LENGTH);
			AvgSP4.Name="AvgSP4";
			JalveVel.Edge.Scripting.FormulaData AvgSP5=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell5, LENGTH);
			AvgSP5.Name="AvgSP5";
			JalveVel.Edge.Scripting.FormulaData AvgSP6=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell6, LENGTH);
			AvgSP6.Name="AvgSP6";
			JalveVel.Edge.Scripting.FormulaData AvgSP7=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell7, LENGTH);
			AvgSP7.Name="AvgSP7";
			JalveVel.Edge.Scripting.FormulaData AvgSP8=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell8, LENGTH);
			AvgSP8.Name="AvgSP8";
			JalveVel.Edge.Scripting.FormulaData AvgSP9=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell9, LENGTH);
			AvgSP9.Name="AvgSP9";
			JalveVel.Edge.Scripting.FormulaData AvgSP10=JalveVel.Edge.Scripting.FormulaBase.SMA(VSell10, LENGTH);
			AvgSP10.Name="AvgSP10";
			// Divisor for SellPCT, with the same zero-to-1 replacement as VarZB.
			JalveVel.Edge.Scripting.FormulaData VarZS1=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP1 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP1);
			VarZS1.Name="VarZS1";
			JalveVel.Edge.Scripting.FormulaData VarZS2=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP2 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP2);
			VarZS2.Name="VarZS2";
			JalveVel.Edge.Scripting.FormulaData VarZS3=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP3 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP3);
			VarZS3.Name="VarZS3";
			JalveVel.Edge.Scripting.FormulaData VarZS4=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP4 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP4);
			VarZS4.Name="VarZS4";
			JalveVel.Edge.Scripting.FormulaData VarZS5=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP5 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP5);
			VarZS5.Name="VarZS5";
			JalveVel.Edge.Scripting.FormulaData VarZS6=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP6 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP6);
			VarZS6.Name="VarZS6";
			JalveVel.Edge.Scripting.FormulaData VarZS7=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP7 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP7);
			VarZS7.Name="VarZS7";
			JalveVel.Edge.Scripting.FormulaData VarZS8=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP8 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP8);
			VarZS8.Name="VarZS8";
			JalveVel.Edge.Scripting.FormulaData VarZS9=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP9 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP9);
			VarZS9.Name="VarZS9";
			JalveVel.Edge.Scripting.FormulaData VarZS10=JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaData)2d * AvgSP10 == (JalveVel.Edge.Scripting.FormulaData)0d, (JalveVel.Edge.Scripting.FormulaData)1d, (JalveVel.Edge.Scripting.FormulaData)2d * AvgSP10);
			VarZS10.Name="VarZS10";
			// Selling pressure on the same 50-at-average scale as BuyPCT, so the two can be
			// compared directly in AA1 to AA4.
			JalveVel.Edge.Scripting.FormulaData SellPCT1=VSell1 / VarZS1 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT1.Name="SellPCT1";
			JalveVel.Edge.Scripting.FormulaData SellPCT2=VSell2 / VarZS2 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT2.Name="SellPCT2";
			JalveVel.Edge.Scripting.FormulaData SellPCT3=VSell3 / VarZS3 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT3.Name="SellPCT3";
			JalveVel.Edge.Scripting.FormulaData SellPCT4=VSell4 / VarZS4 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT4.Name="SellPCT4";
			JalveVel.Edge.Scripting.FormulaData SellPCT5=VSell5 / VarZS5 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT5.Name="SellPCT5";
			JalveVel.Edge.Scripting.FormulaData SellPCT6=VSell6 / VarZS6 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT6.Name="SellPCT6";
			JalveVel.Edge.Scripting.FormulaData SellPCT7=VSell7 / VarZS7 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT7.Name="SellPCT7";
			JalveVel.Edge.Scripting.FormulaData SellPCT8=VSell8 / VarZS8 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT8.Name="SellPCT8";
			JalveVel.Edge.Scripting.FormulaData SellPCT9=VSell9 / VarZS9 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT9.Name="SellPCT9";
			JalveVel.Edge.Scripting.FormulaData SellPCT10=VSell10 / VarZS10 * (JalveVel.Edge.Scripting.FormulaData)100d;
			SellPCT10.Name="SellPCT10";
			// For DALDARA 1 to 10, DALDARA picks the lookback pair, from 5 bars (DALDARA 1) up to 50 bars (DALDARA
			// 10). AA1 marks bars where selling outweighs buying (BuyPCT < SellPCT) and the close
			// did not fall. The nested IF tests each DALDARA value in turn, and only the branch that
			// equals DALDARA can match. Any other DALDARA value, including 0 and 11 to 12, leaves AA1
			// through AA4 as NaN, so these four series draw nothing.
			JalveVel.Edge.Scripting.FormulaData AA1=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & (BuyPCT1) < (SellPCT1) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & (BuyPCT2) < (SellPCT2) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & (BuyPCT3) < (SellPCT3) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & (BuyPCT4) < (SellPCT4) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & (BuyPCT5) < (SellPCT5) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & (BuyPCT6) < (SellPCT6) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & (BuyPCT7) < (SellPCT7) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & (BuyPCT8) < (SellPCT8) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & (BuyPCT9) < (SellPCT9) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & (BuyPCT10) < (SellPCT10) & Closeup , base.STOCK , double.NaN))))))))));
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same selection as AA1, but for bars whose close fell. Closeup and CloseDn are
			// complements, so for DALDARA 1 to 10 each bar with defined values lands in exactly one of
			// AA1 to AA4.
			JalveVel.Edge.Scripting.FormulaData AA2=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & (BuyPCT1) < (SellPCT1) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & (BuyPCT2) < (SellPCT2) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & (BuyPCT3) < (SellPCT3) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & (BuyPCT4) < (SellPCT4) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & (BuyPCT5) < (SellPCT5) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & (BuyPCT6) < (SellPCT6) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & (BuyPCT7) < (SellPCT7) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & (BuyPCT8) < (SellPCT8) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & (BuyPCT9) < (SellPCT9) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & (BuyPCT10) < (SellPCT10) & CloseDn , base.STOCK , double.NaN))))))))));
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Bars where buying is at least as strong as selling and the close did not fall. Equal
			// BuyPCT and SellPCT counts as buying, so ties go to AA3 or AA4 rather than AA1 or
			// AA2.
			JalveVel.Edge.Scripting.FormulaData AA3=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & (BuyPCT1) >= (SellPCT1) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & (BuyPCT2) >= (SellPCT2) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & (BuyPCT3) >= (SellPCT3) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & (BuyPCT4) >= (SellPCT4) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & (BuyPCT5) >= (SellPCT5) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & (BuyPCT6) >= (SellPCT6) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & (BuyPCT7) >= (SellPCT7) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & (BuyPCT8) >= (SellPCT8) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & (BuyPCT9) >= (SellPCT9) & Closeup , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & (BuyPCT10) >= (SellPCT10) & Closeup , base.STOCK , double.NaN))))))))));
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Buying-dominant bars whose close fell. With AA3 this is the blue pair; the brush
			// tells rising from falling closes as it does in the red pair.
			JalveVel.Edge.Scripting.FormulaData AA4=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 1 & (BuyPCT1) >= (SellPCT1) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 2 & (BuyPCT2) >= (SellPCT2) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 3 & (BuyPCT3) >= (SellPCT3) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 4 & (BuyPCT4) >= (SellPCT4) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 5 & (BuyPCT5) >= (SellPCT5) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 6 & (BuyPCT6) >= (SellPCT6) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 7 & (BuyPCT7) >= (SellPCT7) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 8 & (BuyPCT8) >= (SellPCT8) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 9 & (BuyPCT9) >= (SellPCT9) & CloseDn , base.STOCK , JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 10 & (BuyPCT10) >= (SellPCT10) & CloseDn , base.STOCK , double.NaN))))))))));
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 11 colours bars by where the close sits against the pivot envelope PLmn/PLmx.
			// Below PLmn gives red (AA5/AA6), at or above PLmx gives blue (AA7/AA8), and between
			// (or on PLmn) gives gold (AA9/AA10). A close exactly on PLmn, below PLmx, is gold.
			JalveVel.Edge.Scripting.FormulaData AA5=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & (base.CLOSE) < (PLmn) & Closeup , base.STOCK , double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Closes below the envelope on a falling bar, which fills the bar dark red instead of
			// the white fill that AA5 uses for a rising close.
			JalveVel.Edge.Scripting.FormulaData AA6=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & (base.CLOSE) < (PLmn) & CloseDn , base.STOCK , double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// At or above PLmx counts as blue, so a close exactly on the upper envelope is never
			// gold.
			JalveVel.Edge.Scripting.FormulaData AA7=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & (base.CLOSE) >= (PLmx) & Closeup , base.STOCK , double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			JalveVel.Edge.Scripting.FormulaData AA8=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & (base.CLOSE) >= (PLmx) & CloseDn , base.STOCK , double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The >= and < bounds mean that when DD equals DD1 (so PLmn == PLmx) no close can
			// fall between them, and only the red or blue cases apply.
			JalveVel.Edge.Scripting.FormulaData AA9=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & (base.CLOSE) >= (PLmn) & (base.CLOSE) < (PLmx) & Closeup , base.STOCK , double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			// Gold-band bars with a falling close, filled gold; AA9 covers the rising-close case
			// with a white fill.
			JalveVel.Edge.Scripting.FormulaData AA10=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 11 & (base.CLOSE) >= (PLmn) & (base.CLOSE) < (PLmx) & CloseDn , base.STOCK , double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 12 uses the same red/blue/gold scheme as DALDARA 11, with MnTK/MxTK (the lower and
			// upper of Tenkan and Kijun) in place of the pivot envelope.
			JalveVel.Edge.Scripting.FormulaData AA11=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & (base.CLOSE) < (MnTK) & Closeup , base.STOCK , double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			JalveVel.Edge.Scripting.FormulaData AA12=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & (base.CLOSE) < (MnTK) & CloseDn , base.STOCK , double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// A close on or above the higher of Tenkan and Kijun counts as blue. When Tenkan
			// equals Kijun the gold range is empty, as with PLmn and PLmx for DALDARA 11.
			JalveVel.Edge.Scripting.FormulaData AA13=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & (base.CLOSE) >= (MxTK) & Closeup , base.STOCK , double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			JalveVel.Edge.Scripting.FormulaData AA14=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & (base.CLOSE) >= (MxTK) & CloseDn , base.STOCK , double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Closes from the lower Tenkan/Kijun line up to just below the upper one. The rising
			// case has a white fill and the falling case, AA16, a gold one.
			JalveVel.Edge.Scripting.FormulaData AA15=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & (base.CLOSE) >= (MnTK) & (base.CLOSE) < (MxTK) & Closeup , base.STOCK , double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			JalveVel.Edge.Scripting.FormulaData AA16=JalveVel.Edge.Scripting.FormulaBase.IF(DALDARA == 12 & (base.CLOSE) >= (MnTK) & (base.CLOSE) < (MxTK) & CloseDn , base.STOCK , double.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Turns off text display for all sixteen coloured-bar series; the modes other than the
			// selected DALDARA leave theirs as NaN in any case.
			base.SETTEXTVISIBLE(AA1,false);
			base.SETTEXTVISIBLE(AA2,false);
			base.SETTEXTVISIBLE(AA3,false);
			base.SETTEXTVISIBLE(AA4,false);
			base.SETTEXTVISIBLE(AA5,false);
			base.SETTEXTVISIBLE(AA6,false);
			base.SETTEXTVISIBLE(AA7,false);
			base.SETTEXTVISIBLE(AA8,false);
			base.SETTEXTVISIBLE(AA9,false);
			base.SETTEXTVISIBLE(AA10,false);
			base.SETTEXTVISIBLE(AA11,false);
			base.SETTEXTVISIBLE(AA12,false);
			base.SETTEXTVISIBLE(AA13,false);
			base.SETTEXTVISIBLE(AA14,false);
			base.SETTEXTVISIBLE(AA15,false);
			base.SETTEXTVISIBLE(AA16,false);
			// The array order fixes which series the package holds. The AA series come last, after
			// the bands, the Ichimoku lines, the fills and the DD/WD lines.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{
				Mid,UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,TKAboveCloud,TKBelowCloud,CloudUp,CloudDn,TKUp,TKDn,DD,DD1,WD,PLUp,PLDn,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16
				},"");
		}
	}
}
