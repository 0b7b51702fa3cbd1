/*
 * Computes the KST blend, a band of MA(KST, 34) plus and minus 1.3185 * STD(KST, 34), and a
 * 2-period MA signal. It returns all four as plot series rather than a crossing event, and the
 * SetAttrs strings carry each series' width and colour.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Collections.Concurrent;
using System.ComponentModel;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pring_KST_9_12_18_24_Value : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Pring_KST_9_12_18_24_Value()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            var KST = (EMA(ROR(C, 9), 6) * 1 + EMA(ROR(C, 12), 6) * 2 + EMA(ROR(C, 18), 6) * 3 + EMA(ROR(C, 24), 9) * 4) / 10;
            KST.Name = "KST";
            KST.SetAttrs("Width2,ColorGreen");
            // UZ and LZ shift MA(KST, 34) up and down by the same amount, so the midline lies
            // halfway between them: MA 5 and STD 2 give UZ = 7.637 and LZ = 2.363.
            var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            var sig = MA(KST, 2);
            sig.Name = "Signal";
            sig.SetAttrs("ColorBlue");
            // Series are returned in the order KST, UZ, LZ, Signal.
            return new FormulaPackage(new FormulaData[] { KST, UZ, LZ, sig }, "");
		}

        public override string LongName
        {
            get
            {
                return "KST";
            }
        }
        
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
