/*
 * Draws a chart overlay from price data. It has volatility bands around a twice-smoothed typical
 * price, an Ichimoku-style cloud with shaded regions, short pivot averages, and sixteen bar series
 * that recolour price bars. Run first assigns the data provider, then builds every series in order
 * from H, L, C and named sub-formulas, and returns the plotted ones in a single package. The
 * parameter fields are read throughout Run. DALDARA decides which colouring rule fills the bar
 * series: a 0-to-100 agreement score over twenty Aroon periods, one Aroon period, the close
 * against the DD pivot pair, or the close against Tenkan and Kijun.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these fields directly. BBN is MID's averaging length, TENKANPERIOD and
        /// KIJUNPERIOD drive every cloud line, CHIKOU_PLT switches Chikou on when non-zero, and
        /// DALDARA picks the bar-colouring rule.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        /// <summary>
        /// Registers seven parameters, each with a name and three numeric strings. Read as default,
        /// minimum and maximum, they make DALDARA default to 2, the single Aroon(4) test, and keep
        /// Chikou off by default.
        /// </summary>
        public DALDARA_HK_OB20_Aroon_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("P1", "1", ".8", "3", "", FormulaParamType.DEFAULT);
            this.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DEFAULT);
            this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
            this.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DEFAULT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any H, L, C, moving-average or FML call below, so every series in this
            // pass is drawn from this provider.
            this.DataProvider = DP;
            // REF(..., 1) shifts the BBN-bar typical-price average back one bar, so a bar's MID
            // never includes its own prices.
            FormulaData MID = REF(MA((H + L + C) / 3d, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, whatever BBN is, so the band centre
            // lags price by both averages plus one bar.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";
            // TR is a 60-bar average of the 10-bar ATR. Each band sits a fixed multiple of TR away
            // from Base, so the bands widen and narrow with smoothed volatility.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // With Base 100 and TR 2, UB4 is 113.7, UB3 108.5, UB2 105.236 and UB1 103.236. LB1 to
            // LB4 mirror these below 100, at 96.764, 94.764, 91.5 and 86.3.
            FormulaData ub4 = Base + 6.85 * TR;
            ub4.Name = "UB4";
            ub4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(ub4, false);
            FormulaData ub3 = Base + 4.25 * TR;
            ub3.Name = "UB3";
            ub3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(ub3, false);
            FormulaData ub2 = Base + 2.618 * TR;
            ub2.Name = "UB2";
            ub2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(ub2, false);
            FormulaData ub1 = Base + 1.618 * TR;
            ub1.Name = "UB1";
            ub1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(ub1, false);
            // Cen gets its own name and attributes so it can be drawn as the thick blue centre
            // line among the returned bands.
            FormulaData cen = Base.Clone();
            cen.Name = "Cen";
            cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(cen, false);
            FormulaData lb1 = Base - 1.618 * TR;
            lb1.Name = "LB1";
            lb1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(lb1, false);
            FormulaData lb2 = Base - 2.618 * TR;
            lb2.Name = "LB2";
            lb2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(lb2, false);
            FormulaData lb3 = Base - 4.25 * TR;
            lb3.Name = "LB3";
            lb3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(lb3, false);
            FormulaData lb4 = Base - 6.85 * TR;
            lb4.Name = "LB4";
            lb4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(lb4, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // For example, a high of 110 and a low of 100 give 105. Kijun is the same over
            // KIJUNPERIOD.
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // With CHIKOU_PLT at 0 the whole series is NaN, so nothing is drawn. Otherwise the
            // negative offset moves REF the opposite way from the one-bar lags above, pairing each
            // bar with the close KIJUNPERIOD bars away.
            FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. The long and short cloud
            // fills and the DALDARA 23 bar tests use them.
            FormulaData mntk = MIN(tenkan, kijun);
            mntk.Name = "MnTK";
            FormulaData mxtk = MAX(tenkan, kijun);
            mxtk.Name = "MxTK";
            FormulaData bltk = (tenkan >= kijun);
            bltk.Name = "BLTK";
            FormulaData brtk = (tenkan < kijun);
            brtk.Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint taken KIJUNPERIOD bars back, so at the default
            // 26 each bar shows the value from 26 bars earlier.
            FormulaData senkouA = REF((tenkan + kijun) / 2d, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // SenkouB uses a window of twice KIJUNPERIOD (52 at the default) and then takes it
            // KIJUNPERIOD bars back, like SenkouA.
            FormulaData senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            FormulaData mnSab = MIN(senkouA, senkouB);
            mnSab.Name = "MnSAB";
            FormulaData mxSab = MAX(senkouA, senkouB);
            mxSab.Name = "MxSAB";
            FormulaData blSab = (senkouA >= senkouB);
            blSab.Name = "BLSAB";
            FormulaData brSab = (senkouA < senkouB);
            brSab.Name = "BRSAB";
            // The long fill shades only when the lower of Tenkan/Kijun clears the top of the
            // Senkou span, meaning both lines are above the cloud. The short fill is the mirror,
            // with both lines below the cloud's bottom.
            FormulaData cloudLongFill = FILLRGN(mntk > mxSab, mntk, mxSab);
            cloudLongFill.SetAttrs("Brush#307FFF00");
            FormulaData cloudShortFill = FILLRGN(mxtk < mnSab, mxtk, mnSab);
            cloudShortFill.SetAttrs("Brush#30F4A460");
            // Each pair of fills uses strict comparisons, so on bars where the two lines are equal
            // neither fill of the pair is drawn.
            FormulaData kumoBullFill = FILLRGN(senkouA > senkouB, senkouA, senkouB);
            kumoBullFill.SetAttrs("Brush#300000FF");
            FormulaData kumoBearFill = FILLRGN(senkouB > senkouA, senkouA, senkouB);
            kumoBearFill.SetAttrs("Brush#30FF0000");
            FormulaData tenkanBullFill = FILLRGN(tenkan > kijun, tenkan, kijun);
            tenkanBullFill.SetAttrs("Brush#3500FFFF");
            FormulaData kijunBearFill = FILLRGN(kijun > tenkan, tenkan, kijun);
            kijunBearFill.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(senkouA, false);
            SETTEXTVISIBLE(senkouB, false);
            // DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one more bar.
            // PLmx and PLmn bound the band between them that DALDARA 22 tests against.
            FormulaData dd = REF(MA((H + L + C) / 3d, 3), 1);
            dd.Name = "DD";
            dd.SetAttrs("Width2,ColorDarkGreen");
            FormulaData dd1 = REF(dd, 1);
            dd1.Name = "DD1";
            dd1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar typical-price average lagged one bar, built the same way as DD but
            // slower.
            FormulaData wd = REF(MA((H + L + C) / 3d, 15), 1);
            wd.Name = "WD";
            wd.SetAttrs("Width3,ColorRed");
            FormulaData plmx = MAX(dd, dd1);
            plmx.Name = "PLmx";
            FormulaData plmn = MIN(dd, dd1);
            plmn.Name = "PLmn";
            SETTEXTVISIBLE(dd, false);
            SETTEXTVISIBLE(dd1, false);
            SETTEXTVISIBLE(wd, false);
            // Bull shades between DD and DD1 when DD is above, and bear when it is below. When the
            // two are equal nothing is shaded.
            FormulaData bull = FILLRGN(dd > dd1, dd, dd1);
            bull.SetAttrs("Brush#5000FF00");
            FormulaData bear = FILLRGN(dd < dd1, dd, dd1);
            bear.SetAttrs("Brush#80008000");
            // Each flag is 1 when the named Aroon sub-formula's UP line is at or above its DOWN
            // line, and 0 otherwise, so a tie counts as 1. A1 to A20 read periods 4 to 80 in steps
            // of 4.
            FormulaData a1 = IF((FML("Aroon(4)[UP]") - FML("Aroon(4)[DOWN]")) >= 0, 1, 0);
            a1.Name = "A1";
            FormulaData a2 = IF((FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]")) >= 0, 1, 0);
            a2.Name = "A2";
            FormulaData a3 = IF((FML("Aroon(12)[UP]") - FML("Aroon(12)[DOWN]")) >= 0, 1, 0);
            a3.Name = "A3";
            FormulaData a4 = IF((FML("Aroon(16)[UP]") - FML("Aroon(16)[DOWN]")) >= 0, 1, 0);
            a4.Name = "A4";
            FormulaData a5 = IF((FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]")) >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a6 = IF((FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]")) >= 0, 1, 0);
            a6.Name = "A6";
            FormulaData a7 = IF((FML("Aroon(28)[UP]") - FML("Aroon(28)[DOWN]")) >= 0, 1, 0);
            a7.Name = "A7";
            FormulaData a8 = IF((FML("Aroon(32)[UP]") - FML("Aroon(32)[DOWN]")) >= 0, 1, 0);
            a8.Name = "A8";
            FormulaData a9 = IF((FML("Aroon(36)[UP]") - FML("Aroon(36)[DOWN]")) >= 0, 1, 0);
            a9.Name = "A9";
            FormulaData a10 = IF((FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]")) >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a11 = IF((FML("Aroon(44)[UP]") - FML("Aroon(44)[DOWN]")) >= 0, 1, 0);
            a11.Name = "A11";
            FormulaData a12 = IF((FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]")) >= 0, 1, 0);
            a12.Name = "A12";
            FormulaData a13 = IF((FML("Aroon(52)[UP]") - FML("Aroon(52)[DOWN]")) >= 0, 1, 0);
            a13.Name = "A13";
            FormulaData a14 = IF((FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]")) >= 0, 1, 0);
            a14.Name = "A14";
            FormulaData a15 = IF((FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]")) >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a16 = IF((FML("Aroon(64)[UP]") - FML("Aroon(64)[DOWN]")) >= 0, 1, 0);
            a16.Name = "A16";
            FormulaData a17 = IF((FML("Aroon(68)[UP]") - FML("Aroon(68)[DOWN]")) >= 0, 1, 0);
            a17.Name = "A17";
            FormulaData a18 = IF((FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]")) >= 0, 1, 0);
            a18.Name = "A18";
            FormulaData a19 = IF((FML("Aroon(76)[UP]") - FML("Aroon(76)[DOWN]")) >= 0, 1, 0);
            a19.Name = "A19";
            FormulaData a20 = IF((FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]")) >= 0, 1, 0);
            a20.Name = "A20";
            // Each flag that reads 1 adds 5, so Total runs from 0 to 100. For example, 13 of the
            // 20 periods at 1 give 65.
            FormulaData total = (a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20) * 5;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            FormulaData totala = MA(total, 5);
            totala.Name = "TotalA";
            totala.SetAttrs("Width2,ColorRed");
            FormulaData bsl = IF(total > REF(total, 1), 1, IF(total < REF(total, 1), -1, 0));
            bsl.Name = "BSL";
            // Closeup uses >=, so a bar whose close equals the prior close counts as up. CloseDn
            // is the strict complement.
            FormulaData closeup = (CLOSE >= REF(CLOSE, 1));
            closeup.Name = "Closeup";
            FormulaData closeDn = (CLOSE < REF(CLOSE, 1));
            closeDn.Name = "CloseDn";
            // DALDARA selects the bar-colouring rule. 1 compares Total with the prior bar, and 2 to 21
            // test a1 to a20, so DALDARA k reads the Aroon period 4·(k-1). 22 uses the DD pivots, 23
            // uses Tenkan/Kijun, and any other value, including the default range's 0, leaves all
            // sixteen bar series NaN.
            FormulaData aa1 = IF((DALDARA == 1) & total < REF(total, 1) & closeup, STOCK,
                IF((DALDARA == 2) & a1 == 0 & closeup, STOCK,
                IF((DALDARA == 3) & a2 == 0 & closeup, STOCK,
                IF((DALDARA == 4) & a3 == 0 & closeup, STOCK,
                IF((DALDARA == 5) & a4 == 0 & closeup, STOCK,
                IF((DALDARA == 6) & a5 == 0 & closeup, STOCK,
                IF((DALDARA == 7) & a6 == 0 & closeup, STOCK,
                IF((DALDARA == 8) & a7 == 0 & closeup, STOCK,
                IF((DALDARA == 9) & a8 == 0 & closeup, STOCK,
                IF((DALDARA == 10) & a9 == 0 & closeup, STOCK,
                IF((DALDARA == 11) & a10 == 0 & closeup, STOCK,
                IF((DALDARA == 12) & a11 == 0 & closeup, STOCK,
                IF((DALDARA == 13) & a12 == 0 & closeup, STOCK,
                IF((DALDARA == 14) & a13 == 0 & closeup, STOCK,
                IF((DALDARA == 15) & a14 == 0 & closeup, STOCK,
                IF((DALDARA == 16) & a15 == 0 & closeup, STOCK,
                IF((DALDARA == 17) & a16 == 0 & closeup, STOCK,
                IF((DALDARA == 18) & a17 == 0 & closeup, STOCK,
                IF((DALDARA == 19) & a18 == 0 & closeup, STOCK,
                IF((DALDARA == 20) & a19 == 0 & closeup, STOCK,
                IF((DALDARA == 21) & a20 == 0 & closeup, STOCK,
                double.NaN)))))))))))))))))))));
            // AA1 takes the bar price where the chosen test reads falling (Total lower than the
            // prior bar, or the chosen flag at 0) while the close is up. With DALDARA outside 1 to
            // 21 every branch fails and the series is NaN.
            aa1.Name = "AA1";
            // A white fill with a dark-red outline marks a falling reading on an up close. AA2
            // uses a solid dark-red fill for a falling reading on a down close.
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData aa2 = IF((DALDARA == 1) & total < REF(total, 1) & closeDn, STOCK,
                IF((DALDARA == 2) & a1 == 0 & closeDn, STOCK,
                IF((DALDARA == 3) & a2 == 0 & closeDn, STOCK,
                IF((DALDARA == 4) & a3 == 0 & closeDn, STOCK,
                IF((DALDARA == 5) & a4 == 0 & closeDn, STOCK,
                IF((DALDARA == 6) & a5 == 0 & closeDn, STOCK,
                IF((DALDARA == 7) & a6 == 0 & closeDn, STOCK,
                IF((DALDARA == 8) & a7 == 0 & closeDn, STOCK,
                IF((DALDARA == 9) & a8 == 0 & closeDn, STOCK,
                IF((DALDARA == 10) & a9 == 0 & closeDn, STOCK,
                IF((DALDARA == 11) & a10 == 0 & closeDn, STOCK,
                IF((DALDARA == 12) & a11 == 0 & closeDn, STOCK,
                IF((DALDARA == 13) & a12 == 0 & closeDn, STOCK,
                IF((DALDARA == 14) & a13 == 0 & closeDn, STOCK,
                IF((DALDARA == 15) & a14 == 0 & closeDn, STOCK,
                IF((DALDARA == 16) & a15 == 0 & closeDn, STOCK,
                IF((DALDARA == 17) & a16 == 0 & closeDn, STOCK,
                IF((DALDARA == 18) & a17 == 0 & closeDn, STOCK,
                IF((DALDARA == 19) & a18 == 0 & closeDn, STOCK,
                IF((DALDARA == 20) & a19 == 0 & closeDn, STOCK,
                IF((DALDARA == 21) & a20 == 0 & closeDn, STOCK,
                double.NaN)))))))))))))))))))));
            // Because each flag is built only as 1 or 0, and Closeup and CloseDn are complements,
            // AA1 to AA4 between them cover every bar whose inputs are defined under DALDARA 1 to
            // 21, each bar in only one of them.
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This is the rising counterpart. For DALDARA 1 an unchanged Total counts as rising,
            // because the test is >=.
            FormulaData aa3 = IF((DALDARA == 1) & total >= REF(total, 1) & closeup, STOCK,
                IF((DALDARA == 2) & a1 == 1 & closeup, STOCK,
                IF((DALDARA == 3) & a2 == 1 & closeup, STOCK,
                IF((DALDARA == 4) & a3 == 1 & closeup, STOCK,
                IF((DALDARA == 5) & a4 == 1 & closeup, STOCK,
                IF((DALDARA == 6) & a5 == 1 & closeup, STOCK,
                IF((DALDARA == 7) & a6 == 1 & closeup, STOCK,
                IF((DALDARA == 8) & a7 == 1 & closeup, STOCK,
                IF((DALDARA == 9) & a8 == 1 & closeup, STOCK,
                IF((DALDARA == 10) & a9 == 1 & closeup, STOCK,
                IF((DALDARA == 11) & a10 == 1 & closeup, STOCK,
                IF((DALDARA == 12) & a11 == 1 & closeup, STOCK,
                IF((DALDARA == 13) & a12 == 1 & closeup, STOCK,
                IF((DALDARA == 14) & a13 == 1 & closeup, STOCK,
                IF((DALDARA == 15) & a14 == 1 & closeup, STOCK,
                IF((DALDARA == 16) & a15 == 1 & closeup, STOCK,
                IF((DALDARA == 17) & a16 == 1 & closeup, STOCK,
                IF((DALDARA == 18) & a17 == 1 & closeup, STOCK,
                IF((DALDARA == 19) & a18 == 1 & closeup, STOCK,
                IF((DALDARA == 20) & a19 == 1 & closeup, STOCK,
                IF((DALDARA == 21) & a20 == 1 & closeup, STOCK,
                double.NaN)))))))))))))))))))));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA4 is the down-close partner of AA3. It gets a solid blue fill, where AA3 has a
            // white fill with a blue outline.
            FormulaData aa4 = IF((DALDARA == 1) & total >= REF(total, 1) & closeDn, STOCK,
                IF((DALDARA == 2) & a1 == 1 & closeDn, STOCK,
                IF((DALDARA == 3) & a2 == 1 & closeDn, STOCK,
                IF((DALDARA == 4) & a3 == 1 & closeDn, STOCK,
                IF((DALDARA == 5) & a4 == 1 & closeDn, STOCK,
                IF((DALDARA == 6) & a5 == 1 & closeDn, STOCK,
                IF((DALDARA == 7) & a6 == 1 & closeDn, STOCK,
                IF((DALDARA == 8) & a7 == 1 & closeDn, STOCK,
                IF((DALDARA == 9) & a8 == 1 & closeDn, STOCK,
                IF((DALDARA == 10) & a9 == 1 & closeDn, STOCK,
                IF((DALDARA == 11) & a10 == 1 & closeDn, STOCK,
                IF((DALDARA == 12) & a11 == 1 & closeDn, STOCK,
                IF((DALDARA == 13) & a12 == 1 & closeDn, STOCK,
                IF((DALDARA == 14) & a13 == 1 & closeDn, STOCK,
                IF((DALDARA == 15) & a14 == 1 & closeDn, STOCK,
                IF((DALDARA == 16) & a15 == 1 & closeDn, STOCK,
                IF((DALDARA == 17) & a16 == 1 & closeDn, STOCK,
                IF((DALDARA == 18) & a17 == 1 & closeDn, STOCK,
                IF((DALDARA == 19) & a18 == 1 & closeDn, STOCK,
                IF((DALDARA == 20) & a19 == 1 & closeDn, STOCK,
                IF((DALDARA == 21) & a20 == 1 & closeDn, STOCK,
                double.NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Under DALDARA 22 the six series split price into below PLmn, at or above PLmx, and
            // between the two (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
            FormulaData aa5 = IF((DALDARA == 22) & CLOSE < plmn & closeup, STOCK, double.NaN);
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa6 = IF((DALDARA == 22) & CLOSE < plmn & closeDn, STOCK, double.NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // If DD equals DD1 then PLmn equals PLmx, so the gold range is empty and every close
            // lands in red or blue.
            FormulaData aa7 = IF((DALDARA == 22) & CLOSE >= plmx & closeup, STOCK, double.NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa8 = IF((DALDARA == 22) & CLOSE >= plmx & closeDn, STOCK, double.NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa9 = IF((DALDARA == 22) & CLOSE >= plmn & CLOSE < plmx & closeup, STOCK, double.NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa10 = IF((DALDARA == 22) & CLOSE >= plmn & CLOSE < plmx & closeDn, STOCK, double.NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 repeats the DALDARA 22 layout with MnTK and MxTK in place of the pivot bounds,
            // and a close exactly on MnTK, below MxTK, is gold.
            FormulaData aa11 = IF((DALDARA == 23) & CLOSE < mntk & closeup, STOCK, double.NaN);
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa12 = IF((DALDARA == 23) & CLOSE < mntk & closeDn, STOCK, double.NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa13 = IF((DALDARA == 23) & CLOSE >= mxtk & closeup, STOCK, double.NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa14 = IF((DALDARA == 23) & CLOSE >= mxtk & closeDn, STOCK, double.NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa15 = IF((DALDARA == 23) & CLOSE >= mntk & CLOSE < mxtk & closeup, STOCK, double.NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa16 = IF((DALDARA == 23) & CLOSE >= mntk & CLOSE < mxtk & closeDn, STOCK, double.NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Each bar series has text visibility turned off, as the bands and cloud lines do
            // above.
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
            // Only the series in this array are returned. Base, TR, MnTK/MxTK, the Aroon flags and
            // Total feed the returned series without being in it. The bar series come last, after
            // the bands, cloud lines, fills and pivot lines.
            return new FormulaPackage(new FormulaData[] {
                                      ub4, ub3, ub2, ub1, cen, lb1, lb2, lb3, lb4,
                                      tenkan, kijun, chikou,
                                      senkouA, senkouB,
                                      cloudLongFill, cloudShortFill, kumoBullFill, kumoBearFill, tenkanBullFill, kijunBearFill,
                                      dd, dd1, wd,
                                      bull, bear,
                                      aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16 }, "");
        }

        /// <summary>
        /// The formula reports the name "Clouds" and an empty description. Neither depends on the
        /// parameters.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
