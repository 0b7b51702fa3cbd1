/*
 * Defines three chart formulas that score buying versus selling pressure and flag bars where that
 * score crosses a threshold. All three compute the same series: a per-bar money-flow value, its
 * ratio to average volume over ten windows of 3 to 30 bars, a 0 to 100 score counting the
 * non-negative ratios, and a 3-bar average of that score. They differ only in the final Event
 * test: crossing above 50, crossing above the score's own average, or crossing below 50. Each Run
 * binds the data provider first, and only the Event series is returned for display.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Flags bars where the money-flow score crosses above 50.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_XA50() : base()
		{}
		/// <summary>
		/// The same display name is used by all three formulas, so they cannot be told apart by
		/// this name.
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
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The price and volume series read below come from this provider, so it must be set
			// before any of them is touched.
			this.DataProvider = DP;
			FormulaData D = HIGH - LOW;
			D.Name = "D";
			// Per-bar money flow: the close's position in the bar's range, scaled by volume; a bar
			// with no range (high equals low) gives 0. Example: high 10, low 8, close 9.5, volume
			// 1000 gives (1.5 - 0.5) / 2 * 1000 = 500.
			FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
			AD.Name = "AD";
			// Volume averages over ten windows, 3 to 30 bars in steps of 3; the numbers in the
			// variable names do not match the window lengths.
			FormulaData MV5 = MA(VOL, 3);
			MV5.Name = "MV5";
			FormulaData MV10 = MA(VOL, 6);
			MV10.Name = "MV10";
			FormulaData MV15 = MA(VOL, 9);
			MV15.Name = "MV15";
			FormulaData MV20 = MA(VOL, 12);
			MV20.Name = "MV20";
			FormulaData MV25 = MA(VOL, 15);
			MV25.Name = "MV25";
			FormulaData MV30 = MA(VOL, 18);
			MV30.Name = "MV30";
			FormulaData MV35 = MA(VOL, 21);
			MV35.Name = "MV35";
			FormulaData MV40 = MA(VOL, 24);
			MV40.Name = "MV40";
			FormulaData MV45 = MA(VOL, 27);
			MV45.Name = "MV45";
			FormulaData MV50 = MA(VOL, 30);
			MV50.Name = "MV50";
			// Each flag is 1 when the average money flow over the window, divided by the average
			// volume over the same window, is zero or more, and 0 otherwise. A zero volume average
			// turns the ratio into 0, which still counts as 1.
			FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 3) / MV5) >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 6) / MV10) >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 9) / MV15) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 12) / MV20) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 15) / MV25) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 18) / MV30) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 21) / MV35) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 24) / MV40) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 27) / MV45) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 30) / MV50) >= 0, 1, 0);
			A50.Name = "A50";
			// Ten flags, each worth 10, so the score runs from 0 to 100 in steps of 10; for
			// example, 7 non-negative windows gives 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			// A 3-bar average of the score, styled as a second line; this formula returns only
			// Event, so the average is not displayed.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Marks the bars where the score moves from 50 or below to above 50.
			FormulaData Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			// The package holds only the Event series, so the other named series are intermediate
			// values.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
	/// <summary>
	/// Flags bars where the money-flow score crosses above its own 3-bar average rather than a
	/// fixed level.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_LANDANIX() : base()
		{}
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
			this.DataProvider = DP;
			FormulaData D = HIGH - LOW;
			D.Name = "D";
			FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
			AD.Name = "AD";
			FormulaData MV5 = MA(VOL, 3);
			MV5.Name = "MV5";
			FormulaData MV10 = MA(VOL, 6);
			MV10.Name = "MV10";
			FormulaData MV15 = MA(VOL, 9);
			MV15.Name = "MV15";
			FormulaData MV20 = MA(VOL, 12);
			MV20.Name = "MV20";
			FormulaData MV25 = MA(VOL, 15);
			MV25.Name = "MV25";
			FormulaData MV30 = MA(VOL, 18);
			MV30.Name = "MV30";
			FormulaData MV35 = MA(VOL, 21);
			MV35.Name = "MV35";
			FormulaData MV40 = MA(VOL, 24);
			MV40.Name = "MV40";
			FormulaData MV45 = MA(VOL, 27);
			MV45.Name = "MV45";
			FormulaData MV50 = MA(VOL, 30);
			MV50.Name = "MV50";
			FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 3) / MV5) >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 6) / MV10) >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 9) / MV15) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 12) / MV20) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 15) / MV25) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 18) / MV30) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 21) / MV35) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 24) / MV40) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 27) / MV45) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 30) / MV50) >= 0, 1, 0);
			A50.Name = "A50";
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The reference level is TotalA, so the signal fires when the score turns up through
			// its recent average.
			FormulaData Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
	/// <summary>
	/// Flags bars where the money-flow score crosses below 50, drawn in red rather than green.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_3_Thru_30_XB50() : base()
		{}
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
			this.DataProvider = DP;
			FormulaData D = HIGH - LOW;
			D.Name = "D";
			FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
			AD.Name = "AD";
			FormulaData MV5 = MA(VOL, 3);
			MV5.Name = "MV5";
			FormulaData MV10 = MA(VOL, 6);
			MV10.Name = "MV10";
			FormulaData MV15 = MA(VOL, 9);
			MV15.Name = "MV15";
			FormulaData MV20 = MA(VOL, 12);
			MV20.Name = "MV20";
			FormulaData MV25 = MA(VOL, 15);
			MV25.Name = "MV25";
			FormulaData MV30 = MA(VOL, 18);
			MV30.Name = "MV30";
			FormulaData MV35 = MA(VOL, 21);
			MV35.Name = "MV35";
			FormulaData MV40 = MA(VOL, 24);
			MV40.Name = "MV40";
			FormulaData MV45 = MA(VOL, 27);
			MV45.Name = "MV45";
			FormulaData MV50 = MA(VOL, 30);
			MV50.Name = "MV50";
			FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 3) / MV5) >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 6) / MV10) >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 9) / MV15) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 12) / MV20) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(IF(MV25 == 0, 0, MA(AD, 15) / MV25) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(IF(MV30 == 0, 0, MA(AD, 18) / MV30) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(IF(MV35 == 0, 0, MA(AD, 21) / MV35) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(IF(MV40 == 0, 0, MA(AD, 24) / MV40) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(IF(MV45 == 0, 0, MA(AD, 27) / MV45) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(IF(MV50 == 0, 0, MA(AD, 30) / MV50) >= 0, 1, 0);
			A50.Name = "A50";
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Marks the bars where the score falls from above 50 to 50 or below.
			FormulaData Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
}
