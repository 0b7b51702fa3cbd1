/*
 * Weighs each bar's close change by its two-bar range and volume, smooths it with ten EMAs of 9 to
 * 90 bars, counts the non-negative ones into a 0–100 Total, and flags bars where Total falls below
 * its 3-bar mean TotalA. Eleven fixed levels are built and styled too, but only Event is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Weltara_9_Thru_90_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Weltara_9_Thru_90_XBS() : base() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// width, lowest and highest fix the ladder: (110 - 0) / 11 gives a BandWidth of 10.
			FormulaData width = 11;
			width.Name = "width";

			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each band steps one BandWidth below the last, so band1 is 100, band2 90, down to
			// band11 at 0, matching the values Total can take.
			FormulaData band1 = (highest - BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");


			// Price change times the average volume of the last two bars, divided by the two-bar
			// high-low range. That range is zero when both bars share one high and low, and A is then 0.
			FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2);
			// For a close of 102 after 100, a two-bar range of 104 to 99 and volumes 1000 and
			// 1400, A is 2 / 5 * 2400 / 2 = 480.
			A.Name = "A";

			// EMA periods rise from 9 to 90 in steps of 9; an average of exactly zero counts as 1.
			FormulaData A5 = IF(EMA(A, 9) >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(EMA(A, 18) >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(EMA(A, 27) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(EMA(A, 36) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(EMA(A, 45) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(EMA(A, 54) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(EMA(A, 63) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(EMA(A, 72) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(EMA(A, 81) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(EMA(A, 90) >= 0, 1, 0);
			A50.Name = "A50";


			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// If Totals of 60, 70 and 80 give TotalA 70 while Total is 80, a next Total of 50
			// drops under the new mean of about 66.7 and Event marks that bar.
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");

			return new FormulaPackage(new[] { Event }, "");
		}

		public override string LongName => "Event";
		public override string Description => "";
	}
}
