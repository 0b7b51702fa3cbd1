/*
 * Defines ten chart formulas. Each one plots a single external series, read as the "C" field of
 * the symbol in its Sym1 parameter, against that series' own N-bar simple moving average, with a
 * constant line at 50. The constructor registers the two parameters. Run takes a data provider and
 * builds the series and its average. It then adds shaded bands between the two lines and bands
 * between those lines and 50, and returns everything as one package. The classes share the same
 * code and differ only in their names and the default symbol string. The SYM1 and N fields are the
 * only state, and Run reads them but never writes them.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Each class in this namespace carries this same "HK" category tag.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_100_Stks_Above_5_SMA : FormulaBase
    {

        /// <summary>
        /// Period passed to SMA in Run. Nothing in this class writes it besides its initializer, so
        /// the N parameter's value has to reach this field before Run.
        /// </summary>
        public double N = 0;
        /// <summary>
        /// Symbol whose series Run loads through FML. Like N, it is only read here and is expected
        /// to carry the Sym1 parameter's value.
        /// </summary>
        public string SYM1 = "";

        public HK_Nasdaq_100_Stks_Above_5_SMA()
            : base()
        {
            // Registers the symbol as a string parameter. Its default string is the only thing
            // that changes from class to class.
            AddParam("Sym1", "$NDFD", "", "", "", FormulaParamType.String); 
            // Registers the period as a number with a default of 10, with 3 and 100 in the two
            // slots after the default. This is the value SMA uses as N.
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class first, because FML and the series functions
            // after it read their data through it. Calling them before this assignment would leave
            // them without a data source for this run.
            DataProvider = DP;
            // Loads the "C" field of the SYM1 symbol as a series with one value per bar. Every
            // other series in Run is derived from this one.
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            // N-bar simple moving average of AA. With N = 10, each point is the mean of the latest
            // 10 AA values, so it smooths AA and lags behind it.
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            // Shades the band between AA and its average on bars where AA is above it. For
            // example, AA = 62 and AAAvg = 58 fills from 58 to 62. Fill2 covers the opposite case
            // with its own brush, and a bar where the two are equal gets neither.
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            // Turns off text display for both lines. The same is done for the reference line F
            // below.
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            // Constant series at 50 on every bar. It is drawn as a reference line, and Fill3 and
            // Fill4 compare against it.
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            // Per-bar higher and lower of AA and AAAvg. They are used only to choose and bound
            // Fill3 and Fill4, and neither is in the returned package.
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            // Shades from 50 up to the lower line, only on bars where both lines sit above 50. AA
            // = 62 and AAAvg = 58 give Mn = 58 and a band from 50 to 58.
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            // Mirror case for bars where both lines are below 50, shading from the higher line up
            // to 50. If the lines straddle 50, as with AA = 55 and AAAvg = 45, then Mn is 45 and
            // Mx is 55, so neither Fill3 nor Fill4 applies on that bar.
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            // Returns seven series in this order with an empty string as the second argument. Mx
            // and Mn are left out, so they reach the chart only through Fill3 and Fill4.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        /// <summary>
        /// Every class in this namespace returns "Osc", so only the class name and the default
        /// symbol tell them apart.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        /// <summary>
        /// Empty for all ten classes.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline as the class above. Only the default Sym1 string differs, and N keeps its
    /// default of 10.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_100_Stks_Above_50_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Nasdaq_100_Stks_Above_50_SMA()
            : base()
        {
            // Default symbol loaded when Sym1 is not changed. This is the only differing line in
            // the class.
            AddParam("Sym1", "$NDFI", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // As above, the provider must be assigned before FML reads the symbol.
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            // Fills only when both lines are above 50. A bar where they straddle 50 gets neither
            // this band nor Fill4.
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline again, with its own default symbol and N defaulting to 10.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_Comp_Stks_Above_100_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Nasdaq_Comp_Stks_Above_100_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$NCOH", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            // With N = 10, each average point is the mean of the latest 10 AA values.
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            // The band runs from 50 up to the lower of the two lines.
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline, differing only in the default symbol.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_Comp_Stks_Above_150_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Nasdaq_Comp_Stks_Above_150_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$NCOF", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Every series below is derived from this one loaded series.
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            // The band runs from the higher line up to 50, and only when both lines are below 50.
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline, differing only in the default symbol.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_Comp_Stks_Above_20_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Nasdaq_Comp_Stks_Above_20_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$NCTW", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            // Covers bars where AA is above its average. Equal bars get neither fill.
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            // Mx and Mn exist only to bound Fill3 and Fill4 and are not returned.
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline, differing only in the default symbol.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_Comp_Stks_Above_200_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Nasdaq_Comp_Stks_Above_200_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$NCTH", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            // Constant reference at 50 that Fill3 and Fill4 compare against.
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            // Seven series are returned, and the helper series Mx and Mn are omitted.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline, differing only in the default symbol.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_Comp_Stks_Above_5_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Nasdaq_Comp_Stks_Above_5_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$NCFD", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            // The period comes from N as it stands when Run is called.
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            // Same seven-series package as every other class here.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline, differing only in the default symbol.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Nasdaq_Comp_Stks_Above_50_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Nasdaq_Comp_Stks_Above_50_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$NCFI", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Needs DataProvider set on the line above to read the symbol's data.
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            // Both lines must be below 50 on a bar for this band to appear.
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline, differing only in the default symbol.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Russell_1000_Stks_Above_100_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Russell_1000_Stks_Above_100_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$R1OH", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Series loaded from SYM1, from which the average and all fills are derived.
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            // Returns the two lines, both fill pairs and the 50 reference line.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    /// <summary>
    /// Same pipeline, differing only in the default symbol.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Russell_1000_Stks_Above_150_SMA : FormulaBase
    {

        public double N = 0;
        public string SYM1 = "";

        public HK_Russell_1000_Stks_Above_150_SMA()
            : base()
        {
            // Default symbol string for this class.
            AddParam("Sym1", "$R1OF", "", "", "", FormulaParamType.String); 
            AddParam("N", "10", "3", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before FML so the symbol's data can be read.
            DataProvider = DP;
            var AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");
            var AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");
            var Fill1 = FILLRGN(AA > AAAvg, AA, AAAvg); 
            Fill1.SetAttrs("Brush#500000FF"); 
            var Fill2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            Fill2.SetAttrs("Brush#50FF0000");
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            var F = (FormulaData)50.0;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);
            var Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            var Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";
            var Fill3 = FILLRGN(Mn > (FormulaData)50.0, Mn, (FormulaData)50.0);
            Fill3.SetAttrs("Brush#100000FF");
            var Fill4 = FILLRGN(Mx < (FormulaData)50.0, Mx, (FormulaData)50.0);
            Fill4.SetAttrs("Brush#10FF0000");
            // Mx and Mn again stay out of the package.
            return new FormulaPackage(new FormulaData[] { AA, AAAvg, Fill1, Fill2, F, Fill3, Fill4}, "");
        }

        public override string LongName
        {
            get
            {
                // Shares the "Osc" name with every other class in this namespace.
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
