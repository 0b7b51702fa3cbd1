/*
 * Builds one chart overlay: bands around a lagged typical-price average, Ichimoku lines with
 * shaded regions, two short lagged averages with a shaded gap, and sixteen bar-painting series.
 * The constructor registers seven parameters, and Run reads their values from the fields with the
 * same names in upper case. Each step in Run builds a whole series that later steps combine. The
 * Tenkan/Kijun range and the DD/DD1 range become the tests for modes 23 and 22, and twenty EMA
 * ratios feed modes 1 to 21. DALDARA picks which painting series, if any, carry values; the rest
 * are NaN on every bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
    
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_PZO_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Each parameter is registered with what reads as its default, lowest and highest value;
		/// Run never reads this list, only the fields below.
		/// </summary>
		public DALDARA_HK_OB20_PZO_3_Thru_60_IC_BB60_PL_Dots()
		{
			// BBN is the bar count for both the band average and its deviation: 60 by default,
			// within 10 to 100.
			AddParam("BBN","60","10","100","",FormulaParamType.Normal);
			// P1 and P2 scale the deviation for the HL/LL and HL2/LL2 pairs. Their ranges overlap,
			// so P2 can be set below P1, and the second pair then lies inside the first.
			AddParam("P1","1",".8","3","",FormulaParamType.Normal);
			AddParam("P2","2","1.8","4","",FormulaParamType.Normal);
			
			// KijunPeriod does three jobs: it is the Kijun window, the shift applied to both
			// spans, and half the SenkouB window.
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Normal);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.Normal);
			// With Chikou_Plt at 0, Chikou is NaN on every bar and nothing is drawn; any other
			// value shows the line.
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Normal);
			// DALDARA selects the painting mode. Mode 1 tests a falling Total, 2 to 21 test one of
			// A1 to A20, 22 tests the close against DD/DD1, and 23 tests it against Tenkan/Kijun;
			// 0 paints nothing.
			AddParam("DALDARA","2","0","23","",FormulaParamType.Normal);
		}
		
		/// <summary>
		/// These fields carry the parameter names in upper case, and Run reads only these values.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any series is built, since everything after it reads
			// price data.
			DataProvider=DP;
			
			/// BOLLINGER_BANDS
			FormulaData MID = REF(MA((H+L+C)/3.0,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			// MID is the BBN-bar average of typical price (H+L+C)/3, taken one bar back, while the
			// CLOSE deviation is not shifted. With MID 100, deviation 2, P1 1 and P2 2, HL/LL come
			// out at 102/98 and HL2/LL2 at 104/96.
			FormulaData HL = MID+P1*STDP(CLOSE,BBN); HL.Name="HL"; HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID-P1*STDP(CLOSE,BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
			FormulaData HL2 = MID+P2*STDP(CLOSE,BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID-P2*STDP(CLOSE,BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE (MID);
			SETTEXTVISIBLE (HL);
			SETTEXTVISIBLE (LL);
			SETTEXTVISIBLE (HL2);
			SETTEXTVISIBLE (LL2);
			
			
			
			/// ICHIMOKU_CLOUDS
			FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2.0; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			// Tenkan and Kijun are midpoints of the highest high and lowest low over their
			// windows. For example, a nine-bar high of 110 and low of 100 give a Tenkan of 105.
			FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2.0; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			// The REF offset here is negative, the opposite sign to the shifts used for SenkouA
			// and SenkouB.
			FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and upper edges of the Tenkan–Kijun band, which the
			// top/bottom fills and mode 23 test against.
			FormulaData MnTK = MIN(Tenkan,Kijun); MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun); MxTK.Name="MxTK";
			(Tenkan>=Kijun).Name="BLTK";
			(Tenkan<Kijun).Name="BRTK";
			
			// SenkouA is the Tenkan/Kijun average from KIJUNPERIOD bars earlier, so the first
			// KIJUNPERIOD bars have nothing earlier to read.
			FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			// SenkouB uses a window of twice KIJUNPERIOD (52 bars with the default 26) and the
			// same shift as SenkouA.
			FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
			
			// MnSAB and MxSAB are the lower and upper edges of the cloud, whichever span is higher
			// on that bar.
			FormulaData MnSAB = MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
			(SenkouA>=SenkouB).Name="BLSAB";
			(SenkouA<SenkouB).Name="BRSAB";
			
			// Top shades only where both Tenkan and Kijun sit above the cloud, and Bot only where
			// both sit below it. Bars where either line touches or enters the cloud get neither.
			FormulaData FillrgnTop = FILLRGN(MnTK>MxSAB,MnTK,MxSAB); FillrgnTop.SetAttrs("Brush#307FFF00");
			FormulaData FillrgnBot = FILLRGN(MxTK<MnSAB,MxTK,MnSAB); FillrgnBot.SetAttrs("Brush#30F4A460");
			// AB1 and AB2 shade the cloud, picked by which span is higher, and TK1 and TK2 do the
			// same for the Tenkan–Kijun gap. On equal values no fill applies.
			FormulaData FillrgnAB1 = FILLRGN(SenkouA>SenkouB, SenkouA, SenkouB); FillrgnAB1.SetAttrs("Brush#300000FF");
			FormulaData FillrgnAB2 = FILLRGN(SenkouB>SenkouA, SenkouA, SenkouB); FillrgnAB2.SetAttrs("Brush#30FF0000");
			FormulaData FillrgnTK1 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun); FillrgnTK1.SetAttrs("Brush#3500FFFF");
			FormulaData FillrgnTK2 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun); FillrgnTK2.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE (Tenkan);
			SETTEXTVISIBLE (Kijun);
			SETTEXTVISIBLE (Chikou);
			SETTEXTVISIBLE (SenkouA);
			SETTEXTVISIBLE (SenkouB);
			
			
			/// PERIOD_LENGTH 1440,1/ "PL"
			FormulaData DD = REF(MA((H+L+C)/3.0,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			// DD is the 3-bar typical-price average from one bar back, and DD1 is DD one more bar
			// back, so together they hold the average's last two values. WD is the same average
			// over 15 bars.
			FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H+L+C)/3.0,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn give the range between DD and DD1 that mode 22 tests the close
			// against.
			FormulaData PLmx = MAX(DD,DD1); PLmx.Name="PLmx";
			FormulaData PLmn = MIN(DD,DD1); PLmn.Name="PLmn";
			SETTEXTVISIBLE (DD);
			SETTEXTVISIBLE (DD1);
			SETTEXTVISIBLE (WD);
			
			// FillrgnDD1 shades where DD rose above DD1 and FillrgnDD2 where it fell; equal values
			// shade nothing.
			FormulaData FillrgnDD1 = FILLRGN(DD>DD1,DD,DD1); FillrgnDD1.SetAttrs("Brush#5000FF00");
			FormulaData FillrgnDD2 = FILLRGN(DD<DD1,DD,DD1); FillrgnDD2.SetAttrs("Brush#80008000");
			
			
			/// DALDARA_2014 [TITAN]_{3_Through_60_IC_BB60}_{PERIOD_LENGTH 1440,13}
			///DALDARA_2014 [daldara010214]_{3 Through 60} INSIDE CHART_{PERIOD_LENGTH 1440,13}
			///PIVOT ZONE OSCILLATOR DALDARA Count:0
			FormulaData R = IF(C>REF(C,1),C,-C); R.Name="R";
			// R is the close signed by direction: +C when the close beats the previous close,
			// otherwise -C, including an unchanged close. Each PZOn is 100 times EMA(R)/EMA(C)
			// with period 3n. For positive prices it lies between -100 and 100 and is 0 or more
			// when the weighted up-closes at least match the rest.
			FormulaData PZO1 = 100.0*(EMA(R,3)/EMA(C,3)); PZO1.Name="PZO1";
			FormulaData PZO2 = 100.0*(EMA(R,6)/EMA(C,6)); PZO2.Name="PZO2";
			FormulaData PZO3 = 100.0*(EMA(R,9)/EMA(C,9)); PZO3.Name="PZO3";
			FormulaData PZO4 = 100.0*(EMA(R,12)/EMA(C,12)); PZO4.Name="PZO4";
			FormulaData PZO5 = 100.0*(EMA(R,15)/EMA(C,15)); PZO5.Name="PZO5";
			FormulaData PZO6 = 100.0*(EMA(R,18)/EMA(C,18)); PZO6.Name="PZO6";
			FormulaData PZO7 = 100.0*(EMA(R,21)/EMA(C,21)); PZO7.Name="PZO7";
			FormulaData PZO8 = 100.0*(EMA(R,24)/EMA(C,24)); PZO8.Name="PZO8";
			FormulaData PZO9 = 100.0*(EMA(R,27)/EMA(C,27)); PZO9.Name="PZO9";
			FormulaData PZO10 = 100.0*(EMA(R,30)/EMA(C,30)); PZO10.Name="PZO10";
			FormulaData PZO11 = 100.0*(EMA(R,33)/EMA(C,33)); PZO11.Name="PZO11";
			FormulaData PZO12 = 100.0*(EMA(R,36)/EMA(C,36)); PZO12.Name="PZO12";
			FormulaData PZO13 = 100.0*(EMA(R,39)/EMA(C,39)); PZO13.Name="PZO13";
			FormulaData PZO14 = 100.0*(EMA(R,42)/EMA(C,42)); PZO14.Name="PZO14";
			FormulaData PZO15 = 100.0*(EMA(R,45)/EMA(C,45)); PZO15.Name="PZO15";
			FormulaData PZO16 = 100.0*(EMA(R,48)/EMA(C,48)); PZO16.Name="PZO16";
			FormulaData PZO17 = 100.0*(EMA(R,51)/EMA(C,51)); PZO17.Name="PZO17";
			FormulaData PZO18 = 100.0*(EMA(R,54)/EMA(C,54)); PZO18.Name="PZO18";
			FormulaData PZO19 = 100.0*(EMA(R,57)/EMA(C,57)); PZO19.Name="PZO19";
			FormulaData PZO20 = 100.0*(EMA(R,60)/EMA(C,60)); PZO20.Name="PZO20";
			
			// An is 1 when PZOn is 0 or more and 0 otherwise. A1 uses the 3-bar EMAs and A20 the
			// 60-bar ones.
			FormulaData A1 = IF(PZO1>=0,1,0); A1.Name="A1";
			FormulaData A2 = IF(PZO2>=0,1,0); A2.Name="A2";
			FormulaData A3 = IF(PZO3>=0,1,0); A3.Name="A3";
			FormulaData A4 = IF(PZO4>=0,1,0); A4.Name="A4";
			FormulaData A5 = IF(PZO5>=0,1,0); A5.Name="A5";
			FormulaData A6 = IF(PZO6>=0,1,0); A6.Name="A6";
			FormulaData A7 = IF(PZO7>=0,1,0); A7.Name="A7";
			FormulaData A8 = IF(PZO8>=0,1,0); A8.Name="A8";
			FormulaData A9 = IF(PZO9>=0,1,0); A9.Name="A9";
			FormulaData A10 = IF(PZO10>=0,1,0); A10.Name="A10";
			FormulaData A11 = IF(PZO11>=0,1,0); A11.Name="A11";
			FormulaData A12 = IF(PZO12>=0,1,0); A12.Name="A12";
			FormulaData A13 = IF(PZO13>=0,1,0); A13.Name="A13";
			FormulaData A14 = IF(PZO14>=0,1,0); A14.Name="A14";
			FormulaData A15 = IF(PZO15>=0,1,0); A15.Name="A15";
			FormulaData A16 = IF(PZO16>=0,1,0); A16.Name="A16";
			FormulaData A17 = IF(PZO17>=0,1,0); A17.Name="A17";
			FormulaData A18 = IF(PZO18>=0,1,0); A18.Name="A18";
			FormulaData A19 = IF(PZO19>=0,1,0); A19.Name="A19";
			FormulaData A20 = IF(PZO20>=0,1,0); A20.Name="A20";
			
			// Total counts the nonnegative PZO values, from 0 to 20. If A1 to A12 are 1 and the
			// rest 0, Total is 12, and mode 1 fires on bars where Total drops below the previous
			// bar's count.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
			
			// Closeup and CloseDn are exact complements, with an unchanged close counted as up. In
			// every mode the up series uses a white brush and the down series a filled one.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1);Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1);CloseDn.Name="CloseDn";
			
			// Each bar is drawn only where its condition holds; every other bar gets NaN, so
			// nothing is plotted there. DALDARA 1 compares Total with the previous bar's Total. DALDARA 2
			// to 21 test A1 to A20, one step behind the mode number: DALDARA 2 uses A1, DALDARA 21 uses
			// A20. Any other DALDARA value leaves AA1 to AA4 empty everywhere.
			FormulaData AA1=IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// This is the same chain as AA1 but with CloseDn. For example, with DALDARA 5 a bar is
			// painted here when A4 is 0 and the close fell.
			FormulaData AA2=IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// AA3 and AA4 test the opposite condition to AA1 and AA2 (Total >= previous, or An ==
			// 1). For DALDARA 1 to 21 this makes the four series disjoint, so at most one of them
			// paints a given bar.
			FormulaData AA3=IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// With DALDARA 1, a bar whose Total held or rose and whose close fell lands here with
			// a blue body.
			FormulaData AA4=IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			///PERIOD_LENGTH 1440,1
			FormulaData AA5 = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Mode 22 sorts each bar by where its close sits: below PLmn (red), at or above PLmx
			// (blue), or between the two (gold). When DD equals DD1 the gold case is empty,
			// because the close cannot be both at least and below the same value.
			FormulaData AA6 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Mode 23 applies the same three-way split against MnTK and MxTK, again red below,
			// blue at or above the top, and gold between.
			FormulaData AA11 = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			SETTEXTVISIBLE (AA1);
			SETTEXTVISIBLE (AA2);
			SETTEXTVISIBLE (AA3);
			SETTEXTVISIBLE (AA4);
			SETTEXTVISIBLE (AA5);
			SETTEXTVISIBLE (AA6);
			SETTEXTVISIBLE (AA7);
			SETTEXTVISIBLE (AA8);
			SETTEXTVISIBLE (AA9);
			SETTEXTVISIBLE (AA10);
			SETTEXTVISIBLE (AA11);
			SETTEXTVISIBLE (AA12);
			SETTEXTVISIBLE (AA13);
			SETTEXTVISIBLE (AA14);
			SETTEXTVISIBLE (AA15);
			SETTEXTVISIBLE (AA16);
			
			// Only the series listed here are returned. Intermediates such as R, the PZO values,
			// Total, MnTK and PLmn feed the conditions above but are not in the package.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,
										Tenkan,Kijun,Chikou,SenkouA,SenkouB,
										FillrgnTop,FillrgnBot,FillrgnAB1,FillrgnAB2,FillrgnTK1,FillrgnTK2,
										DD,DD1,WD,FillrgnDD1,FillrgnDD2,
										AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},
                                        "");
		}
		
		/// <summary>
		/// The name is fixed whatever the parameters, and Description is empty.
		/// </summary>
		public override string LongName { get { return "Clouds";} }
		public override string Description { get { return "";} }
	}
}
