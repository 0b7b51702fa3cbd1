/*
 * Turns a volume-weighted close-change series A into an upward-cross event. Ten EMAs of A, with
 * periods 12 through 120 in steps of 12, are each reduced to a 1 or 0 flag for being non-negative.
 * The flags are summed and scaled to a 0–100 Total, and Total is averaged over 3 bars. Only the
 * series for Total crossing above that average is returned. The band levels come from the same
 * constants 11, 0 and 110 as the other band formulas, and they are not returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_12_Thru_120_LANDANIX : FormulaBase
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
			// The provider is assigned first, before the price and volume series on the base are
			// read below.
			base.DataProvider = DP;
			FormulaData fD = 11;
			fD.Name = "width";
			FormulaData fD2 = 0;
			fD2.Name = "lowest";
			FormulaData fD3 = 110;
			fD3.Name = "highest";
			// (110 - 0) / 11 gives a BandWidth of 10, so band1 through band11 run 100, 90, … down
			// to 0.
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
			// Close change over the two-bar high-low range, times the mean of two volumes; a zero
			// two-bar range makes the divisor zero, so A is 0.
			FormulaData fD16 = IF((HHV(base.H, 2) - LLV(base.L, 2)) == 0, 0, (base.C - REF(base.C, 1)) / (HHV(base.H, 2) - LLV(base.L, 2)) * (base.V + REF(base.V, 1)) / 2);
			fD16.Name = "A";
			// The flag is 1 if the EMA of A is at or above zero. The periods here are multiples of
			// 12, up to 120.
			FormulaData fD17 = IF(EMA(fD16, 12) >= 0, 1, 0);
			fD17.Name = "A5";
			FormulaData fD18 = IF(EMA(fD16, 24) >= 0, 1, 0);
			fD18.Name = "A10";
			FormulaData fD19 = IF(EMA(fD16, 36) >= 0, 1, 0);
			fD19.Name = "A15";
			FormulaData fD20 = IF(EMA(fD16, 48) >= 0, 1, 0);
			fD20.Name = "A20";
			FormulaData fD21 = IF(EMA(fD16, 60) >= 0, 1, 0);
			fD21.Name = "A25";
			FormulaData fD22 = IF(EMA(fD16, 72) >= 0, 1, 0);
			fD22.Name = "A30";
			FormulaData fD23 = IF(EMA(fD16, 84) >= 0, 1, 0);
			fD23.Name = "A35";
			FormulaData fD24 = IF(EMA(fD16, 96) >= 0, 1, 0);
			fD24.Name = "A40";
			FormulaData fD25 = IF(EMA(fD16, 108) >= 0, 1, 0);
			fD25.Name = "A45";
			FormulaData fD26 = IF(EMA(fD16, 120) >= 0, 1, 0);
			fD26.Name = "A50";
			// The sum of ten flags times 10 yields 0 to 100 in tens. For example, if four EMAs are
			// negative, Total is 60.
			FormulaData fD27 = (fD17 + fD18 + fD19 + fD20 + fD21 + fD22 + fD23 + fD24 + fD25 + fD26) * 10;
			fD27.Name = "Total";
			fD27.SetAttrs("Width2,ColorBlack");
			FormulaData fD28 = MA(fD27, 3);
			fD28.Name = "TotalA";
			fD28.SetAttrs("Width2,ColorRed");
			// Event compares Total with its 3-bar average TotalA, using an upward cross rather
			// than a downward one, and it is the sole output.
			FormulaData fD29 = CROSSABOVE(fD27, fD28);
			fD29.Name = "Event";
			fD29.SetAttrs("width2,ColorGreen");
			FormulaData[] formulaData = new FormulaData[1];
			formulaData[0] = fD29;
			return new FormulaPackage(formulaData, "");
		}
	}
}
