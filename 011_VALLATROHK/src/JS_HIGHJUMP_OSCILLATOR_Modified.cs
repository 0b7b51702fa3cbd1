/*
 * Builds an oscillator from C and the three series MA(C, 17), MA(C, 50) and MA(C, 200). Run sums
 * the gaps (C - MA) / MA into HJ. It rescales HJ against HHV and LLV of itself over LOOKBACK into
 * OSC, then smooths OSC twice with MA into Sig1 and Sig2. Lines at ±THRESHOLD and 0, three fixed
 * bands and six conditional fills complete the output. Run sets DataProvider before building any
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class JS_HIGHJUMP_OSCILLATOR_Modified : FormulaBase 
    {
        /// <summary>
        /// Window for both HHV and LLV on HJ in Run, so it sets how far back the extremes used to
        /// scale OSC reach.
        /// </summary>
        public double LOOKBACK;
        /// <summary>
        /// SN1 and SN2 are the periods of the MA calls on OSC that yield Sig1 and Sig2.
        /// </summary>
        public double SN1;
        public double SN2;
        public double THRESHOLD;

        public JS_HIGHJUMP_OSCILLATOR_Modified()
        {
            AddParam("LOOKBACK", "200", "0", "10000", "",FormulaParamType.Undefined);
            AddParam("SN1", "5", "0", "100", "",FormulaParamType.Undefined);
            AddParam("SN2", "10", "0", "100", "",FormulaParamType.Undefined);
            AddParam("THRESHOLD", "95", "0", "10000", "",FormulaParamType.Undefined);
        }
        

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MA17 = MA(C, 17);
            MA17.Name = "MA17";
            MA17.SetAttrs("norender");

            FormulaData MA50 = MA(C,50);
            MA50.Name = "MA50";
            MA50.SetAttrs(" norender");

            FormulaData MA200 = MA(C, 200);
            MA200.Name = "MA200";
            MA200.SetAttrs("norender");

            // Example: C = 110 with MA17 = 100, MA50 = 105 and MA200 = 88 gives 0.10 + 0.0476 +
            // 0.25 = 0.3976.
            FormulaData HJ = (C - MA17) / MA17 + (C - MA50) / MA50 + (C - MA200) / MA200;
            HJ.Name = "HJ";
            HJ.SetAttrs("norender");

            FormulaData MAXHJ = HHV(HJ, LOOKBACK);
            MAXHJ.Name = "MAXHJ";
            MAXHJ.SetAttrs("norender");

            FormulaData MINHJ = LLV(HJ, LOOKBACK);
            MINHJ.Name = "MINHJ";
            MINHJ.SetAttrs("norender");

            // Each sign has its own scale. HJ = 0.06 with MAXHJ = 0.08 gives 75, while HJ = -0.03
            // with MINHJ = -0.12 gives 0.25 × -100 = -25. HJ of exactly 0 takes the second branch
            // and gives 0 when MINHJ is nonzero.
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
           

            // With THRESHOLD 95, dist is 190 and the levels come out at hf 50.16, cfh 22.42, Mid
            // 0, cfl -22.42 and lf -50.16, symmetric around zero. Of these only Mid is returned;
            // the rest show only through FR1 to FR3.
            FormulaData dist = Upper - Lower;
            dist.Name = "dist";

            FormulaData hf = Upper - dist * 0.236;
            hf.Name = "hf";

            FormulaData cfh = Upper - dist *0.382;
            cfh.Name = "cfh";

            FormulaData Mid = Upper - dist *0.5;
            Mid.Name = "Mid";
            Mid.SetAttrs("Crossdot,ColorBlack,norender");
            
            FormulaData cfl = Upper - dist * 0.618;
            cfl.Name = "cfl";
            
            FormulaData lf = Upper - dist * 0.764;
            lf.Name = "lf";

            FormulaData FR1 = FILLRGN(1, Upper, hf);
            FR1.SetAttrs("ExtendLR,Brush#30FFA500");

            FormulaData FR2 = FILLRGN(1, cfh, cfl);
            FR2.SetAttrs("ExtendLR,Brush#60B0C4DE");

            FormulaData FR3 = FILLRGN(1, Lower, lf);
            FR3.SetAttrs("ExtendLR,Brush#30FFA500");

            // FR4 and FR5 take opposite tests on the same pair, as FR6 and FR7 do for Sig1 and
            // Sig2, so wherever the two lines differ exactly one condition of each couple is true.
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

            SETYMINMAX(-120, 120);
            SETTEXTVISIBLE(Upper, false);
            SETTEXTVISIBLE(Lower, false);
            SETTEXTVISIBLE(Middle, false);

            return new FormulaPackage(new FormulaData[] { MA17, MA50, MA200, HJ, MAXHJ, MINHJ, OSC, Sig1, Sig2, Upper, Lower, Middle,
            Mid,FR1, FR2, FR3, FR4, FR5, FR6, FR7, FR8, FR9 }, "");
        }

        public override string LongName
        {
            get
            {
                return "High Jump Oscillator";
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
