/*
 * Counts how many of ten moving averages of a running signed-volume series the series sits at or
 * above, and reports where that count crosses below its own 3-bar average. Averaging periods run
 * from 12 to 120 in steps of 12; the flags feed Total, Total feeds TotalA, and only Event is
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/*****
Oracle - Bands, OBV 12 Thru 120 XBS
******/

	[UserCategory("HK")]
	public class HK_Oracle_Bands_OBV_12_Thru_120_XBS : JalveVel.Edge.Scripting.FormulaBase
	{
		override public  FormulaPackage Run(IDataProvider DP)
		{	
				DataProvider = DP;
			// Each bar adds VOL when CLOSE rose from the prior bar, subtracts it when CLOSE fell,
			// and adds 0 when unchanged.
			FormulaData OBV = SUM(IF(CLOSE>REF(CLOSE,1),VOL,IF(CLOSE<REF(CLOSE,1),0-VOL,0)),0);
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");

			FormulaData M5 = MA(OBV,12);
			M5.Name = "M5";
			FormulaData M10 = MA(OBV,24);
			M10.Name = "M10";
			FormulaData M15 = MA(OBV,36);
			M15.Name = "M15";
			FormulaData M20 = MA(OBV,48);
			M20.Name = "M20";
			FormulaData M25 = MA(OBV,60);
			M25.Name = "M25";
			FormulaData M30 = MA(OBV,72);
			M30.Name = "M30";
			FormulaData M35 = MA(OBV,84);
			M35.Name = "M35";
			FormulaData M40 = MA(OBV,96);
			M40.Name = "M40";
			FormulaData M45 = MA(OBV,108);
			M45.Name = "M45";
			FormulaData M50 = MA(OBV,120);
			M50.Name = "M50";

			// The >= test makes a tie count as at or above the average.
			FormulaData A5 = IF(OBV>=M5, 1, 0);
			A5.Name="A5";
			FormulaData A10 = IF(OBV>=M10, 1, 0);
			A10.Name="A10";
			FormulaData A15 = IF(OBV>=M15, 1, 0);
			A15.Name="A15";
			FormulaData A20 = IF(OBV>=M20, 1, 0);
			A20.Name="A20";
			FormulaData A25 = IF(OBV>=M25, 1, 0);
			A25.Name="A25";
			FormulaData A30 = IF(OBV>=M30, 1, 0);
			A30.Name="A30";
			FormulaData A35 = IF(OBV>=M35, 1, 0);
			A35.Name="A35";
			FormulaData A40 = IF(OBV>=M40, 1, 0);
			A40.Name="A40";
			FormulaData A45 = IF(OBV>=M45, 1, 0);
			A45.Name="A45";
			FormulaData A50 = IF(OBV>=M50, 1, 0);
			A50.Name="A50";

			// Ten 0-or-1 flags times 10 keep Total between 0 and 100 in steps of ten; seven flags
			// set give 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorRed");

			return new FormulaPackage(  new FormulaData[] { Event }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
