/*
 * Builds a ladder of fifteen lines from the average of each bar's open and close. The square root
 * of that average is moved up and down in steps of 0.125, and each result is squared back to price
 * scale. Each line is then moved back N bars with REF and smoothed with an N1-bar MA. UZ7 to UZ1
 * lie above MZ and LZ1 to LZ7 below, coloured alternately violet and gold.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_SQRT_Zones_OC : FormulaBase
	{
		public double N;
		public double N1;

		public HK_SQRT_Zones_OC()
		{
			AddParam("N", "1", "1", "100", "", FormulaParamType.Integer);
			AddParam("N1", "10", "2", "100", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData PRC = (O + C) / 2.0;
			PRC.Name = "PRC";
			// Open 80 and close 82 give PRC 81 and root 9. Before smoothing, UZ7 is 9.875 squared
			// = 97.515625 and LZ7 is 8.125 squared = 66.015625. That puts the top band 16.5 above
			// PRC and the bottom band 15 below it.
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

			// With no offset, POW(SQRT(PRC), 2) is PRC, so MZ is the shifted and averaged
			// open-close midpoint.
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
			// If the root of PRC is under 0.875, this difference is negative and the square turns
			// it back up, so the lowest bands no longer stay in order.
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
