/*
 * Produces an Event series from an oscillator built on four MA(C, MNk) periods. Run forms HJ from
 * the gaps (C - MA) / MA and rescales it into OSC with HHV and LLV over LOOKBACK. It then smooths
 * OSC into Sig1 with period SN1 and passes OSC and Sig1 to CROSSABOVE. The package holds the four
 * averages, HJ, MAXHJ, MINHJ and Event; OSC and Sig1 feed Event but are not returned themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class JS_HIGHJUMP_OSCILLATOR_Modified_V2_Variable4_MA_LANDANIX1 : FormulaBase
    {
        public double LOOKBACK;

        /// <summary>
        /// MN1 to MN4 give the periods of the four MA(C, ...) calls whose gaps are summed into HJ.
        /// </summary>
        public double MN1;
        public double MN2;
        public double MN3;
        public double MN4;

        public double SN1;
        public double SN2;
        public double THRESHOLD;

        public JS_HIGHJUMP_OSCILLATOR_Modified_V2_Variable4_MA_LANDANIX1()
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

            // Example: C = 100 with MA1 to MA4 of 95, 100, 105 and 80 gives 0.0526 + 0 - 0.0476 +
            // 0.25 = 0.2550.
            FormulaData HJ = (C - MA1) / MA1 + (C - MA2) / MA2 + (C - MA3) / MA3 + (C - MA4) / MA4;

            HJ.Name = "HJ";
            HJ.SetAttrs("norender");

            FormulaData MAXHJ = HHV(HJ, LOOKBACK);
            MAXHJ.Name = "MAXHJ";
            MAXHJ.SetAttrs("norender");

            FormulaData MINHJ = LLV(HJ, LOOKBACK);
            MINHJ.Name = "MINHJ";
            MINHJ.SetAttrs("norender");

            // Positive HJ is scaled by MAXHJ and the rest by MINHJ with a sign flip: HJ = 0.255
            // over MAXHJ = 0.34 gives 75.
            FormulaData OSC = IF(HJ > 0, (HJ / MAXHJ) * 100, (HJ / MINHJ) * (-100));
            OSC.Name = "OSC";
            OSC.SetAttrs("Width1,ColorBlue");

            FormulaData Sig1 = (MA(OSC, SN1));
            Sig1.Name = "Sig1";
            Sig1.SetAttrs("Width2,ColorBlack");

            FormulaData Sig2 = MA(OSC, SN2);
            Sig2.Name = "Sig2";
            Sig2.SetAttrs("Width2,ColorRed");


            // Event is computed from OSC and Sig1, so LOOKBACK, MN1 to MN4 and SN1 all change its
            // values.
            FormulaData Event = CROSSABOVE(OSC, Sig1);
            Event.Name = "Event";
            Event.SetAttrs("Width2,Color Green");






            // Event is the only returned series without norender; every other entry in the array
            // carries it.
            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4, HJ, MAXHJ, MINHJ, Event }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
