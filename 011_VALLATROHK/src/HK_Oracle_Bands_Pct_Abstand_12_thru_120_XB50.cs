/*
 * Builds the same 0–100 breadth score as its sibling scripts. It counts the smoothed percentage
 * gaps between C and its EMA over 12 to 120 bars that are zero or above, times 10. The signal here
 * is Total crossing below the fixed level 50. DataProvider is set before any series is created,
 * since every calculation depends on that data context.
 */
namespace VALLATRO.HK{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_12_thru_120_XB50 : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		///Initializes a new instance of the HK_Oracle_Bands_Pct_Abstand_12_thru_120_XB50 class.
		/// </summary>
		public HK_Oracle_Bands_Pct_Abstand_12_thru_120_XB50()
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
			// With the fixed inputs, BandWidth works out to (110 - 0) / 11 = 10.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// The eleven bands step down by 10 each, from band1 at 100 to band11 at 0.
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

			// Each A flag is 1 when the 3-period EMA of 100 * (C - EMA(C, n)) / C is zero or
			// above, else 0. The period n doubles as 12 * k for the k-th flag, reaching 120 at
			// A50.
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

			// The sum of ten flags scaled by 10 means Total moves in steps of 10 between 0 and
			// 100; for example, four flags set give 40.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total .SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA .SetAttrs("Width2,ColorRed");

			// The crossing is tested against the constant 50 rather than TotalA. Because Total
			// only holds multiples of 10, 50 is one of its exact possible values.
			var Event = CROSSBELOW(Total , 50);
			Event.Name = "Event";
			Event .SetAttrs("Width2,ColorRed");

		// The package carries Event alone; no other series from this method is returned.
		return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Event } , "");}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }

	}

}
