/*
 * Draws bands, midpoint lines and shaded regions over the price chart, then paints bars through
 * the AA series by a mode chosen with DALDARA. Run builds every value as a whole-series expression
 * in one pass. First come bands around a lagged typical-price average. Next come high-low midpoint
 * lines and their shifted pairs, then short typical-price averages. Last come twenty up/down votes
 * taken from EMAs of a volume-weighted change measure. Only the AA series whose mode matches
 * DALDARA carry bar values; the others stay NaN on every bar.
 */
using JalveVel.Edge.Scripting;
using VALLATRO;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Groups the formula under the HK category.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Weltara_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads these public fields as plain numbers for window lengths, band multipliers, the
		/// Chikou switch and the paint mode.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		/// <summary>
		/// Registers seven parameters, each with a name, a default and two further numeric bounds.
		/// DALDARA defaults to 2, the single vote with EMA period 4.
		/// </summary>
		public DALDARA_HK_OB20_Weltara_4_Thru_80_IC_BB60_PL_Dots() : base()
		{
			AddParam("BBN","60","10","100","",FormulaParamType.DEFAULT);
			AddParam("P1","1",".8","3","",FormulaParamType.DEFAULT);
			AddParam("P2","2","1.8","4","",FormulaParamType.DEFAULT);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.DEFAULT);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.DEFAULT);
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.DEFAULT);
			AddParam("DALDARA","2","0","23","",FormulaParamType.DEFAULT);
		}
		
		/// <summary>
		/// The result is built from series arithmetic, so every line works on all bars at once and
		/// needs no loop or per-bar state.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned first, before any price series such as H, L, C or V is used below.
			DataProvider = DP;
			// The average of typical price (H+L+C)/3 over BBN bars, taken from the previous bar.
			var MID= REF(MA((H+L+C)/3,BBN),1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// The bands centre on the lagged MID, but the STDP of CLOSE is not lagged. With MID
			// 100, STDP 2, P1 1 and P2 2, HL and LL are 102 and 98, and HL2 and LL2 are 104 and
			// 96.
			var HL= MID + P1*STDP(CLOSE,BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
			var LL= MID - P1*STDP(CLOSE,BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
			var HL2= MID + P2*STDP(CLOSE,BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
			var LL2= MID - P2*STDP(CLOSE,BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			// Each line is the midpoint of the highest high and lowest low over its window. With
			// HHV 110 and LLV 100 the line is 105.
			var Tenkan= (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			var Kijun= (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// With CHIKOU_PLT 0 the series is NaN on every bar, so nothing is drawn. REF with
			// -KIJUNPERIOD shifts in the opposite direction to the positive shifts used elsewhere.
			var Chikou= IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			var MnTK= MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
			var MxTK= MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
			var BLTK= (Tenkan >= Kijun); BLTK.Name = "BLTK";
			var BRTK= (Tenkan < Kijun); BRTK.Name = "BRTK";
			// Both Senkou lines are shifted by KIJUNPERIOD bars. SenkouB uses a window twice as
			// long, which is 52 bars with the default of 26.
			var SenkouA= REF((Tenkan+Kijun)/2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
			var SenkouB= REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
			var MnSAB= MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
			var MxSAB= MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
			var BLSAB= (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
			var BRSAB= (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
			// These two fills need the whole Tenkan/Kijun pair to sit clear of the whole Senkou
			// pair. When the pairs overlap, neither region is filled.
			var GoldenCloud= FILLRGN((MnTK > MxSAB), MnTK, MxSAB); GoldenCloud.SetAttrs("Brush#307FFF00");
			var DnGoldenCloud= FILLRGN((MxTK < MnSAB), MxTK, MnSAB); DnGoldenCloud.SetAttrs("Brush#30F4A460");
			// The strict comparisons mean bars where the two lines are equal get neither fill.
			var UpSACloud= FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); UpSACloud.SetAttrs("Brush#300000FF");
			var DnSACloud= FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); DnSACloud.SetAttrs("Brush#30FF0000");
			var UpTKCloud= FILLRGN((Tenkan > Kijun), Tenkan, Kijun); UpTKCloud.SetAttrs("Brush#3500FFFF");
			var DnTKCloud= FILLRGN((Kijun > Tenkan), Tenkan, Kijun); DnTKCloud.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			// DD is the previous bar's 3-bar typical-price average, and DD1 is DD one bar earlier.
			// PLmx and PLmn bound the space between them for mode 22.
			var DD= REF(MA((H+L+C)/3,3),1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1= REF(DD,1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD= REF(MA((H+L+C)/3,15),1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			var PLmx= MAX(DD,DD1); PLmx.Name = "PLmx";
			var PLmn= MIN(DD,DD1); PLmn.Name = "PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// DD equal to DD1 fills neither region.
			var UpPL= FILLRGN((DD > DD1), DD, DD1); UpPL.SetAttrs("Brush#5000FF00");
			var DnPL= FILLRGN((DD < DD1), DD, DD1); DnPL.SetAttrs("Brush#80008000");
			// The divisor is the high-low range of the last two bars. If both bars are flat, it is
			// zero, and A is set to 0 for that bar.
			var A= IF(HHV(H,2)-LLV(L,2)==0,0,(C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2); A.Name = "A";
			// Each vote is 1 when the EMA of A is zero or above, else 0. The periods step by 4
			// from 4 to 80.
			var A1= IF(EMA(A,4)>=0,1,0); A1.Name = "A1";
			var A2= IF(EMA(A,8)>=0,1,0); A2.Name = "A2";
			var A3= IF(EMA(A,12)>=0,1,0); A3.Name = "A3";
			var A4= IF(EMA(A,16)>=0,1,0); A4.Name = "A4";
			var A5= IF(EMA(A,20)>=0,1,0); A5.Name = "A5";
			var A6= IF(EMA(A,24)>=0,1,0); A6.Name = "A6";
			var A7= IF(EMA(A,28)>=0,1,0); A7.Name = "A7";
			var A8= IF(EMA(A,32)>=0,1,0); A8.Name = "A8";
			var A9= IF(EMA(A,36)>=0,1,0); A9.Name = "A9";
			var A10= IF(EMA(A,40)>=0,1,0); A10.Name = "A10";
			var A11= IF(EMA(A,44)>=0,1,0); A11.Name = "A11";
			var A12= IF(EMA(A,48)>=0,1,0); A12.Name = "A12";
			var A13= IF(EMA(A,52)>=0,1,0); A13.Name = "A13";
			var A14= IF(EMA(A,56)>=0,1,0); A14.Name = "A14";
			var A15= IF(EMA(A,60)>=0,1,0); A15.Name = "A15";
			var A16= IF(EMA(A,64)>=0,1,0); A16.Name = "A16";
			var A17= IF(EMA(A,68)>=0,1,0); A17.Name = "A17";
			var A18= IF(EMA(A,72)>=0,1,0); A18.Name = "A18";
			var A19= IF(EMA(A,76)>=0,1,0); A19.Name = "A19";
			var A20= IF(EMA(A,80)>=0,1,0); A20.Name = "A20";
			// Total counts the up votes, so it runs from 0 to 20.
			var Total= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			// Five-bar simple average of Total.
			var TotalA= MA(Total,5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			// An unchanged close counts as up, so on a bar with a defined previous close exactly
			// one of Closeup and CloseDn holds.
			var Closeup= CLOSE >= REF(CLOSE,1); Closeup.Name = "Closeup";
			var CloseDn= CLOSE < REF(CLOSE,1); CloseDn.Name = "CloseDn";
			// DALDARA picks the voting rule. Mode 1 compares Total with the previous bar. Modes 2 to
			// 21 use the single vote A(DALDARA-1), whose EMA period is 4*(DALDARA-1): DALDARA=2 uses EMA 4,
			// and DALDARA=21 uses EMA 80. AA1 to AA4 split each bar by vote (down or up) and by close
			// direction, so for one mode only one of them is non-NaN on a bar. NaN leaves the bar
			// unpainted by that series.
			var AA1= IF(DALDARA==1&Total<REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==0&Closeup,STOCK,IF(DALDARA==3&A2==0&Closeup,STOCK,IF(DALDARA==4&A3==0&Closeup,STOCK,IF(DALDARA==5&A4==0&Closeup,STOCK,IF(DALDARA==6&A5==0&Closeup,STOCK,IF(DALDARA==7&A6==0&Closeup,STOCK,IF(DALDARA==8&A7==0&Closeup,STOCK,IF(DALDARA==9&A8==0&Closeup,STOCK,IF(DALDARA==10&A9==0&Closeup,STOCK,IF(DALDARA==11&A10==0&Closeup,STOCK,IF(DALDARA==12&A11==0&Closeup,STOCK,IF(DALDARA==13&A12==0&Closeup,STOCK,IF(DALDARA==14&A13==0&Closeup,STOCK,IF(DALDARA==15&A14==0&Closeup,STOCK,IF(DALDARA==16&A15==0&Closeup,STOCK,IF(DALDARA==17&A16==0&Closeup,STOCK,IF(DALDARA==18&A17==0&Closeup,STOCK,IF(DALDARA==19&A18==0&Closeup,STOCK,IF(DALDARA==20&A19==0&Closeup,STOCK,IF(DALDARA==21&A20==0&Closeup,STOCK,double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA2= IF(DALDARA==1&Total<REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==0&CloseDn,STOCK,IF(DALDARA==3&A2==0&CloseDn,STOCK,IF(DALDARA==4&A3==0&CloseDn,STOCK,IF(DALDARA==5&A4==0&CloseDn,STOCK,IF(DALDARA==6&A5==0&CloseDn,STOCK,IF(DALDARA==7&A6==0&CloseDn,STOCK,IF(DALDARA==8&A7==0&CloseDn,STOCK,IF(DALDARA==9&A8==0&CloseDn,STOCK,IF(DALDARA==10&A9==0&CloseDn,STOCK,IF(DALDARA==11&A10==0&CloseDn,STOCK,IF(DALDARA==12&A11==0&CloseDn,STOCK,IF(DALDARA==13&A12==0&CloseDn,STOCK,IF(DALDARA==14&A13==0&CloseDn,STOCK,IF(DALDARA==15&A14==0&CloseDn,STOCK,IF(DALDARA==16&A15==0&CloseDn,STOCK,IF(DALDARA==17&A16==0&CloseDn,STOCK,IF(DALDARA==18&A17==0&CloseDn,STOCK,IF(DALDARA==19&A18==0&CloseDn,STOCK,IF(DALDARA==20&A19==0&CloseDn,STOCK,IF(DALDARA==21&A20==0&CloseDn,STOCK,double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA3= IF(DALDARA==1&Total>=REF(Total,1)&Closeup,STOCK,IF(DALDARA==2&A1==1&Closeup,STOCK,IF(DALDARA==3&A2==1&Closeup,STOCK,IF(DALDARA==4&A3==1&Closeup,STOCK,IF(DALDARA==5&A4==1&Closeup,STOCK,IF(DALDARA==6&A5==1&Closeup,STOCK,IF(DALDARA==7&A6==1&Closeup,STOCK,IF(DALDARA==8&A7==1&Closeup,STOCK,IF(DALDARA==9&A8==1&Closeup,STOCK,IF(DALDARA==10&A9==1&Closeup,STOCK,IF(DALDARA==11&A10==1&Closeup,STOCK,IF(DALDARA==12&A11==1&Closeup,STOCK,IF(DALDARA==13&A12==1&Closeup,STOCK,IF(DALDARA==14&A13==1&Closeup,STOCK,IF(DALDARA==15&A14==1&Closeup,STOCK,IF(DALDARA==16&A15==1&Closeup,STOCK,IF(DALDARA==17&A16==1&Closeup,STOCK,IF(DALDARA==18&A17==1&Closeup,STOCK,IF(DALDARA==19&A18==1&Closeup,STOCK,IF(DALDARA==20&A19==1&Closeup,STOCK,IF(DALDARA==21&A20==1&Closeup,STOCK,double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4= IF(DALDARA==1&Total>=REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2&A1==1&CloseDn,STOCK,IF(DALDARA==3&A2==1&CloseDn,STOCK,IF(DALDARA==4&A3==1&CloseDn,STOCK,IF(DALDARA==5&A4==1&CloseDn,STOCK,IF(DALDARA==6&A5==1&CloseDn,STOCK,IF(DALDARA==7&A6==1&CloseDn,STOCK,IF(DALDARA==8&A7==1&CloseDn,STOCK,IF(DALDARA==9&A8==1&CloseDn,STOCK,IF(DALDARA==10&A9==1&CloseDn,STOCK,IF(DALDARA==11&A10==1&CloseDn,STOCK,IF(DALDARA==12&A11==1&CloseDn,STOCK,IF(DALDARA==13&A12==1&CloseDn,STOCK,IF(DALDARA==14&A13==1&CloseDn,STOCK,IF(DALDARA==15&A14==1&CloseDn,STOCK,IF(DALDARA==16&A15==1&CloseDn,STOCK,IF(DALDARA==17&A16==1&CloseDn,STOCK,IF(DALDARA==18&A17==1&CloseDn,STOCK,IF(DALDARA==19&A18==1&CloseDn,STOCK,IF(DALDARA==20&A19==1&CloseDn,STOCK,IF(DALDARA==21&A20==1&CloseDn,STOCK,double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 22 sorts the close against the DD/DD1 span: below PLmn, at or above PLmx, or
			// strictly between. When DD differs from DD1 and the close equals PLmn exactly, none
			// of AA5 to AA10 is set, so that bar is left unpainted.
			var AA5= IF(DALDARA==22&CLOSE<PLmn&Closeup,STOCK,double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA6= IF(DALDARA==22&CLOSE<PLmn&CloseDn,STOCK,double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7= IF(DALDARA==22&CLOSE>=PLmx&Closeup,STOCK,double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8= IF(DALDARA==22&CLOSE>=PLmx&CloseDn,STOCK,double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9= IF(DALDARA==22&CLOSE>PLmn&CLOSE<PLmx&Closeup,STOCK,double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10= IF(DALDARA==22&CLOSE>PLmn&CLOSE<PLmx&CloseDn,STOCK,double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 23 applies the same three-way split against the Tenkan/Kijun span, MnTK and
			// MxTK, with the same unpainted case at MnTK.
			var AA11= IF(DALDARA==23&CLOSE<MnTK&Closeup,STOCK,double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12= IF(DALDARA==23&CLOSE<MnTK&CloseDn,STOCK,double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13= IF(DALDARA==23&CLOSE>=MxTK&Closeup,STOCK,double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14= IF(DALDARA==23&CLOSE>=MxTK&CloseDn,STOCK,double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15= IF(DALDARA==23&CLOSE>MnTK&CLOSE<MxTK&Closeup,STOCK,double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16= IF(DALDARA==23&CLOSE>MnTK&CLOSE<MxTK&CloseDn,STOCK,double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Labels for all sixteen AA series are turned off.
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
			// Only the listed series are returned. A, the votes, Total, TotalA, the close flags
			// and the min/max helpers serve only as inputs to the conditions above.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,GoldenCloud,DnGoldenCloud,UpSACloud,DnSACloud,UpTKCloud,DnTKCloud,DD,DD1,WD,UpPL,DnPL,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}
		
		/// <summary>
		/// Display name reported to the host.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
