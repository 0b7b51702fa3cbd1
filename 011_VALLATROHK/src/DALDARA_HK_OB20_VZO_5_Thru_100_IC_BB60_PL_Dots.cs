/*
 * Builds a price-chart overlay from the bars the data provider supplies: bands around a lagged
 * average of typical price, Ichimoku-style lines with shaded regions between them, short lagged
 * averages with their own shading, and coloured bars. Run reads the seven public fields as its
 * settings and builds every series in a single pass, each step using series made earlier in it.
 * Twenty volume oscillators are reduced to 0/1 flags and a count. Those flags, the count and the
 * close's position against two bands decide, under the mode in DALDARA, which of sixteen bar
 * series draws each bar, and the plotted series go back in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
	/// <summary>
	/// Places the formula in the "HK" user category.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_VZO_5_Thru_100_IC_BB60_PL_Dots : FormulaBase {
		/// <summary>
		/// Window length for the lagged typical-price average MID and for the standard deviation of
		/// closes that sets the band widths.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier for the inner bands HL and LL; with 1, they sit one standard deviation of the
		/// last BBN closes from MID.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2; with 2, they sit two standard deviations
		/// from MID.
		/// </summary>
		public double P2;
		/// <summary>
		/// Bar count for the Tenkan midpoint, which also feeds SenkouA and the mode-23 band.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Bar count for Kijun, the lag applied to both Senkou spans and the look-ahead of Chikou;
		/// SenkouB uses twice this value.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// When 0, Chikou is NaN on every bar and draws nothing; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Bar-colouring mode read by AA1 to AA16.
		/// </summary>
		public double DALDARA;

	/// <summary>
	/// Each AddParam names a setting and gives three numbers. For DALDARA they are "2", "0" and
	/// "23", which matches the 0 to 23 range its comment states.
	/// </summary>
	public DALDARA_HK_OB20_VZO_5_Thru_100_IC_BB60_PL_Dots()
		{
			AddParam("BBN" ,"60","10","100","",0);
			AddParam("P1"  ,"1",".8","3","",0);
			AddParam("P2"  ,"2","1.8","4","",0);
			AddParam("TenkanPeriod","9","0","100","",0);
			AddParam("KijunPeriod","26","0","100","",0);
			AddParam("Chikou_Plt","0", "0", "1", "", 0);
			// DALDARA runs from 0 to 23. The value sets which of the AA series carry bars, as
			// described at the AA1 definition.
			AddParam("DALDARA","2", "0", "23", "", 0);
		}

	public override FormulaPackage Run(IDataProvider DP)
	{
      // Assigned first, before any of the price series below is read.
      DataProvider = DP; 


      #region old indicators
	  // Average typical price (H+L+C)/3 over BBN bars, shifted back one bar so the current bar's
	  // own prices don't enter MID.
	  var MID  =  REF ( MA( (H+L+C) / 3, BBN) , 1);
	  MID .Name="MID";
	  MID.SetAttrs ("Width3,ColorBlue");
	  // The deviation covers the BBN closes ending at the current bar, while MID is taken one bar
	  // back. Example: MID 100, deviation 2 and P1 1 give HL 102 and LL 98.
	  var HL  =  MID + P1 * STDP(CLOSE, BBN);
	  HL.Name="HL";
	  HL.SetAttrs ("Width2,ColorBlack");
	  var LL  =  MID - P1 * STDP(CLOSE, BBN);
	  LL.Name="LL";
	  LL.SetAttrs ("Width2,ColorBlack");
	  var HL2  =  MID + P2 * STDP(CLOSE, BBN);
	  HL2.Name="HL2";
	  HL2.SetAttrs ("Width2,ColorBlack");
	  var LL2  =  MID - P2 * STDP(CLOSE, BBN);
	  LL2.Name="LL2";
	  LL2.SetAttrs ("Width2,ColorBlack");
	  SETTEXTVISIBLE(MID,false);
	  SETTEXTVISIBLE(HL,false);
	  SETTEXTVISIBLE(LL,false);
	  SETTEXTVISIBLE(HL2,false);
	  SETTEXTVISIBLE(LL2,false);



	  // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high of 110
	  // and low of 100 give 105.
	  var Tenkan  =  (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
	  Tenkan.Name="Tenkan";
	  Tenkan.SetAttrs ("ColorCyan");
	  var Kijun  =  (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
	  Kijun.Name="Kijun";
	  Kijun.SetAttrs ("ColorMagenta");
	  // REF with a negative offset reads the close KIJUNPERIOD bars later, so near the last bar
	  // there is no later close to read.
	  var Chikou  =  IF (CHIKOU_PLT == 0 , NaN , REF(C,-KIJUNPERIOD));
	  Chikou.Name="Chikou";
	  Chikou.SetAttrs ("ColorBlack");
	  var MnTK  =  MIN ( Tenkan , Kijun );
	  MnTK.Name="MnTK";
	  var MxTK  =  MAX ( Tenkan , Kijun );
	  MxTK.Name="MxTK";
	  // BLTK and BRTK are complementary flags for Tenkan at or above Kijun, and below it.
	  var BLTK  =  ( (Tenkan >= Kijun) );
	  BLTK.Name="BLTK";
	  var BRTK  =  ( (Tenkan < Kijun ) );
	  BRTK.Name="BRTK";
	  // The average of Tenkan and Kijun from KIJUNPERIOD bars earlier; with the default 26, each
	  // bar shows the value computed 26 bars before.
	  var SenkouA  =  REF( (Tenkan + Kijun)/2 , KIJUNPERIOD);
	  SenkouA.Name="SenkouA";
	  SenkouA.SetAttrs ("colorBlue");
	  // Midpoint of the 52-bar high and low (2 × 26 by default), also shifted back KIJUNPERIOD
	  // bars.
	  var SenkouB  =  REF( (HHV(H,2* KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD );
	  SenkouB.Name="SenkouB";
	  SenkouB.SetAttrs ("Colorred");
	  var MnSAB  =  MIN ( SenkouA , SenkouB );
	  MnSAB.Name="MnSAB";
	  var MxSAB  =  MAX ( SenkouA , SenkouB );
	  MxSAB.Name="MxSAB";
	  var BLSAB  =  ( (SenkouA >= SenkouB) );
	  BLSAB.Name="BLSAB";
	  var BRSAB  =  ( (SenkouA < SenkouB ) );
	  BRSAB.Name="BRSAB";
	  // Shaded only where both Tenkan and Kijun sit above both spans, since MnTK > MxSAB needs the
	  // lower of the first pair above the higher of the second.
	  var Fncloud1  =  FILLRGN ( ( MnTK > MxSAB) , MnTK , MxSAB);
	  Fncloud1.SetAttrs ("Brush#307FFF00");
	  // The mirror case: shaded where both Tenkan and Kijun sit below both spans.
	  var Fncloud2  =  FILLRGN ( ( MxTK < MnSAB) , MxTK , MnSAB);
	  Fncloud2.SetAttrs ("Brush#30F4A460");
	  // Fncloud3 and Fncloud4 split the area between the spans by which one is higher. Where the
	  // spans are equal, neither condition holds and nothing is shaded.
	  var Fncloud3  =  FILLRGN ( ( SenkouA > SenkouB) , SenkouA , SenkouB);
	  Fncloud3.SetAttrs ("Brush#300000FF");
	  var Fncloud4  =  FILLRGN ( ( SenkouB > SenkouA) , SenkouA , SenkouB);
	  Fncloud4.SetAttrs ("Brush#30FF0000");
	  // The same split for Tenkan against Kijun; equal values leave that bar unshaded.
	  var Fncloud5  =  FILLRGN ( ( Tenkan > Kijun) , Tenkan , Kijun);
	  Fncloud5.SetAttrs ("Brush#3500FFFF");
	  var Fncloud6  =  FILLRGN ( ( Kijun > Tenkan) , Tenkan , Kijun);
	  Fncloud6.SetAttrs ("Brush#30FF00FF");

	  SETTEXTVISIBLE(Tenkan,false);
	  SETTEXTVISIBLE(Kijun,false);
	  SETTEXTVISIBLE(Chikou,false);
	  SETTEXTVISIBLE(SenkouA,false);
	  SETTEXTVISIBLE(SenkouB,false);

	 // Three-bar typical-price average, lagged one bar; DD1 repeats it one more bar back, so the
	 // two differ by one bar of the same line.
	 var DD  =  REF( MA( (H+L+C) / 3, 3) , 1);
	  DD.Name="DD";
	  DD.SetAttrs ("Width2,ColorDarkGreen");
	 var DD1  =  REF( DD , 1);
	  DD1.Name="DD1";
	  DD1.SetAttrs ("Width2,ColorDarkGreen");

	// Fifteen-bar typical-price average lagged one bar. It is only plotted and feeds none of the
	// conditions.
	var WD  =  REF( MA( (H+L+C) / 3, 15) , 1);
	  WD.Name="WD";
	  WD.SetAttrs ("Width3,ColorRed");
	// PLmx and PLmn bound the band between DD and DD1 that mode 22 tests the close against.
	// Example: DD 101 and DD1 100 give PLmn 100 and PLmx 101.
	var PLmx  =  MAX ( DD , DD1 );
	  PLmx.Name="PLmx";
	var PLmn  =  MIN ( DD , DD1 );
	  PLmn.Name="PLmn";

	  SETTEXTVISIBLE(DD,false);
	  SETTEXTVISIBLE(DD1,false);
	  SETTEXTVISIBLE(WD,false);
	// Fnpl1 shades bars where DD rose from the prior bar, and Fnpl2 shades bars where it fell; an
	// unchanged DD leaves the bar unshaded.
	var Fnpl1  =  FILLRGN ( ( DD > DD1) , DD , DD1);
	  Fnpl1.SetAttrs ("Brush#5000FF00");
	var Fnpl2  =  FILLRGN ( ( DD < DD1) , DD , DD1);
	  Fnpl2.SetAttrs ("Brush#80008000");
	#endregion

	#region volume zone oscillators
	// Signed volume: +V when the close beats the previous close, otherwise −V. An unchanged close
	// counts as −V here, even though Closeup treats it as up.
	var R = IF( C>REF(C,1),V,-V);
	  R.Name="R";

	// Since |R| equals V on every bar, the ratio stays within −100 to 100. If every bar in the
	// window closed higher, the result is 100. VZO2 to VZO20 repeat this in 5-bar steps up to 100
	// bars.
	var VZO1 = 100 * (EMA(R,5) / EMA(V,5));
	 VZO1 .Name="VZO1";
	var VZO2 = 100 * (EMA(R,10) / EMA(V,10));
	 VZO2 .Name="VZO2";
	var VZO3 = 100 * (EMA(R,15) / EMA(V,15));
	 VZO3 .Name="VZO3";
	var VZO4 = 100 * (EMA(R,20) / EMA(V,20));
	 VZO4 .Name="VZO4";
	var VZO5 = 100 * (EMA(R,25) / EMA(V,25));
	 VZO5 .Name="VZO5";
	var VZO6 = 100 * (EMA(R,30) / EMA(V,30));
	 VZO6 .Name="VZO6";
	var VZO7 = 100 * (EMA(R,35) / EMA(V,35));
	 VZO7 .Name="VZO7";
	var VZO8 = 100 * (EMA(R,40) / EMA(V,40));
	 VZO8 .Name="VZO8";
	var VZO9 = 100 * (EMA(R,45) / EMA(V,45));
	 VZO9 .Name="VZO9";
	var VZO10 = 100 * (EMA(R,50) / EMA(V,50));
	 VZO10 .Name="VZO10";
	var VZO11 = 100 * (EMA(R,55) / EMA(V,55));
	 VZO11 .Name="VZO11";
	var VZO12 = 100 * (EMA(R,60) / EMA(V,60));
	 VZO12 .Name="VZO12";
	var VZO13 = 100 * (EMA(R,65) / EMA(V,65));
	 VZO13 .Name="VZO13";
	var VZO14 = 100 * (EMA(R,70) / EMA(V,70));
	 VZO14 .Name="VZO14";
	var VZO15 = 100 * (EMA(R,75) / EMA(V,75));
	 VZO15 .Name="VZO15";
	var VZO16 = 100 * (EMA(R,80) / EMA(V,80));
	 VZO16 .Name="VZO16";
	var VZO17 = 100 * (EMA(R,85) / EMA(V,85));
	 VZO17 .Name="VZO17";
	var VZO18 = 100 * (EMA(R,90) / EMA(V,90));
	 VZO18 .Name="VZO18";
	var VZO19 = 100 * (EMA(R,95) / EMA(V,95));
	 VZO19 .Name="VZO19";
	var VZO20 = 100 * (EMA(R,100) / EMA(V,100));
	 VZO20 .Name="VZO20";

	// Each An is 1 where its oscillator is zero or above, else 0. A1 follows the 5-bar oscillator
	// and A20 the 100-bar one.
	var A1 = IF(VZO1>=0,1,0);
	 A1 .Name="A1";
	var A2 = IF(VZO2>=0,1,0);
	 A2 .Name="A2";
	var A3 = IF(VZO3>=0,1,0);
	 A3 .Name="A3";
	var A4 = IF(VZO4>=0,1,0);
	 A4 .Name="A4";
	var A5 = IF(VZO5>=0,1,0);
	 A5 .Name="A5";
	var A6 = IF(VZO6>=0,1,0);
	 A6 .Name="A6";
	var A7 = IF(VZO7>=0,1,0);
	 A7 .Name="A7";
	var A8 = IF(VZO8>=0,1,0);
	 A8 .Name="A8";
	var A9 = IF(VZO9>=0,1,0);
	 A9 .Name="A9";
	var A10 = IF(VZO10>=0,1,0);
	 A10 .Name="A10";
	var A11 = IF(VZO11>=0,1,0);
	 A11 .Name="A11";
	var A12 = IF(VZO12>=0,1,0);
	 A12 .Name="A12";
	var A13 = IF(VZO13>=0,1,0);
	 A13 .Name="A13";
	var A14 = IF(VZO14>=0,1,0);
	 A14 .Name="A14";
	var A15 = IF(VZO15>=0,1,0);
	 A15 .Name="A15";
	var A16 = IF(VZO16>=0,1,0);
	 A16 .Name="A16";
	var A17 = IF(VZO17>=0,1,0);
	 A17 .Name="A17";
	var A18 = IF(VZO18>=0,1,0);
	 A18 .Name="A18";
	var A19 = IF(VZO19>=0,1,0);
	 A19 .Name="A19";
	var A20 = IF(VZO20>=0,1,0);
	 A20 .Name="A20";

	// Counts how many of the twenty oscillators are non-negative, from 0 to 20. Twelve
	// non-negative oscillators give 12.
	var Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
	 Total .Name="Total";
	 Total.SetAttrs ("Width3,ColorBlack");
	// Five-bar average of Total; it is not part of the returned package.
	var TotalA  =  MA ( Total , 5);
	 TotalA .Name="TotalA";
	 TotalA.SetAttrs ("Width3,ColorRed");

	// Closeup and CloseDn are exact complements, so every bar with a previous close is one or the
	// other. AA1 to AA16 rely on this to split each case into a hollow and a filled bar.
	var Closeup = CLOSE >=REF(CLOSE,1);
	 Closeup .Name="Closeup";
	var CloseDn = CLOSE<REF(CLOSE,1);
	 CloseDn .Name="CloseDn";
	#endregion

	#region show clouds
	// DALDARA picks the bar colouring mode. 1 compares Total with the previous bar. 2 through 21 use
	// A(DALDARA−1), so 2 reads the 5-bar oscillator and 21 reads the 100-bar one. 22 and 23 are
	// handled by AA5–AA16 further down. Any other value leaves all sixteen series NaN, so no
	// coloured bars are drawn.
	var AA1 = IF(DALDARA == 1 & Total< REF(Total,1)  & Closeup, STOCK,  
			IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, 
	        IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,  NaN)))))))))))))))))))));
	 // For a chosen mode from 1 to 21, the flag test and the close direction put each bar in
	 // exactly one of AA1 to AA4. Example: DALDARA 5, A4 of 0 and a higher close set AA1 to STOCK,
	 // while AA2 to AA4 get NaN.
	 AA1 .Name="AA1";
	 // AA1 and AA2 share the dark red outline. AA1 has a white brush for up closes and AA2 a dark
	 // red brush for down closes.
	 AA1.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	var AA2 = IF(DALDARA == 1 & Total< REF(Total,1) & CloseDn, STOCK,  
			IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, 
	        IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,  NaN)))))))))))))))))))));
	 AA2 .Name="AA2";
	 AA2.SetAttrs ("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	// The counterpart of AA1 for a flag of 1, or in mode 1 for Total at or above the previous
	// bar's Total.
	var AA3 = IF(DALDARA == 1 &Total >= REF(Total,1) & Closeup, STOCK,  
			IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, 
	        IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,  NaN)))))))))))))))))))));
	 AA3 .Name="AA3";
	 // AA3 and AA4 are drawn in blue, AA3 hollow for an up close and AA4 filled for a down close.
	 AA3.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA4 = IF(DALDARA == 1 &Total >= REF(Total,1) &  CloseDn, STOCK,  
			IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, 
	        IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,  NaN)))))))))))))))))))));
	 AA4 .Name="AA4";
	 AA4.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// Mode 22 classifies the close against the band between DD and DD1. The close can fall below
	// PLmn, at or above PLmx, or between them (or on PLmn).
	var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
	 // Example: PLmn 100 and PLmx 101. A close of 99.5 lands in AA5 or AA6, 100.5 in AA9 or AA10,
	 // and 101 in AA7 or AA8. When DD equals DD1 the middle band is empty, and only the below or
	 // at-or-above cases can occur.
	 AA5 .Name="AA5";
	 AA5.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
	 AA6 .Name="AA6";
	 AA6.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK,  NaN);
	 AA7 .Name="AA7";
	 AA7.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA8 = IF(DALDARA == 22 &  CLOSE >= PLmx & CloseDn, STOCK,  NaN);
	 AA8 .Name="AA8";
	 AA8.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, NaN);
	 AA9 .Name="AA9";
	 AA9.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, NaN);
	 AA10 .Name="AA10";
	 AA10.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");
	// Mode 23 classifies the close against the band between Tenkan and Kijun. The close can fall
	// below MnTK, at or above MxTK, or between them (or on MnTK).
	var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);
	 // Same three-way split as mode 22, with MnTK and MxTK as the band edges. When Tenkan equals
	 // Kijun, AA15 and AA16 cannot fire.
	 AA11 .Name="AA11";
	 AA11.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var AA12 = IF(DALDARA == 23 & CLOSE <MnTK & CloseDn, STOCK, NaN);
	 AA12 .Name="AA12";
	 AA12.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK,  NaN);
	 AA13 .Name="AA13";
	 AA13.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA14 = IF(DALDARA == 23 &  CLOSE >= MxTK & CloseDn, STOCK,  NaN);
	 AA14 .Name="AA14";
	 AA14.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, NaN);
	 AA15 .Name="AA15";
	 AA15.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, NaN);
	 AA16 .Name="AA16";
	 AA16.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");
	 #endregion
	// Turns off text display for all sixteen bar series, as was done for the lines above.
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



      // Only the series listed here are returned. R, the twenty oscillators, Total, TotalA,
      // Closeup, CloseDn and the min, max and boolean helpers are used in building them but are
      // not in the package.
      return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
      			   Fncloud1, Fncloud2, Fncloud3, Fncloud4, Fncloud5, Fncloud6,
      			   DD, DD1, WD, Fnpl1, Fnpl2, A1, A2, A3, A4, A5, A6, A7, A8, A9,A10,
			   A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
			   AA11, AA12, AA13, AA14, AA15, AA16}, "");
	}

	/// <summary>
	/// Display name shown for the formula; the description is left empty.
	/// </summary>
	public override string LongName { get { return "Clouds"; } }
	public override string Description { get { return ""; } }
  }
}
