/*
 * Produces an upward-crossing event from ten volatility-change readings. The range HIGH - LOW is
 * smoothed with EMAs of periods 4, 8, up to 40. Each average is compared as a percentage with its
 * own value that many bars back. Each result becomes a 1 when zero or above, and the ten flags are
 * summed and scaled into a 0 to 100 score. The event fires when the score rises over its 3-bar
 * moving average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_4_Thru_40_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_4_Thru_40_LANDANIX()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider must be set before the series below are built, since they are computed
			// from its bars.
			this.DataProvider = DP;

            var X58 = EMA(HIGH - LOW, 4);
            X58.Name = "EC5";
			// Worked case: an average of 2.2 now against 2.0 four bars back gives (2.2 - 2.0) /
			// 2.0 * 100 = 10.
			var X57 = (X58 - REF(X58, 4)) / REF(X58, 4) * 100;
            X57.Name = "CV5";
            var X94 = EMA(HIGH - LOW, 8);
            X94.Name = "EC10";
            var X93 = (X94 - REF(X94, 8)) / REF(X94, 8) * 100;
            X93.Name = "CV10";
            var X97 = EMA(HIGH - LOW, 12);
            X97.Name = "EC15";
            var X96 = (X97 - REF(X97, 12)) / REF(X97, 12) * 100;
            X96.Name = "CV15";
			var X100 = EMA(HIGH - LOW, 16);
            X100.Name = "EC20";
            var X99 = (X100 - REF(X100, 16)) / REF(X100, 16) * 100;
            X99.Name = "CV20";
			var X103 = EMA(HIGH - LOW, 20);
            X103.Name = "EC25";
            var X104 = (X103 - REF(X103, 20)) / REF(X103, 20) * 100;
            X104.Name = "CV25";
            var X106 = EMA(HIGH - LOW, 24);
            X106.Name = "EC30";
            var X107 = (X106 - REF(X106, 24)) / REF(X106, 24) * 100;
            X107.Name = "CV30";
			var X109 = EMA(HIGH - LOW, 28);
            X109.Name = "EC35";
            var X110 = (X109 - REF(X109, 28)) / REF(X109, 28) * 100;
            X110.Name = "CV35";
			var X112 = EMA(HIGH - LOW, 32);
            X112.Name = "EC40";
            var X113 = (X112 - REF(X112, 32)) / REF(X112, 32) * 100;
            X113.Name = "CV40";
            var X115 = EMA(HIGH - LOW, 36);
            X115.Name = "EC45";
            var X116 = (X115 - REF(X115, 36)) / REF(X115, 36) * 100;
            X116.Name = "CV45";
			var X118 = EMA(HIGH - LOW, 40);
            X118.Name = "EC50";
            var X119 = (X118 - REF(X118, 40)) / REF(X118, 40) * 100;
            X119.Name = "CV50";
			// The comparison is >= 0, so an unchanged average still adds to the score.
			var X59 = IF(X57 >= 0, 1, 0);
            X59.Name = "A5";
            var X95 = IF(X93 >= 0, 1, 0);
            X95.Name = "A10";
			var X98 = IF(X96 >= 0, 1, 0);
            X98.Name = "A15";
            var X101 = IF(X99 >= 0, 1, 0);
            X101.Name = "A20";
			var X105 = IF(X104 >= 0, 1, 0);
            X105.Name = "A25";
            var X108 = IF(X107 >= 0, 1, 0);
            X108.Name = "A30";
			var X111 = IF(X110 >= 0, 1, 0);
            X111.Name = "A35";
            var X114 = IF(X113 >= 0, 1, 0);
            X114.Name = "A40";
			var X117 = IF(X116 >= 0, 1, 0);
            X117.Name = "A45";
            var X120 = IF(X119 >= 0, 1, 0);
            X120.Name = "A50";
			// Each flag is worth 10 points, so the score moves in steps of 10; four positive
			// readings give 40.
			var X136 = (X59 + X95 + X98 + X101 + X105 + X108 + X111 + X114 + X117 + X120) * 10;
            X136.Name = "Total";
            X136.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of the score, used as the trigger line for the crossing
            // below.
            var X137 = MA(X136, 3);
            X137.Name = "TotalA";
            X137.SetAttrs("Width2,ColorRed");
            // Fires when Total moves from under TotalA to over it. For example, Totals 50, 40, 30
            // give a mean of 40 with Total under it; a next Total of 70 gives a mean of about 46.7
            // with Total over it.
            var SignalChart = CROSSABOVE(X136, X137);
            SignalChart.Name = "Event";
            SignalChart.SetAttrs("ColorGreen");
            
            // The package holds just the event series, plotted green.
            return new FormulaPackage(new FormulaData[] { SignalChart });	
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
