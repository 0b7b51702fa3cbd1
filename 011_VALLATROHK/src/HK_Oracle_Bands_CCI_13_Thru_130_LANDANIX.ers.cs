/*
 * Scores price trend over ten lookbacks and marks the bars where that score rises through its own
 * short average. Run takes each bar's typical price and, for each lookback from 13 to 130 bars in
 * steps of 13, sets a flag of 1 or 0 using a CCI-style ratio against that lookback's moving
 * average. The ten flags are summed into a score from 0 to 100, the score is smoothed over 3 bars,
 * and only the crossover series is returned to the platform, under the name Event.
 */
using System.Data.SqlClient;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_13_Thru_130_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_CCI_13_Thru_130_LANDANIX()
		{
		}
		/// <summary>
		/// Each series is built from ones defined above it, so the assignments must keep this
		/// order.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any line reads HIGH, LOW or CLOSE.
			DataProvider = DP;
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; 
			BandWidth.Name = "BandWidth";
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
			// Typical price: a bar with high 12, low 9 and close 10.5 gives 10.5.
			FormulaData TYP = (HIGH + LOW + CLOSE) / 3 ;
			TYP.Name = "TYP";
			// When the mean deviation is positive, the ratio has the same sign as TYP minus its
			// 13-bar average. So A5 is 1 at or above that average and 0 below it, and A10 to A50
			// repeat the test for 26 to 130 bars.
			FormulaData A5 = IF(((TYP - MA(TYP,13)) / (0.015 * AVEDEV(TYP,13))) >= 0,1,0);
			A5.Name = "A5";
			FormulaData A10 = IF(((TYP - MA(TYP,26)) / (0.015 * AVEDEV(TYP,26))) >= 0,1,0);
			A10.Name = "A10";
			FormulaData A15 = IF(((TYP - MA(TYP,39)) / (0.015 * AVEDEV(TYP,39))) >= 0,1,0);
			A15.Name = "A15";
			FormulaData A20 = IF(((TYP - MA(TYP,52)) / (0.015 * AVEDEV(TYP,52))) >= 0,1,0);
			A20.Name = "A20";
			FormulaData A25 = IF(((TYP - MA(TYP,65)) / (0.015 * AVEDEV(TYP,65))) >= 0,1,0);
			A25.Name = "A25";
			FormulaData A30 = IF(((TYP - MA(TYP,78)) / (0.015 * AVEDEV(TYP,78))) >= 0,1,0);
			A30.Name = "A30";
			FormulaData A35 = IF(((TYP - MA(TYP,91)) / (0.015 * AVEDEV(TYP,91))) >= 0,1,0);
			A35.Name = "A35";
			FormulaData A40 = IF(((TYP - MA(TYP,104)) / (0.015 * AVEDEV(TYP,104))) >= 0,1,0);
			A40.Name = "A40";
			FormulaData A45 = IF(((TYP - MA(TYP,117)) / (0.015 * AVEDEV(TYP,117))) >= 0,1,0);
			A45.Name = "A45";
			FormulaData A50 = IF(((TYP - MA(TYP,130)) / (0.015 * AVEDEV(TYP,130))) >= 0,1,0);
			A50.Name = "A50";
			// Each flag that is 1 adds 10, so Total runs from 0 to 100 in steps of 10; seven flags
			// at 1 give 70.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10) ;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar smoothing of Total; Totals of 60, 70 and 80 give 70.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Marks the bars where Total crosses above TotalA, for example Total climbing to 80
			// while TotalA is 70.
			FormulaData Event = CROSSABOVE(Total,TotalA);
			Event.Name="Event";
			Event.SetAttrs("width2,ColorGreen");
			// Only Event goes into the package; the other series exist just to compute it.
			return new FormulaPackage(new[] { Event },"");
		}
		/// <summary>
		/// Name the platform shows for the indicator's output.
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
