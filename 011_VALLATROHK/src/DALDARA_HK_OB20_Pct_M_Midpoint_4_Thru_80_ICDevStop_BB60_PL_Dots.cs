/*
 * Builds a chart study in one Run call: bar data from the provider becomes named FormulaData
 * series, and a chosen subset is returned as a FormulaPackage. Bands of two widths sit around MID.
 * Six shaded stop zones switch side on the sign of a score that ranks CLOSE, Tenkan, Kijun,
 * SenkouA and SenkouB against each other. A shaded region lies between DD and DD1. Price bars are
 * then painted by the mode in DALDARA, which reads one of twenty position flags over windows of 4
 * to 80 bars, the DD pair or the Tenkan/Kijun pair. Run reads every public field at call time, so
 * their values then shape all the series.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study that draws deviation bands around a lagged typical-price midpoint, shaded stop
    /// zones whose side follows an ordering score of price against the cloud lines, a shaded
    /// three-bar midpoint pair, and price bars coloured by the mode held in DALDARA.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Pct_M_Midpoint_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count for MID's MA window and for the STDP of CLOSE that sets band width. It is
        /// registered with default 60 and range 10 to 100.
        /// </summary>
        public Double BBN;

        /// <summary>
        /// Multiplier on STDP for the inner pair HL/LL. It is registered with default 1 and range
        /// .8 to 3.
        /// </summary>
        public Double PZ1;

        /// <summary>
        /// Multiplier on STDP for the outer pair HL2/LL2, with default 2 and range 1.8 to 4. The
        /// two ranges overlap, so PZ2 set below PZ1 puts the outer pair inside the inner one.
        /// </summary>
        public Double PZ2;

        /// <summary>
        /// Window for Tenkan, the midpoint of the HHV of this.H and the LLV of this.L. The default
        /// is 9. The registered minimum of 0 is passed straight to HHV and LLV with no check.
        /// </summary>
        public Double TENKANPERIOD;

        /// <summary>
        /// Window for Kijun, and the bar shift for SenkouA, SenkouB and Chikou. SenkouB also uses
        /// twice this window. With the default 26, SenkouB spans 52 bars and both Senkou lines come
        /// from 26 bars back.
        /// </summary>
        public Double KIJUNPERIOD;

        /// <summary>
        /// Switch for Chikou. Run tests only for exactly 0, which makes the whole series NaN; any
        /// other value, such as the maximum 1, fills it from this.C.
        /// </summary>
        public Double CHIKOU_PLT;

        /// <summary>
        /// Bar-colouring mode: 1 compares the bar count Total with its previous bar, 2 to 21 test
        /// the single flag A(DALDARA-1), 22 uses the DD/DD1 pair, 23 uses Tenkan/Kijun. A value that
        /// matches no branch, such as the allowed 0, leaves every AA series NaN, so no bar is
        /// coloured.
        /// </summary>
        public Double DALDARA;

        /// <summary>
        /// Registers the seven parameters in field order. Each call gives a display name, then
        /// default, minimum and maximum as strings. The names differ in case from the fields they
        /// go with, as Pz1 does for PZ1.
        /// </summary>
        public DALDARA_HK_OB20_Pct_M_Midpoint_4_Thru_80_ICDevStop_BB60_PL_Dots()
            : base()
        {
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("Pz1", "1", ".8", "3", "");
            this.AddParam("Pz2", "2", "1.8", "4", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            this.AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA defaults to 2, which paints bars by flag A1, the 4-bar window. Its range of
            // 0 to 23 covers every branch, plus 0, which paints nothing.
            this.AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Builds every series afresh from DP on each call. The only member it writes is
        /// DataProvider; all other results stay in locals until they are packed into the return
        /// value.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression, because every expression below reads bar data
            // through this.
            this.DataProvider = DP;

            // MID is the MA of (H+L+C)/3 over BBN bars, moved back one bar by REF, so the current
            // bar's own values do not enter the centre line. With BBN 60, the centre on bar t
            // comes from bars t-60 to t-1.
            FormulaData MID = REF(MA((this.H + this.L + this.C) / 3, this.BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The band offset uses STDP of CLOSE over the same BBN bars but without the one-bar
            // shift, so the width includes the current close while the centre does not. Example:
            // MID 100, STDP 2, PZ1 1 and PZ2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL = MID + this.PZ1 * STDP(CLOSE, this.BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - this.PZ1 * STDP(CLOSE, this.BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // HL2 and LL2 reuse the same STDP with PZ2. With the defaults, the outer pair lies
            // twice as far from MID as the inner pair.
            FormulaData HL2 = MID + this.PZ2 * STDP(CLOSE, this.BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - this.PZ2 * STDP(CLOSE, this.BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            
            // Hides the value text of the five band lines; the lines themselves are still
            // returned.
            this.SETTEXTVISIBLE(MID, false);
            this.SETTEXTVISIBLE(HL, false);
            this.SETTEXTVISIBLE(LL, false);
            this.SETTEXTVISIBLE(HL2, false);
            this.SETTEXTVISIBLE(LL2, false);

            // Tenkan is the midpoint between the HHV of this.H and the LLV of this.L over
            // TENKANPERIOD bars. Example: if the last 9 bars span 90 to 110, Tenkan is 100.
            FormulaData Tenkan = (HHV(this.H, this.TENKANPERIOD) + LLV(this.L, this.TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            // Kijun uses the same midpoint over KIJUNPERIOD bars. If TENKANPERIOD equals
            // KIJUNPERIOD, the two lines coincide and slots 2 and 3 of the score are equal. No
            // strict ordering term can then hold, so the score stays 0, and mode 23 has MnTK equal
            // to MxTK.
            FormulaData Kijun = (HHV(this.H, this.KIJUNPERIOD) + LLV(this.L, this.KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // The IF tests the parameter rather than a per-bar value, so the series is either NaN
            // throughout or this.C referenced at offset minus KIJUNPERIOD.
            FormulaData Chikou = IF(this.CHIKOU_PLT == 0, NaN, REF(this.C, -this.KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // SenkouA is the average of Tenkan and Kijun taken KIJUNPERIOD bars back. With the
            // default 26, its value on bar t comes from bar t-26.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, this.KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // SenkouB doubles the HHV/LLV window to 2*KIJUNPERIOD and applies the same KIJUNPERIOD
            // shift.
            FormulaData SenkouB = REF((HHV(this.H, 2 * this.KIJUNPERIOD) + LLV(this.L, 2 * this.KIJUNPERIOD)) / 2, this.KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // MnTK and MxTK bound the Tenkan-Kijun pair for mode 23. A close below MnTK, at or
            // above MxTK, or strictly between them picks the bar colour there.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // BLTK and BRTK split every pair of ordinary values between >= and <, so on a given
            // bar exactly one of them is true.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // SMA1 to SMA5 fix the five slots of the ordering score: 1 is CLOSE, 2 Tenkan, 3
            // Kijun, 4 SenkouA and 5 SenkouB. Every condition below names the slots by number, so
            // putting a different series into a slot changes the meaning of every score.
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
            //-------------
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            //-------------
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // The four terms are different strict orderings, and one bar can satisfy only one
            // strict ordering of the slots. P9 is therefore 9 or 0, never a multiple.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";

            // Each of the three eight-point orderings is two adjacent swaps from P10's order:
            // Con8A swaps 2-3 and 4-5, Con8B 1-2 and 4-5, and Con8C 1-2 and 3-4.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B+ Con8C;
            P8.Name = "P8";

            // From this group on, the orderings do not follow a swap count from P10. A term's
            // score comes only from the group it is summed into. To move an ordering to another
            // score, delete its IF in one group, add it to the other, and add the new variable to
            // that group's sum.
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
            // Six terms. Like every group sum, P7 holds either the group's score or 0 on a given
            // bar.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";

            // The six-point group has seven orderings, more than any other group from P4 to P9.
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

            // Six five-point orderings. The close is on top only in Con5A and Con5E; the rest lead
            // with Tenkan or Kijun.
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

            // Four four-point orderings. Con4D is the first positive term in this descending run
            // of groups that puts SenkouA, slot 4, on top.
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

            // The three-point group has ten terms, as many as P1 and more than any other group.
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

            // Six two-point orderings.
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

            // Ten one-point orderings. Any of them scores above 0, so the Val lines stay on the
            // BLV side, as they do for a 0.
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

            // The negative groups match the positive ones in size. M1 to M10 hold 10, 6, 10, 4, 6,
            // 7, 6, 3, 4 and 1 terms, the same as P1 to P10, for 57 listed orderings on each side.
            // A match in any of them, even -1, turns every Val line to the BrV side.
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

            // Six orderings at -2, the same count as P2.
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

            // Ten orderings at -3, the same count as P3.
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

            // Four orderings at -4, the same count as P4.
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

            // Six orderings at -5, the same count as P5.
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

            // Seven orderings at -6, the same count as P6.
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

            // Six orderings at -7, the same count as P7.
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

            // Three orderings at -8, the same count as P8. ConM8B and ConM8C put SenkouA above
            // SenkouB at the top, while ConM8A leads with SenkouB.
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";

            // Each of these four orderings is one adjacent swap from M10's order, as P9's are from
            // P10's. ConM9A swaps slots 4 and 3, ConM9B 3 and 2, ConM9C 2 and 1, and ConM9D 5 and
            // 4.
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

            // M10 is P10 reversed: SenkouB above SenkouA above Kijun above Tenkan above close.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            //-------------

            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            // Each term is 0 unless the bar's exact ordering matches it. Total is therefore the
            // score listed for the matching ordering, between -10 and 10. It is 0 when two slots
            // are equal or when the ordering appears in no group.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // RT is Total one bar back. It is taken here, while Total still holds the ordering
            // score and not the flag count assigned further down.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");

            // AVTR and SD are the MA and STD over 20 bars of one span: the HHV of this.H minus the
            // LLV of this.L across the current and prior bar. A gap between two bars therefore
            // widens the span beyond either bar's own range.
            FormulaData AVTR = MA(HHV(this.H, 2) - LLV(this.L, 2), (20));
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(this.H, 2) - LLV(this.L, 2), (20));
            SD.Name = "SD";

            // Each BLV line is the 20-bar HHV of this.H pulled down by AVTR plus a multiple of SD.
            // BLV7 takes the largest pull, AVTR + 3 SD, and BLV1 the smallest, AVTR - 3 SD. SD is
            // never negative, so on every bar BLV1 >= BLV2 >= ... >= BLV7. Example: this.H 50,
            // AVTR 2 and SD 0.5 give per-bar inputs of 46.5 for BLV7, 48 for BLV4 and 49.5 for
            // BLV1 before the HHV is taken.
            FormulaData BLV7 = HHV(this.H - AVTR - 3 * SD, (20));
            BLV7.Name = "BLV7";
            // BrV lines mirror the BLV lines: the 20-bar LLV of this.L raised by AVTR plus a
            // multiple of SD. BrV7 is raised most and BrV1 least, so BrV1 <= BrV2 <= ... <= BrV7.
            FormulaData BrV7 = LLV(this.L + AVTR + 3 * SD, (20));
            BrV7.Name = "BrV7";

            FormulaData BLV6 = HHV(this.H - AVTR - 2 * SD, (20));
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(this.L + AVTR + 2 * SD, (20));
            BrV6.Name = "BrV6";

            FormulaData BLV5 = HHV(this.H - AVTR - 1 * SD, (20));
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(this.L + AVTR + 1 * SD, (20));
            BrV5.Name = "BrV5";

            FormulaData BLV4 = HHV(this.H - AVTR, (20));
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(this.L + AVTR, (20));
            BrV4.Name = "BrV4";

            FormulaData BLV3 = HHV(this.H - AVTR + 1 * SD, (20));
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(this.L + AVTR - 1 * SD, (20));
            BrV3.Name = "BrV3";

            FormulaData BLV2 = HHV(this.H - AVTR + 2 * SD, (20));
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(this.L + AVTR - 2 * SD, (20));
            BrV2.Name = "BrV2";

            FormulaData BLV1 = HHV(this.H - AVTR + 3 * SD, (20));
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(this.L + AVTR - 3 * SD, (20));
            BrV1.Name = "BrV1";

            // Each Val line takes the BLV side when the ordering score is zero or positive and the
            // BrV side when it is negative, so all seven switch together on the same bar. A score
            // of 0, including a tie between slots, counts as the BLV side.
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

	        // Six fills shade the gaps between neighbouring Val lines, from Val1-Val2 to
	        // Val6-Val7, each with its own brush. The condition 1 shades every bar, unlike FR and
	        // FR1 below.
	        FormulaData FR7 = this.FILLRGN(1, Val1, Val2);
	        FR7.SetAttrs("Brush#45FFD700");

	        FormulaData FR6 = this.FILLRGN(1, Val2, Val3);
	        FR6.SetAttrs("Brush#55ADFF2F");

	        FormulaData FR5 = this.FILLRGN(1, Val3, Val4);
	        FR5.SetAttrs("Brush#35008000");
	       
	        FormulaData FR4 = this.FILLRGN(1, Val4, Val5);
	        FR4.SetAttrs("Brush#30FF0000");

	        FormulaData FR3 = this.FILLRGN(1, Val5, Val6);
	        FR3.SetAttrs("Brush#2000FFFF");

	        FormulaData FR2 = this.FILLRGN(1, Val6, Val7);
	        FR2.SetAttrs("Brush#30D3D3D3");

            // Hides the value text of the seven Val lines; they are still drawn and returned.
            this.SETTEXTVISIBLE(Val7, false);
            this.SETTEXTVISIBLE(Val6, false);
            this.SETTEXTVISIBLE(Val5, false);
            this.SETTEXTVISIBLE(Val4, false);
            this.SETTEXTVISIBLE(Val3, false);
            this.SETTEXTVISIBLE(Val2, false);
            this.SETTEXTVISIBLE(Val1, false);

	        // DD is the MA of (H+L+C)/3 over 3 bars, moved back one bar, and DD1 is DD moved back
	        // again. On bar t they cover bars t-3 to t-1 and t-4 to t-2.
	        FormulaData DD = REF(MA((this.H + this.L+ this.C) / 3, 3), 1);
	        DD.Name = "DD";
	        DD.SetAttrs("Width2,ColorDarkGreen");

	        FormulaData DD1 = REF(DD, 1);
	        DD1.Name = "DD1";
	        DD1.SetAttrs("Width2,ColorDarkGreen");

	        // WD applies the same one-bar shift to a 15-bar MA of (H+L+C)/3.
	        FormulaData WD = REF(MA((this.H + this.L + this.C) / 3, 15), 1);
	        WD.Name = "WD";
	        WD.SetAttrs("Width3,ColorRed");

	        // PLmx and PLmn put the DD pair in order for mode 22. Example: DD 101 and DD1 100 give
	        // PLmx 101 and PLmn 100.
	        FormulaData PLmx = MAX(DD, DD1);
	        PLmx.Name = "PLmx";

	        FormulaData PLmn = MIN(DD, DD1);
	        PLmn.Name = "PLmn";

	        // Hides the value text of DD, DD1 and WD.
	        this.SETTEXTVISIBLE(DD, false);
	        this.SETTEXTVISIBLE(DD1, false);
	        this.SETTEXTVISIBLE(WD, false);

	        // FR shades between DD and DD1 on bars where DD is above DD1, and FR1 where it is
	        // below, each with its own brush. A bar with DD equal to DD1 gets neither fill.
	        FormulaData FR = this.FILLRGN(DD > DD1, DD, DD1);
	        FR.SetAttrs("Brush#5000FF00");

	        FormulaData FR1 = this.FILLRGN(DD < DD1, DD, DD1);
	        FR1.SetAttrs("Brush#80008000");
	        //--------------------
	        FormulaData B1 = 100 * (2 * this.C - HHV(this.H, 4) - LLV(this.L, 4)) / (HHV(this.H, 4) - LLV(this.L, 4));
	        B1.Name = "B1";
	        B1.SetAttrs("ColorGreen");

	        FormulaData B2 = 100 * (2 * this.C - HHV(this.H, 8) - LLV(this.L, 8)) / (HHV(this.H, 8) - LLV(this.L, 8));
	        B2.Name = "B2";
	        B2.SetAttrs("ColorGreen");

	        FormulaData B3 = 100 * (2 * this.C - HHV(this.H, 12) - LLV(this.L, 12)) / (HHV(this.H, 12) - LLV(this.L, 12));
	        B3.Name = "B3";
	        B3.SetAttrs("ColorGreen");

	        FormulaData B4 = 100 * (2 * this.C - HHV(this.H, 16) - LLV(this.L, 16)) / (HHV(this.H, 16) - LLV(this.L, 16));
	        B4.Name = "B4";
	        B4.SetAttrs("ColorGreen");

	        FormulaData B5 = 100 * (2 * this.C - HHV(this.H, 20) - LLV(this.L, 20)) / (HHV(this.H, 20) - LLV(this.L, 20));
	        B5.Name = "B5";
	        B5.SetAttrs("ColorGreen");

	        FormulaData B6 = 100 * (2 * this.C - HHV(this.H, 24) - LLV(this.L, 24)) / (HHV(this.H, 24) - LLV(this.L, 24));
	        B6.Name = "B6";
	        B6.SetAttrs("ColorGreen");

	        FormulaData B7 = 100 * (2 * this.C - HHV(this.H, 28) - LLV(this.L, 28)) / (HHV(this.H, 28) - LLV(this.L, 28));
	        B7.Name = "B7";
	        B7.SetAttrs("ColorGreen");

	        FormulaData B8 = 100 * (2 * this.C - HHV(this.H, 32) - LLV(this.L, 32)) / (HHV(this.H, 32) - LLV(this.L, 32));
	        B8.Name = "B8";
	        B8.SetAttrs("ColorGreen");

	        FormulaData B9 = 100 * (2 * this.C - HHV(this.H, 36) - LLV(this.L, 36)) / (HHV(this.H, 36) - LLV(this.L, 36));
	        B9.Name = "B9";
	        B9.SetAttrs("ColorGreen");

	        // B10 uses a 40-bar window, halfway along the 4 to 80 sequence.
	        FormulaData B10 = 100 * (2 * this.C - HHV(this.H, 40) - LLV(this.L, 40)) / (HHV(this.H, 40) - LLV(this.L, 40));
	        B10.Name = "B10";
	        B10.SetAttrs("ColorGreen");

	        FormulaData B11 = 100 * (2 * this.C - HHV(this.H, 44) - LLV(this.L, 44)) / (HHV(this.H, 44) - LLV(this.L, 44));
	        B11.Name = "B11";
	        B11.SetAttrs("ColorGreen");

	        FormulaData B12 = 100 * (2 * this.C - HHV(this.H, 48) - LLV(this.L, 48)) / (HHV(this.H, 48) - LLV(this.L, 48));
	        B12.Name = "B12";
	        B12.SetAttrs("ColorGreen");

	        FormulaData B13 = 100 * (2 * this.C - HHV(this.H, 52) - LLV(this.L, 52)) / (HHV(this.H, 52) - LLV(this.L, 52));
	        B13.Name = "B13";
	        B13.SetAttrs("ColorGreen");

	        FormulaData B14 = 100 * (2 * this.C - HHV(this.H, 56) - LLV(this.L, 56)) / (HHV(this.H, 56) - LLV(this.L, 56));
	        B14.Name = "B14";
	        B14.SetAttrs("ColorGreen");

	        FormulaData B15 = 100 * (2 * this.C - HHV(this.H, 60) - LLV(this.L, 60)) / (HHV(this.H, 60) - LLV(this.L, 60));
	        B15.Name = "B15";
	        B15.SetAttrs("ColorGreen");

	        FormulaData B16 = 100 * (2 * this.C - HHV(this.H, 64) - LLV(this.L, 64)) / (HHV(this.H, 64) - LLV(this.L, 64));
	        B16.Name = "B16";
	        B16.SetAttrs("ColorGreen");

	        FormulaData B17 = 100 * (2 * this.C - HHV(this.H, 68) - LLV(this.L, 68)) / (HHV(this.H, 68) - LLV(this.L, 68));
	        B17.Name = "B17";
	        B17.SetAttrs("ColorGreen");

	        FormulaData B18 = 100 * (2 * this.C - HHV(this.H, 72) - LLV(this.L, 72)) / (HHV(this.H, 72) - LLV(this.L, 72));
	        B18.Name = "B18";
	        B18.SetAttrs("ColorGreen");

	        FormulaData B19 = 100 * (2 * this.C - HHV(this.H, 76) - LLV(this.L, 76)) / (HHV(this.H, 76) - LLV(this.L, 76));
	        B19.Name = "B19";
	        B19.SetAttrs("ColorGreen");

	        // B20 uses the widest window, 80 bars, which is also the longest lookback read
	        // anywhere in Run unless BBN or 2*KIJUNPERIOD is set higher.
	        FormulaData B20 = 100 * (2 * this.C - HHV(this.H, 80) - LLV(this.L, 80)) / (HHV(this.H, 80) - LLV(this.L, 80));
	        B20.Name = "B20";
	        B20.SetAttrs("ColorGreen");

	        // Each A flag is 1 when its B value is above 0 and 0 otherwise, including exactly 0.
	        // With the window from the B1 example, C 107 gives B1 40 and A1 1, C 103 gives B1 -40
	        // and A1 0, and C 105 gives B1 0 and A1 0.
	        FormulaData A1 = IF(B1 > 0, 1, 0);
	        A1.Name = "A1";

	        FormulaData A2 = IF(B2 > 0, 1, 0);
	        A2.Name = "A2";

	        FormulaData A3 = IF(B3 > 0, 1, 0);
	        A3.Name = "A3";

	        FormulaData A4 = IF(B4 > 0, 1, 0);
	        A4.Name = "A4";

	        FormulaData A5 = IF(B5 > 0, 1, 0);
	        A5.Name = "A5";

	        FormulaData A6 = IF(B6 > 0, 1, 0);
	        A6.Name = "A6";

	        FormulaData A7 = IF(B7 > 0, 1, 0);
	        A7.Name = "A7";

	        FormulaData A8 = IF(B8 > 0, 1, 0);
	        A8.Name = "A8";

	        FormulaData A9 = IF(B9 > 0, 1, 0);
	        A9.Name = "A9";

	        FormulaData A10 = IF(B10 > 0, 1, 0);
	        A10.Name = "A10";

	        FormulaData A11 = IF(B11 > 0, 1, 0);
	        A11.Name = "A11";

	        FormulaData A12 = IF(B12 > 0, 1, 0);
	        A12.Name = "A12";

	        FormulaData A13 = IF(B13 > 0, 1, 0);
	        A13.Name = "A13";

	        FormulaData A14 = IF(B14 > 0, 1, 0);
	        A14.Name = "A14";

	        FormulaData A15 = IF(B15 > 0, 1, 0);
	        A15.Name = "A15";

	        FormulaData A16 = IF(B16 > 0, 1, 0);
	        A16.Name = "A16";

	        FormulaData A17 = IF(B17 > 0, 1, 0);
	        A17.Name = "A17";

	        FormulaData A18 = IF(B18 > 0, 1, 0);
	        A18.Name = "A18";

	        FormulaData A19 = IF(B19 > 0, 1, 0);
	        A19.Name = "A19";

	        FormulaData A20 = IF(B20 > 0, 1, 0);
	        A20.Name = "A20";

	        // Total is reassigned here to the count of set flags, from 0 to 20. The Val lines
	        // above were built from the earlier ordering score and keep it. Every use of Total
	        // below, as in mode 1, reads this count.
	        Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
	        Total.Name = "Total";
	        Total.SetAttrs("Width3,ColorBlack");

	        // TotalA is the MA of the flag count over 5 bars.
	        FormulaData TotalA = MA(Total, 5);
	        TotalA.Name = "TotalA";
	        TotalA.SetAttrs("Width3,ColorRed");

	        // Closeup and CloseDn split bars by the close against the previous close, and an
	        // unchanged close counts as up. Every painted bar below also needs one of them, which
	        // picks between the white up-close brush and a solid down-close brush of the same
	        // colour.
	        FormulaData Closeup = this.CLOSE >= REF(this.CLOSE, 1);
	        Closeup.Name = "Closeup";

	        FormulaData CloseDn = this.CLOSE < REF(this.CLOSE, 1);
	        CloseDn.Name = "CloseDn";

	        // AA1 to AA4 cover modes 1 to 21: bearish up-closes, bearish down-closes, bullish
	        // up-closes, bullish down-closes. Mode 1 calls a bar bearish when the bar count fell
	        // from the previous bar, and mode n for n from 2 to 21 calls it bearish when flag
	        // A(n-1) is 0. Up-close bars get a white brush so they draw hollow. Each nesting level
	        // must pair DALDARA == n with the matching flag; the final NaN leaves the bar unpainted.
	        FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, this.STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, this.STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, this.STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, this.STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, this.STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, this.STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, this.STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, this.STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, this.STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, this.STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, this.STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, this.STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, this.STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, this.STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, this.STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, this.STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, this.STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, this.STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, this.STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, this.STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, this.STOCK, NaN)))))))))))))))))))));
	        AA1.Name = "AA1";
	        // MONOSTOCK with BRUSHWhite and COLORDarkRed makes AA1's bearish up-close bars dark
	        // red with a white body.
	        AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

	        // AA2 repeats AA1's chain with CloseDn. For any mode from 1 to 21, a bearish bar with
	        // an ordinary close lands in exactly one of AA1 and AA2.
	        FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, this.STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, this.STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, this.STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, this.STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, this.STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, this.STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, this.STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, this.STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, this.STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, this.STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, this.STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, this.STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, this.STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, this.STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, this.STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, this.STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, this.STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, this.STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, this.STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, this.STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, this.STOCK, NaN)))))))))))))))))))));
	        AA2.Name = "AA2";
	        AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

	        // AA3 and AA4 test the opposite of each branch: Total >= previous Total in mode 1, and
	        // the flag equal to 1 in modes 2 to 21. Together with AA1 and AA2 they cover every bar
	        // of the chosen mode. Example: DALDARA 5 reads A4, the 16-bar flag, and a bar with B4
	        // of 12 and an up-close goes to AA3.
	        FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, this.STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, this.STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, this.STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, this.STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, this.STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, this.STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, this.STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, this.STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, this.STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, this.STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, this.STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, this.STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, this.STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, this.STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, this.STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, this.STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, this.STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, this.STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, this.STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, this.STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, this.STOCK, NaN)))))))))))))))))))));
	        AA3.Name = "AA3";
	        AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	        FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, this.STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, this.STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, this.STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, this.STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, this.STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, this.STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, this.STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, this.STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, this.STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, this.STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, this.STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, this.STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, this.STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, this.STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, this.STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, this.STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, this.STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, this.STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, this.STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, this.STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, this.STOCK, NaN)))))))))))))))))))));
	        AA4.Name = "AA4";
	        AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	        // Mode 22 paints red when the close is below both DD and DD1, blue when it is at or
	        // above both, and gold when it is strictly between. Example with PLmn 100 and PLmx
	        // 101: close 99.5 is red, 100.5 gold and 101 blue, while a close of exactly 100
	        // matches none of the three and stays unpainted. When DD equals DD1, a close on that
	        // value is at or above PLmx and goes blue.
	        FormulaData AA5 = IF(DALDARA == 22 & this.CLOSE < PLmn & Closeup, this.STOCK, NaN);
	        AA5.Name = "AA5";
	        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	        FormulaData AA6 = IF(DALDARA == 22 & this.CLOSE < PLmn & CloseDn, this.STOCK, NaN);
	        AA6.Name = "AA6";
	        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	        // Blue uses >= against PLmx while red uses a strict < against PLmn, so the boundary
	        // value goes to blue only at the top.
	        FormulaData AA7 = IF(DALDARA == 22 & this.CLOSE >= PLmx & Closeup, this.STOCK, NaN);
	        AA7.Name = "AA7";
	        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	        FormulaData AA8 = IF(DALDARA == 22 & this.CLOSE >= PLmx & CloseDn, this.STOCK, NaN);
	        AA8.Name = "AA8";
	        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	        FormulaData AA9 = IF(DALDARA == 22 & this.CLOSE > PLmn & this.CLOSE < PLmx & Closeup, this.STOCK, NaN);
	        AA9.Name = "AA9";
	        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	        FormulaData AA10 = IF(DALDARA == 22 & this.CLOSE > PLmn & this.CLOSE < PLmx & CloseDn, this.STOCK, NaN);
	        AA10.Name = "AA10";
	        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	        // Mode 23 uses the same three-way split against MnTK and MxTK. A close exactly equal
	        // to MnTK, while Tenkan and Kijun differ, is likewise left unpainted.
	        FormulaData AA11 = IF(DALDARA == 23 & this.CLOSE < MnTK & Closeup, this.STOCK, NaN);
	        AA11.Name = "AA11";
	        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	        FormulaData AA12 = IF(DALDARA == 23 & this.CLOSE < MnTK & CloseDn, this.STOCK, NaN);
	        AA12.Name = "AA12";
	        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	        // When Tenkan equals Kijun, MnTK and MxTK are one value, and any close not below it
	        // goes blue.
	        FormulaData AA13 = IF(DALDARA == 23 & this.CLOSE >= MxTK & Closeup, this.STOCK, NaN);
	        AA13.Name = "AA13";
	        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	        FormulaData AA14 = IF(DALDARA == 23 & this.CLOSE >= MxTK & CloseDn, this.STOCK, NaN);
	        AA14.Name = "AA14";
	        AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	        FormulaData AA15 = IF(DALDARA == 23 & this.CLOSE > MnTK & this.CLOSE < MxTK & Closeup, this.STOCK, NaN);
	        AA15.Name = "AA15";
	        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	        FormulaData AA16 = IF(DALDARA == 23 & this.CLOSE > MnTK & this.CLOSE < MxTK & CloseDn, this.STOCK, NaN);
	        AA16.Name = "AA16";
	        AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            //-------------------

            this.SETTEXTVISIBLE(AA1, false);
            // These calls, with the one on AA1 just above, hide the value text of all sixteen
            // painted-bar series.
            this.SETTEXTVISIBLE(AA2, false);
            this.SETTEXTVISIBLE(AA3, false);
            this.SETTEXTVISIBLE(AA4, false);
            this.SETTEXTVISIBLE(AA5, false);
            this.SETTEXTVISIBLE(AA6, false);
            this.SETTEXTVISIBLE(AA7, false);
            this.SETTEXTVISIBLE(AA8, false);
            this.SETTEXTVISIBLE(AA9, false);
            this.SETTEXTVISIBLE(AA10, false);
            this.SETTEXTVISIBLE(AA11, false);
            this.SETTEXTVISIBLE(AA12, false);
            this.SETTEXTVISIBLE(AA13, false);
            this.SETTEXTVISIBLE(AA14, false);
            this.SETTEXTVISIBLE(AA15, false);
            this.SETTEXTVISIBLE(AA16, false);

            // Only the series in this array are returned: the five bands, the seven Val lines and
            // their six fills, DD, DD1 and WD with the FR and FR1 fills, and the sixteen AA
            // series. Tenkan, Kijun, both Total values and the B and A series serve only as inputs
            // to these. An empty string is passed as the second argument.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, 
					Val7 , Val6 , Val5 , Val4 , Val3 , Val2 , Val1 , FR7 , FR6 , FR5 , FR4 , FR3 , FR2 ,
					 DD , DD1, WD, FR, FR1 ,
					AA1 , AA2 , AA3 , AA4 , AA5 , AA6 , AA7 , AA8 , AA9 , AA10 , AA11 , AA12 , AA13 , AA14 , AA15 , AA16 }, "");
        }

        /// <summary>
        /// Display name reported for the study, "Clouds", which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// The description is returned as an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
