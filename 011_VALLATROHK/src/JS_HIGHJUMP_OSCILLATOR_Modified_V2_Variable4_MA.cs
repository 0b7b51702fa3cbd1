/*
 * Builds an oscillator whose four averaging periods come from the fields MN1 to MN4 rather than
 * fixed numbers. Run sums the gaps (C - MA) / MA of the four MA(C, MNk) series into HJ and
 * rescales HJ into OSC using HHV and LLV over LOOKBACK. It then derives Sig1 and Sig2 from OSC
 * with periods SN1 and SN2. THRESHOLD places the outer lines and five band levels, and the fills
 * compare OSC, Sig1, Sig2 and those lines.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class JS_HIGHJUMP_OSCILLATOR_Modified_V2_Variable4_MA : FormulaBase
    {
        /// <summary>
        /// Window handed to HHV and LLV when scaling HJ.
        /// </summary>
        public double LOOKBACK;

        /// <summary>
        /// MN1 to MN4 are the periods of the four MA(C, ...) calls, 17, 50, 100 and 200 by default.
        /// Equal values make the same gap count twice in HJ; for example, MN1 = MN2 = 50 doubles
        /// that term.
        /// </summary>
        public double MN1;
        public double MN2;
        public double MN3;
        public double MN4;

        public double SN1;
        public double SN2;
        /// <summary>
        /// Half-width of the band: UPPER is THRESHOLD and LOWER is its negative.
        /// </summary>
        public double THRESHOLD;

        public JS_HIGHJUMP_OSCILLATOR_Modified_V2_Variable4_MA()
        {
            AddParam("Lookback", "200", "0", "10000", "", FormulaParamType.Undefined);
            AddParam("MN1", "17", "0", "1000", "", FormulaParamType.Undefined);
            AddParam("MN2", "50", "0", "1000", "", FormulaParamType.Undefined);
            AddParam("MN3", "100", "0", "1000", "", FormulaParamType.Undefined);
            AddParam("MN4", "200", "0", "1000", "", FormulaParamType.Undefined);
            AddParam("SN1", "3", "0", "100", "", FormulaParamType.Undefined);
            AddParam("SN2", "6", "0", "100", "", FormulaParamType.Undefined);
            AddParam("Threshold", "95", "0", "10000", "", FormulaParamType.Undefined);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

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

            // Example with the default periods: C = 50 and MA1 to MA4 of 48, 50, 52 and 40 give
            // 0.0417 + 0 - 0.0385 + 0.25 = 0.2532.
            FormulaData HJ = (C - MA1) / MA1 + (C - MA2) / MA2 + (C - MA3) / MA3 + (C - MA4) / MA4;

            HJ.Name = "HJ";
            HJ.SetAttrs("norender");

            FormulaData MAXHJ = HHV(HJ, LOOKBACK);
            MAXHJ.Name = "MAXHJ";
            MAXHJ.SetAttrs("norender");

            FormulaData MINHJ = LLV(HJ, LOOKBACK);
            MINHJ.Name = "MINHJ";
            MINHJ.SetAttrs("norender");

            // Example: HJ = 0.2532 with MAXHJ = 0.5064 gives 50, and HJ = -0.05 with MINHJ = -0.2
            // gives -25. OSC keeps HJ's sign whenever the extreme on that side shares it.
            FormulaData OSC = IF(HJ > 0, (HJ / MAXHJ) * 100, (HJ / MINHJ) * (-100));
            OSC.Name = "OSC";
            OSC.SetAttrs("Width1,ColorBlue");

            FormulaData Sig1 = (MA(OSC, SN1));
            Sig1.Name = "Sig1";
            Sig1.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(Sig1, false);

            FormulaData Sig2 = MA(OSC, SN2);
            Sig2.Name = "Sig2";
            Sig2.SetAttrs("Width2,ColorRed");
            SETTEXTVISIBLE(Sig2, false);

            FormulaData Upper = THRESHOLD;
            Upper.Name = "UPPER";
            Upper.SetAttrs("colorgray,width2");

            FormulaData Lower = -THRESHOLD;
            Lower.Name = "LOWER";
            Lower.SetAttrs("colorgray,width2");

            FormulaData Middle = 0;
            Middle.Name = "MIDDLE";
            Middle.SetAttrs("colorgray,width1");


            // THRESHOLD 100 gives dist 200 and levels hf 52.8, cfh 23.6, Mid 0, cfl -23.6 and lf
            // -52.8; of these only Mid is returned.
            FormulaData dist = Upper - Lower;
            dist.Name = "dist";

            FormulaData hf = Upper - dist * 0.236;
            hf.Name = "hf";

            FormulaData cfh = Upper - dist * 0.382;
            cfh.Name = "cfh";

            FormulaData Mid = Upper - dist * 0.5;
            Mid.Name = "Mid";
            Mid.SetAttrs("Crossdot,ColorBlack,norender");

            FormulaData cfl = Upper - dist * 0.618;
            cfl.Name = "cfl";

            FormulaData lf = Upper - dist * 0.764;
            lf.Name = "lf";

            // FR1 to FR3 take a constant 1 as their condition and span UPPER to hf, cfh to cfl,
            // and LOWER to lf.
            FormulaData FR1 = FILLRGN(1, Upper, hf);
            FR1.SetAttrs("ExtendLR,Brush#30FFA500");

            FormulaData FR2 = FILLRGN(1, cfh, cfl);
            FR2.SetAttrs("ExtendLR,Brush#60B0C4DE");

            FormulaData FR3 = FILLRGN(1, Lower, lf);
            FR3.SetAttrs("ExtendLR,Brush#30FFA500");

            // Each pair FR4/FR5 and FR6/FR7 tests the same two lines both ways, so where they
            // differ exactly one condition holds.
            FormulaData FR4 = FILLRGN(OSC > Sig1, OSC, Sig1);
            FR4.SetAttrs("Brush#300000FF");

            FormulaData FR5 = FILLRGN(OSC < Sig1, OSC, Sig1);
            FR5.SetAttrs("Brush#30FF0000");

            FormulaData FR6 = FILLRGN(Sig1 > Sig2, Sig1, Sig2);
            FR6.SetAttrs("Brush#600000FF");

            FormulaData FR7 = FILLRGN(Sig1 < Sig2, Sig1, Sig2);
            FR7.SetAttrs("Brush#60FF0000");

            FormulaData FR8 = FILLRGN(OSC > Upper, OSC, Upper);
            FR8.SetAttrs("Brush#80FF0000");

            FormulaData FR9 = FILLRGN(OSC < Lower, OSC, Lower);
            FR9.SetAttrs("Brush#7000FF00");

            // The range sits just past the ±100 that OSC reaches when HJ equals MAXHJ or MINHJ.
            SETYMINMAX(-120, 120);
            SETTEXTVISIBLE(Upper, false);
            SETTEXTVISIBLE(Lower, false);
            SETTEXTVISIBLE(Middle, false);

            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4, HJ, MAXHJ, MINHJ, OSC, Sig1, Sig2, Upper, Lower, Middle,
            Mid,FR1, FR2, FR3, FR4, FR5, FR6, FR7, FR8, FR9 }, "");
        }

        public override string LongName
        {
            get
            {
                return "";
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
