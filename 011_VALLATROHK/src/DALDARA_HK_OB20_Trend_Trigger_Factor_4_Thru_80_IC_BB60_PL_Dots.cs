/*
 * Builds a chart study from price bars: a pair of deviation bands around a lagged typical-price
 * average, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded regions, short lagged
 * dot averages, and price bars recoloured by a selectable mode. The constructor registers seven
 * numeric parameters, the public fields hold the values Run reads, and Run builds every series in
 * one pass, each from bar data or from series built above it. Twenty trend factors over windows of
 * 4 to 80 bars are reduced to 0/1 flags and their sum. DALDARA picks which flag, sum test or line
 * set decides each bar's colour.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System;


namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator whose whole output comes from Run; every line, fill and coloured bar set is a
	/// FormulaData series computed over all bars at once rather than bar by bar.
	/// </summary>
	[JalveVel.Edge.UserCategoryAttribute("HK")]
public class DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		  /// <summary>
		  /// Window length shared by the band average and the close deviation; the constructor
		  /// allows 10 to 100, default 60.
		  /// </summary>
		  public double BBN;
		  /// <summary>
		  /// Multiplier for the inner band pair HL and LL.
		  /// </summary>
		  public double P1;
		  /// <summary>
		  /// Multiplier for the outer band pair HL2 and LL2; its default range sits above P1's, so
		  /// the outer pair normally lies outside the inner one.
		  /// </summary>
		  public double P2;
		  /// <summary>
		  /// Bar count for the Tenkan high/low midpoint.
		  /// </summary>
		  public double TENKANPERIOD;
		  /// <summary>
		  /// Bar count for Kijun, for the forward read of Chikou and for the lag of both Senkou
		  /// lines; SenkouB also uses twice this value as its window.
		  /// </summary>
		  public double KIJUNPERIOD;
		  /// <summary>
		  /// Zero blanks Chikou with NaN on every bar; any other value draws it.
		  /// </summary>
		  public double CHIKOU_PLT;
		  /// <summary>
		  /// Mode selector for the coloured bars: 1 to 21 feed AA1 to AA4, 22 feeds AA5 to AA10, 23
		  /// feeds AA11 to AA16.
		  /// </summary>
		  public double DALDARA;

		  /// <summary>
		  /// Registers each parameter with its numeric strings in the order default, lowest,
		  /// highest, so BBN starts at 60 within 10 to 100.
		  /// </summary>
		  public DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_IC_BB60_PL_Dots()
		  {
			  AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			  AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			  AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			  AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			  AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			  AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			  // The lowest allowed value, 0, matches none of the modes, so with DALDARA at 0 no
			  // coloured bars are drawn.
			  AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		  }
		
/// <summary>
/// Stores DP before the first series is built, then computes bands, clouds, dots and trend flags in
/// that order, because the coloured bar sets near the end read MnTK, MxTK, PLmn, PLmx and the A
/// flags made earlier.
/// </summary>
public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
 {  this.DataProvider = DP;
// The typical price (H+L+C)/3 is averaged over BBN bars and shifted back one bar, so MID at a bar
// reflects only earlier bars; for H 12, L 8, C 10 the typical price is 10.
FormulaData MID = 	REF(MA((H+L+C)/3, BBN), 1); MID.Name="MID";   MID.SetAttrs( "Width3,ColorBlue");
	// Width comes from the population standard deviation of closes over BBN bars: with MID 100,
	// deviation 2 and P1 1, HL is 102 and LL 98; with P2 2, HL2 is 104 and LL2 96. Each
	// text-hiding call here acts on the series built one line earlier.
	FormulaData HL = MID+P1 * STDP(CLOSE, BBN); HL.Name="HL";    HL.SetAttrs("Width2,ColorBlack");      SETTEXTVISIBLE(MID, false);    
	FormulaData LL = MID-P1 * STDP(CLOSE, BBN); LL.Name="LL";    LL.SetAttrs("Width2,ColorBlack");      SETTEXTVISIBLE(HL, false);   
	FormulaData HL2 = MID+P2 * STDP(CLOSE, BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");    SETTEXTVISIBLE(LL, false);  
	FormulaData LL2 = MID-P2 * STDP(CLOSE, BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");    SETTEXTVISIBLE(HL2, false);
       // Closes the chain of hiding calls, so no band prints its value as text.
       SETTEXTVISIBLE(LL2, false);

#region "Clouds"

// Midpoint of the highest high and lowest low over TENKANPERIOD bars: a high of 120 and a low of
// 100 give 110.
FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs( "ColorCyan");
FormulaData Kijun=(HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2; Kijun.Name="Kijun";                      Kijun.SetAttrs( "ColorMagenta");
// A negative offset reads the close KIJUNPERIOD bars later, so the last KIJUNPERIOD bars have no
// later close to show.
FormulaData Chikou=IF(CHIKOU_PLT==0, Double.NaN, REF(C, -KIJUNPERIOD));Chikou.Name="Chikou"; Chikou.SetAttrs( "ColorBlack");
// The lower and higher of Tenkan and Kijun on each bar, used to test whether both lines clear the
// cloud and as the bounds for mode 23.
FormulaData MnTK=JalveVel.Edge.Scripting.FormulaBase.MIN(Tenkan,Kijun); MnTK.Name="MnTK";
FormulaData MxTK=JalveVel.Edge.Scripting.FormulaBase.MAX(Tenkan,Kijun); MxTK.Name="MxTK";
FormulaData BLTK=(Tenkan>=Kijun); BLTK.Name="BLTK";											
FormulaData BRTK=(Tenkan<Kijun); BRTK.Name="BRTK";											
// The Tenkan–Kijun average taken from KIJUNPERIOD bars earlier, so at the default 26 each bar
// shows the value computed 26 bars back.
FormulaData SenkouA=	REF((Tenkan+Kijun)/2, KIJUNPERIOD); SenkouA.Name="SenkouA";SenkouA.SetAttrs( "colorBlue");
// Uses a window twice KIJUNPERIOD long (52 at the default), then the same lag as SenkouA.
FormulaData SenkouB=REF((HHV(H, 2*KIJUNPERIOD)+LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs( "Colorred");
// Lower and upper edges of the cloud, whichever Senkou line is on top.
FormulaData MnSAB=JalveVel.Edge.Scripting.FormulaBase.MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
FormulaData MxSAB=JalveVel.Edge.Scripting.FormulaBase.MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
FormulaData BLSAB=(SenkouA>=SenkouB); BLSAB.Name="BLSAB";
FormulaData BRSAB=(SenkouA<SenkouB); BRSAB.Name="BRSAB";

// Shades only where the lower of Tenkan and Kijun is above the cloud's top edge, so both lines
// must clear the cloud; the shade spans the gap between them.
FormulaData FillAB=FILLRGN((MnTK>MxSAB), MnTK,MxSAB);   FillAB.SetAttrs("Brush#307FFF00");
// The opposite case: the higher of Tenkan and Kijun is below the cloud's bottom edge.
FormulaData FillBA=FILLRGN((MxTK<MnSAB), MxTK,MnSAB);   FillBA.SetAttrs("Brush#30F4A460");

// Both cloud fills pass the lines in the same order and differ only in the test, so the colour
// tracks which Senkou line is on top; where they are equal neither fill applies.
FormulaData FillA=FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);  FillA.SetAttrs("Brush#300000FF");
FormulaData FillB=FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);  FillB.SetAttrs("Brush#30FF0000");
// Same scheme for the band between Tenkan and Kijun, coloured by which is higher.
FormulaData FillE=FILLRGN((Tenkan>Kijun),Tenkan,                 Kijun);   FillE.SetAttrs("Brush#3500FFFF");
FormulaData FillF=FILLRGN((Kijun>Tenkan),Tenkan,                 Kijun);   FillF.SetAttrs("Brush#30FF00FF"); 
SETTEXTVISIBLE	(Tenkan, false);	
SETTEXTVISIBLE	(Kijun, false);	
SETTEXTVISIBLE	(Chikou, false);	
SETTEXTVISIBLE	(SenkouA, false);	
SETTEXTVISIBLE	(SenkouB, false);

#endregion

#region "DotsDots"

         // Typical price averaged over 3 bars and shifted back one bar.
         FormulaData DD =REF(MA((H+L+C)/3,3),1);        DD.Name="DD";   DD.SetAttrs("Width2,ColorDarkGreen");
         // DD one more bar back, so DD and DD1 compare two consecutive lagged averages.
         FormulaData DD1 =REF(DD,1);                    DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
		 // A 15-bar version of the same lagged average, drawn wider than the dots.
		 FormulaData WD =REF(MA((H+L+C)/3,15),1);       WD.Name="WD";   WD.SetAttrs("Width3,ColorRed");
         // Upper and lower of the two dot averages; mode 22 compares the close with these.
         FormulaData PLmx=JalveVel.Edge.Scripting.FormulaBase.MAX(DD,DD1);                PLmx.Name="PLmx";
         FormulaData PLmn=JalveVel.Edge.Scripting.FormulaBase.MIN(DD,DD1);                PLmn.Name="PLmn";
            SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			
         // Shading colour follows whether DD is rising or falling against DD1; equal values shade
         // neither.
         FormulaData HHH =FILLRGN((DD>DD1),DD,DD1);     HHH.SetAttrs("Brush#5000FF00");
         FormulaData LLL =FILLRGN((DD<DD1),DD,DD1);     LLL.SetAttrs("Brush#80008000");
		 #endregion
		
		
   #region "Trend Trigger Factor 4 - 80" 
   
  
		 // Each factor compares two adjacent windows of n bars: Bp is the current high minus the
		 // previous window's low, Sp the previous high minus the current low. Bp+Sp equals the sum
		 // of the two windows' ranges.
		 FormulaData Bp1 =HHV(H,4)-REF(LLV(L,4),4);       Bp1.Name="Bp1";
         FormulaData Sp1 =REF(HHV(H,4),4)-LLV(L,4);       Sp1.Name="Sp1";
		 // Example at n 4: current high 110, previous low 100 give Bp 10; previous high 108,
		 // current low 104 give Sp 4; Ttf is 6 / 7 * 100, about 85.7. The divisor is zero only
		 // when both windows have no range.
		 FormulaData Ttf1 = (Bp1-Sp1)/(0.5*(Bp1+Sp1))*100;Ttf1.Name="Ttf1";
		
		 // The same block repeats with n rising by 4 each time, 4 through 80, twenty factors in
		 // all.
		 FormulaData Bp2 =HHV(H,8)-REF(LLV(L,8),8);        Bp2.Name="Bp2";
         FormulaData Sp2 =REF(HHV(H,8),8)-LLV(L,8);        Sp2.Name="Sp2";
		 FormulaData Ttf2 = (Bp2-Sp2)/(0.5*(Bp2+Sp2))*100; Ttf2.Name="Ttf2";
		
		 FormulaData Bp3 =HHV(H,12)-REF(LLV(L,12),12);       Bp3.Name="Bp3";
         FormulaData Sp3 =REF(HHV(H,12),12)-LLV(L,12);       Sp3.Name="Sp3";
		 FormulaData Ttf3 = (Bp3-Sp3)/(0.5*(Bp3+Sp3))*100;   Ttf3.Name="Ttf3";
		
		 FormulaData Bp4 =HHV(H,16)-REF(LLV(L,16),16);       Bp4.Name="Bp4";
         FormulaData Sp4 =REF(HHV(H,16),16)-LLV(L,16);       Sp4.Name="Sp4";
		 FormulaData Ttf4 = (Bp4-Sp4)/(0.5*(Bp4+Sp4))*100;   Ttf4.Name="Ttf4";
		
		 FormulaData bp5 =HHV(H,20)-REF(LLV(L,20),20);       bp5.Name="bp5";
         FormulaData sp5 =REF(HHV(H,20),20)-LLV(L,20);       sp5.Name="sp5";
		 FormulaData ttf5 = (bp5-sp5)/(0.5*(bp5+sp5))*100;   ttf5.Name="ttf5";
		
		 FormulaData bp6 =HHV(H,24)-REF(LLV(L,24),24);       bp6.Name="bp6";
         FormulaData sp6 =REF(HHV(H,24),24)-LLV(L,24);       sp6.Name="sp6";
		 FormulaData ttf6 = (bp6-sp6)/(0.5*(bp6+sp6))*100;   ttf6.Name="ttf6";
		
		 FormulaData bp7 =HHV(H,28)-REF(LLV(L,28),28);       bp7.Name="bp7";
         FormulaData sp7 =REF(HHV(H,28),28)-LLV(L,28);       sp7.Name="sp7";
		 FormulaData ttf7 = (bp7-sp7)/(0.5*(bp7+sp7))*100;   ttf7.Name="ttf7";
		
		 FormulaData bp8 =HHV(H,32)-REF(LLV(L,32),32);       bp8.Name="bp8";
         FormulaData sp8 =REF(HHV(H,32),32)-LLV(L,32);       sp8.Name="sp8";
		 FormulaData ttf8 = (bp8-sp8)/(0.5*(bp8+sp8))*100;   ttf8.Name="ttf8";
		
		 FormulaData bp9 =HHV(H,36)-REF(LLV(L,36),36);       bp9.Name="bp9";
         FormulaData sp9 =REF(HHV(H,36),36)-LLV(L,36);       sp9.Name="sp9";
		 FormulaData ttf9 = (bp9-sp9)/(0.5*(bp9+sp9))*100;   ttf9.Name="ttf9";
		
		 FormulaData bp10 =HHV(H,40)-REF(LLV(L,40),40);       bp10.Name="bp10";
         FormulaData sp10 =REF(HHV(H,40),40)-LLV(L,40);       sp10.Name="sp10";
		 FormulaData ttf10 = (bp10-sp10)/(0.5*(bp10+sp10))*100; ttf10.Name="ttf10";
		
		 FormulaData Bp11 =HHV(H,44)-REF(LLV(L,44),44);       Bp11.Name="Bp11";
         FormulaData Sp11 =REF(HHV(H,44),44)-LLV(L,44);       Sp11.Name="Sp11";
		 FormulaData Ttf11 = (Bp11-Sp11)/(0.5*(Bp11+Sp11))*100; Ttf11.Name="Ttf11";
		
		 FormulaData Bp12 =HHV(H,48)-REF(LLV(L,48),48);       Bp12.Name="Bp12";
         FormulaData Sp12 =REF(HHV(H,48),48)-LLV(L,48);       Sp12.Name="Sp12";
		 FormulaData Ttf12 = (Bp12-Sp12)/(0.5*(Bp12+Sp12))*100; Ttf12.Name="Ttf12";
		
		 FormulaData Bp13 =HHV(H,52)-REF(LLV(L,52),52);       Bp13.Name="Bp13";
         FormulaData Sp13 =REF(HHV(H,52),52)-LLV(L,52);       Sp13.Name="Sp13";
		 FormulaData Ttf13 = (Bp13-Sp13)/(0.5*(Bp13+Sp13))*100; Ttf13.Name="Ttf13";
		
		 FormulaData Bp14 =HHV(H,56)-REF(LLV(L,56),56);       Bp14.Name="Bp14";
         FormulaData Sp14 =REF(HHV(H,56),56)-LLV(L,56);       Sp14.Name="Sp14";
		 FormulaData Ttf14 = (Bp14-Sp14)/(0.5*(Bp14+Sp14))*100; Ttf14.Name="Ttf14";
		
		 FormulaData Bp15 =HHV(H,60)-REF(LLV(L,60),60);       Bp15.Name="Bp15";
         FormulaData Sp15 =REF(HHV(H,60),60)-LLV(L,60);       Sp15.Name="Sp15";
		 FormulaData Ttf15 = (Bp15-Sp15)/(0.5*(Bp15+Sp15))*100; Ttf15.Name="Ttf15";
		
		 FormulaData Bp16 =HHV(H,64)-REF(LLV(L,64),64);       Bp16.Name="Bp16";
         FormulaData Sp16 =REF(HHV(H,64),64)-LLV(L,64);       Sp16.Name="Sp16";
		 FormulaData Ttf16 = (Bp16-Sp16)/(0.5*(Bp16+Sp16))*100; Ttf16.Name="Ttf16";
		
		 FormulaData Bp17 =HHV(H,68)-REF(LLV(L,68),68);       Bp17.Name="Bp17";
         FormulaData Sp17 =REF(HHV(H,68),68)-LLV(L,68);       Sp17.Name="Sp17";
		 FormulaData Ttf17 = (Bp17-Sp17)/(0.5*(Bp17+Sp17))*100; Ttf17.Name="Ttf17";
		
		 FormulaData Bp18 =HHV(H,72)-REF(LLV(L,72),72);       Bp18.Name="Bp18";
         FormulaData Sp18 =REF(HHV(H,72),72)-LLV(L,72);       Sp18.Name="Sp18";
		 FormulaData Ttf18 = (Bp18-Sp18)/(0.5*(Bp18+Sp18))*100; Ttf18.Name="Ttf18";
		
		 FormulaData Bp19 =HHV(H,76)-REF(LLV(L,76),76);       Bp19.Name="Bp19";
         FormulaData Sp19 =REF(HHV(H,76),76)-LLV(L,76);       Sp19.Name="Sp19";
		 FormulaData Ttf19 = (Bp19-Sp19)/(0.5*(Bp19+Sp19))*100; Ttf19.Name="Ttf19";
		
		 // The longest window, 80 bars back plus another 80 before it, needs 160 bars of history
		 // before both windows are filled.
		 FormulaData Bp20 =HHV(H,80)-REF(LLV(L,80),80);       Bp20.Name="Bp20";
         FormulaData Sp20 =REF(HHV(H,80),80)-LLV(L,80);       Sp20.Name="Sp20";
		 FormulaData Ttf20 = (Bp20-Sp20)/(0.5*(Bp20+Sp20))*100; Ttf20.Name="Ttf20";
		 
		 // Each flag is 1 where its factor is zero or above and 0 where it is negative; A1 belongs
		 // to the 4-bar window and A20 to the 80-bar one.
		 FormulaData A1 =IF((Ttf1>=0),1,0);A1.Name="A1";
		 FormulaData A2 =IF((Ttf2>=0),1,0);A2.Name="A2";
		 FormulaData A3 =IF((Ttf3>=0),1,0);A3.Name="A3";
		 FormulaData A4 =IF((Ttf4>=0),1,0);A4.Name="A4";
		 FormulaData A5 =IF((ttf5>=0),1,0);A5.Name="A5";
		 FormulaData A6 =IF((ttf6>=0),1,0);A6.Name="A6";
		 FormulaData A7 =IF((ttf7>=0),1,0);A7.Name="A7";
		 FormulaData A8 =IF((ttf8>=0),1,0);A8.Name="A8";
		 FormulaData A9 =IF((ttf9>=0),1,0);A9.Name="A9";
		 FormulaData A10=IF((ttf10>=0),1,0);A10.Name="A10";
		 FormulaData A11=IF((Ttf11>=0),1,0);A11.Name="A11";
		 FormulaData A12=IF((Ttf12>=0),1,0);A12.Name="A12";
		 FormulaData A13=IF((Ttf13>=0),1,0);A13.Name="A13";
		 FormulaData A14=IF((Ttf14>=0),1,0);A14.Name="A14";
		 FormulaData A15=IF((Ttf15>=0),1,0);A15.Name="A15";
		 FormulaData A16=IF((Ttf16>=0),1,0);A16.Name="A16";
		 FormulaData A17=IF((Ttf17>=0),1,0);A17.Name="A17";
		 FormulaData A18=IF((Ttf18>=0),1,0);A18.Name="A18";
		 FormulaData A19=IF((Ttf19>=0),1,0);A19.Name="A19";
		 FormulaData A20=IF((Ttf20>=0),1,0);A20.Name="A20";
		 
		 // Counts how many of the twenty factors are non-negative, so it runs from 0 to 20; with
		 // 13 factors at or above zero Total is 13.
		 FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
		 FormulaData TotalA=MA(Total,5); TotalA.Name="TotalA";                                      TotalA.SetAttrs("Width3,ColorRed");
		 // An unchanged close counts as up, and CloseDn is its exact complement, so every bar with
		 // a previous close is in one of the two.
		 FormulaData Closeup=(CLOSE>=REF(CLOSE,1)); Closeup.Name="Closeup";
		 FormulaData CloseDn=(CLOSE<REF(CLOSE,1)); CloseDn.Name="CloseDn";
		 	

			
		 // In modes 1 to 21 the four AA1 to AA4 series split each bar by two tests: weak or strong
		 // trend, and close up or down. The up and down tests are exact complements, so each bar
		 // lands in at most one of the four. Mode 1 compares Total with the previous bar. Mode k
		 // from 2 to 21 reads A(k-1), so DALDARA 2 reads the 4-bar factor and DALDARA 21 the 80-bar one.
		 // Any other DALDARA value makes all four series NaN, so no bar is drawn by them.
		 FormulaData AA1=IF((DALDARA==1)& (Total<REF(Total,1))&Closeup,	  STOCK,IF((DALDARA==2)&(A1==0) &Closeup,	STOCK,IF((DALDARA==3)&(A2==0) &Closeup,	STOCK,IF((DALDARA==4)&(A3==0) &Closeup,    STOCK,IF((DALDARA==5)&(A4==0) &Closeup,   STOCK,IF((DALDARA==6)&(A5==0) &Closeup, STOCK,IF((DALDARA==7)&(A6==0) &Closeup, STOCK,IF((DALDARA==8)&(A7==0) &Closeup, STOCK,IF((DALDARA==9)&(A8==0) &Closeup, STOCK,IF((DALDARA==10)&(A9==0) &Closeup, STOCK,IF((DALDARA==11)&(A10==0) &Closeup, STOCK,IF((DALDARA==12)&(A11==0) &Closeup, STOCK,IF((DALDARA==13)&(A12==0) &Closeup, STOCK,IF((DALDARA==14)&(A13==0) &Closeup, STOCK,IF((DALDARA==15)&(A14==0) &Closeup, STOCK,IF((DALDARA==16)&(A15==0) &Closeup, STOCK,IF((DALDARA==17)&(A16==0) &Closeup, STOCK,IF((DALDARA==18)&(A17==0) &Closeup, STOCK,IF((DALDARA==19)&(A18==0) &Closeup, STOCK,IF((DALDARA==20)&(A19==0) &Closeup, STOCK,IF((DALDARA==21)&(A20==0) &Closeup, STOCK, Double.NaN)))))))))))))))))))));     AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
		 // Same tests as AA1 but for falling closes; the filled dark red body separates it from
		 // AA1's white body in the same outline colour.
		 FormulaData AA2=IF((DALDARA==1)& (Total<REF(Total,1))& CloseDn,  STOCK,IF((DALDARA==2)&(A1==0) & CloseDn,  STOCK,IF((DALDARA==3)&(A2==0) & CloseDn,  STOCK,IF((DALDARA==4)&(A3==0) & CloseDn,	STOCK,IF((DALDARA==5)&(A4==0) & CloseDn,  STOCK,IF((DALDARA==6)&(A5==0) & CloseDn,  STOCK,IF((DALDARA==7)&(A6==0) & CloseDn, STOCK,IF((DALDARA==8)&(A7==0) & CloseDn, STOCK,IF((DALDARA==9)&(A8==0) & CloseDn, STOCK,IF((DALDARA==10)&(A9==0) & CloseDn, STOCK,IF((DALDARA==11)&(A10==0) & CloseDn, STOCK,IF((DALDARA==12)&(A11==0) & CloseDn, STOCK,IF((DALDARA==13)&(A12==0) & CloseDn, STOCK,IF((DALDARA==14)&(A13==0) & CloseDn, STOCK,IF((DALDARA==15)&(A14==0) & CloseDn, STOCK,IF((DALDARA==16)&(A15==0) & CloseDn, STOCK,IF((DALDARA==17)&(A16==0) & CloseDn, STOCK,IF((DALDARA==18)&(A17==0) & CloseDn, STOCK,IF((DALDARA==19)&(A18==0) & CloseDn, STOCK,IF((DALDARA==20)&(A19==0) & CloseDn, STOCK,IF((DALDARA==21)&(A20==0) & CloseDn, STOCK, Double.NaN)))))))))))))))))))));    AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
		 // This mirrors AA1 and AA2 with the strong-trend side, Total not falling or A equal to 1.
		 // Keep the DALDARA numbering in these four chains identical, or a bar can be drawn twice or
		 // not at all.
		 FormulaData AA3=IF((DALDARA==1)& (Total>=REF(Total,1))&Closeup,  STOCK,IF((DALDARA==2)&(A1==1) &Closeup,	  STOCK,IF((DALDARA==3)&(A2==1) &Closeup,	STOCK,IF((DALDARA==4)&(A3==1) &Closeup,    STOCK,IF((DALDARA==5)&(A4==1) &Closeup,   STOCK,IF((DALDARA==6)&(A5==1) &Closeup, STOCK,IF((DALDARA==7)&(A6==1) &Closeup, STOCK,IF((DALDARA==8)&(A7==1) &Closeup, STOCK,IF((DALDARA==9)&(A8==1) &Closeup, STOCK,IF((DALDARA==10)&(A9==1) &Closeup, STOCK,IF((DALDARA==11)&(A10==1) &Closeup, STOCK,IF((DALDARA==12)&(A11==1) &Closeup, STOCK,IF((DALDARA==13)&(A12==1) &Closeup, STOCK,IF((DALDARA==14)&(A13==1) &Closeup, STOCK,IF((DALDARA==15)&(A14==1) &Closeup, STOCK,IF((DALDARA==16)&(A15==1) &Closeup, STOCK,IF((DALDARA==17)&(A16==1) &Closeup, STOCK,IF((DALDARA==18)&(A17==1) &Closeup, STOCK,IF((DALDARA==19)&(A18==1) &Closeup, STOCK,IF((DALDARA==20)&(A19==1) &Closeup, STOCK,IF((DALDARA==21)&(A20==1) &Closeup, STOCK, Double.NaN)))))))))))))))))))));      AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
		 // Falling-close partner of AA3, drawn with a filled blue body where AA3 has a white one.
		 FormulaData AA4=IF((DALDARA==1)& (Total>=REF(Total,1))&CloseDn,  STOCK,IF((DALDARA==2)&(A1==1) &CloseDn,	  STOCK,IF((DALDARA==3)&(A2==1) &CloseDn,	STOCK,IF((DALDARA==4)&(A3==1) &CloseDn,    STOCK,IF((DALDARA==5)&(A4==1) &CloseDn,   STOCK,IF((DALDARA==6)&(A5==1) &CloseDn, STOCK,IF((DALDARA==7)&(A6==1) &CloseDn, STOCK,IF((DALDARA==8)&(A7==1) &CloseDn, STOCK,IF((DALDARA==9)&(A8==1) &CloseDn, STOCK,IF((DALDARA==10)&(A9==1) &CloseDn, STOCK,IF((DALDARA==11)&(A10==1) &CloseDn, STOCK,IF((DALDARA==12)&(A11==1) &CloseDn, STOCK,IF((DALDARA==13)&(A12==1) &CloseDn, STOCK,IF((DALDARA==14)&(A13==1) &CloseDn, STOCK,IF((DALDARA==15)&(A14==1) &CloseDn, STOCK,IF((DALDARA==16)&(A15==1) &CloseDn, STOCK,IF((DALDARA==17)&(A16==1) &CloseDn, STOCK,IF((DALDARA==18)&(A17==1) &CloseDn, STOCK,IF((DALDARA==19)&(A18==1) &CloseDn, STOCK,IF((DALDARA==20)&(A19==1) &CloseDn, STOCK,IF((DALDARA==21)&(A20==1) &CloseDn, STOCK, Double.NaN)))))))))))))))))))));      AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
		 // In mode 22 the colour comes from where the close sits against the two lagged dot
		 // averages. A close below the lower one is red, at or above the higher one is blue, and
		 // between them (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold. The
		 // same happens when PLmn equals PLmx and the close is below it.
		 FormulaData AA5=IF((DALDARA==22)& CLOSE<PLmn & 	Closeup, STOCK, Double.NaN); AA5.Name="AA5";  AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		 FormulaData AA6=IF((DALDARA==22)& CLOSE<PLmn & 	CloseDn, STOCK, Double.NaN); AA6.Name="AA6";  AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
         FormulaData AA7=IF((DALDARA==22)& CLOSE>=PLmx & Closeup, STOCK, Double.NaN); AA7.Name="AA7";  AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
         FormulaData AA8=IF((DALDARA==22)& CLOSE>=PLmx &	CloseDn, STOCK, Double.NaN); AA8.Name="AA8";  AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
         FormulaData AA9=IF((DALDARA==22)& CLOSE>=PLmn &CLOSE<PLmx & Closeup, STOCK, Double.NaN); AA9.Name="AA9";  AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
         FormulaData AA10=IF((DALDARA==22)& CLOSE>=PLmn &CLOSE<PLmx & CloseDn,STOCK, Double.NaN); AA10.Name="AA10";  AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
  
		 // Mode 23 uses the same three-way split as mode 22, but against the lower and higher of
		 // Tenkan and Kijun instead of the dot averages: below both is red, at or above both is
		 // blue, and in between is gold.
		 FormulaData AA11=IF((DALDARA==23)& CLOSE<MnTK & 	Closeup, STOCK, Double.NaN); AA11.Name="AA11";  AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
		 FormulaData AA12=IF((DALDARA==23)& CLOSE<MnTK & 	CloseDn, STOCK, Double.NaN); AA12.Name="AA12";  AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
         FormulaData AA13=IF((DALDARA==23)& CLOSE>=MxTK & Closeup, STOCK, Double.NaN); AA13.Name="AA13";  AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
         FormulaData AA14=IF((DALDARA==23)& CLOSE>=MxTK &	CloseDn, STOCK, Double.NaN); AA14.Name="AA14";  AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
         FormulaData AA15=IF((DALDARA==23)& CLOSE>=MnTK &CLOSE<MxTK & Closeup, STOCK, Double.NaN); AA15.Name="AA15";  AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
         FormulaData AA16=IF((DALDARA==23)& CLOSE>=MnTK &CLOSE<MxTK & CloseDn,STOCK, Double.NaN); AA16.Name="AA16";  AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		 // Hides the text values of all sixteen coloured bar sets.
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
       
   #endregion
	 // The Ttf, A, Total, PLmx, PLmn, MnTK and MxTK helper series shape the drawn series but are
	 // not in this list.
	 return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{MID, HL ,	LL,  HL2  , LL2,

	Tenkan, Kijun,
			Chikou, SenkouA,  SenkouB,  FillAB, FillBA, FillA, FillB, FillE, FillF,
DD,  DD1 ,WD,HHH,LLL   ,	

AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
AA11, AA12, AA13, AA14, AA15, AA16}, "");  
 }

 /// <summary>
 /// The host sees this study as "Clouds", whatever the class is called.
 /// </summary>
 public override string LongName { get { return "Clouds"; } }
	
	 public override string Description { get { return ""; } }
	}
}
