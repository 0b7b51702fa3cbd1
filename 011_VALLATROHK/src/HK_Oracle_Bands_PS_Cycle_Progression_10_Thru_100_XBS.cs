/*
 * Scores how well price trends hold across ten lookback windows from 10 to 100 bars, and flags the
 * bars where that score turns down. For each window it compares how many closes rose and how many
 * fell, then marks which side last held the majority. The ten long-side marks are summed into a
 * score from 0 to 100. The score is smoothed with a 3-bar moving average, and only the score's
 * crossing below that average is returned.
 */
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100_XBS : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_10_Thru_100_XBS()
        {

        }

        /// <summary>
        /// Builds every series in order within this one call. Each later series reads earlier ones,
        /// so any statement must stay below the series it uses.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Must be set before any series is built, because C, REF, SUM and the other helpers
            // are evaluated against this provider.
            this.DataProvider = DP;


// Over the last 10 bars, counts closes above the prior close and closes below it; unchanged closes
// count toward neither. B5 is true when falls outnumber rises, for example 3 up and 6 down.
// Throughout, the numeric suffix is half the window length, so B25 uses 50 bars.
JalveVel.Edge.Scripting.FormulaData B5 = (SUM((IF((C > REF(C,1)),1,0)),10) < SUM((IF((C < REF(C,1)),1,0)),10)); B5.Name = "B5";
// True when rises outnumber falls. On a tie, such as 4 up, 4 down and 2 unchanged, both A5 and B5
// are false on that bar.
JalveVel.Edge.Scripting.FormulaData A5 = (SUM((IF((C > REF(C,1)),1,0)),10) > SUM((IF((C < REF(C,1)),1,0)),10)); A5.Name = "A5";
// Long5 stays true from the last bar where A5 held until B5 becomes the more recent of the two, so
// a tied bar keeps the earlier side. A5 and B5 are never true on the same bar, so Long5 and Short5
// are never true together.
JalveVel.Edge.Scripting.FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5)); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
// Shown in red, but no later series reads it; only the Long flags enter Total.
JalveVel.Edge.Scripting.FormulaData Short5 = (BARSSINCE(A5) > BARSSINCE(B5)); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B10 = (SUM((IF((C > REF(C,1)),1,0)),20) < SUM((IF((C < REF(C,1)),1,0)),20)); B10.Name = "B10";
JalveVel.Edge.Scripting.FormulaData A10 = (SUM((IF((C > REF(C,1)),1,0)),20) > SUM((IF((C < REF(C,1)),1,0)),20)); A10.Name = "A10";
JalveVel.Edge.Scripting.FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10)); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short10 = (BARSSINCE(A10) > BARSSINCE(B10)); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B15 = (SUM((IF((C > REF(C,1)),1,0)),30) < SUM((IF((C < REF(C,1)),1,0)),30)); B15.Name = "B15";
JalveVel.Edge.Scripting.FormulaData A15 = (SUM((IF((C > REF(C,1)),1,0)),30) > SUM((IF((C < REF(C,1)),1,0)),30)); A15.Name = "A15";
JalveVel.Edge.Scripting.FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15)); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short15 = (BARSSINCE(A15) > BARSSINCE(B15)); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B20 = (SUM((IF((C > REF(C,1)),1,0)),40) < SUM((IF((C < REF(C,1)),1,0)),40)); B20.Name = "B20";
JalveVel.Edge.Scripting.FormulaData A20 = (SUM((IF((C > REF(C,1)),1,0)),40) > SUM((IF((C < REF(C,1)),1,0)),40)); A20.Name = "A20";
JalveVel.Edge.Scripting.FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20)); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short20 = (BARSSINCE(A20) > BARSSINCE(B20)); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B25 = (SUM((IF((C > REF(C,1)),1,0)),50) < SUM((IF((C < REF(C,1)),1,0)),50)); B25.Name = "B25";
JalveVel.Edge.Scripting.FormulaData A25 = (SUM((IF((C > REF(C,1)),1,0)),50) > SUM((IF((C < REF(C,1)),1,0)),50)); A25.Name = "A25";
JalveVel.Edge.Scripting.FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25)); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short25 = (BARSSINCE(A25) > BARSSINCE(B25)); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B30 = (SUM((IF((C > REF(C,1)),1,0)),60) < SUM((IF((C < REF(C,1)),1,0)),60)); B30.Name = "B30";
JalveVel.Edge.Scripting.FormulaData A30 = (SUM((IF((C > REF(C,1)),1,0)),60) > SUM((IF((C < REF(C,1)),1,0)),60)); A30.Name = "A30";
JalveVel.Edge.Scripting.FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30)); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short30 = (BARSSINCE(A30) > BARSSINCE(B30)); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B35 = (SUM((IF((C > REF(C,1)),1,0)),70) < SUM((IF((C < REF(C,1)),1,0)),70)); B35.Name = "B35";
JalveVel.Edge.Scripting.FormulaData A35 = (SUM((IF((C > REF(C,1)),1,0)),70) > SUM((IF((C < REF(C,1)),1,0)),70)); A35.Name = "A35";
JalveVel.Edge.Scripting.FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35)); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short35 = (BARSSINCE(A35) > BARSSINCE(B35)); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B40 = (SUM((IF((C > REF(C,1)),1,0)),80) < SUM((IF((C < REF(C,1)),1,0)),80)); B40.Name = "B40";
JalveVel.Edge.Scripting.FormulaData A40 = (SUM((IF((C > REF(C,1)),1,0)),80) > SUM((IF((C < REF(C,1)),1,0)),80)); A40.Name = "A40";
JalveVel.Edge.Scripting.FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40)); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short40 = (BARSSINCE(A40) > BARSSINCE(B40)); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
JalveVel.Edge.Scripting.FormulaData B45 = (SUM((IF((C > REF(C,1)),1,0)),90) < SUM((IF((C < REF(C,1)),1,0)),90)); B45.Name = "B45";
JalveVel.Edge.Scripting.FormulaData A45 = (SUM((IF((C > REF(C,1)),1,0)),90) > SUM((IF((C < REF(C,1)),1,0)),90)); A45.Name = "A45";
JalveVel.Edge.Scripting.FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45)); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short45 = (BARSSINCE(A45) > BARSSINCE(B45)); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
// The widest window needs 100 close-to-close differences, which means 101 bars of closes for a
// full count.
JalveVel.Edge.Scripting.FormulaData B50 = (SUM((IF((C > REF(C,1)),1,0)),100) < SUM((IF((C < REF(C,1)),1,0)),100)); B50.Name = "B50";
JalveVel.Edge.Scripting.FormulaData A50 = (SUM((IF((C > REF(C,1)),1,0)),100) > SUM((IF((C < REF(C,1)),1,0)),100)); A50.Name = "A50";
JalveVel.Edge.Scripting.FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50)); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
JalveVel.Edge.Scripting.FormulaData Short50 = (BARSSINCE(A50) > BARSSINCE(B50)); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
// Each Long flag counts as 1 or 0, so the sum runs from 0 to 10, and multiplying by 10 gives the
// share of windows on the long side; with seven windows long, Total is 70.
JalveVel.Edge.Scripting.FormulaData Total = ((((((((((Long5 + Long10) + Long15) + Long20) + Long25) + Long30) + Long35) + Long40) + Long45) + Long50) * 10); Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// Averages the latest three Total values; for Totals of 80, 80 and 60 this gives about 73.3.
JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// True on a bar where Total goes from not below TotalA to below it. With Totals of 80, 80, 80 and
// then 60, the previous bar sat level at 80, and the last bar has 60 under an average of about
// 73.3, so Event fires.
JalveVel.Edge.Scripting.FormulaData Event = CROSSBELOW(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");

            // Only Event is packaged as output; every other series is built only as an input to
            // it.
            return new JalveVel.Edge.Scripting.FormulaPackage( new JalveVel.Edge.Scripting.FormulaData[]{Event} ,"");
        }

        /// <summary>
        /// The display name matches the name given to the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
