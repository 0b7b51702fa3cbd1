/*
 * Turns one price feed into a single event series built from ten Chaikin-style volatility
 * readings. For each period from 3 to 30 in steps of 3, it smooths the bar range HIGH - LOW with
 * an EMA. It then takes the percent change of that average against its own value the same number
 * of bars back. Each change becomes a 1/0 flag, the flags are summed into a score, and the event
 * marks where that score falls under its 3-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_3_Thru_30_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_3_Thru_30_XBS()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series expression, so that HIGH, LOW and the functions below
			// work on the caller's data.
			this.DataProvider = DP;

            // Each smoothing period is also used as the look-back in the next line, so longer
            // averages are compared over longer spans.
            var X58 = EMA(HIGH - LOW, 3);
            X58.Name = "EC5";
			var X57 = (X58 - REF(X58, 3)) / REF(X58, 3) * 100; //这个公式=(EC5-REF(EC5,3))/REF(EC5,3)*100
            X57.Name = "CV5";
            var X94 = EMA(HIGH - LOW, 6);
            X94.Name = "EC10";
            var X93 = (X94 - REF(X94, 6)) / REF(X94, 6) * 100;
            X93.Name = "CV10";
            var X97 = EMA(HIGH - LOW, 9);
            X97.Name = "EC15";
            var X96 = (X97 - REF(X97, 9)) / REF(X97, 9) * 100;
            X96.Name = "CV15";
			var X100 = EMA(HIGH - LOW, 12);
            X100.Name = "EC20";
            var X99 = (X100 - REF(X100, 12)) / REF(X100, 12) * 100;
            X99.Name = "CV20";
			var X103 = EMA(HIGH - LOW, 15);
            X103.Name = "EC25";
            var X104 = (X103 - REF(X103, 15)) / REF(X103, 15) * 100;
            X104.Name = "CV25";
            var X106 = EMA(HIGH - LOW, 18);
            X106.Name = "EC30";
            var X107 = (X106 - REF(X106, 18)) / REF(X106, 18) * 100;
            X107.Name = "CV30";
			var X109 = EMA(HIGH - LOW, 21);
            X109.Name = "EC35";
            var X110 = (X109 - REF(X109, 21)) / REF(X109, 21) * 100;
            X110.Name = "CV35";
			var X112 = EMA(HIGH - LOW, 24);
            X112.Name = "EC40";
            var X113 = (X112 - REF(X112, 24)) / REF(X112, 24) * 100;
            X113.Name = "CV40";
            var X115 = EMA(HIGH - LOW, 27);
            X115.Name = "EC45";
            var X116 = (X115 - REF(X115, 27)) / REF(X115, 27) * 100;
            X116.Name = "CV45";
			var X118 = EMA(HIGH - LOW, 30);
            X118.Name = "EC50";
            var X119 = (X118 - REF(X118, 30)) / REF(X118, 30) * 100;
            X119.Name = "CV50";
			// A change of exactly zero counts as 1, so flat volatility scores the same as rising
			// volatility.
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
			// Ten flags times 10 gives a score from 0 to 100 in steps of 10; seven non-negative
			// readings give 70.
			var X136 = (X59 + X95 + X98 + X101 + X105 + X108 + X111 + X114 + X117 + X120) * 10;
            X136.Name = "Total";
            X136.SetAttrs("Width2,ColorBlack");
            var X137 = MA(X136, 3);
            X137.Name = "TotalA";
            X137.SetAttrs("Width2,ColorRed");
            // Marks the bar where Total drops under TotalA. For example, Total 70, 80, 90 gives a
            // mean of 80 with Total above it; a next Total of 50 gives a mean of about 73.3 with
            // Total below it.
            var SignalChart = CROSSBELOW(X136, X137);
            SignalChart.Name = "Event";
            SignalChart.SetAttrs("ColorRed");
            
            // Only the crossing series is returned; Total and TotalA are styled but serve as its
            // inputs.
            return new FormulaPackage(new FormulaData[] { SignalChart });	
		}

		/// <summary>
		/// Display name shown for the indicator; the description below is left empty.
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
