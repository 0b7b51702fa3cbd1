/*
 * Draws fifteen bands around the bar midpoint, (high + low) / 2, spaced evenly in square-root
 * space. Each band is SQRT(PRC) plus or minus a multiple of 0.125, squared back to price scale.
 * The result is shifted back N bars by REF and then averaged over N1 bars by MA. Seven bands sit
 * above the midline MZ and seven below, and their colours alternate outward from the centre.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_SQRT_Zones : FormulaBase
	{
		public double N;
		public double N1;

		public HK_SQRT_Zones()
		{
			AddParam("N", "1", "1", "100", "", FormulaParamType.Integer);
			AddParam("N1", "10", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData PRC = (H + L) / 2.0;
			PRC.Name = "PRC";
			// With PRC = 100 the root is 10, so before REF and MA, UZ7 is 10.875 squared =
			// 118.265625 and UZ1 is 10.125 squared = 102.515625. A fixed step in the root gives
			// price gaps that widen as price rises.
			FormulaData UZ7 = MA(REF(POW(SQRT(PRC) + 0.875, 2.0), N), N1);
			UZ7.Name = "UZ7";
			UZ7.SetAttrs("ColorViolet");
			FormulaData UZ6 = MA(REF(POW(SQRT(PRC) + 0.75, 2.0), N), N1);
			UZ6.Name = "UZ6";
			UZ6.SetAttrs("ColorGold");
			FormulaData UZ5 = MA(REF(POW(SQRT(PRC) + 0.625, 2.0), N), N1);
			UZ5.Name = "UZ5";
			UZ5.SetAttrs("ColorViolet");
			FormulaData UZ4 = MA(REF(POW(SQRT(PRC) + 0.5, 2.0), N), N1);
			UZ4.Name = "UZ4";
			UZ4.SetAttrs("ColorGold");
			FormulaData UZ3 = MA(REF(POW(SQRT(PRC) + 0.375, 2.0), N), N1);
			UZ3.Name = "UZ3";
			UZ3.SetAttrs("ColorViolet");
			FormulaData UZ2 = MA(REF(POW(SQRT(PRC) + 0.25, 2.0), N), N1);
			UZ2.Name = "UZ2";
			UZ2.SetAttrs("ColorGold");
			FormulaData UZ1 = MA(REF(POW(SQRT(PRC) + 0.125, 2.0), N), N1);
			UZ1.Name = "UZ1";
			UZ1.SetAttrs("ColorViolet");

			// Squaring the root gives back PRC itself, so MZ is just the shifted, averaged
			// midpoint.
			FormulaData MZ = MA(REF(POW(SQRT(PRC), 2.0), N), N1);
			MZ.Name = "MZ";
			MZ.SetAttrs("ColorBlack");

			FormulaData LZ1 = MA(REF(POW((SQRT(PRC) - 0.125), 2.0), N), N1);
			LZ1.Name = "LZ1";
			LZ1.SetAttrs("ColorViolet");
			FormulaData LZ2 = MA(REF(POW((SQRT(PRC) - 0.25), 2.0), N), N1);
			LZ2.Name = "LZ2";
			LZ2.SetAttrs("ColorGold");
			FormulaData LZ3 = MA(REF(POW((SQRT(PRC) - 0.375), 2.0), N), N1);
			LZ3.Name = "LZ3";
			LZ3.SetAttrs("ColorViolet");
			FormulaData LZ4 = MA(REF(POW((SQRT(PRC) - 0.5), 2.0), N), N1);
			LZ4.Name = "LZ4";
			LZ4.SetAttrs("ColorGold");
			FormulaData LZ5 = MA(REF(POW((SQRT(PRC) - 0.625), 2.0), N), N1);
			LZ5.Name = "LZ5";
			LZ5.SetAttrs("ColorViolet");
			FormulaData LZ6 = MA(REF(POW((SQRT(PRC) - 0.75), 2.0), N), N1);
			LZ6.Name = "LZ6";
			LZ6.SetAttrs("ColorGold");
			// When SQRT(PRC) is below 0.875 this difference is negative, and squaring flips it
			// upward. At PRC = 0.25 the root is 0.5, so LZ7 is 0.140625 while LZ4 is 0.
			FormulaData LZ7 = MA(REF(POW((SQRT(PRC) - 0.875), 2.0), N), N1);
			LZ7.Name = "LZ7";
			LZ7.SetAttrs("ColorViolet");

			return new FormulaPackage(new FormulaData[] { UZ7, UZ6, UZ5, UZ4, UZ3, UZ2, UZ1, MZ, LZ1, LZ2, LZ3, LZ4, LZ5, LZ6, LZ7 }, "");
		}

		public override string LongName
		{
			get { return "Zones"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
