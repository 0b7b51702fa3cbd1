/*
 * Repeats the Rank scoring of the four-average ordering on the same averaged price and outputs a
 * single series, Event. Event is true on bars where the score has just fallen from a positive
 * value to exactly zero. Because every score condition is a strict ordering, Total is a single
 * value in -5 to 5 or 0 on each bar. That holds when the averages tie and for the two orderings
 * that no condition matches.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_Falling_0 : FormulaBase
	{
		/// <summary>
		/// Lengths of the four averages, registered as parameters in the constructor with the same
		/// first values as in the Rank formula, so both formulas agree at their starting settings.
		/// </summary>
		public double N1 = 0;
		public double N2 = 0;
		public double N3 = 0;
		public double N4 = 0;

		public HK_4_MA_Rank_Falling_0()
		{
			this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
			this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
			this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
			this.AddParam("N4", "120", "10", "350", "", FormulaParamType.Double);
		}

		/// <summary>
		/// The score must match the Rank formula bar for bar; a change to any condition or weight
		/// here that is not made there too makes Event disagree with the plotted Total.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData data1 = (this.O + this.H + this.L + this.C) / 4.0;
			data1.Name = "Price";
			FormulaData data2 = FormulaBase.MA(data1, N1);
			data2.Name = "SMA1";
			FormulaData data3 = FormulaBase.MA(data1, N2);
			data3.Name = "SMA2";
			FormulaData data4 = FormulaBase.MA(data1, N3);
			data4.Name = "SMA3";
			FormulaData data5 = FormulaBase.MA(data1, N4);
			data5.Name = "SMA4";
			FormulaData data6 = FormulaBase.IF(data2 > data3 & data3 > data4 & data4 > data5, 5.0, 0.0);
			data6.Name = "P5";
			data6.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData data7 = FormulaBase.IF(data2 > data3 & data3 > data5 & data5 > data4, 4.0, 0.0);
			data7.Name = "Con4A";
			FormulaData data8 = FormulaBase.IF(data2 > data4 & data4 > data3 & data3 > data5, 4.0, 0.0);
			data8.Name = "Con4B";
			FormulaData data9 = FormulaBase.IF(data3 > data2 & data2 > data4 & data4 > data5, 4.0, 0.0);
			data9.Name = "Con4C";
			FormulaData data10 = data7 + data8 + data9;
			data10.Name = "P4";
			data10.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData data11 = FormulaBase.IF(data3 > data2 & data2 > data5 & data5 > data4, 3.0, 0.0);
			data11.Name = "P3";
			data11.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData data12 = FormulaBase.IF(data2 > data4 & data4 > data5 & data5 > data3, 2.0, 0.0);
			data12.Name = "Con2A";
			FormulaData data13 = FormulaBase.IF(data2 > data5 & data5 > data3 & data3 > data4, 2.0, 0.0);
			data13.Name = "Con2B";
			FormulaData data14 = FormulaBase.IF(data3 > data4 & data4 > data2 & data2 > data5, 2.0, 0.0);
			data14.Name = "Con2C";
			FormulaData data15 = FormulaBase.IF(data4 > data2 & data2 > data3 & data3 > data5, 2.0, 0.0);
			data15.Name = "Con2D";
			FormulaData data16 = data12 + data13 + data14 + data15;
			data16.Name = "P2";
			data16.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData data17 = FormulaBase.IF(data2 > data5 & data5 > data4 & data4 > data3, 1.0, 0.0);
			data17.Name = "Con1A";
			FormulaData data18 = FormulaBase.IF(data4 > data3 & data3 > data2 & data2 > data5, 1.0, 0.0);
			data18.Name = "Con1B";
			FormulaData data19 = data17 + data18;
			data19.Name = "P1";
			data19.SetAttrs("Width2,PointDot,ColorGreen");
			// Negative groups mirror the positive ones by reversed ordering, so a drop into a
			// negative score is not an Event: only a result of exactly 0 qualifies.
			FormulaData data20 = FormulaBase.IF(data5 > data4 & data4 > data3 & data3 > data2, -5.0, 0.0);
			data20.Name = "M5";
			data20.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData data21 = FormulaBase.IF(data4 > data5 & data5 > data3 & data3 > data2, -4.0, 0.0);
			data21.Name = "ConM4A";
			FormulaData data22 = FormulaBase.IF(data5 > data3 & data3 > data4 & data4 > data2, -4.0, 0.0);
			data22.Name = "ConM4B";
			FormulaData data23 = FormulaBase.IF(data5 > data4 & data4 > data2 & data2 > data3, -4.0, 0.0);
			data23.Name = "ConM4C";
			FormulaData data24 = data21 + data22 + data23;
			data24.Name = "M4";
			data24.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData data25 = FormulaBase.IF(data4 > data5 & data5 > data2 & data2 > data3, -3.0, 0.0);
			data25.Name = "M3";
			data25.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData data26 = FormulaBase.IF(data3 > data5 & data5 > data4 & data4 > data2, -2.0, 0.0);
			data26.Name = "ConM2A";
			FormulaData data27 = FormulaBase.IF(data4 > data3 & data3 > data5 & data5 > data2, -2.0, 0.0);
			data27.Name = "ConM2B";
			FormulaData data28 = FormulaBase.IF(data5 > data2 & data2 > data4 & data4 > data3, -2.0, 0.0);
			data28.Name = "ConM2C";
			FormulaData data29 = FormulaBase.IF(data5 > data3 & data3 > data2 & data2 > data4, -2.0, 0.0);
			data29.Name = "ConM2D";
			FormulaData data30 = data26 + data27 + data28 + data29;
			data30.Name = "M2";
			data30.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData data31 = FormulaBase.IF(data3 > data4 & data4 > data5 & data5 > data2, -1.0, 0.0);
			data31.Name = "ConM1A";
			FormulaData data32 = FormulaBase.IF(data5 > data2 & data2 > data3 & data3 > data4, -1.0, 0.0);
			data32.Name = "ConM1B";
			FormulaData data33 = data31 + data32;
			data33.Name = "M1";
			data33.SetAttrs("Width2,PointDot,ColorRed");
			// Total is kept only as the input to Event; it is not returned.
			FormulaData data34 = data6 + data10 + data11 + data16 + data19 + data20 + data24 + data25 + data30 + data33;
			data34.Name = "Total";
			data34.SetAttrs("ColorBlack");
			// REF with 1 reads Total one bar back. For example, Totals of 3 then 0 make Event true
			// on the second bar, while 3 then -2, or 0 then 0, leave it false.
			FormulaData data35 = data34 == 0.0 & FormulaBase.REF(data34, 1.0) > 0.0;
			data35.Name = "Event";
			// The package carries only the Event series; the score groups and Total are
			// intermediates.
			return new FormulaPackage(output: new FormulaData[1]
		{
				data35
		}, shortName: "");
		}

		public override string LongName => "Event";

		public override string Description => "";
	}
}
