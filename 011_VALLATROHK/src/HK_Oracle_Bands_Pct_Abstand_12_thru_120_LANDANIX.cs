/*
 * Counts how many of ten smoothed percentage gaps between C and its EMA (periods 12 to 120, in
 * steps of 12) are zero or above, and scales that count to a 0–100 Total. Total is averaged over 3
 * bars as TotalA, and the output is the CROSSABOVE of Total over TotalA. DataProvider is assigned
 * first because every series built afterwards reads from it.
 */
namespace VALLATRO.HK{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_12_thru_120_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		///Initializes a new instance of the HK_Oracle_Bands_Pct_Abstand_12_thru_120_LANDANIX class.
		/// </summary>
		public HK_Oracle_Bands_Pct_Abstand_12_thru_120_LANDANIX()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set the data context.
			DataProvider = DP;

			//Shared
			var width = (JalveVel.Edge.Scripting.FormulaData)11d;
			width.Name = "width";
			var lowest = (JalveVel.Edge.Scripting.FormulaData)0d;
			lowest.Name = "lowest";
			var highest = (JalveVel.Edge.Scripting.FormulaData)110d;
			highest.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each band sits one BandWidth below the one before it, so band1 is 100, band2 is 90,
			// and so on down to band11 at 0.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1 .SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2 .SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3 .SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4 .SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5 .SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6 .SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7 .SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8 .SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9 .SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10 .SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11 .SetAttrs("Width2,ColorBlack");

			// C's distance from its EMA is taken as a percentage of C, smoothed with a 3-period
			// EMA, and turned into 1 when zero or above and 0 otherwise. The ten flags use EMA
			// periods 12, 24, … 120, while their names run A5 to A50.
			var A5 = IF( EMA((((C)-(EMA(C,12))))*(100)/C,3)>=0 , 1 , 0);
			A5.Name = "A5";

			var A10 = IF( EMA((((C)-(EMA(C,24))))*(100)/C,3)>=0 , 1 , 0);
			A10.Name = "A10";

			var A15 = IF( EMA((((C)-(EMA(C,36))))*(100)/C,3)>=0 , 1 , 0);
			A15.Name = "A15";

			var A20 = IF( EMA((((C)-(EMA(C,48))))*(100)/C,3)>=0 , 1 , 0);
			A20.Name = "A20";

			var A25 = IF( EMA((((C)-(EMA(C,60))))*(100)/C,3)>=0 , 1 , 0);
			A25.Name = "A25";

			var A30 = IF( EMA((((C)-(EMA(C,72))))*(100)/C,3)>=0 , 1 , 0);
			A30.Name = "A30";

			var A35 = IF( EMA((((C)-(EMA(C,84))))*(100)/C,3)>=0 , 1 , 0);
			A35.Name = "A35";

			var A40 = IF( EMA((((C)-(EMA(C,96))))*(100)/C,3)>=0 , 1 , 0);
			A40.Name = "A40";

			var A45 = IF( EMA((((C)-(EMA(C,108))))*(100)/C,3)>=0 , 1 , 0);
			A45.Name = "A45";

			var A50 = IF( EMA((((C)-(EMA(C,120))))*(100)/C,3)>=0 , 1 , 0);
			A50.Name = "A50";

			// Ten 0/1 flags times 10 keep Total on multiples of 10 from 0 to 100; seven
			// non-negative gaps, for example, give 70.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total .SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA .SetAttrs("Width2,ColorRed");

			var Event = CROSSABOVE(Total , TotalA);
			Event.Name = "Event";
			Event .SetAttrs("Width2,ColorGreen");

		// Only Event goes into the returned package, so this crossing series is the script's sole
		// output.
		return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Event } , "");}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }

	}

}
