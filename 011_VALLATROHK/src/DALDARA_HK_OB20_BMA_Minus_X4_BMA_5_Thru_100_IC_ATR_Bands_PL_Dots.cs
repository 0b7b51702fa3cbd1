/*
 * Builds a chart overlay from one bar series: ATR-scaled bands around a twice-smoothed
 * typical-price average, Ichimoku lines with shaded clouds, a short-term average ribbon, and price
 * bars recoloured by a Butterworth trend test. The constructor registers the user parameters, and
 * Run reads them from the matching fields and computes every series in one pass. Each series is
 * built from earlier ones, so a series must be defined before it is used. Thirty-five two-pole
 * Butterworth filters of the open-close midpoint are paired into twenty fast-versus-slow flags.
 * DALDARA picks either one flag or the bar-to-bar change of their sum, and that choice, crossed
 * with whether the close rose or fell, puts a bar into one of four coloured bar series.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Minus_X4_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Run reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA as periods and
		/// switches; they share names with the parameters registered in the constructor. DALDARA is
		/// tested with ==, so only whole values from 1 to 21 select a bar colouring.
		/// </summary>
		public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
		/// <summary>
		/// Registers seven parameters, each given as a value followed by a lower and an upper
		/// bound, e.g. BBN is 60 within 10 to 100.
		/// </summary>
		public DALDARA_HK_OB20_BMA_Minus_X4_BMA_5_Thru_100_IC_ATR_Bands_PL_Dots()
				{
					AddParam("BBN","60", "10", "100", "", FormulaParamType.FPT_SelectOne);
					AddParam("P1","1", ".8", "3", "", FormulaParamType.FPT_SelectOne);
					AddParam("P2","2", "1.8", "4", "", FormulaParamType.FPT_SelectOne);
					AddParam("TenkanPeriod","9", "0", "100", "", FormulaParamType.FPT_SelectOne);
					AddParam("KijunPeriod","26", "0", "100", "", FormulaParamType.FPT_SelectOne);
					// Acts as an on/off switch: 0 leaves the lagging line all NaN, any other value
					// draws it.
					AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FPT_SelectOne);
					// DALDARA 1 uses the change in Total, and 2 to 21 use flags A1 to A20. The
					// allowed 0 matches no branch, leaving all four bar series empty. The value 2
					// selects A1, the 5-versus-20 pair.
					AddParam("DALDARA","2", "0", "21", "", FormulaParamType.FPT_SelectOne);
				}
		
		public override FormulaPackage Run(IDataProvider DP)
				{
				// The price series and functions below are members of the base class, so the
				// provider is set before any of them is evaluated.
				DataProvider = DP;
				
			//Base Line
				FormulaData MID=REF(MA((H+L+C)/3,BBN),1.0); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue"); 
				// MID, just above, averages the typical price (H+L+C)/3 over BBN bars and shifts
				// it back one bar, so a bar's value uses only earlier bars. Base smooths MID again
				// over a fixed 60 bars, so the band centre lags by both windows.
				FormulaData Base=MA(MID,60); Base.Name="Base";
				// The 1* factor leaves ATR(10) unchanged; TR then averages it over 60 bars so the
				// band width changes slowly.
				FormulaData A=1*ATR(10); A.Name="A";
				FormulaData TR=MA(A,60); TR.Name="TR";
				// Each band is Base plus or minus a multiple of TR. With Base 100 and TR 2, UB1 is
				// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these
				// below.
				FormulaData UB4=Base+6.85*TR; UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false); 
				FormulaData UB3=Base+4.25*TR; UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false); 
				FormulaData UB2=Base+2.618*TR; UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,false); 
				FormulaData UB1=Base+1.618*TR; UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,false); 
				// Cen is obtained from Base through Clone and is the series drawn as the band
				// centre; Base itself is not in the output.
				FormulaData Cen=Base.Clone(); Cen.Name="Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen,false); 
				FormulaData LB1=Base-1.618*TR; LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,false); 
				FormulaData LB2=Base-2.618*TR; LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,false); 
				FormulaData LB3=Base-4.25*TR; LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3,false); 
				FormulaData LB4=Base-6.85*TR; LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,false); 

			//IC
				FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
				// Tenkan, just above, and Kijun take the midpoint of the highest high and lowest
				// low over their periods. With a high of 110 and a low of 90 in the window, the
				// line sits at 100.
				FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
				// The negative offset makes REF look the opposite way from the REF(…,1) calls
				// elsewhere, giving the lagging line.
				FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou";  Chikou.SetAttrs("ColorBlack");
				// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They
				// serve only to test whether both lines sit outside the cloud, for the KumoGreen
				// and KumoAqua fills.
				FormulaData MnTK=MIN(new FormulaData[] {Tenkan, Kijun}); MnTK.Name="MnTK";
				FormulaData MxTK=MAX(new FormulaData[] {Tenkan, Kijun}); MxTK.Name="MxTK";
				(Tenkan>=Kijun).Name="BLTK"; (Tenkan<Kijun).Name="BRTK";
				// Senkou A is the Tenkan-Kijun midpoint taken from KIJUNPERIOD bars earlier.
				FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
				// Senkou B is the high-low midpoint over twice KIJUNPERIOD, also shifted by
				// KIJUNPERIOD. With 26, bar t uses the 52 bars ending 26 bars before t.
				FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
				FormulaData MnSAB=MIN(new FormulaData[] {SenkouA, SenkouB}); MnSAB.Name="MnSAB";
				FormulaData MxSAB=MAX(new FormulaData[] {SenkouA, SenkouB}); MxSAB.Name="MxSAB";
				(SenkouA>=SenkouB).Name="BLSAB"; (SenkouA<SenkouB).Name="BRSAB";
				// Shading appears only on bars where the lower of Tenkan and Kijun is above the
				// top of the cloud.
				FormulaData KumoGreen=FILLRGN(MnTK>MxSAB,MnTK,MxSAB); KumoGreen.SetAttrs("Brush#307FFF00");
				// The mirror case: shading only where the higher of Tenkan and Kijun is below the
				// bottom of the cloud.
				FormulaData KumoAqua=FILLRGN(MxTK<MnSAB,MxTK,MnSAB); KumoAqua.SetAttrs("Brush#30F4A460");
				// KumoBlue and KumoRed split the cloud by which span is on top. Where SenkouA
				// equals SenkouB neither condition holds, and that bar gets neither fill.
				FormulaData KumoBlue=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); KumoBlue.SetAttrs("Brush#300000FF");
				FormulaData KumoRed=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); KumoRed.SetAttrs("Brush#30FF0000");
				// The same split for the space between Tenkan and Kijun; equal values again match
				// neither fill.
				FormulaData TenkanAbove=FILLRGN(Tenkan>Kijun,Tenkan,Kijun); TenkanAbove.SetAttrs("Brush#3500FFFF");
				FormulaData TenkanBelow=FILLRGN(Kijun>Tenkan,Tenkan,Kijun); TenkanBelow.SetAttrs("Brush#30FF00FF");
				SETTEXTVISIBLE(Tenkan,false); SETTEXTVISIBLE(Kijun,false); SETTEXTVISIBLE(Chikou,false); 
				SETTEXTVISIBLE(SenkouA,false); SETTEXTVISIBLE(SenkouB,false);
					
			//Short Term Trend (DD Diagram)
				FormulaData DD=REF(MA((H+L+C)/3,3),1.0); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen"); 
				// DD, the line above, is the previous bar's 3-bar average of typical price. DD1 is
				// DD one bar earlier, so DD > DD1 means the short average rose on the latest step.
				FormulaData DD1=REF(DD,1.0); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
				// Same one-bar shift as DD but with a 15-bar window, giving a slower line.
				FormulaData WD=REF(MA((H+L+C)/3,15),1.0); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed"); 
				SETTEXTVISIBLE(DD,false); SETTEXTVISIBLE(DD1,false); SETTEXTVISIBLE(WD,false);
				// DDUp and DDDn fill between DD and DD1 while DD is rising or falling; on a flat
				// step neither condition holds.
				FormulaData DDUp= FILLRGN(DD>DD1,DD,DD1); DDUp.SetAttrs("Brush#5000FF00");
				FormulaData DDDn=FILLRGN(DD<DD1,DD,DD1); DDDn.SetAttrs("Brush#80008000");

				
			//Butterworth Filters	
				FormulaData B1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5); B1.Name="B1" ;
				// B1 to B20 filter the open-close midpoint with periods 5 to 100 in steps of 5.
				FormulaData B2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10); B2.Name="B2" ;
				FormulaData B3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15); B3.Name="B3" ;
				FormulaData B4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20); B4.Name="B4" ;
				FormulaData B5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25); B5.Name="B5" ;
				FormulaData B6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30); B6.Name="B6" ;
				FormulaData B7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35); B7.Name="B7" ;
				FormulaData B8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40); B8.Name="B8" ;
				FormulaData B9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45); B9.Name="B9" ;
				FormulaData B10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50); B10.Name="B10" ;
				FormulaData B11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55); B11.Name="B11" ;
				FormulaData B12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60); B12.Name="B12" ;
				FormulaData B13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65); B13.Name="B13" ;
				FormulaData B14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70); B14.Name="B14" ;
				FormulaData B15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75); B15.Name="B15" ;
				FormulaData B16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80); B16.Name="B16" ;
				FormulaData B17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85); B17.Name="B17" ;
				FormulaData B18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90); B18.Name="B18" ;
				FormulaData B19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95); B19.Name="B19" ;
				FormulaData B20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100); B20.Name="B20" ;
				// The step widens to 20 here, so B21 to B35 land on 120, 140 … 400. These are
				// exactly four times the periods of B6 to B20 (30 to 100), which A6 to A20 rely
				// on.
				FormulaData B21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120); B21.Name="B21" ;
				FormulaData B22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,140); B22.Name="B22" ;
				FormulaData B23=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160); B23.Name="B23" ;
				FormulaData B24=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180); B24.Name="B24" ;
				FormulaData B25=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200); B25.Name="B25" ;
				FormulaData B26=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,220); B26.Name="B26" ;
				FormulaData B27=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240); B27.Name="B27" ;
				FormulaData B28=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,260); B28.Name="B28" ;
				FormulaData B29=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,280); B29.Name="B29" ;
				FormulaData B30=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300); B30.Name="B30" ;
				FormulaData B31=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,320); B31.Name="B31" ;
				FormulaData B32=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,340); B32.Name="B32" ;
				FormulaData B33=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,360); B33.Name="B33" ;
				FormulaData B34=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,380); B34.Name="B34" ;
				FormulaData B35=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,400); B35.Name="B35" ;

			//Conversion Line between Butterworths/Polarity of Butterworths	
				FormulaData A1=IF(B1-B4>0,1,0); A1.Name="A1"; 
				// Each flag is 1 only when the faster filter is strictly above the slower one, so
				// a tie gives 0. Every pair has a 4:1 period ratio. A1, just above, compares 5
				// with 20, A2 compares 10 with 40, and from A6 on Ak compares Bk with B(k+15),
				// e.g. A6 uses 30 and 120.
				FormulaData A2=IF(B2-B8>0,1,0); A2.Name="A2";
				FormulaData A3=IF(B3-B12>0,1,0); A3.Name="A3";
				FormulaData A4=IF(B4-B16>0,1,0); A4.Name="A4";
				FormulaData A5=IF(B5-B20>0,1,0); A5.Name="A5";
				FormulaData A6=IF(B6-B21>0,1,0); A6.Name="A6";
				FormulaData A7=IF(B7-B22>0,1,0); A7.Name="A7";
				FormulaData A8=IF(B8-B23>0,1,0); A8.Name="A8";
				FormulaData A9=IF(B9-B24>0,1,0); A9.Name="A9";
				FormulaData A10=IF(B10-B25>0,1,0); A10.Name="A10";
				FormulaData A11=IF(B11-B26>0,1,0); A11.Name="A11";
				FormulaData A12=IF(B12-B27>0,1,0); A12.Name="A12";
				FormulaData A13=IF(B13-B28>0,1,0); A13.Name="A13";
				FormulaData A14=IF(B14-B29>0,1,0); A14.Name="A14";
				FormulaData A15=IF(B15-B30>0,1,0); A15.Name="A15";
				FormulaData A16=IF(B16-B31>0,1,0); A16.Name="A16";
				FormulaData A17=IF(B17-B32>0,1,0); A17.Name="A17";
				FormulaData A18=IF(B18-B33>0,1,0); A18.Name="A18";
				FormulaData A19=IF(B19-B34>0,1,0); A19.Name="A19";
				FormulaData A20=IF(B20-B35>0,1,0); A20.Name="A20";
				
				// Count of fast-over-slow pairs, from 0 to 20. For example, 13 means 13 of the 20
				// pairs have their shorter filter above the longer one. The DALDARA==1 branches
				// compare this value with the one from the previous bar.
				FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack"); 
				
			//Zones of Transition	
				FormulaData Closeup=CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
				// Closeup counts an unchanged close as up, so Closeup and CloseDn are
				// complementary tests.
				FormulaData CloseDn=CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";
				
			//Action Point Chart/Transition Time and Space	
				FormulaData AA1=IF(    (DALDARA==1)&Total<REF(Total,1)&Closeup,STOCK
							,IF(    (DALDARA==2)&A1==0&Closeup,STOCK
							,IF(    (DALDARA==3)&A2==0&Closeup,STOCK
							,IF(    (DALDARA==4)&A3==0&Closeup,STOCK
							,IF(    (DALDARA==5)&A4==0&Closeup,STOCK
							,IF(    (DALDARA==6)&A5==0&Closeup,STOCK
							,IF(    (DALDARA==7)&A6==0&Closeup,STOCK
							,IF(    (DALDARA==8)&A7==0&Closeup,STOCK
							,IF(    (DALDARA==9)&A8==0&Closeup,STOCK
							,IF(    (DALDARA==10)&A9==0&Closeup,STOCK
							,IF(    (DALDARA==11)&A10==0&Closeup,STOCK
							,IF(    (DALDARA==12)&A11==0&Closeup,STOCK
							,IF(    (DALDARA==13)&A12==0&Closeup,STOCK
							,IF(    (DALDARA==14)&A13==0&Closeup,STOCK
							,IF(    (DALDARA==15)&A14==0&Closeup,STOCK
							,IF(    (DALDARA==16)&A15==0&Closeup,STOCK
							,IF(    (DALDARA==17)&A16==0&Closeup,STOCK
							,IF(    (DALDARA==18)&A17==0&Closeup,STOCK
							,IF(    (DALDARA==19)&A18==0&Closeup,STOCK
							,IF(    (DALDARA==20)&A19==0&Closeup,STOCK
							,IF(    (DALDARA==21)&A20==0&Closeup,STOCK
							,NaN)))))))))))))))))))));  
				// The chain above tests DALDARA against 1 to 21 and falls through to NaN, so at
				// most one branch can match. AA1 takes the bar (STOCK) when the chosen test reads
				// bearish and the close rose. With DALDARA 4, a bar shows in AA1 only when A3, the
				// 15-versus-60 pair, is 0 and the close is at or above the previous close.
				AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
				
				// AA2 repeats AA1's bearish test for bars whose close fell, so AA1 and AA2 split
				// the bearish bars by close direction.
				FormulaData AA2=IF(    (DALDARA==1)&Total<REF(Total,1)&CloseDn,STOCK
							,IF(    (DALDARA==2)&A1==0&CloseDn,STOCK
							,IF(    (DALDARA==3)&A2==0&CloseDn,STOCK
							,IF(    (DALDARA==4)&A3==0&CloseDn,STOCK
							,IF(    (DALDARA==5)&A4==0&CloseDn,STOCK
							,IF(    (DALDARA==6)&A5==0&CloseDn,STOCK
							,IF(    (DALDARA==7)&A6==0&CloseDn,STOCK
							,IF(    (DALDARA==8)&A7==0&CloseDn,STOCK
							,IF(    (DALDARA==9)&A8==0&CloseDn,STOCK
							,IF(    (DALDARA==10)&A9==0&CloseDn,STOCK
							,IF(    (DALDARA==11)&A10==0&CloseDn,STOCK
							,IF(    (DALDARA==12)&A11==0&CloseDn,STOCK
							,IF(    (DALDARA==13)&A12==0&CloseDn,STOCK
							,IF(    (DALDARA==14)&A13==0&CloseDn,STOCK
							,IF(    (DALDARA==15)&A14==0&CloseDn,STOCK
							,IF(    (DALDARA==16)&A15==0&CloseDn,STOCK
							,IF(    (DALDARA==17)&A16==0&CloseDn,STOCK
							,IF(    (DALDARA==18)&A17==0&CloseDn,STOCK
							,IF(    (DALDARA==19)&A18==0&CloseDn,STOCK
							,IF(    (DALDARA==20)&A19==0&CloseDn,STOCK
							,IF(    (DALDARA==21)&A20==0&CloseDn,STOCK
							,NaN)))))))))))))))))))));  
				// The AA1 and AA2 attribute sets differ only in BRUSH, so up-close and down-close
				// bars of a bearish reading share an outline colour and differ in fill.
				AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

				// The bullish case of AA1: the same DALDARA selector, but the score held or rose
				// (Total >= previous) or the chosen pair flag is 1. AA1 and AA3 never both fire on
				// one bar, since their filter tests are complements.
				FormulaData AA3=IF(    (DALDARA==1)&Total>=REF(Total,1)&Closeup,STOCK
							,IF(    (DALDARA==2)&A1==1&Closeup,STOCK
							,IF(    (DALDARA==3)&A2==1&Closeup,STOCK
							,IF(    (DALDARA==4)&A3==1&Closeup,STOCK
							,IF(    (DALDARA==5)&A4==1&Closeup,STOCK
							,IF(    (DALDARA==6)&A5==1&Closeup,STOCK
							,IF(    (DALDARA==7)&A6==1&Closeup,STOCK
							,IF(    (DALDARA==8)&A7==1&Closeup,STOCK
							,IF(    (DALDARA==9)&A8==1&Closeup,STOCK
							,IF(    (DALDARA==10)&A9==1&Closeup,STOCK
							,IF(    (DALDARA==11)&A10==1&Closeup,STOCK
							,IF(    (DALDARA==12)&A11==1&Closeup,STOCK
							,IF(    (DALDARA==13)&A12==1&Closeup,STOCK
							,IF(    (DALDARA==14)&A13==1&Closeup,STOCK
							,IF(    (DALDARA==15)&A14==1&Closeup,STOCK
							,IF(    (DALDARA==16)&A15==1&Closeup,STOCK
							,IF(    (DALDARA==17)&A16==1&Closeup,STOCK
							,IF(    (DALDARA==18)&A17==1&Closeup,STOCK
							,IF(    (DALDARA==19)&A18==1&Closeup,STOCK
							,IF(    (DALDARA==20)&A19==1&Closeup,STOCK
							,IF(    (DALDARA==21)&A20==1&Closeup,STOCK
							,NaN)))))))))))))))))))));  
				AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
				
				// AA4 is the down-close partner of AA3. For a DALDARA from 1 to 21, the four
				// series AA1 to AA4 each take a distinct set of bars, split by both tests.
				FormulaData AA4=IF(    (DALDARA==1)&Total>=REF(Total,1)&CloseDn,STOCK
							,IF(    (DALDARA==2)&A1==1&CloseDn,STOCK
							,IF(    (DALDARA==3)&A2==1&CloseDn,STOCK
							,IF(    (DALDARA==4)&A3==1&CloseDn,STOCK
							,IF(    (DALDARA==5)&A4==1&CloseDn,STOCK
							,IF(    (DALDARA==6)&A5==1&CloseDn,STOCK
							,IF(    (DALDARA==7)&A6==1&CloseDn,STOCK
							,IF(    (DALDARA==8)&A7==1&CloseDn,STOCK
							,IF(    (DALDARA==9)&A8==1&CloseDn,STOCK
							,IF(    (DALDARA==10)&A9==1&CloseDn,STOCK
							,IF(    (DALDARA==11)&A10==1&CloseDn,STOCK
							,IF(    (DALDARA==12)&A11==1&CloseDn,STOCK
							,IF(    (DALDARA==13)&A12==1&CloseDn,STOCK
							,IF(    (DALDARA==14)&A13==1&CloseDn,STOCK
							,IF(    (DALDARA==15)&A14==1&CloseDn,STOCK
							,IF(    (DALDARA==16)&A15==1&CloseDn,STOCK
							,IF(    (DALDARA==17)&A16==1&CloseDn,STOCK
							,IF(    (DALDARA==18)&A17==1&CloseDn,STOCK
							,IF(    (DALDARA==19)&A18==1&CloseDn,STOCK
							,IF(    (DALDARA==20)&A19==1&CloseDn,STOCK
							,IF(    (DALDARA==21)&A20==1&CloseDn,STOCK
							,NaN)))))))))))))))))))));  
				AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
				
				SETTEXTVISIBLE(AA1,false); SETTEXTVISIBLE(AA2,false); SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false); 
				// Only these series are returned for drawing. MID, Base, TR, the Butterworth
				// filters, the A flags and Total feed the calculation but are not part of the
				// package.
				return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4                //ATR Bands
				                                            ,Tenkan,Kijun,Chikou,SenkouA,SenkouB                 //Ichimoku
				                                            ,KumoGreen,KumoAqua,KumoBlue,KumoRed,TenkanAbove,TenkanBelow  //Ichimoku
				                                            ,DD,DD1,WD,DDUp,DDDn                                  //DD Diagram
				                                            ,AA1,AA2,AA3,AA4                                   //DALDARA
				                                           },"");
				}
		#region Formula Properties
		/// <summary>
		/// The display name is returned as a fixed string, independent of the class name.
		/// </summary>
		public override string LongName
			{
			get { return "Clouds"; }
			}

		public override string Description
			{
			get { return ""; }
			}
		#endregion
	}
}
