/*
 * Scores on-balance volume against ten of its own moving averages, with lengths 9 through 90 in
 * steps of 9, and marks bars where that score falls through its own 3-bar average. Each average
 * gives a 0/1 flag for OBV at or above it, and the ten flags times 10 give Total, from 0 to 100.
 * Event is CROSSBELOW of Total against TotalA, and it is the only series returned.
 */
#define _DEBUG
#region Using declarations

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_9_Thru_90_XBS : FormulaBase
	{
		#region Constructors
		public HK_Oracle_Bands_OBV_9_Thru_90_XBS()
		{
		}
		#endregion

		#region Run
		/// <summary>
		/// Calculates data series of this formula using the specified data source.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			#region Run body 
			// Up closes add the bar's volume, down closes subtract it and unchanged closes add 0,
			// and SUM with period 0 runs these into the OBV line.
			FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1),VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)),0);
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");
			
			// The suffixes run 5 to 50 while the lengths run 9 to 90, so the second argument sets
			// each band.
			FormulaData M5  = MA(OBV, 9);
			M5.Name = "M5";
			FormulaData M10 = MA(OBV, 18);
			M10.Name = "M10";
			FormulaData M15 = MA(OBV, 27);
			M15.Name = "M15";
			FormulaData M20 = MA(OBV, 36);
			M20.Name = "M20";
			FormulaData M25 = MA(OBV, 45);
			M25.Name = "M25";
			FormulaData M30 = MA(OBV, 54);
			M30.Name = "M30";
			FormulaData M35 = MA(OBV, 63);
			M35.Name = "M35";
			FormulaData M40 = MA(OBV, 72);
			M40.Name = "M40";
			FormulaData M45 = MA(OBV, 81);
			M45.Name = "M45";
			FormulaData M50 = MA(OBV, 90);
			M50.Name = "M50";


			FormulaData A5 = IF(OBV >= M5, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(OBV >= M10, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(OBV >= M15, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(OBV >= M20, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(OBV >= M25, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(OBV >= M30, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(OBV >= M35, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(OBV >= M40, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(OBV >= M45, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(OBV >= M50, 1, 0);
			A50.Name = "A50";

			// For example, OBV at or above 7 of the 10 averages gives 7 × 10 = 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");


			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");

			FormulaData result = Event;

			#endregion

			return new FormulaPackage(
				new FormulaData[] { result }, "");
		}

		public  override string LongName
		{
			get { return "Event"; }
		}

		public  override string Description
		{
			get { return ""; }
		}
		#endregion
	}
}
