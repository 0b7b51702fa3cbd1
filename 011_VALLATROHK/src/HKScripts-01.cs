/*
 * Builds chart formulas from one weighted momentum series. That series is 70 times the fractional
 * change of the close against REF(C,63), plus 30 times the change against REF(C,126). The Ref_Bars
 * classes smooth it with an N1-bar EMA and compare it with a copy shifted N2 bars back. The RSI
 * classes compare the raw series with its N-bar EMA instead. The plain classes plot both lines
 * with a 34-bar band and shaded regions, while the Long and Short classes return only the
 * CROSSABOVE or CROSSBELOW event. Each class recomputes the series itself, so any change to the
 * weights or lookbacks must be repeated in all six.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	#region HK_RS_Weighted_Ref_Bars
	
	
	/// <summary>
	/// Outputs the smoothed series, its N2-bar shifted copy, a 34-bar band and four shaded regions,
	/// in the order of the returned array.
	/// </summary>
	[UserCategory("HK")]
	public class HK_RS_Weighted_Ref_Bars : FormulaBase
	{
		/// <summary>
		/// EMA period applied to Alpha; AddParam is given 4, 0 and 100 for it, as an integer.
		/// </summary>
		public double N1;
		/// <summary>
		/// Shift in bars between Alpha4 and Alpha4R; AddParam is given 1, 0 and 100 for it.
		/// </summary>
		public double N2;
		
		
		public HK_RS_Weighted_Ref_Bars()
		{
			AddParam("N1", "4", "0", "100", "", FormulaParamType.Integer);
			AddParam("N2", "1", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base before C or any other series is read in this Run.
			DataProvider = DP;
			
			FormulaData c63 = REF(C,63);
			c63.Name = "C63";
			
			FormulaData c126 = REF(C,126);
			c126.Name = "C126";
			
			// Example: close 110 with c63 at 100 gives (110 - 100) / 100 * 70 = 7.
			FormulaData seg1 = ((C- c63)/c63) *70;
			seg1.Name = "SEG1";
			
			// Continuing: with c126 at 88, (110 - 88) / 88 = 0.25, times 30 gives 7.5, so Alpha is
			// 14.5; because 70 and 30 sum to 100, a 10% change on both lookbacks gives 0.1 * 70 +
			// 0.1 * 30 = 10.
			FormulaData seg2 = ((C - c126)/c126) * 30;
			seg2.Name = "SEG2";
			
			FormulaData Alpha = seg1 + seg2;
			Alpha.Name = "Alpha";
			
			// Alpha4 is the input to every later series in this Run, so changing N1 moves the
			// lagged copy, the band and all fills together.
			FormulaData Alpha4 = EMA(Alpha , N1);
			Alpha4.Name = "Alpha4";
			Alpha4.SetAttrs("width2,ColorBlue");
			
			FormulaData Alpha4R =  REF(Alpha4,N2);
			Alpha4R.Name = "Alpha4R";
			Alpha4R.SetAttrs("width2,ColorRed");
			
			// Mean of Alpha4 over 34 bars plus 1.3185 standard deviations over the same 34 bars;
			// LZ subtracts the same amount, so the two are symmetric about the mean. Example: mean
			// 5 and deviation 2 give UZ 7.637 and LZ 2.363.
			FormulaData UZ = MA(Alpha4,34) + (1.3185 * STD(Alpha4,34));
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorBlack");
			
			FormulaData LZ = MA(Alpha4,34) - (1.3185 * STD(Alpha4,34));
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorBlack");
			
			// MaxR and MinR are the upper and lower of the two lines at each bar and serve only as
			// bounds for the first two fills.
			FormulaData MaxR = MAX(Alpha4,Alpha4R);
			MaxR.Name = "MAXR";
			
			FormulaData MinR = MIN(Alpha4,Alpha4R);
			MinR.Name = "MINR";
			
			// Shaded from MinR to zero only where both lines are above zero; FillPart2 does the
			// same from MaxR where both are below, so bars where the lines straddle zero get
			// neither.
			FormulaData FillPart1 = FILLRGN ( MinR > 0,MinR, 0);
			FillPart1.SetAttrs("Brush#150000FF");
			
			FormulaData FillPart2 = FILLRGN(MaxR < 0, MaxR,0);
			FillPart2.SetAttrs("Brush#15FF0000");
			
			// These two fill the gap between Alpha4 and Alpha4R, split by which line is on top, so
			// a bar falls in at most one of them.
			FormulaData FillPart3 =FILLRGN(Alpha4 > Alpha4R ,Alpha4 , Alpha4R);
			FillPart3.SetAttrs("Brush#450000FF");
			
			FormulaData FillPart4 = FILLRGN(Alpha4 < Alpha4R ,Alpha4 , Alpha4R);
			FillPart4.SetAttrs("Brush#45FF0000");
			
			return new FormulaPackage(new FormulaData[] { Alpha4,Alpha4R,UZ,LZ,FillPart1,FillPart2,FillPart3,FillPart4}, "");
		}
		
		public override string LongName
		{
			get { return ""; }
		}

		public override string Description
		{
			get { return ""; }
		}

		
		
		
		
	}
	#endregion
	
	#region HK_RS_Weighted_Ref_Bars
	/// <summary>
	/// Event-only variant: repeats the Alpha4 and Alpha4R computation of HK_RS_Weighted_Ref_Bars
	/// with the same N1 and N2, then returns just the CROSSABOVE of Alpha4 over Alpha4R.
	/// </summary>
	[UserCategory("HK")]
	public class HK_RS_Weighted_Ref_Bars_Long : FormulaBase
	{
		public double N1;
		public double N2;
		
		
		public HK_RS_Weighted_Ref_Bars_Long()
		{
			AddParam("N1", "4", "0", "100", "", FormulaParamType.Integer);
			AddParam("N2", "1", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData c63 = REF(C,63);
			c63.Name = "C63";
			
			FormulaData c126 = REF(C,126);
			c126.Name = "C126";
			
			FormulaData seg1 = ((C- c63)/c63) *70;
			seg1.Name = "SEG1";
			
			FormulaData seg2 = ((C - c126)/c126) * 30;
			seg2.Name = "SEG2";
			
			FormulaData Alpha = seg1 + seg2;
			Alpha.Name = "Alpha";
			
			FormulaData Alpha4 = EMA(Alpha , N1);
			Alpha4.Name = "Alpha4";
			Alpha4.SetAttrs("width2,ColorBlue");
			
			FormulaData Alpha4R =  REF(Alpha4,N2);
			Alpha4R.Name = "Alpha4R";
			Alpha4R.SetAttrs("width2,ColorRed");
			
			// Alpha4 is passed first and its own shifted copy second, so the event marks the
			// smoothed series rising above its value N2 bars earlier.
			FormulaData event1 =CROSSABOVE(Alpha4,Alpha4R);
			event1.Name = "Event";
			event1.SetAttrs("width2,ColorBlue");
			
			
			
			return new FormulaPackage(new FormulaData[] { event1}, "");
		}
		
		public override string LongName
		{
			get { return "Event"; 
			}
		}
		
		public override string Description
		{
			get { return ""; }
		}
		
	}
	#endregion
	
	#region HK_RS_Weighted_Ref_Bars
	/// <summary>
	/// Mirror of the Long class with the same series and parameters, but the event comes from
	/// CROSSBELOW.
	/// </summary>
	[UserCategory("HK")]
	public class HK_RS_Weighted_Ref_Bars_Short : FormulaBase
	{
		public double N1;
		public double N2;
		
		
		public HK_RS_Weighted_Ref_Bars_Short()
		{
			AddParam("N1", "4", "0", "100", "", FormulaParamType.Integer);
			AddParam("N2", "1", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData c63 = REF(C,63);
			c63.Name = "C63";
			
			FormulaData c126 = REF(C,126);
			c126.Name = "C126";
			
			FormulaData seg1 = ((C- c63)/c63) *70;
			seg1.Name = "SEG1";
			
			FormulaData seg2 = ((C - c126)/c126) * 30;
			seg2.Name = "SEG2";
			 
			FormulaData Alpha = seg1 + seg2;
			Alpha.Name = "Alpha";
			
			FormulaData Alpha4 = EMA(Alpha , N1);
			Alpha4.Name = "Alpha4";
			Alpha4.SetAttrs("width2,ColorBlue");
			
			FormulaData Alpha4R =  REF(Alpha4,N2);
			Alpha4R.Name = "Alpha4R";
			Alpha4R.SetAttrs("width2,ColorRed");
			
			// Same argument order as the Long class, so this marks Alpha4 falling below its value
			// N2 bars earlier.
			FormulaData event1 = CROSSBELOW(Alpha4,Alpha4R);
			event1.Name = "Event";
			event1.SetAttrs("width2,ColorRed");
			
			
			return new FormulaPackage(new FormulaData[] { event1}, "");
		}
		
		public override string LongName
		{
			get { return "Event"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	#endregion
	
	#region HK_RS_Weighted_RSI
	/// <summary>
	/// Compares the raw Alpha21 with its N-bar EMA instead of with a shifted copy, and draws the
	/// band and fills around the unsmoothed series.
	/// </summary>
	[UserCategory("HK")]
	public class HK_RS_Weighted_RSI : FormulaBase
	{
		/// <summary>
		/// Period of the EMA of Alpha21; AddParam registers it as n with 21, 0 and 100.
		/// </summary>
		public double N;
		
		public HK_RS_Weighted_RSI()
		{
			AddParam("n", "21", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData c63 = REF(C,63);
			c63.Name = "C63";
			
			FormulaData c126 = REF(C,126);
			c126.Name = "C126";
			
			FormulaData seg1 = ((C- c63)/c63) *70;
			seg1.Name = "SEG1";
			
			FormulaData seg2 = ((C - c126)/c126) * 30;
			seg2.Name = "SEG2";
			
			FormulaData Alpha21 = seg1 + seg2;
			Alpha21.Name = "Alpha21";
			Alpha21.SetAttrs("width2,Colorblue");
			
			FormulaData Alpha21Avg = EMA(Alpha21,N);
			Alpha21Avg.Name = "Alpha21Avg";
			Alpha21Avg.SetAttrs("width2,ColorRed");
			
			// Same 34-bar, 1.3185-deviation band as the Ref_Bars class, but taken from the
			// unsmoothed Alpha21.
			FormulaData UZ = MA(Alpha21,34)+ 1.3185*STD(Alpha21,34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorBlack");
			
			FormulaData LZ = MA(Alpha21,34)- 1.3185*STD(Alpha21,34);
			LZ.Name = "LZ";
			
			
			LZ.SetAttrs("width2,ColorBlack");
			FormulaData MaxR = MAX(Alpha21,Alpha21Avg);
			MaxR.Name = "MAXR";
			
			FormulaData MinR = MIN(Alpha21,Alpha21Avg);
			MinR.Name = "MINR";
			
			// Same four fills as the Ref_Bars class, with Alpha21Avg in place of the shifted copy.
			FormulaData FillPart1 = FILLRGN(MinR > 0,MinR, 0);
			FillPart1.SetAttrs("Brush#150000FF");
			
			FormulaData FillPart2 = FILLRGN(MaxR < 0,MaxR,0);
			FillPart2.SetAttrs("Brush#15FF0000");
			
			FormulaData FillPart3 =FILLRGN(Alpha21 > Alpha21Avg ,Alpha21 ,Alpha21Avg);
			FillPart3.SetAttrs("Brush#450000FF");
			
			FormulaData FillPart4 =FILLRGN(	Alpha21 < Alpha21Avg ,Alpha21 ,Alpha21Avg);
			FillPart4.SetAttrs("Brush#45FF0000");
			
			return new FormulaPackage(new FormulaData[] { Alpha21 ,Alpha21Avg,UZ,LZ,FillPart1,FillPart2,FillPart3,FillPart4}, "");
		}
		
		public override string LongName
		{
			get { return ""; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
	#endregion
	
	#region HK_RS_Weighted_RSI
	/// <summary>
	/// Event-only variant of HK_RS_Weighted_RSI, returning the CROSSABOVE of Alpha21 over its N-bar
	/// EMA.
	/// </summary>
	[UserCategory("HK")]
	public class HK_RS_Weighted_RSI_Long : FormulaBase
	{
		public double N;
		
		public HK_RS_Weighted_RSI_Long()
		{
			AddParam("n", "21", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData c63 = REF(C,63);
			c63.Name = "C63";
			
			FormulaData c126 = REF(C,126);
			c126.Name = "C126";
			
			FormulaData seg1 = ((C- c63)/c63) *70;
			seg1.Name = "SEG1";
			
			FormulaData seg2 = ((C - c126)/c126) * 30;
			seg2.Name = "SEG2";
			
			FormulaData Alpha21 = seg1 + seg2;
			Alpha21.Name = "Alpha21";
			Alpha21.SetAttrs("width2,Colorblue");
			
			FormulaData Alpha21Avg = EMA(Alpha21,N);
			Alpha21Avg.Name = "Alpha21Avg";
			Alpha21Avg.SetAttrs("width2,ColorRed");
			
			FormulaData cross1 = CROSSABOVE(Alpha21,Alpha21Avg);
			cross1.Name = "Event";
			cross1.SetAttrs("Colorgreen");
			
			
			return new FormulaPackage(new FormulaData[] {cross1 }, "");
		}
		
		public override string LongName
		{
			get { return "Event"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	#endregion 
	
	#region HK_RS_Weighted_RSI
	/// <summary>
	/// Event-only variant of HK_RS_Weighted_RSI, returning the CROSSBELOW of Alpha21 under its
	/// N-bar EMA.
	/// </summary>
	[UserCategory("HK")]
	public class HK_RS_Weighted_RSI_Short : FormulaBase
	{
		public double N;
		
		public HK_RS_Weighted_RSI_Short()
		{
			AddParam("n", "21", "0", "100", "", FormulaParamType.Integer);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData c63 = REF(C,63);
			c63.Name = "C63";
			
			FormulaData c126 = REF(C,126);
			c126.Name = "C126";
			 
			FormulaData seg1 = ((C- c63)/c63) *70;
			seg1.Name = "SEG1";
			
			FormulaData seg2 = ((C - c126)/c126) * 30;
			seg2.Name = "SEG2";
			
			FormulaData Alpha21 = seg1 + seg2;
			Alpha21.Name = "Alpha21";
			Alpha21.SetAttrs("width2,Colorblue");
			
			FormulaData Alpha21Avg = EMA(Alpha21,N);
			Alpha21Avg.Name = "Alpha21Avg";
			Alpha21Avg.SetAttrs("width2,ColorRed");
			
			FormulaData event1 =CROSSBELOW(Alpha21,Alpha21Avg);
			event1.Name = "Event";
			event1.SetAttrs("ColorRed");
			
			
			return new FormulaPackage(new FormulaData[] { event1 }, "");
		}
		
		public override string LongName
		{
			get { return "Event"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
	#endregion 
}
