/*
 * Builds a price-overlay study from bar data with three parts: bands scaled by the average true
 * range around a doubly smoothed typical-price average, an Ichimoku set of Tenkan, Kijun, Chikou
 * and two Senkou lines with shaded regions between them, and a pair of short typical-price
 * averages with fills and bar colouring. Run reads the parameter values held in the public fields
 * and builds each series from earlier ones in order. It returns only the plotted series in one
 * package. The DALDARA field picks which bar-colouring rule is active, and on any run at most one
 * rule's series carry values; the others are NaN on every bar.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_CCI_3_Thru_60_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Window of the typical-price average behind MID; the later 60-bar smoothing of MID does
		/// not depend on it.
		/// </summary>
		public Double BBN;
		public Double P1;
		public Double P2;
		/// <summary>
		/// HHV/LLV window for the Tenkan midpoint line.
		/// </summary>
		public Double TENKANPERIOD;
		/// <summary>
		/// Used four ways in Run: the Kijun window, the Chikou shift, the lag applied to both
		/// Senkou lines, and, doubled, the SenkouB window. With 26 the SenkouB window is 52 bars,
		/// lagged 26.
		/// </summary>
		public Double KIJUNPERIOD;
		/// <summary>
		/// Only zero versus non-zero matters: zero makes Chikou NaN on every bar, and any other
		/// value plots it.
		/// </summary>
		public Double CHIKOU_PLT;
		/// <summary>
		/// Mode number read by Run: 1 to 21 drive AA1..AA4, 22 drives AA5..AA10 and 23 drives
		/// AA11..AA16. Any other value matches no test, so every AA series is NaN.
		/// </summary>
		public Double DALDARA;
		public DALDARA_HK_OB20_CCI_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
	
			this.AddParam("BBN","60","10","100","",JalveVel.Edge.Scripting.FormulaParamType.AvoidOptimization);
			this.AddParam("P1","1",".8","3","",JalveVel.Edge.Scripting.FormulaParamType.AvoidOptimization);
			this.AddParam("P2","2","1.8","4","",JalveVel.Edge.Scripting.FormulaParamType.AvoidOptimization);
			this.AddParam("TenkanPeriod","9","0","100","",JalveVel.Edge.Scripting.FormulaParamType.AvoidOptimization);
			this.AddParam("KijunPeriod","26","0","100","",JalveVel.Edge.Scripting.FormulaParamType.AvoidOptimization);
			this.AddParam("Chikou_Plt","0","0","1","",JalveVel.Edge.Scripting.FormulaParamType.AvoidOptimization);
			this.AddParam("DALDARA","2","0","23","",JalveVel.Edge.Scripting.FormulaParamType.AvoidOptimization);
							
		}
		
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
					
			// The provider passed in is stored before any price series is read below.
			this.DataProvider = DP;
	// REF by 1 means each bar's MID uses averages that end on the previous bar, so the current
	// bar's prices never move it.
	FormulaData MID = REF(MA((this.H+this.L+this.C)/3,BBN),1);
	MID.Name = "MID";
	MID.SetAttrs("Width3,ColorBlue");

	// Smooths MID again over a fixed 60 bars; this centre line anchors every band.
	FormulaData Base = MA((MID),60);
	Base.Name = "Base";

	FormulaData A = (1) * this.ATR(10);
	A.Name = "A";

	// The band unit is the 60-bar average of the 10-bar ATR, so band width changes slowly with
	// volatility.
	FormulaData TR = MA((A),60);
	TR.Name = "TR";

	// Each band is Base plus a multiple of TR. With Base 100 and TR 2: UB1 = 103.236, UB2 =
	// 105.236, UB3 = 108.5, UB4 = 113.7.
	FormulaData UB4 = Base+6.85*TR;
	UB4.Name = "UB4";
	UB4.SetAttrs("width2,colorGray");
	this.SETTEXTVISIBLE(UB4,false);

	FormulaData UB3 = Base+4.25*TR;
	UB3.Name = "UB3";
	UB3.SetAttrs("width2,ColorOrange");
	this.SETTEXTVISIBLE(UB3,false);

	FormulaData UB2 = Base+2.618*TR;
	UB2.Name = "UB2";
	UB2.SetAttrs("width2,ColorGray");
	this.SETTEXTVISIBLE(UB2,false);

	FormulaData UB1 = Base+1.618*TR;
	UB1.Name = "UB1";
	UB1.SetAttrs("width2,ColorOrange");
	this.SETTEXTVISIBLE(UB1,false);

	// Plots the same values as Base as the drawn centre line between UB1 and LB1.
	FormulaData Cen = Base.Clone();
	Cen.Name = "Cen";
	Cen.SetAttrs("Width3,ColorBlue");
	this.SETTEXTVISIBLE(Cen,false);

	// Lower bands use the same multipliers subtracted, so with Base 100 and TR 2 LB1 = 96.764 and
	// LB4 = 86.3.
	FormulaData LB1 = Base-1.618*TR;
	LB1.Name = "LB1";
	LB1.SetAttrs("width2,ColorOrange");
	this.SETTEXTVISIBLE(LB1,false);

	FormulaData LB2 = Base-2.618*TR;
	LB2.Name = "LB2";
	LB2.SetAttrs("width2,ColorGray");
	this.SETTEXTVISIBLE(LB2,false);

	FormulaData LB3 = Base-4.25*TR;
	LB3.Name = "LB3";
	LB3.SetAttrs("width2,ColorOrange");
	this.SETTEXTVISIBLE(LB3,false);

	FormulaData LB4 = Base-6.85*TR;
	LB4.Name = "LB4";
	LB4.SetAttrs("width2,ColorGray");
	this.SETTEXTVISIBLE(LB4,false);

	// Midpoint of the highest high and lowest low over the window. A 9-bar high of 110 and low of
	// 100 give Tenkan 105.
	FormulaData Tenkan = (HHV(this.H,TENKANPERIOD)+LLV(this.L,TENKANPERIOD))/2;
	Tenkan.Name = "Tenkan";
	Tenkan.SetAttrs("ColorCyan");

	FormulaData Kijun = (HHV(this.H,KIJUNPERIOD)+LLV(this.L,KIJUNPERIOD))/2;
	Kijun.Name = "Kijun";
	Kijun.SetAttrs("ColorMagenta");

	// The shift is the negated Kijun period, so the offset runs the opposite way from the positive
	// REF lags used for MID and the Senkou lines.
	FormulaData Chikou = IF((CHIKOU_PLT==0),(Double.NaN),(REF(this.C,-KIJUNPERIOD)));
	Chikou.Name = "Chikou";
	Chikou.SetAttrs("ColorBlack");

	// MnTK and MxTK bound the Tenkan/Kijun pair. They feed the cloud-gap fills below and the
	// DALDARA 23 colouring.
	FormulaData MnTK = MIN(Tenkan,Kijun);
	MnTK.Name = "MnTK";

	FormulaData MxTK = MAX(Tenkan,Kijun);
	MxTK.Name = "MxTK";

	FormulaData BLTK = (Tenkan>=Kijun);
	BLTK.Name = "BLTK";

	FormulaData BRTK = (Tenkan<Kijun);
	BRTK.Name = "BRTK";

	// The average of Tenkan and Kijun, lagged by the Kijun period.
	FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
	SenkouA.Name = "SenkouA";
	SenkouA.SetAttrs("colorBlue");

	// Same midpoint rule as Kijun but over twice the Kijun window, then lagged by the Kijun period
	// like SenkouA.
	FormulaData SenkouB = REF((HHV(this.H,2*KIJUNPERIOD)+LLV(this.L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
	SenkouB.Name = "SenkouB";
	SenkouB.SetAttrs("Colorred");

	FormulaData MnSAB = MIN(SenkouA,SenkouB);
	MnSAB.Name = "MnSAB";

	FormulaData MxSAB = MAX(SenkouA,SenkouB);
	MxSAB.Name = "MxSAB";

	FormulaData BLSAB = (SenkouA>=SenkouB);
	BLSAB.Name = "BLSAB";

	FormulaData BRSAB = (SenkouA<SenkouB);
	BRSAB.Name = "BRSAB";

	// Shades the gap only when the whole Tenkan/Kijun pair sits above the whole Senkou pair. The
	// next fill covers the opposite case, and overlapping pairs get neither.
	FormulaData C1Cloud2Clr = this.FILLRGN((MnTK>MxSAB),MnTK,MxSAB);
	C1Cloud2Clr.SetAttrs("Brush#307FFF00");

	FormulaData C1Cloud2ClrBr = this.FILLRGN((MxTK<MnSAB),MxTK,MnSAB);
	C1Cloud2ClrBr.SetAttrs("Brush#30F4A460");

	// Fills between the two Senkou lines. The two strict tests mean a bar where SenkouA equals
	// SenkouB gets no fill.
	FormulaData BullSAB = this.FILLRGN((SenkouA>SenkouB),SenkouA,SenkouB);
	BullSAB.SetAttrs("Brush#300000FF");

	FormulaData BearSAB = this.FILLRGN((SenkouB>SenkouA),SenkouA,SenkouB);
	BearSAB.SetAttrs("Brush#30FF0000");

	// Same two-fill scheme for Tenkan against Kijun; equal values leave the bar unfilled.
	FormulaData BullTK = this.FILLRGN((Tenkan>Kijun),Tenkan,Kijun);
	BullTK.SetAttrs("Brush#3500FFFF");

	FormulaData BearTK = this.FILLRGN((Kijun>Tenkan),Tenkan,Kijun);
	BearTK.SetAttrs("Brush#30FF00FF");
	this.SETTEXTVISIBLE(Tenkan,false);
	this.SETTEXTVISIBLE(Kijun,false);
	this.SETTEXTVISIBLE(Chikou,false);
	this.SETTEXTVISIBLE(SenkouA,false);
	this.SETTEXTVISIBLE(SenkouB,false);

	// Previous bar's 3-bar typical-price average; DD1 below is this line one more bar back.
	FormulaData DD = REF(MA((this.H+this.L+this.C)/3,3),1);
	DD.Name = "DD";
	DD.SetAttrs("Width2,ColorDarkGreen");

	FormulaData DD1 = REF(DD,1);
	DD1.Name = "DD1";
	DD1.SetAttrs("Width2,ColorDarkGreen");

	// Previous bar's 15-bar typical-price average, plotted only.
	FormulaData WD = REF(MA((this.H+this.L+this.C)/3,15),1);
	WD.Name = "WD";
	WD.SetAttrs("Width3,ColorRed");

	// Upper and lower of DD and DD1; the DALDARA 22 zones are cut by these two values.
	FormulaData PLmx = MAX(DD,DD1);
	PLmx.Name = "PLmx";

	FormulaData PLmn = MIN(DD,DD1);
	PLmn.Name = "PLmn";
	this.SETTEXTVISIBLE(DD,false);
	this.SETTEXTVISIBLE(DD1,false);
	this.SETTEXTVISIBLE(WD,false);

	// Fills between DD and DD1 by slope; when DD equals DD1 neither fill applies.
	FormulaData PLFillUP = FILLRGN((DD>DD1),DD,DD1);
	PLFillUP.SetAttrs("Brush#5000FF00");

	FormulaData PLFillDN = FILLRGN((DD<DD1),DD,DD1);
	PLFillDN.SetAttrs("Brush#80008000");

	// The same typical price used inline above, kept as a series for the twenty tests below.
	FormulaData TYP = ((HIGH + LOW + CLOSE) / 3);
	TYP.Name = "TYP";

	// A CCI value reduced to its sign. AVEDEV is never negative and 0.015 is positive, so where
	// the deviation is non-zero this returns 1 when TYP is at or above its n-bar average. A2..A20
	// repeat the test with windows rising by 3, up to 60.
	FormulaData A1 = IF((((TYP - MA(TYP, 3)) / (0.015 * AVEDEV(TYP, 3))) >= 0), 1, 0);
	A1.Name = "A1";

	FormulaData A2 = IF((((TYP - MA(TYP, 6)) / (0.015 * AVEDEV(TYP, 6))) >= 0), 1, 0);
	A2.Name = "A2";

	FormulaData A3 = IF((((TYP - MA(TYP, 9)) / (0.015 * AVEDEV(TYP, 9))) >= 0), 1, 0);
	A3.Name = "A3";

	FormulaData A4 = IF((((TYP - MA(TYP, 12)) / (0.015 * AVEDEV(TYP, 12))) >= 0), 1, 0);
	A4.Name = "A4";

	FormulaData A5 = IF((((TYP - MA(TYP, 15)) / (0.015 * AVEDEV(TYP, 15))) >= 0), 1, 0);
	A5.Name = "A5";

	FormulaData A6 = IF((((TYP - MA(TYP, 18)) / (0.015 * AVEDEV(TYP, 18))) >= 0), 1, 0);
	A6.Name = "A6";

	FormulaData A7 = IF((((TYP - MA(TYP, 21)) / (0.015 * AVEDEV(TYP, 21))) >= 0), 1, 0);
	A7.Name = "A7";

	FormulaData A8 = IF((((TYP - MA(TYP, 24)) / (0.015 * AVEDEV(TYP, 24))) >= 0), 1, 0);
	A8.Name = "A8";

	FormulaData A9 = IF((((TYP - MA(TYP, 27)) / (0.015 * AVEDEV(TYP, 27))) >= 0), 1, 0);
	A9.Name = "A9";

	FormulaData A10 = IF((((TYP - MA(TYP, 30)) / (0.015 * AVEDEV(TYP, 30))) >= 0), 1, 0);
	A10.Name = "A10";

	FormulaData A11 = IF((((TYP - MA(TYP, 33)) / (0.015 * AVEDEV(TYP, 33))) >= 0), 1, 0);
	A11.Name = "A11";

	FormulaData A12 = IF((((TYP - MA(TYP, 36)) / (0.015 * AVEDEV(TYP, 36))) >= 0), 1, 0);
	A12.Name = "A12";

	FormulaData A13 = IF((((TYP - MA(TYP, 39)) / (0.015 * AVEDEV(TYP, 39))) >= 0), 1, 0);
	A13.Name = "A13";

	FormulaData A14 = IF((((TYP - MA(TYP, 42)) / (0.015 * AVEDEV(TYP, 42))) >= 0), 1, 0);
	A14.Name = "A14";

	FormulaData A15 = IF((((TYP - MA(TYP, 45)) / (0.015 * AVEDEV(TYP, 45))) >= 0), 1, 0);
	A15.Name = "A15";

	FormulaData A16 = IF((((TYP - MA(TYP, 48)) / (0.015 * AVEDEV(TYP, 48))) >= 0), 1, 0);
	A16.Name = "A16";

	FormulaData A17 = IF((((TYP - MA(TYP, 51)) / (0.015 * AVEDEV(TYP, 51))) >= 0), 1, 0);
	A17.Name = "A17";

	FormulaData A18 = IF((((TYP - MA(TYP, 54)) / (0.015 * AVEDEV(TYP, 54))) >= 0), 1, 0);
	A18.Name = "A18";

	FormulaData A19 = IF((((TYP - MA(TYP, 57)) / (0.015 * AVEDEV(TYP, 57))) >= 0), 1, 0);
	A19.Name = "A19";

	FormulaData A20 = IF((((TYP - MA(TYP, 60)) / (0.015 * AVEDEV(TYP, 60))) >= 0), 1, 0);
	A20.Name = "A20";

	// Counts how many of the twenty windows have TYP at or above their average, from 0 to 20.
	// Above the averages for windows 3 to 30 only gives 10.
	FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
	Total.Name = "Total";
	Total.SetAttrs("Width3,ColorBlack");

	FormulaData TotalA = MA(Total, 5);
	TotalA.Name = "TotalA";
	TotalA.SetAttrs("Width3,ColorRed");

	// A close equal to the previous close counts as up, so every bar with a prior close falls in
	// exactly one of Closeup and CloseDn.
	FormulaData Closeup = (this.CLOSE >= REF(this.CLOSE, 1));
	Closeup.Name = "Closeup";

	FormulaData CloseDn = (this.CLOSE < REF(this.CLOSE, 1));
	CloseDn.Name = "CloseDn";

	// DALDARA 1 compares Total with the prior bar; DALDARA 2 to 21 pick one of A1..A20 (DALDARA n reads
	// A(n-1)), so DALDARA 2 uses the 3-bar test and DALDARA 21 the 60-bar test. AA1 paints bars whose test
	// is 0 and whose close did not fall; values 0, 22 and 23 leave this series NaN for every bar.
	FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, Double.NaN)))))))))))))))))))));
	AA1.Name = "AA1";
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

	// Same selection as AA1 for bars whose close fell, filled rather than white-bodied. For modes
	// 1 to 21, AA1 and AA2 split the bars whose test is 0 and AA3 and AA4 split those whose test
	// is 1.
	FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
	AA2.Name = "AA2";
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

	// Mirror of AA1 for the positive side: for DALDARA 1, Total rising or flat; otherwise the chosen
	// test is 1. Keep the DALDARA-to-Ax mapping in step with AA1, AA2 and AA4.
	FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, Double.NaN)))))))))))))))))))));
	AA3.Name = "AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	// Down-close counterpart of AA3, with a filled blue body instead of a white one.
	FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
	AA4.Name = "AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// DALDARA 22 colours by where the close sits against the two short-average lines DD and DD1. A
	// close exactly on PLmn, below PLmx, is gold.
	FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, Double.NaN);
	AA5.Name = "AA5";
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, Double.NaN);
	AA6.Name = "AA6";
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	// A close exactly on PLmx is blue. With DD 101 and DD1 99, a close of 98 is red, 100 is gold
	// and 101 is blue.
	FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, Double.NaN);
	AA7.Name = "AA7";
	AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, Double.NaN);
	AA8.Name = "AA8";
	AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// ; when DD equals DD1 this band is empty.
	FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, Double.NaN);
	AA9.Name = "AA9";
	AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, Double.NaN);
	AA10.Name = "AA10";
	AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	// DALDARA 23 applies the same three-zone colouring against the Tenkan/Kijun pair instead of the
	// short averages, with the same rule at a close equal to MnTK.
	FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, Double.NaN);
	AA11.Name = "AA11";
	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, Double.NaN);
	AA12.Name = "AA12";
	AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, Double.NaN);
	AA13.Name = "AA13";
	AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, Double.NaN);
	AA14.Name = "AA14";
	AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// Gold zone for the Tenkan/Kijun pair. With Tenkan 50 and Kijun 52, a close of 49 is red, 51
	// is gold and 52 is blue.
	FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, Double.NaN);
	AA15.Name = "AA15";
	AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, Double.NaN);
	AA16.Name = "AA16";
	AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	// Hides the value text of all sixteen colouring series.
	this.SETTEXTVISIBLE(AA1,false);
	this.SETTEXTVISIBLE(AA2,false);
	this.SETTEXTVISIBLE(AA3,false);
	this.SETTEXTVISIBLE(AA4,false);
	this.SETTEXTVISIBLE(AA5,false);
	this.SETTEXTVISIBLE(AA6,false);
	this.SETTEXTVISIBLE(AA7,false);
	this.SETTEXTVISIBLE(AA8,false);
	this.SETTEXTVISIBLE(AA9,false);
	this.SETTEXTVISIBLE(AA10,false);
	this.SETTEXTVISIBLE(AA11,false);
	this.SETTEXTVISIBLE(AA12,false);
	this.SETTEXTVISIBLE(AA13,false);
	this.SETTEXTVISIBLE(AA14,false);
	this.SETTEXTVISIBLE(AA15,false);
	this.SETTEXTVISIBLE(AA16,false);
			
			// Only the series listed here are returned. MID, Base, A, TR, the Ax tests and Total
			// feed them but are not in the package.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,C1Cloud2Clr,C1Cloud2ClrBr,BullSAB,BearSAB,BullTK,BearTK,DD,DD1,WD,PLFillUP,PLFillDN,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},"");
		}
		
		/// <summary>
		/// Display name given by the study.
		/// </summary>
		public override string LongName
		{
			get{
				return "Clouds";
			}
		}
		
		
		public override string Description
		{
			get{
				return "";
			}
		}
	}
}
