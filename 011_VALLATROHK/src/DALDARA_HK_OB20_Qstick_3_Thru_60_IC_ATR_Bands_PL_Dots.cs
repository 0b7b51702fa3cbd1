/*
 * Computes a chart formula from bar prices in a single Run pass and returns the drawable series as
 * one FormulaPackage. It builds ATR-scaled bands around a typical price averaged twice. It also
 * builds Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them,
 * and short pivot lines from a 3-bar typical-price average. It then recolours price bars in a way
 * picked by DALDARA: modes 1 to 21 use twenty close-minus-open momentum tests over 3 to 60 bars,
 * mode 22 compares the close with the pivot band and mode 23 compares it with the Tenkan/Kijun
 * band. Each series is built from price data, the parameter fields and series defined above it, so
 * Run's steps depend on their order.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// DALDARA - HK OB20 Qstick 3 Thru 60 IC, ATR Bands, PL Dots.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Qstick_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Period of the inner typical-price average behind MID. The two 60-bar averages stacked on
		/// top of it in Run are fixed and do not follow BBN.
		/// </summary>
		public Double BBN;
		public Double P1;
		public Double P2;
		/// <summary>
		/// Lookback of the Tenkan line, the midpoint of the highest high and lowest low over this
		/// many bars.
		/// </summary>
		public Double TENKANPERIOD;
		/// <summary>
		/// Lookback of the Kijun line. Run also uses it as the shift for both Senkou lines and for
		/// Chikou, and doubles it for the SenkouB range, so 26 gives a 52-bar range.
		/// </summary>
		public Double KIJUNPERIOD;
		/// <summary>
		/// Compared with 0 in Run: exactly 0 makes Chikou all NaN, and any other value draws it.
		/// </summary>
		public Double CHIKOU_PLT;
		/// <summary>
		/// Selects the bar-colouring mode. Run tests it by exact equality against 1 to 23, so a
		/// fractional value such as 2.5 matches no branch and every AA series stays NaN.
		/// </summary>
		public Double DALDARA;

		public DALDARA_HK_OB20_Qstick_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned first so that the price series read below (H, L, C, O, CLOSE, STOCK) come
			// from this provider.
			DataProvider = DP;

			// Typical price (H+L+C)/3 is averaged over BBN bars, then shifted one bar so each bar
			// sees the average ending on the previous bar.
			FormulaData P92 = REF(MA((H + L + C) / 3f, BBN), 1);
			P92.Name = "MID";
			P92.SetAttrs("Width3,ColorBlue");
			// Base smooths MID again over a fixed 60 bars, and TR averages the 10-bar ATR over 60
			// bars. Every band below is Base plus or minus a multiple of TR.
			FormulaData P93 = MA(P92, 60);
			P93.Name = "Base";
			FormulaData P94 = ATR(10) * 1f;
			P94.Name = "A";
			FormulaData P95 = MA(P94, 60);
			P95.Name = "TR";
			// Worked case: with Base 100 and TR 2, UB4 is 100 + 6.85*2 = 113.7, UB3 is 108.5, UB2
			// is 105.236 and UB1 is 103.236. The lower bands mirror these at 86.3, 91.5, 94.764
			// and 96.764.
			FormulaData P96 = P93 + 6.85 * P95;
			P96.Name = "UB4";
			P96.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(P96, false);
			FormulaData P97 = P93 + 4.25 * P95;
			P97.Name = "UB3";
			P97.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(P97, false);
			FormulaData P98 = P93 + 2.618 * P95;
			P98.Name = "UB2";
			P98.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(P98, false);
			FormulaData P99 = P93 + 1.618 * P95;
			P99.Name = "UB1";
			P99.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(P99, false);
			// Cen repeats Base as a separately named and styled series, and Base itself is not
			// returned.
			FormulaData P100 = P93.Clone();
			P100.Name = "Cen";
			P100.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(P100, false);
			FormulaData P101 = P93 - 1.618 * P95;
			P101.Name = "LB1";
			P101.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(P101, false);
			FormulaData P102 = P93 - 2.618 * P95;
			P102.Name = "LB2";
			P102.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(P102, false);
			FormulaData P103 = P93 - 4.25 * P95;
			P103.Name = "LB3";
			P103.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(P103, false);
			FormulaData P104 = P93 - 6.85 * P95;
			P104.Name = "LB4";
			P104.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(P104, false);
			// Tenkan and Kijun are midpoints of the high-low range over their periods; for
			// example, a highest high of 110 and a lowest low of 100 give 105.
			FormulaData P105 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2f;
			P105.Name = "Tenkan";
			P105.SetAttrs("ColorCyan");
			FormulaData P106 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2f;
			P106.Name = "Kijun";
			P106.SetAttrs("ColorMagenta");
			// The negative shift is the reverse of the REF(...,1) used elsewhere for the previous
			// bar, so it reads the close KIJUNPERIOD bars on rather than back.
			FormulaData P107 = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD));
			P107.Name = "Chikou";
			P107.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair whichever is on top. They feed the cloud
			// fills and the DALDARA 23 bar colours.
			FormulaData P108 = MIN(P105, P106);
			P108.Name = "MnTK";
			FormulaData P109 = MAX(P105, P106);
			P109.Name = "MxTK";
			FormulaData P110 = P105 >= P106;
			P110.Name = "BLTK";
			FormulaData P111 = P105 < P106;
			P111.Name = "BRTK";
			// SenkouA is the Tenkan/Kijun midpoint shifted by KIJUNPERIOD bars. SenkouB is the
			// midpoint of the 2*KIJUNPERIOD high-low range with the same shift.
			FormulaData P112 = REF((P105 + P106) / 2f, KIJUNPERIOD);
			P112.Name = "SenkouA";
			P112.SetAttrs("colorBlue");
			FormulaData P113 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2f, KIJUNPERIOD);
			P113.Name = "SenkouB";
			P113.SetAttrs("Colorred");
			// MnSAB and MxSAB bound the cloud between the two Senkou lines, whichever of them is
			// higher.
			FormulaData P114 = MIN(P112, P113);
			P114.Name = "MnSAB";
			FormulaData P115 = MAX(P112, P113);
			P115.Name = "MxSAB";
			FormulaData P116 = P112 >= P113;
			P116.Name = "BLSAB";
			FormulaData P117 = P112 < P113;
			P117.Name = "BRSAB";
			// This fill shades from MnTK to MxSAB only where both Tenkan and Kijun lie above the
			// whole cloud, and the next fill is the mirror for both lines below it. Where either
			// line sits inside the cloud, neither of these two fills applies.
			FormulaData P118 = FILLRGN(P108 > P115, P108, P115);
			P118.SetAttrs("Brush#307FFF00");
			FormulaData P119 = FILLRGN(P109 < P114, P109, P114);
			P119.SetAttrs("Brush#30F4A460");
			// The cloud fills and the Tenkan/Kijun fills come in pairs that test > in each
			// direction, so on bars where the two lines are equal neither fill of the pair is
			// drawn.
			FormulaData P120 = FILLRGN(P112 > P113, P112, P113);
			P120.SetAttrs("Brush#300000FF");
			FormulaData P121 = FILLRGN(P113 > P112, P112, P113);
			P121.SetAttrs("Brush#30FF0000");
			FormulaData P122 = FILLRGN(P105 > P106, P105, P106);
			P122.SetAttrs("Brush#3500FFFF");
			FormulaData P123 = FILLRGN(P106 > P105, P105, P106);
			P123.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(P105, false);
			SETTEXTVISIBLE(P106, false);
			SETTEXTVISIBLE(P107, false);
			SETTEXTVISIBLE(P112, false);
			SETTEXTVISIBLE(P113, false);
			// DD is the 3-bar typical-price average ending on the previous bar, and DD1 is DD one
			// bar earlier. WD is built the same way with 15 bars.
			FormulaData P124 = REF(MA((H + L + C) / 3f, 3), 1);
			P124.Name = "DD";
			P124.SetAttrs("Width2,ColorDarkGreen");
			FormulaData P125 = REF(P124, 1);
			P125.Name = "DD1";
			P125.SetAttrs("Width2,ColorDarkGreen");
			FormulaData P126 = REF(MA((H + L + C) / 3f, 15), 1);
			P126.Name = "WD";
			P126.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn order DD and DD1 into the band used by DALDARA 22; for example, DD 101
			// and DD1 99 give PLmx 101 and PLmn 99.
			FormulaData P127 = MAX(P124, P125);
			P127.Name = "PLmx";
			FormulaData P128 = MIN(P124, P125);
			P128.Name = "PLmn";
			SETTEXTVISIBLE(P124, false);
			SETTEXTVISIBLE(P125, false);
			SETTEXTVISIBLE(P126, false);
			// As with the cloud fills, equal DD and DD1 leave both pivot fills off.
			FormulaData P129 = FILLRGN(P124 > P125, P124, P125);
			P129.SetAttrs("Brush#5000FF00");
			FormulaData P130 = FILLRGN(P124 < P125, P124, P125);
			P130.SetAttrs("Brush#80008000");
			// Each A line is 1 when the mean of close minus open over its window is zero or more,
			// and 0 otherwise. The windows run from 3 to 60 bars in steps of 3, twenty lines in
			// all.
			FormulaData P131 = IF(MA(C - O, 3) >= 0, 1f, 0f);
			P131.Name = "A1";
			FormulaData P132 = IF(MA(C - O, 6) >= 0, 1f, 0f);
			P132.Name = "A2";
			FormulaData P133 = IF(MA(C - O, 9) >= 0, 1f, 0f);
			P133.Name = "A3";
			FormulaData P134 = IF(MA(C - O, 12) >= 0, 1f, 0f);
			P134.Name = "A4";
			FormulaData P135 = IF(MA(C - O, 15) >= 0, 1f, 0f);
			P135.Name = "A5";
			FormulaData P136 = IF(MA(C - O, 18) >= 0, 1f, 0f);
			P136.Name = "A6";
			FormulaData P137 = IF(MA(C - O, 21) >= 0, 1f, 0f);
			P137.Name = "A7";
			FormulaData P138 = IF(MA(C - O, 24) >= 0, 1f, 0f);
			P138.Name = "A8";
			FormulaData P139 = IF(MA(C - O, 27) >= 0, 1f, 0f);
			P139.Name = "A9";
			FormulaData P140 = IF(MA(C - O, 30) >= 0, 1f, 0f);
			P140.Name = "A10";
			FormulaData P141 = IF(MA(C - O, 33) >= 0, 1f, 0f);
			P141.Name = "A11";
			FormulaData P142 = IF(MA(C - O, 36) >= 0, 1f, 0f);
			P142.Name = "A12";
			FormulaData P143 = IF(MA(C - O, 39) >= 0, 1f, 0f);
			P143.Name = "A13";
			FormulaData P144 = IF(MA(C - O, 42) >= 0, 1f, 0f);
			P144.Name = "A14";
			FormulaData P145 = IF(MA(C - O, 45) >= 0, 1f, 0f);
			P145.Name = "A15";
			FormulaData P146 = IF(MA(C - O, 48) >= 0, 1f, 0f);
			P146.Name = "A16";
			FormulaData P147 = IF(MA(C - O, 51) >= 0, 1f, 0f);
			P147.Name = "A17";
			FormulaData P148 = IF(MA(C - O, 54) >= 0, 1f, 0f);
			P148.Name = "A18";
			FormulaData P149 = IF(MA(C - O, 57) >= 0, 1f, 0f);
			P149.Name = "A19";
			FormulaData P150 = IF(MA(C - O, 60) >= 0, 1f, 0f);
			P150.Name = "A20";
			// Total counts how many of the twenty windows are non-negative, from 0 to 20; for
			// example, if only A1 to A5 are 1, Total is 5. DALDARA 1 checks whether Total has
			// fallen since the previous bar.
			FormulaData P151 = P131 + P132 + P133 + P134 + P135 + P136 + P137 + P138 + P139 + P140 + P141 + P142 + P143 + P144 + P145 + P146 + P147 + P148 + P149 + P150;
			P151.Name = "Total";
			P151.SetAttrs("Width3,ColorBlack");
			FormulaData P181 = MA(P151, 5);
			P181.Name = "TotalA";
			P181.SetAttrs("Width3,ColorRed");
			// Closeup and CloseDn split every bar by its close against the previous close, and a
			// flat close counts as up.
			FormulaData P152 = CLOSE >= REF(CLOSE, 1);
			P152.Name = "Closeup";
			FormulaData P153 = CLOSE < REF(CLOSE, 1);
			P153.Name = "CloseDn";
			// For DALDARA 2..21 the bar is drawn when momentum line A(DALDARA-1) is 0, so DALDARA 2 uses A1 (3
			// bars) and DALDARA 21 uses A20 (60 bars). DALDARA 1 instead compares Total with its previous
			// bar. DALDARA 0, 22 and 23 match no branch here and give NaN, so no bar is drawn by this
			// series.
			FormulaData P154 = IF((DALDARA == 1) & (P151 < REF(P151, 1)) & P152, STOCK, IF((DALDARA == 2) & (P131 == 0) & P152, STOCK, IF((DALDARA == 3) & (P132 == 0) & P152, STOCK, IF((DALDARA == 4) & (P133 == 0) & P152, STOCK, IF((DALDARA == 5) & (P134 == 0) & P152, STOCK, IF((DALDARA == 6) & (P135 == 0) & P152, STOCK, IF((DALDARA == 7) & (P136 == 0) & P152, STOCK, IF((DALDARA == 8) & (P137 == 0) & P152, STOCK, IF((DALDARA == 9) & (P138 == 0) & P152, STOCK, IF((DALDARA == 10) & (P139 == 0) & P152, STOCK, IF((DALDARA == 11) & (P140 == 0) & P152, STOCK, IF((DALDARA == 12) & (P141 == 0) & P152, STOCK, IF((DALDARA == 13) & (P142 == 0) & P152, STOCK, IF((DALDARA == 14) & (P143 == 0) & P152, STOCK, IF((DALDARA == 15) & (P144 == 0) & P152, STOCK, IF((DALDARA == 16) & (P145 == 0) & P152, STOCK, IF((DALDARA == 17) & (P146 == 0) & P152, STOCK, IF((DALDARA == 18) & (P147 == 0) & P152, STOCK, IF((DALDARA == 19) & (P148 == 0) & P152, STOCK, IF((DALDARA == 20) & (P149 == 0) & P152, STOCK, IF((DALDARA == 21) & (P150 == 0) & P152, STOCK, double.NaN)))))))))))))))))))));
			P154.Name = "AA1";
			P154.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// AA1 and AA2 share the same momentum test and differ only in CloseUp versus CloseDn.
			// Those two are complements, so at most one of the pair draws a bar. Keep the DALDARA
			// branches identical across AA1..AA4 or bars will be missed or doubled.
			FormulaData P155 = IF((DALDARA == 1) & (P151 < REF(P151, 1)) & P153, STOCK, IF((DALDARA == 2) & (P131 == 0) & P153, STOCK, IF((DALDARA == 3) & (P132 == 0) & P153, STOCK, IF((DALDARA == 4) & (P133 == 0) & P153, STOCK, IF((DALDARA == 5) & (P134 == 0) & P153, STOCK, IF((DALDARA == 6) & (P135 == 0) & P153, STOCK, IF((DALDARA == 7) & (P136 == 0) & P153, STOCK, IF((DALDARA == 8) & (P137 == 0) & P153, STOCK, IF((DALDARA == 9) & (P138 == 0) & P153, STOCK, IF((DALDARA == 10) & (P139 == 0) & P153, STOCK, IF((DALDARA == 11) & (P140 == 0) & P153, STOCK, IF((DALDARA == 12) & (P141 == 0) & P153, STOCK, IF((DALDARA == 13) & (P142 == 0) & P153, STOCK, IF((DALDARA == 14) & (P143 == 0) & P153, STOCK, IF((DALDARA == 15) & (P144 == 0) & P153, STOCK, IF((DALDARA == 16) & (P145 == 0) & P153, STOCK, IF((DALDARA == 17) & (P146 == 0) & P153, STOCK, IF((DALDARA == 18) & (P147 == 0) & P153, STOCK, IF((DALDARA == 19) & (P148 == 0) & P153, STOCK, IF((DALDARA == 20) & (P149 == 0) & P153, STOCK, IF((DALDARA == 21) & (P150 == 0) & P153, STOCK, double.NaN)))))))))))))))))))));
			P155.Name = "AA2";
			P155.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// This is the mirror of AA1 with A(DALDARA-1) == 1 and Total >= previous Total. Because
			// each A line is exactly 0 or 1, AA1..AA4 together colour every bar once for DALDARA
			// 1..21, except where a reference is still NaN at the start of the series.
			FormulaData P156 = IF((DALDARA == 1) & (P151 >= REF(P151, 1)) & P152, STOCK, IF((DALDARA == 2) & (P131 == 1) & P152, STOCK, IF((DALDARA == 3) & (P132 == 1) & P152, STOCK, IF((DALDARA == 4) & (P133 == 1) & P152, STOCK, IF((DALDARA == 5) & (P134 == 1) & P152, STOCK, IF((DALDARA == 6) & (P135 == 1) & P152, STOCK, IF((DALDARA == 7) & (P136 == 1) & P152, STOCK, IF((DALDARA == 8) & (P137 == 1) & P152, STOCK, IF((DALDARA == 9) & (P138 == 1) & P152, STOCK, IF((DALDARA == 10) & (P139 == 1) & P152, STOCK, IF((DALDARA == 11) & (P140 == 1) & P152, STOCK, IF((DALDARA == 12) & (P141 == 1) & P152, STOCK, IF((DALDARA == 13) & (P142 == 1) & P152, STOCK, IF((DALDARA == 14) & (P143 == 1) & P152, STOCK, IF((DALDARA == 15) & (P144 == 1) & P152, STOCK, IF((DALDARA == 16) & (P145 == 1) & P152, STOCK, IF((DALDARA == 17) & (P146 == 1) & P152, STOCK, IF((DALDARA == 18) & (P147 == 1) & P152, STOCK, IF((DALDARA == 19) & (P148 == 1) & P152, STOCK, IF((DALDARA == 20) & (P149 == 1) & P152, STOCK, IF((DALDARA == 21) & (P150 == 1) & P152, STOCK, double.NaN)))))))))))))))))))));
			P156.Name = "AA3";
			P156.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// AA4 pairs with AA3 as AA2 pairs with AA1: it uses the same momentum test, CloseDn
			// instead of Closeup, and a blue brush instead of white.
			FormulaData P157 = IF((DALDARA == 1) & (P151 >= REF(P151, 1)) & P153, STOCK, IF((DALDARA == 2) & (P131 == 1) & P153, STOCK, IF((DALDARA == 3) & (P132 == 1) & P153, STOCK, IF((DALDARA == 4) & (P133 == 1) & P153, STOCK, IF((DALDARA == 5) & (P134 == 1) & P153, STOCK, IF((DALDARA == 6) & (P135 == 1) & P153, STOCK, IF((DALDARA == 7) & (P136 == 1) & P153, STOCK, IF((DALDARA == 8) & (P137 == 1) & P153, STOCK, IF((DALDARA == 9) & (P138 == 1) & P153, STOCK, IF((DALDARA == 10) & (P139 == 1) & P153, STOCK, IF((DALDARA == 11) & (P140 == 1) & P153, STOCK, IF((DALDARA == 12) & (P141 == 1) & P153, STOCK, IF((DALDARA == 13) & (P142 == 1) & P153, STOCK, IF((DALDARA == 14) & (P143 == 1) & P153, STOCK, IF((DALDARA == 15) & (P144 == 1) & P153, STOCK, IF((DALDARA == 16) & (P145 == 1) & P153, STOCK, IF((DALDARA == 17) & (P146 == 1) & P153, STOCK, IF((DALDARA == 18) & (P147 == 1) & P153, STOCK, IF((DALDARA == 19) & (P148 == 1) & P153, STOCK, IF((DALDARA == 20) & (P149 == 1) & P153, STOCK, IF((DALDARA == 21) & (P150 == 1) & P153, STOCK, double.NaN)))))))))))))))))))));
			P157.Name = "AA4";
			P157.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours bars against the pivot band between DD and DD1 (PLmn..PLmx). A close
			// exactly on PLmn, below PLmx, is gold.
			FormulaData P158 = IF((DALDARA == 22) & (CLOSE < P128) & P152, STOCK, double.NaN);
			P158.Name = "AA5";
			P158.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData P159 = IF((DALDARA == 22) & (CLOSE < P128) & P153, STOCK, double.NaN);
			P159.Name = "AA6";
			P159.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close at or above PLmx is blue. With the example band 99 to 101, a close of 101 is
			// blue, 100 is gold and 98.5 is red. When DD equals DD1 the gold range is empty and
			// every bar is either red or blue.
			FormulaData P160 = IF((DALDARA == 22) & (CLOSE >= P127) & P152, STOCK, double.NaN);
			P160.Name = "AA7";
			P160.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData P161 = IF((DALDARA == 22) & (CLOSE >= P127) & P153, STOCK, double.NaN);
			P161.Name = "AA8";
			P161.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData P162 = IF((DALDARA == 22) & (CLOSE >= P128) & (CLOSE < P127) & P152, STOCK, double.NaN);
			P162.Name = "AA9";
			P162.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData P163 = IF((DALDARA == 22) & (CLOSE >= P128) & (CLOSE < P127) & P153, STOCK, double.NaN);
			P163.Name = "AA10";
			P163.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-way split as DALDARA 22, but the band is the Tenkan/Kijun
			// range MnTK..MxTK. A close exactly on MnTK, below MxTK, is gold.
			FormulaData P164 = IF((DALDARA == 23) & (CLOSE < P108) & P152, STOCK, double.NaN);
			P164.Name = "AA11";
			P164.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData P165 = IF((DALDARA == 23) & (CLOSE < P108) & P153, STOCK, double.NaN);
			P165.Name = "AA12";
			P165.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// When Tenkan equals Kijun, MnTK equals MxTK, so no close falls in the gold range and
			// bars split only into red and blue.
			FormulaData P166 = IF((DALDARA == 23) & (CLOSE >= P109) & P152, STOCK, double.NaN);
			P166.Name = "AA13";
			P166.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData P167 = IF((DALDARA == 23) & (CLOSE >= P109) & P153, STOCK, double.NaN);
			P167.Name = "AA14";
			P167.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData P168 = IF((DALDARA == 23) & (CLOSE >= P108) & (CLOSE < P109) & P152, STOCK, double.NaN);
			P168.Name = "AA15";
			P168.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData P169 = IF((DALDARA == 23) & (CLOSE >= P108) & (CLOSE < P109) & P153, STOCK, double.NaN);
			P169.Name = "AA16";
			P169.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			SETTEXTVISIBLE(P154, false);
			SETTEXTVISIBLE(P155, false);
			SETTEXTVISIBLE(P156, false);
			SETTEXTVISIBLE(P157, false);
			SETTEXTVISIBLE(P158, false);
			SETTEXTVISIBLE(P159, false);
			SETTEXTVISIBLE(P160, false);
			SETTEXTVISIBLE(P161, false);
			SETTEXTVISIBLE(P162, false);
			SETTEXTVISIBLE(P163, false);
			SETTEXTVISIBLE(P164, false);
			SETTEXTVISIBLE(P165, false);
			SETTEXTVISIBLE(P166, false);
			SETTEXTVISIBLE(P167, false);
			SETTEXTVISIBLE(P168, false);
			SETTEXTVISIBLE(P169, false);
			// The package holds the nine bands, the Ichimoku lines and fills, the pivot lines and
			// fills, and the sixteen AA bar series, in this order. Series such as Base, TR, Total
			// and the min/max helpers only feed these and are not listed.
			return new FormulaPackage(new FormulaData[] {P96, P97, P98, P99, P100, P101, P102, P103, P104, P105, P106, P107, P112, P113, P118, P119, P120, P121, P122, P123, P124, P125, P126, P129, P130, P154, P155, P156, P157, P158, P159, P160, P161, P162, P163, P164, P165, P166, P167, P168, P169}, "");
		}

		public override string LongName
		{
			get => "Clouds";
		}

		public override string Description
		{
			get => "";
		}
	}
}
