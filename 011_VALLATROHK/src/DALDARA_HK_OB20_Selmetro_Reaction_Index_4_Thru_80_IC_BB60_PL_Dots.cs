/*
 * Draws a price-chart overlay of bands, cloud lines and shaded regions, and colours each bar by a
 * mode chosen with the DALDARA parameter. The constructor registers the tunable parameters, and
 * Run builds every series from the bars of the supplied data provider. Run computes bands around a
 * lagged typical-price average, midpoint lines and their forward-shifted pair, and a short pivot
 * pair. It then builds twenty look-back scores, each 0 or 1, whose sum or single picks feed bar
 * colourings AA1 to AA4. Colourings AA5 to AA16 compare the close with the pivot pair or the
 * Tenkan/Kijun pair, and the selected series are returned as one package.
 */
using System;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using C = System.Double;
using static JalveVel.Edge.Scripting.FormulaBase;
#pragma warning disable CS1998 // Async method lacks 'await' operators and will run synchronously
namespace VALLATRO.HK {
 #region formula Clouds

 /// <summary>
 /// Registered under the HK category; all state is the parameter fields, which Run reads in one
 /// pass.
 /// </summary>
 [UserCategory("HK")]
 public class DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_BB60_PL_Dots : FormulaBase {
   public double BBN;	// Bollinger Band component, N
   /// <summary>
   /// Multiplier on the close's population standard deviation for the inner band pair HL and LL.
   /// </summary>
   public double P1;
   /// <summary>
   /// Multiplier for the outer band pair HL2 and LL2, whose range starts above P1's default.
   /// </summary>
   public double P2;
   public double TENKANPERIOD;	// Tenkan Period 
   public double KIJUNPERIOD;	// Kijun Period 
   /// <summary>
   /// Any value other than 0 turns the Chikou line on.
   /// </summary>
   public double CHIKOU_PLT;	// Chikou yes=1, No=0 
   /// <summary>
   /// Compared with exact whole numbers in Run, so a fractional value such as 2.5 matches no branch
   /// and no bar is coloured.
   /// </summary>
   public double DALDARA ;
   /// <summary>
   /// Each AddParam gives a name, a default, a lower and an upper bound, for example BBN defaults
   /// to 60 within 10 to 100.
   /// </summary>
   public DALDARA_HK_OB20_Selmetro_Reaction_Index_4_Thru_80_IC_BB60_PL_Dots () : base () {
     AddParam("BBN","60","10","100","",FormulaParamType.Double);
     AddParam("P1","1",".8","3","",FormulaParamType.Double);
     AddParam("P2","2","1.8","4","",FormulaParamType.Double);
     AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double);
     AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double);
     AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);
     // DALDARA selects the bar colouring: 1 uses the score trend, 2 to 21 a single length, 22 the
     // pivots, 23 the cloud lines. The range stops at 23 because no branch exists past it.
     AddParam("DALDARA","2","0","23","",FormulaParamType.Double); 
   }
   /// <summary>
   /// Builds every series from the provider in order, since later series reuse earlier ones, and
   /// returns the drawable ones.
   /// </summary>
   public override FormulaPackage Run( IDataProvider DP) {
	// Stored first so the price series used below are read from this provider.
	DataProvider = DP;
	#region CALCULATIONS
	// Average of (H+L+C)/3 over BBN bars, taken from the previous bar so the current bar does not
	// move its own centre line.
	FormulaData MID = REF(MA((H+L+C)/3,BBN),1); MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
	// Example: MID 100, STDP 2, P1 1 gives HL 102 and LL 98; with P2 2, HL2 and LL2 are 104 and
	// 96. The deviation is not lagged like MID.
	FormulaData HL = MID+P1*STDP(CLOSE,BBN); HL.Name="HL";HL.SetAttrs("Width2,ColorBlack");
	FormulaData LL = MID-P1*STDP(CLOSE,BBN); LL.Name="LL"; LL.SetAttrs("Width2,ColorBlack");
	FormulaData HL2 = MID+P2*STDP(CLOSE,BBN); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
	FormulaData LL2 = MID-P2*STDP(CLOSE,BBN); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
	// Hides the value labels of the band lines while still drawing them.
	SETTEXTVISIBLE(MID,false);
	SETTEXTVISIBLE(HL,false);
	SETTEXTVISIBLE(LL,false);
	SETTEXTVISIBLE(HL2,false);
	SETTEXTVISIBLE(LL2,false);
	// Midpoint of the highest high and lowest low over TENKANPERIOD bars; a high of 110 and a low
	// of 100 give 105.
	FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
	FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
	// When hidden the whole series is NaN; otherwise the negative shift puts at each bar the close
	// from KIJUNPERIOD bars later.
	FormulaData Chikou = IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");

	// Per-bar lower and upper of Tenkan and Kijun, used by the fills and by colouring mode 23.
	FormulaData MnTK = MIN(new FormulaData[2]{Tenkan,Kijun}); MnTK.Name="MnTK";
	FormulaData MxTK = MAX(new FormulaData[2]{Tenkan,Kijun}); MxTK.Name="MxTK";
	var BLTK = (Tenkan>=Kijun); BLTK.Name="BLTK";
	var BRTK = (Tenkan<Kijun); BRTK.Name = "BRTK";
	// Shifted by KIJUNPERIOD, so each bar holds the Tenkan/Kijun midpoint from 26 bars earlier
	// with the default period.
	FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name = "SenkouA";SenkouA.SetAttrs("colorBlue");
	// Uses a range twice the Kijun period, 52 bars by default, then the same 26-bar shift as
	// SenkouA.
	FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
	// Lower and upper of the two shifted lines per bar; the upper is the cloud top used by the
	// fill of Tenkan and Kijun above it.
	FormulaData MnSAB = MIN(new FormulaData[2]{SenkouA,SenkouB}); MnSAB.Name="MnSAB";
	FormulaData MxSAB = MAX(new FormulaData[2]{SenkouA,SenkouB}); MxSAB.Name="MxSAB";
	var BLSAB = (SenkouA>=SenkouB); BLSAB.Name = "BLSAB"; 
	var BRSAB = (SenkouA<SenkouB); BRSAB.Name = "BRSAB";
	// Shades only where the lower of Tenkan and Kijun is above the cloud top, so both lines sit
	// above the cloud.
	FormulaData uswh = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);uswh.SetAttrs("Brush#307FFF00");
	// Mirror of the fill above: both lines sit below the cloud bottom.
	FormulaData dswh = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);dswh.SetAttrs("Brush#30F4A460");
	// Two fills with opposite conditions, so at most one shades each bar, and neither shades when
	// the lines are equal.
	FormulaData grnwh = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);grnwh.SetAttrs("Brush#300000FF");
	FormulaData redwh = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);redwh.SetAttrs("Brush#30FF0000");
	// Shades between Tenkan and Kijun by which is higher; the pair below does the same when Kijun
	// is higher.
	FormulaData gry = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);gry.SetAttrs("Brush#3500FFFF");

	FormulaData blk = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
	blk.SetAttrs("Brush#30FF00FF");
	SETTEXTVISIBLE(Tenkan,false);
	SETTEXTVISIBLE(Kijun,false);
	SETTEXTVISIBLE(Chikou,false);
	SETTEXTVISIBLE(SenkouA,false);
	SETTEXTVISIBLE(SenkouB,false);

	// Three-bar typical-price average taken from the previous bar; DD1 is the same line one bar
	// further back.
	var DD = REF(MA((H+L+C)/3,3),1); DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
	var DD1 = REF(DD,1);DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
	// Fifteen-bar version of DD, lagged one bar like DD.
	var WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
	// PLmx and PLmn bound the band between DD and DD1 and are used only by colouring mode 22.
	var PLmx = MAX(new FormulaData[2]{DD,DD1}); PLmx.Name="PLmx"; 
	var PLmn = MIN(new FormulaData[2]{DD,DD1}); PLmn.Name="PLmn";
	SETTEXTVISIBLE(DD,false);
	SETTEXTVISIBLE(DD1,false);
	SETTEXTVISIBLE(WD,false);
	// Shades between DD and DD1 with a different brush when DD rises or falls; equal values shade
	// neither.
	FormulaData LTQN = FILLRGN(DD>DD1,DD,DD1);LTQN.SetAttrs("Brush#5000FF00");
	FormulaData LTQF = FILLRGN(DD<DD1,DD,DD1);LTQF.SetAttrs("Brush#80008000");
	// Range ratio divided by volume ratio, times the 4-bar close change; the score is 1 when the
	// product is zero or more. Example: ratios 1.2 and 0.8 and a change of +5 give 7.5, so A1 is
	// 1.
	var A1 = IF((H-L) / EMA((H-L),4) /(V/EMA(V,4)) * (C-REF(C,4)) >= 0, 1, 0); A1.Name="A1"; 
	// Lengths step by 4, from 4 to 80, so A1 to A20 cover twenty look-backs; changing one step
	// shifts which DALDARA value picks which length.
	var A2 =IF((H-L) / EMA((H-L),8) /(V/EMA(V,8)) * (C-REF(C,8)) >= 0, 1, 0); A2.Name="A2";
	var A3 =IF((H-L) / EMA((H-L),12) /(V/EMA(V,12)) * (C-REF(C,12)) >= 0, 1, 0); A3.Name="A3";
	var A4 =IF((H-L) / EMA((H-L),16) /(V/EMA(V,16)) * (C-REF(C,16)) >= 0, 1, 0); A4.Name="A4";
	var A5 =IF((H-L) / EMA((H-L),20) /(V/EMA(V,20)) * (C-REF(C,20)) >= 0, 1, 0); A5.Name="A5";
	var A6 =IF((H-L) / EMA((H-L),24) /(V/EMA(V,24)) * (C-REF(C,24)) >= 0, 1, 0); A6.Name="A6";
	var A7 =IF((H-L) / EMA((H-L),28) /(V/EMA(V,28)) * (C-REF(C,28)) >= 0, 1, 0); A7.Name="A7";
	var A8 =IF((H-L) / EMA((H-L),32) /(V/EMA(V,32)) * (C-REF(C,32)) >= 0, 1, 0); A8.Name="A8";
	var A9 =IF((H-L) / EMA((H-L),36) /(V/EMA(V,36)) * (C-REF(C,36)) >= 0, 1, 0); A9.Name="A9";
	var A10 =IF((H-L) / EMA((H-L),40) /(V/EMA(V,40)) * (C-REF(C,40)) >= 0, 1, 0); A10.Name="A10";
	var A11 =IF((H-L) / EMA((H-L),44) /(V/EMA(V,44)) * (C-REF(C,44)) >= 0, 1, 0); A11.Name="A11";
	var A12 =IF((H-L) / EMA((H-L),48) /(V/EMA(V,48)) * (C-REF(C,48)) >= 0, 1, 0); A12.Name="A12";
	var A13 =IF((H-L) / EMA((H-L),52) /(V/EMA(V,52)) * (C-REF(C,52)) >= 0, 1, 0); A13.Name="A13";
	var A14 =IF((H-L) / EMA((H-L),56) /(V/EMA(V,56)) * (C-REF(C,56)) >= 0, 1, 0); A14.Name="A14";
	var A15 =IF((H-L) / EMA((H-L),60) /(V/EMA(V,60)) * (C-REF(C,60)) >= 0, 1, 0); A15.Name="A15";
	var A16 =IF((H-L) / EMA((H-L),64) /(V/EMA(V,64)) * (C-REF(C,64)) >= 0, 1, 0); A16.Name="A16";
	var A17 =IF((H-L) / EMA((H-L),68) /(V/EMA(V,68)) * (C-REF(C,68)) >= 0, 1, 0); A17.Name="A17";
	var A18 =IF((H-L) / EMA((H-L),72) /(V/EMA(V,72)) * (C-REF(C,72)) >= 0, 1, 0); A18.Name="A18";
	var A19 =IF((H-L) / EMA((H-L),76) /(V/EMA(V,76)) * (C-REF(C,76)) >= 0, 1, 0); A19.Name="A19";
	// The longest look-back, needing 80 earlier bars before its close change exists.
	var A20 =IF((H-L) / EMA((H-L),80) /(V/EMA(V,80)) * (C-REF(C,80)) >= 0, 1, 0); A20.Name="A20";
	// Ranges from 0 to 20; for example 13 lengths scoring 1 give 13. It feeds only colouring mode
	// 1.
	FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
	FormulaData   TotalA = MA( Total,5); TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed"); 
	// A flat close counts as up, and CloseDn is its exact complement.
	FormulaData  Closeup = CLOSE >= REF(CLOSE,1); Closeup.Name="Closeup"; 
	FormulaData CloseDn = CLOSE < REF(CLOSE,1); CloseDn.Name="CloseDn"; 

         // Up-bar colouring when the score is falling or the chosen length reads 0; with AA2 it
         // splits bars by Closeup/CloseDn, so each bar lands in at most one of the pair. DALDARA 1
         // compares Total with the previous bar, DALDARA 2 to 21 test A1 to A20 in turn (DALDARA 2 uses
         // A1, DALDARA 21 uses A20); any other DALDARA gives NaN, leaving the bar uncoloured here.
         FormulaData		 AA1	= IF((DALDARA==1 & Total<REF(Total,1)&  Closeup),STOCK,
      	         	        IF((DALDARA==2 & A1==0& Closeup ),STOCK,
			IF((DALDARA==3 & A2==0& Closeup ),STOCK,
			IF((DALDARA==4 & A3==0& Closeup ),STOCK,
			IF((DALDARA==5 & A4==0& Closeup ),STOCK,
			IF((DALDARA==6 & A5==0& Closeup ),STOCK,
			IF((DALDARA==7 & A6==0& Closeup ),STOCK,
			IF((DALDARA==8 & A7==0& Closeup ),STOCK,
			IF((DALDARA==9 & A8==0& Closeup ),STOCK,
			IF((DALDARA==10 & A9==0& Closeup ),STOCK,
			IF((DALDARA==11 & A10==0& Closeup ),STOCK,
			IF((DALDARA==12 & A11==0& Closeup ),STOCK,
			IF((DALDARA==13 & A12==0& Closeup ),STOCK,
			IF((DALDARA==14 & A13==0& Closeup ),STOCK,
			IF((DALDARA==15 & A14==0& Closeup ),STOCK,
			IF((DALDARA==16 & A15==0& Closeup ),STOCK,
			IF((DALDARA==17 & A16==0& Closeup ),STOCK,
			IF((DALDARA==18 & A17==0& Closeup ),STOCK,
			IF((DALDARA==19 & A18==0& Closeup ),STOCK,
			IF((DALDARA==20 & A19==0& Closeup ),STOCK,
			IF((DALDARA==21 & A20==0& Closeup ),STOCK,NaN)
))))))))))))))))))));
// Up-bar series draws a white body with a dark red outline.
AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Same selection as AA1 but for down closes, drawn with a filled dark red body.
FormulaData		 AA2	= IF((DALDARA==1 & Total<REF(Total,1)&  CloseDn),STOCK,
      	         	        IF((DALDARA==2 & A1==0& CloseDn ),STOCK,
			IF((DALDARA==3 & A2==0& CloseDn ),STOCK,
			IF((DALDARA==4 & A3==0& CloseDn ),STOCK,
			IF((DALDARA==5 & A4==0& CloseDn ),STOCK,
			IF((DALDARA==6 & A5==0& CloseDn ),STOCK,
			IF((DALDARA==7 & A6==0& CloseDn ),STOCK,
			IF((DALDARA==8 & A7==0& CloseDn ),STOCK,
			IF((DALDARA==9 & A8==0& CloseDn ),STOCK,
			IF((DALDARA==10 & A9==0& CloseDn ),STOCK,
			IF((DALDARA==11 & A10==0& CloseDn ),STOCK,
			IF((DALDARA==12 & A11==0& CloseDn ),STOCK,
			IF((DALDARA==13 & A12==0& CloseDn ),STOCK,
			IF((DALDARA==14 & A13==0& CloseDn ),STOCK,
			IF((DALDARA==15 & A14==0& CloseDn ),STOCK,
			IF((DALDARA==16 & A15==0& CloseDn ),STOCK,
			IF((DALDARA==17 & A16==0& CloseDn ),STOCK,
			IF((DALDARA==18 & A17==0& CloseDn ),STOCK,
			IF((DALDARA==19 & A18==0& CloseDn ),STOCK,
			IF((DALDARA==20 & A19==0& CloseDn ),STOCK,
			IF((DALDARA==21 & A20==0& CloseDn ),STOCK,NaN)
))))))))))))))))))));
AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// Counterpart of AA1 and AA2 for a rising or flat score (Total>=previous) or a length reading 1,
// so for DALDARA 1 to 21 every bar with a defined score falls in exactly one of AA1 to AA4.
FormulaData	 AA3	= IF((DALDARA==1 & Total>=REF(Total,1)&  Closeup),STOCK,
      	         	        IF((DALDARA==2 & A1==1& Closeup ),STOCK,
			IF((DALDARA==3 & A2==1& Closeup ),STOCK,
			IF((DALDARA==4 & A3==1& Closeup ),STOCK,
			IF((DALDARA==5 & A4==1& Closeup ),STOCK,
			IF((DALDARA==6 & A5==1& Closeup ),STOCK,
			IF((DALDARA==7 & A6==1& Closeup ),STOCK,
			IF((DALDARA==8 & A7==1& Closeup ),STOCK,
			IF((DALDARA==9 & A8==1& Closeup ),STOCK,
			IF((DALDARA==10 & A9==1& Closeup ),STOCK,
			IF((DALDARA==11 & A10==1& Closeup ),STOCK,
			IF((DALDARA==12 & A11==1& Closeup ),STOCK,
			IF((DALDARA==13 & A12==1& Closeup ),STOCK,
			IF((DALDARA==14 & A13==1& Closeup ),STOCK,
			IF((DALDARA==15 & A14==1& Closeup ),STOCK,
			IF((DALDARA==16 & A15==1& Closeup ),STOCK,
			IF((DALDARA==17 & A16==1& Closeup ),STOCK,
			IF((DALDARA==18 & A17==1& Closeup ),STOCK,
			IF((DALDARA==19 & A18==1& Closeup ),STOCK,
			IF((DALDARA==20 & A19==1& Closeup ),STOCK,
			IF((DALDARA==21 & A20==1& Closeup ),STOCK,NaN)
))))))))))))))))))));

// Up-bar colouring for a rising or flat score or a length reading 1, with a white body and blue
// outline.
AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

// Down-close partner of AA3, drawn with a filled blue body.
FormulaData	 AA4	= IF((DALDARA==1 & Total>=REF(Total,1)&  CloseDn),STOCK,
      	         	        IF((DALDARA==2 & A1==1& CloseDn ),STOCK,
			IF((DALDARA==3 & A2==1& CloseDn ),STOCK,
			IF((DALDARA==4 & A3==1& CloseDn ),STOCK,
			IF((DALDARA==5 & A4==1& CloseDn ),STOCK,
			IF((DALDARA==6 & A5==1& CloseDn ),STOCK,
			IF((DALDARA==7 & A6==1& CloseDn ),STOCK,
			IF((DALDARA==8 & A7==1& CloseDn ),STOCK,
			IF((DALDARA==9 & A8==1& CloseDn ),STOCK,
			IF((DALDARA==10 & A9==1& CloseDn ),STOCK,
			IF((DALDARA==11 & A10==1& CloseDn ),STOCK,
			IF((DALDARA==12 & A11==1& CloseDn ),STOCK,
			IF((DALDARA==13 & A12==1& CloseDn ),STOCK,
			IF((DALDARA==14 & A13==1& CloseDn ),STOCK,
			IF((DALDARA==15 & A14==1& CloseDn ),STOCK,
			IF((DALDARA==16 & A15==1& CloseDn ),STOCK,
			IF((DALDARA==17 & A16==1& CloseDn ),STOCK,
			IF((DALDARA==18 & A17==1& CloseDn ),STOCK,
			IF((DALDARA==19 & A18==1& CloseDn ),STOCK,
			IF((DALDARA==20 & A19==1& CloseDn ),STOCK,
			IF((DALDARA==21 & A20==1& CloseDn ),STOCK,NaN)
))))))))))))))))))));
AA4.Name = "AA4";  AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 22 colours by where the close sits against the pivot pair DD and DD1. A close exactly on
// PLmn, below PLmx, is gold.
FormulaData	 AA5	= IF((DALDARA==22& CLOSE< PLmn&  Closeup),STOCK,NaN);

	// Up-close bars closing below both pivot lines, white body with red outline.
	AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Down-close partner of AA5, with a filled red body.
FormulaData	 AA6	= IF((DALDARA==22& CLOSE< PLmn& CloseDn),STOCK,NaN);

	AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// When DD equals DD1 the bounds coincide, so a close lands either below (red) or on or above
// (blue) and the gold pair stays empty.
FormulaData	 AA7	= IF((DALDARA==22& CLOSE>=PLmx&  Closeup),STOCK,NaN);

	AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Down-close partner of AA7, with a filled blue body.
FormulaData	 AA8	= IF((DALDARA==22& CLOSE>=PLmx& CloseDn),STOCK,NaN);

	AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Close inside the pivot band; together with the red and blue pairs each bar in mode 22 gets
// exactly one colour.
FormulaData	 AA9	= IF((DALDARA==22& CLOSE>= PLmn& CLOSE< PLmx&  Closeup),STOCK,NaN);

	AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
// Down-close partner of AA9, with a filled gold body.
FormulaData	 AA10	= IF((DALDARA==22& CLOSE>= PLmn& CLOSE< PLmx& CloseDn),STOCK,NaN);

	AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// DALDARA 23 applies the same three-way split against the Tenkan/Kijun pair, with the same rule
// when the close equals MnTK.
FormulaData	 AA11	= IF((DALDARA==23& CLOSE< MnTK&  Closeup),STOCK,NaN);

	AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// Down-close partner of AA11, with a filled red body.
FormulaData	 AA12	= IF((DALDARA==23& CLOSE< MnTK& CloseDn),STOCK,NaN);

	AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// Close at or above the higher of Tenkan and Kijun; when the two are equal the gold pair below
// cannot match.
FormulaData	 AA13	= IF((DALDARA==23& CLOSE>=MxTK&  Closeup),STOCK,NaN);

	AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// Down-close partner of AA13, with a filled blue body.
FormulaData	 AA14	= IF((DALDARA==23& CLOSE>=MxTK& CloseDn),STOCK,NaN);

	AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Close between the two lines; one of the red, blue or gold pairs matches each bar in mode 23.
FormulaData	 AA15	= IF((DALDARA==23& CLOSE>= MnTK& CLOSE< MxTK&  Closeup),STOCK,NaN);

	AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
// Down-close partner of AA15, with a filled gold body.
FormulaData	 AA16	= IF((DALDARA==23& CLOSE>= MnTK& CLOSE< MxTK& CloseDn),STOCK,NaN);

	AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


// Labels hidden on all sixteen colouring series; inactive modes hold NaN and draw nothing.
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
	#endregion
	
	// Returns 37 series; helper series such as the A scores, Total, MnTK and PLmx are used in the
	// calculations but not returned.
	return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,uswh,dswh,grnwh,redwh,gry,blk,DD,DD1,WD,LTQN,LTQF,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, ""); 
   }
   /// <summary>
   /// Display name shown for the formula.
   /// </summary>
   public override string LongName {
     get {
       return "Clouds";
     }
   }
   /// <summary>
   /// Empty description text.
   /// </summary>
   public override string Description {
      get {
       return @"";
      }
   }
 }
 #endregion

}
