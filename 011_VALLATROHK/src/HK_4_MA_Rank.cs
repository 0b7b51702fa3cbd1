/*
 * Averages each bar's open, high, low and close into one price, smooths that price with four
 * moving averages whose lengths are N1 to N4, and scores every bar by the strict ordering the four
 * averages are in. Each ordering condition yields a fixed score from -5 to 5. Conditions that
 * share a score are summed into one group, and the groups are added into Total. Run returns Total
 * together with ten shaded bands, one for each nonzero score level, each built from that level's
 * group and bounds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank : FormulaBase
	{
		/// <summary>
		/// Period fields read by Run as the lengths of the four averages; the constructor registers
		/// a parameter of the same name for each, with 5, 20, 60 and 120 as the first value given.
		/// </summary>
		public double N1 = 0;
		public double N2 = 0;
		public double N3 = 0;
		public double N4 = 0;

		public HK_4_MA_Rank()
		{
			this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Double);
			this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Double);
			this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Double);
			this.AddParam("N4", "120", "10", "350", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Every condition is a full ordering of the four averages built from strict comparisons,
		/// so at most one condition is true on a bar, and any tie between two averages makes all of
		/// them 0.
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
			// Top score only when the averages run in N1, N2, N3, N4 order from highest to lowest;
			// e.g. 105, 103, 100, 98 gives P5 = 5 and every other condition 0.
			FormulaData data6 = FormulaBase.IF(data2 > data3 & data3 > data4 & data4 > data5, 5.0, 0.0);
			data6.Name = "P5";
			data6.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData data7 = FormulaBase.IF(data2 > data3 & data3 > data5 & data5 > data4, 4.0, 0.0);
			data7.Name = "Con4A";
			FormulaData data8 = FormulaBase.IF(data2 > data4 & data4 > data3 & data3 > data5, 4.0, 0.0);
			data8.Name = "Con4B";
			FormulaData data9 = FormulaBase.IF(data3 > data2 & data2 > data4 & data4 > data5, 4.0, 0.0);
			data9.Name = "Con4C";
			// The three Con4 orderings are different, so at most one is true and P4 is 4 or 0,
			// never 8 or 12; the same holds for the P2, P1, M4, M2 and M1 sums.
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
			// Each negative condition is the reverse ordering of a positive one with the same
			// magnitude, so M5 is P5 turned upside down and every -k group mirrors the +k group.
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
			// Total equals the one matching score. The orderings N2 > N4 > N1 > N3 and N3 > N1 >
			// N4 > N2 (by period of the average) match no condition and score 0. For example,
			// averages of 101, 104, 99, 102 for N1 to N4 give a Total of 0.
			FormulaData data34 = data6 + data10 + data11 + data16 + data19 + data20 + data24 + data25 + data30 + data33;
			data34.Name = "Total";
			data34.SetAttrs("ColorBlack");
			// Each band is driven by its own group's sign, so it is set only on bars where Total
			// equals that level, with bounds 0 to the level for positive scores and the level to 0
			// for negative ones.
			FormulaData data35 = this.FILLRGN(data19 > 0.0, 0.0, 1.0);
			data35.Name = "PlotUp1";
			data35.SetAttrs("ExtendLR,Brush#80ADFF2F");
			FormulaData data36 = this.FILLRGN(data16 > 0.0, 0.0, 2.0);
			data36.Name = "PlotUp2";
			data36.SetAttrs("ExtendLR,Brush#8000FF7F");
			FormulaData data37 = this.FILLRGN(data11 > 0.0, 0.0, 3.0);
			data37.Name = "PlotUp3";
			data37.SetAttrs("ExtendLR,Brush#8000FF00");
			FormulaData data38 = this.FILLRGN(data10 > 0.0, 0.0, 4.0);
			data38.Name = "PlotUp4";
			data38.SetAttrs("ExtendLR,Brush#803CB371");
			FormulaData data39 = this.FILLRGN(data6 > 0.0, 0.0, 5.0);
			data39.Name = "PlotUp5";
			data39.SetAttrs("ExtendLR,Brush#80006400");
			FormulaData data40 = this.FILLRGN(data33 < 0.0, -1.0, 0.0);
			data40.Name = "PlotDn1";
			data40.SetAttrs("ExtendLR,Brush#80FFA500");
			FormulaData data41 = this.FILLRGN(data30 < 0.0, -2.0, 0.0);
			data41.Name = "PlotDn2";
			data41.SetAttrs("ExtendLR,Brush#80FF69B4");
			FormulaData data42 = this.FILLRGN(data25 < 0.0, -3.0, 0.0);
			data42.Name = "PlotDn3";
			data42.SetAttrs("ExtendLR,Brush#80FA8072");
			FormulaData data43 = this.FILLRGN(data24 < 0.0, -4.0, 0.0);
			data43.Name = "PlotDn4";
			data43.SetAttrs("ExtendLR,Brush#80FF0000");
			FormulaData data44 = this.FILLRGN(data20 < 0.0, -5.0, 0.0);
			data44.Name = "PlotDn5";
			data44.SetAttrs("ExtendLR,Brush#908B008B");
			// Only Total and the ten bands are output; the P and M series, despite their width and
			// colour attributes, only feed these.
			return new FormulaPackage(output: new FormulaData[11]
		{
				data34,
				data35,
				data36,
				data37,
				data38,
				data39,
				data40,
				data41,
				data42,
				data43,
				data44
		}, shortName: "");
		}

		public override string LongName => "Rank";

		public override string Description => "";
	}
}
