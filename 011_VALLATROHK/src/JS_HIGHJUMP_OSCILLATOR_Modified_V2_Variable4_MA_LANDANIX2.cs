/*
 * Builds a single oscillator from four MA series and returns only a crossing event between two
 * smoothings of it. The four ratios (C − MA)/MA are added into HJ, which is scaled by its HHV or
 * LLV over LOOKBACK into OSC. OSC is then passed through MA twice, with periods SN1 and SN2, to
 * give Sig1 and Sig2. Event is CROSSABOVE of Sig1 against Sig2, and the package holds the MA
 * series, HJ, its extremes and Event.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class JS_HIGHJUMP_OSCILLATOR_Modified_V2_Variable4_MA_LANDANIX2 : FormulaBase
    {
        /// <summary>
        /// Window length for the HHV and LLV calls on HJ, which scale OSC.
        /// </summary>
        public double LOOKBACK;
        public double MN1;
        public double MN2;
        public double MN3;
        public double MN4;
        /// <summary>
        /// SN1 and SN2 set the periods of the two MA calls applied to OSC, which give Sig1 and
        /// Sig2.
        /// </summary>
        public double SN1;
        public double SN2;
        public double THRESHOLD;
        public JS_HIGHJUMP_OSCILLATOR_Modified_V2_Variable4_MA_LANDANIX2()
        {
            // Eight parameters are registered, one for each public double field and in the same
            // order as the fields.
            AddParam("Lookback", "200", "0", "10000", "", FormulaParamType.NUMBER);
            AddParam("MN1", "17", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN2", "50", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN3", "100", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("MN4", "200", "0", "1000", "", FormulaParamType.NUMBER);
            AddParam("SN1", "3", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("SN2", "6", "0", "100", "", FormulaParamType.NUMBER);
            AddParam("Threshold", "95", "0", "10000", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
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
            // For example, with C = 210 and MA4 = 200, the last term is 10 / 200 = 0.05.
            FormulaData HJ = (C - MA1) / MA1 + (C - MA2) / MA2 + (C - MA3) / MA3 + (C - MA4) / MA4;
            HJ.Name = "HJ";
            HJ.SetAttrs("norender");
            FormulaData MAXHJ = HHV(HJ, LOOKBACK);
            MAXHJ.Name = "MAXHJ";
            MAXHJ.SetAttrs("norender");
            FormulaData MINHJ = LLV(HJ, LOOKBACK);
            MINHJ.Name = "MINHJ";
            MINHJ.SetAttrs("norender");
            // Calls IF with the test HJ > 0, giving HJ/MAXHJ × 100 and HJ/MINHJ × (−100) as the
            // branches. For HJ = −0.03 and MINHJ = −0.06, the second branch gives −50.
            FormulaData OSC = IF((HJ > 0), HJ / MAXHJ * 100, HJ / MINHJ * (-100));
            OSC.Name = "OSC";
            OSC.SetAttrs("Width1,ColorBlue");
            FormulaData Sig1 = MA(OSC, SN1);
            Sig1.Name = "Sig1";
            Sig1.SetAttrs("Width2,ColorBlack");
            FormulaData Sig2 = MA(OSC, SN2);
            Sig2.Name = "Sig2";
            Sig2.SetAttrs("Width2,ColorRed");
            // The order of arguments matters: Sig1, built from the SN1 period, is tested against
            // Sig2, built from the SN2 period.
            FormulaData Event = CROSSABOVE( Sig1, Sig2);
            Event.Name = "Event";
            Event.SetAttrs("Width2,Color Green");
            // OSC, Sig1 and Sig2 are left out of the package. Only Event carries their result.
            return new FormulaPackage(new FormulaData[] { MA1, MA2, MA3, MA4, HJ, MAXHJ, MINHJ, Event }, "");
        }
        /// <summary>
        /// Returns the same text as the Event series name.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
