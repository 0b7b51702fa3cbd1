/*
 * Reads the ROCRS line and its moving average from one ROCRS formula and flags the bars where the
 * line crosses up through the average. SYM, P1 and P2 are named inside the formula text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// ROCRS Cross Up
/// </summary>
[UserCategory("Jeffrey Scott")]
    public class ROCRS_XU : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var RD = FML("ROCRS(SYM, P1, P2)[ROCRS]");
            RD.Name = "RD";

            var MA_RD = FML("ROCRS(SYM, P1, P2)[MA_ROCRS]");
            MA_RD.Name = "MA_RD";

            // RD is listed first, so the event marks ROCRS moving from below to above MA_ROCRS,
            // which is the reverse of the cross-down scan.
            var Event = CROSS(RD, MA_RD);
            Event.Name = "event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public string SYM;
        public double P1;
        public double P2;

        public ROCRS_XU()
        {
            // SYM starts as an empty string and its registered default is SPY. Both numeric
            // periods accept values from 1 to 10000.
            SYM = "";
            AddParam("SYM", "SPY", "0", "0", "", FormulaParamType.String);
            AddParam("P1", "20", "1", "10000", "", FormulaParamType.Num);
            AddParam("P2", "10", "1", "10000", "", FormulaParamType.Num);
        }

        public override string LongName => "ROCRS Cross Up";

        public override string Description => "Signals whenever the ROCRS indicator crosses up through the N period MA";
    }
}
