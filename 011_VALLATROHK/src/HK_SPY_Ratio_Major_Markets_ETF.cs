/*
 * Plots 33 ratio lines, each dividing the closes of the SC1 symbol by the closes of one of SC2 to
 * SC34. The constructor registers 34 symbol parameters whose defaults are ETF tickers, with SPY as
 * SC1. Run reads all 34 close series into Sec1 to Sec34, forms R1 to R33, and gives each a width
 * and color. The width grows with each block of ten so that lines sharing a color can still be
 * told apart. Every ratio shares one numerator, so changing SC1 rescales all 33 lines at once.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_SPY_Ratio_Major_Markets_ETF : FormulaBase
    {
        /// <summary>
        /// Thirty-four symbol fields, declared in text order (SC1, SC10, SC11, …, SC2, …). The
        /// numeric suffix, not the position in this list, links each field to its Sec series. SC1
        /// is the numerator of every ratio, and SC2 to SC34 are the denominators.
        /// </summary>
        public string SC1 = "";
        public string SC10 = "";
        public string SC11 = "";
        public string SC12 = "";
        public string SC13 = "";
        public string SC14 = "";
        public string SC15 = "";
        public string SC16 = "";
        public string SC17 = "";
        public string SC18 = "";
        public string SC19 = "";
        public string SC2 = "";
        public string SC20 = "";
        public string SC21 = "";
        public string SC22 = "";
        public string SC23 = "";
        public string SC24 = "";
        public string SC25 = "";
        public string SC26 = "";
        public string SC27 = "";
        public string SC28 = "";
        public string SC29 = "";
        public string SC3 = "";
        public string SC30 = "";
        public string SC31 = "";
        public string SC32 = "";
        public string SC33 = "";
        public string SC34 = "";
        public string SC4 = "";
        public string SC5 = "";
        public string SC6 = "";
        public string SC7 = "";
        public string SC8 = "";
        public string SC9 = "";

        /// <summary>
        /// Each AddParam name equals a field name above, and Run reads those fields. The calls
        /// follow the same text order as the field list, so SC2 (FAN) comes after SC19 (UUP).
        /// </summary>
        public HK_SPY_Ratio_Major_Markets_ETF()
        {
            // SC1 defaults to SPY, and every ratio divides by something else, so with defaults
            // each line is SPY measured against one ETF.
            AddParam("SC1", "SPY", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC10", "IYT", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC11", "QQQ", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC12", "SLV", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC13", "SMH", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC14", "TAN", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC15", "TLT", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC16", "UGA", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC17", "UNG", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC18", "USO", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC19", "UUP", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC2", "FAN", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC20", "VB", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC21", "VBK", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC22", "VBR", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC23", "VXX", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC24", "VXZ", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC25", "XLB", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC26", "XLE", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC27", "XLF", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC28", "XLI", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC29", "XLK", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC3", "FXI", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC30", "XLP", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC31", "XLU", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC32", "XLV", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC33", "XLY", "", "", "", FormulaParamType.SecurityType);
            // SC34 defaults to DIA; it is the last denominator and feeds R33.
            AddParam("SC34", "DIA", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC4", "GLD", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC5", "GSG", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC6", "IBB", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC7", "ITB", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC8", "IWM", "", "", "", FormulaParamType.SecurityType);
            AddParam("SC9", "IWO", "", "", "", FormulaParamType.SecurityType);
        }

        /// <summary>
        /// This LongName is the same "Ratio" string that the Sectors class returns.
        /// </summary>
        public override string LongName
        {
            get { return "Ratio"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider is assigned before the 34 FML reads that follow.
            DataProvider = DP;
            // Sec(k) holds the closes of SC(k); the Name set on each series matches its variable.
            FormulaData Sec1 = FML(SC1, "C");
            Sec1.Name = "Sec1";
            // Sec2 to Sec34 are only denominators. Each ratio names its two series directly, so
            // the order of these reads does not change any result.
            FormulaData Sec2 = FML(SC2, "C");
            Sec2.Name = "Sec2";
            FormulaData Sec3 = FML(SC3, "C");
            Sec3.Name = "Sec3";
            FormulaData Sec4 = FML(SC4, "C");
            Sec4.Name = "Sec4";
            FormulaData Sec5 = FML(SC5, "C");
            Sec5.Name = "Sec5";
            FormulaData Sec6 = FML(SC6, "C");
            Sec6.Name = "Sec6";
            FormulaData Sec7 = FML(SC7, "C");
            Sec7.Name = "Sec7";
            FormulaData Sec8 = FML(SC8, "C");
            Sec8.Name = "Sec8";
            FormulaData Sec9 = FML(SC9, "C");
            Sec9.Name = "Sec9";
            FormulaData Sec10 = FML(SC10, "C");
            Sec10.Name = "Sec10";
            FormulaData Sec11 = FML(SC11, "C");
            Sec11.Name = "Sec11";
            FormulaData Sec12 = FML(SC12, "C");
            Sec12.Name = "Sec12";
            FormulaData Sec13 = FML(SC13, "C");
            Sec13.Name = "Sec13";
            FormulaData Sec14 = FML(SC14, "C");
            Sec14.Name = "Sec14";
            FormulaData Sec15 = FML(SC15, "C");
            Sec15.Name = "Sec15";
            FormulaData Sec16 = FML(SC16, "C");
            Sec16.Name = "Sec16";
            FormulaData Sec17 = FML(SC17, "C");
            Sec17.Name = "Sec17";
            FormulaData Sec18 = FML(SC18, "C");
            Sec18.Name = "Sec18";
            FormulaData Sec19 = FML(SC19, "C");
            Sec19.Name = "Sec19";
            FormulaData Sec20 = FML(SC20, "C");
            Sec20.Name = "Sec20";
            FormulaData Sec21 = FML(SC21, "C");
            Sec21.Name = "Sec21";
            FormulaData Sec22 = FML(SC22, "C");
            Sec22.Name = "Sec22";
            FormulaData Sec23 = FML(SC23, "C");
            Sec23.Name = "Sec23";
            FormulaData Sec24 = FML(SC24, "C");
            Sec24.Name = "Sec24";
            FormulaData Sec25 = FML(SC25, "C");
            Sec25.Name = "Sec25";
            FormulaData Sec26 = FML(SC26, "C");
            Sec26.Name = "Sec26";
            FormulaData Sec27 = FML(SC27, "C");
            Sec27.Name = "Sec27";
            FormulaData Sec28 = FML(SC28, "C");
            Sec28.Name = "Sec28";
            FormulaData Sec29 = FML(SC29, "C");
            Sec29.Name = "Sec29";
            FormulaData Sec30 = FML(SC30, "C");
            Sec30.Name = "Sec30";
            FormulaData Sec31 = FML(SC31, "C");
            Sec31.Name = "Sec31";
            FormulaData Sec32 = FML(SC32, "C");
            Sec32.Name = "Sec32";
            FormulaData Sec33 = FML(SC33, "C");
            Sec33.Name = "Sec33";
            FormulaData Sec34 = FML(SC34, "C");
            Sec34.Name = "Sec34";
            // R(k) is Sec1 / Sec(k+1): the numbering of ratios runs one behind the symbols. With
            // defaults, R1 divides SPY by FAN (SC2) and R9 divides SPY by IYT (SC10).
            FormulaData R1 = (Sec1 / Sec2);
            R1.Name = "R1";
            // Colors cycle through ten: blue, green, red, black, brown, orange, violet, cyan,
            // yellow, gray. Width is 1 for R1–R10, 2 for R11–R20, 3 for R21–R30 and 4 for R31–R33.
            R1.SetAttrs("Width1,ColorBlue");
            FormulaData R2 = (Sec1 / Sec3);
            R2.Name = "R2";
            R2.SetAttrs("Width1,ColorGreen");
            FormulaData R3 = (Sec1 / Sec4);
            R3.Name = "R3";
            R3.SetAttrs("Width1,ColorRed");
            FormulaData R4 = (Sec1 / Sec5);
            R4.Name = "R4";
            R4.SetAttrs("Width1,ColorBlack");
            FormulaData R5 = (Sec1 / Sec6);
            R5.Name = "R5";
            R5.SetAttrs("Width1,ColorBrown");
            FormulaData R6 = (Sec1 / Sec7);
            R6.Name = "R6";
            R6.SetAttrs("Width1,ColorOrange");
            FormulaData R7 = (Sec1 / Sec8);
            R7.Name = "R7";
            R7.SetAttrs("Width1,ColorViolet");
            FormulaData R8 = (Sec1 / Sec9);
            R8.Name = "R8";
            R8.SetAttrs("Width1,ColorCyan");
            FormulaData R9 = (Sec1 / Sec10);
            R9.Name = "R9";
            R9.SetAttrs("Width1,ColorYellow");
            FormulaData R10 = (Sec1 / Sec11);
            R10.Name = "R10";
            R10.SetAttrs("Width1,ColorGray");
            FormulaData R11 = (Sec1 / Sec12);
            R11.Name = "R11";
            // Second block of ten: the same color order as R1–R10, at width 2. R11 divides by
            // Sec12 (default SLV).
            R11.SetAttrs("Width2,ColorBlue");
            FormulaData R12 = (Sec1 / Sec13);
            R12.Name = "R12";
            R12.SetAttrs("Width2,ColorGreen");
            FormulaData R13 = (Sec1 / Sec14);
            R13.Name = "R13";
            R13.SetAttrs("Width2,ColorRed");
            FormulaData R14 = (Sec1 / Sec15);
            R14.Name = "R14";
            R14.SetAttrs("Width2,ColorBlack");
            FormulaData R15 = (Sec1 / Sec16);
            R15.Name = "R15";
            R15.SetAttrs("Width2,ColorBrown");
            FormulaData R16 = (Sec1 / Sec17);
            R16.Name = "R16";
            R16.SetAttrs("Width2,ColorOrange");
            FormulaData R17 = (Sec1 / Sec18);
            R17.Name = "R17";
            R17.SetAttrs("Width2,ColorViolet");
            FormulaData R18 = (Sec1 / Sec19);
            R18.Name = "R18";
            R18.SetAttrs("Width2,ColorCyan");
            FormulaData R19 = (Sec1 / Sec20);
            R19.Name = "R19";
            R19.SetAttrs("Width2,ColorYellow");
            FormulaData R20 = (Sec1 / Sec21);
            R20.Name = "R20";
            R20.SetAttrs("Width2,ColorGray");
            FormulaData R21 = (Sec1 / Sec22);
            R21.Name = "R21";
            // Third block of ten, at width 3. R21 divides by Sec22 (default VBR), and R30 by Sec31
            // (default XLU).
            R21.SetAttrs("Width3,ColorBlue");
            FormulaData R22 = (Sec1 / Sec23);
            R22.Name = "R22";
            R22.SetAttrs("Width3,ColorGreen");
            FormulaData R23 = (Sec1 / Sec24);
            R23.Name = "R23";
            // R23 divides by Sec24 (default VXZ); its attribute string writes the color as
            // ColorRED.
            R23.SetAttrs("Width3,ColorRED");
            FormulaData R24 = (Sec1 / Sec25);
            R24.Name = "R24";
            R24.SetAttrs("Width3,ColorBlack");
            FormulaData R25 = (Sec1 / Sec26);
            R25.Name = "R25";
            R25.SetAttrs("Width3,ColorBrown");
            FormulaData R26 = (Sec1 / Sec27);
            R26.Name = "R26";
            R26.SetAttrs("Width3,ColorOrange");
            FormulaData R27 = (Sec1 / Sec28);
            R27.Name = "R27";
            R27.SetAttrs("Width3,ColorViolet");
            FormulaData R28 = (Sec1 / Sec29);
            R28.Name = "R28";
            R28.SetAttrs("Width3,ColorCyan");
            FormulaData R29 = (Sec1 / Sec30);
            R29.Name = "R29";
            R29.SetAttrs("Width3,ColorYellow");
            FormulaData R30 = (Sec1 / Sec31);
            R30.Name = "R30";
            R30.SetAttrs("Width3,ColorGray");
            FormulaData R31 = (Sec1 / Sec32);
            R31.Name = "R31";
            // The last three ratios use width 4 with the first three colors of the cycle, so they
            // cannot be mistaken for R1–R3, which are drawn at width 1.
            R31.SetAttrs("Width4,ColorBlue");
            FormulaData R32 = (Sec1 / Sec33);
            R32.Name = "R32";
            R32.SetAttrs("Width4,ColorGreen");
            FormulaData R33 = (Sec1 / Sec34);
            R33.Name = "R33";
            // R33 divides by Sec34, default DIA; it is the final line in the package.
            R33.SetAttrs("Width4,ColorRed");
            // All 33 ratios are returned in order R1 to R33. The Sec close series are inputs only
            // and are not in the package.
            return new FormulaPackage(new FormulaData[] {
                R1,
                R2,
                R3,
                R4,
                R5,
                R6,
                R7,
                R8,
                R9,
                R10,
                R11,
                R12,
                R13,
                R14,
                R15,
                R16,
                R17,
                R18,
                R19,
                R20,
                R21,
                R22,
                R23,
                R24,
                R25,
                R26,
                R27,
                R28,
                R29,
                R30,
                R31,
                R32,
                R33}, "");
        }
    }
}
