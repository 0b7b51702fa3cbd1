/*
 * Builds a set of chart series from bar data and returns them in one package. The constructor
 * registers seven parameters, and Run reads the public fields of matching names. Run chains series
 * expressions: a band around a lagged typical-price average, Ichimoku-style lines with shaded
 * regions, a short lagged-average channel, and a 0 to 20 count from twenty comparisons of
 * Butterworth-filtered open/close midpoints. DALDARA then picks one rule, and sixteen
 * bar-colouring series follow that rule.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Minus_X4_BMA_5_Thru_100_IC_BB60_PL_Dots : FormulaBase {		
 	
 		/// <summary>
 		/// Window length for both the MID average and the standard deviation that sets the band
 		/// width.
 		/// </summary>
 		public double BBN;
		/// <summary>
		/// Multipliers on the standard deviation: P1 gives the inner band (HL/LL) and P2 the outer
		/// band (HL2/LL2).
		/// </summary>
		public double P1;		
		public double P2;
		public double TENKANPERIOD;		
		public double KIJUNPERIOD;	
 		/// <summary>
 		/// When 0, every Chikou value is NaN. Any other value plots the shifted close.
 		/// </summary>
 		public double CHIKOU_PLT;
 		/// <summary>
 		/// Selects the colouring rule read by AA1 to AA16. Only 1 to 23 match a branch, so any
 		/// other value leaves all sixteen series NaN.
 		/// </summary>
 		public double DALDARA;

        public DALDARA_HK_OB20_BMA_Minus_X4_BMA_5_Thru_100_IC_BB60_PL_Dots() {				
			
			AddParam("BBN","60","10","100","");			
			AddParam("P1","1",".8","3","");
			AddParam("P2","2","1.8","4","");
			AddParam("TenkanPeriod","9","0","100","");
			AddParam("KijunPeriod","26","0","100","");
			AddParam("Chikou_Plt","0","0","1","");
			// DALDARA's numeric strings 0 and 23 bracket the values Run handles. With 0, no branch
			// matches, so no bar is coloured.
			AddParam("DALDARA","2","0","23","");
		}
		
		public override FormulaPackage Run(IDataProvider DP) 
		{
			DataProvider = DP;
		
			// Typical price (H+L+C)/3 is averaged over BBN bars and shifted one bar back, so each
			// bar's MID ends at the previous bar.
			var MID=REF(MA((H+L+C)/3,BBN),1);	
			MID.Name = "MID" ;	
			MID.SetAttrs("Width3,ColorBlue");
			// The deviation uses the unshifted CLOSE while MID is lagged one bar. For example, MID
			// 100, STDP 2 and P1 1 give HL 102 and LL 98, and P2 2 gives HL2 104 and LL2 96.
			var HL=MID+P1*STDP(CLOSE,BBN);	
			HL.Name = "HL" ;	
			HL.SetAttrs("Width2,ColorBlack");
			var LL=MID-P1*STDP(CLOSE,BBN);	
			LL.Name = "LL" ;	
			LL.SetAttrs("Width2,ColorBlack");	
			var HL2=MID+P2*STDP(CLOSE,BBN);	
			HL2.Name = "HL2" ;	
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2=MID-P2*STDP(CLOSE,BBN);	
			LL2.Name = "LL2" ;	
			LL2.SetAttrs("Width2,ColorBlack");	
			
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
			// 110 and low of 90 give 100.
			var TENKAN = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;    //conversion line
			TENKAN.Name = "Tenkan" ; 	
			TENKAN.SetAttrs("ColorCyan");
			var KIJUN = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;  //base line
			KIJUN.Name = "Kijun" ; 	
			KIJUN.SetAttrs("ColorMagenta");
			
			// A negative REF offset looks forward, so bar t shows the close KIJUNPERIOD bars later
			// (t+26 by default).
			var CHIKOU =IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));	//delayed trend line
			CHIKOU.Name = "Chikou" ;	
			CHIKOU.SetAttrs("ColorBlack");
			
			// MnTK and MxTK bound the Tenkan/Kijun pair. They feed fills FA/FB and the DALDARA=23
			// colouring.
			var MnTK=MIN(TENKAN,KIJUN); //min bt conversion and base, trend
			MnTK.Name = "MnTK";
			var MxTK=MAX(TENKAN,KIJUN); //max bt conversion and base, trend
			MxTK.Name = "MxTK"; 
			
			var BLTK = TENKAN >= KIJUN;
			BLTK.Name = "BLTK"; 
			var BRTK = TENKAN < KIJUN;
			BRTK.Name = "BRTK"; 
			
			// Midpoint of Tenkan and Kijun, shifted KIJUNPERIOD bars back so each bar shows the
			// value from that many bars earlier.
			var SENKOUA=REF((TENKAN+KIJUN)/2,KIJUNPERIOD);
			SENKOUA.Name = "SenkouA" ; 	
			SENKOUA.SetAttrs("colorBlue");
			// Uses a window twice KIJUNPERIOD long (52 with the default 26) before the same shift.
			var SENKOUB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SENKOUB.Name = "SenkouB" ; 	
			SENKOUB.SetAttrs("Colorred");
			var MnSAB=MIN(SENKOUA,SENKOUB);//min bl sen a and b
			MnSAB.Name = "MnSAB" ; 	
			
			var MxSAB=MAX(SENKOUA,SENKOUB); //max bt sen a and b
			MxSAB.Name = "MxSAB" ; 	
			
			var BLSAB = SENKOUA >= SENKOUB;  //sen a over b
			BLSAB.Name = "BLSAB" ; 
			var BRSAB = SENKOUA < SENKOUB; //sen a under b
			BRSAB.Name = "BRSAB" ; 
			
			// Shades only where both Tenkan and Kijun sit above the higher Senkou line. FB below
			// is the mirror case, where both sit under the lower one.
			var FA=FILLRGN(MnTK>MxSAB,MnTK,MxSAB); //min(tk) > max(sab) thick green *Min(TK)>Max(SAB)thickgreen
			FA.SetAttrs("Brush#307FFF00");
			
			var FB=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);//max(tk) < min(sab) thick brown
			FB.SetAttrs("Brush#30F4A460");
			
			var FC=FILLRGN(SENKOUA>SENKOUB,SENKOUA,SENKOUB); //sen a > sen b light blue
			FC.SetAttrs("Brush#300000FF");
			
			// The two edges are passed in the same order as FC. Only the condition differs, so FC
			// and FD never shade the same bar.
			var FD=FILLRGN(SENKOUB>SENKOUA,SENKOUA,SENKOUB);//sen b > sen a light red
			FD.SetAttrs("Brush#30FF0000");
			
			var FE=FILLRGN(TENKAN>KIJUN,TENKAN,KIJUN);
			FE.SetAttrs("Brush#3500FFFF"); //tenkan > kijun cyan
			
			// When Tenkan equals Kijun, neither FE nor FF shades that bar.
			var FF=FILLRGN(KIJUN>TENKAN,TENKAN,KIJUN);//kijun > tenkan thick magenta
			FF.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(TENKAN,false);
			SETTEXTVISIBLE(KIJUN,false);
			SETTEXTVISIBLE(CHIKOU,false);
			SETTEXTVISIBLE(SENKOUA,false);
			SETTEXTVISIBLE(SENKOUB,false);	
			
			//adaptive pivot channels
			var PL=REF(MA((H+L+C)/3,3),1);	
			// PL is a 3-bar typical-price average lagged one bar, shown as DD. PL1 is the same
			// series one more bar back.
			PL.Name = "DD" ;	
			PL.SetAttrs("Width2,ColorDarkGreen");
			var PL1=REF(PL,1);	
			PL1.Name = "DD1" ;	
			PL1.SetAttrs("Width2,ColorDarkGreen");	
			// CC is a 15-bar typical-price average lagged one bar, labelled WD.
			var CC=REF(MA((H+L+C)/3,15),1);	
			CC.Name = "WD" ;	
			CC.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the per-bar max and min of PL and PL1. They are used only by the
			// DALDARA=22 colouring.
			var PLmx=MAX(PL,PL1);
			PLmx.Name = "PLmx" ;   //upper extreme
			var PLmn=MIN(PL,PL1);
			PLmn.Name = "PLmn" ; //lower extreme
			SETTEXTVISIBLE(PL,false);
			SETTEXTVISIBLE(PL1,false);
			SETTEXTVISIBLE(CC,false);
			
			//lower and upper window channels
			var BB=FILLRGN(PL>PL1,PL,PL1);
			// BB shades where PL rose from the previous bar and BR where it fell. An unchanged PL
			// gets neither.
			BB.SetAttrs("Brush#5000FF00");
			var BR=FILLRGN(PL<PL1,PL,PL1);
			BR.SetAttrs("Brush#80008000");
			
			//calculation for apcn periodicity oscillator routine =============================================
			var A1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);A1.Name = "B1" ;      
			// A1 to A20 filter the open/close midpoint at periods 5 to 100 in steps of 5, and A21
			// to A35 at 120 to 400 in steps of 20. Their Name strings use the letter B, while the
			// B series below are named A.
			var A2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);A2.Name = "B2" ;   
			var A3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);A3.Name = "B3" ;       
			var A4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);A4.Name = "B4" ;     
			var A5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);A5.Name = "B5" ;      
			var A6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);A6.Name = "B6" ;     
			var A7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);A7.Name = "B7" ;       
			var A8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);A8.Name = "B8" ;     
			var A9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);A9.Name = "B9" ;       
			var A10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);A10.Name = "B10" ;    
			var A11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,55);A11.Name = "B11" ;    
			var A12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);A12.Name = "B12" ;
			var A13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,65);A13.Name = "B13" ;      
			var A14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,70);A14.Name = "B14" ;   
			var A15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);A15.Name = "B15" ;       
			var A16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);A16.Name = "B16" ;     
			var A17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,85);A17.Name = "B17" ;      
			var A18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,90);A18.Name = "B18" ;     
			var A19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,95);A19.Name = "B19" ;       
			var A20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);A20.Name = "B20" ;     
			var A21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);A21.Name = "B21" ;    
			var A22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,140);A22.Name = "B22" ;   
			var A23=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160);A23.Name = "B23" ;      
			var A24=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,180);A24.Name = "B24" ;     
			var A25=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);A25.Name = "B25" ;      
			var A26=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,220);A26.Name = "B26" ;     
			var A27=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,240);A27.Name = "B27" ;       
			var A28=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,260);A28.Name = "B28" ;    
			var A29=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,280);A29.Name = "B29" ;       
			var A30=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,300);A30.Name = "B30" ;    
			var A31=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,320);A31.Name = "B31" ;   
			var A32=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,340);A32.Name = "B32" ;
			var A33=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,360);A33.Name = "B33" ;      
			var A34=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,380);A34.Name = "B34" ;   
			var A35=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,400);A35.Name = "B35" ;       
			
			// Each flag is 1 only when the shorter-period filter is strictly above the longer one,
			// so equal values give 0. B1 to B5 compare An with A(4n), for example B2 compares
			// periods 10 and 40. From B6 on, each flag compares An with A(n+15), for example B6
			// compares 30 and 120.
			var B1=IF(A1-A4>0,1,0);B1.Name = "A1" ; //connecting periodic oscillators    
			var B2=IF(A2-A8>0,1,0);B2.Name = "A2" ;   
			var B3=IF(A3-A12>0,1,0);B3.Name = "A3" ;       
			var B4=IF(A4-A16>0,1,0);B4.Name = "A4" ;     
			var B5=IF(A5-A20>0,1,0);B5.Name = "A5" ;      
			var B6=IF(A6-A21>0,1,0);B6.Name = "A6" ;     
			var B7=IF(A7-A22>0,1,0);B7.Name = "A7" ;       
			var B8=IF(A8-A23>0,1,0);B8.Name = "A8" ;     
			var B9=IF(A9-A24>0,1,0);B9.Name = "A9" ;       
			var B10=IF(A10-A25>0,1,0);B10.Name = "A10" ;    
			var B11=IF(A11-A26>0,1,0);B11.Name = "A11" ;    
			var B12=IF(A12-A27>0,1,0);B12.Name = "A12" ;
			var B13=IF(A13-A28>0,1,0);B13.Name = "A13" ;      
			var B14=IF(A14-A29>0,1,0);B14.Name = "A14" ;   
			var B15=IF(A15-A30>0,1,0);B15.Name = "A15" ;       
			var B16=IF(A16-A31>0,1,0);B16.Name = "A16" ;     
			var B17=IF(A17-A32>0,1,0);B17.Name = "A17" ;      
 		    var B18=IF(A18-A33>0,1,0);B18.Name = "A18" ;     
			var B19=IF(A19-A34>0,1,0);B19.Name = "A19" ;       
			var B20=IF(A20-A35>0,1,0);B20.Name = "A20" ;     
			
			// Sums the twenty 0/1 flags, so Total ranges from 0 to 20.
			var Total=B1+B2+B3+B4+B5+B6+B7+B8+B9+B10+B11+B12+B13+B14+B15+B16+B17+B18+B19+B20;Total.Name = "Total" ; //sum hk bars up
			Total.SetAttrs("Width3,ColorBlack");
			
			//cvp user params for displays
			var CLOSEUP=CLOSE>=REF(CLOSE,1);	
			CLOSEUP.Name = "Closeup";
			var CLOSEDN=CLOSE<REF(CLOSE,1);	
			CLOSEDN.Name = "CloseDn";
			// DALDARA chooses the colouring rule. DALDARA=1 compares Total with the previous bar. DALDARA=2 to
			// 21 reads flag B(DALDARA-1); DALDARA=2, for example, reads B1. AA1 to AA4 split each bar by
			// flag state and close direction, so at most one of them is non-NaN and NaN leaves the
			// bar uncoloured.
			var AA1=IF((DALDARA==1  & Total < REF(Total,1) & CLOSEUP),STOCK,IF((DALDARA==2 & B1==0 & CLOSEUP),STOCK,IF((DALDARA==3 & B2==0 & CLOSEUP),STOCK,IF((DALDARA==4 & B3==0 & CLOSEUP),STOCK,IF((DALDARA==5 & B4==0 & CLOSEUP),STOCK,IF((DALDARA==6 & B5==0 & CLOSEUP),STOCK,IF((DALDARA==7 & B6==0 & CLOSEUP),STOCK,IF((DALDARA==8 & B7==0 & CLOSEUP),STOCK,IF((DALDARA==9 & B8==0 & CLOSEUP),STOCK,IF((DALDARA==10 & B9==0 & CLOSEUP),STOCK,IF((DALDARA==11 & B10==0 & CLOSEUP),STOCK,IF((DALDARA==12 & B11==0 & CLOSEUP),STOCK,IF((DALDARA==13 & B12==0 & CLOSEUP),STOCK,IF((DALDARA==14 & B13==0 & CLOSEUP),STOCK,IF((DALDARA==15 & B14==0 & CLOSEUP),STOCK,IF((DALDARA==16 & B15==0 & CLOSEUP),STOCK,IF((DALDARA==17 & B16==0 & CLOSEUP),STOCK,IF((DALDARA==18 & B17==0 & CLOSEUP),STOCK,IF((DALDARA==19 & B18==0 & CLOSEUP),STOCK,IF((DALDARA==20 & B19==0 & CLOSEUP),STOCK,IF((DALDARA==21 & B20==0 & CLOSEUP),STOCK,double.NaN)))))))))))))))))))));AA1.Name = "AA1" ;AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Mirrors AA1 for down closes, drawn with a filled dark-red body instead of a white
			// one. Under DALDARA=1, a Total equal to the previous bar's is not "less than", so
			// that bar goes to AA3/AA4. For example, Total 12 after 12 is drawn blue.
			var AA2=IF((DALDARA==1 & Total < REF(Total,1) & CLOSEDN),STOCK,IF((DALDARA==2 & B1==0 &  CLOSEDN),STOCK,IF((DALDARA==3 & B2==0 & CLOSEDN),STOCK,IF((DALDARA==4 & B3==0 & CLOSEDN),STOCK,IF((DALDARA==5 & B4==0 & CLOSEDN),STOCK,IF((DALDARA==6 & B5==0 & CLOSEDN),STOCK,IF((DALDARA==7 & B6==0 & CLOSEDN),STOCK,IF((DALDARA==8 & B7==0 & CLOSEDN),STOCK,IF((DALDARA==9 & B8==0 & CLOSEDN),STOCK,IF((DALDARA==10 & B9==0 & CLOSEDN),STOCK,IF((DALDARA==11 & B10==0 & CLOSEDN),STOCK,IF((DALDARA==12 & B11==0 & CLOSEDN),STOCK,IF((DALDARA==13 & B12==0 & CLOSEDN),STOCK,IF((DALDARA==14 & B13==0 & CLOSEDN),STOCK,IF((DALDARA==15 & B14==0 & CLOSEDN),STOCK,IF((DALDARA==16 & B15==0 & CLOSEDN),STOCK,IF((DALDARA==17 & B16==0 & CLOSEDN),STOCK,IF((DALDARA==18 & B17==0 & CLOSEDN),STOCK,IF((DALDARA==19 & B18==0 & CLOSEDN),STOCK,IF((DALDARA==20 & B19==0 & CLOSEDN),STOCK,IF((DALDARA==21 & B20==0 & CLOSEDN),STOCK,double.NaN)))))))))))))))))))));AA2.Name = "AA2" ;AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The flag=1 (or Total not falling) counterpart of AA1, drawn with a white body and
			// blue outline. AA4 fills the body blue for down closes.
			var AA3=IF((DALDARA==1 & Total >= REF(Total,1) & CLOSEUP),STOCK,IF((DALDARA==2 & B1==1 & CLOSEUP),STOCK,IF((DALDARA==3 & B2==1 & CLOSEUP),STOCK,IF((DALDARA==4 & B3==1 & CLOSEUP),STOCK,IF((DALDARA==5 & B4==1 & CLOSEUP),STOCK,IF((DALDARA==6 & B5==1 & CLOSEUP),STOCK,IF((DALDARA==7 & B6==1 & CLOSEUP),STOCK,IF((DALDARA==8 & B7==1 & CLOSEUP),STOCK,IF((DALDARA==9 & B8==1 & CLOSEUP),STOCK,IF((DALDARA==10 & B9==1 & CLOSEUP),STOCK,IF((DALDARA==11 & B10==1 & CLOSEUP),STOCK,IF((DALDARA==12 & B11==1 & CLOSEUP),STOCK,IF((DALDARA==13 & B12==1 & CLOSEUP),STOCK,IF((DALDARA==14 & B13==1 & CLOSEUP),STOCK,IF((DALDARA==15 & B14==1 & CLOSEUP),STOCK,IF((DALDARA==16 & B15==1 & CLOSEUP),STOCK,IF((DALDARA==17 & B16==1 & CLOSEUP),STOCK,IF((DALDARA==18 & B17==1 & CLOSEUP),STOCK,IF((DALDARA==19 & B18==1 & CLOSEUP),STOCK,IF((DALDARA==20 & B19==1 & CLOSEUP),STOCK,IF((DALDARA==21 & B20==1 & CLOSEUP),STOCK,double.NaN)))))))))))))))))))));AA3.Name = "AA3" ;AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4=IF((DALDARA==1 & Total >= REF(Total,1) & CLOSEDN),STOCK,IF((DALDARA==2 & B1==1 & CLOSEDN),STOCK,IF((DALDARA==3 & B2==1 & CLOSEDN),STOCK,IF((DALDARA==4 & B3==1 & CLOSEDN),STOCK,IF((DALDARA==5 & B4==1 & CLOSEDN),STOCK,IF((DALDARA==6 & B5==1 & CLOSEDN),STOCK,IF((DALDARA==7 & B6==1 & CLOSEDN),STOCK,IF((DALDARA==8 & B7==1 & CLOSEDN),STOCK,IF((DALDARA==9 & B8==1 & CLOSEDN),STOCK,IF((DALDARA==10 & B9==1 & CLOSEDN),STOCK,IF((DALDARA==11 & B10==1 & CLOSEDN),STOCK,IF((DALDARA==12 & B11==1 & CLOSEDN),STOCK,IF((DALDARA==13 & B12==1 & CLOSEDN),STOCK,IF((DALDARA==14 & B13==1 & CLOSEDN),STOCK,IF((DALDARA==15 & B14==1 & CLOSEDN),STOCK,IF((DALDARA==16 & B15==1 & CLOSEDN),STOCK,IF((DALDARA==17 & B16==1 & CLOSEDN),STOCK,IF((DALDARA==18 & B17==1 & CLOSEDN),STOCK,IF((DALDARA==19 & B18==1 & CLOSEDN),STOCK,IF((DALDARA==20 & B19==1 & CLOSEDN),STOCK,IF((DALDARA==21 & B20==1 & CLOSEDN),STOCK,double.NaN)))))))))))))))))))));AA4.Name = "AA4" ;AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA=22 colours by where the close sits in the PL channel: below PLmn, at or above
			// PLmx, or between (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
			var AA5=IF((DALDARA==22 & CLOSE<PLmn & CLOSEUP),STOCK,double.NaN);AA5.Name = "AA5" ;AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// PLmn never exceeds PLmx, so the three ranges cover every close. When PL equals PL1
			// the middle range is empty. For example, with PLmn = PLmx = 50, a close of 50
			// satisfies CLOSE>=PLmx and is drawn blue, not gold.
			var AA6=IF((DALDARA==22 & CLOSE<PLmn & CLOSEDN),STOCK,double.NaN);AA6.Name = "AA6" ;AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA7=IF((DALDARA==22 & CLOSE>=PLmx & CLOSEUP),STOCK,double.NaN);AA7.Name = "AA7" ;AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8=IF((DALDARA==22 & CLOSE>=PLmx & CLOSEDN),STOCK,double.NaN);AA8.Name = "AA8" ;AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA9=IF((DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CLOSEUP),STOCK,double.NaN);AA9.Name = "AA9" ;AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10=IF((DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CLOSEDN),STOCK,double.NaN);AA10.Name = "AA10" ;AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA=23 applies the same three-way split against the Tenkan/Kijun pair.
			var AA11=IF((DALDARA==23 & CLOSE<MnTK & CLOSEUP),STOCK,double.NaN);AA11.Name = "AA11" ;AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// The same boundary rule holds here: when Tenkan equals Kijun, a close at that value
			// lands in AA13/AA14 (blue) rather than the gold pair.
			var AA12=IF((DALDARA==23 & CLOSE<MnTK & CLOSEDN),STOCK,double.NaN);AA12.Name = "AA12" ; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13=IF((DALDARA==23 & CLOSE>=MxTK & CLOSEUP),STOCK,double.NaN);AA13.Name = "AA13" ; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14=IF((DALDARA==23 & CLOSE>=MxTK & CLOSEDN),STOCK,double.NaN);AA14.Name = "AA14" ;AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA15=IF((DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CLOSEUP),STOCK,double.NaN);AA15.Name = "AA15" ;AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16=IF((DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CLOSEDN),STOCK,double.NaN);AA16.Name = "AA16" ;AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			
			// Value text is hidden for all sixteen colouring series, as for the lines above.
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
			
			// The package holds 37 series: the five band lines, five Ichimoku lines, six cloud
			// fills, three short averages, two channel fills and the sixteen colouring series.
			return new FormulaPackage(new FormulaData[] {MID,HL,LL,HL2,LL2,TENKAN,KIJUN,CHIKOU,SENKOUA,SENKOUB,FA,FB,
															FC,FD,FE,FF,PL,PL1,CC,BB,BR,AA1,
															AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,
															AA10,AA11,AA12,AA13,AA14,AA15,AA16});
		}  

        /// <summary>
        /// Display name returned for the formula.
        /// </summary>
        public override string LongName 
        {
            get
            {
			    return "Clouds";
            }
        }
	
	    public override string Description 
        {
            get
            {
                return "";
            }
        }
	}
}
