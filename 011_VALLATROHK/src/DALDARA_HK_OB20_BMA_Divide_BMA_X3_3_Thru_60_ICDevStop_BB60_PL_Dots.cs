/*
 * Builds one chart overlay from price data as a set of plotted series. Run first derives a lagged
 * typical-price midline with deviation bands, Tenkan/Kijun/Senkou-style midpoint lines, and a
 * score from the order of the close against those four lines. The score's sign picks which of two
 * stacks of volatility levels is drawn and filled. It then builds short typical-price averages,
 * twenty Butterworth-filter comparisons, and bar-colouring series whose conditions depend on the
 * DALDARA parameter. The constructor registers the parameters behind the public fields that Run
 * reads.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Convert = System.Convert;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Divide_BMA_X3_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each FormulaData holds a value per bar, and the operators and functions combine series
        /// bar by bar, with REF shifting a series in time. So the statements describe per-bar rules
        /// rather than a loop, and their order matters only where a local is read after being
        /// reassigned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series or function below is touched, so everything that follows
            // works on the provider passed in.
            DataProvider = DP;
			// Many of these locals serve as scratch slots that the ordering groups reuse. Only the
			// series placed in the returned package are drawn.
			FormulaData PLmid, BLup, BLdn, BLup2, BLdn2, MNTK, MXTK, BLTK, BRTK, SenkouB, MnTK, MxTK, MA1, MA2, MA3, MA4, MA5, MA6, MA7, MA8, MA9, MA10, Total, R1, R2, R3, R4, R5, R6, R7, R8, R9, R10, R11, R12, R13, R14, R15, R16, R17, R18, R19, R20, M1, M2, M3, M4, M5, M6, M7, M8, M9, M10, P9, P8, P7, P6, P5, P4, P3, P2, P1, N1, N2, N3, N4, N5, N6, N7, N8, N9, N10, RT, AVTR, SD, BLV7, BLV6, BLV5, BLV4, BLV3, BLV2, BLV1, BrV7, BrV6, BrV5, BrV4, BrV3, BrV2, BrV1, Val7, Val6, Val5, Val4, Val3, Val2, Val1, CB7RG, CB6RG, CB5RG, CB4RG, CB3RG, CB2RG, CB1RG, NA, NA_1, NA_2, PLmx, PLmn, P33RG1, P33RG2, B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15, B16, B17, B18, B19, B20, B21, B22, B23, B24, B25, B26, B27, B28, B29, B30, B31, B32, B33, B34, C1, C2, C3, C4, C5, C6, C7, C8, C9, C10, C11, C12, C13, C14, C15, C16, C17, C18, C19, C20, Total_1, Closeup, CloseDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16;

            // Typical price (H+L+C)/3 is averaged over BBN bars and then read from the previous
            // bar by REF(..., 1), so the midline on a bar never includes that bar's prices. With
            // the default BBN of 60, this is the prior bar's 60-bar average.
            PLmid = REF(MA(((((H + L) + C) / 3)), BBN), 1);
            PLmid.Name = "MID";
            PLmid.SetAttrs("Width3,ColorBlue");

            // The deviation term is not lagged: STDP(CLOSE, BBN) uses the current bar while PLmid
            // is one bar old, so the current close already changes the band width. Example: PLmid
            // 100, STDP 2 and PZ1 1 give HL 102 and LL 98.
            BLup = PLmid + (PZ1 * STDP(CLOSE, BBN));
            BLup.Name = "HL";
            BLup.SetAttrs("Width2,ColorBlack");

            BLdn = PLmid - (PZ1 * STDP(CLOSE, BBN));
            BLdn.Name = "LL";
            BLdn.SetAttrs("Width2,ColorBlack");

            // Same construction with PZ2, so the example above with PZ2 2 gives HL2 104 and LL2
            // 96. The allowed ranges of PZ1 (0.8 to 3) and PZ2 (1.8 to 4) overlap, so this outer
            // pair is not guaranteed to lie outside the inner pair.
            BLup2 = PLmid + (PZ2 * STDP(CLOSE, BBN));
            BLup2.Name = "HL2";
            BLup2.SetAttrs("Width2,ColorBlack");

            BLdn2 = PLmid - (PZ2 * STDP(CLOSE, BBN));
            BLdn2.Name = "LL2";
            BLdn2.SetAttrs("Width2,ColorBlack");

            // Only their text display is switched off; the five lines stay in the returned
            // package.
            SETTEXTVISIBLE(PLmid, false);
            SETTEXTVISIBLE(BLup, false);
            SETTEXTVISIBLE(BLdn, false);
            SETTEXTVISIBLE(BLup2, false);
            SETTEXTVISIBLE(BLdn2, false);

            // Midpoint of the highest high and the lowest low over TENKANPERIOD bars. With the
            // default of 9, a window whose high is 110 and whose low is 100 gives 105.
            MNTK = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            MNTK.Name = "Tenkan";
            MNTK.SetAttrs("ColorCyan");

            // Same midpoint over KIJUNPERIOD (default 26). These two lines feed the ordering
            // score, SenkouA, and the mode-23 range through MnTK and MxTK.
            MXTK = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            MXTK.Name = "Kijun";
            MXTK.SetAttrs("ColorMagenta");

            BLTK = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            BLTK.Name = "Chikou";
            BLTK.SetAttrs("ColorBlack");

            // Average of the two midpoints, read from KIJUNPERIOD bars back, so each bar shows the
            // value computed that many bars earlier. The first KIJUNPERIOD bars have no earlier
            // value to read.
            BRTK = REF(((MNTK + MXTK) / 2), KIJUNPERIOD);
            BRTK.Name = "SenkouA";
            BRTK.SetAttrs("colorBlue");

            // Midpoint over twice the Kijun window (52 bars at the default 26), shifted back by
            // the same KIJUNPERIOD as SenkouA so that the two stay aligned.
            SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK are the lower and upper of the two midlines on each bar. Mode 23 uses
            // them as a range, and that range is empty on bars where Tenkan equals Kijun.
            MnTK = MIN(new FormulaData[] { MNTK, MXTK });
            MnTK.Name = "MnTK";
            MxTK = MAX(new FormulaData[] { MNTK, MXTK });
            MxTK.Name = "MxTK";
            BLTK = (MNTK >= MXTK);
            BLTK.Name = "BLTK";
            (MNTK < MXTK).Name = "BRTK";
            // MA1 to MA5 are the five series the score ranks: close, Tenkan, Kijun, SenkouA and
            // SenkouB. MA2 to MA5 are Clone() copies, while MA1 is assigned CLOSE directly.
            MA1 = CLOSE;
            MA1.Name = "SMA1";
            MA2 = MNTK.Clone();
            MA2.Name = "SMA2";
            MA3 = MXTK.Clone();
            MA3.Name = "SMA3";
            MA4 = BRTK.Clone();
            MA4.Name = "SMA4";
            MA5 = SenkouB.Clone();
            MA5.Name = "SMA5";

            // Each test requires one strict order of all five series and yields a fixed weight.
            // MA1>MA2>MA3>MA4>MA5 scores 10 here, and the exact reverse scores -10 in N10. Because
            // every comparison is strict, a tie between any two series fails every test. Example:
            // close 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101 set MA6 to 10 and
            // every other test to 0.
            MA6 = IF(MA1 > MA2 & MA2 > MA3 & MA3 > MA4 & MA4 > MA5, 10, 0);
            MA6.Name = "P10";
            MA7 = IF(MA1 > MA2 & MA2 > MA3 & MA3 > MA5 & MA5 > MA4, 9, 0);
            MA7.Name = "Con9A";
            MA8 = IF(MA1 > MA3 & MA3 > MA2 & MA2 > MA4 & MA4 > MA5, 9, 0);
            MA8.Name = "Con9B";
            MA9 = IF(MA2 > MA1 & MA1 > MA3 & MA3 > MA4 & MA4 > MA5, 9, 0);
            MA9.Name = "Con9C";
            MA10 = IF(MA1 > MA2 & MA2 > MA4 & MA4 > MA3 & MA3 > MA5, 9, 0);
            MA10.Name = "Con9D";
            // Each weight level gets its own group sum: P9 down to P1 for positive weights and N1
            // to N10 for negative ones. All of them are added into Total.
            P9 = MA7 + MA8 + MA9 + MA10;
            P9.Name = "P9";
            // The R and M locals are scratch slots that later groups reuse; R2, for instance, is
            // overwritten as ConM1A further down. Each group's sum must therefore be formed before
            // its slots are reassigned, and moving a sum below a reuse would pick up the wrong
            // tests.
            R2 = IF(MA1 > MA3 & MA3 > MA2 & MA2 > MA5 & MA5 > MA4, 8, 0);
            R2.Name = "Con8A";
            R3 = IF(MA2 > MA1 & MA1 > MA3 & MA3 > MA5 & MA5 > MA4, 8, 0);
            R3.Name = "Con8B";
            R4 = IF(MA2 > MA1 & MA1 > MA4 & MA4 > MA3 & MA3 > MA5, 8, 0);
            R4.Name = "Con8C";
            P8 = R2 + R3 + R4;
            P8.Name = "P8";
            R6 = IF(MA1 > MA2 & MA2 > MA5 & MA5 > MA3 & MA3 > MA4, 7, 0);
            R6.Name = "Con7A";
            R7 = IF(MA2 > MA3 & MA3 > MA1 & MA1 > MA4 & MA4 > MA5, 7, 0);
            R7.Name = "Con7B";
            R8 = IF(MA3 > MA1 & MA1 > MA2 & MA2 > MA4 & MA4 > MA5, 7, 0);
            R8.Name = "Con7C";
            R9 = IF(MA1 > MA2 & MA2 > MA4 & MA4 > MA5 & MA5 > MA3, 7, 0);
            R9.Name = "Con7D";
            R10 = IF(MA1 > MA3 & MA3 > MA4 & MA4 > MA2 & MA2 > MA5, 7, 0);
            R10.Name = "Con7E";
            R11 = IF(MA1 > MA4 & MA4 > MA2 & MA2 > MA3 & MA3 > MA5, 7, 0);
            R11.Name = "Con7F";
            P7 = R6 + R7 + R8 + R9 + R10 + R11;
            P7.Name = "P7";
            R13 = IF(MA2 > MA1 & MA1 > MA5 & MA5 > MA3 & MA3 > MA4, 6, 0);
            R13.Name = "Con6A";
            R14 = IF(MA2 > MA3 & MA3 > MA1 & MA1 > MA5 & MA5 > MA4, 6, 0);
            R14.Name = "Con6B";
            R15 = IF(MA3 > MA1 & MA1 > MA2 & MA2 > MA5 & MA5 > MA4, 6, 0);
            R15.Name = "Con6C";
            R16 = IF(MA3 > MA2 & MA2 > MA1 & MA1 > MA4 & MA4 > MA5, 6, 0);
            R16.Name = "Con6D";
            R17 = IF(MA1 > MA2 & MA2 > MA5 & MA5 > MA4 & MA4 > MA3, 6, 0);
            R17.Name = "Con6E";
            R18 = IF(MA1 > MA4 & MA4 > MA3 & MA3 > MA2 & MA2 > MA5, 6, 0);
            R18.Name = "Con6F";
            R19 = IF(MA2 > MA1 & MA1 > MA4 & MA4 > MA5 & MA5 > MA3, 6, 0);
            R19.Name = "Con6G";
            P6 = ((((((R13 + R14) + R15) + R16) + R17) + R18) + R19);
            P6.Name = "P6";
            M1 = IF(MA1 > MA3 & MA3 > MA5 & MA5 > MA2 & MA2 > MA4, 5, 0);
            M1.Name = "Con5A";
            M2 = IF(MA3 > MA2 & MA2 > MA1 & MA1 > MA5 & MA5 > MA4, 5, 0);
            M2.Name = "Con5B";
            M3 = IF(MA2 > MA1 & MA1 > MA5 & MA5 > MA4 & MA4 > MA3, 5, 0);
            M3.Name = "Con5C";
            M4 = IF(MA3 > MA1 & MA1 > MA4 & MA4 > MA2 & MA2 > MA5, 5, 0);
            M4.Name = "Con5D";
            M5 = IF(MA1 > MA4 & MA4 > MA2 & MA2 > MA5 & MA5 > MA3, 5, 0);
            M5.Name = "Con5E";
            M6 = IF(MA2 > MA4 & MA4 > MA1 & MA1 > MA3 & MA3 > MA5, 5, 0);
            M6.Name = "Con5F";
            P5 = ((((((M1 + M2) + M3) + M4) + M5) + M6));
            P5.Name = "P5";
            M8 = IF(MA1 > MA5 & MA5 > MA2 & MA2 > MA3 & MA3 > MA4, 4, 0);
            M8.Name = "Con4A";
            M9 = IF(MA1 > MA3 & MA3 > MA4 & MA4 > MA5 & MA5 > MA2, 4, 0);
            M9.Name = "Con4B";
            M10 = IF(MA2 > MA3 & MA3 > MA4 & MA4 > MA1 & MA1 > MA5, 4, 0);
            M10.Name = "Con4C";
            R1 = IF(MA4 > MA1 & MA1 > MA2 & MA2 > MA3 & MA3 > MA5, 4, 0);
            R1.Name = "Con4D";
            P4 = ((((M8 + M9) + M10) + R1));
            P4.Name = "P4";
            // R3 and R4 held the weight-8 tests, which P8 has already summed, so reusing them here
            // for weight 3 leaves P8 unchanged.
            R3 = IF(MA1 > MA5 & MA5 > MA3 & MA3 > MA2 & MA2 > MA4, 3, 0);
            R3.Name = "Con3A";
            R4 = IF(MA3 > MA1 & MA1 > MA5 & MA5 > MA2 & MA2 > MA4, 3, 0);
            R4.Name = "Con3B";
            R5 = IF(MA1 > MA5 & MA5 > MA2 & MA2 > MA4 & MA4 > MA3, 3, 0);
            R5.Name = "Con3C";
            R6 = IF(MA1 > MA3 & MA3 > MA5 & MA5 > MA4 & MA4 > MA2, 3, 0);
            R6.Name = "Con3D";
            R7 = IF(MA3 > MA2 & MA2 > MA4 & MA4 > MA1 & MA1 > MA5, 3, 0);
            R7.Name = "Con3E";
            R8 = IF(MA1 > MA4 & MA4 > MA3 & MA3 > MA5 & MA5 > MA2, 3, 0);
            R8.Name = "Con3F";
            R9 = IF(MA2 > MA4 & MA4 > MA1 & MA1 > MA5 & MA5 > MA3, 3, 0);
            R9.Name = "Con3G";
            R10 = IF(MA2 > MA4 & MA4 > MA3 & MA3 > MA1 & MA1 > MA5, 3, 0);
            R10.Name = "Con3H";
            R11 = IF(MA4 > MA1 & MA1 > MA3 & MA3 > MA2 & MA2 > MA5, 3, 0);
            R11.Name = "Con3I";
            R12 = IF(MA4 > MA2 & MA2 > MA1 & MA1 > MA3 & MA3 > MA5, 3, 0);
            R12.Name = "Con3J";
            P3 = ((((((((((R3 + R4) + R5) + R6) + R7) + R8) + R9) + R10) + R11) + R12));
            P3.Name = "P3";
            R14 = IF(MA2 > MA5 & MA5 > MA1 & MA1 > MA3 & MA3 > MA4, 2, 0);
            R14.Name = "Con2A";
            R15 = IF(MA2 > MA3 & MA3 > MA5 & MA5 > MA1 & MA1 > MA4, 2, 0);
            R15.Name = "Con2B";
            R16 = IF(MA3 > MA1 & MA1 > MA4 & MA4 > MA5 & MA5 > MA2, 2, 0);
            R16.Name = "Con2C";
            R17 = IF(MA1 > MA4 & MA4 > MA5 & MA5 > MA2 & MA2 > MA3, 2, 0);
            R17.Name = "Con2D";
            R18 = IF(MA3 > MA4 & MA4 > MA1 & MA1 > MA2 & MA2 > MA5, 2, 0);
            R18.Name = "Con2E";
            R19 = IF(MA4 > MA1 & MA1 > MA2 & MA2 > MA5 & MA5 > MA3, 2, 0);
            R19.Name = "Con2F";
            P2 = ((((((R14 + R15) + R16) + R17) + R18) + R19));
            P2.Name = "P2";
            M1 = IF(MA3 > MA2 & MA2 > MA5 & MA5 > MA1 & MA1 > MA4, 1, 0);
            M1.Name = "Con1A";
            M2 = IF(MA1 > MA5 & MA5 > MA3 & MA3 > MA4 & MA4 > MA2, 1, 0);
            M2.Name = "Con1B";
            M3 = IF(MA2 > MA5 & MA5 > MA1 & MA1 > MA4 & MA4 > MA3, 1, 0);
            M3.Name = "Con1C";
            M4 = IF(MA3 > MA1 & MA1 > MA5 & MA5 > MA4 & MA4 > MA2, 1, 0);
            M4.Name = "Con1D";
            M5 = IF(MA1 > MA5 & MA5 > MA4 & MA4 > MA2 & MA2 > MA3, 1, 0);
            M5.Name = "Con1E";
            M6 = IF(MA1 > MA4 & MA4 > MA5 & MA5 > MA3 & MA3 > MA2, 1, 0);
            M6.Name = "Con1F";
            M7 = IF(MA3 > MA4 & MA4 > MA2 & MA2 > MA1 & MA1 > MA5, 1, 0);
            M7.Name = "Con1G";
            M8 = IF(MA4 > MA2 & MA2 > MA1 & MA1 > MA5 & MA5 > MA3, 1, 0);
            M8.Name = "Con1H";
            M9 = IF(MA4 > MA2 & MA2 > MA3 & MA3 > MA1 & MA1 > MA5, 1, 0);
            M9.Name = "Con1I";
            M10 = IF(MA4 > MA3 & MA3 > MA1 & MA1 > MA2 & MA2 > MA5, 1, 0);
            M10.Name = "Con1J";
            P1 = ((((((((((M1 + M2) + M3) + M4) + M5) + M6) + M7) + M8) + M9) + M10));
            P1.Name = "P1";
            // From here the weights turn negative. The lowest, -10 in N10, is the order SenkouB >
            // SenkouA > Kijun > Tenkan > close.
            R2 = IF(MA5 > MA1 & MA1 > MA3 & MA3 > MA2 & MA2 > MA4, -1, 0);
            R2.Name = "ConM1A";
            R3 = IF(MA5 > MA2 & MA2 > MA1 & MA1 > MA3 & MA3 > MA4, -1, 0);
            R3.Name = "ConM1B";
            R4 = IF(MA3 > MA5 & MA5 > MA1 & MA1 > MA2 & MA2 > MA4, -1, 0);
            R4.Name = "ConM1C";
            R5 = IF(MA5 > MA1 & MA1 > MA2 & MA2 > MA4 & MA4 > MA3, -1, 0);
            R5.Name = "ConM1D";
            R6 = IF(MA2 > MA3 & MA3 > MA5 & MA5 > MA4 & MA4 > MA1, -1, 0);
            R6.Name = "ConM1E";
            R7 = IF(MA3 > MA2 & MA2 > MA4 & MA4 > MA5 & MA5 > MA1, -1, 0);
            R7.Name = "ConM1F";
            R8 = IF(MA2 > MA4 & MA4 > MA5 & MA5 > MA1 & MA1 > MA3, -1, 0);
            R8.Name = "ConM1G";
            R9 = IF(MA2 > MA4 & MA4 > MA3 & MA3 > MA5 & MA5 > MA1, -1, 0);
            R9.Name = "ConM1H";
            R10 = IF(MA3 > MA4 & MA4 > MA1 & MA1 > MA5 & MA5 > MA2, -1, 0);
            R10.Name = "ConM1I";
            R11 = IF(MA4 > MA1 & MA1 > MA5 & MA5 > MA2 & MA2 > MA3, -1, 0);
            R11.Name = "ConM1J";
            N1 = ((((((((((R2 + R3) + R4) + R5) + R6) + R7) + R8) + R9) + R10) + R11));
            N1.Name = "M1";
            R13 = IF(MA5 > MA2 & MA2 > MA1 & MA1 > MA4 & MA4 > MA3, -2, 0);
            R13.Name = "ConM2A";
            R14 = IF(MA3 > MA5 & MA5 > MA2 & MA2 > MA1 & MA1 > MA4, -2, 0);
            R14.Name = "ConM2B";
            R15 = IF(MA3 > MA2 & MA2 > MA5 & MA5 > MA4 & MA4 > MA1, -2, 0);
            R15.Name = "ConM2C";
            R16 = IF(MA2 > MA5 & MA5 > MA4 & MA4 > MA1 & MA1 > MA3, -2, 0);
            R16.Name = "ConM2D";
            R17 = IF(MA4 > MA1 & MA1 > MA5 & MA5 > MA3 & MA3 > MA2, -2, 0);
            R17.Name = "ConM2E";
            R18 = IF(MA4 > MA3 & MA3 > MA1 & MA1 > MA5 & MA5 > MA2, -2, 0);
            R18.Name = "ConM2F";
            N2 = ((((((R13 + R14) + R15) + R16) + R17) + R18));
            N2.Name = "M2";
            R20 = IF(MA5 > MA2 & MA2 > MA3 & MA3 > MA1 & MA1 > MA4, -3, 0);
            R20.Name = "ConM3A";
            M1 = IF(MA5 > MA3 & MA3 > MA1 & MA1 > MA2 & MA2 > MA4, -3, 0);
            M1.Name = "ConM3B";
            M2 = IF(MA5 > MA1 & MA1 > MA3 & MA3 > MA4 & MA4 > MA2, -3, 0);
            M2.Name = "ConM3C";
            M3 = IF(MA2 > MA5 & MA5 > MA3 & MA3 > MA4 & MA4 > MA1, -3, 0);
            M3.Name = "ConM3D";
            M4 = IF(MA3 > MA5 & MA5 > MA1 & MA1 > MA4 & MA4 > MA2, -3, 0);
            M4.Name = "ConM3E";
            M5 = IF(MA5 > MA1 & MA1 > MA4 & MA4 > MA2 & MA2 > MA3, -3, 0);
            M5.Name = "ConM3F";
            M6 = IF(MA2 > MA4 & MA4 > MA5 & MA5 > MA3 & MA3 > MA1, -3, 0);
            M6.Name = "ConM3G";
            M7 = IF(MA3 > MA4 & MA4 > MA2 & MA2 > MA5 & MA5 > MA1, -3, 0);
            M7.Name = "ConM3H";
            M8 = IF(MA4 > MA2 & MA2 > MA5 & MA5 > MA1 & MA1 > MA3, -3, 0);
            M8.Name = "ConM3I";
            M9 = IF(MA4 > MA2 & MA2 > MA3 & MA3 > MA5 & MA5 > MA1, -3, 0);
            M9.Name = "ConM3J";
            N3 = ((((((((((R20 + M1) + M2) + M3) + M4) + M5) + M6) + M7) + M8) + M9));
            N3.Name = "M3";
            R1 = IF(MA5 > MA3 & MA3 > MA2 & MA2 > MA1 & MA1 > MA4, -4, 0);
            R1.Name = "ConM4A";
            R2 = IF(MA5 > MA1 & MA1 > MA4 & MA4 > MA3 & MA3 > MA2, -4, 0);
            R2.Name = "ConM4B";
            R3 = IF(MA2 > MA5 & MA5 > MA4 & MA4 > MA3 & MA3 > MA1, -4, 0);
            R3.Name = "ConM4C";
            R4 = IF(MA4 > MA3 & MA3 > MA2 & MA2 > MA5 & MA5 > MA1, -4, 0);
            R4.Name = "ConM4D";
            N4 = ((((R1 + R2) + R3) + R4));
            N4.Name = "M4";
            R6 = IF(MA5 > MA3 & MA3 > MA1 & MA1 > MA4 & MA4 > MA2, -5, 0);
            R6.Name = "ConM5A";
            R7 = IF(MA3 > MA5 & MA5 > MA2 & MA2 > MA4 & MA4 > MA1, -5, 0);
            R7.Name = "ConM5B";
            R8 = IF(MA5 > MA2 & MA2 > MA4 & MA4 > MA1 & MA1 > MA3, -5, 0);
            R8.Name = "ConM5C";
            R9 = IF(MA3 > MA4 & MA4 > MA5 & MA5 > MA1 & MA1 > MA2, -5, 0);
            R9.Name = "ConM5D";
            R10 = IF(MA4 > MA5 & MA5 > MA1 & MA1 > MA2 & MA2 > MA3, -5, 0);
            R10.Name = "ConM5E";
            R11 = IF(MA4 > MA2 & MA2 > MA5 & MA5 > MA3 & MA3 > MA1, -5, 0);
            R11.Name = "ConM5F";
            N5 = ((((((R6 + R7) + R8) + R9) + R10) + R11));
            N5.Name = "M5";
            R13 = IF(MA5 > MA2 & MA2 > MA3 & MA3 > MA4 & MA4 > MA1, -6, 0);
            R13.Name = "ConM6A";
            R14 = IF(MA3 > MA5 & MA5 > MA4 & MA4 > MA1 & MA1 > MA2, -6, 0);
            R14.Name = "ConM6B";
            R15 = IF(MA3 > MA4 & MA4 > MA5 & MA5 > MA2 & MA2 > MA1, -6, 0);
            R15.Name = "ConM6C";
            R16 = IF(MA5 > MA4 & MA4 > MA1 & MA1 > MA2 & MA2 > MA3, -6, 0);
            R16.Name = "ConM6D";
            R17 = IF(MA4 > MA5 & MA5 > MA1 & MA1 > MA3 & MA3 > MA2, -6, 0);
            R17.Name = "ConM6E";
            R18 = IF(MA4 > MA3 & MA3 > MA5 & MA5 > MA1 & MA1 > MA2, -6, 0);
            R18.Name = "ConM6F";
            R19 = IF(MA4 > MA5 & MA5 > MA2 & MA2 > MA1 & MA1 > MA3, -6, 0);
            R19.Name = "ConM6G";
            N6 = (((((((R13 + R14) + R15) + R16) + R17) + R18) + R19));
            N6.Name = "M6";
            R20 = IF(MA5 > MA3 & MA3 > MA2 & MA2 > MA4 & MA4 > MA1, -7, 0);
            R20.Name = "ConM7A";
            M1 = IF(MA5 > MA2 & MA2 > MA4 & MA4 > MA3 & MA3 > MA1, -7, 0);
            M1.Name = "ConM7B";
            M2 = IF(MA3 > MA5 & MA5 > MA4 & MA4 > MA2 & MA2 > MA1, -7, 0);
            M2.Name = "ConM7C";
            M3 = IF(MA5 > MA4 & MA4 > MA1 & MA1 > MA3 & MA3 > MA2, -7, 0);
            M3.Name = "ConM7D";
            M4 = IF(MA5 > MA4 & MA4 > MA2 & MA2 > MA1 & MA1 > MA3, -7, 0);
            M4.Name = "ConM7E";
            M5 = IF(MA4 > MA3 & MA3 > MA5 & MA5 > MA2 & MA2 > MA1, -7, 0);
            M5.Name = "ConM7F";
            N7 = ((((((R20 + M1) + M2) + M3) + M4) + M5));
            N7.Name = "M7";
            M7 = IF(MA5 > MA3 & MA3 > MA4 & MA4 > MA1 & MA1 > MA2, -8, 0);
            M7.Name = "ConM8A";
            M8 = IF(MA4 > MA5 & MA5 > MA2 & MA2 > MA3 & MA3 > MA1, -8, 0);
            M8.Name = "ConM8B";
            M9 = IF(MA4 > MA5 & MA5 > MA3 & MA3 > MA1 & MA1 > MA2, -8, 0);
            M9.Name = "ConM8C";
            N8 = ((M7 + M8) + M9);
            N8.Name = "M8";
            R1 = IF(MA5 > MA3 & MA3 > MA4 & MA4 > MA2 & MA2 > MA1, -9, 0);
            R1.Name = "ConM9A";
            R2 = IF(MA5 > MA4 & MA4 > MA2 & MA2 > MA3 & MA3 > MA1, -9, 0);
            R2.Name = "ConM9B";
            R3 = IF(MA5 > MA4 & MA4 > MA3 & MA3 > MA1 & MA1 > MA2, -9, 0);
            R3.Name = "ConM9C";
            R4 = IF(MA4 > MA5 & MA5 > MA3 & MA3 > MA2 & MA2 > MA1, -9, 0);
            R4.Name = "ConM9D";
            N9 = (((R1 + R2) + R3) + R4);
            N9.Name = "M9";
            N10 = IF(MA5 > MA4 & MA4 > MA3 & MA3 > MA2 & MA2 > MA1, -10, 0);
            N10.Name = "M10";
            // Only one strict order of the five series can hold on a bar, so Total is the sum of
            // the listed tests for that order. It is 0 when that order has no test or when any two
            // series tie. Total is not returned; it only steers the Val lines.
            Total = (((((((((((((((((((MA6 + P9) + P8) + P7) + P6) + P5) + P4) + P3) + P2) + P1) + N10) + N9) + N8) + N7) + N6) + N5) + N4) + N3) + N2) + N1);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // Twenty-bar average of the two-bar range, which is the highest high minus the lowest
            // low of the current and previous bar. Example: highs 110 and 108 with lows 104 and
            // 105 give a range of 6 for that bar.
            AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20);
            AVTR.Name = "AVTR";

            // Standard deviation of the same two-bar range over 20 bars; it sets the spacing
            // between the seven levels below.
            SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
            SD.Name = "SD";

            // Level 7 on the long side subtracts AVTR and three SD from each high, then keeps the
            // highest result of the last 20 bars. BLV7 up to BLV1 shift that offset in steps of
            // one SD, from -3 SD to +3 SD around H - AVTR. With SD not negative, each bar
            // satisfies BLV7 <= BLV6 <= ... <= BLV1. Example: H 110, AVTR 4 and SD 1 on every bar
            // give BLV7 103, BLV4 106 and BLV1 109.
            BLV7 = HHV((H - AVTR - (3 * SD)), 20);
            BLV7.Name = "BLV7";

            // The short side mirrors this on the lows: L plus AVTR plus three SD, keeping the
            // lowest of 20 bars, so BrV7 >= BrV6 >= ... >= BrV1. With L 100, AVTR 4 and SD 1 held
            // constant, BrV7 is 107, BrV4 is 104 and BrV1 is 101.
            BrV7 = LLV((L + AVTR + (3 * SD)), 20);
            BrV7.Name = "BrV7";

            BLV6 = HHV((H - AVTR - (2 * SD)), 20);
            BLV6.Name = "BLV6";

            BrV6 = LLV((L + AVTR + (2 * SD)), 20);
            BrV6.Name = "BrV6";

            BLV5 = HHV((H - AVTR - SD), 20);
            BLV5.Name = "BLV5";

            BrV5 = LLV((L + AVTR + SD), 20);
            BrV5.Name = "BrV5";

            // Level 4 carries no SD term, so it sits in the middle of each stack of seven.
            BLV4 = HHV((H - AVTR), 20);
            BLV4.Name = "BLV4";

            BrV4 = LLV((L + AVTR), 20);
            BrV4.Name = "BrV4";

            BLV3 = HHV((H - AVTR + SD), 20);
            BLV3.Name = "BLV3";

            BrV3 = LLV((L + AVTR - SD), 20);
            BrV3.Name = "BrV3";

            BLV2 = HHV((H - AVTR + (2 * SD)), 20);
            BLV2.Name = "BLV2";

            BrV2 = LLV((L + AVTR - (2 * SD)), 20);
            BrV2.Name = "BrV2";

            BLV1 = HHV((H - AVTR + (3 * SD)), 20);
            BLV1.Name = "BLV1";

            BrV1 = LLV((L + AVTR - (3 * SD)), 20);
            BrV1.Name = "BrV1";

            // Total chooses the stack on each bar: 0 or above takes the long-side BLV level, and
            // below 0 takes the short-side BrV level. A zero score, including the tie case,
            // therefore draws the long-side stack. When Total changes sign between bars, every Val
            // line jumps from one stack to the other together.
            Val7 = IF((Total >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");

            Val6 = IF((Total >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");

            Val5 = IF((Total >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");

            Val4 = IF((Total >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");

            Val3 = IF((Total >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");

            Val2 = IF((Total >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");

            Val1 = IF((Total >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");

            // Each fill shades the band between two adjacent Val lines with condition 1, so it
            // applies on every bar. Six fills cover the seven lines, from Val1/Val2 out to
            // Val6/Val7, and each brush string sets its fill's colour.
            CB7RG = FILLRGN(1, Val1, Val2);
            CB7RG.SetAttrs("Brush#45FFD700");

            CB6RG = FILLRGN(1, Val2, Val3);
            CB6RG.SetAttrs("Brush#55ADFF2F");

            CB5RG = FILLRGN(1, Val3, Val4);
            CB5RG.SetAttrs("Brush#35008000");

            CB4RG = FILLRGN(1, Val4, Val5);
            CB4RG.SetAttrs("Brush#30FF0000");

            CB3RG = FILLRGN(1, Val5, Val6);
            CB3RG.SetAttrs("Brush#2000FFFF");

            CB2RG = FILLRGN(1, Val6, Val7);
            CB2RG.SetAttrs("Brush#30D3D3D3");

            // As with the bands, only text is switched off; the seven Val lines are still returned
            // and drawn through their fills.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // Three-bar average of typical price, taken from the previous bar. Example: typical
            // prices 100, 101 and 102 on the three bars before the current one give DD 101.
            NA = REF(MA(((((H + L) + C) / 3)), 3), 1);
            NA.Name = "DD";
            NA.SetAttrs("Width2,ColorDarkGreen");

            // Steps NA back one more bar, so the pair compares the 3-bar averages that end one bar
            // ago and two bars ago.
            NA_1 = REF(NA, 1);
            NA_1.Name = "DD1";
            NA_1.SetAttrs("Width2,ColorDarkGreen");

            // Fifteen-bar counterpart, also lagged one bar. It is returned for drawing, but no
            // condition below reads it.
            NA_2 = REF(MA(((((H + L) + C) / 3)), 15), 1);

            NA_2.Name = "WD";
            NA_2.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of the two lagged 3-bar averages, and mode 22
            // uses them as a range. Example: NA 100 and NA_1 102 give PLmn 100 and PLmx 102.
            PLmx = MAX(new FormulaData[] { NA, NA_1 });
            PLmx.Name = "PLmx";

            PLmn = MIN(new FormulaData[] { NA, NA_1 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(NA, false);
            SETTEXTVISIBLE(NA_1, false);
            SETTEXTVISIBLE(NA_2, false);

            // One fill shades between NA and NA_1 where NA is above NA_1, and the other where NA
            // is below. On bars where the two are equal, neither condition holds and nothing is
            // shaded.
            P33RG1 = FILLRGN((NA > NA_1), NA, NA_1);
            P33RG1.SetAttrs("Brush#5000FF00");

            P33RG2 = FILLRGN((NA < NA_1), NA, NA_1);
            P33RG2.SetAttrs("Brush#80008000");

            // B1 to B21 are two-pole Butterworth filters of the open/close midpoint with periods 3
            // to 63 in steps of 3. B22 to B34 run from 72 to 180 in steps of 9. This uneven
            // spacing lets every flag below compare one period with three times that period.
            B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 3);
            B1.Name = "B1";

            B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 6);
            B2.Name = "B2";

            B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 9);
            B3.Name = "B3";

            B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 12);
            B4.Name = "B4";

            B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 15);
            B5.Name = "B5";

            B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 18);
            B6.Name = "B6";

            B7 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 21);
            B7.Name = "B7";

            B8 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 24);
            B8.Name = "B8";

            B9 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 27);
            B9.Name = "B9";

            B10 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 30);
            B10.Name = "B10";

            B11 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 33);
            B11.Name = "B11";

            B12 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 36);
            B12.Name = "B12";

            B13 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 39);
            B13.Name = "B13";

            B14 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 42);
            B14.Name = "B14";

            B15 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 45);
            B15.Name = "B15";

            B16 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 48);
            B16.Name = "B16";

            B17 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 51);
            B17.Name = "B17";

            B18 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 54);
            B18.Name = "B18";

            B19 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 57);
            B19.Name = "B19";

            B20 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 60);
            B20.Name = "B20";

            B21 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 63);
            B21.Name = "B21";

            // The step widens from 3 to 9 here. B22 at 72 is the triple of B8's 24, which C8
            // needs.
            B22 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 72);
            B22.Name = "B22";

            B23 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 81);
            B23.Name = "B23";

            B24 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 90);
            B24.Name = "B24";

            B25 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 99);
            B25.Name = "B25";

            B26 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 108);
            B26.Name = "B26";

            B27 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 117);
            B27.Name = "B27";

            B28 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 126);
            B28.Name = "B28";

            B29 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 135);
            B29.Name = "B29";

            B30 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 144);
            B30.Name = "B30";

            B31 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 153);
            B31.Name = "B31";

            B32 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 162);
            B32.Name = "B32";

            B33 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 171);
            B33.Name = "B33";

            B34 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 180);
            B34.Name = "B34";

            // Flag k is 1 when the period-3k filter divided by the period-9k filter exceeds 1, and
            // 0 otherwise: C1 compares 3 with 9, and C20 compares 60 with 180. While the slower
            // filter is positive, the ratio test equals asking whether the faster filter is above
            // the slower one; a zero or negative slower filter changes that.
            C1 = IF((B1 / B3 > 1), 1, 0);
            C1.Name = "A1";

            C2 = IF((B2 / B6 > 1), 1, 0);
            C2.Name = "A2";

            C3 = IF((B3 / B9 > 1), 1, 0);
            C3.Name = "A3";

            C4 = IF((B4 / B12 > 1), 1, 0);
            C4.Name = "A4";

            C5 = IF((B5 / B15 > 1), 1, 0);
            C5.Name = "A5";

            C6 = IF((B6 / B18 > 1), 1, 0);
            C6.Name = "A6";

            // C7 is the last pair drawn entirely from the step-3 run (21 against 63). From C8 on,
            // the slower side comes from the step-9 filters.
            C7 = IF((B7 / B21 > 1), 1, 0);
            C7.Name = "A7";

            C8 = IF((B8 / B22 > 1), 1, 0);
            C8.Name = "A8";

            C9 = IF((B9 / B23 > 1), 1, 0);
            C9.Name = "A9";

            C10 = IF((B10 / B24 > 1), 1, 0);
            C10.Name = "A10";

            C11 = IF((B11 / B25 > 1), 1, 0);
            C11.Name = "A11";

            C12 = IF((B12 / B26 > 1), 1, 0);
            C12.Name = "A12";

            C13 = IF((B13 / B27 > 1), 1, 0);
            C13.Name = "A13";

            C14 = IF((B14 / B28 > 1), 1, 0);
            C14.Name = "A14";

            C15 = IF((B15 / B29 > 1), 1, 0);
            C15.Name = "A15";

            C16 = IF((B16 / B30 > 1), 1, 0);
            C16.Name = "A16";

            C17 = IF((B17 / B31 > 1), 1, 0);
            C17.Name = "A17";

            C18 = IF((B18 / B32 > 1), 1, 0);
            C18.Name = "A18";

            C19 = IF((B19 / B33 > 1), 1, 0);
            C19.Name = "A19";

            C20 = IF((B20 / B34 > 1), 1, 0);
            C20.Name = "A20";

            // Count of flags equal to 1, from 0 to 20. It is also named "Total" but is a separate
            // series from the score. Example: 12 on the previous bar and 11 now is a drop, which
            // in mode 1 paints through AA1 or AA2.
            Total_1 = C1 + C2 + C3 + C4 + C5 + C6 + C7 + C8 + C9 + C10 + C11 + C12 + C13 + C14 + C15 + C16 + C17 + C18 + C19 + C20;
            Total_1.Name = "Total";
            Total_1.SetAttrs("Width3,ColorBlack");

            // An unchanged close counts as up. Closeup and CloseDn are complements, so together
            // with a 0/1 flag they split a mode's bars among its four candle series.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the mode. Mode 1 compares the filter count with the previous bar. Modes 2
            // to 21 test the single flag C(DALDARA-1), so DALDARA 2 reads C1 and DALDARA 21 reads C20. Modes
            // 22 and 23 and any other value fall through to NaN, and NaN leaves the bar unpainted.
            AA1 = IF((DALDARA == 1) & Total_1 < REF(Total_1, 1) & Closeup, STOCK,
                     IF((DALDARA == 2) & C1 == 0 & Closeup, STOCK,
                        IF((DALDARA == 3) & C2 == 0 & Closeup, STOCK,
                           IF((DALDARA == 4) & C3 == 0 & Closeup, STOCK,
                              IF((DALDARA == 5) & C4 == 0 & Closeup, STOCK,
                                 IF((DALDARA == 6) & C5 == 0 & Closeup, STOCK,
                                    IF((DALDARA == 7) & C6 == 0 & Closeup, STOCK,
                                       IF((DALDARA == 8) & C7 == 0 & Closeup, STOCK,
                                          IF((DALDARA == 9) & C8 == 0 & Closeup, STOCK,
                                             IF((DALDARA == 10) & C9 == 0 & Closeup, STOCK,
                                                IF((DALDARA == 11) & C10 == 0 & Closeup, STOCK,
                                                   IF((DALDARA == 12) & C11 == 0 & Closeup, STOCK,
                                                      IF((DALDARA == 13) & C12 == 0 & Closeup, STOCK,
                                                         IF((DALDARA == 14) & C13 == 0 & Closeup, STOCK,
                                                            IF((DALDARA == 15) & C14 == 0 & Closeup, STOCK,
                                                               IF((DALDARA == 16) & C15 == 0 & Closeup, STOCK,
                                                                  IF((DALDARA == 17) & C16 == 0 & Closeup, STOCK,
                                                                     IF((DALDARA == 18) & C17 == 0 & Closeup, STOCK,
                                                                        IF((DALDARA == 19) & C18 == 0 & Closeup, STOCK,
                                                                           IF((DALDARA == 20) & C19 == 0 & Closeup, STOCK,
                                                                              IF((DALDARA == 21) & C20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA1 takes the bars with a flag of 0 (or a falling count in mode 1) that closed up.
            // The first IF whose mode matches decides, and it reads only that mode's own flag, so
            // the other flags have no effect. Example: DALDARA 3, C2 equal to 0 and a close above
            // the previous close paint the bar through AA1.
            AA1.Name = "AA1";
            // AA1 and AA2 share the dark red colour and differ only in brush, white here and dark
            // red for AA2, so the brush tells up closes from down closes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            AA2 = IF((DALDARA == 1) & Total_1 < REF(Total_1, 1) & CloseDn, STOCK,
                     IF((DALDARA == 2) & C1 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 3) & C2 == 0 & CloseDn, STOCK,
                           IF((DALDARA == 4) & C3 == 0 & CloseDn, STOCK,
                              IF((DALDARA == 5) & C4 == 0 & CloseDn, STOCK,
                                 IF((DALDARA == 6) & C5 == 0 & CloseDn, STOCK,
                                    IF((DALDARA == 7) & C6 == 0 & CloseDn, STOCK,
                                       IF((DALDARA == 8) & C7 == 0 & CloseDn, STOCK,
                                          IF((DALDARA == 9) & C8 == 0 & CloseDn, STOCK,
                                             IF((DALDARA == 10) & C9 == 0 & CloseDn, STOCK,
                                                IF((DALDARA == 11) & C10 == 0 & CloseDn, STOCK,
                                                   IF((DALDARA == 12) & C11 == 0 & CloseDn, STOCK,
                                                      IF((DALDARA == 13) & C12 == 0 & CloseDn, STOCK,
                                                         IF((DALDARA == 14) & C13 == 0 & CloseDn, STOCK,
                                                            IF((DALDARA == 15) & C14 == 0 & CloseDn, STOCK,
                                                               IF((DALDARA == 16) & C15 == 0 & CloseDn, STOCK,
                                                                  IF((DALDARA == 17) & C16 == 0 & CloseDn, STOCK,
                                                                     IF((DALDARA == 18) & C17 == 0 & CloseDn, STOCK,
                                                                        IF((DALDARA == 19) & C18 == 0 & CloseDn, STOCK,
                                                                           IF((DALDARA == 20) & C19 == 0 & CloseDn, STOCK,
                                                                              IF((DALDARA == 21) & C20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // Same cascade as AA1 with CloseDn in place of Closeup, so for any mode AA1 and AA2
            // never paint the same bar.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            AA3 = IF((DALDARA == 1) & Total_1 >= REF(Total_1, 1) & Closeup, STOCK,
                     IF((DALDARA == 2) & C1 == 1 & Closeup, STOCK,
                        IF((DALDARA == 3) & C2 == 1 & Closeup, STOCK,
                           IF((DALDARA == 4) & C3 == 1 & Closeup, STOCK,
                              IF((DALDARA == 5) & C4 == 1 & Closeup, STOCK,
                                 IF((DALDARA == 6) & C5 == 1 & Closeup, STOCK,
                                    IF((DALDARA == 7) & C6 == 1 & Closeup, STOCK,
                                       IF((DALDARA == 8) & C7 == 1 & Closeup, STOCK,
                                          IF((DALDARA == 9) & C8 == 1 & Closeup, STOCK,
                                             IF((DALDARA == 10) & C9 == 1 & Closeup, STOCK,
                                                IF((DALDARA == 11) & C10 == 1 & Closeup, STOCK,
                                                   IF((DALDARA == 12) & C11 == 1 & Closeup, STOCK,
                                                      IF((DALDARA == 13) & C12 == 1 & Closeup, STOCK,
                                                         IF((DALDARA == 14) & C13 == 1 & Closeup, STOCK,
                                                            IF((DALDARA == 15) & C14 == 1 & Closeup, STOCK,
                                                               IF((DALDARA == 16) & C15 == 1 & Closeup, STOCK,
                                                                  IF((DALDARA == 17) & C16 == 1 & Closeup, STOCK,
                                                                     IF((DALDARA == 18) & C17 == 1 & Closeup, STOCK,
                                                                        IF((DALDARA == 19) & C18 == 1 & Closeup, STOCK,
                                                                           IF((DALDARA == 20) & C19 == 1 & Closeup, STOCK,
                                                                              IF((DALDARA == 21) & C20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Mirror of AA1 with == 1 in place of == 0 and >= in place of <. The flags only take 0
            // or 1, so a bar that AA1 takes for a mode is never taken by AA3.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA4 = IF((DALDARA == 1) & Total_1 >= REF(Total_1, 1) & CloseDn, STOCK,
                     IF((DALDARA == 2) & C1 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 3) & C2 == 1 & CloseDn, STOCK,
                           IF((DALDARA == 4) & C3 == 1 & CloseDn, STOCK,
                              IF((DALDARA == 5) & C4 == 1 & CloseDn, STOCK,
                                 IF((DALDARA == 6) & C5 == 1 & CloseDn, STOCK,
                                    IF((DALDARA == 7) & C6 == 1 & CloseDn, STOCK,
                                       IF((DALDARA == 8) & C7 == 1 & CloseDn, STOCK,
                                          IF((DALDARA == 9) & C8 == 1 & CloseDn, STOCK,
                                             IF((DALDARA == 10) & C9 == 1 & CloseDn, STOCK,
                                                IF((DALDARA == 11) & C10 == 1 & CloseDn, STOCK,
                                                   IF((DALDARA == 12) & C11 == 1 & CloseDn, STOCK,
                                                      IF((DALDARA == 13) & C12 == 1 & CloseDn, STOCK,
                                                         IF((DALDARA == 14) & C13 == 1 & CloseDn, STOCK,
                                                            IF((DALDARA == 15) & C14 == 1 & CloseDn, STOCK,
                                                               IF((DALDARA == 16) & C15 == 1 & CloseDn, STOCK,
                                                                  IF((DALDARA == 17) & C16 == 1 & CloseDn, STOCK,
                                                                     IF((DALDARA == 18) & C17 == 1 & CloseDn, STOCK,
                                                                        IF((DALDARA == 19) & C18 == 1 & CloseDn, STOCK,
                                                                           IF((DALDARA == 20) & C19 == 1 & CloseDn, STOCK,
                                                                              IF((DALDARA == 21) & C20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            // AA4 completes the set with flag 1 and a down close. Apart from the first bar, which
            // has no previous value to compare, every bar in modes 1 to 21 lands in exactly one of
            // AA1 to AA4.
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 places the close against the two-bar pivot range PLmn..PLmx. A close exactly
            // on PLmn, below PLmx, is gold.
            AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Mode 22 splits bars three ways by the close: below PLmn is red (AA5/AA6), at or
            // above PLmx is blue (AA7/AA8), and between the two is gold (AA9/AA10). Example: with
            // PLmn 100 and PLmx 102, a close of 99.9 is red, 101 is gold and 102 is blue. When NA
            // equals NA_1 the gold range is empty.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Closes at or above PLmx use a white brush on up closes and a blue brush on down
            // closes, the same split as AA3/AA4.
            AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 repeats the mode-22 split, using the lower and upper of the Tenkan and Kijun
            // midlines as the range. Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105,
            // so a close of 102 is red, 104 is gold and 105 is blue. Changing TENKANPERIOD or
            // KIJUNPERIOD moves this range as well as the score.
            AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When Tenkan equals Kijun, MnTK equals MxTK and no close can pass both tests, so the
            // gold pair paints nothing on that bar.
            AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // For any one DALDARA value, only one group can be non-NaN: AA1 to AA4 for 1 to 21,
            // AA5 to AA10 for 22, and AA11 to AA16 for 23.
            SETTEXTVISIBLE(AA1,false);
            SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);
            SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);
            SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);
            SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);
            SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);
            SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);

            // Everything else computed above is an intermediate that feeds these outputs. Total
            // steers the Val lines, and Total_1, the flags, PLmn/PLmx and MnTK/MxTK steer the
            // candle series; the midpoint lines themselves are not returned.
            return new FormulaPackage(new FormulaData[] {
                PLmid,
BLup,
BLdn,
BLup2,
BLdn2,
Val7,
Val6,
Val5,
Val4,
Val3,
Val2,
Val1,
CB7RG,
CB6RG,
CB5RG,
CB4RG,
CB3RG,
CB2RG,
NA,
NA_1,
NA_2,
P33RG1,
P33RG2,
AA1,
AA2,
AA3,
AA4,
AA5,
AA6,
AA7,
AA8,
AA9,
AA10,
AA11,
AA12,
AA13,
AA14,
AA15,
AA16 }, "");
        }

        public override string LongName
        {
            get { return @"Clouds"; }
        }
        
        public override string Description
        {
        	get {
        		return @"";
        	}
        }

        /// <summary>
        /// Filled from the parameters declared in the constructor. DALDARA 0 matches no mode and leaves
        /// bars unpainted.
        /// </summary>
        public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Registers the seven parameters in the same order as the public fields. In every call,
        /// the first number lies between the second and third, for example BBN's 60 between 10 and
        /// 100.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Divide_BMA_X3_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            // BBN sets both the midline's averaging window and the window of the band deviation.
            AddParam(@"BBN", @"60", @"10", @"100", @"");
            // Pz1 and Pz2 accept fractional values, so the bands can sit at non-integer multiples
            // of the deviation.
            AddParam(@"Pz1", @"1", @".8", @"3", @"");
            AddParam(@"Pz2", @"2", @"1.8", @"4", @"");
            // TenkanPeriod and KijunPeriod feed both the score and the mode-23 range. KijunPeriod
            // also sets the SenkouB window (twice its value) and both Senkou shifts.
            AddParam(@"TenkanPeriod", @"9", @"0", @"100", @"");
            AddParam(@"KijunPeriod", @"26", @"0", @"100", @"");
            AddParam(@"Chikou_Plt", @"0", @"0", @"1", @"");
            // The range 0 to 23 spans modes 1 to 23 plus 0. The default of 2 selects the C1 flag,
            // which compares period 3 with period 9.
            AddParam(@"DALDARA", @"2", @"0", @"23", @"");
        }
    }
}
