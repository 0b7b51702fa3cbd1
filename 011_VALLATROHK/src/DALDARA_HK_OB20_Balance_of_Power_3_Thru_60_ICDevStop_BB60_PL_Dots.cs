/*
 * Builds chart overlays from the bar data passed to Run, in a single call. It draws bands around a
 * lagged typical-price average and a seven-level stop channel. The channel's side is chosen by how
 * the close ranks against Tenkan, Kijun and the two shifted Senkou lines. It also shades between
 * two lagged short averages and colours the bars. Run reads the parameters from the public fields,
 * stores the data provider first, and then builds each series only from series defined before it.
 * The variable Total first holds the ranking score that the channel uses, then is reassigned to
 * the balance-of-power flag count that the colouring uses, so the channel must be built before
 * that reassignment.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
/// <summary>
/// Colours price bars by one of 23 DALDARA modes and draws midpoint bands, a six-zone stop channel and
/// pivot shading. DALDARA values outside 1 to 23 leave every bar-colour series NaN, so no bars are
/// coloured.
/// </summary>
[UserCategory("HK")]
public class DALDARA_HK_OB20_Balance_of_Power_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
{
    /// <summary>
    /// Window length for the lagged midline average and for the close deviation that sets the band
    /// width.
    /// </summary>
    public double BBN;
    /// <summary>
    /// Deviation multiplier for the inner band pair HL and LL.
    /// </summary>
    public double PZ1;
    /// <summary>
    /// Deviation multiplier for the outer band pair HL2 and LL2.
    /// </summary>
    public double PZ2;
    /// <summary>
    /// Look-back for the Tenkan midpoint; Tenkan also feeds SenkouA, the ranking and mode 23.
    /// </summary>
    public double TENKANPERIOD;
    /// <summary>
    /// Look-back for Kijun. It is also the backward shift of both Senkou lines and, doubled, the
    /// window of SenkouB.
    /// </summary>
    public double KIJUNPERIOD;
    /// <summary>
    /// Zero makes Chikou NaN on every bar; any other value selects the close shifted by a negative
    /// KIJUNPERIOD.
    /// </summary>
    public double CHIKOU_PLT;
    /// <summary>
    /// Selects which colouring test fills the AA series; compared with whole numbers 1 to 23.
    /// </summary>
    public double DALDARA;

        /// <summary>
        /// Registers one Float parameter for each public field, in the same order as the fields;
        /// Run reads the parameter values only through the fields.
        /// </summary>
        public DALDARA_HK_OB20_Balance_of_Power_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Float);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Float);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Float);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Float);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Float);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Float);
            // DALDARA is a Float parameter, but the modes compare it with exact whole numbers. A value
            // such as 2.5 matches no mode.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Float);
        }

        /// <summary>
        /// Every series is built eagerly from series defined above it, so moving a line above one
        /// of its inputs breaks it. All bar-colour series are returned together, and DALDARA
        /// decides which of them hold values.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, because H, L, C, CLOSE and STOCK all read from
            // the data provider.
            this.DataProvider = DP;
            // REF by one bar makes the midline the BBN-bar average of typical price ending at the
            // previous bar. With H 12, L 9 and C 11.5, one bar contributes 32.5 / 3, about 10.83.
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The deviation is not shifted, so the band width includes the current close while the
            // centre does not. With MID 100, PZ1 1 and a deviation of 2, HL is 102 and LL is 98.
            var HL = MID + PZ1 * STDP(CLOSE, BBN); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // With the same MID 100 and deviation 2 and PZ2 at 2, HL2 is 104 and LL2 is 96, so the
            // outer pair sits outside the inner pair whenever PZ2 exceeds PZ1.
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // Hides the value labels of the five band lines; the lines themselves are still
            // returned.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, including the
            // current bar. A highest high of 110 and a lowest low of 100 give 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The NaN branch wins whenever CHIKOU_PLT is exactly 0, so Chikou has no values by
            // default.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // A positive REF offset takes the value from KIJUNPERIOD bars earlier, so today's
            // SenkouA is the Tenkan-Kijun average from 26 bars back at the default period.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // The midpoint window is twice KIJUNPERIOD, 52 bars at the default, and the result is
            // shifted back by KIJUNPERIOD like SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK bound the Tenkan-Kijun zone that mode 23 compares the close against.
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // The ranking inputs are, in order, close, Tenkan, Kijun, SenkouA and SenkouB; every
            // chain below refers to them by these numbers.
            var SMA1 = CLOSE; SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";
            // Each term tests one strict ordering of the five inputs and yields its weight or 0.
            // P10 is close above Tenkan above Kijun above SenkouA above SenkouB; for example 105,
            // 104, 103, 102, 101 gives 10.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0); P10.Name = "P10";
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0); Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0); Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0); Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0); Con9D.Name = "Con9D";
            // The P and M group sums are not used by Total, which adds the individual terms again.
            // Editing a group sum therefore does not change the score.
            var P9 = Con9A + Con9B + Con9C + Con9D; P9.Name = "P9";
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0); Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0); Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0); Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C; P8.Name = "P8";
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0); Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0); Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0); Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0); Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0); Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0); Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F; P7.Name = "P7";
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0); Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0); Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0); Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0); Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0); Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0); Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0); Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G; P6.Name = "P6";
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0); Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0); Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0); Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0); Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0); Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0); Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F; P5.Name = "P5";
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0); Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0); Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D; P4.Name = "P4";
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0); Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0); Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0); Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0); Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0); Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0); Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0); Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0); Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0); Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0); Con3J.Name = "Con3J";
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F; P2.Name = "P2";
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0); Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0); Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0); Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0); Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0); Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0); Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0); Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0); Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0); Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0); ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0); ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0); ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0); ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0); ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0); ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0); ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0); ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0); ConM1J.Name = "ConM1J";
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0); ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0); ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F; M2.Name = "M2";
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0); ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0); ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0); ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0); ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0); ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0); ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0); ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0); ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0); ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0); ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0); ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0); ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D; M4.Name = "M4";
            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0); ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0); ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0); ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0); ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0); ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0); ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F; M5.Name = "M5";
            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0); ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0); ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0); ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0); ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0); ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0); ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0); ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G; M6.Name = "M6";
            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0); ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0); ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0); ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0); ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0); ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0); ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F; M7.Name = "M7";
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0); ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0); ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0); ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C; M8.Name = "M8";
            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0); ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0); ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0); ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0); ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D; M9.Name = "M9";
            // The exact reverse of P10, with SenkouB highest and the close lowest, scores -10.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0); M10.Name = "M10";

            // Sums 114 chain terms, 57 positive and 57 negative, with weights from 10 down to -10.
            // If any two of the five inputs are equal, no strict chain can hold and Total is 0. A
            // bar whose ordering is not listed also scores 0.
            var Total = P10 + Con9A + Con9B + Con9C + Con9D + Con8A + Con8B + Con8C + Con7A + Con7B + Con7C + Con7D + Con7E + Con7F + Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G + Con5A + Con5B + Con5C + Con5D + Con5E + Con5F + Con4A + Con4B + Con4C + Con4D + Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J + Con2A + Con2B + Con2C + Con2D + Con2E + Con2F + Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J + ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J + ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F + ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J + ConM4A + ConM4B + ConM4C + ConM4D + ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F + ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F + ConM8A + ConM8B + ConM8C + ConM9A + ConM9B + ConM9C + ConM9D + M10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            var RT = REF(Total, 1); RT.Name = "RT"; RT.SetAttrs("width2,ColorBlue");
            // Twenty-bar mean of the two-bar range, the highest of two highs minus the lowest of
            // two lows; it sets the channel's distance from price.
            var AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20); AVTR.Name = "AVTR";
            // Twenty-bar deviation of the same two-bar range, used to space the seven levels.
            var SD = STD((HHV(H, 2) - LLV(L, 2)), 20); SD.Name = "SD";
            // Long-side levels are the 20-bar highest of the high minus AVTR, with SD steps from
            // -3 to +3. With H 50, AVTR 2 and SD 0.5, one bar gives 46.5 for BLV7, 48 for BLV4 and
            // 49.5 for BLV1.
            var BLV7 = HHV(H - AVTR - 3 * SD, 20); BLV7.Name = "BLV7";
            // Short-side levels mirror the long side above the low. With L 40, AVTR 2 and SD 0.5,
            // one bar gives 43.5 for BrV7, 42 for BrV4 and 40.5 for BrV1. On both sides level 1 is
            // nearest to price and level 7 farthest.
            var BrV7 = LLV(L + AVTR + 3 * SD, 20); BrV7.Name = "BrV7";
            var BLV6 = HHV(H - AVTR - 2 * SD, 20); BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2 * SD, 20); BrV6.Name = "BrV6";
            var BLV5 = HHV(H - AVTR - SD, 20); BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + SD, 20); BrV5.Name = "BrV5";
            var BLV4 = HHV(H - AVTR, 20); BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20); BrV4.Name = "BrV4";
            var BLV3 = HHV(H - AVTR + SD, 20); BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - SD, 20); BrV3.Name = "BrV3";
            var BLV2 = HHV(H - AVTR + 2 * SD, 20); BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2 * SD, 20); BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3 * SD, 20); BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3 * SD, 20); BrV1.Name = "BrV1";
            // Uses the ranking score, because the variable is reassigned only later. A score of 0,
            // including ties, picks the long side. After the reassignment Total is a count from 0
            // to 20, so moving these lines below it would put every bar on the long side.
            var Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            var Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            var Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");
            // A condition of 1 fills on every bar, so the seven levels give six bands between
            // neighbouring levels, from Val1–Val2 out to Val6–Val7.
            var RGN6 = FILLRGN(1, Val1, Val2); RGN6.SetAttrs("Brush#45FFD700");
            var RGN5 = FILLRGN(1, Val2, Val3); RGN5.SetAttrs("Brush#55ADFF2F");
            var RGN4 = FILLRGN(1, Val3, Val4); RGN4.SetAttrs("Brush#35008000");
            var RGN3 = FILLRGN(1, Val4, Val5); RGN3.SetAttrs("Brush#30FF0000");
            var RGN2 = FILLRGN(1, Val5, Val6); RGN2.SetAttrs("Brush#2000FFFF");
            var RGN1 = FILLRGN(1, Val6, Val7); RGN1.SetAttrs("Brush#30D3D3D3");
            // Hides the value labels of the seven channel levels.
            SETTEXTVISIBLE(Val7, false); SETTEXTVISIBLE(Val6, false); SETTEXTVISIBLE(Val5, false); SETTEXTVISIBLE(Val4, false); SETTEXTVISIBLE(Val3, false); SETTEXTVISIBLE(Val2, false); SETTEXTVISIBLE(Val1, false);
            // Three-bar average of typical price ending at the previous bar.
            var DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD shifted by one more bar, so DD and DD1 are consecutive lagged values of the same
            // average.
            var DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average ending at the previous bar.
            var WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the pair regardless of direction; with DD 101 and DD1 99, PLmx
            // is 101 and PLmn is 99.
            var PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The two fills cover rising and falling bars; where DD equals DD1 neither condition
            // holds and nothing is filled.
            var RGN11 = FILLRGN((DD > DD1), DD, DD1); RGN11.SetAttrs("Brush#5000FF00");
            var RGN12 = FILLRGN((DD < DD1), DD, DD1); RGN12.SetAttrs("Brush#80008000");

            // A bar with no range gets a divisor of 0.00001 instead of 0, which keeps the ratios
            // below finite.
            var THL = IF(H - L == 0, 0.00001, H - L); THL.Name = "THL";
            // Each ratio measures one part of the bar against its full range. With O 10, H 12, L 9
            // and C 11.5 the range is 3, BuRBoO is 2/3 and BeRBoO is 1/3.
            var BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
            var BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
            var BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
            var BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
            // Only one of this pair is non-zero on a bar; a close equal to the open gives 0 to
            // both.
            var BuRBoOC = IF(C > O, (C - O) / THL, 0); BuRBoOC.Name = "BuRBoOC";
            var BeRBoOC = IF(C > O, 0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
            // The terms reduce to (C − O) / THL, so BOP lies between -1 and 1. The example bar
            // gives 1.5 / 3 = 0.5, and a zero-range bar gives 0.
            var BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3); BOP.Name = "BOP";
            // Each flag is 1 when the EMA of BOP over its period is at or above 0. The twenty
            // periods run from 3 to 60 in steps of 3, and BOP of exactly 0 counts as bullish.
            var A1 = IF(EMA(BOP, 3) >= 0, 1, 0); A1.Name = "A1";
            var A2 = IF(EMA(BOP, 6) >= 0, 1, 0); A2.Name = "A2";
            var A3 = IF(EMA(BOP, 9) >= 0, 1, 0); A3.Name = "A3";
            var A4 = IF(EMA(BOP, 12) >= 0, 1, 0); A4.Name = "A4";
            var A5 = IF(EMA(BOP, 15) >= 0, 1, 0); A5.Name = "A5";
            var A6 = IF(EMA(BOP, 18) >= 0, 1, 0); A6.Name = "A6";
            var A7 = IF(EMA(BOP, 21) >= 0, 1, 0); A7.Name = "A7";
            var A8 = IF(EMA(BOP, 24) >= 0, 1, 0); A8.Name = "A8";
            var A9 = IF(EMA(BOP, 27) >= 0, 1, 0); A9.Name = "A9";
            var A10 = IF(EMA(BOP, 30) >= 0, 1, 0); A10.Name = "A10";
            var A11 = IF(EMA(BOP, 33) >= 0, 1, 0); A11.Name = "A11";
            var A12 = IF(EMA(BOP, 36) >= 0, 1, 0); A12.Name = "A12";
            var A13 = IF(EMA(BOP, 39) >= 0, 1, 0); A13.Name = "A13";
            var A14 = IF(EMA(BOP, 42) >= 0, 1, 0); A14.Name = "A14";
            var A15 = IF(EMA(BOP, 45) >= 0, 1, 0); A15.Name = "A15";
            var A16 = IF(EMA(BOP, 48) >= 0, 1, 0); A16.Name = "A16";
            var A17 = IF(EMA(BOP, 51) >= 0, 1, 0); A17.Name = "A17";
            var A18 = IF(EMA(BOP, 54) >= 0, 1, 0); A18.Name = "A18";
            var A19 = IF(EMA(BOP, 57) >= 0, 1, 0); A19.Name = "A19";
            var A20 = IF(EMA(BOP, 60) >= 0, 1, 0); A20.Name = "A20";
            // Rebinding the variable leaves the ranking score, and every series already built from
            // it, unchanged. From here on Total is the count of bullish flags, from 0 to 20.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Five-bar average of the flag count.
            var TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Gives +1 when the count rose from the previous bar, -1 when it fell and 0 when it is
            // unchanged.
            var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name = "BSL";
            // An unchanged close counts as up. Closeup and CloseDn are complementary, so within
            // each mode every bar goes to exactly one of the hollow or filled series.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Mode 1 compares the flag count with the previous bar. Modes 2 to 21 test a single
            // flag, A(DALDARA-1). Only one DALDARA branch can be true at a time, so the nesting order does
            // not change the result. AA1 and AA2 mark bars where the tested signal is bearish,
            // with hollow and filled bodies for up and down closes.
            var AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 1 uses the flag count. An unchanged count is treated as bullish because the
            // test is at-or-above the previous bar, so with the bearish series every bar with a
            // prior count is coloured.
            var AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 places the close against the pivot pair. Below PLmn is red, at or above PLmx
            // is blue, and between them (or on PLmn) is gold.
            var AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold. When DD equals DD1, the gold case
            // cannot occur.
            var AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 uses the same layout against the lower and higher of Tenkan and Kijun. A
            // close exactly on MnTK, below MxTK, is gold.
            var AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value labels of all sixteen bar-colour series; their bar colouring is
            // unaffected.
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

            // Returns the bands, the channel levels and fills, the pivot lines and fills, and
            // every AA series. Tenkan, Kijun, both Total series and the A flags reach the package
            // only through the series built from them.
            return new FormulaPackage(new []{ MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, RGN6, RGN5, RGN4, RGN3, RGN2, RGN1, DD, DD1, WD, RGN11, RGN12,
            AA1, AA2, AA3, AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }

        /// <summary>
        /// The long name returned here differs from the class name; renaming the class does not
        /// change it.
        /// </summary>
        public override string LongName => "Clouds";

        public override string Description => "";
    }
}
