/*
 * Builds a chart overlay in a single Run call: a centre line with four bands above and four below,
 * filled zones between them, two shaded MA lines of Price, a pair of shifted DD lines with fills,
 * and 28 bar-colouring series. Run reads price data from the provider it is given. It derives each
 * series from ones built earlier, naming and styling each object right after creating it, and
 * returns a chosen set in one FormulaPackage. The DALDARA parameter picks which rule colours bars.
 * Among the returned series, the Tenkan and Kijun periods affect only the mode-4 colouring.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using static JalveVel.Edge.Scripting.FormulaParamType;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_20_SMA_50_SMA_w_PL_Dots_ATR_Bands : FormulaBase
	{
		/// <summary>
		/// TENKANPERIOD and KIJUNPERIOD serve as lengths in the HHV and LLV calls that build Tenkan
		/// and Kijun.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Run compares DALDARA with == against 1.0 to 4.0, so any other value, such as 1.5,
		/// matches no colouring branch.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_20_SMA_50_SMA_w_PL_Dots_ATR_Bands()
		{
			base.AddParam("Tenkanperiod", "9", "0", "100", "", ValueRanger);
			base.AddParam("KijunPeriod", "26", "0", "100", "", ValueRanger);
			// The values given for DALDARA, 1 then 0 and 4, line up with the mode numbers that Run
			// tests.
			base.AddParam("DALDARA", "1", "0", "4", "", ValueRanger);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Every series below is built after this assignment, so it must stay first in Run.
			base.DataProvider = DP;
			// Price averages O and C per bar. It drives Base, MA1 and MA2, while ML1 and ML2 use
			// CLOSE instead.
			var Price = (O + C) / 2.0;
			Price.Name = "Price";
			var Base = MA(Price, 60.0);
			Base.Name = "Base";
			// TR is MA(A, 60) of a 1.3-scaled ATR(10), and it sets the width unit for every band.
			var A = 1.3 * ATR(10.0);
			A.Name = "A";
			var TR = MA(A, 60.0);
			TR.Name = "TR";
			// Band offsets are symmetric multiples of TR. With Base 100 and TR 2, UB1 to UB4 are
			// 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at 96.764, 94.764,
			// 91.5 and 86.3.
			var UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("Width2,ColorBlack");
			var UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("Width2,ColorBlack");
			var UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("Width2,ColorBlack");
			var UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("Width2,ColorBlack");
			// Cen follows Base's values but carries its own name and blue colour, so it is styled
			// apart from the black bands.
			var Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width2,ColorBlue");
			var LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("Width2,ColorBlack");
			var LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("Width2,ColorBlack");
			var LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("Width2,ColorBlack");
			var LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("Width2,ColorBlack");
			// These fills use a constant 1.0 condition, unlike GL1 and RG9, so no comparison gates
			// them. RG1/RG5 and RG3/RG7 share brushes above the centre, mirrored by RG2/RG6 and
			// RG4/RG8 below, which gives alternating shades per zone.
			var RG1 = FILLRGN(1.0, UB4, UB3);
			RG1.SetAttrs("ExtendLR,Brush#157FFF00");
			var RG2 = FILLRGN(1.0, LB3, LB4);
			RG2.SetAttrs("ExtendLR,Brush#15FF0000");
			var RG3 = FILLRGN(1.0, UB3, UB2);
			RG3.SetAttrs("ExtendLR,Brush#057FFF00");
			var RG4 = FILLRGN(1.0, LB2, LB3);
			RG4.SetAttrs("ExtendLR,Brush#05FF0000");
			var RG5 = FILLRGN(1.0, UB2, UB1);
			RG5.SetAttrs("ExtendLR,Brush#157FFF00");
			var RG6 = FILLRGN(1.0, LB1, LB2);
			RG6.SetAttrs("ExtendLR,Brush#15FF0000");
			var RG7 = FILLRGN(1.0, UB1, Cen);
			RG7.SetAttrs("ExtendLR,Brush#057FFF00");
			var RG8 = FILLRGN(1.0, Cen, LB1);
			RG8.SetAttrs("ExtendLR,Brush#05FF0000");

			// Hide band names.
			SETTEXTVISIBLE(UB1, false);
			SETTEXTVISIBLE(UB2, false);
			SETTEXTVISIBLE(UB3, false);
			SETTEXTVISIBLE(UB4, false);
			SETTEXTVISIBLE(LB1, false);
			SETTEXTVISIBLE(LB2, false);
			SETTEXTVISIBLE(LB3, false);
			SETTEXTVISIBLE(LB4, false);
			SETTEXTVISIBLE(Cen, false);
			var MA1 = MA(Price, 20.0);
			MA1.Name = "MA1";
			MA1.SetAttrs("Width2,ColorCyan");
			var MA2 = MA(Price, 50.0);
			MA2.Name = "MA2";
			MA2.SetAttrs("Width2,ColorMagenta");
			// GL1 and GL2 use opposite strict conditions, so on a bar where MA1 equals MA2 neither
			// region fills.
			var GL1 = FILLRGN(MA1 > MA2, MA1, MA2);
			GL1.SetAttrs("Brush#3000FFFF");
			var GL2 = FILLRGN(MA1 < MA2, MA1, MA2);
			GL2.SetAttrs("Brush#30FF00FF");

			// Hide MA names.
			SETTEXTVISIBLE(MA1, false);
			SETTEXTVISIBLE(MA2, false);
			// ML1 and ML2 repeat the 20 and 50 lengths on CLOSE rather than Price, and the six
			// state series below classify CLOSE against them.
			var ML1 = MA(CLOSE, 20.0);
			ML1.Name = "ML1";
			var ML2 = MA(CLOSE, 50.0);
			ML2.Name = "ML2";
			// The six states cover every strict ordering of ML1, ML2 and CLOSE, and at most one
			// holds on a bar. If ML1 < ML2, CLOSE below ML1 is BearP, between the two is RecP and
			// above ML2 is AcumP. If ML1 > ML2, CLOSE above ML1 is BullP, between is WarnP and
			// below ML2 is DispP.
			var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1.0, 0.0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");
			var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1.0, 0.0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");
			var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2.0, 0.0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");
			var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2.0, 0.0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");
			var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3.0, 0.0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");
			var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3.0, 0.0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");
			// Total equals the single nonzero state, in -3 to 3, or 0 when a tie makes every state
			// fail. For example, ML1 10, ML2 12 and CLOSE 11 give RecP 1 and Total 1.
			var Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Tenkan and Kijun are each half the sum of HHV(H) and LLV(L) over their own period.
			var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// MnTK and MxTK give the lower and upper of Tenkan and Kijun whichever leads, for mode
			// 4.
			var MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			var MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			var BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";
			var BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";
			var SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			var SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			var MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			var MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			var BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";
			var BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";
			// DD is REF by one of MA((H+L+C)/3, 3), and DD1 is DD shifted one more, so the pair
			// compares consecutive values of one series. WD uses length 15.
			var DD = REF(MA((H + L + C) / 3.0, 3.0), 1.0);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1 = REF(DD, 1.0);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD = REF(MA((H + L + C) / 3.0, 15.0), 1.0);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorDarkRed");
			// PLmx and PLmn order DD and DD1 into upper and lower bounds for mode 3.
			var PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			var PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			// Hide DD and WD.
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Like GL1 and GL2, RG9 and RG10 use opposite strict tests, so DD equal to DD1 fills
			// neither.
			var RG9 = FILLRGN(DD > DD1, DD, DD1);
			RG9.SetAttrs("Brush#5000FF00");
			var RG10 = FILLRGN(DD < DD1, DD, DD1);
			RG10.SetAttrs("Brush#80008000");
			// The >= makes an unchanged close count as up.
			var Closeup = (CLOSE >= REF(CLOSE, 1.0));
			Closeup.Name = "Closeup";
			var CloseDn = (CLOSE < REF(CLOSE, 1.0));
			CloseDn.Name = "CloseDn";
			// Bar colouring is driven by DALDARA: 1 = sign of Total, 2 = which of the six MA states
			// holds, 3 = close against the pivot pair DD/DD1, 4 = close against Tenkan/Kijun. 0
			// matches no branch, so bars keep their default look. Within each mode, Closeup picks
			// the white-bodied variant and CloseDn the filled one, so exactly one of each pair
			// paints a given bar.
			var AA1 = IF(DALDARA == 1.0 & Total >= 0.0 & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA2 = IF(DALDARA == 1.0 & Total >= 0.0 & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA3 = IF(DALDARA == 1.0 & Total < 0.0 & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA4 = IF(DALDARA == 1.0 & Total < 0.0 & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// On a tie bar all six states are 0, so no mode-2 series matches and the bar keeps its
			// default look.
			var AA5 = IF(DALDARA == 2.0 & RecP == 1.0 & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
			var AA6 = IF(DALDARA == 2.0 & RecP == 1.0 & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
			var AA7 = IF(DALDARA == 2.0 & WarnP == -1.0 & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
			var AA8 = IF(DALDARA == 2.0 & WarnP == -1.0 & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
			var AA9 = IF(DALDARA == 2.0 & AcumP == 2.0 & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			var AA10 = IF(DALDARA == 2.0 & AcumP == 2.0 & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			var AA11 = IF(DALDARA == 2.0 & DispP == -2.0 & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA12 = IF(DALDARA == 2.0 & DispP == -2.0 & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA13 = IF(DALDARA == 2.0 & BullP == 3.0 & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			var AA14 = IF(DALDARA == 2.0 & BullP == 3.0 & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			var AA15 = IF(DALDARA == 2.0 & BearP == -3.0 & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA16 = IF(DALDARA == 2.0 & BearP == -3.0 & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// In mode 3, a close exactly on PLmn, below PLmx, is gold. Mode 4 treats MnTK the
			// same way.
			var AA17 = IF(DALDARA == 3.0 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA18 = IF(DALDARA == 3.0 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA19 = IF(DALDARA == 3.0 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA20 = IF(DALDARA == 3.0 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA21 = IF(DALDARA == 3.0 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA21.Name = "AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA22 = IF(DALDARA == 3.0 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Mode 4 splits closes the same way on MnTK and MxTK, so when Tenkan equals Kijun no
			// bar turns gold.
			var AA23 = IF(DALDARA == 4.0 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA23.Name = "AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA24 = IF(DALDARA == 4.0 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA24.Name = "AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA25 = IF(DALDARA == 4.0 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA25.Name = "AA25";
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA26 = IF(DALDARA == 4.0 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA26.Name = "AA26";
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			var AA27 = IF(DALDARA == 4.0 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA27.Name = "AA27";
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA28 = IF(DALDARA == 4.0 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA28.Name = "AA28";
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Hide AA1-AA28.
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
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA21, false);
			SETTEXTVISIBLE(AA22, false);
			SETTEXTVISIBLE(AA23, false);
			SETTEXTVISIBLE(AA24, false);
			SETTEXTVISIBLE(AA25, false);
			SETTEXTVISIBLE(AA26, false);
			SETTEXTVISIBLE(AA27, false);
			SETTEXTVISIBLE(AA28, false);
			// Only the series listed here go into the package. Total, PLmx, PLmn, MnTK and MxTK
			// reach it only through the AA conditions.
			FormulaData[] returndata = new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, RG1, RG2, RG3, RG4, RG5, RG6, RG7, RG8, MA1, MA2, GL1, GL2, DD, DD1, WD, RG9, RG10, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28 };
			return new FormulaPackage(returndata, "");
		}

		public override string LongName => "Bands";

		public override string Description => "";
	}
}
