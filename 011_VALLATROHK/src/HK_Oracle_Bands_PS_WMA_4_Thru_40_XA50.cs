/*
 * Counts how many of ten weighted moving averages of the close last moved up, using periods 4 to
 * 40 in steps of 4, and signals when that count crosses above the fixed level 50. The count is
 * scaled to 0 to 100 before the test. The per-period tests and the band are built exactly as in
 * the LANDANIX formula. Only the trigger differs: a constant threshold replaces the band's
 * three-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category groups this formula with the other LANDERA scans in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_4_Thru_40_XA50 : FormulaBase
    {
        /// <summary>
        /// The provider is assigned before any series is built so that C and everything derived
        /// from it refer to the supplied data.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A5 marks bars where the 4-period WMA exceeds its previous value and B5 bars where it
            // is below. An unchanged WMA satisfies neither.
            FormulaData A5 = WMA(C, 4.0) > REF(WMA(C, 4.0), 1.0); A5.Name = "A5"; //Counting Bars             //||||
            FormulaData B5 = WMA(C, 4.0) < REF(WMA(C, 4.0), 1.0); B5.Name = "B5"; //in A5 vs B5 })
            // Comparing the bar counts since each condition last held tells which move was most
            // recent. Example: a rise 1 bar ago and a fall 3 bars ago gives 1 < 3, so Long5 is 1.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Since a rise and a fall cannot share a bar, once both have happened exactly one of
            // Long5 and Short5 is 1 on each bar.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // Every following block is identical except for a WMA period 4 longer, up to 40 in the
            // A50 block.
            FormulaData A10 = WMA(C, 8.0) > REF(WMA(C, 8.0), 1.0); A10.Name = "A10"; //Counting Bars             ||||||||
            FormulaData B10 = WMA(C, 8.0) < REF(WMA(C, 8.0), 1.0); B10.Name = "B10"; //in A10 vs B10 })
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData A15 = WMA(C, 12.0) > REF(WMA(C, 12.0), 1.0); A15.Name = "A15";   //Counting Bars                     ||||||||||||
            FormulaData B15 = WMA(C, 12.0) < REF(WMA(C, 12.0), 1.0); B15.Name = "B15";   //in A15 vs B15 })
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData A20 = WMA(C, 16.0) > REF(WMA(C, 16.0), 1.0); A20.Name = "A20";   //Counting Bars                      ||||||||||||||||
            FormulaData B20 = WMA(C, 16.0) < REF(WMA(C, 16.0), 1.0); B20.Name = "B20";   // in A20 vs B20})
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData A25 = WMA(C, 20.0) > REF(WMA(C, 20.0), 1.0); A25.Name = "A25";   //Counting Bars                      ||||||||||||||||||||
            FormulaData B25 = WMA(C, 20.0) < REF(WMA(C, 20.0), 1.0); B25.Name = "B25";   // in A25 vs B25})
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData A30 = WMA(C, 24.0) > REF(WMA(C, 24.0), 1.0); A30.Name = "A30";   //Counting Bars                   ||||||||||||||||||||||||
            FormulaData B30 = WMA(C, 24.0) < REF(WMA(C, 24.0), 1.0); B30.Name = "B30";   // in A30 vs B30})
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData A35 = WMA(C, 28.0) > REF(WMA(C, 28.0), 1.0); A35.Name = "A35";   //Counting Bars                      ||||||||||||||||||||||||||||
            FormulaData B35 = WMA(C, 28.0) < REF(WMA(C, 28.0), 1.0); B35.Name = "B35";   //in A35 vs B35  })
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData A40 = WMA(C, 32.0) > REF(WMA(C, 32.0), 1.0); A40.Name = "A40";  //Counting Bars                       ||||||||||||||||||||||||||||||||
            FormulaData B40 = WMA(C, 32.0) < REF(WMA(C, 32.0), 1.0); B40.Name = "B40";  //in A40 vs B40             ||||||||||||||||||||||||||||||||
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData A45 = WMA(C, 36.0) > REF(WMA(C, 36.0), 1.0); A45.Name = "A45";   //Counting Bars                          ||||||||||||||||||||||||||||||||||||
            FormulaData B45 = WMA(C, 36.0) < REF(WMA(C, 36.0), 1.0); B45.Name = "B45";   //in A45 vs B45             ||||||||||||||||||||||||||||||||||||
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData A50 = WMA(C, 40.0) > REF(WMA(C, 40.0), 1.0); A50.Name = "A50";    //Counting Bars                       ||||||||||||||||||||||||||||||||||||||||
            FormulaData B50 = WMA(C, 40.0) < REF(WMA(C, 40.0), 1.0); B50.Name = "B50";    //in A50 vs B50             ||||||||||||||||||||||||||||||||||||||||
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Summing the ten 0/1 Long series gives the number of rising averages, and multiplying
            // by 10 maps it onto 0 to 100. Example: four rising gives 40.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the three-bar average of Total. Example: 50, 60, 70 averages to 60.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Total only takes multiples of 10, so crossing above 50 means moving from 50 or less
            // to 60 or more: from at most five rising averages to at least six. Example: 50 then
            // 60 fires, but 60 then 70 does not, because the earlier bar was already above 50.
            FormulaData Event = CROSSABOVE(Total, 50.0); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            // The package holds only Event. Total and TotalA are named and styled above but are
            // not returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// LongName repeats the name of the single returned series, and Description stays empty.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
    }
}
