/*
 * Produces a single event series that marks bars where a score built from ten weighted moving
 * averages drops through the fixed level 50. For each period from 5 to 50 in steps of 5, the WMA
 * of C is compared with its own value one bar earlier to find rising and falling bars. BARSSINCE
 * then decides whether the latest rise or the latest fall is more recent, giving that period's
 * long or short state. The ten long states are summed and scaled into Total, which feeds the
 * crossing test. Run assigns DataProvider before building any series, and only Event goes into the
 * returned package.
 */
using System.Collections.Generic;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Lists the formula under the "HK" category, the same category used by the XBS formula, which
    /// repeats this computation up to its final crossing test.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PS_WMA_5_Thru_50_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_WMA_5_Thru_50_XB50()
        {
        }

        /// <summary>
        /// Rebuilds the whole chain on each call from the series supplied by DP; the class has no
        /// fields, so nothing carries over between runs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Comes before every series call below, since those calls work from the provider
            // assigned here.
            DataProvider = DP;


            // A5 is true where the 5-period WMA is strictly above its previous-bar value, and B5
            // is the strict mirror, so a bar with an unchanged WMA raises neither flag.
            FormulaData A5 = WMA(C, 5D) > REF(WMA(C, 5D), 1D);
            A5.Name = "A5";
            FormulaData B5 = WMA(C, 5D) < REF(WMA(C, 5D), 1D);
            B5.Name = "B5";
            // Long5 holds while the latest rising bar is more recent than the latest falling bar.
            // Example: a rise 2 bars ago and a fall 6 bars ago give 2 < 6, so Long5 is true. A
            // flat bar adds one to both counts and keeps the state. Equal counts leave both Long5
            // and Short5 false.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");


            // Same rising and falling test for the 10-period WMA; each later block changes only
            // the period.
            FormulaData A10 = WMA(C,10D) > REF(WMA(C, 10D), 1D);
            A10.Name = "A10";
            FormulaData B10 = WMA(C, 10D) < REF(WMA(C, 10D), 1D);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = WMA(C, 15D) > REF(WMA(C, 15D), 1D);
            A15.Name = "A15";
            FormulaData B15 = WMA(C, 15D) < REF(WMA(C, 15D), 1D);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = WMA(C, 20D) > REF(WMA(C, 20D), 1D);
            A20.Name = "A20";
            FormulaData B20 = WMA(C, 20D) < REF(WMA(C, 20D), 1D);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = WMA(C, 25D) > REF(WMA(C, 25D), 1D);
            A25.Name = "A25";
            FormulaData B25 = WMA(C, 25D) < REF(WMA(C, 25D), 1D);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");


            FormulaData A30 = WMA(C, 30D) > REF(WMA(C, 30D), 1D);
            A30.Name = "A30";
            FormulaData B30 = WMA(C, 30D) < REF(WMA(C, 30D), 1D);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = WMA(C, 35D) > REF(WMA(C, 35D), 1D);
            A35.Name = "A35";
            FormulaData B35 = WMA(C, 35D) < REF(WMA(C, 35D), 1D);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData A40 = WMA(C, 40D) >  REF(WMA(C, 40D), 1D);
            A40.Name = "A40";
            FormulaData B40 = WMA(C, 40D) < REF(WMA(C, 40D), 1D);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");


            FormulaData A45 = WMA(C, 45D) > REF(WMA(C, 45D), 1D);
            A45.Name = "A45";
            FormulaData B45 = WMA(C, 45D) < REF(WMA(C, 45D), 1D);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData A50 = WMA(C, 50D) > REF(WMA(C, 50D), 1D);
            A50.Name = "A50";
            FormulaData B50 = WMA(C, 50D) < REF(WMA(C, 50D), 1D);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // A true Long flag counts as 1, so the sum runs from 0 to 10 and multiplying by 10
            // gives a score from 0 to 100. For example, seven long periods give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)*10D;  //implicit conversion happens here
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar average of Total with its own styling, while the event test below
            // compares Total with a fixed level.
            FormulaData TotalA = MA(Total, 3D);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires when Total crosses down through 50, such as a drop from 60 to 40, meaning six
            // long periods fall to four. Total only takes multiples of 10, so it sits exactly on
            // 50 when five periods are long.
            FormulaData Event = CROSSBELOW(Total, 50D);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            

            // Only Event is packaged; the other series are named and styled here but are not
            // returned, and the second argument is an empty string.
            return new FormulaPackage(new List<FormulaData>() { Event}, "");
        }

        /// <summary>
        /// Matches the Name given to the returned Event series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
