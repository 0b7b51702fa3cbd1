/*
 * Builds ten ratios from closing prices and counts how many are at or above zero. Each ratio
 * divides an exponential average of signed closes by an exponential average of closes, with
 * periods from 12 to 120 in steps of 12. The count is scaled by 10 into a Total from 0 to 100, and
 * a 3-bar simple average of Total is formed. Event marks Total crossing below that average, and it
 * is the single series Run packages and returns. Fixed band levels are also built and styled.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using VALLATRO.HK;
using VALLATRO;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_PZO_12_Thru_120_XBS : FormulaBase
	{
		public HK_Oracle_Bands_PZO_12_Thru_120_XBS()

		{

		}

		public override FormulaPackage Run(IDataProvider DP)

		{
			// The provider is stored first; every price series and average below is built after
			// this assignment.
			DataProvider = DP;

			// The comparison is strict, so a close equal to the prior close counts as down and
			// yields -C rather than C.
			FormulaData R = IF((C > REF(C, 1d)), C, -C);
			R.Name = "R";
			// When the close average is positive, the ratio takes the sign of the signed-close
			// average. The ten periods are 12 times 1 through 10, ending at 120.
			FormulaData PZO5 = 100d * (EMA(R, 12d) / EMA(C, 12d));
			PZO5.Name = "PZO5";
			FormulaData PZO10 = 100d * (EMA(R, 24d) / EMA(C, 24d));
			PZO10.Name = "PZO10";
			FormulaData PZO15 = 100d * (EMA(R, 36d) / EMA(C, 36d));
			PZO15.Name = "PZO15";
			FormulaData PZO20 = 100d * (EMA(R, 48d) / EMA(C, 48d));
			PZO20.Name = "PZO20";
			FormulaData PZO25 = 100d * (EMA(R, 60d) / EMA(C, 60d));
			PZO25.Name = "PZO25";
			FormulaData PZO30 = 100d * (EMA(R, 72d) / EMA(C, 72d));
			PZO30.Name = "PZO30";
			FormulaData PZO35 = 100d * (EMA(R, 84d) / EMA(C, 84d));
			PZO35.Name = "PZO35";
			FormulaData PZO40 = 100d * (EMA(R, 96d) / EMA(C, 96d));
			PZO40.Name = "PZO40";
			FormulaData PZO45 = 100d * (EMA(R, 108d) / EMA(C, 108d));
			PZO45.Name = "PZO45";
			FormulaData PZO50 = 100d * (EMA(R, 120d) / EMA(C, 120d));
			PZO50.Name = "PZO50";
			FormulaData v = 11d;
			v.Name = "width";
			FormulaData v0 = 0d;
			v0.Name = "lowest";
			FormulaData v1 = 110d;
			v1.Name = "highest";
			// (110 - 0) / 11 = 10, so the bands below step down by 10: band1 = 100, band2 = 90,
			// and so on to band11 = 0.
			FormulaData val = (((v1 - v0) / v));
			val.Name = "BandWidth";
			FormulaData val0 = (v1 - val);
			val0.Name = "band1";
			val0.SetAttrs("Width2,ColorBlack");
			FormulaData val1 = (val0 - val);
			val1.Name = "band2";
			val1.SetAttrs("Width2,ColorBlack");
			FormulaData val2 = (val1 - val);
			val2.Name = "band3";
			val2.SetAttrs("Width2,ColorBlack");
			FormulaData val3 = (val2 - val);
			val3.Name = "band4";
			val3.SetAttrs("Width2,ColorBlack");
			FormulaData val4 = (val3 - val);
			val4.Name = "band5";
			val4.SetAttrs("Width2,ColorBlack");
			FormulaData val5 = (val4 - val);
			val5.Name = "band6";
			val5.SetAttrs("Width2,ColorBlack");
			FormulaData val6 = (val5 - val);
			val6.Name = "band7";
			val6.SetAttrs("Width2,ColorBlack");
			FormulaData val7 = (val6 - val);
			val7.Name = "band8";
			val7.SetAttrs("Width2,ColorBlack");
			FormulaData val8 = (val7 - val);
			val8.Name = "band9";
			val8.SetAttrs("Width2,ColorBlack");
			FormulaData val9 = (val8 - val);
			val9.Name = "band10";
			val9.SetAttrs("Width2,ColorBlack");
			FormulaData val10 = (val9 - val);
			val10.Name = "band11";
			val10.SetAttrs("Width2,ColorBlack");
			// The test is >= 0, so a ratio of exactly zero sets its flag to 1 and adds to the
			// count.
			FormulaData A5 = IF((PZO5 >= 0d), 1d, 0d);
			A5.Name = "A5";
			FormulaData A10 = IF((PZO10 >= 0d), 1d, 0d);
			A10.Name = "A10";
			FormulaData A15 = IF((PZO15 >= 0d), 1d, 0d);
			A15.Name = "A15";
			FormulaData A20 = IF((PZO20 >= 0d), 1d, 0d);
			A20.Name = "A20";
			FormulaData A25 = IF((PZO25 >= 0d), 1d, 0d);
			A25.Name = "A25";
			FormulaData A30 = IF((PZO30 >= 0d), 1d, 0d);
			A30.Name = "A30";
			FormulaData A35 = IF((PZO35 >= 0d), 1d, 0d);
			A35.Name = "A35";
			FormulaData A40 = IF((PZO40 >= 0d), 1d, 0d);
			A40.Name = "A40";
			FormulaData A45 = IF((PZO45 >= 0d), 1d, 0d);
			A45.Name = "A45";
			FormulaData A50 = IF((PZO50 >= 0d), 1d, 0d);
			A50.Name = "A50";
			// Ten 0/1 flags times 10 keep Total between 0 and 100; for example, seven non-negative
			// ratios give 70.
			FormulaData val11 = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
			val11.Name = "Total";
			val11.SetAttrs("Width2,ColorBlack");
			// For example, Totals of 80, 80 and 50 on three bars give TotalA = 70 on the last bar,
			// which leaves Total 20 below it.
			FormulaData val12 = (MA(val11, 3d));
			val12.Name = "TotalA";
			val12.SetAttrs("Width2,ColorRed");
			// Total is compared with its own 3-bar average rather than a fixed level, so a fall
			// relative to the last three bars can mark an event even above 50.
			FormulaData val13 = CROSSBELOW(val11, val12);
			val13.Name = "Event";
			val13.SetAttrs("width2,ColorRed");
			// Only Event goes into the package, with an empty string as the second argument.
			return new FormulaPackage(new FormulaData[] { val13 }, "");
		}

		#region LongName
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
		#endregion

		#region Description
		public override string Description
		{
			get
			{
				return @"";
			}
		}
		#endregion
	}
}
