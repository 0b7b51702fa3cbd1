/*
 * Defines six HK-category chart formulas. Each one averages open, high, low and close into one
 * price series and runs four moving averages of it, using periods registered as integer parameters
 * in the constructor. In Run, each formula stores the given provider before reading base.O, H, L
 * and C, then builds the series. One formula scores the ordering of four WEIGHTEDMA lines from -5
 * to 5 and outputs only a flag for when that score falls. Two turn the gaps between WEIGHTEDMA
 * lines into a banded spread. Three plot WMA lines, ribbons or stacked gap oscillators.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_4_Weighted_MA_Rank_Short : FormulaBase
	{
		/// <summary>
		/// Periods for Ma1 to Ma4 in that order; the constructor registers each under its own field
		/// name.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_Weighted_MA_Rank_Short()
		{
			// The first numbers of these calls, 5, 20, 60 and 120, grow from N1 to N4, so Ma1 is
			// the shortest average.
			this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Int);
			this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Int);
			this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Int);
			this.AddParam("N4", "120", "10", "350", "", FormulaParamType.Int);
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Store the provider first; every series below starts from base price fields read
			// after this assignment.
			this.DataProvider = DP;

			// The local O shadows base.O and holds the bar's mean of open, high, low and close: a
			// bar with 10, 12, 8 and 10 gives 40 / 4 = 10.
			FormulaData O = (base.O + base.H + base.L + base.C) / 4;
			O.Name = "Price";
			FormulaData Ma1 = WEIGHTEDMA(O, N1);
			Ma1.Name = "SMA1";
			FormulaData Ma2 = WEIGHTEDMA(O, N2);
			Ma2.Name = "SMA2";
			FormulaData Ma3 = WEIGHTEDMA(O, N3);
			Ma3.Name = "SMA3";
			FormulaData Ma4 = WEIGHTEDMA(O, N4);
			Ma4.Name = "SMA4";

			// Each IF tests one strict order of the four averages, largest first, and scores it,
			// with Ma1 > Ma2 > Ma3 > Ma4 worth 5. The orders exclude each other, so at most one
			// test holds on a bar. Equal averages fail every strict test, as does any order not
			// listed, leaving 0.
			FormulaData P5 = IF(Ma1 > Ma2 & Ma2 > Ma3 & Ma3 > Ma4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			// These three orders each swap one adjacent pair of the top ranking and score 4; their
			// flags are summed, which stays 4 or 0 because only one can hold.
			FormulaData Con4A = IF(Ma1 > Ma2 & Ma2 > Ma4 & Ma4 > Ma3, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(Ma1 > Ma3 & Ma3 > Ma2 & Ma2 > Ma4, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(Ma2 > Ma1 & Ma1 > Ma3 & Ma3 > Ma4, 4, 0);
			Con4C.Name = "Con4C";
			FormulaData a4 = Con4A + Con4B + Con4C;
			a4.Name = "P4";
			a4.SetAttrs("Width2,PointDot,ColorGreen");

			// Swapping both the top pair and the bottom pair gives 3.
			FormulaData a3 = IF(Ma2 > Ma1 & Ma1 > Ma4 & Ma4 > Ma3, 3, 0);
			a3.Name = "P3";
			a3.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con2A = IF(Ma1 > Ma3 & Ma3 > Ma4 & Ma4 > Ma2, 2, 0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(Ma1 > Ma4 & Ma4 > Ma2 & Ma2 > Ma3, 2, 0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(Ma2 > Ma3 & Ma3 > Ma1 & Ma1 > Ma4, 2, 0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(Ma3 > Ma1 & Ma1 > Ma2 & Ma2 > Ma4, 2, 0);
			Con2D.Name = "Con2D";
			FormulaData a2 = Con2A + Con2B + Con2C + Con2D;
			a2.Name = "P2";
			a2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con1A = IF(Ma1 > Ma4 & Ma4 > Ma3 & Ma3 > Ma2, 1, 0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(Ma3 > Ma2 & Ma2 > Ma1 & Ma1 > Ma4, 1, 0);
			Con1B.Name = "Con1B";
			FormulaData a1 = Con1A + Con1B;
			a1.Name = "P1";
			a1.SetAttrs("Width2,PointDot,ColorGreen");

			// The negative side mirrors the positive one: M5 is the full reversal Ma4 > Ma3 > Ma2
			// > Ma1, and the lower scores swap pairs of that reversal.
			FormulaData M5 = IF(Ma4 > Ma3 & Ma3 > Ma2 & Ma2 > Ma1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM4A = IF(Ma3 > Ma4 & Ma4 > Ma2 & Ma2 > Ma1, -4, 0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(Ma4 > Ma2 & Ma2 > Ma3 & Ma3 > Ma1, -4, 0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(Ma4 > Ma3 & Ma3 > Ma1 & Ma1 > Ma2, -4, 0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M3 = IF(Ma3 > Ma4 & Ma4 > Ma1 & Ma1 > Ma2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM2A = IF(Ma2 > Ma4 & Ma4 > Ma3 & Ma3 > Ma1, -2, 0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(Ma3 > Ma2 & Ma2 > Ma4 & Ma4 > Ma1, -2, 0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(Ma4 > Ma1 & Ma1 > Ma3 & Ma3 > Ma2, -2, 0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(Ma4 > Ma2 & Ma2 > Ma1 & Ma1 > Ma3, -2, 0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData ConM1A = IF(Ma2 > Ma3 & Ma3 > Ma4 & Ma4 > Ma1, -1, 0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(Ma4 > Ma1 & Ma1 > Ma2 & Ma2 > Ma3, -1, 0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");

			// At most one term is nonzero per bar, so Total runs from -5 to 5; with Ma2 > Ma1 >
			// Ma3 > Ma4 only Con4C fires and Total is 4.
			FormulaData Signal = P5 + a4 + a3 + a2 + a1 + M5 + M4 + M3 + M2 + M1;
			Signal.Name = "Total";
			Signal.SetAttrs("ColorBlack");

			// Where both Total and its previous value exist, exactly one of the two conditions
			// holds, so one count is 0. A drop, such as Total going from 4 to 2, makes the right
			// count 0 and the left at least 1, so Event is true. A rise or an unchanged value
			// makes the left count 0, and Event is false.
			FormulaData Event = BARSSINCE(Signal >= REF(Signal, 1)) > BARSSINCE(Signal < REF(Signal, 1));
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");


			// Only Event is plotted; the named intermediate series feed it but are not part of the
			// package.
			return new FormulaPackage(
				new FormulaData[] { Event },
				""
			);
		}
	}

	/// <summary>
	/// Plots the combined gap between the WEIGHTEDMA lines, with a 30-bar band around it and
	/// shading above and below zero.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_4_Weighted_MA_Spread : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		public HK_4_Weighted_MA_Spread()
		{
			this.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int);
		}

		public override string LongName
		{
			get { return "Osc Spread"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData O = (base.O + base.H + base.L + base.C) / 4;
			O.Name = "Price";
			FormulaData Ma1 = WEIGHTEDMA(O, P1);
			Ma1.Name = "SMA1";
			FormulaData Ma2 = WEIGHTEDMA(O, P2);
			Ma2.Name = "SMA2";
			FormulaData Ma3 = WEIGHTEDMA(O, P3);
			Ma3.Name = "SMA3";
			FormulaData Ma4 = WEIGHTEDMA(O, P4);
			Ma4.Name = "SMA4";

			// The three gaps telescope to Ma1 - Ma4: with Ma1 = 10 and Ma4 = 7 the spread is 3,
			// whatever Ma2 and Ma3 are.
			FormulaData A = Ma1 - Ma2 + (Ma2 - Ma3) + (Ma3 - Ma4);
			A.Name = "Spread";
			A.SetAttrs("Width2,ColorBlack");

			// UZ and LZ sit symmetrically around the 30-bar mean of the spread, each offset by
			// 1.3185 times its 30-bar standard deviation, so the band widens as the spread varies
			// more; the 30 is fixed, not one of the parameters.
			FormulaData UZ = MA(A, 30) + 1.3185 * STD(A, 30);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(A, 30) - 1.3185 * STD(A, 30);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			// Shades between zero and the spread on bars where it is positive; FILL2 does the same
			// for negative bars, and bars at exactly 0 get neither.
			FormulaData FILL1 = FILLRGN(A > 0, 0, A);
			FILL1.SetAttrs("Brush#50008000");

			FormulaData FILL2 = FILLRGN(A < 0, 0, A);
			FILL2.SetAttrs("Brush#50800000");

			return new FormulaPackage(
				new FormulaData[] { A, UZ, LZ, FILL1, FILL2 },
				""
			);
		}
	}

	/// <summary>
	/// Same layout as the plain spread, but the gaps between longer averages carry larger weights,
	/// so Ma3 - Ma4 counts three times as much as Ma1 - Ma2.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_4_Weighted_MA_Spread_Weighted : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		public HK_4_Weighted_MA_Spread_Weighted()
		{
			this.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int);
		}

		public override string LongName
		{
			get { return "Osc Spread"; }
		}

		public override string Description
		{
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData O = (base.O + base.H + base.L + base.C) / 4;
			O.Name = "Price";
			FormulaData Ma1 = WEIGHTEDMA(O, P1);
			Ma1.Name = "SMA1";
			FormulaData Ma2 = WEIGHTEDMA(O, P2);
			Ma2.Name = "SMA2";
			FormulaData Ma3 = WEIGHTEDMA(O, P3);
			Ma3.Name = "SMA3";
			FormulaData Ma4 = WEIGHTEDMA(O, P4);
			Ma4.Name = "SMA4";

			// The division applies to the whole weighted sum, so this is ((Ma1-Ma2) + 2*(Ma2-Ma3) +
			// 3*(Ma3-Ma4)) / 6. With every gap equal to 1 it gives (1 + 2 + 3)/6 = 1.
			FormulaData A = (Ma1 - Ma2 + 2 * (Ma2 - Ma3) + 3 * (Ma3 - Ma4)) / 6;
			// Expanded, A is (Ma1 + Ma2 + Ma3 - 3 * Ma4) / 6. Ma1 = 15, Ma2 = 12, Ma3 = 9 and Ma4
			// = 9 give gaps 3, 3 and 0, so (3 + 6 + 0) / 6 = 1.5.
			A.Name = "Spread";
			A.SetAttrs("Width2,ColorBlack");

			// The band rule matches the plain spread: the 30-bar mean of A, plus or minus 1.3185
			// of its 30-bar standard deviations.
			FormulaData UZ = MA(A, 30) + 1.3185 * STD(A, 30);
			UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");
			FormulaData LZ = MA(A, 30) - 1.3185 * STD(A, 30);
			LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

			FormulaData FILL1 = FILLRGN(A > 0, 0, A);
			FILL1.SetAttrs("Brush#50008000");

			FormulaData FILL2 = FILLRGN(A < 0, 0, A);
			FILL2.SetAttrs("Brush#50800000");

			return new FormulaPackage(
				new FormulaData[] { A, UZ, LZ, FILL1, FILL2 },
				""
			);
		}
	}

	/// <summary>
	/// Draws four WMA lines of the mean price and shades the space between each adjacent pair, with
	/// a separate brush depending on which line of the pair is on top.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_4_Wilders_MA_Lines_OHLC : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		public HK_4_Wilders_MA_Lines_OHLC()
		{
			this.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int);
		}

		public override string LongName
		{
			get { return "Moving Averages"; }
		}

		public override string Description
		{
			get { return "A ribbon of 4 moving averages";}
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			FormulaData O = (base.O + base.H + base.L + base.C) / 4;
			O.Name = "Price";

			FormulaData MA1 = WMA(O, P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorGreen");
			FormulaData MA2 = WMA(O, P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorRed");
			FormulaData MA3 = WMA(O, P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("width2,ColorBlue");
			FormulaData MA4 = WMA(O, P4);
			MA4.Name = "MA4";
			MA4.SetAttrs("width2,ColorBlack");

			// Each FILLRGN passes the higher line first and fills only where its condition holds,
			// so on bars where a pair is equal neither the up nor the down fill draws.
			FormulaData ribUp1 = FILLRGN((MA1 > MA2), MA1, MA2);
			ribUp1.Name = "RibUp1";
			ribUp1.SetAttrs("ExtendLR,Brush#3000FF00");

			FormulaData ribDn1 = FILLRGN((MA2 > MA1), MA2, MA1);
			ribDn1.Name = "RibDn1";
			ribDn1.SetAttrs("ExtendLR,Brush#50008000");

			FormulaData ribUp2 = FILLRGN((MA2 > MA3), MA2, MA3);
			ribUp2.Name = "RibUp2";
			ribUp2.SetAttrs("ExtendLR,Brush#30FA8072");

			FormulaData ribDn2 = FILLRGN((MA2 < MA3), MA3, MA2);
			ribDn2.Name = "RibDn2";
			ribDn2.SetAttrs("ExtendLR,Brush#50FF0000");

			FormulaData ribUp3 = FILLRGN((MA3 > MA4), MA3, MA4);
			ribUp3.Name = "RibUp3";
			ribUp3.SetAttrs("ExtendLR,Brush#3000FFFF");

			FormulaData ribDn3 = FILLRGN((MA3 < MA4), MA4, MA3);
			ribDn3.Name = "RibDn3";
			ribDn3.SetAttrs("ExtendLR,Brush#504169E1");


			// Lines are listed ahead of the six fills.
			return new FormulaPackage(
				new FormulaData[] { MA1, MA2, MA3, MA4, 
					ribUp1, ribDn1, ribUp2, ribDn2, ribUp3, ribDn3},
				""
			);
		}
	}

	/// <summary>
	/// Turns the four WMA lines into gap oscillators around zero and stacks shaded bands, so each
	/// later gap is shaded beyond the earlier ones on the same side.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_4_Wilders_MA_Lines_OHLC_HighJump : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		public HK_4_Wilders_MA_Lines_OHLC_HighJump()
		{
			this.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int);
		}

		public override string LongName
		{
			get { return "Moving Averages_Osc"; }
		}

		public override string Description
		{
			get { return "A ribbon of 4 moving averages"; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData O = (base.O + base.H + base.L + base.C) / 4;
			O.Name = "Price";

			FormulaData MA1 = WMA(O, P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorGreen");
			FormulaData MA2 = WMA(O, P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorRed");
			FormulaData MA3 = WMA(O, P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("width2,ColorBlue");
			FormulaData MA4 = WMA(O, P4);
			MA4.Name = "MA4";
			MA4.SetAttrs("width2,ColorBlack");

			FormulaData Osc1 = MA1 - MA2;
			Osc1.Name = "OSC1";
			Osc1.SetAttrs("Width2,ColorGreen");
			FormulaData Osc2 = MA2 - MA3;
			Osc2.Name = "OSC2";
			Osc2.SetAttrs("Width2,ColorRed");
			FormulaData Osc3 = MA3 - MA4;
			Osc3.Name = "OSC3";
			Osc3.SetAttrs("Width2,ColorBlue");
			// Osc4 telescopes to MA1 - MA4, the total of the three adjacent gaps.
			FormulaData Osc4 = Osc1 + Osc2 + Osc3;
			Osc4.Name = "OSC4";
			Osc4.SetAttrs("Width2,ColorBlack");

			// Relies on FormulaData converting from a constant, giving a flat series at 0 to draw
			// against.
			FormulaData ZeroLine = 0;
			ZeroLine.Name = "ZeroLine";
			ZeroLine.SetAttrs("ColorBlack");

			// Osc1 fills straight from zero; each later fill starts at the outermost of zero and
			// the earlier gaps on its side.
			FormulaData ribUp1 = FILLRGN((Osc1 > 0), Osc1, 0);
			ribUp1.Name = "Up1";
			ribUp1.SetAttrs("Brush#30FFFF00");

			FormulaData ribDn1 = FILLRGN((Osc1 < 0), Osc1, 0);
			ribDn1.Name = "Dn1";
			ribDn1.SetAttrs("Brush#50FFD700");

			// Osc1 = 2 and Osc2 = 3 fill Up2 from 2 to 3; with Osc1 = -1 the base becomes 0, and
			// Up2 fills from 0 to 3.
			FormulaData ribUp2 = FILLRGN((Osc2 > 0), Osc2, MAX(0, Osc1));
			ribUp2.Name = "Up2";
			ribUp2.SetAttrs("Brush#3000FF00");

			FormulaData ribDn2 = FILLRGN((Osc2 < 0), Osc2, MIN(0, Osc1));
			ribDn2.Name = "Dn2";
			ribDn2.SetAttrs("Brush#50008000");

			FormulaData ribUp3 = FILLRGN((Osc3 > 0), Osc3, MAX(0, MAX(Osc1, Osc2)));
			ribUp3.Name = "Up3";
			ribUp3.SetAttrs("Brush#30FA8072");

			FormulaData ribDn3 = FILLRGN((Osc3 < 0), Osc3, MIN(0, MIN(Osc1, Osc2)));
			ribDn3.Name = "Dn3";
			ribDn3.SetAttrs("Brush#50FF0000");

			// Up4 starts from the largest of zero and the three gaps: Osc1 = 1, Osc2 = 2 and Osc3
			// = 3 give Osc4 = 6, filled from 3 to 6.
			FormulaData ribUp4 = FILLRGN((Osc4 > 0), Osc4, MAX(0, MAX(Osc1, MAX(Osc2, Osc3))));
			ribUp4.Name = "Up4";
			ribUp4.SetAttrs("Brush#3000FFFF");

			FormulaData ribDn4 = FILLRGN((Osc4 < 0), Osc4, MIN(0, MIN(Osc1, MIN(Osc2, Osc3))));
			ribDn4.Name = "Dn4";
			ribDn4.SetAttrs("Brush#504169E1");

			// The moving average lines feed the oscillators but are left out of the package; only
			// the oscillators, the zero line and the eight fills are drawn.
			return new FormulaPackage(
				new FormulaData[] { Osc1, Osc2, Osc3, Osc4, ZeroLine,
					ribUp1, ribDn1, ribUp2, ribDn2, ribUp3, ribDn3, ribUp4, ribDn4},
				""
			);
		}
	}

	/// <summary>
	/// Returns only the four WMA lines of the mean price, with no fills or oscillators.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_4_Wilders_MA_Lines_OHLC_Plain : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		public HK_4_Wilders_MA_Lines_OHLC_Plain()
		{
			this.AddParam("P1", "5", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P2", "10", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P3", "20", "0", "300", "", FormulaParamType.Int);
			this.AddParam("P4", "30", "0", "300", "", FormulaParamType.Int);
		}

		public override string LongName
		{
			get { return "Plain Moving Averages"; }
		}

		public override string Description
		{
			get { return "A ribbon of 4 moving averages"; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			FormulaData O = (base.O + base.H + base.L + base.C) / 4;
			O.Name = "Price";

			FormulaData MA1 = WMA(O, P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorGreen");
			FormulaData MA2 = WMA(O, P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorRed");
			FormulaData MA3 = WMA(O, P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("width2,ColorBlue");
			FormulaData MA4 = WMA(O, P4);
			MA4.Name = "MA4";
			MA4.SetAttrs("width2,ColorBlack");

			return new FormulaPackage(
				new FormulaData[] { MA1, MA2, MA3, MA4 },
				""
			);
		}
	}
}
