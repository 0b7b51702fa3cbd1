/*
 * Builds a price overlay in one pass of Run. It draws bands around a previous-bar mean of typical
 * price, a seven-line volatility ladder, two short pivot lines with shaded direction, and sixteen
 * bar-colouring series. The ladder takes its long or short side from an ordering score that ranks
 * the close against four Ichimoku lines. Total first holds that ordering score, then is reassigned
 * to a count of how many of twenty trend trigger readings, over periods 4 to 80, are at or above
 * zero. DALDARA picks the reading that colours the bars, and each coloured bar is hollow or filled
 * by whether its close rose.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The public double fields hold the inputs registered in the constructor. Run compares DALDARA
    /// with whole numbers using plain C# ==, which is worked out once for the whole run, not bar by
    /// bar. A fractional value such as 2.5 therefore matches no branch, and every AA series comes
    /// out NaN.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window, in bars, for both the typical-price mean behind MID and the STDP deviation of
        /// the close that sets the band width. With the default of 60, MID on a bar averages the 60
        /// bars ending one bar earlier.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for the inner pair HL and LL. Example: MID 100, STDP 2 and PZ1 1
        /// give HL 102 and LL 98.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair HL2 and LL2; with the example above and PZ2 2 they sit at
        /// 104 and 96. The input ranges of Pz1 and Pz2 overlap, so nothing keeps the outer pair
        /// outside the inner one.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for Tenkan, the midpoint of the highest high and lowest low over this many bars,
        /// current bar included.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun window. Run also reuses it as the backward shift of both Senkou lines and as half
        /// the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring selector read only by the AA series. Values 22 and 23 are tested by AA5 to
        /// AA16 alone, and 1 to 21 by AA1 to AA4 alone.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs in the same order as the fields above. Some names given here,
        /// such as Pz1 and TenkanPeriod, differ from the field names only in letter case.
        /// </summary>
        public DALDARA_HK_OB20_Trend_Trigger_Factor_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {
            // Each input has a name, a default, then the lower and upper bound. BBN defaults to 60
            // bars within 10 to 100. DALDARA runs 0 to 23 to cover every colouring mode in Run.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Input);
            AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Input);
            AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Input);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Input);
            // The default of 26 also fixes SenkouB's 52-bar window and the 26-bar shift of both
            // Senkou lines, so changing it moves three of the five values the ordering score
            // ranks.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Input);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Input);
            // Default 2 colours bars by A1, the 4-bar trend trigger, through AA1 to AA4.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Input);
        }

        /// <summary>
        /// Builds every series over the whole bar range in one straight sequence with no loops, and
        /// each line reads only series already built. Beyond that, order matters in one place: the
        /// reassignment of Total, which splits the method into an ordering-score half and a
        /// trigger-count half.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since the price series used from here on come
            // from the provider passed to Run.
            this.DataProvider = DP;
            // REF(...,1) moves the mean back one bar, so the current bar's high, low and close
            // never enter MID. Example: a bar with high 12, low 9 and close 12 has typical price
            // 11, and that value first enters MID on the next bar.
            FormulaData   MID = REF(MA((H + L + C) / 3, BBN), 1);
                  MID.Name = "MID";
                  MID.SetAttrs("Width3,ColorBlue");
            // The STDP term is not shifted. The band width therefore includes the current close
            // while its centre, MID, does not, so a large close can widen HL and LL on its own
            // bar.
            FormulaData    HL = MID + PZ1 * STDP(CLOSE, BBN);
                   HL.Name = "HL";
                   HL.SetAttrs("Width2,ColorBlack");
            // Uses the same width as HL on the other side, so HL and LL stay symmetric around MID
            // on every bar.
            FormulaData    LL = MID - PZ1 * STDP(CLOSE, BBN);
                   LL.Name = "LL";
                   LL.SetAttrs("Width2,ColorBlack");
            // Outer bands, built like HL and LL but with PZ2. With PZ2 at 2 they lie twice as far
            // from MID as the inner bands with PZ1 at 1.
            FormulaData   HL2 = MID + PZ2 * STDP(CLOSE, BBN);
                  HL2.Name = "HL2";
                  HL2.SetAttrs("Width2,ColorBlack");
            FormulaData   LL2 = MID - PZ2 * STDP(CLOSE, BBN);
                  LL2.Name = "LL2";
                  LL2.SetAttrs("Width2,ColorBlack");
                  SETTEXTVISIBLE(MID, false);
                  SETTEXTVISIBLE(HL, false);
                  SETTEXTVISIBLE(LL, false);
                  SETTEXTVISIBLE(HL2, false);
                  SETTEXTVISIBLE(LL2, false);
            // Midpoint of the TENKANPERIOD-bar range. Example: a highest high of 110 and a lowest
            // low of 100 over the last 9 bars give 105.
            FormulaData    Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                   Tenkan.Name = "Tenkan";
                   Tenkan.SetAttrs("ColorCyan");
            // Same midpoint over KIJUNPERIOD bars. Tenkan and Kijun feed the ordering score, the
            // SenkouA average and the DALDARA 23 colouring.
            FormulaData     Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                    Kijun.Name = "Kijun";
                    Kijun.SetAttrs("ColorMagenta");

            FormulaData    Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                   Chikou.Name = "Chikou";
                   Chikou.SetAttrs("ColorBlack");
            // Average of Tenkan and Kijun taken KIJUNPERIOD bars back. REF with a positive offset
            // looks back, like the REF(...,1) calls elsewhere, so by default the value on a bar is
            // the one computed 26 bars earlier.
            FormulaData    SenkouA = REF((Tenkan + Kijun) / 2 , KIJUNPERIOD);
                   SenkouA.Name = "SenkouA";
                   SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high-low range over twice KIJUNPERIOD bars, shifted back by the same
            // KIJUNPERIOD bars as SenkouA. With the default of 26, the 52-bar range read 26 bars
            // back needs 78 bars of history before it is full.
            FormulaData    SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
                   SenkouB.Name = "SenkouB";
                   SenkouB.SetAttrs("Colorred");
            // Lower and upper of Tenkan and Kijun, used by DALDARA 23 to place the close below, above
            // or between the two lines.
            FormulaData      MnTK = MIN(Tenkan, Kijun);
                     MnTK.Name = "MnTK";

            FormulaData     MxTK = MAX(Tenkan, Kijun);
                     MxTK.Name = "MxTK";

            FormulaData     BLTK = (Tenkan >= Kijun);
                     BLTK.Name = "BLTK";

            FormulaData     BRTK = (Tenkan < Kijun);
                     BRTK.Name = "BRTK";

            // SMA1 to SMA5 are the five values the ordering score ranks: the close, Tenkan, Kijun,
            // SenkouA and SenkouB, in that order.
            FormulaData       SMA1 = CLOSE;
                      SMA1.Name = "SMA1";

            FormulaData       SMA2 = Tenkan.Clone();
                      SMA2.Name = "SMA2";

            FormulaData       SMA3 = Kijun.Clone();
                      SMA3.Name = "SMA3";

            FormulaData       SMA4 = SenkouA.Clone();
                      SMA4.Name = "SMA4";

            FormulaData       SMA5 = SenkouB.Clone();
                      SMA5.Name = "SMA5";

            // Each condition below is one strict descending order of all five values, so it holds
            // only when they sit in exactly that order. A tie between any two makes it false. P10
            // is the order close > Tenkan > Kijun > SenkouA > SenkouB. Example: values 105, 104,
            // 103, 102 and 101 make P10 10. No other condition is written for that order, so Total
            // is 10 on that bar.
            FormulaData         P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
                        P10.Name = "P10";

            // Each of the four score-9 orders swaps one adjacent pair of the P10 order. Con9A
            // swaps SenkouA and SenkouB, Con9B swaps Tenkan and Kijun, Con9C swaps the close and
            // Tenkan, and Con9D swaps Kijun and SenkouA. ConM9D below is Con9A read backwards with
            // the sign flipped.
            FormulaData         Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
                        Con9A.Name = "Con9A";

            FormulaData         Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
                        Con9B.Name = "Con9B";

            FormulaData         Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
                        Con9C.Name = "Con9C";

            FormulaData         Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
                        Con9D.Name = "Con9D";

            // The four orders differ from each other, so at most one holds on a bar and P9 is
            // either 9 or 0.
            FormulaData            P9 = Con9A + Con9B + Con9C + Con9D;
                           P9.Name = "P9";

            // Each of the three score-8 orders swaps two adjacent pairs that share no value. Con8A
            // swaps the Tenkan/Kijun and SenkouA/SenkouB pairs, Con8B the close/Tenkan and
            // SenkouA/SenkouB pairs, and Con8C the close/Tenkan and Kijun/SenkouA pairs.
            FormulaData         Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
                        Con8A.Name = "Con8A";

            FormulaData         Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
                        Con8B.Name = "Con8B";

            FormulaData         Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
                        Con8C.Name = "Con8C";

            // At most one of the three distinct orders holds, so P8 is 8 or 0.
            FormulaData            P8 = Con8A + Con8B + Con8C;
                           P8.Name = "P8";

            // Each of the six score-7 orders moves one value two places within three neighbours of
            // the P10 order. Con7A lifts SenkouB above Kijun and SenkouA, and Con7D drops Kijun
            // below SenkouA and SenkouB. Con7B, Con7C, Con7E and Con7F make the same two moves on
            // the other two windows of three.
            FormulaData         Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
                        Con7A.Name = "Con7A";

            FormulaData         Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
                        Con7B.Name = "Con7B";

            FormulaData         Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
                        Con7C.Name = "Con7C";

            FormulaData         Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
                        Con7D.Name = "Con7D";

            FormulaData         Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
                        Con7E.Name = "Con7E";

            FormulaData         Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
                        Con7F.Name = "Con7F";

            // The six orders are distinct, so P7 is 7 or 0.
            FormulaData            P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
                           P7.Name = "P7";

            FormulaData         Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
                        Con6A.Name = "Con6A";

            FormulaData         Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
                        Con6B.Name = "Con6B";

            FormulaData         Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
                        Con6C.Name = "Con6C";

            FormulaData         Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
                        Con6D.Name = "Con6D";

            FormulaData         Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
                        Con6E.Name = "Con6E";

            FormulaData         Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
                        Con6F.Name = "Con6F";

            FormulaData         Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
                        Con6G.Name = "Con6G";

            // The seven score-6 orders are all different, so P6 is 6 or 0; P5 down to P1 are built
            // the same way with their own lists of orders.
            FormulaData            P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
                           P6.Name = "P6";

            FormulaData        Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
                       Con5A.Name = "Con5A";

            FormulaData        Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
                       Con5B.Name = "Con5B";

            FormulaData        Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
                       Con5C.Name = "Con5C";

            FormulaData        Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
                       Con5D.Name = "Con5D";

            FormulaData        Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
                       Con5E.Name = "Con5E";

            FormulaData        Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
                       Con5F.Name = "Con5F";

            FormulaData           P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
                          P5.Name = "P5";

            FormulaData        Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
                       Con4A.Name = "Con4A";

            FormulaData        Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
                       Con4B.Name = "Con4B";

            FormulaData        Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
                       Con4C.Name = "Con4C";

            FormulaData        Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
                       Con4D.Name = "Con4D";

            FormulaData           P4 = Con4A + Con4B + Con4C + Con4D;
                          P4.Name = "P4";

            FormulaData        Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
                       Con3A.Name = "Con3A";

            FormulaData        Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
                       Con3B.Name = "Con3B";

            FormulaData        Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
                       Con3C.Name = "Con3C";

            FormulaData        Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
                       Con3D.Name = "Con3D";

            FormulaData        Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
                       Con3E.Name = "Con3E";

            FormulaData        Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
                       Con3F.Name = "Con3F";

            FormulaData        Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
                       Con3G.Name = "Con3G";

            FormulaData        Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
                       Con3H.Name = "Con3H";

            FormulaData        Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
                       Con3I.Name = "Con3I";

            FormulaData        Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
                       Con3J.Name = "Con3J";

            // Ten distinct orders score 3. P3 is 3 on a bar where one of them holds and 0
            // otherwise.
            FormulaData           P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
                          P3.Name = "P3";

            FormulaData         Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
                        Con2A.Name = "Con2A";

            FormulaData         Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
                        Con2B.Name = "Con2B";

            FormulaData         Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
                        Con2C.Name = "Con2C";

            FormulaData         Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
                        Con2D.Name = "Con2D";

            FormulaData         Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
                        Con2E.Name = "Con2E";

            FormulaData         Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
                        Con2F.Name = "Con2F";

            FormulaData            P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
                           P2.Name = "P2";

            FormulaData         Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
                        Con1A.Name = "Con1A";

            FormulaData         Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
                        Con1B.Name = "Con1B";

            FormulaData         Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
                        Con1C.Name = "Con1C";

            FormulaData         Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
                        Con1D.Name = "Con1D";

            FormulaData         Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
                        Con1E.Name = "Con1E";

            FormulaData         Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
                        Con1F.Name = "Con1F";

            FormulaData         Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
                        Con1G.Name = "Con1G";

            FormulaData         Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
                        Con1H.Name = "Con1H";

            FormulaData         Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
                        Con1I.Name = "Con1I";

            FormulaData         Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
                        Con1J.Name = "Con1J";

            FormulaData           P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
                          P1.Name = "P1";

            // The negative groups start here. There are 57 positive and 57 negative conditions,
            // 114 in all, against 120 possible orders of five values. Any order that none of them
            // lists, and any bar with a tie, adds nothing to Total.
            FormulaData        ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
                       ConM1A.Name = "ConM1A";

            FormulaData        ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
                       ConM1B.Name = "ConM1B";

            FormulaData        ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
                       ConM1C.Name = "ConM1C";

            FormulaData        ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
                       ConM1D.Name = "ConM1D";

            FormulaData        ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
                       ConM1E.Name = "ConM1E";

            FormulaData        ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
                       ConM1F.Name = "ConM1F";

            FormulaData        ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
                       ConM1G.Name = "ConM1G";

            FormulaData        ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
                       ConM1H.Name = "ConM1H";

            FormulaData        ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
                       ConM1I.Name = "ConM1I";

            FormulaData        ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
                       ConM1J.Name = "ConM1J";

            FormulaData          M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
                         M1.Name = "M1";

            FormulaData        ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
                       ConM2A.Name = "ConM2A";

            FormulaData        ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
                       ConM2B.Name = "ConM2B";

            FormulaData        ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
                       ConM2C.Name = "ConM2C";

            FormulaData        ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
                       ConM2D.Name = "ConM2D";

            FormulaData        ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
                       ConM2E.Name = "ConM2E";

            FormulaData        ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
                       ConM2F.Name = "ConM2F";

            FormulaData          M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
                         M2.Name = "M2";

            FormulaData        ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
                       ConM3A.Name = "ConM3A";

            FormulaData        ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
                       ConM3B.Name = "ConM3B";

            FormulaData        ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
                       ConM3C.Name = "ConM3C";

            FormulaData        ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
                       ConM3D.Name = "ConM3D";

            FormulaData        ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
                       ConM3E.Name = "ConM3E";

            FormulaData        ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
                       ConM3F.Name = "ConM3F";

            FormulaData        ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
                       ConM3G.Name = "ConM3G";

            FormulaData        ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
                       ConM3H.Name = "ConM3H";

            FormulaData        ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
                       ConM3I.Name = "ConM3I";

            FormulaData        ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
                       ConM3J.Name = "ConM3J";

            FormulaData          M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
                         M3.Name = "M3";

            FormulaData         ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
                        ConM4A.Name = "ConM4A";

            FormulaData         ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
                        ConM4B.Name = "ConM4B";

            FormulaData         ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
                        ConM4C.Name = "ConM4C";

            FormulaData         ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
                        ConM4D.Name = "ConM4D";

            FormulaData            M4 = ConM4A + ConM4B + ConM4C + ConM4D;
                           M4.Name = "M4";

            FormulaData         ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
                        ConM5A.Name = "ConM5A";

            FormulaData         ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
                        ConM5B.Name = "ConM5B";

            FormulaData         ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
                        ConM5C.Name = "ConM5C";

            FormulaData         ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
                        ConM5D.Name = "ConM5D";

            FormulaData         ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
                        ConM5E.Name = "ConM5E";

            FormulaData         ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
                        ConM5F.Name = "ConM5F";

            FormulaData            M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
                           M5.Name = "M5";

            FormulaData         ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
                        ConM6A.Name = "ConM6A";

            FormulaData         ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
                        ConM6B.Name = "ConM6B";

            FormulaData         ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
                        ConM6C.Name = "ConM6C";

            FormulaData         ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
                        ConM6D.Name = "ConM6D";

            FormulaData         ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
                        ConM6E.Name = "ConM6E";

            FormulaData         ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
                        ConM6F.Name = "ConM6F";

            FormulaData         ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
                        ConM6G.Name = "ConM6G";

            FormulaData            M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
                           M6.Name = "M6";

            FormulaData         ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
                        ConM7A.Name = "ConM7A";

            FormulaData         ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
                        ConM7B.Name = "ConM7B";

            FormulaData         ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
                        ConM7C.Name = "ConM7C";

            FormulaData         ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
                        ConM7D.Name = "ConM7D";

            FormulaData         ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
                        ConM7E.Name = "ConM7E";

            FormulaData         ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
                        ConM7F.Name = "ConM7F";

            FormulaData            M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
                           M7.Name = "M7";

            FormulaData         ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
                        ConM8A.Name = "ConM8A";

            FormulaData         ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
                        ConM8B.Name = "ConM8B";

            FormulaData         ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
                        ConM8C.Name = "ConM8C";

            FormulaData            M8 = ConM8A + ConM8B + ConM8C;
                           M8.Name = "M8";

            FormulaData         ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
                        ConM9A.Name = "ConM9A";

            FormulaData         ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
                        ConM9B.Name = "ConM9B";

            FormulaData         ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
                        ConM9C.Name = "ConM9C";

            FormulaData         ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
                        ConM9D.Name = "ConM9D";

            FormulaData            M9 = ConM9A + ConM9B + ConM9C + ConM9D;
                           M9.Name = "M9";

            // The only condition for the full reverse of the P10 order, SenkouB > SenkouA > Kijun
            // > Tenkan > close. Example: close 101, Tenkan 102, Kijun 103, SenkouA 104 and SenkouB
            // 105 make Total -10.
            FormulaData           M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
                         M10.Name = "M10";

            // Ordering score for the bar, the sum of all twenty groups. A zero result, from a tie
            // or an unlisted order, counts as the long side for the Val lines below, because they
            // test Total >= 0.
            FormulaData       Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
                      Total.Name = "Total";
                      Total.SetAttrs("Width2,ColorBlack");

            FormulaData        RT = REF(Total, 1);
                     RT.Name = "RT";
                     RT.SetAttrs("width2,ColorBlue");

            // Average over 20 bars of the two-bar range: the highest high of this bar and the
            // previous one, less their lowest low. Example: highs 51 and 52 with lows 49 and 48
            // give a range of 4 for that bar.
            FormulaData        AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
                       AVTR.Name = "AVTR";

            // Deviation of the same two-bar range over 20 bars. A deviation is never negative, and
            // that keeps the ladder rungs below in a fixed order.
            FormulaData        SD = STD(HHV(H, 2) - LLV(L, 2), 20);
                       SD.Name = "SD";

            // Long-side ladder: each BLV line is the highest, over 20 bars, of the high less AVTR
            // plus a multiple of SD, with multiples running from -3 for BLV7 to +3 for BLV1.
            // Because SD is not negative, BLV1 >= BLV2 >= ... >= BLV7 on every bar. Example: with
            // AVTR 2 and SD 0.5 constant over the 20 bars and a peak high of 50, BLV7 is 46.5,
            // BLV4 48 and BLV1 49.5.
            FormulaData        BLV7 = HHV(H - AVTR - 3 * SD, 20);
                        BLV7.Name = "BLV7";
                        
            // Short-side mirror: the lowest, over 20 bars, of the low plus AVTR, with the SD
            // multiple reversed, so BrV1 <= ... <= BrV7. With a trough low of 40 and the same AVTR
            // and SD, BrV7 is 43.5, BrV4 42 and BrV1 40.5.
            FormulaData        BrV7 = LLV(L + AVTR + 3 * SD, 20);
                        BrV7.Name = "BrV7";

            FormulaData        BLV6 = HHV(H - AVTR - 2 * SD, 20);
                       BLV6.Name = "BLV6";

            FormulaData        BrV6 = LLV(L + AVTR + 2 * SD, 20);
                       BrV6.Name = "BrV6";

            FormulaData        BLV5 = HHV(H - AVTR - SD, 20);
                       BLV5.Name = "BLV5";

            FormulaData        BrV5 = LLV(L + AVTR + SD, 20);
                       BrV5.Name = "BrV5";

            // Middle rung, with no SD term. It sits exactly AVTR inside the 20-bar extreme when
            // AVTR holds steady over the window.
            FormulaData        BLV4 = HHV(H - AVTR, 20);
                       BLV4.Name = "BLV4";

            FormulaData        BrV4 = LLV(L + AVTR, 20);
                       BrV4.Name = "BrV4";

            FormulaData        BLV3 = HHV(H - AVTR + SD, 20);
                       BLV3.Name = "BLV3";

            FormulaData        BrV3 = LLV(L + AVTR - SD, 20);
                       BrV3.Name = "BrV3";

            FormulaData        BLV2 = HHV(H - AVTR + 2 * SD, 20);
                       BLV2.Name = "BLV2";

            FormulaData        BrV2 = LLV(L + AVTR - 2 * SD, 20);
                       BrV2.Name = "BrV2";

            FormulaData        BLV1 = HHV(H - AVTR + 3 * SD, 20);
                       BLV1.Name = "BLV1";

            FormulaData        BrV1 = LLV(L + AVTR - 3 * SD, 20);
                       BrV1.Name = "BrV1";

            // Picks the long rung when the ordering score is zero or positive and the short rung
            // otherwise. All seven Val lines therefore switch side together on the bar where the
            // score changes sign. Val7 is the rung farthest from the 20-bar extreme it is built
            // from, on either side.
            FormulaData        Val7 = IF(Total >= 0, BLV7, BrV7);
                       Val7.Name = "Val7";
                       Val7.SetAttrs("ColorBlack");

            FormulaData        Val6 = IF(Total >= 0, BLV6, BrV6);
                       Val6.Name = "Val6";
                       Val6.SetAttrs("ColorBlue");

            FormulaData        Val5 = IF(Total >= 0, BLV5, BrV5);
                       Val5.Name = "Val5";
                       Val5.SetAttrs("ColorCyan");

            FormulaData        Val4 = IF(Total >= 0, BLV4, BrV4);
                       Val4.Name = "Val4";
                       Val4.SetAttrs("ColorRed");

            FormulaData        Val3 = IF(Total >= 0, BLV3, BrV3);
                       Val3.Name = "Val3";
                       Val3.SetAttrs("ColorGreen");

            FormulaData        Val2 = IF(Total >= 0, BLV2, BrV2);
                       Val2.Name = "Val2";
                       Val2.SetAttrs("ColorLime");

            FormulaData        Val1 = IF(Total >= 0, BLV1, BrV1);
                       Val1.Name = "Val1";
                       Val1.SetAttrs("ColorGold");

            // Six fills shade the gaps between neighbouring Val lines, from Val1 to Val2 through
            // Val6 to Val7. Their first argument is the constant 1, whereas PRLGRN and PRLRED
            // below pass a per-bar comparison in that place.
            FormulaData        VAL1rGOLD = FILLRGN(1, Val1, Val2);
                       VAL1rGOLD.SetAttrs("Brush#45FFD700");

            FormulaData        VAL2rGPEN = FILLRGN(1, Val2, Val3);
                       VAL2rGPEN.SetAttrs("Brush#55ADFF2F");

            FormulaData        VAL3rFGEEN = FILLRGN(1, Val3, Val4);
                       VAL3rFGEEN.SetAttrs("Brush#35008000");

            FormulaData        VAL4rFIRED = FILLRGN(1, Val4, Val5);
                       VAL4rFIRED.SetAttrs("Brush#30FF0000");

            FormulaData        VAL5rCYAN = FILLRGN(1, Val5, Val6);
                       VAL5rCYAN.SetAttrs("Brush#2000FFFF");

            FormulaData        VAL6rBLUE = FILLRGN(1, Val6, Val7);
                       VAL6rBLUE.SetAttrs("Brush#30D3D3D3");

            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);

            // Three-bar mean of typical price ending at the previous bar. Example: typical prices
            // 10, 11 and 12 on the three bars before the current one give DD 11.
            FormulaData        DD = REF(MA((H + L + C) / 3, 3),1);
                     DD.Name = "DD";
                     DD.SetAttrs("Width2,ColorDarkGreen");

            // DD one bar further back. The two means share two bars, so DD minus DD1 equals the
            // newest typical price in DD less the oldest in DD1, divided by 3. Example: if the bar
            // before those three had typical price 9, DD1 is 10 and the gap is (12 - 9) / 3 = 1.
            FormulaData        DD1 = REF(DD, 1);
                      DD1.Name = "DD1";
                      DD1.SetAttrs("Width2,ColorDarkGreen");

            // Same shifted mean over 15 bars. It is drawn only; no test below reads it.
            FormulaData        WD = REF(MA((H + L + C) / 3, 15), 1);
                     WD.Name = "WD";
                     WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the close tests for DALDARA 22, whatever order DD and DD1 are in.
            FormulaData        PLmx = MAX(DD, DD1);
                       PLmx.Name = "PLmx";

            FormulaData        PLmn = MIN(DD, DD1);
                       PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 on bars where DD is higher, while PRLRED shades where it
            // is lower; bars where the two are equal get neither fill. By the difference above,
            // green means the previous bar's typical price exceeded the one three bars before it.
            FormulaData        PRLGRN = FILLRGN(DD > DD1, DD, DD1);
                       PRLGRN.SetAttrs("Brush#5000FF00");

            FormulaData        PRLRED = FILLRGN(DD < DD1, DD, DD1);
                       PRLRED.SetAttrs("Brush#80008000");

            // Trend trigger inputs over 4 bars. Bp1 is the highest high of the last 4 bars less
            // the lowest low of the 4 bars before them. Sp1 is the reverse: the older window's
            // high less the recent window's low.
            FormulaData        Bp1 = HHV(H, 4) - REF(LLV(L, 4), 4) ;
                       Bp1.Name = "Bp1";

            FormulaData        Sp1 = REF(HHV(H, 4), 4) - LLV(L, 4);
                       Sp1.Name = "Sp1";

            // Difference of Bp and Sp as a percentage of their mean. Example: a recent high of 110
            // and low of 100, with an older high of 108 and low of 98, give Bp1 12, Sp1 8 and Ttf1
            // (12 - 8) / 10 * 100 = 40, so A1 is 1. Bp1 - Sp1 equals the rise in the window high
            // plus the rise in the window low, so with a positive sum the sign follows those two
            // changes.
            FormulaData       Ttf1 = (Bp1 - Sp1) / (0.5 * (Bp1 + Sp1)) * 100;
                      Ttf1.Name = "Ttf1";

            // Same trend trigger over 8 bars. Each following block adds 4 bars, ending at 80 for
            // Bp20 to Ttf20. Blocks 5 to 10 switch their names to lower case with no change in the
            // formula.
            FormulaData        Bp2 = HHV(H, 8) - REF(LLV(L, 8), 8);
                       Bp2.Name = "Bp2";

            FormulaData        Sp2 = REF(HHV(H, 8), 8) - LLV(L, 8);
                       Sp2.Name = "Sp2";

            FormulaData       Ttf2 = (Bp2 - Sp2) / (0.5 * (Bp2 + Sp2)) * 100;
                      Ttf2.Name = "Ttf2";

            FormulaData        Bp3 = HHV(H, 12) - REF(LLV(L, 12), 12);
                       Bp3.Name = "Bp3";

            FormulaData        Sp3 = REF(HHV(H, 12), 12) - LLV(L, 12);
                       Sp3.Name = "Sp3";

            FormulaData       Ttf3 = (Bp3 - Sp3) / (0.5 * (Bp3 + Sp3)) * 100;
                      Ttf3.Name = "Ttf3";

            FormulaData        Bp4 = HHV(H, 16) - REF(LLV(L, 16), 16);
                       Bp4.Name = "Bp4";

            FormulaData        Sp4 = REF(HHV(H, 16), 16) - LLV(L, 16);
                       Sp4.Name = "Sp4";

            FormulaData        Ttf4 = (Bp4 - Sp4) / (0.5 * (Bp4 + Sp4)) * 100;
                       Ttf4.Name = "Ttf4";

            FormulaData        bp5 = HHV(H, 20) - REF(LLV(L, 20), 20);
                       bp5.Name = "bp5";

            FormulaData        sp5 = REF(HHV(H, 20), 20) - LLV(L, 20);
                       sp5.Name = "sp5";

            FormulaData        ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100;
                       ttf5.Name = "ttf5";

            FormulaData        bp6 = HHV(H, 24) - REF(LLV(L, 24), 24);
                       bp6.Name = "bp6";

            FormulaData        sp6 = REF(HHV(H, 24), 24) - LLV(L, 24);
                       sp6.Name = "sp6";

            FormulaData        ttf6 = (bp6 - sp6) / (0.5 * (bp6 + sp6)) * 100;
                       ttf6.Name = "ttf6";

            FormulaData        bp7 = HHV(H, 28) - REF(LLV(L, 28), 28);
                       bp7.Name = "bp7";

            FormulaData        sp7 = REF(HHV(H, 28), 28) - LLV(L, 28);
                       sp7.Name = "sp7";

            FormulaData        ttf7 = (bp7 - sp7) / (0.5 * (bp7 + sp7)) * 100;
                       ttf7.Name = "ttf7";

            FormulaData        bp8 = HHV(H, 32) - REF(LLV(L, 32), 32);
                       bp8.Name = "bp8";

            FormulaData        sp8 = REF(HHV(H, 32), 32) - LLV(L, 32);
                       sp8.Name = "sp8";

            FormulaData        ttf8 = (bp8 - sp8) / (0.5 * (bp8 + sp8)) * 100;
                       ttf8.Name = "ttf8";

            FormulaData        bp9 = HHV(H, 36) - REF(LLV(L, 36), 36);
                       bp9.Name = "bp9";

            FormulaData        sp9 = REF(HHV(H, 36), 36) - LLV(L, 36);
                       sp9.Name = "sp9";

            FormulaData        ttf9 = (bp9 - sp9) / (0.5 * (bp9 + sp9)) * 100;
                       ttf9.Name = "ttf9";

            FormulaData        bp10 = HHV(H, 40) - REF(LLV(L, 40), 40);
                       bp10.Name = "bp10";

            FormulaData        sp10 = REF(HHV(H, 40), 40) - LLV(L, 40);
                       sp10.Name = "sp10";

            FormulaData        ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100;
                       ttf10.Name = "ttf10";

            FormulaData        Bp11 = HHV(H, 44) - REF(LLV(L, 44), 44);
                       Bp11.Name = "Bp11";

            FormulaData        Sp11 = REF(HHV(H, 44), 44) - LLV(L, 44);
                       Sp11.Name = "Sp11";

            FormulaData       Ttf11 = (Bp11 - Sp11) / (0.5 * (Bp11 + Sp11)) * 100;
                      Ttf11.Name = "Ttf11";

            FormulaData        Bp12 = HHV(H, 48) - REF(LLV(L, 48), 48);
                       Bp12.Name = "Bp12";

            FormulaData        Sp12 = REF(HHV(H, 48), 48) - LLV(L, 48);
                       Sp12.Name = "Sp12";

            FormulaData       Ttf12 = (Bp12 - Sp12) / (0.5 * (Bp12 + Sp12)) * 100;
                      Ttf12.Name = "Ttf12";

            FormulaData        Bp13 = HHV(H, 52) - REF(LLV(L, 52), 52);
                       Bp13.Name = "Bp13";

            FormulaData        Sp13 = REF(HHV(H, 52), 52) - LLV(L, 52);
                       Sp13.Name = "Sp13";

            FormulaData       Ttf13 = (Bp13 - Sp13) / (0.5 * (Bp13 + Sp13)) * 100;
                      Ttf13.Name = "Ttf13";

            FormulaData        Bp14 = HHV(H, 56) - REF(LLV(L, 56), 56);
                       Bp14.Name = "Bp14";

            FormulaData        Sp14 = REF(HHV(H, 56), 56) - LLV(L, 56);
                       Sp14.Name = "Sp14";

            FormulaData       Ttf14 = (Bp14 - Sp14) / (0.5 * (Bp14 + Sp14)) * 100;
                      Ttf14.Name = "Ttf14";

            FormulaData        Bp15 = HHV(H, 60) - REF(LLV(L, 60), 60);
                       Bp15.Name = "Bp15";

            FormulaData        Sp15 = REF(HHV(H, 60), 60) - LLV(L, 60);
                       Sp15.Name = "Sp15";

            FormulaData       Ttf15 = (Bp15 - Sp15) / (0.5 * (Bp15 + Sp15)) * 100;
                      Ttf15.Name = "Ttf15";
            FormulaData        Bp16 = HHV(H, 64) - REF(LLV(L, 64), 64);
                       Bp16.Name = "Bp16";

            FormulaData        Sp16 = REF(HHV(H, 64), 64) - LLV(L, 64);
                       Sp16.Name = "Sp16";

            FormulaData       Ttf16 = (Bp16 - Sp16) / (0.5 * (Bp16 + Sp16)) * 100;
                      Ttf16.Name = "Ttf16";

            FormulaData        Bp17 = HHV(H, 68) - REF(LLV(L, 68), 68);
                       Bp17.Name = "Bp17";

            FormulaData        Sp17 = REF(HHV(H, 68), 68) - LLV(L, 68);
                       Sp17.Name = "Sp17";

            FormulaData       Ttf17 = (Bp17 - Sp17) / (0.5 * (Bp17 + Sp17)) * 100;
                      Ttf17.Name = "Ttf17";

            FormulaData        Bp18 = HHV(H, 72) - REF(LLV(L, 72), 72);
                       Bp18.Name = "Bp18";

            FormulaData        Sp18 = REF(HHV(H, 72), 72) - LLV(L, 72);
                       Sp18.Name = "Sp18";

            FormulaData       Ttf18 = (Bp18 - Sp18) / (0.5 * (Bp18 + Sp18)) * 100;
                      Ttf18.Name = "Ttf18";

            FormulaData        Bp19 = HHV(H, 76) - REF(LLV(L, 76), 76);
                       Bp19.Name = "Bp19";

            FormulaData        Sp19 = REF(HHV(H, 76), 76) - LLV(L, 76);
                       Sp19.Name = "Sp19";

            FormulaData       Ttf19 = (Bp19 - Sp19) / (0.5 * (Bp19 + Sp19)) * 100;
                      Ttf19.Name = "Ttf19";

            // The 80-bar block reaches furthest back. REF(LLV(L, 80), 80) spans bars 80 to 159
            // before the current one, so Ttf20 and A20 need 160 bars before their first full
            // value, against 8 for Ttf1.
            FormulaData        Bp20 = HHV(H, 80) - REF(LLV(L, 80), 80);
                       Bp20.Name = "Bp20";

            FormulaData        Sp20 = REF(HHV(H, 80), 80) - LLV(L, 80);
                       Sp20.Name = "Sp20";

            FormulaData       Ttf20 = (Bp20 - Sp20) / (0.5 * (Bp20 + Sp20)) * 100;
                      Ttf20.Name = "Ttf20";

            // 1 when the 4-bar trigger is at or above zero, else 0. A zero reading counts as
            // bullish. A1 to A20 follow the period order 4, 8, ... 80, which the DALDARA chain relies
            // on.
            FormulaData           A1 = IF(Ttf1 >= 0, 1, 0);
                          A1.Name = "A1";

            FormulaData           A2 = IF(Ttf2 >= 0, 1, 0);
                          A2.Name = "A2";

            FormulaData           A3 = IF(Ttf3 >= 0, 1, 0);
                          A3.Name = "A3";

            FormulaData           A4 = IF(Ttf4 >= 0, 1, 0);
                          A4.Name = "A4";

            FormulaData           A5 = IF(ttf5 >= 0, 1, 0);
                          A5.Name = "A5";

            FormulaData           A6 = IF(ttf6 >= 0, 1, 0);
                          A6.Name = "A6";

            FormulaData           A7 = IF(ttf7 >= 0, 1, 0);
                          A7.Name = "A7";

            FormulaData           A8 = IF(ttf8 >= 0, 1, 0);
                          A8.Name = "A8";

            FormulaData           A9 = IF(ttf9 >= 0, 1, 0);
                          A9.Name = "A9";

            FormulaData          A10 = IF(ttf10 >= 0, 1, 0);
                         A10.Name = "A10";

            FormulaData          A11 = IF(Ttf11 >= 0, 1, 0);
                         A11.Name = "A11";

            FormulaData          A12 = IF(Ttf12 >= 0, 1, 0);
                         A12.Name = "A12";

            FormulaData          A13 = IF(Ttf13 >= 0, 1, 0);
                         A13.Name = "A13";

            FormulaData          A14 = IF(Ttf14 >= 0, 1, 0);
                         A14.Name = "A14";

            FormulaData          A15 = IF(Ttf15 >= 0, 1, 0);
                         A15.Name = "A15";

            FormulaData          A16 = IF(Ttf16 >= 0, 1, 0);
                         A16.Name = "A16";

            FormulaData          A17 = IF(Ttf17 >= 0, 1, 0);
                         A17.Name = "A17";

            FormulaData          A18 = IF(Ttf18 >= 0, 1, 0);
                         A18.Name = "A18";

            FormulaData          A19 = IF(Ttf19 >= 0, 1, 0);
                         A19.Name = "A19";

            FormulaData          A20 = IF(Ttf20 >= 0, 1, 0);
                         A20.Name = "A20";

                         // Total is reassigned here. Above this line it holds the Ichimoku order
                         // score; from here on it holds the count of trend trigger readings that
                         // are at or above zero, from 0 to 20. Val7 to Val1 were built from the
                         // order score, so moving them below this line would switch their long or
                         // short side to the count. AA1 to AA4 with DALDARA set to 1 read the count,
                         // not the order score.
                         Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
                      Total.Name = "Total";
                      Total.SetAttrs("Width3,ColorBlack");

            FormulaData   TotalA = MA(Total,5);
                     TotalA.Name = "TotalA";
                     TotalA.SetAttrs("Width3,ColorRed");

            // Unchanged closes count as up. A flat bar is therefore drawn with the white brush of
            // AA1, AA3 or one of the odd-numbered series from AA5 to AA15.
            FormulaData    Closeup = (CLOSE >= REF(CLOSE, 1));
                      Closeup.Name = "Closeup";

            FormulaData    CloseDn = (CLOSE < REF(CLOSE, 1));
                      CloseDn.Name = "CloseDn";

            // DALDARA picks one reading to colour the bars. 1 compares the count with its value one
            // bar earlier. 2 to 21 test A1 to A20, so DALDARA n reads the trigger of period 4*(n-1);
            // DALDARA 2 reads the 4-bar trigger and DALDARA 21 the 80-bar one. This series draws the
            // hollow dark red bar: the chosen reading is bearish while the close did not fall. DALDARA
            // 0, or any value not listed in this chain, gives NaN on every bar, so none of AA1 to
            // AA4 is drawn.
            FormulaData       AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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

            // Same selection as AA1, for bars whose close fell. Closeup and CloseDn split every
            // bar with a prior close, so with one DALDARA value each bar lands in exactly one of AA1
            // or AA2.
            FormulaData         AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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

            // Bullish side of the same selection. With DALDARA 1 the test is >=, the opposite of AA1's
            // <, so an unchanged count draws blue. For DALDARA 2 to 21 an A value is always 0 or 1, so
            // AA1 to AA4 cover every bar between them.
            FormulaData       AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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

            // Bullish reading with a falling close, drawn with the blue brush. For DALDARA 1 a
            // count of 12 after 12 lands here or in AA3, while 11 after 12 goes to AA1 or AA2.
            // Because each DALDARA test is a single constant, at most one link of the chain can be
            // chosen.
            FormulaData       AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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

            // DALDARA 22 colours by the fast pivot pair: red when the close is below both lines, blue
            // when at or above the upper, gold when between (or on PLmn). The hollow or filled brush
            // again follows Closeup or CloseDn.
            FormulaData     AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
                    AA5.Name = "AA5";
                    AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData   AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
                    AA6.Name = "AA6";
                    AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                      
            // Worked zones: DD 10.2 and DD1 10.5 give PLmn 10.2 and PLmx 10.5. A close of 10.1 is
            // red, 10.3 is gold, and 10.5 or above is blue.
            FormulaData   AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
                   AA7.Name = "AA7";
                   AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData   AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
                   AA8.Name = "AA8";
                   AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold zone runs from PLmn inclusive to PLmx exclusive, so the red, gold and blue
            // tests never overlap. When DD equals DD1 the zone is empty and each bar is red or
            // blue.
            FormulaData   AA9  = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
                   AA9.Name = "AA9";
                   AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData   AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
                   AA10.Name = "AA10";
                   AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same red, blue and gold scheme, with Tenkan and Kijun in place of
            // the pivot pair.
            FormulaData   AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
                   AA11.Name = "AA11";
                   AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData   AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
                   AA12.Name = "AA12";
                   AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData   AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
                   AA13.Name = "AA13";
                   AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData   AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
                   AA14.Name = "AA14";
                   AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Same half-open gold zone, between MnTK and MxTK; it is empty on bars where Tenkan
            // equals Kijun. Unlike the DD pair, Tenkan and Kijun are not shifted, so the current
            // bar's own high and low enter both bounds.
            FormulaData   AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
                   AA15.Name = "AA15";
                   AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData   AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
                   AA16.Name = "AA16";
                   AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                  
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

            // The package holds 39 series: the five bands, seven Val lines, six ladder fills, DD,
            // DD1 and WD, two pivot fills and the sixteen colouring series. Tenkan, Kijun and both
            // Totals are not in it and reach the chart only through the values built from them.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Val7, Val6, Val5, Val4, Val3, Val2, Val1, VAL1rGOLD, VAL2rGPEN, VAL3rFGEEN, VAL4rFIRED, VAL5rCYAN, VAL6rBLUE, DD, DD1, WD, PRLGRN, PRLRED, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// A fixed string that does not change with any input, DALDARA included.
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
