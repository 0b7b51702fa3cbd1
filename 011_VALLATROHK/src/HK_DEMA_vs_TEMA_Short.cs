/*
 * Marks bars where the double EMA of the open–close midpoint crosses below its triple EMA, with
 * every pass over N1 bars, and returns that event alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_DEMA_vs_TEMA_Short : FormulaBase {
		public double N1;

		public HK_DEMA_vs_TEMA_Short() {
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
			// Both inputs come from one chain of EMA passes over N1, so N1 alone shifts where this
			// event fires.
			FormulaData crossEvent = CROSSBELOW(ma2, ma3);
			crossEvent.Name = "Event";
			crossEvent.SetAttrs("width2,ColorRed");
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
