/*
 * Scores price trend over ten lookbacks and marks the bars where that score drops through its own
 * 3-bar average. Run forms each bar's typical price and, for every lookback from 13 to 130 bars in
 * steps of 13, sets a 0 or 1 flag from the sign of a CCI-style ratio. It sums the flags into a 0
 * to 100 score and averages that score over 3 bars. It returns only the downward crossing of score
 * and average, under the name Event.
 */
using System.Data.SqlClient;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_13_Thru_130_XBS : FormulaBase
	{
		public HK_Oracle_Bands_CCI_13_Thru_130_XBS()
		{
		}
		/// <summary>
		/// Series are defined in dependency order, so each one must follow those it reads.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before the bar series HIGH, LOW and CLOSE are used.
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
			// Typical price; a bar with high 30, low 24 and close 27 gives 27.
			FormulaData TYP = (HIGH + LOW + CLOSE) / 3 ;
			TYP.Name = "TYP";
			// While the mean deviation is positive, the flag is 1 exactly when TYP is at or above
			// its 13-bar moving average. The lines after this apply the same test at 26 to 130
			// bars.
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
			// The ten flags scaled by 10 give a score of 0 to 100; all flags at 1 give 100.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10) ;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total; 90, 80 and 70 give 80.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Marks the bars where Total crosses below TotalA, for example Total falling to 60
			// while TotalA is 70.
			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name="Event";
			Event.SetAttrs("width2,ColorRed");
			return new FormulaPackage(new[] { Event },"");
		}
		/// <summary>
		/// Name the platform shows for this output.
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
