/*
 * Defines five chart formulas over advancing and declining style symbol pairs; each Run fetches
 * the "C" series for its symbols and returns a FormulaPackage of derived series. The first class
 * combines four series into one net value per bar. It smooths that value with N1, N2 and N3 and
 * adds four fills that compare the fast pair with the slow line. Two oscillator classes turn a
 * two-series ratio into a difference of fixed-length EMAs. They then average it over N1 and N2 and
 * shade it the same way. Two further classes return only that EMA difference and SUM applied to
 * it. In every class, Run reads the parameter fields, so those fields must be set before Run is
 * called.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Total_Market_Thrust : FormulaBase
    {

        public double N1;

        public double N2;

        public double N3;

        public string SYM1 = "";

        public string SYM2 = "";

        public string SYM3 = "";

        public string SYM4 = "";


        public HK_Total_Market_Thrust()
        {
            // Symbols are registered before the numeric periods here, and the names match the SYM1
            // to SYM4 and N1 to N3 fields that Run reads.
            base.AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym3", "$AVVT", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym4", "$DVCT", "", "", "", FormulaParamType.Symbol);
            base.AddParam("N1", "10", "0", "100", "", FormulaParamType.Number);
            base.AddParam("N2", "4", "0", "100", "", FormulaParamType.Number);
            base.AddParam("N3", "34", "0", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData AA = base.FML(this.SYM1, "C");
            AA.Name = "AA";
            FormulaData AD = base.FML(this.SYM2, "C");
            AD.Name = "AD";
            FormulaData AV = base.FML(this.SYM3, "C");
            AV.Name = "AV";
            FormulaData AX = base.FML(this.SYM4, "C");
            AX.Name = "AX";
            // Each bar is the product of the first pair minus the product of the second, divided
            // by one million. For example, 150 × 2,000,000 − 50 × 3,000,000 = 150,000,000, which
            // becomes 150 after scaling. MT is the N1 average of those per-bar values.
            FormulaData MT = FormulaBase.MA((AA * AV - AD * AX) / 1000000.0, this.N1);
            MT.Name = "MT";
            MT.SetAttrs("width2,ColorBlack");
            FormulaData AMT = FormulaBase.MA(MT, this.N2);
            AMT.Name = "AMT";
            AMT.SetAttrs("width2,ColorBlue");
            FormulaData AMT2 = FormulaBase.MA(MT, this.N3);
            AMT2.Name = "AMT2";
            AMT2.SetAttrs("Width2,ColorRed");
            // F1 applies only where MT is strictly above AMT, and F2 only where it is strictly
            // below. Bars where the two are equal get neither fill.
            FormulaData F1 = base.FILLRGN(MT > AMT, MT, AMT);
            F1.SetAttrs("Brush#5000FFFF");
            FormulaData F2 = base.FILLRGN(MT < AMT, AMT, MT);
            F2.SetAttrs("Brush#504169E1");
            FormulaData MaxX = FormulaBase.MAX(new FormulaData[] { MT, AMT });
            MaxX.Name = "MaxX";
            FormulaData MinX = FormulaBase.MIN(new FormulaData[] { MT, AMT });
            MinX.Name = "MinX";
            // F3 requires both MT and AMT to be above AMT2, and F4 requires both to be below it.
            // Bars where AMT2 lies between them are left for neither.
            FormulaData F3 = base.FILLRGN(MinX > AMT2, MinX, AMT2);
            F3.SetAttrs("Brush#4098FB98");
            FormulaData F4 = base.FILLRGN(MaxX < AMT2, MaxX, AMT2);
            F4.SetAttrs("Brush#20FF0000");
            base.SETTEXTVISIBLE(MT, false);
            base.SETTEXTVISIBLE(AMT, false);
            base.SETTEXTVISIBLE(AMT2, false);
            // The returned order is MT, AMT, AMT2, then F1 to F4; the helper series MaxX and MinX
            // are not included.
            return new FormulaPackage(new FormulaData[] { MT, AMT, AMT2, F1, F2, F3, F4 }, "");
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
    /// Two-series oscillator that normalises the net difference by the total, takes the gap between
    /// a 19-bar and a 39-bar EMA, and shades that gap against its N1 and N2 averages.
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETFS_McClellan_Osc : FormulaBase
    {

        public double N1;

        public double N2;

        public string SYM1 = "";

        public string SYM2 = "";


        public HK_ETFS_McClellan_Osc()
        {
            base.AddParam("N1", "4", "2", "200", "", FormulaParamType.Number);
            base.AddParam("N2", "34", "4", "300", "", FormulaParamType.Number);
            base.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData AA = base.FML(this.SYM1, "C");
            AA.Name = "AA";
            FormulaData AD = base.FML(this.SYM2, "C");
            AD.Name = "AD";
            // The ratio lies between −1 and 1 when both inputs are non-negative. AA 300 with AD
            // 100 gives 200 / 400 = 0.5. A bar where AA + AD is zero has a zero denominator.
            FormulaData RANA = (AA - AD) / (AA + AD);
            RANA.Name = "RANA";
            // The EMA lengths are fixed in code and ignore the parameters. A steady ratio makes
            // both EMAs converge to the same value, so the gap tends toward zero. The gap is
            // positive while recent bars run above older ones.
            FormulaData ADL = FormulaBase.EMA(RANA, 19.0) - FormulaBase.EMA(RANA, 39.0);
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            // Here N1 and N2 play the roles that N2 and N3 play in the thrust classes: a short and
            // a long average of ADL.
            FormulaData ADLA = FormulaBase.MA(ADL, this.N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = FormulaBase.MA(ADL, this.N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData F1 = base.FILLRGN(ADL > ADLA, ADL, ADLA);
            F1.SetAttrs("Brush#5000FFFF");
            FormulaData F2 = base.FILLRGN(ADL < ADLA, ADLA, ADL);
            F2.SetAttrs("Brush#504169E1");
            FormulaData MaxX = FormulaBase.MAX(new FormulaData[] { ADL, ADLA });
            MaxX.Name = "MaxX";
            FormulaData MinX = FormulaBase.MIN(new FormulaData[] { ADL, ADLA });
            MinX.Name = "MinX";
            // F3 needs both ADL and ADLA above ADLA2, and F4 needs both below it. The shading
            // logic matches the thrust formulas, so a change to one may need mirroring in the
            // others.
            FormulaData F3 = base.FILLRGN(MinX > ADLA2, MinX, ADLA2);
            F3.SetAttrs("Brush#4098FB98");
            FormulaData F4 = base.FILLRGN(MaxX < ADLA2, MaxX, ADLA2);
            F4.SetAttrs("Brush#20FF0000");
            base.SETTEXTVISIBLE(ADL, false);
            base.SETTEXTVISIBLE(ADLA, false);
            base.SETTEXTVISIBLE(ADLA2, false);
            // Only the three lines and four fills are returned; RANA, MaxX and MinX are
            // intermediate.
            return new FormulaPackage(new FormulaData[] { ADL, ADLA, ADLA2, F1, F2, F3, F4 }, "");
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
    /// Same computation as HK_ETFS_McClellan_Osc, differing only in the default symbols registered
    /// for SYM1 and SYM2.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Total_McClellan_Osc : FormulaBase
    {

        public double N1;

        public double N2;

        public string SYM1 = "";

        public string SYM2 = "";


        public HK_Total_McClellan_Osc()
        {
            base.AddParam("N1", "4", "2", "200", "", FormulaParamType.Number);
            base.AddParam("N2", "34", "4", "300", "", FormulaParamType.Number);
            base.AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData AA = base.FML(this.SYM1, "C");
            AA.Name = "AA";
            FormulaData AD = base.FML(this.SYM2, "C");
            AD.Name = "AD";
            // AA 200 with AD 600 gives −400 / 800 = −0.5, so declines dominating drives the ratio
            // negative.
            FormulaData RANA = (AA - AD) / (AA + AD);
            RANA.Name = "RANA";
            // The fixed 19 and 39 lengths match the ETFS variant, so the two classes stay
            // comparable when given the same inputs.
            FormulaData ADL = FormulaBase.EMA(RANA, 19.0) - FormulaBase.EMA(RANA, 39.0);
            ADL.Name = "ADL";
            ADL.SetAttrs("Width2,ColorBlack");
            FormulaData ADLA = FormulaBase.MA(ADL, this.N1);
            ADLA.Name = "ADLA";
            ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = FormulaBase.MA(ADL, this.N2);
            ADLA2.Name = "ADLA2";
            ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData F1 = base.FILLRGN(ADL > ADLA, ADL, ADLA);
            F1.SetAttrs("Brush#5000FFFF");
            FormulaData F2 = base.FILLRGN(ADL < ADLA, ADLA, ADL);
            F2.SetAttrs("Brush#504169E1");
            FormulaData MaxX = FormulaBase.MAX(new FormulaData[] { ADL, ADLA });
            MaxX.Name = "MaxX";
            FormulaData MinX = FormulaBase.MIN(new FormulaData[] { ADL, ADLA });
            MinX.Name = "MinX";
            FormulaData F3 = base.FILLRGN(MinX > ADLA2, MinX, ADLA2);
            F3.SetAttrs("Brush#4098FB98");
            FormulaData F4 = base.FILLRGN(MaxX < ADLA2, MaxX, ADLA2);
            F4.SetAttrs("Brush#20FF0000");
            base.SETTEXTVISIBLE(ADL, false);
            base.SETTEXTVISIBLE(ADLA, false);
            base.SETTEXTVISIBLE(ADLA2, false);
            return new FormulaPackage(new FormulaData[] { ADL, ADLA, ADLA2, F1, F2, F3, F4 }, "");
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
    /// Returns only two series: the EMA gap of the normalised difference and SUM applied to that
    /// gap. It has no averages and no fills.
    /// </summary>
    [UserCategory("HK")]
    public class HK_ETFS_McClellan_Osc_vs_Sum : FormulaBase
    {

        public double N1;

        public double N2;

        public string SYM1 = "";

        public string SYM2 = "";


        public HK_ETFS_McClellan_Osc_vs_Sum()
        {
            base.AddParam("N1", "4", "2", "200", "", FormulaParamType.Number);
            base.AddParam("N2", "34", "4", "300", "", FormulaParamType.Number);
            base.AddParam("Sym1", "$ADVE", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "$DECE", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData AA = base.FML(this.SYM1, "C");
            AA.Name = "AA";
            FormulaData AD = base.FML(this.SYM2, "C");
            AD.Name = "AD";
            // The same −1 to 1 ratio as the oscillator classes, with the same zero-denominator
            // case when AA + AD is zero.
            FormulaData RANA = (AA - AD) / (AA + AD);
            RANA.Name = "RANA";
            // The short EMA is 13 bars here rather than 19, so MCO reacts faster than ADL in the
            // oscillator classes. Both lengths are fixed in code.
            FormulaData MCO = FormulaBase.EMA(RANA, 13.0) - FormulaBase.EMA(RANA, 39.0);
            MCO.Name = "MCO";
            MCO.SetAttrs("Width2,ColorBlue");
            // SUM receives a freshly built copy of the MCO expression rather than MCO itself.
            // Whatever window single-argument SUM uses therefore applies to the same values that
            // MCO shows.
            FormulaData MCS = FormulaBase.SUM(FormulaBase.EMA(RANA, 13.0) - FormulaBase.EMA(RANA, 39.0));
            MCS.Name = "MCS";
            MCS.SetAttrs("Width2,ColorBlack");
            // N1 and N2 are registered and stored but are not read in this Run. Only MCO and MCS
            // reach the chart.
            return new FormulaPackage(new FormulaData[] { MCO, MCS }, "");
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
    /// Same two-series output as HK_ETFS_McClellan_Osc_vs_Sum, with different default symbols for
    /// SYM1 and SYM2.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Total_McClellan_Osc_vs_Sum : FormulaBase
    {

        public double N1;

        public double N2;

        public string SYM1 = "";

        public string SYM2 = "";


        public HK_Total_McClellan_Osc_vs_Sum()
        {
            base.AddParam("N1", "4", "2", "200", "", FormulaParamType.Number);
            base.AddParam("N2", "34", "4", "300", "", FormulaParamType.Number);
            base.AddParam("Sym1", "$ADVT", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "$DECT", "", "", "", FormulaParamType.Symbol);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData AA = base.FML(this.SYM1, "C");
            AA.Name = "AA";
            FormulaData AD = base.FML(this.SYM2, "C");
            AD.Name = "AD";
            FormulaData RANA = (AA - AD) / (AA + AD);
            RANA.Name = "RANA";
            // The 13 and 39 EMA lengths are fixed, so editing N1 or N2 has no effect on MCO.
            FormulaData MCO = FormulaBase.EMA(RANA, 13.0) - FormulaBase.EMA(RANA, 39.0);
            MCO.Name = "MCO";
            MCO.SetAttrs("Width2,ColorBlue");
            // The expression is rebuilt inside SUM instead of reusing MCO. The two must stay
            // identical for MCS to reflect the plotted MCO.
            FormulaData MCS = FormulaBase.SUM(FormulaBase.EMA(RANA, 13.0) - FormulaBase.EMA(RANA, 39.0));
            MCS.Name = "MCS";
            MCS.SetAttrs("Width2,ColorBlack");
            return new FormulaPackage(new FormulaData[] { MCO, MCS }, "");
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
