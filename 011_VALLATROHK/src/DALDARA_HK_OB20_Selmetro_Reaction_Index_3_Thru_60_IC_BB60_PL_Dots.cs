/*
 * Builds a chart overlay from one bar feed. It draws deviation bands around a one-bar-lagged BBN
 * average of typical price, plus Tenkan, Kijun, two shifted Senkou lines and a Chikou line, with
 * shaded regions between them. It also draws a short pair of lagged typical-price averages with
 * their own shading, and sixteen series that recolour bars. Every series is computed in a single
 * Run call from DP and the public parameter fields, and only the series listed in the returned
 * package leave the method. DALDARA chooses which bar-colour series can be non-NaN: modes 1 to 21
 * score price change against range and volume over periods 3 to 60, mode 22 tests the close
 * against the short averages, and mode 23 tests it against Tenkan and Kijun.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Selmetro_Reaction_Index_3_Thru_60_IC_BB60_PL_Dots:FormulaBase
	{ 
		/// <summary>
		/// Window for the typical-price average and for the population deviation of close that set
		/// the four band lines.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of that deviation for the inner pair HL and LL; for example, MID 100 and
		/// deviation 2 give 102 and 98 at P1 = 1.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the outer pair HL2 and LL2; at P2 = 2 the same inputs give 104 and 96.
		/// </summary>
		public double P2;
		/// <summary>
		/// High/low window for Tenkan.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// High/low window for Kijun. It also sets the shift of both Senkou lines and of Chikou,
		/// and doubled it is SenkouB's window, so 26 gives a 52-bar window shifted 26 bars.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Chikou switch: 0 makes Chikou NaN on every bar, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Bar-colour mode: 1 to 21 feed AA1 to AA4, 22 feeds AA5 to AA10, and 23 feeds AA11 to
		/// AA16. Any other value, including a fraction such as 2.5, matches no test and leaves all
		/// sixteen NaN.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven parameters under these names with three numeric strings each;
		/// DALDARA's last two strings, 0 and 23, bracket the mode values Run compares against.
		/// </summary>
		public DALDARA_HK_OB20_Selmetro_Reaction_Index_3_Thru_60_IC_BB60_PL_Dots():base()
		{
			AddParam("BBN","60","10","100");
			AddParam("P1","1",".8","3");
			AddParam("P2","2","1.8","4");
			AddParam("TenkanPeriod","9","0","100");
			AddParam("KijunPeriod","26","0","100");
			AddParam("Chikou_Plt","0","0","1");
			AddParam("DALDARA","2","0","23");
		}
		/// <summary>
		/// Builds every series from DP in one pass with no loop over bars: each expression combines
		/// whole series, so the order of steps matters only in that a series must be defined before
		/// it is used.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider=DP;
			// Typical price (H+L+C)/3 averaged over BBN bars and taken from the previous bar, so
			// the centre line ignores the bar's own prices; the deviation added below is not
			// shifted.
			var MID=REF(MA((H+L+C )/3,BBN),1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			var HL=MID+P1*STDP(CLOSE ,BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL=MID-P1*STDP(CLOSE ,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			var HL2=MID+P2*STDP(CLOSE ,BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2=MID-P2*STDP(CLOSE ,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID , false) ;
			SETTEXTVISIBLE(HL , false) ;
			SETTEXTVISIBLE(LL , false) ;
			SETTEXTVISIBLE(HL2 , false) ;
			SETTEXTVISIBLE(LL2 , false) ;
			// Midpoint of the highest high and lowest low over the window; for example, a 9-bar
			// high of 110 and low of 100 give 105.
			var Tenkan= (HHV(H ,TENKANPERIOD)+LLV(L ,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var Kijun=(HHV(H ,KIJUNPERIOD)+LLV(L ,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// This is the only REF here with a negative offset, so it shifts the close the
			// opposite way from every other REF; CHIKOU_PLT 0 replaces it with NaN.
			var Chikou= IF(CHIKOU_PLT==0, double.NaN ,REF(C ,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// Lower and upper of the two fast lines, used for the shaded zones and by mode 23.
			var MnTK=MIN(Tenkan, Kijun);
			MnTK.Name="MnTK";
			var MxTK=MAX(Tenkan, Kijun);
			MxTK.Name="MxTK";
			var BLTK=Tenkan>=Kijun;
			BLTK.Name="BLTK";
			var BRTK=Tenkan<Kijun;
			BRTK.Name="BRTK";
			// Average of Tenkan and Kijun moved KIJUNPERIOD bars by REF, like SenkouB below, so
			// both cloud edges on a bar come from data that many bars earlier.
			var SENKOUA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SENKOUA.Name="SenkouA";
			SENKOUA.SetAttrs("colorBlue");
			var SENKOUB=REF((HHV(H,KIJUNPERIOD*2) + LLV(L,KIJUNPERIOD*2))/2,KIJUNPERIOD);
			SENKOUB.Name="SenkouB";
			SENKOUB.SetAttrs("Colorred");
			var MnSAB=MIN(SENKOUA,SENKOUB);
			MnSAB.Name="MnSAB";
			var MxSAB=MAX(SENKOUA,SENKOUB);
			MxSAB.Name="MxSAB";
			var BLSAB=SENKOUA>=SENKOUB;
			BLSAB.Name="BLSAB";
			var BRSAB=SENKOUA<SENKOUB;
			BRSAB.Name="BRSAB";
			// Shades between MnTK and MxSAB only where both fast lines sit above the cloud's top;
			// Rsco is the mirror case with both below its bottom, and when neither holds, neither
			// fills.
			var Ssco=FILLRGN(MnTK >MxSAB,MnTK,MxSAB);
			Ssco.SetAttrs("Brush#307FFF00");
			var Rsco=FILLRGN(MxTK <MnSAB,MxTK,MnSAB);
			Rsco.SetAttrs("Brush#30F4A460");
			// Cloud shading is picked by which Senkou line is higher, and on bars where they are
			// equal neither LC nor RC fills; LC2 and RC2 do the same for Tenkan and Kijun.
			var LC=FILLRGN(SENKOUA >SENKOUB,SENKOUA,SENKOUB);
			LC.SetAttrs("Brush#300000FF");
			var RC=FILLRGN(SENKOUB >SENKOUA,SENKOUA,SENKOUB);
			RC.SetAttrs("Brush#30FF0000");
			var LC2=FILLRGN(Tenkan >Kijun,Tenkan,Kijun);
			LC2.SetAttrs("Brush#3500FFFF");
			var RC2=FILLRGN(Kijun >Tenkan,Tenkan,Kijun);
			RC2.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan , false) ;
			SETTEXTVISIBLE(Kijun , false) ;
			SETTEXTVISIBLE(Chikou , false) ;
			SETTEXTVISIBLE(SENKOUA , false) ;
			SETTEXTVISIBLE(SENKOUB , false) ;
			// Three-bar typical-price average from the previous bar, published under the name DD.
			// PL1 is the same line one bar further back, and the pair's max and min set the
			// DALDARA 22 zones.
			var PL=REF(MA((H+L+C )/3,3),1);
			PL.Name="DD";
			PL.SetAttrs("Width2,ColorDarkGreen");
			var PL1=REF(PL,1);
			PL1.Name="DD1";
			PL1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar version of the same lagged average, drawn as a line only.
			var WD=REF(MA((H+L+C )/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			var MXPL=MAX(PL, PL1);
			MXPL.Name="PLmx";
			var MNPL=MIN(PL, PL1);
			MNPL.Name="PLmn";
			SETTEXTVISIBLE(PL , false) ;
			SETTEXTVISIBLE(PL1 , false) ;
			SETTEXTVISIBLE(WD , false) ;
			// Shades between PL and PL1 by direction; equal values fill with neither brush.
			var LCBZ=FILLRGN(PL >PL1,PL,PL1);
			LCBZ.SetAttrs("Brush#5000FF00");
			var RCBZ=FILLRGN(PL <PL1,PL,PL1);
			RCBZ.SetAttrs("Brush#80008000");
			// Flag for n = 3: the bar's range over its EMA, divided by volume over its EMA, times
			// the n-bar close change, giving 1 when the product is at or above zero. For example,
			// range 2 over EMA 1 is 2 and volume 100 over EMA 200 is 0.5, so the ratio is 4; a
			// close 1.5 below that of three bars back gives -6, so A1 is 0.
			var A1 = IF((((H-L)/EMA(H-L,3))/(V/EMA(V,3)))*(C-REF(C ,3))>=0,1,0);
			A1.Name="A1";
			// A2 to A20 repeat the test with n stepping by 3 up to 60, each using n for both EMA
			// lengths and the close lookback.
			var A2 = IF((((H-L)/EMA(H-L,6))/(V/EMA(V,6)))*(C-REF(C ,6))>=0,1,0);
			A2.Name="A2";
			var A3 = IF((((H-L)/EMA(H-L,9))/(V/EMA(V,9)))*(C-REF(C ,9))>=0,1,0);
			A3.Name="A3";
			var A4 = IF((((H-L)/EMA(H-L,12))/(V/EMA(V,12)))*(C-REF(C ,12))>=0,1,0);
			A4.Name="A4";
			var A5 = IF((((H-L)/EMA(H-L,15))/(V/EMA(V,15)))*(C-REF(C ,15))>=0,1,0);
			A5.Name="A5";
			var A6 = IF((((H-L)/EMA(H-L,18))/(V/EMA(V,18)))*(C-REF(C ,18))>=0,1,0);
			A6.Name="A6";
			var A7 = IF((((H-L)/EMA(H-L,21))/(V/EMA(V,21)))*(C-REF(C ,21))>=0,1,0);
			A7.Name="A7";
			var A8 = IF((((H-L)/EMA(H-L,24))/(V/EMA(V,24)))*(C-REF(C ,24))>=0,1,0);
			A8.Name="A8";
			var A9 = IF((((H-L)/EMA(H-L,27))/(V/EMA(V,27)))*(C-REF(C ,27))>=0,1,0);
			A9.Name="A9";
			var A10 = IF((((H-L)/EMA(H-L,30))/(V/EMA(V,30)))*(C-REF(C ,30))>=0,1,0);
			A10.Name="A10";
			var A11 = IF((((H-L)/EMA(H-L,33))/(V/EMA(V,33)))*(C-REF(C ,33))>=0,1,0);
			A11.Name="A11";
			var A12 = IF((((H-L)/EMA(H-L,36))/(V/EMA(V,36)))*(C-REF(C ,36))>=0,1,0);
			A12.Name="A12";
			var A13 = IF((((H-L)/EMA(H-L,39))/(V/EMA(V,39)))*(C-REF(C ,39))>=0,1,0);
			A13.Name="A13";
			var A14 = IF((((H-L)/EMA(H-L,42))/(V/EMA(V,42)))*(C-REF(C ,42))>=0,1,0);
			A14.Name="A14";
			var A15 = IF((((H-L)/EMA(H-L,45))/(V/EMA(V,45)))*(C-REF(C ,45))>=0,1,0);
			A15.Name="A15";
			var A16 = IF((((H-L)/EMA(H-L,48))/(V/EMA(V,48)))*(C-REF(C ,48))>=0,1,0);
			A16.Name="A16";
			var A17 = IF((((H-L)/EMA(H-L,51))/(V/EMA(V,51)))*(C-REF(C ,51))>=0,1,0);
			A17.Name="A17";
			var A18 = IF((((H-L)/EMA(H-L,54))/(V/EMA(V,54)))*(C-REF(C ,54))>=0,1,0);
			A18.Name="A18";
			var A19 = IF((((H-L)/EMA(H-L,57))/(V/EMA(V,57)))*(C-REF(C ,57))>=0,1,0);
			A19.Name="A19";
			var A20 = IF((((H-L)/EMA(H-L,60))/(V/EMA(V,60)))*(C-REF(C ,60))>=0,1,0);
			A20.Name="A20";
			// Count of flags that are 1, from 0 to 20; mode 1 compares it with the previous bar's
			// count.
			var Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			var TotalA=MA(Total, 5);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn are complements, so a close equal to the prior one counts as up.
			var Closeup=CLOSE >=REF(CLOSE ,1);
			Closeup.Name="Closeup";
			var CloseDn=CLOSE <REF(CLOSE ,1);
			CloseDn.Name="CloseDn";
			// Paints a bar only when DALDARA is 1 to 21 and the bar closed at or above the prior
			// close. DALDARA 1 compares Total with the previous bar; DALDARA 2 to 21 read one flag, A1 to
			// A20, so DALDARA n uses the period 3*(n-1). For example, DALDARA 5 reads A4, the 12-bar
			// score.
			var AA1 =  IF(  (DALDARA==1 )&(Total<REF(Total,1))  & (Closeup ) , STOCK ,IF(  (DALDARA==2)& (A1==0) & (Closeup),STOCK, IF(  (DALDARA==3)&(A2==0) & (Closeup),STOCK ,IF((DALDARA==4) & (A3==0)&(Closeup ),STOCK, IF(  (DALDARA==5)&(A4==0)&(Closeup ),STOCK ,IF((DALDARA==6) &(A5==0)&(Closeup),STOCK, IF(  (DALDARA==7)&(A6==0)& (Closeup) ,STOCK,IF(  (DALDARA==8)&(A7==0)& (Closeup) ,STOCK,IF(  (DALDARA==9)&(A8==0)&(Closeup ) ,STOCK,IF(  (DALDARA==10 )& (A9==0)&(Closeup  ),STOCK ,IF(  (DALDARA==11 )&(A10==0)&(Closeup  ),STOCK ,IF( (DALDARA==12 )&(A11==0)& (Closeup ),STOCK ,IF(  (DALDARA==13 )&(A12==0)  & (Closeup ),STOCK ,IF( (DALDARA==14 )& (A13==0)& (Closeup ),STOCK ,IF(  (DALDARA==15 )&(A14==0) &(Closeup ),STOCK ,IF( (DALDARA==16 )&(A15==0)& (Closeup ),STOCK ,IF(  (DALDARA==17 )&(A16==0) &(Closeup ),STOCK,IF(  (DALDARA==18 )&(A17==0)& (Closeup),STOCK  ,IF(  (DALDARA==19 )&(A18==0)&(Closeup ) ,STOCK ,IF(  (DALDARA==20 )&(A19==0)& (Closeup ),STOCK,IF(  (DALDARA==21 )& (A20==0)& (Closeup),STOCK,double.NaN ))))))))))))))))))))  ) ;
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA1's test on a down-close instead of an up-close; the two share the DarkRed colour
			// and differ only in brush.
			var AA2 =  IF(  (DALDARA==1 )&(Total<REF(Total,1))  & (CloseDn ) , STOCK ,IF(  (DALDARA==2)& (A1==0) & (CloseDn),STOCK, IF(  (DALDARA==3)&(A2==0) & (CloseDn),STOCK ,IF((DALDARA==4) & (A3==0)&(CloseDn ),STOCK, IF(  (DALDARA==5)&(A4==0)&(CloseDn ),STOCK ,IF((DALDARA==6) &(A5==0)&(CloseDn),STOCK, IF(  (DALDARA==7)&(A6==0)& (CloseDn) ,STOCK,IF(  (DALDARA==8)&(A7==0)& (CloseDn) ,STOCK,IF(  (DALDARA==9)&(A8==0)&(CloseDn ) ,STOCK,IF(  (DALDARA==10 )& (A9==0)&(CloseDn  ),STOCK ,IF(  (DALDARA==11 )&(A10==0)&(CloseDn  ),STOCK ,IF( (DALDARA==12 )&(A11==0)& (CloseDn ),STOCK ,IF(  (DALDARA==13 )&(A12==0)  & (CloseDn ),STOCK ,IF( (DALDARA==14 )& (A13==0)& (CloseDn ),STOCK ,IF(  (DALDARA==15 )&(A14==0) &(CloseDn ),STOCK ,IF( (DALDARA==16 )&(A15==0)& (CloseDn ),STOCK ,IF(  (DALDARA==17 )&(A16==0) &(CloseDn ),STOCK,IF(  (DALDARA==18 )&(A17==0)& (CloseDn),STOCK  ,IF(  (DALDARA==19 )&(A18==0)&(CloseDn ) ,STOCK ,IF(  (DALDARA==20 )&(A19==0)& (CloseDn ),STOCK,IF(  (DALDARA==21 )& (A20==0)& (CloseDn),STOCK,double.NaN ))))))))))))))))))))  ) ;
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Same ladder as AA1 with the condition inverted: a flag of 1, or Total holding or
			// rising, on an up-close. For any DALDARA from 1 to 21, each bar lands in exactly one of
			// AA1 to AA4 when its inputs are defined.
			var AA3 =  IF(  (DALDARA==1 )&(Total>=REF(Total,1))  & (Closeup ) , STOCK ,IF(  (DALDARA==2)& (A1==1) & (Closeup),STOCK, IF(  (DALDARA==3)&(A2==1) & (Closeup),STOCK ,IF((DALDARA==4) & (A3==1)&(Closeup ),STOCK, IF(  (DALDARA==5)&(A4==1)&(Closeup ),STOCK ,IF((DALDARA==6) &(A5==1)&(Closeup),STOCK, IF(  (DALDARA==7)&(A6==1)& (Closeup) ,STOCK,IF(  (DALDARA==8)&(A7==1)& (Closeup) ,STOCK,IF(  (DALDARA==9)&(A8==1)&(Closeup ) ,STOCK,IF(  (DALDARA==10 )& (A9==1)&(Closeup  ),STOCK ,IF(  (DALDARA==11 )&(A10==1)&(Closeup  ),STOCK ,IF( (DALDARA==12 )&(A11==1)& (Closeup ),STOCK ,IF(  (DALDARA==13 )&(A12==1)  & (Closeup ),STOCK ,IF( (DALDARA==14 )& (A13==1)& (Closeup ),STOCK ,IF(  (DALDARA==15 )&(A14==1) &(Closeup ),STOCK ,IF( (DALDARA==16 )&(A15==1)& (Closeup ),STOCK ,IF(  (DALDARA==17 )&(A16==1) &(Closeup ),STOCK,IF(  (DALDARA==18 )&(A17==1)& (Closeup),STOCK  ,IF(  (DALDARA==19 )&(A18==1)&(Closeup ) ,STOCK ,IF(  (DALDARA==20 )&(A19==1)& (Closeup ),STOCK,IF(  (DALDARA==21 )& (A20==1)& (Closeup),STOCK,double.NaN ))))))))))))))))))))  ) ;
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA3's test on a down-close; both use Blue, and the brush tells the close direction
			// apart.
			var AA4 =  IF(  (DALDARA==1 )&(Total>=REF(Total,1))  & (CloseDn ) , STOCK ,IF(  (DALDARA==2)& (A1==1) & (CloseDn),STOCK, IF(  (DALDARA==3)&(A2==1) & (CloseDn),STOCK ,IF((DALDARA==4) & (A3==1)&(CloseDn ),STOCK, IF(  (DALDARA==5)&(A4==1)&(CloseDn ),STOCK ,IF((DALDARA==6) &(A5==1)&(CloseDn),STOCK, IF(  (DALDARA==7)&(A6==1)& (CloseDn) ,STOCK,IF(  (DALDARA==8)&(A7==1)& (CloseDn) ,STOCK,IF(  (DALDARA==9)&(A8==1)&(CloseDn ) ,STOCK,IF(  (DALDARA==10 )& (A9==1)&(CloseDn  ),STOCK ,IF(  (DALDARA==11 )&(A10==1)&(CloseDn  ),STOCK ,IF( (DALDARA==12 )&(A11==1)& (CloseDn ),STOCK ,IF(  (DALDARA==13 )&(A12==1)  & (CloseDn ),STOCK ,IF( (DALDARA==14 )& (A13==1)& (CloseDn ),STOCK ,IF(  (DALDARA==15 )&(A14==1) &(CloseDn ),STOCK ,IF( (DALDARA==16 )&(A15==1)& (CloseDn ),STOCK ,IF(  (DALDARA==17 )&(A16==1) &(CloseDn ),STOCK,IF(  (DALDARA==18 )&(A17==1)& (CloseDn),STOCK  ,IF(  (DALDARA==19 )&(A18==1)&(CloseDn ) ,STOCK ,IF(  (DALDARA==20 )&(A19==1)& (CloseDn ),STOCK,IF(  (DALDARA==21 )& (A20==1)& (CloseDn),STOCK,double.NaN ))))))))))))))))))))  ) ;
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours bars against the pivot pair. A close exactly on MNPL, below MXPL,
			// is gold.
			var AA5 =  IF(  (DALDARA==22 )&(CLOSE <MNPL ) & (Closeup ) , STOCK ,double.NaN) ;
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// AA5's close-below-MNPL test on a down-close.
			var AA6 =  IF(  (DALDARA==22 )&(CLOSE <MNPL ) & (CloseDn ) , STOCK ,double.NaN) ;
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Close at or above MXPL. With PL 101 and PL1 99, MNPL is 99 and MXPL 101, so a close
			// of 98 lands in AA5 or AA6, 100 in AA9 or AA10, and 101 in AA7 or AA8.
			var AA7 =  IF(  (DALDARA==22 )&(CLOSE >=MXPL ) & (Closeup ) , STOCK ,double.NaN) ;
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 =  IF(  (DALDARA==22 )&(CLOSE >=MXPL ) & (CloseDn ) , STOCK ,double.NaN) ;
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// When PL equals PL1 this band is empty, and every close falls in the red or blue
			// series.
			var AA9 =  IF(  (DALDARA==22 )&(CLOSE >=MNPL  )&(CLOSE <MXPL ) & (Closeup ) , STOCK ,double.NaN) ;
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA10 =  IF(  (DALDARA==22 )&(CLOSE >=MNPL  )&(CLOSE <MXPL ) & (CloseDn ) , STOCK ,double.NaN) ;
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three zones to the fast trend lines. A close exactly on
			// MnTK, below MxTK, is gold.
			var AA11 =  IF(  (DALDARA==23 )&(CLOSE <MnTK ) & (Closeup ) , STOCK ,double.NaN) ;
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 =  IF(  (DALDARA==23 )&(CLOSE <MnTK ) & (CloseDn ) , STOCK ,double.NaN) ;
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// With Tenkan 105 and Kijun 100, a close of 104 is gold, 105 is blue and 99 is red.
			var AA13 =  IF(  (DALDARA==23 )&(CLOSE >=MxTK ) & (Closeup ) , STOCK ,double.NaN) ;
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA14 =  IF(  (DALDARA==23 )&(CLOSE >=MxTK ) & (CloseDn ) , STOCK ,double.NaN) ;
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Empty when Tenkan equals Kijun, as in the DALDARA 22 case.
			var AA15 =  IF(  (DALDARA==23 )&(CLOSE >=MnTK  )&(CLOSE <MxTK ) & (Closeup ) , STOCK ,double.NaN) ;
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA16 =  IF(  (DALDARA==23 )&(CLOSE >=MnTK  )&(CLOSE <MxTK ) & (CloseDn ) , STOCK ,double.NaN) ;
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text for all sixteen bar-colour series, as done earlier for the
			// lines.
			SETTEXTVISIBLE(AA1 , false) ;
			SETTEXTVISIBLE(AA2 , false) ;
			SETTEXTVISIBLE(AA3 , false) ;
			SETTEXTVISIBLE(AA4 , false) ;
			SETTEXTVISIBLE(AA5 , false) ;
			SETTEXTVISIBLE(AA6 , false) ;
			SETTEXTVISIBLE(AA7 , false) ;
			SETTEXTVISIBLE(AA8 , false) ;
			SETTEXTVISIBLE(AA9 , false) ;
			SETTEXTVISIBLE(AA10 , false) ;
			SETTEXTVISIBLE(AA11 , false) ;
			SETTEXTVISIBLE(AA12 , false) ;
			SETTEXTVISIBLE(AA13 , false) ;
			SETTEXTVISIBLE(AA14 , false) ;
			SETTEXTVISIBLE(AA15 , false) ;
			SETTEXTVISIBLE(AA16 , false) ;
			// The package holds the series in this order; helpers such as MnTK, A1 to A20, Total
			// and Closeup shape the returned series but are not in it themselves.
			return new FormulaPackage(new FormulaData[]{ MID , HL , LL , HL2 , LL2 , Tenkan , Kijun , Chikou , SENKOUA , SENKOUB , Ssco , Rsco , LC , RC , LC2 , RC2 , PL , PL1 , WD , LCBZ , RCBZ , AA1 , AA2 , AA3 , AA4 , AA5 , AA6 , AA7 , AA8 , AA9 , AA10 , AA11 , AA12 , AA13 , AA14 , AA15 , AA16 },"");
		}		
		/// <summary>
		/// Fixed text, independent of the parameter values.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		public override string  Description
		{
			get
			{  	
				return "";
			}
		}
	}
}
