/*
 * Turns C and four MA(C, n) series, with n = 17, 50, 100 and 200, into an oscillator and two
 * smoothings of it. The four gaps (C - MA) / MA are summed into HJ, and HJ is rescaled by HHV and
 * LLV of itself over LOOKBACK into OSC. MA of OSC with periods SN1 and SN2 then gives Sig1 and
 * Sig2. THRESHOLD fixes the outer lines and five derived levels used by three band fills, while
 * six more fills compare OSC, Sig1, Sig2 and the outer lines. DataProvider is set at the top of
 * Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class JS_HIGHJUMP_OSCILLATOR_Modified_V2 : FormulaBase
    {
        /// <summary>
        /// Length handed to HHV and LLV; larger values make the scaling extremes span more of HJ's
        /// past values.
        /// </summary>
        public double LOOKBACK;
        /// <summary>
        /// Periods for the MA calls on OSC: SN1 feeds Sig1 and SN2 feeds Sig2.
        /// </summary>
        public double SN1;
        public double SN2;
        /// <summary>
        /// Distance of UPPER and LOWER from zero; the band levels are fractions of twice this
        /// value.
        /// </summary>
        public double THRESHOLD;

        public JS_HIGHJUMP_OSCILLATOR_Modified_V2()
        {
            AddParam("LOOKBACK", "200", "0", "10000", "", FormulaParamType.Undefined);
            AddParam("SN1", "3", "0", "100", "", FormulaParamType.Undefined);
            AddParam("SN2", "10", "0", "100", "", FormulaParamType.Undefined);
            AddParam("THRESHOLD", "95", "0", "10000", "", FormulaParamType.Undefined);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MA1 = MA(C, 17);
            MA1.Name = "MA17";
            MA1.SetAttrs("norender");

            FormulaData MA2 = MA(C, 50);
            MA2.Name = "MA50";
            MA2.SetAttrs(" norender");

            FormulaData MA3 = MA(C, 100);
            MA3.Name = "MA100";
            MA3.SetAttrs("norender");

            FormulaData MA4 = MA(C, 200);
            MA4.Name = "MA200";
            MA4.SetAttrs("norender");

            // Example: C = 110 with MA17 = 100, MA50 = 105, MA100 = 100 and MA200 = 88 sums 0.10 +
            // 0.0476 + 0.10 + 0.25 = 0.4976.
            FormulaData HJ = (C - MA1) / MA1 + (C - MA2) / MA2 + (C - MA3) / MA3 + (C - MA4) / MA4;

            HJ.Name = "HJ";
            HJ.SetAttrs("norender");

            FormulaData MAXHJ = HHV(HJ, LOOKBACK);
            MAXHJ.Name = "MAXHJ";
            MAXHJ.SetAttrs("norender");

            FormulaData MINHJ = LLV(HJ, LOOKBACK);
            MINHJ.Name = "MINHJ";
            MINHJ.SetAttrs("norender");

            // HJ = 0.2 with MAXHJ = 0.5 gives 40; HJ = -0.1 with MINHJ = -0.4 gives 0.25 × -100 =
            // -25.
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


            // THRESHOLD 80 gives dist 160 and levels hf 42.24, cfh 18.88, Mid 0, cfl -18.88 and lf
            // -42.24; the five levels stay symmetric around zero for any THRESHOLD.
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

            // FR1 to FR3 use a constant 1 as their condition. FR4 to FR9 instead pass comparisons,
            // which split each pair of lines into two opposite fills.
            FormulaData FR1 = FILLRGN(1, Upper, hf);
            FR1.SetAttrs("ExtendLR,Brush#30FFA500");

            FormulaData FR2 = FILLRGN(1, cfh, cfl);
            FR2.SetAttrs("ExtendLR,Brush#60B0C4DE");

            FormulaData FR3 = FILLRGN(1, Lower, lf);
            FR3.SetAttrs("ExtendLR,Brush#30FFA500");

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
