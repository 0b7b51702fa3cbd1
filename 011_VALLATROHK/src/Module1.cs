/*
 * Builds chart formulas in the HK category from price series: bands made from moving averages of
 * highs and lows shifted back a few bars, and events or states for price crossing those bands.
 * Each Run assigns the data provider first, then chains REF, MA, CROSS and IF over whole series
 * and returns a FormulaPackage of the chosen outputs. The four daily classes share one band recipe
 * and differ only in which band CROSS uses and in which argument order. Each WKLY class reuses a
 * daily class through FML with a name string rather than repeating the math. The template draws
 * five band pairs with signal and state series, and the oscillator picks a price by a Type1
 * parameter and flags where a bearish falling stretch ends.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class AG_64HL_Bands_LE : FormulaBase
	{
		public AG_64HL_Bands_LE()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so the HIGH, LOW and C reads below come from
			// this provider's bars.
			base.DataProvider = DP;
			// The integer converts to a FormulaData so it can be named and passed on; it is cast
			// back to double for REF and MA.
			FormulaData variableN = 4;
			variableN.Name = "LB";
			FormulaData data2 = 6;
			data2.Name = "N";
			// REF shifts the series back LB bars, so at bar t RH holds the high of bar t-4.
			FormulaData data3 = FormulaBase.REF(HIGH, (double)variableN);
			data3.Name = "RH";
			FormulaData data4 = FormulaBase.REF(LOW, (double)variableN);
			data4.Name = "RL";
			// Six-bar average of the shifted highs: at bar 10 it averages RH for bars 5 to 10,
			// which are the highs of bars 1 to 6.
			FormulaData data7 = FormulaBase.MA(data3, (double)data2);
			data7.Name = "HBand";
			FormulaBase.MA(data4, (double)data2).Name = "LBand";
			// The argument order sets the crossing direction: close first and HBand second here,
			// while LX swaps the two.
			FormulaData data5 = FormulaBase.CROSS(C, data7);
			data5.Name = "Event";
			// Only Event goes into the package, so the bands stay internal to the formula.
			return new FormulaPackage(new FormulaData[] { data5 }, "");
		}
		public override string LongName
		{
			get
			{
				return "LE";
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
	[UserCategory("HK")]
	public class AG_64HL_Bands_LE_WKLY : FormulaBase
	{
		public AG_64HL_Bands_LE_WKLY()
		{
		}
		/// <summary>
		/// Runs the daily LE formula on weekly bars, so LB and N count weeks there. The string must
		/// match the namespace and class name "LANDERA.AG_64HL_Bands_LE". Renaming that class
		/// breaks this lookup, which is by name only.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The name joins the namespace and class of the daily LE formula with a "#WEEK1"
			// suffix; it is a plain string, so renaming or moving that class breaks the link
			// without a compile error.
			FormulaData data2 = FML("HK.AG_64HL_Bands_LE#WEEK1");
			// The result is renamed so the weekly output carries the same "Event" name as the
			// daily one.
			data2.Name = "Event";
			return new FormulaPackage(new FormulaData[] { data2 }, "");
		}
		/// <summary>
		/// The weekly classes return "Event" as LongName, while the daily ones return their
		/// two-letter code.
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
	[UserCategory("HK")]
	public class AG_64HL_Bands_LX : FormulaBase
	{
		public AG_64HL_Bands_LX()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData variableN = 4;
			variableN.Name = "LB";
			FormulaData data2 = 6;
			data2.Name = "N";
			FormulaData data3 = FormulaBase.REF(HIGH, (double)variableN);
			data3.Name = "RH";
			FormulaData data4 = FormulaBase.REF(LOW, (double)variableN);
			data4.Name = "RL";
			FormulaData data7 = FormulaBase.MA(data3, (double)data2);
			data7.Name = "HBand";
			FormulaBase.MA(data4, (double)data2).Name = "LBand";
			// Same bands as LE, but HBand comes first and close second, the reverse of LE's
			// crossing.
			FormulaData data5 = FormulaBase.CROSS(data7, C);
			data5.Name = "Event";
			return new FormulaPackage(new FormulaData[] { data5 }, "");
		}
		public override string LongName
		{
			get
			{
				return "LX";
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
	[UserCategory("HK")]
	public class AG_64HL_Bands_LX_WKLY : FormulaBase
	{
		public AG_64HL_Bands_LX_WKLY()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The string points at the daily LX class by namespace and name plus "#WEEK1", so it
			// must follow any rename of that class.
			FormulaData data2 = FML("HK.AG_64HL_Bands_LX#WEEK1");
			data2.Name = "Event";
			return new FormulaPackage(new FormulaData[] { data2 }, "");
		}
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
	[UserCategory("HK")]
	public class AG_64HL_Bands_SE : FormulaBase
	{
		public AG_64HL_Bands_SE()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData variableN = 4;
			variableN.Name = "LB";
			FormulaData data2 = 6;
			data2.Name = "N";
			FormulaData data3 = FormulaBase.REF(HIGH, (double)variableN);
			data3.Name = "RH";
			FormulaData data4 = FormulaBase.REF(LOW, (double)variableN);
			data4.Name = "RL";
			FormulaBase.MA(data3, (double)data2).Name = "HBand";
			FormulaData data6 = FormulaBase.MA(data4, (double)data2);
			data6.Name = "LBand";
			// SE tests the lower band instead, with LBand first and close second.
			FormulaData data5 = FormulaBase.CROSS(data6, C);
			data5.Name = "Event";
			return new FormulaPackage(new FormulaData[] { data5 }, "");
		}
		public override string LongName
		{
			get
			{
				return "SE";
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
	[UserCategory("HK")]
	public class AG_64HL_Bands_SE_WKLY : FormulaBase
	{
		public AG_64HL_Bands_SE_WKLY()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The string points at the daily SE class by namespace and name plus "#WEEK1", so it
			// must follow any rename of that class.
			FormulaData data2 = FML("HK.AG_64HL_Bands_SE#WEEK1");
			data2.Name = "Event";
			return new FormulaPackage(new FormulaData[] { data2 }, "");
		}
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
	[UserCategory("HK")]
	public class AG_64HL_Bands_SX : FormulaBase
	{
		public AG_64HL_Bands_SX()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData variableN = 4;
			variableN.Name = "LB";
			FormulaData data2 = 6;
			data2.Name = "N";
			FormulaData data3 = FormulaBase.REF(HIGH, (double)variableN);
			data3.Name = "RH";
			FormulaData data4 = FormulaBase.REF(LOW, (double)variableN);
			data4.Name = "RL";
			FormulaBase.MA(data3, (double)data2).Name = "HBand";
			FormulaData data7 = FormulaBase.MA(data4, (double)data2);
			data7.Name = "LBand";
			// SX uses the same lower band as SE with the arguments reversed: close first, LBand
			// second.
			FormulaData data5 = FormulaBase.CROSS(C, data7);
			data5.Name = "Event";
			return new FormulaPackage(new FormulaData[] { data5 }, "");
		}
		public override string LongName
		{
			get
			{
				return "SX";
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
	[UserCategory("HK")]
	public class AG_64HL_Bands_SX_WKLY : FormulaBase
	{
		public AG_64HL_Bands_SX_WKLY()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The string points at the daily SX class by namespace and name plus "#WEEK1", so it
			// must follow any rename of that class.
			FormulaData data2 = FML("HK.AG_64HL_Bands_SX#WEEK1");
			data2.Name = "Event";
			return new FormulaPackage(new FormulaData[] { data2 }, "");
		}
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
	[UserCategory("HK")]
	public class AG_Multi_Bands_Template : FormulaBase
	{
		public AG_Multi_Bands_Template()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// Each of the five band pairs adds one bar of shift and five bars of average length:
			// 2/10, 3/15, 4/20, 5/25 and 6/30.
			FormulaData data10 = FormulaBase.REF(HIGH, 2);
			data10.Name = "RH2";
			FormulaData data9 = FormulaBase.REF(LOW, 2);
			data9.Name = "RL2";
			FormulaData data = FormulaBase.MA(data10, 10);
			data.Name = "HBand10";
			data.SetAttrs("Width2,colorgreen");
			FormulaData data2 = FormulaBase.MA(data9, 10);
			data2.Name = "Lband10";
			data2.SetAttrs("Width2,colorred");
			// Fills the area between the lower and upper band of this pair; the same brush is used
			// for all five fills.
			FormulaData data3 = FILLRGN(1, data2, data);
			data3.SetAttrs("Brush#200000C0");
			FormulaData data11 = FormulaBase.REF(HIGH, 3);
			data11.Name = "RH3";
			FormulaData data12 = FormulaBase.REF(LOW, 3);
			data12.Name = "RL3";
			FormulaData data4 = FormulaBase.MA(data11, 15);
			data4.Name = "HBand15";
			data4.SetAttrs("Width2,colorgreen");
			FormulaData data5 = FormulaBase.MA(data12, 15);
			data5.Name = "Lband15";
			data5.SetAttrs("Width2,colorred");
			FormulaData data6 = FILLRGN(1, data5, data4);
			data6.SetAttrs("Brush#200000C0");
			FormulaData data13 = FormulaBase.REF(HIGH, 4);
			data13.Name = "RH4";
			FormulaData data14 = FormulaBase.REF(LOW, 4);
			data14.Name = "RL4";
			FormulaData data7 = FormulaBase.MA(data13, 20);
			data7.Name = "HBand20";
			data7.SetAttrs("Width2,colorgreen");
			FormulaData data8 = FormulaBase.MA(data14, 20);
			data8.Name = "Lband20";
			data8.SetAttrs("Width2,colorred");
			FormulaData data15 = FILLRGN(1, data8, data7);
			data15.SetAttrs("Brush#200000C0");
			FormulaData data16 = FormulaBase.REF(HIGH, 5);
			data16.Name = "RH5";
			FormulaData data17 = FormulaBase.REF(LOW, 5);
			data17.Name = "RL5";
			FormulaData data18 = FormulaBase.MA(data16, 25);
			data18.Name = "HBand25";
			data18.SetAttrs("Width2,colorgreen");
			FormulaData data19 = FormulaBase.MA(data17, 25);
			data19.Name = "Lband25";
			data19.SetAttrs("Width2,colorred");
			FormulaData data20 = FILLRGN(1, data19, data18);
			data20.SetAttrs("Brush#200000C0");
			FormulaData data21 = FormulaBase.REF(HIGH, 6);
			data21.Name = "RH6";
			FormulaData data22 = FormulaBase.REF(LOW, 6);
			data22.Name = "RL6";
			FormulaData data23 = FormulaBase.MA(data21, 30);
			data23.Name = "HBand30";
			data23.SetAttrs("Width2,colorgreen");
			FormulaData data24 = FormulaBase.MA(data22, 30);
			data24.Name = "Lband30";
			data24.SetAttrs("Width2,colorred");
			FormulaData data25 = FILLRGN(1, data24, data23);
			data25.SetAttrs("Brush#200000C0");
			// A cross above the upper band gives 1, and only without one is a cross below the
			// lower band checked for -1; every other bar is 0.
			FormulaData data26 = FormulaBase.IF(FormulaBase.CROSSABOVE(CLOSE, data), 1, FormulaBase.IF(FormulaBase.CROSSBELOW(CLOSE, data2), -1, 0));
			data26.Name = "Signal2";
			FormulaData data27 = FormulaBase.IF(FormulaBase.CROSSABOVE(CLOSE, data4), 1, FormulaBase.IF(FormulaBase.CROSSBELOW(CLOSE, data5), -1, 0));
			data27.Name = "Signal3";
			FormulaData data28 = FormulaBase.IF(FormulaBase.CROSSABOVE(CLOSE, data7), 1, FormulaBase.IF(FormulaBase.CROSSBELOW(CLOSE, data8), -1, 0));
			data28.Name = "Signal4";
			FormulaData data29 = FormulaBase.IF(FormulaBase.CROSSABOVE(CLOSE, data18), 1, FormulaBase.IF(FormulaBase.CROSSBELOW(CLOSE, data19), -1, 0));
			data29.Name = "Signal5";
			FormulaData data30 = FormulaBase.IF(FormulaBase.CROSSABOVE(CLOSE, data23), 1, FormulaBase.IF(FormulaBase.CROSSBELOW(CLOSE, data24), -1, 0));
			data30.Name = "Signal6";
			// Unlike the Signal series, the Line series describe the state on every bar: 1 while
			// the close is above the upper band, -1 while it is below the lower band, and 0
			// between the bands or when equal to one.
			FormulaData data31 = FormulaBase.IF(CLOSE > data, 1, FormulaBase.IF(CLOSE < data2, -1, 0));
			data31.Name = "Line2";
			FormulaData data32 = FormulaBase.IF(CLOSE > data4, 1, FormulaBase.IF(CLOSE < data5, -1, 0));
			data32.Name = "Line3";
			FormulaData data33 = FormulaBase.IF(CLOSE > data7, 1, FormulaBase.IF(CLOSE < data8, -1, 0));
			data33.Name = "Line4";
			FormulaData data34 = FormulaBase.IF(CLOSE > data18, 1, FormulaBase.IF(CLOSE < data19, -1, 0));
			data34.Name = "Line5";
			FormulaData data35 = FormulaBase.IF(CLOSE > data23, 1, FormulaBase.IF(CLOSE < data24, -1, 0));
			data35.Name = "Line6";
			// Returns the ten bands, the five fills and the ten signal and state series in this
			// order; the shifted RH and RL series are not returned.
			return new FormulaPackage(new FormulaData[] { data, data2, data3, data4, data5, data6, data7, data8, data15, data18, data19, data20, data23, data24, data25, data26, data27, data28, data29, data30, data31, data32, data33, data34, data35 }, "");
		}
		public override string LongName
		{
			get
			{
				return "Template";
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
	[UserCategory("HK")]
	public class AGET_Osc_BearFall : FormulaBase
	{
		/// <summary>
		/// These public fields share their names with the parameters registered in the constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double TYPE1;
		public AGET_Osc_BearFall()
		{
			// Each parameter is registered with three numeric strings; for N1, N2 and N3 the first
			// values 5, 17 and 5 match the first combination listed in Description.
			base.AddParam("N1", "5", "2", "200", "", FormulaParamType.DOUBLE);
			base.AddParam("N2", "17", "3", "400", "", FormulaParamType.DOUBLE);
			base.AddParam("N3", "5", "2", "200", "", FormulaParamType.DOUBLE);
			base.AddParam("Type1", "5", "1", "8", "", FormulaParamType.DOUBLE);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// Type1 picks the price: 1 to 4 give open, high, low or close, 5 to 7 give the
			// averages shown, and any other value gives the four-price average; with Type1 5, open
			// 10 and close 12, Price is 11.
			FormulaData data36 = FormulaBase.IF(TYPE1 == 1, OPEN, FormulaBase.IF(TYPE1 == 2, HIGH, FormulaBase.IF(TYPE1 == 3, LOW, FormulaBase.IF(TYPE1 == 4, CLOSE, FormulaBase.IF(TYPE1 == 5, (OPEN + CLOSE) / 2, FormulaBase.IF(TYPE1 == 6, (HIGH + LOW) / 2, FormulaBase.IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			data36.Name = "Price";
			// The difference of two exponential averages of Price over N1 and N2 bars; it is the
			// series that the Con flags test.
			FormulaData data37 = FormulaBase.EMA(data36, N1) - FormulaBase.EMA(data36, N2);
			data37.Name = "data1";
			// Subtracts an N2-bar exponential average from an N1-bar simple average, then smooths
			// the result with an N3-bar exponential average; this is the plotted line returned
			// below.
			FormulaData data38 = FormulaBase.EMA(FormulaBase.MA(data36, N1) - FormulaBase.EMA(data36, N2), N3);
			data38.Name = "data2";
			data38.SetAttrs("colorBlue");
			// Zero counts on the bull side, so Con1 and Con2 split every bar by sign.
			FormulaData data39 = data37 >= 0;
			data39.Name = "Con1";
			FormulaData data40 = data37 < 0;
			data40.Name = "Con2";
			// A bar whose data1 equals the previous bar's value meets neither Con3 nor Con4, so
			// none of the four flags below is set on it.
			FormulaData data41 = data37 > FormulaBase.REF(data37, 1);
			data41.Name = "Con3";
			FormulaData data42 = data37 < FormulaBase.REF(data37, 1);
			data42.Name = "Con4";
			// The four flags pair sign with slope; for example, data1 moving from -0.1 to -0.3
			// meets Con2 and Con4, so only BearFall is 1.
			FormulaData data43 = FormulaBase.IF(data39 & data41, 1, 0);
			data43.Name = "BullRise";
			data43.SetAttrs("Width2,ColorLime");
			FormulaData data44 = FormulaBase.IF(data39 & data42, 1, 0);
			data44.Name = "BullFall";
			data44.SetAttrs("Width2,ColorGreen");
			FormulaData data45 = FormulaBase.IF(data40 & data42, 1, 0);
			data45.Name = "BearFall";
			data45.SetAttrs("Width2,ColorRed");
			FormulaData data46 = FormulaBase.IF(data40 & data41, 1, 0);
			data46.Name = "BearRise";
			data46.SetAttrs("Width2,ColorDarkRed");
			FormulaData data47 = FormulaBase.MA(FormulaBase.MA(data36, N1) - FormulaBase.MA(data36, N2), 34) + 1.3185 * FormulaBase.STD(FormulaBase.MA(data36, N1) - FormulaBase.MA(data36, N2), 34);
			data47.Name = "Upper";
			data47.SetAttrs("Width2,colorViolet");
			FormulaData data48 = FormulaBase.MA(FormulaBase.MA(data36, N1) - FormulaBase.MA(data36, N2), 34) - 1.3185 * FormulaBase.STD(FormulaBase.MA(data36, N1) - FormulaBase.MA(data36, N2), 34);
			data48.Name = "Lower";
			data48.SetAttrs("Width2,ColorViolet");
			// BearFall only takes 0 or 1, so it can cross below 0.5 only on a step from 1 to 0,
			// the bar where a bearish falling stretch ends.
			FormulaData data49 = FormulaBase.CROSSBELOW(data45, 0.5);
			data49.Name = "Event";
			// Only the smoothed data2 line and Event are returned; the four flags serve to build
			// Event.
			return new FormulaPackage(new FormulaData[] { data38, data49 }, "");
		}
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
				// Holds the Price rule as formula text and the suggested N1/N2/N3 combinations;
				// the text should follow any change to the branches of Price.
				return " Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible Combos:\n\n5/17/5\n  5/35/5\n  10/70 /10  \n4/34/4\n  25/85/25\n  25/175/25";
			}
		}
	}
}
