/*
 * Scores the close's trend across ten weighted moving averages, with periods 5 to 50 in steps of
 * 5, and signals when that score passes a fixed level. Each period gives a Long flag that is set
 * while the average last rose more recently than it last fell. The flags are summed and scaled by
 * 10 into Total, and Event is raised where Total crosses above 50. Run must set the data provider
 * before any series is computed, and only Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_WMA_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_WMA_5_Thru_50_XA50()
        {
        }

        /// <summary>
        /// Each value below is a per-bar series, and expressions such as WMA(C, 5) are evaluated
        /// again wherever they appear.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series call, because C and the functions below read bars through
            // this provider.
            this.DataProvider = DP;

            // A5 marks bars where the 5-bar average exceeds its value one bar earlier, and B5
            // marks bars where it is lower. Flat bars mark neither.
            FormulaData A5 = WMA(C, 5) > REF(WMA(C, 5), 1);
            A5.Name = "A5";
            FormulaData B5 = WMA(C, 5) < REF(WMA(C, 5), 1);
            B5.Name = "B5";
            // Long5 is set while the most recent rise is nearer than the most recent fall. For
            // example, a rise 1 bar ago and a fall 4 bars ago give 1 < 4, so Long5 is set. Equal
            // counts leave both Long5 and Short5 unset.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The remaining blocks copy the 5-bar logic with longer periods, and nothing else
            // differs between them.
            FormulaData A10 = WMA(C, 10) > REF(WMA(C, 10), 1);
            A10.Name = "A10";
            FormulaData B10 = WMA(C, 10) < REF(WMA(C, 10), 1);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = WMA(C, 15) > REF(WMA(C, 15), 1);
            A15.Name = "A15";
            FormulaData B15 = WMA(C, 15) < REF(WMA(C, 15), 1);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = WMA(C, 20) > REF(WMA(C, 20), 1);
            A20.Name = "A20";
            FormulaData B20 = WMA(C, 20) < REF(WMA(C, 20), 1);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = WMA(C, 25) > REF(WMA(C, 25), 1);
            A25.Name = "A25";
            FormulaData B25 = WMA(C, 25) < REF(WMA(C, 25), 1);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData A30 = WMA(C, 30) > REF(WMA(C, 30), 1);
            A30.Name = "A30";
            FormulaData B30 = WMA(C, 30) < REF(WMA(C, 30), 1);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = WMA(C, 35) > REF(WMA(C, 35), 1);
            A35.Name = "A35";
            FormulaData B35 = WMA(C, 35) < REF(WMA(C, 35), 1);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData A40 = WMA(C, 40) > REF(WMA(C, 40), 1);
            A40.Name = "A40";
            FormulaData B40 = WMA(C, 40) < REF(WMA(C, 40), 1);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData A45 = WMA(C, 45) > REF(WMA(C, 45), 1);
            A45.Name = "A45";
            FormulaData B45 = WMA(C, 45) < REF(WMA(C, 45), 1);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData A50 = WMA(C, 50) > REF(WMA(C, 50), 1);
            A50.Name = "A50";
            FormulaData B50 = WMA(C, 50) < REF(WMA(C, 50), 1);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Counting each Long flag as 0 or 1, Total takes only multiples of 10 from 0 to 100.
            // For example, four periods in their Long state give 40.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, a bar above 50 means at least six of the ten
            // Long flags are set. Unlike the version that compares against a smoothed line, this
            // threshold does not move with recent scores.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Event is the only series handed back, so the intermediate flags and totals stay
            // internal to Run.
            return new FormulaPackage(new[] { Event }, "");
        }

        /// <summary>
        /// Matches the Name assigned to the Event series above.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
