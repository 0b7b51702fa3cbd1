/*
 * Plots a MACD built from price position. The 12- and 26-bar EMAs of the close are each placed
 * within the PERIODS-bar high-low range. Their difference times 100 is drawn together with a 9-bar
 * EMA signal. Fills show which line leads and whether both lines sit on one side of zero. The
 * oscillator's range over the prior PERIODS bars is then split at fixed fractions, and three of
 * those zones are shaded.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_ST_MACD : FormulaBase
	{
		public double PERIODS;

		public HK_ST_MACD()
		{
			AddParam("Periods", "50", "2", "1000", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData HP = HHV(H, PERIODS);
			HP.Name = "HP";
			FormulaData LP = LLV(L, PERIODS);
			LP.Name = "LP";

			FormulaData MA12 = EMA(C, 12.0);
			MA12.Name = "MA12";
			FormulaData MA26 = EMA(C, 26.0);
			MA26.Name = "MA26";

			// HP 110, LP 90, MA12 102 and MA26 100 give ST12 0.6, ST26 0.5 and STMACD 10.
			FormulaData ST12 = (MA12 - LP) / (HP - LP);
			ST12.Name = "ST12";
			FormulaData ST26 = (MA26 - LP) / (HP - LP);
			ST26.Name = "ST26";
			FormulaData STMACD = (ST12 - ST26) * 100.0;
			STMACD.Name = "STMACD";
			STMACD.SetAttrs("width2,ColorBlue");
			FormulaData Signal2 = EMA(STMACD, 9.0);
			Signal2.Name = "Signal";
			Signal2.SetAttrs("Width2,ColorRed");

			FormulaData color = FILLRGN((STMACD > Signal2), STMACD, Signal2);
			color.SetAttrs("Brush#800000FF");
			FormulaData color1 = FILLRGN((STMACD < Signal2), STMACD, Signal2);
			color1.SetAttrs("Brush#80FF0000");

			FormulaData MaxX = MAX(new FormulaData[] { STMACD, Signal2 });
			MaxX.Name = "MaxX";
			FormulaData MinX = MIN(new FormulaData[] { STMACD, Signal2 });
			MinX.Name = "MinX";

			// color2 fills only when both lines are above zero, and color3 only when both are
			// below.
			FormulaData color2 = FILLRGN((MinX > 0.0), MinX, 0.0);
			color2.SetAttrs("Brush#8000FF00");
			FormulaData color3 = FILLRGN((MaxX < 0.0), MaxX, 0.0);
			color3.SetAttrs("Brush#80FFB6C1");

			// The single element of a new double array is 0.0, so one horizontal line value of
			// zero is passed.
			SETHLINE(new double[1]);

			// REF by one bar leaves the current value out of the window, so STMACD can rise above
			// hl or drop below ll.
			FormulaData hl = HHV(REF(STMACD, 1.0), PERIODS);
			hl.Name = "hl";
			hl.SetAttrs("Width2,ColorBlack");
			FormulaData ll = LLV(REF(STMACD, 1.0), PERIODS);
			ll.Name = "ll";
			ll.SetAttrs("Width2,ColorBlack");

			FormulaData d = hl - ll;
			d.Name = "dist";
			// With hl 20 and ll -10, d is 30, giving hf 12.92, cfh 8.54, Mid 5, cfl 1.46 and lf
			// -2.92.
			FormulaData hf = hl - d * 0.236;
			hf.Name = "hf";
			FormulaData cfh = hl - d * 0.382;
			cfh.Name = "cfh";
			FormulaData mid = hl - d * 0.5;
			mid.Name = "Mid";
			mid.SetAttrs("Crossdot,ColorBlack");
			FormulaData cfl = hl - d * 0.618;
			cfl.Name = "cfl";
			FormulaData lf = hl - d * 0.764;
			lf.Name = "lf";

			// The constant 1.0 condition fills on every bar. hf, cfh, cfl and lf reach the output
			// only through these three fills.
			FormulaData y2 = FILLRGN(1.0, hl, hf);
			y2.SetAttrs("ExtendLR,Brush#30FFA500");
			FormulaData y3 = FILLRGN(1.0, cfh, cfl);
			y3.SetAttrs("ExtendLR,Brush#60B0C4DE");
			FormulaData y4 = FILLRGN(1.0, ll, lf);
			y4.SetAttrs("ExtendLR,Brush#30FFA500");

			return new FormulaPackage(new FormulaData[] {
				STMACD, Signal2, color, color1, color2, color3, hl, ll, mid, y2, y3, y4
			}, "");
		}

		public override string LongName
		{
			get { return "Osc"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
