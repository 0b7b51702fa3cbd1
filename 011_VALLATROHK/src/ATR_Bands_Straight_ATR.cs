/*
 * Plots nine bands and tints the eight zones between neighbours, using integer multiples of a
 * smoothed ATR. The centre is a 60-bar moving average of the open–close midpoint, and the spacing
 * unit TR is a 60-bar moving average of the unscaled 10-bar ATR. Each band sits 1, 2, 4 or 6 units
 * above or below the centre, and Run returns the lines top to bottom followed by the fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class ATR_Bands_Straight_ATR : FormulaBase
	{
		public ATR_Bands_Straight_ATR()
		{}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Midpoint of open and close only; e.g. O=20, C=22 gives 21 whatever the high and low
			// are.
			var price = (O + C) /2;

			price.Name = "Price";

			var baseline = MA(price, 60);

			baseline.Name = "Base";

			// No scaling factor here, so one TR equals the 60-bar average of the 10-bar ATR
			// itself.
			var aatr = ATR(10);

			aatr.Name = "A";

			var trange = MA(aatr, 60);

			trange.Name = "TR";

			// With Base 100 and TR 2: UB4 112, UB3 108, UB2 104, UB1 102, and LB1 to LB4 are 98,
			// 96, 92 and 88.
			var ub4 = baseline + ((FormulaData)6 * trange);
			ub4.Name = "UB4";
			ub4.SetAttrs("crossdot,colorViolet");
			SETTEXTVISIBLE(false);
			var ub3 = baseline + ((FormulaData)4 * trange);
			ub3.Name = "UB3";
			ub3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var ub2 = baseline + ((FormulaData)2 * trange);
			ub2.Name = "UB2";
			ub2.SetAttrs("crossdot,ColorViolet");
			SETTEXTVISIBLE(false);
			var ub1 = baseline + trange;
			ub1.Name = "UB1";
			ub1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var cen = baseline.Clone();
			cen.Name = "Cen";
			cen.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(false);
			var lb1 = baseline - trange;
			lb1.Name = "LB1";
			lb1.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var lb2 = baseline - ((FormulaData)2 * trange);
			lb2.Name = "LB2";
			lb2.SetAttrs("crossdot,ColorViolet");
			SETTEXTVISIBLE(false);
			var lb3 = baseline - ((FormulaData)4 * trange);
			lb3.Name = "LB3";
			lb3.SetAttrs("ColorOrange");
			SETTEXTVISIBLE(false);
			var lb4 = baseline - ((FormulaData)6 * trange);
			lb4.Name = "LB4";
			lb4.SetAttrs("Crossdot,ColorViolet");
			SETTEXTVISIBLE(false);

			// Each fill spans two adjacent bands with the inner edge repeated as the condition
			// argument; matching upper and lower zones share a brush string so the tint is
			// mirrored.
			var PlotUp1 = FILLRGN(cen, cen, ub1);
			PlotUp1.Name = "PlotUp1";
			PlotUp1.SetAttrs("ExtendLR,Brush#3098FB98");
			var PlotUp2 = FILLRGN(ub1, ub1, ub2);
			PlotUp2.Name = "PlotUp2";
			PlotUp2.SetAttrs("ExtendLR,Brush#30FA8072");
			var PlotUp3 = FILLRGN(ub2, ub2, ub3);
			PlotUp3.Name = "PlotUp3";
			PlotUp3.SetAttrs("ExtendLR,Brush#30EEE8AA");
			var PlotUp4 = FILLRGN(ub3, ub3, ub4);
			PlotUp4.Name = "PlotUp4";
			PlotUp4.SetAttrs("ExtendLR,Brush#3087CEFA");
			var PlotDn1 = FILLRGN(cen, cen, lb1);
			PlotDn1.Name = "PlotDn1";
			PlotDn1.SetAttrs("ExtendLR,Brush#3098FB98");
			var PlotDn2 = FILLRGN(lb1, lb1, lb2);
			PlotDn2.Name = "PlotDn2";
			PlotDn2.SetAttrs("ExtendLR,Brush#30FA8072");
			var PlotDn3 = FILLRGN(lb2, lb2, lb3);
			PlotDn3.Name = "PlotDn3";
			PlotDn3.SetAttrs("ExtendLR,Brush#30EEE8AA");
			var PlotDn4 = FILLRGN(lb3, lb3, lb4);
			PlotDn4.Name = "PlotDn4";
			PlotDn4.SetAttrs("ExtendLR,Brush#3087CEFA");

			return new FormulaPackage(new FormulaData[]{ub4, ub3, ub2, ub1, cen, lb1, lb2, lb3, lb4, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotDn1, PlotDn2, PlotDn3, PlotDn4});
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
