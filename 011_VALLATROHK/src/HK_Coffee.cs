/*
 * Scores where each close sits within a bar range that is widened to include the close N bars
 * back. The score runs from -1 at the low to +1 at the high. It is smoothed by a weighted average,
 * and that average is smoothed again by a simple average. Bands are set 1.3185 thirty-bar standard
 * deviations either side of a thirty-bar mean, and areas above and below zero are shaded.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
[UserCategory("HK")]
public class HK_Coffee : FormulaBase {
	public double N, N2, N3;

	public HK_Coffee() : base() {
		AddParam("N", "1", "1", "100");
		AddParam("N2", "4", "2", "100");
		AddParam("N3", "3", "2", "100");
	}

	public override string LongName {
		get { return ""; }
	}

	public override string Description {
		get { return ""; }
	}

	public override FormulaPackage Run(IDataProvider DP) {
		DataProvider = DP;
		FormulaData MaxHigh = MAX(REF(CLOSE,N),HIGH); MaxHigh.Name = "MaxHigh";
		FormulaData MinLow = MIN(REF(CLOSE,N),LOW); MinLow.Name = "MinLow";
		FormulaData Range = MaxHigh - MinLow; Range.Name = "Range";
		FormulaData Divisor = IF(Range == 0.0, 0.0001, Range); Divisor.Name = "Divisor";
		// Equivalent to (2C − MinLow − MaxHigh) / range. For example, low 10, high 14 and close 13
		// give (3 − 1) / 4 = 0.5.
		FormulaData Coffee = (CLOSE - MinLow - (MaxHigh - CLOSE)) / Divisor; Coffee.Name = "Coffee";
		FormulaData CAvg = WMA(Coffee, N2); CAvg.Name = "CAvg";  CAvg.SetAttrs("Width2");
		FormulaData BPerAvg = MA(CAvg, N3); BPerAvg.Name = "BPerAvg"; BPerAvg.SetAttrs("Width2,ColorBlue");
		FormulaData UZ = MA(CAvg, 30.0) + (1.3185  * STD(CAvg, 30.0)); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
		FormulaData LZ = MA(CAvg, 30.0) - (1.3185  * STD(CAvg, 30.0)); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");

		// Each fill shades the area between zero and CAvg. The first shades bars where CAvg is
		// above zero and the second where it is below.
		FormulaData CoffBull = FILLRGN(CAvg > 0, 0, CAvg); CoffBull.SetAttrs("Brush#50008000");
		FormulaData CoffBear = FILLRGN(CAvg < 0, 0, CAvg); CoffBear.SetAttrs("Brush#50800000");

		return new FormulaPackage(new FormulaData[] {CAvg, BPerAvg, UZ, LZ, CoffBull, CoffBear} , "");
	}
}
}
