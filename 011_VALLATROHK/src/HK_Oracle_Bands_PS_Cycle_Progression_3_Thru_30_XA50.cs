/*
 * Scores price direction over ten lookback windows of 3 to 30 bars and reports when that score
 * crosses above its midpoint. For each window, Run counts up-closes against down-closes and marks
 * which side last held the majority. It then adds ten points for each window whose most recent
 * majority was upward. The summed score runs from 0 to 100 and feeds a 3-bar average and a cross
 * test. Only the cross series is returned in the package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_3_Thru_30_XA50() { }

        /// <summary>
        /// Builds every series top to bottom, because each later line reads series made above it,
        /// and returns a package with a single output.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
// Each IF marks a bar as 1 when its close is above (or below) the prior close, so each SUM counts
// up-closes or down-closes over the window, and unchanged closes count for neither side. B5 holds
// where down-closes outnumber up-closes, and A5 is the reverse. For example, with window 3 and
// closes 10, 11, 12, 11 there are two ups and one down, so A5 is true and B5 false.
FormulaData B5 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 3d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 3d))); B5.Name = "B5";
FormulaData A5 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 3d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 3d))); A5.Name = "A5";
// Long5 holds while the last bar with an up majority is nearer than the last bar with a down
// majority. The state therefore carries through tie bars until the other side wins a bar. Short5
// is its mirror, and where both BARSSINCE values are equal neither is set.
FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5)); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
// The same pattern repeats for windows of 6, 9, 12 and so on up to 30 bars, stepping by 3. In even
// windows equal up and down counts are possible, which leaves both A and B false on that bar.
FormulaData B10 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 6d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 6d))); B10.Name = "B10";
FormulaData A10 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 6d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 6d))); A10.Name = "A10";
FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
FormulaData B15 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 9d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 9d))); B15.Name = "B15";
FormulaData A15 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 9d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 9d))); A15.Name = "A15";
FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
FormulaData B20 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 12d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 12d))); B20.Name = "B20";
FormulaData A20 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 12d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 12d))); A20.Name = "A20";
FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
FormulaData B25 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 15d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 15d))); B25.Name = "B25";
FormulaData A25 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 15d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 15d))); A25.Name = "A25";
FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
FormulaData B30 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 18d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 18d))); B30.Name = "B30";
FormulaData A30 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 18d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 18d))); A30.Name = "A30";
FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
FormulaData B35 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 21d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 21d))); B35.Name = "B35";
FormulaData A35 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 21d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 21d))); A35.Name = "A35";
FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
FormulaData B40 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 24d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 24d))); B40.Name = "B40";
FormulaData A40 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 24d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 24d))); A40.Name = "A40";
FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
FormulaData B45 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 27d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 27d))); B45.Name = "B45";
FormulaData A45 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 27d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 27d))); A45.Name = "A45";
FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
FormulaData B50 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 30d) < SUM(IF((C < REF(C, (1d))), 1d, 0d), 30d))); B50.Name = "B50";
FormulaData A50 = ((SUM(IF((C > REF(C, (1d))), 1d, 0d), 30d) > SUM(IF((C < REF(C, (1d))), 1d, 0d), 30d))); A50.Name = "A50";
FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
// Sums the ten Long flags and scales by 10, so each long window adds ten points; for example,
// seven long windows give 70 and all ten give 100.
FormulaData Total = (((((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10d)); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// Three-bar moving average of Total, which smooths single-bar jumps of ten points.
FormulaData TotalA = MA(Total, 3d); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// True on the bar where Total rises through 50. Because Total moves in steps of ten, it must reach
// at least 60, so six or more windows must be long, as when Total goes from 50 to 60.
FormulaData Event = CROSSABOVE(Total, 50d); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // The caller receives only Event, so the other named series serve only as inputs
            // within this run.
            var result = new FormulaPackage(new FormulaData[] { Event }, "");
            
            return result;
        }

        
        /// <summary>
        /// LongName matches the name of the single returned series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";

    }
}
