/*
 * Ten chart formulas in the "HK" category share one identical Run body and differ only in the
 * default symbol given to their Sym1 parameter. Each Run asks FML for the "C" series of SYM1,
 * smooths it with SMA over N bars and returns seven series for drawing: the two lines, tinted
 * bands between them, a flat line at 50, and bands that stretch from 50 toward whichever of the
 * two lines sits nearest it. The MAX and MIN helper series exist only to feed the 50-level bands
 * and are left out of the package. Run first stores the provider it is given and then builds every
 * series in turn; no state is kept between calls beyond the two parameter fields.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
  /// <summary>
  /// Uses the default symbol $SKOH. The SMA length comes from N alone, so the average spans 10 bars
  /// by default whatever number appears in the class name.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Info_Tech_Stks_Above_100_SMA : FormulaBase
	{
    /// <summary>
    /// Starts empty. Run reads it as the symbol to pass to FML, so the plot depends on it holding a
    /// usable symbol when Run is called.
    /// </summary>
    public string SYM1 = "";
    /// <summary>
    /// Declared as double although its parameter is registered as Integer. It is the bar count
    /// handed to SMA in Run, with a default of 10 and a range of 3 to 100.
    /// </summary>
    public double N;

		/// <summary>
		/// Registers two parameters: Sym1 with its default symbol and type OtherSymbol, and N with
		/// default 10, bounds 3 and 100, and type Integer.
		/// </summary>
		public HK_SP_Info_Tech_Stks_Above_100_SMA()
		{
      AddParam("Sym1", "$SKOH", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		/// <summary>
		/// Builds and returns the plot package. Every FormulaData in it comes from the provider
		/// passed in, so the result changes with that provider's data and the two parameters.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
 			// Assigned before any series is built, so the FML call and the rest of the body work
 			// from the provider passed to this call.
 			DataProvider = DP;
 			// Takes the "C" field of the symbol in SYM1 as the base line, named "AA" and drawn
 			// blue at width 2.
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			// SMA averages Close over N bars. With N = 10, each point is the mean of the ten Close
			// values ending at that bar.
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    // Adds a band between the two lines only on bars where Close is strictly above
		    // Average. The next fill covers strictly below, so a bar where the lines are equal
		    // gets neither band.
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			// Turns off the value text for the two lines and, further down, for the 50 line.
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			// The constant 50 becomes a FormulaData and is drawn as a flat black reference line
			// named "F".
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			// Per bar, Mx holds the higher and Mn the lower of Close and Average. The two fills
			// below compare these against 50.
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    // Fills from 50 up to Mn only when both lines are above 50. For example, Close 62 and
		    // Average 55 give Mn 55, so the band runs from 50 to 55.
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    // Fills from Mx down to 50 only when both lines are below 50. When the lines sit on
		    // either side of 50, as with Close 48 and Average 53, neither 50-level band is drawn.
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    // Seven series are returned in this order. Mx and Mn are left out, so they are never
		    // drawn by themselves and only shape the two 50-level bands.
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		/// <summary>
		/// Every class here reports the same LongName, so nothing but the class name tells them
		/// apart.
		/// </summary>
		public override string LongName
		{
		  get { return "Osc"; }
		}

		/// <summary>
		/// Empty for every class here.
		/// </summary>
		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body as the class above. Only the default symbol, $SKOF, differs.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Info_Tech_Stks_Above_150_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		/// <summary>
		/// Shares the parameter layout above. N again defaults to 10 with bounds 3 and 100.
		/// </summary>
		public HK_SP_Info_Tech_Stks_Above_150_SMA()
		{
      AddParam("Sym1", "$SKOF", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    // As before, bars with Close equal to Average fall in neither tinted band.
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    // Same seven series in the same order, with Mx and Mn again left out.
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SBOF.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Materials_Stks_Above_150_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Materials_Stks_Above_150_SMA()
		{
      AddParam("Sym1", "$SBOF", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			// The SMA length is N, not the number in the class name.
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			// Helpers for the 50-level bands only.
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SBOH.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Materials_Stks_Above_100_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Materials_Stks_Above_100_SMA()
		{
      AddParam("Sym1", "$SBOH", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    // Drawn only where the lower of the two lines is above 50.
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SBTH. N still defaults to 10.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Materials_Stks_Above_200_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Materials_Stks_Above_200_SMA()
		{
      AddParam("Sym1", "$SBTH", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    // Drawn only where the higher of the two lines is below 50.
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SBTW.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Materials_Stks_Above_20_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Materials_Stks_Above_20_SMA()
		{
      AddParam("Sym1", "$SBTW", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			// A different symbol in the Sym1 parameter replaces this default and changes every
 			// series built below.
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SBFI.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Materials_Stks_Above_50_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Materials_Stks_Above_50_SMA()
		{
      AddParam("Sym1", "$SBFI", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			// Shared reference level for the flat line and both 50-level fills.
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SBFD.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Materials_Stks_Above_5_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Materials_Stks_Above_5_SMA()
		{
      AddParam("Sym1", "$SBFD", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			// With N at its lower bound of 3, each point is the mean of the last three Close
			// values.
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SSFD.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Real_Estate_Stks_Above_5_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Real_Estate_Stks_Above_5_SMA()
		{
      AddParam("Sym1", "$SSFD", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			// Mx and Mn are recomputed from scratch on every Run call. Nothing is cached between
			// calls.
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
  /// <summary>
  /// Same body, with default symbol $SSFI. It is the last of the ten near-identical classes, so a
  /// change to the shared drawing logic has to be repeated in each of them.
  /// </summary>
  [UserCategory("HK")]
	public class HK_SP_Real_Estate_Stks_Above_50_SMA : FormulaBase
	{
    public string SYM1 = "";
    public double N;

		public HK_SP_Real_Estate_Stks_Above_50_SMA()
		{
      AddParam("Sym1", "$SSFI", "", "", "", FormulaParamType.OtherSymbol);
      AddParam("N", "10", "3", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
 			// Must be set before FML is called below, as in every class here.
 			DataProvider = DP;
 			FormulaData Close = FML(SYM1, "C");
			Close.Name = "AA";
			Close.SetAttrs("Width2,ColorBlue");
			FormulaData Average = SMA(Close, N);
			Average.Name = "AAAvg";
			Average.SetAttrs("Width2,ColorRed");
		    FormulaData FILLyyy1 = FILLRGN(Close > Average, Close, Average);
		    FILLyyy1.SetAttrs("Brush#500000FF");
		    FormulaData FILLyyy2 = FILLRGN(Close < Average, Close, Average);
		    FILLyyy2.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(Close, false);
			SETTEXTVISIBLE(Average, false);
			FormulaData hhh = 50;
			hhh.Name="F";
			hhh.SetAttrs("width2,ColorBlack");
			SETTEXTVISIBLE(hhh, false);
			FormulaData Max50TwoLines = MAX(Close, Average);
			Max50TwoLines.Name = "Mx";
			FormulaData Min50TwoLines = MIN(Close, Average);
			Min50TwoLines.Name = "Mn";
		    FormulaData FILLyyy3 = FILLRGN(Min50TwoLines >50, Min50TwoLines, 50);
		    FILLyyy3.SetAttrs("Brush#100000FF");
		    FormulaData OscMax50day = FILLRGN(Max50TwoLines <50, Max50TwoLines, 50);
		    OscMax50day.SetAttrs("Brush#10FF0000");
		    // Returns the same seven-series layout as all the other classes, with an empty string
		    // as the second argument.
		    return new FormulaPackage(new FormulaData[] { Close, Average, FILLyyy1, FILLyyy2,  hhh,
		                                                  FILLyyy3, OscMax50day }, "");
 		}

		public override string LongName
		{
		  get { return "Osc"; }
		}

		public override string Description
		{
		  get { return ""; }
		}
	}
}
