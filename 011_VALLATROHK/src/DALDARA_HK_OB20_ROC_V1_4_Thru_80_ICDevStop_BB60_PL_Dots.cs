/*
 * Draws a chart overlay from one bar series: a band around a shifted typical-price average,
 * Ichimoku-style lines, and bar colours chosen by a selectable test. Run builds each series from
 * the provider's high, low and close. A score from the ordering of close, Tenkan, Kijun and the
 * two spans decides whether seven range-based levels sit under recent highs or over recent lows,
 * and the zones between those levels are filled. Twenty rate-of-change signs are then taken, and
 * the DALDARA parameter picks which test, together with the close against the previous close,
 * colours each bar. The constructor registers the seven parameters whose fields Run reads.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK category. Its drawable output is the FormulaPackage that Run
    /// returns, and LongName gives its display name.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_ROC_V1_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period in bars for both the MID average of typical price and the population standard
        /// deviation of the close used for the bands.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the standard deviation for the inner band pair, HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer band pair, HL2 and LL2. With the defaults 1 and 2, the outer
        /// pair sits twice as far from MID as the inner pair.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Lookback for Tenkan, the midpoint of the highest high and the lowest low over that many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun. It also sets the backward shift of both spans and the forward offset
        /// of Chikou, and doubled, it sets the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero leaves Chikou as NaN. Any other value gives Chikou the close from KIJUNPERIOD bars
        /// later.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colour test. Value 1 uses the change in the count of rising lookbacks, 2
        /// to 21 use one rate-of-change sign each, 22 uses the DD channel and 23 uses the
        /// Tenkan/Kijun span.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers each parameter by name with three numeric strings, which read as a starting
        /// value followed by a lower and an upper bound. Every starting value lies inside its
        /// bounds; for example, BBN starts at 60 within 10 to 100.
        /// </summary>
        public DALDARA_HK_OB20_ROC_V1_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // Besides 0, no value in the 0 to 23 range matches mode 22 or 23 unless it equals
            // them. With 0, none of the sixteen bar-colour series gets a value.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Computes every series over the provider's bars and returns only the drawable subset. The
        /// order of steps matters wherever a later series reads an earlier one, most of all for
        /// Total, which is reassigned partway through.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series such as H, L, C or CLOSE is read below.
            DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars and then read from the previous
            // bar, so the current bar's prices do not move MID. Example: typical prices 99, 100
            // and 101 in the window give 100, which appears one bar later.
            var MID = REF(MA((H + L + C) / 3d, BBN), 1d);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The deviation term is not shifted the way MID is, so it includes the current close.
            // Example: MID 100, STDP 2 and PZ1 1 give HL 102 and LL 98.
            var HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // Uses the same MID with the second multiplier. With PZ2 2 and STDP 2, HL2 is 104 and
            // LL2 is 96, so the outer pair lies outside HL and LL whenever PZ2 exceeds PZ1 and the
            // deviation is positive.
            var HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // Hides the labels of the five band lines; the lines themselves stay in the returned
            // package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Midpoint of the high/low range over TENKANPERIOD bars. Example: a highest high of
            // 110 and a lowest low of 100 give 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // The same midpoint over KIJUNPERIOD bars, 26 by default, so with the defaults Kijun
            // spans a longer window than Tenkan's 9.
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // A negative REF offset reads forward in time, giving the close that lies KIJUNPERIOD
            // bars ahead of each bar.
            var Chikou = IF(CHIKOU_PLT == 0d, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun read from KIJUNPERIOD bars back, so each bar shows the
            // value computed that many bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint over 2*KIJUNPERIOD bars, 52 with the default, shifted back by KIJUNPERIOD
            // in the same way as SenkouA.
            var SenkouB = REF((HHV(H, 2d * KIJUNPERIOD) + LLV(L, 2d * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and upper edges of the Tenkan/Kijun span that mode 23
            // tests the close against.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // These are the five lines whose order is scored: SMA1 is the close, SMA2 Tenkan, SMA3
            // Kijun, SMA4 SenkouA and SMA5 SenkouB.
            var SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            var SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            var SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each Con test requires one strict ordering of all five lines and yields its weight,
            // or 0. P10 needs close above Tenkan above Kijun above SenkouA above SenkouB. Each
            // chain covers all five lines with strict comparisons, so a tie between any two lines
            // fails every test on that bar.
            var P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10d, 0d);
            P10.Name = "P10";
            var Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9d, 0d);
            Con9A.Name = "Con9A";
            var Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9d, 0d);
            Con9B.Name = "Con9B";
            var Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9d, 0d);
            Con9C.Name = "Con9C";
            var Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9d, 0d);
            Con9D.Name = "Con9D";
            // A group sum is nonzero only when the bar's ordering matches one of the group's
            // tests.
            var P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            var Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8d, 0d);
            Con8A.Name = "Con8A";
            var Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8d, 0d);
            Con8B.Name = "Con8B";
            var Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8d, 0d);
            Con8C.Name = "Con8C";
            var P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            var Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7d, 0d);
            Con7A.Name = "Con7A";
            var Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7d, 0d);
            Con7B.Name = "Con7B";
            var Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7d, 0d);
            Con7C.Name = "Con7C";
            var Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7d, 0d);
            Con7D.Name = "Con7D";
            var Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7d, 0d);
            Con7E.Name = "Con7E";
            var Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7d, 0d);
            Con7F.Name = "Con7F";
            var P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            var Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6d, 0d);
            Con6A.Name = "Con6A";
            var Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6d, 0d);
            Con6B.Name = "Con6B";
            var Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6d, 0d);
            Con6C.Name = "Con6C";
            var Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6d, 0d);
            Con6D.Name = "Con6D";
            var Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6d, 0d);
            Con6E.Name = "Con6E";
            var Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6d, 0d);
            Con6F.Name = "Con6F";
            var Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6d, 0d);
            Con6G.Name = "Con6G";
            var P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            var Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5d, 0d);
            Con5A.Name = "Con5A";
            var Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5d, 0d);
            Con5B.Name = "Con5B";
            var Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5d, 0d);
            Con5C.Name = "Con5C";
            var Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5d, 0d);
            Con5D.Name = "Con5D";
            var Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5d, 0d);
            Con5E.Name = "Con5E";
            var Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5d, 0d);
            Con5F.Name = "Con5F";
            var P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            var Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4d, 0d);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4d, 0d);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4d, 0d);
            Con4C.Name = "Con4C";
            var Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4d, 0d);
            Con4D.Name = "Con4D";
            var P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            var Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3d, 0d);
            Con3A.Name = "Con3A";
            var Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3d, 0d);
            Con3B.Name = "Con3B";
            var Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3d, 0d);
            Con3C.Name = "Con3C";
            var Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3d, 0d);
            Con3D.Name = "Con3D";
            var Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3d, 0d);
            Con3E.Name = "Con3E";
            var Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3d, 0d);
            Con3F.Name = "Con3F";
            var Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3d, 0d);
            Con3G.Name = "Con3G";
            var Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3d, 0d);
            Con3H.Name = "Con3H";
            var Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3d, 0d);
            Con3I.Name = "Con3I";
            var Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3d, 0d);
            Con3J.Name = "Con3J";
            // P3 and P1 each hold ten tests, the most of any positive group. P10 holds a single
            // test.
            var P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            var Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2d, 0d);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2d, 0d);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2d, 0d);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2d, 0d);
            Con2D.Name = "Con2D";
            var Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2d, 0d);
            Con2E.Name = "Con2E";
            var Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2d, 0d);
            Con2F.Name = "Con2F";
            var P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            var Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1d, 0d);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1d, 0d);
            Con1B.Name = "Con1B";
            var Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1d, 0d);
            Con1C.Name = "Con1C";
            var Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1d, 0d);
            Con1D.Name = "Con1D";
            var Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1d, 0d);
            Con1E.Name = "Con1E";
            var Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1d, 0d);
            Con1F.Name = "Con1F";
            var Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1d, 0d);
            Con1G.Name = "Con1G";
            var Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1d, 0d);
            Con1H.Name = "Con1H";
            var Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1d, 0d);
            Con1I.Name = "Con1I";
            var Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1d, 0d);
            Con1J.Name = "Con1J";
            var P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The M groups carry negative weights, mirroring the P groups in sign from -1 up to
            // -10.
            var ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1d, 0d);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1d, 0d);
            ConM1B.Name = "ConM1B";
            var ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1d, 0d);
            ConM1C.Name = "ConM1C";
            var ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1d, 0d);
            ConM1D.Name = "ConM1D";
            var ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1d, 0d);
            ConM1E.Name = "ConM1E";
            var ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1d, 0d);
            ConM1F.Name = "ConM1F";
            var ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1d, 0d);
            ConM1G.Name = "ConM1G";
            var ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1d, 0d);
            ConM1H.Name = "ConM1H";
            var ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1d, 0d);
            ConM1I.Name = "ConM1I";
            var ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1d, 0d);
            ConM1J.Name = "ConM1J";
            // M1 mirrors P1 with ten tests of weight -1 each.
            var M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            var ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2d, 0d);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2d, 0d);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2d, 0d);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2d, 0d);
            ConM2D.Name = "ConM2D";
            var ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2d, 0d);
            ConM2E.Name = "ConM2E";
            var ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2d, 0d);
            ConM2F.Name = "ConM2F";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            var ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3d, 0d);
            ConM3A.Name = "ConM3A";
            var ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3d, 0d);
            ConM3B.Name = "ConM3B";
            var ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3d, 0d);
            ConM3C.Name = "ConM3C";
            var ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3d, 0d);
            ConM3D.Name = "ConM3D";
            var ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3d, 0d);
            ConM3E.Name = "ConM3E";
            var ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3d, 0d);
            ConM3F.Name = "ConM3F";
            var ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3d, 0d);
            ConM3G.Name = "ConM3G";
            var ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3d, 0d);
            ConM3H.Name = "ConM3H";
            var ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3d, 0d);
            ConM3I.Name = "ConM3I";
            var ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3d, 0d);
            ConM3J.Name = "ConM3J";
            var M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            var ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4d, 0d);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4d, 0d);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4d, 0d);
            ConM4C.Name = "ConM4C";
            var ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4d, 0d);
            ConM4D.Name = "ConM4D";
            var M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            var ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5d, 0d);
            ConM5A.Name = "ConM5A";
            var ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5d, 0d);
            ConM5B.Name = "ConM5B";
            var ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5d, 0d);
            ConM5C.Name = "ConM5C";
            var ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5d, 0d);
            ConM5D.Name = "ConM5D";
            var ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5d, 0d);
            ConM5E.Name = "ConM5E";
            var ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5d, 0d);
            ConM5F.Name = "ConM5F";
            var M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            var ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6d, 0d);
            ConM6A.Name = "ConM6A";
            var ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6d, 0d);
            ConM6B.Name = "ConM6B";
            var ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6d, 0d);
            ConM6C.Name = "ConM6C";
            var ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6d, 0d);
            ConM6D.Name = "ConM6D";
            var ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6d, 0d);
            ConM6E.Name = "ConM6E";
            var ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6d, 0d);
            ConM6F.Name = "ConM6F";
            var ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6d, 0d);
            ConM6G.Name = "ConM6G";
            var M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            var ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7d, 0d);
            ConM7A.Name = "ConM7A";
            var ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7d, 0d);
            ConM7B.Name = "ConM7B";
            var ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7d, 0d);
            ConM7C.Name = "ConM7C";
            var ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7d, 0d);
            ConM7D.Name = "ConM7D";
            var ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7d, 0d);
            ConM7E.Name = "ConM7E";
            var ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7d, 0d);
            ConM7F.Name = "ConM7F";
            var M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            var ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8d, 0d);
            ConM8A.Name = "ConM8A";
            var ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8d, 0d);
            ConM8B.Name = "ConM8B";
            var ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8d, 0d);
            ConM8C.Name = "ConM8C";
            var M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            var ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9d, 0d);
            ConM9A.Name = "ConM9A";
            var ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9d, 0d);
            ConM9B.Name = "ConM9B";
            var ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9d, 0d);
            ConM9C.Name = "ConM9C";
            var ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9d, 0d);
            ConM9D.Name = "ConM9D";
            var M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // Weight -10 applies when SenkouB > SenkouA > Kijun > Tenkan > close, the exact
            // reverse of the P10 ordering.
            var M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10d, 0d);
            M10.Name = "M10";
            // An ordering that no test lists, or any tie, adds nothing. Example: close 105, Tenkan
            // 104, Kijun 103, SenkouA 102 and SenkouB 101 satisfy P10, which contributes 10.
            var Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var RT = REF(Total, 1d);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // Twenty-bar average of the two-bar range, that is, the highest high minus the lowest
            // low of this bar and the previous one.
            var AVTR = MA(HHV(H, 2d) - LLV(L, 2d), 20d);
            AVTR.Name = "AVTR";
            // Standard deviation of that same two-bar range over the same 20 bars. It spaces the
            // seven levels below in whole multiples.
            var SD = STD(HHV(H, 2d) - LLV(L, 2d), 20d);
            SD.Name = "SD";
            // Bull levels take the 20-bar highest of the high, less AVTR and a multiple of SD,
            // running from minus 3 SD in BLV7 to plus 3 SD in BLV1. Bear levels take the 20-bar
            // lowest of the low plus AVTR, with the SD term reversed. Example for one bar: H 100,
            // AVTR 2 and SD 0.5 give 96.5, 98 and 99.5 for the -3, 0 and +3 SD terms.
            var BLV7 = HHV(H - AVTR - 3d * SD, 20d);
            BLV7.Name = "BLV7";
            var BrV7 = LLV(L + AVTR + 3d * SD, 20d);
            BrV7.Name = "BrV7";
            var BLV6 = HHV(H - AVTR - 2d * SD, 20d);
            BLV6.Name = "BLV6";
            var BrV6 = LLV(L + AVTR + 2d * SD, 20d);
            BrV6.Name = "BrV6";
            var BLV5 = HHV(H - AVTR - SD, 20d);
            BLV5.Name = "BLV5";
            var BrV5 = LLV(L + AVTR + SD, 20d);
            BrV5.Name = "BrV5";
            var BLV4 = HHV(H - AVTR, 20d);
            BLV4.Name = "BLV4";
            var BrV4 = LLV(L + AVTR, 20d);
            BrV4.Name = "BrV4";
            var BLV3 = HHV(H - AVTR + SD, 20d);
            BLV3.Name = "BLV3";
            var BrV3 = LLV(L + AVTR - SD, 20d);
            BrV3.Name = "BrV3";
            var BLV2 = HHV(H - AVTR + 2d * SD, 20d);
            BLV2.Name = "BLV2";
            var BrV2 = LLV(L + AVTR - 2d * SD, 20d);
            BrV2.Name = "BrV2";
            var BLV1 = HHV(H - AVTR + 3d * SD, 20d);
            BLV1.Name = "BLV1";
            var BrV1 = LLV(L + AVTR - 3d * SD, 20d);
            BrV1.Name = "BrV1";
            // This reads the ordering score built above, not the rate-of-change count that later
            // reuses the name Total. A score of exactly 0 counts as bullish and picks the BLV
            // levels.
            var Val7 = IF(Total >= 0d, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            var Val6 = IF(Total >= 0d, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            var Val5 = IF(Total >= 0d, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            var Val4 = IF(Total >= 0d, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            var Val3 = IF(Total >= 0d, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            var Val2 = IF(Total >= 0d, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            var Val1 = IF(Total >= 0d, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // The constant condition 1 fills between each adjacent pair of levels on every bar,
            // giving six zones from Val1/Val2 down to Val6/Val7, each with its own brush.
            var RG6 = FILLRGN(1d, Val1, Val2);
            RG6.SetAttrs("Brush#45FFD700");
            var RG5 = FILLRGN(1d, Val2, Val3);
            RG5.SetAttrs("Brush#55ADFF2F");
            var RG4 = FILLRGN(1d, Val3, Val4);
            RG4.SetAttrs("Brush#35008000");
            var RG3 = FILLRGN(1d, Val4, Val5);
            RG3.SetAttrs("Brush#30FF0000");
            var RG2 = FILLRGN(1d, Val5, Val6);
            RG2.SetAttrs("Brush#2000FFFF");
            var RG1 = FILLRGN(1d, Val6, Val7);
            RG1.SetAttrs("Brush#30D3D3D3");
            // Hides the labels of the seven levels; their lines and fills are still drawn.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // Three-bar typical-price average read from the previous bar. DD1 is that same value
            // one more bar back, so the pair shows the last step of this short average.
            var DD = REF(MA((H + L + C) / 3d, 3d), 1d);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1d);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar version, also read from the previous bar. It is only drawn and feeds no
            // test.
            var WD = REF(MA((H + L + C) / 3d, 15d), 1d);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower edges of the DD/DD1 channel that mode 22 tests
            // the close against.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Fills green while DD is above DD1 and darker while it is below. On bars where the
            // two are equal, neither condition holds and nothing is filled.
            var RGG = FILLRGN(DD > DD1, DD, DD1);
            RGG.SetAttrs("Brush#5000FF00");
            var RGD = FILLRGN(DD < DD1, DD, DD1);
            RGD.SetAttrs("Brush#80008000");
            // Percent change of the close over 4 bars. ROC2 to ROC20 repeat it with lookbacks in
            // steps of 4, up to 80. Example: a close of 102 against 100 four bars back gives 2.
            var ROC1 = (CLOSE - REF(CLOSE, 4d)) / REF(CLOSE, 4d) * 100d;
            ROC1.Name = "ROC1";
            var ROC2 = (CLOSE - REF(CLOSE, 8d)) / REF(CLOSE, 8d) * 100d;
            ROC2.Name = "ROC2";
            var ROC3 = (CLOSE - REF(CLOSE, 12d)) / REF(CLOSE, 12d) * 100d;
            ROC3.Name = "ROC3";
            var ROC4 = (CLOSE - REF(CLOSE, 16d)) / REF(CLOSE, 16d) * 100d;
            ROC4.Name = "ROC4";
            var ROC5 = (CLOSE - REF(CLOSE, 20d)) / REF(CLOSE, 20d) * 100d;
            ROC5.Name = "ROC5";
            var ROC6 = (CLOSE - REF(CLOSE, 24d)) / REF(CLOSE, 24d) * 100d;
            ROC6.Name = "ROC6";
            var ROC7 = (CLOSE - REF(CLOSE, 28d)) / REF(CLOSE, 28d) * 100d;
            ROC7.Name = "ROC7";
            var ROC8 = (CLOSE - REF(CLOSE, 32d)) / REF(CLOSE, 32d) * 100d;
            ROC8.Name = "ROC8";
            var ROC9 = (CLOSE - REF(CLOSE, 36d)) / REF(CLOSE, 36d) * 100d;
            ROC9.Name = "ROC9";
            var ROC10 = (CLOSE - REF(CLOSE, 40d)) / REF(CLOSE, 40d) * 100d;
            ROC10.Name = "ROC10";
            var ROC11 = (CLOSE - REF(CLOSE, 44d)) / REF(CLOSE, 44d) * 100d;
            ROC11.Name = "ROC11";
            var ROC12 = (CLOSE - REF(CLOSE, 48d)) / REF(CLOSE, 48d) * 100d;
            ROC12.Name = "ROC12";
            var ROC13 = (CLOSE - REF(CLOSE, 52d)) / REF(CLOSE, 52d) * 100d;
            ROC13.Name = "ROC13";
            var ROC14 = (CLOSE - REF(CLOSE, 56d)) / REF(CLOSE, 56d) * 100d;
            ROC14.Name = "ROC14";
            var ROC15 = (CLOSE - REF(CLOSE, 60d)) / REF(CLOSE, 60d) * 100d;
            ROC15.Name = "ROC15";
            var ROC16 = (CLOSE - REF(CLOSE, 64d)) / REF(CLOSE, 64d) * 100d;
            ROC16.Name = "ROC16";
            var ROC17 = (CLOSE - REF(CLOSE, 68d)) / REF(CLOSE, 68d) * 100d;
            ROC17.Name = "ROC17";
            var ROC18 = (CLOSE - REF(CLOSE, 72d)) / REF(CLOSE, 72d) * 100d;
            ROC18.Name = "ROC18";
            var ROC19 = (CLOSE - REF(CLOSE, 76d)) / REF(CLOSE, 76d) * 100d;
            ROC19.Name = "ROC19";
            var ROC20 = (CLOSE - REF(CLOSE, 80d)) / REF(CLOSE, 80d) * 100d;
            ROC20.Name = "ROC20";
            // Sign flag for each lookback: 1 when the change is zero or positive, so a flat close
            // counts as up, and 0 otherwise.
            var A1 = IF(ROC1 >= 0d, 1d, 0d);
            A1.Name = "A1";
            var A2 = IF(ROC2 >= 0d, 1d, 0d);
            A2.Name = "A2";
            var A3 = IF(ROC3 >= 0d, 1d, 0d);
            A3.Name = "A3";
            var A4 = IF(ROC4 >= 0d, 1d, 0d);
            A4.Name = "A4";
            var A5 = IF(ROC5 >= 0d, 1d, 0d);
            A5.Name = "A5";
            var A6 = IF(ROC6 >= 0d, 1d, 0d);
            A6.Name = "A6";
            var A7 = IF(ROC7 >= 0d, 1d, 0d);
            A7.Name = "A7";
            var A8 = IF(ROC8 >= 0d, 1d, 0d);
            A8.Name = "A8";
            var A9 = IF(ROC9 >= 0d, 1d, 0d);
            A9.Name = "A9";
            var A10 = IF(ROC10 >= 0d, 1d, 0d);
            A10.Name = "A10";
            var A11 = IF(ROC11 >= 0d, 1d, 0d);
            A11.Name = "A11";
            var A12 = IF(ROC12 >= 0d, 1d, 0d);
            A12.Name = "A12";
            var A13 = IF(ROC13 >= 0d, 1d, 0d);
            A13.Name = "A13";
            var A14 = IF(ROC14 >= 0d, 1d, 0d);
            A14.Name = "A14";
            var A15 = IF(ROC15 >= 0d, 1d, 0d);
            A15.Name = "A15";
            var A16 = IF(ROC16 >= 0d, 1d, 0d);
            A16.Name = "A16";
            var A17 = IF(ROC17 >= 0d, 1d, 0d);
            A17.Name = "A17";
            var A18 = IF(ROC18 >= 0d, 1d, 0d);
            A18.Name = "A18";
            var A19 = IF(ROC19 >= 0d, 1d, 0d);
            A19.Name = "A19";
            var A20 = IF(ROC20 >= 0d, 1d, 0d);
            A20.Name = "A20";
            // Reassigns Total to the count of non-negative changes, 0 to 20, since each flag is 1
            // or 0. The levels above keep the ordering score, and mode 1 below compares this count
            // with its value on the previous bar. Example: 13 rising lookbacks give 13.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(Total, 5d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Equal closes count as up. Because Closeup and CloseDn are opposite tests, each bar
            // lands in at most one series of each up/down pair below.
            var Closeup = CLOSE >= REF(CLOSE, 1d);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1d);
            CloseDn.Name = "CloseDn";
            // DALDARA chooses the filter. With 1, the filter is the count falling or holding against
            // the previous bar. With k from 2 to 21, the filter is the sign of the rate of change
            // for lookback 4*(k-1): for example, DALDARA 2 uses a lookback of 4 and DALDARA 21 uses 80.
            // DALDARA 22 uses the DD/DD1 channel and DALDARA 23 uses the Tenkan/Kijun span. Any other
            // value, including 0 and non-integers, leaves AA1..AA4 as NaN, so those bars get no
            // colour from them.
            var AA1 = IF(DALDARA == 1d & Total < REF(Total, 1d) & Closeup, STOCK, IF(DALDARA == 2d & A1 == 0d & Closeup, STOCK, IF(DALDARA == 3d & A2 == 0d & Closeup, STOCK, IF(DALDARA == 4d & A3 == 0d & Closeup, STOCK, IF(DALDARA == 5d & A4 == 0d & Closeup, STOCK, IF(DALDARA == 6d & A5 == 0d & Closeup, STOCK, IF(DALDARA == 7d & A6 == 0d & Closeup, STOCK, IF(DALDARA == 8d & A7 == 0d & Closeup, STOCK, IF(DALDARA == 9d & A8 == 0d & Closeup, STOCK, IF(DALDARA == 10d & A9 == 0d & Closeup, STOCK, IF(DALDARA == 11d & A10 == 0d & Closeup, STOCK, IF(DALDARA == 12d & A11 == 0d & Closeup, STOCK, IF(DALDARA == 13d & A12 == 0d & Closeup, STOCK, IF(DALDARA == 14d & A13 == 0d & Closeup, STOCK, IF(DALDARA == 15d & A14 == 0d & Closeup, STOCK, IF(DALDARA == 16d & A15 == 0d & Closeup, STOCK, IF(DALDARA == 17d & A16 == 0d & Closeup, STOCK, IF(DALDARA == 18d & A17 == 0d & Closeup, STOCK, IF(DALDARA == 19d & A18 == 0d & Closeup, STOCK, IF(DALDARA == 20d & A19 == 0d & Closeup, STOCK, IF(DALDARA == 21d & A20 == 0d & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 and AA3 use a white brush, while AA2 and AA4 use a brush in their own colour. Up
            // closes therefore show a white body and down closes a filled one, dark red on the
            // bearish side of the filter and blue on the bullish side.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This is the same chain as AA1 but tested with CloseDn. DALDARA holds one value, so
            // at most one branch of a chain can match, and the nesting order does not change the
            // result. Example: with DALDARA 5, a close of 95 against 100 sixteen bars back gives
            // ROC4 -5 and A4 0, and a close below the previous close then sets AA2 to STOCK.
            var AA2 = IF(DALDARA == 1d & Total < REF(Total, 1d) & CloseDn, STOCK, IF(DALDARA == 2d & A1 == 0d & CloseDn, STOCK, IF(DALDARA == 3d & A2 == 0d & CloseDn, STOCK, IF(DALDARA == 4d & A3 == 0d & CloseDn, STOCK, IF(DALDARA == 5d & A4 == 0d & CloseDn, STOCK, IF(DALDARA == 6d & A5 == 0d & CloseDn, STOCK, IF(DALDARA == 7d & A6 == 0d & CloseDn, STOCK, IF(DALDARA == 8d & A7 == 0d & CloseDn, STOCK, IF(DALDARA == 9d & A8 == 0d & CloseDn, STOCK, IF(DALDARA == 10d & A9 == 0d & CloseDn, STOCK, IF(DALDARA == 11d & A10 == 0d & CloseDn, STOCK, IF(DALDARA == 12d & A11 == 0d & CloseDn, STOCK, IF(DALDARA == 13d & A12 == 0d & CloseDn, STOCK, IF(DALDARA == 14d & A13 == 0d & CloseDn, STOCK, IF(DALDARA == 15d & A14 == 0d & CloseDn, STOCK, IF(DALDARA == 16d & A15 == 0d & CloseDn, STOCK, IF(DALDARA == 17d & A16 == 0d & CloseDn, STOCK, IF(DALDARA == 18d & A17 == 0d & CloseDn, STOCK, IF(DALDARA == 19d & A18 == 0d & CloseDn, STOCK, IF(DALDARA == 20d & A19 == 0d & CloseDn, STOCK, IF(DALDARA == 21d & A20 == 0d & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Bullish side of AA1: in mode 1 the count holds or rises, and in modes 2 to 21 the
            // chosen sign flag equals 1.
            var AA3 = IF(DALDARA == 1d & Total >= REF(Total, 1d) & Closeup, STOCK, IF(DALDARA == 2d & A1 == 1d & Closeup, STOCK, IF(DALDARA == 3d & A2 == 1d & Closeup, STOCK, IF(DALDARA == 4d & A3 == 1d & Closeup, STOCK, IF(DALDARA == 5d & A4 == 1d & Closeup, STOCK, IF(DALDARA == 6d & A5 == 1d & Closeup, STOCK, IF(DALDARA == 7d & A6 == 1d & Closeup, STOCK, IF(DALDARA == 8d & A7 == 1d & Closeup, STOCK, IF(DALDARA == 9d & A8 == 1d & Closeup, STOCK, IF(DALDARA == 10d & A9 == 1d & Closeup, STOCK, IF(DALDARA == 11d & A10 == 1d & Closeup, STOCK, IF(DALDARA == 12d & A11 == 1d & Closeup, STOCK, IF(DALDARA == 13d & A12 == 1d & Closeup, STOCK, IF(DALDARA == 14d & A13 == 1d & Closeup, STOCK, IF(DALDARA == 15d & A14 == 1d & Closeup, STOCK, IF(DALDARA == 16d & A15 == 1d & Closeup, STOCK, IF(DALDARA == 17d & A16 == 1d & Closeup, STOCK, IF(DALDARA == 18d & A17 == 1d & Closeup, STOCK, IF(DALDARA == 19d & A18 == 1d & Closeup, STOCK, IF(DALDARA == 20d & A19 == 1d & Closeup, STOCK, IF(DALDARA == 21d & A20 == 1d & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Bullish filter with a lower close. Example in mode 1: a count of 13 against 12 on
            // the previous bar, with a close under the previous close, selects AA4.
            var AA4 = IF(DALDARA == 1d & Total >= REF(Total, 1d) & CloseDn, STOCK, IF(DALDARA == 2d & A1 == 1d & CloseDn, STOCK, IF(DALDARA == 3d & A2 == 1d & CloseDn, STOCK, IF(DALDARA == 4d & A3 == 1d & CloseDn, STOCK, IF(DALDARA == 5d & A4 == 1d & CloseDn, STOCK, IF(DALDARA == 6d & A5 == 1d & CloseDn, STOCK, IF(DALDARA == 7d & A6 == 1d & CloseDn, STOCK, IF(DALDARA == 8d & A7 == 1d & CloseDn, STOCK, IF(DALDARA == 9d & A8 == 1d & CloseDn, STOCK, IF(DALDARA == 10d & A9 == 1d & CloseDn, STOCK, IF(DALDARA == 11d & A10 == 1d & CloseDn, STOCK, IF(DALDARA == 12d & A11 == 1d & CloseDn, STOCK, IF(DALDARA == 13d & A12 == 1d & CloseDn, STOCK, IF(DALDARA == 14d & A13 == 1d & CloseDn, STOCK, IF(DALDARA == 15d & A14 == 1d & CloseDn, STOCK, IF(DALDARA == 16d & A15 == 1d & CloseDn, STOCK, IF(DALDARA == 17d & A16 == 1d & CloseDn, STOCK, IF(DALDARA == 18d & A17 == 1d & CloseDn, STOCK, IF(DALDARA == 19d & A18 == 1d & CloseDn, STOCK, IF(DALDARA == 20d & A19 == 1d & CloseDn, STOCK, IF(DALDARA == 21d & A20 == 1d & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 splits the close against the channel between DD and the previous DD. A
            // close exactly on PLmn, below PLmx, is gold.
            var AA5 = IF(DALDARA == 22d & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            // Closes below PLmn are red and closes at or above PLmx are blue. A white brush marks
            // up closes and a filled brush marks down closes, in the same way as the first four
            // series.
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 22d & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 22d & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 22d & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Because PLmn never exceeds PLmx, the three zones do not overlap, and when DD equals
            // DD1 the gold zone is empty. Example: DD 101 and DD1 99 give PLmn 99 and PLmx 101, so
            // a close of 100 is gold, 101 is blue and 98.5 is red.
            var AA9 = IF(DALDARA == 22d & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 22d & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 works the same way against min/max of Tenkan and Kijun. A close exactly
            // on MnTK, below MxTK, is gold.
            var AA11 = IF(DALDARA == 23d & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            // Uses the same colour scheme as mode 22, applied to the span edges.
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 23d & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 23d & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 23d & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Example: Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105, so a close of 104
            // above the previous close selects AA15. When Tenkan equals Kijun, the gold zone is
            // empty.
            var AA15 = IF(DALDARA == 23d & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 23d & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the labels of all sixteen bar-colour series.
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
            // Only the series named here go into the output, in this order. The Ichimoku lines,
            // both Total series and the rate-of-change series serve as inputs to them.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, RG6, RG5, RG4, RG3, RG2, RG1, DD, DD1, WD, RGG, RGD, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        /// <summary>
        /// Empty description text.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
