/*
 * Builds one event series from ten Hull moving averages of C, with periods from 4 to 40 in steps
 * of 4. For each period it marks rising and falling bars, then treats the period as long when the
 * latest rise is newer than the latest fall. The ten long flags are summed and scaled by 10 into a
 * total. The event marks bars where that total crosses above the fixed level 50. All work happens
 * inside Run, which sets DataProvider before it builds any series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_PS_Hull_MA_4_Thru_40_XA50 : FormulaBase
	{
		#region Indicator Definition
		/// <summary>
		/// The constructor adds nothing beyond the FormulaBase constructor; every series is built
		/// per call in Run.
		/// </summary>
		public HK_Oracle_Bands_PS_Hull_MA_4_Thru_40_XA50(): base()
		{
		}
		
		/// <summary>
		/// Each call rebuilds every series from the given provider and stores none of them on the
		/// instance, so runs stay independent.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
 			// This assignment comes first so that every series built from C below is computed
 			// after DataProvider holds this call's DP.
 			DataProvider = DP;
			
            // Comparing the period-4 average with REF of itself one bar back makes A5 true on
            // rising bars. Flat bars set neither A5 nor B5.
            FormulaData XPE_A5 = (HULLMA(C, 4) > REF(HULLMA(C, 4), 1));
            XPE_A5.Name = "A5";

            FormulaData XPE_B5 = (HULLMA(C, 4) < REF(HULLMA(C, 4), 1));
            XPE_B5.Name = "B5";

            // Long5 holds when the bars since the last rise are fewer than the bars since the last
            // fall. A rise 1 bar ago and a fall 4 bars ago give 1 < 4. A flat bar adds one to both
            // counts and so keeps the prior state.
            FormulaData XPE_Long5 = (BARSSINCE(XPE_A5) < BARSSINCE(XPE_B5));
            XPE_Long5.Name = "Long5";
            XPE_Long5.SetAttrs("ColorGreen");

            // Short5 is the mirror test. Equal counts make both Long5 and Short5 false. Short
            // series take no part in the total.
            FormulaData XPE_Short5 = (BARSSINCE(XPE_A5) > BARSSINCE(XPE_B5));
            XPE_Short5.Name = "Short5";
            XPE_Short5.SetAttrs("ColorRed");

            // The pattern repeats for periods 8, 12, 16, 20, 24, 28, 32, 36 and 40. The number in
            // each name differs from the period passed to HULLMA.
            FormulaData XPE_A10 = (HULLMA(C, 8) > REF(HULLMA(C, 8), 1));
            XPE_A10.Name = "A10";

            FormulaData XPE_B10 = (HULLMA(C, 8) < REF(HULLMA(C, 8), 1));
            XPE_B10.Name = "B10";

            FormulaData XPE_Long10 = (BARSSINCE(XPE_A10) < BARSSINCE(XPE_B10));
            XPE_Long10.Name = "Long10";
            XPE_Long10.SetAttrs("ColorGreen");

            FormulaData XPE_Short10 = (BARSSINCE(XPE_A10) > BARSSINCE(XPE_B10));
            XPE_Short10.Name = "Short10";
            XPE_Short10.SetAttrs("ColorRed");

            FormulaData XPE_A15 = (HULLMA(C, 12) > REF(HULLMA(C, 12), 1));
            XPE_A15.Name = "A15";

            FormulaData XPE_B15 = (HULLMA(C, 12) < REF(HULLMA(C, 12), 1));
            XPE_B15.Name = "B15";

            FormulaData XPE_Long15 = (BARSSINCE(XPE_A15) < BARSSINCE(XPE_B15));
            XPE_Long15.Name = "Long15";
            XPE_Long15.SetAttrs("ColorGreen");

            FormulaData XPE_Short15 = (BARSSINCE(XPE_A15) > BARSSINCE(XPE_B15));
            XPE_Short15.Name = "Short15";
            XPE_Short15.SetAttrs("ColorRed");

            FormulaData XPE_A20 = (HULLMA(C, 16) > REF(HULLMA(C, 16), 1));
            XPE_A20.Name = "A20";

            FormulaData XPE_B20 = (HULLMA(C, 16) < REF(HULLMA(C, 16), 1));
            XPE_B20.Name = "B20";

            FormulaData XPE_Long20 = (BARSSINCE(XPE_A20) < BARSSINCE(XPE_B20));
            XPE_Long20.Name = "Long20";
            XPE_Long20.SetAttrs("ColorGreen");

            FormulaData XPE_Short20 = (BARSSINCE(XPE_A20) > BARSSINCE(XPE_B20));
            XPE_Short20.Name = "Short20";
            XPE_Short20.SetAttrs("ColorRed");

            FormulaData XPE_A25 = (HULLMA(C, 20) > REF(HULLMA(C, 20), 1));
            XPE_A25.Name = "A25";

            FormulaData XPE_B25 = (HULLMA(C, 20) < REF(HULLMA(C, 20), 1));
            XPE_B25.Name = "B25";

            FormulaData XPE_Long25 = (BARSSINCE(XPE_A25) < BARSSINCE(XPE_B25));
            XPE_Long25.Name = "Long25";
            XPE_Long25.SetAttrs("ColorGreen");

            FormulaData XPE_Short25 = (BARSSINCE(XPE_A25) > BARSSINCE(XPE_B25));
            XPE_Short25.Name = "Short25";
            XPE_Short25.SetAttrs("ColorRed");

            FormulaData XPE_A30 = (HULLMA(C, 24) > REF(HULLMA(C, 24), 1));
            XPE_A30.Name = "A30";

            FormulaData XPE_B30 = (HULLMA(C, 24) < REF(HULLMA(C, 24), 1));
            XPE_B30.Name = "B30";

            FormulaData XPE_Long30 = (BARSSINCE(XPE_A30) < BARSSINCE(XPE_B30));
            XPE_Long30.Name = "Long30";
            XPE_Long30.SetAttrs("ColorGreen");

            FormulaData XPE_Short30 = (BARSSINCE(XPE_A30) > BARSSINCE(XPE_B30));
            XPE_Short30.Name = "Short30";
            XPE_Short30.SetAttrs("ColorRed");

            FormulaData XPE_A35 = (HULLMA(C, 28) > REF(HULLMA(C, 28), 1));
            XPE_A35.Name = "A35";

            FormulaData XPE_B35 = (HULLMA(C, 28) < REF(HULLMA(C, 28), 1));
            XPE_B35.Name = "B35";

            FormulaData XPE_Long35 = (BARSSINCE(XPE_A35) < BARSSINCE(XPE_B35));
            XPE_Long35.Name = "Long35";
            XPE_Long35.SetAttrs("ColorGreen");

            FormulaData XPE_Short35 = (BARSSINCE(XPE_A35) > BARSSINCE(XPE_B35));
            XPE_Short35.Name = "Short35";
            XPE_Short35.SetAttrs("ColorRed");

            FormulaData XPE_A40 = (HULLMA(C, 32) > REF(HULLMA(C, 32), 1));
            XPE_A40.Name = "A40";

            FormulaData XPE_B40 = (HULLMA(C, 32) < REF(HULLMA(C, 32), 1));
            XPE_B40.Name = "B40";

            FormulaData XPE_Long40 = (BARSSINCE(XPE_A40) < BARSSINCE(XPE_B40));
            XPE_Long40.Name = "Long40";
            XPE_Long40.SetAttrs("ColorGreen");

            FormulaData XPE_Short40 = (BARSSINCE(XPE_A40) > BARSSINCE(XPE_B40));
            XPE_Short40.Name = "Short40";
            XPE_Short40.SetAttrs("ColorRed");

            FormulaData XPE_A45 = (HULLMA(C, 36) > REF(HULLMA(C, 36), 1));
            XPE_A45.Name = "A45";

            FormulaData XPE_B45 = (HULLMA(C, 36) < REF(HULLMA(C, 36), 1));
            XPE_B45.Name = "B45";

            FormulaData XPE_Long45 = (BARSSINCE(XPE_A45) < BARSSINCE(XPE_B45));
            XPE_Long45.Name = "Long45";
            XPE_Long45.SetAttrs("ColorGreen");

            FormulaData XPE_Short45 = (BARSSINCE(XPE_A45) > BARSSINCE(XPE_B45));
            XPE_Short45.Name = "Short45";
            XPE_Short45.SetAttrs("ColorRed");

            FormulaData XPE_A50 = (HULLMA(C, 40) > REF(HULLMA(C, 40), 1));
            XPE_A50.Name = "A50";

            FormulaData XPE_B50 = (HULLMA(C, 40) < REF(HULLMA(C, 40), 1));
            XPE_B50.Name = "B50";

            FormulaData XPE_Long50 = (BARSSINCE(XPE_A50) < BARSSINCE(XPE_B50));
            XPE_Long50.Name = "Long50";
            XPE_Long50.SetAttrs("ColorGreen");
            
            FormulaData XPE_Short50 = (BARSSINCE(XPE_A50) > BARSSINCE(XPE_B50));
            XPE_Short50.Name = "Short50";
            XPE_Short50.SetAttrs("ColorRed");

            // The ten long flags are summed and multiplied by 10. If each true comparison counts
            // as 1, the total is a multiple of 10 from 0 to 100. Six long periods give 60.
            FormulaData up = (XPE_Long5 + XPE_Long10 +
                           XPE_Long15 + XPE_Long20 +
                           XPE_Long25 + XPE_Long30 +
                           XPE_Long35 + XPE_Long40 +
                           XPE_Long45 + XPE_Long50) * 10;
            up.Name = "Total";
            up.SetAttrs("Width2,ColorBlack");

            FormulaData upA = MA(up, 3);
            upA.Name = "TotalA";
            upA.SetAttrs("Width2,ColorRed");

            // The threshold 50 sits exactly on one reachable total. If the flags are 0 or 1, a
            // cross above it means going from five or fewer long periods to six or more. A move
            // from 50 to 60 flags the bar, while 40 to 50 does not.
            FormulaData XPE_Event =  (CROSSABOVE(up, 50));
            XPE_Event.Name = "Event";
			XPE_Event.SetAttrs("ColorGreen");
            
            // The package holds only the Event series. The other named series, with their colours
            // and widths, are not returned as outputs.
            return new FormulaPackage(new FormulaData[] { XPE_Event }, "");
		}
		#endregion

		#region Properties
		/// <summary>
		/// The display name matches the returned series name "Event", and the description is left
		/// empty.
		/// </summary>
		public override string LongName { get { return "Event"; }}
		public override string Description { get { return ""; }}
		#endregion
	}
}
