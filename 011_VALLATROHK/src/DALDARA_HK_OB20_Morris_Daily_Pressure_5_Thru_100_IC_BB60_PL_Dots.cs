/*
 * Computes a price-chart overlay from bar data and returns it as one package of series. It draws a
 * moving-average band with two standard-deviation widths, Ichimoku-style Tenkan, Kijun, Chikou and
 * Senkou lines with shaded regions between them, and a pair of short lagged averages with their
 * own shading. It also builds a set of bar-colour series, and the DALDARA parameter picks which of
 * them can draw. The constructor registers the parameters, and Run reads their field values while
 * it builds each series. Later steps depend on earlier ones: the pressure flags, PLmn/PLmx and
 * MNTK/MXTK feed only the coloured-bar series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Morris_Daily_Pressure_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Parameter values used by Run. BBN is the band length, P1 and P2 are the inner and outer
        /// band widths in standard deviations, TENKANPERIOD and KIJUNPERIOD are look-back lengths,
        /// CHIKOU_PLT switches the Chikou line, and DALDARA selects the bar-colour mode.
        /// </summary>
        public double BBN; public double P1; public double P2; public double TENKANPERIOD; public double KIJUNPERIOD; public double CHIKOU_PLT; public double DALDARA;
        public DALDARA_HK_OB20_Morris_Daily_Pressure_5_Thru_100_IC_BB60_PL_Dots()
        {
            // Each value is passed as a string, and the first value always lies between the next
            // two (BBN 60 within 10 to 100), which fits a default followed by its bounds.
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // Run tests only whether this equals 0. Zero blanks the Chikou line with NaN, and any
            // other value plots it.
            AddParam("Chikou_Plt", "0", "0", "1");
            // The range 0 to 23 covers every mode the bar-colour series test. Mode 1 uses Total,
            // modes 2 to 21 use single flags, 22 uses the DD band and 23 uses the Tenkan/Kijun
            // band. At 0 every coloured-bar series is NaN.
            AddParam("DALDARA", "2", "0", "23");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is computed, and every expression below is
            // built from bar data.
            DataProvider = DP;
            FormulaData MID, HL, LL, HL2, LL2, TENKAN, KIJUN, SENKOUA, SENKOUB, CHIKOU, MNTK, MXTK, BLTK, BRTK, MNSAB, MXSAB, BLSAB, BRSAB, TENKAN_AREA1, TENKAN_AREA2, SENKOU_AREA1, SENKOU_AREA2, TENKAN_KIJUN_AREA1, TENKAN_KIJUN_AREA2, DD, DD1, WD, PLmx, PLmn, PL_AREA1, PL_AREA2, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18, A19, A20, Total, TotalA, Closeup, CloseDn, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16;
            // The midline is a BBN-bar average of the typical price (H+L+C)/3, shifted one bar by
            // REF(...,1). With BBN 60, the value at bar t averages bars t-60 to t-1, so the
            // current bar never moves its own midline.
            MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The bands are offset from MID by a multiple of the population standard deviation
            // (STDP) of the close over BBN bars. Example: MID 100, STDP 2, P1 1, P2 2 gives HL
            // 102, LL 98, HL2 104 and LL2 96.
            HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // Example: a 9-bar high of 110 and low of 100 gives 105. Kijun applies the same
            // formula over KIJUNPERIOD.
            TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            // The negative offset makes REF read the close KIJUNPERIOD bars later, so each bar
            // shows a close from 26 bars ahead by default.
            CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // MNTK and MXTK hold the lower and upper of Tenkan and Kijun on each bar. They bound
            // the Tenkan fills and the mode-23 tests.
            MNTK = MIN(TENKAN, KIJUN);
            MNTK.Name = "MnTK";
            MXTK = MAX(TENKAN, KIJUN);
            MXTK.Name = "MxTK";
            BLTK = (TENKAN >= KIJUN);
            BLTK.Name = "BLTK";
            BRTK = (TENKAN < KIJUN);
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun. The positive offset means each bar shows the
            // value from KIJUNPERIOD bars earlier.
            SENKOUA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SENKOUA.Name = "SenkouA";
            SENKOUA.SetAttrs("colorBlue");
            // SenkouB is the high/low midpoint over twice KIJUNPERIOD (52 bars by default), lagged
            // by the same KIJUNPERIOD as SenkouA so the two lines line up.
            SENKOUB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SENKOUB.Name = "SenkouB";
            SENKOUB.SetAttrs("Colorred");
            // MNSAB and MXSAB are the bottom and top of the Senkou cloud on each bar, whichever
            // line is higher.
            MNSAB = MIN(SENKOUA, SENKOUB);
            MNSAB.Name = "MnSAB";
            MXSAB = MAX(SENKOUA, SENKOUB);
            MXSAB.Name = "MxSAB";
            BLSAB = (SENKOUA >= SENKOUB);
            BLSAB.Name = "BLSAB";
            BRSAB = (SENKOUA < SENKOUB);
            BRSAB.Name = "BRSAB";
            // FILLRGN shades between its two series on the bars where the condition holds. AREA1
            // fills only where both Tenkan and Kijun sit above the whole cloud, from the lower of
            // the two down to the cloud top. AREA2 is the mirror case, below the cloud bottom.
            TENKAN_AREA1 = FILLRGN((MNTK > MXSAB), MNTK, MXSAB);
            TENKAN_AREA1.SetAttrs("Brush#307FFF00");
            TENKAN_AREA2 = FILLRGN((MXTK < MNSAB), MXTK, MNSAB);
            TENKAN_AREA2.SetAttrs("Brush#30F4A460");
            // The cloud fill is split by which Senkou line is higher so each side gets its own
            // brush. On bars where the two are equal, both conditions are false and neither area
            // shades.
            SENKOU_AREA1 = FILLRGN((SENKOUA > SENKOUB), SENKOUA, SENKOUB);
            SENKOU_AREA1.SetAttrs("Brush#300000FF");
            SENKOU_AREA2 = FILLRGN((SENKOUB > SENKOUA), SENKOUA, SENKOUB);
            SENKOU_AREA2.SetAttrs("Brush#30FF0000");
            // The same two-way split as the cloud, applied to the gap between Tenkan and Kijun.
            TENKAN_KIJUN_AREA1 = FILLRGN((TENKAN > KIJUN), TENKAN, KIJUN);
            TENKAN_KIJUN_AREA1.SetAttrs("Brush#3500FFFF");
            TENKAN_KIJUN_AREA2 = FILLRGN((KIJUN > TENKAN), TENKAN, KIJUN);
            TENKAN_KIJUN_AREA2.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHIKOU, false);
            SETTEXTVISIBLE(SENKOUA, false);
            SETTEXTVISIBLE(SENKOUB, false);
            // DD is a 3-bar average of the typical price, lagged one bar, and DD1 is DD one bar
            // earlier still. Example: typical prices 10, 11 and 12 on bars t-3 to t-1 give DD 11
            // at bar t.
            DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is drawn as a slower 15-bar version of DD, but nothing else here reads it.
            WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the band between DD and its previous value. Mode 22 classifies
            // the close against them.
            PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Shading takes DD's colour when DD rose from DD1 and the other brush when it fell. A
            // flat DD shades nothing.
            PL_AREA1 = FILLRGN((DD > DD1), DD, DD1);
            PL_AREA1.SetAttrs("Brush#5000FF00");
            PL_AREA2 = FILLRGN((DD < DD1), DD, DD1);
            PL_AREA2.SetAttrs("Brush#80008000");
            // Each bar's pressure ratio averages how far the close is above the low and how far
            // the open is below the high, both as fractions of the range. It lies between 0 and 1
            // when open and close are within the range. Example: H 12, L 10, O 10.5, C 11.5 gives
            // (1.5+1.5)/4 = 0.75. A zero-range bar gets 0.5 to avoid dividing by zero. A1 is 1
            // when the 5-bar EMA of the ratio, scaled by 100, is at least 50.
            A1 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 5) * 100 >= 50, 1, 0);
            A1.Name = "A1";
            // A2 to A20 repeat the A1 formula with EMA lengths rising by 5, from 10 to 100. Longer
            // lengths react more slowly, so a brief change in pressure flips the short flags
            // first.
            A2 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 10) * 100 >= 50, 1, 0);
            A2.Name = "A2";
            A3 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 15) * 100 >= 50, 1, 0);
            A3.Name = "A3";
            A4 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 20) * 100 >= 50, 1, 0);
            A4.Name = "A4";
            A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 25) * 100 >= 50, 1, 0);
            A5.Name = "A5";
            A6 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 30) * 100 >= 50, 1, 0);
            A6.Name = "A6";
            A7 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 35) * 100 >= 50, 1, 0);
            A7.Name = "A7";
            A8 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 40) * 100 >= 50, 1, 0);
            A8.Name = "A8";
            A9 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 45) * 100 >= 50, 1, 0);
            A9.Name = "A9";
            A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 50) * 100 >= 50, 1, 0);
            A10.Name = "A10";
            A11 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 55) * 100 >= 50, 1, 0);
            A11.Name = "A11";
            A12 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 60) * 100 >= 50, 1, 0);
            A12.Name = "A12";
            A13 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 65) * 100 >= 50, 1, 0);
            A13.Name = "A13";
            A14 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 70) * 100 >= 50, 1, 0);
            A14.Name = "A14";
            A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 75) * 100 >= 50, 1, 0);
            A15.Name = "A15";
            A16 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 80) * 100 >= 50, 1, 0);
            A16.Name = "A16";
            A17 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 85) * 100 >= 50, 1, 0);
            A17.Name = "A17";
            A18 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 90) * 100 >= 50, 1, 0);
            A18.Name = "A18";
            A19 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 95) * 100 >= 50, 1, 0);
            A19.Name = "A19";
            A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 100) * 100 >= 50, 1, 0);
            A20.Name = "A20";
            // Total counts how many of the twenty EMA lengths show pressure at or above 50, so it
            // ranges from 0 to 20. DALDARA mode 1 colours a bar as weak whenever this count falls from
            // the previous bar.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn compare each close with the previous one. An unchanged close
            // counts as up, so a 100 close after a 100 close sets Closeup.
            Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Only one DALDARA mode is active at a time. Mode 1 compares Total with the previous bar.
            // Modes 2 to 21 each test a single pressure flag, A(DALDARA−1), so DALDARA 2 uses A1 (the
            // 5-period EMA) and DALDARA 21 uses A20 (the 100-period EMA). For DALDARA 0, 22 or 23 every
            // branch falls through to NaN, so AA1 to AA4 draw nothing and the AA5 to AA16 series
            // take over. AA1 to AA4 split the bars by two tests: whether pressure is weak or
            // strong, and whether the close is up or down. Because Closeup and CloseDn are
            // complements, a bar lands in exactly one of the four.
            AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Each attribute string pairs a brush with a colour. The up-close series use a white
            // brush, and the down-close series use a brush matching their colour. The fill
            // therefore shows close direction, and the colour shows the pressure state.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same mode chain as AA1, with the close-direction test swapped to CloseDn.
            AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 carry the opposite pressure test to AA1 and AA2. Mode 1 needs Total at
            // or above the previous bar, and modes 2 to 21 need the chosen flag equal to 1.
            AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 places the close against the DD band: below PLmn is red, at or above PLmx is
            // blue, and strictly inside is gold. Example: DD 101 and DD1 99 give a band of 99 to
            // 101. A down close at 98 fills red in AA6, and an up close at 100 draws in AA9.
            AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA9 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA10 = IF(DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same three-zone test to the band between Tenkan and Kijun, using
            // MNTK and MXTK in place of PLmn and PLmx.
            AA11 = IF(DALDARA == 23 & CLOSE < MNTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            AA12 = IF(DALDARA == 23 & CLOSE < MNTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            AA13 = IF(DALDARA == 23 & CLOSE >= MXTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            AA14 = IF(DALDARA == 23 & CLOSE >= MXTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            AA15 = IF(DALDARA == 23 & CLOSE > MNTK & CLOSE < MXTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            AA16 = IF(DALDARA == 23 & CLOSE > MNTK & CLOSE < MXTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text display is switched off for every coloured-bar series, as it was for the line
            // series above.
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
            // Only the series listed here go into the package. The pressure flags, Total,
            // PLmn/PLmx and MNTK/MXTK are left out, so they shape the bar colours without being
            // returned themselves.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, TENKAN, KIJUN, CHIKOU, SENKOUA, SENKOUB, TENKAN_AREA1, TENKAN_AREA2, SENKOU_AREA1, SENKOU_AREA2, TENKAN_KIJUN_AREA1, TENKAN_KIJUN_AREA2, DD, DD1, WD, PL_AREA1, PL_AREA2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// The name returned here is the short name "Clouds", not the class name.
        /// </summary>
        public override string LongName
        {
            get {return "Clouds";}
        }

        public override string Description
        {
            get {return "";}
        }
    }
}
