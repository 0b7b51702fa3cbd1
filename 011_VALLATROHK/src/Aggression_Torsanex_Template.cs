/*
 * Builds nine parallel copies of one indicator chain on closing prices, one per index 1 to 9, each
 * driven by a pair of parameters: Nn sets the STD window for closeLog and CMn the window over
 * which spikes are totalled. For each index, the one-bar close change is divided by that spread
 * times the previous close. It is then split into its positive and non-positive parts, totalled
 * over CMn, and netted into SOn. Run returns the spikes, each SOn, SOn offset one and two bars,
 * and a crossing signal per index.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class Aggression_Torsanex_Template : FormulaBase
    {
        /// <summary>
        /// CM1 to CM9 are the window arguments of SUM for the Up and Dn series of the matching
        /// index.
        /// </summary>
        public double CM1;
        public double CM2;
        public double CM3;
        public double CM4;
        public double CM5;
        public double CM6;
        public double CM7;
        public double CM8;
        public double CM9;

        /// <summary>
        /// N1 to N9 are the STD windows. Each also appears in N/(N-1), which as a double division
        /// keeps its fraction; an N of 1 gives 1/0, which in double arithmetic is positive
        /// infinity.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        /// <summary>
        /// Registers 18 parameters. CM defaults run 3, 5, 8 up to 144, each the sum of the two
        /// before. N defaults continue the same sequence one step further, 5 up to 233, so each Nn
        /// default equals the default of CM(n+1).
        /// </summary>
        public Aggression_Torsanex_Template() : base()
        {
            AddParam("CM1", "3", "0", "200", "", FormulaParamType.INT);
            AddParam("CM2", "5", "0", "200", "", FormulaParamType.INT);
            AddParam("CM3", "8", "0", "200", "", FormulaParamType.INT);
            AddParam("CM4", "13", "0", "200", "", FormulaParamType.INT);
            AddParam("CM5", "21", "0", "200", "", FormulaParamType.INT);
            AddParam("CM6", "34", "0", "200", "", FormulaParamType.INT);
            AddParam("CM7", "55", "0", "200", "", FormulaParamType.INT);
            AddParam("CM8", "89", "0", "200", "", FormulaParamType.INT);
            AddParam("CM9", "144", "0", "200", "", FormulaParamType.INT);

            AddParam("N1", "5", "0", "200", "", FormulaParamType.INT);
            AddParam("N2", "8", "0", "200", "", FormulaParamType.INT);
            AddParam("N3", "13", "0", "200", "", FormulaParamType.INT);
            AddParam("N4", "21", "0", "200", "", FormulaParamType.INT);
            AddParam("N5", "34", "0", "200", "", FormulaParamType.INT);
            AddParam("N6", "55", "0", "200", "", FormulaParamType.INT);
            AddParam("N7", "89", "0", "200", "", FormulaParamType.INT);
            // N8 and N9 pass 300 where every other call passes 200; N9's default of 233 is above
            // 200.
            AddParam("N8", "144", "0", "300", "", FormulaParamType.INT);
            AddParam("N9", "233", "0", "300", "", FormulaParamType.INT);
        }

        /// <summary>
        /// Each series is built from ones defined above it, so the blocks must keep this order. The
        /// Name set on each series labels it, including intermediates such as SD, X, Y, Z, Up and
        /// Dn that the returned package leaves out.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // closeLog uses bars one and two back, so the spread built from it comes from bars
            // before the change that Spike measures.
            FormulaData closeLog = LOG(REF(CLOSE, 1) / REF(CLOSE, 2)); closeLog.Name = "closeLog";
            // SQRT(N/(N-1)) scales the STD result; with N1 = 5 the ratio is 1.25 and the factor
            // about 1.118.
            FormulaData SD1 = STD(closeLog, N1) * SQRT(N1 / (N1 - 1)); SD1.Name = "SD1";
            FormulaData SD2 = STD(closeLog, N2) * SQRT(N2 / (N2 - 1)); SD2.Name = "SD2";
            FormulaData SD3 = STD(closeLog, N3) * SQRT(N3 / (N3 - 1)); SD3.Name = "SD3";
            FormulaData SD4 = STD(closeLog, N4) * SQRT(N4 / (N4 - 1)); SD4.Name = "SD4";
            FormulaData SD5 = STD(closeLog, N5) * SQRT(N5 / (N5 - 1)); SD5.Name = "SD5";
            FormulaData SD6 = STD(closeLog, N6) * SQRT(N6 / (N6 - 1)); SD6.Name = "SD6";
            FormulaData SD7 = STD(closeLog, N7) * SQRT(N7 / (N7 - 1)); SD7.Name = "SD7";
            FormulaData SD8 = STD(closeLog, N8) * SQRT(N8 / (N8 - 1)); SD8.Name = "SD8";
            FormulaData SD9 = STD(closeLog, N9) * SQRT(N9 / (N9 - 1)); SD9.Name = "SD9";
            
            // Multiplying the spread of log ratios by the previous close puts it in price units,
            // so X can divide a price change. With SD1 = 0.02 and a previous close of 100, X1 is
            // 2.
            FormulaData X1 = SD1 * REF(CLOSE,1); X1.Name = "X1";
            FormulaData X2 = SD2 * REF(CLOSE, 1); X2.Name = "X2";
            FormulaData X3 = SD3 * REF(CLOSE, 1); X3.Name = "X3";
            FormulaData X4 = SD4 * REF(CLOSE, 1); X4.Name = "X4";
            FormulaData X5 = SD5 * REF(CLOSE, 1); X5.Name = "X5";
            FormulaData X6 = SD6 * REF(CLOSE, 1); X6.Name = "X6";
            FormulaData X7 = SD7 * REF(CLOSE, 1); X7.Name = "X7";
            FormulaData X8 = SD8 * REF(CLOSE, 1); X8.Name = "X8";
            FormulaData X9 = SD9 * REF(CLOSE, 1); X9.Name = "X9";

            // Spike is the one-bar change in X units: a close of 103 after 100 with X1 = 2 gives
            // 1.5. When SD is 0, as over a run of equal closes, X is 0 and this divides by zero.
            FormulaData Spike1 = (CLOSE - REF(CLOSE, 1)) / X1; Spike1.Name = "Spike1";
            FormulaData Spike2 = (CLOSE - REF(CLOSE, 1)) / X2; Spike2.Name = "Spike2";
            FormulaData Spike3 = (CLOSE - REF(CLOSE, 1)) / X3; Spike3.Name = "Spike3";
            FormulaData Spike4 = (CLOSE - REF(CLOSE, 1)) / X4; Spike4.Name = "Spike4";
            FormulaData Spike5 = (CLOSE - REF(CLOSE, 1)) / X5; Spike5.Name = "Spike5";
            FormulaData Spike6 = (CLOSE - REF(CLOSE, 1)) / X6; Spike6.Name = "Spike6";
            FormulaData Spike7 = (CLOSE - REF(CLOSE, 1)) / X7; Spike7.Name = "Spike7";
            FormulaData Spike8 = (CLOSE - REF(CLOSE, 1)) / X8; Spike8.Name = "Spike8";
            FormulaData Spike9 = (CLOSE - REF(CLOSE, 1)) / X9; Spike9.Name = "Spike9";

            // Y tests Spike > 0 and Z below tests Spike <= 0, so the two conditions cover every
            // spike, and a spike of exactly 0 falls on the Z side.
            FormulaData Y1 = IF(Spike1 > 0, Spike1, 0); Y1.Name = "Y1";
            FormulaData Y2 = IF(Spike2 > 0, Spike2, 0); Y2.Name = "Y2";
            FormulaData Y3 = IF(Spike3 > 0, Spike3, 0); Y3.Name = "Y3";
            FormulaData Y4 = IF(Spike4 > 0, Spike4, 0); Y4.Name = "Y4";
            FormulaData Y5 = IF(Spike5 > 0, Spike5, 0); Y5.Name = "Y5";
            FormulaData Y6 = IF(Spike6 > 0, Spike6, 0); Y6.Name = "Y6";
            FormulaData Y7 = IF(Spike7 > 0, Spike7, 0); Y7.Name = "Y7";
            FormulaData Y8 = IF(Spike8 > 0, Spike8, 0); Y8.Name = "Y8";
            FormulaData Y9 = IF(Spike9 > 0, Spike9, 0); Y9.Name = "Y9";

            // Up totals Y with window CMn. With CM1 = 3 and Y1 values 1.5, 0 and 3.0 over those
            // bars, Up1 would be 4.5.
            FormulaData Up1 = SUM(Y1, CM1); Up1.Name = "Up1";
            FormulaData Up2 = SUM(Y2, CM2); Up2.Name = "Up2";
            FormulaData Up3 = SUM(Y3, CM3); Up3.Name = "Up3";
            FormulaData Up4 = SUM(Y4, CM4); Up4.Name = "Up4";
            FormulaData Up5 = SUM(Y5, CM5); Up5.Name = "Up5";
            FormulaData Up6 = SUM(Y6, CM6); Up6.Name = "Up6";
            FormulaData Up7 = SUM(Y7, CM7); Up7.Name = "Up7";
            FormulaData Up8 = SUM(Y8, CM8); Up8.Name = "Up8";
            FormulaData Up9 = SUM(Y9, CM9); Up9.Name = "Up9";

            FormulaData Z1 = IF(Spike1 <= 0, Spike1, 0); Z1.Name = "Z1";
            FormulaData Z2 = IF(Spike2 <= 0, Spike2, 0); Z2.Name = "Z2";
            FormulaData Z3 = IF(Spike3 <= 0, Spike3, 0); Z3.Name = "Z3";
            FormulaData Z4 = IF(Spike4 <= 0, Spike4, 0); Z4.Name = "Z4";
            FormulaData Z5 = IF(Spike5 <= 0, Spike5, 0); Z5.Name = "Z5";
            FormulaData Z6 = IF(Spike6 <= 0, Spike6, 0); Z6.Name = "Z6";
            FormulaData Z7 = IF(Spike7 <= 0, Spike7, 0); Z7.Name = "Z7";
            FormulaData Z8 = IF(Spike8 <= 0, Spike8, 0); Z8.Name = "Z8";
            FormulaData Z9 = IF(Spike9 <= 0, Spike9, 0); Z9.Name = "Z9";

            // ABS makes the downside totals non-negative, so SO compares two non-negative sums.
            FormulaData Dn1 = SUM(ABS(Z1), CM1); Dn1.Name = "Dn1";
            FormulaData Dn2 = SUM(ABS(Z2), CM2); Dn2.Name = "Dn2";
            FormulaData Dn3 = SUM(ABS(Z3), CM3); Dn3.Name = "Dn3";
            FormulaData Dn4 = SUM(ABS(Z4), CM4); Dn4.Name = "Dn4";
            FormulaData Dn5 = SUM(ABS(Z5), CM5); Dn5.Name = "Dn5";
            FormulaData Dn6 = SUM(ABS(Z6), CM6); Dn6.Name = "Dn6";
            FormulaData Dn7 = SUM(ABS(Z7), CM7); Dn7.Name = "Dn7";
            FormulaData Dn8 = SUM(ABS(Z8), CM8); Dn8.Name = "Dn8";
            FormulaData Dn9 = SUM(ABS(Z9), CM9); Dn9.Name = "Dn9";

            // SO nets the two sums and divides by a fixed 3 that does not depend on CMn; Up1 = 4.5
            // and Dn1 = 1.5 give SO1 = 1.0.
            FormulaData SO1 =  (Up1 - Dn1) / 3; SO1.Name = "SO1";
            FormulaData SO2 = (Up2 - Dn2) / 3; SO2.Name = "SO2";
            FormulaData SO3 = (Up3 - Dn3) / 3; SO3.Name = "SO3";
            FormulaData SO4 = (Up4 - Dn4) / 3; SO4.Name = "SO4";
            FormulaData SO5 = (Up5 - Dn5) / 3; SO5.Name = "SO5";
            FormulaData SO6 = (Up6 - Dn6) / 3; SO6.Name = "SO6";
            FormulaData SO7 = (Up7 - Dn7) / 3; SO7.Name = "SO7";
            FormulaData SO8 = (Up8 - Dn8) / 3; SO8.Name = "SO8";
            FormulaData SO9 = (Up9 - Dn9) / 3; SO9.Name = "SO9";

            // R1SO and R2SO are REF of each SO with offsets 1 and 2, so the package carries each
            // line at two earlier positions besides the current one.
            FormulaData R1SO1 = REF(SO1,1); R1SO1.Name = "R1SO1";
            FormulaData R1SO2 = REF(SO2, 1); R1SO2.Name = "R1SO2";
            FormulaData R1SO3 = REF(SO3, 1); R1SO3.Name = "R1SO3";
            FormulaData R1SO4 = REF(SO4, 1); R1SO4.Name = "R1SO4";
            FormulaData R1SO5 = REF(SO5, 1); R1SO5.Name = "R1SO5";
            FormulaData R1SO6 = REF(SO6, 1); R1SO6 .Name = "R1SO6";
            FormulaData R1SO7 = REF(SO7, 1); R1SO7.Name = "R1SO7";
            FormulaData R1SO8 = REF(SO8, 1); R1SO8.Name = "R1SO8";
            FormulaData R1SO9 = REF(SO9, 1); R1SO9.Name = "R1SO9";

            FormulaData R2SO1 = REF(SO1, 2); R2SO1.Name = "R2SO1";
            FormulaData R2SO2 = REF(SO2, 2); R2SO2.Name = "R2SO2";
            FormulaData R2SO3 = REF(SO3, 2); R2SO3.Name = "R2SO3";
            FormulaData R2SO4 = REF(SO4, 2); R2SO4.Name = "R2SO4";
            FormulaData R2SO5 = REF(SO5, 2); R2SO5.Name = "R2SO5";
            FormulaData R2SO6 = REF(SO6, 2); R2SO6.Name = "R2SO6";
            FormulaData R2SO7 = REF(SO7, 2); R2SO7.Name = "R2SO7";
            FormulaData R2SO8 = REF(SO8, 2); R2SO8.Name = "R2SO8";
            FormulaData R2SO9 = REF(SO9, 2); R2SO9.Name = "R2SO9";

            // The signal is 1 where CROSSABOVE(SOn, 0) holds, otherwise -1 where CROSSBELOW(SOn,
            // 0) holds, otherwise 0. The above test is checked first.
            FormulaData SO1Sig = IF(CROSSABOVE(SO1, 0), 1, IF(CROSSBELOW(SO1, 0), -1, 0)); SO1Sig.Name = "SO1Sig";
            FormulaData SO2Sig = IF(CROSSABOVE(SO2, 0), 1, IF(CROSSBELOW(SO2, 0), -1, 0)); SO2Sig.Name = "SO2Sig";
            FormulaData SO3Sig = IF(CROSSABOVE(SO3, 0), 1, IF(CROSSBELOW(SO3, 0), -1, 0)); SO3Sig.Name = "SO3Sig";
            FormulaData SO4Sig = IF(CROSSABOVE(SO4, 0), 1, IF(CROSSBELOW(SO4, 0), -1, 0)); SO4Sig.Name = "SO4Sig";
            FormulaData SO5Sig = IF(CROSSABOVE(SO5, 0), 1, IF(CROSSBELOW(SO5, 0), -1, 0)); SO5Sig.Name = "SO5Sig";
            FormulaData SO6Sig = IF(CROSSABOVE(SO6, 0), 1, IF(CROSSBELOW(SO6, 0), -1, 0)); SO6Sig.Name = "SO6Sig";
            FormulaData SO7Sig = IF(CROSSABOVE(SO7, 0), 1, IF(CROSSBELOW(SO7, 0), -1, 0)); SO7Sig.Name = "SO7Sig";
            FormulaData SO8Sig = IF(CROSSABOVE(SO8, 0), 1, IF(CROSSBELOW(SO8, 0), -1, 0)); SO8Sig.Name = "SO8Sig";
            FormulaData SO9Sig = IF(CROSSABOVE(SO9, 0), 1, IF(CROSSBELOW(SO9, 0), -1, 0)); SO9Sig.Name = "SO9Sig";


            // The package holds 45 series in fixed groups of nine: Spike, SO, R1SO, R2SO, then the
            // signals. Anything reading them by position depends on this order.
            return new FormulaPackage(new FormulaData[] {
                Spike1, Spike2, Spike3, Spike4, Spike5, Spike6, Spike7, Spike8, Spike9,
                SO1,SO2,SO3,SO4,SO5,SO6,SO7,SO8,SO9,
                R1SO1,R1SO2,R1SO3,R1SO4,R1SO5,R1SO6,R1SO7,R1SO8,R1SO9,
                R2SO1,R2SO2,R2SO3,R2SO4,R2SO5,R2SO6,R2SO7,R2SO8,R2SO9,
                SO1Sig, SO2Sig, SO3Sig, SO4Sig, SO5Sig, SO6Sig, SO7Sig, SO8Sig, SO9Sig
            }, "");
        }

        public override string LongName { get { return "Template"; } }
        public override string Description { get { return ""; } }
    }
}
