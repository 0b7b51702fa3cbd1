/*
 * Turns ten windowed ratios SLOPELR(C, n) / C, with n from 7 to 70 in steps of 7, into Long and
 * Short flags per window. It counts the Long flags into a 0-to-100-style Total and signals where
 * Total crosses the fixed level 50. Per window, the ratio is compared strictly with MA(ratio, 3),
 * and the BARSSINCE results of those two comparisons decide Long and Short. The blocks are
 * independent of one another; only Total gathers them, and Event reads Total alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v4_7_Thru_70_XA50()
        {

        }
        /// <summary>
        /// Runs the full chain on each call and packages just Event, with an empty string as the
        /// second argument.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series expression below is built, so C and the other calls see this
            // provider.
            DataProvider = DP;

            // Window 7 here; each later block adds 7 to the window while its name suffix adds 5,
            // ending at Var50 with 70.
            FormulaData X5 = SLOPELR(C, 7) / C;
            X5.Name = "Var5";
            // Strict > and <, so a bar where X5 equals MA(X5, 3) leaves both A5 and B5 false.
            FormulaData A5 = X5 > MA(X5, 3);
            A5.Name = "A5";
            FormulaData B5 = X5 < MA(X5, 3);
            B5.Name = "B5";

            // Long5 uses < and Short5 uses > on the same two BARSSINCE values; equal values make
            // both false.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Repeats the block with window 14; the logic is unchanged.
            FormulaData X10 = SLOPELR(C, 14) / C;
            X10.Name = "Var10";
            FormulaData A10 = X10 > MA(X10, 3);
            A10.Name = "A10";
            FormulaData B10 = X10 < MA(X10, 3);
            B10.Name = "B10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData X15 = SLOPELR(C, 21) / C;
            X15.Name = "Var15";
            FormulaData A15 = X15 > MA(X15, 3);
            A15.Name = "A15";
            FormulaData B15 = X15 < MA(X15, 3);
            B15.Name = "B15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData X20 = SLOPELR(C, 28) / C;
            X20.Name = "Var20";
            FormulaData A20 = X20 > MA(X20, 3);
            A20.Name = "A20";
            FormulaData B20 = X20 < MA(X20, 3);
            B20.Name = "B20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData X25 = SLOPELR(C, 35) / C;
            X25.Name = "Var25";
            FormulaData A25 = X25 > MA(X25, 3);
            A25.Name = "A25";
            FormulaData B25 = X25 < MA(X25, 3);
            B25.Name = "B25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData X30 = SLOPELR(C, 42) / C;
            X30.Name = "Var30";
            FormulaData A30 = X30 > MA(X30, 3);
            A30.Name = "A30";
            FormulaData B30 = X30 < MA(X30, 3);
            B30.Name = "B30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData X35 = SLOPELR(C, 49) / C;
            X35.Name = "Var35";
            FormulaData A35 = X35 > MA(X35, 3);
            A35.Name = "A35";
            FormulaData B35 = X35 < MA(X35, 3);
            B35.Name = "B35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData X40 = SLOPELR(C, 56) / C;
            X40.Name = "Var40";
            FormulaData A40 = X40 > MA(X40, 3);
            A40.Name = "A40";
            FormulaData B40 = X40 < MA(X40, 3);
            B40.Name = "B40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData X45 = SLOPELR(C, 63) / C;
            X45.Name = "Var45";
            FormulaData A45 = X45 > MA(X45, 3);
            A45.Name = "A45";
            FormulaData B45 = X45 < MA(X45, 3);
            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData X50 = SLOPELR(C, 70) / C;
            X50.Name = "Var50";
            FormulaData A50 = X50 > MA(X50, 3);
            A50.Name = "A50";
            FormulaData B50 = X50 < MA(X50, 3);
            B50.Name = "B50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Adds the ten Long series and scales by 10. With 1/0 comparison results, four Long
            // flags give 40, six give 60, and the maximum is 100. Short series are not counted.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The threshold is the constant 50, which on the 0-to-100 scale is five of ten Long
            // flags. A move in Total such as from 40 to 60 is the kind of change tested against
            // that level.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Event is the only series placed in the returned array.
            return new FormulaPackage(new[] { Event }, "");
        }
        /// <summary>
        /// Fixed text, the same as Event.Name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return ("Event");
            }
        }
        /// <summary>
        /// Returns an empty string, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return ("");
            }
        }
    }
}
