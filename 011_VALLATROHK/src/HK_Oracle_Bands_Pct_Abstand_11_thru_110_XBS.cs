/*
 * Scores each bar from 0 to 100 by counting which of ten smoothed percentage gaps between C and
 * EMAs of C, with periods 11 to 110, are non-negative. It then flags bars where that score falls
 * below its own 3-bar MA. Run stores the data provider and derives the bands, flags, Total, TotalA
 * and Event from it in order, with each series built from earlier ones. Only Event is returned.
 */
namespace VALLATRO.HK
{
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.Globalization;
	using global::System.Linq;
	using global::System.Xml.Serialization;
	using global::JalveVel.Edge;
	using global::JalveVel.Edge.Scripting;
	using global::JalveVel.Edge.Scripting.DataProvider;

	/// <summary>
	/// Grouped under "HK"; it holds no state beyond what FormulaBase provides, and all computation
	/// sits in Run.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_11_thru_110_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Abstand_11_thru_110_XBS() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, because every series computed below draws on C through this provider.
			DataProvider = DP;
			
				FormulaData width = 11;
				width.Name = "width";
				FormulaData lowest = 0;
				lowest.Name = "lowest";
				FormulaData highest = 110;
				highest.Name = "highest";
				// With width 11 and range 0 to 110, BandWidth is 10, giving eleven band levels at
				// 100, 90, …, 0.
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
				// A flag is 1 when the 3-period EMA of the percentage gap (C - EMA(C, n)) * 100 /
				// C is zero or above; n is 11, 22, …, 110 across A5 to A50.
				FormulaData A5 = IF(EMA((C - EMA(C, 11)) * 100 / C, 3) >= 0, 1, 0);
				A5.Name = "A5";
				FormulaData A10 = IF(EMA((C - EMA(C, 22)) * 100 / C, 3) >= 0, 1, 0);
				A10.Name = "A10";
				FormulaData A15 = IF(EMA((C - EMA(C, 33)) * 100 / C, 3) >= 0, 1, 0);
				A15.Name = "A15";
				FormulaData A20 = IF(EMA((C - EMA(C, 44)) * 100 / C, 3) >= 0, 1, 0);
				A20.Name = "A20";
				FormulaData A25 = IF(EMA((C - EMA(C, 55)) * 100 / C, 3) >= 0, 1, 0);
				A25.Name = "A25";
				FormulaData A30 = IF(EMA((C - EMA(C, 66)) * 100 / C, 3) >= 0, 1, 0);
				A30.Name = "A30";
				FormulaData A35 = IF(EMA((C - EMA(C, 77)) * 100 / C, 3) >= 0, 1, 0);
				A35.Name = "A35";
				FormulaData A40 = IF(EMA((C - EMA(C, 88)) * 100 / C, 3) >= 0, 1, 0);
				A40.Name = "A40";
				FormulaData A45 = IF(EMA((C - EMA(C, 99)) * 100 / C, 3) >= 0, 1, 0);
				A45.Name = "A45";
				FormulaData A50 = IF(EMA((C - EMA(C, 110)) * 100 / C, 3) >= 0, 1, 0);
				A50.Name = "A50";
				// Ten flags of 0 or 1, scaled by 10, keep Total on multiples of 10 between 0 and
				// 100.
				FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
				// TotalA is the signal line that Event is measured against.
				FormulaData TotalA = MA(Total, 3);
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorRed");
				// Unlike a fixed threshold, the signal line moves: with a 3-bar mean, Total 70,
				// 80, 90 gives TotalA 80 with Total above it, and a next Total of 60 gives TotalA
				// about 76.7 with Total now below.
				FormulaData Event = CROSSBELOW(Total, TotalA);
				Event.Name = "Event";
				Event.SetAttrs("Width2,ColorRed");
			
			// Only Event is packaged, together with an empty string.
			return new FormulaPackage(new FormulaData[] {Event},"");
		}

		/// <summary>
		/// Fixed display texts; LongName repeats the returned series' name.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
