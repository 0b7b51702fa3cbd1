/*
 * Plots nine bands around a 60-bar moving average of each bar's mean of open, high, low and close,
 * as lines only with no filled zones. The spacing unit TR is a 60-bar moving average of 1.3 times
 * the 10-bar ATR, and the bands sit at plus and minus 1.618, 2.618, 4.25 and 6.85 units from the
 * centre.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class ATR_Bands_No_Tinting : FormulaBase
	{
		public ATR_Bands_No_Tinting()
		{}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			var price = (O + H + L + C) / 4;
			price.Name = "Price";

			var baseline = MA(price, 60);
			baseline.Name = "Base";

			var aatr = (FormulaData)1.3 * ATR(10);
			aatr.Name = "A";

			var trange = MA(aatr, 60);
			trange.Name = "TR";

			// Example: Base 100 and TR 2 put UB4 at 100 + 6.85 × 2 = 113.7 and LB4 at 86.3, while
			// the inner pair UB1 and LB1 sits at 103.236 and 96.764.
			var ub4 = baseline + ((FormulaData)(double)6.85 * trange);
			ub4.Name = "UB4";
			ub4.SetAttrs("crossdot,colorViolet");
			SETTEXTVISIBLE(false);
			var ub3 = baseline + ((FormulaData)(double)4.25 * trange);
			ub3.Name = "UB3";
			ub3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var ub2 = baseline + ((FormulaData)(double)2.618 * trange);
			ub2.Name = "UB2";
			ub2.SetAttrs("crossdot,ColorViolet");
			SETTEXTVISIBLE(false);
			var ub1 = baseline + ((FormulaData)(double)1.618 * trange);
			ub1.Name = "UB1";
			ub1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var cen = baseline.Clone();
			cen.Name = "Cen";
			cen.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(false);
			var lb1 = baseline - ((FormulaData)(double)1.618 * trange);
			lb1.Name = "LB1";
			lb1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var lb2 = baseline - ((FormulaData)(double)2.618 * trange);
			lb2.Name = "LB2";
			lb2.SetAttrs("crossdot,ColorViolet");
			SETTEXTVISIBLE(false);
			var lb3 = baseline - ((FormulaData)(double)4.25 * trange);
			lb3.Name = "LB3";
			lb3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var lb4 = baseline - ((FormulaData)(double)6.85 * trange);
			lb4.Name = "LB4";
			lb4.SetAttrs("Crossdot,ColorViolet");
			SETTEXTVISIBLE(false);


			// Only the nine band lines are output, ordered top to bottom; Price, Base, A and TR
			// stay internal.
			return new FormulaPackage(new FormulaData[]{ub4, ub3, ub2, ub1, cen, lb1, lb2, lb3, lb4});

		}
        public override string LongName
        {
            get
            {
                return "Bands";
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
