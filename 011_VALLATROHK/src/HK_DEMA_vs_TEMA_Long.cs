/*
 * Marks bars where the double-smoothed midpoint average crosses above its own further EMA, with
 * every pass using the single period N1. Only the event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_DEMA_vs_TEMA_Long : FormulaBase {
		public double N1;

		public HK_DEMA_vs_TEMA_Long() {
			this.AddParam("N1", "3", "0", "100", "");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			FormulaData ma1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N1);
			ma1.Name = "MA1";
			FormulaData ma2 = EMA(ma1, this.N1);
			ma2.Name = "MA2";
			ma2.SetAttrs("Width2,ColorBlue");
			FormulaData ma3 = EMA(ma2, this.N1);
			ma3.Name = "MA3";
			ma3.SetAttrs("Width2,ColorRed");
			// ma3 is ma2 smoothed again, so the cross compares ma2 with a smoothed copy of itself
			// rather than with an average of a second period.
			FormulaData crossEvent = CROSSABOVE(ma2, ma3);
			crossEvent.Name = "Event";
			crossEvent.SetAttrs("width2,ColorGreen");
			return new FormulaPackage(new FormulaData[]{crossEvent});
		}

		public override string LongName {
			get {
				return "Event";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
	}


  }
