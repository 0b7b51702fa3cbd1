/*
 * Draws a fast and a slow double-smoothed average of each bar's open–close midpoint, each one an
 * EMA of an EMA, using periods N1 and N2, and shades the gap between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")]

	public class HK_DEMA_X2 : FormulaBase {
		public double N1;
		public double N2;

		public HK_DEMA_X2() {
			this.AddParam("N1", "3", "0", "100", "");
			this.AddParam("N2", "9", "0", "100", "");
		}

		public override FormulaPackage Run(IDataProvider DP) {
			this.DataProvider = DP;
			// Open 10 and close 12 give a midpoint of 11.
			FormulaData ma1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N1);
			ma1.Name = "MA1";
			FormulaData ma2 = EMA(ma1, this.N1);
			ma2.Name = "MA2";
			ma2.SetAttrs("Width2,ColorBlue");
			FormulaData mab1 = EMA((this.OPEN + this.CLOSE) / 2d, this.N2);
			mab1.Name = "MAB1";
			FormulaData mab2 = EMA(mab1, this.N2);
			mab2.Name = "MAB2";
			mab2.SetAttrs("Width2,ColorRed");
			// The two fills use opposite conditions, so each bar takes at most one shade.
			FormulaData fillUp = this.FILLRGN((ma2 > mab2), ma2, mab2);
			fillUp.SetAttrs("Brush#200000FF");
			FormulaData fillDown = this.FILLRGN((mab2 > ma2), mab2, ma2);
			fillDown.SetAttrs("Brush#20FF0000");
			// ma1 and mab1 are intermediate steps and are left out of the package.
			return new FormulaPackage(new FormulaData[]{ma2, mab2, fillUp, fillDown});
		}

		public override string LongName {
			get {
				return "MA's";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
	}


  }
