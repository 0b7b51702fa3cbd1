/*
 * Builds a 0/1 event series from a volume-weighted close-change series A. Ten EMAs of A, with
 * periods 11 through 110 in steps of 11, each become a flag that is 1 when the EMA is
 * non-negative, and the flags are summed and scaled into a score Total. Total is smoothed by a
 * 3-bar average, and Run returns one series: Total crossing below that average. Eleven band levels
 * are also derived from fixed constants, but they are not part of the package Run returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_11_Thru_110_XBS : FormulaBase
	{
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored on the base before base.H, base.L, base.C and base.V are read
			// further down.
			base.DataProvider = DP;
			FormulaData fD = 11;
			fD.Name = "width";
			FormulaData fD2 = 0;
			fD2.Name = "lowest";
			FormulaData fD3 = 110;
			fD3.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10. Each band
			// subtracts it once more, so band1 is 100, band2 is 90, and so on down to band11 at 0.
			FormulaData fD4 = (fD3 - fD2) / fD;
			fD4.Name = "BandWidth";
			FormulaData fD5 = fD3 - fD4;
			fD5.Name = "band1";
			fD5.SetAttrs("Width2,ColorBlack");
			FormulaData fD6 = fD5 - fD4;
			fD6.Name = "band2";
			fD6.SetAttrs("Width2,ColorBlack");
			FormulaData fD7 = fD6 - fD4;
			fD7.Name = "band3";
			fD7.SetAttrs("Width2,ColorBlack");
			FormulaData fD8 = fD7 - fD4;
			fD8.Name = "band4";
			fD8.SetAttrs("Width2,ColorBlack");
			FormulaData fD9 = fD8 - fD4;
			fD9.Name = "band5";
			fD9.SetAttrs("Width2,ColorBlack");
			FormulaData fD10 = fD9 - fD4;
			fD10.Name = "band6";
			fD10.SetAttrs("Width2,ColorBlack");
			FormulaData fD11 = fD10 - fD4;
			fD11.Name = "band7";
			fD11.SetAttrs("Width2,ColorBlack");
			FormulaData fD12 = fD11 - fD4;
			fD12.Name = "band8";
			fD12.SetAttrs("Width2,ColorBlack");
			FormulaData fD13 = fD12 - fD4;
			fD13.Name = "band9";
			fD13.SetAttrs("Width2,ColorBlack");
			FormulaData fD14 = fD13 - fD4;
			fD14.Name = "band10";
			fD14.SetAttrs("Width2,ColorBlack");
			FormulaData fD15 = fD14 - fD4;
			fD15.Name = "band11";
			fD15.SetAttrs("Width2,ColorBlack");
			// Money flow per bar: close change divided by the two-bar high-low range, times the
			// two-bar average volume. A bar whose two-bar range is zero gives 0.
			FormulaData fD16 = IF((HHV(base.H, 2) - LLV(base.L, 2)) == 0, 0, (base.C - REF(base.C, 1)) / (HHV(base.H, 2) - LLV(base.L, 2)) * (base.V + REF(base.V, 1)) / 2);
			fD16.Name = "A";
			// Each flag is 1 when the EMA of A over its period is zero or above, and 0 otherwise.
			// The ten periods are 11 times 1 through 10, ending at 110.
			FormulaData fD17 = IF(EMA(fD16, 11) >= 0, 1, 0);
			fD17.Name = "A5";
			FormulaData fD18 = IF(EMA(fD16, 22) >= 0, 1, 0);
			fD18.Name = "A10";
			FormulaData fD19 = IF(EMA(fD16, 33) >= 0, 1, 0);
			fD19.Name = "A15";
			FormulaData fD20 = IF(EMA(fD16, 44) >= 0, 1, 0);
			fD20.Name = "A20";
			FormulaData fD21 = IF(EMA(fD16, 55) >= 0, 1, 0);
			fD21.Name = "A25";
			FormulaData fD22 = IF(EMA(fD16, 66) >= 0, 1, 0);
			fD22.Name = "A30";
			FormulaData fD23 = IF(EMA(fD16, 77) >= 0, 1, 0);
			fD23.Name = "A35";
			FormulaData fD24 = IF(EMA(fD16, 88) >= 0, 1, 0);
			fD24.Name = "A40";
			FormulaData fD25 = IF(EMA(fD16, 99) >= 0, 1, 0);
			fD25.Name = "A45";
			FormulaData fD26 = IF(EMA(fD16, 110) >= 0, 1, 0);
			fD26.Name = "A50";
			// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
			// non-negative EMAs give 70.
			FormulaData fD27 = (fD17 + fD18 + fD19 + fD20 + fD21 + fD22 + fD23 + fD24 + fD25 + fD26) * 10;
			fD27.Name = "Total";
			fD27.SetAttrs("Width2,ColorBlack");
			FormulaData fD28 = MA(fD27, 3);
			fD28.Name = "TotalA";
			fD28.SetAttrs("Width2,ColorRed");
			// Event tests Total crossing below TotalA, its 3-bar average. It is the only series
			// placed in the returned package.
			FormulaData fD29 = CROSSBELOW(fD27, fD28);
			fD29.Name = "Event";
			fD29.SetAttrs("width2,ColorRed");
			FormulaData[] formulaData = new FormulaData[1];
			formulaData[0] = fD29;
			return new FormulaPackage(formulaData, "");
		}
	}
}
