/*
 * Builds a price-chart overlay from bar data in one pass of Run. Ten close-in-range series, over
 * windows 3 to 233, are smoothed twice and blended with weights 1 to 10 into OST. OST then chooses
 * between two families of levels offset by AVTR and SD, which are drawn as lines with shaded bands
 * between them. Run also builds deviation bands around a shifted typical-price average, a two-line
 * pivot zone and Tenkan/Kijun midlines. One of three colouring modes, chosen by DALDARA, then
 * marks each bar red, blue or gold. Each series is built from earlier ones, so the statement order
 * in Run matters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class DALDARA_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops_PL_Dots : FormulaBase
	{
	  /// <summary>
	  /// BBN is the window for MID and for the STDP bands, and PZ1 and PZ2 are the multipliers of
	  /// the inner and outer bands.
	  /// </summary>
	  public double BBN;
	  public double PZ1;
	  public double PZ2;
	  /// <summary>
	  /// TENKANPERIOD and KIJUNPERIOD size the Tenkan and Kijun windows; KIJUNPERIOD is also the
	  /// negated REF shift for Chikou, which CHIKOU_PLT equal to 0 blanks to NaN.
	  /// </summary>
	  public double TENKANPERIOD;
	  public double KIJUNPERIOD;
	  public double CHIKOU_PLT;
	  /// <summary>
	  /// Compared with 1, 2 and 3 to choose which AA series can hold STOCK.
	  /// </summary>
	  public double DALDARA;
	  public DALDARA_HK_Cycles_3_5_8_13_21_34_55_89_144_233_w_Dev_Stops_PL_Dots()
	  {
	    // Parameter names match the fields apart from letter case, for example Pz1 and PZ1.
	    AddParam("BBN", "60","10","100","",default(FormulaParamType));
	    AddParam("Pz1", "1",".8","3","",default(FormulaParamType));
	    AddParam("Pz2", "2","1.8","4","",default(FormulaParamType));
	    AddParam("TenkanPeriod", "9","0","100","",default(FormulaParamType));
	    AddParam("KijunPeriod", "26","0","100","",default(FormulaParamType));
	    AddParam("Chikou_Plt", "0","0","1","",default(FormulaParamType));
	    AddParam("DALDARA", "1","0","3","",default(FormulaParamType));
	  }
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
	// Each Pn divides the close minus the n-bar LLV of lows by the HHV-to-LLV span and applies a
	// 3-bar EMA; the IF puts 1 in the divisor when HHV does not exceed LLV, so a flat window never
	// divides by zero. The windows 3, 5, 8 … 233 each equal the sum of the two before.
	var P0 = EMA( (C-LLV(L,3))/IF(HHV(H,3)>LLV(L,3),HHV(H,3)-LLV(L,3),(FormulaData)1),3 );
	P0.Name="P0";
	var P1 = EMA( (C-LLV(L,5))/IF(HHV(H,5)>LLV(L,5),HHV(H,5)-LLV(L,5),(FormulaData)1),3 );
	P1.Name="P1";
	var P2 = EMA( (C-LLV(L,8))/IF(HHV(H,8)>LLV(L,8),HHV(H,8)-LLV(L,8),(FormulaData)1),3 );
	P2.Name="P2";
	var P3 = EMA( (C-LLV(L,13))/IF(HHV(H,13)>LLV(L,13),HHV(H,13)-LLV(L,13),(FormulaData)1),3 );
	P3.Name="P3";
	var P4 = EMA( (C-LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3 );
	P4.Name="P4";
	var P5 = EMA( (C-LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3 );
	P5.Name="P5";
	var P6 = EMA( (C-LLV(L,55))/IF(HHV(H,55)>LLV(L,55),HHV(H,55)-LLV(L,55),(FormulaData)1),3 );
	P6.Name="P6";
	var P7 = EMA( (C-LLV(L,89))/IF(HHV(H,89)>LLV(L,89),HHV(H,89)-LLV(L,89),(FormulaData)1),3 );
	P7.Name="P7";
	var P8 = EMA( (C-LLV(L,144))/IF(HHV(H,144)>LLV(L,144),HHV(H,144)-LLV(L,144),(FormulaData)1),3 );
	P8.Name="P8";
	var P9 = EMA( (C-LLV(L,233))/IF(HHV(H,233)>LLV(L,233),HHV(H,233)-LLV(L,233),(FormulaData)1),3 );
	P9.Name="P9";
		// Each An normalises Pn against its own LLV and HHV over the same window length as Pn,
		// then smooths the result with a 3-bar EMA.
		var A0 = EMA( (P0-LLV(P0,3))/(HHV(P0,3)-LLV(P0,3)),3 );
	A0.Name="A0";
	var A1 = EMA( (P1-LLV(P1,5))/(HHV(P1,5)-LLV(P1,5)),3 );
	A1.Name="A1";
	var A2 = EMA( (P2-LLV(P2,8))/(HHV(P2,8)-LLV(P2,8)),3 );
	A2.Name="A2";
	var A3 = EMA( (P3-LLV(P3,13))/(HHV(P3,13)-LLV(P3,13)),3 );
	A3.Name="A3";
	var A4 = EMA( (P4-LLV(P4,21))/(HHV(P4,21)-LLV(P4,21)),3 );
	A4.Name="A4";
	var A5 = EMA( (P5-LLV(P5,34))/(HHV(P5,34)-LLV(P5,34)),3 );
	A5.Name="A5";
	var A6 = EMA( (P6-LLV(P6,55))/(HHV(P6,55)-LLV(P6,55)),3 );
	A6.Name="A6";
	var A7 = EMA( (P7-LLV(P7,89))/(HHV(P7,89)-LLV(P7,89)),3 );
	A7.Name="A7";
	var A8 = EMA( (P8-LLV(P8,144))/(HHV(P8,144)-LLV(P8,144)),3 );
	A8.Name="A8";
	var A9 = EMA( (P9-LLV(P9,233))/(HHV(P9,233)-LLV(P9,233)),3 );
	A9.Name="A9";
		// The weights 1 to 10 sum to 55, so the division gives a weighted mean that favours the
		// longer windows. For example, if every An is 0.5 the sum is 27.5, 27.5/55 = 0.5, and the
		// two MA passes leave a constant unchanged, so OST is 50, exactly the Val threshold.
		var OST = MA(MA( (A0+A1*2+A2*3+A3*4+A4*5+A5*6+A6*7+A7*8+A8*9+A9*10)/55,2),2)*100;
	OST.Name="OST";
	OST.SetAttrs("ColorBlue");
	// Signal is OST with one more 2-bar MA; mode 1 colours bars by comparing the two.
	var Signal = MA(OST,2);
	Signal.Name="Signal";
	Signal.SetAttrs("width2,ColorBlue");
	// AVTR and SD are the 20-bar MA and STD of the two-bar HHV-minus-LLV range, and each level
	// below shifts price by AVTR plus a multiple of SD from -3 to +3.
	var AVTR = MA(HHV(H,2)-LLV(L,2),20);
	AVTR.Name="AVTR";
	var SD = STD(HHV(H,2)-LLV(L,2),20);
	SD.Name="SD";
	// BLVk takes the 20-bar HHV of H minus the offset and BrVk the LLV of L plus it; index 7 has
	// the largest offset AVTR+3*SD, index 1 the smallest AVTR-3*SD, and index 4 uses AVTR alone.
	var BLV7 = HHV(H-AVTR-3*SD,20);
	BLV7.Name="BLV7";
	var BrV7 = LLV(L+AVTR+3*SD,20);
	BrV7.Name="BrV7";
	var BLV6 = HHV(H-AVTR-2*SD,20);
	BLV6.Name="BLV6";
	var BrV6 = LLV(L+AVTR+2*SD,20);
	BrV6.Name="BrV6";
	var BLV5 = HHV(H-AVTR-SD,20);
	BLV5.Name="BLV5";
	var BrV5 = LLV(L+AVTR+SD,20);
	BrV5.Name="BrV5";
	var BLV4 = HHV(H-AVTR,20);
	BLV4.Name="BLV4";
	var BrV4 = LLV(L+AVTR,20);
	BrV4.Name="BrV4";
	var BLV3 = HHV(H-AVTR+SD,20);
	BLV3.Name="BLV3";
	var BrV3 = LLV(L+AVTR-SD,20);
	BrV3.Name="BrV3";
	var BLV2 = HHV(H-AVTR+2*SD,20);
	BLV2.Name="BLV2";
	var BrV2 = LLV(L+AVTR-2*SD,20);
	BrV2.Name="BrV2";
	var BLV1 = HHV(H-AVTR+3*SD,20);
	BLV1.Name="BLV1";
	var BrV1 = LLV(L+AVTR-3*SD,20);
	BrV1.Name="BrV1";
		// All seven Val lines switch family on the same bar, when OST crosses 50; an OST of
		// exactly 50 takes the BLV side.
		var Val7 = IF(OST>=50, BLV7, BrV7);
	Val7.Name="Val7";
	Val7.SetAttrs("ColorBlack");
	var Val6 = IF(OST>=50, BLV6, BrV6);
	Val6.Name="Val6";
	Val6.SetAttrs("ColorBlue");
	var Val5 = IF(OST>=50, BLV5, BrV5);
	Val5.Name="Val5";
	Val5.SetAttrs("ColorCyan");
	var Val4 = IF(OST>=50, BLV4, BrV4);
	Val4.Name="Val4";
	Val4.SetAttrs("ColorRed");
	var Val3 = IF(OST>=50, BLV3, BrV3);
	Val3.Name="Val3";
	Val3.SetAttrs("ColorGreen");
	var Val2 = IF(OST>=50, BLV2, BrV2);
	Val2.Name="Val2";
	Val2.SetAttrs("ColorLime");
	var Val1 = IF(OST>=50, BLV1, BrV1);
	Val1.Name="Val1";
	Val1.SetAttrs("ColorGold");
	// F0 to F5 use the constant condition 1, unlike F6 and F7, whose conditions change from bar to
	// bar.
	var F0 = FILLRGN(1,Val1,Val2);
	F0.SetAttrs("Brush#45FFD700");
	var F1 = FILLRGN(1,Val2,Val3);
	F1.SetAttrs("Brush#55ADFF2F");
	var F2 = FILLRGN(1,Val3,Val4);
	F2.SetAttrs("Brush#35008000");
	var F3 = FILLRGN(1,Val4,Val5);
	F3.SetAttrs("Brush#30FF0000");
	var F4 = FILLRGN(1,Val5,Val6);
	F4.SetAttrs("Brush#2000FFFF");
	var F5 = FILLRGN(1,Val6,Val7);
	F5.SetAttrs("Brush#30D3D3D3");
		// Only the average is shifted back a bar by REF; the STDP of CLOSE in the bands is not. HL
		// and LL sit PZ1 times STDP from MID, and HL2 and LL2 sit PZ2 times STDP.
		var MID = REF(MA((H+L+C)/3,BBN),1);
	MID.Name="MID";
	MID.SetAttrs("Width3,ColorBlue");
	var HL = MID+PZ1*STDP(CLOSE,BBN);
	HL.Name="HL";
	HL.SetAttrs("Width2,ColorBlack");
	var LL = MID-PZ1*STDP(CLOSE,BBN);
	LL.Name="LL";
	LL.SetAttrs("Width2,ColorBlack");
	var HL2 = MID+PZ2*STDP(CLOSE,BBN);
	HL2.Name="HL2";
	HL2.SetAttrs("Width2,ColorBlack");
	var LL2 = MID-PZ2*STDP(CLOSE,BBN);
	LL2.Name="LL2";
	LL2.SetAttrs("Width2,ColorBlack");
	SETTEXTVISIBLE(MID,false);
	SETTEXTVISIBLE(HL,false);
	SETTEXTVISIBLE(LL,false);
	SETTEXTVISIBLE(HL2,false);
	SETTEXTVISIBLE(LL2,false);
	// Tenkan and Kijun are each the midpoint of the HHV of highs and the LLV of lows over their
	// period.
	var Tenkan = ( HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
	Tenkan.Name="Tenkan";
	Tenkan.SetAttrs("ColorCyan");
	var Kijun = ( HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
	Kijun.Name="Kijun";
	Kijun.SetAttrs("ColorMagenta");
	// The negative offset makes REF read the close KIJUNPERIOD bars later than the current bar.
	var Chikou =IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD));
	Chikou.Name="Chikou";
	Chikou.SetAttrs("ColorBlack");
	// MnTK and MxTK bound the mode 3 gold zone. When Tenkan equals Kijun the zone is empty, so a
	// bar is red below that value and blue at or above it.
	var MnTK = MIN(Tenkan, Kijun);
	MnTK.Name="MnTK";
	var MxTK = MAX(Tenkan, Kijun);
	MxTK.Name="MxTK";
	var BLTK = Tenkan>=Kijun;
	BLTK.Name="BLTK";
	var BRTK = Tenkan<Kijun;
	BRTK.Name="BRTK";
		// DD is the prior bar's 3-bar typical-price average and DD1 one bar earlier; their max and
		// min form the pivot zone for DALDARA mode 2.
		var DD = REF(MA((H+L+C)/3,3),1);
	DD.Name="DD";
	DD.SetAttrs("Width2,ColorDarkGreen");
	var DD1 = REF(DD,1);
	DD1.Name="DD1";
	DD1.SetAttrs("Width2,ColorDarkGreen");
	// WD is the 15-bar counterpart of DD; it is drawn but no colouring rule reads it.
	var WD = REF(MA((H+L+C)/3,15),1);
	WD.Name="WD";
	WD.SetAttrs("Width3,ColorRed");
	// As with MnTK and MxTK, DD equal to DD1 leaves no gold zone in mode 2.
	var PLmx = MAX(DD, DD1);
	PLmx.Name="PLmx";
	var PLmn = MIN(DD, DD1);
	PLmn.Name="PLmn";
	SETTEXTVISIBLE(DD,false);
	SETTEXTVISIBLE(DD1,false);
	SETTEXTVISIBLE(WD,false);
	// On a bar where DD equals DD1, neither F6 nor F7 has a true condition.
	var F6 = FILLRGN(DD>DD1, DD, DD1);
	F6.SetAttrs("Brush#5000FF00");
	var F7 = FILLRGN(DD<DD1, DD, DD1);
	F7.SetAttrs("Brush#80008000");
		// Because of >=, an unchanged close counts as up and gets the white brush.
		var Closeup = CLOSE>=REF(CLOSE,1);
	Closeup.Name="Closeup";
	var CloseDn = CLOSE<REF(CLOSE,1);
	CloseDn.Name="CloseDn";
	// DALDARA picks one colouring mode; any value outside 1 to 3, including 0, leaves bars uncoloured.
	// In each mode red means below, blue at or above, gold inside, with a hollow body on up
	// closes.
	var AA1 = IF(DALDARA==1 & OST<Signal & Closeup, STOCK, double.NaN);
	AA1.Name="AA1";
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var AA2 = IF(DALDARA==1 & OST<Signal & CloseDn, STOCK, double.NaN);
	AA2.Name="AA2";
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA3 = IF(DALDARA==1 & OST>=Signal & Closeup, STOCK, double.NaN);
	AA3.Name="AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA4 = IF(DALDARA==1 & OST>=Signal & CloseDn, STOCK, double.NaN);
	AA4.Name="AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
	var AA5 = IF(DALDARA==2 & CLOSE<PLmn & Closeup, STOCK, double.NaN);
	AA5.Name="AA5";
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var AA6 = IF(DALDARA==2 & CLOSE<PLmn & CloseDn, STOCK, double.NaN);
	AA6.Name="AA6";
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA7 = IF(DALDARA==2 & CLOSE>=PLmx & Closeup, STOCK, double.NaN);
	AA7.Name="AA7";
	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA8 = IF(DALDARA==2 & CLOSE>=PLmx & CloseDn, STOCK, double.NaN);
	AA8.Name="AA8";
	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	// A close exactly on PLmn, below PLmx, is gold, while one exactly on PLmx is blue.
	var AA9 = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN);
	AA9.Name="AA9";
	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA10 = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN);
	AA10.Name="AA10";
	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	// Mode 3 repeats mode 2's six cases with MnTK and MxTK in place of PLmn and PLmx.
	var AA11 = IF(DALDARA==3 & CLOSE<MnTK & Closeup, STOCK, double.NaN);
	AA11.Name="AA11";
	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
	var AA12 = IF(DALDARA==3 & CLOSE<MnTK & CloseDn, STOCK, double.NaN);
	AA12.Name="AA12";
	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
	var AA13 = IF(DALDARA==3 & CLOSE>=MxTK & Closeup, STOCK, double.NaN);
	AA13.Name="AA13";
	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
	var AA14 = IF(DALDARA==3 & CLOSE>=MxTK & CloseDn, STOCK, double.NaN);
	AA14.Name="AA14";
	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
	var AA15 = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN);
	AA15.Name="AA15";
	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	var AA16 = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN);
	AA16.Name="AA16";
	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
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
	SETTEXTVISIBLE(Val7,false);
	SETTEXTVISIBLE(Val6,false);
	SETTEXTVISIBLE(Val5,false);
	SETTEXTVISIBLE(Val4,false);
	SETTEXTVISIBLE(Val3,false);
	SETTEXTVISIBLE(Val2,false);
	SETTEXTVISIBLE(Val1,false);
					
		// OST, Signal, Tenkan and Kijun are left out of this array and serve as inputs to the
		// listed series.
		return new FormulaPackage(new FormulaData[] {Val7,Val6,Val5,Val4,Val3,Val2,Val1,F0,F1,F2,F3,F4,F5,MID,HL,LL,HL2,LL2,DD,DD1,WD,F6,F7,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 }, "");
    }
   /// <summary>
   /// Title reported for this formula.
   /// </summary>
   public override string LongName { get{ return "Plot on Price"; } }
   public override string Description { get{ return "";} }  
}
}
