/*
 * Builds a chart overlay from one bar series in a single Run pass. It draws deviation bands around
 * a lagged typical-price average, and scores how the close and four Ichimoku-style lines are
 * stacked. From that score it draws seven tiered stop lines with shaded bands that flip side with
 * the score. It also draws short pivot averages and sets twenty flags from filter comparisons.
 * Every value is a whole series, so later expressions reuse earlier ones rather than looping over
 * bars. The seven double fields hold the inputs the constructor registers; DALDARA picks which
 * bar-colouring rule draws, and only series placed in the returned package reach the chart.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator class whose only work happens in Run; the constructor just declares the inputs,
	/// and LongName and Description return fixed text.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_BMA_Divide_BMA_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Lookback in bars for both the typical-price average and the CLOSE deviation that build
		/// the bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier on the CLOSE deviation for the inner band pair HL and LL.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier on the same deviation for the outer band pair HL2 and LL2; with the defaults
		/// 1 and 2 the outer pair sits twice as far from MID as the inner pair.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Window for the Tenkan high/low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used three ways: as the Kijun window, as the shift applied to Chikou, SenkouA and
		/// SenkouB, and doubled as the SenkouB window (26 gives 52).
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero turns Chikou into NaN on every bar; any other value makes it a shifted close.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Bar-colouring mode: 1 reacts to changes in TTL, 2 through 21 to one A flag each, 22 to
		/// the pivot bounds and 23 to the Tenkan/Kijun channel. The compares are exact double
		/// equality, so 0 or a fractional value matches no mode and every AA series is NaN.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven inputs and does nothing else; all computation waits for Run.
		/// </summary>
		public DALDARA_HK_OB20_BMA_Divide_BMA_4_Thru_80_ICDevStop_BB60_PL_Dots()
		{
			// In every call the three numeric strings are ordered default, low, high: 60 lies
			// between 10 and 100, and DALDARA's 2 between 0 and 23.
			AddParam("BBN","60","10","100","", FormulaParamType.Double);
			AddParam("Pz1","1",".8","3","", FormulaParamType.Double);
			AddParam("Pz2","2","1.8","4","", FormulaParamType.Double);
			AddParam("TenkanPeriod","9","0","100","", FormulaParamType.Double);
			AddParam("KijunPeriod","26","0","100","", FormulaParamType.Double);
			AddParam("Chikou_Plt","0","0","1","", FormulaParamType.Double);
			AddParam("DALDARA","2","0","23","", FormulaParamType.Double);
		}

		#region Edge required methods

		/// <summary>
		/// Builds every series from the provider and returns the plotted subset; each block below
		/// depends only on series defined above it.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before anything else, because every price series read below (H, L, C, OPEN,
			// CLOSE) comes after this line.
			DataProvider=DP;

			#region OB5

 		// REF(...,1) moves the BBN-bar average of (H+L+C)/3 back one bar, so MID on a bar reflects
 		// only earlier bars.
 		FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");

		// The deviation term is not shifted, unlike MID. Example: MID 100 and deviation 2 with PZ1
		// 1 give HL 102 and LL 98.
		FormulaData HL = MID + PZ1*STDP(CLOSE,BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");

		FormulaData LL = MID - PZ1*STDP(CLOSE,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");

		// With PZ2 2 the same example gives HL2 104 and LL2 96.
		FormulaData HL2 = MID + PZ2*STDP(CLOSE,BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");

		FormulaData LL2 = MID - PZ2*STDP(CLOSE,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");

		// Hides the value labels of the five band lines; the lines themselves are still returned
		// and drawn.
		SETTEXTVISIBLE(MID,false);
		SETTEXTVISIBLE(HL,false);
		SETTEXTVISIBLE(LL,false);
		SETTEXTVISIBLE(HL2,false);
		SETTEXTVISIBLE(LL2,false);			
			
		#endregion OB5	

#region Ichimoko

//Conversion Line (Tenkan-sen) = (Highest High + Lowest Low)/2 for the past 9 days
//Base Line (Kijun-sen) = (Highest High + Lowest Low)/2 for the past 26 days
//Chikou Close plotted 26 days in past
//Leading Span A (Senkou Span A) = (Conversion Line + Base Line)/2 plotted 26 days in future
//Leading Span B (Senkou Span B) = (Highest Line + Lowest Line)/2 for past 52 days plotted 26 days in future

FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
  // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars. Example: a
  // 9-bar high of 110 and low of 100 give 105.
  Tenkan.Name="Tenkan";
	Tenkan.SetAttrs("ColorCyan");

// Kijun is the same midpoint taken over KIJUNPERIOD bars.
FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
	Kijun.Name="Kijun";
	Kijun.SetAttrs("ColorMagenta");

// The bool from CHIKOU_PLT==0 is cast to a series so IF can pick per bar. A negative REF count
// reads later bars, so with the input set the close KIJUNPERIOD bars ahead appears on the current
// bar.
FormulaData Chikou=IF((FormulaData)(CHIKOU_PLT==0),double.NaN,REF(C,-KIJUNPERIOD));
	Chikou.Name="Chikou";
	Chikou.SetAttrs("ColorBlack");

// A positive REF count reads earlier bars, so each bar shows the Tenkan/Kijun average from
// KIJUNPERIOD bars before.
FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
  SenkouA.Name="SenkouA";
  SenkouA.SetAttrs("colorBlue");

// Same shift as SenkouA, applied to the high/low midpoint over 2*KIJUNPERIOD bars.
FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
	SenkouB.Name="SenkouB";
	SenkouB.SetAttrs("Colorred");

// mnTK and mxTK bound the Tenkan/Kijun channel that mode 23 tests the close against.
FormulaData mnTK=MIN(Tenkan,Kijun);
  mnTK.Name="MnTK";

FormulaData mxTK=MAX(Tenkan,Kijun);
  mxTK.Name="MxTK";

// Bars where Tenkan equals Kijun count toward BLT, because the test is >=.
FormulaData BLT=Tenkan>=Kijun;
  BLT.Name="BLTK";

FormulaData BRT=Tenkan<Kijun;
	BRT.Name="BRTK";

// The five series ranked below: SMA1 is the close itself, and SMA2 to SMA5 are copies of Tenkan,
// Kijun, SenkouA and SenkouB.
FormulaData SMA1=CLOSE;
  SMA1.Name="SMA1";

FormulaData SMA2=Tenkan.Clone();
  SMA2.Name="SMA2";

FormulaData SMA3=Kijun.Clone();
  SMA3.Name="SMA3";

FormulaData SMA4=SenkouA.Clone();
  SMA4.Name="SMA4";

FormulaData SMA5=SenkouB.Clone();
  SMA5.Name="SMA5";

// Each condition below requires one strict ordering of the five series and yields its score or 0.
// This one needs close > Tenkan > Kijun > SenkouA > SenkouB and scores 10. Two conditions with
// different orderings cannot hold on the same bar.
FormulaData P10= IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,10,0);
  P10.Name="P10";

// The score-9 conditions differ from the top ordering by a single swap of neighbours; here SenkouA
// and SenkouB trade places.
FormulaData Con9A=IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4,9,0);
  Con9A.Name="Con9A";

FormulaData Con9B=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5,9,0);
	Con9B.Name="Con9B";

FormulaData Con9C=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,9,0);
	Con9C.Name="Con9C";

FormulaData Con9D=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5,9,0);
	Con9D.Name="Con9D";

// Each P and M group sums its conditions. Since at most one ordering holds, a group is either its
// score or 0.
FormulaData P9=Con9A+Con9B+Con9C+Con9D;
	P9.Name="P9";

FormulaData Con8A=IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,8,0);
	Con8A.Name="Con8A";

FormulaData Con8B=IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4,8,0);
	Con8B.Name="Con8B";

FormulaData Con8C=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5,8,0);
	Con8C.Name="Con8C";

FormulaData P8=Con8A+Con8B+Con8C;
	P8.Name="P8";

FormulaData Con7A=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,7,0);
	Con7A.Name="Con7A";

FormulaData Con7B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,7,0);
  Con7B.Name="Con7B";

FormulaData Con7C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,7,0);
	Con7C.Name="Con7C";

FormulaData Con7D=IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,7,0);
  Con7D.Name="Con7D";

FormulaData Con7E=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,7,0);
	Con7E.Name="Con7E";

FormulaData Con7F=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5,7,0);
  Con7F.Name="Con7F";

FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
  P7.Name="P7";

FormulaData Con6A=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,6,0);
  Con6A.Name="Con6A";

FormulaData Con6B=IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,6,0);
	Con6B.Name="Con6B";

FormulaData Con6C=IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,6,0);
	Con6C.Name="Con6C";

FormulaData Con6D=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5,6,0);
	Con6D.Name="Con6D";

FormulaData Con6E=IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3,6,0);
	Con6E.Name="Con6E";

FormulaData Con6F=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5,6,0);
  Con6F.Name="Con6F";

FormulaData Con6G=IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3,6,0);
	Con6G.Name="Con6G";

FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
	P6.Name="P6";

FormulaData Con5A=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4,5,0);
  Con5A.Name="Con5A";

FormulaData Con5B=IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,5,0);
  Con5B.Name="Con5B";

FormulaData Con5C=IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3,5,0);
	Con5C.Name="Con5C";

FormulaData Con5D=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5,5,0);
	Con5D.Name="Con5D";

FormulaData Con5E=IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,5,0);
  Con5E.Name="Con5E";

FormulaData Con5F=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5,5,0);
	Con5F.Name="Con5F";

FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
	P5.Name="P5";

FormulaData Con4A=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4,4,0);
	Con4A.Name="Con4A";

FormulaData Con4B=IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2,4,0);
  Con4B.Name="Con4B";

FormulaData Con4C=IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,4,0);
  Con4C.Name="Con4C";

FormulaData Con4D=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5,4,0);
  Con4D.Name="Con4D";

FormulaData P4=Con4A+Con4B+Con4C+Con4D;
	P4.Name="P4";

FormulaData Con3A=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,3,0);
  Con3A.Name="Con3A";

FormulaData Con3B=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,3,0);
	Con3B.Name="Con3B";

FormulaData Con3C=IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,3,0);
  Con3C.Name="Con3C";

FormulaData Con3D=IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,3,0);
  Con3D.Name="Con3D";

FormulaData Con3E=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5,3,0);
  Con3E.Name="Con3E";

FormulaData Con3F=IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,3,0);
	Con3F.Name="Con3F";

FormulaData Con3G=IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,3,0);
  Con3G.Name="Con3G";

FormulaData Con3H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,3,0);
  Con3H.Name="Con3H";

FormulaData Con3I=IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,3,0);
	Con3I.Name="Con3I";

FormulaData Con3J=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5,3,0);
	Con3J.Name="Con3J";

// Ten orderings share the score 3; their sum P3 is 3 on a bar matching any one of them.
FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;
	P3.Name="P3";

FormulaData Con2A=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4,2,0);
  Con2A.Name="Con2A";

FormulaData Con2B=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,2,0);
	Con2B.Name="Con2B";

FormulaData Con2C=IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,2,0);
	Con2C.Name="Con2C";

FormulaData Con2D=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,2,0);
	Con2D.Name="Con2D";

FormulaData Con2E=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5,2,0);
	Con2E.Name="Con2E";

FormulaData Con2F=IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,2,0);
	Con2F.Name="Con2F";

FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
	P2.Name="P2";

FormulaData Con1A=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,1,0);
	Con1A.Name="Con1A";

FormulaData Con1B=IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,1,0);
	Con1B.Name="Con1B";

FormulaData Con1C=IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3,1,0);
	Con1C.Name="Con1C";

FormulaData Con1D=IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,1,0);
	Con1D.Name="Con1D";

FormulaData Con1E=IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,1,0);
	Con1E.Name="Con1E";

FormulaData Con1F=IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,1,0);
	Con1F.Name="Con1F";

FormulaData Con1G=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5,1,0);
	Con1G.Name="Con1G";

FormulaData Con1H=IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,1,0);
  Con1H.Name="Con1H";

FormulaData Con1I=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,1,0);
	Con1I.Name="Con1I";

FormulaData Con1J=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,1,0);
	Con1J.Name="Con1J";

FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
	P1.Name="P1";

// Negative groups mirror the positive ones. For example, the reverse of Con9A's ordering appears
// as ConM9D with score -9.
FormulaData ConM1A=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1,0);
	ConM1A.Name="ConM1A";

FormulaData ConM1B=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,-1,0);
	ConM1B.Name="ConM1B";

FormulaData ConM1C=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1,0);
	ConM1C.Name="ConM1C";

FormulaData ConM1D=IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,-1,0);
	ConM1D.Name="ConM1D";

FormulaData ConM1E=IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1,0);
	ConM1E.Name="ConM1E";

FormulaData ConM1F=IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1,0);
	ConM1F.Name="ConM1F";

FormulaData ConM1G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,-1,0);
	ConM1G.Name="ConM1G";

FormulaData ConM1H=IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1,0);    
  ConM1H.Name="ConM1H";

FormulaData ConM1I=IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1,0);	
	ConM1I.Name="ConM1I";

FormulaData ConM1J=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1,0);	
	ConM1J.Name="ConM1J";

FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
	M1.Name="M1";

FormulaData ConM2A=IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2,0);
	ConM2A.Name="ConM2A";

FormulaData ConM2B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2,0);
	ConM2B.Name="ConM2B";

FormulaData ConM2C=IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,-2,0);
	ConM2C.Name="ConM2C";

FormulaData ConM2D=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2,0);
	ConM2D.Name="ConM2D";

FormulaData ConM2E=IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2,0);
	ConM2E.Name="ConM2E";

FormulaData ConM2F=IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2,0);
	ConM2F.Name="ConM2F";

FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
	M2.Name="M2";

FormulaData ConM3A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3,0);
	ConM3A.Name="ConM3A";

FormulaData ConM3B=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3,0);
	ConM3B.Name="ConM3B";

FormulaData ConM3C=IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,-3,0);
	ConM3C.Name="ConM3C";

FormulaData ConM3D=IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3,0);
	ConM3D.Name="ConM3D";

FormulaData ConM3E=IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3,0);
	ConM3E.Name="ConM3E";

FormulaData ConM3F=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3,0);
	ConM3F.Name="ConM3F";

FormulaData ConM3G=IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3,0);
	ConM3G.Name="ConM3G";

FormulaData ConM3H=IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3,0);
	ConM3H.Name="ConM3H";

FormulaData ConM3I=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3,0);
	ConM3I.Name="ConM3I";

FormulaData ConM3J=IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3,0);
	ConM3J.Name="ConM3J";

FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
	M3.Name="M3";

FormulaData ConM4A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4,0);
	ConM4A.Name="ConM4A";

FormulaData ConM4B=IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4,0);
	ConM4B.Name="ConM4B";

FormulaData ConM4C=IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4,0);
	ConM4C.Name="ConM4C";

FormulaData ConM4D=IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,-4,0);
	ConM4D.Name="ConM4D";

FormulaData M4=ConM4A+ConM4B+ConM4C+ConM4D;
	M4.Name="M4";

FormulaData ConM5A=IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5,0);
	ConM5A.Name="ConM5A";

FormulaData ConM5B=IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5,0);
	ConM5B.Name="ConM5B";

FormulaData ConM5C=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5,0);
	ConM5C.Name="ConM5C";

FormulaData ConM5D=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5,0);
	ConM5D.Name="ConM5D";

FormulaData ConM5E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,-5,0);
	ConM5E.Name="ConM5E";

FormulaData ConM5F=IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,-5,0);
	ConM5F.Name="ConM5F";

FormulaData M5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
  M5.Name="M5";

FormulaData ConM6A=IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6,0);
	ConM6A.Name="ConM6A";

FormulaData ConM6B=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6,0);
	ConM6B.Name="ConM6B";

FormulaData ConM6C=IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,-6,0);
	ConM6C.Name="ConM6C";

FormulaData ConM6D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-6,0);
	ConM6D.Name="ConM6D";

FormulaData ConM6E=IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,-6,0);
	ConM6E.Name="ConM6E";

FormulaData ConM6F=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6,0);
	ConM6F.Name="ConM6F";

FormulaData ConM6G=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6,0);
	ConM6G.Name="ConM6G";

FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;
  M6.Name="M6";

FormulaData ConM7A=IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7,0);
  ConM7A.Name="ConM7A";

FormulaData ConM7B=IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7,0);
	ConM7B.Name="ConM7B";

FormulaData ConM7C=IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7,0);
	ConM7C.Name="ConM7C";

FormulaData ConM7D=IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-7,0);
	ConM7D.Name="ConM7D";

FormulaData ConM7E=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-7,0);
	ConM7E.Name="ConM7E";

FormulaData ConM7F=IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,-7,0);
	ConM7F.Name="ConM7F";

FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
  M7.Name="M7";

FormulaData ConM8A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8,0);
	ConM8A.Name="ConM8A";

FormulaData ConM8B=IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,-8,0);
	ConM8B.Name="ConM8B";

FormulaData ConM8C=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8,0);
	ConM8C.Name="ConM8C";

FormulaData M8=ConM8A+ConM8B+ConM8C;
	M8.Name="M8";

FormulaData ConM9A=IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9,0);
	ConM9A.Name="ConM9A";

FormulaData ConM9B=IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9,0);
	ConM9B.Name="ConM9B";

FormulaData ConM9C=IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9,0);
	ConM9C.Name="ConM9C";

FormulaData ConM9D=IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9,0);
	ConM9D.Name="ConM9D";

FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D;
	M9.Name="M9";

// The fully reversed stack, SenkouB > SenkouA > Kijun > Tenkan > close, scores -10.
FormulaData M10=IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-10,0);
	M10.Name="M10";

// The score of whichever listed ordering holds, ranging from -10 to 10. A tie between any two of
// the five series, or an ordering not listed, leaves every term 0, so TTL1 is 0 there.
FormulaData TTL1=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
	TTL1.Name="Total";
	TTL1.SetAttrs("Width2,ColorBlack");

// Previous bar's TTL1, held as its own named series.
FormulaData RTTL1=REF(TTL1,1);
	RTTL1.Name="RT";
	RTTL1.SetAttrs("width2,ColorBlue");

#endregion Ichimoko

 #region OB4

	// Average over 20 bars of the two-bar range, the highest high of two bars minus the lowest low
	// of two bars.
	FormulaData AVTR=MA(HHV(H,2)-LLV(L,2),20);
	      AVTR.Name="AVTR";

  // Spread of that same two-bar range over 20 bars. It is the step between neighbouring stop tiers
  // below.
  FormulaData SD=STD(HHV(H,2)-LLV(L,2),20);
          SD.Name="SD";

  // Bullish tiers take the 20-bar highest of H-AVTR shifted by -3 to +3 SD. Since SD is not
  // negative, BLV1 >= BLV2 >= ... >= BLV7 on each bar.
  FormulaData BLV7=HHV(H-AVTR-3*SD,20);
         BLV7.Name="BLV7";

  // Bearish tiers take the 20-bar lowest of L+AVTR shifted by +3 to -3 SD, so BRV7 >= ... >= BRV1.
  // Example: L 90, AVTR 4 and SD 1 held flat give BRV7 97, BRV4 94 and BRV1 91.
  FormulaData BRV7=LLV(L+AVTR+3*SD,20);
       	  BRV7.Name="BrV7";

  FormulaData BLV6=HHV(H-AVTR-2*SD,20);
         BLV6.Name="BLV6";

  FormulaData BRV6=LLV(L+AVTR+2*SD,20);
         BRV6.Name="BrV6";

  FormulaData BLV5=HHV(H-AVTR-SD,20);
         BLV5.Name="BLV5";

  FormulaData BRV5=LLV(L+AVTR+SD,20);
         BRV5.Name="BrV5";

  // The middle tier has no SD term. Example: H 100, AVTR 4 and SD 1 held flat give BLV4 96, with
  // BLV1 99 and BLV7 93.
  FormulaData BLV4=HHV(H-AVTR,20);
         BLV4.Name="BLV4";

  FormulaData BRV4=LLV(L+AVTR,20);
         BRV4.Name="BrV4";

  FormulaData BLV3=HHV(H-AVTR+SD,20);
         BLV3.Name="BLV3";

  FormulaData BRV3=LLV(L+AVTR-SD,20);
         BRV3.Name="BrV3";

  FormulaData BLV2=HHV(H-AVTR+2*SD,20);
         BLV2.Name="BLV2";

  FormulaData BRV2=LLV(L+AVTR-2*SD,20);
         BRV2.Name="BrV2";

  FormulaData BLV1=HHV(H-AVTR+3*SD,20);
         BLV1.Name="BLV1";

  FormulaData BRV1=LLV(L+AVTR-3*SD,20);
      	 BRV1.Name="BrV1";

  // Each Val line takes the bullish tier when TTL1 >= 0 and the bearish tier otherwise. A score of
  // 0, from ties or unlisted orderings, therefore counts as bullish. Example: TTL1 3 gives BLV7
  // and TTL1 -2 gives BRV7.
  FormulaData Val7=IF(TTL1>=0,BLV7,BRV7);
       Val7.Name="Val7";
       Val7.SetAttrs("ColorBlack");
	
  FormulaData Val6=IF(TTL1>=0,BLV6,BRV6);
	     Val6.Name="Val6";
	     Val6.SetAttrs("ColorBlue");

  FormulaData Val5=IF(TTL1>=0,BLV5,BRV5);
	     Val5.Name="Val5";
	     Val5.SetAttrs("ColorCyan");

  FormulaData Val4=IF(TTL1>=0,BLV4,BRV4);
	     Val4.Name="Val4";
	     Val4.SetAttrs("ColorRed");

  FormulaData Val3=IF(TTL1>=0,BLV3,BRV3);
	     Val3.Name="Val3";
	     Val3.SetAttrs("ColorGreen");

  FormulaData Val2=IF(TTL1>=0,BLV2,BRV2);
	     Val2.Name="Val2";
	     Val2.SetAttrs("ColorLime");

  // On bullish bars Val1 is the highest line and Val7 the lowest; on bearish bars the order
  // reverses.
  FormulaData Val1=IF(TTL1>=0,BLV1,BRV1);
	     Val1.Name="Val1";
	     Val1.SetAttrs("ColorGold");

  // The first argument is the constant 1, so each of the six fills shades every bar between two
  // neighbouring Val lines, each with its own brush.
  FormulaData RGN1=FILLRGN(1,Val1,Val2);
	     RGN1.SetAttrs("Brush#45FFD700");
	
	FormulaData RGN2=FILLRGN(1,Val2,Val3);
	     RGN2.SetAttrs("Brush#55ADFF2F");

	FormulaData RGN3=FILLRGN(1,Val3,Val4);
	     RGN3.SetAttrs("Brush#35008000");

	FormulaData RGN4=FILLRGN(1,Val4,Val5);
	     RGN4.SetAttrs("Brush#30FF0000");

	FormulaData RGN5=FILLRGN(1,Val5,Val6);
		   RGN5.SetAttrs("Brush#2000FFFF");

	FormulaData RGN6=FILLRGN(1,Val6,Val7);
		   RGN6.SetAttrs("Brush#30D3D3D3");

// Text Visible False  

	  SETTEXTVISIBLE(Val7,false);
		// Only the labels of the Val lines are hidden; the lines and fills are still returned.
		SETTEXTVISIBLE(Val6,false);
		SETTEXTVISIBLE(Val5,false);
		SETTEXTVISIBLE(Val4,false);
		SETTEXTVISIBLE(Val3,false);
		SETTEXTVISIBLE(Val2,false);
		SETTEXTVISIBLE(Val1,false);

#endregion OB4

// OB6

  FormulaData zDD=REF(MA((H+L+C)/3,3),1);
	     // zDD, just above, is the three-bar average of the typical price ending one bar back.
	     zDD.Name="DD";
	     zDD.SetAttrs("Width2,ColorDarkGreen");
	// zDD shifted one more bar, so it averages the typical prices two to four bars back.
	FormulaData zDD1=REF(zDD,1);
	     zDD1.Name="DD1";
	     zDD1.SetAttrs("Width2,ColorDarkGreen");

	// Fifteen-bar typical-price average, also ending one bar back.
	FormulaData zWD=REF(MA((H+L+C)/3,15),1);
	     zWD.Name="WD";
       zWD.SetAttrs("Width3,ColorRed");

//PL TOP Bottoms

	FormulaData PLmx=MAX(zDD,zDD1);
	     PLmx.Name="PLmx";
	FormulaData PLmn=MIN(zDD,zDD1);
	     PLmn.Name="PLmn";

//Text visible false for PL's
	
	SETTEXTVISIBLE(zDD,false);
	SETTEXTVISIBLE(zDD1,false);
	SETTEXTVISIBLE(zWD,false);

//PL Green and Red region

	FormulaData zRG=FILLRGN(zDD>zDD1,zDD,zDD1);
	     // Unlike the Val fills, these pass a comparison as the first argument. zRG covers bars
	     // where zDD rose from the prior bar, zRS bars where it fell, and bars with zDD equal to
	     // zDD1 fall in neither.
	     zRG.SetAttrs("Brush#5000FF00");

	FormulaData zRS=FILLRGN(zDD<zDD1,zDD,zDD1); 	   
	     zRS.SetAttrs("Brush#80008000");

  // Thirty two-pole Butterworth filters of the open/close midpoint. The periods run 4 to 80 in
  // steps of 4 for B1 to B20.
  FormulaData B1 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,4);
          B1.Name="B1";
  FormulaData B2 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
          B2.Name="B2";
  FormulaData B3 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
          B3.Name="B3";
  FormulaData B4 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,16);
          B4.Name="B4";
  FormulaData B5 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
          B5.Name="B5";
  FormulaData B6 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,24);
          B6.Name="B6";
  FormulaData B7 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,28);
          B7.Name="B7";
  FormulaData B8 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,32);
          B8.Name="B8";
  FormulaData B9 =BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,36);
          B9.Name="B9";
  FormulaData B10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
          B10.Name="B10";
  FormulaData B11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,44);
          B11.Name="B11";
  FormulaData B12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,48);
          B12.Name="B12";
  FormulaData B13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,52);
          B13.Name="B13";
  FormulaData B14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,56);
          B14.Name="B14";
  FormulaData B15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
          B15.Name="B15";
  FormulaData B16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,64);
          B16.Name="B16";
  FormulaData B17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,68);
          B17.Name="B17";
  FormulaData B18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,72);
          B18.Name="B18";
  FormulaData B19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,76);
          B19.Name="B19";
  FormulaData B20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,80);
          B20.Name="B20";
  // The step widens here: B21 to B30 run 88 to 160 in steps of 8.
  FormulaData B21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,88);
          B21.Name="B21";
  FormulaData B22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,96);
          B22.Name="B22";
  FormulaData B23=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,104);
          B23.Name="B23";
  FormulaData B24=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,112);
          B24.Name="B24";
  FormulaData B25=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,120);
          B25.Name="B25";
  FormulaData B26=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,128);
          B26.Name="B26";
  FormulaData B27=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,136);
          B27.Name="B27";
  FormulaData B28=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,144);
          B28.Name="B28";
  FormulaData B29=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,152);
          B29.Name="B29";
  FormulaData B30=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,160);
          B30.Name="B30";

  // Each A flag is 1 when a filter's ratio to a filter of twice its period exceeds 1. The index
  // pairing keeps that rule in both blocks: A1 pairs periods 4 and 8, A10 pairs 40 and 80.
  FormulaData A1 = IF((B1/B2>1),1,0);
          A1.Name="A1";
  FormulaData A2 = IF((B2/B4>1),1,0);
          A2.Name="A2";
  FormulaData A3 = IF((B3/B6>1),1,0);
          A3.Name="A3";
  FormulaData A4 = IF((B4/B8>1),1,0);
          A4.Name="A4";
  FormulaData A5 = IF((B5/B10>1),1,0);
          A5.Name="A5";
  FormulaData A6 = IF((B6/B12>1),1,0);
          A6.Name="A6";
  FormulaData A7 = IF((B7/B14>1),1,0);
          A7.Name="A7";
  FormulaData A8 = IF((B8/B16>1),1,0);
          A8.Name="A8";
  FormulaData A9 = IF((B9/B18>1),1,0);
          A9.Name="A9";
  FormulaData A10= IF((B10/B20>1),1,0);
          A10.Name="A10";
  // From A11 on the partner is B(k+10), whose period is still double. Example: A11 pairs 44 with
  // 88, and A20 pairs 80 with 160.
  FormulaData A11= IF((B11/B21>1),1,0);
          A11.Name="A11";
  FormulaData A12= IF((B12/B22>1),1,0);
          A12.Name="A12";
  FormulaData A13= IF((B13/B23>1),1,0);
          A13.Name="A13";
  FormulaData A14= IF((B14/B24>1),1,0);
          A14.Name="A14";
  FormulaData A15= IF((B15/B25>1),1,0);
          A15.Name="A15";
  FormulaData A16= IF((B16/B26>1),1,0);
          A16.Name="A16";
  FormulaData A17= IF((B17/B27>1),1,0);
          A17.Name="A17";
  FormulaData A18= IF((B18/B28>1),1,0);
          A18.Name="A18";
  FormulaData A19= IF((B19/B29>1),1,0);
          A19.Name="A19";
  FormulaData A20= IF((B20/B30>1),1,0);
          A20.Name="A20";
  // Count of set A flags, from 0 to 20. Mode 1 compares it with the prior bar; a drop from 14 to
  // 12 counts as falling.
  FormulaData TTL= A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
          TTL.Name="Total";
	        TTL.SetAttrs("Width3,ColorBlack");

//OB6

	FormulaData Closeup=CLOSE>=REF(CLOSE,1);
		// Closeup and CloseDn split bars by the close versus the prior close. An unchanged close
		// counts as up.
		Closeup.Name="Closeup";	
	// Every AA pair below uses these two to pick its brush: white with Closeup, filled with
	// CloseDn.
	FormulaData CloseDn=CLOSE<REF(CLOSE,1);
		CloseDn.Name="CloseDn";	

	// Bar colouring is driven by DALDARA. Mode 1 marks bars where TTL fell from the prior bar. Modes 2
	// to 21 read A(DALDARA-1): mode 2 uses A1 and mode 21 uses A20. DALDARA has a single value, so at most
	// one branch of the chain can be taken.
	FormulaData DALDARA1=IF(		(FormulaData)(DALDARA==1) 
							& TTL<REF(TTL,1)
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==2) 
							& A1==0	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==3) 
							& A2==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==4) 
							& A3==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==5) 
							& A4==0	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==6) 
							& A5==0	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==7) 
							& A6==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==8) 
							& A7==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==9) 
							& A8==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==10) 
							& A9==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==11) 
							& A10==0	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==12) 
							& A11==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==13) 
							& A12==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==14) 
							& A13==0	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==15) 
							& A14==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==16) 
							& A15==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==17) 
							& A16==0	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==18) 
							& A17==0	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==19) 
							& A18==0
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==20) 
							& A19==0		
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==21) 
							& A20==0
							& Closeup
						    ,STOCK
							,double.NaN 
						))))))))))))))))))))
					);

	  // Each bar where the selected test holds shows the bar with these attributes; every other
	  // bar holds NaN and draws nothing from this series.
	  DALDARA1.Name="AA1";
	  DALDARA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

	// Same mode chain as DALDARA1 but restricted to falling closes, so for a given mode a bar can
	// appear in at most one of the two.
	FormulaData DALDARA2=IF(		(FormulaData)(DALDARA==1) 
							& TTL<REF(TTL,1)
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==2) 
							& A1==0	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==3) 
							& A2==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==4) 
							& A3==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==5) 
							& A4==0	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==6) 
							& A5==0	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==7) 
							& A6==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==8) 
							& A7==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==9) 
							& A8==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==10) 
							& A9==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==11) 
							& A10==0	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==12) 
							& A11==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==13) 
							& A12==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==14) 
							& A13==0	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==15) 
							& A14==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==16) 
							& A15==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==17) 
							& A16==0	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==18) 
							& A17==0	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==19) 
							& A18==0
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==20) 
							& A19==0		
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==21) 
							& A20==0
							& CloseDn
						    ,STOCK
							,double.NaN 
						))))))))))))))))))))
					);
		// Filled DarkRed body, as against DALDARA1's white body with the same DarkRed outline.
		DALDARA2.Name="AA2";
	    DALDARA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

	// DALDARA3 is the complement of DALDARA1: TTL at or above the prior bar, or the chosen A equal to 1.
	FormulaData DALDARA3=IF(		(FormulaData)(DALDARA==1) 
							& TTL>=REF(TTL,1)
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==2) 
							& A1==1	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==3) 
							& A2==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==4) 
							& A3==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==5) 
							& A4==1	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==6) 
							& A5==1	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==7) 
							& A6==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==8) 
							& A7==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==9) 
							& A8==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==10) 
							& A9==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==11) 
							& A10==1	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==12) 
							& A11==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==13) 
							& A12==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==14) 
							& A13==1	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==15) 
							& A14==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==16) 
							& A15==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==17) 
							& A16==1	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==18) 
							& A17==1	
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==19) 
							& A18==1
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==20) 
							& A19==1		
							& Closeup
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==21) 
							& A20==1
							& Closeup
						    ,STOCK
							,double.NaN 
						))))))))))))))))))))
					);
		  // Blue outline marks the rising-TTL or A-flag-set state, the counterpart of the DarkRed
		  // pair.
		  DALDARA3.Name="AA3";
		  DALDARA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	// Same complement test as DALDARA3, restricted to falling closes. Together, AA1 to AA4 split
	// every bar in modes 1 to 21 by flag state and close direction.
	FormulaData DALDARA4=IF(		(FormulaData)(DALDARA==1) 
							& TTL>=REF(TTL,1)
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==2) 
							& A1==1	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==3) 
							& A2==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==4) 
							& A3==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==5) 
							& A4==1	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==6) 
							& A5==1	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==7) 
							& A6==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==8) 
							& A7==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==9) 
							& A8==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==10) 
							& A9==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==11) 
							& A10==1	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==12) 
							& A11==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==13) 
							& A12==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==14) 
							& A13==1	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==15) 
							& A14==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==16) 
							& A15==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==17) 
							& A16==1	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==18) 
							& A17==1	
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==19) 
							& A18==1
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==20) 
							& A19==1		
							& CloseDn
						    ,STOCK
				        ,IF(	(FormulaData)(DALDARA==21) 
							& A20==1
							& CloseDn
						    ,STOCK
							,double.NaN 
						))))))))))))))))))))
					);
	// Example: DALDARA 5 reads A4, so a falling close with the 16-period filter above the
	// 32-period one draws here.
	DALDARA4.Name="AA4";
	DALDARA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// Mode 22 compares the close with the pivot bounds. A close below PLmn is red, a close at or
	// above PLmx is blue, and a close between them (or on PLmn) is gold.
	FormulaData DALDARA5=IF(		(FormulaData)(DALDARA==22) 
							& CLOSE<PLmn
							& Closeup
							,STOCK
						,double.NaN
					);
	      // White body with red outline for a close below PLmn on an up close.
	      DALDARA5.Name="AA5";	
	      DALDARA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	// Red-filled counterpart for a close below PLmn on a down close.
	FormulaData DALDARA6=IF(		(FormulaData)(DALDARA==22) 
							& CLOSE<PLmn
							& CloseDn
							,STOCK
						,double.NaN
					);
	      DALDARA6.Name="AA6";	
	      DALDARA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	// A close exactly on PLmn, below PLmx, is gold.
	FormulaData DALDARA7=IF(		(FormulaData)(DALDARA==22) 
	 						& CLOSE>=PLmx
							& Closeup	
							,STOCK
						,double.NaN
					);
	      DALDARA7.Name="AA7";	
	      DALDARA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	// Close at or above PLmx on a down close, drawn filled in blue.
	FormulaData DALDARA8=IF(		(FormulaData)(DALDARA==22) 
	 						& CLOSE>=PLmx
							& CloseDn	
							,STOCK
						,double.NaN
					);
	      DALDARA8.Name="AA8";	
	      DALDARA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// Close between PLmn and PLmx on an up close. When zDD equals zDD1 the two bounds coincide and
	// this band is empty. Any close is then either red or blue.
	FormulaData DALDARA9=IF(		(FormulaData)(DALDARA==22) 
	 						& CLOSE>=PLmn
							& CLOSE<PLmx
							& Closeup
							,STOCK
						,double.NaN
					);
	      DALDARA9.Name="AA9";	
	      DALDARA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	// Filled gold counterpart for a down close inside the pivot band.
	FormulaData DALDARA10=IF(		(FormulaData)(DALDARA==22) 
	 						& CLOSE>=PLmn
							& CLOSE<PLmx
							& CloseDn
							,STOCK
						,double.NaN
					);
	      DALDARA10.Name="AA10";
	      DALDARA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	// Mode 23 uses the same three-way split against the Tenkan/Kijun channel. A close exactly
	// on mnTK, below mxTK, is gold.
	FormulaData DALDARA11=IF(		(FormulaData)(DALDARA==23) 
	 						& CLOSE<mnTK
							& Closeup
							,STOCK
						,double.NaN
					);
	      DALDARA11.Name="AA11";
	      DALDARA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	// Filled red for a down close below the lower of Tenkan and Kijun.
	FormulaData DALDARA12=IF(		(FormulaData)(DALDARA==23) 
	 						& CLOSE<mnTK
							& CloseDn
							,STOCK
						,double.NaN
					);
	      DALDARA12.Name="AA12";
	      DALDARA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	// Close at or above the upper of Tenkan and Kijun on an up close, white body with blue
	// outline.
	FormulaData DALDARA13=IF(		(FormulaData)(DALDARA==23) 
	 						& CLOSE>=mxTK
							& Closeup
							,STOCK
						,double.NaN
					);
	      DALDARA13.Name="AA13";	
	      DALDARA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	FormulaData DALDARA14=IF(			(FormulaData)(DALDARA==23) 
	 							& CLOSE>=mxTK
								& CloseDn	
							    ,STOCK
							,double.NaN
							);
	      DALDARA14.Name="AA14";	
	      DALDARA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	// Close inside the Tenkan/Kijun channel on an up close. This is empty when Tenkan equals
	// Kijun, as in mode 22.
	FormulaData DALDARA15=IF(		    (FormulaData)(DALDARA==23) 
	 						& CLOSE>=mnTK
							& CLOSE<mxTK
							& Closeup
							,STOCK
						,double.NaN
					);
	      DALDARA15.Name="AA15";	
	      DALDARA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	FormulaData DALDARA16=IF(		    (FormulaData)(DALDARA==23) 
	 						& CLOSE>=mnTK
							& CLOSE<mxTK
							& CloseDn
							,STOCK
						,double.NaN
					);
	      DALDARA16.Name="AA16";	
	      DALDARA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	// Hides the labels of all sixteen bar-colouring series so only the coloured bars appear.
	SETTEXTVISIBLE(DALDARA1,false);
	SETTEXTVISIBLE(DALDARA2,false);
	SETTEXTVISIBLE(DALDARA3,false);
	SETTEXTVISIBLE(DALDARA4,false);
	SETTEXTVISIBLE(DALDARA5,false);
	SETTEXTVISIBLE(DALDARA6,false);
	SETTEXTVISIBLE(DALDARA7,false);
	SETTEXTVISIBLE(DALDARA8,false);
	SETTEXTVISIBLE(DALDARA9,false);
	SETTEXTVISIBLE(DALDARA10,false);
	SETTEXTVISIBLE(DALDARA11,false);
	SETTEXTVISIBLE(DALDARA12,false);
	SETTEXTVISIBLE(DALDARA13,false);
	SETTEXTVISIBLE(DALDARA14,false);
	SETTEXTVISIBLE(DALDARA15,false);
	SETTEXTVISIBLE(DALDARA16,false);		
	
			
  // Only these series are returned: bands, stop tiers with fills, pivot averages with fills, and
  // the sixteen bar series. The Ichimoku lines, TTL1, TTL and the A flags are not in the package;
  // they shape its contents.
  return new FormulaPackage(new FormulaData[]{
      MID,HL,LL,HL2,LL2,               //Group A1	
	  Val7,Val6,Val5,Val4,Val3,Val2,Val1,RGN1,RGN2,RGN3,RGN4,RGN5,RGN6,  //Group A2	
      zDD,zDD1,zWD,zRG,zRS,//Group B 
	  DALDARA1,DALDARA2,DALDARA3,DALDARA4,DALDARA5,DALDARA6,DALDARA7,DALDARA8,DALDARA9,DALDARA10,DALDARA11,DALDARA12,DALDARA13,DALDARA14,DALDARA15,DALDARA16
  }, "");
}

		#endregion Edge required methods

		#region Documenting properties
		
		/// <summary>
		/// Fixed title string returned regardless of inputs.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		
		/// <summary>
		/// Returns a constant string and reads no state.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		#endregion Documenting properties
	} //Class
} //Namespace
