/*
 * Scores how many of ten weighted moving averages of the C series are trending up, and flags the
 * bars where that score drops below its own three-bar average. The periods run from 6 to 60 in
 * steps of 6. Each period counts as long when its average's latest rise is more recent than its
 * latest fall. The summed, scaled score and its smoothing feed one crossing series, which is the
 * only result Run returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_WMA_6_Thru_60_XBS : FormulaBase
	{
	    public HK_Oracle_Bands_PS_WMA_6_Thru_60_XBS()
	    {
	    }

		public override FormulaPackage Run(IDataProvider DP)
		{
		    // This assignment has to come first, since every series built below reads its bars
		    // through DataProvider.
		    DataProvider = DP;

			// A5 is true where the 6-bar average beats its previous bar, and B5 where it trails
			// it, while an unchanged average sets neither.
			var A5=WMA(C, 6) > REF(WMA(C, 6), 1);
			A5.Name="A5";
			var B5=WMA(C, 6) < REF(WMA(C, 6), 1);
			B5.Name="B5";

			// Because A5 and B5 exclude each other on any bar, once both have occurred the counts
			// never tie and only one of Long5 or Short5 holds. A fall 1 bar ago and a rise 4 bars
			// ago gives 4 > 1, so Short5 holds.
			var Long5 =(BARSSINCE(A5) < BARSSINCE(B5));
			   Long5.Name="Long5";Long5.SetAttrs("ColorGreen");
			var Short5 =(BARSSINCE(A5) > BARSSINCE(B5));
			   Short5.Name="Short5";Short5.SetAttrs("ColorRed");


			// Later blocks repeat this pattern, but the period is 1.2 times the name's number, for
			// example 36 bars for the block suffixed 30.
			var A10=WMA(C, 12) > REF(WMA(C, 12), 1);
			A10.Name="A10";
			var B10=WMA(C, 12) < REF(WMA(C, 12), 1);
			B10.Name="B10";

			var Long10 =(BARSSINCE(A10) < BARSSINCE(B10));
			   Long10.Name="Long10";Long10.SetAttrs("ColorGreen");
			var Short10 =(BARSSINCE(A10) > BARSSINCE(B10));
			   Short10.Name="Short10";Short10.SetAttrs("ColorRed");

			var A15=WMA(C, 18) > REF(WMA(C, 18), 1);
			A15.Name="A15";
			var B15=WMA(C, 18) < REF(WMA(C, 18), 1);
			B15.Name="B15";

			var Long15 =(BARSSINCE(A15) < BARSSINCE(B15));
			   Long15.Name="Long15";Long15.SetAttrs("ColorGreen");
			var Short15 =(BARSSINCE(A15) > BARSSINCE(B15));
			   Short15.Name="Short15";Short15.SetAttrs("ColorRed");

			var A20=WMA(C, 24) > REF(WMA(C, 24), 1);
			A20.Name="A20";
			var B20=WMA(C, 24) < REF(WMA(C, 24), 1);
			B20.Name="B20";

			var Long20 =(BARSSINCE(A20) < BARSSINCE(B20));
			   Long20.Name="Long20";Long20.SetAttrs("ColorGreen");
			var Short20 =(BARSSINCE(A20) > BARSSINCE(B20));
			   Short20.Name="Short20";Short20.SetAttrs("ColorRed");

			var A25=WMA(C, 30) > REF(WMA(C, 30), 1);
			A25.Name="A25";
			var B25=WMA(C, 30) < REF(WMA(C, 30), 1);
			B25.Name="B25";

			var Long25 =(BARSSINCE(A25) < BARSSINCE(B25));
			   Long25.Name="Long25";Long25.SetAttrs("ColorGreen");
			var Short25 =(BARSSINCE(A25) > BARSSINCE(B25));
			   Short25.Name="Short25";Short25.SetAttrs("ColorRed");

			var A30=WMA(C, 36) > REF(WMA(C, 36), 1);
			A30.Name="A30";
			var B30=WMA(C, 36) < REF(WMA(C, 36), 1);
			B30.Name="B30";

			var Long30 =(BARSSINCE(A30) < BARSSINCE(B30));
			   Long30.Name="Long30";Long30.SetAttrs("ColorGreen");
			var Short30 =(BARSSINCE(A30) > BARSSINCE(B30));
			   Short30.Name="Short30";Short30.SetAttrs("ColorRed");

			var A35=WMA(C, 42) > REF(WMA(C, 42), 1);
			A35.Name="A35";
			var B35=WMA(C, 42) < REF(WMA(C, 42), 1);
			B35.Name="B35";

			var Long35 =(BARSSINCE(A35) < BARSSINCE(B35));
			   Long35.Name="Long35";Long35.SetAttrs("ColorGreen");
			var Short35 =(BARSSINCE(A35) > BARSSINCE(B35));
			   Short35.Name="Short35";Short35.SetAttrs("ColorRed");

			var A40=WMA(C, 48) > REF(WMA(C, 48), 1);
			A40.Name="A40";
			var B40=WMA(C, 48) < REF(WMA(C, 48), 1);
			B40.Name="B40";

			var Long40 =(BARSSINCE(A40) < BARSSINCE(B40));
			   Long40.Name="Long40";Long40.SetAttrs("ColorGreen");
			var Short40 =(BARSSINCE(A40) > BARSSINCE(B40));
			   Short40.Name="Short40";Short40.SetAttrs("ColorRed");

			var A45=WMA(C, 54) > REF(WMA(C, 54), 1);
			A45.Name="A45";
			var B45=WMA(C, 54) < REF(WMA(C, 54), 1);
			B45.Name="B45";

			var Long45 =(BARSSINCE(A45) < BARSSINCE(B45));
			   Long45.Name="Long45";Long45.SetAttrs("ColorGreen");
			var Short45 =(BARSSINCE(A45) > BARSSINCE(B45));
			   Short45.Name="Short45";Short45.SetAttrs("ColorRed");

			var A50=WMA(C, 60) > REF(WMA(C, 60), 1);
			A50.Name="A50";
			var B50=WMA(C, 60) < REF(WMA(C, 60), 1);
			B50.Name="B50";

			var Long50 =(BARSSINCE(A50) < BARSSINCE(B50));
			   Long50.Name="Long50";Long50.SetAttrs("ColorGreen");
			var Short50 =(BARSSINCE(A50) > BARSSINCE(B50));
			   Short50.Name="Short50";Short50.SetAttrs("ColorRed");

			// Each true Long flag is worth 10, so the score runs from 0 to 100.
			var Total=(Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
			   Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");

			// The three-bar simple average of the score, for example (60+70+80)/3 = 70.
			var TotalA=MA(Total,3);
			   TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");

			// Totals of 60, 70, 80, 50 put TotalA at 70 on the 80 bar and 66.7 on the 50 bar, so
			// Total moves from above to below the average and Event fires.
			var Event = CROSSBELOW(Total,TotalA);
				Event.Name="Event";
				Event.SetAttrs("ColorRed");
        
			// Only Event is handed back, so the other named series are not in the package.
			return new FormulaPackage(new FormulaData[] { 
			      Event}, "");
		}

		public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return ""; }
        }

	}
}
