/*
 * Builds one signal series from ten flags that are each 0 or 1. Each flag tests the sign of a
 * weighted sum of three differences between C and WMA(C, n). The ten flags are added and
 * multiplied by 10 into Total, and Total is passed with its own 3-bar MA to CROSSABOVE. Eleven
 * constant levels, from 100 down to 0, are also built and styled. Run stores the provider first
 * and returns a package that holds only the Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DeTrended_Osc_Wilders_8_Thru_80_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_DeTrended_Osc_Wilders_8_Thru_80_LANDANIX()
			: base()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any expression below, because C, WMA, MA, IF and CROSSABOVE are all
			// reached through the base class.
			base.DataProvider = DP;
            FormulaData width = (FormulaData)(11);
            width.Name = "width";
            FormulaData lowest = (FormulaData)(0);
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)(110);
            highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, this gives 10, so each band below is 10
            // lower than the one before.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // The first level is 110 - 10 = 100.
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
            // After eleven steps of 10 down from 110, the last level lands at 0, the value of
            // lowest.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag uses three periods 8 apart, weighted 1, 2 and 3. Dividing by 6 never
            // changes the sign, so the flag is 1 exactly when the weighted sum is zero or more.
            // Each later flag raises all three periods by 8, ending at 80, 88 and 96 for A50.
            FormulaData A5 = IF(((C - WMA(C, 8) + 2 * (C - WMA(C, 16)) + 3 * (C - WMA(C, 24))) / 6 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(((C - WMA(C, 16) + 2 * (C - WMA(C, 24)) + 3 * (C - WMA(C, 32))) / 6 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((C - WMA(C, 24) + 2 * (C - WMA(C, 32)) + 3 * (C - WMA(C, 40))) / 6 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((C - WMA(C, 32) + 2 * (C - WMA(C, 40)) + 3 * (C - WMA(C, 48))) / 6 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((C - WMA(C, 40) + 2 * (C - WMA(C, 48)) + 3 * (C - WMA(C, 56))) / 6 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((C - WMA(C, 48) + 2 * (C - WMA(C, 56)) + 3 * (C - WMA(C, 64))) / 6 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((C - WMA(C, 56) + 2 * (C - WMA(C, 64)) + 3 * (C - WMA(C, 72))) / 6 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((C - WMA(C, 64) + 2 * (C - WMA(C, 72)) + 3 * (C - WMA(C, 80))) / 6 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((C - WMA(C, 72) + 2 * (C - WMA(C, 80)) + 3 * (C - WMA(C, 88))) / 6 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(((C - WMA(C, 80) + 2 * (C - WMA(C, 88)) + 3 * (C - WMA(C, 96))) / 6 >= 0), 1, 0);
            A50.Name = "A50";
            // Ten 0-or-1 flags times 10 keep Total between 0 and 100 in steps of 10; for example,
            // seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // The 3-bar MA of Total is the second argument of the CROSSABOVE call that produces
            // Event.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            // Event is the only series placed in the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		/// <summary>
		/// Returns the same text as the Name given to the returned series.
		/// </summary>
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

	}
}
