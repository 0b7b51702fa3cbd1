/*
 * Computes a price-chart overlay in one pass over the bar data. It draws a lagged typical-price
 * average with standard-deviation bands, scores how the close is ordered against four
 * Ichimoku-style lines, and stacks volatility levels whose side follows that score. It also draws
 * a short-average trace with up/down fills and price bars coloured by the DALDARA mode. Run stores
 * the supplied data provider, builds every series from it, and returns only the ones to draw; the
 * rest are intermediates. The local Total is assigned twice: the Val levels read the ordering
 * score, and the bar-colouring series read the later flag count, so that statement order matters.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places this formula in the HK user category.
    /// </summary>
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_BRALEMEX_HiLo_Index_3_Thru_60_ICDevStop_BB60_PL_Dots:FormulaBase
	{
		/// <summary>
		/// Window length for the lagged typical-price average MID and for the population standard
		/// deviation of the close that sets the width of all four bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier on the standard deviation for the inner bands HL and LL; with MID at 100 and
		/// a deviation of 2, a value of 1 puts them at 102 and 98.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2; with the same MID of 100 and deviation of 2,
		/// a value of 2 gives 104 and 96.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Lookback for Tenkan, the midpoint of the highest high and lowest low over this many
		/// bars, current bar included.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Lookback for Kijun, also the backward shift applied to SenkouA and SenkouB and half the
		/// window of SenkouB; with 26, SenkouB spans 52 bars and both Senkou lines show values
		/// computed 26 bars earlier.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero sets the Chikou series to NaN on every bar; any other value makes it the close
		/// KIJUNPERIOD bars ahead, through a negative REF offset.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Tested with exact equality against whole numbers 1 to 23. A fractional value such as 2.5
		/// therefore paints no bars at all, because every AA series needs DALDARA equal to one
		/// particular whole number.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven user-settable parameters; nothing is computed here, and all series
		/// are built in Run.
		/// </summary>
		public DALDARA_HK_OB20_BRALEMEX_HiLo_Index_3_Thru_60_ICDevStop_BB60_PL_Dots(): base()
		{
			// Each call registers one double under a display name followed by three numeric
			// strings; several display names differ from the fields beside them only in letter
			// case, such as Pz1 for PZ1 and TenkanPeriod for TENKANPERIOD.
			AddParam("BBN","60","10","100","",FormulaParamType.DOUBLE);
			AddParam("Pz1","1",".8","3","",FormulaParamType.DOUBLE);
			AddParam("Pz2","2","1.8","4","",FormulaParamType.DOUBLE);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.DOUBLE);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.DOUBLE);
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.DOUBLE);
			// DALDARA selects the bar colouring mode. 1 compares the bullish count with the previous
			// bar, 2..21 use the A1..A20 flags, 22 uses the DD pair, and 23 uses Tenkan/Kijun.
			AddParam("DALDARA","2","0","23","",FormulaParamType.DOUBLE);
		}
		/// <summary>
		/// Builds every series for the bars of the given provider and returns those to draw; the
		/// expressions work bar by bar, so IF, REF, MA and the comparisons below produce whole
		/// series rather than single numbers.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series is built, so that H, L, C, CLOSE and STOCK below read the bars
			// of this provider.
			DataProvider=DP;
			// REF(...,1) shifts the BBN-bar average of typical price (H+L+C)/3 back one bar, so
			// the current bar's own prices never enter MID; with BBN at 60, MID on a bar averages
			// the 60 bars before it.
			FormulaData MID=new FormulaData(); MID=REF(MA( (H + L + C) / 3, BBN), 1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			// The band offset uses STDP, the population standard deviation of the close over BBN
			// bars, and that deviation is not shifted, so it includes the current close while MID
			// does not.
			FormulaData HL=new FormulaData(); HL=MID + PZ1 *	STDP(CLOSE,BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL=new FormulaData(); LL=MID - PZ1 * STDP(CLOSE,BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
			// HL2 and LL2 repeat the construction with PZ2, giving a wider pair whenever PZ2
			// exceeds PZ1, as with the defaults 2 and 1.
			FormulaData HL2=new FormulaData(); HL2=MID + PZ2 *	STDP(CLOSE,BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2=new FormulaData(); LL2=MID - PZ2 * STDP(CLOSE,BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			// The five band lines are drawn, but their value text is switched off.
			SETTEXTVISIBLE(MID,false); SETTEXTVISIBLE(HL,false); SETTEXTVISIBLE(LL,false); SETTEXTVISIBLE(HL2,false); SETTEXTVISIBLE(LL2,false);

			// Midpoint of the range over TENKANPERIOD bars including the current one: with a 9-bar
			// high of 110 and low of 90, Tenkan is 100.
			FormulaData Tenkan=new FormulaData(); Tenkan=(HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
			// Same midpoint over KIJUNPERIOD bars; with Tenkan at 100 and Kijun at 96, the SenkouA
			// input on that bar is 98.
			FormulaData Kijun=new FormulaData(); Kijun=(HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
			FormulaData Chikou=new FormulaData(); Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,(-1 * KIJUNPERIOD))); Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
			// SenkouA on a bar is the Tenkan/Kijun average from KIJUNPERIOD bars earlier; with the
			// default 26, the 98 from the example above appears as SenkouA 26 bars later.
			FormulaData SenkouA=new FormulaData(); SenkouA=REF((Tenkan + Kijun)/2, KIJUNPERIOD); SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
			// Range midpoint over 2*KIJUNPERIOD bars, shifted back KIJUNPERIOD bars like SenkouA;
			// with 26 it is the 52-bar midpoint as it stood 26 bars ago.
			FormulaData SenkouB=new FormulaData(); SenkouB=REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");

			// Lower and upper of Tenkan and Kijun on each bar, used only by mode 23 to split the
			// close into below, between and above.
			FormulaData MnTK=new FormulaData(); MnTK=MIN(Tenkan,Kijun); MnTK.Name="MnTK";
			FormulaData MxTK=new FormulaData(); MxTK=MAX(Tenkan,Kijun); MxTK.Name="MxTK";
			FormulaData BLTK=new FormulaData(); BLTK=Tenkan >= Kijun; BLTK.Name="BLTK";
			FormulaData BRTK=new FormulaData(); BRTK=Tenkan < Kijun; BRTK.Name="BRTK";

			// The five lines get ranking names: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun, SMA4
			// SenkouA and SMA5 SenkouB. The conditions below compare only these aliases, so
			// redefining a ranked line means changing it here.
			FormulaData SMA1=new FormulaData(); SMA1=CLOSE;SMA1.Name="SMA1";
			FormulaData SMA2=Tenkan.Clone();SMA2.Name="SMA2";
			FormulaData SMA3=Kijun.Clone();SMA3.Name="SMA3";
			FormulaData SMA4=SenkouA.Clone();SMA4.Name="SMA4";
			FormulaData SMA5=SenkouB.Clone();SMA5.Name="SMA5";
// Look for ranked Perfect Orders
			FormulaData P10=new FormulaData(); P10=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,10,0); P10.Name="P10";
			// Each Con series tests one chain of four strict comparisons that fixes an order of
			// all five lines, and yields its score on bars in that order, else 0. Scores run from
			// 10 for close > Tenkan > Kijun > SenkouA > SenkouB down to -10 for the exact reverse.
			// Because every comparison is strict, a bar where any two lines are equal fails every
			// chain.
			FormulaData Con9A=new FormulaData(); Con9A=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4,9,0); Con9A.Name="Con9A";
			FormulaData Con9B=new FormulaData(); Con9B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5,9,0); Con9B.Name="Con9B";
			FormulaData Con9C=new FormulaData(); Con9C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,9,0); Con9C.Name="Con9C";
			FormulaData Con9D=new FormulaData(); Con9D=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5,9,0); Con9D.Name="Con9D";
			// The four score-9 orderings are all different, so a bar can match at most one and P9
			// is either 9 or 0; the other P groups are summed the same way.
			FormulaData P9=new FormulaData(); P9=Con9A + Con9B + Con9C + Con9D;P9.Name="P9";
			FormulaData Con8A=new FormulaData(); Con8A=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,8,0); Con8A.Name="Con8A";
			FormulaData Con8B=new FormulaData(); Con8B=IF(SMA2>SMA1 & SMA1>SMA3  & SMA3>SMA5 & SMA5>SMA4,8,0); Con8B.Name="Con8B";
			FormulaData Con8C=new FormulaData(); Con8C=IF(SMA2>SMA1 & SMA1>SMA4  & SMA4>SMA3 & SMA3>SMA5,8,0); Con8C.Name="Con8C";
			FormulaData P8=new FormulaData(); P8=Con8A + Con8B + Con8C; P8.Name="P8";
			FormulaData Con7A=new FormulaData(); Con7A=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,7,0); Con7A.Name="Con7A";
			FormulaData Con7B=new FormulaData(); Con7B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,7,0); Con7B.Name="Con7B";
			FormulaData Con7C=new FormulaData(); Con7C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,7,0); Con7C.Name="Con7C";
			FormulaData Con7D=new FormulaData(); Con7D=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,7,0); Con7D.Name="Con7D";
			FormulaData Con7E=new FormulaData(); Con7E=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,7,0); Con7E.Name="Con7E";
			FormulaData Con7F=new FormulaData(); Con7F=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5,7,0); Con7F.Name="Con7F";
			FormulaData P7=new FormulaData(); P7=Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;P7.Name="P7";
			FormulaData Con6A=new FormulaData(); Con6A=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,6,0); Con6A.Name="Con6A";
			FormulaData Con6B=new FormulaData(); Con6B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,6,0); Con6B.Name="Con6B";
			FormulaData Con6C=new FormulaData(); Con6C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,6,0); Con6C.Name="Con6C";
			FormulaData Con6D=new FormulaData(); Con6D=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5,6,0); Con6D.Name="Con6D";
			FormulaData Con6E=new FormulaData(); Con6E=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3,6,0); Con6E.Name="Con6E";
			FormulaData Con6F=new FormulaData(); Con6F=IF(SMA1>SMA4 & SMA4>SMA3  & SMA3>SMA2 & SMA2>SMA5,6,0); Con6F.Name="Con6F";
			FormulaData Con6G=new FormulaData(); Con6G=IF(SMA2>SMA1  & SMA1>SMA4  & SMA4>SMA5  & SMA5>SMA3,6,0); Con6G.Name="Con6G";
			FormulaData P6=new FormulaData(); P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name="P6";
			FormulaData Con5A=new FormulaData(); Con5A=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4,5,0); Con5A.Name="Con5A";
			FormulaData Con5B=new FormulaData(); Con5B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,5,0); Con5B.Name="Con5B";
			FormulaData Con5C=new FormulaData(); Con5C=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3,5,0); Con5C.Name="Con5C";
			FormulaData Con5D=new FormulaData(); Con5D=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5,5,0); Con5D.Name="Con5D";
			FormulaData Con5E=new FormulaData(); Con5E=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,5,0); Con5E.Name="Con5E";
			FormulaData Con5F=new FormulaData(); Con5F=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5,5,0); Con5F.Name="Con5F";
			FormulaData P5=new FormulaData(); P5=Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name="P5";
			FormulaData Con4A=new FormulaData(); Con4A=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4,4,0); Con4A.Name="Con4A";
			FormulaData Con4B=new FormulaData(); Con4B=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2,4,0); Con4B.Name="Con4B";
			FormulaData Con4C=new FormulaData(); Con4C=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,4,0); Con4C.Name="Con4C";
			FormulaData Con4D=new FormulaData(); Con4D=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5,4,0); Con4D.Name="Con4D";
			FormulaData P4=new FormulaData(); P4=Con4A + Con4B + Con4C + Con4D; P4.Name="P4";
			FormulaData Con3A=new FormulaData(); Con3A=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,3,0); Con3A.Name="Con3A";
			FormulaData Con3B=new FormulaData(); Con3B=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,3,0); Con3B.Name="Con3B";
			FormulaData Con3C=new FormulaData(); Con3C=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,3,0); Con3C.Name="Con3C";
			FormulaData Con3D=new FormulaData(); Con3D=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,3,0); Con3D.Name="Con3D";
			FormulaData Con3E=new FormulaData(); Con3E=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5,3,0); Con3E.Name="Con3E";
			FormulaData Con3F=new FormulaData(); Con3F=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,3,0); Con3F.Name="Con3F";
			FormulaData Con3G=new FormulaData(); Con3G=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,3,0); Con3G.Name="Con3G";
			FormulaData Con3H=new FormulaData(); Con3H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,3,0); Con3H.Name="Con3H";
			FormulaData Con3I=new FormulaData(); Con3I=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,3,0); Con3I.Name="Con3I";
			FormulaData Con3J=new FormulaData(); Con3J=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5,3,0); Con3J.Name="Con3J";
			FormulaData P3=new FormulaData(); P3=Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name="P3";
			FormulaData Con2A=new FormulaData(); Con2A=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4,2,0); Con2A.Name="Con2A";
			FormulaData Con2B=new FormulaData(); Con2B=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,2,0); Con2B.Name="Con2B";
			FormulaData Con2C=new FormulaData(); Con2C=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,2,0); Con2C.Name="Con2C";
			FormulaData Con2D=new FormulaData(); Con2D=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,2,0); Con2D.Name="Con2D";
			FormulaData Con2E=new FormulaData(); Con2E=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5,2,0); Con2E.Name="Con2E";
			FormulaData Con2F=new FormulaData(); Con2F=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,2,0); Con2F.Name="Con2F";
			FormulaData P2=new FormulaData(); P2=Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name="P2";
			FormulaData Con1A=new FormulaData(); Con1A=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,1,0); Con1A.Name="Con1A";
			FormulaData Con1B=new FormulaData(); Con1B=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,1,0); Con1B.Name="Con1B";
			FormulaData Con1C=new FormulaData(); Con1C=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3,1,0); Con1C.Name="Con1C";
			FormulaData Con1D=new FormulaData(); Con1D=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,1,0); Con1D.Name="Con1D";
			FormulaData Con1E=new FormulaData(); Con1E=IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,1,0); Con1E.Name="Con1E";
			FormulaData Con1F=new FormulaData(); Con1F=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,1,0); Con1F.Name="Con1F";
			FormulaData Con1G=new FormulaData(); Con1G=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5,1,0); Con1G.Name="Con1G";
			FormulaData Con1H=new FormulaData(); Con1H=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,1,0); Con1H.Name="Con1H";
			FormulaData Con1I=new FormulaData(); Con1I=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,1,0); Con1I.Name="Con1I";
			FormulaData Con1J=new FormulaData(); Con1J=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,1,0); Con1J.Name="Con1J";
			FormulaData P1=new FormulaData(); P1=Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name="P1";
			FormulaData ConM1A=new FormulaData(); ConM1A=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1,0); ConM1A.Name="ConM1A";
			FormulaData ConM1B=new FormulaData(); ConM1B=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3  & SMA3>SMA4,-1,0); ConM1B.Name="ConM1B";
			FormulaData ConM1C=new FormulaData(); ConM1C=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1,0); ConM1C.Name="ConM1C";
			FormulaData ConM1D=new FormulaData(); ConM1D=IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,-1,0); ConM1D.Name="ConM1D";
			FormulaData ConM1E=new FormulaData(); ConM1E=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1,0); ConM1E.Name="ConM1E";
			FormulaData ConM1F=new FormulaData(); ConM1F=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1,0); ConM1F.Name="ConM1F";
			FormulaData ConM1G=new FormulaData(); ConM1G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1  & SMA1>SMA3,-1,0); ConM1G.Name="ConM1G";
			FormulaData ConM1H=new FormulaData(); ConM1H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1,0); ConM1H.Name="ConM1H";
			FormulaData ConM1I=new FormulaData(); ConM1I=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1,0); ConM1I.Name="ConM1I";
			FormulaData ConM1J=new FormulaData(); ConM1J=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1,0); ConM1J.Name="ConM1J";
			// The ten orderings in M1 are all different, so M1 is -1 or 0; the negative groups
			// follow the same pattern with scores down to -10.
			FormulaData M1=new FormulaData(); M1=ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name="M1";
			FormulaData ConM2A=new FormulaData(); ConM2A=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2,0); ConM2A.Name="ConM2A";
			FormulaData ConM2B=new FormulaData(); ConM2B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2,0); ConM2B.Name="ConM2B";
			FormulaData ConM2C=new FormulaData(); ConM2C=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,-2,0); ConM2C.Name="ConM2C";
			FormulaData ConM2D=new FormulaData(); ConM2D=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2,0); ConM2D.Name="ConM2D";
			FormulaData ConM2E=new FormulaData(); ConM2E=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2,0); ConM2E.Name="ConM2E";
			FormulaData ConM2F=new FormulaData(); ConM2F=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2,0); ConM2F.Name="ConM2F";
			FormulaData M2=new FormulaData(); M2=ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name="M2";
			FormulaData ConM3A=new FormulaData(); ConM3A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3,0); ConM3A.Name="ConM3A";
			FormulaData ConM3B=new FormulaData(); ConM3B=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3,0); ConM3B.Name="ConM3B";
			FormulaData ConM3C=new FormulaData(); ConM3C=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,-3,0); ConM3C.Name="ConM3C";
			FormulaData ConM3D=new FormulaData(); ConM3D=IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3,0); ConM3D.Name="ConM3D";
			FormulaData ConM3E=new FormulaData(); ConM3E=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3,0); ConM3E.Name="ConM3E";
			FormulaData ConM3F=new FormulaData(); ConM3F=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3,0); ConM3F.Name="ConM3F";
			FormulaData ConM3G=new FormulaData(); ConM3G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3,0); ConM3G.Name="ConM3G";
			FormulaData ConM3H=new FormulaData(); ConM3H=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3,0); ConM3H.Name="ConM3H";
			FormulaData ConM3I=new FormulaData(); ConM3I=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3,0); ConM3I.Name="ConM3I";
			FormulaData ConM3J=new FormulaData(); ConM3J=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3,0); ConM3J.Name="ConM3J";
			FormulaData M3=new FormulaData(); M3=ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name="M3";
			FormulaData ConM4A=new FormulaData(); ConM4A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4,0); ConM4A.Name="ConM4A";
			FormulaData ConM4B=new FormulaData(); ConM4B=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4,0); ConM4B.Name="ConM4B";
			FormulaData ConM4C=new FormulaData(); ConM4C=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4,0); ConM4C.Name="ConM4C";
			FormulaData ConM4D=new FormulaData(); ConM4D=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,-4,0); ConM4D.Name="ConM4D";
			FormulaData M4=new FormulaData(); M4=ConM4A + ConM4B + ConM4C + ConM4D; M4.Name="M4";
			FormulaData ConM5A=new FormulaData(); ConM5A=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5,0); ConM5A.Name="ConM5A";
			FormulaData ConM5B=new FormulaData(); ConM5B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5,0); ConM5B.Name="ConM5B";
			FormulaData ConM5C=new FormulaData(); ConM5C=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5,0); ConM5C.Name="ConM5C";
			FormulaData ConM5D=new FormulaData(); ConM5D=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5,0); ConM5D.Name="ConM5D";
			FormulaData ConM5E=new FormulaData(); ConM5E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2  & SMA2>SMA3,-5,0); ConM5E.Name="ConM5E";
			FormulaData ConM5F=new FormulaData(); ConM5F=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3  & SMA3>SMA1,-5,0); ConM5F.Name="ConM5F";
			FormulaData M5=new FormulaData(); M5=ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name="M5";            
			FormulaData ConM6A=new FormulaData(); ConM6A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6,0); ConM6A.Name="ConM6A";
			FormulaData ConM6B=new FormulaData(); ConM6B=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6,0); ConM6B.Name="ConM6B";
			FormulaData ConM6C=new FormulaData(); ConM6C=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2  & SMA2>SMA1,-6,0); ConM6C.Name="ConM6C";
			FormulaData ConM6D=new FormulaData(); ConM6D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2  & SMA2>SMA3,-6,0); ConM6D.Name="ConM6D";
			FormulaData ConM6E=new FormulaData(); ConM6E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3  & SMA3>SMA2,-6,0); ConM6E.Name="ConM6E";
			FormulaData ConM6F=new FormulaData(); ConM6F=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6,0); ConM6F.Name="ConM6F";
			FormulaData ConM6G=new FormulaData(); ConM6G=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6,0); ConM6G.Name="ConM6G";
			FormulaData M6=new FormulaData(); M6=ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name="M6";
			FormulaData ConM7A=new FormulaData(); ConM7A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7,0); ConM7A.Name="ConM7A";
			FormulaData ConM7B=new FormulaData(); ConM7B=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7,0); ConM7B.Name="ConM7B";
			FormulaData ConM7C=new FormulaData(); ConM7C=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7,0); ConM7C.Name="ConM7C";
			FormulaData ConM7D=new FormulaData(); ConM7D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-7,0); ConM7D.Name="ConM7D";
			FormulaData ConM7E=new FormulaData(); ConM7E=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-7,0); ConM7E.Name="ConM7E";
			FormulaData ConM7F=new FormulaData(); ConM7F=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,-7,0); ConM7F.Name="ConM7F";
			FormulaData M7=new FormulaData(); M7=ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name="M7";
			FormulaData ConM8A=new FormulaData(); ConM8A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8,0); ConM8A.Name="ConM8A";
			FormulaData ConM8B=new FormulaData(); ConM8B=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3  & SMA3>SMA1,-8,0); ConM8B.Name="ConM8B";
			FormulaData ConM8C=new FormulaData(); ConM8C=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8,0); ConM8C.Name="ConM8C";
			FormulaData M8=new FormulaData();M8=ConM8A + ConM8B + ConM8C; M8.Name="M8";
			FormulaData ConM9A=new FormulaData(); ConM9A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9,0); ConM9A.Name="ConM9A";
			FormulaData ConM9B=new FormulaData(); ConM9B=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9,0); ConM9B.Name="ConM9B";
			FormulaData ConM9C=new FormulaData(); ConM9C=IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9,0); ConM9C.Name="ConM9C";
			FormulaData ConM9D=new FormulaData(); ConM9D=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9,0); ConM9D.Name="ConM9D";
			FormulaData M9=new FormulaData(); M9=ConM9A + ConM9B + ConM9C + ConM9D; M9.Name="M9";
			// M10 is the exact reverse of P10's order, just as ConM9D reverses Con9A and ConM9A
			// reverses Con9D.
			FormulaData M10=new FormulaData(); M10=IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -10,0);M10.Name="M10";
			// Ordering score of the bar, the sum of all twenty groups. With close 105 > Tenkan 103
			// > Kijun 101 > SenkouB 100 > SenkouA 99, only Con9A fires and Total is 9. An order
			// listed in no group scores 0, as does a bar with tied lines. This first value of
			// Total feeds Val1..Val7 below, before Total is reassigned.
			FormulaData Total=new FormulaData(); Total=(P10 + P9 + P8 + P7 + P6 + P5
													+ P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7
													+ M6 + M5 + M4 + M3 + M2 + M1);Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
			FormulaData RT=new FormulaData(); RT=REF(Total,1);RT.Name="RT";RT.SetAttrs("width2,ColorBlue");
// Volatility Trace
			FormulaData AVTR=new FormulaData(); AVTR=MA((HHV(H,2) - LLV(L,2)),20);AVTR.Name="AVTR";
			// AVTR and SD are the 20-bar mean and standard deviation of the two-bar range, the
			// highest high minus the lowest low of the current and previous bar; each level below
			// offsets price by AVTR plus a whole number of SD.
			FormulaData SD=new FormulaData(); SD=STD((HHV(H,2) - LLV(L,2)),20);SD.Name="SD";
			// Bullish levels take the highest value over 20 bars of the high minus an offset, and
			// BLV7 subtracts the most. With a high of 100, AVTR 4, SD 1 and no larger value in the
			// window, BLV7 is 93, BLV4 96 and BLV1 99, so the bullish levels rise from 7 to 1.
			FormulaData BLV7=new FormulaData(); BLV7=HHV(H - AVTR - 3 * SD,20); BLV7.Name="BLV7";
			// Bearish levels mirror this from the low upward: with a low of 90, AVTR 4, SD 1 and
			// no smaller value in the window, BrV7 is 97, BrV4 94 and BrV1 91, so here the levels
			// fall from 7 to 1.
			FormulaData BrV7=new FormulaData(); BrV7=LLV(L + AVTR + 3 * SD,20);	BrV7.Name="BrV7";
			FormulaData BLV6=new FormulaData(); BLV6=HHV(H - AVTR - 2 * SD,20);	BLV6.Name="BLV6";
			FormulaData BrV6=new FormulaData(); BrV6=LLV(L + AVTR + 2 * SD,20);	BrV6.Name="BrV6";
			FormulaData BLV5=new FormulaData(); BLV5=HHV(H - AVTR - 1 * SD,20);	BLV5.Name="BLV5";
			FormulaData BrV5=new FormulaData(); BrV5=LLV(L + AVTR + 1 * SD,20);	BrV5.Name="BrV5";
			// Level 4 has no SD term and sits in the middle of both stacks, with three levels on
			// either side.
			FormulaData BLV4=new FormulaData(); BLV4=HHV(H - AVTR,20);	BLV4.Name="BLV4";
			FormulaData BrV4=new FormulaData(); BrV4=LLV(L + AVTR,20);	BrV4.Name="BrV4";
			FormulaData BLV3=new FormulaData(); BLV3=HHV(H - AVTR + 1 * SD,20);	BLV3.Name="BLV3";
			FormulaData BrV3=new FormulaData(); BrV3=LLV(L + AVTR - 1 * SD,20);	BrV3.Name="BrV3";
			FormulaData BLV2=new FormulaData(); BLV2=HHV(H - AVTR + 2 * SD,20);	BLV2.Name="BLV2";
			FormulaData BrV2=new FormulaData(); BrV2=LLV(L + AVTR - 2 * SD,20);	BrV2.Name="BrV2";
			FormulaData BLV1=new FormulaData(); BLV1=HHV(H - AVTR + 3 * SD,20);	BLV1.Name="BLV1";
			FormulaData BrV1=new FormulaData(); BrV1=LLV(L + AVTR - 3 * SD,20);	BrV1.Name="BrV1";
			// Each Val takes the bullish level when the ordering score is 0 or above and the
			// bearish one when it is negative. A score of 0 therefore counts as bullish, and the
			// whole stack switches side on the bar where the score changes sign.
			FormulaData Val7=new FormulaData(); Val7=IF(Total>=0,BLV7,BrV7); Val7.Name="Val7";Val7.SetAttrs("ColorBlack");
			FormulaData Val6=new FormulaData(); Val6=IF(Total>=0,BLV6,BrV6); Val6.Name="Val6";Val6.SetAttrs("ColorBlue");
			FormulaData Val5=new FormulaData(); Val5=IF(Total>=0,BLV5,BrV5); Val5.Name="Val5";Val5.SetAttrs("ColorCyan");
			FormulaData Val4=new FormulaData(); Val4=IF(Total>=0,BLV4,BrV4); Val4.Name="Val4";Val4.SetAttrs("ColorRed");
			FormulaData Val3=new FormulaData(); Val3=IF(Total>=0,BLV3,BrV3); Val3.Name="Val3";Val3.SetAttrs("ColorGreen");
			FormulaData Val2=new FormulaData(); Val2=IF(Total>=0,BLV2,BrV2); Val2.Name="Val2";Val2.SetAttrs("ColorLime");
			FormulaData Val1=new FormulaData(); Val1=IF(Total>=0,BLV1,BrV1); Val1.Name="Val1";Val1.SetAttrs("ColorGold");
// Coloured Filling on back of Chart
			FormulaData Cld1=new FormulaData(); Cld1=FILLRGN(1,Val1,Val2); Cld1.SetAttrs("Brush#45FFD700");
			// As with Cld1, the condition 1 shades every bar between two adjacent Val lines, so
			// the six fills cover the seven lines from Val1 to Val7 without gaps.
			FormulaData Cld2=new FormulaData(); Cld2=FILLRGN(1,Val2,Val3); Cld2.SetAttrs("Brush#55ADFF2F");
			FormulaData Cld3=new FormulaData(); Cld3=FILLRGN(1,Val3,Val4); Cld3.SetAttrs("Brush#35008000");
			FormulaData Cld4=new FormulaData(); Cld4=FILLRGN(1,Val4,Val5); Cld4.SetAttrs("Brush#30FF0000");
			FormulaData Cld5=new FormulaData(); Cld5=FILLRGN(1,Val5,Val6); Cld5.SetAttrs("Brush#2000FFFF");
			FormulaData Cld6=new FormulaData(); Cld6=FILLRGN(1,Val6,Val7); Cld6.SetAttrs("Brush#30D3D3D3");
			// The seven level lines stay drawn, with their value text switched off.
			SETTEXTVISIBLE(Val7,false);SETTEXTVISIBLE(Val6,false);SETTEXTVISIBLE(Val5,false);
			SETTEXTVISIBLE(Val4,false);SETTEXTVISIBLE(Val3,false);SETTEXTVISIBLE(Val2,false);
			SETTEXTVISIBLE(Val1,false);
// Double Day Trace
			FormulaData DD=new FormulaData(); DD=REF(MA((H+L+C)/3, 3),1); DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
			// DD1 is DD one bar earlier, so the pair compares the lagged 3-bar typical-price
			// average with its own previous value; DD itself already leaves out the current bar
			// through REF(...,1).
			FormulaData DD1=new FormulaData(); DD1=REF(DD,1); DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD is the same lagged typical-price average taken over 15 bars instead of 3.
			FormulaData WD=new FormulaData(); WD=REF(MA((H+L+C)/3,15),1); WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
			// Upper and lower of DD and DD1 on each bar, used by mode 22; with DD at 101 and DD1
			// at 99, PLmx is 101 and PLmn is 99.
			FormulaData PLmx=new FormulaData(); PLmx=MAX(DD,DD1); PLmx.Name="PLmx";
			FormulaData PLmn=new FormulaData(); PLmn=MIN(DD,DD1); PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
			// Shades between DD and DD1 only on bars where DD rose; Bear shades bars where it
			// fell, and a bar with DD equal to DD1 gets neither fill.
			FormulaData Bull=new FormulaData(); Bull=FILLRGN((DD>DD1),DD,DD1); Bull.SetAttrs("Brush#5000FF00");
			FormulaData Bear=new FormulaData(); Bear=FILLRGN((DD<DD1),DD,DD1); Bear.SetAttrs("Brush#80008000");
			// Each B compares the close with the midpoint of an n-bar high/low range taken n bars
			// back, as the LOG of their ratio plus 1, times 50. B is exactly 50 when the close
			// equals that midpoint, whatever the log base. A close of 105 against a past midpoint
			// of 100 gives a ratio above 1, a positive log and B above 50.
			FormulaData B1=new FormulaData(); B1=(LOG(C/REF((HHV(H,3) + LLV(L,3))/2,3)) + 1) *50; B1.Name="B1";
			FormulaData B2=new FormulaData(); B2=(LOG(C/REF((HHV(H,6) + LLV(L,6))/2,6)) + 1) *50; B2.Name="B2";
			FormulaData B3=new FormulaData(); B3=(LOG(C/REF((HHV(H,9) + LLV(L,9))/2,9)) + 1) *50; B3.Name="B3";
			FormulaData B4=new FormulaData(); B4=(LOG(C/REF((HHV(H,12) + LLV(L,12))/2,12)) + 1) *50; B4.Name="B4";
			FormulaData B5=new FormulaData(); B5=(LOG(C/REF((HHV(H,15) + LLV(L,15))/2,15)) + 1) *50; B5.Name="B5";
			FormulaData B6=new FormulaData(); B6=(LOG(C/REF((HHV(H,18) + LLV(L,18))/2,18)) + 1) *50; B6.Name="B6";
			FormulaData B7=new FormulaData(); B7=(LOG(C/REF((HHV(H,21) + LLV(L,21))/2,21)) + 1) *50; B7.Name="B7";
			FormulaData B8=new FormulaData(); B8=(LOG(C/REF((HHV(H,24) + LLV(L,24))/2,24)) + 1) *50; B8.Name="B8";
			FormulaData B9=new FormulaData(); B9=(LOG(C/REF((HHV(H,27) + LLV(L,27))/2,27)) + 1) *50; B9.Name="B9";
			FormulaData B10=new FormulaData(); B10=(LOG(C/REF((HHV(H,30) + LLV(L,30))/2,30)) + 1) *50; B10.Name="B10";
			FormulaData B11=new FormulaData(); B11=(LOG(C/REF((HHV(H,33) + LLV(L,33))/2,33)) + 1) *50; B11.Name="B11";
			FormulaData B12=new FormulaData(); B12=(LOG(C/REF((HHV(H,36) + LLV(L,36))/2,36)) + 1) *50; B12.Name="B12";
			FormulaData B13=new FormulaData(); B13=(LOG(C/REF((HHV(H,39) + LLV(L,39))/2,39)) + 1) *50; B13.Name="B13";
			FormulaData B14=new FormulaData(); B14=(LOG(C/REF((HHV(H,42) + LLV(L,42))/2,42)) + 1) *50; B14.Name="B14";
			FormulaData B15=new FormulaData(); B15=(LOG(C/REF((HHV(H,45) + LLV(L,45))/2,45)) + 1) *50; B15.Name="B15";
			FormulaData B16=new FormulaData(); B16=(LOG(C/REF((HHV(H,48) + LLV(L,48))/2,48)) + 1) *50; B16.Name="B16";
			FormulaData B17=new FormulaData(); B17=(LOG(C/REF((HHV(H,51) + LLV(L,51))/2,51)) + 1) *50; B17.Name="B17";
			FormulaData B18=new FormulaData(); B18=(LOG(C/REF((HHV(H,54) + LLV(L,54))/2,54)) + 1) *50; B18.Name="B18";
			FormulaData B19=new FormulaData(); B19=(LOG(C/REF((HHV(H,57) + LLV(L,57))/2,57)) + 1) *50; B19.Name="B19";
			// The B series step the window and lag together in 3s from 3 to 60. This is the range
			// that DALDARA values 2..21 select through A1..A20.
			FormulaData B20=new FormulaData(); B20=(LOG(C/REF((HHV(H,60) + LLV(L,60))/2,60)) + 1) *50; B20.Name="B20";
// Boolean Expression Section (above or below centreline)
			FormulaData A1=new FormulaData(); A1=IF(B1>=50,1,0);A1.Name="A1";
			// Each A flag is 1 when its B is at or above the 50 centreline, which is the same as
			// the close being at or above that past midpoint, and 0 otherwise; a close exactly on
			// the midpoint counts as 1.
			FormulaData A2=new FormulaData(); A2=IF(B2>=50,1,0);A2.Name="A2";
			FormulaData A3=new FormulaData(); A3=IF(B3>=50,1,0);A3.Name="A3";
			FormulaData A4=new FormulaData(); A4=IF(B4>=50,1,0);A4.Name="A4";
			FormulaData A5=new FormulaData(); A5=IF(B5>=50,1,0);A5.Name="A5";
			FormulaData A6=new FormulaData(); A6=IF(B6>=50,1,0);A6.Name="A6";
			FormulaData A7=new FormulaData(); A7=IF(B7>=50,1,0);A7.Name="A7";
			FormulaData A8=new FormulaData(); A8=IF(B8>=50,1,0);A8.Name="A8";
			FormulaData A9=new FormulaData(); A9=IF(B9>=50,1,0);A9.Name="A9";
			FormulaData A10=new FormulaData(); A10=IF(B10>=50,1,0);A10.Name="A10";
			FormulaData A11=new FormulaData(); A11=IF(B11>=50,1,0);A11.Name="A11";
			FormulaData A12=new FormulaData(); A12=IF(B12>=50,1,0);A12.Name="A12";
			FormulaData A13=new FormulaData(); A13=IF(B13>=50,1,0);A13.Name="A13";
			FormulaData A14=new FormulaData(); A14=IF(B14>=50,1,0);A14.Name="A14";
			FormulaData A15=new FormulaData(); A15=IF(B15>=50,1,0);A15.Name="A15";
			FormulaData A16=new FormulaData(); A16=IF(B16>=50,1,0);A16.Name="A16";
			FormulaData A17=new FormulaData(); A17=IF(B17>=50,1,0);A17.Name="A17";
			FormulaData A18=new FormulaData(); A18=IF(B18>=50,1,0);A18.Name="A18";
			FormulaData A19=new FormulaData(); A19=IF(B19>=50,1,0);A19.Name="A19";
			FormulaData A20=new FormulaData(); A20=IF(B20>=50,1,0);A20.Name="A20";

			// Total is reassigned to the count of A flags set, from 0 to 20, and mode 1 of
			// AA1..AA4 compares this count with its value on the previous bar. The Val levels
			// above already hold the ordering score, so moving this line earlier would change
			// them.
			Total=A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
			// Closeup and CloseDn split each bar by its close against the previous close; an
			// unchanged close counts as up.
			FormulaData Closeup=new FormulaData(); Closeup=CLOSE >= REF(CLOSE,1);Closeup.Name="Closeup";
			FormulaData CloseDn=new FormulaData(); CloseDn=CLOSE < REF(CLOSE,1);CloseDn.Name="CloseDn";
			// For DALDARA 1, a bar is painted in this colour when the count of A flags fell from the
			// previous bar and the close did not drop. For DALDARA 2..21, flag A(DALDARA-1) must be 0. Any
			// other DALDARA leaves the series NaN, so nothing is painted. DALDARA 0 matches no branch in
			// AA1..AA16.
			FormulaData AA1=new FormulaData(); AA1=IF(DALDARA==1 & Total < REF(Total,1) & Closeup,STOCK,
				IF(DALDARA==2 & A1==0 & Closeup,STOCK,
				IF(DALDARA==3 & A2==0 & Closeup,STOCK,
				IF(DALDARA==4 & A3==0 & Closeup,STOCK,
				IF(DALDARA==5 & A4==0 & Closeup,STOCK,
				IF(DALDARA==6 & A5==0 & Closeup,STOCK,
				IF(DALDARA==7 & A6==0 & Closeup,STOCK,
				IF(DALDARA==8 & A7==0 & Closeup,STOCK,
				IF(DALDARA==9 & A8==0 & Closeup,STOCK,
				IF(DALDARA==10 & A9==0 & Closeup,STOCK,
				IF(DALDARA==11 & A10==0 & Closeup,STOCK,
				IF(DALDARA==12 & A11==0 & Closeup,STOCK,
				IF(DALDARA==13 & A12==0 & Closeup,STOCK,
				IF(DALDARA==14 & A13==0 & Closeup,STOCK,
				IF(DALDARA==15 & A14==0 & Closeup,STOCK,
				IF(DALDARA==16 & A15==0 & Closeup,STOCK,
				IF(DALDARA==17 & A16==0 & Closeup,STOCK,
				IF(DALDARA==18 & A17==0 & Closeup,STOCK,
				IF(DALDARA==19 & A18==0 & Closeup,STOCK,
				IF(DALDARA==20 & A19==0 & Closeup,STOCK,
				IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// This uses the same DALDARA mapping as AA1 but requires a down close. Closeup and CloseDn
			// are exact complements, so for a given mode and bar, at most one of AA1/AA2 is
			// painted.
			FormulaData AA2=new FormulaData(); AA2=IF(DALDARA==1 & Total < REF(Total,1) & CloseDn,STOCK,
				IF(DALDARA==2 & A1==0 & CloseDn,STOCK,
				IF(DALDARA==3 & A2==0 & CloseDn,STOCK,
				IF(DALDARA==4 & A3==0 & CloseDn,STOCK,
				IF(DALDARA==5 & A4==0 & CloseDn,STOCK,
				IF(DALDARA==6 & A5==0 & CloseDn,STOCK,
				IF(DALDARA==7 & A6==0 & CloseDn,STOCK,
				IF(DALDARA==8 & A7==0 & CloseDn,STOCK,
				IF(DALDARA==9 & A8==0 & CloseDn,STOCK,
				IF(DALDARA==10 & A9==0 & CloseDn,STOCK,
				IF(DALDARA==11 & A10==0 & CloseDn,STOCK,
				IF(DALDARA==12 & A11==0 & CloseDn,STOCK,
				IF(DALDARA==13 & A12==0 & CloseDn,STOCK,
				IF(DALDARA==14 & A13==0 & CloseDn,STOCK,
				IF(DALDARA==15 & A14==0 & CloseDn,STOCK,
				IF(DALDARA==16 & A15==0 & CloseDn,STOCK,
				IF(DALDARA==17 & A16==0 & CloseDn,STOCK,
				IF(DALDARA==18 & A17==0 & CloseDn,STOCK,
				IF(DALDARA==19 & A18==0 & CloseDn,STOCK,
				IF(DALDARA==20 & A19==0 & CloseDn,STOCK,
				IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// This mirrors AA1 with the count holding or rising (>=) and A flags equal to 1, so
			// AA1..AA4 between them cover each bar once for DALDARA 1..21.
			FormulaData AA3=new FormulaData(); AA3=IF(DALDARA==1 & Total >= REF(Total,1) & Closeup,STOCK,
				IF(DALDARA==2 & A1==1 & Closeup,STOCK,
				IF(DALDARA==3 & A2==1 & Closeup,STOCK,
				IF(DALDARA==4 & A3==1 & Closeup,STOCK,
				IF(DALDARA==5 & A4==1 & Closeup,STOCK,
				IF(DALDARA==6 & A5==1 & Closeup,STOCK,
				IF(DALDARA==7 & A6==1 & Closeup,STOCK,
				IF(DALDARA==8 & A7==1 & Closeup,STOCK,
				IF(DALDARA==9 & A8==1 & Closeup,STOCK,
				IF(DALDARA==10 & A9==1 & Closeup,STOCK,
				IF(DALDARA==11 & A10==1 & Closeup,STOCK,
				IF(DALDARA==12 & A11==1 & Closeup,STOCK,
				IF(DALDARA==13 & A12==1 & Closeup,STOCK,
				IF(DALDARA==14 & A13==1 & Closeup,STOCK,
				IF(DALDARA==15 & A14==1 & Closeup,STOCK,
				IF(DALDARA==16 & A15==1 & Closeup,STOCK,
				IF(DALDARA==17 & A16==1 & Closeup,STOCK,
				IF(DALDARA==18 & A17==1 & Closeup,STOCK,
				IF(DALDARA==19 & A18==1 & Closeup,STOCK,
				IF(DALDARA==20 & A19==1 & Closeup,STOCK,
				IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Count holding or rising, or the selected flag at 1, combined with a down close. AA3
			// and AA4 share the outline colour and differ only in brush, as AA1 and AA2 do.
			FormulaData AA4=new FormulaData(); AA4=IF(DALDARA==1 & Total >= REF(Total,1) & CloseDn,STOCK,
				IF(DALDARA==2 & A1==1 & CloseDn,STOCK,
				IF(DALDARA==3 & A2==1 & CloseDn,STOCK,
				IF(DALDARA==4 & A3==1 & CloseDn,STOCK,
				IF(DALDARA==5 & A4==1 & CloseDn,STOCK,
				IF(DALDARA==6 & A5==1 & CloseDn,STOCK,
				IF(DALDARA==7 & A6==1 & CloseDn,STOCK,
				IF(DALDARA==8 & A7==1 & CloseDn,STOCK,
				IF(DALDARA==9 & A8==1 & CloseDn,STOCK,
				IF(DALDARA==10 & A9==1 & CloseDn,STOCK,
				IF(DALDARA==11 & A10==1 & CloseDn,STOCK,
				IF(DALDARA==12 & A11==1 & CloseDn,STOCK,
				IF(DALDARA==13 & A12==1 & CloseDn,STOCK,
				IF(DALDARA==14 & A13==1 & CloseDn,STOCK,
				IF(DALDARA==15 & A14==1 & CloseDn,STOCK,
				IF(DALDARA==16 & A15==1 & CloseDn,STOCK,
				IF(DALDARA==17 & A16==1 & CloseDn,STOCK,
				IF(DALDARA==18 & A17==1 & CloseDn,STOCK,
				IF(DALDARA==19 & A18==1 & CloseDn,STOCK,
				IF(DALDARA==20 & A19==1 & CloseDn,STOCK,
				IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 22 compares the close with the higher and lower of DD and DD1. A close exactly
			// on PLmn, below PLmx, is gold. When PLmn equals PLmx, a close at that level falls
			// into AA7/AA8.
			FormulaData AA5=new FormulaData(); AA5=IF(DALDARA==22 & CLOSE < PLmn & Closeup,STOCK,double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// With PLmn at 99 and PLmx at 101, a close of 98 that fell is painted by AA6, while a
			// close of 98 that rose from 97 is painted by AA5.
			FormulaData AA6=new FormulaData(); AA6=IF(DALDARA==22 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// At or above PLmx; with the same pair, a close of exactly 101 lands here in blue, not
			// in the gold band.
			FormulaData AA7=new FormulaData(); AA7=IF(DALDARA==22 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8=new FormulaData(); AA8=IF(DALDARA==22 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The middle band runs from PLmn inclusive up to PLmx exclusive, so with DD at 101 and
			// DD1 at 99, closes of 99 and 100.5 both turn gold. The three close ranges of mode 22
			// do not overlap.
			FormulaData AA9=new FormulaData(); AA9=IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10=new FormulaData(); AA10=IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 23 uses the Tenkan/Kijun pair in the same way as mode 22 uses PLmn/PLmx, with
			// the same rule at a close exactly equal to MnTK.
			FormulaData AA11=new FormulaData(); AA11=IF(DALDARA==23 & CLOSE < MnTK & Closeup,STOCK,double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// With Tenkan at 50 and Kijun at 52, MnTK is 50, so a close of 49 that fell from 51 is
			// painted by AA12.
			FormulaData AA12=new FormulaData(); AA12=IF(DALDARA==23 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// At or above MxTK, 52 in that example; which of Tenkan or Kijun is higher makes no
			// difference, because only their minimum and maximum are used.
			FormulaData AA13=new FormulaData(); AA13=IF(DALDARA==23 & CLOSE >= MxTK & Closeup,STOCK,double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14=new FormulaData(); AA14=IF(DALDARA==23 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold covers closes from MnTK up to but not including MxTK; when Tenkan equals Kijun
			// this range is empty, and every close is red or blue.
			FormulaData AA15=new FormulaData(); AA15=IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16=new FormulaData(); AA16=IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// The coloured-bar series are also hidden from the value text, grouped by mode family:
			// AA1..AA4, then mode 22, then mode 23.
			SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);

			SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);

			SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);

			// Only the series listed here are returned for drawing: the four bands and MID, the
			// seven levels and their six fills, the short-average trace with its two fills, and
			// the sixteen coloured-bar series. Tenkan, Kijun, both Senkou lines, Total and the B
			// and A series serve only as inputs.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,
				Val7,Val6,Val5,Val4,Val3,Val2,Val1,Cld1,Cld2,Cld3,Cld4,Cld5,Cld6,
				DD,DD1,WD,Bull,Bear,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");

		}
		/// <summary>
		/// Display name of the formula; the description below is an empty string.
		/// </summary>
		public override string LongName { get { return "Clouds";} }
		public override string Description { get { return "";} }
	}
}
