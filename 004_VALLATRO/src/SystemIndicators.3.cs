/*
 * Defines a set of chart formulas, each a FormulaBase subclass whose Run assigns DataProvider
 * first, builds FormulaData series from built-in functions and from other formulas evaluated as
 * text through FML, names them, and returns them in a FormulaPackage. Several formulas depend on
 * each other only through those text strings. The percent-to-high and percent-to-low formulas
 * evaluate the last-high and last-low formulas by class name, and Alpha evaluates Beta the same
 * way. Parameters are declared with AddParam in constructors, next to public fields of matching
 * names that Run reads.
 */
namespace VALLATRO 
{
	using System;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;


	/// <summary>
	/// Evaluates the formula text held in IND through FML and takes the SLOPELR linear regression
	/// slope of that series with window N.
	/// </summary>
	[UserCategory("Linear Regression")]
	[PanePlacement(Overlay=false)]

	public class LRIndSlope : FormulaBase
	{

 		public double N;
		public string IND="";

		public LRIndSlope()
		{
			// The Ind parameter defaults to the text C, so with no other choice the slope is taken
			// of whatever FML returns for C.
			AddParam("Ind", "C", "0", "0", "", FormulaParamType.TimeSeriesPaneDrop);
			// N is registered with default 20 and the bounds 1 and 10000.
			AddParam("N", "20", "1", "10000", "", FormulaParamType.Regular );

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Sends output to a separate pane, in line with Overlay=false above.
			PANE("SUB");				

			// Naming the result IndVal labels the intermediate series, while the returned slope m
			// is left unnamed.
			FormulaData IndVal = FML( IND ); IndVal.Name = "IndVal";
			FormulaData m = SLOPELR(IndVal, N);

			FormulaData[] fds = {m};
			return new FormulaPackage(fds, "");
		}

		public override string LongName{ get{ return "Linear Regression Slope of Indicator"; } }
		public override string Description{ get{ return ""; } }
	}  


	/// <summary>
	/// Returns an empty package, so the SETTEMPLATETEXT call is the only effect of Run and no
	/// series is drawn.
	/// </summary>
	[UserCategory("Template Text")]
    public class SYMBOL : FormulaBase
    {

		public SYMBOL()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			SETTEMPLATETEXT(SYMBOL);

			FormulaData[] FDs = {};
			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Symbol"; } }
		public override string Description{ get{ return ""; } }
	}  

	/// <summary>
	/// Same shape as SYMBOL, passing DESCRIPTION to SETTEMPLATETEXT instead.
	/// </summary>
	[UserCategory("Template Text")]
    public class DESCRIPTION : FormulaBase
    {

		public DESCRIPTION()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			SETTEMPLATETEXT(DESCRIPTION);

			FormulaData[] FDs = {};
			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Description of symbol"; } }
		public override string Description{ get{ return ""; } }
	}  


	/// <summary>
	/// Reads a value for the current symbol from the sheet named by SHEETNAME through
	/// WBACTIVE_SYMBOLLOOKUP and returns it as one series named Value.
	/// </summary>
	[UserCategory("Workbook Data")]
	public class WD_ACTIVE_SYMBOLLOOKUP : FormulaBase 
	{
		public string SHEETNAME = "";
	
		public WD_ACTIVE_SYMBOLLOOKUP()
		{
			AddParam("SheetName", "", "", "", 
				"Optional worksheet name. If not specified, data will be retrieved from the active worksheet.",   
				FormulaParamType.String);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData SymbolCol = WBACTIVE_SYMBOLLOOKUP(SHEETNAME);
			SymbolCol.Name = "Value";

			// An empty SHEETNAME picks the fixed label; otherwise the name is appended, so
			// SHEETNAME "Prices" gives "Worksheet: Prices". Both label strings are built before IF
			// is called.
			SETNAME(IF(SHEETNAME == "", "Active Worksheet Data", "Worksheet: " + SHEETNAME));

			FormulaData[] FDs = {SymbolCol};
			return new FormulaPackage(FDs, "");
		}  

		public override string LongName{ get{ return "Active Worksheet Data For Symbol"; } }
		public override string Description{ get{ return "Displays data for the current symbol. Data is retrieved from the named worksheet in the active workbook."; } }
	}

	/// <summary>
	/// Takes no parameters: the argument-free WBACTIVE_DATA supplies the series, and the label is
	/// fixed.
	/// </summary>
	[UserCategory("Workbook Data")]
	public class WD_ACTIVE_DATA : FormulaBase 
	{
		public WD_ACTIVE_DATA()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData WorksheetData = WBACTIVE_DATA();
			WorksheetData.Name = "WorksheetData";

			SETNAME("Active Worksheet Data");

			FormulaData[] FDs = {WorksheetData};
			return new FormulaPackage(FDs, "");
		}  

		public override string LongName{ get{ return "Active Worksheet Data"; } }
		public override string Description{ get{ return "Displays data from the active worksheet, active row."; } }
	}

	/// <summary>
	/// Unlike the active-workbook variants, this one takes both a file and a sheet name, each
	/// defaulting to an empty string and passed to WB_SYMBOLLOOKUP as given.
	/// </summary>
	[UserCategory("Workbook Data")]
	public class WD_SYMBOLLOOKUP : FormulaBase 
	{
		public string FILENAME = "";
		public string SHEETNAME = "";
	
		public WD_SYMBOLLOOKUP()
		{
			AddParam("Filename", "", "", "", "", FormulaParamType.String);
			AddParam("SheetName", "", "", "", "", FormulaParamType.String);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData SymbolCol = WB_SYMBOLLOOKUP(FILENAME, SHEETNAME);
			SymbolCol.Name = "Value";

			// The label joins both inputs with no space after the comma, so FILENAME book1 and
			// SHEETNAME Data give "Filename: book1,Worksheet: Data".
			SETNAME("Filename: " + FILENAME + ",Worksheet: " + SHEETNAME);

			FormulaData[] FDs = {SymbolCol};
			return new FormulaPackage(FDs, "");
		}  

		public override string LongName{ get{ return "Worksheet data for symbol"; } }
		public override string Description{ get{ return ""; } }
	}

	/// <summary>
	/// Uses the two-argument WBACTIVE_DATA, passing SYMBOLOVERRIDE alongside SHEETNAME; the
	/// defaults are the sheet Indexes and a fixed ticker.
	/// </summary>
	[UserCategory("Workbook Data")]
	public class WD_ACTIVE_SYMBOLOVERRIDE : FormulaBase 
	{
		public string SHEETNAME = "";
		public string SYMBOLOVERRIDE = "";
	
		public WD_ACTIVE_SYMBOLOVERRIDE()
		{
			AddParam("SheetName", "Indexes", "0", "0", "", FormulaParamType.String);
			AddParam("SymbolOverride", "SPY", "0", "0", "", FormulaParamType.String);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData SymbolCol = WBACTIVE_DATA(SHEETNAME, SYMBOLOVERRIDE);
			SymbolCol.Name = "Value";

			// SETNAME receives the sheet and symbol as two separate strings here, unlike the
			// single-string calls elsewhere.
			SETNAME("Worksheet: " + SHEETNAME, "Symbol: " + SYMBOLOVERRIDE);

			FormulaData[] FDs = {SymbolCol};
			return new FormulaPackage(FDs, "");
		}  

		public override string LongName{ get{ return "Active Worksheet Data for Specified Symbol Override"; } }
		public override string Description{ get{ return ""; } }
	}


	/// <summary>
	/// Evaluates the up-bar signal Scan.RH_IRB_UP by text, and VALUEWHEN carries H from the bars
	/// where that signal holds, so each later bar shows H of the most recent such bar.
	/// </summary>
	[UserCategory("Rob Hoffman")]
	public class RH_IRB_LAST_HIGH : FormulaBase 
	{
		public RH_IRB_LAST_HIGH()
		{
		}
    
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData IRB = FML("Scan.RH_IRB_UP()"); IRB.Name = "IRB";
    
			FormulaData IRB_HIGH = VALUEWHEN( H, IRB); IRB_HIGH.Name="IRB_HIGH";
 
			FormulaData[] FDs = {IRB_HIGH};

			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Inventory Retracement Bar Last High"; } }
		public override string Description{ get{ return "The High of the last Inventory Retracement Bar"; } }
	}   

	[UserCategory("Rob Hoffman")]
	public class RH_IRB_PCT_TO_HIGH : FormulaBase 
	{
		public RH_IRB_PCT_TO_HIGH()
		{
		}
    
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Evaluated by the text RH_IRB_LAST_HIGH(), which is the name of the class above, so
			// the high used here is that formula's carried series.
			FormulaData IRB_HIGH  = FML("RH_IRB_LAST_HIGH()"); IRB_HIGH.Name = "IRB_HIGH";
    
			// PCT is the percent of C above the carried high: C 105 against IRB_HIGH 100 gives 100
			// * (1.05 - 1) = 5. A C below the high goes negative, and the zero line from SETHLINE
			// marks the change of sign.
			FormulaData PCT = 100 * (C / IRB_HIGH - 1); PCT.Name = "PCT";
 
			SETHLINE(new double[]{0});

			FormulaData[] FDs = {PCT};

			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Percent to IRB High"; } }
		public override string Description{ get{ return "The close % from the last IRB High"; } }
	}  

	/// <summary>
	/// BARSSINCE turns the up signal into a count of bars since it last held. LongName is empty, as
	/// it is in the down twin below.
	/// </summary>
	[UserCategory("Rob Hoffman")]
	public class RH_BARSSINCE_IRB_UP : FormulaBase 
	{
		public RH_BARSSINCE_IRB_UP()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData IRB = FML("Scan.RH_IRB_UP()"); IRB.Name = "IRB";

			FormulaData BS = BARSSINCE(IRB); BS.Name = "BS";

			FormulaData[] FDs = {BS};
			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return ""; } }
		public override string Description{ get{ return ""; } }
	} 

	/// <summary>
	/// Mirror of the class above, using the down signal Scan.RH_IRB_DN.
	/// </summary>
	[UserCategory("Rob Hoffman")]
	public class RH_BARSSINCE_IRB_DN : FormulaBase 
	{
		public RH_BARSSINCE_IRB_DN()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData IRB = FML("Scan.RH_IRB_DN()"); IRB.Name = "IRB";

			FormulaData BS = BARSSINCE(IRB); BS.Name = "BS";

			FormulaData[] FDs = {BS};
			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return ""; } }
		public override string Description{ get{ return ""; } }
	} 
 
	/// <summary>
	/// Down-side counterpart of RH_IRB_LAST_HIGH: carries L from the bars where Scan.RH_IRB_DN
	/// holds.
	/// </summary>
	[UserCategory("Rob Hoffman")]
	public class RH_IRB_LAST_LOW : FormulaBase 
	{
		public RH_IRB_LAST_LOW()
		{
		}
    
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData IRB = FML("Scan.RH_IRB_DN()"); IRB.Name = "IRB";
    
			FormulaData IRB_LOW = VALUEWHEN(L, IRB); IRB_LOW.Name = "IRB_LOW";
 
			FormulaData[] FDs = {IRB_LOW};

			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Inventory Retracement Bar Last Low"; } }
		public override string Description{ get{ return "The Low of the last Inventory Retracement Bar Dn"; } }
	}

	[UserCategory("Rob Hoffman")]
	public class RH_IRB_PCT_TO_LOW : FormulaBase 
	{
		public RH_IRB_PCT_TO_LOW()
		{
		}
    
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData IRB_LOW  = FML("RH_IRB_LAST_LOW()"); IRB_LOW.Name = "IRB_LOW";

			// The -100 factor flips the sign so that a C below the carried low reads positive: C
			// 95 with IRB_LOW 100 gives -100 * (0.95 - 1) = 5.
			FormulaData PCT = -100 * (C / IRB_LOW - 1); PCT.Name = "PCT";

			SETHLINE(new double[]{0});

			FormulaData[] FDs = {PCT};
			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return ""; } }
		public override string Description{ get{ return "the close % from the last IRB High"; } }
	}

	/// <summary>
	/// Exposes the intermediates of both signals as twelve named series in one package. These are
	/// the carried H and L for up and down bars, the bar counts since each signal, the ratios of H
	/// to UPH and L to DNL, and the counts since those ratios crossed zero.
	/// </summary>
	[UserCategory("Rob Hoffman")]
	public class RH_TMPL_VALS : FormulaBase 
	{
		public RH_TMPL_VALS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData UP = FML("Scan.RH_IRB_UP()"); UP.Name = "UP";
			FormulaData DN = FML("Scan.RH_IRB_DN()"); DN.Name = "DN";
        
			FormulaData UPH = VALUEWHEN(H, UP); UPH.Name = "UPH";  
			FormulaData UPL = VALUEWHEN(L, UP); UPL.Name = "UPL";
			FormulaData DNH = VALUEWHEN(H, DN); DNH.Name = "DNH";
			FormulaData DNL = VALUEWHEN(L, DN); DNL.Name = "DNL";

			FormulaData BS_UP = BARSSINCE(UP); BS_UP.Name = "BS_UP";
			FormulaData BS_DN = BARSSINCE(DN); BS_DN.Name = "BS_DN";

			// These are fractions, not percents as in the PCT formulas: H 101 over UPH 100 gives
			// 0.01.
			FormulaData HPCTH = H / UPH - 1; HPCTH.Name = "HPCTH";
			FormulaData LPCTL = L / DNL - 1; LPCTL.Name = "LPCTL";
	 
			// The down count swaps the arguments of CROSS, putting 0 first, so it counts from
			// LPCTL crossing in the mirror direction of HPCTH.
			FormulaData BS_xUP = BARSSINCE(CROSS(HPCTH, 0));  BS_xUP.Name = "BS_xUP";
    		FormulaData BS_xDN = BARSSINCE(CROSS(0, LPCTL)); BS_xDN.Name = "BS_xDN";


			FormulaData[] FDs = {UP, DN, UPH, UPL, DNH, DNL, BS_UP, BS_DN, HPCTH, LPCTL, BS_xUP, BS_xDN};
			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Values for template use"; } }
		public override string Description{ get{ return ""; } }
	}  

    
 
	/// <summary>
	/// Draws SWINGLINE on the main price pane, where both Overlay=true and PANE("MAIN") place it.
	/// </summary>
	[UserCategory("Ron Black")]
	[PanePlacement(Overlay=true)]
	public class SwingLine : FormulaBase 
	{
		public SwingLine()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			PANE("MAIN");
    
			FormulaData SL = SWINGLINE(); SL.Name = "SL";
 
			FormulaData[] FDs = {SL};

			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Swing Line"; } }
		public override string Description{ get{ return "Ron Black's Swing Line is used in his clear method  to determine bullish and bearish clearing bars"; } }
	}   
 
	[UserCategory("Ron Black")]
	public class ClearingBars : FormulaBase 
	{
		public ClearingBars()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
	
			// UP holds where L is above the swing line and DN where H is below it. On a bar whose
			// L-to-H span reaches the line, both are false. SWINGLINE is called once for each
			// comparison.
			FormulaData UP = L > SWINGLINE(); UP.Name = "UP";
			FormulaData DN = H < SWINGLINE(); DN.Name = "DN";
    
			FormulaData[] FDs = {UP, DN};

			return new FormulaPackage(FDs, "");
		}

		public override string LongName{ get{ return "Clearing Bars"; } }
		public override string Description{ get{ return "Ron Black's clear method uses these clearing bars"; } }
	}
	

	[UserCategory("Finance")]
	[PanePlacement(Overlay=false)]
	public class Alpha : FormulaBase
	{

		public double N;
		public string SYM = "";

		public Alpha()
		{
			AddParam("SYM", "SPY", "0", "0", "", FormulaParamType.Symbol);
			AddParam("N", "10", "1", "10000", "", FormulaParamType.Regular );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			PANE("SUB");		

			// Beta comes from evaluating the text "Beta(SYM, N)" through FML rather than repeating
			// the sums the Beta class computes.
			FormulaData Beta = FML("Beta(SYM, N)"); Beta.Name = "Beta";
			// PctChg1 is the one-step percent change of C: C 102 after 100 gives 2.
			FormulaData PctChg1 = 100 * (C - REF(C,1)) / REF(C,1); PctChg1.Name = "PctChg1";
			// FML with a symbol and "C" yields the benchmark's C series, which the next line turns
			// into changes the same way.
			FormulaData Idx = FML(SYM, "C"); Idx.Name = "Idx";
			FormulaData PctChg1Idx = 100 * (Idx - REF(Idx, 1)) / REF(Idx, 1); PctChg1Idx.Name = "PctChg1Idx";

			// Alpha is the N-bar average of the security's changes less Beta times the
			// benchmark's: with N 10, sums 20 and 15, and Beta 1.2, the result is (20 - 18) / 10 =
			// 0.2.
			FormulaData Alpha = (SUM(PctChg1, N) - Beta * SUM(PctChg1Idx, N)) / N; Alpha.Name = "Alpha";

			FormulaData[] fds = { Alpha };
			return new FormulaPackage(fds, "");
		}

		public override string LongName{ get{ return "Alpha"; } }
		public override string Description{ get{ return "Alpha is the risk adjusted return of a security compared to a benchmark."; } }
	}  

	[UserCategory("Finance")]
	[PanePlacement(Overlay=false)]
	public class Beta : FormulaBase
	{

		public double N;
		public string SYM = "";

		public Beta()
		{
			AddParam("SYM", "SPY", "0", "0", "", FormulaParamType.Symbol);
			AddParam("N", "10", "1", "10000", "", FormulaParamType.Regular );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			PANE("SUB");		

			FormulaData PctChg1 = 100 * (C - REF(C,1)) / REF(C,1); PctChg1.Name = "PctChg1";
			FormulaData Idx = FML(SYM, "C"); Idx.Name = "Idx";
			FormulaData PctChg1Idx = 100 * (Idx - REF(Idx, 1)) / REF(Idx, 1); PctChg1Idx.Name = "PctChg1Idx";

			// Numerator and Denominator are the least-squares slope terms N·Σxy − Σx·Σy and N·Σy²
			// − (Σy)², with x the security's changes and y the benchmark's. For N 2, x (2, 4) and
			// y (1, 2), they are 2·10 − 6·3 = 2 and 2·5 − 9 = 1, so Beta is 2.
			FormulaData Numerator = N * SUM(PctChg1 * PctChg1Idx, N) - SUM(PctChg1, N) * SUM(PctChg1Idx, N); Numerator.Name = "Numerator";
			// This is 0 whenever all N benchmark changes in the window are equal.
			FormulaData Denominator = N * SUM(SQR(PctChg1Idx), N) - SQR(SUM(PctChg1Idx, N)); Denominator.Name = "Denominator";
			FormulaData Beta = Numerator / Denominator; Beta.Name = "Beta";

			FormulaData[] fds = { Beta };
			return new FormulaPackage(fds, "");
		}

		public override string LongName{ get{ return "Beta"; } }
		public override string Description{ get{ return "Beta measures the risk of a security compared to a benchmark."; } }
	}  

	/// <summary>
	/// Correlates the benchmark's C with this symbol's C over N bars.
	/// </summary>
	[UserCategory("Finance")]
	[PanePlacement(Overlay=false)]
	public class CorrelationPrice : FormulaBase
	{

		public double N;
		public string SYM = "";

		public CorrelationPrice()
		{
			AddParam("Sym", "SPY", "0", "0", "", FormulaParamType.Symbol);
			AddParam("N", "10", "1", "10000", "", FormulaParamType.Regular );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			PANE("SUB");

			FormulaData V1 = FML(SYM, "C"); V1.Name = "V1";
			FormulaData V2 = C; V2.Name = "V2";
			FormulaData CORR = CORRELATION(V1, V2, N); CORR.Name = "CORR";

			// Reference lines at -1, 0 and 1 and a y range of -1.1 to 1.1 frame the bounded
			// correlation with a small margin; the two classes below repeat this.
			SETHLINE(new double[]{-1, 0, 1});
			SETYMINMAX(-1.1, 1.1);

			FormulaData[] fds = { CORR };
			return new FormulaPackage(fds, "");
		}

		public override string LongName{ get{ return "Correlation of Price over N bars"; } }
		public override string Description{ get{ return ""; } }
	}  

	[UserCategory("Finance")]
	[PanePlacement(Overlay=false)]
	public class CorrelationMAPrice : FormulaBase
	{

		public double M, N;
		public string SYM = "";

		public CorrelationMAPrice()
		{
			AddParam("Sym", "SPY", "0", "0", "", FormulaParamType.Symbol);
			AddParam("M", "3", "1", "10000", "", FormulaParamType.Regular );
			AddParam("N", "10", "1", "10000", "", FormulaParamType.Regular );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			PANE("SUB");

			FormulaData V1 = FML(SYM, "C"); V1.Name = "V1";
			// Both series are smoothed by an M-bar MA before correlating, so M 3 and N 10
			// correlate two 3-bar averages over 10 bars.
			FormulaData V1MA = MA(V1, M); V1MA.Name = "V1MA";

			FormulaData V2 = C; V2.Name = "V2";
			FormulaData V2MA = MA(V2, M); V2MA.Name = "V2MA";

			FormulaData CORR = CORRELATION(V1MA, V2MA, N); CORR.Name = "CORR";

			SETHLINE(new double[]{-1, 0, 1});
			SETYMINMAX(-1.1, 1.1);

			FormulaData[] fds = { CORR };
			return new FormulaPackage(fds, "");
		}

		public override string LongName{ get{ return "Correlation of M period Moving Average of Price over N bars"; } }
		public override string Description{ get{ return ""; } }
	}  

	[UserCategory("Finance")]
	[PanePlacement(Overlay=false)]
	public class CorrelationPct : FormulaBase
	{

		public double M, N;
		public string SYM = "";

		public CorrelationPct()
		{
			AddParam("Sym", "SPY", "0", "0", "", FormulaParamType.Symbol);
			AddParam("M", "3", "1", "10000", "", FormulaParamType.Regular );
			AddParam("N", "10", "1", "10000", "", FormulaParamType.Regular );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			PANE("SUB");

			FormulaData V1 = FML(SYM, "C"); V1.Name = "V1";
			// This is the M-bar percent change: 110 now against 100 M bars earlier gives 100 * (10
			// / 100) = 10. Both sides use the same M, so the changes line up bar for bar.
			FormulaData V1PctChg = 100 * ((V1 - REF(V1, M)) / REF(V1, M)); V1PctChg.Name = "V1PctChg";

			FormulaData V2 = C; V2.Name = "V2";
			FormulaData V2PctChg = 100 * ((V2 - REF(V2, M)) / REF(V2, M)); V2PctChg.Name = "V2PctChg";

			FormulaData CORR = CORRELATION(V1PctChg, V2PctChg, N); CORR.Name = "CORR";
			

			SETHLINE(new double[]{-1, 0, 1});
			SETYMINMAX(-1.1, 1.1);

			FormulaData[] fds = { CORR };
			return new FormulaPackage(fds, "");
		}

		public override string LongName{ get{ return "Correlation of M bar % change over N bars"; } }
		public override string Description{ get{ return ""; } }
	}  
 
	[UserCategory("Finance")]
	public class CumulativeC : FormulaBase
	{

		public double N;

		public CumulativeC()
		{
			// N defaults to 0 and may be 0, unlike the N of the other formulas, whose lower bound
			// is 1.
			AddParam("N", "0", "0", "10000", "", FormulaParamType.Regular );
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// PctChg stays a fraction (102 after 100 gives 0.02), while Cum is scaled by 100 into
			// a percent, so the two returned series differ in scale.
			FormulaData PctChg = C / REF(C, 1) - 1; PctChg.Name = "Pct";
			FormulaData Cum = CUMULATIVE_RETURNS(PctChg, N) * 100; Cum.Name = "Cumulative";

			FormulaData[] fds = {PctChg, Cum};
			return new FormulaPackage(fds, "");
		}
		
		public override string LongName{ get{ return ""; } }
		public override string Description{ get{ return "The cumulative returns of the % changes in close price over N bars. Or if N=0 the cumulative returns from the first bar."; } }
	}  

}
