/*
 * Ten chart formulas that differ only in class name and default symbol. Each plots one symbol's C
 * series against its N-bar SMA, shades the gap between the two lines, and separately shades where
 * both lines sit on the same side of a fixed level of 50. Each constructor registers the
 * parameters Sym1 and N. Run stores the data provider, builds AA, derives AAAvg from it, and
 * layers fill regions on top. Mx and Mn are only helper series for the level-50 fills and are
 * never returned, and every class returns the same seven series under LongName "Osc".
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_SP_400_Stks_Above_20_SMA : FormulaBase
    {
        /// <summary>
        /// Averaging length that SMA reads in Run; the constructor registers it as N with the
        /// values 10, 3 and 100.
        /// </summary>
        public double N;
        /// <summary>
        /// Symbol whose C series Run charts; the field itself starts empty, and Run hands whatever
        /// it holds to FML unchanged.
        /// </summary>
        public string SYM1 = "";

        public HK_SP_400_Stks_Above_20_SMA()
        {
            // Apart from the class name, the value after "Sym1" is the only thing that sets this
            // class apart from the other nine.
            AddParam("Sym1", "$S4TW", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series call, because every series built below starts from what FML
            // returns.
            DataProvider = DP;

            // AA is the C series of SYM1, and every other series in Run comes from AA or from the
            // constant 50.
            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            // AAAvg averages AA over N bars, so with N at 10 each point depends on the current AA
            // value and the nine before it.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            // R1 and R2 shade the band between AA and AAAvg, one where AA is above and one where
            // it is below. On a bar where the two are equal, neither condition holds and neither
            // region applies.
            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            // Hides the value text of both lines; they are still returned in the package below.
            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            // F is a constant series at 50, the level that R3 and R4 compare against, and its text
            // is hidden in the same way.
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            // Mx and Mn take the upper and lower of the two lines on each bar, so one comparison
            // each tells whether both lines are on the same side of 50. Example: AA 62 and AAAvg
            // 55 give Mn 55, which is above 50, so R3 covers 55 down to 50.
            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            // The comparisons are strict, so an Mn of exactly 50 gets no R3 fill. Example for R4:
            // AA 48 and AAAvg 53 give Mx 53, so R4 does not apply even though AA is below 50.
            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            // Mx and Mn are left out, so only these seven series reach the chart.
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
        }

        public override string LongName
        {
            // All ten classes return this same LongName and the same UserCategory, so only the
            // class name tells them apart.
            get { return "Osc"; }
        }

        public override string Description
        {
            // Empty in every class in this file.
            get { return ""; }
        }
    }

    /// <summary>
    /// Same formula as the class above, with $S1TW registered for Sym1. Any change to the charting
    /// steps must be repeated in all ten classes to keep them alike.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_100_Stks_Above_20_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_100_Stks_Above_20_SMA()
        {
            AddParam("Sym1", "$S1TW", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            // Example with N at 10: if the last ten AA values sum to 540, AAAvg is 54 on that bar.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            // R3 needs both lines above 50 and R4 needs both below, so a bar where AA and AAAvg
            // lie on opposite sides of 50 gets neither fill.
            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same steps again, with $S1FI registered for Sym1.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_100_Stks_Above_50_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_100_Stks_Above_50_SMA()
        {
            AddParam("Sym1", "$S1FI", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            // The averaging length is N, not a fixed number, so the smoothing follows the
            // registered parameter.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            // Example: AA 51 and AAAvg 49 give Mn 49 and Mx 51, so neither R3 nor R4 applies on
            // that bar.
            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same formula, with $S4FI registered for Sym1.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_400_Stks_Above_50_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_400_Stks_Above_50_SMA()
        {
            AddParam("Sym1", "$S4FI", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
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

            // The fill regions are built after both lines exist, because each region is bounded by
            // AA and AAAvg.
            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same formula, with $S5FI registered for Sym1.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_500_Stks_Above_50_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_500_Stks_Above_50_SMA()
        {
            AddParam("Sym1", "$S5FI", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData AA = FML(SYM1, "C");
            AA.Name = "AA";
            AA.SetAttrs("Width2,ColorBlue");

            // AAAvg is built from AA, so it covers the same symbol whatever SYM1 holds.
            FormulaData AAAvg = SMA(AA, N);
            AAAvg.Name = "AAAvg";
            AAAvg.SetAttrs("Width2,ColorRed");

            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            // Example: AA 40 and AAAvg 45 give Mx 45, which is below 50, so R4 covers 45 up to 50.
            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same formula, with $S6FI registered for Sym1.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_600_Stks_Above_50_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_600_Stks_Above_50_SMA()
        {
            AddParam("Sym1", "$S6FI", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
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

            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            // The constant 50 here and the literals in the R3 and R4 lines must be changed
            // together to move the level.
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same formula, with $S6FD registered for Sym1.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_600_Stks_Above_5_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_600_Stks_Above_5_SMA()
        {
            AddParam("Sym1", "$S6FD", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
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

            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            // R3 and R4 sit on the same level as F, so F marks the edge that both of these fills
            // reach.
            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same formula, with $S5FD registered for Sym1.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_500_Stks_Above_5_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_500_Stks_Above_5_SMA()
        {
            AddParam("Sym1", "$S5FD", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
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

            // The two conditions exclude each other, so on any bar at most one of R1 and R2
            // applies.
            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same formula, with $S4FD registered for Sym1.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_400_Stks_Above_5_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_400_Stks_Above_5_SMA()
        {
            AddParam("Sym1", "$S4FD", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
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

            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            // Mx and Mn are named but never returned; they exist only to feed the two fills below.
            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
    /// Same formula, with $S1FD registered for Sym1; this is the last of the ten copies.
    /// </summary>
    [UserCategory("HK")]
    public class HK_SP_100_Stks_Above_5_SMA : FormulaBase
    {
        public double N;
        public string SYM1 = "";

        public HK_SP_100_Stks_Above_5_SMA()
        {
            AddParam("Sym1", "$S1FD", "", "", "", FormulaParamType.Symbol);
            AddParam("N", "10", "3", "100", "", FormulaParamType.Period);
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

            FormulaData R1 = FILLRGN(AA > AAAvg, AA, AAAvg);
            R1.SetAttrs("Brush#500000FF");
            FormulaData R2 = FILLRGN(AA < AAAvg, AA, AAAvg);
            R2.SetAttrs("Brush#50FF0000");

            SETTEXTVISIBLE(AA, false);
            SETTEXTVISIBLE(AAAvg, false);
            FormulaData F = 50;
            F.Name = "F";
            F.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(F, false);

            FormulaData Mx = MAX(AA, AAAvg);
            Mx.Name = "Mx";
            FormulaData Mn = MIN(AA, AAAvg);
            Mn.Name = "Mn";

            FormulaData R3 = FILLRGN(Mn > 50, Mn, 50);
            R3.SetAttrs("Brush#100000FF");
            FormulaData R4 = FILLRGN(Mx < 50, Mx, 50);
            R4.SetAttrs("Brush#10FF0000");
            // The array order matches the other nine classes, so all ten produce their output in
            // the same sequence.
            return new FormulaPackage(new[] { AA, AAAvg, R1, R2, F, R3, R4 }, "");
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
