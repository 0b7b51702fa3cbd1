/*
 * Scores price-range volatility across ten lookbacks and turns that score into a crossing signal,
 * in three variants that differ only in their periods and their final test. In each Run, the bar
 * range HIGH - LOW is smoothed with an EMA, compared with its own value one period back, and
 * turned into a 0/1 flag for whether volatility is flat or rising. The ten flags are summed and
 * scaled to a 0–100 Total, which is smoothed by a 3-bar MA. Only the Event series is returned in
 * the FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	#region HK
	#region HK_Oracle Bands Chaikin Volatility(11 Thru 110) XBS
	/// <summary>
	/// Uses periods 11, 22, …, 110, so each EMA period is also the lag that term compares against.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_11_Thru_110_XBS : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The series expressions below are built after this assignment, so the provider is in
			// place when HIGH and LOW are first read.
			DataProvider = DP;

			// Each EC term smooths the bar range with a different EMA period. The 110-bar term
			// also looks 110 bars back, which is the deepest history this formula reads.
			var EC5 = EMA((HIGH - LOW), 11);
			EC5.Name = "EC5";
			// This is the percent change of the smoothed range over one period. For example, if
			// EC5 is 2.2 now and was 2.0 eleven bars ago, CV5 is (2.2 − 2.0) / 2.0 × 100 = 10.
			var CV5 = (((EC5 - REF(EC5, 11)) / (REF(EC5, 11))) * 100);
			CV5.Name = "CV5";
			var EC10 = EMA((HIGH - LOW), 22);
			EC10.Name = "EC10";
			var CV10 = (((EC10 - REF(EC10, 22)) / (REF(EC10, 22))) * 100);
			CV10.Name = "CV10";
			var EC15 = EMA((HIGH - LOW), 33);
			EC15.Name = "EC15";
			var CV15 = (((EC15 - REF(EC15, 33)) / (REF(EC15, 33))) * 100);
			CV15.Name = "CV15";
			var EC20 = EMA((HIGH - LOW), 44);
			EC20.Name = "EC20";
			var CV20 = (((EC20 - REF(EC20, 44)) / (REF(EC20, 44))) * 100);
			CV20.Name = "CV20";
			var EC25 = EMA((HIGH - LOW), 55);
			EC25.Name = "EC25";
			var CV25 = (((EC25 - REF(EC25, 55)) / (REF(EC25, 55))) * 100);
			CV25.Name = "CV25";
			var EC30 = EMA((HIGH - LOW), 66);
			EC30.Name = "EC30";
			var CV30 = (((EC30 - REF(EC30, 66)) / (REF(EC30, 66))) * 100);
			CV30.Name = "CV30";
			var EC35 = EMA((HIGH - LOW), 77);
			EC35.Name = "EC35";
			var CV35 = (((EC35 - REF(EC35, 77)) / (REF(EC35, 77))) * 100);
			CV35.Name = "CV35";
			var EC40 = EMA((HIGH - LOW), 88);
			EC40.Name = "EC40";
			var CV40 = (((EC40 - REF(EC40, 88)) / (REF(EC40, 88))) * 100);
			CV40.Name = "CV40";
			var EC45 = EMA((HIGH - LOW), 99);
			EC45.Name = "EC45";
			var CV45 = (((EC45 - REF(EC45, 99)) / (REF(EC45, 99))) * 100);
			CV45.Name = "CV45";
			var EC50 = EMA((HIGH - LOW), 110);
			EC50.Name = "EC50";
			var CV50 = (((EC50 - REF(EC50, 110)) / (REF(EC50, 110))) * 100);
			CV50.Name = "CV50";
			// Each A flag is 1 when its CV is zero or positive, so an unchanged range counts as
			// rising, and 0 when it is negative.
			var A5 = IF((CV5 >= 0), 1, 0);
			A5.Name = "A5";
			var A10 = IF((CV10 >= 0), 1, 0);
			A10.Name = "A10";
			var A15 = IF((CV15 >= 0), 1, 0);
			A15.Name = "A15";
			var A20 = IF((CV20 >= 0), 1, 0);
			A20.Name = "A20";
			var A25 = IF((CV25 >= 0), 1, 0);
			A25.Name = "A25";
			var A30 = IF((CV30 >= 0), 1, 0);
			A30.Name = "A30";
			var A35 = IF((CV35 >= 0), 1, 0);
			A35.Name = "A35";
			var A40 = IF((CV40 >= 0), 1, 0);
			A40.Name = "A40";
			var A45 = IF((CV45 >= 0), 1, 0);
			A45.Name = "A45";
			var A50 = IF((CV50 >= 0), 1, 0);
			A50.Name = "A50";
			// The ten flags add up to 0 to 10, and multiplying by 10 gives 0, 10, …, 100. For
			// example, 7 non-negative CV terms give 70.
			var Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// This is a 3-bar mean of Total. For example, Totals of 60, 70 and 80 give 70.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// In this variant, Event marks the bar where Total falls through its own 3-bar
			// average.
			var Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");
			// Total and TotalA get names and styles but are not passed to the package. Only Event
			// is returned.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		/// <summary>
		/// All three classes return the same LongName.
		/// </summary>
		public override string LongName => "Event";
		public override string Description => @"";
	}
	#endregion
	#region HK_Oracle Bands Chaikin Volatility(12 Thru 120) XA50
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120_XA50 : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Same pipeline as the 11-based variant, but with periods 12, 24, …, 120. Each EMA
			// period still equals its REF lag, so the deepest look-back is now 120 bars.
			var EC5 = EMA((HIGH - LOW), 12);
			EC5.Name = "EC5";
			var CV5 = (((EC5 - REF(EC5, 12)) / (REF(EC5, 12))) * 100);
			CV5.Name = "CV5";
			var EC10 = EMA((HIGH - LOW), 24);
			EC10.Name = "EC10";
			var CV10 = (((EC10 - REF(EC10, 24)) / (REF(EC10, 24))) * 100);
			CV10.Name = "CV10";
			var EC15 = EMA((HIGH - LOW), 36);
			EC15.Name = "EC15";
			var CV15 = (((EC15 - REF(EC15, 36)) / (REF(EC15, 36))) * 100);
			CV15.Name = "CV15";
			var EC20 = EMA((HIGH - LOW), 48);
			EC20.Name = "EC20";
			var CV20 = (((EC20 - REF(EC20, 48)) / (REF(EC20, 48))) * 100);
			CV20.Name = "CV20";
			var EC25 = EMA((HIGH - LOW), 60);
			EC25.Name = "EC25";
			var CV25 = (((EC25 - REF(EC25, 60)) / (REF(EC25, 60))) * 100);
			CV25.Name = "CV25";
			var EC30 = EMA((HIGH - LOW), 72);
			EC30.Name = "EC30";
			var CV30 = (((EC30 - REF(EC30, 72)) / (REF(EC30, 72))) * 100);
			CV30.Name = "CV30";
			var EC35 = EMA((HIGH - LOW), 84);
			EC35.Name = "EC35";
			var CV35 = (((EC35 - REF(EC35, 84)) / (REF(EC35, 84))) * 100);
			CV35.Name = "CV35";
			var EC40 = EMA((HIGH - LOW), 96);
			EC40.Name = "EC40";
			var CV40 = (((EC40 - REF(EC40, 96)) / (REF(EC40, 96))) * 100);
			CV40.Name = "CV40";
			var EC45 = EMA((HIGH - LOW), 108);
			EC45.Name = "EC45";
			var CV45 = (((EC45 - REF(EC45, 108)) / (REF(EC45, 108))) * 100);
			CV45.Name = "CV45";
			var EC50 = EMA((HIGH - LOW), 120);
			EC50.Name = "EC50";
			var CV50 = (((EC50 - REF(EC50, 120)) / (REF(EC50, 120))) * 100);
			CV50.Name = "CV50";
			var A5 = IF((CV5 >= 0), 1, 0);
			A5.Name = "A5";
			var A10 = IF((CV10 >= 0), 1, 0);
			A10.Name = "A10";
			var A15 = IF((CV15 >= 0), 1, 0);
			A15.Name = "A15";
			var A20 = IF((CV20 >= 0), 1, 0);
			A20.Name = "A20";
			var A25 = IF((CV25 >= 0), 1, 0);
			A25.Name = "A25";
			var A30 = IF((CV30 >= 0), 1, 0);
			A30.Name = "A30";
			var A35 = IF((CV35 >= 0), 1, 0);
			A35.Name = "A35";
			var A40 = IF((CV40 >= 0), 1, 0);
			A40.Name = "A40";
			var A45 = IF((CV45 >= 0), 1, 0);
			A45.Name = "A45";
			var A50 = IF((CV50 >= 0), 1, 0);
			A50.Name = "A50";
			// As before, Total steps in tens from 0 to 100.
			var Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// In this variant, Event tests Total against the fixed level 50 instead of TotalA.
			// Because Total only takes multiples of 10, a move from at or below 50 to above it
			// puts Total at 60 or more.
			var Event = CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName => "Event";
		public override string Description => @"";
	}
	#endregion
	#region HK_Oracle Bands Chaikin Volatility(12 Thru 120) LANDANIX
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_12_Thru_120_LANDANIX : FormulaBase
	{
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Same 12-through-120 periods as the variant above, so EC, CV, A and Total match it
			// bar for bar. The two classes differ only in their Event test.
			var EC5 = EMA((HIGH - LOW), 12);
			EC5.Name = "EC5";
			var CV5 = (((EC5 - REF(EC5, 12)) / (REF(EC5, 12))) * 100);
			CV5.Name = "CV5";
			var EC10 = EMA((HIGH - LOW), 24);
			EC10.Name = "EC10";
			var CV10 = (((EC10 - REF(EC10, 24)) / (REF(EC10, 24))) * 100);
			CV10.Name = "CV10";
			var EC15 = EMA((HIGH - LOW), 36);
			EC15.Name = "EC15";
			var CV15 = (((EC15 - REF(EC15, 36)) / (REF(EC15, 36))) * 100);
			CV15.Name = "CV15";
			var EC20 = EMA((HIGH - LOW), 48);
			EC20.Name = "EC20";
			var CV20 = (((EC20 - REF(EC20, 48)) / (REF(EC20, 48))) * 100);
			CV20.Name = "CV20";
			var EC25 = EMA((HIGH - LOW), 60);
			EC25.Name = "EC25";
			var CV25 = (((EC25 - REF(EC25, 60)) / (REF(EC25, 60))) * 100);
			CV25.Name = "CV25";
			var EC30 = EMA((HIGH - LOW), 72);
			EC30.Name = "EC30";
			var CV30 = (((EC30 - REF(EC30, 72)) / (REF(EC30, 72))) * 100);
			CV30.Name = "CV30";
			var EC35 = EMA((HIGH - LOW), 84);
			EC35.Name = "EC35";
			var CV35 = (((EC35 - REF(EC35, 84)) / (REF(EC35, 84))) * 100);
			CV35.Name = "CV35";
			var EC40 = EMA((HIGH - LOW), 96);
			EC40.Name = "EC40";
			var CV40 = (((EC40 - REF(EC40, 96)) / (REF(EC40, 96))) * 100);
			CV40.Name = "CV40";
			var EC45 = EMA((HIGH - LOW), 108);
			EC45.Name = "EC45";
			var CV45 = (((EC45 - REF(EC45, 108)) / (REF(EC45, 108))) * 100);
			CV45.Name = "CV45";
			var EC50 = EMA((HIGH - LOW), 120);
			EC50.Name = "EC50";
			var CV50 = (((EC50 - REF(EC50, 120)) / (REF(EC50, 120))) * 100);
			CV50.Name = "CV50";
			var A5 = IF((CV5 >= 0), 1, 0);
			A5.Name = "A5";
			var A10 = IF((CV10 >= 0), 1, 0);
			A10.Name = "A10";
			var A15 = IF((CV15 >= 0), 1, 0);
			A15.Name = "A15";
			var A20 = IF((CV20 >= 0), 1, 0);
			A20.Name = "A20";
			var A25 = IF((CV25 >= 0), 1, 0);
			A25.Name = "A25";
			var A30 = IF((CV30 >= 0), 1, 0);
			A30.Name = "A30";
			var A35 = IF((CV35 >= 0), 1, 0);
			A35.Name = "A35";
			var A40 = IF((CV40 >= 0), 1, 0);
			A40.Name = "A40";
			var A45 = IF((CV45 >= 0), 1, 0);
			A45.Name = "A45";
			var A50 = IF((CV50 >= 0), 1, 0);
			A50.Name = "A50";
			var Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Here Event marks Total rising through its 3-bar average, which is the opposite
			// direction of the 11-based variant's CROSSBELOW.
			var Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName => "Event";
		public override string Description => @"";
	}
	#endregion
	#endregion
}
