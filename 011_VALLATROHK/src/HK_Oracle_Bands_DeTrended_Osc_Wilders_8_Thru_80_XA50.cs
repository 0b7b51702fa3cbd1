/*
 * Computes ten flags that are each 0 or 1 from C and WMA(C, n), using periods from 8 up to 96. The
 * flags are summed and scaled by 10 into Total, and Total is passed together with the fixed level
 * 50 to CROSSABOVE to form the only returned series. Eleven constant levels from 100 to 0 and a
 * 3-bar MA of Total are also computed and styled. Run must store the provider before any of these
 * expressions are built.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DeTrended_Osc_Wilders_8_Thru_80_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_DeTrended_Osc_Wilders_8_Thru_80_XA50()
			: base()
		{
		}

		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set first so that every base-class series call below works against the provider
			// passed to this call.
			base.DataProvider = DP;
            FormulaData width = (FormulaData)(11);
            width.Name = "width";
            FormulaData lowest = (FormulaData)(0);
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)(110);
            highest.Name = "highest";
            // (110 - 0) / 11 = 10 is the step between consecutive bands, so band1 is 100 and
            // band10 is 10.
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
            // The flag is 1 when C - WMA(C,8) + 2(C - WMA(C,16)) + 3(C - WMA(C,24)), divided by 6,
            // is at least 0; a sum of exactly zero also gives 1. The next nine flags use the same
            // form, with every period raised by 8 each time.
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
            // Total is a multiple of 10 from 0 to 100: all ten flags at 1 give 100, and none give
            // 0.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The level 50 is itself a value Total can take, reached when exactly five flags are
            // 1, so the second argument here is a constant rather than the 3-bar average computed
            // above.
            FormulaData Event = CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            // Only Event goes into the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		/// <summary>
		/// Matches the Name set on the returned Event series.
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
