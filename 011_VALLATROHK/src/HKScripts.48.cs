/*
 * Holds four chart indicators computed from price series read through the data provider. Each
 * class registers integer parameters in its constructor. Its Run assigns DP to DataProvider before
 * any use of CLOSE, C, LOW or H, then builds its series and returns them in a FormulaPackage.
 * Three classes start from bands set at an N-period moving average of closes, plus or minus P
 * population standard deviations. From those bands they derive %B, bandwidth, their product or
 * fixed zones. The stochastic class computes %K over three lookbacks instead. Intermediate series
 * left out of the returned array are used only as inputs.
 */
#pragma warning disable 0168, 0219, 1591, 8625

namespace VALLATRO.HK
{

	using System;
	using JalveVel.Edge;
using JalveVel.Edge.Scripting;
	
	
	// %B and Bandwidth
	[UserCategory("HK")]
	public class HK_PctB_vs_Bandwidth:FormulaBase
	{
		/// <summary>
		/// Smoothing length for the faster moving average of B, plotted as M1.
		/// </summary>
		public Double LN1;

		public Double LN2;

		/// <summary>
		/// Band period used for both MA(CLOSE, N) and STDP(CLOSE, N); P is the deviation
		/// multiplier.
		/// </summary>
		public Double N;

		public Double P;
		
		public HK_PctB_vs_Bandwidth()
		{
			base.AddParam("LN1", "3", "0", "100", "", FormulaParamType.Integer);

			base.AddParam("LN2", "5", "0", "100", "", FormulaParamType.Integer);

			base.AddParam("N", "20", "0", "300", "", FormulaParamType.Integer);

			base.AddParam("P", "2", "1", "10", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData MID = ((MA(CLOSE, N)));
			MID.Name = "MID";
			// With MID 100, STDP 2 and P 2, UPPER is 104 and LOWER is 96.
			FormulaData UPPER = ((MID + ((FormulaData)P * ((STDP(CLOSE, N))))));
			UPPER.Name = "UPPER";
			FormulaData LOWER = ((MID - ((FormulaData)P * ((STDP(CLOSE, N))))));
			LOWER.Name = "LOWER";
			// %B places the close within the bands. With a close of 102 and bands 96..104, B = 6 /
			// 8 = 0.75. When every close in the window is equal, STDP is 0, so the denominator is
			// 0.
			FormulaData B = (((C - LOWER) / (UPPER - LOWER)));
			B.Name = "B";
			B.SetAttrs("width2,ColorBlue");
			// Band width relative to the mean; with the numbers above it is 8 / 100 = 0.08.
			FormulaData BandWidth = (((UPPER - LOWER) / MID));
			BandWidth.Name = "BandWidth";
			BandWidth.SetAttrs("width2,ColorMagenta");
			// MinB caps B at 100 and MaxB floors it at 0. They serve only as the outer edges of
			// the A4 and A5 midline fills.
			FormulaData MinB = ((MIN(100d, B)));
			MinB.Name = "MinB";
			FormulaData MaxB = ((MAX(0d, B)));
			MaxB.Name = "MaxB";
			SETHLINE(1d, 0d);
			// Shades the gap between B and BandWidth, with the colour chosen by which one is
			// higher on each bar.
			FormulaData A0 = ((FILLRGN((B > BandWidth), B, BandWidth)));
			A0.SetAttrs("Brush#FF00FFFF");
			FormulaData A1 = ((FILLRGN((B < BandWidth), B, BandWidth)));
			A1.SetAttrs("Brush#FFFF00FF");
			// B above 1 means the close is above UPPER, and below 0 means it is below LOWER. These
			// fills mark bars outside the bands.
			FormulaData A2 = ((FILLRGN((B > 1d), B, 1d)));
			A2.SetAttrs("Brush#80008000");
			FormulaData A3 = ((FILLRGN((B < 0d), B, 0d)));
			A3.SetAttrs("Brush#80800000");
			// Shades between B and the 0.5 midline, in one colour above it and another at or below
			// it.
			FormulaData A4 = ((FILLRGN((B > 0.5), MinB, 0.5)));
			A4.SetAttrs("Brush#300000FF");
			FormulaData A5 = ((FILLRGN((B <= 0.5), MaxB, 0.5)));
			A5.SetAttrs("Brush#30FF7F50");
			FormulaData M1 = ((MA(B, LN1)));
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = ((MA(B, LN2)));
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new FormulaData[] {B, BandWidth, A0, A1, A2, A3, A4, A5, M1, M2}, "");
		}
		
		public override string LongName { 
			get{return "Osc";} 
		}
		
		public override string Description { 
			get{return "";} 
		}
		
		
		
	}

	// %B x Bandwidth
	[UserCategory("HK")]
	public class HK_Woody:FormulaBase
	{
		public Double N;

		public Double P;

		public Double LN1;

		public Double LN2;
		
		public HK_Woody()
		{
			base.AddParam("N", "20", "1", "1000", "", FormulaParamType.Integer);

			base.AddParam("P", "2", "1", "1000", "", FormulaParamType.Integer);

			base.AddParam("LN1", "3", "2", "100", "", FormulaParamType.Integer);

			base.AddParam("LN2", "5", "3", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData MID = ((MA(CLOSE, N)));
			MID.Name = "MID";
			FormulaData UPPER = ((MID + ((FormulaData)P * ((STDP(CLOSE, N))))));
			UPPER.Name = "UPPER";
			FormulaData LOWER = ((MID - ((FormulaData)P * ((STDP(CLOSE, N))))));
			LOWER.Name = "LOWER";
			FormulaData BW = (((UPPER - LOWER) / MID));
			BW.Name = "BW";
			FormulaData B = (((C - LOWER) / (UPPER - LOWER)));
			B.Name = "B";
			// Product of %B and bandwidth; with B 0.75 and BW 0.08 it is 0.06.
			FormulaData BxBW = ((B * BW));
			BxBW.Name = "BxBW";
			BxBW.SetAttrs("Width2, ColorBlue");
			FormulaData M1 = ((MA(BxBW, LN1)));
			M1.Name = "M1";
			M1.SetAttrs("Width2,ColorGreen");
			FormulaData M2 = ((MA(BxBW, LN2)));
			M2.Name = "M2";
			M2.SetAttrs("Width2,ColorRed");
			// The three conditions split BxBW at 0.035 and 0.01, so for any numeric value at most
			// one strip is drawn. Each strip is a fixed band from -0.1 to 0.2. A value of 0.06
			// falls under Con1 and gets the green strip.
			FormulaData Con1 = ((BxBW > 0.035));
			Con1.Name = "Con1";
			FormulaData S130 = ((FILLRGN((Con1 == 1d), -0.1, 0.2)));
			S130.SetAttrs("ExtendLR,Brush#60008000");
			// The & combines both comparisons, so Con2 holds only when BxBW is between 0.01 and
			// 0.035 inclusive.
			FormulaData Con2 = (((BxBW <= 0.035) & (BxBW >= 0.01)));
			Con2.Name = "Con2";
			FormulaData S248 = ((FILLRGN((Con2 == 1d), -0.1, 0.2)));
			S248.SetAttrs("ExtendLR,Brush#60FFFF00");
			FormulaData Con3 = ((BxBW < 0.01));
			Con3.Name = "Con3";
			FormulaData S363 = ((FILLRGN((Con3 == 1d), -0.1, 0.2)));
			S363.SetAttrs("ExtendLR,Brush#60FF0000");

			return new FormulaPackage(new FormulaData[] {BxBW, M1, M2, S130, S248, S363}, "");
		}
		
		public override string LongName { 
			get{return "%B x BW";} 
		}
		
		public override string Description { 
			get{return "Sam Lee's %B x Bandwidth indicator";} 
		}
		
		
		
	}

	// Slow Stochastic Painted 3X
	[UserCategory("HK")]
	public class HK_Slow_Stochastic_Painted_3X:FormulaBase
	{
		public Double LB;

		public Double BLB;

		public Double CLB;

		public Double NA1;

		public Double N1;

		public Double N2;
		
		public HK_Slow_Stochastic_Painted_3X()
		{
			base.AddParam("LB", "3", "3", "100", "", FormulaParamType.Integer);

			base.AddParam("BLB", "10", "5", "100", "", FormulaParamType.Integer);

			base.AddParam("CLB", "50", "25", "100", "", FormulaParamType.Integer);

			base.AddParam("Na1", "2", "2", "100", "", FormulaParamType.Integer);

			base.AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);

			base.AddParam("N2", "3", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			// Raw %K over LB bars. With a lowest LOW of 90, a highest H of 110 and a close of 105,
			// K = 15 / 20 * 100 = 75.
			FormulaData K = (((CLOSE - LLV(LOW, LB)) / (HHV(H, LB) - LLV(LOW, LB)) * 100d));
			K.Name = "K";
			K.SetAttrs("Width2,ColorBlue");
			// The fast set smooths by NA1, while the BK and CK sets use N1. All three use N2 for
			// the signal line.
			FormulaData D = ((MA(K, NA1)));
			D.Name = "D";
			D.SetAttrs("Width2,ColorGreen");
			FormulaData DS = ((MA(D, N2)));
			DS.Name = "DS";
			DS.SetAttrs("Width2,ColorOrange");
			FormulaData BK = (((CLOSE - LLV(LOW, BLB)) / (HHV(H, BLB) - LLV(LOW, BLB)) * 100d));
			BK.Name = "BK";
			BK.SetAttrs("Width2,ColorBlue");
			FormulaData BD = ((MA(BK, N1)));
			BD.Name = "BD";
			BD.SetAttrs("Width2,ColorCyan");
			FormulaData BDS = ((MA(BD, N2)));
			BDS.Name = "BDS";
			BDS.SetAttrs("Width2,ColorMagenta");
			FormulaData CK = (((CLOSE - LLV(LOW, CLB)) / (HHV(H, CLB) - LLV(LOW, CLB)) * 100d));
			CK.Name = "CK";
			CK.SetAttrs("Width2,ColorBlue");
			FormulaData CD = ((MA(CK, N1)));
			CD.Name = "CD";
			CD.SetAttrs("Width2,ColorBlue");
			FormulaData CDS = ((MA(CD, N2)));
			CDS.Name = "CDS";
			CDS.SetAttrs("Width2,ColorRed");
			// Constant series for the 80, 50 and 20 levels, returned as plotted lines in addition
			// to the SETHLINE guides.
			FormulaData EightyLine = ((FormulaData)(80d));
			EightyLine.Name = "EightyLine";
			EightyLine.SetAttrs("Width2,ColorRed");
			FormulaData FiftyLine = ((FormulaData)(50d));
			FiftyLine.Name = "FiftyLine";
			FiftyLine.SetAttrs("ColorBlack");
			FormulaData twentyLine = ((FormulaData)(20d));
			twentyLine.Name = "twentyLine";
			twentyLine.SetAttrs("Width2,ColorGreen");
			SETHLINE(20d, 50d, 80d);
			// Each of the three line pairs gets four fills. The gap between the line and its
			// signal is coloured by which one is higher. Light fills mark bars where both lines
			// are above 80 (from the lower of the two up to 80) or both are below 20.
			FormulaData A0 = ((FILLRGN((D > DS), D, DS)));
			A0.SetAttrs("Brush#80008000");
			FormulaData A1 = ((FILLRGN((D < DS), D, DS)));
			A1.SetAttrs("Brush#80FF8C00");
			FormulaData A2 = ((FILLRGN((MIN(D, DS) > 80d), MIN(D, DS), 80d)));
			A2.SetAttrs("Brush#33FFA500");
			FormulaData A3 = ((FILLRGN((MAX(D, DS) < 20d), MAX(D, DS), 20d)));
			A3.SetAttrs("Brush#3300FF00");
			FormulaData A4 = ((FILLRGN((BD > BDS), BD, BDS)));
			A4.SetAttrs("Brush#8000FFFF");
			FormulaData A5 = ((FILLRGN((BD < BDS), BD, BDS)));
			A5.SetAttrs("Brush#80FF00FF");
			FormulaData A6 = ((FILLRGN((MIN(BD, BDS) > 80d), MIN(BD, BDS), 80d)));
			A6.SetAttrs("Brush#33FFA500");
			FormulaData A7 = ((FILLRGN((MAX(BD, BDS) < 20d), MAX(BD, BDS), 20d)));
			A7.SetAttrs("Brush#3300FF00");
			FormulaData A8 = ((FILLRGN((CD > CDS), CD, CDS)));
			A8.SetAttrs("Brush#800000FF");
			FormulaData A9 = ((FILLRGN((CD < CDS), CD, CDS)));
			A9.SetAttrs("Brush#80FF0000");
			FormulaData A10 = ((FILLRGN((MIN(CD, CDS) > 80d), MIN(CD, CDS), 80d)));
			A10.SetAttrs("Brush#33FFA500");
			FormulaData A11 = ((FILLRGN((MAX(CD, CDS) < 20d), MAX(CD, CDS), 20d)));
			A11.SetAttrs("Brush#3300FF00");

			// The raw K, BK and CK series are not returned; only their smoothed lines and signals
			// are.
			return new FormulaPackage(new FormulaData[] {D, DS, BD, BDS, CD, CDS, EightyLine, FiftyLine, twentyLine, A0, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11}, "");
		}
		
		public override string LongName { 
			get{return "Stochastics";} 
		}
		
		public override string Description { 
			get{return "";} 
		}
		
		
		
	}

	// BB %B Areas
	[UserCategory("HK")]
	public class HK_BB_PctB_Areas:FormulaBase
	{
		public Double N;

		public Double P;
		
		public HK_BB_PctB_Areas()
		{
			base.AddParam("N", "20", "10", "100", "", FormulaParamType.Integer);

			base.AddParam("P", "2", "1", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData MID = ((MA(CLOSE, N)));
			MID.Name = "MID";
			FormulaData HH = ((MID + ((FormulaData)P * ((STDP(CLOSE, N))))));
			HH.Name = "HH";
			HH.SetAttrs("width2,colorBlack");
			FormulaData LL = ((MID - ((FormulaData)P * ((STDP(CLOSE, N))))));
			LL.Name = "LL";
			LL.SetAttrs("width2,colorBlack");
			// Zone edges sit at 30%, 50% and 70% of the band height above LL. With LL 96 and HH
			// 104, Height is 8, so A3, A5 and A7 are 98.4, 100 and 101.6.
			FormulaData Height = ((HH - LL));
			Height.Name = "Height";
			FormulaData A3 = ((LL + Height * 0.3));
			A3.Name = "A3";
			A3.SetAttrs("Width2,ColorGreen");
			FormulaData A5 = ((LL + Height * 0.5));
			A5.Name = "A5";
			A5.SetAttrs("Width2,ColorGreen");
			FormulaData A7 = ((LL + Height * 0.7));
			A7.Name = "A7";
			A7.SetAttrs("Width2,ColorGreen");
			// The constant condition 1 makes each fill apply on every bar. The zones run HH to A7,
			// A7 to A3, and A3 to LL.
			FormulaData S86 = ((FILLRGN((1d), HH, A7)));
			S86.SetAttrs("ExtendLR,Brush#4090EE90");
			FormulaData S187 = ((FILLRGN((1d), A7, A3)));
			S187.SetAttrs("ExtendLR,Brush#20FFFF00");
			FormulaData S288 = ((FILLRGN((1d), A3, LL)));
			S288.SetAttrs("ExtendLR,Brush#40F08080");
			SETTEXTVISIBLE(HH, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(A3, false);
			SETTEXTVISIBLE(A5, false);
			SETTEXTVISIBLE(A7, false);

			// A3 and A7 are left out of the array but still bound the returned fills; MID and
			// Height feed only the other series.
			return new FormulaPackage(new FormulaData[] {HH, LL, A5, S86, S187, S288}, "");
		}
		
		public override string LongName { 
			get{return "Bands";} 
		}
		
		public override string Description { 
			get{return "";} 
		}
		
		
		
	}


}
