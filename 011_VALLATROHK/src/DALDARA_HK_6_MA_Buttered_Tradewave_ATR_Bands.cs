/*
 * Draws a chart overlay from six Butterworth-filtered midpoints of open and close, grouped into
 * three pairs of a faster and a slower period, with ATR-scaled bands around the slowest line. Each
 * smoothed line is split into a rising copy and a falling copy, and the gap between the two lines
 * of a pair is shaded by whichever is higher. The period-50 line is offset up and down by four
 * multiples of a 50-bar average of ATR(25), and the gaps between neighbouring bands are shaded.
 * The DALDARA parameter picks which pair drives price-bar colouring. Run builds every series in
 * one pass and returns the drawable ones in a single package.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator class whose only inputs are the price data handed to Run and the DALDARA
	/// parameter.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_6_MA_Buttered_Tradewave_ATR_Bands : FormulaBase
	{
		/// <summary>
		/// Selects the pair used for bar colouring: 1 uses EM1/EM2, 2 uses EM3/EM4 and 3 uses
		/// EM5/EM6. Any other value, such as 0, matches none of the comparisons, so every AA series
		/// is NaN and no bars are recoloured.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_6_MA_Buttered_Tradewave_ATR_Bands()
		{
			// Registers DALDARA with the numeric strings "1", "0" and "3". The code below tests
			// only the values 1, 2 and 3.
			AddParam("DALDARA", "1", "0", "3");
		}

		/// <summary>
		/// Each series is built from ones defined earlier, so the order of steps matters. Values
		/// such as A, TR, Base, the Mx/Mn envelopes, the R/F flags and Closeup/CloseDn are not in
		/// the returned list. They serve only as inputs to the series that are drawn.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any series is built, because every price series below (OPEN, CLOSE,
			// STOCK, ATR) is read after this assignment.
			this.DataProvider = DP;

			// All six lines smooth the same input, the midpoint of open and close, and differ only
			// in period. The pairs are 5/12, 8/9 and 34/50, which is why EM2 uses period 12 while
			// EM3 uses 8.
			FormulaData EM1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
			EM1.Name = "EM1";
			EM1.SetAttrs("width2,ColorGreen");

			FormulaData EM2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
			EM2.Name = "EM2";
			EM2.SetAttrs("Width2,ColorRed");

			FormulaData EM3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
			EM3.Name = "EM3";
			EM3.SetAttrs("Width2,ColorDarkGreen");

			FormulaData EM4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
			EM4.Name = "EM4";
			EM4.SetAttrs("Width2,ColorDarkRed");

			FormulaData EM5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 34);
			EM5.Name = "EM5";
			EM5.SetAttrs("Width2,ColorBlue");

			FormulaData EM6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
			EM6.Name = "EM6";
			EM6.SetAttrs("Width3,ColorBlack");

			// Per-bar upper and lower line of each pair. For example, EM1 = 101 and EM2 = 99 give
			// Mx1 = 101 and Mn1 = 99. If both lines are equal, Mx and Mn are the same value.
			FormulaData Mx1 = MAX(EM1, EM2);
			Mx1.Name = "Mx1";
			FormulaData Mn1 = MIN(EM1, EM2);
			Mn1.Name = "Mn1";
			FormulaData Mx2 = MAX(EM3, EM4);
			Mx2.Name = "Mx2";
			FormulaData Mn2 = MIN(EM3, EM4);
			Mn2.Name = "Mn2";
			FormulaData Mx3 = MAX(EM5, EM6);
			Mx3.Name = "Mx3";
			FormulaData Mn3 = MIN(EM5, EM6);
			Mn3.Name = "Mn3";

			// R and F are exact complements: R is 1 when the line did not drop from the previous
			// bar, and F is 1 when it did. An unchanged value counts as rising. For example, 10
			// followed by 10.5 gives R = 1 and F = 0.
			FormulaData EM1R = IF(REF(EM1, 1) <= EM1, 1, 0);
			EM1R.Name = "EM1R";
			FormulaData EM2R = IF(REF(EM2, 1) <= EM2, 1, 0);
			EM2R.Name = "EM2R";
			FormulaData EM3R = IF(REF(EM3, 1) <= EM3, 1, 0);
			EM3R.Name = "EM3R";
			FormulaData EM4R = IF(REF(EM4, 1) <= EM4, 1, 0);
			EM4R.Name = "EM4R";
			FormulaData EM5R = IF(REF(EM5, 1) <= EM5, 1, 0);
			EM5R.Name = "EM5R";
			FormulaData EM6R = IF(REF(EM6, 1) <= EM6, 1, 0);
			EM6R.Name = "EM6R";

			FormulaData EM1F = IF(REF(EM1, 1) > EM1, 1, 0);
			EM1F.Name = "EM1F";
			FormulaData EM2F = IF(REF(EM2, 1) > EM2, 1, 0);
			EM2F.Name = "EM2F";
			FormulaData EM3F = IF(REF(EM3, 1) > EM3, 1, 0);
			EM3F.Name = "EM3F";
			FormulaData EM4F = IF(REF(EM4, 1) > EM4, 1, 0);
			EM4F.Name = "EM4F";
			FormulaData EM5F = IF(REF(EM5, 1) > EM5, 1, 0);
			EM5F.Name = "EM5F";
			FormulaData EM6F = IF(REF(EM6, 1) > EM6, 1, 0);
			EM6F.Name = "EM6F";

			// Each line is split into two partial copies that hold the line's value only on the
			// bars of their own direction and NaN elsewhere. So on any bar only one of U or D
			// carries the value, and the colour switches with the slope.
			FormulaData EM1U = IF(EM1R == 1, EM1, double.NaN);
			EM1U.Name = "EM1U";
			EM1U.SetAttrs("ColorGreen,Partline,Width2");
			FormulaData EM1D = IF(EM1F == 1, EM1, double.NaN);
			EM1D.Name = "EM1D";
			EM1D.SetAttrs("ColorRed,Partline,Width2");
			FormulaData EM2U = IF(EM2R == 1, EM2, double.NaN);
			EM2U.Name = "EM2U";
			EM2U.SetAttrs("ColorGreen,Partline,Width2");
			FormulaData EM2D = IF(EM2F == 1, EM2, double.NaN);
			EM2D.Name = "EM2D";
			EM2D.SetAttrs("ColorRed,Partline,Width2");
			FormulaData EM3U = IF(EM3R == 1, EM3, double.NaN);
			EM3U.Name = "EM3U";
			EM3U.SetAttrs("ColorDarkGreen,Partline,Width2");
			FormulaData EM3D = IF(EM3F == 1, EM3, double.NaN);
			EM3D.Name = "EM3D";
			EM3D.SetAttrs("ColorDarkRed,Partline,Width2");
			FormulaData EM4U = IF(EM4R == 1, EM4, double.NaN);
			EM4U.Name = "EM4U";
			EM4U.SetAttrs("ColorDarkGreen,Partline,Width2");
			FormulaData EM4D = IF(EM4F == 1, EM4, double.NaN);
			EM4D.Name = "EM4D";
			EM4D.SetAttrs("ColorDarkRed,Partline,Width2");
			FormulaData EM5U = IF(EM5R == 1, EM5, double.NaN);
			EM5U.Name = "EM5U";
			EM5U.SetAttrs("ColorBlue,Partline,Width2");
			FormulaData EM5D = IF(EM5F == 1, EM5, double.NaN);
			EM5D.Name = "EM5D";
			EM5D.SetAttrs("ColorDarkOrange,Partline,Width2");
			FormulaData EM6U = IF(EM6R == 1, EM6, double.NaN);
			EM6U.Name = "EM6U";
			EM6U.SetAttrs("ColorBlue,Partline,Width2");
			FormulaData EM6D = IF(EM6F == 1, EM6, double.NaN);
			EM6D.Name = "EM6D";
			EM6D.SetAttrs("ColorDarkOrange,Partline,Width2");

			// Two fills per pair, one with each line on top, so the shading between them takes the
			// colour of whichever line is higher. On bars where the two lines are equal, neither
			// strict comparison holds.
			FormulaData EM1xMA1 = FILLRGN(EM1 > EM2, EM1, EM2);
			EM1xMA1.SetAttrs(",Brush#30008000");
			FormulaData EM2xMA1 = FILLRGN(EM2 > EM1, EM2, EM1);
			EM2xMA1.SetAttrs(",Brush#30FF0000");
			FormulaData EM3xMA2 = FILLRGN(EM3 > EM4, EM3, EM4);
			EM3xMA2.SetAttrs(",Brush#70008000");
			FormulaData EM4xMA2 = FILLRGN(EM4 > EM3, EM4, EM3);
			EM4xMA2.SetAttrs(",Brush#70FF0000");
			FormulaData EM5xMA3 = FILLRGN(EM5 > EM6, EM5, EM6);
			EM5xMA3.SetAttrs(",Brush#300000FF");
			FormulaData EM6xMA3 = FILLRGN(EM6 > EM5, EM6, EM5);
			EM6xMA3.SetAttrs(",Brush#30FF8C00");

			SETTEXTVISIBLE(EM1, false);
			SETTEXTVISIBLE(EM2, false);
			SETTEXTVISIBLE(EM3, false);
			SETTEXTVISIBLE(EM4, false);
			SETTEXTVISIBLE(EM5, false);
			SETTEXTVISIBLE(EM6, false);
			SETTEXTVISIBLE(EM1U, false);
			SETTEXTVISIBLE(EM2U, false);
			SETTEXTVISIBLE(EM3U, false);
			SETTEXTVISIBLE(EM4U, false);
			SETTEXTVISIBLE(EM5U, false);
			SETTEXTVISIBLE(EM6U, false);
			SETTEXTVISIBLE(EM1D, false);
			SETTEXTVISIBLE(EM2D, false);
			SETTEXTVISIBLE(EM3D, false);
			SETTEXTVISIBLE(EM4D, false);
			SETTEXTVISIBLE(EM5D, false);
			SETTEXTVISIBLE(EM6D, false);

			// Base and Cen are clones of EM6, so the bands are centred on the slowest line.
			FormulaData Base = EM6.Clone();
			Base.Name = "Base";
			// TR smooths the 25-bar ATR over 50 bars. Every band is Base plus or minus a multiple
			// of it.
			FormulaData A = (1 * ATR(25)); A.Name = "A";
			FormulaData TR = MA(A, 50); TR.Name = "TR";
			// With Base = 100 and TR = 2, the upper bands are UB1 = 103.236, UB2 = 105.236, UB3 =
			// 108.5 and UB4 = 113.7. The lower bands mirror them: LB1 = 96.764, LB2 = 94.764, LB3
			// = 91.5 and LB4 = 86.3.
			FormulaData UB4 = Base + (6.85 * TR);
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = Base + (4.25 * TR);
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = Base + (2.618 * TR);
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = Base + (1.618 * TR);
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width4,ColorBlack");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1 = Base - (1.618 * TR);
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = Base - (2.618 * TR);
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = Base - (4.25 * TR);
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = Base - (6.85 * TR);
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);

			// The innermost fills run from the pair-3 envelope (Mx3 above, Mn3 below) out to the
			// first band. Each outer fill spans two neighbouring bands. In these calls, the first
			// argument is a band series rather than a comparison.
			FormulaData OB0C1 = FILLRGN(Cen, Mx3, UB1);
			OB0C1.SetAttrs("ExtendLR,Brush#1098FB98");
			FormulaData OB1C2 = FILLRGN(UB1, UB1, UB2);
			OB1C2.SetAttrs("ExtendLR,Brush#15FA8072");
			FormulaData OB2C3 = FILLRGN(UB2, UB2, UB3);
			OB2C3.SetAttrs("ExtendLR,Brush#10EEE8AA");
			FormulaData OB3C4 = FILLRGN(UB3, UB3, UB4);
			OB3C4.SetAttrs("ExtendLR,Brush#2087CEFA");
			FormulaData OB0C6 = FILLRGN(Cen, Mn3, LB1);
			OB0C6.SetAttrs("ExtendLR,Brush#1098FB98");
			FormulaData OB1C7 = FILLRGN(LB1, LB1, LB2);
			OB1C7.SetAttrs("ExtendLR,Brush#15FA8072");
			FormulaData OB2C8 = FILLRGN(LB2, LB2, LB3);
			OB2C8.SetAttrs("ExtendLR,Brush#10EEE8AA");
			FormulaData OB3C9 = FILLRGN(LB3, LB3, LB4);
			OB3C9.SetAttrs("ExtendLR,Brush#2087CEFA");

			// Complementary flags: an unchanged close counts as up. For example, a close of 50
			// after a previous close of 50 sets Closeup.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// Bar colouring for pair 1 (EM1/EM2). A close exactly on Mn1, below Mx1, is gold;
			// likewise for pairs 2 and 3 below.
			FormulaData AA1 = IF(DALDARA == 1 & CLOSE < Mn1 & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2 = IF(DALDARA == 1 & CLOSE < Mn1 & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA3 = IF(DALDARA == 1 & CLOSE >= Mx1 & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & CLOSE >= Mx1 & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA5 = IF(DALDARA == 1 & CLOSE < Mx1 & CLOSE >= Mn1 & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA6 = IF(DALDARA == 1 & CLOSE < Mx1 & CLOSE >= Mn1 & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA7 = IF(DALDARA == 2 & CLOSE < Mn2 & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA8 = IF(DALDARA == 2 & CLOSE < Mn2 & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= Mx2 & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= Mx2 & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA11 = IF(DALDARA == 2 & CLOSE < Mx2 & CLOSE >= Mn2 & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA12 = IF(DALDARA == 2 & CLOSE < Mx2 & CLOSE >= Mn2 & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA13 = IF(DALDARA == 3 & CLOSE < Mn3 & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA14 = IF(DALDARA == 3 & CLOSE < Mn3 & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= Mx3 & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= Mx3 & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA17 = IF(DALDARA == 3 & CLOSE < Mx3 & CLOSE >= Mn3 & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18 = IF(DALDARA == 3 & CLOSE < Mx3 & CLOSE >= Mn3 & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

			// Order of the drawn series: smoothed lines, direction-split copies, pair fills,
			// bands, band fills, then the bar-colouring series. The second argument passed to
			// FormulaPackage is an empty string.
			return new FormulaPackage(new FormulaData[] {
				EM1, EM2, EM3, EM4, EM5, EM6, EM1U, EM1D, EM2U, EM2D, EM3U, EM3D, EM4U, EM4D,
				EM5U, EM5D, EM6U, EM6D, EM1xMA1, EM2xMA1, EM3xMA2, EM4xMA2, EM5xMA3, EM6xMA3,
				UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, OB0C1, OB1C2, OB2C3, OB3C4, OB0C6, OB1C7, OB2C8, OB3C9,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15,
				AA16, AA17, AA18
			}
			, "");
		}

		/// <summary>
		/// Display name returned to the platform for this indicator.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}

		}
		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}

		}




	}

}
