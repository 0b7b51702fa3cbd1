/*
 * Computes, bar by bar, a set of chart overlays from one price series and hands a chosen subset
 * back to the host in one package. Run first builds averaged bands around the typical price. It
 * then builds Tenkan, Kijun and two shifted cloud lines and scores how the close and those four
 * lines are ordered into Total, whose sign moves seven stop bands between a set below price and a
 * set above it. It also draws short pullback lines with shaded regions. Last, it colours price
 * bars by the rule DALDARA selects, using adjacent pairs of Butterworth filters, the pullback
 * lines, or Tenkan and Kijun. Every series is a local rebuilt on each Run call from the public
 * fields below.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
/// <summary>
/// Indicator that draws averaged price bands, stop bands steered by a ranking of five cloud lines,
/// pullback lines, and coloured price bars picked by DALDARA.
/// </summary>
[UserCategory("HK")]

public class DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for the average behind MID and for the STDP deviation that sets the width of
        /// all four bands; default 60.
        /// </summary>
        public double BBN;
		/// <summary>
		/// Multiplier on the close's deviation for the inner bands HL and LL; with 1 and a
		/// deviation of 2 they sit 2 above and below MID.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Multiplier for the outer bands HL2 and LL2; with the default 2 and a deviation of 2 they
		/// sit 4 from MID.
		/// </summary>
		public double PZ2;
        /// <summary>
        /// Number of bars each Butterworth filter output is moved back through REF before it is
        /// compared with the close.
        /// </summary>
        public double DISPLACE;
        /// <summary>
        /// Look-back for Tenkan, the midpoint of the highest high and lowest low in that window.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for Kijun and also the shift given to both Senkou lines and, forward, to
        /// Chikou; Senkou B uses a window twice this long.
        /// </summary>
        public double KIJUNPERIOD;
		/// <summary>
		/// Zero leaves Chikou as NaN on every bar; any other value fills it from the close
		/// KIJUNPERIOD bars ahead.
		/// </summary>
		public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colouring selector, tested with exact floating equality against 1 to 22 in every AA
        /// series, so a fractional setting matches no rule.
        /// </summary>
        public double DALDARA;
		
        /// <summary>
        /// Each AddParam gives a name, default, minimum and maximum. DALDARA runs 0 to 22: 1 to 20 pick
        /// a filter pair, 21 the pullback lines, 22 Tenkan and Kijun. Any other value colours no
        /// bar.
        /// </summary>
        public DALDARA_HK_OB20_Alligator_Buttered_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
			// Default 60 bars, limited to 10 through 100.
			AddParam(      "BBN",   "60",   "10",  "100",   "", FormulaParamType.Double);
            // Inner multiplier from 0.8 to 3. Its range overlaps Pz2's from 1.8 to 3, so the inner
            // bands can be set wider than the outer ones.
            AddParam(       "Pz1",	 "1",	 ".8",    "3",	 "", FormulaParamType.Double);
			// Outer multiplier, default 2, limited to 1.8 through 4.
			AddParam(       "Pz2",	 "2",	"1.8",    "4",	 "", FormulaParamType.Double);
			// Default shift of 3 bars. At 0 the close is compared with the filter values of its
			// own bar.
			AddParam(  "Displace",   "3",    "0",  "100",	 "", FormulaParamType.Double);
			// Tenkan window, default 9.
			AddParam("TenkanPeriod", "9",    "0",  "100",    "", FormulaParamType.Double);
			// Kijun window, default 26. Senkou B then spans 52 bars, and both Senkou lines are
			// moved back 26 bars.
			AddParam("KijunPeriod", "26",    "0",  "100",    "", FormulaParamType.Double);
			// Chikou switch, 0 or 1, default off.
			AddParam("Chikou_Plt",   "0",    "0",    "1",    "", FormulaParamType.Double);
			// Default 1 colours bars from the first filter pair, Butt1 with Butt2.
			AddParam(         "DALDARA", "1",    "0",   "22",    "", FormulaParamType.Double);
		}

        /// <summary>
        /// The series are built in dependency order. Total needs Tenkan, Kijun and the Senkou
        /// lines. The Val bands need Total. The AA bar series need the CP2 states, PLmn and PLmx,
        /// and MnTK and MxTK. Moving a block above what it reads will not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the price series used below read this
            // provider's bars.
            DataProvider = DP;

// 3 BOLLINGER BANDS//

FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
// MID is the BBN-bar average of the typical price (H+L+C)/3, read one bar back through REF, so the
// current bar's prices do not move it. With BBN 60, MID on bar t averages bars t-60 through t-1.
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlue");
// The deviation here is STDP of the close over BBN bars ending at the current bar, without the
// one-bar shift MID has. With MID 100, a deviation of 2 and PZ1 1, HL is 102.
FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
HL.Name = "HL";
HL.SetAttrs("Width2,ColorBlack");

// Mirror of HL; with the same numbers LL is 98.
FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
LL.Name = "LL";
LL.SetAttrs("Width2,ColorBlack");

// Same deviation scaled by PZ2; with MID 100, a deviation of 2 and PZ2 2, HL2 is 104.
FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
HL2.Name = "HL2";
HL2.SetAttrs("Width2,ColorBlack");

// With those numbers LL2 is 96.
FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
LL2.Name = "LL2";
LL2.SetAttrs("Width2,ColorBlack");

// Hides the value labels of the five band lines; the lines themselves are still returned.
SETTEXTVISIBLE(MID, false);
SETTEXTVISIBLE(HL, false);
SETTEXTVISIBLE(LL, false);
SETTEXTVISIBLE(HL2, false);
SETTEXTVISIBLE(LL2, false);



// Midpoint of the TENKANPERIOD-bar highest high and lowest low; a 9-bar range from 100 to 110
// gives 105.
FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
TENKAN.Name = "Tenkan";
TENKAN.SetAttrs("ColorCyan");

// Same midpoint over KIJUNPERIOD bars, so with the defaults it reacts more slowly than Tenkan.
FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
KIJUN.Name = "Kijun";
KIJUN.SetAttrs("ColorMagenta");

// The negative REF offset reads forward, so when enabled each bar carries the close from
// KIJUNPERIOD bars later.
FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
CHIKOU.Name = "Chikou";
CHIKOU.SetAttrs("ColorBlack");

// Average of Tenkan and Kijun as it stood KIJUNPERIOD bars earlier.
FormulaData SENKOUA = REF((TENKAN + KIJUN)/2, KIJUNPERIOD);
SENKOUA.Name = "SenkouA";
SENKOUA.SetAttrs("colorBlue");

// Midpoint over 2*KIJUNPERIOD bars (52 with the default 26), also taken from KIJUNPERIOD bars
// earlier.
FormulaData SENKOUB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2))/2, KIJUNPERIOD);
SENKOUB.Name = "SenkouB";
SENKOUB.SetAttrs("Colorred");

// Lower and upper of Tenkan and Kijun, the zone DALDARA 22 colours against. When the two lines are
// equal, MnTK and MxTK are the same value.
FormulaData MnTK = MIN(TENKAN, KIJUN);
MnTK.Name = "MnTK";
FormulaData MxTK = MAX(TENKAN, KIJUN);
MxTK.Name = "MxTK";

// BLTK holds where Tenkan is at or above Kijun and BRTK where it is below, so ties fall on the
// BLTK side.
FormulaData BLTK = (TENKAN >= KIJUN);
BLTK.Name = "BLTK";
FormulaData BRTK = (TENKAN < KIJUN);
BRTK.Name = "BRTK";

// The five lines whose ordering is scored: SMA1 is the close, SMA2 Tenkan, SMA3 Kijun, SMA4 Senkou
// A and SMA5 Senkou B.
FormulaData SMA1 = CLOSE;
SMA1.Name = "SMA1";
FormulaData SMA2 = TENKAN.Clone();
SMA2.Name = "SMA2";
FormulaData SMA3 = KIJUN.Clone();
SMA3.Name = "SMA3";
FormulaData SMA4 = SENKOUA.Clone();
SMA4.Name = "SMA4";
FormulaData SMA5 = SENKOUB.Clone();
SMA5.Name = "SMA5";

// Each Con series tests one full strict ordering of SMA1 to SMA5 and yields its score or 0. The
// links are joined with &, so one link out of order gives 0. A tie between any two lines also
// gives 0, because a strict chain over all five forces every pair apart. Close over Tenkan over
// Kijun over Senkou A over Senkou B scores the top 10.
FormulaData Con10A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
Con10A.Name = "P10";

FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
Con9A.Name = "Con9A";
FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
Con9B.Name = "Con9B";
FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
Con9C.Name = "Con9C";
FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
Con9D.Name = "Con9D";
// The four 9-point chains are different orderings, and a bar without ties meets exactly one strict
// ordering, so P9 is either 9 or 0.
FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
P9.Name = "P9";

FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
Con8A.Name = "Con8A";
FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
Con8B.Name = "Con8B";
FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
Con8C.Name = "Con8C";
FormulaData P8 = Con8A + Con8B + Con8C;
P8.Name = "P8";

FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
Con7A.Name = "Con7A";
FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
Con7B.Name = "Con7B";
FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
Con7C.Name = "Con7C";
FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
Con7D.Name = "Con7D";
FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
Con7E.Name = "Con7E";
FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
Con7F.Name = "Con7F";
// Each level sums its chains the same way. Scores fall as the close slips down the stack and
// Senkou B rises above the other lines.
FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
P7.Name = "P7";

FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
Con6A.Name = "Con6A";
FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
Con6B.Name = "Con6B";
FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
Con6C.Name = "Con6C";
FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
Con6D.Name = "Con6D";
FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
Con6E.Name = "Con6E";
FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
Con6F.Name = "Con6F";
FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
Con6G.Name = "Con6G";
FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
P6.Name = "P6";

FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
Con5A.Name = "Con5A";
FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
Con5B.Name = "Con5B";
FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
Con5C.Name = "Con5C";
FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
Con5D.Name = "Con5D";
FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
Con5E.Name = "Con5E";
FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
Con5F.Name = "Con5F";
FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
P5.Name = "P5";

FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
Con4A.Name = "Con4A";
FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
Con4B.Name = "Con4B";
FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
Con4C.Name = "Con4C";
FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
Con4D.Name = "Con4D";
FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
P4.Name = "P4";

FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
Con3A.Name = "Con3A";
FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
Con3B.Name = "Con3B";
FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
Con3C.Name = "Con3C";
FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
Con3D.Name = "Con3D";
FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
Con3E.Name = "Con3E";
FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
Con3F.Name = "Con3F";
FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
Con3G.Name = "Con3G";
FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
Con3H.Name = "Con3H";
FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
Con3I.Name = "Con3I";
FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
Con3J.Name = "Con3J";
FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
P3.Name = "P3";

FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
Con2A.Name = "Con2A";
FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
Con2B.Name = "Con2B";
FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
Con2C.Name = "Con2C";
FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
Con2D.Name = "Con2D";
FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
Con2E.Name = "Con2E";
FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
Con2F.Name = "Con2F";
FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
P2.Name = "P2";

FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
Con1A.Name = "Con1A";
FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
Con1B.Name = "Con1B";
FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
Con1C.Name = "Con1C";
FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
Con1D.Name = "Con1D";
FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
Con1E.Name = "Con1E";
FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
Con1F.Name = "Con1F";
FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
Con1G.Name = "Con1G";
FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
Con1H.Name = "Con1H";
FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
Con1I.Name = "Con1I";
FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
Con1J.Name = "Con1J";
FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
P1.Name = "P1";

// The negative levels use the same kind of chain test with negative scores; M10 at the end is the
// exact reverse of Con10A.
FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
ConM1A.Name = "ConM1A";
FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
ConM1B.Name = "ConM1B";
FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
ConM1C.Name = "ConM1C";
FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
ConM1D.Name = "ConM1D";
FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
ConM1E.Name = "ConM1E";
FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
ConM1F.Name = "ConM1F";
FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
ConM1G.Name = "ConM1G";
FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
ConM1H.Name = "ConM1H";
FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
ConM1I.Name = "ConM1I";
FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
ConM1J.Name = "ConM1J";
FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
M1.Name = "M1";

FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
ConM2A.Name = "ConM2A";
FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
ConM2B.Name = "ConM2B";
FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
ConM2C.Name = "ConM2C";
FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
ConM2D.Name = "ConM2D";
FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
ConM2E.Name = "ConM2E";
FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
ConM2F.Name = "ConM2F";
FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
M2.Name = "M2";

FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
ConM3A.Name = "ConM3A";
FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
ConM3B.Name = "ConM3B";
FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
ConM3C.Name = "ConM3C";
FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
ConM3D.Name = "ConM3D";
FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
ConM3E.Name = "ConM3E";
FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
ConM3F.Name = "ConM3F";
FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
ConM3G.Name = "ConM3G";
FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
ConM3H.Name = "ConM3H";
FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
ConM3I.Name = "ConM3I";
FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
ConM3J.Name = "ConM3J";
FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
M3.Name = "M3";

FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
ConM4A.Name = "ConM4A";
FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
ConM4B.Name = "ConM4B";
FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
ConM4C.Name = "ConM4C";
FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
ConM4D.Name = "ConM4D";
FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
M4.Name = "M4";

FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
ConM5A.Name = "ConM5A";
FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
ConM5B.Name = "ConM5B";
FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
ConM5C.Name = "ConM5C";
FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
ConM5D.Name = "ConM5D";
FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
ConM5E.Name = "ConM5E";
FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
ConM5F.Name = "ConM5F";
FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
M5.Name = "M5";

FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
ConM6A.Name = "ConM6A";
FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
ConM6B.Name = "ConM6B";
FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
ConM6C.Name = "ConM6C";
FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
ConM6D.Name = "ConM6D";
FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
ConM6E.Name = "ConM6E";
FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
ConM6F.Name = "ConM6F";
FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
ConM6G.Name = "ConM6G";
FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
M6.Name = "M6";

FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
ConM7A.Name = "ConM7A";
FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
ConM7B.Name = "ConM7B";
FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
ConM7C.Name = "ConM7C";
FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
ConM7D.Name = "ConM7D";
FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
ConM7E.Name = "ConM7E";
FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
ConM7F.Name = "ConM7F";
FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
M7.Name = "M7";


FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
ConM8A.Name = "ConM8A";
FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
ConM8B.Name = "ConM8B";
FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
ConM8C.Name = "ConM8C";
FormulaData M8 = ConM8A + ConM8B + ConM8C;
M8.Name = "M8";

FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
ConM9A.Name = "ConM9A";
FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
ConM9B.Name = "ConM9B";
FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
ConM9C.Name = "ConM9C";
FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
ConM9D.Name = "ConM9D";
FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
M9.Name = "M9";

// Senkou B over Senkou A over Kijun over Tenkan over close, the reverse of Con10A, scores -10.
FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
M10.Name = "M10";

// Total adds every level. With close 110, Tenkan 108, Kijun 105, Senkou A 103 and Senkou B 100,
// only Con10A's ordering holds, so Total is 10. With Tenkan equal to Kijun, every chain fails and
// Total is 0.
FormulaData Total = Con10A + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");

// Total as it stood on the previous bar.
FormulaData RT = REF(Total, 1);
RT.Name = "RT";
RT.SetAttrs("width2,ColorBlue");

// 7 DEVIATION STOP BANDS//
FormulaData AVTR = MA(HHV(H,2)-LLV(L,2), 20);
// AVTR is the 20-bar average of the two-bar range HHV(H,2)-LLV(L,2), the higher of this and the
// previous high minus the lower of the two lows. SD below is the standard deviation of that same
// range over 20 bars.
AVTR.Name = "AVTR";
FormulaData SD = STD(HHV(H,2)-LLV(L,2), 20);
SD.Name = "SD";

// Long-side stops: each BLV is the 20-bar highest of the high less AVTR, moved by a multiple of SD
// running from -3 for BLV7 to +3 for BLV1. SD is never negative, so BLV7 never exceeds BLV6 and so
// on up to BLV1. One bar with H 100, AVTR 4 and SD 1 contributes 93 through 99 before the 20-bar
// maximum.
FormulaData BLV7 = HHV(H-AVTR-3*SD,20);
BLV7.Name = "BLV7";
// Short-side mirror: the 20-bar lowest of the low plus AVTR, with BrV7 furthest above price and
// BrV1 nearest. With L 90, AVTR 4 and SD 1 one bar contributes 97 down to 91.
FormulaData BrV7 = LLV(L+AVTR+3*SD,20);
BrV7.Name = "BrV7";

FormulaData BLV6 = HHV(H-AVTR-2*SD,20);
BLV6.Name = "BLV6";
FormulaData BrV6 = LLV(L+AVTR+2*SD,20);
BrV6.Name = "BrV6";

FormulaData BLV5 = HHV(H-AVTR-SD,20);
BLV5.Name = "BLV5";
FormulaData BrV5 = LLV(L+AVTR+SD,20);
BrV5.Name = "BrV5";

FormulaData BLV4 = HHV(H-AVTR,20);
BLV4.Name = "BLV4";
FormulaData BrV4 = LLV(L+AVTR,20);
BrV4.Name = "BrV4";

FormulaData BLV3 = HHV(H-AVTR+SD,20);
BLV3.Name = "BLV3";
FormulaData BrV3 = LLV(L+AVTR-SD,20);
BrV3.Name = "BrV3";

FormulaData BLV2 = HHV(H-AVTR+2*SD,20);
BLV2.Name = "BLV2";
FormulaData BrV2 = LLV(L+AVTR-2*SD,20);
BrV2.Name = "BrV2";

FormulaData BLV1 = HHV(H-AVTR+3*SD,20);
BLV1.Name = "BLV1";
FormulaData BrV1 = LLV(L+AVTR-3*SD,20);
BrV1.Name = "BrV1";

// Total picks the side. Zero or above selects the band below price, a negative score the band
// above. Because any tie among the five lines makes Total 0, ties keep the bands on the long side.
FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
Val7.Name = "Val7";
Val7.SetAttrs("ColorBlack");

FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
Val6.Name = "Val6";
Val6.SetAttrs("ColorBlue");

FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
Val5.Name = "Val5";
Val5.SetAttrs("ColorCyan");

FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
Val4.Name = "Val4";
Val4.SetAttrs("ColorRed");

FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
Val3.Name = "Val3";
Val3.SetAttrs("ColorGreen");

FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
Val2.Name = "Val2";
Val2.SetAttrs("ColorLime");

FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
Val1.Name = "Val1";
Val1.SetAttrs("ColorGold");

// The constant condition 1 shades between neighbouring Val bands on every bar, and the six fills
// stack to cover Val1 through Val7 on whichever side Total chose.
FormulaData HLR1 = FILLRGN(1, Val1, Val2);
HLR1.SetAttrs("Brush#45FFD700"); //Gold

FormulaData HLR2 = FILLRGN(1, Val2, Val3);
HLR2.SetAttrs("Brush#55ADFF2F"); //GreenYellow

FormulaData HLR3 = FILLRGN(1, Val3, Val4);
HLR3.SetAttrs("Brush#35008000"); //Green

FormulaData HLR4 = FILLRGN(1, Val4, Val5);
HLR4.SetAttrs("Brush#30FF0000"); //Red

FormulaData HLR5 = FILLRGN(1, Val5, Val6);
HLR5.SetAttrs("Brush#2000FFFF"); //Cyan

FormulaData HLR6 = FILLRGN(1, Val6, Val7);
HLR6.SetAttrs("Brush#30D3D3D3"); //LightGray

// Hides the value labels of the seven stop bands.
SETTEXTVISIBLE(Val7, false);
SETTEXTVISIBLE(Val6, false);
SETTEXTVISIBLE(Val5, false);
SETTEXTVISIBLE(Val4, false);
SETTEXTVISIBLE(Val3, false);
SETTEXTVISIBLE(Val2, false);
SETTEXTVISIBLE(Val1, false);

// 5 PULLBACK LINES//

FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
// DD is the 3-bar average of the typical price as of the previous bar, DD1 is DD one bar further
// back, and WD is the 15-bar average as of the previous bar.
DD.Name = "DD";
DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1 = REF(DD, 1);
DD1.Name = "DD1";
DD1.SetAttrs("Width2,ColorDarkGreen");
FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
WD.Name = "WD";
WD.SetAttrs("Width3,ColorRed");
// PLmx and PLmn bound the zone DALDARA 21 colours against. When DD equals DD1 they collapse to one
// value.
FormulaData PLmx = MAX(DD, DD1);
PLmx.Name = "PLmx";
FormulaData PLmn = MIN(DD, DD1);
PLmn.Name = "PLmn";

// Hides the labels of the three pullback lines.
SETTEXTVISIBLE(DD, false);
SETTEXTVISIBLE(DD1, false);
SETTEXTVISIBLE(WD, false);

// Shaded only where DD is above DD1.
FormulaData DLRG = FILLRGN(DD > DD1, DD, DD1);
DLRG.SetAttrs("Brush#5000FF00"); //Green

// Shaded only where DD is below DD1, so bars with DD equal to DD1 get neither fill.
FormulaData DRRG = FILLRGN(DD < DD1, DD, DD1);
DRRG.SetAttrs("Brush#80008000"); //Green

// 4 BUTTERWORTH STOCKCHART//

FormulaData Butt1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 3), DISPLACE);
// Butt1 through Butt22 apply BUTTERWORTHFILTER_2POLE to the open-close midpoint with periods 3 to
// 66 in steps of 3, each moved back DISPLACE bars. With DISPLACE 3, Butt1 on bar t is the filter
// value from bar t-3.
Butt1.Name = "Butt1";

FormulaData Butt2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 6), DISPLACE);
Butt2.Name = "Butt2";

FormulaData Butt3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 9), DISPLACE);
Butt3.Name = "Butt3";

FormulaData Butt4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 12), DISPLACE);
Butt4.Name = "Butt4";

FormulaData Butt5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 15), DISPLACE);
Butt5.Name = "Butt5";

FormulaData Butt6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 18), DISPLACE);
Butt6.Name = "Butt6";

FormulaData Butt7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 21), DISPLACE);
Butt7.Name = "Butt7";

FormulaData Butt8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 24), DISPLACE);
Butt8.Name = "Butt8";

FormulaData Butt9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 27), DISPLACE);
Butt9.Name = "Butt9";

FormulaData Butt10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 30), DISPLACE);
Butt10.Name = "Butt10";

FormulaData Butt11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 33), DISPLACE);
Butt11.Name = "Butt11";

FormulaData Butt12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 36), DISPLACE);
Butt12.Name = "Butt12";

FormulaData Butt13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 39), DISPLACE);
Butt13.Name = "Butt13";

FormulaData Butt14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 42), DISPLACE);
Butt14.Name = "Butt14";

FormulaData Butt15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 45), DISPLACE);
Butt15.Name = "Butt15";

FormulaData Butt16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 48), DISPLACE);
Butt16.Name = "Butt16";

FormulaData Butt17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 51), DISPLACE);
Butt17.Name = "Butt17";

FormulaData Butt18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 54), DISPLACE);
Butt18.Name = "Butt18";

FormulaData Butt19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 57), DISPLACE);
Butt19.Name = "Butt19";

FormulaData Butt20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 60), DISPLACE);
Butt20.Name = "Butt20";

FormulaData Butt21 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 63), DISPLACE);
Butt21.Name = "Butt21";

FormulaData Butt22 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE)/2, 66), DISPLACE);
Butt22.Name = "Butt22";

// State of the close against one filter pair: 1 at or above both, 3 at or below both, 2 strictly
// between. With Butt1 101 and Butt2 99, a close of 102 gives 1, 98 gives 3 and 100 gives 2. If
// both filters equal the close, the first test wins and the state is 1.
FormulaData CP2a = IF(CLOSE >= MAX(Butt1, Butt2), 1, IF(CLOSE <= MIN(Butt1, Butt2), 3, 2));
CP2a.Name = "CP2a";
// CP2b to CP2t repeat the test on each next adjacent pair, ending with Butt20 and Butt21 for CP2t.
FormulaData CP2b = IF(CLOSE >= MAX(Butt2, Butt3), 1, IF(CLOSE <= MIN(Butt2, Butt3), 3, 2));
CP2b.Name = "CP2b";
FormulaData CP2c = IF(CLOSE >= MAX(Butt3, Butt4), 1, IF(CLOSE <= MIN(Butt3, Butt4), 3, 2));
CP2c.Name = "CP2c";
FormulaData CP2d = IF(CLOSE >= MAX(Butt4, Butt5), 1, IF(CLOSE <= MIN(Butt4, Butt5), 3, 2));
CP2d.Name = "CP2d";
FormulaData CP2e = IF(CLOSE >= MAX(Butt5, Butt6), 1, IF(CLOSE <= MIN(Butt5, Butt6), 3, 2));
CP2e.Name = "CP2e";
FormulaData CP2f = IF(CLOSE >= MAX(Butt6, Butt7), 1, IF(CLOSE <= MIN(Butt6, Butt7), 3, 2));
CP2f.Name = "CP2f";
FormulaData CP2g = IF(CLOSE >= MAX(Butt7, Butt8), 1, IF(CLOSE <= MIN(Butt7, Butt8), 3, 2));
CP2g.Name = "CP2g";
FormulaData CP2h = IF(CLOSE >= MAX(Butt8, Butt9), 1, IF(CLOSE <= MIN(Butt8, Butt9), 3, 2));
CP2h.Name = "CP2h";
FormulaData CP2i = IF(CLOSE >= MAX(Butt9, Butt10), 1, IF(CLOSE <= MIN(Butt9, Butt10), 3, 2));
CP2i.Name = "CP2i";
FormulaData CP2j = IF(CLOSE >= MAX(Butt10, Butt11), 1, IF(CLOSE <= MIN(Butt10, Butt11), 3, 2));
CP2j.Name = "CP2j";
FormulaData CP2k = IF(CLOSE >= MAX(Butt11, Butt12), 1, IF(CLOSE <= MIN(Butt11, Butt12), 3, 2));
CP2k.Name = "CP2k";
FormulaData CP2l = IF(CLOSE >= MAX(Butt12, Butt13), 1, IF(CLOSE <= MIN(Butt12, Butt13), 3, 2));
CP2l.Name = "CP2l";
FormulaData CP2m = IF(CLOSE >= MAX(Butt13, Butt14), 1, IF(CLOSE <= MIN(Butt13, Butt14), 3, 2));
CP2m.Name = "CP2m";
FormulaData CP2n = IF(CLOSE >= MAX(Butt14, Butt15), 1, IF(CLOSE <= MIN(Butt14, Butt15), 3, 2));
CP2n.Name = "CP2n";
FormulaData CP2o = IF(CLOSE >= MAX(Butt15, Butt16), 1, IF(CLOSE <= MIN(Butt15, Butt16), 3, 2));
CP2o.Name = "CP2o";
FormulaData CP2p = IF(CLOSE >= MAX(Butt16, Butt17), 1, IF(CLOSE <= MIN(Butt16, Butt17), 3, 2));
CP2p.Name = "CP2p";
FormulaData CP2q = IF(CLOSE >= MAX(Butt17, Butt18), 1, IF(CLOSE <= MIN(Butt17, Butt18), 3, 2));
CP2q.Name = "CP2q";
FormulaData CP2r = IF(CLOSE >= MAX(Butt18, Butt19), 1, IF(CLOSE <= MIN(Butt18, Butt19), 3, 2));
CP2r.Name = "CP2r";
FormulaData CP2s = IF(CLOSE >= MAX(Butt19, Butt20), 1, IF(CLOSE <= MIN(Butt19, Butt20), 3, 2));
CP2s.Name = "CP2s";
FormulaData CP2t = IF(CLOSE >= MAX(Butt20, Butt21), 1, IF(CLOSE <= MIN(Butt20, Butt21), 3, 2));
CP2t.Name = "CP2t";

// A close at or above the previous close counts as up, so an unchanged close is drawn as an up
// bar.
FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
CloseDn.Name = "CloseDn";


// DALDARA 1 to 20 selects which adjacent filter pair, CP2a to CP2t, decides the colour. Within each of
// the six AA1 to AA6 groups only the branch matching DALDARA can fire, and every other bar stays NaN
// and is not drawn.
FormulaData AA1 = IF((DALDARA == 1) & CP2a == 3 & Closeup, STOCK, IF((DALDARA == 2) & CP2b == 3 & Closeup, STOCK, IF((DALDARA == 3) & CP2c == 3 & Closeup, STOCK, IF((DALDARA == 4) & CP2d == 3 & Closeup, STOCK, IF((DALDARA == 5) & CP2e == 3 & Closeup, STOCK, IF((DALDARA == 6) & CP2f == 3 & Closeup, STOCK, IF((DALDARA == 7) & CP2g == 3 & Closeup, STOCK, IF((DALDARA == 8) & CP2h == 3 & Closeup, STOCK, IF((DALDARA == 9) & CP2i == 3 & Closeup, STOCK, IF((DALDARA == 10) & CP2j == 3 & Closeup, STOCK, IF((DALDARA == 11) & CP2k == 3 & Closeup, STOCK, IF((DALDARA == 12) & CP2l == 3 & Closeup, STOCK, IF((DALDARA == 13) & CP2m == 3 & Closeup, STOCK, IF((DALDARA == 14) & CP2n == 3 & Closeup, STOCK, IF((DALDARA == 15) & CP2o == 3 & Closeup, STOCK, IF((DALDARA == 16) & CP2p == 3 & Closeup, STOCK, IF((DALDARA == 17) & CP2q == 3 & Closeup, STOCK, IF((DALDARA == 18) & CP2r == 3 & Closeup, STOCK, IF((DALDARA == 19) & CP2s == 3 & Closeup, STOCK, IF((DALDARA == 20) & CP2t == 3 & Closeup, STOCK, Double.NaN))))))))))))))))))));
// AA1 draws STOCK for state-3 bars that closed up, with a white brush and a dark red outline. AA2
// takes state-3 bars that closed down and fills them. For example, with DALDARA 5, CP2e 3 and a
// down close, AA2 draws the bar and AA1 stays NaN.
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA2 = IF((DALDARA == 1) & CP2a == 3 & CloseDn, STOCK, IF((DALDARA == 2) & CP2b == 3 & CloseDn, STOCK, IF((DALDARA == 3) & CP2c == 3 & CloseDn, STOCK, IF((DALDARA == 4) & CP2d == 3 & CloseDn, STOCK, IF((DALDARA == 5) & CP2e == 3 & CloseDn, STOCK, IF((DALDARA == 6) & CP2f == 3 & CloseDn, STOCK, IF((DALDARA == 7) & CP2g == 3 & CloseDn, STOCK, IF((DALDARA == 8) & CP2h == 3 & CloseDn, STOCK, IF((DALDARA == 9) & CP2i == 3 & CloseDn, STOCK, IF((DALDARA == 10) & CP2j == 3 & CloseDn, STOCK, IF((DALDARA == 11) & CP2k == 3 & CloseDn, STOCK, IF((DALDARA == 12) & CP2l == 3 & CloseDn, STOCK, IF((DALDARA == 13) & CP2m == 3 & CloseDn, STOCK, IF((DALDARA == 14) & CP2n == 3 & CloseDn, STOCK, IF((DALDARA == 15) & CP2o == 3 & CloseDn, STOCK, IF((DALDARA == 16) & CP2p == 3 & CloseDn, STOCK, IF((DALDARA == 17) & CP2q == 3 & CloseDn, STOCK, IF((DALDARA == 18) & CP2r == 3 & CloseDn, STOCK, IF((DALDARA == 19) & CP2s == 3 & CloseDn, STOCK, IF((DALDARA == 20) & CP2t == 3 & CloseDn, STOCK, Double.NaN))))))))))))))))))));
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

// State 2, close between the two filters: gold outline, white brush on up closes.
FormulaData AA3 = IF((DALDARA == 1) & CP2a == 2 & Closeup, STOCK, IF((DALDARA == 2) & CP2b == 2 & Closeup, STOCK, IF((DALDARA == 3) & CP2c == 2 & Closeup, STOCK, IF((DALDARA == 4) & CP2d == 2 & Closeup, STOCK, IF((DALDARA == 5) & CP2e == 2 & Closeup, STOCK, IF((DALDARA == 6) & CP2f == 2 & Closeup, STOCK, IF((DALDARA == 7) & CP2g == 2 & Closeup, STOCK, IF((DALDARA == 8) & CP2h == 2 & Closeup, STOCK, IF((DALDARA == 9) & CP2i == 2 & Closeup, STOCK, IF((DALDARA == 10) & CP2j == 2 & Closeup, STOCK, IF((DALDARA == 11) & CP2k == 2 & Closeup, STOCK, IF((DALDARA == 12) & CP2l == 2 & Closeup, STOCK, IF((DALDARA == 13) & CP2m == 2 & Closeup, STOCK, IF((DALDARA == 14) & CP2n == 2 & Closeup, STOCK, IF((DALDARA == 15) & CP2o == 2 & Closeup, STOCK, IF((DALDARA == 16) & CP2p == 2 & Closeup, STOCK, IF((DALDARA == 17) & CP2q == 2 & Closeup, STOCK, IF((DALDARA == 18) & CP2r == 2 & Closeup, STOCK, IF((DALDARA == 19) & CP2s == 2 & Closeup, STOCK, IF((DALDARA == 20) & CP2t == 2 & Closeup, STOCK, Double.NaN))))))))))))))))))));
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

// State 2 on down closes, filled gold.
FormulaData AA4 = IF((DALDARA == 1) & CP2a == 2 & CloseDn, STOCK, IF((DALDARA == 2) & CP2b == 2 & CloseDn, STOCK, IF((DALDARA == 3) & CP2c == 2 & CloseDn, STOCK, IF((DALDARA == 4) & CP2d == 2 & CloseDn, STOCK, IF((DALDARA == 5) & CP2e == 2 & CloseDn, STOCK, IF((DALDARA == 6) & CP2f == 2 & CloseDn, STOCK, IF((DALDARA == 7) & CP2g == 2 & CloseDn, STOCK, IF((DALDARA == 8) & CP2h == 2 & CloseDn, STOCK, IF((DALDARA == 9) & CP2i == 2 & CloseDn, STOCK, IF((DALDARA == 10) & CP2j == 2 & CloseDn, STOCK, IF((DALDARA == 11) & CP2k == 2 & CloseDn, STOCK, IF((DALDARA == 12) & CP2l == 2 & CloseDn, STOCK, IF((DALDARA == 13) & CP2m == 2 & CloseDn, STOCK, IF((DALDARA == 14) & CP2n == 2 & CloseDn, STOCK, IF((DALDARA == 15) & CP2o == 2 & CloseDn, STOCK, IF((DALDARA == 16) & CP2p == 2 & CloseDn, STOCK, IF((DALDARA == 17) & CP2q == 2 & CloseDn, STOCK, IF((DALDARA == 18) & CP2r == 2 & CloseDn, STOCK, IF((DALDARA == 19) & CP2s == 2 & CloseDn, STOCK, IF((DALDARA == 20) & CP2t == 2 & CloseDn, STOCK, Double.NaN))))))))))))))))))));
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// State 1, close at or above both filters: blue outline, white brush on up closes.
FormulaData AA5 = IF((DALDARA == 1) & CP2a == 1 & Closeup, STOCK, IF((DALDARA == 2) & CP2b == 1 & Closeup, STOCK, IF((DALDARA == 3) & CP2c == 1 & Closeup, STOCK, IF((DALDARA == 4) & CP2d == 1 & Closeup, STOCK, IF((DALDARA == 5) & CP2e == 1 & Closeup, STOCK, IF((DALDARA == 6) & CP2f == 1 & Closeup, STOCK, IF((DALDARA == 7) & CP2g == 1 & Closeup, STOCK, IF((DALDARA == 8) & CP2h == 1 & Closeup, STOCK, IF((DALDARA == 9) & CP2i == 1 & Closeup, STOCK, IF((DALDARA == 10) & CP2j == 1 & Closeup, STOCK, IF((DALDARA == 11) & CP2k == 1 & Closeup, STOCK, IF((DALDARA == 12) & CP2l == 1 & Closeup, STOCK, IF((DALDARA == 13) & CP2m == 1 & Closeup, STOCK, IF((DALDARA == 14) & CP2n == 1 & Closeup, STOCK, IF((DALDARA == 15) & CP2o == 1 & Closeup, STOCK, IF((DALDARA == 16) & CP2p == 1 & Closeup, STOCK, IF((DALDARA == 17) & CP2q == 1 & Closeup, STOCK, IF((DALDARA == 18) & CP2r == 1 & Closeup, STOCK, IF((DALDARA == 19) & CP2s == 1 & Closeup, STOCK, IF((DALDARA == 20) & CP2t == 1 & Closeup, STOCK, Double.NaN))))))))))))))))))));
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

// State 1 on down closes, filled blue.
FormulaData AA6 = IF((DALDARA == 1) & CP2a == 1 & CloseDn, STOCK, IF((DALDARA == 2) & CP2b == 1 & CloseDn, STOCK, IF((DALDARA == 3) & CP2c == 1 & CloseDn, STOCK, IF((DALDARA == 4) & CP2d == 1 & CloseDn, STOCK, IF((DALDARA == 5) & CP2e == 1 & CloseDn, STOCK, IF((DALDARA == 6) & CP2f == 1 & CloseDn, STOCK, IF((DALDARA == 7) & CP2g == 1 & CloseDn, STOCK, IF((DALDARA == 8) & CP2h == 1 & CloseDn, STOCK, IF((DALDARA == 9) & CP2i == 1 & CloseDn, STOCK, IF((DALDARA == 10) & CP2j == 1 & CloseDn, STOCK, IF((DALDARA == 11) & CP2k == 1 & CloseDn, STOCK, IF((DALDARA == 12) & CP2l == 1 & CloseDn, STOCK, IF((DALDARA == 13) & CP2m == 1 & CloseDn, STOCK, IF((DALDARA == 14) & CP2n == 1 & CloseDn, STOCK, IF((DALDARA == 15) & CP2o == 1 & CloseDn, STOCK, IF((DALDARA == 16) & CP2p == 1 & CloseDn, STOCK, IF((DALDARA == 17) & CP2q == 1 & CloseDn, STOCK, IF((DALDARA == 18) & CP2r == 1 & CloseDn, STOCK, IF((DALDARA == 19) & CP2s == 1 & CloseDn, STOCK, IF((DALDARA == 20) & CP2t == 1 & CloseDn, STOCK, Double.NaN))))))))))))))))))));
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// DALDARA 21 colours bars by where the close sits against the pullback lines PLmn and PLmx.
FormulaData AA7 = IF((DALDARA == 21) & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
// Closes below PLmn are red, hollow when up. With PLmn 99 and PLmx 101, an up close at 98 lands in
// AA7.
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA8 = IF((DALDARA == 21) & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

// Closes at or above PLmx are blue. With the same lines, a down close at 101 lands in AA10. When
// PLmn equals PLmx, the gold band below is empty and such closes fall here.
FormulaData AA9 = IF((DALDARA == 21) & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA10 = IF((DALDARA == 21) & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

// Closes from PLmn up to just under PLmx are gold. An up close at 100 lands in AA11.
FormulaData AA11 = IF((DALDARA == 21) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA12 = IF((DALDARA == 21) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// DALDARA 22 uses the lower and upper of Tenkan and Kijun in the same way as DALDARA 21.
FormulaData AA13 = IF((DALDARA == 22) & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
// With Tenkan 105 and Kijun 108, a close of 104 is red, 108 is blue and 106 is gold. When the two
// lines are equal, no close can be gold.
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

FormulaData AA14 = IF((DALDARA == 22) & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

FormulaData AA15 = IF((DALDARA == 22) & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA16 = IF((DALDARA == 22) & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

FormulaData AA17 = IF((DALDARA == 22) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
AA17.Name = "AA17";
AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

FormulaData AA18 = IF((DALDARA == 22) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
AA18.Name = "AA18";
AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

// Hides the labels of all eighteen bar-colouring series.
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


            // Only the series in this array are returned to the host, in this order. Tenkan,
            // Kijun, Chikou, Total and the Butterworth lines feed the returned series without
            // being returned themselves.
            return new FormulaPackage(
				new FormulaData[]
                { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, HLR1, HLR2, HLR3, HLR4, 
					HLR5, HLR6, DD, DD1, WD, DLRG, DRRG, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, 
					AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18
				}
                , "");
        }

        /// <summary>
        /// Display name the formula reports to the host.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
