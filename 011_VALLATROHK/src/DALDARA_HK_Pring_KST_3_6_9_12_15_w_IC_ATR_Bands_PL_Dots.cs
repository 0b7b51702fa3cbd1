/*
 * Builds a price-chart overlay in one Run call. The constructor registers the tunable parameters,
 * and Run reads bar data from the provider it is given, derives every series from it and returns
 * them together in one FormulaPackage. An ATR band block, an Ichimoku block and a short-average
 * block come first, and their lines and bounds feed the bar-colouring block at the end, where
 * DALDARA picks one of three rule sets. Series are combined with ordinary operators and REF shifts
 * rather than explicit loops, and DataProvider is assigned before any H, L or C access.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Overlay indicator: ATR bands around a lagged average, an Ichimoku cloud with shaded regions,
	/// two short averages and bar colouring chosen by DALDARA.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_Pring_KST_3_6_9_12_15_w_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Public parameter fields, each matching an AddParam name in the constructor in upper
		/// case; Run reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double TYPE1;
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		public DALDARA_HK_Pring_KST_3_6_9_12_15_w_IC_ATR_Bands_PL_Dots()
		{
			// The three strings after each name read as a default followed by a lower and an upper
			// limit, for example BBN defaults to 60 within 10 to 100.
			this.AddParam("N1", "5", "2", "200", "", FormulaParamType.FPT_INT);
			this.AddParam("N2", "17", "3", "400", "", FormulaParamType.FPT_INT);
			this.AddParam("N3", "5", "2", "200", "", FormulaParamType.FPT_INT);
			this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.FPT_INT);
			this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.FPT_INT);
			this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.FPT_INT);
			this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.FPT_INT);
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FPT_INT);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FPT_INT);
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_INT);
			this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.FPT_INT);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// MID averages typical price over BBN bars and is lagged one bar, so the current bar
			// never moves it; Base then smooths MID over a fixed 60 bars whatever BBN is.
			var MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			var Base = MA(MID, 60);
			Base.Name = "Base";
			// The 10-bar ATR, smoothed over 60 bars into TR, is the unit for every band offset;
			// the factor of 1 leaves it unchanged.
			var A = 1 * ATR(10);
			A.Name = "A";
			var TR = MA(A, 60);
			TR.Name = "TR";
			// Bands sit symmetrically about Base: with Base 100 and TR 2, UB1 to UB4 are 103.236,
			// 105.236, 108.5 and 113.7, and LB1 to LB4 are 96.764, 94.764, 91.5 and 86.3.
			var UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			this.SETTEXTVISIBLE(UB4, false);
			var UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(UB3, false);
			var UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(UB2, false);
			var UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(UB1, false);
			// Cen is the plotted centre line carrying Base's values; Base itself is not in the
			// returned package.
			var Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			this.SETTEXTVISIBLE(Cen, false);
			var LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(LB1, false);
			var LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(LB2, false);
			var LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			this.SETTEXTVISIBLE(LB3, false);
			var LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			this.SETTEXTVISIBLE(LB4, false);
			// Each line is the midpoint of the period's highest high and lowest low: a highest
			// high of 110 and a lowest low of 100 over 9 bars gives a Tenkan of 105.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT at 0 the line is all NaN and draws nothing; otherwise the negated
			// KIJUNPERIOD shifts the close the opposite way to the positive REF used for SenkouA
			// and SenkouB.
			var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, (-KIJUNPERIOD)));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair; they drive the AA21 and AA22 fills and
			// the three DALDARA 3 zones.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			// With the default KIJUNPERIOD of 26, SenkouB takes its midpoint over 52 bars, and
			// both Senkou lines are shifted 26 bars by REF.
			var SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			var SenkouB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD);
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
			// AA21 shades only when the whole Tenkan/Kijun pair is above the whole cloud, and AA22
			// only when it is entirely below; any overlap leaves both empty.
			var AA21 = this.FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			AA21.SetAttrs("Brush#307FFF00");
			var AA22 = this.FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			AA22.SetAttrs("Brush#30F4A460");
			// The strict comparisons mean that where SenkouA equals SenkouB neither cloud fill
			// applies; the Tenkan/Kijun fills below behave the same way.
			var AA23 = this.FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			AA23.SetAttrs("Brush#300000FF");
			var AA24 = this.FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			AA24.SetAttrs("Brush#30FF0000");
			var AA25 = this.FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			AA25.SetAttrs("Brush#3500FFFF");
			var AA26 = this.FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			AA26.SetAttrs("Brush#30FF00FF");
			this.SETTEXTVISIBLE(Tenkan, false);
			this.SETTEXTVISIBLE(Kijun, false);
			this.SETTEXTVISIBLE(Chikou, false);
			this.SETTEXTVISIBLE(SenkouA, false);
			this.SETTEXTVISIBLE(SenkouB, false);
			// DD is a 3-bar typical-price average lagged one bar, and DD1 is the same value one
			// bar further back. PLmx and PLmn bound the pair for the DALDARA 2 test.
			var DD = REF(MA(((H + L + C) / 3), 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is the 15-bar counterpart of DD, also lagged one bar; it is plotted but no
			// colouring rule reads it.
			var WD = REF(MA(((H + L + C) / 3), 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			this.SETTEXTVISIBLE(DD, false);
			this.SETTEXTVISIBLE(DD1, false);
			this.SETTEXTVISIBLE(WD, false);
			// The DD/DD1 ribbon takes one fill while DD is rising and the other while it is
			// falling; equal values get neither.
			var AA31 = this.FILLRGN((DD > DD1), DD, DD1);
			AA31.SetAttrs("Brush#5000FF00");
			var AA32 = this.FILLRGN((DD < DD1), DD, DD1);
			AA32.SetAttrs("Brush#80008000");
			// KST is a weighted mean of five EMA-smoothed ROR terms, with weights 1 to 5 whose sum
			// is the divisor 15: if every smoothed term were 0.02, KST would be 0.02 × 15 / 15 =
			// 0.02.
			var KST = (((EMA(ROR(C, 3), 3) * 1) + (EMA(ROR(C, 6), 6) * 2) + (EMA(ROR(C, 9), 9) * 3) + (EMA(ROR(C, 12), 12) * 4) + (EMA(ROR(C, 15), 15) * 5)) / 15);
			KST.Name = "KST";
			// A KST of exactly zero counts as bullish, because Con1 uses >= and Con2 uses <.
			var Con1 = (KST >= 0);
			Con1.Name = "Con1";
			var Con2 = (KST < 0);
			Con2.Name = "Con2";
			// Con3 and Con4 are both false when KST is unchanged from the prior bar, so none of
			// the four momentum states is 1 and the bar is left uncoloured under DALDARA 1.
			var Con3 = (KST > REF(KST, 1));
			Con3.Name = "Con3";
			var Con4 = (KST < REF(KST, 1));
			Con4.Name = "Con4";
			// At most one of these four 0/1 flags is set on a bar, since Con1/Con2 and Con3/Con4
			// are each mutually exclusive pairs.
			var BullRise = IF((Con1 & Con3), 1, 0);
			BullRise.Name = "BullRise"; BullRise.SetAttrs(" Width2,ColorLime");
			var BullFall = IF((Con1 & Con4), 1, 0);
			BullFall.Name = "BullFall"; BullFall.SetAttrs(" Width2,ColorGreen");
			var BearFall = IF((Con2 & Con4), 1, 0);
			BearFall.Name = "BearFall"; BearFall.SetAttrs(" Width2,ColorRed");
			var BearRise = IF((Con2 & Con3), 1, 0);
			BearRise.Name = "BearRise"; BearRise.SetAttrs(" Width2,ColorDarkRed");
			// An unchanged close counts as up, so Closeup and CloseDn never hold together and each
			// AA pair below colours a bar at most once.
			var Closeup = (CLOSE >= REF(CLOSE, 1));
			Closeup.Name = "Closeup";
			var CloseDn = (CLOSE < REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";
			// DALDARA picks the colouring regime: 1 for KST momentum, 2 for close against the DD/DD1
			// envelope, and 3 for close against Tenkan/Kijun. At 0 every AA1 to AA20 series is NaN
			// and no bar is recoloured.
			var AA1 = IF((DALDARA == 1) & (BullFall == 1) & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			var AA2 = IF((DALDARA == 1) & (BullFall == 1) & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			var AA3 = IF((DALDARA == 1) & (BullRise == 1) & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
			var AA4 = IF((DALDARA == 1) & (BullRise == 1) & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
			var AA5 = IF((DALDARA == 1) & (BearFall == 1) & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA6 = IF((DALDARA == 1) & (BearFall == 1) & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA7 = IF((DALDARA == 1) & (BearRise == 1) & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA8 = IF((DALDARA == 1) & (BearRise == 1) & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Worked example: with DD 101 and DD1 99, PLmx is 101 and PLmn is 99, so a close of 98
			// is red, 100 is gold and 101 is blue; when DD equals DD1 the gold zone is empty.
			var AA9 = IF((DALDARA == 2) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA10 = IF((DALDARA == 2) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA11 = IF((DALDARA == 2) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA12 = IF((DALDARA == 2) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold.
			var AA13 = IF(((DALDARA == 2) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & Closeup), STOCK, double.NaN);
			AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA14 = IF(((DALDARA == 2) & ((CLOSE >= PLmn) & (CLOSE < PLmx)) & CloseDn), STOCK, double.NaN);
			AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			var AA15 = IF((DALDARA == 3) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA16 = IF((DALDARA == 3) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA17 = IF((DALDARA == 3) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA18 = IF((DALDARA == 3) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The same three-zone split as DALDARA 2, using MnTK and MxTK in place of PLmn and PLmx.
			var AA19 = IF(((DALDARA == 3) & ((CLOSE >= MnTK) & (CLOSE < MxTK)) & Closeup), STOCK, double.NaN);
			AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA20 = IF(((DALDARA == 3) & ((CLOSE >= MnTK) & (CLOSE < MxTK)) & CloseDn), STOCK, double.NaN);
			AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			this.SETTEXTVISIBLE(AA1, false);
			this.SETTEXTVISIBLE(AA2, false);
			this.SETTEXTVISIBLE(AA3, false);
			this.SETTEXTVISIBLE(AA4, false);
			this.SETTEXTVISIBLE(AA5, false);
			this.SETTEXTVISIBLE(AA6, false);
			this.SETTEXTVISIBLE(AA7, false);
			this.SETTEXTVISIBLE(AA8, false);
			this.SETTEXTVISIBLE(AA9, false);
			this.SETTEXTVISIBLE(AA10, false);
			this.SETTEXTVISIBLE(AA11, false);
			this.SETTEXTVISIBLE(AA12, false);
			this.SETTEXTVISIBLE(AA13, false);
			this.SETTEXTVISIBLE(AA14, false);
			this.SETTEXTVISIBLE(AA15, false);
			this.SETTEXTVISIBLE(AA16, false);
			this.SETTEXTVISIBLE(AA17, false);
			this.SETTEXTVISIBLE(AA18, false);
			this.SETTEXTVISIBLE(AA19, false);
			this.SETTEXTVISIBLE(AA20, false);
			// Only the series listed here are output; intermediates such as MID, Base, TR, KST and
			// the condition series are computed but not returned.
			return new FormulaPackage(new[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, AA21, AA22, AA23, AA24, AA25, AA26, DD, DD1, WD, AA31, AA32, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "");
		}
		/// <summary>
		/// The short name returned to the host.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			// Fixed help text listing Type1 price choices and period combinations; it is a string
			// only and Run does not read it.
			get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
		}
	}
}
