/*
 * Flags the bars where a breadth count of ten close-based RSI readings, with periods 5 through 50
 * in steps of 5, crosses below the fixed level 50. Each RSI series becomes a 0/1 vote for being at
 * or above 50. The votes are summed and scaled by 10 into Total, and a cross-below test against 50
 * gives Event, the single series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_5_Thru_50_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_RSI_5_Thru_50_XB50() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Every RSI is taken over closing prices, so the ten votes compare the same closes
			// across lookbacks from 5 to 50 bars.
			FormulaData PlotRSI5 = RSI(CLOSE,5);
			PlotRSI5.Name="PlotRSI5";
			FormulaData PlotRSI10 = RSI(CLOSE,10);
			PlotRSI10.Name="PlotRSI10";
			FormulaData PlotRSI15 = RSI(CLOSE,15);
			PlotRSI15.Name="PlotRSI15";
			FormulaData PlotRSI20 = RSI(CLOSE,20);
			PlotRSI20.Name="PlotRSI20";
			FormulaData PlotRSI25 = RSI(CLOSE,25);
			PlotRSI25.Name="PlotRSI25";
			FormulaData PlotRSI30 = RSI(CLOSE,30);
			PlotRSI30.Name="PlotRSI30";
			FormulaData PlotRSI35 = RSI(CLOSE,35);
			PlotRSI35.Name="PlotRSI35";
			FormulaData PlotRSI40 = RSI(CLOSE,40);
			PlotRSI40.Name="PlotRSI40";
			FormulaData PlotRSI45 = RSI(CLOSE,45);
			PlotRSI45.Name="PlotRSI45";
			FormulaData PlotRSI50 = RSI(CLOSE,50);
			PlotRSI50.Name="PlotRSI50";
			// A reading of exactly 50 votes 1, because the test is >= rather than >.
			FormulaData A5 = IF(PlotRSI5>=50,1,0);
			A5.Name="A5";
			FormulaData A10 = IF(PlotRSI10>=50,1,0);
			A10.Name="A10";
			FormulaData A15 = IF(PlotRSI15>=50,1,0);
			A15.Name="A15";
			FormulaData A20 = IF(PlotRSI20>=50,1,0);
			A20.Name="A20";
			FormulaData A25 = IF(PlotRSI25>=50,1,0);
			A25.Name="A25";
			FormulaData A30 = IF(PlotRSI30>=50,1,0);
			A30.Name="A30";
			FormulaData A35 = IF(PlotRSI35>=50,1,0);
			A35.Name="A35";
			FormulaData A40 = IF(PlotRSI40>=50,1,0);
			A40.Name="A40";
			FormulaData A45 = IF(PlotRSI45>=50,1,0);
			A45.Name="A45";
			FormulaData A50 = IF(PlotRSI50>=50,1,0);
			A50.Name="A50";
			// Total is always a multiple of 10 from 0 to 100. For example, seven votes of 1 and
			// three of 0 give 7*10 = 70.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total,3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Example: Total at 60 on one bar and 40 on the next, after two votes turn to 0,
			// passes under 50 and marks the second bar.
			FormulaData Event = CROSSBELOW(Total,50);
			Event.Name="Event";
			Event.SetAttrs("ColorRed");

			return new FormulaPackage(new FormulaData[]{Event},"");
		}

		public override string LongName { get { return "Event"; } }

		public override string Description { get { return ""; } }

	}
}
