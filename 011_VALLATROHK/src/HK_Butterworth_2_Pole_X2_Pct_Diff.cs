/*
 * Plots the ratio of a fast to a slow Butterworth filter of the open-close midpoint, together with
 * a smoothed copy, 34-bar bands and four shaded regions. Run builds both filters, divides them and
 * smooths the quotient with length N3. The bands come from the unsmoothed ratio, and the fills lie
 * between ratio and smoothing and between those lines and the level 1.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Butterworth_2_Pole_X2_Pct_Diff : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;

		public HK_Butterworth_2_Pole_X2_Pct_Diff()
		{
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
			AddParam("N2", "60", "0", "100", "", FormulaParamType.Integer);
			AddParam("N3", "2", "0", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData a1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / (FormulaData)2d), this.N1);
			a1.Name = "A1";
			a1.SetAttrs("width2,ColorCyan");
			FormulaData a2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / (FormulaData)2d), this.N2);
			a2.Name = "A2";
			a2.SetAttrs("width2,ColorMagenta");
			// Above 1 while the fast filter is above the slow one: 102 over 100 gives 1.02, about
			// 2 percent.
			FormulaData b = (a1 / a2);
			b.Name = "B";
			b.SetAttrs("Width2,ColorBlue");
			FormulaData b2 = BUTTERWORTHFILTER_2POLE(b, this.N3);
			b2.Name = "B2";
			b2.SetAttrs("width2,ColorRed");
			FormulaData highline = (MA(b, 34d) + ((FormulaData)1.3185d * STD(b, 34d)));
			highline.Name = "UpperZone";
			highline.SetAttrs("width2,colorBlack");
			FormulaData lowline = (MA(b, 34d) - ((FormulaData)1.3185d * STD(b, 34d)));
			lowline.Name = "LowerZone";
			lowline.SetAttrs("width2,colorBlack");
			// The lower and upper of the two ratio lines bound the fills against the level 1
			// further down.
			FormulaData bmin = MIN(new FormulaData[]
			{
				b,
				b2
			});
			bmin.Name = "BMin";
			FormulaData bmax = MAX(new FormulaData[]
			{
				b,
				b2
			});
			bmax.Name = "BMax";
			// Strict less-than here and at-or-above in the next fill split every bar between the
			// two, so ties land in the second.
			FormulaData redfill = FILLRGN((b < b2), b, b2);
			redfill.SetAttrs("Brush#80FF0000");
			FormulaData greenfill = FILLRGN((b >= b2), b, b2);
			greenfill.SetAttrs("Brush#800000FF");
			// While the ratio is at or above 1, shades from 1 to the lower of ratio and smoothing;
			// below 1, the next fill shades from 1 to the higher of the two.
			FormulaData redfill2 = FILLRGN((b >= (FormulaData)1d), bmin, (FormulaData)1d);
			redfill2.SetAttrs("Brush#5000FFFF");
			FormulaData greenfill2 = FILLRGN((b < (FormulaData)1d), bmax, (FormulaData)1d);
			greenfill2.SetAttrs("Brush#50FF00FF");
			return new FormulaPackage(new FormulaData[]
			{
				b,
				b2,
				highline,
				lowline,
				redfill,
				greenfill,
				redfill2,
				greenfill2
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "";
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
