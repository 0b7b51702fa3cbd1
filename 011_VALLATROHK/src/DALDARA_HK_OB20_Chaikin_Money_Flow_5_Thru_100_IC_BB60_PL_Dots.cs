/*
 * Builds chart series from the data provider's bars and returns the drawable ones as one package.
 * The package holds deviation bands around a lagged typical-price average, Tenkan, Kijun, Chikou
 * and Senkou midpoint lines with shaded regions between them, the short-average lines DD, DD1 and
 * WD, and sixteen conditional bar colourings. Run assigns DataProvider before any price series is
 * used, then builds each formula from ones made above it, so the statements cannot be reordered
 * freely. A money-flow count, Total, adds twenty 0/1 flags taken over windows of 5 to 100 bars.
 * The DALDARA parameter then chooses what decides each bar's colour: one flag, the change in
 * Total, the DD pair, or the Tenkan and Kijun pair.
 */
namespace VALLATRO.HK
{

    /// <summary>
    /// Chart indicator that draws volatility bands, cloud lines with shaded regions and pivot
    /// lines, and colours price bars by the rule chosen with DALDARA.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Chaikin_Money_Flow_5_Thru_100_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {

        /// <summary>
        /// Window length, in bars, shared by the MA that forms MID and by every STDP term in the
        /// bands, so changing it moves the centre and the widths together.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Deviation multiplier for HL and LL. With MID at 100, STDP at 2 and P1 at 1, HL is 102
        /// and LL is 98.
        /// </summary>
        public double P1;
        /// <summary>
        /// Deviation multiplier for HL2 and LL2; with the same numbers and P2 at 2 they sit at 104
        /// and 96. The ranges of P1 and P2 overlap, so HL2 lies beyond HL only while P2 exceeds P1.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the Tenkan midpoint of the highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Used in four roles: the Kijun window, half the SenkouB window, the backward shift of
        /// both Senkou lines, and, negated, the shift of Chikou, so one change moves all of them.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Run only compares this with 0: at 0 Chikou is NaN on every bar, and any other value
        /// draws it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule in Run; it is tested by exact equality against the whole
        /// numbers 1 to 23, so a value equal to none of them, such as 0, leaves every AA series NaN
        /// and no bar is coloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Only registers parameters by name; no series exists until Run is called with a data
        /// provider.
        /// </summary>
        public DALDARA_HK_OB20_Chaikin_Money_Flow_5_Thru_100_IC_BB60_PL_Dots()
        {
            // Each parameter is given a default, then a minimum and a maximum: BBN defaults to 60
            // within 10 to 100, and DALDARA defaults to 2 within 0 to 23.
            AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
            AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Normal);
        }

        /// <summary>
        /// Produces the whole output in one pass; each FormulaData here is a full series, so the
        /// comparisons, IF and arithmetic operators act bar by bar across the chart.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before the first price series is used, so every series below is built from the
            // bars of DP.
            DataProvider = DP;

            // Typical price (H+L+C)/3 averaged over BBN bars, then taken from the previous bar by
            // REF so the current bar never affects its own MID. Example: H 12, L 9, C 11.4 gives a
            // typical price of 10.8.
            JalveVel.Edge.Scripting.FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // MID plus P1 times STDP of the close over BBN bars; LL, HL2 and LL2 repeat this with
            // the sign or multiplier changed, so the four lines sit symmetrically about MID.
            JalveVel.Edge.Scripting.FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            // Text is turned off for the five band lines; they still go into the returned package.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars: a 9-bar high of
            // 110 and low of 100 give 105. Kijun below is the same over KIJUNPERIOD.
            JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0 the constant test picks NaN for every bar. Otherwise REF with a
            // negative shift reads the close KIJUNPERIOD bars later, so each close appears
            // KIJUNPERIOD bars to the left of its own bar.
            JalveVel.Edge.Scripting.FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Lower and upper of Tenkan and Kijun on each bar; these give the edges for the TopRed
            // and BtmGreen fills and for the three DALDARA 23 zones.
            JalveVel.Edge.Scripting.FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            JalveVel.Edge.Scripting.FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            JalveVel.Edge.Scripting.FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            JalveVel.Edge.Scripting.FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // Midpoint of Tenkan and Kijun taken KIJUNPERIOD bars back: with Tenkan 105 and Kijun
            // 103, the value 104 shows on the bar 26 places later at the default period.
            JalveVel.Edge.Scripting.FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Same midpoint rule as Tenkan but over twice KIJUNPERIOD (52 bars at the default 26),
            // shifted back by KIJUNPERIOD like SenkouA.
            JalveVel.Edge.Scripting.FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Per-bar lower and upper edge of the area between the two Senkou lines, used by the
            // TopRed and BtmGreen conditions.
            JalveVel.Edge.Scripting.FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            JalveVel.Edge.Scripting.FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            JalveVel.Edge.Scripting.FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            JalveVel.Edge.Scripting.FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // Shaded between MnTK and MxSAB where MnTK > MxSAB, which holds only when both Tenkan
            // and Kijun are above both Senkou lines: Tenkan 110, Kijun 108, SenkouA 105, SenkouB
            // 100 give MnTK 108 above MxSAB 105.
            JalveVel.Edge.Scripting.FormulaData TopRed = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            TopRed.SetAttrs("Brush#307FFF00");

            // Mirror case: shaded only where both Tenkan and Kijun are below both Senkou lines.
            JalveVel.Edge.Scripting.FormulaData BtmGreen = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            BtmGreen.SetAttrs("Brush#30F4A460");

            // TopGreen and TopOrange use strict comparisons, so neither region is filled on a bar
            // where SenkouA equals SenkouB; the same holds for TopAqua and TopMagenta when Tenkan
            // equals Kijun.
            JalveVel.Edge.Scripting.FormulaData TopGreen = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            TopGreen.SetAttrs("Brush#300000FF");

            JalveVel.Edge.Scripting.FormulaData TopOrange = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            TopOrange.SetAttrs("Brush#30FF0000");

            JalveVel.Edge.Scripting.FormulaData TopAqua = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            TopAqua.SetAttrs("Brush#3500FFFF");

            JalveVel.Edge.Scripting.FormulaData TopMagenta = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            TopMagenta.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Three-bar typical-price average as of the previous bar; DD1 is that value one bar
            // further back, so the pair shows the last two steps of this short average.
            JalveVel.Edge.Scripting.FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            JalveVel.Edge.Scripting.FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            // Fifteen-bar version of DD; it is drawn, but no condition below reads it.
            JalveVel.Edge.Scripting.FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn order the two pivot lines whichever is higher, so the DALDARA 22 tests
            // need no sign check.
            JalveVel.Edge.Scripting.FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            JalveVel.Edge.Scripting.FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shading between DD and DD1 switches with their order: one fill where DD is above
            // DD1, the other where it is below, and none where they are equal.
            JalveVel.Edge.Scripting.FormulaData Afillred = FILLRGN(DD > DD1, DD, DD1);
            Afillred.SetAttrs("Brush#5000FF00");

            JalveVel.Edge.Scripting.FormulaData Afillgreen = FILLRGN(DD < DD1, DD, DD1);
            Afillgreen.SetAttrs("Brush#80008000");

            // Bar range, kept separate so AD can test it for zero before dividing.
            JalveVel.Edge.Scripting.FormulaData D = HIGH - LOW;
            D.Name = "D";

            // Close position within the bar, from -1 at the low to +1 at the high, times volume; a
            // bar with no range gives 0 rather than a division by zero. Example: H 10, L 8, C 9.5,
            // VOL 1000 gives (1.5 - 0.5) / 2 * 1000 = 500.
            JalveVel.Edge.Scripting.FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
            AD.Name = "AD";

            // Twenty volume averages with windows 5, 10 and so on up to 100, MVk over 5k bars;
            // each is the divisor for the matching A flag.
            JalveVel.Edge.Scripting.FormulaData MV1 = MA(VOL, 5);
            MV1.Name = "MV1";

            JalveVel.Edge.Scripting.FormulaData MV2 = MA(VOL, 10);
            MV2.Name = "MV2";

            JalveVel.Edge.Scripting.FormulaData MV3 = MA(VOL, 15);
            MV3.Name = "MV3";

            JalveVel.Edge.Scripting.FormulaData MV4 = MA(VOL, 20);
            MV4.Name = "MV4";

            JalveVel.Edge.Scripting.FormulaData MV5 = MA(VOL, 25);
            MV5.Name = "MV5";

            JalveVel.Edge.Scripting.FormulaData MV6 = MA(VOL, 30);
            MV6.Name = "MV6";

            JalveVel.Edge.Scripting.FormulaData MV7 = MA(VOL, 35);
            MV7.Name = "MV7";

            JalveVel.Edge.Scripting.FormulaData MV8 = MA(VOL, 40);
            MV8.Name = "MV8";

            JalveVel.Edge.Scripting.FormulaData MV9 = MA(VOL, 45);
            MV9.Name = "MV9";

            JalveVel.Edge.Scripting.FormulaData MV10 = MA(VOL, 50);
            MV10.Name = "MV10";

            JalveVel.Edge.Scripting.FormulaData MV11 = MA(VOL, 55);
            MV11.Name = "MV11";

            JalveVel.Edge.Scripting.FormulaData MV12 = MA(VOL, 60);
            MV12.Name = "MV12";

            JalveVel.Edge.Scripting.FormulaData MV13 = MA(VOL, 65);
            MV13.Name = "MV13";

            JalveVel.Edge.Scripting.FormulaData MV14 = MA(VOL, 70);
            MV14.Name = "MV14";

            JalveVel.Edge.Scripting.FormulaData MV15 = MA(VOL, 75);
            MV15.Name = "MV15";

            JalveVel.Edge.Scripting.FormulaData MV16 = MA(VOL, 80);
            MV16.Name = "MV16";

            JalveVel.Edge.Scripting.FormulaData MV17 = MA(VOL, 85);
            MV17.Name = "MV17";

            JalveVel.Edge.Scripting.FormulaData MV18 = MA(VOL, 90);
            MV18.Name = "MV18";

            JalveVel.Edge.Scripting.FormulaData MV19 = MA(VOL, 95);
            MV19.Name = "MV19";

            JalveVel.Edge.Scripting.FormulaData MV20 = MA(VOL, 100);
            MV20.Name = "MV20";

            // A1 is 1 when the 5-bar average of AD divided by the 5-bar average volume is zero or
            // more, else 0; A2 to A20 repeat this with windows up to 100. When the average volume
            // is 0 the inner IF yields 0, which passes the >= 0 test, so that window counts as 1.
            JalveVel.Edge.Scripting.FormulaData A1 = IF(IF(MV1 == 0, 0, MA(AD, 5) / MV1) >= 0, 1, 0);
            A1.Name = "A1";

            JalveVel.Edge.Scripting.FormulaData A2 = IF(IF(MV2 == 0, 0, MA(AD, 10) / MV2) >= 0, 1, 0);
            A2.Name = "A2";

            JalveVel.Edge.Scripting.FormulaData A3 = IF(IF(MV3 == 0, 0, MA(AD, 15) / MV3) >= 0, 1, 0);
            A3.Name = "A3";

            JalveVel.Edge.Scripting.FormulaData A4 = IF(IF(MV4 == 0, 0, MA(AD, 20) / MV4) >= 0, 1, 0);
            A4.Name = "A4";

            JalveVel.Edge.Scripting.FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 25) / MV5) >= 0, 1, 0);
            A5.Name = "A5";

            JalveVel.Edge.Scripting.FormulaData A6 = IF(IF(MV6 == 0, 0, MA(AD, 30) / MV6) >= 0, 1, 0);
            A6.Name = "A6";

            JalveVel.Edge.Scripting.FormulaData A7 = IF(IF(MV7 == 0, 0, MA(AD, 35) / MV7) >= 0, 1, 0);
            A7.Name = "A7";

            JalveVel.Edge.Scripting.FormulaData A8 = IF(IF(MV8 == 0, 0, MA(AD, 40) / MV8) >= 0, 1, 0);
            A8.Name = "A8";

            JalveVel.Edge.Scripting.FormulaData A9 = IF(IF(MV9 == 0, 0, MA(AD, 45) / MV9) >= 0, 1, 0);
            A9.Name = "A9";

            JalveVel.Edge.Scripting.FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 50) / MV10) >= 0, 1, 0);
            A10.Name = "A10";

            JalveVel.Edge.Scripting.FormulaData A11 = IF(IF(MV11 == 0, 0, MA(AD, 55) / MV11) >= 0, 1, 0);
            A11.Name = "A11";

            JalveVel.Edge.Scripting.FormulaData A12 = IF(IF(MV12 == 0, 0, MA(AD, 60) / MV12) >= 0, 1, 0);
            A12.Name = "A12";

            JalveVel.Edge.Scripting.FormulaData A13 = IF(IF(MV13 == 0, 0, MA(AD, 65) / MV13) >= 0, 1, 0);
            A13.Name = "A13";

            JalveVel.Edge.Scripting.FormulaData A14 = IF(IF(MV14 == 0, 0, MA(AD, 70) / MV14) >= 0, 1, 0);
            A14.Name = "A14";

            JalveVel.Edge.Scripting.FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 75) / MV15) >= 0, 1, 0);
            A15.Name = "A15";

            JalveVel.Edge.Scripting.FormulaData A16 = IF(IF(MV16 == 0, 0, MA(AD, 80) / MV16) >= 0, 1, 0);
            A16.Name = "A16";

            JalveVel.Edge.Scripting.FormulaData A17 = IF(IF(MV17 == 0, 0, MA(AD, 85) / MV17) >= 0, 1, 0);
            A17.Name = "A17";

            JalveVel.Edge.Scripting.FormulaData A18 = IF(IF(MV18 == 0, 0, MA(AD, 90) / MV18) >= 0, 1, 0);
            A18.Name = "A18";

            JalveVel.Edge.Scripting.FormulaData A19 = IF(IF(MV19 == 0, 0, MA(AD, 95) / MV19) >= 0, 1, 0);
            A19.Name = "A19";

            JalveVel.Edge.Scripting.FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 100) / MV20) >= 0, 1, 0);
            A20.Name = "A20";

            // Count of flags equal to 1, from 0 to 20; a value of 14 means fourteen of the twenty
            // windows are non-negative. DALDARA 1 compares it with the previous bar.
            JalveVel.Edge.Scripting.FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split bars by the previous close; an unchanged close counts as
            // up, so the two never hold on the same bar.
            JalveVel.Edge.Scripting.FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            JalveVel.Edge.Scripting.FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring rule: 1 compares Total with the previous bar, 2 to 21 use
            // A(DALDARA-1), so DALDARA 2 reads the 5-bar flag and DALDARA 21 the 100-bar flag. DALDARA 0, 22 and
            // 23 leave AA1 to AA4 as NaN. Since DALDARA equals one value, at most one branch of the
            // chain can match on a bar.
            JalveVel.Edge.Scripting.FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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

            // AA1 to AA4 partition the bars for DALDARA 1 to 21: the flag or Total test chooses
            // dark red (flag 0 or Total falling) or blue (flag 1 or Total not falling), and
            // Closeup or CloseDn chooses the brush. With DALDARA 2, A1 at 0 and an up close, AA1
            // carries STOCK and the other three are NaN; with A1 at 1 and a down close, only AA4
            // does.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same chain as AA1 but with CloseDn; for DALDARA 1, Total at 12 after 13 on a lower
            // close lands here.
            JalveVel.Edge.Scripting.FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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

            // Complement of AA1 on the flag or Total test: a flag of 1, or Total at or above its
            // previous value, on an up close. Total at 13 after 13 counts here, not in AA1.
            JalveVel.Edge.Scripting.FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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

            // Last of the four: flag 1, or Total not falling, on a down close.
            JalveVel.Edge.Scripting.FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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

            // DALDARA 22 colours by close against the pivot lines: red below PLmn, blue at or above
            // PLmx, gold between them (or on PLmn). A white brush marks up closes and a filled
            // brush marks down closes.
            JalveVel.Edge.Scripting.FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // Red zone for DALDARA 22, with the close strictly below PLmn; AA6 is the down-close
            // half. With DD 101 and DD1 100, PLmn is 100, so a close of 99.9 lands here or in AA6.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            JalveVel.Edge.Scripting.FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close exactly on PLmx counts as blue, since the test is >=; with PLmx 101, a close
            // of 101 is blue.
            JalveVel.Edge.Scripting.FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            JalveVel.Edge.Scripting.FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold zone runs from PLmn up to but not including PLmx, so a close of 100.5
            // between 100 and 101 lands here. When DD equals DD1 the two edges meet and no close
            // can be gold.
            JalveVel.Edge.Scripting.FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            JalveVel.Edge.Scripting.FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same three zones to Tenkan and Kijun, using MnTK and MxTK as the
            // edges.
            JalveVel.Edge.Scripting.FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // With Tenkan 105 and Kijun 103, MnTK is 103 and MxTK is 105, so a close of 102 is red
            // here or in AA12, a close of 104 is gold and a close of 105 is blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            JalveVel.Edge.Scripting.FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            JalveVel.Edge.Scripting.FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            JalveVel.Edge.Scripting.FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // As with DALDARA 22, the gold zone is empty on bars where Tenkan equals Kijun.
            JalveVel.Edge.Scripting.FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            JalveVel.Edge.Scripting.FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text is turned off for all sixteen colouring series, as for the lines above.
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

            // Only the series listed here are returned; AD, the volume averages, the A flags,
            // Total, Closeup, CloseDn and the min and max helpers feed them and are not in the
            // package.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] {
            MID,
            HL,
            LL,
            HL2,
            LL2,
            Tenkan,
            Kijun,
            Chikou,
            SenkouA,
            SenkouB,
            TopRed,
            BtmGreen,
            TopGreen,
            TopOrange,
            TopAqua,
            TopMagenta,
            DD,
            DD1,
            WD,
            Afillred,
            Afillgreen,
            AA1,
            AA2,
            AA3,
            AA4,
            AA5,
            AA6,
            AA7,
            AA8,
            AA9,
            AA10,
            AA11,
            AA12,
            AA13,
            AA14,
            AA15,
            AA16
        }, "");

        }

        /// <summary>
        /// Returns the fixed text Clouds, whatever the parameters are.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
