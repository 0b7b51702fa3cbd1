/*
 * Builds a single signal that marks bars where a breadth score from ten short trend checks rises
 * above its own 3-bar average. Each check takes the close's percentage distance from an EMA of 3,
 * 6, … 30 bars, smooths it with a 3-bar EMA, and scores 1 at zero or above. The sum of the scores,
 * times 10, gives a 0–100 score. The cross-above of that score over its moving average is the one
 * series returned. Band levels from 100 down to 0 are built with plot attributes alongside.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_3_thru_30_LANDANIX : FormulaBase
    { 
		public HK_Oracle_Bands_Pct_Abstand_3_thru_30_LANDANIX() 
		{ 
		}
		
		public override FormulaPackage Run(IDataProvider DP) 
		{ 
			// Set first so that the series below are taken from the provider passed to Run.
			DataProvider = DP;

			// inputs
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, so each band sits 10 below the previous one, from band1 = 100
			// to band11 = 0.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// bands
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");

			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");

			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");

			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");

			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");

			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");

			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");

			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");

			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");

			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// conditions
			FormulaData A5 = IF((EMA((C - EMA(C, 3)) * 100 / C, 3) >= 0), 1, 0);
			A5.Name = "A5";

			FormulaData A10 = IF((EMA((C - EMA(C, 6)) * 100 / C, 3) >= 0), 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF((EMA((C - EMA(C, 9)) * 100 / C, 3) >= 0), 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF((EMA((C - EMA(C, 12)) * 100 / C, 3) >= 0), 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF((EMA((C - EMA(C, 15)) * 100 / C, 3) >= 0), 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF((EMA((C - EMA(C, 18)) * 100 / C, 3) >= 0), 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF((EMA((C - EMA(C, 21)) * 100 / C, 3) >= 0), 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF((EMA((C - EMA(C, 24)) * 100 / C, 3) >= 0), 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF((EMA((C - EMA(C, 27)) * 100 / C, 3) >= 0), 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF((EMA((C - EMA(C, 30)) * 100 / C, 3) >= 0), 1, 0);
			A50.Name = "A50";

			// balken
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Fires on a bar where Total moves above its 3-bar average. For example, Total values
			// of 20, 20, 20 and then 50 give a last-bar average of (20 + 20 + 50) / 3 = 30, and 50
			// is above it.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

			// The returned package holds only Event, with an empty description string.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		} 

        public override string LongName => "Event"; 
 
        public override string Description => ""; 
    } 
} 
