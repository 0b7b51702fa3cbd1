/*
 * Builds a chart overlay from price bars. It draws bands around a lagged average of typical price,
 * Ichimoku lines with shaded regions, short and medium lagged averages, and coloured candles. Run
 * derives each series from H, L, C and V through the formula library, so each series rests on
 * those built above it. Twenty lookback tests, from 5 to 100 bars, feed Total, and the DALDARA
 * setting chooses which test, or which price band, decides each bar's colour. Only the series
 * passed to the returned package are output; the rest only feed conditions.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Selmetro_Reaction_Index_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// One lookback length serves both the band centre average and the standard deviation.
		/// </summary>
		public double BBN;
		/// <summary>
		/// P1 and P2 multiply the same deviation, so the outer band pair sits P2/P1 times as far
		/// from MID as the inner pair.
		/// </summary>
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero replaces Chikou with NaN on every bar; any other value shows it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Registered range is 0 to 23. No branch tests 0, so 0 leaves every coloured-candle series
		/// at NaN.
		/// </summary>
		public double DALDARA;
		
		public DALDARA_HK_OB20_Selmetro_Reaction_Index_5_Thru_100_IC_BB60_PL_Dots()
		{
		
			// In each triple the first number lies between the other two, for example 60 between
			// 10 and 100.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double); 
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double); 
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double); 
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double); 
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double); 
			
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP; 

//Bollinger Bands
		var MID = REF(MA((H+L+C)/3.0,BBN),1);  MID.Name = "MID";                 MID.SetAttrs("Width3,ColorBlue");
		// MID is the previous bar's BBN-bar average of typical price, so the current bar never
		// moves the centre. STDP of CLOSE does include the current bar. With MID at 100 and a
		// deviation of 2, HL is 102 and LL is 98 at P1 = 1, and HL2 is 104 and LL2 is 96 at P2 =
		// 2.
		var HL = MID + P1 * STDP(CLOSE,BBN);   HL.Name = "HL";                   HL.SetAttrs("Width2,ColorBlack");
		var LL = MID - P1 * STDP(CLOSE,BBN);   LL.Name = "LL";                   LL.SetAttrs("Width2,ColorBlack");
		var HL2 = MID + P2 * STDP(CLOSE,BBN);  HL2.Name = "HL2";                 HL2.SetAttrs("Width2,ColorBlack");
		var LL2 = MID - P2 * STDP(CLOSE,BBN);  LL2.Name = "LL2";                 LL2.SetAttrs("Width2,ColorBlack");	

		SETTEXTVISIBLE(MID,false);
		SETTEXTVISIBLE(HL,false);
		SETTEXTVISIBLE(LL,false);
		SETTEXTVISIBLE(HL2,false);
		SETTEXTVISIBLE(LL2,false);
	
		// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a high
		// of 110 and a low of 100 give 105. Kijun, on the next line, does the same over
		// KIJUNPERIOD bars.
		var Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;                Tenkan.Name = "Tenkan";                    Tenkan.SetAttrs("ColorCyan");
		var Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;                   Kijun.Name = "Kijun";                      Kijun.SetAttrs("ColorMagenta");
		// A negative REF offset reads KIJUNPERIOD bars ahead, so with the default of 26 each bar
		// shows the close from 26 bars later. The last 26 bars have no such close.
		var Chikou = IF((CHIKOU_PLT == 0),double.NaN,REF(C,-KIJUNPERIOD));       Chikou.Name = "Chikou";                    Chikou.SetAttrs("ColorBlack");
		// These are the lower and upper edges of the Tenkan/Kijun pair, used by the cloud fills
		// and by mode 23.
		var MnTK = MIN(Tenkan,Kijun);                                            MnTK.Name = "MnTK";                  
		var MxTK = MAX(Tenkan,Kijun);                                            MxTK.Name = "MxTK";                        
		var BLTK = Tenkan>=Kijun;                                                BLTK.Name = "BLTK";                  
		var BRTK = Tenkan<Kijun;                                                 BRTK.Name = "BRTK";                  
		// A positive REF offset shows the value from KIJUNPERIOD bars earlier, which moves the
		// cloud forward by that many bars.
		var SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);                         SenkouA.Name = "SenkouA";                  SenkouA.SetAttrs("colorBlue");
		// Uses a window of twice KIJUNPERIOD bars, so 52 at the default, before the same forward
		// shift.
		var SenkouB = REF((HHV(H, (2*KIJUNPERIOD))+LLV(L,(2*KIJUNPERIOD)))/2,KIJUNPERIOD); SenkouB.Name = "SenkouB";            SenkouB.SetAttrs("Colorred");
		// These are the cloud's lower and upper edges whichever Senkou line is on top.
		var MnSAB = MIN(SenkouA,SenkouB);                                        MnSAB.Name = "MnSAB";                      
		var MxSAB = MAX(SenkouA,SenkouB);                                        MxSAB.Name = "MxSAB";                      
		var BLSAB = SenkouA>=SenkouB;                                            BLSAB.Name = "BLSAB";                
		var BRSAB = SenkouA<SenkouB;                                             BRSAB.Name = "BRSAB";                
		// Shades only where the whole Tenkan/Kijun pair sits above the cloud, so a pair that
		// straddles the cloud edge is not filled. RASH is the mirror case below the cloud.
		var GASH = FILLRGN((MnTK>MxSAB),MnTK,MxSAB);                             GASH.SetAttrs("Brush#307FFF00");
		var RASH = FILLRGN((MxTK<MnSAB),MxTK,MnSAB);                             RASH.SetAttrs("Brush#30F4A460");
		// SARUP and SARDN take opposite strict tests, so on bars where SenkouA equals SenkouB
		// neither region is filled.
		var SARUP = FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);                  SARUP.SetAttrs("Brush#300000FF");
		var SARDN = FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);       			 SARDN.SetAttrs("Brush#30FF0000");
		// TKUP and TKDN also use strict tests, so neither fills where Tenkan equals Kijun.
		var TKUP = FILLRGN((Tenkan>Kijun),Tenkan,Kijun);               			 TKUP.SetAttrs("Brush#3500FFFF");
		var TKDN = FILLRGN((Kijun>Tenkan),Tenkan,Kijun);            			 TKDN.SetAttrs("Brush#30FF00FF");
			
		SETTEXTVISIBLE(Tenkan,false);
		SETTEXTVISIBLE(Kijun,false);
		SETTEXTVISIBLE(Chikou,false);
		SETTEXTVISIBLE(SenkouA,false);
		SETTEXTVISIBLE(SenkouB,false);
		
		// DD is the previous bar's 3-bar average of typical price, and DD1 is DD one bar further
		// back.
		var DD = REF(MA((H+L+C)/3.0,3),1);					  DD.Name = "DD";            DD.SetAttrs("Width2,ColorDarkGreen");
		var DD1 = REF(DD,1);								  DD1.Name = "DD1";			 DD1.SetAttrs("Width2,ColorDarkGreen");
		// Uses the same lag as DD over a 15-bar window.
		var WD = REF(MA((H+L+C)/3.0,15),1) ;				  WD.Name = "WD";	         WD.SetAttrs("Width3,ColorRed");
		// PLmx and PLmn are the upper and lower edges of the DD/DD1 band that mode 22 compares
		// against.
		var PLmx = MAX(DD,DD1);								  PLmx.Name = "PLmx";
		var PLmn = MIN(DD,DD1);								  PLmn.Name = "PLmn";
		
		SETTEXTVISIBLE(DD,false);
		SETTEXTVISIBLE(DD1,false);
		SETTEXTVISIBLE(WD,false);
		
		// DOTUP fills the DD/DD1 gap where DD is rising and DOTDN where it is falling. Equal
		// values fill nothing.
		var DOTUP = FILLRGN((DD>DD1),DD,DD1);		          DOTUP.SetAttrs("Brush#5000FF00");
		var DOTDN = FILLRGN((DD<DD1),DD,DD1);		          DOTDN.SetAttrs("Brush#80008000");
		
		// Each A series scores 1 or 0. Today's range relative to its EMA is divided by today's
		// volume relative to its EMA, then multiplied by the close change over the same N bars.
		// With N = 5, a range of 4 over an EMA of 2 gives 2, and a volume of 1000 over an EMA of
		// 2000 gives 0.5, so the ratio is 4. A close 3 below the close of 5 bars ago makes the
		// product -12, which scores 0. A bar with zero range makes the product 0, which scores 1.
		var A1 = IF(((H-L)/EMA(H-L,5))/((V)/EMA(V,5)) *((C)-REF(C,5))>=0,1,0); A1.Name = "A1";
		var A2 = IF(((H-L)/EMA(H-L,10))/((V)/EMA(V,10))*((C)-REF(C,10))>=0,1,0); A2.Name = "A2";
		var A3 = IF(((H-L)/EMA(H-L,15))/((V)/EMA(V,15))*((C)-REF(C,15))>=0,1,0); A3.Name = "A3";
		var A4 = IF(((H-L)/EMA(H-L,20))/((V)/EMA(V,20))*((C)-REF(C,20))>=0,1,0); A4.Name = "A4";
		var A5 = IF(((H-L)/EMA(H-L,25))/((V)/EMA(V,25))*((C)-REF(C,25))>=0,1,0); A5.Name = "A5";
		var A6 = IF(((H-L)/EMA(H-L,30))/((V)/EMA(V,30))*((C)-REF(C,30))>=0,1,0); A6.Name = "A6";
		var A7 = IF(((H-L)/EMA(H-L,35))/((V)/EMA(V,35))*((C)-REF(C,35))>=0,1,0); A7.Name = "A7";
		var A8 = IF(((H-L)/EMA(H-L,40))/((V)/EMA(V,40))*((C)-REF(C,40))>=0,1,0); A8.Name = "A8";
		var A9 = IF(((H-L)/EMA(H-L,45))/((V)/EMA(V,45))*((C)-REF(C,45))>=0,1,0); A9.Name = "A9";
		var A10 = IF(((H-L)/EMA(H-L,50))/((V)/EMA(V,50))*((C)-REF(C,50))>=0,1,0); A10.Name = "A10";
		var A11 = IF(((H-L)/EMA(H-L,55))/((V)/EMA(V,55))*((C)-REF(C,55))>=0,1,0); A11.Name = "A11";
		var A12 = IF(((H-L)/EMA(H-L,60))/((V)/EMA(V,60))*((C)-REF(C,60))>=0,1,0); A12.Name = "A12";
		var A13 = IF(((H-L)/EMA(H-L,65))/((V)/EMA(V,65))*((C)-REF(C,65))>=0,1,0); A13.Name = "A13";
		var A14 = IF(((H-L)/EMA(H-L,70))/((V)/EMA(V,70))*((C)-REF(C,70))>=0,1,0); A14.Name = "A14";
		var A15 = IF(((H-L)/EMA(H-L,75))/((V)/EMA(V,75))*((C)-REF(C,75))>=0,1,0); A15.Name = "A15";
		var A16 = IF(((H-L)/EMA(H-L,80))/((V)/EMA(V,80))*((C)-REF(C,80))>=0,1,0); A16.Name = "A16";
		var A17 = IF(((H-L)/EMA(H-L,85))/((V)/EMA(V,85))*((C)-REF(C,85))>=0,1,0); A17.Name = "A17";
		var A18 = IF(((H-L)/EMA(H-L,90))/((V)/EMA(V,90))*((C)-REF(C,90))>=0,1,0); A18.Name = "A18";
		var A19 = IF(((H-L)/EMA(H-L,95))/((V)/EMA(V,95))*((C)-REF(C,95))>=0,1,0); A19.Name = "A19";
		var A20 = IF(((H-L)/EMA(H-L,100))/((V)/EMA(V,100))*((C)-REF(C,100))>=0,1,0); A20.Name = "A20";
		
		
		// Total counts how many of the twenty lookbacks scored 1, so it ranges from 0 to 20.
		var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;          Total.Name = "Total";		Total.SetAttrs("Width3,ColorBlack");
		var TotalA = MA(Total,5);											 TotalA.Name ="TotalA";			TotalA.SetAttrs("Width3,ColorRed");
			
		// Closeup includes an unchanged close and CloseDn needs a strictly lower one, so every bar
		// with a previous close lands in exactly one of the two.
		var Closeup = CLOSE>=REF(CLOSE,1);									Closeup.Name ="Closeup";
		var CloseDn = CLOSE<REF(CLOSE,1);									CloseDn.Name ="CloseDn";										
	
		// DALDARA picks the signal that colours the bars. 1 compares Total with the previous bar, and
		// 2 to 21 test A1 to A20 (DALDARA minus one). Any other value falls through to NaN, so none of
		// these four series draws a bar.
		var ATOP_X1 = IF(DALDARA==1 & Total<REF(Total,1)&Closeup,STOCK,IF(DALDARA==2 & A1==0 & Closeup,STOCK,IF(DALDARA==3 & A2==0 & Closeup,STOCK,IF(DALDARA==4 & A3==0 & Closeup,STOCK,IF(DALDARA==5 & A4==0 & Closeup,STOCK,IF(DALDARA==6 & A5==0 & Closeup,STOCK,IF(DALDARA==7 & A6==0 & Closeup,STOCK,IF(DALDARA==8 & A7==0 & Closeup,STOCK,IF(DALDARA==9 & A8==0 & Closeup,STOCK,IF(DALDARA==10 & A9==0 & Closeup,STOCK,IF(DALDARA==11 & A10==0 & Closeup,STOCK,IF(DALDARA==12 & A11==0 & Closeup,STOCK,IF(DALDARA==13 & A12==0 & Closeup,STOCK,IF(DALDARA==14 & A13==0 & Closeup,STOCK,IF(DALDARA==15 & A14==0 & Closeup,STOCK,IF(DALDARA==16 & A15==0 & Closeup,STOCK,IF(DALDARA==17 & A16==0 & Closeup,STOCK,IF(DALDARA==18 & A17==0 & Closeup,STOCK,IF(DALDARA==19 & A18==0 & Closeup,STOCK,IF(DALDARA==20 & A19==0 & Closeup,STOCK,IF(DALDARA==21 & A20==0 & Closeup,STOCK,double.NaN)))))))))))))))))))));
		// Where a branch holds, the chain returns STOCK, the bar itself, so a candle is drawn;
		// elsewhere the value is NaN. DALDARA is one value for the whole chart, so at most one
		// branch can hold. For example, DALDARA 4 with A3 at 0 on an up close puts that bar here.
		ATOP_X1.Name = "AA1"; 																			ATOP_X1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		// These four series split every bar by signal and close direction. A value of 0 versus 1
		// (or Total falling versus not) sets the colour family, and Closeup versus CloseDn sets a
		// hollow or filled body. For an DALDARA from 1 to 21, each bar matches exactly one of the
		// four.
		var ATOP_X2 = IF(DALDARA==1 & Total<REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2 & A1==0 & CloseDn,STOCK,IF(DALDARA==3 & A2==0 & CloseDn,STOCK,IF(DALDARA==4 & A3==0 & CloseDn,STOCK,IF(DALDARA==5 & A4==0 & CloseDn,STOCK,IF(DALDARA==6 & A5==0 & CloseDn,STOCK,IF(DALDARA==7 & A6==0 & CloseDn,STOCK,IF(DALDARA==8 & A7==0 & CloseDn,STOCK,IF(DALDARA==9 & A8==0 & CloseDn,STOCK,IF(DALDARA==10 & A9==0 & CloseDn,STOCK,IF(DALDARA==11 & A10==0 & CloseDn,STOCK,IF(DALDARA==12 & A11==0 & CloseDn,STOCK,IF(DALDARA==13 & A12==0 & CloseDn,STOCK,IF(DALDARA==14 & A13==0 & CloseDn,STOCK,IF(DALDARA==15 & A14==0 & CloseDn,STOCK,IF(DALDARA==16 & A15==0 & CloseDn,STOCK,IF(DALDARA==17 & A16==0 & CloseDn,STOCK,IF(DALDARA==18 & A17==0 & CloseDn,STOCK,IF(DALDARA==19 & A18==0 & CloseDn,STOCK,IF(DALDARA==20 & A19==0 & CloseDn,STOCK,IF(DALDARA==21 & A20==0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
		ATOP_X2.Name = "AA2"; 																			ATOP_X2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		// This repeats AA1/AA2 with the test inverted: Total at or above its previous value in
		// mode 1, or the chosen A series at 1 in modes 2 to 21.
		var BTOP_X1 = IF(DALDARA==1 & Total>=REF(Total,1)&Closeup,STOCK,IF(DALDARA==2 & A1==1 & Closeup,STOCK,IF(DALDARA==3 & A2==1 & Closeup,STOCK,IF(DALDARA==4 & A3==1 & Closeup,STOCK,IF(DALDARA==5 & A4==1 & Closeup,STOCK,IF(DALDARA==6 & A5==1 & Closeup,STOCK,IF(DALDARA==7 & A6==1 & Closeup,STOCK,IF(DALDARA==8 & A7==1 & Closeup,STOCK,IF(DALDARA==9 & A8==1 & Closeup,STOCK,IF(DALDARA==10 & A9==1 & Closeup,STOCK,IF(DALDARA==11 & A10==1 & Closeup,STOCK,IF(DALDARA==12 & A11==1 & Closeup,STOCK,IF(DALDARA==13 & A12==1 & Closeup,STOCK,IF(DALDARA==14 & A13==1 & Closeup,STOCK,IF(DALDARA==15 & A14==1 & Closeup,STOCK,IF(DALDARA==16 & A15==1 & Closeup,STOCK,IF(DALDARA==17 & A16==1 & Closeup,STOCK,IF(DALDARA==18 & A17==1 & Closeup,STOCK,IF(DALDARA==19 & A18==1 & Closeup,STOCK,IF(DALDARA==20 & A19==1 & Closeup,STOCK,IF(DALDARA==21 & A20==1 & Closeup,STOCK,double.NaN)))))))))))))))))))));
		BTOP_X1.Name = "AA3"; 																			BTOP_X1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var BTOP_X2 = IF(DALDARA==1 & Total>=REF(Total,1)&CloseDn,STOCK,IF(DALDARA==2 & A1==1 & CloseDn,STOCK,IF(DALDARA==3 & A2==1 & CloseDn,STOCK,IF(DALDARA==4 & A3==1 & CloseDn,STOCK,IF(DALDARA==5 & A4==1 & CloseDn,STOCK,IF(DALDARA==6 & A5==1 & CloseDn,STOCK,IF(DALDARA==7 & A6==1 & CloseDn,STOCK,IF(DALDARA==8 & A7==1 & CloseDn,STOCK,IF(DALDARA==9 & A8==1 & CloseDn,STOCK,IF(DALDARA==10 & A9==1 & CloseDn,STOCK,IF(DALDARA==11 & A10==1 & CloseDn,STOCK,IF(DALDARA==12 & A11==1 & CloseDn,STOCK,IF(DALDARA==13 & A12==1 & CloseDn,STOCK,IF(DALDARA==14 & A13==1 & CloseDn,STOCK,IF(DALDARA==15 & A14==1 & CloseDn,STOCK,IF(DALDARA==16 & A15==1 & CloseDn,STOCK,IF(DALDARA==17 & A16==1 & CloseDn,STOCK,IF(DALDARA==18 & A17==1 & CloseDn,STOCK,IF(DALDARA==19 & A18==1 & CloseDn,STOCK,IF(DALDARA==20 & A19==1 & CloseDn,STOCK,IF(DALDARA==21 & A20==1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
		BTOP_X2.Name = "AA4"; 																			BTOP_X2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");	
		// DALDARA 22 colours bars against the band between DD and DD1. Below it the bar is red, at or
		// above the upper edge it is blue, and inside it (or on PLmn) is gold.
		var NTBADUP_X = IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,double.NaN); 						    NTBADUP_X.Name = "AA5";		NTBADUP_X.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		var NTBADUP_X1 = IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,double.NaN); 						     NTBADUP_X1.Name = "AA6";		NTBADUP_X1.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		// With DD at 101 and DD1 at 99, PLmn is 99 and PLmx is 101, so a close of 98 is red, 100
		// is gold and 101 is blue.
		var NTBADWN_X = IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,double.NaN); 						    NTBADWN_X.Name = "AA7";		NTBADWN_X.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var NTBADWN_X1 = IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN); 						     NTBADWN_X1.Name = "AA8"; 		NTBADWN_X1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");	
		// If DD equals DD1 the band has no width, so no bar is gold and a close on that value
		// counts as blue.
		var NTBA_X = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN); 				NTBA_X.Name = "AA9";		NTBA_X.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var NTBA_X1 = IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx &CloseDn,STOCK,double.NaN);				NTBA_X1.Name = "AA10"; 		NTBA_X1.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");							
		// DALDARA 23 uses the same layout as DALDARA 22, but against the band between Tenkan and Kijun.
		var NTBCA_X = IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,double.NaN); 							     NTBCA_X.Name = "AA11";		NTBCA_X.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		// With Tenkan at 105 and Kijun at 103, a close of 102 is red, 104 is gold and 105 is blue.
		// When the two lines are equal, no bar is gold.
		var NTBCA_X1 = IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,double.NaN); 							NTBCA_X1.Name = "AA12";		NTBCA_X1.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
		var NTBCA_X2 = IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,double.NaN); 						    NTBCA_X2.Name = "AA13";		NTBCA_X2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		var NTBCA_X3 = IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);							NTBCA_X3.Name = "AA14"; 	NTBCA_X3.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");	
		var NTBCA_X4 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN); 				NTBCA_X4.Name = "AA15";		NTBCA_X4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
		var NTBCA_X5 = IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK &CloseDn,STOCK,double.NaN);				NTBCA_X5.Name = "AA16"; 	NTBCA_X5.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");										
			
			
		// This turns off the text display for every coloured-candle series.
		SETTEXTVISIBLE(ATOP_X1,false);
		SETTEXTVISIBLE(ATOP_X2,false);
		SETTEXTVISIBLE(BTOP_X1,false);
		SETTEXTVISIBLE(BTOP_X2,false);
		SETTEXTVISIBLE(NTBADUP_X,false);
		SETTEXTVISIBLE(NTBADUP_X1,false);
		SETTEXTVISIBLE(NTBADWN_X,false);
		SETTEXTVISIBLE(NTBADWN_X1,false);
		SETTEXTVISIBLE(NTBA_X,false);
		SETTEXTVISIBLE(NTBA_X1,false);
		SETTEXTVISIBLE(NTBCA_X,false);
		SETTEXTVISIBLE(NTBCA_X1,false);
		SETTEXTVISIBLE(NTBCA_X2,false);
		SETTEXTVISIBLE(NTBCA_X3,false);
		SETTEXTVISIBLE(NTBCA_X4,false);
		SETTEXTVISIBLE(NTBCA_X5,false);
		
		// The package lists only these series. Total, the A tests, PLmx, PLmn and the Mn/Mx edges
		// stay internal, because they only feed the conditions above.
		return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,GASH,RASH,SARUP,SARDN,TKUP,TKDN,DD,DD1,WD,DOTUP,DOTDN,ATOP_X1,ATOP_X2,BTOP_X1,BTOP_X2,NTBADUP_X,NTBADUP_X1,NTBADWN_X,NTBADWN_X1,NTBA_X, NTBA_X1,NTBCA_X, NTBCA_X1, NTBCA_X2, NTBCA_X3, NTBCA_X4, NTBCA_X5}, "");

	}
		
		public override string LongName {
			get {
				// This is the display name shown for the formula, which differs from the class
				// name.
				return "Clouds";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}
}
