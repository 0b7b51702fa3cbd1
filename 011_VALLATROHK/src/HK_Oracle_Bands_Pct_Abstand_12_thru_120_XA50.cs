/*
 * Builds a 0–100 score per bar from ten 0/1 flags and flags bars where that score crosses above
 * the fixed level 50. Each flag tests whether a smoothed percentage gap between C and an EMA of C
 * is non-negative, with EMA periods 12 to 120. Band levels are still derived from width 11 and a 0
 * to 110 range. Run assigns the data provider, builds each series from earlier ones, and returns
 * only the crossing series.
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
	/// Registered in the "HK" category; no fields, and Run carries all of the logic.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_12_thru_120_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Abstand_12_thru_120_XA50() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned ahead of every series so that C and the indicator calls read this
			// provider's bars.
			DataProvider = DP;
			
				FormulaData width = 11;
				width.Name = "width";
				FormulaData lowest = 0;
				lowest.Name = "lowest";
				FormulaData highest = 110;
				highest.Name = "highest";
				// (110 - 0) / 11 = 10, so the bands run 100, 90, …, 0; they do not use the 12-step
				// periods of the flags below.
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
				// A flag is 1 if the 3-period EMA of (C - EMA(C, n)) * 100 / C is at least 0; n
				// steps by 12, from 12 here to 120 in A50.
				FormulaData A5 = IF(EMA((C - EMA(C, 12)) * 100 / C, 3) >= 0, 1, 0);
				A5.Name = "A5";
				FormulaData A10 = IF(EMA((C - EMA(C, 24)) * 100 / C, 3) >= 0, 1, 0);
				A10.Name = "A10";
				FormulaData A15 = IF(EMA((C - EMA(C, 36)) * 100 / C, 3) >= 0, 1, 0);
				A15.Name = "A15";
				FormulaData A20 = IF(EMA((C - EMA(C, 48)) * 100 / C, 3) >= 0, 1, 0);
				A20.Name = "A20";
				FormulaData A25 = IF(EMA((C - EMA(C, 60)) * 100 / C, 3) >= 0, 1, 0);
				A25.Name = "A25";
				FormulaData A30 = IF(EMA((C - EMA(C, 72)) * 100 / C, 3) >= 0, 1, 0);
				A30.Name = "A30";
				FormulaData A35 = IF(EMA((C - EMA(C, 84)) * 100 / C, 3) >= 0, 1, 0);
				A35.Name = "A35";
				FormulaData A40 = IF(EMA((C - EMA(C, 96)) * 100 / C, 3) >= 0, 1, 0);
				A40.Name = "A40";
				FormulaData A45 = IF(EMA((C - EMA(C, 108)) * 100 / C, 3) >= 0, 1, 0);
				A45.Name = "A45";
				FormulaData A50 = IF(EMA((C - EMA(C, 120)) * 100 / C, 3) >= 0, 1, 0);
				A50.Name = "A50";
				// Total counts the flags at 1 and multiplies by 10, so it moves in steps of 10
				// from 0 to 100; for example, four flags give 40.
				FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
				// Kept as a 3-bar MA of Total, while Event tests Total against 50 directly.
				FormulaData TotalA = MA(Total, 3);
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorRed");
				// Marks the upward pass through the fixed level, such as Total rising from 40 to
				// 60; the series is drawn in green.
				FormulaData Event = CROSSABOVE(Total, 50);
				Event.Name = "Event";
				Event.SetAttrs("Width2,ColorGreen");
			
			// Only Event reaches the caller, packaged with an empty string.
			return new FormulaPackage(new FormulaData[] {Event},"");
		}

		/// <summary>
		/// Constant texts, with LongName equal to the returned series' Name.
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
