/*
 * Reads the ROCRS line and its moving average from one ROCRS formula and flags the bars where the
 * line crosses down through the average. SYM, P1 and P2 are named inside the formula text.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// ROCRS Cross Down
/// </summary>
[UserCategory("Jeffrey Scott")]
    public class ROCRS_XD : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var RD = FML("ROCRS(SYM, P1, P2)[ROCRS]");
            RD.Name = "RD";

            var MA_RD = FML("ROCRS(SYM, P1, P2)[MA_ROCRS]");
            MA_RD.Name = "MA_RD";

            // The average is listed first, so the event marks ROCRS moving from above to below
            // MA_ROCRS. Swapping the two arguments gives the cross-up scan.
            var Event = CROSS(MA_RD, RD);
            Event.Name = "event";
            return new FormulaPackage(new[] { Event }, "");
        }

        public string SYM;
        public double P1;
        public double P2;

        public ROCRS_XD()
        {
            // SYM starts as an empty string and its registered default is SPY. Both numeric
            // periods accept values from 1 to 10000.
            SYM = "";
            AddParam("SYM", "SPY", "0", "0", "", FormulaParamType.String);
            AddParam("P1", "20", "1", "10000", "", FormulaParamType.Num);
            AddParam("P2", "10", "1", "10000", "", FormulaParamType.Num);
        }

        public override string LongName => "ROCRS Cross Dn";

        public override string Description => "Signals whenever the ROCRS indicator crosses down through the N period MA";
    }
}
