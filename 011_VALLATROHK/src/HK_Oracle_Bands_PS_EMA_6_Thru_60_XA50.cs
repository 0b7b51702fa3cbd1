/*
 * Scores how many of ten exponential moving averages of series C, periods 6 to 60 in steps of 6,
 * currently point up, and signals when that score passes the fixed level 50. Each period gets a
 * rising flag and a falling flag measured against the prior bar. Whichever flag fired more
 * recently decides that period's direction. The ten directions are summed and scaled by 10 into
 * Total. The returned Event compares Total with the constant 50, not with a moving average of it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    /// <summary>
    /// Both formulas in the LANDERA category share the name Event, so they are told apart by class
    /// name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_6_Thru_60_XA50 : FormulaBase
    {
        #region Properties

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        #endregion

        public HK_Oracle_Bands_PS_EMA_6_Thru_60_XA50()
		{
		}

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The data provider must be assigned first, since EMA, REF, BARSSINCE and MA below
            // take their input through it.
            this.DataProvider = DP;

            // A5 holds on bars where the 6-period EMA is strictly greater than its value one bar
            // back.
            FormulaData A5 = (EMA(C, 6) > REF(EMA(C, 6), 1));
            A5.Name = "A5";

            // B5 is the strictly-lower test, so an unchanged EMA sets neither flag and the two
            // never hold together.
            FormulaData B5 = (EMA(C, 6) < REF(EMA(C, 6), 1));
            B5.Name = "B5";

            // Long5 is true when the most recent rise is nearer than the most recent fall. For
            // example, BARSSINCE(A5) = 1 and BARSSINCE(B5) = 4 gives true. A run of flat bars
            // leaves both counts growing by one per bar, which keeps their order and so keeps the
            // last direction.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");

            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");

            // The pattern repeats for the remaining periods: 12 here, then 18, 24 and so on by 6
            // up to 60. The suffix in each name is half the period used.
            FormulaData A10 = (EMA(C, 12) > REF(EMA(C, 12), 1));
            A10.Name = "A10";

            FormulaData B10 = (EMA(C, 12) < REF(EMA(C, 12), 1));
            B10.Name = "B10";

            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            FormulaData A15 = (EMA(C, 18) > REF(EMA(C, 18), 1));
            A15.Name = "A15";

            FormulaData B15 = (EMA(C, 18) < REF(EMA(C, 18), 1));
            B15.Name = "B15";

            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            FormulaData A20 = (EMA(C, 24) > REF(EMA(C, 24), 1));
            A20.Name = "A20";

            FormulaData B20 = (EMA(C, 24) < REF(EMA(C, 24), 1));
            B20.Name = "B20";

            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            FormulaData A25 = (EMA(C, 30) > REF(EMA(C, 30), 1));
            A25.Name = "A25";

            FormulaData B25 = (EMA(C, 30) < REF(EMA(C, 30), 1));
            B25.Name = "B25";

            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            FormulaData A30 = (EMA(C, 36) > REF(EMA(C, 36), 1));
            A30.Name = "A30";

            FormulaData B30 = (EMA(C, 36) < REF(EMA(C, 36), 1));
            B30.Name = "B30";

            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            FormulaData A35 = (EMA(C, 42) > REF(EMA(C, 42), 1));
            A35.Name = "A35";

            FormulaData B35 = (EMA(C, 42) < REF(EMA(C, 42), 1));
            B35.Name = "B35";

            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            FormulaData A40 = (EMA(C, 48) > REF(EMA(C, 48), 1));
            A40.Name = "A40";

            FormulaData B40 = (EMA(C, 48) < REF(EMA(C, 48), 1));
            B40.Name = "B40";

            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            FormulaData A45 = (EMA(C, 54) > REF(EMA(C, 54), 1));
            A45.Name = "A45";

            FormulaData B45 = (EMA(C, 54) < REF(EMA(C, 54), 1));
            B45.Name = "B45";

            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            FormulaData A50 = (EMA(C, 60) > REF(EMA(C, 60), 1));
            A50.Name = "A50";

            FormulaData B50 = (EMA(C, 60) < REF(EMA(C, 60), 1));
            B50.Name = "B50";

            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            // Ten flags each worth 10 give, with true as 1, a score from 0 to 100. For example,
            // four periods up and six down yields 40.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event fires where Total crosses the level 50. Since Total moves in steps of 10, the
            // score then stands at 60 or more. For example, it goes from 50 to 60 when a sixth
            // period turns up, or from 30 to 70 when four turn up on one bar.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");

            // Only Event is packaged, so it is the sole series the host gets back from this
            // formula.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
    }
}
