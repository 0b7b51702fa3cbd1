/*
 * Scores a close-price series by how persistently it trends across ten lookback windows, and flags
 * when that score turns down. For each window of 8, 16, and so on up to 80 bars, it compares how
 * many closes rose with how many fell. It then remembers which side won most recently and adds 10
 * for every window whose latest win went to the rising side. Run builds these series in that
 * order, smooths the 0 to 100 total with a 3-bar moving average, and returns only the cross-below
 * signal.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category; the package Run returns holds a single series, labelled by
    /// LongName.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_8_Thru_80_XBS : FormulaBase
    {
        #region IFormula Members

        /// <summary>
        /// Each A/B pair counts up-closes and down-closes over the same window, so a bar whose
        /// close equals the prior close adds to neither count. The numeric suffixes 5 to 50 are
        /// only labels; each window actually used is its suffix times 1.6, from 8 up to 80 bars.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
        	// The provider is stored on the base class before any of the series expressions below
        	// are built.
        	DataProvider = DP;
            // Example over 8 bars: 5 up-closes, 2 down-closes and 1 unchanged close make A5 true
            // and B5 false, while 4 up and 4 down make both false.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 8) < SUM(IF(C < REF(C, 1), 1, 0), 8); B5.Name = ("B5");
            FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 8) > SUM(IF(C < REF(C, 1), 1, 0), 8); A5.Name = ("A5");
            // Long5 is 1 when A5 was true more recently than B5. A tied window fires neither flag,
            // so the side that last won keeps its state until the other side wins.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = ("Long5"); Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = ("Short5"); Short5.SetAttrs("ColorRed");
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 16) < SUM(IF(C < REF(C, 1), 1, 0), 16); B10.Name = ("B10");
            FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 16) > SUM(IF(C < REF(C, 1), 1, 0), 16); A10.Name = ("A10");
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = ("Long10"); Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = ("Short10"); Short10.SetAttrs("ColorRed");
            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 24) < SUM(IF(C < REF(C, 1), 1, 0), 24); B15.Name = ("B15");
            FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 24) > SUM(IF(C < REF(C, 1), 1, 0), 24); A15.Name = ("A15");
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = ("Long15"); Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = ("Short15"); Short15.SetAttrs("ColorRed");
            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 32) < SUM(IF(C < REF(C, 1), 1, 0), 32); B20.Name = ("B20");
            FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 32) > SUM(IF(C < REF(C, 1), 1, 0), 32); A20.Name = ("A20");
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = ("Long20"); Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = ("Short20"); Short20.SetAttrs("ColorRed");
            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 40) < SUM(IF(C < REF(C, 1), 1, 0), 40); B25.Name = ("B25");
            FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 40) > SUM(IF(C < REF(C, 1), 1, 0), 40); A25.Name = ("A25");
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = ("Long25"); Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = ("Short25"); Short25.SetAttrs("ColorRed");
            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 48) < SUM(IF(C < REF(C, 1), 1, 0), 48); B30.Name = ("B30");
            FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 48) > SUM(IF(C < REF(C, 1), 1, 0), 48); A30.Name = ("A30");
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = ("Long30"); Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = ("Short30"); Short30.SetAttrs("ColorRed");
            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 56) < SUM(IF(C < REF(C, 1), 1, 0), 56); B35.Name = ("B35");
            FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 56) > SUM(IF(C < REF(C, 1), 1, 0), 56); A35.Name = ("A35");
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = ("Long35"); Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = ("Short35"); Short35.SetAttrs("ColorRed");
            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 64) < SUM(IF(C < REF(C, 1), 1, 0), 64); B40.Name = ("B40");
            FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 64) > SUM(IF(C < REF(C, 1), 1, 0), 64); A40.Name = ("A40");
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = ("Long40"); Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = ("Short40"); Short40.SetAttrs("ColorRed");
            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 72) < SUM(IF(C < REF(C, 1), 1, 0), 72); B45.Name = ("B45");
            FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 72) > SUM(IF(C < REF(C, 1), 1, 0), 72); A45.Name = ("A45");
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = ("Long45"); Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = ("Short45"); Short45.SetAttrs("ColorRed");
            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 80) < SUM(IF(C < REF(C, 1), 1, 0), 80); B50.Name = ("B50");
            FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 80) > SUM(IF(C < REF(C, 1), 1, 0), 80); A50.Name = ("A50");
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = ("Long50"); Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = ("Short50"); Short50.SetAttrs("ColorRed");
            // Ten 0/1 flags times 10 give a score from 0 to 100; seven long windows give 70. The
            // Short series do not enter this total.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = ("Total"); Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar moving average of Total; for example, totals of 80, 70 and 60 average to 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = ("TotalA"); TotalA.SetAttrs("Width2,ColorRed");
            // True on the bar where Total moves from at or above TotalA to below it. With totals
            // of 80, 80 and 60, the average is about 73.3, so the drop to 60 fires.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = ("Event"); Event.SetAttrs("ColorRed");
            // Only Event goes into the package, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        
        /// <summary>
        /// The display name matches the single Event series that Run returns.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        
        #endregion

    }
}
