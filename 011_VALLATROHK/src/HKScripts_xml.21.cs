/*
 * Defines two indicator classes that share one calculation and differ only in the signal they
 * return. Each takes ten exponential averages of the close, with periods 4 through 40 in steps of
 * 4. For each average it marks whether its latest move was up rather than down. The ten marks are
 * summed and scaled to a 0–100 score, which is also smoothed over 3 bars. The first class signals
 * when the score crosses below the fixed level 50; the second signals when the score crosses below
 * its own 3-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    /**********************************/
    // This script calculates number of active bands pointing in the upwards direction
    // The number of active bands is then displayed as a step function that increments in 10s.
    // **********************************/
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_4_Thru_40_XB50 : FormulaBase
    {


        /// <summary>
        /// The constructor does no setup; all work happens in Run, each time it is called.
        /// </summary>
        public HK_Oracle_Bands_PS_EMA_4_Thru_40_XB50()
        {
            

        }
        
		/// <summary>
		/// Builds every series in order, from per-period direction flags to the scored total to the
		/// signal, and returns a package holding only the signal series.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
            // Stores the provider passed in for this run before any series is built from this.C.
            this.DataProvider = DP;
            #region Data series definition
            // A5 is true on bars where the 4-period EMA is higher than on the previous bar; B5
            // below is true where it is lower, so a bar with an unchanged EMA sets neither.
            FormulaData A5 = EMA(this.C,4) >REF(EMA(this.C, 4), 1);
            A5.Name = "A5";
            FormulaData B5 = EMA(this.C, 4) < REF(EMA(this.C, 4), 1);
            B5.Name = "B5";
            // Long5 is true when the last rising bar is more recent than the last falling bar. For
            // example, if the EMA rose 2 bars ago and fell 5 bars ago, BARSSINCE gives 2 < 5, so
            // Long5 holds. A flat bar adds one to both counts and leaves the comparison, and so
            // the state, unchanged.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror test; it is named and coloured but is not part of Total or the
            // returned package.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // The same rising/falling/Long/Short block repeats for EMA periods 8, 12, 16, 20, 24,
            // 28, 32, 36 and 40, each suffix naming one band.
            FormulaData A10 = EMA(this.C, 8) > REF(EMA(this.C, 8), 1);
            A10.Name = "A10";
            FormulaData B10 = EMA(this.C, 8) < REF(EMA(this.C, 8), 1);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = EMA(this.C, 12) > REF(EMA(this.C, 12), 1);
            A15.Name = "A15";
            FormulaData B15 = EMA(this.C, 12) < REF(EMA(this.C, 12), 1);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData A20 = EMA(this.C, 16) > REF(EMA(this.C, 16), 1);
            A20.Name = "A20";
            FormulaData B20 = EMA(this.C, 16) < REF(EMA(this.C, 16), 1);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = EMA(this.C, 20) > REF(EMA(this.C, 20), 1);
            A25.Name = "A25";
            FormulaData B25 = EMA(this.C, 20) < REF(EMA(this.C, 20), 1);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = EMA(this.C, 24) > REF(EMA(this.C, 24), 1);
            A30.Name = "A30";
            FormulaData B30 = EMA(this.C, 24) < REF(EMA(this.C, 24), 1);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = EMA(this.C, 28) > REF(EMA(this.C, 28), 1);
            A35.Name = "A35";
            FormulaData B35 = EMA(this.C, 28) < REF(EMA(this.C, 28), 1);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = EMA(this.C, 32) > REF(EMA(this.C, 32), 1);
            A40.Name = "A40";
            FormulaData B40 = EMA(this.C, 32) < REF(EMA(this.C, 32), 1);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = EMA(this.C, 36) > REF(EMA(this.C, 36), 1);
            A45.Name = "A45";
            FormulaData B45 = EMA(this.C, 36) < REF(EMA(this.C, 36), 1);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData A50 = EMA(this.C, 40) > REF(EMA(this.C, 40), 1);
            A50.Name = "A50";
            FormulaData B50 = EMA(this.C, 40) < REF(EMA(this.C, 40), 1);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Each Long flag adds 1 when true, so the sum counts upward-pointing bands (0–10), and
            // the factor 10 maps it onto 0–100. With 6 of the 10 bands long, Total is 60.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total, named "TotalA" on the chart although the variable
            // is B45a. It smooths the stepped score; for totals 70, 60, 50 it is 60.
            FormulaData B45a = MA(Total, 3);
            B45a.Name = "TotalA";
            B45a.SetAttrs("Width2,ColorRed");
            // Fires when Total crosses from above to below the fixed level 50. Total moves in
            // steps of 10, so a cross means falling to 40 or less, as when it goes from 60 to 40
            // or from 50 to 40.
            FormulaData Event=CROSSBELOW(Total,50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            #endregion
            #region Other options
            #endregion
            // Only Event goes into the package, so the other series serve as intermediate steps in
            // this class's output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
            #region Non-generated code
			#endregion
		}
        /// <summary>
        /// Both the display name and the empty description are fixed strings returned on every
        /// call.
        /// </summary>
        public override string LongName { get { return @"Event" ; } }
        public override string Description  { get { return @"" ; } }
    }
}
namespace VALLATRO.HK
{

    using JalveVel.Edge.Scripting;
    /**********************************/
    // This script calculates number of active bands pointing in the upwards direction
    // The number of active bands is then displayed as a step function that increments in 10s.
    // **********************************/


    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_4_Thru_40_XBS : FormulaBase
    {
        /// <summary>
        /// Like the first class, the constructor is empty; everything is computed in Run.
        /// </summary>
        public HK_Oracle_Bands_PS_EMA_4_Thru_40_XBS()
        {
			

        }
        
		/// <summary>
		/// Builds the same ten band flags and the same Total and TotalA as the first class; only
		/// the Event condition differs.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
            this.DataProvider = DP;
            #region Data series definition
            // A5 and B5 compare the 4-period EMA with its previous-bar value; equality sets
            // neither.
            FormulaData A5 = EMA(this.C, 4) > REF(EMA(this.C, 4), 1);
            A5.Name = "A5";
            FormulaData B5 = EMA(this.C, 4) < REF(EMA(this.C, 4), 1);
            B5.Name = "B5";
            // Long5 holds while the most recent upward EMA bar is newer than the most recent
            // downward one; the same test repeats for each of the ten periods below.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            FormulaData A10 = EMA(this.C, 8) > REF(EMA(this.C, 8), 1);
            A10.Name = "A10";
            FormulaData B10 = EMA(this.C, 8) < REF(EMA(this.C, 8), 1);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData A15 = EMA(this.C, 12) > REF(EMA(this.C, 12), 1);
            A15.Name = "A15";
            FormulaData B15 = EMA(this.C, 12) < REF(EMA(this.C, 12), 1);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData A20 = EMA(this.C, 16) > REF(EMA(this.C, 16), 1);
            A20.Name = "A20";
            FormulaData B20 = EMA(this.C, 16) < REF(EMA(this.C, 16), 1);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData A25 = EMA(this.C, 20) > REF(EMA(this.C, 20), 1);
            A25.Name = "A25";
            FormulaData B25 = EMA(this.C, 20) < REF(EMA(this.C, 20), 1);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData A30 = EMA(this.C, 24) > REF(EMA(this.C, 24), 1);
            A30.Name = "A30";
            FormulaData B30 = EMA(this.C, 24) < REF(EMA(this.C, 24), 1);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData A35 = EMA(this.C, 28) > REF(EMA(this.C, 28), 1);
            A35.Name = "A35";
            FormulaData B35 = EMA(this.C, 28) < REF(EMA(this.C, 28), 1);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData A40 = EMA(this.C, 32) > REF(EMA(this.C, 32), 1);
            A40.Name = "A40";
            FormulaData B40 = EMA(this.C, 32) < REF(EMA(this.C, 32), 1);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData A45 = EMA(this.C, 36) > REF(EMA(this.C, 36), 1);
            A45.Name = "A45";
            FormulaData B45 = EMA(this.C, 36) < REF(EMA(this.C, 36), 1);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            FormulaData A50 = EMA(this.C, 40) > REF(EMA(this.C, 40), 1);
            A50.Name = "A50";
            FormulaData B50 = EMA(this.C, 40) < REF(EMA(this.C, 40), 1);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Counts the ten Long flags and scales by 10, so each band contributes 10 points and
            // the score ranges from 0 to 100.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // The 3-bar simple average here serves as the moving threshold for Event, not just as
            // a display line.
            FormulaData B45a = MA(Total, 3);
            B45a.Name = "TotalA";
            B45a.SetAttrs("Width2,ColorRed");
            // Unlike the first class, the cross is against TotalA rather than 50, so a drop at any
            // score level can fire. For example, totals 50, 70, 90 give TotalA 70 and Total 90
            // above it; a next Total of 40 gives TotalA (70+90+40)/3 ≈ 66.7, and Total falls below
            // it.
            FormulaData Event=CROSSBELOW(Total,B45a);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            #endregion
            #region Other options
            #endregion
            // The package again exposes just the Event series, with an empty second argument as in
            // the first class.
            return new FormulaPackage(new FormulaData[] { Event }, "");
            #region Non-generated code
			#endregion
		}
        /// <summary>
        /// This class returns the same display name "Event" and empty description as the first
        /// class.
        /// </summary>
        public override string LongName { get { return @"Event" ; } }
        public override string Description  { get { return @"" ; } }
    }
}
