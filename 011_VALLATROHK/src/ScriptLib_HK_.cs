/*
 * Two chart formulas measure, on each bar, how far the close sits from its 10- to 100-bar moving
 * averages in steps of 10. They count how many of those ten gaps are zero or positive, scale the
 * count to a 0–100 total, and return a single crossing signal. Both Run methods build the same
 * series and differ only in the line the total must cross. The bands, the flags, the total and its
 * 3-bar average are named and styled, but the Event series is the only one placed in the returned
 * package.
 */
namespace VALLATRO.HK
{
	using Microsoft.VisualBasic;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Marks the crossing as an event when the scaled total rises above the fixed level 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_10_Thru_100_XA50 : JalveVel.Edge.Scripting.FormulaBase
	{

		public HK_Oracle_Bands_Bias_10_Thru_100_XA50()
		{
		}

		/// <summary>
		/// Builds every series from the provider passed in and returns a package that holds only
		/// Event. The empty string is passed as the package's second argument.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is set at the start of each Run, before any price series is read.
			DataProvider = DP;
			// Percent gap of the close from its 10-bar average. For example, a close of 105 over
			// an average of 100 gives (105-100)/100*100 = 5. Each later line repeats this with a
			// period 10 bars longer.
			var bias1 = (CLOSE-MA(CLOSE,10))/MA(CLOSE,10)*100;
			bias1.Name = "BIAS5";
			var bias2 = (CLOSE-MA(CLOSE,20))/MA(CLOSE,20)*100;
			bias2.Name = "BIAS10";
			var bias3 = (CLOSE-MA(CLOSE,30))/MA(CLOSE,30)*100;
			bias3.Name = "BIAS15";
			var bias4 = (CLOSE-MA(CLOSE,40))/MA(CLOSE,40)*100;
			bias4.Name = "BIAS20";
			var bias5 = (CLOSE-MA(CLOSE,50))/MA(CLOSE,50)*100;
			bias5.Name = "BIAS25";
			var bias6 = (CLOSE-MA(CLOSE,60))/MA(CLOSE,60)*100;
			bias6.Name = "BIAS30";
			var bias7 = (CLOSE-MA(CLOSE,70))/MA(CLOSE,70)*100;
			bias7.Name = "BIAS35";
			var bias8 = (CLOSE-MA(CLOSE,80))/MA(CLOSE,80)*100;
			bias8.Name = "BIAS40";
			var bias9 = (CLOSE-MA(CLOSE,90))/MA(CLOSE,90)*100;
			bias9.Name = "BIAS45";
			var bias10 = (CLOSE-MA(CLOSE,100))/MA(CLOSE,100)*100;
			bias10.Name = "BIAS50";

			// Eleven evenly spaced constant levels from 110 down to 0. BandWidth is (110-0)/11 =
			// 10, so band1 is 100, band2 is 90, and band11 is 0.
			var width = (FormulaData)11;
			width.Name = "width";
			var lowest = (FormulaData)0;
			lowest.Name = "lowest";
			var highest = (FormulaData)110;
			highest.Name = "highest";
			var BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			var band1 = highest-BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1-BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2-BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3-BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4-BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5-BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6-BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7-BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8-BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9-BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10-BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// Each flag is 1 when the close is at or above that average and 0 otherwise, so a gap
			// of exactly 0 still counts as 1.
			var A1 = IF(bias1>=0,1,0);
			A1.Name = "A5";
			var A2 = IF(bias2>=0,1,0);
			A2.Name = "A10";
			var A3 = IF(bias3>=0,1,0);
			A3.Name = "A15";
			var A4 = IF(bias4>=0,1,0);
			A4.Name = "A20";
			var A5 = IF(bias5>=0,1,0);
			A5.Name = "A25";
			var A6 = IF(bias6>=0,1,0);
			A6.Name = "A30";
			var A7 = IF(bias7>=0,1,0);
			A7.Name = "A35";
			var A8 = IF(bias8>=0,1,0);
			A8.Name = "A40";
			var A9 = IF(bias9>=0,1,0);
			A9.Name = "A45";
			var A10 = IF(bias10>=0,1,0);
			A10.Name = "A50";
			
			// Ten flags, each 0 or 1, times 10, so the total is always a multiple of 10 between 0
			// and 100. For example, seven non-negative gaps give 70.
			var Data = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10)*10;
			Data.Name = "Total";
			Data.SetAttrs("width2,ColorBlack");
			
			// 3-bar moving average of the total. For example, totals of 60, 70 and 80 give 70.
			var DataA = MA(Data,3);
			DataA.Name = "TotalA";
			DataA.SetAttrs("Width2,ColorRed");
			
			// Since the total only takes multiples of 10, it can sit exactly on 50 as well as
			// above or below it.
			var Event = CROSSABOVE(Data,50);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

			// Only Event is returned. The bands, flags, Total and TotalA stay local to Run.
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		/// <summary>
		/// Both classes report the same LongName.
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
	
	
	/// <summary>
	/// Same computation as the class above. The only difference is that the event compares the
	/// total against its own 3-bar average rather than a fixed level.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Bias_10_Thru_100_LANDANIX : JalveVel.Edge.Scripting.FormulaBase
	{

		public HK_Oracle_Bands_Bias_10_Thru_100_LANDANIX()
		{
		}

		/// <summary>
		/// Builds the same series as the first Run and returns only its Event series.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var bias1 = (CLOSE-MA(CLOSE,10))/MA(CLOSE,10)*100;
			bias1.Name = "BIAS5";
			var bias2 = (CLOSE-MA(CLOSE,20))/MA(CLOSE,20)*100;
			bias2.Name = "BIAS10";
			var bias3 = (CLOSE-MA(CLOSE,30))/MA(CLOSE,30)*100;
			bias3.Name = "BIAS15";
			var bias4 = (CLOSE-MA(CLOSE,40))/MA(CLOSE,40)*100;
			bias4.Name = "BIAS20";
			var bias5 = (CLOSE-MA(CLOSE,50))/MA(CLOSE,50)*100;
			bias5.Name = "BIAS25";
			var bias6 = (CLOSE-MA(CLOSE,60))/MA(CLOSE,60)*100;
			bias6.Name = "BIAS30";
			var bias7 = (CLOSE-MA(CLOSE,70))/MA(CLOSE,70)*100;
			bias7.Name = "BIAS35";
			var bias8 = (CLOSE-MA(CLOSE,80))/MA(CLOSE,80)*100;
			bias8.Name = "BIAS40";
			var bias9 = (CLOSE-MA(CLOSE,90))/MA(CLOSE,90)*100;
			bias9.Name = "BIAS45";
			var bias10 = (CLOSE-MA(CLOSE,100))/MA(CLOSE,100)*100;
			bias10.Name = "BIAS50";

			var width = (FormulaData)11;
			width.Name = "width";
			var lowest = (FormulaData)0;
			lowest.Name = "lowest";
			var highest = (FormulaData)110;
			highest.Name = "highest";
			var BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			var band1 = highest-BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1-BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2-BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3-BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4-BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5-BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6-BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7-BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8-BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9-BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10-BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			var A1 = IF(bias1 >= 0, 1, 0);
			A1.Name = "A5";
			var A2 = IF(bias2 >= 0, 1, 0);
			A2.Name = "A10";
			var A3 = IF(bias3 >= 0, 1, 0);
			A3.Name = "A15";
			var A4 = IF(bias4 >= 0, 1, 0);
			A4.Name = "A20";
			var A5 = IF(bias5 >= 0, 1, 0);
			A5.Name = "A25";
			var A6 = IF(bias6 >= 0, 1, 0);
			A6.Name = "A30";
			var A7 = IF(bias7 >= 0, 1, 0);
			A7.Name = "A35";
			var A8 = IF(bias8 >= 0, 1, 0);
			A8.Name = "A40";
			var A9 = IF(bias9 >= 0, 1, 0);
			A9.Name = "A45";
			var A10 = IF(bias10 >= 0, 1, 0);
			A10.Name = "A50";
			
			var Data = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10)*10;
			Data.Name = "Total";
			Data.SetAttrs("width2,ColorBlack");
			
			var DataA = MA(Data,3);
			DataA.Name = "TotalA";
			DataA.SetAttrs("Width2,ColorRed");
			
			// The threshold here moves with the data. For example, totals of 40, 40 and 70 give an
			// average of 50, so the latest total of 70 sits above it.
			var Event = CROSSABOVE(Data,DataA);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorGreen");

			// As in the first class, the package holds only the Event series.
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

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
