/*
 * Six chart indicators built on Exp, the gap between two EMAs of a bar's price midpoint. In each
 * class the constructor registers parameters that match the class's fields by name. Run assigns
 * the data provider before using any price series, builds FormulaData series by arithmetic on
 * whole series, and returns the chosen ones in a FormulaPackage to be drawn. The first two classes
 * plot Exp with bands around its moving mean. The other four reduce Exp to 0/1 states and return
 * an event series marking the bar where one state begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Plots Exp from the high-low midpoint, with violet bands at the 34-bar mean plus and minus
	/// 1.3185 standard deviations, and shaded areas above and below zero.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Expansion_Contraction_DEMA : FormulaBase
	{
		/// <summary>
		/// N and N2 are the two EMA lengths. Exp is positive when the N-length EMA is above the
		/// N2-length one.
		/// </summary>
		public double N;
		public double N2;

		public HK_Expansion_Contraction_DEMA()
			: base()
		{
			AddParam("N", "18", "2", "100", "");
			AddParam("N2", "50", "4", "300", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// The midpoint is taken per bar: H 10.8 and L 10.2 give 10.5. If the N-length EMA of
			// the midpoint is 10.5 and the N2-length one is 10.2, Exp is 0.3.
			FormulaData Exp = EMA((H + L) / 2, N) - EMA((H + L) / 2, N2);
			Exp.Name = "Exp";
			Exp.SetAttrs("Colorstick");

			// Example: a 34-bar mean of 0.1 and a standard deviation of 0.2 give UZ = 0.1 + 0.2637
			// = 0.3637 and LZ = 0.1 − 0.2637 = −0.1637. The bands are always symmetric around the
			// mean.
			FormulaData UZ = MA(Exp, 34) + 1.3185 * STD(Exp, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");

			FormulaData LZ = MA(Exp, 34) - 1.3185 * STD(Exp, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			// Each fill covers the area between zero and Exp only on bars where its condition
			// holds, so a bar with Exp exactly 0 falls in neither region.
			FormulaData up = FILLRGN((Exp > 0), 0, Exp);
			up.SetAttrs("Brush#50008000");
			FormulaData down = FILLRGN((Exp < 0), 0, Exp);
			down.SetAttrs("Brush#50800000");

			// Assigning a constant gives a flat series at 0, returned with the other outputs.
			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");

			return new FormulaPackage(new FormulaData[] { Exp, UZ, LZ, up, down, ZeroLine }, "");
		}

		public override string LongName
		{
			get { return "Osc"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

	/// <summary>
	/// Same oscillator, but from the open-close midpoint and with 30-bar bands. It also splits Exp
	/// into four coloured series, by sign and by direction against the previous bar.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Expansion_Contraction_DEMA_OC : FormulaBase
	{
		public double N;
		public double N2;

		public HK_Expansion_Contraction_DEMA_OC()
			: base()
		{
			AddParam("N", "18", "2", "100", "");
			AddParam("N2", "50", "4", "300", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
			Exp.Name = "Exp";
			Exp.SetAttrs("Colorstick");

			FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");

			FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			// Con1 and Con2 split Exp by sign, with zero counted as non-negative. Con3 and Con4
			// compare each bar with the one before through REF(Exp, 1). When Exp equals its prior
			// value, neither Con3 nor Con4 holds, so all four state series are 0 on that bar.
			FormulaData Con1 = Exp >= 0; Con1.Name = "Con1";
			FormulaData Con2 = Exp < 0; Con2.Name = "Con2";
			FormulaData Con3 = Exp > REF(Exp, 1); Con3.Name = "Con3";
			FormulaData Con4 = Exp < REF(Exp, 1); Con4.Name = "Con4";
			// Each state series carries Exp where its two conditions meet and 0 elsewhere.
			// Example: Exp −0.4 after −0.3 sets Con2 and Con4, so BearFall is −0.4 and the other
			// three are 0.
			FormulaData BullRise = IF(Con1 & Con3, Exp, 0);
			BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, Exp, 0);
			BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, Exp, 0);
			BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, Exp, 0);
			BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");

			// Condition 1 makes each fill span every bar. Because each state series is 0 outside
			// its state, the shaded area between it and zero shows only where that state holds.
			FormulaData BullRiseColor = FILLRGN(1, BullRise, 0);
			BullRiseColor.SetAttrs("Brush#5000FF00");
			FormulaData BullFallColor = FILLRGN(1, BullFall, 0);
			BullFallColor.SetAttrs("Brush#50006400");
			FormulaData BearRiseColor = FILLRGN(1, BearRise, 0);
			BearRiseColor.SetAttrs("Brush#508B0000");
			FormulaData BearFallColor = FILLRGN(1, BearFall, 0);
			BearFallColor.SetAttrs("Brush#50FF0000");

			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");

			return new FormulaPackage(new FormulaData[]{
                Exp,UZ,LZ,BullRise,BullFall,
                BearFall,BearRise,
                BullRiseColor,BullFallColor,BearRiseColor,BearFallColor,
                ZeroLine
            }, "");
		}

		public override string LongName
		{
			get { return "Osc"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

	/// <summary>
	/// In this variant the four states are 0/1 flags instead of Exp values, and only the BearFall
	/// onset and the zero line are returned.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Expansion_Contraction_DEMA_OC_BearFall : FormulaBase
	{
		public double N;
		public double N2;

		public HK_Expansion_Contraction_DEMA_OC_BearFall()
			: base()
		{
			AddParam("N", "18", "2", "100", "");
			AddParam("N2", "50", "4", "300", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
			Exp.Name = "Exp";
			Exp.SetAttrs("Colorstick");

			FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");

			FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			FormulaData Con1 = Exp >= 0; Con1.Name = "Con1";
			FormulaData Con2 = Exp < 0; Con2.Name = "Con2";
			FormulaData Con3 = Exp > REF(Exp, 1); Con3.Name = "Con3";
			FormulaData Con4 = Exp < REF(Exp, 1); Con4.Name = "Con4";
			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
			// BearFall is only ever 0 or 1, so it can cross 0.5 only by stepping from 0 to 1.
			// Example: BearFall 0, 1, 1, 0, 1 gives Event 0, 1, 0, 0, 1.
			FormulaData Event = CROSS(BearFall, 0.5);
			Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");

			return new FormulaPackage(new FormulaData[]{
                Event,ZeroLine
            }, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

	/// <summary>
	/// Adds a third length N3 and a second oscillator Exp2. Event fires at a BearFall onset in Exp1
	/// only while Exp2 is below zero.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Expansion_Contraction_DEMA_OC_BearFan_BearFall : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;

		public HK_Expansion_Contraction_DEMA_OC_BearFan_BearFall()
			: base()
		{
			AddParam("N1", "18", "0", "100", "");
			AddParam("N2", "50", "0", "200", "");
			AddParam("N3", "100", "0", "300", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Exp1 and Exp2 share the N2-length EMA. With the defaults 18, 50 and 100, Exp1
			// compares the shortest average with the middle one, and Exp2 compares the middle one
			// with the longest.
			FormulaData Exp1 = EMA((O + C) / 2, N1) - EMA((O + C) / 2, N2);
			Exp1.Name = "Exp1";
			Exp1.SetAttrs("Colorstick");
			FormulaData Exp2 = EMA((O + C) / 2, N2) - EMA((O + C) / 2, N3);
			Exp2.Name = "Exp2";
			Exp2.SetAttrs("Colorstick");

			FormulaData UZ = MA(Exp1, 30) + 1.3185 * STD(Exp1, 30);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");

			FormulaData LZ = MA(Exp1, 30) - 1.3185 * STD(Exp1, 30);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			FormulaData Con1 = Exp1 >= 0; Con1.Name = "Con1";
			FormulaData Con2 = Exp1 < 0; Con2.Name = "Con2";
			FormulaData Con3 = Exp1 > REF(Exp1, 1); Con3.Name = "Con3";
			FormulaData Con4 = Exp1 < REF(Exp1, 1); Con4.Name = "Con4";
			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
			// The onset is tested directly: BearFall is 1 on this bar and was 0 on the one before.
			// Example: BearFall 0, 1, 1 with Exp2 at −0.2 throughout gives Event 0, 1, 0. If Exp2
			// is 0.1 on the second bar, Event is 0 on every bar.
			FormulaData Event = (BearFall == 1) & (REF(BearFall, 1) == 0)
                & (Exp2 < 0);
			Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

			return new FormulaPackage(new FormulaData[]{
                Event
            }, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

	/// <summary>
	/// Same as the class above, except that Event marks the first bar of a BearRise run: Exp1 below
	/// zero and higher than on the bar before.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Expansion_Contraction_DEMA_OC_BearFan_BearRise : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;

		public HK_Expansion_Contraction_DEMA_OC_BearFan_BearRise()
			: base()
		{
			AddParam("N1", "18", "0", "100", "");
			AddParam("N2", "50", "0", "200", "");
			AddParam("N3", "100", "0", "300", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Exp1 = EMA((O + C) / 2, N1) - EMA((O + C) / 2, N2);
			Exp1.Name = "Exp1";
			Exp1.SetAttrs("Colorstick");
			FormulaData Exp2 = EMA((O + C) / 2, N2) - EMA((O + C) / 2, N3);
			Exp2.Name = "Exp2";
			Exp2.SetAttrs("Colorstick");

			FormulaData UZ = MA(Exp1, 30) + 1.3185 * STD(Exp1, 30);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");

			FormulaData LZ = MA(Exp1, 30) - 1.3185 * STD(Exp1, 30);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			FormulaData Con1 = Exp1 >= 0; Con1.Name = "Con1";
			FormulaData Con2 = Exp1 < 0; Con2.Name = "Con2";
			FormulaData Con3 = Exp1 > REF(Exp1, 1); Con3.Name = "Con3";
			FormulaData Con4 = Exp1 < REF(Exp1, 1); Con4.Name = "Con4";
			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
			// Example: Exp1 −0.5, −0.6, −0.4 makes the middle bar BearFall and the last BearRise.
			// With Exp2 below zero, Event is 1 on the last bar and stays 0 on any later bars that
			// keep BearRise at 1.
			FormulaData Event = (BearRise == 1) & (REF(BearRise, 1) == 0)
                & (Exp2 < 0);
			Event.Name = "Event"; Event.SetAttrs("Width2,ColorDarkRed");

			return new FormulaPackage(new FormulaData[]{
                Event
            }, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

	/// <summary>
	/// Event marks the first bar of a BullFall run in Exp1 (zero or above, and lower than the bar
	/// before) while Exp2 is below zero.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Expansion_Contraction_DEMA_OC_BearFan_BullFall : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;

		public HK_Expansion_Contraction_DEMA_OC_BearFan_BullFall()
			: base()
		{
			AddParam("N1", "18", "0", "100", "");
			AddParam("N2", "50", "0", "200", "");
			AddParam("N3", "100", "0", "300", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData Exp1 = EMA((O + C) / 2, N1) - EMA((O + C) / 2, N2);
			Exp1.Name = "Exp1";
			Exp1.SetAttrs("Colorstick");
			FormulaData Exp2 = EMA((O + C) / 2, N2) - EMA((O + C) / 2, N3);
			Exp2.Name = "Exp2";
			Exp2.SetAttrs("Colorstick");

			FormulaData UZ = MA(Exp1, 30) + 1.3185 * STD(Exp1, 30);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");

			FormulaData LZ = MA(Exp1, 30) - 1.3185 * STD(Exp1, 30);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			FormulaData Con1 = Exp1 >= 0; Con1.Name = "Con1";
			FormulaData Con2 = Exp1 < 0; Con2.Name = "Con2";
			FormulaData Con3 = Exp1 > REF(Exp1, 1); Con3.Name = "Con3";
			FormulaData Con4 = Exp1 < REF(Exp1, 1); Con4.Name = "Con4";
			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");
			// Example: Exp1 0.4 after 0.5 is a BullFall bar. If the bar before it was not
			// BullFall, Event is 1 there, but only when Exp2 is negative on that same bar.
			FormulaData Event = (BullFall == 1) & (REF(BullFall, 1) == 0)
                & (Exp2 < 0);
			Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

			return new FormulaPackage(new FormulaData[]{
                Event
            }, "");
		}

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
