/*
 * Plots three price midlines with their 1-, 2- and 3-bar lags: the high-low midpoint in green, the
 * OHLC average in red and the open-close midpoint in blue. These are the same series and lags that
 * the Long and Short conditions in the other formulas compare.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
	public class HK_TASC_Sys_Dev_w_AI_MA:FormulaBase
	{
		public HK_TASC_Sys_Dev_w_AI_MA():base()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var medp = (H+L)/2;
			medp.Name = "medp";
			medp.SetAttrs("Width2,ColorGreen");

			var avgp = (O+H+L+C)/4;
			avgp.Name = "avgp";
			avgp.SetAttrs("Width2,ColorRed");

			var medbp = (O+C)/2;
			medbp.Name = "medbp";
			medbp.SetAttrs("Width2,ColorBlue");

			// Each lagged copy keeps its line's colour and widens by one per bar of lag, from
			// width 3 one bar back to width 5 three bars back, so lags can be told apart on the
			// chart.
			var medpR1 = REF(medp,1);
			medpR1.Name = "medpR1";
			medpR1.SetAttrs("Width3,ColorGreen");

			var avgpR1 = REF(avgp,1);
			avgpR1.Name = "avgpR1";
			avgpR1.SetAttrs("Width3,ColorRed");

			var medbpR1 = REF(medbp,1);
			medbpR1.Name = "medbpR1";
			medbpR1.SetAttrs("Width3,ColorBlue");

			var medpR2 = REF(medp,2);
			medpR2.Name = "medpR2";
			medpR2.SetAttrs("Width4,ColorGreen");

			var avgpR2 = REF(avgp,2);
			avgpR2.Name = "avgpR2";
			avgpR2.SetAttrs("Width4,ColorRed");

			var medbpR2 = REF(medbp,2);
			medbpR2.Name = "medbpR2";
			medbpR2.SetAttrs("Width4,ColorBlue");

			var medpR3 = REF(medp,3);
			medpR3.Name = "medpR3";
			medpR3.SetAttrs("Width5,ColorGreen");

			var avgpR3 = REF(avgp,3);
			avgpR3.Name = "avgpR3";
			avgpR3.SetAttrs("Width5,ColorRed");

			var medbpR3 = REF(medbp,3);
			medbpR3.Name = "medbpR3";
			medbpR3.SetAttrs("Width5,ColorBlue");


			// All twelve series are returned in groups: the base lines, then lag 1, lag 2 and lag
			// 3, each group ordered medp, avgp, medbp.
			return new FormulaPackage(new FormulaData[] { medp, avgp, medbp, medpR1, avgpR1, medbpR1, medpR2, avgpR2, medbpR2, medpR3, avgpR3, medbpR3 });
		}

		public override string LongName
		{
			get { return "MA's"; }
		}

		public override string Description
		{
			get { return ""; }
		}

	}
}
