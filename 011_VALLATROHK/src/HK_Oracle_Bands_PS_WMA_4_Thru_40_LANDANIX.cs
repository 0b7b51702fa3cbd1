/*
 * Scores how many of ten weighted moving averages of the close are rising, using periods 4 through
 * 40 in steps of 4, and flags bars where that score crosses above its own three-bar average. For
 * each period, a pair of up/down conditions becomes a 0/1 up-state through a BARSSINCE comparison.
 * The ten up-states are then summed and scaled to a 0 to 100 band. Run returns a package holding
 * only the crossing signal.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_4_Thru_40_LANDANIX : FormulaBase
    {
        /// <summary>
        /// Run sets DataProvider first so that every series built after it, starting with the close
        /// C, is drawn from the supplied data.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A5 holds on bars where the 4-period WMA is higher than on the previous bar, and B5
            // where it is lower. On a flat bar neither holds, and the two can never hold on the
            // same bar.
            FormulaData A5 = WMA(C, 4.0) > REF(WMA(C, 4.0), 1.0); A5.Name = "A5"; //Counting Bars                       ||||
            FormulaData B5 = WMA(C, 4.0) < REF(WMA(C, 4.0), 1.0); B5.Name = "B5"; // in A5 vs B5 })
            // Long5 is 1 when the WMA last rose more recently than it last fell. Example: last
            // rise 2 bars ago and last fall 5 bars ago gives 2 < 5, so 1. Flat bars add one to
            // both counts, so the state carries over until the next move.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Because A5 and B5 are exclusive, the two counts differ once both have occurred, and
            // from then on Long5 and Short5 are complementary.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // This and each later block repeat the pattern with the WMA period 4 longer, ending at
            // period 40 in the A50 block.
            FormulaData A10 = WMA(C, 8.0) > REF(WMA(C, 8.0), 1.0); A10.Name = "A10"; //Counting Bars                       ||||||||
            FormulaData B10 = WMA(C, 8.0) < REF(WMA(C, 8.0), 1.0); B10.Name = "B10"; //in A10 vs B10 })
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData A15 = WMA(C, 12.0) > REF(WMA(C, 12.0), 1.0); A15.Name = "A15"; //Counting Bars                       ||||||||||||
            FormulaData B15 = WMA(C, 12.0) < REF(WMA(C, 12.0), 1.0); B15.Name = "B15"; //in A15 vs B15 })
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData A20 = WMA(C, 16.0) > REF(WMA(C, 16.0), 1.0); A20.Name = "A20"; //Counting Bars                       ||||||||||||||||
            FormulaData B20 = WMA(C, 16.0) < REF(WMA(C, 16.0), 1.0); B20.Name = "B20"; // in A20 vs B20})
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData A25 = WMA(C, 20.0) > REF(WMA(C, 20.0), 1.0); A25.Name = "A25"; //Counting Bars                       ||||||||||||||||||||
            FormulaData B25 = WMA(C, 20.0) < REF(WMA(C, 20.0), 1.0); B25.Name = "B25"; // in A25 vs B25})
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData A30 = WMA(C, 24.0) > REF(WMA(C, 24.0), 1.0); A30.Name = "A30"; //Counting Bars                      ||||||||||||||||||||||||
            FormulaData B30 = WMA(C, 24.0) < REF(WMA(C, 24.0), 1.0); B30.Name = "B30"; // in A30 vs B30})
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData A35 = WMA(C, 28.0) > REF(WMA(C, 28.0), 1.0); A35.Name = "A35"; //Counting Bars                       ||||||||||||||||||||||||||||
            FormulaData B35 = WMA(C, 28.0) < REF(WMA(C, 28.0), 1.0); B35.Name = "B35"; //in A35 vs B35  })
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData A40 = WMA(C, 32.0) > REF(WMA(C, 32.0), 1.0); A40.Name = "A40"; //Counting Bars                       ||||||||||||||||||||||||||||||||
            FormulaData B40 = WMA(C, 32.0) < REF(WMA(C, 32.0), 1.0); B40.Name = "B40"; //in A40 vs B40             ||||||||||||||||||||||||||||||||
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData A45 = WMA(C, 36.0) > REF(WMA(C, 36.0), 1.0); A45.Name = "A45"; //Counting Bars                       ||||||||||||||||||||||||||||||||||||
            FormulaData B45 = WMA(C, 36.0) < REF(WMA(C, 36.0), 1.0); B45.Name = "B45"; //in A45 vs B45             ||||||||||||||||||||||||||||||||||||
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData A50 = WMA(C, 40.0) > REF(WMA(C, 40.0), 1.0); A50.Name = "A50"; //Counting Bars                       ||||||||||||||||||||||||||||||||||||||||
            FormulaData B50 = WMA(C, 40.0) < REF(WMA(C, 40.0), 1.0); B50.Name = "B50"; //in A50 vs B50             ||||||||||||||||||||||||||||||||||||||||
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Only the Long series are added, each 0 or 1, so the sum counts rising averages from
            // 0 to 10. The factor 10 scales that to 0 to 100. Example: seven of ten rising gives 7
            // * 10 = 70.
            FormulaData TemperatureBand = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; TemperatureBand.Name = "Total"; TemperatureBand.SetAttrs("Width2,ColorBlack");
            // STotal averages the band over the current bar and the two before it. Example: 40,
            // 40, 70 gives 50.
            FormulaData STotal = MA(TemperatureBand, 3); STotal.Name = "TotalA"; STotal.SetAttrs("Width2,ColorRed");
            // Event is true on a bar where the band goes from at or below its average to above it.
            // Example: the previous bar had 40 against an average of 40 and this bar has 70
            // against 50, so Event fires here. On the next bar it stays false unless the band
            // first drops back to or below its average.
            FormulaData Event = CROSSABOVE(TemperatureBand, STotal); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            // Only Event goes into the returned package, so the band, its average and every
            // per-period series serve only to derive it.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Description is empty, and LongName matches the name given to the returned Event series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
    }
}
