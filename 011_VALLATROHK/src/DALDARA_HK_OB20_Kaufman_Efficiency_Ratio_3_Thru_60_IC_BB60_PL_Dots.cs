/*
 * Builds a chart overlay from the provider's bars in one pass of Run. It draws typical-price bands
 * around a moving average shifted back one bar, Tenkan/Kijun/Senkou lines with shaded fills, and
 * two short pivot averages of typical price. It also computes twenty efficiency ratios over
 * windows of 3 to 60 bars in steps of three; each is reduced to a 0/1 flag for a non-negative net
 * change, and the flags are summed into a count. The DALDARA parameter selects one rule. Sixteen
 * price-bar series then each hold the bar only where that rule and the close direction place it,
 * and NaN everywhere else.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study that overlays typical-price bands, a cloud built from Tenkan/Kijun/Senkou lines
    /// and two short pivot lines on price, then repaints each price bar. DALDARA picks what drives the
    /// bar colour: the trend of the efficiency-ratio count, one single efficiency ratio, the pivot
    /// lines or the Tenkan/Kijun pair.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length for MID and for the population standard deviation of close that sets the
        /// band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the standard deviation for the inner band pair HL/LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier of the standard deviation for the outer band pair HL2/LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Look-back of the high/low range whose midpoint is Tenkan; Tenkan also feeds Senkou A and
        /// the DALDARA 23 bounds.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used four ways in Run: the Kijun range length, the shift applied to Senkou A and Senkou
        /// B, half the Senkou B range length, and the offset for Chikou.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Any value equal to 0 makes Chikou NaN on every bar, so it draws nothing; any other value
        /// plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule: 1 uses the trend of Total, 2 to 21 use one efficiency
        /// ratio, 22 uses the DD/DD1 band and 23 uses the Tenkan/Kijun band. Any other value leaves
        /// all sixteen bar series NaN, so no bar is repainted.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs. Each call passes the name and then three strings, which for
        /// BBN are 60, 10 and 100. DALDARA defaults to 2, which selects the 3-bar ratio.
        /// </summary>
        public DALDARA_HK_OB20_Kaufman_Efficiency_Ratio_3_Thru_60_IC_BB60_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.IntParam);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.IntParam);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.IntParam);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.IntParam);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.IntParam);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.IntParam);
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.IntParam);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be set before any series is built, because H, L, C, CLOSE and
            // STOCK below are all read through it.
            base.DataProvider = DP;
            // Typical price is (H+L+C)/3, averaged over BBN bars and taken one bar back, so the
            // current bar never enters its own midline. With BBN 60, the value on a bar is the
            // 60-bar average that ended on the previous bar.
            FormulaData mID = REF(MA((base.H + base.L + base.C) / 3d, this.BBN), 1d);
            mID.Name = "MID";
            mID.SetAttrs("Width3,ColorBlue");
            // The bands are offset from the lagged MID by a standard deviation of the unlagged
            // close. For example, MID 100, STDP 2 and P1 1 give HL 102 and LL 98.
            FormulaData hL1 = mID + this.P1 * STDP(base.CLOSE, this.BBN);
            hL1.Name = "HL";
            hL1.SetAttrs("Width2,ColorBlack");
            // Mirror of HL below MID, using the same P1 multiple.
            FormulaData lL1 = mID - this.P1 * STDP(base.CLOSE, this.BBN);
            lL1.Name = "LL";
            lL1.SetAttrs("Width2,ColorBlack");
            // Outer pair with P2. With the example MID 100 and STDP 2, P2 2 puts HL2 at 104 and
            // LL2 at 96.
            FormulaData hL2 = mID + this.P2 * STDP(base.CLOSE, this.BBN);
            hL2.Name = "HL2";
            hL2.SetAttrs("Width2,ColorBlack");
            // Mirror of HL2 below MID.
            FormulaData lL2 = mID - this.P2 * STDP(base.CLOSE, this.BBN);
            lL2.Name = "LL2";
            lL2.SetAttrs("Width2,ColorBlack");
            // All five band lines have their text hidden, so only the lines themselves show.
            base.SETTEXTVISIBLE(mID, false);
            base.SETTEXTVISIBLE(hL1, false);
            base.SETTEXTVISIBLE(lL1, false);
            base.SETTEXTVISIBLE(hL2, false);
            base.SETTEXTVISIBLE(lL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar range
            // from 100 to 110 gives 105.
            FormulaData tenkan = (HHV(base.H, this.TENKANPERIOD) + LLV(base.L, this.TENKANPERIOD)) / 2d;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            // Same midpoint rule over the longer KIJUNPERIOD range. The default 26-bar range makes
            // it move more slowly than Tenkan.
            FormulaData kijun = (HHV(base.H, this.KIJUNPERIOD) + LLV(base.L, this.KIJUNPERIOD)) / 2d;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // The REF offset is the negated Kijun period, the opposite sign to every other REF
            // here, which read earlier bars. The offset is built from KIJUNPERIOD, so changing
            // that input moves Chikou as well.
            FormulaData chikou = IF(this.CHIKOU_PLT == 0.0, double.NaN, REF(base.C, -this.KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // Lower and upper of Tenkan/Kijun per bar. They are used for the cloud fills and for
            // the DALDARA 23 bar tests.
            FormulaData mntk = MIN(new FormulaData[]
            {
                tenkan,
                kijun
            });
            // Because MnTK and MxTK take the per-bar minimum and maximum, they stay ordered even
            // on bars where Tenkan and Kijun cross.
            mntk.Name = "MnTK";
            FormulaData mxtk = MAX(new FormulaData[]
            {
                tenkan,
                kijun
            });
            mxtk.Name = "MxTK";
            (tenkan >= kijun).Name = "BLTK";
            (tenkan < kijun).Name = "BRTK";
            // Average of Tenkan and Kijun, taken KIJUNPERIOD bars back. With the default 26, each
            // bar shows the average formed 26 bars earlier.
            FormulaData senkouA = REF((tenkan + kijun) / 2d, this.KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // The range here spans twice KIJUNPERIOD (52 bars at the default) and is shifted by
            // KIJUNPERIOD like Senkou A, so both cloud edges come from the same earlier bar.
            FormulaData senkouB = REF((HHV(base.H, 2.0 * this.KIJUNPERIOD) + LLV(base.L, 2.0 * this.KIJUNPERIOD)) / 2d, this.KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and upper cloud edges on each bar, whichever Senkou
            // line holds them.
            FormulaData mnsab = MIN(new FormulaData[]
            {
                senkouA,
                senkouB
            });
            mnsab.Name = "MnSAB";
            FormulaData mxsab = MAX(new FormulaData[]
            {
                senkouA,
                senkouB
            });
            mxsab.Name = "MxSAB";
            (senkouA >= senkouB).Name = "BLSAB";
            (senkouA < senkouB).Name = "BRSAB";
            // Shades the gap between the Tenkan/Kijun pair and the cloud only while the lower of
            // Tenkan/Kijun lies above the top of the cloud. Any overlap between the pair and the
            // cloud fails the test and leaves that bar unshaded.
            FormulaData fillRGN1 = base.FILLRGN(mntk > mxsab, mntk, mxsab);
            fillRGN1.SetAttrs("Brush#307FFF00");
            // Opposite case: shades only while the higher of Tenkan/Kijun lies below the bottom of
            // the cloud.
            FormulaData fillRGN2 = base.FILLRGN(mxtk < mnsab, mxtk, mnsab);
            fillRGN2.SetAttrs("Brush#30F4A460");
            // FILLRGN3 and FILLRGN4 share the same two bounds and carry opposite conditions, so on
            // any bar at most one of the two cloud brushes applies. On a bar where the Senkou
            // lines are equal, neither applies.
            FormulaData fillRGN3 = base.FILLRGN(senkouA > senkouB, senkouA, senkouB);
            fillRGN3.SetAttrs("Brush#300000FF");
            FormulaData fillRGN4 = base.FILLRGN(senkouB > senkouA, senkouA, senkouB);
            fillRGN4.SetAttrs("Brush#30FF0000");
            // Same split for the Tenkan/Kijun gap: FILLRGN5 when Tenkan is higher, FILLRGN6 when
            // Kijun is higher, and neither on bars where they are equal.
            FormulaData fillRGN5 = base.FILLRGN(tenkan > kijun, tenkan, kijun);
            fillRGN5.SetAttrs("Brush#3500FFFF");
            FormulaData fillRGN6 = base.FILLRGN(kijun > tenkan, tenkan, kijun);
            fillRGN6.SetAttrs("Brush#30FF00FF");
            base.SETTEXTVISIBLE(tenkan, false);
            base.SETTEXTVISIBLE(kijun, false);
            base.SETTEXTVISIBLE(chikou, false);
            base.SETTEXTVISIBLE(senkouA, false);
            base.SETTEXTVISIBLE(senkouB, false);
            // Short pivot line: the 3-bar average of typical price, taken one bar back, so it ends
            // on the previous bar.
            FormulaData DD = REF(MA((base.H + base.L + base.C) / 3.0, 3.0), 1d);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD lagged one more bar. DD against DD1 therefore shows whether the 3-bar average
            // rose or fell from one bar to the next.
            FormulaData DD1 = REF(DD, 1d);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Slower counterpart of DD, a 15-bar average of typical price with the same one-bar
            // lag.
            FormulaData WD = REF(MA((base.H + base.L + base.C) / 3.0, 15.0), 1d);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD/DD1. These are the bounds used by DALDARA 22.
            FormulaData PLmx = MAX(new FormulaData[]
            {
                DD,
                DD1
            });
            // With DD 101 and DD1 99, PLmx is 101 and PLmn is 99, whichever of the two is rising.
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[]
            {
                DD,
                DD1
            });
            PLmn.Name = "PLmn";
            base.SETTEXTVISIBLE(DD, false);
            base.SETTEXTVISIBLE(DD1, false);
            base.SETTEXTVISIBLE(WD, false);
            // Green shading while DD is above DD1 and the second brush while it is below. Bars
            // where the two are equal get neither.
            FormulaData fillRGN7 = base.FILLRGN(DD > DD1, DD, DD1);
            fillRGN7.SetAttrs("Brush#5000FF00");
            FormulaData fillRGN8 = base.FILLRGN(DD < DD1, DD, DD1);
            fillRGN8.SetAttrs("Brush#80008000");
            // The twenty blocks that follow repeat one pattern with window k = 3, 6, …, 60. The
            // net change is the close minus the close k bars back. The sum adds the absolute
            // one-bar changes over the last k bars, so both measures cover the same k moves.
            FormulaData netChg1 = base.CLOSE - REF(base.CLOSE, 3.0);
            netChg1.Name = "Netchg1";
            FormulaData sumChg1 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 3.0);
            sumChg1.Name = "SumChg1";
            // The net change can never exceed the sum of absolute moves, so the ratio lies between
            // -1 and 1. For example, closes 10, 11, 10, 12 give a net of 2 and moves of 1+1+2 = 4,
            // so KER1 is 0.5.
            FormulaData KER1 = ROUND(netChg1 / sumChg1, 2);
            KER1.Name = "KER1";
            FormulaData netChg2 = base.CLOSE - REF(base.CLOSE, 6.0);
            netChg2.Name = "Netchg2";
            FormulaData sumChg2 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 6.0);
            sumChg2.Name = "SumChg2";
            // Each later window only changes k. Here k is 6, and it rises by 3 per block up to
            // KER20 at k = 60.
            FormulaData KER2 = ROUND(netChg2 / sumChg2, 2);
            KER2.Name = "KER2";
            FormulaData netChg3 = base.CLOSE - REF(base.CLOSE, 9.0);
            netChg3.Name = "Netchg3";
            FormulaData sumChg3 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 9.0);
            sumChg3.Name = "SumChg3";
            FormulaData KER3 = ROUND(netChg3 / sumChg3, 2);
            KER3.Name = "KER3";
            FormulaData netChg4 = base.CLOSE - REF(base.CLOSE, 12.0);
            netChg4.Name = "Netchg4";
            FormulaData sumChg4 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 12.0);
            sumChg4.Name = "SumChg4";
            FormulaData KER4 = ROUND(netChg4 / sumChg4, 2);
            KER4.Name = "KER4";
            FormulaData netChg5 = base.CLOSE - REF(base.CLOSE, 15.0);
            netChg5.Name = "Netchg5";
            FormulaData sumChg5 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 15.0);
            sumChg5.Name = "SumChg5";
            FormulaData KER5 = ROUND(netChg5 / sumChg5, 2);
            KER5.Name = "KER5";
            FormulaData netChg6 = base.CLOSE - REF(base.CLOSE, 18.0);
            netChg6.Name = "Netchg6";
            FormulaData sumChg6 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 18.0);
            sumChg6.Name = "SumChg6";
            FormulaData KER6 = ROUND(netChg6 / sumChg6, 2);
            KER6.Name = "KER6";
            FormulaData netChg7 = base.CLOSE - REF(base.CLOSE, 21.0);
            netChg7.Name = "Netchg7";
            FormulaData sumChg7 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 21.0);
            sumChg7.Name = "SumChg7";
            FormulaData KER7 = ROUND(netChg7 / sumChg7, 2);
            KER7.Name = "KER7";
            FormulaData netChg8 = base.CLOSE - REF(base.CLOSE, 24.0);
            netChg8.Name = "Netchg8";
            FormulaData sumChg8 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 24.0);
            sumChg8.Name = "SumChg8";
            FormulaData KER8 = ROUND(netChg8 / sumChg8, 2);
            KER8.Name = "KER8";
            FormulaData netChg9 = base.CLOSE - REF(base.CLOSE, 27.0);
            netChg9.Name = "Netchg9";
            FormulaData sumChg9 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 27.0);
            sumChg9.Name = "SumChg9";
            FormulaData KER9 = ROUND(netChg9 / sumChg9, 2);
            KER9.Name = "KER9";
            FormulaData netChg10 = base.CLOSE - REF(base.CLOSE, 30.0);
            netChg10.Name = "Netchg10";
            FormulaData sumChg10 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 30.0);
            sumChg10.Name = "SumChg10";
            // KER10 is the 30-bar ratio, the middle of the twenty windows.
            FormulaData KER10 = ROUND(netChg10 / sumChg10, 2);
            KER10.Name = "KER10";
            FormulaData netChg11 = base.CLOSE - REF(base.CLOSE, 33.0);
            netChg11.Name = "Netchg11";
            FormulaData sumChg11 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 33.0);
            sumChg11.Name = "SumChg11";
            FormulaData KER11 = ROUND(netChg11 / sumChg11, 2);
            KER11.Name = "KER11";
            FormulaData netChg12 = base.CLOSE - REF(base.CLOSE, 36.0);
            netChg12.Name = "Netchg12";
            FormulaData sumChg12 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 36.0);
            sumChg12.Name = "SumChg12";
            FormulaData KER12 = ROUND(netChg12 / sumChg12, 2);
            KER12.Name = "KER12";
            FormulaData netChg13 = base.CLOSE - REF(base.CLOSE, 39.0);
            netChg13.Name = "Netchg13";
            FormulaData sumChg13 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 39.0);
            sumChg13.Name = "SumChg13";
            FormulaData KER13 = ROUND(netChg13 / sumChg13, 2);
            KER13.Name = "KER13";
            FormulaData netChg14 = base.CLOSE - REF(base.CLOSE, 42.0);
            netChg14.Name = "Netchg14";
            FormulaData sumChg14 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 42.0);
            sumChg14.Name = "SumChg14";
            FormulaData KER14 = ROUND(netChg14 / sumChg14, 2);
            KER14.Name = "KER14";
            FormulaData netChg15 = base.CLOSE - REF(base.CLOSE, 45.0);
            netChg15.Name = "Netchg15";
            FormulaData sumChg15 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 45.0);
            sumChg15.Name = "SumChg15";
            FormulaData KER15 = ROUND(netChg15 / sumChg15, 2);
            KER15.Name = "KER15";
            FormulaData netChg16 = base.CLOSE - REF(base.CLOSE, 48.0);
            netChg16.Name = "Netchg16";
            FormulaData sumChg16 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 48.0);
            sumChg16.Name = "SumChg16";
            FormulaData KER16 = ROUND(netChg16 / sumChg16, 2);
            KER16.Name = "KER16";
            FormulaData netChg17 = base.CLOSE - REF(base.CLOSE, 51.0);
            netChg17.Name = "Netchg17";
            FormulaData sumChg17 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 51.0);
            sumChg17.Name = "SumChg17";
            FormulaData KER17 = ROUND(netChg17 / sumChg17, 2);
            KER17.Name = "KER17";
            FormulaData netChg18 = base.CLOSE - REF(base.CLOSE, 54.0);
            netChg18.Name = "Netchg18";
            FormulaData sumChg18 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 54.0);
            sumChg18.Name = "SumChg18";
            FormulaData KER18 = ROUND(netChg18 / sumChg18, 2);
            KER18.Name = "KER18";
            FormulaData netChg19 = base.CLOSE - REF(base.CLOSE, 57.0);
            netChg19.Name = "Netchg19";
            FormulaData sumChg19 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 57.0);
            sumChg19.Name = "SumChg19";
            FormulaData KER19 = ROUND(netChg19 / sumChg19, 2);
            KER19.Name = "KER19";
            FormulaData netChg20 = base.CLOSE - REF(base.CLOSE, 60.0);
            netChg20.Name = "Netchg20";
            FormulaData sumChg20 = SUM(ABS(base.CLOSE - REF(base.CLOSE, 1d)), 60.0);
            sumChg20.Name = "SumChg20";
            // KER20 covers the longest window, 60 bars, so on each bar it needs the most history
            // before it.
            FormulaData KER20 = ROUND(netChg20 / sumChg20, 2);
            KER20.Name = "KER20";
            // Only the sign of each ratio survives: a flag is 1 when the rounded ratio is zero or
            // positive and 0 when it is negative. The test runs after rounding, so a small
            // negative ratio such as -0.004 rounds to zero and counts as 1.
            FormulaData A1 = IF(KER1 >= 0.0, 1d, 0);
            A1.Name = "A1";
            // The variable names do not follow the window order, but the Name strings do: A5 holds
            // the 6-bar flag and is named A2, A11 holds the 9-bar flag, and so on up to A341,
            // which holds the 60-bar flag.
            FormulaData A5 = IF(KER2 >= 0.0, 1d, 0);
            A5.Name = "A2";
            FormulaData A11 = IF(KER3 >= 0.0, 1d, 0);
            A11.Name = "A3";
            FormulaData A21 = IF(KER4 >= 0.0, 1d, 0);
            A21.Name = "A4";
            FormulaData A41 = IF(KER5 >= 0.0, 1d, 0);
            A41.Name = "A5";
            FormulaData A61 = IF(KER6 >= 0.0, 1d, 0);
            A61.Name = "A6";
            FormulaData A81 = IF(KER7 >= 0.0, 1d, 0);
            A81.Name = "A7";
            FormulaData A101 = IF(KER8 >= 0.0, 1d, 0);
            A101.Name = "A8";
            FormulaData A121 = IF(KER9 >= 0.0, 1d, 0);
            A121.Name = "A9";
            FormulaData A141 = IF(KER10 >= 0.0, 1d, 0);
            A141.Name = "A10";
            FormulaData A161 = IF(KER11 >= 0.0, 1d, 0);
            A161.Name = "A11";
            FormulaData A181 = IF(KER12 >= 0.0, 1d, 0);
            A181.Name = "A12";
            FormulaData A201 = IF(KER13 >= 0.0, 1d, 0);
            A201.Name = "A13";
            FormulaData A221 = IF(KER14 >= 0.0, 1d, 0);
            A221.Name = "A14";
            FormulaData A241 = IF(KER15 >= 0.0, 1d, 0);
            A241.Name = "A15";
            FormulaData A261 = IF(KER16 >= 0.0, 1d, 0);
            A261.Name = "A16";
            FormulaData A281 = IF(KER17 >= 0.0, 1d, 0);
            A281.Name = "A17";
            FormulaData A301 = IF(KER18 >= 0.0, 1d, 0);
            A301.Name = "A18";
            FormulaData A321 = IF(KER19 >= 0.0, 1d, 0);
            A321.Name = "A19";
            FormulaData A341 = IF(KER20 >= 0.0, 1d, 0);
            A341.Name = "A20";
            // Number of windows, from 0 to 20, whose net change is not negative. DALDARA 1 colours
            // bars by whether this count fell against the previous bar.
            FormulaData Total = ((((((((((((((((((A1 + A5) + A11) + A21) + A41) + A61) + A81) + A101) + A121) + A141) + A161) + A181) + A201) + A221) + A241) + A261) + A281) + A301) + A321) + A341;
            // Total counts the non-negative flags on each bar. For example, if only the 3-, 6- and
            // 9-bar windows show a net gain, Total is 3.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA smooths Total with a 5-bar average.
            FormulaData TotalA = MA(Total, 5d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are complementary: a close equal to the previous close counts as
            // up, so every bar with a previous close falls in exactly one of the two.
            FormulaData closeup = base.CLOSE >= REF(base.CLOSE, 1d);
            closeup.Name = "Closeup";
            FormulaData closedn = base.CLOSE < REF(base.CLOSE, 1d);
            closedn.Name = "CloseDn";
            // AA1 to AA4 split bars into four cases: ratio down or up, crossed with close down or
            // up. DALDARA 2 to 21 picks one ratio: DALDARA n tests the (3 × (n-1))-bar window. For
            // example, DALDARA 2 uses 3 bars and DALDARA 21 uses 60. DALDARA 1 uses the Total trend instead.
            // Only one branch can match a given DALDARA. For any one DALDARA and bar, at most one of AA1
            // to AA4 shows the price bar and the others are NaN.
            FormulaData aa1 = IF(this.DALDARA == 1.0 & Total < REF(Total, 1d) & closeup,
                base.STOCK,
                IF(this.DALDARA == 2.0 & A1 == 0 & closeup,
                    base.STOCK,
                    IF(this.DALDARA == 3.0 & A5 == 0 & closeup,
                        base.STOCK,
                        IF(this.DALDARA == 4.0 & A11 == 0 & closeup,
                            base.STOCK,
                            IF(this.DALDARA == 5.0 & A21 == 0 & closeup,
                                base.STOCK,
                                IF(this.DALDARA == 6.0 & A41 == 0 & closeup,
                                    base.STOCK,
                                    IF(this.DALDARA == 7.0 & A61 == 0 & closeup,
                                        base.STOCK,
                                        IF(this.DALDARA == 8.0 & A81 == 0 & closeup,
                                            base.STOCK,
                                            IF(this.DALDARA == 9.0 & A101 == 0 & closeup,
                                                base.STOCK,
                                                IF(this.DALDARA == 10.0 & A121 == 0 & closeup,
                                                    base.STOCK,
                                                    IF(this.DALDARA == 11.0 & A141 == 0 & closeup,
                                                        base.STOCK,
                                                        IF(this.DALDARA == 12.0 & A161 == 0 & closeup,
                                                            base.STOCK,
                                                            IF(this.DALDARA == 13.0 & A181 == 0 & closeup,
                                                                base.STOCK,
                                                                IF(this.DALDARA == 14.0 & A201 == 0 & closeup,
                                                                    base.STOCK,
                                                                    IF(this.DALDARA == 15.0 & A221 == 0 & closeup,
                                                                        base.STOCK,
                                                                        IF(this.DALDARA == 16.0 & A241 == 0 & closeup,
                                                                            base.STOCK,
                                                                            IF(this.DALDARA == 17.0 & A261 == 0 & closeup,
                                                                                base.STOCK,
                                                                                IF(this.DALDARA == 18.0 & A281 == 0 & closeup,
                                                                                    base.STOCK,
                                                                                    IF(this.DALDARA == 19.0 & A301 == 0 & closeup,
                                                                                        base.STOCK,
                                                                                        IF(this.DALDARA == 20.0 & A321 == 0 & closeup,
                                                                                            base.STOCK,
                                                                                            IF(this.DALDARA == 21.0 & A341 == 0 & closeup,
                                                                                                base.STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            // AA1 holds bars that closed up while the selected measure is weak: the count of
            // non-negative windows fell (DALDARA 1) or the chosen ratio is negative (2 to 21). It
            // draws them white-filled with a dark red outline. For example, DALDARA 5 tests A21,
            // the 12-bar window.
            aa1.Name = "AA1";
            // In the attribute strings, BRUSH sets the body fill and COLOR the outline. The four
            // sets below pair a white body with up closes and a solid body with down closes.
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same weak-measure test as AA1 but for down closes, drawn solid dark red. For DALDARA
            // 1 this means Total is below its previous value and the close is below the previous
            // close.
            FormulaData aa2 = IF(this.DALDARA == 1.0 & Total < REF(Total, 1d) & closedn,
                base.STOCK,
                IF(this.DALDARA == 2.0 & A1 == 0 & closedn,
                    base.STOCK,
                    IF(this.DALDARA == 3.0 & A5 == 0 & closedn,
                        base.STOCK,
                        IF(this.DALDARA == 4.0 & A11 == 0 & closedn,
                            base.STOCK,
                            IF(this.DALDARA == 5.0 & A21 == 0 & closedn,
                                base.STOCK,
                                IF(this.DALDARA == 6.0 & A41 == 0 & closedn,
                                    base.STOCK,
                                    IF(this.DALDARA == 7.0 & A61 == 0 & closedn,
                                        base.STOCK,
                                        IF(this.DALDARA == 8.0 & A81 == 0 & closedn,
                                            base.STOCK,
                                            IF(this.DALDARA == 9.0 & A101 == 0 & closedn,
                                                base.STOCK,
                                                IF(this.DALDARA == 10.0 & A121 == 0 & closedn,
                                                    base.STOCK,
                                                    IF(this.DALDARA == 11.0 & A141 == 0 & closedn,
                                                        base.STOCK,
                                                        IF(this.DALDARA == 12.0 & A161 == 0 & closedn,
                                                            base.STOCK,
                                                            IF(this.DALDARA == 13.0 & A181 == 0 & closedn,
                                                                base.STOCK,
                                                                IF(this.DALDARA == 14.0 & A201 == 0 & closedn,
                                                                    base.STOCK,
                                                                    IF(this.DALDARA == 15.0 & A221 == 0 & closedn,
                                                                        base.STOCK,
                                                                        IF(this.DALDARA == 16.0 & A241 == 0 & closedn,
                                                                            base.STOCK,
                                                                            IF(this.DALDARA == 17.0 & A261 == 0 & closedn,
                                                                                base.STOCK,
                                                                                IF(this.DALDARA == 18.0 & A281 == 0 & closedn,
                                                                                    base.STOCK,
                                                                                    IF(this.DALDARA == 19.0 & A301 == 0 & closedn,
                                                                                        base.STOCK,
                                                                                        IF(this.DALDARA == 20.0 & A321 == 0 & closedn,
                                                                                            base.STOCK,
                                                                                            IF(this.DALDARA == 21.0 & A341 == 0 & closedn,
                                                                                                base.STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Strong case: Total held or rose (DALDARA 1), or the chosen flag is 1 (2 to 21). An
            // unchanged Total counts as strong, since the test is >=. Up closes here are drawn
            // white with a blue outline.
            FormulaData aa3 = IF(this.DALDARA == 1.0 & Total >= REF(Total, 1d) & closeup,
                base.STOCK,
                IF(this.DALDARA == 2.0 & A1 == 1 & closeup,
                    base.STOCK,
                    IF(this.DALDARA == 3.0 & A5 == 1 & closeup,
                        base.STOCK,
                        IF(this.DALDARA == 4.0 & A11 == 1 & closeup,
                            base.STOCK,
                            IF(this.DALDARA == 5.0 & A21 == 1 & closeup,
                                base.STOCK,
                                IF(this.DALDARA == 6.0 & A41 == 1 & closeup,
                                    base.STOCK,
                                    IF(this.DALDARA == 7.0 & A61 == 1 & closeup,
                                        base.STOCK,
                                        IF(this.DALDARA == 8.0 & A81 == 1 & closeup,
                                            base.STOCK,
                                            IF(this.DALDARA == 9.0 & A101 == 1 & closeup,
                                                base.STOCK,
                                                IF(this.DALDARA == 10.0 & A121 == 1 & closeup,
                                                    base.STOCK,
                                                    IF(this.DALDARA == 11.0 & A141 == 1 & closeup,
                                                        base.STOCK,
                                                        IF(this.DALDARA == 12.0 & A161 == 1 & closeup,
                                                            base.STOCK,
                                                            IF(this.DALDARA == 13.0 & A181 == 1 & closeup,
                                                                base.STOCK,
                                                                IF(this.DALDARA == 14.0 & A201 == 1 & closeup,
                                                                    base.STOCK,
                                                                    IF(this.DALDARA == 15.0 & A221 == 1 & closeup,
                                                                        base.STOCK,
                                                                        IF(this.DALDARA == 16.0 & A241 == 1 & closeup,
                                                                            base.STOCK,
                                                                            IF(this.DALDARA == 17.0 & A261 == 1 & closeup,
                                                                                base.STOCK,
                                                                                IF(this.DALDARA == 18.0 & A281 == 1 & closeup,
                                                                                    base.STOCK,
                                                                                    IF(this.DALDARA == 19.0 & A301 == 1 & closeup,
                                                                                        base.STOCK,
                                                                                        IF(this.DALDARA == 20.0 & A321 == 1 & closeup,
                                                                                            base.STOCK,
                                                                                            IF(this.DALDARA == 21.0 & A341 == 1 & closeup,
                                                                                                base.STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Strong measure with a down close, drawn solid blue. Together AA1 to AA4 cover every
            // combination of weak/strong and up/down for DALDARA 1 to 21.
            FormulaData aa4 = IF(this.DALDARA == 1.0 & Total >= REF(Total, 1d) & closedn,
                base.STOCK,
                IF(this.DALDARA == 2.0 & A1 == 1 & closedn,
                    base.STOCK,
                    IF(this.DALDARA == 3.0 & A5 == 1 & closedn,
                        base.STOCK,
                        IF(this.DALDARA == 4.0 & A11 == 1 & closedn,
                            base.STOCK,
                            IF(this.DALDARA == 5.0 & A21 == 1 & closedn,
                                base.STOCK,
                                IF(this.DALDARA == 6.0 & A41 == 1 & closedn,
                                    base.STOCK,
                                    IF(this.DALDARA == 7.0 & A61 == 1 & closedn,
                                        base.STOCK,
                                        IF(this.DALDARA == 8.0 & A81 == 1 & closedn,
                                            base.STOCK,
                                            IF(this.DALDARA == 9.0 & A101 == 1 & closedn,
                                                base.STOCK,
                                                IF(this.DALDARA == 10.0 & A121 == 1 & closedn,
                                                    base.STOCK,
                                                    IF(this.DALDARA == 11.0 & A141 == 1 & closedn,
                                                        base.STOCK,
                                                        IF(this.DALDARA == 12.0 & A161 == 1 & closedn,
                                                            base.STOCK,
                                                            IF(this.DALDARA == 13.0 & A181 == 1 & closedn,
                                                                base.STOCK,
                                                                IF(this.DALDARA == 14.0 & A201 == 1 & closedn,
                                                                    base.STOCK,
                                                                    IF(this.DALDARA == 15.0 & A221 == 1 & closedn,
                                                                        base.STOCK,
                                                                        IF(this.DALDARA == 16.0 & A241 == 1 & closedn,
                                                                            base.STOCK,
                                                                            IF(this.DALDARA == 17.0 & A261 == 1 & closedn,
                                                                                base.STOCK,
                                                                                IF(this.DALDARA == 18.0 & A281 == 1 & closedn,
                                                                                    base.STOCK,
                                                                                    IF(this.DALDARA == 19.0 & A301 == 1 & closedn,
                                                                                        base.STOCK,
                                                                                        IF(this.DALDARA == 20.0 & A321 == 1 & closedn,
                                                                                            base.STOCK,
                                                                                            IF(this.DALDARA == 21.0 & A341 == 1 & closedn,
                                                                                                base.STOCK,
                                                                                                double.NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars by close against the pivot band: red below PLmn, blue at or
            // above PLmx, gold between (or on PLmn). A close exactly on PLmn, below PLmx, is
            // gold.
            FormulaData aa5 = IF(this.DALDARA == 22.0 & base.CLOSE < PLmn & closeup,
                base.STOCK,
                double.NaN);
            // Close below PLmn with an up close, drawn white with a red outline. With PLmn 99, a
            // close of 98 that is higher than the previous close lands here.
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Close below PLmn with a down close, drawn solid red.
            FormulaData aa6 = IF(this.DALDARA == 22.0 & base.CLOSE < PLmn & closedn,
                base.STOCK,
                double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Close at or above PLmx with an up close, drawn white with a blue outline. A close
            // exactly equal to PLmx counts here, not as gold.
            FormulaData aa7 = IF(this.DALDARA == 22.0 & base.CLOSE >= PLmx & closeup,
                base.STOCK,
                double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Close at or above PLmx with a down close, drawn solid blue.
            FormulaData aa8 = IF(this.DALDARA == 22.0 & base.CLOSE >= PLmx & closedn,
                base.STOCK,
                double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1 the band has no width, and no bar can be gold.
            FormulaData aa9 = IF(this.DALDARA == 22.0 & base.CLOSE >= PLmn & base.CLOSE < PLmx & closeup,
                base.STOCK,
                double.NaN);
            // With PLmn 99 and PLmx 101, a close of 100 or exactly 99 is gold, while 101 is blue.
            // The three price tests split every close cleanly, so exactly one of AA5 to AA10 holds
            // each bar under DALDARA 22.
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold case for a down close, drawn solid gold.
            FormulaData aa10 = IF(this.DALDARA == 22.0 & base.CLOSE >= PLmn & base.CLOSE < PLmx & closedn,
                base.STOCK,
                double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-way split against the lower and upper of Tenkan/Kijun.
            // A close exactly on mntk, below mxtk, is gold.
            FormulaData aa11 = IF(this.DALDARA == 23.0 & base.CLOSE < mntk & closeup,
                base.STOCK,
                double.NaN);
            // Close below both Tenkan and Kijun with an up close, drawn white with a red outline.
            // With Tenkan 105 and Kijun 103, any close under 103 is red.
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Below both lines with a down close, drawn solid red.
            FormulaData aa12 = IF(this.DALDARA == 23.0 & base.CLOSE < mntk & closedn,
                base.STOCK,
                double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // At or above the higher line with an up close. In the same example, a close of 105 or
            // more is blue.
            FormulaData aa13 = IF(this.DALDARA == 23.0 & base.CLOSE >= mxtk & closeup,
                base.STOCK,
                double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // At or above the higher line with a down close, drawn solid blue.
            FormulaData aa14 = IF(this.DALDARA == 23.0 & base.CLOSE >= mxtk & closedn,
                base.STOCK,
                double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Between the lines: in the example, a close from 103 up to but not including 105 is
            // gold. On bars where Tenkan equals Kijun this range is empty, so no bar can be gold.
            FormulaData aa15 = IF(this.DALDARA == 23.0 & base.CLOSE >= mntk & base.CLOSE < mxtk & closeup,
                base.STOCK,
                double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // Gold case for a down close. As with DALDARA 22, the price tests and the up/down
            // split put each bar in exactly one of AA11 to AA16.
            FormulaData aa16 = IF(this.DALDARA == 23.0 & base.CLOSE >= mntk & base.CLOSE < mxtk & closedn,
                base.STOCK,
                double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // The sixteen bar series also have their text hidden, matching the lines above.
            base.SETTEXTVISIBLE(aa1, false);
            base.SETTEXTVISIBLE(aa2, false);
            base.SETTEXTVISIBLE(aa3, false);
            base.SETTEXTVISIBLE(aa4, false);
            base.SETTEXTVISIBLE(aa5, false);
            base.SETTEXTVISIBLE(aa6, false);
            base.SETTEXTVISIBLE(aa7, false);
            base.SETTEXTVISIBLE(aa8, false);
            base.SETTEXTVISIBLE(aa9, false);
            base.SETTEXTVISIBLE(aa10, false);
            base.SETTEXTVISIBLE(aa11, false);
            base.SETTEXTVISIBLE(aa12, false);
            base.SETTEXTVISIBLE(aa13, false);
            base.SETTEXTVISIBLE(aa14, false);
            base.SETTEXTVISIBLE(aa15, false);
            base.SETTEXTVISIBLE(aa16, false);
            // Only the series listed here are returned. The bounds, ratios, flags and Total that
            // they depend on are built above but not included, so they carry no attributes of
            // their own.
            return new FormulaPackage(new FormulaData[]
            {
                mID,
                hL1,
                lL1,
                hL2,
                lL2,
                tenkan,
                kijun,
                chikou,
                senkouA,
                senkouB,
                fillRGN1,
                fillRGN2,
                fillRGN3,
                fillRGN4,
                fillRGN5,
                fillRGN6,
                DD,
                DD1,
                WD,
                fillRGN7,
                fillRGN8,
                aa1,
                aa2,
                aa3,
                aa4,
                aa5,
                aa6,
                aa7,
                aa8,
                aa9,
                aa10,
                aa11,
                aa12,
                aa13,
                aa14,
                aa15,
                aa16
            }, "");
        }

        public override string LongName => "Clouds";
        public override string Description => "";
    }
}
