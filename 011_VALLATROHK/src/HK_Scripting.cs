/*
 * Defines ten chart formulas under the "HK" user category. They share one identical Run pipeline
 * and differ only in the default symbol for the Sym1 parameter. Each Run binds the supplied data
 * provider, loads the close series of SYM1 and smooths it with an N-bar simple moving average. It
 * returns seven series: the raw line, its average, two fills between them, a constant 50 line, and
 * two fills between the pair and 50. The fills are picked per bar by comparisons, so a bar shows
 * at most one line-versus-average fill and at most one 50 band. SYM1 and N are read only inside
 * Run, so they must hold the parameter values before it is called.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{

    /// <summary>
    /// Plots SYM1's close against its own moving average. Shading shows which line is on top and
    /// whether both lines sit on the same side of 50. The default symbol is "$MMFD".
    /// </summary>
    [UserCategory("HK")]
    public class HK_Percent_of_Stks_Above_5_SMA : FormulaBase
    {
        /// <summary>
        /// Symbol whose close series Run loads. It starts empty, so the "Sym1" parameter has to
        /// supply a value before Run.
        /// </summary>
        public string SYM1 = "";
        /// <summary>
        /// Moving-average length in bars, passed as a double straight to SMA. If no parameter value
        /// is applied it stays 0.
        /// </summary>
        public double N;
        public HK_Percent_of_Stks_Above_5_SMA()
        {
            // Registers the symbol parameter. Its default "$MMFD" is the only thing that differs
            // from the sibling classes below.
            this.AddParam("Sym1", "$MMFD", "", "", "", FormulaParamType.Symbol);
            // Declared as a Double parameter with the values "10", "3" and "100". With N = 10,
            // each point of AAAvg is the mean of ten consecutive closes.
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series from SYM1 and N and returns them as one package. Nothing is kept
        /// between calls, so each call recomputes from the provider it is given.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // FML below reads through DataProvider, so this assignment has to come before the
            // fetch.
            DataProvider = DP;

            // Loads the "C" field of SYM1. Every other series in this method is derived from it.
            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            // N-bar simple moving average of AA. For example, closes 40, 44 and 48 with N = 3 give
            // 44.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // Shades between the two lines only on bars where AA is strictly above its average.
            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            // Mirror of fillUP for bars where AA is strictly below its average. Bars where the
            // lines are equal get neither fill.
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            // Constant series at 50. It is drawn as the reference line, and the same value is the
            // threshold for the two bands below.
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            // Per-bar larger of AA and AAAvg. For example, AA 48 and AAAvg 53 give Mx 53.
            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            // Per-bar smaller of the two lines, so Mn > 50 holds only when both lines are above
            // 50.
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            // Shades from 50 up to the lower line when both lines are above 50. With AA 62 and
            // AAAvg 55, Mn is 55, so this band covers 50 to 55 and fillUP covers 55 to 62.
            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            // Shades from the higher line down to 50 when both lines are below 50. When the lines
            // straddle 50, as with 48 and 53, neither band is drawn.
            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            // Returns seven series. Mx and Mn are left out of the package, so they serve only as
            // bounds for the two 50 bands.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

        }


        /// <summary>
        /// Every class in this file returns the same "Osc" here, so this text does not tell them
        /// apart.
        /// </summary>
        public override string LongName
        {
            get { return "Osc"; }
        }

        /// <summary>
        /// Empty in every class in this file.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }    


    /// <summary>
    /// Same pipeline as HK_Percent_of_Stks_Above_5_SMA. Only the default symbol "$MMFI" differs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Percent_of_Stks_Above_50_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Percent_of_Stks_Above_50_SMA()
        {
            // Changing this default changes only which symbol is loaded when no other value is
            // set. The calculation stays the same.
            this.AddParam("Sym1", "$MMFI", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // All comparisons here are strict. A bar where AA equals AAAvg, e.g. both at 50, gets
            // no line fill and no 50 band, since Mn > 50 and Mx < 50 both fail.
            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            // The package order matches the earlier classes, so the two line series come first and
            // the fills follow.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Same pipeline again, with "$DCOH" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Comp_Stks_Above_100_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Comp_Stks_Above_100_SMA()
        {
            // Default symbol "$DCOH". The N parameter below is identical in every class.
            this.AddParam("Sym1", "$DCOH", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Bind the provider before FML so that the close series is read from the provider
            // passed to this call.
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            // N arrives as a double and is handed to SMA unchanged. With N = 5, closes 10, 20, 30,
            // 40, 50 average to 30.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Identical pipeline with "$DCOF" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Comp_Stks_Above_150_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Comp_Stks_Above_150_SMA()
        {
            // Default symbol "$DCOF".
            this.AddParam("Sym1", "$DCOF", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            // Mx and Mn combine the two lines per bar, so the 50 bands below test both lines with
            // a single comparison each.
            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            // Fills only when the higher line is below 50. With AA 45 and AAAvg 42, Mx is 45 and
            // the band spans 45 to 50.
            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Identical pipeline with "$DCTW" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Comp_Stks_Above_20_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Comp_Stks_Above_20_SMA()
        {
            // Default symbol "$DCTW".
            this.AddParam("Sym1", "$DCTW", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Close series of SYM1. If SYM1 is still empty, nothing here substitutes another
            // symbol.
            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            // The cast turns the constant 50 into a series, so it can be compared with AA, AAAvg,
            // Mx and Mn bar by bar.
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Identical pipeline with "$DCTH" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Comp_Stks_Above_200_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Comp_Stks_Above_200_SMA()
        {
            // Default symbol "$DCTH".
            this.AddParam("Sym1", "$DCTH", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because every series here traces back to the FML
            // fetch.
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // The condition picks the bars and AA and AAAvg bound the region. Swapping the two
            // bounds leaves the same region between them.
            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            // Same seven series in the same order as the other classes.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Identical pipeline with "$DCFD" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Comp_Stks_Above_5_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Comp_Stks_Above_5_SMA()
        {
            // Default symbol "$DCFD".
            this.AddParam("Sym1", "$DCFD", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            // Average of AA over the last N bars. It is the second line that the line fills and
            // the 50 bands compare against.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            // Max and min take arrays of series. Here each holds just the two lines, so the result
            // is their per-bar extreme.
            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Identical pipeline with "$DCFI" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Comp_Stks_Above_50_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Comp_Stks_Above_50_SMA()
        {
            // Default symbol "$DCFI".
            this.AddParam("Sym1", "$DCFI", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            // A larger N makes the average follow AA more slowly, so the line fills above and
            // below it grow wider and last longer.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            // Comparing Mn against 50 means this band appears only when both lines agree on being
            // above 50. A single line above 50 is not enough.
            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Identical pipeline with "$DIOH" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Indu_Stks_Above_100_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Indu_Stks_Above_100_SMA()
        {
            // Default symbol "$DIOH".
            this.AddParam("Sym1", "$DIOH", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // Bars where AA is above the average get this fill. fillDOWN covers the opposite case
            // on its own bars.
            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            // Needs both lines above 50. With AA 51 and AAAvg 49, Mn is 49 and no band is drawn.
            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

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
    /// Identical pipeline with "$DIOF" as the default symbol.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dow_Indu_Stks_Above_150_SMA : FormulaBase
    {
        public string SYM1 = "";
        public double N;
        public HK_Dow_Indu_Stks_Above_150_SMA()
        {
            // Default symbol "$DIOF".
            this.AddParam("Sym1", "$DIOF", "", "", "", FormulaParamType.Symbol);
            this.AddParam("N", "10", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Source series for everything below. Its name "AA" matches the name used in every
            // sibling class.
            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData fillUP = FILLRGN(AA > AAAvg, AA, AAAvg);
            fillUP.SetAttrs("Brush#500000FF");
            
            FormulaData fillDOWN = FILLRGN(AA < AAAvg, AA, AAAvg);
            fillDOWN.SetAttrs("Brush#50FF0000");

            // Do not disply series values in data box or tooltip
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            
            FormulaData mid_50 = (FormulaData) 50.0;
            mid_50.Name = "F";
            mid_50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(mid_50, false);

            FormulaData Mx = MAX(new FormulaData[] { AA, AAAvg });
            Mx.Name = "Mx";
            FormulaData Mn = MIN(new FormulaData[] { AA, AAAvg });
            Mn.Name = "Mn";

            FormulaData FILLUpOF50 = FILLRGN(Mn > (FormulaData) 50.0, Mn, (FormulaData) 50.0);
            FILLUpOF50.SetAttrs("Brush#100000FF");

            // Needs both lines below 50. With AA 30 and AAAvg 35, Mx is 35 and the band spans 35
            // to 50.
            FormulaData FILLDownOF50 = FILLRGN(Mx < (FormulaData) 50.0, Mx, (FormulaData) 50.0);
            FILLDownOF50.SetAttrs("Brush#10FF0000");
            // Ends the last class. Its output has the same shape as every other class in this
            // file.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, fillUP, fillDOWN, mid_50, FILLUpOF50, FILLDownOF50 }, "");

        }


        public override string LongName
        {
            // Same "Osc" text as the other nine classes.
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
