/*
 * Marks bars where the difference between fast (N1) and slow (N2) double-smoothed open–close
 * midpoint averages crosses below its SN-bar MA. The returned package holds only this event
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_DEMA_X2_Osc_w_Hist_Short_Entry_Signal : FormulaBase {
		public double N1;
		public double N2;
		public double SN;

		public HK_DEMA_X2_Osc_w_Hist_Short_Entry_Signal() {
			this.AddParam("N1", "3", "0", "100", "");
			this.AddParam("N2", "9", "0", "100", "");
			this.AddParam("SN", "3", "0", "100", "");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			FormulaData ma1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N1);
			ma1.Name = "MA1";
			FormulaData ma2 = EMA(ma1, this.N1);
			ma2.Name = "MA2";
			FormulaData mab1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N2);
			mab1.Name = "MAB1";
			FormulaData mab2 = EMA(mab1, this.N2);
			mab2.Name = "MAB2";
			FormulaData dif = (ma2 - mab2) * 100d / 100d;
			dif.Name = "Dif";
			dif.SetAttrs("Width2,ColorBlue");
			// SN sets how many bars of dif the MA spans.
			FormulaData signalLine = MA(dif, SN);
			signalLine.Name = "SL";
			signalLine.SetAttrs("Width2,ColorRed");
			FormulaData hist = dif - signalLine;
			hist.Name = "Hist";
			hist.SetAttrs("Width2,ColorBlack");
			// Uses the same pair as the upward case, but with CROSSBELOW, and it is colored red
			// instead of green.
			FormulaData crossEvent = CROSSBELOW(dif, signalLine);
			crossEvent.Name = "Event";
			crossEvent.SetAttrs("Width2,ColorRed");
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
