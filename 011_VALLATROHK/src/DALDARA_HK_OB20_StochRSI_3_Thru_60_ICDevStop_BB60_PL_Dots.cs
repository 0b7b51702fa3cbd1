/*
 * Draws a chart overlay from bar prices. It has a lagged typical-price band with
 * standard-deviation lines, seven stop-zone lines with six fills, a short pivot channel with
 * rising and falling fills, and sixteen series that paint bars. Run builds everything in one pass
 * as whole-series expressions. The only shared state is the parameter fields, which the
 * constructor registers and Run reads. A ranking score orders the close, tenkan, kijun and the two
 * shifted senkou lines, and it decides whether the stop-zone lines sit below the highs or above
 * the lows. A count of twenty stochastic-RSI flags, together with the DALDARA field, chooses which
 * colouring series paint bars.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_StochRSI_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Number of bars for two things: the moving average of typical price behind MID, and the
        /// population standard deviation of the close that spreads the band lines. It is registered
        /// with default 60 and range 10 to 100.
        /// </summary>
        public double BBN;

        /// <summary>
        /// Multiplier of that standard deviation for the inner lines HL and LL. With MID at 100 and
        /// a deviation of 2, the default 1 puts them at 102 and 98.
        /// </summary>
        public double PZ1;

        /// <summary>
        /// Multiplier for the outer lines HL2 and LL2. With the same numbers, the default 2 puts
        /// them at 104 and 96.
        /// </summary>
        public double PZ2;

        /// <summary>
        /// Bars in the high-low window whose midpoint is Tenkan. That line feeds both the ranking
        /// score and rule 23.
        /// </summary>
        public double TENKANPERIOD;

        /// <summary>
        /// Bars in the Kijun window. It is also how far back SenkouA and SenkouB are shifted, and
        /// half the window of SenkouB's own midpoint.
        /// </summary>
        public double KIJUNPERIOD;

        /// <summary>
        /// Zero makes Chikou NaN on every bar. Any other value makes it the close KIJUNPERIOD bars
        /// ahead.
        /// </summary>
        public double CHIKOU_PLT;

        /// <summary>
        /// The rules compare this with the whole numbers 1 to 23 by exact equality. The registered
        /// lowest value 0, or a fraction such as 2.5, matches no rule, and all sixteen colour
        /// series then stay NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the seven inputs, each given as name, default, lowest and highest value, with
        /// an empty last argument. The defaults give a 60-bar band, Tenkan and Kijun windows of 9
        /// and 26, Chikou off and colouring rule 2.
        /// </summary>
        public DALDARA_HK_OB20_StochRSI_3_Thru_60_ICDevStop_BB60_PL_Dots()
            : base()
        {
            this.AddParam("BBN", "60", "10", "100", "");
            this.AddParam("Pz1", "1", ".8", "3", "");
            this.AddParam("Pz2", "2", "1.8", "4", "");
            this.AddParam("TenkanPeriod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            this.AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA ranges from 0 to 23. 1 to 21 select stochastic-RSI rules, 22 selects pivot-line
            // position and 23 selects tenkan/kijun position.
            this.AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// The only member Run writes is DataProvider; every other value is a local built from the
        /// parameter fields. The returned package lists the series to draw, in a fixed order.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any price series such as H, L, C or CLOSE is read
            // below.
            this.DataProvider = DP;
            // MID is the BBN-bar average of typical price (H+L+C)/3, taken from the previous bar,
            // so the current bar's prices do not move it. The deviation added below is not shifted
            // by a bar.
            FormulaData mid = REF(MA((H + L + C) / 3, BBN), 1);
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");
            // STDP of CLOSE over BBN bars, scaled by PZ1, is added to MID here and subtracted for
            // LL, so MID always lies midway between HL and LL.
            FormulaData hl = mid + PZ1 * STDP(CLOSE, BBN);
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData ll = mid - PZ1 * STDP(CLOSE, BBN);
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");
            // HL2 and LL2 repeat this with PZ2. The registered ranges let PZ2 (lowest 1.8) be
            // smaller than PZ1 (highest 3), and in that case HL2 sits inside HL.
            FormulaData hl2 = mid + PZ2 * STDP(CLOSE, BBN);
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");
            FormulaData ll2 = mid - PZ2 * STDP(CLOSE, BBN);
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
            // 110 and low of 100 give 105.
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is a plain double, so this test is decided once for the whole run. A
            // value of 0 gives NaN everywhere; otherwise REF with a negative offset reads the
            // close KIJUNPERIOD bars later.
            FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // SenkouA on a bar is the tenkan-kijun average from KIJUNPERIOD bars earlier. With the
            // default 26, bar 100 shows the average computed on bar 74.
            FormulaData senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // SenkouB takes the high-low midpoint over twice KIJUNPERIOD (52 bars by default) and
            // shifts it back by KIJUNPERIOD, like SenkouA.
            FormulaData senkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            // MnTK and MxTK are the lower and the higher of tenkan and kijun on each bar. They
            // form the channel that rule 23 tests the close against.
            FormulaData mnTK = MIN(tenkan, kijun);
            mnTK.Name = "MnTK";
            FormulaData mxTK = MAX(tenkan, kijun);
            mxTK.Name = "MxTK";
            // BLTK marks bars where tenkan is at or above kijun, and BRTK marks bars where it is
            // below. The two tests cannot both hold on one bar.
            FormulaData blTK = tenkan >= kijun;
            blTK.Name = "BLTK";
            FormulaData brTK = tenkan < kijun;
            brTK.Name = "BRTK";
            // SMA1 to SMA5 set the order that every ranking term reads: close, tenkan, kijun,
            // SenkouA, SenkouB. Each condition below names them by these indexes.
            FormulaData sma1 = CLOSE;
            sma1.Name = "SMA1";
            FormulaData sma2 = tenkan.Clone();
            sma2.Name = "SMA2";
            FormulaData sma3 = kijun.Clone();
            sma3.Name = "SMA3";
            FormulaData sma4 = senkouA.Clone();
            sma4.Name = "SMA4";
            FormulaData sma5 = senkouB.Clone();
            sma5.Name = "SMA5";
            // Each ranking term is one full strict ordering of the five series. It gives its score
            // when they stand in exactly that order and 0 otherwise. A tie between any two fails
            // every strict comparison, so a tie sets every term to 0. P10 needs each series above
            // the next one in the SMA1 to SMA5 list.
            FormulaData p10 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma5, 10, 0);
            p10.Name = "P10";
            // Close 105, tenkan 104, kijun 103, SenkouB 102 and SenkouA 101 match this term: only
            // the last pair is out of order, and it gives 9.
            FormulaData con9A = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma4, 9, 0);
            con9A.Name = "Con9A";
            FormulaData con9B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma5, 9, 0);
            con9B.Name = "Con9B";
            FormulaData con9C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma5, 9, 0);
            con9C.Name = "Con9C";
            FormulaData con9D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma5, 9, 0);
            con9D.Name = "Con9D";
            // The four 9-point orders each swap one neighbouring pair of the 10-point order (A
            // swaps the last two, B the second and third, C the first two, D the third and
            // fourth). Because all four differ, at most one holds, so P9 is 9 or 0.
            FormulaData p9 = con9A + con9B + con9C + con9D;
            p9.Name = "P9";
            // The three 8-point orders each swap two separate neighbouring pairs of the 10-point
            // order. Con8A, for example, swaps tenkan with kijun and SenkouA with SenkouB.
            FormulaData con8A = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma4, 8, 0);
            con8A.Name = "Con8A";
            FormulaData con8B = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma5 & sma5 > sma4, 8, 0);
            con8B.Name = "Con8B";
            FormulaData con8C = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma5, 8, 0);
            con8C.Name = "Con8C";
            FormulaData p8 = con8A + con8B + con8C;
            p8.Name = "P8";
            // Con7A matches close 110, tenkan 108, SenkouB 106, kijun 104 and SenkouA 102, so
            // SenkouB has moved up past kijun and SenkouA. That bar scores 7.
            FormulaData con7A = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma4, 7, 0);
            con7A.Name = "Con7A";
            FormulaData con7B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma5, 7, 0);
            con7B.Name = "Con7B";
            FormulaData con7C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma5, 7, 0);
            con7C.Name = "Con7C";
            FormulaData con7D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma3, 7, 0);
            con7D.Name = "Con7D";
            FormulaData con7E = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma5, 7, 0);
            con7E.Name = "Con7E";
            FormulaData con7F = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma5, 7, 0);
            con7F.Name = "Con7F";
            FormulaData p7 = con7A + con7B + con7C + con7D + con7E + con7F;
            p7.Name = "P7";
            FormulaData con6A = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma4, 6, 0);
            con6A.Name = "Con6A";
            FormulaData con6B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma4, 6, 0);
            con6B.Name = "Con6B";
            FormulaData con6C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma4, 6, 0);
            con6C.Name = "Con6C";
            FormulaData con6D = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma5, 6, 0);
            con6D.Name = "Con6D";
            FormulaData con6E = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma3, 6, 0);
            con6E.Name = "Con6E";
            FormulaData con6F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma5, 6, 0);
            con6F.Name = "Con6F";
            FormulaData con6G = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma3, 6, 0);
            con6G.Name = "Con6G";
            FormulaData p6 = con6A + con6B + con6C + con6D + con6E + con6F + con6G;
            p6.Name = "P6";
            FormulaData con5A = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma4, 5, 0);
            con5A.Name = "Con5A";
            FormulaData con5B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma4, 5, 0);
            con5B.Name = "Con5B";
            FormulaData con5C = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma3, 5, 0);
            con5C.Name = "Con5C";
            FormulaData con5D = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma5, 5, 0);
            con5D.Name = "Con5D";
            FormulaData con5E = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma3, 5, 0);
            con5E.Name = "Con5E";
            FormulaData con5F = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma5, 5, 0);
            con5F.Name = "Con5F";
            FormulaData p5 = con5A + con5B + con5C + con5D + con5E + con5F;
            p5.Name = "P5";
            // Con4A matches close 110, SenkouB 108, tenkan 106, kijun 104 and SenkouA 102, so
            // SenkouB has moved from last place to second. That bar scores 4.
            FormulaData con4A = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma4, 4, 0);
            con4A.Name = "Con4A";
            FormulaData con4B = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma5 & sma5 > sma2, 4, 0);
            con4B.Name = "Con4B";
            FormulaData con4C = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma5, 4, 0);
            con4C.Name = "Con4C";
            FormulaData con4D = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3 & sma3 > sma5, 4, 0);
            con4D.Name = "Con4D";
            FormulaData p4 = con4A + con4B + con4C + con4D;
            p4.Name = "P4";
            // P3 lists ten orders. It is one of the four largest groups, along with P1, M1 and M3.
            FormulaData con3A = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma4, 3, 0);
            con3A.Name = "Con3A";
            FormulaData con3B = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma4, 3, 0);
            con3B.Name = "Con3B";
            FormulaData con3C = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma3, 3, 0);
            con3C.Name = "Con3C";
            FormulaData con3D = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma2, 3, 0);
            con3D.Name = "Con3D";
            FormulaData con3E = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma5, 3, 0);
            con3E.Name = "Con3E";
            FormulaData con3F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma2, 3, 0);
            con3F.Name = "Con3F";
            FormulaData con3G = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma3, 3, 0);
            con3G.Name = "Con3G";
            FormulaData con3H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma5, 3, 0);
            con3H.Name = "Con3H";
            FormulaData con3I = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma5, 3, 0);
            con3I.Name = "Con3I";
            FormulaData con3J = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma5, 3, 0);
            con3J.Name = "Con3J";
            FormulaData p3 = con3A + con3B + con3C + con3D + con3E + con3F + con3G + con3H + con3I + con3J;
            p3.Name = "P3";
            FormulaData con2A = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma4, 2, 0);
            con2A.Name = "Con2A";
            FormulaData con2B = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma4, 2, 0);
            con2B.Name = "Con2B";
            FormulaData con2C = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma2, 2, 0);
            con2C.Name = "Con2C";
            FormulaData con2D = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma3, 2, 0);
            con2D.Name = "Con2D";
            FormulaData con2E = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma5, 2, 0);
            con2E.Name = "Con2E";
            FormulaData con2F = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma3, 2, 0);
            con2F.Name = "Con2F";
            FormulaData p2 = con2A + con2B + con2C + con2D + con2E + con2F;
            p2.Name = "P2";
            FormulaData con1A = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma4, 1, 0);
            con1A.Name = "Con1A";
            FormulaData con1B = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma2, 1, 0);
            con1B.Name = "Con1B";
            FormulaData con1C = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma3, 1, 0);
            con1C.Name = "Con1C";
            FormulaData con1D = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma2, 1, 0);
            con1D.Name = "Con1D";
            FormulaData con1E = IF(sma1 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma3, 1, 0);
            con1E.Name = "Con1E";
            FormulaData con1F = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma2, 1, 0);
            con1F.Name = "Con1F";
            FormulaData con1G = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma5, 1, 0);
            con1G.Name = "Con1G";
            FormulaData con1H = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma3, 1, 0);
            con1H.Name = "Con1H";
            FormulaData con1I = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma5, 1, 0);
            con1I.Name = "Con1I";
            FormulaData con1J = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma5, 1, 0);
            con1J.Name = "Con1J";
            FormulaData p1 = con1A + con1B + con1C + con1D + con1E + con1F + con1G + con1H + con1I + con1J;
            p1.Name = "P1";
            // The minus groups mirror the plus groups. Con1A's order (kijun, tenkan, SenkouB,
            // close, SenkouA) read backwards is ConM1J's order, which scores -1 instead of 1.
            FormulaData conM1A = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma4, -1, 0);
            conM1A.Name = "ConM1A";
            FormulaData conM1B = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma4, -1, 0);
            conM1B.Name = "ConM1B";
            FormulaData conM1C = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma4, -1, 0);
            conM1C.Name = "ConM1C";
            FormulaData conM1D = IF(sma5 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma3, -1, 0);
            conM1D.Name = "ConM1D";
            FormulaData conM1E = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma1, -1, 0);
            conM1E.Name = "ConM1E";
            FormulaData conM1F = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma1, -1, 0);
            conM1F.Name = "ConM1F";
            FormulaData conM1G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma3, -1, 0);
            conM1G.Name = "ConM1G";
            FormulaData conM1H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma1, -1, 0);
            conM1H.Name = "ConM1H";
            FormulaData conM1I = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma2, -1, 0);
            conM1I.Name = "ConM1I";
            FormulaData conM1J = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma3, -1, 0);
            conM1J.Name = "ConM1J";
            FormulaData m1 = conM1A + conM1B + conM1C + conM1D + conM1E + conM1F + conM1G + conM1H + conM1I + conM1J;
            m1.Name = "M1";
            FormulaData conM2A = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma3, -2, 0);
            conM2A.Name = "ConM2A";
            FormulaData conM2B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma4, -2, 0);
            conM2B.Name = "ConM2B";
            FormulaData conM2C = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma1, -2, 0);
            conM2C.Name = "ConM2C";
            FormulaData conM2D = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma3, -2, 0);
            conM2D.Name = "ConM2D";
            FormulaData conM2E = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma2, -2, 0);
            conM2E.Name = "ConM2E";
            FormulaData conM2F = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma2, -2, 0);
            conM2F.Name = "ConM2F";
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D + conM2E + conM2F;
            m2.Name = "M2";
            FormulaData conM3A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma4, -3, 0);
            conM3A.Name = "ConM3A";
            FormulaData conM3B = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma4, -3, 0);
            conM3B.Name = "ConM3B";
            FormulaData conM3C = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma2, -3, 0);
            conM3C.Name = "ConM3C";
            FormulaData conM3D = IF(sma2 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma1, -3, 0);
            conM3D.Name = "ConM3D";
            FormulaData conM3E = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma2, -3, 0);
            conM3E.Name = "ConM3E";
            FormulaData conM3F = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma3, -3, 0);
            conM3F.Name = "ConM3F";
            FormulaData conM3G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma1, -3, 0);
            conM3G.Name = "ConM3G";
            FormulaData conM3H = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma1, -3, 0);
            conM3H.Name = "ConM3H";
            FormulaData conM3I = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma3, -3, 0);
            conM3I.Name = "ConM3I";
            FormulaData conM3J = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma1, -3, 0);
            conM3J.Name = "ConM3J";
            FormulaData m3 = conM3A + conM3B + conM3C + conM3D + conM3E + conM3F + conM3G + conM3H + conM3I + conM3J;
            m3.Name = "M3";
            // ConM4A's order (SenkouB, kijun, tenkan, close, SenkouA) is Con4D's order read
            // backwards.
            FormulaData conM4A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma1 & sma1 > sma4, -4, 0);
            conM4A.Name = "ConM4A";
            FormulaData conM4B = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma2, -4, 0);
            conM4B.Name = "ConM4B";
            FormulaData conM4C = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma3 & sma3 > sma1, -4, 0);
            conM4C.Name = "ConM4C";
            FormulaData conM4D = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma1, -4, 0);
            conM4D.Name = "ConM4D";
            FormulaData m4 = conM4A + conM4B + conM4C + conM4D;
            m4.Name = "M4";
            FormulaData conM5A = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma2, -5, 0);
            conM5A.Name = "ConM5A";
            FormulaData conM5B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma1, -5, 0);
            conM5B.Name = "ConM5B";
            FormulaData conM5C = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma3, -5, 0);
            conM5C.Name = "ConM5C";
            FormulaData conM5D = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma2, -5, 0);
            conM5D.Name = "ConM5D";
            FormulaData conM5E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma3, -5, 0);
            conM5E.Name = "ConM5E";
            FormulaData conM5F = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma1, -5, 0);
            conM5F.Name = "ConM5F";
            FormulaData m5 = conM5A + conM5B + conM5C + conM5D + conM5E + conM5F;
            m5.Name = "M5";
            FormulaData conM6A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -6, 0);
            conM6A.Name = "ConM6A";
            FormulaData conM6B = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma2, -6, 0);
            conM6B.Name = "ConM6B";
            FormulaData conM6C = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma1, -6, 0);
            conM6C.Name = "ConM6C";
            FormulaData conM6D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -6, 0);
            conM6D.Name = "ConM6D";
            FormulaData conM6E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma2, -6, 0);
            conM6E.Name = "ConM6E";
            FormulaData conM6F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma2, -6, 0);
            conM6F.Name = "ConM6F";
            FormulaData conM6G = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma3, -6, 0);
            conM6G.Name = "ConM6G";
            FormulaData m6 = conM6A + conM6B + conM6C + conM6D + conM6E + conM6F + conM6G;
            m6.Name = "M6";
            FormulaData conM7A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -7, 0);
            conM7A.Name = "ConM7A";
            FormulaData conM7B = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -7, 0);
            conM7B.Name = "ConM7B";
            FormulaData conM7C = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma1, -7, 0);
            conM7C.Name = "ConM7C";
            FormulaData conM7D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -7, 0);
            conM7D.Name = "ConM7D";
            FormulaData conM7E = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -7, 0);
            conM7E.Name = "ConM7E";
            FormulaData conM7F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma1, -7, 0);
            conM7F.Name = "ConM7F";
            FormulaData m7 = conM7A + conM7B + conM7C + conM7D + conM7E + conM7F;
            m7.Name = "M7";
            // ConM8A's order (SenkouB, kijun, SenkouA, close, tenkan) is Con8C's order read
            // backwards.
            FormulaData conM8A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -8, 0);
            conM8A.Name = "ConM8A";
            FormulaData conM8B = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma1, -8, 0);
            conM8B.Name = "ConM8B";
            FormulaData conM8C = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma1 & sma1 > sma2, -8, 0);
            conM8C.Name = "ConM8C";
            FormulaData m8 = conM8A + conM8B + conM8C;
            m8.Name = "M8";
            FormulaData conM9A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -9, 0);
            conM9A.Name = "ConM9A";
            FormulaData conM9B = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -9, 0);
            conM9B.Name = "ConM9B";
            FormulaData conM9C = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -9, 0);
            conM9C.Name = "ConM9C";
            FormulaData conM9D = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma1, -9, 0);
            conM9D.Name = "ConM9D";
            FormulaData m9 = conM9A + conM9B + conM9C + conM9D;
            m9.Name = "M9";
            // M10 is the exact reverse of P10, with SenkouB on top down to the close at the
            // bottom, and it scores -10.
            FormulaData m10 = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -10, 0);
            m10.Name = "M10";
            // Total adds all twenty groups. A bar that matches one listed order takes that order's
            // score, so the Con9A bar above gives 9. The 114 terms cannot cover all 120 orders of
            // five values, so an unlisted order gives 0, as does any tie. The variable is
            // reassigned later, but only this first Total decides the Val lines.
            FormulaData total = p10 + p9 + p8 + p7 + p6 + p5 + p4 + p3 + p2 + p1 + m10 + m9 + m8 + m7 + m6 + m5 + m4 + m3 + m2 + m1;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // RT is the ranking score from the previous bar.
            FormulaData rt = REF(total, 1);
            rt.Name = "RT";
            rt.SetAttrs("width2,ColorBlue");
            // AVTR is the 20-bar average of the two-bar range: the highest high of this bar and
            // the last, minus their lowest low. SD is the 20-bar standard deviation of that same
            // range.
            FormulaData avtr = MA(HHV(H, 2) - LLV(L, 2), 20);
            avtr.Name = "AVTR";
            FormulaData sd = STD(HHV(H, 2) - LLV(L, 2), 20);
            sd.Name = "SD";
            // Each long-side level is the 20-bar highest of the high minus AVTR, moved by SD steps
            // from minus three to plus three. SD cannot be negative, so each level is at or below
            // the next, from BLV7 up to BLV1. With AVTR 4 and SD 1 held steady and a 20-bar
            // highest high of 110, BLV7 is 103, BLV4 is 106 and BLV1 is 109.
            FormulaData blv7 = HHV(H - avtr - 3 * sd, 20);
            blv7.Name = "BLV7";
            // The short-side levels mirror this from the lows: the 20-bar lowest of the low plus
            // AVTR, so BrV7 is the highest and BrV1 the lowest. A lowest low of 90 with the same
            // numbers gives BrV7 97, BrV4 94 and BrV1 91.
            FormulaData brv7 = LLV(L + avtr + 3 * sd, 20);
            brv7.Name = "BrV7";
            FormulaData blv6 = HHV(H - avtr - 2 * sd, 20);
            blv6.Name = "BLV6";
            FormulaData brv6 = LLV(L + avtr + 2 * sd, 20);
            brv6.Name = "BrV6";
            FormulaData blv5 = HHV(H - avtr - sd, 20);
            blv5.Name = "BLV5";
            FormulaData brv5 = LLV(L + avtr + sd, 20);
            brv5.Name = "BrV5";
            FormulaData blv4 = HHV(H - avtr, 20);
            blv4.Name = "BLV4";
            FormulaData brv4 = LLV(L + avtr, 20);
            brv4.Name = "BrV4";
            FormulaData blv3 = HHV(H - avtr + sd, 20);
            blv3.Name = "BLV3";
            FormulaData brv3 = LLV(L + avtr - sd, 20);
            brv3.Name = "BrV3";
            FormulaData blv2 = HHV(H - avtr + 2 * sd, 20);
            blv2.Name = "BLV2";
            FormulaData brv2 = LLV(L + avtr - 2 * sd, 20);
            brv2.Name = "BrV2";
            FormulaData blv1 = HHV(H - avtr + 3 * sd, 20);
            blv1.Name = "BLV1";
            FormulaData brv1 = LLV(L + avtr - 3 * sd, 20);
            brv1.Name = "BrV1";
            // Each Val line picks a side on every bar from the ranking score. A score of 0 or more
            // takes the long-side level and a negative score takes the short-side level, so a tie
            // in the ranking counts as long.
            FormulaData val7 = IF(total >= 0, blv7, brv7);
            val7.Name = "Val7";
            val7.SetAttrs("ColorBlack");
            FormulaData val6 = IF(total >= 0, blv6, brv6);
            val6.Name = "Val6";
            val6.SetAttrs("ColorBlue");
            FormulaData val5 = IF(total >= 0, blv5, brv5);
            val5.Name = "Val5";
            val5.SetAttrs("ColorCyan");
            FormulaData val4 = IF(total >= 0, blv4, brv4);
            val4.Name = "Val4";
            val4.SetAttrs("ColorRed");
            FormulaData val3 = IF(total >= 0, blv3, brv3);
            val3.Name = "Val3";
            val3.SetAttrs("ColorGreen");
            FormulaData val2 = IF(total >= 0, blv2, brv2);
            val2.Name = "Val2";
            val2.SetAttrs("ColorLime");
            FormulaData val1 = IF(total >= 0, blv1, brv1);
            val1.Name = "Val1";
            val1.SetAttrs("ColorGold");
            // The first argument is the fill condition, as in the pivot fills below. A constant 1
            // keeps these six fills on every bar, each one between two neighbouring Val lines from
            // Val1 to Val7.
            FormulaData band1 = FILLRGN(1, val1, val2);
            band1.SetAttrs("Brush#45FFD700");
            FormulaData band2 = FILLRGN(1, val2, val3);
            band2.SetAttrs("Brush#55ADFF2F");
            FormulaData band3 = FILLRGN(1, val3, val4);
            band3.SetAttrs("Brush#35008000");
            FormulaData band4 = FILLRGN(1, val4, val5);
            band4.SetAttrs("Brush#30FF0000");
            FormulaData band5 = FILLRGN(1, val5, val6);
            band5.SetAttrs("Brush#2000FFFF");
            FormulaData band6 = FILLRGN(1, val6, val7);
            band6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(val7, false);
            SETTEXTVISIBLE(val6, false);
            SETTEXTVISIBLE(val5, false);
            SETTEXTVISIBLE(val4, false);
            SETTEXTVISIBLE(val3, false);
            SETTEXTVISIBLE(val2, false);
            SETTEXTVISIBLE(val1, false);
            // DD is the previous bar's 3-bar average of typical price, and DD1 is that value one
            // more bar back, so neither uses the current bar. WD is the same 15-bar average, also
            // shifted one bar.
            FormulaData dd = REF(MA((H + L + C) / 3, 3), 1);
            dd.Name = "DD";
            dd.SetAttrs("Width2,ColorDarkGreen");
            FormulaData dd1 = REF(dd, 1);
            dd1.Name = "DD1";
            dd1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData wd = REF(MA((H + L + C) / 3, 15), 1);
            wd.Name = "WD";
            wd.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the higher and the lower of DD and DD1. With DD 101 and DD1 100
            // they are 101 and 100, and rule 22 reads them.
            FormulaData plMax = MAX(dd, dd1);
            plMax.Name = "PLmx";
            FormulaData plMin = MIN(dd, dd1);
            plMin.Name = "PLmn";
            SETTEXTVISIBLE(dd, false);
            SETTEXTVISIBLE(dd1, false);
            SETTEXTVISIBLE(wd, false);
            // The rising fill covers bars where DD is above DD1, and the falling fill covers bars
            // where it is below. On bars where the two are equal, neither fill applies.
            FormulaData plUpFill = FILLRGN(dd > dd1, dd, dd1);
            plUpFill.SetAttrs("Brush#5000FF00");
            FormulaData plDownFill = FILLRGN(dd < dd1, dd, dd1);
            plDownFill.SetAttrs("Brush#80008000");
            // Each STOCHRSI places the RSI of the close within that RSI's own highest and lowest
            // value over the same number of bars. It reads 0 at the low of that range and 1 at the
            // high. Periods step by 3 from 3 to 60, so the k-th one uses 3k bars. An RSI of 70 in
            // a range of 40 to 80 gives 0.75.
            FormulaData wrsi1 = RSI(CLOSE, 3);
            wrsi1.Name = "WRSI1";
            FormulaData stochRsi1 = (wrsi1 - LLV(wrsi1, 3)) / (HHV(wrsi1, 3) - LLV(wrsi1, 3));
            stochRsi1.Name = "STOCHRSI1";
            FormulaData wrsi2 = RSI(CLOSE, 6);
            wrsi2.Name = "WRSI2";
            FormulaData stochRsi2 = (wrsi2 - LLV(wrsi2, 6)) / (HHV(wrsi2, 6) - LLV(wrsi2, 6));
            stochRsi2.Name = "STOCHRSI2";
            FormulaData wrsi3 = RSI(CLOSE, 9);
            wrsi3.Name = "WRSI3";
            FormulaData stochRsi3 = (wrsi3 - LLV(wrsi3, 9)) / (HHV(wrsi3, 9) - LLV(wrsi3, 9));
            stochRsi3.Name = "STOCHRSI3";
            FormulaData wrsi4 = RSI(CLOSE, 12);
            wrsi4.Name = "WRSI4";
            FormulaData stochRsi4 = (wrsi4 - LLV(wrsi4, 12)) / (HHV(wrsi4, 12) - LLV(wrsi4, 12));
            stochRsi4.Name = "STOCHRSI4";
            FormulaData wrsi5 = RSI(CLOSE, 15);
            wrsi5.Name = "WRSI5";
            FormulaData stochRsi5 = (wrsi5 - LLV(wrsi5, 15)) / (HHV(wrsi5, 15) - LLV(wrsi5, 15));
            stochRsi5.Name = "STOCHRSI5";
            FormulaData wrsi6 = RSI(CLOSE, 18);
            wrsi6.Name = "WRSI6";
            FormulaData stochRsi6 = (wrsi6 - LLV(wrsi6, 18)) / (HHV(wrsi6, 18) - LLV(wrsi6, 18));
            stochRsi6.Name = "STOCHRSI6";
            FormulaData wrsi7 = RSI(CLOSE, 21);
            wrsi7.Name = "WRSI7";
            FormulaData stochRsi7 = (wrsi7 - LLV(wrsi7, 21)) / (HHV(wrsi7, 21) - LLV(wrsi7, 21));
            stochRsi7.Name = "STOCHRSI7";
            FormulaData wrsi8 = RSI(CLOSE, 24);
            wrsi8.Name = "WRSI8";
            FormulaData stochRsi8 = (wrsi8 - LLV(wrsi8, 24)) / (HHV(wrsi8, 24) - LLV(wrsi8, 24));
            stochRsi8.Name = "STOCHRSI8";
            FormulaData wrsi9 = RSI(CLOSE, 27);
            wrsi9.Name = "WRSI9";
            FormulaData stochRsi9 = (wrsi9 - LLV(wrsi9, 27)) / (HHV(wrsi9, 27) - LLV(wrsi9, 27));
            stochRsi9.Name = "STOCHRSI9";
            FormulaData wrsi10 = RSI(CLOSE, 30);
            wrsi10.Name = "WRSI10";
            FormulaData stochRsi10 = (wrsi10 - LLV(wrsi10, 30)) / (HHV(wrsi10, 30) - LLV(wrsi10, 30));
            stochRsi10.Name = "STOCHRSI10";
            FormulaData wrsi11 = RSI(CLOSE, 33);
            wrsi11.Name = "WRSI11";
            FormulaData stochRsi11 = (wrsi11 - LLV(wrsi11, 33)) / (HHV(wrsi11, 33) - LLV(wrsi11, 33));
            stochRsi11.Name = "STOCHRSI11";
            FormulaData wrsi12 = RSI(CLOSE, 36);
            wrsi12.Name = "WRSI12";
            FormulaData stochRsi12 = (wrsi12 - LLV(wrsi12, 36)) / (HHV(wrsi12, 36) - LLV(wrsi12, 36));
            stochRsi12.Name = "STOCHRSI12";
            FormulaData wrsi13 = RSI(CLOSE, 39);
            wrsi13.Name = "WRSI13";
            FormulaData stochRsi13 = (wrsi13 - LLV(wrsi13, 39)) / (HHV(wrsi13, 39) - LLV(wrsi13, 39));
            stochRsi13.Name = "STOCHRSI13";
            FormulaData wrsi14 = RSI(CLOSE, 42);
            wrsi14.Name = "WRSI14";
            FormulaData stochRsi14 = (wrsi14 - LLV(wrsi14, 42)) / (HHV(wrsi14, 42) - LLV(wrsi14, 42));
            stochRsi14.Name = "STOCHRSI14";
            FormulaData wrsi15 = RSI(CLOSE, 45);
            wrsi15.Name = "WRSI15";
            FormulaData stochRsi15 = (wrsi15 - LLV(wrsi15, 45)) / (HHV(wrsi15, 45) - LLV(wrsi15, 45));
            stochRsi15.Name = "STOCHRSI15";
            FormulaData wrsi16 = RSI(CLOSE, 48);
            wrsi16.Name = "WRSI16";
            FormulaData stochRsi16 = (wrsi16 - LLV(wrsi16, 48)) / (HHV(wrsi16, 48) - LLV(wrsi16, 48));
            stochRsi16.Name = "STOCHRSI16";
            FormulaData wrsi17 = RSI(CLOSE, 51);
            wrsi17.Name = "WRSI17";
            FormulaData stochRsi17 = (wrsi17 - LLV(wrsi17, 51)) / (HHV(wrsi17, 51) - LLV(wrsi17, 51));
            stochRsi17.Name = "STOCHRSI17";
            FormulaData wrsi18 = RSI(CLOSE, 54);
            wrsi18.Name = "WRSI18";
            FormulaData stochRsi18 = (wrsi18 - LLV(wrsi18, 54)) / (HHV(wrsi18, 54) - LLV(wrsi18, 54));
            stochRsi18.Name = "STOCHRSI18";
            FormulaData wrsi19 = RSI(CLOSE, 57);
            wrsi19.Name = "WRSI19";
            FormulaData stochRsi19 = (wrsi19 - LLV(wrsi19, 57)) / (HHV(wrsi19, 57) - LLV(wrsi19, 57));
            stochRsi19.Name = "STOCHRSI19";
            FormulaData wrsi20 = RSI(CLOSE, 60);
            wrsi20.Name = "WRSI20";
            FormulaData stochRsi20 = (wrsi20 - LLV(wrsi20, 60)) / (HHV(wrsi20, 60) - LLV(wrsi20, 60));
            stochRsi20.Name = "STOCHRSI20";
            // A flag is 1 where its stochastic RSI is at least one half and 0 otherwise. A value
            // of 0.75 gives 1, and exactly 0.5 also gives 1.
            FormulaData a1 = IF(stochRsi1 >= .5, 1, 0);
            a1.Name = "A1";
            FormulaData a2 = IF(stochRsi2 >= .5, 1, 0);
            a2.Name = "A2";
            FormulaData a3 = IF(stochRsi3 >= .5, 1, 0);
            a3.Name = "A3";
            FormulaData a4 = IF(stochRsi4 >= .5, 1, 0);
            a4.Name = "A4";
            FormulaData a5 = IF(stochRsi5 >= .5, 1, 0);
            a5.Name = "A5";
            FormulaData a6 = IF(stochRsi6 >= .5, 1, 0);
            a6.Name = "A6";
            FormulaData a7 = IF(stochRsi7 >= .5, 1, 0);
            a7.Name = "A7";
            FormulaData a8 = IF(stochRsi8 >= .5, 1, 0);
            a8.Name = "A8";
            FormulaData a9 = IF(stochRsi9 >= .5, 1, 0);
            a9.Name = "A9";
            FormulaData a10 = IF(stochRsi10 >= .5, 1, 0);
            a10.Name = "A10";
            FormulaData a11 = IF(stochRsi11 >= .5, 1, 0);
            a11.Name = "A11";
            FormulaData a12 = IF(stochRsi12 >= .5, 1, 0);
            a12.Name = "A12";
            FormulaData a13 = IF(stochRsi13 >= .5, 1, 0);
            a13.Name = "A13";
            FormulaData a14 = IF(stochRsi14 >= .5, 1, 0);
            a14.Name = "A14";
            FormulaData a15 = IF(stochRsi15 >= .5, 1, 0);
            a15.Name = "A15";
            FormulaData a16 = IF(stochRsi16 >= .5, 1, 0);
            a16.Name = "A16";
            FormulaData a17 = IF(stochRsi17 >= .5, 1, 0);
            a17.Name = "A17";
            FormulaData a18 = IF(stochRsi18 >= .5, 1, 0);
            a18.Name = "A18";
            FormulaData a19 = IF(stochRsi19 >= .5, 1, 0);
            a19.Name = "A19";
            FormulaData a20 = IF(stochRsi20 >= .5, 1, 0);
            a20.Name = "A20";
            // Total now names a new series, the number of raised flags, from 0 to 20. The Val
            // lines above keep the ranking score they were built from, and rule 1 below compares
            // this count. Twelve flags after eleven on the previous bar is a rise.
            total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            // TotalA is the 5-bar average of the flag count.
            FormulaData totalA = MA(total, 5);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split bars by the previous close, and a close equal to it counts
            // as up. The two cannot both hold, which keeps the up and down series of each rule
            // from painting the same bar.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1);
            closeUp.Name = "Closeup";
            FormulaData closeDown = CLOSE < REF(CLOSE, 1);
            closeDown.Name = "CloseDn";
            // DALDARA selects the colouring rule. Rule 1 paints a bar when the flag count dropped from
            // the previous bar. Rules 2 to 21 test flag A(DALDARA-1), so DALDARA 2 reads A1 and DALDARA 21
            // reads A20. AA1 and AA2 cover the bearish cases and AA3 and AA4 the bullish ones,
            // each split by up or down close. Any DALDARA outside 1 to 21 leaves these four series
            // NaN, so nothing is drawn by them.
            FormulaData aa1 = IF(DALDARA == 1 & total < REF(total, 1) & closeUp, STOCK, IF(DALDARA == 2 & a1 == 0 & closeUp, STOCK, IF(DALDARA == 3 & a2 == 0 & closeUp, STOCK, IF(DALDARA == 4 & a3 == 0 & closeUp, STOCK, IF(DALDARA == 5 & a4 == 0 & closeUp, STOCK, IF(DALDARA == 6 & a5 == 0 & closeUp, STOCK, IF(DALDARA == 7 & a6 == 0 & closeUp, STOCK, IF(DALDARA == 8 & a7 == 0 & closeUp, STOCK, IF(DALDARA == 9 & a8 == 0 & closeUp, STOCK, IF(DALDARA == 10 & a9 == 0 & closeUp, STOCK, IF(DALDARA == 11 & a10 == 0 & closeUp, STOCK, IF(DALDARA == 12 & a11 == 0 & closeUp, STOCK, IF(DALDARA == 13 & a12 == 0 & closeUp, STOCK, IF(DALDARA == 14 & a13 == 0 & closeUp, STOCK, IF(DALDARA == 15 & a14 == 0 & closeUp, STOCK, IF(DALDARA == 16 & a15 == 0 & closeUp, STOCK, IF(DALDARA == 17 & a16 == 0 & closeUp, STOCK, IF(DALDARA == 18 & a17 == 0 & closeUp, STOCK, IF(DALDARA == 19 & a18 == 0 & closeUp, STOCK, IF(DALDARA == 20 & a19 == 0 & closeUp, STOCK, IF(DALDARA == 21 & a20 == 0 & closeUp, STOCK, double.NaN)))))))))))))))))))));
            aa1.Name = "AA1";
            // In every rule pair in this file, up-close bars get a white brush and down-close bars
            // a solid brush in the series colour.
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa2 = IF(DALDARA == 1 & total < REF(total, 1) & closeDown, STOCK, IF(DALDARA == 2 & a1 == 0 & closeDown, STOCK, IF(DALDARA == 3 & a2 == 0 & closeDown, STOCK, IF(DALDARA == 4 & a3 == 0 & closeDown, STOCK, IF(DALDARA == 5 & a4 == 0 & closeDown, STOCK, IF(DALDARA == 6 & a5 == 0 & closeDown, STOCK, IF(DALDARA == 7 & a6 == 0 & closeDown, STOCK, IF(DALDARA == 8 & a7 == 0 & closeDown, STOCK, IF(DALDARA == 9 & a8 == 0 & closeDown, STOCK, IF(DALDARA == 10 & a9 == 0 & closeDown, STOCK, IF(DALDARA == 11 & a10 == 0 & closeDown, STOCK, IF(DALDARA == 12 & a11 == 0 & closeDown, STOCK, IF(DALDARA == 13 & a12 == 0 & closeDown, STOCK, IF(DALDARA == 14 & a13 == 0 & closeDown, STOCK, IF(DALDARA == 15 & a14 == 0 & closeDown, STOCK, IF(DALDARA == 16 & a15 == 0 & closeDown, STOCK, IF(DALDARA == 17 & a16 == 0 & closeDown, STOCK, IF(DALDARA == 18 & a17 == 0 & closeDown, STOCK, IF(DALDARA == 19 & a18 == 0 & closeDown, STOCK, IF(DALDARA == 20 & a19 == 0 & closeDown, STOCK, IF(DALDARA == 21 & a20 == 0 & closeDown, STOCK, double.NaN)))))))))))))))))))));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 use the opposite flag test: for rule 1 the count is not below the
            // previous bar, and for rules 2 to 21 the flag is 1. Each flag test is the exact
            // opposite of AA1's and AA2's, so at most one of the four paints a bar.
            FormulaData aa3 = IF(DALDARA == 1 & total >= REF(total, 1) & closeUp, STOCK, IF(DALDARA == 2 & a1 == 1 & closeUp, STOCK, IF(DALDARA == 3 & a2 == 1 & closeUp, STOCK, IF(DALDARA == 4 & a3 == 1 & closeUp, STOCK, IF(DALDARA == 5 & a4 == 1 & closeUp, STOCK, IF(DALDARA == 6 & a5 == 1 & closeUp, STOCK, IF(DALDARA == 7 & a6 == 1 & closeUp, STOCK, IF(DALDARA == 8 & a7 == 1 & closeUp, STOCK, IF(DALDARA == 9 & a8 == 1 & closeUp, STOCK, IF(DALDARA == 10 & a9 == 1 & closeUp, STOCK, IF(DALDARA == 11 & a10 == 1 & closeUp, STOCK, IF(DALDARA == 12 & a11 == 1 & closeUp, STOCK, IF(DALDARA == 13 & a12 == 1 & closeUp, STOCK, IF(DALDARA == 14 & a13 == 1 & closeUp, STOCK, IF(DALDARA == 15 & a14 == 1 & closeUp, STOCK, IF(DALDARA == 16 & a15 == 1 & closeUp, STOCK, IF(DALDARA == 17 & a16 == 1 & closeUp, STOCK, IF(DALDARA == 18 & a17 == 1 & closeUp, STOCK, IF(DALDARA == 19 & a18 == 1 & closeUp, STOCK, IF(DALDARA == 20 & a19 == 1 & closeUp, STOCK, IF(DALDARA == 21 & a20 == 1 & closeUp, STOCK, double.NaN)))))))))))))))))))));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa4 = IF(DALDARA == 1 & total >= REF(total, 1) & closeDown, STOCK, IF(DALDARA == 2 & a1 == 1 & closeDown, STOCK, IF(DALDARA == 3 & a2 == 1 & closeDown, STOCK, IF(DALDARA == 4 & a3 == 1 & closeDown, STOCK, IF(DALDARA == 5 & a4 == 1 & closeDown, STOCK, IF(DALDARA == 6 & a5 == 1 & closeDown, STOCK, IF(DALDARA == 7 & a6 == 1 & closeDown, STOCK, IF(DALDARA == 8 & a7 == 1 & closeDown, STOCK, IF(DALDARA == 9 & a8 == 1 & closeDown, STOCK, IF(DALDARA == 10 & a9 == 1 & closeDown, STOCK, IF(DALDARA == 11 & a10 == 1 & closeDown, STOCK, IF(DALDARA == 12 & a11 == 1 & closeDown, STOCK, IF(DALDARA == 13 & a12 == 1 & closeDown, STOCK, IF(DALDARA == 14 & a13 == 1 & closeDown, STOCK, IF(DALDARA == 15 & a14 == 1 & closeDown, STOCK, IF(DALDARA == 16 & a15 == 1 & closeDown, STOCK, IF(DALDARA == 17 & a16 == 1 & closeDown, STOCK, IF(DALDARA == 18 & a17 == 1 & closeDown, STOCK, IF(DALDARA == 19 & a18 == 1 & closeDown, STOCK, IF(DALDARA == 20 & a19 == 1 & closeDown, STOCK, IF(DALDARA == 21 & a20 == 1 & closeDown, STOCK, double.NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Rule 22 compares the close with the pivot channel. Below PLmn paints red, at or
            // above PLmx paints blue, and between them (or on PLmn) paints gold. A close exactly
            // on PLmn, below PLmx, is gold.
            FormulaData aa5 = IF(DALDARA == 22 & CLOSE < plMin & closeUp, STOCK, double.NaN);
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa6 = IF(DALDARA == 22 & CLOSE < plMin & closeDown, STOCK, double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When DD equals DD1, PLmn equals PLmx, so the gold range is empty and every close is
            // either red or blue.
            FormulaData aa7 = IF(DALDARA == 22 & CLOSE >= plMax & closeUp, STOCK, double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa8 = IF(DALDARA == 22 & CLOSE >= plMax & closeDown, STOCK, double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa9 = IF(DALDARA == 22 & CLOSE >= plMin & CLOSE < plMax & closeUp, STOCK, double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa10 = IF(DALDARA == 22 & CLOSE >= plMin & CLOSE < plMax & closeDown, STOCK, double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Rule 23 applies the same three-way test against the lower and higher of tenkan and
            // kijun. It has the same rule when the close equals MnTK while tenkan and kijun
            // differ.
            FormulaData aa11 = IF(DALDARA == 23 & CLOSE < mnTK & closeUp, STOCK, double.NaN);
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa12 = IF(DALDARA == 23 & CLOSE < mnTK & closeDown, STOCK, double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When tenkan equals kijun the gold range is empty here too, so every close lands in
            // the red or the blue pair.
            FormulaData aa13 = IF(DALDARA == 23 & CLOSE >= mxTK & closeUp, STOCK, double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa14 = IF(DALDARA == 23 & CLOSE >= mxTK & closeDown, STOCK, double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa15 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & closeUp, STOCK, double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa16 = IF(DALDARA == 23 & CLOSE >= mnTK & CLOSE < mxTK & closeDown, STOCK, double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);
            // The package holds the bands, the stop zones and their fills, the pivot lines and
            // fills and all sixteen bar-colour series.
            return new FormulaPackage(new FormulaData[] {
                mid, hl, ll, hl2, ll2, val7, val6, val5, val4, val3, val2, val1, band1, band2, band3, band4, band5, band6, dd, dd1, wd, plUpFill, plDownFill, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16 }, "");
        }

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
