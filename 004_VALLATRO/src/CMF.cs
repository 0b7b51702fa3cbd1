using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    /// <summary>
    /// Chaikin Money Flow, read by the CMFI and CMFD scans as FML("CMF(N)").
    /// </summary>
    [UserCategory("Price Volume Indicators")]
    [PanePlacement(Overlay = false)]
    public class CMF : FormulaBase
    {
        public double N;

        public CMF()
        {
            AddParam("N", "21", "1", "100", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("SUB");

            // Each bar's volume weighted by where the close sits in the bar's range: +1 at the
            // high, -1 at the low, 0 for a bar with no range.
            FormulaData D = HIGH - LOW;
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL);
            // The N-bar average of that over the N-bar average volume, so it runs from -1 to 1.
            FormulaData MV = MA(VOL, N);
            FormulaData CMF = IF(MV == 0, 0, MA(AD, N) / MV);
            CMF.Name = "CMF";

            return new FormulaPackage(new FormulaData[] { CMF }, "");
        }

        public override string LongName => "Chaikin Money Flow";

        public override string Description =>
            "Marc Chaikin's Money Flow: the volume of the last N bars weighted by where each bar closed in its range, as a share of the volume of those bars.";
    }
}
