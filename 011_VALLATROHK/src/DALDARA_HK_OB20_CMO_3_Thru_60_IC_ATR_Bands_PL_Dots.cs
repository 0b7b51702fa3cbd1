/*
 * Draws a chart overlay from the bar data in four groups. The first is bands set at fixed
 * multiples of a 60-bar average ATR above and below a doubly smoothed typical price. The second is
 * Tenkan, Kijun and Senkou lines with shaded regions between them. The third is short
 * typical-price averages with fills, and the fourth is bar-colouring series driven by twenty
 * up/down ratio windows of 3 to 60 bars. The constructor registers the inputs, and Run builds each
 * series from those defined above it before returning every drawn series in one FormulaPackage.
 * The DALDARA input picks which colouring rule paints the bars.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;
using System.ComponentModel;


namespace VALLATRO.HK{
  /// <summary>
  /// Inputs are held in the public double fields below, and Run reads them as window lengths, a
  /// plot switch and the colouring mode.
  /// </summary>
  [UserCategory("HK")]
  public class DALDARA_HK_OB20_CMO_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
  /// <summary>
  /// Window length for the typical-price average MID that all band lines grow from.
  /// </summary>
  public double BBN;
  public double P1;
  public double P2;
  /// <summary>
  /// Window over which Tenkan takes the midpoint of highest high and lowest low.
  /// </summary>
  public double TENKANPERIOD;
  /// <summary>
  /// Window for Kijun, and also the bar shift applied to both Senkou spans and to Chikou; doubled,
  /// it is SpanB's high/low window, so the default 26 gives 52.
  /// </summary>
  public double KIJUNPERIOD;
  /// <summary>
  /// Zero makes Chikou NULL on every bar; any other value draws the shifted close.
  /// </summary>
  public double CHIKOU_PLT;
  /// <summary>
  /// Colouring mode: 0 paints nothing, 1 uses Total against its previous bar, 2 to 21 use one ratio
  /// window each, 22 uses the spread lines and 23 uses Tenkan and Kijun.
  /// </summary>
  public double DALDARA;

			
		public DALDARA_HK_OB20_CMO_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
      // In every call here the three numbers after the name read as default, lower limit and upper
      // limit, with the default inside the limits.
      AddParam("BBN", "60", "10", "100", "");
      AddParam("P1", "1", ".8", "3", "");
      AddParam("P2", "2", "1.8", "4", "");
      AddParam("TenkanPeriod", "9", "0", "100", "");
      AddParam("KijunPeriod", "26", "0", "100", "");
      AddParam("Chikou_Plt", "0", "0", "1", "");
      // The 0 to 23 range spans exactly the modes tested in Run; values outside 0 to 23 match no
      // branch and colour no bars.
      AddParam("DALDARA", "2", "0", "23", "");

		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any price series or formula call below, all of which are computed
			// from the bar data.
			DataProvider = DP;

//ATR Bands
      var MID = REF(MA((H + L + C) / 3, BBN), 1);
      // MID above is the BBN-bar mean of (H+L+C)/3 taken one bar back, so each bar's value comes
      // only from earlier bars; with BBN 60, bar t averages bars t-60 to t-1.
      MID.Name = "MID";
      MID.SetAttrs("Width3,ColorBlue");
      
      // Smoothing MID over another 60 bars means, with BBN 60, the base on bar t draws on typical
      // prices from t-119 to t-1, so every band lags by both windows.
      var BB_Base = MA(MID, 60);
      BB_Base.Name = "Base";
      
      // Range is the 10-bar ATR; TR below averages it over 60 bars and is the unit all band
      // offsets are multiplied by.
      var Range = 1 * ATR(10);
      Range.Name = "A";
      
      var TR = MA(Range, 60);
      TR.Name = "TR";
      
      // Each band is the base plus or minus a fixed multiple of TR; with base 100 and TR 2, UB1 to
      // UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764, 94.764,
      // 91.5 and 86.3.
      var UP4 = BB_Base + 6.85 * TR;
      UP4.Name = "UB4";
      UP4.SetAttrs("width2,colorGray");
      SETTEXTVISIBLE(UP4,false);
      var UP3 = BB_Base + 4.25 * TR;
      UP3.Name = "UB3";
      UP3.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(UP3,false);
      var UP2 = BB_Base + 2.618 * TR;
      UP2.Name = "UB2";
      UP2.SetAttrs("width2,ColorGray");
      SETTEXTVISIBLE(UP2,false);
      var UP1 = BB_Base + 1.618 * TR;
      UP1.Name = "UB1";
      UP1.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(UP1,false);
      // Cen has the same values as BB_Base under its own name and style, and Cen is the series
      // returned, not BB_Base.
      var Cen = BB_Base.Clone();
      Cen.Name = "Cen";
      Cen.SetAttrs("Width3,ColorBlue");
      SETTEXTVISIBLE(Cen,false);
      var DN1 = BB_Base - 1.618 * TR;
      DN1.Name = "LB1";
      DN1.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(DN1,false);
      var DN2 = BB_Base - 2.618 * TR;
      DN2.Name = "LB2";
      DN2.SetAttrs("width2,ColorGray");
      SETTEXTVISIBLE(DN2,false);
      var DN3 = BB_Base - 4.25 * TR;
      DN3.Name = "LB3";
      DN3.SetAttrs("width2,ColorOrange");
      SETTEXTVISIBLE(DN3,false);
      var DN4 = BB_Base - 6.85 * TR;
      DN4.Name = "LB4";
      DN4.SetAttrs("width2,ColorGray");
      SETTEXTVISIBLE(DN4,false);
      
//Ichimoku
      
      var TENKAN = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
      // Tenkan above is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
      // window with high 110 and low 100 gives 105.
      TENKAN.Name = "Tenkan";
      TENKAN.SetAttrs("ColorCyan");
      var KIJUN = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
      // Same midpoint as Tenkan but over KIJUNPERIOD bars, so with defaults 9 and 26 Kijun reacts
      // more slowly.
      KIJUN.Name = "Kijun";
      KIJUN.SetAttrs("ColorMagenta");  
      // The negative shift makes REF take the close from KIJUNPERIOD bars later, so Chikou lags
      // price on the chart, and the latest KIJUNPERIOD bars have no later close to show.
      var CHIKOU = IF(CHIKOU_PLT == 0,NULL,REF(C,-KIJUNPERIOD));
      CHIKOU.Name = "Chikou";
      CHIKOU.SetAttrs("ColorBlack");
      // MnTK and MxTK are the lower and upper of Tenkan and Kijun; the CA fills and mode 23
      // compare against this pair as one band.
      var MnTK = MIN(TENKAN,KIJUN);
      MnTK.Name = "MnTK";
      var MxTK = MAX(TENKAN,KIJUN);
      MxTK.Name = "MxTK";
      var BLTK = TENKAN >= KIJUN; 
      BLTK.Name = "BLTK";
      var BRTK = TENKAN < KIJUN;
      BRTK.Name = "BRTK";
      // The positive shift means the value shown on bar t is the Tenkan/Kijun average computed
      // KIJUNPERIOD bars earlier.
      var SpanA = REF((TENKAN + KIJUN)/2, KIJUNPERIOD);
      SpanA.Name = "SenkouA";
      SpanA.SetAttrs("colorBlue");
      // SpanB is the high/low midpoint over twice KIJUNPERIOD bars, shifted by the same
      // KIJUNPERIOD bars as SpanA so the two spans line up.
      var SpanB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
      SpanB.Name = "SenkouB";
      SpanB.SetAttrs("Colorred");
      // Lower and upper span, used only to test whether the whole Tenkan/Kijun pair clears the
      // cloud.
      var MnSAB = MIN(SpanA,SpanB);
      MnSAB.Name = "MnSAB";
      var MxSAB = MAX(SpanA,SpanB);
      MxSAB.Name = "MxSAB";
      var BLSAB = SpanA >= SpanB; 
      BLSAB.Name = "BLSAB";
      var BRSAB = SpanA < SpanB;
      BRSAB.Name = "BRSAB";
      
      // CA1 shades only when the lower of Tenkan/Kijun is above the upper span, for example Tenkan
      // 105, Kijun 103, SpanA 100, SpanB 98 gives 103 > 100; CA2 is the mirror with the pair
      // wholly below.
      var CA1 = FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
      CA1.SetAttrs("Brush#307FFF00");
      var CA2 = FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
      CA2.SetAttrs("Brush#30F4A460");
      // CB1 and CB2 take strict comparisons, so on bars where the spans are equal neither fills.
      var CB1 = FILLRGN((SpanA > SpanB), SpanA,SpanB);
      CB1.SetAttrs("Brush#300000FF");
      var CB2 = FILLRGN((SpanB > SpanA), SpanA,SpanB);
      CB2.SetAttrs("Brush#30FF0000");
      // As with the spans, equal Tenkan and Kijun give no fill from either CR1 or CR2.
      var CR1 = FILLRGN((TENKAN > KIJUN),TENKAN,KIJUN);
      CR1.SetAttrs("Brush#3500FFFF");
      var CR2 = FILLRGN((KIJUN > TENKAN),TENKAN,KIJUN);
      CR2.SetAttrs("Brush#30FF00FF");
      
      SETTEXTVISIBLE(TENKAN,false);
      SETTEXTVISIBLE(KIJUN,false);
      SETTEXTVISIBLE(CHIKOU,false);
      SETTEXTVISIBLE(SpanA,false);
      SETTEXTVISIBLE(SpanB,false);
      
      
//Spread Indices
      var CP1 = REF(MA((H + L + C) / 3, 3), 1);
      // CP1 above is the 3-bar mean typical price shifted back one bar; CP2 shifts it once more,
      // so the two lines are consecutive values of the same average.
      CP1.Name = "DD";
      CP1.SetAttrs("Width2,ColorDarkGreen");
      
      var CP2 = REF(CP1, 1);
      CP2.Name = "DD1";
      CP2.SetAttrs("Width2,ColorDarkGreen");
      
      // CP3 uses the same one-bar shift as CP1 but a 15-bar window.
      var CP3 = REF(MA((H + L + C) / 3, 15), 1);
      CP3.Name = "WD";
      CP3.SetAttrs("Width3,ColorRed");
      
      // PLmx and PLmn bound the strip between CP1 and its previous value; mode 22 classes each
      // close as below, inside or at/above this strip.
      var PLmx = MAX(CP1, CP2);
      PLmx.Name = "PLmx";
      
      var PLmn = MIN(CP1, CP2);
      PLmn.Name = "PLmn";
      
      SETTEXTVISIBLE(CP1,false);
      SETTEXTVISIBLE(CP2,false);
      SETTEXTVISIBLE(CP3,false);
      
      // CP1A fills where the short average rose from the previous bar and CP1D where it fell; an
      // unchanged value fills neither.
      var CP1A = FILLRGN((CP1 > CP2), CP1, CP2);
      CP1A.SetAttrs("Brush#5000FF00");
      var CP1D = FILLRGN((CP1 < CP2), CP1, CP2);
      CP1D.SetAttrs("Brush#80008000");
      
      
      // Splits each bar's close change into an up part and a down part, one of them always 0; a
      // close going from 100 to 103 gives inc 3 and dec 0.
      var inc = IF(C > REF(C, 1), C - REF(C, 1), 0);
      inc.Name = "inc";
      var dec = IF(REF(C, 1) > C, REF(C, 1) - C, 0);
      dec.Name = "dec";
      
      var sumInc1 = SUM(inc, 3);
      sumInc1.Name = "sumInc1";
      var sumDec1 = SUM(dec, 3);
      sumDec1.Name = "sumDec1";
      // B1 is (up - down)/(up + down) * 100 over the window, so it stays between -100 and 100;
      // changes +3, -1, +2 give (5-1)/6*100 ≈ 66.7, and a window with no change at all returns 0
      // instead of dividing by zero.
      var B1 = IF(sumInc1 + sumDec1 == 0, 0, (sumInc1 - sumDec1) / (sumInc1 + sumDec1) * 100);
      B1.Name = "B1";
      
      // Each following pair repeats the same ratio with the window 3 bars longer, so B1 to B20
      // cover 3, 6, ... 60 bars and Bn uses a 3n-bar window.
      var sumInc2 = SUM(inc, 6);
      sumInc2.Name = "sumInc2";
      var sumDec2 = SUM(dec, 6);
      sumDec2.Name = "sumDec2";
      var B2 = IF(sumInc2 + sumDec2 == 0, 0, (sumInc2 - sumDec2) / (sumInc2 + sumDec2) * 100);
      B2.Name = "B2";
      
      var sumInc3 = SUM(inc, 9);
      sumInc3.Name = "sumInc3";
      var sumDec3 = SUM(dec, 9);
      sumDec3.Name = "sumDec3";
      var B3 = IF(sumInc3 + sumDec3 == 0, 0, (sumInc3 - sumDec3) / (sumInc3 + sumDec3) * 100);
      B3.Name = "B3";
      
      var sumInc4 = SUM(inc, 12);
      sumInc4.Name = "sumInc4";
      var sumDec4 = SUM(dec, 12);
      sumDec4.Name = "sumDec4";
      var B4 = IF(sumInc4 + sumDec4 == 0, 0, (sumInc4 - sumDec4) / (sumInc4 + sumDec4) * 100);
      B4.Name = "B4";
      
      var sumInc5 = SUM(inc, 15);
      sumInc5.Name = "sumInc5";
      var sumDec5 = SUM(dec, 15);
      sumDec5.Name = "sumDec5";
      var B5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);
      B5.Name = "B5";
      
      var sumInc6 = SUM(inc, 18);
      sumInc6.Name = "sumInc6";
      var sumDec6 = SUM(dec, 18);
      sumDec6.Name = "sumDec6";
      var B6 = IF(sumInc6 + sumDec6 == 0, 0, (sumInc6 - sumDec6) / (sumInc6 + sumDec6) * 100);
      B6.Name = "B6";
      
      var sumInc7 = SUM(inc, 21);
      sumInc7.Name = "sumInc7";
      var sumDec7 = SUM(dec, 21);
      sumDec7.Name = "sumDec7";
      var B7 = IF(sumInc7 + sumDec7 == 0, 0, (sumInc7 - sumDec7) / (sumInc7 + sumDec7) * 100);
      B7.Name = "B7";
      
      var sumInc8 = SUM(inc, 24);
      sumInc8.Name = "sumInc8";
      var sumDec8 = SUM(dec, 24);
      sumDec8.Name = "sumDec8";
      var B8 = IF(sumInc8 + sumDec8 == 0, 0, (sumInc8 - sumDec8) / (sumInc8 + sumDec8) * 100);
      B8.Name = "B8";
      
      var sumInc9 = SUM(inc, 27);
      sumInc9.Name = "sumInc9";
      var sumDec9 = SUM(dec, 27);
      sumDec9.Name = "sumDec9";
      var B9 = IF(sumInc9 + sumDec9 == 0, 0, (sumInc9 - sumDec9) / (sumInc9 + sumDec9) * 100);
      B9.Name = "B9";
      
      var sumInc10 = SUM(inc, 30);
      sumInc10.Name = "sumInc10";
      var sumDec10 = SUM(dec, 30);
      sumDec10.Name = "sumDec10";
      var B10 = IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);
      B10.Name = "B10";
      
      var sumInc11 = SUM(inc, 33);
      sumInc11.Name = "sumInc11";
      var sumDec11 = SUM(dec, 33);
      sumDec11.Name = "sumDec11";
      var B11 = IF(sumInc11 + sumDec11 == 0, 0, (sumInc11 - sumDec11) / (sumInc11 + sumDec11) * 100);
      B11.Name = "B11";
      
      var sumInc12 = SUM(inc, 36);
      sumInc12.Name = "sumInc12";
      var sumDec12 = SUM(dec, 36);
      sumDec12.Name = "sumDec12";
      var B12 = IF(sumInc12 + sumDec12 == 0, 0, (sumInc12 - sumDec12) / (sumInc12 + sumDec12) * 100);
      B12.Name = "B12";
      
      var sumInc13 = SUM(inc, 39);
      sumInc13.Name = "sumInc13";
      var sumDec13 = SUM(dec, 39);
      sumDec13.Name = "sumDec13";
      var B13 = IF(sumInc13 + sumDec13 == 0, 0, (sumInc13 - sumDec13) / (sumInc13 + sumDec13) * 100);
      B13.Name = "B13";
      
      var sumInc14 = SUM(inc, 42);
      sumInc14.Name = "sumInc14";
      var sumDec14 = SUM(dec, 42);
      sumDec14.Name = "sumDec14";
      var B14 = IF(sumInc14 + sumDec14 == 0, 0, (sumInc14 - sumDec14) / (sumInc14 + sumDec14) * 100);
      B14.Name = "B14";
      
      var sumInc15 = SUM(inc, 45);
      sumInc15.Name = "sumInc15";
      var sumDec15 = SUM(dec, 45);
      sumDec15.Name = "sumDec15";
      var B15 = IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);
      B15.Name = "B15";
      
      var sumInc16 = SUM(inc, 48);
      sumInc16.Name = "sumInc16";
      var sumDec16 = SUM(dec, 48);
      sumDec16.Name = "sumDec16";
      var B16 = IF(sumInc16 + sumDec16 == 0, 0, (sumInc16 - sumDec16) / (sumInc16 + sumDec16) * 100);
      B16.Name = "B16";
      
      var sumInc17 = SUM(inc, 51);
      sumInc17.Name = "sumInc17";
      var sumDec17 = SUM(dec, 51);
      sumDec17.Name = "sumDec17";
      var B17 = IF(sumInc17 + sumDec17 == 0, 0, (sumInc17 - sumDec17) / (sumInc17 + sumDec17) * 100);
      B17.Name = "B17";
      
      var sumInc18 = SUM(inc, 54);
      sumInc18.Name = "sumInc18";
      var sumDec18 = SUM(dec, 54);
      sumDec18.Name = "sumDec18";
      var B18 = IF(sumInc18 + sumDec18 == 0, 0, (sumInc18 - sumDec18) / (sumInc18 + sumDec18) * 100);
      B18.Name = "B18";
      
      var sumInc19 = SUM(inc, 57);
      sumInc19.Name = "sumInc19";
      var sumDec19 = SUM(dec, 57);
      sumDec19.Name = "sumDec19";
      var B19 = IF(sumInc19 + sumDec19 == 0, 0, (sumInc19 - sumDec19) / (sumInc19 + sumDec19) * 100);
      B19.Name = "B19";
      
      var sumInc20 = SUM(inc, 60);
      sumInc20.Name = "sumInc20";
      var sumDec20 = SUM(dec, 60);
      sumDec20.Name = "sumDec20";
      var B20 = IF(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);
      B20.Name = "B20";
      
       
      // Each flag is 1 when its ratio is zero or positive, so a flat window counts with the rising
      // ones.
      var A1= IF(B1 >= 0,1,0);
      A1.Name = "A1";
      var A2= IF(B2 >= 0,1,0);
      A2.Name = "A2";
      var A3= IF(B3 >= 0,1,0);
      A3.Name = "A3";
      var A4= IF(B4 >= 0,1,0);
      A4.Name = "A4";
      var A5= IF(B5 >= 0,1,0);
      A5.Name = "A5";
      var A6= IF(B6 >= 0,1,0);
      A6.Name = "A6";
      var A7= IF(B7 >= 0,1,0);
      A7.Name = "A7";
      var A8= IF(B8 >= 0,1,0);
      A8.Name = "A8";
      var A9= IF(B9 >= 0,1,0);
      A9.Name = "A9";
      var A10= IF(B10 >= 0,1,0);
      A10.Name = "A10";
      var A11= IF(B11 >= 0,1,0);
      A11.Name = "A11";
      var A12= IF(B12 >= 0,1,0);
      A12.Name = "A12";
      var A13= IF(B13 >= 0,1,0);
      A13.Name = "A13";
      var A14= IF(B14 >= 0,1,0);
      A14.Name = "A14";
      var A15= IF(B15 >= 0,1,0);
      A15.Name = "A15";
      var A16= IF(B16 >= 0,1,0);
      A16.Name = "A16";
      var A17= IF(B17 >= 0,1,0);
      A17.Name = "A17";
      var A18= IF(B18 >= 0,1,0);
      A18.Name = "A18";
      var A19= IF(B19 >= 0,1,0);
      A19.Name = "A19";
      var A20= IF(B20 >= 0,1,0);
      A20.Name = "A20";
      
      // Total counts how many of the twenty windows are non-negative, so it runs from 0 to 20;
      // mode 1 compares it with its previous bar.
      var Total = A1 + A2 + A3+ A4 + A5 + A6+ A7 + A8 + A9+ A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
      Total.Name = "Total";
      Total.SetAttrs("Width3,ColorBlack");
      var Totala = MA(Total,5);
      Totala.Name = "TotalA";
      Totala.SetAttrs("Width3,ColorRed");
      
      // Closeup and CloseDn are exact complements, with an unchanged close counted as Closeup;
      // each colouring pair uses them to choose a white brush or a filled one.
      var Closeup = CLOSE >= REF(CLOSE, 1); 
      Closeup.Name = "Closeup";
      var CloseDn = CLOSE < REF(CLOSE, 1); 
      CloseDn.Name = "CloseDn";
      

      // DALDARA picks the bar-colouring mode: 1 compares Total with the previous bar, and 2 to 21 test
      // the single flag A(DALDARA-1), so DALDARA 2 uses the 3-bar window and DALDARA 21 the 60-bar one. Each
      // chain returns STOCK only in the branch whose DALDARA matches, so at most one of AA1 to AA4
      // draws a bar at a time. DALDARA 0 matches no branch in any AA series, so no bars are
      // recoloured.
      var AA1 = IF(DALDARA == 1 & Total<REF(Total,1) & Closeup,STOCK,
      		  IF(DALDARA == 2 & A1 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 3 & A2 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 4 & A3 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 5 & A4 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 6 & A5 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 7 & A6 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 8 & A7 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 9 & A8 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 10 & A9 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 11 & A10 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 12 & A11 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 13 & A12 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 14 & A13 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 15 & A14 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 16 & A15 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 17 & A16 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 18 & A17 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 19 & A18 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 20 & A19 == 0 & Closeup,STOCK,
      		  IF(DALDARA == 21 & A20 == 0 & Closeup,STOCK,NULL)))))))))))))))))))));
      // AA1 and AA2 take the weak case, flag 0 or Total falling, split by close direction; for
      // example DALDARA 5 tests A4, the 12-bar window, so B4 of -20 on a higher close paints the
      // bar through AA1.
      AA1.Name = "AA1";
      AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      var AA2 = IF(DALDARA == 1 & Total<REF(Total,1) & CloseDn,STOCK,
      		  IF(DALDARA == 2 & A1 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 3 & A2 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 4 & A3 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 5 & A4 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 6 & A5 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 7 & A6 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 8 & A7 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 9 & A8 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 10 & A9 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 11 & A10 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 12 & A11 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 13 & A12 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 14 & A13 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 15 & A14 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 16 & A15 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 17 & A16 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 18 & A17 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 19 & A18 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 20 & A19 == 0 & CloseDn,STOCK,
      		  IF(DALDARA == 21 & A20 == 0 & CloseDn,STOCK,NULL)))))))))))))))))))));
      AA2.Name = "AA2";
      AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      // AA3 and AA4 take the opposite case, flag 1 or Total not falling; since each flag is 0 or 1
      // and the close tests are complements, in modes 2 to 21 each bar lands in exactly one of AA1
      // to AA4.
      var AA3 = IF(DALDARA == 1 & Total>=REF(Total,1) & Closeup,STOCK,
      		  IF(DALDARA == 2 & A1 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 3 & A2 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 4 & A3 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 5 & A4 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 6 & A5 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 7 & A6 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 8 & A7 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 9 & A8 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 10 & A9 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 11 & A10 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 12 & A11 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 13 & A12 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 14 & A13 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 15 & A14 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 16 & A15 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 17 & A16 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 18 & A17 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 19 & A18 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 20 & A19 == 1 & Closeup,STOCK,
      		  IF(DALDARA == 21 & A20 == 1 & Closeup,STOCK,NULL)))))))))))))))))))));
      AA3.Name = "AA3";
      AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA4 = IF(DALDARA == 1 & Total>=REF(Total,1) & CloseDn,STOCK,
      		  IF(DALDARA == 2 & A1 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 3 & A2 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 4 & A3 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 5 & A4 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 6 & A5 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 7 & A6 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 8 & A7 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 9 & A8 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 10 & A9 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 11 & A10 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 12 & A11 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 13 & A12 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 14 & A13 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 15 & A14 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 16 & A15 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 17 & A16 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 18 & A17 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 19 & A18 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 20 & A19 == 1 & CloseDn,STOCK,
      		  IF(DALDARA == 21 & A20 == 1 & CloseDn,STOCK,NULL)))))))))))))))))))));
      AA4.Name = "AA4";
      AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
//************
      var AA5=IF(DALDARA == 22 & CLOSE<PLmn & Closeup,STOCK,NULL);
      // For mode 22 the three close ranges, below PLmn, at or above PLmx and in between, never
      // overlap because PLmn never exceeds PLmx; with CP1 101 and CP2 99 a close of 100 falls in
      // between and paints through AA9 or AA10.
      AA5.Name = "AA5";
      AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA6=IF(DALDARA == 22 & CLOSE<PLmn & CloseDn,STOCK,NULL);
      AA6.Name = "AA6";
      AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");    
      var AA7=IF(DALDARA == 22 & CLOSE>=PLmx & Closeup,STOCK,NULL);
      AA7.Name = "AA7";
      AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA8=IF(DALDARA == 22 & CLOSE>=PLmx & CloseDn,STOCK,NULL);
      AA8.Name = "AA8";
      AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");        
      var AA9=IF(DALDARA == 22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,NULL);
      AA9.Name = "AA9";
      AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA10=IF(DALDARA == 22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,NULL);
      AA10.Name = "AA10";
      AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
//************
      var AA11=IF(DALDARA == 23 & CLOSE<MnTK & Closeup,STOCK,NULL);
      // Mode 23 repeats the same six-way split against MnTK and MxTK; when Tenkan equals Kijun the
      // middle range is empty, so bars come out only red or blue.
      AA11.Name = "AA11";
      AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA12=IF(DALDARA == 23 & CLOSE<MnTK & CloseDn,STOCK,NULL);
      AA12.Name = "AA12";
      AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");    
      var AA13=IF(DALDARA == 23 & CLOSE>=MxTK & Closeup,STOCK,NULL);
      AA13.Name = "AA13";
      AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA14=IF(DALDARA == 23 & CLOSE>=MxTK & CloseDn,STOCK,NULL);
      AA14.Name = "AA14";
      AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");        
      var AA15=IF(DALDARA == 23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,NULL);
      AA15.Name = "AA15";
      AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA16=IF(DALDARA == 23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,NULL);
      AA16.Name = "AA16";
      AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

      SETTEXTVISIBLE (AA1,false);
      SETTEXTVISIBLE (AA2,false);
      SETTEXTVISIBLE (AA3,false);
      SETTEXTVISIBLE (AA4,false);
      SETTEXTVISIBLE (AA5,false);
      SETTEXTVISIBLE (AA6,false);
      SETTEXTVISIBLE (AA7,false);
      SETTEXTVISIBLE (AA8,false);
      SETTEXTVISIBLE (AA9,false);
      SETTEXTVISIBLE (AA10,false);
      SETTEXTVISIBLE (AA11,false);
      SETTEXTVISIBLE (AA12,false);
      SETTEXTVISIBLE (AA13,false);
      SETTEXTVISIBLE (AA14,false);
      SETTEXTVISIBLE (AA15,false);
      SETTEXTVISIBLE (AA16,false);
     // Only the series listed here are drawn; MID, BB_Base, TR, the ratio sums, flags and Total
     // feed the drawn series but are not returned themselves.
     return new FormulaPackage(new FormulaData[] {/*BB*/ UP4,UP3,UP2,UP1,Cen,DN1,DN2,DN3,DN4/*Ichimoku*/,
      TENKAN,KIJUN,CHIKOU,SpanA,SpanB,CA1,CA2,CB1,CB2,CR1,CR2/*Spread*/,CP1,CP2,CP3,CP1A,CP1D
      /*DALDARA*/,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, 
                        "");
		}
    		
    		
		/// <summary>
		/// Name shown for this formula, which differs from the class name.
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
			get { return ""; }
    }
    
    
	}
}
