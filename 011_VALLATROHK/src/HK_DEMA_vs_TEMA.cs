/*
 * Plots a double and a triple EMA of the open–close midpoint, both over N1 bars, and shades
 * between them according to which one is higher.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_DEMA_vs_TEMA : FormulaBase {
		public double N1;

		public HK_DEMA_vs_TEMA() {
			this.AddParam("N1", "3", "0", "100", "");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			FormulaData ma1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N1);
			ma1.Name = "MA1";
			FormulaData ma2 = EMA(ma1, this.N1);
			ma2.Name = "MA2";
			ma2.SetAttrs("Width2,ColorBlue");
			// A third EMA pass over the same period; N1 is the only period in this formula.
			FormulaData ma3 = EMA(ma2, this.N1);
			ma3.Name = "MA3";
			ma3.SetAttrs("Width2,ColorRed");
			// Opposite conditions keep the two shades from overlapping on any bar.
			FormulaData fillUp = this.FILLRGN((ma2 > ma3), ma2, ma3);
			fillUp.SetAttrs("Brush#200000FF");
			FormulaData fillDown = this.FILLRGN((ma3 > ma2), ma3, ma2);
			fillDown.SetAttrs("Brush#20FF0000");
			return new FormulaPackage(new FormulaData[]{ma2, ma3, fillUp, fillDown});
		}

		public override string LongName {
			get {
				return "MA";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
	}


  }
