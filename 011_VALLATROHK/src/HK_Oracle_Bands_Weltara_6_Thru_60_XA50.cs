/*
 * Scores each bar from 0 to 100 by counting which of ten exponential averages of a
 * price-and-volume flow value are non-negative, and signals when that score crosses above the
 * fixed level 50. The flow value feeds all ten averages, their 0/1 votes are summed and scaled
 * into Total, and only the crossing series is returned. Fixed levels and a 3-bar average of Total
 * are built alongside.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_6_Thru_60_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Weltara_6_Thru_60_XA50()
		{
		}

		public override FormulaPackage Run(IDataProvider? DP)
		{
			// Assigned before any series is computed from the bars.
			DataProvider = DP;
			FormulaData width = (11);
			width.Name = "width";
			FormulaData lowest = (0);
			lowest.Name = "lowest";
			FormulaData highest = (110);
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, giving band1 = 100 down to band11 = 0.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Price change since the prior close relative to the two-bar range, weighted by the
			// average of two volumes; a flat two-bar range gives 0 instead of dividing by zero.
			// E.g. close 10 to 10.5, range 2, volumes 1000 and 3000 give 500.
			FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2);
			A.Name = "A";
			// Votes 1 when the EMA of A over 6, 12, ... 60 bars is non-negative, else 0.
			FormulaData A5 = IF(EMA(A, 6) >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(EMA(A, 12) >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(EMA(A, 18) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(EMA(A, 24) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(EMA(A, 30) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(EMA(A, 36) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(EMA(A, 42) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(EMA(A, 48) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(EMA(A, 54) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(EMA(A, 60) >= 0, 1, 0);
			A50.Name = "A50";
			// Sum of ten votes times 10, e.g. four non-negative EMAs give 40.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Total only takes multiples of 10, so this fires when the count of non-negative EMAs
			// moves from five or fewer to more than five.
			FormulaData Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName { get => "Event"; }

		public override string Description { get => ""; }

	}

}
