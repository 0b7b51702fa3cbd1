/*
 * Plots two sets of close-price EMA ribbons and recolours the price bars by trend state. The short
 * set uses periods P1, P2 and P3. The long set multiplies each of those periods by RATIO, so the
 * defaults 8, 13 and 21 with ratio 5 give 40, 65 and 105. Translucent fills between neighbouring
 * EMAs show which one is on top. Each bar gets Sys1, Sys2 and Sys3 states of 1, -1 or 0 from where
 * its close sits against the short EMAs. DALDARA chooses which state drives the eighteen
 * NaN-masked bar series, six per rule, that colour bars blue, dark red or gold.
 */
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	#region Indicator: DALDARA_HK_Slim_Ribbons
	/// <summary>
	/// Draws six close-price EMA ribbons and colours the price bars by where the close sits against
	/// the three short EMAs; DALDARA selects which rule colours the bars.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Slim_Ribbons : FormulaBase
	{
		#region Input Variables
		public double P1;
		public double P2;
		public double P3;
		/// <summary>
		/// Multiplier that turns P1, P2 and P3 into the periods of the long ribbon MA4, MA5 and
		/// MA6.
		/// </summary>
		public double RATIO;
		public double DALDARA;
		#endregion

		/// <summary>
		/// Each input is registered by name, then its default, then its allowed range.
		/// </summary>
		public DALDARA_HK_Slim_Ribbons()
		{
			// Define INPUT
			AddParam("P1", "8", "0", "100", "", FormulaParamType.Integer);
			AddParam("P2", "13", "0", "100", "", FormulaParamType.Integer);
			AddParam("P3", "21", "0", "100", "", FormulaParamType.Integer);
			AddParam("Ratio", "5", "0", "100", "", FormulaParamType.Integer);
			// DALDARA 1, 2 or 3 picks Sys1, Sys2 or Sys3 for bar colouring. At 0 every AA series is
			// NaN, so no coloured bars are drawn.
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Integer);
			}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assign data provider
			DataProvider = DP;

			// Price is CLOSE, so the six EMAs and the Sys comparisons, which read CLOSE directly,
			// use the same series.
			FormulaData Price = CLOSE;
			Price.Name = "Price";

			/* Outside Chart */
			FormulaData MA1 = EMA(Price, P1);
			MA1.Name = "MA1";
			MA1.SetAttrs("width2,ColorCyan");

			FormulaData MA2 = EMA(Price, P2);
			MA2.Name = "MA2";
			MA2.SetAttrs("width2,ColorRed");

			FormulaData MA3 = EMA(Price, P3);
			MA3.Name = "MA3";
			MA3.SetAttrs("width2,ColorBlue");

			// Fill Ribbons
			FormulaData FILLA = FILLRGN(MA1 > MA2, MA1, MA2);
			FILLA.SetAttrs("Brush#4000FFFF");
			// The paired FILLRGN calls have mirrored conditions, so one shade shows while MA1
			// leads MA2 and the other while MA2 leads; where the two are equal, neither condition
			// holds and nothing is filled.
			FormulaData FILLB = FILLRGN(MA2 > MA1, MA2, MA1);
			FILLB.SetAttrs("Brush#40FF00FF");
			FormulaData FILLC = FILLRGN(MA2 > MA3, MA2, MA3);
			FILLC.SetAttrs("Brush#300000FF");
			FormulaData FILLD = FILLRGN(MA3 > MA2, MA3, MA2);
			FILLD.SetAttrs("Brush#30FF0000");

			/* INSIDE Candle Chart */
			FormulaData MA4 = EMA(Price, P1 * RATIO);
			// MA4's period is P1 * RATIO, which is 8 * 5 = 40 with the defaults; MA5 and MA6 scale
			// P2 and P3 the same way.
			MA4.Name = "MA4";
			MA4.SetAttrs("width3,ColorCyan");

			FormulaData MA5 = EMA(Price, P2 * RATIO);
			MA5.Name = "MA5";
			MA5.SetAttrs("width3,ColorRed");

			FormulaData MA6 = EMA(Price, P3 * RATIO);
			MA6.Name = "MA6";
			MA6.SetAttrs("width3,ColorBlue");

			// Fill Ribbons
			FormulaData FILLE = FILLRGN(MA4 > MA5, MA4, MA5);
			FILLE.SetAttrs("Brush#2000FFFF");
			FormulaData FILLF = FILLRGN(MA5 > MA4, MA5, MA4);
			FILLF.SetAttrs("Brush#20FF00FF");
			FormulaData FILLG = FILLRGN(MA5 > MA6, MA5, MA6);
			// The long ribbon uses the same mirrored fill pairs as the short one, with lighter
			// brushes.
			FILLG.SetAttrs("Brush#100000FF");
			FormulaData FILLH = FILLRGN(MA6 > MA5, MA6, MA5);
			FILLH.SetAttrs("Brush#10FF0000");

			// SET TEXT BOX VISIBLE
			SETTEXTVISIBLE(MA1, false);
			SETTEXTVISIBLE(MA2, false);
			SETTEXTVISIBLE(MA3, false);
			SETTEXTVISIBLE(MA4, false);
			SETTEXTVISIBLE(MA5, false);
			SETTEXTVISIBLE(MA6, false);

			/* Calculation */
			FormulaData Mx1 = MAX(new FormulaData[] { MA1, MA2 });
			// Mx1 and Mn1 bound the two shortest EMAs; Mx2 and Mn2 bound all three through nested
			// two-way MAX and MIN calls.
			Mx1.Name = "Mx1";
			FormulaData Mn1 = MIN(new FormulaData[] { MA1, MA2 });
			Mn1.Name = "Mn1";
			FormulaData Mx2 = MAX(new FormulaData[] { MA1, MAX(new FormulaData[] { MA2, MA3 }) });
			Mx2.Name = "Mx2";
			FormulaData Mn2 = MIN(new FormulaData[] { MA1, MIN(new FormulaData[] { MA2, MA3 }) });
			Mn2.Name = "Mn2";

			// Calculate System 1, System 2
			FormulaData Sys1 = IF(CLOSE >= Mx1, 1, IF(CLOSE <= Mn1, -1, 0));
			// Sys1 is 1 when the close is at or above both MA1 and MA2, -1 when it is at or below
			// both, and 0 in between; MA1 10, MA2 11 and close 10.5 give 0.
			Sys1.Name = "Sys1";
			// Sys2 uses the same test against all three short EMAs; MA1 10, MA2 11, MA3 9 and
			// close 11.2 give 1 because the close clears the highest, 11.
			FormulaData Sys2 = IF(CLOSE >= Mx2, 1, IF(CLOSE <= Mn2, -1, 0));
			Sys2.Name = "Sys2";
			// Sys3 tests the low bound first: a close at or above Mn2 scores 1. Any lower close is
			// also at or below Mx2, since Mn2 never exceeds Mx2, so it scores -1; a close of 10.5
			// against Mn2 9 scores 1.
			FormulaData Sys3 = IF(CLOSE >= Mn2, 1, IF(CLOSE <= Mx2, -1, 0));
			Sys3.Name = "Sys3";

			// Closeup compares each close with the one before it, and CloseDn is its strict
			// opposite, so one of the two is true for any pair of comparable closes.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			/* Outside Chart */

			/* DALDARA System 1 */
			FormulaData AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN);
			// Each AA series keeps the bar (STOCK) only when DALDARA selects its rule and both the
			// state and the close direction match; otherwise it is NaN and draws nothing. As a
			// result, at most one of the eighteen is drawn on a bar. Up closes get a white body
			// with a coloured outline, and down closes get a solid body.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			/* DALDARA System 2 */
			FormulaData AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN);
			// This block repeats the six-way colouring of the Sys1 block, driven by Sys2 and
			// active only when DALDARA is 2.
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			/* DALDARA System 3 */
			FormulaData AA13 = IF(DALDARA == 3 & Sys3 == -1 & Closeup, STOCK, double.NaN);
			// This block repeats the same colouring, driven by Sys3 and active only when DALDARA
			// is 3.
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA14 = IF(DALDARA == 3 & Sys3 == -1 & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA15 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData AA17 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// The value text boxes of all eighteen bar series are hidden, as they were for the six
			// EMAs.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);

			// Only the lines, fills and bar series are output; Mx, Mn, Sys, Closeup and CloseDn
			// are intermediates that are never returned.
			return new FormulaPackage(new FormulaData[]
			{
				MA1, MA2, MA3,
				FILLA, FILLB, FILLC, FILLD,
				MA4, MA5, MA6,
				FILLE, FILLF, FILLG, FILLH,
				AA1, AA2, AA3, AA4, AA5, AA6,
				AA7, AA8, AA9, AA10, AA11, AA12,
				AA13, AA14, AA15, AA16, AA17, AA18
			}, "");
		}
		public override string LongName { get { return "MAs"; } }
		public override string Description { get { return ""; } }
	}
	#endregion

}
