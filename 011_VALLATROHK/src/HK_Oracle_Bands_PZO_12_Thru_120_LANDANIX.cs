/*
 * Scores trend agreement over ten horizons and marks bars where that score crosses above its own
 * short average. A signed close series feeds ten ratios, each a signed-close EMA over a close EMA,
 * with periods from 12 to 120 in steps of 12. Each ratio becomes a 0/1 flag for being
 * non-negative. The flags are summed and scaled into Total, which is compared with its 3-bar
 * moving average. Only the crossing series, Event, goes back to the caller, as the single entry of
 * the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PZO_12_Thru_120_LANDANIX : FormulaBase
	{
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// R keeps the close's size but takes the sign of the bar's move. It is positive when
			// the close rose from the prior bar, and negated otherwise, so an unchanged close also
			// counts as negative. For example, closes of 10 then 9 give R = -9.
			FormulaData R = IF((C > REF(C,1)),C,-C);
			R.Name = "R";

			// With positive prices this lies between -100 and 100, and its sign shows whether
			// rising closes outweigh falling ones in the 12-bar smoothing. Note that the suffixes
			// 5 to 50 label the periods 12 to 120.
			FormulaData PZO5 = 100 * (EMA(R,12) / EMA(C,12));
			PZO5.Name = "PZO5";

			FormulaData PZO10 = 100 * (EMA(R,24) / EMA(C,24));
			PZO10.Name = "PZO10";

			FormulaData PZO15 = 100 * (EMA(R,36) / EMA(C,36));
			PZO15.Name = "PZO15";

			FormulaData PZO20 = 100 * (EMA(R,48) / EMA(C,48));
			PZO20.Name = "PZO20";

			FormulaData PZO25 = 100 * (EMA(R,60) / EMA(C,60));
			PZO25.Name = "PZO25";

			FormulaData PZO30 = 100 * (EMA(R,72) / EMA(C,72));
			PZO30.Name = "PZO30";

			FormulaData PZO35 = 100 * (EMA(R,84) / EMA(C,84));
			PZO35.Name = "PZO35";

			FormulaData PZO40 = 100 * (EMA(R,96) / EMA(C,96));
			PZO40.Name = "PZO40";

			FormulaData PZO45 = 100 * (EMA(R,108) / EMA(C,108));
			PZO45.Name = "PZO45";

			FormulaData PZO50 = 100 * (EMA(R,120) / EMA(C,120));
			PZO50.Name = "PZO50";

			FormulaData width = 11;
			width.Name = "width";

			FormulaData lowest = 0;
			lowest.Name = "lowest";

			FormulaData highest = 110;
			highest.Name = "highest";

			FormulaData BandWidth = (highest - lowest ) / width;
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

			// Each A flag is 1 when its ratio is zero or above and 0 otherwise, so a ratio of
			// exactly 0 counts as agreeing.
			FormulaData A5 = IF(PZO5 >= 0, 1, 0);
			A5.Name = "A5";
	
			FormulaData A10 = IF(PZO10 >= 0, 1, 0);
			A10.Name = "A10";

			FormulaData A15 = IF(PZO15 >= 0, 1, 0);
			A15.Name = "A15";

			FormulaData A20 = IF(PZO20 >= 0, 1, 0);
			A20.Name = "A20";

			FormulaData A25 = IF(PZO25 >= 0, 1, 0);
			A25.Name = "A25";

			FormulaData A30 = IF(PZO30 >= 0, 1, 0);
			A30.Name = "A30";

			FormulaData A35 = IF(PZO35 >= 0, 1, 0);
			A35.Name = "A35";

			FormulaData A40 = IF(PZO40 >= 0, 1, 0);
			A40.Name = "A40";

			FormulaData A45 = IF(PZO45 >= 0, 1, 0);
			A45.Name = "A45";

			FormulaData A50 = IF(PZO50 >= 0, 1, 0);
			A50.Name = "A50";

			// Total is ten times the number of flags set, so it moves in steps of ten from 0 to
			// 100; for example, 7 horizons at or above zero give 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// TotalA smooths Total over 3 bars and is the line that Event compares Total against.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Event marks the bars where Total moves from at or below TotalA to above it.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");

			return new FormulaPackage(new FormulaData[] {Event},"");
		}
	}
}
