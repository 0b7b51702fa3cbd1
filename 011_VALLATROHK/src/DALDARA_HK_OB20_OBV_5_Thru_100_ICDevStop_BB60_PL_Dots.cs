/*
 * Builds a price-chart overlay in one pass over the bar data. It draws two pairs of deviation
 * bands around a one-bar-lagged average of the typical price, a fan of seven volatility stop
 * lines, and shading between two short typical-price averages. It also draws coloured copies of
 * the price bars. The stop fan switches between levels under the highs and levels over the lows,
 * based on a score that ranks the close against four midpoint-of-range lines. DALDARA chooses
 * which test colours the bars. Run gives Total and M1–M10 a second meaning halfway through, so
 * every read of the first Total has to stay above its reassignment.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class. The constructor registers the tunable parameters. Run reads bar data through
    /// the provider it is passed and returns the chosen series in one FormulaPackage.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_OBV_5_Thru_100_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These fields are matched by name to the AddParam entries in the constructor. DALDARA picks
        /// the bar-colouring rule: 1 through 21 use the volume-trend score, 22 uses the DD/DD1
        /// pair, and 23 uses Tenkan/Kijun. Any other value, 0 included, leaves every AA series NaN,
        /// so no bars are coloured.
        /// </summary>
        public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers one parameter per field. Each entry gives the parameter name and then three
        /// numbers, and in every entry the first number lies between the other two. The last
        /// argument is empty for all seven.
        /// </summary>
        public DALDARA_HK_OB20_OBV_5_Thru_100_ICDevStop_BB60_PL_Dots()
        {
            // BBN is the bar count for both the band centre's average and the deviation that sets
            // the band width. The default of 60 means each band point looks back 60 bars.
            AddParam("BBN", "60", "10", "100", "");
            // Pz1 and Pz2 multiply the deviation for the inner and outer band pairs. Their ranges
            // (0.8 to 3 and 1.8 to 4) overlap, so with Pz1 at 2.5 and Pz2 at 2 the HL/LL pair lies
            // outside HL2/LL2.
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            // TenkanPeriod and KijunPeriod are the high/low lookbacks of the two range-midpoint
            // lines. KijunPeriod also sets how far back SenkouA and SenkouB are read, and
            // SenkouB's window is twice its value.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // The default of 2 colours bars by comparing OBV with its 5-bar average, through A1.
            AddParam("DALDARA", "2", "0", "23", "");

        }
        /// <summary>
        /// Each statement combines whole series, and later statements read the variables produced
        /// by earlier ones, so the order matters. The first Total must be consumed by Val1–Val7
        /// before it is overwritten by the OBV count. The return value holds 39 series.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // H, L, C, CLOSE, VOL and STOCK all read from this provider, so the assignment has to
            // come before any series is built.
            DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars and then shifted back one bar by
            // REF. The centre on bar t therefore covers bars t-BBN through t-1 and leaves out the
            // current bar.
            FormulaData MID = REF((MA((H + L + C) / 3, BBN)), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The width term is not shifted, so it includes the current close even though the
            // centre does not. It is a deviation of closes, not of the typical price used for the
            // centre. Example: MID 50, deviation 2 and Pz1 1 give HL 52 and LL 48; with Pz2 2, HL2
            // and LL2 are 54 and 46.
            FormulaData HL = MID + PZ1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Switches off text display for the five band lines. The same call is repeated later
            // for the Val, DD and AA series.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);



            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, including the
            // current one. Example: over 9 bars, a top high of 110 and a bottom low of 100 give
            // 105.
            FormulaData Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");


            // Same midpoint over KIJUNPERIOD bars. With the defaults this window is longer than
            // Tenkan's, so Kijun reacts more slowly to new highs and lows.
            FormulaData Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Average of Tenkan and Kijun, taken from KIJUNPERIOD bars back. With the default 26,
            // bar t shows the value computed on bar t-26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Midpoint of the 2×KIJUNPERIOD high/low range (52 bars by default), lagged by the
            // same KIJUNPERIOD as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK bound the Tenkan/Kijun range that DALDARA 23 tests the close against.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";



            // SMA1 to SMA5 are the five series ranked by the ordering tests: the close, Tenkan,
            // Kijun, SenkouA and SenkouB. So SMA1 > SMA2 reads as "close above Tenkan".
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";

            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";

            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";

            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";

            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";




            // Each IF in this block tests one complete strict top-to-bottom ordering of SMA1–SMA5,
            // joined with &, and yields its weight or 0. P10 is close > Tenkan > Kijun > SenkouA >
            // SenkouB. The strict chain also implies every non-adjacent comparison, so any two
            // equal series make every test in the block fail.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";

            // The four weight-9 orderings each differ from the P10 ordering by swapping one
            // adjacent pair: 9A swaps SMA4/SMA5, 9B swaps SMA2/SMA3, 9C swaps SMA1/SMA2 and 9D
            // swaps SMA3/SMA4.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";

            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";

            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";

            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";

            // The four orderings in P9 are distinct, so at most one holds on a bar and P9 is
            // either 0 or 9.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";

            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";

            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";

            // Sum of the three weight-8 tests. Each of the three orderings is two adjacent swaps
            // away from the P10 ordering.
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


            // Sum of the six weight-7 tests. The groups differ in size (1, 4, 3, 6, 7, 6, 4, 10,
            // 6, 10 for P10 down to P1), so weights are not spread evenly over the orderings.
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



            // P3 has the most tests of the positive groups along with P1, ten each.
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


            // P1 is the last positive group. Negative weights follow, using the same pattern of
            // one full ordering per IF.
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";



            // Weight −1 tests. The negative groups hold the same counts as their positive
            // counterparts, 57 orderings in all, so with the 57 positive ones 114 of the 120
            // possible orderings of five series carry a weight.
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

            // The weight −4 tests are packed without blank lines, but they are built the same way
            // as the groups above.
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

            // Each weight −9 ordering differs from the M10 ordering by one adjacent swap,
            // mirroring the P9 group.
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

            // The exact reverse of P10: SenkouB > SenkouA > Kijun > Tenkan > close.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";

            // On a bar the five values have a single ordering, so Total is the sum of the weights
            // of the tests written for that ordering. An ordering without a test, or any tie,
            // gives 0. The Val lines below read only the sign of this Total, and 0 counts as the
            // non-negative side.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + (M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");


            // The two-bar range HHV(H,2) − LLV(L,2) spans the current and previous bar. AVTR is
            // its 20-bar mean and SD its 20-bar deviation. Example: bars with H 102, L 98 and then
            // H 103, L 100 give a two-bar range of 5 on the second bar.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Each BLV level is a candidate H − AVTR ± k·SD, kept at its highest over the last 20
            // bars, so it trails under the highs and falls only when a high candidate leaves the
            // window. Example: H 100, AVTR 4 and SD 1 give candidates of 93 for BLV7, 96 for BLV4
            // and 99 for BLV1.
            FormulaData BLV7 = HHV((H - AVTR - 3 * SD), 20);
            BLV7.Name = "BLV7";
            // The mirror level: candidates L + AVTR ± k·SD, kept at their lowest over 20 bars, so
            // they trail above the lows. Example: L 90, AVTR 4 and SD 1 give 97 for BrV7, 94 for
            // BrV4 and 91 for BrV1.
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";

            FormulaData BLV6 = HHV((H - AVTR - 2 * SD), 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";

            FormulaData BLV5 = HHV((H - AVTR - SD), 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + SD, 20);
            BrV5.Name = "BrV5";

            FormulaData BLV4 = HHV((H - AVTR), 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";

            FormulaData BLV3 = HHV((H - AVTR + SD), 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";

            FormulaData BLV2 = HHV((H - AVTR + 2 * SD), 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";

            FormulaData BLV1 = HHV((H - AVTR + 3 * SD), 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";

            // A non-negative ranking score picks the level under the highs and a negative one the
            // level over the lows, so all seven lines jump sides on the bar where Total changes
            // sign. Since SD is not negative, BLV7 ≤ BLV6 ≤ … ≤ BLV1 and BrV7 ≥ … ≥ BrV1, so Val7
            // and Val1 are always the two outer lines of the fan.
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

            // FILLRGN with the constant condition 1 shades between the two lines on every bar. The
            // six fills cover the adjacent pairs Val1–Val2 through Val6–Val7, so together they
            // shade the whole span from Val1 to Val7.
            FormulaData v7v6 = FILLRGN(1, Val1, Val2);
            v7v6.SetAttrs("Brush#45FFD700");

            FormulaData v6v5 = FILLRGN(1, Val2, Val3);
            v6v5.SetAttrs("Brush#55ADFF2F");

            FormulaData v5v4 = FILLRGN(1, Val3, Val4);
            v5v4.SetAttrs("Brush#35008000");

            FormulaData v4v3 = FILLRGN(1, Val4, Val5);
            v4v3.SetAttrs("Brush#30FF0000");

            FormulaData v3v2 = FILLRGN(1, Val5, Val6);
            v3v2.SetAttrs("Brush#2000FFFF");

            FormulaData v2v1 = FILLRGN(1, Val6, Val7);
            v2v1.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);



            // The 3-bar average of the typical price, shifted back one bar. On bar t it covers
            // bars t-3 to t-1.
            FormulaData DD = REF((MA((H + L + C) / 3, 3)), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            // DD one further bar back, covering t-4 to t-2. Comparing DD with DD1 therefore shows
            // whether the short average rose or fell on the previous bar.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // The same lagged typical-price average over 15 bars, for a slower line next to DD and
            // DD1.
            FormulaData WD = REF((MA((H + L + C) / 3, 15)), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of the DD/DD1 pair. DALDARA 22 compares the close
            // with them.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 only where DD is above DD1. PLOTr below shades where DD is
            // below. Bars where the two are equal get neither fill.
            FormulaData PLOTg = FILLRGN(DD > DD1, DD, DD1);
            PLOTg.SetAttrs("Brush#5000FF00");

            FormulaData PLOTr = FILLRGN(DD < DD1, DD, DD1);
            PLOTr.SetAttrs("Brush#80008000");



            // Each bar contributes +VOL when the close is above the prior close, −VOL when it is
            // below, and 0 when unchanged. SUM is called with period 0 over this per-bar term.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL,
                   IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");

            // From here M1 to M10 hold OBV averages. The ranking weights they held earlier have
            // already been folded into the first Total and are not read again. The average periods
            // run from 5 to 100 in steps of 5, so Mk uses 5k bars.
            M1 = MA(OBV, 5);
            M1.Name = "M1";
            M2 = MA(OBV, 10);
            M2.Name = "M2";
            M3 = MA(OBV, 15);
            M3.Name = "M3";
            M4 = MA(OBV, 20);
            M4.Name = "M4";
            M5 = MA(OBV, 25);
            M5.Name = "M5";
            M6 = MA(OBV, 30);
            M6.Name = "M6";
            M7 = MA(OBV, 35);
            M7.Name = "M7";
            M8 = MA(OBV, 40);
            M8.Name = "M8";
            M9 = MA(OBV, 45);
            M9.Name = "M9";
            M10 = MA(OBV, 50);
            M10.Name = "M10";
            FormulaData M11 = MA(OBV, 55);
            M11.Name = "M11";
            FormulaData M12 = MA(OBV, 60);
            M12.Name = "M12";
            FormulaData M13 = MA(OBV, 65);
            M13.Name = "M13";
            FormulaData M14 = MA(OBV, 70);
            M14.Name = "M14";
            FormulaData M15 = MA(OBV, 75);
            M15.Name = "M15";
            FormulaData M16 = MA(OBV, 80);
            M16.Name = "M16";
            FormulaData M17 = MA(OBV, 85);
            M17.Name = "M17";
            FormulaData M18 = MA(OBV, 90);
            M18.Name = "M18";
            FormulaData M19 = MA(OBV, 95);
            M19.Name = "M19";
            FormulaData M20 = MA(OBV, 100);
            M20.Name = "M20";

            // Each Ak is 1 when OBV is at or above its k-th average and 0 otherwise, so a tie
            // counts as above. A value of exactly 0 or 1 is what the AA tests rely on.
            FormulaData A1 = IF(OBV >= M1, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(OBV >= M2, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(OBV >= M3, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(OBV >= M4, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(OBV >= M5, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(OBV >= M6, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(OBV >= M7, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(OBV >= M8, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(OBV >= M9, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(OBV >= M10, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(OBV >= M11, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(OBV >= M12, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(OBV >= M13, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(OBV >= M14, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(OBV >= M15, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(OBV >= M16, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(OBV >= M17, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(OBV >= M18, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(OBV >= M19, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(OBV >= M20, 1, 0);
            A20.Name = "A20";

            // Reassigns Total as a count from 0 to 20 of the averages OBV is at or above. Example:
            // OBV above the 5- through 50-bar averages but below the 55- through 100-bar ones
            // gives 10. Moving this line above the Val series would make them read this count
            // instead of the ranking score.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");



            // Closeup and CloseDn are complements of each other, and an unchanged close counts as
            // up. In the AA series, up closes draw with a white brush (hollow) and down closes
            // with a filled brush.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Hollow dark-red bars for DALDARA 1 through 21. For DALDARA 1 the test is the volume score
            // falling from the previous bar. For DALDARA n from 2 to 21 the test is OBV below its
            // average, read from A(n-1) with a period of 5(n-1) bars; for example, DALDARA 2 reads A1,
            // the 5-bar average. Each level checks one DALDARA value only, so a given DALDARA can match at
            // most one branch, and an unmatched bar is NaN, which leaves it uncoloured by this
            // series.
            FormulaData AA1 = IF(DALDARA == 1 & Total < (REF(Total, 1)) & Closeup, STOCK,
                               IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK,
                               IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK,
                               IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK,
                               IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK,
                               IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK,
                               IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK,
                               IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK,
                               IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK,
                               IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK,
                               IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK,
                               IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK,
                               IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK,
                               IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK,
                               IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK,
                               IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK,
                               IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK,
                               IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK,
                               IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK,
                               IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK,
                               IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // The filled dark-red counterpart of AA1, taken on falling closes. Between them, AA1
            // and AA2 mark every bar that passes the chosen DALDARA 1–21 test.
            FormulaData AA2 = IF(DALDARA == 1 & Total < (REF(Total, 1)) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
                 IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK,
                   IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK,
                     IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
                       IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK,
                         IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK,
                           IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
                             IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK,
                               IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK,
                                 IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
                                   IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK,
                                     IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK,
                                       IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
                                         IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK,
                                           IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK,
                                             IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
                                               IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK,
                                                 IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK,
                                                   IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
                                                     IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The mirror of AA1: volume score not falling (DALDARA 1), or OBV at or above the chosen
            // average, on rising closes. Drawn as hollow blue bars.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= (REF(Total, 1)) & Closeup, STOCK,
                IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK,
                 IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK,
                   IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK,
                     IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK,
                       IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK,
                         IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK,
                           IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK,
                             IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK,
                               IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK,
                                 IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK,
                                   IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK,
                                     IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK,
                                       IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK,
                                         IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK,
                                           IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK,
                                             IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK,
                                               IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK,
                                                 IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK,
                                                   IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK,
                                                     IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // The filled blue counterpart of AA3. The DALDARA 1 tests are < and >= on the same
            // values, and each A is exactly 0 or 1, so for DALDARA 1 to 21 the four series AA1–AA4
            // split the bars into disjoint groups.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= (REF(Total, 1)) & CloseDn, STOCK,
                IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
                 IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK,
                   IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK,
                     IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
                       IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK,
                         IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK,
                           IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
                             IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK,
                               IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK,
                                 IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
                                   IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK,
                                     IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK,
                                       IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
                                         IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK,
                                           IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK,
                                             IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
                                               IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK,
                                                 IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK,
                                                   IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
                                                     IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours against the DD/DD1 pair: red when the close is below the lower line,
            // blue at or above the upper line, gold between them (or on PLmn). Hollow bars mark
            // rising closes and filled bars falling ones.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Worked case: DD 10.2 and DD1 10.0 give PLmn 10.0 and PLmx 10.2. A close of 9.9 lands
            // in AA5 or AA6, a close of 10.1 in AA9 or AA10, and a close of 10.2 in AA7 or AA8.
            // When DD equals DD1, the gold test (close ≥ x and close < x) cannot hold, so only red
            // and blue appear.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same red, blue and gold scheme against the Tenkan/Kijun range given
            // by MnTK and MxTK.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When Tenkan equals Kijun, MnTK and MxTK coincide and this gold range is empty, as
            // with PLmn and PLmx. Example: Tenkan 105 and Kijun 103 make closes from 103 up to
            // just under 105 gold.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Switches off text display for all sixteen coloured-bar series, so each shows only as
            // the recoloured bars.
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

            // Returns 39 series: the five band lines, Val7–Val1, the six Val fills, DD, DD1 and
            // WD, the two DD fills, and AA1–AA16. Tenkan, Kijun, both Totals and the other
            // intermediates are not in the array.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, v7v6, v6v5, v5v4, v4v3, v3v2, v2v1, DD, DD1, WD, PLOTg, PLOTr,
                AA1, AA2 , AA3 , AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
                }, "");
        }
        /// <summary>
        /// Returns a fixed name, whatever the parameter values are.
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
