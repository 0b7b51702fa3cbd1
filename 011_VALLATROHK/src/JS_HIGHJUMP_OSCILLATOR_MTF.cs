/*
 * Builds a two-line chart oscillator that measures how far C sits from two sets of four MA series,
 * together with fixed band lines and shaded zones. Each set's four ratios (C − MA)/MA are added
 * into HJ1 or HJ2, and each sum is scaled by its own HHV or LLV over LOOKBACK bars into OSC1 or
 * OSC2. UPPER, LOWER and MIDDLE are constant lines taken from THRESHOLD, and the levels between
 * them split the range at fixed fractions for three FILLRGN zones. Run must receive the data
 * provider first, and every intermediate series is returned in the package too.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class JS_HIGHJUMP_OSCILLATOR_MTF : FormulaBase
    {
        /// <summary>
        /// Window length for the HHV and LLV calls on both HJ1 and HJ2, so both oscillators are
        /// scaled over the same span of bars.
        /// </summary>
        public double LOOKBACK;
        /// <summary>
        /// MN1–MN4 set the periods of MA1–MA4, which feed HJ1. MN5–MN8 set the periods of MB1–MB4,
        /// which feed HJ2.
        /// </summary>
        public double MN1;
        public double MN2;
        public double MN3;
        public double MN4;
        public double MN5;
        public double MN6;
        public double MN7;
        public double MN8;
        /// <summary>
        /// Only Run uses this value: UPPER is THRESHOLD, LOWER is its negative, and every band
        /// level below is derived from the two.
        /// </summary>
        public double THRESHOLD;
        public JS_HIGHJUMP_OSCILLATOR_MTF()
        {
            // Ten parameters are registered, one for each public double field and in the same
            // order as the fields.
            AddParam("Lookback", "200", "0", "10000", "", FormulaParamType.NUMBER);
            AddParam("MN1", "3", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN2", "6", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN3", "9", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN4", "12", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN5", "15", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN6", "30", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN7", "45", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN8", "60", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("Threshold", "95", "0", "10000", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // DP is stored on the instance before any series is built from C.
            this.DataProvider = DP;
            FormulaData MA1 = MA(C, MN1);
            MA1.Name = "MA1";
            MA1.SetAttrs("norender");
            FormulaData MA2 = MA(C, MN2);
            MA2.Name = "MA2";
            MA2.SetAttrs("norender");
            FormulaData MA3 = MA(C, MN3);
            MA3.Name = "MA3";
            MA3.SetAttrs("norender");
            FormulaData MA4 = MA(C, MN4);
            MA4.Name = "MA4";
            MA4.SetAttrs("norender");
            FormulaData MB1 = MA(C, MN5);
            MB1.Name = "MB1";
            MB1.SetAttrs("norender");
            FormulaData MB2 = MA(C, MN6);
            MB2.Name = "MB2";
            MB2.SetAttrs("norender");
            FormulaData MB3 = MA(C, MN7);
            MB3.Name = "MB3";
            MB3.SetAttrs("norender");
            FormulaData MB4 = MA(C, MN8);
            MB4.Name = "MB4";
            MB4.SetAttrs("norender");
            // Sums the relative distance of C from each of the four MA series. For example, with C
            // = 110 and MA1 = 100, the first term is 10 / 100 = 0.1, and the other three terms are
            // added in the same way.
            FormulaData HJ1 = (C - MA1) / MA1 + (C - MA2) / MA2 + (C - MA3) / MA3 + (C - MA4) / MA4;
            HJ1.Name = "HJ1";
            HJ1.SetAttrs("norender");
            // Same shape as HJ1, but built from the MB series, whose periods come from MN5–MN8.
            FormulaData HJ2 = (C - MB1) / MB1 + (C - MB2) / MB2 + (C - MB3) / MB3 + (C - MB4) / MB4;
            HJ2.Name = "HJ2";
            HJ2.SetAttrs("norender");
            // These four extremes are the divisors in OSC1 and OSC2, so each oscillator is scaled
            // only against its own HJ series over LOOKBACK bars.
            FormulaData MAXHJ1 = HHV(HJ1, LOOKBACK);
            MAXHJ1.Name = "MAXHJ1";
            MAXHJ1.SetAttrs("norender");
            FormulaData MINHJ1 = LLV(HJ1, LOOKBACK);
            MINHJ1.Name = "MINHJ1";
            MINHJ1.SetAttrs("norender");
            FormulaData MAXHJ2 = HHV(HJ2, LOOKBACK);
            MAXHJ2.Name = "MAXHJ2";
            MAXHJ2.SetAttrs("norender");
            FormulaData MINHJ2 = LLV(HJ2, LOOKBACK);
            MINHJ2.Name = "MINHJ2";
            MINHJ2.SetAttrs("norender");
            // Calls IF with the test HJ1 > 0 and two scaled branches, one using the HHV divisor
            // and one using the LLV divisor. For HJ1 = 0.02 and MAXHJ1 = 0.04, the first branch is
            // 50. For HJ1 = −0.03 and MINHJ1 = −0.06, the second branch is 0.5 × −100 = −50,
            // because the factor −100 turns a ratio of two negatives back into a negative value.
            FormulaData OSC1 = IF((HJ1 > 0), HJ1 / MAXHJ1 * 100, HJ1 / MINHJ1 * (-100));
            OSC1.Name = "OSC1";
            OSC1.SetAttrs("Width1,ColorGreen");
            FormulaData OSC2 = IF((HJ2 > 0), HJ2 / MAXHJ2 * 100, HJ2 / MINHJ2 * (-100));
            OSC2.Name = "OSC2";
            OSC2.SetAttrs("Width1,ColorBlue");
            // UPPER, LOWER and MIDDLE are constants cast to series, so each is a flat line. UPPER
            // and LOWER are mirror images around MIDDLE.
            FormulaData UPPER = (FormulaData)THRESHOLD;
            UPPER.Name = "UPPER";
            UPPER.SetAttrs("colorgray,width2");
            FormulaData LOWER = (FormulaData)(-THRESHOLD);
            LOWER.Name = "LOWER";
            LOWER.SetAttrs("colorgray,width2");
            FormulaData MIDDLE = (FormulaData)0;
            MIDDLE.Name = "MIDDLE";
            MIDDLE.SetAttrs("colorgray,width1");
            // dist is always 2 × THRESHOLD. With THRESHOLD = 95, dist is 190.
            FormulaData dist = UPPER - LOWER;
            dist.Name = "dist";
            // Levels are measured down from UPPER. With THRESHOLD = 95 and dist = 190: hf = 95 −
            // 44.84 = 50.16, cfh = 22.42, Mid = 0, cfl = −22.42 and lf = −50.16. The levels are
            // symmetric, so cfl = −cfh and lf = −hf.
            FormulaData hf = UPPER - dist * 0.236;
            hf.Name = "hf";
            FormulaData cfh = UPPER - dist * 0.382;
            cfh.Name = "cfh";
            FormulaData Mid = UPPER - dist * 0.5;
            Mid.Name = "Mid";
            Mid.SetAttrs("Crossdot,ColorBlack,norender");
            FormulaData cfl = UPPER - dist * 0.618;
            cfl.Name = "cfl";
            FormulaData lf = UPPER - dist * 0.764;
            lf.Name = "lf";
            // Three zones are filled: UPPER to hf, cfh to cfl around the centre, and LOWER to lf.
            // The two outer zones share one brush attribute, and the centre zone uses a different
            // one.
            FormulaData cb7 = FILLRGN(1, UPPER, hf);
            cb7.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData cb8 = FILLRGN(1, cfh, cfl);
            cb8.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData cb9 = FILLRGN(1, LOWER, lf);
            cb9.SetAttrs("ExtendLR,Brush#30FFA500");
            // Fixes the Y range at ±120. This is wider than the ±95 default bands and the ±100
            // scale factor used in OSC1 and OSC2.
            SETYMINMAX(-120, 120);
            SETTEXTVISIBLE(UPPER, false);
            SETTEXTVISIBLE(LOWER, false);
            SETTEXTVISIBLE(MIDDLE, false);
            // The levels dist, hf, cfh, cfl and lf are not in the package. They reach the chart
            // only through cb7–cb9.
            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4, MB1, MB2, MB3, MB4, HJ1, HJ2, MAXHJ1, MINHJ1, MAXHJ2, MINHJ2, OSC1, OSC2, UPPER, LOWER, MIDDLE, Mid, cb7, cb8, cb9 }, "");
        }
        /// <summary>
        /// Both the long name and the description are empty strings.
        /// </summary>
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }
}
