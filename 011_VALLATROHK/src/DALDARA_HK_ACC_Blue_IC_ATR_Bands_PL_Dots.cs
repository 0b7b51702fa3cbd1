/*
 * Builds a chart overlay in a single pass over the bar data from a data provider. It draws a
 * centre line with four band pairs on each side spaced by an averaged ATR, the Tenkan, Kijun and
 * Senkou lines with shaded regions between them, short lagged averages of typical price, and
 * coloured copies of the bars. The constructor registers the tunable parameters and Run reads the
 * fields that share their names. Run builds each series from earlier ones: Mn and Mx feed
 * colouring mode 3, PLmn1 and PLmx1 feed mode 2, and the oscillator flags feed mode 1. Everything
 * plotted goes back in one FormulaPackage.
 */
using System;


using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
/// <summary>
/// A formula type whose constructor only registers parameters; all series are built inside Run.
/// </summary>
[UserCategory( "HK" )]
public class DALDARA_HK_ACC_Blue_IC_ATR_Bands_PL_Dots: FormulaBase
{
    //------------ Global Parameters of Complementary Constructions -----------
	public double BBN;
	public double PZ1;
	public double PZ2;
	public double TENKANPERIOD;
	public double KIJUNPERIOD;
	public double CHIKOU_PLT;
	public double DALDARA;


    /// <summary>
    /// Registers seven Double parameters, each with a name and three numeric strings. The DALDARA
    /// comment in Run treats the third string as the range minimum.
    /// </summary>
    public DALDARA_HK_ACC_Blue_IC_ATR_Bands_PL_Dots()
    {
      AddParam ("BBN", "60", "10", "100", "", FormulaParamType.Double);
      AddParam ("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
      AddParam ("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
      AddParam ("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
	  AddParam ("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
      AddParam ("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
	  AddParam ("DALDARA", "2", "0", "3", "", FormulaParamType.Double);
	}

								//	Main Indicator Formula Description
    public override FormulaPackage Run( IDataProvider DP )
    {
	  // Set before anything else so that every later expression in Run works on the data from DP.
	  DataProvider = DP;

	  //------------ LCZ Lines Calculation -----------
	  
      var A = 1 * ATR(30); A.Name = "A";
      // TR is a 60-bar average of the 30-bar ATR and is the unit width for every band. If TR is 2,
      // UB1 sits 3.236 above Base.
      var TR = MA(A, 60); TR.Name = "TR";
      // Typical price averaged over BBN bars and shifted back one bar, so bar i uses data only up
      // to bar i-1. The second Name assignment replaces "MID" with "Base".
      var Base = REF ( MA( ( H + L + C) / 3, BBN ),1); Base.Name = "MID"; Base.SetAttrs( "Width3,ColorBlue"); Base.Name = "Base";
	  
      // The bands are symmetric about Base. With Base 100 and TR 2, UB1 to UB4 are 103.236,
      // 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them below 100.
      var UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs( "width2,ColorOrange" ); SETTEXTVISIBLE(UB1,false); 
	  // Base itself is not returned, so UB0 is the series that plots the centre, under the name
	  // "Cen".
	  var UB0 = Base.Clone(); UB0.Name = "Cen"; UB0.SetAttrs( "Width3,ColorBlue" ); SETTEXTVISIBLE(UB0,false); 
	  
      var UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs( "width2,ColorGray" ); SETTEXTVISIBLE(UB2,false); 
      var UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs( "width2,ColorOrange" ); SETTEXTVISIBLE(UB3,false); 
      var UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs( "width2,colorGray" ); SETTEXTVISIBLE(UB4,false); 
	  
      var LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs( "width2,ColorOrange" ); SETTEXTVISIBLE(LB1,false); 
      var LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs( "width2,ColorGray" ); SETTEXTVISIBLE(LB2,false); 
      var LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs( "width2,ColorOrange" ); SETTEXTVISIBLE(LB3,false); 
      var LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs( "width2,ColorGray" ); SETTEXTVISIBLE(LB4,false); 

	  //------------ Icchimoku _ Lines Calculation -----------
	  
	  var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs ("ColorCyan");
	  // Midpoint of the highest high and the lowest low over KIJUNPERIOD bars. With a high of 110
	  // and a low of 90, Kijun is 100. Tenkan is built the same way over TENKANPERIOD.
	  var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs ("ColorMagenta");
      // When CHIKOU_PLT is 0, the whole series is NaN and nothing draws. Otherwise the close is
      // taken with a negative offset, the opposite sign to the Senkou shifts below.
      var Chikou= IF(CHIKOU_PLT==0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs ("ColorBlack");
      SETTEXTVISIBLE(Tenkan, false);
      SETTEXTVISIBLE(Kijun, false);
      SETTEXTVISIBLE(Chikou, false);

      // Mn and Mx are the lower and higher of Tenkan and Kijun on each bar. They bound the FLC1
      // and FLC2 fills and set the thresholds for colouring mode 3.
      var Mn = MIN(new[] {Tenkan, Kijun} ); Mn.Name = "MnTK";
      var Mx = MAX(new[] {Tenkan, Kijun} ); Mx.Name = "MxTK";

      var TkjBL = (Tenkan >= Kijun); TkjBL.Name = "BLTK";
      var TkjBR = (Tenkan < Kijun); TkjBR.Name = "BRTK";
	  
	  // Each bar shows the Tenkan/Kijun average from KIJUNPERIOD bars earlier. With the default of
	  // 26, bar 30 shows the value from bar 4.
	  var SenkouA = REF((Tenkan+Kijun)/2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs ("colorBlue");
	  // The same midpoint rule as Kijun, but over twice KIJUNPERIOD (52 by default), then shifted
	  // by KIJUNPERIOD like SenkouA.
	  var SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD) ; SenkouB.Name="SenkouB"; SenkouB.SetAttrs ("Colorred");
      SETTEXTVISIBLE( SenkouA, false);
      SETTEXTVISIBLE( SenkouB, false);

      var MnSAB = MIN(new[] {SenkouA, SenkouB} ); MnSAB.Name = "MnSAB";
      var MxSAB = MAX(new[] {SenkouA, SenkouB} ); MxSAB.Name = "MxSAB";

      var SABL = (SenkouA >= SenkouB); SABL.Name = "BLSAB";
      var SABR = (SenkouA < SenkouB); SABR.Name = "BRSAB";
	  

      // FLC1 fills only on bars where both Tenkan and Kijun lie above the whole SenkouA/SenkouB
      // range. FLC2 covers the mirror case, where both lie below it.
      var FLC1 = FILLRGN ( (Mn>MxSAB), Mn, MxSAB ); FLC1.SetAttrs("Brush#307FFF00");
      var FLC2 = FILLRGN ( (Mx<MnSAB), Mx, MnSAB ); FLC2.SetAttrs("Brush#30F4A460"); // Sandybrown
      // FLC3 and FLC4 fill between the same two lines under opposite strict conditions, so on bars
      // where SenkouA equals SenkouB neither fills. FLC5 and FLC6 work the same way for Tenkan and
      // Kijun.
      var FLC3 = FILLRGN ((SenkouA > SenkouB), SenkouA, SenkouB); FLC3.SetAttrs("Brush#300000FF"); // Transparent Brush Blue
      var FLC4 = FILLRGN ((SenkouB > SenkouA), SenkouA, SenkouB); FLC4.SetAttrs("Brush#30FF0000"); // Transparent Brush red
      var FLC5 = FILLRGN ((Tenkan > Kijun), Tenkan, Kijun); FLC5.SetAttrs("Brush#3500FFFF"); // Transparent Brush cyan
      var FLC6 = FILLRGN ((Kijun > Tenkan), Tenkan, Kijun); FLC6.SetAttrs("Brush#30FF00FF"); // Transparent Brush magenta

	  //------------ WD_PL60 Lines Calculation -----------

	  var DD = REF (MA((H + L + C) /3, 3), 1); DD.Name="DD"; DD.SetAttrs ("Width2,ColorDarkGreen" ); SETTEXTVISIBLE(DD, false);
	  // DD1 is DD one bar earlier, so it is a 3-bar typical-price average lagged two bars in
	  // total.
	  var DD1 = REF (DD, 1); DD1.Name="DD1"; DD1.SetAttrs ("Width2,ColorDarkGreen" ); SETTEXTVISIBLE(DD1, false);
	  // WD is the 15-bar counterpart of DD and carries the same one-bar shift.
	  var WD = REF (MA((H + L + C) /3, 15), 1); WD.Name="WD"; WD.SetAttrs ("Width3,ColorRed"); SETTEXTVISIBLE(WD, false);

      // PLmn1 and PLmx1 bound the DD/DD1 band that colouring mode 2 compares the close against.
      var PLmx1 = MAX(new[] {DD, DD1} ); PLmx1.Name = "PLmx";
      var PLmn1 = MIN(new[] {DD, DD1} ); PLmn1.Name = "PLmn";

      // The conditions are strict, so on bars where DD equals DD1 neither fill draws.
      var FLC51 = FILLRGN ((DD>DD1), DD, DD1); FLC51.SetAttrs("Brush#5000FF00"); // Transparent Brush Green
      var FLC52 = FILLRGN ((DD<DD1), DD, DD1); FLC52.SetAttrs("Brush#80008000"); // Transparent Brush Green

	  //-------------------- AA_PL_120 ----------------

      var Ost  = MA((H+L)/2,10)-MA((H+L)/2,70)-MA( MA((H+L)/2,10)-MA((H+L)/2,70), 10); Ost.Name = "Ost";
      // Ost is the gap between the 10-bar and 70-bar averages of median price, minus that gap's
      // own 10-bar average. Con1 and Con2 split on its sign, and Con3 and Con4 on its change from
      // the previous bar.
      var Con1 = Ost >=0; Con1.Name = "Con1";
      var Con2 = Ost < 0; Con2.Name = "Con2";
      var Con3 = (Ost  >REF(Ost,1)); Con3.Name = "Con3";
      var Con4 = (Ost < REF(Ost,1)); Con4.Name = "Con4";
      
      // Each flag series is 1 or NaN. When Ost equals its previous value, neither Con3 nor Con4
      // holds, so all four series are NaN on that bar and no mode 1 bar is drawn.
      var BullRise = IF ( Con1 & Con3, 1, double.NaN); BullRise.Name = "BullRise"; BullRise.SetAttrs ("partline,Width2,ColorLime");
      var BullFall = IF ( Con1 & Con4, 1, double.NaN); BullFall.Name = "BullFall"; BullFall.SetAttrs ("partline,Width2,ColorGreen");
      var BearFall = IF ( Con2 & Con4, 1, double.NaN); BearFall.Name = "BearFall"; BearFall.SetAttrs ("partline,Width2,ColorDarkRed");
      var BearRise = IF ( Con2 & Con3, 1, double.NaN); BearRise.Name = "BearRise"; BearRise.SetAttrs ("partline,Width2,ColorRed");

      // Closeup and CloseDn are complementary; an unchanged close counts as up.
      var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
      var CloseDn = CLOSE <  REF(CLOSE, 1); CloseDn.Name = "CloseDn";

      // DALDARA picks the colouring mode: 1 for oscillator state, 2 for position against the DD/DD1
      // range and 3 for position against Tenkan/Kijun. Any other value, including the default
      // range minimum of 0, leaves every AA series NaN. Within each mode, Closeup gives the
      // white-brush hollow bar and CloseDn gives the filled bar.
      var AA1 = IF ( DALDARA == 1 & BullFall==1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
      var AA2 = IF ( DALDARA == 1 & BullFall==1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs ("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
      var AA3 = IF ( DALDARA == 1 & BullRise==1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORLime");
      var AA4 = IF ( DALDARA == 1 & BullRise==1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs ("width2,MONOSTOCK,BRUSHLime,COLORLime");
      var AA5 = IF ( DALDARA == 1 & BearFall==1 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
      var AA6 = IF ( DALDARA == 1 & BearFall==1 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs ("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
      var AA7 = IF ( DALDARA == 1 & BearRise==1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA8 = IF ( DALDARA == 1 & BearRise==1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");

      // In mode 2, a close exactly on PLmn1, below PLmx1, is gold.
      var AA9 = IF ( DALDARA == 2 & CLOSE < PLmn1  & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA10 = IF ( DALDARA == 2 & CLOSE < PLmn1 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
      // Together with AA9 and AA10, these tests cover every close in mode 2. When DD equals DD1,
      // PLmn1 equals PLmx1, the gold range below is empty, and bars are only red or blue.
      var AA11 = IF ( DALDARA == 2 & CLOSE >= PLmx1 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA12 = IF ( DALDARA == 2 & CLOSE >= PLmx1 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      var AA13 = IF ( DALDARA == 2 & CLOSE >= PLmn1 & CLOSE < PLmx1 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA14 = IF ( DALDARA == 2 & CLOSE >= PLmn1 & CLOSE < PLmx1 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // Mode 3 has the same rule when a close equals Mn but is below Mx. When Tenkan equals
      // Kijun, a close at that value falls in the AA17 and AA18 branch, because that test is >=.
      var AA15 = IF ( DALDARA == 3 & CLOSE < Mn  & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORRed");
      var AA16 = IF ( DALDARA == 3 & CLOSE < Mn & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs ("width2,MONOSTOCK,BRUSHRed,COLORRed");
      var AA17 = IF ( DALDARA == 3 & CLOSE >= Mx & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
      var AA18 = IF ( DALDARA == 3 & CLOSE >= Mx & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs ("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
      var AA19 = IF ( DALDARA == 3 & CLOSE >= Mn & CLOSE < Mx & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs ("width2,MONOSTOCK,BRUSHWhite,COLORGold");
      var AA20 = IF ( DALDARA == 3 & CLOSE >= Mn & CLOSE < Mx & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs ("width2,MONOSTOCK,BRUSHGold,COLORGold");

      // Hides the value text of all twenty bar-colouring series.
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
      SETTEXTVISIBLE(AA17, false);
      SETTEXTVISIBLE(AA18, false);
      SETTEXTVISIBLE(AA19, false);
      SETTEXTVISIBLE(AA20, false);

//    Default Result
      return new FormulaPackage( new [] {UB4, UB3, UB2, UB1, UB0, LB1, LB2, LB3, LB4,
							  Tenkan, Kijun, Chikou, 
							  SenkouA, SenkouB, FLC1, FLC2, FLC3, FLC4, FLC5, FLC6,
                              DD, DD1, WD, FLC51, FLC52,
                              AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
                              AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20 }, "" );

    }

    /// <summary>
    /// A fixed display name that does not depend on the class name or on any parameter.
    /// </summary>
    public override string LongName
    {
	  get { return "Clouds"; }
    }

    public override string Description
    {

	  // An empty description string.
	  get { return ""; }
	}
  }
}
