/*
 * Computes a chart overlay from bar data in one pass. Run stores the supplied data provider before
 * any price series is read. It then builds, in this order, two typical-price bands, an Ichimoku
 * set with shaded regions, a pair of short typical-price lines, and 50/200 closing averages that
 * sort each bar into a regime, and returns the drawable series as one package. Each series is an
 * expression over earlier ones, so statements must stay in dependency order. The public fields
 * mirror the inputs registered in the constructor, and DALDARA picks which of four bar-colouring
 * schemes is active.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Chart study that draws two typical-price volatility bands, an Ichimoku cloud with shaded
	/// regions and short pivot lines, and colours price bars by the scheme chosen in DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_TADP_C_50_200_w_IC_DualBB_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window for the slower band group MID2, HL2/LL2 and HL22/LL22; by default it is 60 bars,
		/// against 20 for BBN1.
		/// </summary>
		public double BBN2;
		/// <summary>
		/// PZ1 scales only the inner slower band HL2/LL2, while PZ2 sets the width of both HL1/LL1
		/// and the outer slower band HL22/LL22.
		/// </summary>
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		/// <summary>
		/// KIJUNPERIOD sets the Kijun window, twice that for SenkouB, the lag of both Senkou lines
		/// and the Chikou offset.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Only zero versus any other value matters here: zero turns Chikou into NaN on every bar.
		/// </summary>
		public double CHIKOU_PLT;
		public double DALDARA;
		public double BBN1;

		/// <summary>
		/// Each row gives the input name, then a default, a lower and an upper limit as strings, so
		/// BBN2 starts at 60 within 10 to 100.
		/// </summary>
		public DALDARA_HK_TADP_C_50_200_w_IC_DualBB_PL_Dots()
		{
			AddParam("BBN2", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
			AddParam("BBN1", "20", "10", "100", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Every statement works on whole series rather than looping over bars; MA, STDP, HHV, LLV
		/// and REF do the per-bar work.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

			// Typical price (H+L+C)/3, averaged over BBN1 bars and moved back one bar, so bar t
			// shows the average ending at t-1; a bar with H=12, L=8, C=10 contributes 10.
			FormulaData MID1 = REF(MA((H + L + C) / (FormulaData)(3), BBN1), 1);
			MID1.Name = "MID1";
			MID1.SetAttrs("Width3,ColorBrown");

			// The width uses the population deviation of closes over the same window, not shifted:
			// with MID1=100, deviation 1.5 and PZ2=2, HL1 is 103 and LL1 is 97.
			FormulaData HL1 = MID1 + (FormulaData)(PZ2) * STDP(CLOSE, BBN1);
			HL1.Name = "HL1";
			HL1.SetAttrs("Width2,ColorDarkOrange");

			FormulaData LL1 = MID1 - (FormulaData)(PZ2) * STDP(CLOSE, BBN1);
			LL1.Name = "LL1";
			LL1.SetAttrs("Width2,ColorDarkOrange");

			FormulaData MID2 = REF(MA((H + L + C) / (FormulaData)(3), BBN2), 1);
			MID2.Name = "MID2";
			MID2.SetAttrs("Width3,ColorBlue");

			FormulaData HL2 = MID2 + (FormulaData)(PZ1) * STDP(CLOSE, BBN2);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			FormulaData LL2 = MID2 - (FormulaData)(PZ1) * STDP(CLOSE, BBN2);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			// With the defaults PZ1=1 and PZ2=2, the slower group draws lines one and two
			// deviations either side of MID2.
			FormulaData HL22 = MID2 + (FormulaData)(PZ2) * STDP(CLOSE, BBN2);
			HL22.Name = "HL22";
			HL22.SetAttrs("Width2,ColorBlack");

			FormulaData LL22 = MID2 - (FormulaData)(PZ2) * STDP(CLOSE, BBN2);
			LL22.Name = "LL22";
			LL22.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID1, false);
			SETTEXTVISIBLE(HL1, false);
			SETTEXTVISIBLE(LL1, false);
			SETTEXTVISIBLE(MID2, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);
			SETTEXTVISIBLE(HL22, false);
			SETTEXTVISIBLE(LL22, false);

			// Shades only the bars where the faster upper band rises above the outer slower band;
			// CLRdRgn mirrors this where LL1 drops under LL22, using the same grey brush.
			FormulaData CLGrRgn = FILLRGN((HL1 > HL22), HL1, HL22);
			CLGrRgn.SetAttrs("Brush#45A9A9A9");

			FormulaData CLRdRgn = FILLRGN((LL1 < LL22), LL1, LL22);
			CLRdRgn.SetAttrs("Brush#45A9A9A9");

			// Midpoint of the highest high and lowest low over the window: highs peaking at 110
			// and lows bottoming at 90 give 100.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / (FormulaData)(2);
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / (FormulaData)(2);
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// The flag becomes a constant series so that IF can choose per bar; the negative REF
			// offset shifts the opposite way to the REF(...,1) calls that read the prior bar.
			FormulaData Chikou = IF((FormulaData)(CHIKOU_PLT == 0), (FormulaData)double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; the IC
			// regions and scheme 4 use them as a pair of bounds.
			FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
			MxTK.Name = "MxTK";

			FormulaData BLTK = (Tenkan >= Kijun);
			BLTK.Name = "BLTK";

			FormulaData BRTK = (Tenkan < Kijun);
			BRTK.Name = "BRTK";

			// A positive REF offset reads the value from KIJUNPERIOD bars earlier, 26 by default,
			// so each Senkou line lags its source by that many bars.
			FormulaData SenkouA = REF((Tenkan + Kijun) / (FormulaData)(2), KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Same midpoint rule as Kijun, over twice the window (52 bars by default), then the
			// same lag.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / (FormulaData)(2), KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = (SenkouA >= SenkouB);
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = (SenkouA < SenkouB);
			BRSAB.Name = "BRSAB";

			// Shades from the lower Tenkan/Kijun line down to the cloud top only while both lines
			// sit fully above the cloud; CLRdRgnIC shades from the upper line up to the cloud
			// bottom while both sit fully below it.
			FormulaData CLGrRgnIC = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			CLGrRgnIC.SetAttrs("Brush#307FFF00");

			FormulaData CLRdRgnIC = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			CLRdRgnIC.SetAttrs("Brush#30F4A460");

			FormulaData CLGrRgnCld = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
			CLGrRgnCld.SetAttrs("Brush#300000FF");

			// The condition flips but the bounds keep their order, so each cloud region fills the
			// gap between the two Senkou lines whichever is on top; the Tenkan/Kijun regions
			// follow the same pattern.
			FormulaData CLRdRgnCld = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			CLRdRgnCld.SetAttrs("Brush#30FF0000");

			FormulaData CLGrRgnLines = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			CLGrRgnLines.SetAttrs("Brush#3500FFFF");

			FormulaData CLRdRgnLines = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			CLRdRgnLines.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			// Three-bar typical-price average moved back one bar; DD1 moves it back once more, so
			// DD1 at bar t equals DD at t-1.
			FormulaData DD = REF(MA((H + L + C) / (FormulaData)(3), 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// Fifteen-bar typical-price average, shifted one bar like DD; it is returned for
			// drawing but enters no condition.
			FormulaData WD = REF(MA((H + L + C) / (FormulaData)(3), 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn bracket the two DD lines for the scheme 3 tests and are not part of
			// the returned package.
			FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// Green shading where DD is above DD1 and darker green where it is below; bars where
			// they are equal get neither.
			FormulaData CLGrRgnPtLn = FILLRGN((DD > DD1), DD, DD1);
			CLGrRgnPtLn.SetAttrs("Brush#5000FF00");

			FormulaData CLRdRgnPtLn = FILLRGN((DD < DD1), DD, DD1);
			CLRdRgnPtLn.SetAttrs("Brush#80008000");

			// The 50- and 200-bar closing averages are not returned; they only feed the regime
			// codes below.
			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";

			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";

			// The six regime tests cover each order of ML1, ML2 and the close with strict
			// comparisons, so at most one is non-zero per bar and Total stays within -3 to 3; e.g.
			// ML1=95, ML2=100, close=98 gives RecP=1. Any tie among the three leaves every code,
			// and Total, at 0.
			FormulaData RecP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE > ML1), 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");

			FormulaData WarnP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE < ML1), -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");

			FormulaData AcumP = IF((ML1 < ML2) & (CLOSE > ML2) & (CLOSE > ML1), 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");

			FormulaData DispP = IF((ML1 > ML2) & (CLOSE < ML2) & (CLOSE < ML1), -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");

			FormulaData BullP = IF((ML1 > ML2) & (CLOSE > ML2) & (CLOSE > ML1), 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");

			FormulaData BearP = IF((ML1 < ML2) & (CLOSE < ML2) & (CLOSE < ML1), -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");

			// A Total of 0 counts as non-negative, so scheme 1 colours tie bars blue, while scheme
			// 2 leaves them uncoloured because it tests for one specific non-zero code.
			FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// A close equal to the previous close counts as up, so an unchanged bar is drawn
			// hollow.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// Each AA series returns the bar itself (STOCK) where its condition holds and NaN
			// elsewhere, so only matching bars are repainted. DALDARA is compared exactly: 1 to 4
			// picks a scheme, and 0 or any fractional value colours no bars. Up bars are drawn
			// hollow (white brush), and down bars are filled.
			FormulaData AA1 = IF((FormulaData)(DALDARA == 1) & (Total >= 0) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA2 = IF((FormulaData)(DALDARA == 1) & (Total >= 0) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA3 = IF((FormulaData)(DALDARA == 1) & (Total < 0) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA4 = IF((FormulaData)(DALDARA == 1) & (Total < 0) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// Scheme 2 ties each colour to one regime code rather than to the sign of Total, with
			// a hollow and a filled variant for each regime.
			FormulaData AA5 = IF((FormulaData)(DALDARA == 2) & (RecP == 1) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");

			FormulaData AA6 = IF((FormulaData)(DALDARA == 2) & (RecP == 1) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");

			FormulaData AA7 = IF((FormulaData)(DALDARA == 2) & (WarnP == -1) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");

			FormulaData AA8 = IF((FormulaData)(DALDARA == 2) & (WarnP == -1) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");

			FormulaData AA9 = IF((FormulaData)(DALDARA == 2) & (AcumP == 2) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

			FormulaData AA10 = IF((FormulaData)(DALDARA == 2) & (AcumP == 2) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

			FormulaData AA11 = IF((FormulaData)(DALDARA == 2) & (DispP == -2) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF((FormulaData)(DALDARA == 2) & (DispP == -2) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF((FormulaData)(DALDARA == 2) & (BullP == 3) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

			FormulaData AA14 = IF((FormulaData)(DALDARA == 2) & (BullP == 3) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

			FormulaData AA15 = IF((FormulaData)(DALDARA == 2) & (BearP == -3) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA16 = IF((FormulaData)(DALDARA == 2) & (BearP == -3) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// In scheme 3, a close exactly at PLmx counts as above. A close exactly on PLmn, below
			// PLmx, is gold.
			FormulaData AA17 = IF((FormulaData)(DALDARA == 3) & (CLOSE < PLmn) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA18 = IF((FormulaData)(DALDARA == 3) & (CLOSE < PLmn) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA19 = IF((FormulaData)(DALDARA == 3) & (CLOSE >= PLmx) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA20 = IF((FormulaData)(DALDARA == 3) & (CLOSE >= PLmx) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA21 = IF((FormulaData)(DALDARA == 3) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA21.Name = "AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA22 = IF((FormulaData)(DALDARA == 3) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Scheme 4 applies the same boundary rules to the Tenkan/Kijun pair. A close exactly
			// on MnTK, below MxTK, is gold.
			FormulaData AA23 = IF((FormulaData)(DALDARA == 4) & (CLOSE < MnTK) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA23.Name = "AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA24 = IF((FormulaData)(DALDARA == 4) & (CLOSE < MnTK) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA24.Name = "AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA25 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MxTK) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA25.Name = "AA25";
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA26 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MxTK) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA26.Name = "AA26";
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA27 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (Closeup), STOCK, (FormulaData)double.NaN);
			AA27.Name = "AA27";
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA28 = IF((FormulaData)(DALDARA == 4) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn), STOCK, (FormulaData)double.NaN);
			AA28.Name = "AA28";
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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

			// The order of this array is the order in which series are handed back; helpers such
			// as ML1, Total, MnTK, PLmx and the Closeup/CloseDn flags are left out of it.
			return new FormulaPackage(new FormulaData[] {
				MID1, HL1, LL1, MID2, HL2, LL2, HL22, LL22, CLGrRgn, CLRdRgn,
				Tenkan, Kijun, Chikou, SenkouA, SenkouB,
				CLGrRgnIC, CLRdRgnIC, CLGrRgnCld, CLRdRgnCld, CLGrRgnLines, CLRdRgnLines,
				DD, DD1, WD, CLGrRgnPtLn, CLRdRgnPtLn,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14,
				AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28
			}, "");
		}

		public override string LongName
		{
			get
			{
				return ("Bands");
			}
		}

		public override string Description
		{
			get
			{
				return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
			}
		}
	}
}
