/*
 * Builds a price-chart overlay from one bar series: bands around a lagged typical-price average,
 * stepped trailing-stop zones, short pivot lines and bar colouring. Run copies nothing between
 * calls; it reads the parameter fields, derives every series from the high, low, close, volume and
 * STOCK data of the provider it gets, and returns a FormulaPackage of the drawn series. A rank
 * score of the close, Tenkan, Kijun, SenkouA and SenkouB decides whether the stop zones sit under
 * the highs or over the lows. Twenty money-flow readings, or the pivot or Tenkan/Kijun zones,
 * decide which of sixteen colour series draws each bar, as picked by DALDARA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class keeps no state besides the public double fields, which hold the parameter values
    /// that Run reads when it builds its series in one pass.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Money_Flow_Index_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length shared by the MID average and by the close deviation that sets the band
        /// widths; with 60, each of them reads 60 bars.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier for the inner band pair HL/LL: those bands sit PZ1 population standard
        /// deviations of the close away from MID.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer band pair HL2/LL2, used the same way as PZ1; with values 1 and
        /// 2 the outer pair lies twice as far from MID as the inner pair.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Look-back for the Tenkan midpoint, which in turn feeds SenkouA, the rank score and the
        /// DALDARA 23 zone.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used as the Kijun look-back, as the shift of both Senkou lines and of Chikou, and,
        /// doubled, as the SenkouB look-back, so 26 gives SenkouB a 52-bar span.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// A nonzero value lets Chikou take the shifted close; 0 leaves Chikou NaN on every bar.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA picks the bar-colouring mode. 0 turns all colouring off, 1..21 use the money-flow
        /// readings, 22 uses the pivot lines and 23 uses the Tenkan/Kijun lines.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Money_Flow_Index_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            // The parameter names match the public fields only up to letter case (Pz1 and PZ1,
            // TenkanPeriod and TENKANPERIOD); Run reads the fields and never these strings.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // A DALDARA of 2, the value given first here, makes the colouring follow A1, the flag
            // of the 3-bar money-flow index.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider is assigned before any series is built, so H, L, C, V and STOCK below
            // are all read after DP is in place.
            DataProvider = DP;
            // MID is the BBN-bar average of the typical price (H+L+C)/3, taken from the previous
            // bar so the current bar does not move it; with BBN 60 it averages the 60 bars that
            // end one bar back.
            FormulaData Q_Poly = REF(MA((H + L + C) / 3, BBN), 1);
            Q_Poly.Name = "MID";
            Q_Poly.SetAttrs("Width3,ColorBlue");
            // Each band is MID plus or minus a multiple of the population standard deviation of
            // the close over BBN bars. With MID 100, deviation 2, PZ1 1 and PZ2 2, HL is 102, LL
            // 98, HL2 104 and LL2 96.
            FormulaData Z_Poly1 = Q_Poly + PZ1 * STDP(CLOSE, BBN);
            Z_Poly1.Name = "HL";
            Z_Poly1.SetAttrs("Width2,ColorBlack");
            FormulaData B_Poly = Q_Poly - PZ1 * STDP(CLOSE, BBN);
            B_Poly.Name = "LL";
            B_Poly.SetAttrs("Width2,ColorBlack");
            FormulaData Z_2_Poly = Q_Poly + PZ2 * STDP(CLOSE, BBN);
            Z_2_Poly.Name = "HL2";
            Z_2_Poly.SetAttrs("Width2,ColorBlack");
            FormulaData B_2_Poly = Q_Poly - PZ2 * STDP(CLOSE, BBN);
            B_2_Poly.Name = "LL2";
            B_2_Poly.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(Q_Poly, false);
            SETTEXTVISIBLE(Z_Poly1, false);
            SETTEXTVISIBLE(B_Poly, false);
            SETTEXTVISIBLE(Z_2_Poly, false);
            SETTEXTVISIBLE(B_2_Poly, false);
            
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars; a 9-bar span from 100 to 110 gives 105.
            FormulaData LT_1 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            LT_1.Name = "Tenkan";
            LT_1.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KIJUNPERIOD bars, so with 26 it reacts more
            // slowly than a 9-bar Tenkan.
            FormulaData LT_2 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            LT_2.Name = "Kijun";
            LT_2.SetAttrs("ColorMagenta");
            
            // With CHIKOU_PLT 0 every bar is NaN; otherwise REF is given the negative offset
            // -KIJUNPERIOD on the close.
            FormulaData LT_3 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            LT_3.Name = "Chikou";
            LT_3.SetAttrs("ColorBlack");
            // SenkouA averages Tenkan and Kijun and shifts the result KIJUNPERIOD bars with REF,
            // so each bar holds the average from 26 bars earlier with the default; Tenkan 105 and
            // Kijun 103 give 104 on that later bar.
            FormulaData LT_4 = REF((LT_1 + LT_2) / 2, KIJUNPERIOD);
            LT_4.Name = "SenkouA";
            LT_4.SetAttrs("colorBlue");
            // SenkouB takes the high-low midpoint over twice KIJUNPERIOD, 52 bars by default, and
            // gets the same KIJUNPERIOD shift as SenkouA.
            FormulaData LT_5 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            LT_5.Name = "SenkouB";
            LT_5.SetAttrs("Colorred");
            // MnTK and MxTK bound the zone between Tenkan and Kijun. Mode 23 of the DALDARA setting
            // uses this zone for bar colouring.
            FormulaData LT_6 = MIN(LT_1, LT_2);
            LT_6.Name = "MnTK";
            FormulaData LT_7 = MAX(LT_1, LT_2);
            LT_7.Name = "MxTK";
            FormulaData LT_8 = LT_1 >= LT_2;
            LT_8.Name = "BLTK";
            FormulaData LT_9 = LT_1 < LT_2;
            LT_9.Name = "BRTK";

            // SMA1..SMA5 are the five values that the rank score orders: the close, Tenkan, Kijun,
            // SenkouA and SenkouB, in that index order.
            FormulaData AA_1 = CLOSE;
            AA_1.Name = "SMA1";
            FormulaData AA_2 = LT_1.Clone();
            AA_2.Name = "SMA2";
            FormulaData AA_3 = LT_2.Clone();
            AA_3.Name = "SMA3";
            FormulaData AA_4 = LT_4.Clone();
            AA_4.Name = "SMA4";
            FormulaData AA_5 = LT_5.Clone();
            AA_5.Name = "SMA5";

            // Every test below is a strict chain over all five values and adds a fixed score when
            // it holds, from +10 for close > Tenkan > Kijun > SenkouA > SenkouB down to -10 for
            // the reverse. Each chain fixes one complete order, so two different chains cannot
            // hold on the same bar, and any tie among the five values fails every strict test.
            FormulaData AA_6 = IF(AA_1 > AA_2 & AA_2 > AA_3 & AA_3 > AA_4 & AA_4 > AA_5, 10, 0);
            AA_6.Name = "P10";
            // The negative scores mirror these: the reverse of Con9A, SenkouA > SenkouB > Kijun >
            // Tenkan > close, appears below as ConM9D and scores -9.
            FormulaData AA_6_a = IF(AA_1 > AA_2 & AA_2 > AA_3 & AA_3 > AA_5 & AA_5 > AA_4, 9, 0);
            AA_6_a.Name = "Con9A";
            FormulaData AA_6_b = IF(AA_1 > AA_3 & AA_3 > AA_2 & AA_2 > AA_4 & AA_4 > AA_5, 9, 0);
            AA_6_b.Name = "Con9B";
            FormulaData AA_6_c = IF(AA_2 > AA_1 & AA_1 > AA_3 & AA_3 > AA_4 & AA_4 > AA_5, 9, 0);
            AA_6_c.Name = "Con9C";
            FormulaData AA_6_d = IF(AA_1 > AA_2 & AA_2 > AA_4 & AA_4 > AA_3 & AA_3 > AA_5, 9, 0);
            AA_6_d.Name = "Con9D";
            // Each score group is summed into one series, P9 here, which is 9 on a bar whose order
            // matches one of its four distinct chains and 0 otherwise.
            FormulaData AA6_1 = AA_6_a + AA_6_b + AA_6_c + AA_6_d;
            AA6_1.Name = "P9";
            FormulaData AA_6_e = IF(AA_1 > AA_3 & AA_3 > AA_2 & AA_2 > AA_5 & AA_5 > AA_4, 8, 0);
            AA_6_e.Name = "Con8A";
            FormulaData AA_6_f = IF(AA_2 > AA_1 & AA_1 > AA_3 & AA_3 > AA_5 & AA_5 > AA_4, 8, 0);
            AA_6_f.Name = "Con8B";
            FormulaData AA_6_g = IF(AA_2 > AA_1 & AA_1 > AA_4 & AA_4 > AA_3 & AA_3 > AA_5, 8, 0);
            AA_6_g.Name = "Con8C";
            FormulaData AA6_2 = AA_6_e + AA_6_f + AA_6_g;
            AA6_2.Name = "P8";
            FormulaData AA_6_h = IF(AA_1 > AA_2 & AA_2 > AA_5 & AA_5 > AA_3 & AA_3 > AA_4, 7, 0);
            AA_6_h.Name = "Con7A";
            FormulaData AA_6_i = IF(AA_2 > AA_3 & AA_3 > AA_1 & AA_1 > AA_4 & AA_4 > AA_5, 7, 0);
            AA_6_i.Name = "Con7B";
            FormulaData AA_6_j = IF(AA_3 > AA_1 & AA_1 > AA_2 & AA_2 > AA_4 & AA_4 > AA_5, 7, 0);
            AA_6_j.Name = "Con7C";
            FormulaData AA_6_k = IF(AA_1 > AA_2 & AA_2 > AA_4 & AA_4 > AA_5 & AA_5 > AA_3, 7, 0);
            AA_6_k.Name = "Con7D";
            FormulaData AA_6_l = IF(AA_1 > AA_3 & AA_3 > AA_4 & AA_4 > AA_2 & AA_2 > AA_5, 7, 0);
            AA_6_l.Name = "Con7E";
            FormulaData AA_6_m = IF(AA_1 > AA_4 & AA_4 > AA_2 & AA_2 > AA_3 & AA_3 > AA_5, 7, 0);
            AA_6_m.Name = "Con7F";
            FormulaData AA6_3 = AA_6_h + AA_6_i + AA_6_j + AA_6_k + AA_6_l + AA_6_m;
            AA6_3.Name = "P7";
            FormulaData AA_6_n = IF(AA_2 > AA_1 & AA_1 > AA_5 & AA_5 > AA_3 & AA_3 > AA_4, 6, 0);
            AA_6_n.Name = "Con6A";
            FormulaData AA_6_o = IF(AA_2 > AA_3 & AA_3 > AA_1 & AA_1 > AA_5 & AA_5 > AA_4, 6, 0);
            AA_6_o.Name = "Con6B";
            FormulaData AA_6_p = IF(AA_3 > AA_1 & AA_1 > AA_2 & AA_2 > AA_5 & AA_5 > AA_4, 6, 0);
            AA_6_p.Name = "Con6C";
            FormulaData AA_6_q = IF(AA_3 > AA_2 & AA_2 > AA_1 & AA_1 > AA_4 & AA_4 > AA_5, 6, 0);
            AA_6_q.Name = "Con6D";
            FormulaData AA_6_r = IF(AA_1 > AA_2 & AA_2 > AA_5 & AA_5 > AA_4 & AA_4 > AA_3, 6, 0);
            AA_6_r.Name = "Con6E";
            FormulaData AA_6_s = IF(AA_1 > AA_4 & AA_4 > AA_3 & AA_3 > AA_2 & AA_2 > AA_5, 6, 0);
            AA_6_s.Name = "Con6F";
            FormulaData AA_6_t = IF(AA_2 > AA_1 & AA_1 > AA_4 & AA_4 > AA_5 & AA_5 > AA_3, 6, 0);
            AA_6_t.Name = "Con6G";
            FormulaData AA6_4 = AA_6_n + AA_6_o + AA_6_p + AA_6_q + AA_6_r + AA_6_s + AA_6_t;
            AA6_4.Name = "P6";
            FormulaData AA_6_u = IF(AA_1 > AA_3 & AA_3 > AA_5 & AA_5 > AA_2 & AA_2 > AA_4, 5, 0);
            AA_6_u.Name = "Con5A";
            FormulaData AA_6_v = IF(AA_3 > AA_2 & AA_2 > AA_1 & AA_1 > AA_5 & AA_5 > AA_4, 5, 0);
            AA_6_v.Name = "Con5B";
            FormulaData AA_6_w = IF(AA_2 > AA_1 & AA_1 > AA_5 & AA_5 > AA_4 & AA_4 > AA_3, 5, 0);
            AA_6_w.Name = "Con5C";
            FormulaData AA_6_x = IF(AA_3 > AA_1 & AA_1 > AA_4 & AA_4 > AA_2 & AA_2 > AA_5, 5, 0);
            AA_6_x.Name = "Con5D";
            FormulaData AA_6_y = IF(AA_1 > AA_4 & AA_4 > AA_2 & AA_2 > AA_5 & AA_5 > AA_3, 5, 0);
            AA_6_y.Name = "Con5E";
            FormulaData AA_6_z = IF(AA_2 > AA_4 & AA_4 > AA_1 & AA_1 > AA_3 & AA_3 > AA_5, 5, 0);
            AA_6_z.Name = "Con5F";
            FormulaData AA6_5 = AA_6_u + AA_6_v + AA_6_w + AA_6_x + AA_6_y + AA_6_z;
            AA6_5.Name = "P5";
            FormulaData AA_6_1 = IF(AA_1 > AA_5 & AA_5 > AA_2 & AA_2 > AA_3 & AA_3 > AA_4, 4, 0);
            AA_6_1.Name = "Con4A";
            FormulaData AA_6_2 = IF(AA_1 > AA_3 & AA_3 > AA_4 & AA_4 > AA_5 & AA_5 > AA_2, 4, 0);
            AA_6_2.Name = "Con4B";
            FormulaData AA_6_3 = IF(AA_2 > AA_3 & AA_3 > AA_4 & AA_4 > AA_1 & AA_1 > AA_5, 4, 0);
            AA_6_3.Name = "Con4C";
            FormulaData AA_6_4 = IF(AA_4 > AA_1 & AA_1 > AA_2 & AA_2 > AA_3 & AA_3 > AA_5, 4, 0);
            AA_6_4.Name = "Con4D";
            FormulaData AA6_6 = AA_6_1 + AA_6_2 + AA_6_3 + AA_6_4;
            AA6_6.Name = "P4";
            FormulaData AA_6_5 = IF(AA_1 > AA_5 & AA_5 > AA_3 & AA_3 > AA_2 & AA_2 > AA_4, 3, 0);
            AA_6_5.Name = "Con3A";
            FormulaData AA_6_6 = IF(AA_3 > AA_1 & AA_1 > AA_5 & AA_5 > AA_2 & AA_2 > AA_4, 3, 0);
            AA_6_6.Name = "Con3B";
            FormulaData AA_6_7 = IF(AA_1 > AA_5 & AA_5 > AA_2 & AA_2 > AA_4 & AA_4 > AA_3, 3, 0);
            AA_6_7.Name = "Con3C";
            FormulaData AA_6_8 = IF(AA_1 > AA_3 & AA_3 > AA_5 & AA_5 > AA_4 & AA_4 > AA_2, 3, 0);
            AA_6_8.Name = "Con3D";
            FormulaData AA_6_9 = IF(AA_3 > AA_2 & AA_2 > AA_4 & AA_4 > AA_1 & AA_1 > AA_5, 3, 0);
            AA_6_9.Name = "Con3E";
            FormulaData AA_6_10 = IF(AA_1 > AA_4 & AA_4 > AA_3 & AA_3 > AA_5 & AA_5 > AA_2, 3, 0);
            AA_6_10.Name = "Con3F";
            FormulaData AA_6_11 = IF(AA_2 > AA_4 & AA_4 > AA_1 & AA_1 > AA_5 & AA_5 > AA_3, 3, 0);
            AA_6_11.Name = "Con3G";
            FormulaData AA_6_12 = IF(AA_2 > AA_4 & AA_4 > AA_3 & AA_3 > AA_1 & AA_1 > AA_5, 3, 0);
            AA_6_12.Name = "Con3H";
            FormulaData AA_6_13 = IF(AA_4 > AA_1 & AA_1 > AA_3 & AA_3 > AA_2 & AA_2 > AA_5, 3, 0);
            AA_6_13.Name = "Con3I";
            FormulaData AA_6_14 = IF(AA_4 > AA_2 & AA_2 > AA_1 & AA_1 > AA_3 & AA_3 > AA_5, 3, 0);
            AA_6_14.Name = "Con3J";
            FormulaData AA6_7 = AA_6_5 + AA_6_6 + AA_6_7 + AA_6_8 + AA_6_9 + AA_6_10 + AA_6_11 + AA_6_12 + AA_6_13 + AA_6_14;
            AA6_7.Name = "P3";
            FormulaData AA_6_15 = IF(AA_2 > AA_5 & AA_5 > AA_1 & AA_1 > AA_3 & AA_3 > AA_4, 2, 0);
            AA_6_15.Name = "Con2A";
            FormulaData AA_6_16 = IF(AA_2 > AA_3 & AA_3 > AA_5 & AA_5 > AA_1 & AA_1 > AA_4, 2, 0);
            AA_6_16.Name = "Con2B";
            FormulaData AA_6_17 = IF(AA_3 > AA_1 & AA_1 > AA_4 & AA_4 > AA_5 & AA_5 > AA_2, 2, 0);
            AA_6_17.Name = "Con2C";
            FormulaData AA_6_18 = IF(AA_1 > AA_4 & AA_4 > AA_5 & AA_5 > AA_2 & AA_2 > AA_3, 2, 0);
            AA_6_18.Name = "Con2D";
            FormulaData AA_6_19 = IF(AA_3 > AA_4 & AA_4 > AA_1 & AA_1 > AA_2 & AA_2 > AA_5, 2, 0);
            AA_6_19.Name = "Con2E";
            FormulaData AA_6_20 = IF(AA_4 > AA_1 & AA_1 > AA_2 & AA_2 > AA_5 & AA_5 > AA_3, 2, 0);
            AA_6_20.Name = "Con2F";
            FormulaData AA6_8 = AA_6_15 + AA_6_16 + AA_6_17 + AA_6_18 + AA_6_19 + AA_6_20;
            AA6_8.Name = "P2";
            FormulaData AA_6_21 = IF(AA_3 > AA_2 & AA_2 > AA_5 & AA_5 > AA_1 & AA_1 > AA_4, 1, 0);
            AA_6_21.Name = "Con1A";
            FormulaData AA_6_22 = IF(AA_1 > AA_5 & AA_5 > AA_3 & AA_3 > AA_4 & AA_4 > AA_2, 1, 0);
            AA_6_22.Name = "Con1B";
            FormulaData AA_6_23 = IF(AA_2 > AA_5 & AA_5 > AA_1 & AA_1 > AA_4 & AA_4 > AA_3, 1, 0);
            AA_6_23.Name = "Con1C";
            FormulaData AA_6_24 = IF(AA_3 > AA_1 & AA_1 > AA_5 & AA_5 > AA_4 & AA_4 > AA_2, 1, 0);
            AA_6_24.Name = "Con1D";
            FormulaData AA_6_25 = IF(AA_1 > AA_5 & AA_5 > AA_4 & AA_4 > AA_2 & AA_2 > AA_3, 1, 0);
            AA_6_25.Name = "Con1E";
            FormulaData AA_6_26 = IF(AA_1 > AA_4 & AA_4 > AA_5 & AA_5 > AA_3 & AA_3 > AA_2, 1, 0);
            AA_6_26.Name = "Con1F";
            FormulaData AA_6_27 = IF(AA_3 > AA_4 & AA_4 > AA_2 & AA_2 > AA_1 & AA_1 > AA_5, 1, 0);
            AA_6_27.Name = "Con1G";
            FormulaData AA_6_28 = IF(AA_4 > AA_2 & AA_2 > AA_1 & AA_1 > AA_5 & AA_5 > AA_3, 1, 0);
            AA_6_28.Name = "Con1H";
            FormulaData AA_6_29 = IF(AA_4 > AA_2 & AA_2 > AA_3 & AA_3 > AA_1 & AA_1 > AA_5, 1, 0);
            AA_6_29.Name = "Con1I";
            FormulaData AA_6_30 = IF(AA_4 > AA_3 & AA_3 > AA_1 & AA_1 > AA_2 & AA_2 > AA_5, 1, 0);
            AA_6_30.Name = "Con1J";
            FormulaData AA6_9 = AA_6_21 + AA_6_22 + AA_6_23 + AA_6_24 + AA_6_25 + AA_6_26 + AA_6_27 + AA_6_28 + AA_6_29 + AA_6_30;
            AA6_9.Name = "P1";
            // M1..M9 collect the negative scores in the same way as P1..P9 collect the positive
            // ones; each group again sums its chains.
            FormulaData AA_6_31 = IF(AA_5 > AA_1 & AA_1 > AA_3 & AA_3 > AA_2 & AA_2 > AA_4, -1, 0);
            AA_6_31.Name = "ConM1A";
            FormulaData AA_6_32 = IF(AA_5 > AA_2 & AA_2 > AA_1 & AA_1 > AA_3 & AA_3 > AA_4, -1, 0);
            AA_6_32.Name = "ConM1B";
            FormulaData AA_6_33 = IF(AA_3 > AA_5 & AA_5 > AA_1 & AA_1 > AA_2 & AA_2 > AA_4, -1, 0);
            AA_6_33.Name = "ConM1C";
            FormulaData AA_6_34 = IF(AA_5 > AA_1 & AA_1 > AA_2 & AA_2 > AA_4 & AA_4 > AA_3, -1, 0);
            AA_6_34.Name = "ConM1D";
            FormulaData AA_6_35 = IF(AA_2 > AA_3 & AA_3 > AA_5 & AA_5 > AA_4 & AA_4 > AA_1, -1, 0);
            AA_6_35.Name = "ConM1E";
            FormulaData AA_6_36 = IF(AA_3 > AA_2 & AA_2 > AA_4 & AA_4 > AA_5 & AA_5 > AA_1, -1, 0);
            AA_6_36.Name = "ConM1F";
            FormulaData AA_6_37 = IF(AA_2 > AA_4 & AA_4 > AA_5 & AA_5 > AA_1 & AA_1 > AA_3, -1, 0);
            AA_6_37.Name = "ConM1G";
            FormulaData AA_6_38 = IF(AA_2 > AA_4 & AA_4 > AA_3 & AA_3 > AA_5 & AA_5 > AA_1, -1, 0);
            AA_6_38.Name = "ConM1H";
            FormulaData AA_6_39 = IF(AA_3 > AA_4 & AA_4 > AA_1 & AA_1 > AA_5 & AA_5 > AA_2, -1, 0);
            AA_6_39.Name = "ConM1I";
            FormulaData AA_6_40 = IF(AA_4 > AA_1 & AA_1 > AA_5 & AA_5 > AA_2 & AA_2 > AA_3, -1, 0);
            AA_6_40.Name = "ConM1J";
            FormulaData AA6_10 = AA_6_31 + AA_6_32 + AA_6_33 + AA_6_34 + AA_6_35 + AA_6_36 + AA_6_37 + AA_6_38 + AA_6_39 + AA_6_40;
            AA6_10.Name = "M1";
            FormulaData AA_6_41 = IF(AA_5 > AA_2 & AA_2 > AA_1 & AA_1 > AA_4 & AA_4 > AA_3, -2, 0);
            AA_6_41.Name = "ConM2A";
            FormulaData AA_6_42 = IF(AA_3 > AA_5 & AA_5 > AA_2 & AA_2 > AA_1 & AA_1 > AA_4, -2, 0);
            AA_6_42.Name = "ConM2B";
            FormulaData AA_6_43 = IF(AA_3 > AA_2 & AA_2 > AA_5 & AA_5 > AA_4 & AA_4 > AA_1, -2, 0);
            AA_6_43.Name = "ConM2C";
            FormulaData AA_6_44 = IF(AA_2 > AA_5 & AA_5 > AA_4 & AA_4 > AA_1 & AA_1 > AA_3, -2, 0);
            AA_6_44.Name = "ConM2D";
            FormulaData AA_6_45 = IF(AA_4 > AA_1 & AA_1 > AA_5 & AA_5 > AA_3 & AA_3 > AA_2, -2, 0);
            AA_6_45.Name = "ConM2E";
            FormulaData AA_6_46 = IF(AA_4 > AA_3 & AA_3 > AA_1 & AA_1 > AA_5 & AA_5 > AA_2, -2, 0);
            AA_6_46.Name = "ConM2F";
            FormulaData AA6_11 = AA_6_41 + AA_6_42 + AA_6_43 + AA_6_44 + AA_6_45 + AA_6_46;
            AA6_11.Name = "M2";
            FormulaData AA_6_47 = IF(AA_5 > AA_2 & AA_2 > AA_3 & AA_3 > AA_1 & AA_1 > AA_4, -3, 0);
            AA_6_47.Name = "ConM3A";
            FormulaData AA_6_48 = IF(AA_5 > AA_3 & AA_3 > AA_1 & AA_1 > AA_2 & AA_2 > AA_4, -3, 0);
            AA_6_48.Name = "ConM3B";
            FormulaData AA_6_49 = IF(AA_5 > AA_1 & AA_1 > AA_3 & AA_3 > AA_4 & AA_4 > AA_2, -3, 0);
            AA_6_49.Name = "ConM3C";
            FormulaData AA_6_50 = IF(AA_2 > AA_5 & AA_5 > AA_3 & AA_3 > AA_4 & AA_4 > AA_1, -3, 0);
            AA_6_50.Name = "ConM3D";
            FormulaData AA_6_51 = IF(AA_3 > AA_5 & AA_5 > AA_1 & AA_1 > AA_4 & AA_4 > AA_2, -3, 0);
            AA_6_51.Name = "ConM3E";
            FormulaData AA_6_52 = IF(AA_5 > AA_1 & AA_1 > AA_4 & AA_4 > AA_2 & AA_2 > AA_3, -3, 0);
            AA_6_52.Name = "ConM3F";
            FormulaData AA_6_53 = IF(AA_2 > AA_4 & AA_4 > AA_5 & AA_5 > AA_3 & AA_3 > AA_1, -3, 0);
            AA_6_53.Name = "ConM3G";
            FormulaData AA_6_54 = IF(AA_3 > AA_4 & AA_4 > AA_2 & AA_2 > AA_5 & AA_5 > AA_1, -3, 0);
            AA_6_54.Name = "ConM3H";
            FormulaData AA_6_55 = IF(AA_4 > AA_2 & AA_2 > AA_5 & AA_5 > AA_1 & AA_1 > AA_3, -3, 0);
            AA_6_55.Name = "ConM3I";
            FormulaData AA_6_56 = IF(AA_4 > AA_2 & AA_2 > AA_3 & AA_3 > AA_5 & AA_5 > AA_1, -3, 0);
            AA_6_56.Name = "ConM3J";
            FormulaData AA6_12 = AA_6_47 + AA_6_48 + AA_6_49 + AA_6_50 + AA_6_51 + AA_6_52 + AA_6_53 + AA_6_54 + AA_6_55 + AA_6_56;
            AA6_12.Name = "M3";
            FormulaData AA_6_57 = IF(AA_5 > AA_3 & AA_3 > AA_2 & AA_2 > AA_1 & AA_1 > AA_4, -4, 0);
            AA_6_57.Name = "ConM4A";
            FormulaData AA_6_58 = IF(AA_5 > AA_1 & AA_1 > AA_4 & AA_4 > AA_3 & AA_3 > AA_2, -4, 0);
            AA_6_58.Name = "ConM4B";
            FormulaData AA_6_59 = IF(AA_2 > AA_5 & AA_5 > AA_4 & AA_4 > AA_3 & AA_3 > AA_1, -4, 0);
            AA_6_59.Name = "ConM4C";
            FormulaData AA_6_60 = IF(AA_4 > AA_3 & AA_3 > AA_2 & AA_2 > AA_5 & AA_5 > AA_1, -4, 0);
            AA_6_60.Name = "ConM4D";
            FormulaData AA6_13 = AA_6_57 + AA_6_58 + AA_6_59 + AA_6_60;
            AA6_13.Name = "M4";
            FormulaData AA_6_61 = IF(AA_5 > AA_3 & AA_3 > AA_1 & AA_1 > AA_4 & AA_4 > AA_2, -5, 0);
            AA_6_61.Name = "ConM5A";
            FormulaData AA_6_62 = IF(AA_3 > AA_5 & AA_5 > AA_2 & AA_2 > AA_4 & AA_4 > AA_1, -5, 0);
            AA_6_62.Name = "ConM5B";
            FormulaData AA_6_63 = IF(AA_5 > AA_2 & AA_2 > AA_4 & AA_4 > AA_1 & AA_1 > AA_3, -5, 0);
            AA_6_63.Name = "ConM5C";
            FormulaData AA_6_64 = IF(AA_3 > AA_4 & AA_4 > AA_5 & AA_5 > AA_1 & AA_1 > AA_2, -5, 0);
            AA_6_64.Name = "ConM5D";
            FormulaData AA_6_65 = IF(AA_4 > AA_5 & AA_5 > AA_1 & AA_1 > AA_2 & AA_2 > AA_3, -5, 0);
            AA_6_65.Name = "ConM5E";
            FormulaData AA_6_66 = IF(AA_4 > AA_2 & AA_2 > AA_5 & AA_5 > AA_3 & AA_3 > AA_1, -5, 0);
            AA_6_66.Name = "ConM5F";
            FormulaData AA6_14 = AA_6_61 + AA_6_62 + AA_6_63 + AA_6_64 + AA_6_65 + AA_6_66;
            AA6_14.Name = "M5";
            FormulaData AA_6_67 = IF(AA_5 > AA_2 & AA_2 > AA_3 & AA_3 > AA_4 & AA_4 > AA_1, -6, 0);
            AA_6_67.Name = "ConM6A";
            FormulaData AA_6_68 = IF(AA_3 > AA_5 & AA_5 > AA_4 & AA_4 > AA_1 & AA_1 > AA_2, -6, 0);
            AA_6_68.Name = "ConM6B";
            FormulaData AA_6_69 = IF(AA_3 > AA_4 & AA_4 > AA_5 & AA_5 > AA_2 & AA_2 > AA_1, -6, 0);
            AA_6_69.Name = "ConM6C";
            FormulaData AA_6_70 = IF(AA_5 > AA_4 & AA_4 > AA_1 & AA_1 > AA_2 & AA_2 > AA_3, -6, 0);
            AA_6_70.Name = "ConM6D";
            FormulaData AA_6_71 = IF(AA_4 > AA_5 & AA_5 > AA_1 & AA_1 > AA_3 & AA_3 > AA_2, -6, 0);
            AA_6_71.Name = "ConM6E";
            FormulaData AA_6_72 = IF(AA_4 > AA_3 & AA_3 > AA_5 & AA_5 > AA_1 & AA_1 > AA_2, -6, 0);
            AA_6_72.Name = "ConM6F";
            FormulaData AA_6_72b = IF(AA_4 > AA_5 & AA_5 > AA_2 & AA_2 > AA_1 & AA_1 > AA_3, -6, 0);
            AA_6_72b.Name = "ConM6G";
            FormulaData AA6_15 = AA_6_67 + AA_6_68 + AA_6_69 + AA_6_70 + AA_6_71 + AA_6_72 + AA_6_72b;
            AA6_15.Name = "M6";
            FormulaData AA_6_73 = IF(AA_5 > AA_3 & AA_3 > AA_2 & AA_2 > AA_4 & AA_4 > AA_1, -7, 0);
            AA_6_73.Name = "ConM7A";
            FormulaData AA_6_74 = IF(AA_5 > AA_2 & AA_2 > AA_4 & AA_4 > AA_3 & AA_3 > AA_1, -7, 0);
            AA_6_74.Name = "ConM7B";
            FormulaData AA_6_75 = IF(AA_3 > AA_5 & AA_5 > AA_4 & AA_4 > AA_2 & AA_2 > AA_1, -7, 0);
            AA_6_75.Name = "ConM7C";
            FormulaData AA_6_76 = IF(AA_5 > AA_4 & AA_4 > AA_1 & AA_1 > AA_3 & AA_3 > AA_2, -7, 0);
            AA_6_76.Name = "ConM7D";
            FormulaData AA_6_77 = IF(AA_5 > AA_4 & AA_4 > AA_2 & AA_2 > AA_1 & AA_1 > AA_3, -7, 0);
            AA_6_77.Name = "ConM7E";
            FormulaData AA_6_78 = IF(AA_4 > AA_3 & AA_3 > AA_5 & AA_5 > AA_2 & AA_2 > AA_1, -7, 0);
            AA_6_78.Name = "ConM7F";
            FormulaData AA6_16 = AA_6_73 + AA_6_74 + AA_6_75 + AA_6_76 + AA_6_77 + AA_6_78;
            AA6_16.Name = "M7";
            FormulaData AA_6_79 = IF(AA_5 > AA_3 & AA_3 > AA_4 & AA_4 > AA_1 & AA_1 > AA_2, -8, 0);
            AA_6_79.Name = "ConM8A";
            FormulaData AA_6_80 = IF(AA_4 > AA_5 & AA_5 > AA_2 & AA_2 > AA_3 & AA_3 > AA_1, -8, 0);
            AA_6_80.Name = "ConM8B";
            FormulaData AA_6_81 = IF(AA_4 > AA_5 & AA_5 > AA_3 & AA_3 > AA_1 & AA_1 > AA_2, -8, 0);
            AA_6_81.Name = "ConM8C";
            FormulaData AA6_17 = AA_6_79 + AA_6_80 + AA_6_81;
            AA6_17.Name = "M8";
            FormulaData AA_6_82 = IF(AA_5 > AA_3 & AA_3 > AA_4 & AA_4 > AA_2 & AA_2 > AA_1, -9, 0);
            AA_6_82.Name = "ConM9A";
            FormulaData AA_6_83 = IF(AA_5 > AA_4 & AA_4 > AA_2 & AA_2 > AA_3 & AA_3 > AA_1, -9, 0);
            AA_6_83.Name = "ConM9B";
            FormulaData AA_6_84 = IF(AA_5 > AA_4 & AA_4 > AA_3 & AA_3 > AA_1 & AA_1 > AA_2, -9, 0);
            AA_6_84.Name = "ConM9C";
            FormulaData AA_6_85 = IF(AA_4 > AA_5 & AA_5 > AA_3 & AA_3 > AA_2 & AA_2 > AA_1, -9, 0);
            AA_6_85.Name = "ConM9D";
            FormulaData AA6_18 = AA_6_82 + AA_6_83 + AA_6_84 + AA_6_85;
            AA6_18.Name = "M9";
            // M10 is the single chain where each value is below the next, SenkouB > SenkouA >
            // Kijun > Tenkan > close, so, like P10, it needs no group sum.
            FormulaData AA_6_86 = IF(AA_5 > AA_4 & AA_4 > AA_3 & AA_3 > AA_2 & AA_2 > AA_1, -10, 0);
            AA_6_86.Name = "M10";
            // Total adds all twenty score series, so it takes the score of whichever listed chain
            // holds and is 0 on a tie or on an order with no test. Example: close 105, Tenkan 104,
            // Kijun 103, SenkouB 102 and SenkouA 101 satisfy Con9A, which contributes 9.
            FormulaData AA6_19 = AA_6 + AA6_1 + AA6_2 + AA6_3 + AA6_4 + AA6_5 + AA6_6 + AA6_7 + AA6_8 + AA6_9 + AA6_10 + AA_6_86 + AA6_18 + AA6_17 + AA6_16 + AA6_15 + AA6_14 + AA6_13 + AA6_12 + AA6_11;
            AA6_19.Name = "Total";
            AA6_19.SetAttrs("Width2,ColorBlack");
            FormulaData AA6_19_a = REF(AA6_19, 1);
            AA6_19_a.Name = "RT";
            AA6_19_a.SetAttrs("width2,ColorBlue");
            // AVTR averages the two-bar range, the highest high minus the lowest low across the
            // current and previous bar, over 20 bars; SD is the standard deviation of that same
            // range over 20 bars.
            FormulaData X_A = MA(HHV(H, 2) - LLV(L, 2), 20);
            X_A.Name = "AVTR";
            FormulaData X_B = STD(HHV(H, 2) - LLV(L, 2), 20);
            X_B.Name = "SD";
            // The BLV levels trail under the highs, each the 20-bar highest of the high shifted
            // down by AVTR and by SD times a factor from 3 to -3. With a highest high of 110,
            // steady AVTR 4 and SD 1, BLV7 is 103, BLV4 106 and BLV1 109.
            FormulaData X_C = HHV(H - X_A - 3 * X_B, 20);
            X_C.Name = "BLV7";
            // The BrV levels mirror the BLV ones over the lows, taking the 20-bar lowest of the
            // low plus AVTR and the SD term; with a lowest low of 90 and the same AVTR and SD,
            // BrV7 is 97 and BrV1 is 91.
            FormulaData X_D = LLV(L + X_A + 3 * X_B, 20);
            X_D.Name = "BrV7";
            FormulaData X_E = HHV(H - X_A - 2 * X_B, 20);
            X_E.Name = "BLV6";
            FormulaData X_F = LLV(L + X_A + 2 * X_B, 20);
            X_F.Name = "BrV6";
            FormulaData X_G = HHV(H - X_A - X_B, 20);
            X_G.Name = "BLV5";
            FormulaData X_H = LLV(L + X_A + X_B, 20);
            X_H.Name = "BrV5";
            // BLV4 and BrV4 carry no SD term: they are the highest high less AVTR and the lowest
            // low plus AVTR.
            FormulaData X_I = HHV(H - X_A, 20);
            X_I.Name = "BLV4";
            FormulaData X_J = LLV(L + X_A, 20);
            X_J.Name = "BrV4";
            FormulaData X_K = HHV(H - X_A + X_B, 20);
            X_K.Name = "BLV3";
            FormulaData X_L = LLV(L + X_A - X_B, 20);
            X_L.Name = "BrV3";
            FormulaData X_M = HHV(H - X_A + 2 * X_B, 20);
            X_M.Name = "BLV2";
            FormulaData X_N = LLV(L + X_A - 2 * X_B, 20);
            X_N.Name = "BrV2";
            FormulaData X_O = HHV(H - X_A + 3 * X_B, 20);
            X_O.Name = "BLV1";
            FormulaData X_P = LLV(L + X_A - 3 * X_B, 20);
            X_P.Name = "BrV1";
            // Val1..Val7 switch on the rank Total: a score of 0 or more picks the BLV set under
            // the highs, a negative score picks the BrV set over the lows. Because a tie makes
            // Total 0, bars with tied values take the BLV side.
            FormulaData X_Q = IF(AA6_19 >= 0, X_C, X_D);
            X_Q.Name = "Val7";
            X_Q.SetAttrs("ColorBlack");
            FormulaData X_R = IF(AA6_19 >= 0, X_E, X_F);
            X_R.Name = "Val6";
            X_R.SetAttrs("ColorBlue");
            FormulaData X_S = IF(AA6_19 >= 0, X_G, X_H);
            X_S.Name = "Val5";
            X_S.SetAttrs("ColorCyan");
            FormulaData X_T = IF(AA6_19 >= 0, X_I, X_J);
            X_T.Name = "Val4";
            X_T.SetAttrs("ColorRed");
            FormulaData X_U = IF(AA6_19 >= 0, X_K, X_L);
            X_U.Name = "Val3";
            X_U.SetAttrs("ColorGreen");
            FormulaData X_V = IF(AA6_19 >= 0, X_M, X_N);
            X_V.Name = "Val2";
            X_V.SetAttrs("ColorLime");
            FormulaData X_W = IF(AA6_19 >= 0, X_O, X_P);
            X_W.Name = "Val1";
            X_W.SetAttrs("ColorGold");
            // The six FILLRGN calls shade between each neighbouring pair of Val lines, from
            // Val1/Val2 down to Val6/Val7, with the condition fixed at 1 so every bar is given
            // shading.
            FormulaData X_X = FILLRGN(1, X_W, X_V);
            X_X.SetAttrs("Brush#45FFD700");
            FormulaData X_Y = FILLRGN(1, X_V, X_U);
            X_Y.SetAttrs("Brush#55ADFF2F");
            FormulaData X_Z = FILLRGN(1, X_U, X_T);
            X_Z.SetAttrs("Brush#35008000");
            FormulaData X_AA = FILLRGN(1, X_T, X_S);
            X_AA.SetAttrs("Brush#30FF0000");
            FormulaData X_AB = FILLRGN(1, X_S, X_R);
            X_AB.SetAttrs("Brush#2000FFFF");
            FormulaData X_AC = FILLRGN(1, X_R, X_Q);
            X_AC.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(X_Q, false);
            SETTEXTVISIBLE(X_R, false);
            SETTEXTVISIBLE(X_S, false);
            SETTEXTVISIBLE(X_T, false);
            SETTEXTVISIBLE(X_U, false);
            SETTEXTVISIBLE(X_V, false);
            SETTEXTVISIBLE(X_W, false);

            // DD is the three-bar average of the typical price taken one bar back, and DD1 is DD
            // one more bar back, so the gap between them shows how that short average moved across
            // the two prior bars.
            FormulaData T_1 = REF(MA((H + L + C) / 3, 3), 1);
            T_1.Name = "DD";
            T_1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData T_2 = REF(T_1, 1);
            T_2.Name = "DD1";
            T_2.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price average over 15 bars instead of 3.
            FormulaData T_3 = REF(MA((H + L + C) / 3, 15), 1);
            T_3.Name = "WD";
            T_3.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the two short pivot lines. Only the DALDARA 22 colouring reads them.
            FormulaData T_4 = MAX(T_1, T_2);
            T_4.Name = "PLmx";
            FormulaData T_5 = MIN(T_1, T_2);
            T_5.Name = "PLmn";
            SETTEXTVISIBLE(T_1, false);
            SETTEXTVISIBLE(T_2, false);
            SETTEXTVISIBLE(T_3, false);
            // One fill covers bars where DD is above DD1 and the other covers bars where it is
            // below; a bar where the two are equal gets neither fill.
            FormulaData T_6 = FILLRGN(T_1 > T_2, T_1, T_2);
            T_6.SetAttrs("Brush#5000FF00");
            FormulaData T_7 = FILLRGN(T_1 < T_2, T_1, T_2);
            T_7.SetAttrs("Brush#80008000");
            
            
            // The money-flow block starts here: typical price times volume is each bar's money
            // flow, which is given in full to either the positive side or the negative side.
            FormulaData TP = (HIGH + LOW + CLOSE) / 3;
            TP.Name = "TP";
            // LTP is the previous bar's typical price, the value against which each bar's flow is
            // signed.
            FormulaData LTP = REF(TP, 1);
            LTP.Name = "LTP";
            FormulaData MF = TP * V;
            MF.Name = "MF";
            // A typical price above the previous one counts as positive flow; an equal or lower
            // one counts as negative, so a flat bar adds to NMF.
            FormulaData PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";
            // Dividing the two n-bar averages gives the same ratio as dividing the n-bar sums,
            // since both averages use the same n. There are twenty look-backs, from 3 to 60 in
            // steps of 3, and each has its own ratio MR and index MFI.
            FormulaData X1_3 = MA(PMF, 3) / MA(NMF, 3);
            X1_3.Name = "MR1";
            // MFI maps the ratio into 0..100: 300 of positive and 100 of negative flow give a
            // ratio of 3 and an MFI of 75, and a ratio of 1 gives exactly 50.
            FormulaData X1_2_3 = 100 - 100 / (1 + X1_3);
            X1_2_3.Name = "MFI1";
            FormulaData X1_6 = MA(PMF, 6) / MA(NMF, 6);
            X1_6.Name = "MR2";
            FormulaData X1_2_6 = 100 - 100 / (1 + X1_6);
            X1_2_6.Name = "MFI2";
            FormulaData X1_9 = MA(PMF, 9) / MA(NMF, 9);
            X1_9.Name = "MR3";
            FormulaData X1_2_9 = 100 - 100 / (1 + X1_9);
            X1_2_9.Name = "MFI3";
            FormulaData X1_12 = MA(PMF, 12) / MA(NMF, 12);
            X1_12.Name = "MR4";
            FormulaData X1_2_12 = 100 - 100 / (1 + X1_12);
            X1_2_12.Name = "MFI4";
            FormulaData X1_15 = MA(PMF, 15) / MA(NMF, 15);
            X1_15.Name = "MR5";
            FormulaData X1_2_15 = 100 - 100 / (1 + X1_15);
            X1_2_15.Name = "MFI5";
            FormulaData X1_18 = MA(PMF, 18) / MA(NMF, 18);
            X1_18.Name = "MR6";
            FormulaData X1_2_18 = 100 - 100 / (1 + X1_18);
            X1_2_18.Name = "MFI6";
            FormulaData X1_21 = MA(PMF, 21) / MA(NMF, 21);
            X1_21.Name = "MR7";
            FormulaData X1_2_21 = 100 - 100 / (1 + X1_21);
            X1_2_21.Name = "MFI7";
            FormulaData X1_24 = MA(PMF, 24) / MA(NMF, 24);
            X1_24.Name = "MR8";
            FormulaData X1_2_24 = 100 - 100 / (1 + X1_24);
            X1_2_24.Name = "MFI8";
            FormulaData X1_27 = MA(PMF, 27) / MA(NMF, 27);
            X1_27.Name = "MR9";
            FormulaData X1_2_27 = 100 - 100 / (1 + X1_27);
            X1_2_27.Name = "MFI9";
            FormulaData X1_30 = MA(PMF, 30) / MA(NMF, 30);
            X1_30.Name = "MR10";
            FormulaData X1_2_30 = 100 - 100 / (1 + X1_30);
            X1_2_30.Name = "MFI10";
            FormulaData X1_33 = MA(PMF, 33) / MA(NMF, 33);
            X1_33.Name = "MR11";
            FormulaData X1_2_33 = 100 - 100 / (1 + X1_33);
            X1_2_33.Name = "MFI11";
            FormulaData X1_36 = MA(PMF, 36) / MA(NMF, 36);
            X1_36.Name = "MR12";
            FormulaData X1_2_36 = 100 - 100 / (1 + X1_36);
            X1_2_36.Name = "MFI12";
            FormulaData X1_39 = MA(PMF, 39) / MA(NMF, 39);
            X1_39.Name = "MR13";
            FormulaData X1_2_39 = 100 - 100 / (1 + X1_39);
            X1_2_39.Name = "MFI13";
            FormulaData X1_42 = MA(PMF, 42) / MA(NMF, 42);
            X1_42.Name = "MR14";
            FormulaData X1_2_42 = 100 - 100 / (1 + X1_42);
            X1_2_42.Name = "MFI14";
            FormulaData X1_45 = MA(PMF, 45) / MA(NMF, 45);
            X1_45.Name = "MR15";
            FormulaData X1_2_45 = 100 - 100 / (1 + X1_45);
            X1_2_45.Name = "MFI15";
            FormulaData X1_48 = MA(PMF, 48) / MA(NMF, 48);
            X1_48.Name = "MR16";
            FormulaData X1_2_48 = 100 - 100 / (1 + X1_48);
            X1_2_48.Name = "MFI16";
            FormulaData X1_51 = MA(PMF, 51) / MA(NMF, 51);
            X1_51.Name = "MR17";
            FormulaData X1_2_51 = 100 - 100 / (1 + X1_51);
            X1_2_51.Name = "MFI17";
            FormulaData X1_54 = MA(PMF, 54) / MA(NMF, 54);
            X1_54.Name = "MR18";
            FormulaData X1_2_54 = 100 - 100 / (1 + X1_54);
            X1_2_54.Name = "MFI18";
            FormulaData X1_57 = MA(PMF, 57) / MA(NMF, 57);
            X1_57.Name = "MR19";
            FormulaData X1_2_57 = 100 - 100 / (1 + X1_57);
            X1_2_57.Name = "MFI19";
            FormulaData X1_60 = MA(PMF, 60) / MA(NMF, 60);
            X1_60.Name = "MR20";
            FormulaData X1_2_60 = 100 - 100 / (1 + X1_60);
            X1_2_60.Name = "MFI20";
            // Each flag is 1 when its MFI is at least 50, which for a non-negative ratio means
            // that positive flow at least equals negative flow over that look-back. A1 uses the
            // 3-bar MFI and A20 the 60-bar MFI.
            FormulaData X1B_1 = IF(X1_2_3 >= 50, 1, 0);
            X1B_1.Name = "A1";
            FormulaData X1B_2 = IF(X1_2_6 >= 50, 1, 0);
            X1B_2.Name = "A2";
            FormulaData X1B_3 = IF(X1_2_9 >= 50, 1, 0);
            X1B_3.Name = "A3";
            FormulaData X1B_4 = IF(X1_2_12 >= 50, 1, 0);
            X1B_4.Name = "A4";
            FormulaData X1B_5 = IF(X1_2_15 >= 50, 1, 0);
            X1B_5.Name = "A5";
            FormulaData X1B_6 = IF(X1_2_18 >= 50, 1, 0);
            X1B_6.Name = "A6";
            FormulaData X1B_7 = IF(X1_2_21 >= 50, 1, 0);
            X1B_7.Name = "A7";
            FormulaData X1B_8 = IF(X1_2_24 >= 50, 1, 0);
            X1B_8.Name = "A8";
            FormulaData X1B_9 = IF(X1_2_27 >= 50, 1, 0);
            X1B_9.Name = "A9";
            FormulaData X1B_10 = IF(X1_2_30 >= 50, 1, 0);
            X1B_10.Name = "A10";
            FormulaData X1B_11 = IF(X1_2_33 >= 50, 1, 0);
            X1B_11.Name = "A11";
            FormulaData X1B_12 = IF(X1_2_36 >= 50, 1, 0);
            X1B_12.Name = "A12";
            FormulaData X1B_13 = IF(X1_2_39 >= 50, 1, 0);
            X1B_13.Name = "A13";
            FormulaData X1B_14 = IF(X1_2_42 >= 50, 1, 0);
            X1B_14.Name = "A14";
            FormulaData X1B_15 = IF(X1_2_45 >= 50, 1, 0);
            X1B_15.Name = "A15";
            FormulaData X1B_16 = IF(X1_2_48 >= 50, 1, 0);
            X1B_16.Name = "A16";
            FormulaData X1B_17 = IF(X1_2_51 >= 50, 1, 0);
            X1B_17.Name = "A17";
            FormulaData X1B_18 = IF(X1_2_54 >= 50, 1, 0);
            X1B_18.Name = "A18";
            FormulaData X1B_19 = IF(X1_2_57 >= 50, 1, 0);
            X1B_19.Name = "A19";
            FormulaData X1B_20 = IF(X1_2_60 >= 50, 1, 0);
            X1B_20.Name = "A20";

            // The flag count is scaled by 10, so this value ranges from 0 to 200; thirteen flags
            // set gives 130. Mode 1 compares it with the previous bar's value.
            FormulaData TotalAMIN = (X1B_1 + X1B_2 + X1B_3 + X1B_4 + X1B_5 + X1B_6 + X1B_7 + X1B_8 + X1B_9 + X1B_10 + X1B_11 + X1B_12 + X1B_13 + X1B_14 + X1B_15 + X1B_16 + X1B_17 + X1B_18 + X1B_19 + X1B_20) * 10;
            TotalAMIN.Name = "Total";
            TotalAMIN.SetAttrs("Width2,ColorBlack");
            FormulaData TotalAMIN_SMA = MA(TotalAMIN, 5);
            TotalAMIN_SMA.Name = "TotalA";
            TotalAMIN_SMA.SetAttrs("Width2,ColorRed");

            FormulaData TotalAMIN_BSL = IF(TotalAMIN > REF(TotalAMIN, 1), 1, IF(TotalAMIN < REF(TotalAMIN, 1), -1, 0));
            TotalAMIN_BSL.Name = "BSL";
            // Closeup and CloseDn split bars by the close against the prior close. An unchanged
            // close counts as up, so a bar with both closes known falls on exactly one side.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA selects the colouring rule. A value of 1 compares the flag count with the
            // previous bar. Values 2..21 read flag A(DALDARA-1), so 2 reads A1 and 21 reads A20. Any
            // other DALDARA value leaves this series NaN on every bar. This series takes bars where
            // the rule is bearish and the close is up.
            FormulaData AA_6_87 = IF(DALDARA == 1 & TotalAMIN < REF(TotalAMIN, 1) & Closeup, STOCK, IF(DALDARA == 2 & X1B_1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & X1B_2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & X1B_3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & X1B_4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & X1B_5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & X1B_6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & X1B_7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & X1B_8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & X1B_9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & X1B_10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & X1B_11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & X1B_12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & X1B_13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & X1B_14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & X1B_15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & X1B_16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & X1B_17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & X1B_18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & X1B_19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & X1B_20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA_6_87.Name = "AA1";
            AA_6_87.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // This is the same rule as AA1 for down closes; since Closeup and CloseDn cannot both
            // hold, AA1 and AA2 never draw the same bar.
            FormulaData AA_6_88 = IF(DALDARA == 1 & TotalAMIN < REF(TotalAMIN, 1) & CloseDn, STOCK, IF(DALDARA == 2 & X1B_1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & X1B_2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & X1B_3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & X1B_4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & X1B_5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & X1B_6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & X1B_7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & X1B_8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & X1B_9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & X1B_10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & X1B_11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & X1B_12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & X1B_13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & X1B_14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & X1B_15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & X1B_16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & X1B_17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & X1B_18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & X1B_19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & X1B_20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA_6_88.Name = "AA2";
            AA_6_88.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The bullish counterpart. With DALDARA 1, an unchanged count falls here, not in AA1/AA2,
            // because the test is >=.
            FormulaData AA_6_89 = IF(DALDARA == 1 & TotalAMIN >= REF(TotalAMIN, 1) & Closeup, STOCK, IF(DALDARA == 2 & X1B_1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & X1B_2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & X1B_3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & X1B_4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & X1B_5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & X1B_6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & X1B_7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & X1B_8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & X1B_9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & X1B_10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & X1B_11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & X1B_12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & X1B_13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & X1B_14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & X1B_15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & X1B_16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & X1B_17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & X1B_18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & X1B_19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & X1B_20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA_6_89.Name = "AA3";
            AA_6_89.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // This series takes a bullish rule with a down close. For DALDARA 1 to 21 and known
            // values, each bar lands in exactly one of AA1..AA4, because the rule is either
            // bearish or bullish and the close is either up or down.
            FormulaData AA_6_90 = IF(DALDARA == 1 & TotalAMIN >= REF(TotalAMIN, 1) & CloseDn, STOCK, IF(DALDARA == 2 & X1B_1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & X1B_2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & X1B_3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & X1B_4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & X1B_5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & X1B_6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & X1B_7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & X1B_8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & X1B_9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & X1B_10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & X1B_11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & X1B_12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & X1B_13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & X1B_14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & X1B_15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & X1B_16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & X1B_17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & X1B_18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & X1B_19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & X1B_20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA_6_90.Name = "AA4";
            AA_6_90.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by the close against the pivot zone between PLmn and PLmx. Below the
            // zone is red, at or above PLmx is blue, and strictly inside is gold.
            FormulaData AA_6_91 = IF(DALDARA == 22 & CLOSE < T_5 & Closeup, STOCK, double.NaN);
            AA_6_91.Name = "AA5";
            AA_6_91.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // This is the down-close twin of AA5; each zone uses one pair of series split by
            // Closeup and CloseDn, in the same way as the money-flow modes.
            FormulaData AA_6_92 = IF(DALDARA == 22 & CLOSE < T_5 & CloseDn, STOCK, double.NaN);
            AA_6_92.Name = "AA6";
            AA_6_92.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // A close equal to PLmx counts as blue because the test is >=. When DD equals DD1,
            // PLmn and PLmx coincide, the gold case can never hold, and a close on the line is
            // blue.
            FormulaData AA_6_93 = IF(DALDARA == 22 & CLOSE >= T_4 & Closeup, STOCK, double.NaN);
            AA_6_93.Name = "AA7";
            AA_6_93.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA_6_94 = IF(DALDARA == 22 & CLOSE >= T_4 & CloseDn, STOCK, double.NaN);
            AA_6_94.Name = "AA8";
            AA_6_94.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA_6_95 = IF(DALDARA == 22 & CLOSE > T_5 & CLOSE < T_4 & Closeup, STOCK, double.NaN);
            AA_6_95.Name = "AA9";
            AA_6_95.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA_6_96 = IF(DALDARA == 22 & CLOSE > T_5 & CLOSE < T_4 & CloseDn, STOCK, double.NaN);
            AA_6_96.Name = "AA10";
            AA_6_96.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same three-way split, but against MnTK/MxTK, the Tenkan/Kijun
            // zone, instead of the pivot lines.
            FormulaData AA_6_97 = IF(DALDARA == 23 & CLOSE < LT_6 & Closeup, STOCK, double.NaN);
            AA_6_97.Name = "AA11";
            AA_6_97.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA_6_98 = IF(DALDARA == 23 & CLOSE < LT_6 & CloseDn, STOCK, double.NaN);
            AA_6_98.Name = "AA12";
            AA_6_98.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When Tenkan equals Kijun the zone shrinks to one line, so a close on it is blue and
            // both gold series stay empty.
            FormulaData AA_6_99 = IF(DALDARA == 23 & CLOSE >= LT_7 & Closeup, STOCK, double.NaN);
            AA_6_99.Name = "AA13";
            AA_6_99.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA_6_100 = IF(DALDARA == 23 & CLOSE >= LT_7 & CloseDn, STOCK, double.NaN);
            AA_6_100.Name = "AA14";
            AA_6_100.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA_6_101 = IF(DALDARA == 23 & CLOSE > LT_6 & CLOSE < LT_7 & Closeup, STOCK, double.NaN);
            AA_6_101.Name = "AA15";
            AA_6_101.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA_6_102 = IF(DALDARA == 23 & CLOSE > LT_6 & CLOSE < LT_7 & CloseDn, STOCK, double.NaN);
            AA_6_102.Name = "AA16";
            AA_6_102.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            SETTEXTVISIBLE(AA_6_87, false);
            SETTEXTVISIBLE(AA_6_88, false);
            SETTEXTVISIBLE(AA_6_89, false);
            SETTEXTVISIBLE(AA_6_90, false);
            SETTEXTVISIBLE(AA_6_91, false);
            SETTEXTVISIBLE(AA_6_92, false);
            SETTEXTVISIBLE(AA_6_93, false);
            SETTEXTVISIBLE(AA_6_94, false);
            SETTEXTVISIBLE(AA_6_95, false);
            SETTEXTVISIBLE(AA_6_96, false);
            SETTEXTVISIBLE(AA_6_97, false);
            SETTEXTVISIBLE(AA_6_98, false);
            SETTEXTVISIBLE(AA_6_99, false);
            SETTEXTVISIBLE(AA_6_100, false);
            SETTEXTVISIBLE(AA_6_101, false);
            SETTEXTVISIBLE(AA_6_102, false);

            // The package holds 39 series: the five bands, Val1..Val7 and their six fills, DD, DD1
            // and WD, the two DD/DD1 fills, and the sixteen colour series. Tenkan, Kijun, the rank
            // score and the MFIs reach the chart only through these.
            return new FormulaPackage(new[]{Q_Poly,Z_Poly1,B_Poly,Z_2_Poly,B_2_Poly,X_Q, X_R, X_S, X_T, X_U, X_V, X_W, X_X, X_Y, X_Z, X_AA, X_AB, X_AC, T_1, T_2, T_3, T_6, T_7, AA_6_87, AA_6_88, AA_6_89, AA_6_90, AA_6_91, AA_6_92, AA_6_93, AA_6_94, AA_6_95, AA_6_96, AA_6_97, AA_6_98, AA_6_99, AA_6_100, AA_6_101, AA_6_102}, "");
        }
    }
}
