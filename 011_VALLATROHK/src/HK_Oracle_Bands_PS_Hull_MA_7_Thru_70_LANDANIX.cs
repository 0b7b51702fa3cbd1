/*
 * Scores how many of ten Hull moving averages of the series C, with periods 7 through 70 in steps
 * of 7, last turned upward, and flags the bars where that score crosses above its own 3-bar
 * average. Run builds every block the same way: a rising test and a falling test against the
 * previous bar, then a Long test comparing how long ago each last happened. The ten Long series
 * are summed and scaled into a 0 to 100 score, smoothed, and compared, and only the crossing
 * series is handed back to the host.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Hull_MA_7_Thru_70_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_PS_Hull_MA_7_Thru_70_LANDANIX()
			: base()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, because HULLMA, REF and the calls
			// after them work on the data it supplies.
			this.DataProvider = DP;
			// A5 is true on bars where the 7-period Hull average is strictly above its value one
			// bar earlier; a flat bar makes both A5 and B5 false.
			var A5 = HULLMA(C, 7) > REF(HULLMA(C, 7), 1);
			A5.Name = "A5";
			var B5 = HULLMA(C, 7) < REF(HULLMA(C, 7), 1);
			B5.Name = "B5";
			// Long5 holds when the latest rising bar is more recent than the latest falling bar,
			// so it stays true through flat bars until a fall occurs; for example, a rise 2 bars
			// ago and a fall 5 bars ago gives 2 < 5, so Long5 is true.
			var Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// Short5 is the mirror test, true when the latest fall is more recent than the latest
			// rise.
			var Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");

			// The same block repeats for periods 14, 21 and on up to 70; only the period and the
			// names change.
			var A10 = HULLMA(C, 14) > REF(HULLMA(C, 14), 1);
			A10.Name = "A10";
			var B10 = HULLMA(C, 14) < REF(HULLMA(C, 14), 1);
			B10.Name = "B10";
			var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");

			var A15 = HULLMA(C, 21) > REF(HULLMA(C, 21), 1);
			A15.Name = "A15";
			var B15 = HULLMA(C, 21) < REF(HULLMA(C, 21), 1);
			B15.Name = "B15";
			var Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			var Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");

			var A20 = HULLMA(C, 28) > REF(HULLMA(C, 28), 1);
			A20.Name = "A20";
			var B20 = HULLMA(C, 28) < REF(HULLMA(C, 28), 1);
			B20.Name = "B20";
			var Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			var Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");

			var A25 = HULLMA(C, 35) > REF(HULLMA(C, 35), 1);
			A25.Name = "A25";
			var B25 = HULLMA(C, 35) < REF(HULLMA(C, 35), 1);
			B25.Name = "B25";
			var Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			var Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");

			var A30 = HULLMA(C, 42) > REF(HULLMA(C, 42), 1);
			A30.Name = "A30";
			var B30 = HULLMA(C, 42) < REF(HULLMA(C, 42), 1);
			B30.Name = "B30";
			var Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			var Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");

			var A35 = HULLMA(C, 49) > REF(HULLMA(C, 49), 1);
			A35.Name = "A35";
			var B35 = HULLMA(C, 49) < REF(HULLMA(C, 49), 1);
			B35.Name = "B35";
			var Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			var Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");

			var A40 = HULLMA(C, 56) > REF(HULLMA(C, 56), 1);
			A40.Name = "A40";
			var B40 = HULLMA(C, 56) < REF(HULLMA(C, 56), 1);
			B40.Name = "B40";
			var Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			var Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");

			var A45 = HULLMA(C, 63) > REF(HULLMA(C, 63), 1);
			A45.Name = "A45";
			var B45 = HULLMA(C, 63) < REF(HULLMA(C, 63), 1);
			B45.Name = "B45";
			var Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			var Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");

			var A50 = HULLMA(C, 70) > REF(HULLMA(C, 70), 1);
			A50.Name = "A50";
			var B50 = HULLMA(C, 70) < REF(HULLMA(C, 70), 1);
			B50.Name = "B50";
			var Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			var Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// Each true Long adds 10, so Total runs from 0 to 100 in steps of 10; seven rising
			// averages out of ten give 70.
			var Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event marks bars where Total crosses above TotalA; for example, after Totals of 60,
			// 50, 40 the average is 50 with Total below it, and a next Total of 70 lifts the
			// average only to about 53.3, leaving Total above it.
			var Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

 			// Only Event goes into the package; the other named and styled series are computed as
 			// steps toward it.
 			return new FormulaPackage(new FormulaData[] { Event }, "");
 		}
 		public override string LongName { get { return "Event"; } }
 		public override string Description { get { return ""; } }
	}
} 
