/*
 * Builds a price-chart overlay in one Run pass. It draws a lagged typical-price mid-line with two
 * pairs of standard-deviation bands, and seven shaded stop levels that switch side according to
 * how the close ranks against four Ichimoku lines. It also draws two lagged short averages with
 * rising and falling fills, and sixteen coloured bar series. The DALDARA parameter picks the rule
 * that colours the bars: a count of Butterworth filter crossings (1), one single crossing (2..21),
 * the close against the short averages (22), or the close against Tenkan and Kijun (23). Order
 * inside Run matters because Total99 feeds the stop levels before it is overwritten with the
 * crossing count.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Edges=JalveVel.Edge;
using JalveVel.Edge;


namespace VALLATRO.HK {
[Edges.UserCategory("HK")]
public class DALDARA_HK_OB20_BMA_Divide_BMA_X4_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
{
	/// <summary>
	/// Period shared by the mid-line average and the STDP that sets the band width.
	/// </summary>
	public double BBN;
	/// <summary>
	/// Multiplier for the inner band pair (HL/LL), in standard deviations of the close.
	/// </summary>
	public double  PZ1;
	/// <summary>
	/// Multiplier for the outer band pair (HL2/LL2). With the defaults this pair sits twice as far
	/// from the mid-line as the inner pair.
	/// </summary>
	public double  PZ2;
	/// <summary>
	/// Lookback for the Tenkan midpoint of highest high and lowest low.
	/// </summary>
	public double  TENKANPERIOD;
	/// <summary>
	/// Lookback for Kijun, and also the shift applied to SenkouA, SenkouB and Chikou. SenkouB's own
	/// lookback is twice this value.
	/// </summary>
	public double  KIJUNPERIOD;
	/// <summary>
	/// When 0, Chikou is NaN on every bar. Any other value gives the close shifted by KIJUNPERIOD.
	/// </summary>
	public double  CHIKOU_PLT;
	/// <summary>
	/// Selects which of the 24 rule modes (0..23) drives the sixteen coloured bar series.
	/// </summary>
	public double  DALDARA;
	
	public DALDARA_HK_OB20_BMA_Divide_BMA_X4_3_Thru_60_ICDevStop_BB60_PL_Dots()
	{
		// The AddParam arguments are name, default, minimum and maximum. All values arrive as
		// doubles, and DALDARA is matched with ==. A fractional DALDARA therefore matches no mode and
		// leaves every bar series empty.
		this.AddParam("BBN","60","10","100", "" , Edges.Scripting.FormulaParamType.Double);
		this.AddParam("Pz1","1",".8","3", "" , Edges.Scripting.FormulaParamType.Double);
		this.AddParam("Pz2","2","1.8","4", "" , Edges.Scripting.FormulaParamType.Double);
		this.AddParam("TenkanPeriod","9","0","100", "" , Edges.Scripting.FormulaParamType.Double);
		this.AddParam("KijunPeriod","26","0","100", "" , Edges.Scripting.FormulaParamType.Double);
		this.AddParam("Chikou_Plt","0","0","1", "" , Edges.Scripting.FormulaParamType.Double);
		// With the default of 2, the four AA1..AA4 series follow A1, which compares the 3-period
		// and 12-period filters.
		this.AddParam("DALDARA","2","0","23", "" , Edges.Scripting.FormulaParamType.Double);
	}

	public override FormulaPackage Run( Edges.Scripting.DataProvider.IDataProvider DP )
	{
		// Assigned before H, L and C are read, so every series below is built from the provider
		// given to this call.
		DataProvider = DP;
		
		FormulaData _H = H;
		FormulaData _L = L;
		FormulaData _C = C;

		// REF(...,1) shifts the BBN-bar average of the typical price back one bar, so the mid-line
		// at bar t uses data only up to t-1. With H=12, L=8 and C=10, the typical price is 10.
		FormulaData WDMA = REF(MA((_H+_L+_C)/3,BBN),1);
		WDMA.Name = "MID";
		WDMA.SetAttrs("Width3,ColorBlue");

		// The width uses STDP of the current, unlagged close, while the mid-line is lagged. With
		// mid 100, STDP 2 and PZ1 1, HL is 102 and LL is 98.
		FormulaData WDUP = WDMA+PZ1*STDP(CLOSE,BBN);
		WDUP.Name = "HL";
		WDUP.SetAttrs("Width2,ColorBlack");

		FormulaData WDLO = WDMA-PZ1*STDP(CLOSE,BBN);
		WDLO.Name = "LL";
		WDLO.SetAttrs("Width2,ColorBlack");

		// With the same mid 100, STDP 2 and PZ2 2, HL2 is 104 and LL2 is 96.
		FormulaData WDUP2 = WDMA+PZ2*STDP(CLOSE,BBN);
		WDUP2.Name = "HL2";
		WDUP2.SetAttrs("Width2,ColorBlack");

		FormulaData WDLO2 = WDMA-PZ2*STDP(CLOSE,BBN);
		WDLO2.Name = "LL2";
		WDLO2.SetAttrs("Width2,ColorBlack");

		// Text is hidden for the five band lines only; their plotted values are unaffected.
		SETTEXTVISIBLE( WDMA,false );
		SETTEXTVISIBLE( WDUP,false);
		SETTEXTVISIBLE( WDLO,false);
		SETTEXTVISIBLE( WDUP2,false);
		SETTEXTVISIBLE( WDLO2,false);





		// Midpoint of the TENKANPERIOD-bar high and low. With a highest high of 110 and a lowest
		// low of 100, Tenkan is 105.
		FormulaData TENKAN = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
		TENKAN.Name = "Tenkan";
		TENKAN.SetAttrs("ColorCyan");

		FormulaData KIJUN = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
		KIJUN.Name = "Kijun";
		KIJUN.SetAttrs("ColorMagenta");

		// A negative REF offset reads forward, so with KIJUNPERIOD 26 the value at bar t is the
		// close 26 bars later.
		FormulaData CHIKOU = IF(CHIKOU_PLT==0,double.NaN,REF(_C,-KIJUNPERIOD));
		CHIKOU.Name = "Chikou";
		CHIKOU.SetAttrs("ColorBlack");

		// The value at bar t is (Tenkan+Kijun)/2 from KIJUNPERIOD bars earlier, e.g. from bar t-26
		// with the defaults.
		FormulaData SENKOUA = REF((TENKAN+KIJUN)/2,KIJUNPERIOD);
		SENKOUA.Name = "SenkouA";
		SENKOUA.SetAttrs("colorBlue");

		// Midpoint of the 2*KIJUNPERIOD-bar range (52 bars with the defaults), also taken
		// KIJUNPERIOD bars back.
		FormulaData SENKOUB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
		SENKOUB.Name = "SenkouB";
		SENKOUB.SetAttrs("Colorred");


		// MnTK and MxTK bracket Tenkan and Kijun for the DALDARA 23 bar modes.
		FormulaData MnTK = MIN(TENKAN,KIJUN);
		MnTK.Name = "MnTK";

		FormulaData MxTK = MAX(TENKAN,KIJUN);
		MxTK.Name = "MxTK";

		FormulaData BLTK = (TENKAN>=KIJUN);
		BLTK.Name = "BLTK";

		FormulaData BRTK = (TENKAN<KIJUN);
		BRTK.Name = "BRTK";

		// SMA1..SMA5 are the five series ranked below: close, Tenkan, Kijun, SenkouA and SenkouB,
		// in that order.
		FormulaData SMA1 =CLOSE;
		SMA1.Name = "SMA1";

		FormulaData SMA2 =TENKAN.Clone();
		SMA2.Name = "SMA2";

		FormulaData SMA3 =KIJUN.Clone();
		SMA3.Name = "SMA3";

		FormulaData SMA4 =SENKOUA.Clone();
		SMA4.Name = "SMA4";

		FormulaData SMA5 =SENKOUB.Clone();
		SMA5.Name = "SMA5";

		// Each Con term tests one strict ordering of SMA1..SMA5 from top to bottom and returns its
		// score or 0. Close > Tenkan > Kijun > SenkouA > SenkouB scores 10. Because every test
		// uses strict >, any tie between two of the five series fails all tests and the bar scores
		// 0.
		FormulaData P10 = IF(SMA1>SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0) ; P10.Name = "P10";
		FormulaData Con9A = IF(SMA1>SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0) ; Con9A.Name = "Con9A";
		FormulaData Con9B = IF(SMA1>SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0) ; Con9B.Name = "Con9B";
		FormulaData Con9C = IF(SMA2>SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0) ; Con9C.Name = "Con9C";
		FormulaData Con9D = IF(SMA1>SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0) ; Con9D.Name = "Con9D";
		// Each P or M group sums the terms that share one score. An ordering that appears in no
		// term also contributes 0.
		FormulaData P9 = Con9A+Con9B+Con9C+Con9D ; P9.Name = "P9";

		FormulaData Con8A = IF(SMA1>SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0) ; Con8A.Name = "Con8A";
		FormulaData Con8B = IF(SMA2>SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0) ; Con8B.Name = "Con8B";
		FormulaData Con8C = IF(SMA2>SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0) ; Con8C.Name = "Con8C";
		FormulaData P8 = Con8A+Con8B+Con8C ; P8.Name = "P8";

		FormulaData Con7A = IF(SMA1>SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0) ; Con7A.Name = "Con7A";
		FormulaData Con7B = IF(SMA2>SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0) ; Con7B.Name = "Con7B";
		FormulaData Con7C = IF(SMA3>SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0) ; Con7C.Name = "Con7C";
		FormulaData Con7D = IF(SMA1>SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0) ; Con7D.Name = "Con7D";
		FormulaData Con7E = IF(SMA1>SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0) ; Con7E.Name = "Con7E";
		FormulaData Con7F = IF(SMA1>SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0) ; Con7F.Name = "Con7F";
		FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F ; P7.Name = "P7";

		FormulaData Con6A = IF(SMA2>SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0) ; Con6A.Name = "Con6A";
		FormulaData Con6B = IF(SMA2>SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0) ; Con6B.Name = "Con6B";
		FormulaData Con6C = IF(SMA3>SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0) ; Con6C.Name = "Con6C";
		FormulaData Con6D = IF(SMA3>SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0) ; Con6D.Name = "Con6D";
		FormulaData Con6E = IF(SMA1>SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0) ; Con6E.Name = "Con6E";
		FormulaData Con6F = IF(SMA1>SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0) ; Con6F.Name = "Con6F";
		FormulaData Con6G = IF(SMA2>SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0) ; Con6G.Name = "Con6G";
		FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G ; P6.Name = "P6";

		FormulaData Con5A = IF(SMA1>SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0) ; Con5A.Name = "Con5A";
		FormulaData Con5B = IF(SMA3>SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0) ; Con5B.Name = "Con5B";
		FormulaData Con5C = IF(SMA2>SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0) ; Con5C.Name = "Con5C";
		FormulaData Con5D = IF(SMA3>SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0) ; Con5D.Name = "Con5D";
		FormulaData Con5E = IF(SMA1>SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0) ; Con5E.Name = "Con5E";
		FormulaData Con5F = IF(SMA2>SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0) ; Con5F.Name = "Con5F";
		FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F ; P5.Name = "P5";

		FormulaData Con4A = IF(SMA1>SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0) ; Con4A.Name = "Con4A";
		FormulaData Con4B = IF(SMA1>SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0) ; Con4B.Name = "Con4B";
		FormulaData Con4C = IF(SMA2>SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0) ; Con4C.Name = "Con4C";
		FormulaData Con4D = IF(SMA4>SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0) ; Con4D.Name = "Con4D";
		FormulaData P4 = Con4A+Con4B+Con4C+Con4D ; P4.Name = "P4";

		FormulaData Con3A = IF(SMA1>SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0) ; Con3A.Name = "Con3A";
		FormulaData Con3B = IF(SMA3>SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0) ; Con3B.Name = "Con3B";
		FormulaData Con3C = IF(SMA1>SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0) ; Con3C.Name = "Con3C";
		FormulaData Con3D = IF(SMA1>SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0) ; Con3D.Name = "Con3D";
		FormulaData Con3E = IF(SMA3>SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0) ; Con3E.Name = "Con3E";
		FormulaData Con3F = IF(SMA1>SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0) ; Con3F.Name = "Con3F";
		FormulaData Con3G = IF(SMA2>SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0) ; Con3G.Name = "Con3G";
		FormulaData Con3H = IF(SMA2>SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0) ; Con3H.Name = "Con3H";
		FormulaData Con3I = IF(SMA4>SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0) ; Con3I.Name = "Con3I";
		FormulaData Con3J = IF(SMA4>SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0) ; Con3J.Name = "Con3J";
		FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J ; P3.Name="P3";

		FormulaData Con2A = IF(SMA2>SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0) ; Con2A.Name = "Con2A";
		FormulaData Con2B = IF(SMA2>SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0) ; Con2B.Name = "Con2B";
		FormulaData Con2C = IF(SMA3>SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0) ; Con2C.Name = "Con2C";
		FormulaData Con2D = IF(SMA1>SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0) ; Con2D.Name = "Con2D";
		FormulaData Con2E = IF(SMA3>SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0) ; Con2E.Name = "Con2E";
		FormulaData Con2F = IF(SMA4>SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0) ; Con2F.Name = "Con2F";
		FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F ; P2.Name="P2";

		FormulaData Con1A = IF(SMA3>SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0) ; Con1A.Name = "Con1A";
		FormulaData Con1B = IF(SMA1>SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0) ; Con1B.Name = "Con1B";
		FormulaData Con1C = IF(SMA2>SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0) ; Con1C.Name = "Con1C";
		FormulaData Con1D = IF(SMA3>SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0) ; Con1D.Name = "Con1D";
		FormulaData Con1E = IF(SMA1>SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0) ; Con1E.Name = "Con1E";
		FormulaData Con1F = IF(SMA1>SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0) ; Con1F.Name = "Con1F";
		FormulaData Con1G = IF(SMA3>SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0) ; Con1G.Name = "Con1G";
		FormulaData Con1H = IF(SMA4>SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0) ; Con1H.Name = "Con1H";
		FormulaData Con1I = IF(SMA4>SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0) ; Con1I.Name = "Con1I";
		FormulaData Con1J = IF(SMA4>SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0) ; Con1J.Name = "Con1J";
		FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J ; P1.Name="P1";

		// The M groups repeat the pattern with negative scores. Con9A's ordering 1>2>3>5>4, read
		// bottom to top, is ConM9D's 4>5>3>2>1, which scores -9.
		FormulaData ConM1A = IF(SMA5>SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0) ; ConM1A.Name = "ConM1A";
		FormulaData ConM1B = IF(SMA5>SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0) ; ConM1B.Name = "ConM1B";
		FormulaData ConM1C = IF(SMA3>SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0) ; ConM1C.Name = "ConM1C";
		FormulaData ConM1D = IF(SMA5>SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0) ; ConM1D.Name = "ConM1D";
		FormulaData ConM1E = IF(SMA2>SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0) ; ConM1E.Name = "ConM1E";
		FormulaData ConM1F = IF(SMA3>SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0) ; ConM1F.Name = "ConM1F";
		FormulaData ConM1G = IF(SMA2>SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0) ; ConM1G.Name = "ConM1G";
		FormulaData ConM1H = IF(SMA2>SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0) ; ConM1H.Name = "ConM1H";
		FormulaData ConM1I = IF(SMA3>SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0) ; ConM1I.Name = "ConM1I";
		FormulaData ConM1J = IF(SMA4>SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0) ; ConM1J.Name = "ConM1J";
		FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J ; M1.Name = "M1";
	
		FormulaData ConM2A = IF(SMA5>SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0) ; ConM2A.Name = "ConM2A";
		FormulaData ConM2B = IF(SMA3>SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0) ; ConM2B.Name = "ConM2B";
		FormulaData ConM2C = IF(SMA3>SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0) ; ConM2C.Name = "ConM2C";
		FormulaData ConM2D = IF(SMA2>SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0) ; ConM2D.Name = "ConM2D";
		FormulaData ConM2E = IF(SMA4>SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0) ; ConM2E.Name = "ConM2E";
		FormulaData ConM2F = IF(SMA4>SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0) ; ConM2F.Name = "ConM2F";
		FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F ; M2.Name = "M2";
	
		FormulaData ConM3A = IF(SMA5>SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0) ; ConM3A.Name = "ConM3A";
		FormulaData ConM3B = IF(SMA5>SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0) ; ConM3B.Name = "ConM3B";
		FormulaData ConM3C = IF(SMA5>SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0) ; ConM3C.Name = "ConM3C";
		FormulaData ConM3D = IF(SMA2>SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0) ; ConM3D.Name = "ConM3D";
		FormulaData ConM3E = IF(SMA3>SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0) ; ConM3E.Name = "ConM3E";
		FormulaData ConM3F = IF(SMA5>SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0) ; ConM3F.Name = "ConM3F";
		FormulaData ConM3G = IF(SMA2>SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0) ; ConM3G.Name = "ConM3G";
		FormulaData ConM3H = IF(SMA3>SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0) ; ConM3H.Name = "ConM3H";
		FormulaData ConM3I = IF(SMA4>SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0) ; ConM3I.Name = "ConM3I";
		FormulaData ConM3J = IF(SMA4>SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0) ; ConM3J.Name = "ConM3J";
		FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J ; M3.Name = "M3";
	
		FormulaData ConM4A = IF(SMA5>SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0) ; ConM4A.Name = "ConM4A";
		FormulaData ConM4B = IF(SMA5>SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0) ; ConM4B.Name = "ConM4B";
		FormulaData ConM4C = IF(SMA2>SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0) ; ConM4C.Name = "ConM4C";
		FormulaData ConM4D = IF(SMA4>SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0) ; ConM4D.Name = "ConM4D";
		FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D ; M4.Name = "M4";
	
		FormulaData ConM5A = IF(SMA5>SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0) ; ConM5A.Name = "ConM5A";
		FormulaData ConM5B = IF(SMA3>SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0) ; ConM5B.Name = "ConM5B";
		FormulaData ConM5C = IF(SMA5>SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0) ; ConM5C.Name = "ConM5C";
		FormulaData ConM5D = IF(SMA3>SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0) ; ConM5D.Name = "ConM5D";
		FormulaData ConM5E = IF(SMA4>SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0) ; ConM5E.Name = "ConM5E";
		FormulaData ConM5F = IF(SMA4>SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0) ; ConM5F.Name = "ConM5F";
		FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F ; M5.Name = "M5";
	
		FormulaData ConM6A = IF(SMA5>SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0) ; ConM6A.Name = "ConM6A";
		FormulaData ConM6B = IF(SMA3>SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0) ; ConM6B.Name = "ConM6B";
		FormulaData ConM6C = IF(SMA3>SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0) ; ConM6C.Name = "ConM6C";
		FormulaData ConM6D = IF(SMA5>SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0) ; ConM6D.Name = "ConM6D";
		FormulaData ConM6E = IF(SMA4>SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0) ; ConM6E.Name = "ConM6E";
		FormulaData ConM6F = IF(SMA4>SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0) ; ConM6F.Name = "ConM6F";
		FormulaData ConM6G = IF(SMA4>SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0) ; ConM6G.Name = "ConM6G";
		FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G ; M6.Name = "M6";

		FormulaData ConM7A = IF(SMA5>SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0) ; ConM7A.Name = "ConM7A";
		FormulaData ConM7B = IF(SMA5>SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0) ; ConM7B.Name = "ConM7B";
		FormulaData ConM7C = IF(SMA3>SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0) ; ConM7C.Name = "ConM7C";
		FormulaData ConM7D = IF(SMA5>SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0) ; ConM7D.Name = "ConM7D";
		FormulaData ConM7E = IF(SMA5>SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0) ; ConM7E.Name = "ConM7E";
		FormulaData ConM7F = IF(SMA4>SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0) ; ConM7F.Name = "ConM7F";
		FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F ; M7.Name = "M7";
	
		FormulaData ConM8A = IF(SMA5>SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0) ; ConM8A.Name = "ConM8A";
		FormulaData ConM8B = IF(SMA4>SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0) ; ConM8B.Name = "ConM8B";
		FormulaData ConM8C = IF(SMA4>SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0) ; ConM8C.Name = "ConM8C";
		FormulaData M8 = ConM8A+ConM8B+ConM8C ; M8.Name = "M8";

		FormulaData ConM9A = IF(SMA5>SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0) ; ConM9A.Name = "ConM9A";
		FormulaData ConM9B = IF(SMA5>SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0) ; ConM9B.Name = "ConM9B";
		FormulaData ConM9C = IF(SMA5>SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0) ; ConM9C.Name = "ConM9C";
		FormulaData ConM9D = IF(SMA4>SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0) ; ConM9D.Name = "ConM9D";
		FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D ; M9.Name = "M9";
		
		// The fully reversed order, SenkouB > SenkouA > Kijun > Tenkan > close, scores -10.
		FormulaData M10 = IF(SMA5>SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0) ; M10.Name = "M10";

		// Total99 is the score of whichever single ordering the bar matches, so its sign marks
		// which side the stop levels take below.
		FormulaData Total99 = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
		Total99.Name = "Total";
		Total99.SetAttrs("Width2,ColorBlack");
		FormulaData RT = REF(Total99,1);
		RT.Name = "RT";
		RT.SetAttrs("width2,ColorBlue");

		// Plot Regions
		FormulaData DvAVR = 	      HHV(H,2) - LLV(L,2);
		// AVTR and SD are the 20-bar mean and standard deviation of that two-bar range. They set
		// every level offset below.
		FormulaData AVTR = MA(DvAVR,20);
		AVTR.Name = "AVTR";
		FormulaData SD   = STD(DvAVR,20);
		SD.Name = "SD";

		  // The long level is the 20-bar highest of high minus an offset, and the short level is
		  // the 20-bar lowest of low plus the same offset. Level 7 uses the widest offset,
		  // AVTR+3*SD.
		  FormulaData BLV7 = HHV(H-AVTR-3*SD,20);
		  BLV7.Name = "BLV7"; 
		  FormulaData Brv7 = LLV(L+AVTR+3*SD,20);
 		  Brv7.Name = "BrV7";

		FormulaData BLV6 = HHV(H-AVTR-2*SD,20);
		BLV6.Name = "BLV6"; 
		FormulaData Brv6 = LLV(L+AVTR+2*SD,20);
		Brv6.Name = "BrV6";

		// Going from level 7 to level 1, the offset shrinks by one SD per level, from AVTR+3*SD
		// down to AVTR-3*SD. If AVTR stayed at 4 and SD at 1 over the window with a highest high
		// of 110, BLV7 would be 103, BLV4 106 and BLV1 109.
		FormulaData BLV5 = HHV(H-AVTR-SD,20);
		BLV5.Name = "BLV5"; 
		FormulaData Brv5 = LLV(L+AVTR+SD,20);
 		Brv5.Name = "BrV5";

		FormulaData BLV4 = HHV(H-AVTR,20);
		BLV4.Name = "BLV4"; 
		FormulaData Brv4 = LLV(L+AVTR,20); 
		Brv4.Name = "BrV4";

		FormulaData BLV3 = HHV(H-AVTR+SD,20);
		BLV3.Name = "BLV3"; 
		FormulaData Brv3 = LLV(L+AVTR-SD,20);
		Brv3.Name = "BrV3";

		FormulaData BLV2 = HHV(H-AVTR+2*SD,20);
		BLV2.Name = "BLV2"; 
		FormulaData Brv2 = LLV(L+AVTR-2*SD,20);
		Brv2.Name = "BrV2";
		
		// Level 1 has the smallest offset, AVTR-3*SD. When 3*SD exceeds AVTR this offset is
		// negative, so BLV1 lies above the shifted highs.
		FormulaData BLV1 = HHV(H-AVTR+3*SD,20);
		BLV1.Name = "BLV1"; 
		FormulaData Brv1 = LLV(L+AVTR-3*SD,20); 
		Brv1.Name = "BrV1";



		// Total99 still holds the ordering score here. A score of 0, from a tie or an unscored
		// ordering, takes the long BLV side, the same as a positive score.
		FormulaData Val7 = IF(Total99>=0,BLV7,Brv7); 
		Val7.Name = "Val7";
		Val7.SetAttrs("ColorBlack");

		FormulaData Val6 = IF(Total99>=0,BLV6,Brv6);
		Val6.Name = "Val6";
		Val6.SetAttrs("ColorBlue");

		FormulaData Val5 = IF(Total99>=0,BLV5,Brv5); 
		Val5.Name = "Val5";
		Val5.SetAttrs("ColorCyan");
	
		FormulaData Val4 = IF(Total99>=0,BLV4,Brv4);  
		Val4.Name = "Val4";
		Val4.SetAttrs("ColorRed");
	
		FormulaData Val3 = IF(Total99>=0,BLV3,Brv3);
		Val3.Name = "Val3";
		Val3.SetAttrs("ColorGreen");

		FormulaData Val2 = IF(Total99>=0,BLV2,Brv2);
		Val2.Name = "Val2";
		Val2.SetAttrs("ColorLime");

		FormulaData Val1 = IF(Total99>=0,BLV1,Brv1);
		Val1.Name = "Val1";
		Val1.SetAttrs("ColorGold");

		// A constant condition of 1 fills the band between adjacent levels on every bar. The six
		// fills stack from Val1 out to Val7.
		FormulaData V1V2 = FILLRGN(1,Val1,Val2);
		V1V2.SetAttrs("Brush#45FFD700");
		
		FormulaData V2V3 = FILLRGN(1,Val2,Val3);
		V2V3.SetAttrs("Brush#55ADFF2F");
		
		FormulaData V3V4 = FILLRGN(1,Val3,Val4);
		V3V4.SetAttrs("Brush#35008000");
		
		FormulaData V4V5 = FILLRGN(1,Val4,Val5);
		V4V5.SetAttrs("Brush#30FF0000");
		
		FormulaData V5V6 = FILLRGN(1,Val5,Val6);
		V5V6.SetAttrs("Brush#2000FFFF");
		
		FormulaData V6V7 = FILLRGN(1,Val6,Val7);
		V6V7.SetAttrs("Brush#30D3D3D3");
		
		SETTEXTVISIBLE(Val1,false);
		SETTEXTVISIBLE(Val2,false);
		SETTEXTVISIBLE(Val3,false);
		SETTEXTVISIBLE(Val4,false);
		SETTEXTVISIBLE(Val5,false);
		SETTEXTVISIBLE(Val6,false);
		SETTEXTVISIBLE(Val7,false);

		// Refline Regions
		FormulaData DD = REF(MA((_H+_L+_C)/3,3),1);
		DD.Name = "DD";
 		DD.SetAttrs("Width2,ColorDarkGreen");

 		// DD one bar further back, so DD1 at bar t is the 3-bar average ending at t-2.
 		FormulaData DD1 = REF(DD,1);
 		DD1.Name = "DD1";
 		DD1.SetAttrs("Width2,ColorDarkGreen");

		// Fifteen-bar average of the typical price, also lagged one bar. It is plotted but feeds
		// no rule.
		FormulaData WD = REF(MA((_H+_L+_C)/3,15),1);
		WD.Name = "WD";
 		WD.SetAttrs("Width3,ColorRed");

 		// PLmx and PLmn bracket the two short averages for the DALDARA 22 bar modes.
 		FormulaData PLmx = MAX(DD,DD1);
 		PLmx.Name = "PLmx";

		FormulaData PLmn = MIN(DD,DD1);
		PLmn.Name = "PLmn";

		SETTEXTVISIBLE( DD,false);
		SETTEXTVISIBLE( DD1,false);
		SETTEXTVISIBLE( WD,false);
		
		// The two fills are mutually exclusive, one for a rising DD and one for a falling DD. When
		// DD equals DD1, neither fill draws.
		FormulaData DD1UDD2 = FILLRGN((DD > DD1), DD, DD1);
		DD1UDD2.SetAttrs("Brush#5000FF00");
		
		FormulaData DD1DDD2 = FILLRGN((DD < DD1), DD, DD1);
		DD1DDD2.SetAttrs("Brush#80008000");



		// Filters of the open/close midpoint. B1..B20 step by 3 from 3 to 60, and B21..B35 step by
		// 12 from 72 to 240.
		FormulaData B1 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 3); B1.Name = "B1";
		FormulaData B2 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 6); B2.Name = "B2";
		FormulaData B3 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 9); B3.Name = "B3";
		FormulaData B4 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 12); B4.Name = "B4";
		FormulaData B5 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 15); B5.Name = "B5";
		FormulaData B6 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 18); B6.Name = "B6";
		FormulaData B7 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 21); B7.Name = "B7";
		FormulaData B8 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 24); B8.Name = "B8";
		FormulaData B9 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 27); B9.Name = "B9";
		FormulaData B10 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 30); B10.Name = "B10";
		FormulaData B11 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 33); B11.Name = "B11";
		FormulaData B12 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 36); B12.Name = "B12";
		FormulaData B13 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 39); B13.Name = "B13";
		FormulaData B14 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 42); B14.Name = "B14";
		FormulaData B15 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 45); B15.Name = "B15";
		FormulaData B16 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 48); B16.Name = "B16";
		FormulaData B17 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 51); B17.Name = "B17";
		FormulaData B18 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 54); B18.Name = "B18";
		FormulaData B19 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 57); B19.Name = "B19";
		FormulaData B20 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60); B20.Name = "B20";
		FormulaData B21 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 72); B21.Name = "B21";
		FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 84); B22.Name = "B22";
		FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 96); B23.Name = "B23";
		FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 108); B24.Name = "B24";
		FormulaData B25 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 120); B25.Name = "B25";
		FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 132); B26.Name = "B26";
		FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 144); B27.Name = "B27";
		FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 156); B28.Name = "B28";
		FormulaData B29 =  BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 168); B29.Name = "B29";
		FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 180); B30.Name = "B30";
		FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 192); B31.Name = "B31";
		FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 204); B32.Name = "B32";
		FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 216); B33.Name = "B33";
		FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 228); B34.Name = "B34";
		FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 240); B35.Name = "B35";

		// Each A_k is 1 when the 3k-period filter is strictly above the 12k-period filter. A1
		// compares 3 with 12, A6 compares B6 (18) with B21 (72), and A20 compares 60 with 240.
		// Equal values give 0.
		FormulaData A1 = IF(B1-B4 > 0 , 1, 0); A1.Name = "A1";
		FormulaData A2 = IF(B2-B8 > 0 , 1, 0); A2.Name = "A2";
		FormulaData A3 = IF(B3-B12 > 0 , 1, 0); A3.Name = "A3";
		FormulaData A4 = IF(B4-B16 > 0 , 1, 0); A4.Name = "A4";
		FormulaData A5 = IF(B5-B20 > 0 , 1, 0); A5.Name = "A5";
		FormulaData A6 = IF(B6-B21 > 0 , 1, 0); A6.Name = "A6";
		FormulaData A7 = IF(B7-B22 > 0 , 1, 0); A7.Name = "A7";
		FormulaData A8 = IF(B8-B23 > 0 , 1, 0); A8.Name = "A8";
		FormulaData A9 = IF(B9-B24 > 0 , 1, 0); A9.Name = "A9";
		FormulaData A10 = IF(B10-B25 > 0 , 1, 0); A10.Name = "A10";
		FormulaData A11 = IF(B11-B26 > 0 , 1, 0); A11.Name = "A11";
		FormulaData A12 = IF(B12-B27 > 0 , 1, 0); A12.Name = "A12";
		FormulaData A13 = IF(B13-B28 > 0 , 1, 0); A13.Name = "A13";
		FormulaData A14 = IF(B14-B29 > 0 , 1, 0); A14.Name = "A14";
		FormulaData A15 = IF(B15-B30 > 0 , 1, 0); A15.Name = "A15";
		FormulaData A16 = IF(B16-B31 > 0 , 1, 0); A16.Name = "A16";
		FormulaData A17 = IF(B17-B32 > 0 , 1, 0); A17.Name = "A17";
		FormulaData A18 = IF(B18-B33 > 0 , 1, 0); A18.Name = "A18";
		FormulaData A19 = IF(B19-B34 > 0 , 1, 0); A19.Name = "A19";
		FormulaData A20 = IF(B20-B35 > 0 , 1, 0); A20.Name = "A20";

		// Total99 is reassigned here, after Val1 to Val7 have already been built from the ordering
		// score. The zone lines therefore keep the -10..10 ranking. From this point on, Total99
		// counts how many of A1..A20 are 1, so it ranges from 0 to 20. Only the DALDARA==1 bar modes
		// read this new meaning.
		Total99 = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
		Total99.Name = "Total";
		Total99.SetAttrs("Width3,ColorBlack");
		// An unchanged close counts as up, because UPDN uses >= and DNUP uses strict <.
		FormulaData UPDN = CLOSE >= REF(CLOSE,1); UPDN.Name = "Closeup";
		FormulaData DNUP = CLOSE < REF(CLOSE,1); DNUP.Name = "CloseDn";

		// DALDARA picks exactly one rule. DALDARA 1 compares Total99 with the previous bar, and DALDARA 2..21
		// use A1..A20 in turn. A bar is plotted only when its mode and condition hold, otherwise
		// NaN. This series takes the flag-0, close-up case. DALDARA values 0, 22 and 23 leave all four
		// of these series empty.
		FormulaData Con99Up = IF(DALDARA==1 & Total99 < REF(Total99,1) & UPDN, STOCK,
      	IF(DALDARA==2 & A1==0 & UPDN, STOCK,
		IF(DALDARA==3 & A2==0 & UPDN, STOCK,
		IF(DALDARA==4 & A3==0 & UPDN, STOCK,
		IF(DALDARA==5 & A4==0 & UPDN, STOCK,
		IF(DALDARA==6 & A5==0 & UPDN, STOCK,
		IF(DALDARA==7 & A6==0 & UPDN, STOCK,
		IF(DALDARA==8 & A7==0 & UPDN, STOCK,
		IF(DALDARA==9 & A8==0 & UPDN, STOCK,
		IF(DALDARA==10 & A9==0 & UPDN, STOCK,
		IF(DALDARA==11 & A10==0 & UPDN, STOCK,
		IF(DALDARA==12 & A11==0 & UPDN, STOCK,
		IF(DALDARA==13 & A12==0 & UPDN, STOCK,
		IF(DALDARA==14 & A13==0 & UPDN, STOCK,
		IF(DALDARA==15 & A14==0 & UPDN, STOCK,
		IF(DALDARA==16 & A15==0 & UPDN, STOCK,
		IF(DALDARA==17 & A16==0 & UPDN, STOCK,
		IF(DALDARA==18 & A17==0 & UPDN, STOCK,
		IF(DALDARA==19 & A18==0 & UPDN, STOCK,
		IF(DALDARA==20 & A19==0 & UPDN, STOCK,
		IF(DALDARA==21 & A20==0 & UPDN, STOCK, double.NaN)))))))))))))))))))));


		Con99Up.Name = "AA1";
        Con99Up.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


		// NEXT COND BAR----------------
		FormulaData Con99UpW = IF(DALDARA==1 & Total99 < REF(Total99,1) & DNUP, STOCK,
      	IF(DALDARA==2 & A1==0 & DNUP, STOCK,
		IF(DALDARA==3 & A2==0 & DNUP, STOCK,
		IF(DALDARA==4 & A3==0 & DNUP, STOCK,
		IF(DALDARA==5 & A4==0 & DNUP, STOCK,
		IF(DALDARA==6 & A5==0 & DNUP, STOCK,
		IF(DALDARA==7 & A6==0 & DNUP, STOCK,
		IF(DALDARA==8 & A7==0 & DNUP, STOCK,
		IF(DALDARA==9 & A8==0 & DNUP, STOCK,
		IF(DALDARA==10 & A9==0 & DNUP, STOCK,
		IF(DALDARA==11 & A10==0 & DNUP, STOCK,
		IF(DALDARA==12 & A11==0 & DNUP, STOCK,
		IF(DALDARA==13 & A12==0 & DNUP, STOCK,
		IF(DALDARA==14 & A13==0 & DNUP, STOCK,
		IF(DALDARA==15 & A14==0 & DNUP, STOCK,
		IF(DALDARA==16 & A15==0 & DNUP, STOCK,
		IF(DALDARA==17 & A16==0 & DNUP, STOCK,
		IF(DALDARA==18 & A17==0 & DNUP, STOCK,
		IF(DALDARA==19 & A18==0 & DNUP, STOCK,
		IF(DALDARA==20 & A19==0 & DNUP, STOCK,
		IF(DALDARA==21 & A20==0 & DNUP, STOCK, double.NaN)))))))))))))))))))));

		Con99UpW.Name = "AA2";
        Con99UpW.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


		// NEXT COND BAR----------------
		FormulaData Con99UpW2 = IF(DALDARA==1 & Total99 >= REF(Total99,1) & UPDN, STOCK,
      	IF(DALDARA==2 & A1==1 & UPDN, STOCK,
		IF(DALDARA==3 & A2==1 & UPDN, STOCK,
		IF(DALDARA==4 & A3==1 & UPDN, STOCK,
		IF(DALDARA==5 & A4==1 & UPDN, STOCK,
		IF(DALDARA==6 & A5==1 & UPDN, STOCK,
		IF(DALDARA==7 & A6==1 & UPDN, STOCK,
		IF(DALDARA==8 & A7==1 & UPDN, STOCK,
		IF(DALDARA==9 & A8==1 & UPDN, STOCK,
		IF(DALDARA==10 & A9==1 & UPDN, STOCK,
		IF(DALDARA==11 & A10==1 & UPDN, STOCK,
		IF(DALDARA==12 & A11==1 & UPDN, STOCK,
		IF(DALDARA==13 & A12==1 & UPDN, STOCK,
		IF(DALDARA==14 & A13==1 & UPDN, STOCK,
		IF(DALDARA==15 & A14==1 & UPDN, STOCK,
		IF(DALDARA==16 & A15==1 & UPDN, STOCK,
		IF(DALDARA==17 & A16==1 & UPDN, STOCK,
		IF(DALDARA==18 & A17==1 & UPDN, STOCK,
		IF(DALDARA==19 & A18==1 & UPDN, STOCK,
		IF(DALDARA==20 & A19==1 & UPDN, STOCK,
		IF(DALDARA==21 & A20==1 & UPDN, STOCK, double.NaN)))))))))))))))))))));

		Con99UpW2.Name = "AA3";
        Con99UpW2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


		// NEXT COND BAR----------------
		FormulaData Con99UpW3 = IF(DALDARA==1 & Total99 >= REF(Total99,1) & DNUP, STOCK,
      	IF(DALDARA==2 & A1==1 & DNUP, STOCK,
		IF(DALDARA==3 & A2==1 & DNUP, STOCK,
		IF(DALDARA==4 & A3==1 & DNUP, STOCK,
		IF(DALDARA==5 & A4==1 & DNUP, STOCK,
		IF(DALDARA==6 & A5==1 & DNUP, STOCK,
		IF(DALDARA==7 & A6==1 & DNUP, STOCK,
		IF(DALDARA==8 & A7==1 & DNUP, STOCK,
		IF(DALDARA==9 & A8==1 & DNUP, STOCK,
		IF(DALDARA==10 & A9==1 & DNUP, STOCK,
		IF(DALDARA==11 & A10==1 & DNUP, STOCK,
		IF(DALDARA==12 & A11==1 & DNUP, STOCK,
		IF(DALDARA==13 & A12==1 & DNUP, STOCK,
		IF(DALDARA==14 & A13==1 & DNUP, STOCK,
		IF(DALDARA==15 & A14==1 & DNUP, STOCK,
		IF(DALDARA==16 & A15==1 & DNUP, STOCK,
		IF(DALDARA==17 & A16==1 & DNUP, STOCK,
		IF(DALDARA==18 & A17==1 & DNUP, STOCK,
		IF(DALDARA==19 & A18==1 & DNUP, STOCK,
		IF(DALDARA==20 & A19==1 & DNUP, STOCK,
		IF(DALDARA==21 & A20==1 & DNUP, STOCK, double.NaN)))))))))))))))))))));

		Con99UpW3.Name = "AA4";
        Con99UpW3.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// NEXT COND BAR----------------
		FormulaData Con99UpW4 = IF(DALDARA==22 & CLOSE < PLmn & UPDN, STOCK, double.NaN); Con99UpW4.Name = "AA5";
        Con99UpW4.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


		// NEXT COND BAR----------------

		FormulaData Con99UpW5 = IF(DALDARA==22 & CLOSE < PLmn & DNUP, STOCK, double.NaN); Con99UpW5.Name = "AA6";
        Con99UpW5.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


		// NEXT COND BAR----------------
		FormulaData Con99UpW6 = IF(DALDARA==22 & CLOSE >= PLmx & UPDN , STOCK, double.NaN); Con99UpW6.Name = "AA7";
        Con99UpW6.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


		// NEXT COND BAR----------------
		FormulaData Con99UpW7 = IF(DALDARA==22 & CLOSE >= PLmx & DNUP , STOCK, double.NaN); Con99UpW7.Name = "AA8";
        Con99UpW7.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


		// NEXT COND BAR----------------
		FormulaData Con99UpW8 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx  & UPDN , STOCK, double.NaN); Con99UpW8.Name = "AA9";
        Con99UpW8.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


		// NEXT COND BAR----------------
		FormulaData Con99UpW9 = IF(DALDARA==22 & CLOSE >= PLmn & CLOSE < PLmx & DNUP , STOCK, double.NaN); Con99UpW9.Name = "AA10";
        Con99UpW9.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


		// NEXT COND BAR----------------
		FormulaData Con99UpW10 = IF(DALDARA==23 & CLOSE < MnTK & UPDN, STOCK, double.NaN); Con99UpW10.Name = "AA11";
        Con99UpW10.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");


		// NEXT COND BAR----------------
		FormulaData Con99UpW11 = IF(DALDARA==23 & CLOSE < MnTK & DNUP, STOCK, double.NaN); Con99UpW11.Name = "AA12";
        Con99UpW11.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");


		// NEXT COND BAR----------------
		FormulaData Con99UpW12 = IF(DALDARA==23 & CLOSE >= MxTK &  UPDN , STOCK, double.NaN); Con99UpW12.Name = "AA13";
        Con99UpW12.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


		// NEXT COND BAR----------------
		FormulaData Con99UpW13 = IF(DALDARA==23 & CLOSE >= MxTK & DNUP , STOCK, double.NaN); Con99UpW13.Name = "AA14";
        Con99UpW13.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

		// NEXT COND BAR----------------
		FormulaData Con99UpW14 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & UPDN , STOCK, double.NaN); Con99UpW14.Name = "AA15";
        Con99UpW14.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


		// NEXT COND BAR----------------
		FormulaData Con99UpW15 = IF(DALDARA==23 & CLOSE >= MnTK & CLOSE < MxTK & DNUP , STOCK, double.NaN); Con99UpW15.Name = "AA16";
        Con99UpW15.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

		// Text is hidden for all sixteen bar series.
		SETTEXTVISIBLE( Con99Up,false);
		SETTEXTVISIBLE( Con99UpW,false);
		SETTEXTVISIBLE( Con99UpW2,false);
		SETTEXTVISIBLE( Con99UpW3,false);
		SETTEXTVISIBLE( Con99UpW4,false);
		SETTEXTVISIBLE( Con99UpW5,false);
		SETTEXTVISIBLE( Con99UpW6,false);
		SETTEXTVISIBLE( Con99UpW7,false);
		SETTEXTVISIBLE( Con99UpW8,false);
		SETTEXTVISIBLE( Con99UpW9,false);
		SETTEXTVISIBLE( Con99UpW10,false);
		SETTEXTVISIBLE( Con99UpW11,false);
		SETTEXTVISIBLE( Con99UpW12,false);
		SETTEXTVISIBLE( Con99UpW13,false);
		SETTEXTVISIBLE( Con99UpW14,false);
		SETTEXTVISIBLE( Con99UpW15,false);
	
		// Only these 39 series are returned. The Ichimoku lines, both Total99 meanings and A1..A20
		// feed conditions but are not drawn. The stop levels are listed from Val7 to Val1, ahead
		// of their fills.
		return new FormulaPackage(new FormulaData[]{WDMA,WDUP,WDLO,WDUP2,WDLO2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,V1V2,V2V3,V3V4,V4V5,V5V6,V6V7,DD,DD1,WD,DD1UDD2,DD1DDD2,Con99Up,Con99UpW,Con99UpW2,Con99UpW3,Con99UpW4,Con99UpW5,Con99UpW6,Con99UpW7,Con99UpW8,Con99UpW9,Con99UpW10,Con99UpW11,Con99UpW12,Con99UpW13,Con99UpW14,Con99UpW15}, "" );
	}

	/// <summary>
	/// Display name reported to the host for this formula.
	/// </summary>
	public override string LongName
	{
		get { return "Clouds"; }
	}

	/// <summary>
	/// The host gets an empty description.
	/// </summary>
	public override string Description
	{
		get { return ""; }
	}
}

}
