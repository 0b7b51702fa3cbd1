/*
 * Builds a price-chart overlay from bar data: ATR bands around a doubly smoothed typical price,
 * Ichimoku-style Tenkan, Kijun and Senkou lines with shaded fills, a short typical-price step with
 * fills, and bar colouring picked by the DALDARA parameter. The constructor registers the tunable
 * parameters, and Run computes every series from the data provider it is handed and returns them
 * together in one FormulaPackage. Inside Run, thirty Butterworth filters are paired into twenty
 * 0/1 flags whose values, with the DD step and the Tenkan/Kijun lines, drive the sixteen AA
 * colouring series. For a given DALDARA only one group of AA series can be non-NaN on a bar, so
 * the other groups draw nothing.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Derives from FormulaBase. Parameters are registered once in the constructor, and all series
	/// are rebuilt as locals inside Run.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_X5_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
/// <summary>
/// Length of the typical-price average behind MID, and so behind every ATR band. It is registered
/// with default 60 and range 10 to 100.
/// </summary>
public double BBN;
public double P1;
public double P2;
/// <summary>
/// Window for the Tenkan high/low midpoint, registered with default 9.
/// </summary>
public double TENKANPERIOD;
/// <summary>
/// Window for Kijun. It also sets the lag of both Senkou lines and the forward read of Chikou, and
/// it is doubled for the SenkouB window.
/// </summary>
public double KIJUNPERIOD;
/// <summary>
/// Zero turns Chikou into an all-NaN series, and any other value plots it.
/// </summary>
public double CHIKOU_PLT;
/// <summary>
/// Read by all sixteen AA series, which test it for equality with the whole numbers 1 through 23.
/// </summary>
public double DALDARA;


		/// <summary>
		/// Registers seven parameters, giving the default, minimum and maximum as strings in that
		/// order.
		/// </summary>
		public DALDARA_HK_OB20_BMA_Divide_BMA_X5_5_Thru_100_IC_ATR_Bands_PL_Dots () 
		{
			AddParam("BBN", "60" ,"10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1" ,".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2" ,"1.8", "4", "", FormulaParamType.Double);

			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			// Chikou_Plt runs from 0 to 1 with 0 as default, so Chikou stays hidden until the
			// parameter is raised.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);

			// DALDARA values 1 to 21 select the filter-matrix colouring, 22 selects pivot-band
			// colouring and 23 selects Tenkan/Kijun colouring. Any other value, including the
			// minimum of 0, colours no bars.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}
		
		/// <summary>
		/// Each call rebuilds every series from the current bars. Only the provider assignment
		/// reaches beyond the call.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP) 
		{
			// Set before any series is built, because the price names used below (H, L, C, OPEN,
			// CLOSE) are base-class members and DP is never passed to them.
			DataProvider = DP;
			
			// The typical price (H+L+C)/3 is averaged over BBN bars and shifted one bar back, so
			// the current bar's own prices do not enter MID.
			FormulaData MID = REF(MA((H+L+C)/3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
			// BASE smooths MID again over 60 bars and is the centre of all eight bands.
			FormulaData BASE = MA(MID, 60); BASE.Name = "Base";
			FormulaData A = 1*ATR(10); A.Name="A";
			// TR is the 60-bar average of the 10-bar ATR, a slow volatility unit used for every
			// band offset.
			FormulaData TR = MA(A, 60); TR.Name="TR";

			// Bands sit at BASE plus or minus 1.618, 2.618, 4.25 and 6.85 TR units. With BASE 100
			// and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4
			// mirror these below 100.
			FormulaData UB4 = BASE+ 6.85*TR; UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray");SETTEXTVISIBLE(UB4,false);
			FormulaData UB3 = BASE+ 4.25*TR; UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB3,false);
			FormulaData UB2 = BASE+2.618*TR; UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
			FormulaData UB1 = BASE+1.618*TR; UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);

			// Cen plots the band centre under its own name and drawing attributes.
			FormulaData Cen= BASE.Clone(); Cen.Name ="Cen"; Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false);

			FormulaData LB1 = BASE-1.618*TR; LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
			FormulaData LB2 = BASE-2.618*TR; LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB2,false);
			FormulaData LB3 = BASE-4.25*TR; LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
			FormulaData LB4 = BASE-6.85*TR; LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(LB4,false);

//ConvertingLines

			FormulaData Tenkan = (HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
			// Both lines are midpoints of the highest high and the lowest low over their window. A
			// 9-bar range from 100 to 110 gives Tenkan 105.
			FormulaData Kijun = (HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
			// The negative offset reads the close KIJUNPERIOD bars later, so each close appears
			// that many bars earlier on the chart.
			FormulaData Chikou = IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
			// These give the lower and upper of Tenkan and Kijun. They bound the gold zone for
			// DALDARA 23 and feed the fills that test whether both lines clear the cloud.
			FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
			FormulaData MxTK= MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan>=Kijun; BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan<Kijun; BRTK.Name = "BRTK";


			// A positive offset reads the midpoint from KIJUNPERIOD bars earlier, so the cloud
			// value shown on a bar was computed that many bars before it.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			// SenkouB uses a window of twice KIJUNPERIOD (52 bars at the default of 26) and then
			// takes the same lag.
			FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");


			// These are the lower and upper edges of the cloud, whichever Senkou line is on top.
			FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA>=SenkouB; BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA<SenkouB; BRSAB.Name = "BRSAB";



			// Fills from MnTK up to MxSAB only where the lower of Tenkan and Kijun is above the
			// cloud's top, that is, where both lines sit above the whole cloud.
			FormulaData FillRRltCld = FILLRGN(MnTK>MxSAB, MnTK, MxSAB); FillRRltCld.SetAttrs("Brush#307FFF00");
			// Mirror case: fills from MxTK down to MnSAB where both lines are below the cloud's
			// bottom.
			FormulaData FillRRdnCld = FILLRGN(MxTK<MnSAB, MxTK, MnSAB); FillRRdnCld.SetAttrs("Brush#30F4A460");

			// The cloud fill switches with whichever Senkou line is higher. On bars where the two
			// lines are equal, neither fill applies.
			FormulaData FillCldBlu = FILLRGN(SenkouA>SenkouB, SenkouA, SenkouB);FillCldBlu.SetAttrs("Brush#300000FF");
			FormulaData FillCldRed = FILLRGN(SenkouB>SenkouA, SenkouA, SenkouB); FillCldRed.SetAttrs("Brush#30FF0000");
			// The same switch applied to the gap between Tenkan and Kijun; equal values leave the
			// gap unfilled.
			FormulaData FillCldGrn = FILLRGN(Tenkan>Kijun, Tenkan, Kijun); FillCldGrn.SetAttrs("Brush#3500FFFF");
			FormulaData FillCldMgnt = FILLRGN(Kijun>Tenkan, Tenkan, Kijun); FillCldMgnt.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);


			// DD is the 3-bar typical-price average as of the previous bar, and DD1 is that same
			// value one bar earlier, so together they form a two-point step.
			FormulaData DD = REF(MA((H+L+C)/3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD uses the same construction over 15 bars.
			FormulaData WD = REF(MA((H+L+C)/3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
			// These order DD and DD1: with DD at 100 and DD1 at 102, PLmx is 102 and PLmn is 100.
			FormulaData PLmx = MAX(DD, DD1); PLmx.Name="PLmx";
			FormulaData PLmn = MIN(DD, DD1); PLmn.Name="PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// The fill follows the step direction: one brush when DD rises above DD1, another when
			// it falls below. Equal values fill nothing.
			FormulaData FillUpDD = FILLRGN(DD>DD1, DD, DD1); FillUpDD.SetAttrs("Brush#5000FF00");
			FormulaData FillDnDD = FILLRGN(DD<DD1, DD, DD1); FillDnDD.SetAttrs("Brush#80008000");




//B-Matrix
			FormulaData B1= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 5);B1.Name="B1";
			// The thirty filters smooth the open/close midpoint with periods 5 to 100 in steps of
			// 5, then 110 to 200 in steps of 10.
			FormulaData B2= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 10);B2.Name="B2";
			FormulaData B3= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 15);B3.Name="B3";
			FormulaData B4= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 20);B4.Name="B4";
			FormulaData B5= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 25);B5.Name="B5";
			FormulaData B6= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 30);B6.Name="B6";
			FormulaData B7= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 35);B7.Name="B7";
			FormulaData B8= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 40);B8.Name="B8";
			FormulaData B9= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 45);B9.Name="B9";
			FormulaData B10= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 50);B10.Name="B10";
			FormulaData B11= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 55);B11.Name="B11";
			FormulaData B12= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 60);B12.Name="B12";
			FormulaData B13= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 65);B13.Name="B13";
			FormulaData B14= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 70);B14.Name="B14";
			FormulaData B15= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 75);B15.Name="B15";
			FormulaData B16= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 80);B16.Name="B16";
			FormulaData B17= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 85);B17.Name="B17";
			FormulaData B18= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 90);B18.Name="B18";
			FormulaData B19= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 95);B19.Name="B19";
			FormulaData B20= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 100);B20.Name="B20";
			FormulaData B21= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 110);B21.Name="B21";
			FormulaData B22= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 120);B22.Name="B22";
			FormulaData B23= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 130);B23.Name="B23";
			FormulaData B24= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 140);B24.Name="B24";
			FormulaData B25= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 150);B25.Name="B25";
			FormulaData B26= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 160);B26.Name="B26";
			FormulaData B27= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 170);B27.Name="B27";
			FormulaData B28= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 180);B28.Name="B28";
			FormulaData B29= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 190);B29.Name="B29";
			FormulaData B30= BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2, 200);B30.Name="B30";

//Adjusted-Matrix

			FormulaData A1 = IF(B1/B2>1, 1, 0);A1.Name="A1";
			// Each flag divides a filter by the one with twice its period: A1 is 5 over 10, A10 is
			// 50 over 100, A11 is 55 over 110 and A20 is 100 over 200. A flag is 1 only for a
			// ratio strictly above 1, so an equal pair gives 0.
			FormulaData A2 = IF(B2/B4>1, 1, 0);A2.Name="A2";
			FormulaData A3 = IF(B3/B6>1, 1, 0);A3.Name="A3";
			FormulaData A4 = IF(B4/B8>1, 1, 0);A4.Name="A4";
			FormulaData A5 = IF(B5/B10>1, 1, 0);A5.Name="A5";
			FormulaData A6 = IF(B6/B12>1, 1, 0);A6.Name="A6";
			FormulaData A7 = IF(B7/B14 >1, 1, 0);A7.Name="A7";
			FormulaData A8 = IF(B8/B16>1, 1, 0);A8.Name="A8";
			FormulaData A9 = IF(B9/B18>1, 1, 0);A9.Name="A9";
			FormulaData A10 = IF(B10/B20>1, 1, 0);A10.Name="A10";
			FormulaData A11 = IF(B11/B21>1, 1, 0);A11.Name="A11";
			FormulaData A12 = IF(B12/B22>1, 1, 0);A12.Name="A12";
			FormulaData A13 = IF(B13/B23>1, 1, 0);A13.Name="A13";
			FormulaData A14 = IF(B14/B24>1, 1, 0);A14.Name="A14";
			FormulaData A15 = IF(B15/B25>1, 1, 0);A15.Name="A15";
			FormulaData A16 = IF(B16/B26>1, 1, 0);A16.Name="A16";
			FormulaData A17 = IF(B17/B27>1, 1, 0);A17.Name="A17";
			FormulaData A18 = IF(B18/B28>1, 1, 0);A18.Name="A18";
			FormulaData A19 = IF(B19/B29>1, 1, 0);A19.Name="A19";
			FormulaData A20 = IF(B20/B30>1, 1, 0);A20.Name="A20";



			// Total ranges from 0 to 20 and counts how many of the twenty pairs are bullish. DALDARA 1
			// colours by whether this count dropped from the previous bar, not by its level.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5); TotalA .Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");

//////*****Conditions Test ****/////

			FormulaData CloseUp = CLOSE>=REF(CLOSE, 1); CloseUp.Name="Closeup";
			// CloseUp uses >= and CloseDn uses <, so an unchanged close counts as up and the two
			// conditions do not overlap.
			FormulaData CloseDn = CLOSE<REF(CLOSE, 1); CloseDn.Name="CloseDn";

			// Exactly one branch of the IF chain can fire for a given DALDARA, and the chain falls
			// through to NaN, which leaves the bar undrawn in this series. AA1 to AA4 together
			// cover every bar for DALDARA 1 to 21: the A flag (or the Total change) splits bars into
			// bearish and bullish, and CloseUp or CloseDn splits each half by close direction. DALDARA
			// 2 reads A1, DALDARA 3 reads A2, and so on up to DALDARA 21 reading A20, so the mode number
			// is always one more than the flag index.
			FormulaData AA1=IF((DALDARA==1)&(Total<REF(Total, 1))&(CloseUp), STOCK,
				IF((DALDARA==2)&(A1==0)&(CloseUp),STOCK,
			IF((DALDARA==3)&(A2==0)&(CloseUp),STOCK,
			IF((DALDARA==4)&(A3==0)&(CloseUp),STOCK,
			IF((DALDARA==5)&(A4==0)&(CloseUp),STOCK,
			IF((DALDARA==6)&(A5==0)&(CloseUp),STOCK,
			IF((DALDARA==7)&(A6==0)&(CloseUp),STOCK,
			IF((DALDARA==8)&(A7==0)&(CloseUp),STOCK,
			IF((DALDARA==9)&(A8==0)&(CloseUp),STOCK,
			IF((DALDARA==10)&(A9==0)&(CloseUp),STOCK,
			IF((DALDARA==11)&(A10==0)&(CloseUp),STOCK,
			IF((DALDARA==12)&(A11==0)&(CloseUp),STOCK,
			IF((DALDARA==13)&(A12==0)&(CloseUp),STOCK,
			IF((DALDARA==14)&(A13==0)&(CloseUp),STOCK,
			IF((DALDARA==15)&(A14==0)&(CloseUp),STOCK,
			IF((DALDARA==16)&(A15==0)&(CloseUp),STOCK,
			IF((DALDARA==17)&(A16==0)&(CloseUp),STOCK,
			IF((DALDARA==18)&(A17==0)&(CloseUp),STOCK,
			IF((DALDARA==19)&(A18==0)&(CloseUp),STOCK,
			IF((DALDARA==20)&(A19==0)&(CloseUp),STOCK,
			IF((DALDARA==21)&(A20==0)&(CloseUp),STOCK,double.NaN)))))))))))))))))))));AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// For DALDARA 1, a Total that falls from 12 to 11 on a down close draws the bar here.
			// An unchanged or rising count sends the bar to AA4 instead.
			FormulaData AA2=IF((DALDARA==1)&(Total<REF(Total, 1))&(CloseDn), STOCK,
				IF((DALDARA==2)&(A1==0)&(CloseDn),STOCK,
			IF((DALDARA==3)&(A2==0)&(CloseDn),STOCK,
			IF((DALDARA==4)&(A3==0)&(CloseDn),STOCK,
			IF((DALDARA==5)&(A4==0)&(CloseDn),STOCK,
			IF((DALDARA==6)&(A5==0)&(CloseDn),STOCK,
			IF((DALDARA==7)&(A6==0)&(CloseDn),STOCK,
			IF((DALDARA==8)&(A7==0)&(CloseDn),STOCK,
			IF((DALDARA==9)&(A8==0)&(CloseDn),STOCK,
			IF((DALDARA==10)&(A9==0)&(CloseDn),STOCK,
			IF((DALDARA==11)&(A10==0)&(CloseDn),STOCK,
			IF((DALDARA==12)&(A11==0)&(CloseDn),STOCK,
			IF((DALDARA==13)&(A12==0)&(CloseDn),STOCK,
			IF((DALDARA==14)&(A13==0)&(CloseDn),STOCK,
			IF((DALDARA==15)&(A14==0)&(CloseDn),STOCK,
			IF((DALDARA==16)&(A15==0)&(CloseDn),STOCK,
			IF((DALDARA==17)&(A16==0)&(CloseDn),STOCK,
			IF((DALDARA==18)&(A17==0)&(CloseDn),STOCK,
			IF((DALDARA==19)&(A18==0)&(CloseDn),STOCK,
			IF((DALDARA==20)&(A19==0)&(CloseDn),STOCK,
			IF((DALDARA==21)&(A20==0)&(CloseDn),STOCK,double.NaN)))))))))))))))))))));AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



			// AA3 and AA4 take the bullish side: the flag at 1, or, for DALDARA 1, a Total that
			// held or rose. AA1 and AA3 use a white brush for up closes, while AA2 and AA4 are
			// filled with their line colour for down closes.
			FormulaData AA3=IF((DALDARA==1)&(Total>=REF(Total, 1))&(CloseUp), STOCK,
				IF((DALDARA==2)&(A1==1)&(CloseUp),STOCK,
			IF((DALDARA==3)&(A2==1)&(CloseUp),STOCK,
			IF((DALDARA==4)&(A3==1)&(CloseUp),STOCK,
			IF((DALDARA==5)&(A4==1)&(CloseUp),STOCK,
			IF((DALDARA==6)&(A5==1)&(CloseUp),STOCK,
			IF((DALDARA==7)&(A6==1)&(CloseUp),STOCK,
			IF((DALDARA==8)&(A7==1)&(CloseUp),STOCK,
			IF((DALDARA==9)&(A8==1)&(CloseUp),STOCK,
			IF((DALDARA==10)&(A9==1)&(CloseUp),STOCK,
			IF((DALDARA==11)&(A10==1)&(CloseUp),STOCK,
			IF((DALDARA==12)&(A11==1)&(CloseUp),STOCK,
			IF((DALDARA==13)&(A12==1)&(CloseUp),STOCK,
			IF((DALDARA==14)&(A13==1)&(CloseUp),STOCK,
			IF((DALDARA==15)&(A14==1)&(CloseUp),STOCK,
			IF((DALDARA==16)&(A15==1)&(CloseUp),STOCK,
			IF((DALDARA==17)&(A16==1)&(CloseUp),STOCK,
			IF((DALDARA==18)&(A17==1)&(CloseUp),STOCK,
			IF((DALDARA==19)&(A18==1)&(CloseUp),STOCK,
			IF((DALDARA==20)&(A19==1)&(CloseUp),STOCK,
			IF((DALDARA==21)&(A20==1)&(CloseUp),STOCK,double.NaN)))))))))))))))))))));AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Example for DALDARA 5: with B4 at 101 and B8 at 100 the ratio is 1.01, so A4 is 1,
			// and a down close is drawn here rather than by AA2.
			FormulaData AA4=IF((DALDARA==1)&(Total>=REF(Total, 1))&(CloseDn), STOCK,
				IF((DALDARA==2)&(A1==1)&(CloseDn),STOCK,
			IF((DALDARA==3)&(A2==1)&(CloseDn),STOCK,
			IF((DALDARA==4)&(A3==1)&(CloseDn),STOCK,
			IF((DALDARA==5)&(A4==1)&(CloseDn),STOCK,
			IF((DALDARA==6)&(A5==1)&(CloseDn),STOCK,
			IF((DALDARA==7)&(A6==1)&(CloseDn),STOCK,
			IF((DALDARA==8)&(A7==1)&(CloseDn),STOCK,
			IF((DALDARA==9)&(A8==1)&(CloseDn),STOCK,
			IF((DALDARA==10)&(A9==1)&(CloseDn),STOCK,
			IF((DALDARA==11)&(A10==1)&(CloseDn),STOCK,
			IF((DALDARA==12)&(A11==1)&(CloseDn),STOCK,
			IF((DALDARA==13)&(A12==1)&(CloseDn),STOCK,
			IF((DALDARA==14)&(A13==1)&(CloseDn),STOCK,
			IF((DALDARA==15)&(A14==1)&(CloseDn),STOCK,
			IF((DALDARA==16)&(A15==1)&(CloseDn),STOCK,
			IF((DALDARA==17)&(A16==1)&(CloseDn),STOCK,
			IF((DALDARA==18)&(A17==1)&(CloseDn),STOCK,
			IF((DALDARA==19)&(A18==1)&(CloseDn),STOCK,
			IF((DALDARA==20)&(A19==1)&(CloseDn),STOCK,
			IF((DALDARA==21)&(A20==1)&(CloseDn),STOCK,double.NaN)))))))))))))))))))));AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 compares the close with the band between the last two pivot points. A close
			// exactly on PLmn, below PLmx, is gold. The same rule exists at MnTK for DALDARA 23.
			FormulaData AA5 = IF((DALDARA==22)&(CLOSE<PLmn)&(CloseUp), STOCK, double.NaN); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6= IF((DALDARA==22)&(CLOSE<PLmn)&(CloseDn), STOCK, double.NaN); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7= IF((DALDARA==22)&(CLOSE>=PLmx)&(CloseUp), STOCK, double.NaN); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8= IF((DALDARA==22)&(CLOSE>=PLmx)&(CloseDn), STOCK, double.NaN); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// With PLmn at 100 and PLmx at 102, a close of 101 is gold, 99 is red and 102 is blue.
			// When DD equals DD1 the gold zone is empty, so every close is red or blue.
			FormulaData AA9= IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(CloseUp), STOCK, double.NaN); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10= IF((DALDARA==22)&(CLOSE>=PLmn)&(CLOSE<PLmx)&(CloseDn), STOCK, double.NaN); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// DALDARA 23 applies the same red, blue and gold split using MnTK and MxTK. With
			// Tenkan 105 and Kijun 103, a close of 104 is gold and a close of 105 is blue.
			FormulaData AA11 = IF((DALDARA==23)&(CLOSE<MnTK)&(CloseUp), STOCK, double.NaN); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12= IF((DALDARA==23)&(CLOSE<MnTK)&(CloseDn), STOCK, double.NaN); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13= IF((DALDARA==23)&(CLOSE>=MxTK)&(CloseUp), STOCK, double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14= IF((DALDARA==23)&(CLOSE>=MxTK)&(CloseDn), STOCK, double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15= IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(CloseUp), STOCK, double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16= IF((DALDARA==23)&(CLOSE>=MnTK)&(CLOSE<MxTK)&(CloseDn), STOCK, double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

//DALDARA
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












				// The package holds the bands, the cloud lines and their fills, the DD lines and
				// fills, and all sixteen colouring series. The filters, flags and Total only feed
				// the AA conditions.
				return new FormulaPackage( new FormulaData[] {
				UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
				Tenkan, Kijun, Chikou,
				







				SenkouA, SenkouB,  
				FillRRltCld, FillRRdnCld, 

				FillCldBlu, FillCldRed, FillCldGrn, FillCldMgnt,
				DD, DD1, WD, 
				FillUpDD, FillDnDD, 
				AA1, AA2, AA3, AA4,
AA5, AA6, AA7, AA8,
AA9, AA10, AA11, AA12,
AA13, AA14, AA15, AA16}, "") ;
		}
		/// <summary>
		/// The display name returned here differs from the class name.
		/// </summary>
		public override string LongName 
		{
			get { return "Clouds"; }
		}
		
		public override string Description 
		{
			get { return @""; }
		}
		
	}
}
