/*
 * Seven chart formulas build an oscillator line from the "C" series of symbols named in their
 * parameters, then add two moving averages of that line and four shaded regions between them. Each
 * Run follows the same order: store the data provider, fetch the input series with FML, derive the
 * line named ADL, average it into ADLA and ADLA2, and build the fills from comparisons of the
 * three. The classes differ in the symbols they default to and in the ADL formula: a difference of
 * EMAs of a normalized spread passed to SUM, an inverted ratio of four series (raw or averaged
 * first), or a centered percentage. Each class keeps its settings in public fields, and nothing is
 * shared between classes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Turns two input series into a normalized spread in rana, feeds the difference of its 19- and
    /// 39-period EMAs to SUM, and plots the result against its N1- and N2-period moving averages.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Total_McClellan_Summation : FormulaBase
    {

        /// <summary>
        /// Period of the faster average ADLA; registered in the constructor with default 4.
        /// </summary>
        public double N1;

        /// <summary>
        /// Period of the slower average ADLA2; registered with default 34.
        /// </summary>
        public double N2;

        /// <summary>
        /// Symbol whose "C" series becomes aa, the first operand of the spread; starts empty until
        /// a value is supplied.
        /// </summary>
        public string SYM1 = "";

        /// <summary>
        /// Symbol whose "C" series becomes ad, the second operand of the spread.
        /// </summary>
        public string SYM2 = "";


        /// <summary>
        /// Registers the two periods and the two symbols; the symbol defaults are $ADVT and $DECT.
        /// </summary>
        public HK_Total_McClellan_Summation()
        {
            this.AddParam("N1", "4", "2", "200", "", FormulaParamType.NUMERIC);
            this.AddParam("N2", "34", "4", "300", "", FormulaParamType.NUMERIC);
            this.AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.INPUT);
        }

        /// <summary>
        /// Builds every output series from the provider passed in and returns them as one package;
        /// no series is cached between calls.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // DP is stored on the instance before any FML call, so every fetched series comes from
            // the provider of this run.
            this.DataProvider = DP;
            FormulaData aa = FML(SYM1, "C");
            aa.Name = "AA";
            FormulaData ad = FML(SYM2, "C");
            ad.Name = "AD";
            // Normalized spread: for aa = 300 and ad = 100 it is (300 - 100) / 400 = 0.5; with
            // both inputs non-negative and a positive sum it stays between -1 and 1.
            FormulaData rana = (aa - ad) / (aa + ad);
            rana.Name = "RANA";
            // The fixed EMA periods 19 and 39 are not parameters, so N1 and N2 only change the
            // averages drawn over this line.
            FormulaData adl = SUM(EMA(rana, 19) - EMA(rana, 39));
            adl.Name = "ADL";
            adl.SetAttrs("Width2,ColorBlack");
            // ADLA and ADLA2 are both averages of adl itself, which lets the fills below compare
            // the line with its own short and long trend.
            FormulaData ADLA = MA(adl, N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(adl, N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            // fillred1 and fillred2 use opposite strict conditions on the same pair, so at most
            // one of them is active on a bar, and neither is active where adl equals ADLA.
            FormulaData fillred1 = FILLRGN(adl > ADLA, adl, ADLA);
            fillred1.SetAttrs("Brush#5000FFFF");
            FormulaData fillred2 = FILLRGN(adl < ADLA, ADLA, adl);
            fillred2.SetAttrs("Brush#504169E1");
            // maxtmp and mintmp are the upper and lower edges of the adl/ADLA band; they only feed
            // fillred3 and fillred4 and are not returned.
            FormulaData maxtmp = MAX(adl, ADLA);
            maxtmp.Name = "MaxX";
            FormulaData mintmp = MIN(adl, ADLA);
            mintmp.Name = "MinX";
            // Active only when both adl and ADLA are above ADLA2, shading from the lower of the
            // two down to ADLA2.
            FormulaData fillred3 = FILLRGN(mintmp > ADLA2, mintmp, ADLA2);
            fillred3.SetAttrs("Brush#4098FB98");
            // Active only when both adl and ADLA are below ADLA2; on a bar where ADLA2 lies inside
            // the adl/ADLA band, neither fillred3 nor fillred4 applies.
            FormulaData fillred4 = FILLRGN(maxtmp < ADLA2, maxtmp, ADLA2);
            fillred4.SetAttrs("Brush#20FF0000");

            // Text display is turned off for the three lines but not for the four fills.
            SETTEXTVISIBLE(adl, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);

            // Returns the three lines first and the four fills after them, with an empty string as
            // the package's second argument.
            return new FormulaPackage(
                new FormulaData[] {
                    adl
                    , ADLA
                    , ADLA2
                    , fillred1
                    , fillred2
                    , fillred3
                    , fillred4
                }
                , ""
            );
        }

        /// <summary>
        /// Every class here returns the same LongName "Osc" and an empty Description.
        /// </summary>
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
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Derives ADL as the reciprocal of a ratio of ratios, 100 times (aa/ad)/(av/ax), and plots it
    /// against its N2- and N3-period averages.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Total_Trin_Inverted : FormulaBase
    {

        public double N1;

        /// <summary>
        /// Period of ADLA here, default 4.
        /// </summary>
        public double N2;

        /// <summary>
        /// Period of ADLA2 here, default 34.
        /// </summary>
        public double N3;

        /// <summary>
        /// The four symbols feed aa, ad, av and ax in that order; ADL depends on all four.
        /// </summary>
        public string SYM1 = "";

        public string SYM2 = "";

        public string SYM3 = "";

        public string SYM4 = "";


        /// <summary>
        /// Registers three periods (defaults 21, 4, 34) and four symbols (defaults $ADVT, $DECT,
        /// $AVVT, $DVCT).
        /// </summary>
        public HK_Total_Trin_Inverted()
        {
            this.AddParam("N1", "21", "0", "200", "", FormulaParamType.NUMERIC);
            this.AddParam("N2", "4", "0", "100", "", FormulaParamType.NUMERIC);
            this.AddParam("N3", "34", "0", "200", "", FormulaParamType.NUMERIC);

            this.AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym3", "$AVVT", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym4", "$DVCT", "", "", "", FormulaParamType.INPUT);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData aa = FML(SYM1, "C");
            aa.Name = "AA";
            FormulaData ad = FML(SYM2, "C");
            ad.Name = "AD";
            FormulaData av = FML(SYM3, "C");
            av.Name = "AV";
            FormulaData ax = FML(SYM4, "C");
            ax.Name = "AX";
            // Reduces to ad*av / (100*aa*ax). For aa = 200, ad = 100, av = 300 and ax = 100: 2 / 3
            // * 100 = 66.67, and 1 / 66.67 = 0.015.
            FormulaData adl = 1 / (aa / ad / (av / ax) * 100);
            adl.Name = "ADL";
            adl.SetAttrs("Width2,ColorBlack");
            // From here on, the averages, fills and output order match the McClellan class, except
            // that the periods come from N2 and N3.
            FormulaData ADLA = MA(adl, N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(adl, N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData fillred1 = FILLRGN(adl > ADLA, adl, ADLA);
            fillred1.SetAttrs("Brush#5000FFFF");
            FormulaData fillred2 = FILLRGN(adl < ADLA, ADLA, adl);
            fillred2.SetAttrs("Brush#504169E1");
            FormulaData maxtmp = MAX(adl, ADLA);
            maxtmp.Name = "MaxX";
            FormulaData mintmp = MIN(adl, ADLA);
            mintmp.Name = "MinX";
            FormulaData fillred3 = FILLRGN(mintmp > ADLA2, mintmp, ADLA2);
            fillred3.SetAttrs("Brush#4098FB98");
            FormulaData fillred4 = FILLRGN(maxtmp < ADLA2, maxtmp, ADLA2);
            fillred4.SetAttrs("Brush#20FF0000");

            SETTEXTVISIBLE(adl, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);

            return new FormulaPackage(
                new FormulaData[] {
                    adl
                    , ADLA
                    , ADLA2
                    , fillred1
                    , fillred2
                    , fillred3
                    , fillred4
                }
                , ""
            );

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
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Works like the Trin inverted class, except that each of the four inputs is averaged over N1
    /// bars before the ratio is taken.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Total_Trin_Open_Inverted : FormulaBase
    {

        /// <summary>
        /// Averaging period applied to each input series inside the ADL formula, default 21.
        /// </summary>
        public double N1;

        public double N2;

        public double N3;

        public string SYM1 = "";

        public string SYM2 = "";

        public string SYM3 = "";

        public string SYM4 = "";


        public HK_Total_Trin_Open_Inverted()
        {
            this.AddParam("N1", "21", "0", "200", "", FormulaParamType.NUMERIC);
            this.AddParam("N2", "4", "0", "100", "", FormulaParamType.NUMERIC);
            this.AddParam("N3", "34", "0", "200", "", FormulaParamType.NUMERIC);

            this.AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym3", "$AVVT", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym4", "$DVCT", "", "", "", FormulaParamType.INPUT);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData aa = FML(SYM1, "C");
            aa.Name = "AA";
            FormulaData ad = FML(SYM2, "C");
            ad.Name = "AD";
            FormulaData av = FML(SYM3, "C");
            av.Name = "AV";
            FormulaData ax = FML(SYM4, "C");
            ax.Name = "AX";
            // Because the 100 is applied to ax before its average, a plain linear average gives
            // MA(ad)*MA(av) / (100*MA(aa)*MA(ax)), the same form as the unaveraged version with
            // averages in place of raw values.
            FormulaData adl = 1 / (MA(aa, N1) / MA(ad, N1) / (MA(av, N1) / MA(ax * 100, N1)));
            adl.Name = "ADL";
            adl.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(adl, N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(adl, N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData fillred1 = FILLRGN(adl > ADLA, adl, ADLA);
            fillred1.SetAttrs("Brush#5000FFFF");
            FormulaData fillred2 = FILLRGN(adl < ADLA, ADLA, adl);
            fillred2.SetAttrs("Brush#504169E1");
            FormulaData maxtmp = MAX(adl, ADLA);
            maxtmp.Name = "MaxX";
            FormulaData mintmp = MIN(adl, ADLA);
            mintmp.Name = "MinX";
            FormulaData fillred3 = FILLRGN(mintmp > ADLA2, mintmp, ADLA2);
            fillred3.SetAttrs("Brush#4098FB98");
            FormulaData fillred4 = FILLRGN(maxtmp < ADLA2, maxtmp, ADLA2);
            fillred4.SetAttrs("Brush#20FF0000");

            // No SETTEXTVISIBLE calls come before this return, unlike the McClellan and plain Trin
            // classes.
            return new FormulaPackage(
                new FormulaData[] {
                    adl
                    , ADLA
                    , ADLA2
                    , fillred1
                    , fillred2
                    , fillred3
                    , fillred4
                }
                , ""
            );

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
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Runs the same spread, EMA and SUM computation as the Total McClellan class; only the default
    /// symbols differ ($ADVE and $DECE).
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETFS_McClellan_Summation : FormulaBase
    {

        public double N1;

        public double N2;

        public string SYM1 = "";

        public string SYM2 = "";


        public HK_ETFS_McClellan_Summation()
        {
            this.AddParam("N1", "4", "2", "200", "", FormulaParamType.NUMERIC);
            this.AddParam("N2", "34", "4", "300", "", FormulaParamType.NUMERIC);
            this.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.INPUT);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData aa = FML(SYM1, "C");
            aa.Name = "AA";
            FormulaData ad = FML(SYM2, "C");
            ad.Name = "AD";
            FormulaData rana = (aa - ad) / (aa + ad);
            rana.Name = "RANA";
            // The EMA periods stay fixed at 19 and 39 here too, independent of N1 and N2.
            FormulaData adl = SUM(EMA(rana, 19) - EMA(rana, 39));
            adl.Name = "ADL";
            adl.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(adl, N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(adl, N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData fillred1 = FILLRGN(adl > ADLA, adl, ADLA);
            fillred1.SetAttrs("Brush#5000FFFF");
            FormulaData fillred2 = FILLRGN(adl < ADLA, ADLA, adl);
            fillred2.SetAttrs("Brush#504169E1");
            FormulaData maxtmp = MAX(adl, ADLA);
            maxtmp.Name = "MaxX";
            FormulaData mintmp = MIN(adl, ADLA);
            mintmp.Name = "MinX";
            FormulaData fillred3 = FILLRGN(mintmp > ADLA2, mintmp, ADLA2);
            fillred3.SetAttrs("Brush#4098FB98");
            FormulaData fillred4 = FILLRGN(maxtmp < ADLA2, maxtmp, ADLA2);
            fillred4.SetAttrs("Brush#20FF0000");

            // 但除 提示 在圖形之上
            SETTEXTVISIBLE(adl, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);

            return new FormulaPackage(
                new FormulaData[] {
                    adl
                    , ADLA
                    , ADLA2
                    , fillred1
                    , fillred2
                    , fillred3
                    , fillred4
                }
                , ""
            );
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
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Uses the same ADL formula as the Total Trin inverted class, with the symbol defaults $ADVE,
    /// $DECE, $AVVE and $DVCE.
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETFS_Trin_Inverted : FormulaBase
    {

        public double N1;

        public double N2;

        public double N3;

        public string SYM1 = "";

        public string SYM2 = "";

        public string SYM3 = "";

        public string SYM4 = "";


        public HK_ETFS_Trin_Inverted()
        {
            this.AddParam("N1", "21", "0", "200", "", FormulaParamType.NUMERIC);
            this.AddParam("N2", "4", "0", "100", "", FormulaParamType.NUMERIC);
            this.AddParam("N3", "34", "0", "200", "", FormulaParamType.NUMERIC);

            this.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym3", "$AVVE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym4", "$DVCE", "", "", "", FormulaParamType.INPUT);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData aa = FML(SYM1, "C");
            aa.Name = "AA";
            FormulaData ad = FML(SYM2, "C");
            ad.Name = "AD";
            FormulaData av = FML(SYM3, "C");
            av.Name = "AV";
            FormulaData ax = FML(SYM4, "C");
            ax.Name = "AX";
            // Same reduction as before: ad*av / (100*aa*ax), so an increase in aa or ax lowers the
            // line.
            FormulaData adl = 1 / (aa / ad / (av / ax) * 100);
            adl.Name = "ADL";
            adl.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(adl, N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(adl, N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData fillred1 = FILLRGN(adl > ADLA, adl, ADLA);
            fillred1.SetAttrs("Brush#5000FFFF");
            FormulaData fillred2 = FILLRGN(adl < ADLA, ADLA, adl);
            fillred2.SetAttrs("Brush#504169E1");
            FormulaData maxtmp = MAX(adl, ADLA);
            maxtmp.Name = "MaxX";
            FormulaData mintmp = MIN(adl, ADLA);
            mintmp.Name = "MinX";
            FormulaData fillred3 = FILLRGN(mintmp > ADLA2, mintmp, ADLA2);
            fillred3.SetAttrs("Brush#4098FB98");
            FormulaData fillred4 = FILLRGN(maxtmp < ADLA2, maxtmp, ADLA2);
            fillred4.SetAttrs("Brush#20FF0000");

            // 但除 提示 在圖形之上
            SETTEXTVISIBLE(adl, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);

            return new FormulaPackage(
                new FormulaData[] {
                    adl
                    , ADLA
                    , ADLA2
                    , fillred1
                    , fillred2
                    , fillred3
                    , fillred4
                }
                , ""
            );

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


}

namespace VALLATRO.HK
{
    /// <summary>
    /// Averaged-input variant of the ETFS Trin inverted class, with its ADL formula identical to
    /// the Total open variant.
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETFS_Trin_Open_Inverted : FormulaBase
    {

        public double N1;

        public double N2;

        public double N3;

        public string SYM1 = "";

        public string SYM2 = "";

        public string SYM3 = "";

        public string SYM4 = "";


        public HK_ETFS_Trin_Open_Inverted()
        {
            this.AddParam("N1", "21", "0", "200", "", FormulaParamType.NUMERIC);
            this.AddParam("N2", "4", "0", "100", "", FormulaParamType.NUMERIC);
            this.AddParam("N3", "34", "0", "200", "", FormulaParamType.NUMERIC);

            this.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym3", "$AVVE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym4", "$DVCE", "", "", "", FormulaParamType.INPUT);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData aa = FML(SYM1, "C");
            aa.Name = "AA";
            FormulaData ad = FML(SYM2, "C");
            ad.Name = "AD";
            FormulaData av = FML(SYM3, "C");
            av.Name = "AV";
            FormulaData ax = FML(SYM4, "C");
            ax.Name = "AX";
            // N1 averages each input before the division, so this line reacts more slowly than the
            // unaveraged ETFS Trin line.
            FormulaData adl = 1 / (MA(aa, N1) / MA(ad, N1) / (MA(av, N1) / MA(ax * 100, N1)));
            adl.Name = "ADL";
            adl.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(adl, N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(adl, N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData fillred1 = FILLRGN(adl > ADLA, adl, ADLA);
            fillred1.SetAttrs("Brush#5000FFFF");
            FormulaData fillred2 = FILLRGN(adl < ADLA, ADLA, adl);
            fillred2.SetAttrs("Brush#504169E1");
            FormulaData maxtmp = MAX(adl, ADLA);
            maxtmp.Name = "MaxX";
            FormulaData mintmp = MIN(adl, ADLA);
            mintmp.Name = "MinX";
            FormulaData fillred3 = FILLRGN(mintmp > ADLA2, mintmp, ADLA2);
            fillred3.SetAttrs("Brush#4098FB98");
            FormulaData fillred4 = FILLRGN(maxtmp < ADLA2, maxtmp, ADLA2);
            fillred4.SetAttrs("Brush#20FF0000");

            return new FormulaPackage(
                new FormulaData[] {
                    adl
                    , ADLA
                    , ADLA2
                    , fillred1
                    , fillred2
                    , fillred3
                    , fillred4
                }
                , ""
            );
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
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Plots the N1-bar average of the share of aa plus half of au in the total aa + ad + au, as a
    /// percentage shifted down by 50, against its N2- and N3-period averages.
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETFS_Velocity_Index : FormulaBase
    {

        /// <summary>
        /// Smoothing period of the percentage inside ADL, default 10; N2 and N3 (defaults 4 and 34)
        /// set ADLA and ADLA2.
        /// </summary>
        public double N1;

        public double N2;

        public double N3;

        /// <summary>
        /// Three symbols feed aa, ad and au, defaulting to $ADVE, $DECE and $UNCE.
        /// </summary>
        public string SYM1 = "";

        public string SYM2 = "";

        public string SYM3 = "";


        public HK_ETFS_Velocity_Index()
        {
            this.AddParam("N1", "10", "0", "200", "", FormulaParamType.NUMERIC);
            this.AddParam("N2", "4", "0", "100", "", FormulaParamType.NUMERIC);
            this.AddParam("N3", "34", "0", "200", "", FormulaParamType.NUMERIC);

            this.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.INPUT);
            this.AddParam("Sym3", "$UNCE", "", "", "", FormulaParamType.INPUT);

        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData aa = FML(SYM1, "C");
            aa.Name = "AA";
            FormulaData ad = FML(SYM2, "C");
            ad.Name = "AD";
            FormulaData au = FML(SYM3, "C");
            au.Name = "AU";
            // For aa = 600, ad = 300 and au = 100: (50 + 600) / 1000 * 100 = 65, which gives 15
            // once the average of constant bars is shifted. With non-negative inputs the line
            // stays between -50 and 50, and it is 0 whenever aa equals ad.
            FormulaData adl = MA((((au / 2) + aa) / (aa + ad + au)) * 100, N1) - 50;
            adl.Name = "ADL";
            adl.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = MA(adl, N2);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(adl, N3);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            // The fills follow the same rules as in the other classes, so shading depends only on
            // how adl ranks against ADLA and ADLA2.
            FormulaData fillred1 = FILLRGN(adl > ADLA, adl, ADLA);
            fillred1.SetAttrs("Brush#5000FFFF");
            FormulaData fillred2 = FILLRGN(adl < ADLA, ADLA, adl);
            fillred2.SetAttrs("Brush#504169E1");
            FormulaData maxtmp = MAX(adl, ADLA);
            maxtmp.Name = "MaxX";
            FormulaData mintmp = MIN(adl, ADLA);
            mintmp.Name = "MinX";
            FormulaData fillred3 = FILLRGN(mintmp > ADLA2, mintmp, ADLA2);
            fillred3.SetAttrs("Brush#4098FB98");
            FormulaData fillred4 = FILLRGN(maxtmp < ADLA2, maxtmp, ADLA2);
            fillred4.SetAttrs("Brush#20FF0000");

            // 但除 提示 在圖形之上
            SETTEXTVISIBLE(adl, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);

            // Package layout matches the other classes, so consumers can read the series by
            // position: line, fast average, slow average, then the four fills.
            return new FormulaPackage(
                new FormulaData[] {
                    adl
                    , ADLA
                    , ADLA2
                    , fillred1
                    , fillred2
                    , fillred3
                    , fillred4
                }
                , ""
            );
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
}
