/*
 * Plots nine bands around a 60-bar moving average of each bar's mean price and tints the eight
 * zones between neighbouring bands. The spacing unit TR is a 60-bar moving average of 1.3 times
 * the 10-bar ATR. Each band sits a fixed multiple of TR above or below the centre, and Run returns
 * the lines top to bottom followed by the fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class ATR_Bands : FormulaBase
	{
		public ATR_Bands()
		{}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Mean of all four bar prices, e.g. O=10, H=12, L=8, C=10 gives 10.
			var price = (O + H + L + C) / 4;
			price.Name = "Price";

			var baseline = MA(price, 60);
			baseline.Name = "Base";

			var aatr = (FormulaData)1.3 * ATR(10);
			aatr.Name = "A";

			var trange = MA(aatr, 60);
			trange.Name = "TR";

			// Upper multiples are 6.85, 4.25, 2.618 and 1.618 of TR, mirrored below; with Base 100
			// and TR 2, UB4..UB1 are 113.7, 108.5, 105.236 and 103.236, and LB1 is 96.764.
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

			// Each fill spans two adjacent bands and repeats its inner edge as the condition
			// argument; the upper and lower zones at the same distance share a brush string, so
			// the shading is mirrored about Cen.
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

			// The nine lines come first, top to bottom, then the four upper and four lower fills;
			// Price, Base, A and TR are intermediates and are not output.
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
