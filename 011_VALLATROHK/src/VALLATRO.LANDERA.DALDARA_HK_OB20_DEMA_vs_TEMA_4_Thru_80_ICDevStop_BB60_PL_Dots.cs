/*
 * Builds a chart study from bar data in one pass of Run. The study has a lagged typical-price
 * average with standard-deviation bands, seven stop lines, a short lagged pivot pair with
 * direction fills, and sixteen bar-colouring series. Run first scores the strict ordering of the
 * close, Tenkan, Kijun and the two shifted Senkou lines into Total, and that score picks the side
 * of every stop line. Run then reuses the name Total for a count of twenty EMA-pair flags. That
 * count, the single flags, the pivot pair or Tenkan/Kijun then drive the colouring, chosen by
 * DALDARA. Every series is built from the public parameter fields, so they must hold their values
 * when Run starts.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    /// <summary>
    /// Chart study that returns volatility bands around a lagged typical-price average, seven stop
    /// lines that switch side on a trend score, a pair of short pivot lines with direction fills,
    /// and sixteen bar-colouring series chosen by the DALDARA parameter.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DEMA_vs_TEMA_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase {

        /* FORMULA VARIABLE PARAMETER DECLARATIONS */
        public double BBN;
        /// <summary>
        /// PZ1 and PZ2 scale the population standard deviation of closes that is added to and taken
        /// from MID. PZ1 sets the inner bands HL and LL, and PZ2 the outer bands HL2 and LL2. With
        /// the defaults 1 and 2, the outer bands lie twice as far from MID as the inner ones.
        /// </summary>
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are the window lengths for the Tenkan and Kijun midpoints.
        /// KIJUNPERIOD also sets how far SenkouA and SenkouB are shifted, and its double is the
        /// window of SenkouB's own range.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// A value of 0 makes Chikou NaN on every bar. Any other value makes Chikou the close read
        /// at an offset of minus KIJUNPERIOD.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Every branch compares DALDARA to 1 to 23 by exact equality. A fractional setting such as
        /// 2.5 therefore matches no branch and leaves every bar unpainted, just like 0.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven parameters by name. The first string after each name is the default
        /// and the next two bound it, for example 60 between 10 and 100 for BBN.
        /// </summary>
        public DALDARA_HK_OB20_DEMA_vs_TEMA_4_Thru_80_ICDevStop_BB60_PL_Dots() {
            /* FORMULA PARAMETER VARIABLE DEFAULTS */
            AddParam("BBN", "60", "10", "100");
            AddParam("Pz1", "1", ".8", "3");
            AddParam("Pz2", "2", "1.8", "4");
            // With the defaults 9 and 26, Tenkan spans 9 bars and Kijun 26, and SenkouB's range
            // covers 52 bars before its 26-bar shift.
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            // DALDARA selects the bar-colouring mode. 1 follows changes in the smoothed-pair count, 2
            // to 21 each follow one smoothed pair, 22 follows the pivot lines and 23 follows the
            // Tenkan/Kijun lines. 0 matches no branch below, so no bar is painted.
            AddParam("DALDARA", "2", "0", "23");
        }

        /* FORMULA BODY */
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            // The provider is stored before the first price series is read. Every formula below
            // comes after this assignment, so moving it lower would build series before the
            // provider is set.
            DataProvider = DP;
            // All intermediate series are declared here and assigned once below in dependency
            // order. Total is the one exception: it is assigned twice, first as the ordering score
            // and later as the EMA-flag count.
            FormulaData MID;
            FormulaData HL;
            FormulaData LL;
            FormulaData HL2;
            FormulaData LL2;
            FormulaData Tenkan;
            FormulaData Kijun;
            FormulaData Chikou;
            FormulaData SenkouA;
            FormulaData SenkouB;
            FormulaData MnTK;
            FormulaData MxTK;
            FormulaData BLTK;
            FormulaData BRTK;
            FormulaData SMA1;
            FormulaData SMA2;
            FormulaData SMA3;
            FormulaData SMA4;
            FormulaData SMA5;
            // Each score group, from P10 down to M10, collects the ordering tests that share one
            // score. Each group is the sum of its own condition series.
            FormulaData P10;
            FormulaData Con9A;
            FormulaData Con9B;
            FormulaData Con9C;
            FormulaData Con9D;
            FormulaData P9;
            FormulaData Con8A;
            FormulaData Con8B;
            FormulaData Con8C;
            FormulaData P8;
            FormulaData Con7A;
            FormulaData Con7B;
            FormulaData Con7C;
            FormulaData Con7D;
            FormulaData Con7E;
            FormulaData Con7F;
            FormulaData P7;
            FormulaData Con6A;
            FormulaData Con6B;
            FormulaData Con6C;
            FormulaData Con6D;
            FormulaData Con6E;
            FormulaData Con6F;
            FormulaData Con6G;
            FormulaData P6;
            FormulaData Con5A;
            FormulaData Con5B;
            FormulaData Con5C;
            FormulaData Con5D;
            FormulaData Con5E;
            FormulaData Con5F;
            FormulaData P5;
            FormulaData Con4A;
            FormulaData Con4B;
            FormulaData Con4C;
            FormulaData Con4D;
            FormulaData P4;
            FormulaData Con3A;
            FormulaData Con3B;
            FormulaData Con3C;
            FormulaData Con3D;
            FormulaData Con3E;
            FormulaData Con3F;
            FormulaData Con3G;
            FormulaData Con3H;
            FormulaData Con3I;
            FormulaData Con3J;
            FormulaData P3;
            FormulaData Con2A;
            FormulaData Con2B;
            FormulaData Con2C;
            FormulaData Con2D;
            FormulaData Con2E;
            FormulaData Con2F;
            FormulaData P2;
            FormulaData Con1A;
            FormulaData Con1B;
            FormulaData Con1C;
            FormulaData Con1D;
            FormulaData Con1E;
            FormulaData Con1F;
            FormulaData Con1G;
            FormulaData Con1H;
            FormulaData Con1I;
            FormulaData Con1J;
            FormulaData P1;
            FormulaData ConM1A;
            FormulaData ConM1B;
            FormulaData ConM1C;
            FormulaData ConM1D;
            FormulaData ConM1E;
            FormulaData ConM1F;
            FormulaData ConM1G;
            FormulaData ConM1H;
            FormulaData ConM1I;
            FormulaData ConM1J;
            FormulaData M1;
            FormulaData ConM2A;
            FormulaData ConM2B;
            FormulaData ConM2C;
            FormulaData ConM2D;
            FormulaData ConM2E;
            FormulaData ConM2F;
            FormulaData M2;
            FormulaData ConM3A;
            FormulaData ConM3B;
            FormulaData ConM3C;
            FormulaData ConM3D;
            FormulaData ConM3E;
            FormulaData ConM3F;
            FormulaData ConM3G;
            FormulaData ConM3H;
            FormulaData ConM3I;
            FormulaData ConM3J;
            FormulaData M3;
            FormulaData ConM4A;
            FormulaData ConM4B;
            FormulaData ConM4C;
            FormulaData ConM4D;
            FormulaData M4;
            FormulaData ConM5A;
            FormulaData ConM5B;
            FormulaData ConM5C;
            FormulaData ConM5D;
            FormulaData ConM5E;
            FormulaData ConM5F;
            FormulaData M5;
            FormulaData ConM6A;
            FormulaData ConM6B;
            FormulaData ConM6C;
            FormulaData ConM6D;
            FormulaData ConM6E;
            FormulaData ConM6F;
            FormulaData ConM6G;
            FormulaData M6;
            FormulaData ConM7A;
            FormulaData ConM7B;
            FormulaData ConM7C;
            FormulaData ConM7D;
            FormulaData ConM7E;
            FormulaData ConM7F;
            FormulaData M7;
            FormulaData ConM8A;
            FormulaData ConM8B;
            FormulaData ConM8C;
            FormulaData M8;
            FormulaData ConM9A;
            FormulaData ConM9B;
            FormulaData ConM9C;
            FormulaData ConM9D;
            FormulaData M9;
            FormulaData M10;
            // Total holds two meanings in turn. The Val stop lines are built while it holds the
            // ordering score, and the AA colouring series are built after it becomes the flag
            // count.
            FormulaData Total;
            FormulaData RT;
            FormulaData AVTR;
            FormulaData SD;
            FormulaData BLV7;
            FormulaData BrV7;
            FormulaData BLV6;
            FormulaData BrV6;
            FormulaData BLV5;
            FormulaData BrV5;
            FormulaData BLV4;
            FormulaData BrV4;
            FormulaData BLV3;
            FormulaData BrV3;
            FormulaData BLV2;
            FormulaData BrV2;
            FormulaData BLV1;
            FormulaData BrV1;
            FormulaData Val7;
            FormulaData Val6;
            FormulaData Val5;
            FormulaData Val4;
            FormulaData Val3;
            FormulaData Val2;
            FormulaData Val1;
            FormulaData Z7;
            FormulaData Z6;
            FormulaData Z5;
            FormulaData Z4;
            FormulaData Z3;
            FormulaData Z2;
            FormulaData DD;
            FormulaData DD1;
            FormulaData WD;
            FormulaData PLmx;
            FormulaData PLmn;
            FormulaData Z8;
            FormulaData Z9;
            // Each of twenty periods gets three EMA stages. The letter suffixes a to t stand for
            // periods 4 to 80 in steps of 4.
            FormulaData MA1a;
            FormulaData MA2a;
            FormulaData MA3a;
            FormulaData MA1b;
            FormulaData MA2b;
            FormulaData MA3b;
            FormulaData MA1c;
            FormulaData MA2c;
            FormulaData MA3c;
            FormulaData MA1d;
            FormulaData MA2d;
            FormulaData MA3d;
            FormulaData MA1e;
            FormulaData MA2e;
            FormulaData MA3e;
            FormulaData MA1f;
            FormulaData MA2f;
            FormulaData MA3f;
            FormulaData MA1g;
            FormulaData MA2g;
            FormulaData MA3g;
            FormulaData MA1h;
            FormulaData MA2h;
            FormulaData MA3h;
            FormulaData MA1i;
            FormulaData MA2i;
            FormulaData MA3i;
            FormulaData MA1j;
            FormulaData MA2j;
            FormulaData MA3j;
            FormulaData MA1k;
            FormulaData MA2k;
            FormulaData MA3k;
            FormulaData MA1l;
            FormulaData MA2l;
            FormulaData MA3l;
            FormulaData MA1m;
            FormulaData MA2m;
            FormulaData MA3m;
            FormulaData MA1n;
            FormulaData MA2n;
            FormulaData MA3n;
            FormulaData MA1o;
            FormulaData MA2o;
            FormulaData MA3o;
            FormulaData MA1p;
            FormulaData MA2p;
            FormulaData MA3p;
            FormulaData MA1q;
            FormulaData MA2q;
            FormulaData MA3q;
            FormulaData MA1r;
            FormulaData MA2r;
            FormulaData MA3r;
            FormulaData MA1s;
            FormulaData MA2s;
            FormulaData MA3s;
            FormulaData MA1t;
            FormulaData MA2t;
            FormulaData MA3t;
            // A1 to A20 are 0/1 flags, one per EMA period in the same order. They are summed into
            // the second Total.
            FormulaData A1;
            FormulaData A2;
            FormulaData A3;
            FormulaData A4;
            FormulaData A5;
            FormulaData A6;
            FormulaData A7;
            FormulaData A8;
            FormulaData A9;
            FormulaData A10;
            FormulaData A11;
            FormulaData A12;
            FormulaData A13;
            FormulaData A14;
            FormulaData A15;
            FormulaData A16;
            FormulaData A17;
            FormulaData A18;
            FormulaData A19;
            FormulaData A20;
            FormulaData TotalA;
            FormulaData Closeup;
            FormulaData CloseDn;
            // Sixteen colouring series. Each one is the bar itself (STOCK) where its condition
            // holds and NaN elsewhere, so a bar is painted only by the series whose condition is
            // true.
            FormulaData AA1;
            FormulaData AA2;
            FormulaData AA3;
            FormulaData AA4;
            FormulaData AA5;
            FormulaData AA6;
            FormulaData AA7;
            FormulaData AA8;
            FormulaData AA9;
            FormulaData AA10;
            FormulaData AA11;
            FormulaData AA12;
            FormulaData AA13;
            FormulaData AA14;
            FormulaData AA15;
            FormulaData AA16;

            // REF(..., 1) shifts the BBN-bar simple average of typical price back by one bar, so
            // MID on a bar uses only earlier bars. With BBN 60, MID on bar t averages the typical
            // prices of bars t-60 to t-1.
            MID               = REF(MA((H + L + C) / 3, BBN), 1)                          ; MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The width uses STDP of CLOSE over BBN bars with no shift, so the bands take in the
            // current close while the centre does not. Example: MID 100, STDP 2 and PZ1 1 give HL
            // 102 and LL 98, and PZ2 2 gives HL2 104 and LL2 96.
            HL                = MID + PZ1 * STDP(CLOSE, BBN)                              ; HL.Name  = "HL";  HL.SetAttrs("Width2,ColorBlack");
            LL                = MID - PZ1 * STDP(CLOSE, BBN)                              ; LL.Name  = "LL";  LL.SetAttrs("Width2,ColorBlack");
            HL2               = MID + PZ2 * STDP(CLOSE, BBN)                              ; HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            LL2               = MID - PZ2 * STDP(CLOSE, BBN)                              ; LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");
            // Turns off the text for the five band series. The series themselves are still in the
            // returned array.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars, and Kijun does the same over KIJUNPERIOD bars. Example: over 9 bars with a top
            // high of 110 and a bottom low of 100, Tenkan is 105.
            Tenkan            = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2         ; Tenkan.Name   = "Tenkan";   Tenkan.SetAttrs("ColorCyan");
            Kijun             = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2           ; Kijun.Name    = "Kijun";    Kijun.SetAttrs("ColorMagenta");
            // The IF returns NaN on every bar when the switch is 0. Otherwise it takes the close
            // at offset -KIJUNPERIOD, the opposite sign to the positive shifts used for MID and
            // the Senkou lines.
            Chikou            = IF((CHIKOU_PLT == 0), double.NaN, REF(C, -KIJUNPERIOD))   ; Chikou.Name   = "Chikou";   Chikou.SetAttrs("ColorBlack");
            // SenkouA is the average of Tenkan and Kijun, shifted by KIJUNPERIOD bars. With the
            // defaults, the value compared on a bar is the one formed 26 bars earlier.
            SenkouA           = REF((Tenkan + Kijun) / 2, KIJUNPERIOD)                    ; SenkouA.Name  = "SenkouA";  SenkouA.SetAttrs("colorBlue");
            // SenkouB is the midpoint of the range over twice KIJUNPERIOD bars, shifted the same
            // way as SenkouA. With the defaults, that is a 52-bar range taken 26 bars back.
            SenkouB           = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");

            // The lower and upper of Tenkan and Kijun bound the gold zone for DALDARA 23. When
            // Tenkan equals Kijun, both are the same value and that zone is empty.
            MnTK              = MIN(Tenkan, Kijun)                                        ; MnTK.Name     = "MnTK";
            MxTK              = MAX(Tenkan, Kijun)                                        ; MxTK.Name     = "MxTK";
            BLTK              = Tenkan >= Kijun                                           ; BLTK.Name     = "BLTK";
            BRTK              = Tenkan < Kijun                                            ; BRTK.Name     = "BRTK";

            // SMA1 to SMA5 are the close, Tenkan, Kijun, SenkouA and SenkouB, in that order. The
            // ordering tests below refer to them by these numbers.
            SMA1              = CLOSE                                                     ; SMA1.Name     = "SMA1";
            SMA2              = Tenkan.Clone()                               ; SMA2.Name     = "SMA2";
            SMA3              = Kijun.Clone()                                ; SMA3.Name     = "SMA3";
            SMA4              = SenkouA.Clone()                              ; SMA4.Name     = "SMA4";
            SMA5              = SenkouB.Clone()                              ; SMA5.Name     = "SMA5";
            // Each IF tests one full strict ordering of the five series, top to bottom, and yields
            // its score or 0. Every comparison is strict, so a tie between any two series fails
            // every test on that bar. P10 is the order 1 > 2 > 3 > 4 > 5: close above Tenkan,
            // above Kijun, above SenkouA, above SenkouB.
            P10               = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0); P10.Name = "P10";
            // The four score-9 orderings are exactly the four single adjacent swaps of the P10
            // order. Con9A swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps
            // the close and Tenkan, and Con9D swaps Kijun and SenkouA.
            Con9A             = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0); Con9A.Name = "Con9A";
            Con9B             = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0); Con9B.Name = "Con9B";
            Con9C             = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0); Con9C.Name = "Con9C";
            Con9D             = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0); Con9D.Name = "Con9D";
            // The four score-9 orderings are distinct and two strict orderings cannot hold at
            // once, so P9 is either 9 or 0 on any bar.
            P9                = Con9A + Con9B + Con9C + Con9D                             ; P9.Name       = "P9";
            // The positive groups P1 to P10 hold 10, 6, 10, 4, 6, 7, 6, 3, 4 and 1 tests, 57 in
            // all. The group sizes do not follow the score.
            Con8A             = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0); Con8A.Name = "Con8A";
            Con8B             = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0); Con8B.Name = "Con8B";
            Con8C             = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0); Con8C.Name = "Con8C";
            P8                = Con8A + Con8B + Con8C                                     ; P8.Name       = "P8";
            Con7A             = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0); Con7A.Name = "Con7A";
            Con7B             = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0); Con7B.Name = "Con7B";
            Con7C             = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0); Con7C.Name = "Con7C";
            Con7D             = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0); Con7D.Name = "Con7D";
            Con7E             = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0); Con7E.Name = "Con7E";
            Con7F             = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0); Con7F.Name = "Con7F";
            P7                = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F             ; P7.Name       = "P7";
            // Each score-6 test still needs all four strict comparisons. One equal pair anywhere
            // in a chain sends that test to 0.
            Con6A             = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0); Con6A.Name = "Con6A";
            Con6B             = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0); Con6B.Name = "Con6B";
            Con6C             = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0); Con6C.Name = "Con6C";
            Con6D             = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0); Con6D.Name = "Con6D";
            Con6E             = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0); Con6E.Name = "Con6E";
            Con6F             = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0); Con6F.Name = "Con6F";
            Con6G             = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0); Con6G.Name = "Con6G";
            P6                = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G     ; P6.Name       = "P6";
            Con5A             = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0); Con5A.Name = "Con5A";
            Con5B             = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0); Con5B.Name = "Con5B";
            Con5C             = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0); Con5C.Name = "Con5C";
            Con5D             = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0); Con5D.Name = "Con5D";
            Con5E             = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0); Con5E.Name = "Con5E";
            Con5F             = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0); Con5F.Name = "Con5F";
            P5                = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F             ; P5.Name       = "P5";
            Con4A             = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0); Con4A.Name = "Con4A";
            Con4B             = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0); Con4B.Name = "Con4B";
            Con4C             = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0); Con4C.Name = "Con4C";
            Con4D             = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0); Con4D.Name = "Con4D";
            P4                = Con4A + Con4B + Con4C + Con4D                             ; P4.Name       = "P4";
            Con3A             = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0); Con3A.Name = "Con3A";
            Con3B             = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0); Con3B.Name = "Con3B";
            Con3C             = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0); Con3C.Name = "Con3C";
            Con3D             = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0); Con3D.Name = "Con3D";
            Con3E             = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0); Con3E.Name = "Con3E";
            Con3F             = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0); Con3F.Name = "Con3F";
            Con3G             = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0); Con3G.Name = "Con3G";
            Con3H             = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0); Con3H.Name = "Con3H";
            Con3I             = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0); Con3I.Name = "Con3I";
            Con3J             = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0); Con3J.Name = "Con3J";
            P3                = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J; P3.Name = "P3";
            Con2A             = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0); Con2A.Name = "Con2A";
            Con2B             = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0); Con2B.Name = "Con2B";
            Con2C             = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0); Con2C.Name = "Con2C";
            Con2D             = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0); Con2D.Name = "Con2D";
            Con2E             = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0); Con2E.Name = "Con2E";
            Con2F             = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0); Con2F.Name = "Con2F";
            P2                = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F             ; P2.Name       = "P2";
            Con1A             = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0); Con1A.Name = "Con1A";
            Con1B             = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0); Con1B.Name = "Con1B";
            Con1C             = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0); Con1C.Name = "Con1C";
            Con1D             = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0); Con1D.Name = "Con1D";
            Con1E             = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0); Con1E.Name = "Con1E";
            Con1F             = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0); Con1F.Name = "Con1F";
            Con1G             = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0); Con1G.Name = "Con1G";
            Con1H             = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0); Con1H.Name = "Con1H";
            Con1I             = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0); Con1I.Name = "Con1I";
            Con1J             = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0); Con1J.Name = "Con1J";
            P1                = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J; P1.Name = "P1";
            // The negative groups M1 to M10 have the same sizes as P1 to P10, 57 tests on each
            // side. That makes 114 tests against the 120 possible strict orderings of five series,
            // so at least six orderings score 0.
            ConM1A            = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0); ConM1A.Name = "ConM1A";
            ConM1B            = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0); ConM1B.Name = "ConM1B";
            ConM1C            = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0); ConM1C.Name = "ConM1C";
            ConM1D            = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0); ConM1D.Name = "ConM1D";
            ConM1E            = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0); ConM1E.Name = "ConM1E";
            ConM1F            = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0); ConM1F.Name = "ConM1F";
            ConM1G            = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0); ConM1G.Name = "ConM1G";
            ConM1H            = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0); ConM1H.Name = "ConM1H";
            ConM1I            = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0); ConM1I.Name = "ConM1I";
            ConM1J            = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0); ConM1J.Name = "ConM1J";
            M1                = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J; M1.Name = "M1";
            ConM2A            = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0); ConM2A.Name = "ConM2A";
            ConM2B            = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0); ConM2B.Name = "ConM2B";
            ConM2C            = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0); ConM2C.Name = "ConM2C";
            ConM2D            = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0); ConM2D.Name = "ConM2D";
            ConM2E            = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0); ConM2E.Name = "ConM2E";
            ConM2F            = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0); ConM2F.Name = "ConM2F";
            M2                = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F       ; M2.Name       = "M2";
            ConM3A            = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0); ConM3A.Name = "ConM3A";
            ConM3B            = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0); ConM3B.Name = "ConM3B";
            ConM3C            = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0); ConM3C.Name = "ConM3C";
            ConM3D            = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0); ConM3D.Name = "ConM3D";
            ConM3E            = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0); ConM3E.Name = "ConM3E";
            ConM3F            = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0); ConM3F.Name = "ConM3F";
            ConM3G            = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0); ConM3G.Name = "ConM3G";
            ConM3H            = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0); ConM3H.Name = "ConM3H";
            ConM3I            = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0); ConM3I.Name = "ConM3I";
            ConM3J            = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0); ConM3J.Name = "ConM3J";
            M3                = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J; M3.Name = "M3";
            ConM4A            = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0); ConM4A.Name = "ConM4A";
            ConM4B            = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0); ConM4B.Name = "ConM4B";
            ConM4C            = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0); ConM4C.Name = "ConM4C";
            ConM4D            = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0); ConM4D.Name = "ConM4D";
            M4                = ConM4A + ConM4B + ConM4C + ConM4D                         ; M4.Name       = "M4";
            ConM5A            = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0); ConM5A.Name = "ConM5A";
            ConM5B            = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0); ConM5B.Name = "ConM5B";
            ConM5C            = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0); ConM5C.Name = "ConM5C";
            ConM5D            = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0); ConM5D.Name = "ConM5D";
            ConM5E            = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0); ConM5E.Name = "ConM5E";
            ConM5F            = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0); ConM5F.Name = "ConM5F";
            M5                = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F       ; M5.Name       = "M5";
            ConM6A            = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0); ConM6A.Name = "ConM6A";
            ConM6B            = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0); ConM6B.Name = "ConM6B";
            ConM6C            = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0); ConM6C.Name = "ConM6C";
            ConM6D            = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0); ConM6D.Name = "ConM6D";
            ConM6E            = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0); ConM6E.Name = "ConM6E";
            ConM6F            = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0); ConM6F.Name = "ConM6F";
            ConM6G            = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0); ConM6G.Name = "ConM6G";
            M6                = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G       ; M6.Name       = "M6";
            ConM7A            = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0); ConM7A.Name = "ConM7A";
            ConM7B            = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0); ConM7B.Name = "ConM7B";
            ConM7C            = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0); ConM7C.Name = "ConM7C";
            ConM7D            = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0); ConM7D.Name = "ConM7D";
            ConM7E            = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0); ConM7E.Name = "ConM7E";
            ConM7F            = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0); ConM7F.Name = "ConM7F";
            M7                = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F       ; M7.Name       = "M7";
            ConM8A            = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0); ConM8A.Name = "ConM8A";
            ConM8B            = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0); ConM8B.Name = "ConM8B";
            ConM8C            = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0); ConM8C.Name = "ConM8C";
            M8                = ConM8A + ConM8B + ConM8C                                  ; M8.Name       = "M8";
            // M9's four orderings are P9's read backwards. For example, Con9A's 1 > 2 > 3 > 5 > 4
            // reversed is 4 > 5 > 3 > 2 > 1, which is ConM9D, and Con9D reversed is ConM9A.
            ConM9A            = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0); ConM9A.Name = "ConM9A";
            ConM9B            = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0); ConM9B.Name = "ConM9B";
            ConM9C            = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0); ConM9C.Name = "ConM9C";
            ConM9D            = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0); ConM9D.Name = "ConM9D";
            M9                = ConM9A + ConM9B + ConM9C + ConM9D                         ; M9.Name       = "M9";
            // M10 is the reverse of P10: SenkouB on top and the close at the bottom.
            M10               = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0); M10.Name = "M10";

            // This first Total is the sum of all twenty score groups. Example: close 105, Tenkan
            // 104, Kijun 103, SenkouA 102 and SenkouB 101 fire only P10, so Total is 10 and every
            // Val line takes its long-side value. The fully reversed order gives -10.
            Total             = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            RT                = REF(Total, 1)                                             ; RT.Name       = "RT";       RT.SetAttrs("width2,ColorBlue");
            // AVTR and SD are the 20-bar mean and standard deviation of the two-bar range. That
            // range is the higher high of this bar and the previous one, minus their lower low.
            // Example: highs 101 and 103 with lows 99 and 100 give a range of 4 for that bar.
            AVTR              = MA((HHV(H, 2) - LLV(L, 2)), 20)                           ; AVTR.Name     = "AVTR";
            SD                = STD((HHV(H, 2) - LLV(L, 2)), 20)                          ; SD.Name       = "SD";
            // BLV7 to BLV1 are the long-side stops. Each is the highest value over 20 bars of the
            // high, minus AVTR, shifted by m times SD, with m running 3, 2, 1, 0, -1, -2, -3 from
            // BLV7 to BLV1. SD is never negative, so on each bar BLV7's candidate is not above
            // BLV6's, and so on up the list. Taking the highest over the same window keeps that
            // order, so BLV7 <= BLV6 <= ... <= BLV1.
            BLV7              = HHV((H - AVTR - 3 * SD), 20)                              ; BLV7.Name     = "BLV7";
            // BrV7 to BrV1 are the short-side stops and mirror the long side, using LLV of the low
            // plus AVTR, so BrV7 >= ... >= BrV1. One-bar example with H 100, L 97, AVTR 2 and SD
            // 0.5: the BLV7 candidate is 96.5 and BLV1's is 99.5. The BrV7 candidate is 100.5 and
            // BrV1's is 97.5.
            BrV7              = LLV((L + AVTR + 3 * SD), 20)                              ; BrV7.Name     = "BrV7";
            BLV6              = HHV((H - AVTR - 2 * SD), 20)                              ; BLV6.Name     = "BLV6";
            BrV6              = LLV((L + AVTR + 2 * SD), 20)                              ; BrV6.Name     = "BrV6";
            BLV5              = HHV((H - AVTR - 1 * SD), 20)                              ; BLV5.Name     = "BLV5";
            BrV5              = LLV((L + AVTR + 1 * SD), 20)                              ; BrV5.Name     = "BrV5";
            // The 0.0 offset keeps the middle pair in the same form as the others, so BLV4 and
            // BrV4 use AVTR alone.
            BLV4              = HHV((H - AVTR - 0.0), 20)                                 ; BLV4.Name     = "BLV4";
            BrV4              = LLV((L + AVTR + 0.0), 20)                                 ; BrV4.Name     = "BrV4";
            BLV3              = HHV((H - AVTR + 1 * SD), 20)                              ; BLV3.Name     = "BLV3";
            BrV3              = LLV((L + AVTR - 1 * SD), 20)                              ; BrV3.Name     = "BrV3";
            BLV2              = HHV((H - AVTR + 2 * SD), 20)                              ; BLV2.Name     = "BLV2";
            BrV2              = LLV((L + AVTR - 2 * SD), 20)                              ; BrV2.Name     = "BrV2";
            BLV1              = HHV((H - AVTR + 3 * SD), 20)                              ; BLV1.Name     = "BLV1";
            BrV1              = LLV((L + AVTR - 3 * SD), 20)                              ; BrV1.Name     = "BrV1";
            // This reads the first Total, the ordering score, because the line runs before Total
            // is reassigned. A score of exactly 0 counts as the long side, whether no test fires
            // or two series tie. Each Val line jumps between its BLV and BrV value on a bar where
            // Total crosses from the long side to the short side or back.
            Val7              = IF((Total >= 0), BLV7, BrV7)                              ; Val7.Name     = "Val7";     Val7.SetAttrs("ColorBlack");
            Val6              = IF((Total >= 0), BLV6, BrV6)                              ; Val6.Name     = "Val6";     Val6.SetAttrs("ColorBlue");
            Val5              = IF((Total >= 0), BLV5, BrV5)                              ; Val5.Name     = "Val5";     Val5.SetAttrs("ColorCyan");
            Val4              = IF((Total >= 0), BLV4, BrV4)                              ; Val4.Name     = "Val4";     Val4.SetAttrs("ColorRed");
            Val3              = IF((Total >= 0), BLV3, BrV3)                              ; Val3.Name     = "Val3";     Val3.SetAttrs("ColorGreen");
            Val2              = IF((Total >= 0), BLV2, BrV2)                              ; Val2.Name     = "Val2";     Val2.SetAttrs("ColorLime");
            Val1              = IF((Total >= 0), BLV1, BrV1)                              ; Val1.Name     = "Val1";     Val1.SetAttrs("ColorGold");
            // A condition of 1 fills on every bar between neighbouring Val lines. Because the Val
            // lines are ordered on either side, the six fills Z7 to Z2 tile the space from Val1
            // out to Val7 and move with the stops when the side flips.
            Z7                = FILLRGN(1, Val1, Val2)                                    ; Z7.SetAttrs("Brush#45FFD700");
            Z6                = FILLRGN(1, Val2, Val3)                                    ; Z6.SetAttrs("Brush#55ADFF2F");
            Z5                = FILLRGN(1, Val3, Val4)                                    ; Z5.SetAttrs("Brush#35008000");
            Z4                = FILLRGN(1, Val4, Val5)                                    ; Z4.SetAttrs("Brush#30FF0000");
            Z3                = FILLRGN(1, Val5, Val6)                                    ; Z3.SetAttrs("Brush#2000FFFF");
            Z2                = FILLRGN(1, Val6, Val7)                                    ; Z2.SetAttrs("Brush#30D3D3D3");
            // Turns off the text for the seven stop lines. The lines and their fills are still
            // returned.
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            // DD is the 3-bar average of typical price shifted back one bar, and DD1 is DD shifted
            // back one more bar, so the pair compares the last two completed short averages. WD
            // uses 15 bars with the same one-bar shift.
            DD                = REF(MA((H + L + C) / 3, 3), 1)                            ; DD.Name       = "DD";       DD.SetAttrs("Width2,ColorDarkGreen");
            DD1               = REF(DD, 1)                                                ; DD1.Name      = "DD1";      DD1.SetAttrs("Width2,ColorDarkGreen");
            WD                = REF(MA((H + L + C) / 3, 15), 1)                           ; WD.Name       = "WD";       WD.SetAttrs("Width3,ColorRed");
            // The upper and lower of the DD pair set the three zones for DALDARA 22. When DD
            // equals DD1, both are the same value.
            PLmx              = MAX(DD, DD1)                                              ; PLmx.Name     = "PLmx";
            PLmn              = MIN(DD, DD1)                                              ; PLmn.Name     = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Z8 fills between the pair only where DD is above DD1, and Z9 only where DD is below.
            // On a bar where they are equal, neither fills.
            Z8                = FILLRGN((DD > DD1), DD, DD1)                              ; Z8.SetAttrs("Brush#5000FF00");
            Z9                = FILLRGN((DD < DD1), DD, DD1)                              ; Z9.SetAttrs("Brush#80008000");
            // Each period builds three EMAs in a chain from the midpoint of open and close. MA2 is
            // the EMA of MA1, and MA3 is the EMA of MA2, all with the same period. Only MA2 and
            // MA3 feed the flags, and MA1 serves just as their input.
            MA1a              = EMA((OPEN + CLOSE) / 2, 4)                                ; MA1a.Name     = "MA1a";
            MA2a              = EMA(MA1a, 4)                                              ; MA2a.Name     = "MA2a";     MA2a.SetAttrs("Width2,ColorBlue");
            MA3a              = EMA(MA2a, 4)                                              ; MA3a.Name     = "MA3a";     MA3a.SetAttrs("Width2,ColorRed");
            MA1b              = EMA((OPEN + CLOSE) / 2, 8)                                ; MA1b.Name     = "MA1b";
            MA2b              = EMA(MA1b, 8)                                              ; MA2b.Name     = "MA2b";     MA2b.SetAttrs("Width2,ColorBlue");
            MA3b              = EMA(MA2b, 8)                                              ; MA3b.Name     = "MA3b";     MA3b.SetAttrs("Width2,ColorRed");
            MA1c              = EMA((OPEN + CLOSE) / 2, 12)                               ; MA1c.Name     = "MA1c";
            MA2c              = EMA(MA1c, 12)                                             ; MA2c.Name     = "MA2c";     MA2c.SetAttrs("Width2,ColorBlue");
            MA3c              = EMA(MA2c, 12)                                             ; MA3c.Name     = "MA3c";     MA3c.SetAttrs("Width2,ColorRed");
            MA1d              = EMA((OPEN + CLOSE) / 2, 16)                               ; MA1d.Name     = "MA1d";
            MA2d              = EMA(MA1d, 16)                                             ; MA2d.Name     = "MA2d";     MA2d.SetAttrs("Width2,ColorBlue");
            MA3d              = EMA(MA2d, 16)                                             ; MA3d.Name     = "MA3d";     MA3d.SetAttrs("Width2,ColorRed");
            MA1e              = EMA((OPEN + CLOSE) / 2, 20)                               ; MA1e.Name     = "MA1e";
            MA2e              = EMA(MA1e, 20)                                             ; MA2e.Name     = "MA2e";     MA2e.SetAttrs("Width2,ColorBlue");
            MA3e              = EMA(MA2e, 20)                                             ; MA3e.Name     = "MA3e";     MA3e.SetAttrs("Width2,ColorRed");
            MA1f              = EMA((OPEN + CLOSE) / 2, 24)                               ; MA1f.Name     = "MA1f";
            MA2f              = EMA(MA1f, 24)                                             ; MA2f.Name     = "MA2f";     MA2f.SetAttrs("Width2,ColorBlue");
            MA3f              = EMA(MA2f, 24)                                             ; MA3f.Name     = "MA3f";     MA3f.SetAttrs("Width2,ColorRed");
            MA1g              = EMA((OPEN + CLOSE) / 2, 28)                               ; MA1g.Name     = "MA1g";
            MA2g              = EMA(MA1g, 28)                                             ; MA2g.Name     = "MA2g";     MA2g.SetAttrs("Width2,ColorBlue");
            MA3g              = EMA(MA2g, 28)                                             ; MA3g.Name     = "MA3g";     MA3g.SetAttrs("Width2,ColorRed");
            MA1h              = EMA((OPEN + CLOSE) / 2, 32)                               ; MA1h.Name     = "MA1h";
            MA2h              = EMA(MA1h, 32)                                             ; MA2h.Name     = "MA2h";     MA2h.SetAttrs("Width2,ColorBlue");
            MA3h              = EMA(MA2h, 32)                                             ; MA3h.Name     = "MA3h";     MA3h.SetAttrs("Width2,ColorRed");
            MA1i              = EMA((OPEN + CLOSE) / 2, 36)                               ; MA1i.Name     = "MA1i";
            MA2i              = EMA(MA1i, 36)                                             ; MA2i.Name     = "MA2i";     MA2i.SetAttrs("Width2,ColorBlue");
            MA3i              = EMA(MA2i, 36)                                             ; MA3i.Name     = "MA3i";     MA3i.SetAttrs("Width2,ColorRed");
            MA1j              = EMA((OPEN + CLOSE) / 2, 40)                               ; MA1j.Name     = "MA1j";
            MA2j              = EMA(MA1j, 40)                                             ; MA2j.Name     = "MA2j";     MA2j.SetAttrs("Width2,ColorBlue");
            MA3j              = EMA(MA2j, 40)                                             ; MA3j.Name     = "MA3j";     MA3j.SetAttrs("Width2,ColorRed");
            MA1k              = EMA((OPEN + CLOSE) / 2, 44)                               ; MA1k.Name     = "MA1k";
            MA2k              = EMA(MA1k, 44)                                             ; MA2k.Name     = "MA2k";     MA2k.SetAttrs("Width2,ColorBlue");
            MA3k              = EMA(MA2k, 44)                                             ; MA3k.Name     = "MA3k";     MA3k.SetAttrs("Width2,ColorRed");
            MA1l              = EMA((OPEN + CLOSE) / 2, 48)                               ; MA1l.Name     = "MA1l";
            MA2l              = EMA(MA1l, 48)                                             ; MA2l.Name     = "MA2l";     MA2l.SetAttrs("Width2,ColorBlue");
            MA3l              = EMA(MA2l, 48)                                             ; MA3l.Name     = "MA3l";     MA3l.SetAttrs("Width2,ColorRed");
            MA1m              = EMA((OPEN + CLOSE) / 2, 52)                               ; MA1m.Name     = "MA1m";
            MA2m              = EMA(MA1m, 52)                                             ; MA2m.Name     = "MA2m";     MA2m.SetAttrs("Width2,ColorBlue");
            MA3m              = EMA(MA2m, 52)                                             ; MA3m.Name     = "MA3m";     MA3m.SetAttrs("Width2,ColorRed");
            MA1n              = EMA((OPEN + CLOSE) / 2, 56)                               ; MA1n.Name     = "MA1n";
            MA2n              = EMA(MA1n, 56)                                             ; MA2n.Name     = "MA2n";     MA2n.SetAttrs("Width2,ColorBlue");
            MA3n              = EMA(MA2n, 56)                                             ; MA3n.Name     = "MA3n";     MA3n.SetAttrs("Width2,ColorRed");
            MA1o              = EMA((OPEN + CLOSE) / 2, 60)                               ; MA1o.Name     = "MA1o";
            MA2o              = EMA(MA1o, 60)                                             ; MA2o.Name     = "MA2o";     MA2o.SetAttrs("Width2,ColorBlue");
            MA3o              = EMA(MA2o, 60)                                             ; MA3o.Name     = "MA3o";     MA3o.SetAttrs("Width2,ColorRed");
            MA1p              = EMA((OPEN + CLOSE) / 2, 64)                               ; MA1p.Name     = "MA1p";
            MA2p              = EMA(MA1p, 64)                                             ; MA2p.Name     = "MA2p";     MA2p.SetAttrs("Width2,ColorBlue");
            MA3p              = EMA(MA2p, 64)                                             ; MA3p.Name     = "MA3p";     MA3p.SetAttrs("Width2,ColorRed");
            MA1q              = EMA((OPEN + CLOSE) / 2, 68)                               ; MA1q.Name     = "MA1q";
            MA2q              = EMA(MA1q, 68)                                             ; MA2q.Name     = "MA2q";     MA2q.SetAttrs("Width2,ColorBlue");
            MA3q              = EMA(MA2q, 68)                                             ; MA3q.Name     = "MA3q";     MA3q.SetAttrs("Width2,ColorRed");
            MA1r              = EMA((OPEN + CLOSE) / 2, 72)                               ; MA1r.Name     = "MA1r";
            MA2r              = EMA(MA1r, 72)                                             ; MA2r.Name     = "MA2r";     MA2r.SetAttrs("Width2,ColorBlue");
            MA3r              = EMA(MA2r, 72)                                             ; MA3r.Name     = "MA3r";     MA3r.SetAttrs("Width2,ColorRed");
            MA1s              = EMA((OPEN + CLOSE) / 2, 76)                               ; MA1s.Name     = "MA1s";
            MA2s              = EMA(MA1s, 76)                                             ; MA2s.Name     = "MA2s";     MA2s.SetAttrs("Width2,ColorBlue");
            MA3s              = EMA(MA2s, 76)                                             ; MA3s.Name     = "MA3s";     MA3s.SetAttrs("Width2,ColorRed");
            MA1t              = EMA((OPEN + CLOSE) / 2, 80)                               ; MA1t.Name     = "MA1t";
            MA2t              = EMA(MA1t, 80)                                             ; MA2t.Name     = "MA2t";     MA2t.SetAttrs("Width2,ColorBlue");
            MA3t              = EMA(MA2t, 80)                                             ; MA3t.Name     = "MA3t";     MA3t.SetAttrs("Width2,ColorRed");
            // The flag is 1 where MA2a divided by MA3a exceeds 1 and 0 otherwise, so equal values
            // give 0. With positive prices this matches MA2a being above MA3a. A1 belongs to
            // period 4, and each later flag to the next period up, ending with A20 at period 80.
            A1                = IF(((MA2a / MA3a) > 1), 1, 0)                             ; A1.Name      = "A1";
            A2                = IF(((MA2b / MA3b) > 1), 1, 0)                             ; A2.Name      = "A2";
            A3                = IF(((MA2c / MA3c) > 1), 1, 0)                             ; A3.Name      = "A3";
            A4                = IF(((MA2d / MA3d) > 1), 1, 0)                             ; A4.Name      = "A4";
            A5                = IF(((MA2e / MA3e) > 1), 1, 0)                             ; A5.Name      = "A5";
            A6                = IF(((MA2f / MA3f) > 1), 1, 0)                             ; A6.Name      = "A6";
            A7                = IF(((MA2g / MA3g) > 1), 1, 0)                             ; A7.Name      = "A7";
            A8                = IF(((MA2h / MA3h) > 1), 1, 0)                             ; A8.Name      = "A8";
            A9                = IF(((MA2i / MA3i) > 1), 1, 0)                             ; A9.Name      = "A9";
            A10               = IF(((MA2j / MA3j) > 1), 1, 0)                             ; A10.Name     = "A10";
            A11               = IF(((MA2k / MA3k) > 1), 1, 0)                             ; A11.Name     = "A11";
            A12               = IF(((MA2l / MA3l) > 1), 1, 0)                             ; A12.Name     = "A12";
            A13               = IF(((MA2m / MA3m) > 1), 1, 0)                             ; A13.Name     = "A13";
            A14               = IF(((MA2n / MA3n) > 1), 1, 0)                             ; A14.Name     = "A14";
            A15               = IF(((MA2o / MA3o) > 1), 1, 0)                             ; A15.Name     = "A15";
            A16               = IF(((MA2p / MA3p) > 1), 1, 0)                             ; A16.Name     = "A16";
            A17               = IF(((MA2q / MA3q) > 1), 1, 0)                             ; A17.Name     = "A17";
            A18               = IF(((MA2r / MA3r) > 1), 1, 0)                             ; A18.Name     = "A18";
            A19               = IF(((MA2s / MA3s) > 1), 1, 0)                             ; A19.Name     = "A19";
            A20               = IF(((MA2t / MA3t) > 1), 1, 0)                             ; A20.Name     = "A20";
            // Reassigns Total to the number of raised flags, from 0 to 20. Only series built after
            // this line see the count; the Val lines above keep the ordering score. Example: flags
            // raised for periods 4 to 40 and down above that give 10.
            Total             = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            TotalA            = MA(Total, 5)                                              ; TotalA.Name   = "TotalA";   TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split bars on the previous close, and an unchanged close counts
            // as up. Where both closes exist, exactly one of the two is true, so each colour pair
            // below splits its side into up-closing and down-closing bars.
            Closeup           = CLOSE >= REF(CLOSE, 1)                                    ; Closeup.Name  = "Closeup";
            CloseDn           = CLOSE < REF(CLOSE, 1)                                     ; CloseDn.Name  = "CloseDn";
            // Hollow dark-red bars for the falling side. Mode 1 uses a drop in the count. Mode n
            // from 2 to 21 uses flag A(n-1), whose period is 4*(n-1). For example, DALDARA 2 follows
            // the period-4 pair and DALDARA 21 the period-80 pair. Only the branch whose DALDARA test
            // matches can be true, and other modes fall through to NaN, which leaves the bar
            // unpainted.
            AA1               = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Filled dark red marks down-closing bars on the falling side. In mode 1 the count
            // must drop against the previous bar, and in modes 2 to 21 the chosen flag must be 0.
            // AA1 and AA2 differ only in Closeup versus CloseDn.
            AA2               = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Hollow blue marks up-closing bars on the rising side. In mode 1 an unchanged count
            // counts as rising, because the test is Total >= REF(Total, 1). In modes 2 to 21 the
            // chosen flag must be 1. Example with DALDARA 5: flag A4 (period 16) at 1 and a close
            // of 50 after 49 puts the bar in AA3 alone.
            AA3               = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) & Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) & Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) & Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1) & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1) & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1) & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1) & Closeup, STOCK, double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Filled blue for down-closing bars on the rising side. It is the complement of AA2
            // for each DALDARA from 1 to 21.
            AA4               = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) & CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) & CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) & CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1) & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1) & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1) & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1) & CloseDn, STOCK, double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 places the close against the DD pair. Below PLmn is red, at or above PLmx
            // is blue, and anything between is gold in AA9 and AA10. Example: DD 101 and DD1 99
            // give PLmn 99 and PLmx 101, so a close of 98 is red, 101 is blue and 100 is gold.
            // When DD equals DD1, the gold range is empty and a close on that value is blue.
            AA5               = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN); AA5.Name    = "AA5";      AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA6               = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN); AA6.Name    = "AA6";      AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Blue takes closes equal to PLmx, so a close on the upper value never lands in the
            // gold range.
            AA7               = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN); AA7.Name   = "AA7";      AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA8               = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN); AA8.Name   = "AA8";      AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Only a close between the two pivot values (or on PLmn) paints gold. A close
            // exactly on PLmn, below PLmx, is gold.
            AA9               = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA10              = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-zone split against MnTK and MxTK, the lower and upper
            // of Tenkan and Kijun. Example: Tenkan 52 and Kijun 50 put a close of 49 in red, 52 in
            // blue and 51 in gold. When Tenkan equals Kijun, every bar is red or blue.
            AA11              = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN); AA11.Name  = "AA11";     AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12              = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN); AA12.Name  = "AA12";     AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA13              = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA14              = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold needs MnTK <= close < MxTK, the same bounds rule as the pivot zones of mode 22.
            AA15              = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA16              = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Turns off the text for all sixteen colouring series.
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

            // The returned array holds the five bands, the seven stop lines with their six fills,
            // the DD pair and WD with their two fills, and the sixteen colouring series. The
            // ordering tests, EMA stages and flags serve only as inputs to these.
            return new FormulaPackage(new FormulaData[] {MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Z7, Z6, Z5, Z4, Z3, Z2, DD, DD1, WD, Z8, Z9, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");
        }

        /// <summary>
        /// The name this override reports differs from the class name.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
