/*
 * Builds one chart overlay from price bars: deviation bands around a shifted average of typical
 * price, Ichimoku-style lines with shaded clouds, short trend lines, and price bars coloured by a
 * chosen test. Run reads the parameter fields, derives every series from the same high, low and
 * close data, and returns them in one package. The bar colouring comes from sixteen series AA1 to
 * AA16. For each bar, DALDARA picks which group of them can hold a value: AA1 to AA4 for
 * directional-oscillator votes, AA5 to AA10 for the short trend lines, and AA11 to AA16 for Tenkan
 * and Kijun.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the HK category. Its only entry point is Run, and everything it draws
    /// is computed there from the seven parameter fields below.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DI_Osc_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window length in bars for the middle line's average and for the population standard
        /// deviation of close that sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the standard deviation for the inner band pair HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier of the standard deviation for the outer band pair HL2 and LL2.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun. It also sets the forward shift of both Senkou lines and the Chikou
        /// offset, and half the Senkou B window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 makes the Chikou series NaN throughout, and any other value plots
        /// shifted closes.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring mode: 1 to 21 use the oscillator tests, 22 uses the DD lines, 23 uses Tenkan
        /// and Kijun, and 0 matches no AA condition.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get { return ("Clouds"); }
        }

        /// <summary>
        /// Empty description text.
        /// </summary>
        public override string Description
        {
            get { return (""); }
        }

        public DALDARA_HK_OB20_DI_Osc_4_Thru_80_IC_BB60_PL_Dots()
        {
            // Defaults and ranges: BBN 60 bars (10 to 100). TenkanPeriod and KijunPeriod may be
            // set to 0, and the window calls then receive a zero length. DALDARA 0 to 23 selects the
            // bar-colouring mode.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.REGULAR);
            // P1 defaults to 1 within 0.8 to 3, and P2 defaults to 2 within 1.8 to 4. The ranges
            // overlap, so P1 above P2 (for example 2.5 and 2) makes the HL/LL pair lie outside the
            // HL2/LL2 pair.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.REGULAR);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.REGULAR);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.REGULAR);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.REGULAR);
            // Only 0 and 1 are allowed; 0 hides the Chikou line by filling it with NaN.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.REGULAR);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.REGULAR);
        }

        /// <summary>
        /// Computes every series in a fixed order: bands, Ichimoku lines and fills, short trend
        /// lines, oscillator votes, then the bar-colouring series. Each later group reads series
        /// from the earlier ones, so the order of the blocks matters.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before any series is computed. H, L, C, CLOSE and STOCK are
            // used below without DP, so the provider has to be in place first.
            DataProvider = DP;

            // The middle line is the BBN-bar average of typical price (H+L+C)/3, moved one bar by
            // REF. The current bar's own prices therefore do not enter its middle value.
            FormulaData MIDD = REF(MA((H + L + C) / 3.0, BBN), 1.0);
            MIDD.Name = "MID";
            MIDD.SetAttrs("Width3,ColorBlue");
            // Inner upper band. The deviation term is not shifted like MIDD. With MIDD 100, a
            // deviation of 2 and P1 1, HL is 102 and LL is 98; with P2 2 the outer pair is 104 and
            // 96.
            FormulaData HL2 = MIDD + P1 * STDP(CLOSE, BBN);
            HL2.Name = "HL";
            HL2.SetAttrs("Width2,ColorBlack");
            // Mirror of HL below the middle line, using the same P1 and deviation, so MIDD is
            // always halfway between HL and LL.
            FormulaData LL2 = MIDD - P1 * STDP(CLOSE, BBN);
            LL2.Name = "LL";
            LL2.SetAttrs("Width2,ColorBlack");
            // The outer pair uses P2 in the same form as the inner pair; only the multiplier
            // differs.
            FormulaData HL21 = MIDD + P2 * STDP(CLOSE, BBN);
            HL21.Name = "HL2";
            HL21.SetAttrs("Width2,ColorBlack");
            FormulaData LL21 = MIDD - P2 * STDP(CLOSE, BBN);
            LL21.Name = "LL2";
            LL21.SetAttrs("Width2,ColorBlack");
            // The band lines hide their text while still being returned in the package.
            SETTEXTVISIBLE(MIDD, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            SETTEXTVISIBLE(HL21, false);
            SETTEXTVISIBLE(LL21, false);
            // Tenkan is the midpoint of the highest high and lowest low over TenkanPeriod bars.
            // For example, a 9-bar high of 110 and low of 100 give 105.
            FormulaData TK2 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            TK2.Name = "Tenkan";
            TK2.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KijunPeriod bars, 26 by default.
            FormulaData KJ2 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            KJ2.Name = "Kijun";
            KJ2.SetAttrs("ColorMagenta");
            // With Chikou_Plt 1 this is the close shifted by the negative of KijunPeriod, so the
            // shift runs the opposite way from the positive REF offsets used elsewhere in Run.
            FormulaData CH2 = IF(CHIKOU_PLT == 0.0, double.NaN, REF(C, -KIJUNPERIOD));
            CH2.Name = "Chikou";
            CH2.SetAttrs("ColorBlack");
            // The lower and upper of Tenkan and Kijun on each bar. These bound the cloud-relative
            // fills and the gold zone of mode 23; when the two lines are equal, MnTK equals MxTK.
            FormulaData MNTK = MIN(new[] { TK2, KJ2 });
            MNTK.Name = "MnTK";
            FormulaData MXTK = MAX(new[] { TK2, KJ2 });
            MXTK.Name = "MxTK";
            // Tenkan at or above Kijun; BRTK is its exact complement, so equality counts on the
            // BLTK side.
            FormulaData BLTK = TK2 >= KJ2;
            BLTK.Name = "BLTK";
            FormulaData BRTK = TK2 < KJ2;
            BRTK.Name = "BRTK";
            // Senkou A averages Tenkan and Kijun and is shifted by KijunPeriod bars. With Tenkan
            // 105 and Kijun 101 the value is 103, placed KijunPeriod bars away from where it was
            // computed.
            FormulaData SA2 = REF((TK2 + KJ2) / 2.0, KIJUNPERIOD);
            SA2.Name = "SenkouA";
            SA2.SetAttrs("colorBlue");
            // Senkou B is the high-low midpoint over twice KijunPeriod (52 bars at the default
            // 26), shifted by the same KijunPeriod as Senkou A, so the two cloud edges line up bar
            // for bar.
            FormulaData SB2 = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SB2.Name = "SenkouB";
            SB2.SetAttrs("Colorred");
            // The lower and upper Senkou lines bound the cloud for the fills that compare
            // Tenkan/Kijun against it.
            FormulaData MNSAB = MIN(new[] { SA2, SB2 });
            MNSAB.Name = "MnSAB";
            FormulaData MXSAB = MAX(new[] { SA2, SB2 });
            MXSAB.Name = "MxSAB";
            FormulaData BLSAB = SA2 >= SB2;
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SA2 < SB2;
            BRSAB.Name = "BRSAB";
            // Shaded only where both Tenkan and Kijun are above the cloud top, because the lower
            // of the pair must exceed the higher Senkou line. It fills the gap between that lower
            // line and the cloud top.
            FormulaData fillsaby = FILLRGN((MNTK > MXSAB), MNTK, MXSAB);
            fillsaby.SetAttrs("Brush#307FFF00");
            // The opposite case: shaded only where both Tenkan and Kijun are below the cloud
            // bottom, filling from the higher of the pair down to it.
            FormulaData fillsabr = FILLRGN((MXTK < MNSAB), MXTK, MNSAB);
            fillsabr.SetAttrs("Brush#30F4A460");
            // Cloud body when Senkou A is above Senkou B. The next fill takes the reverse
            // condition with the same bounds, so on bars where the two are equal neither fill
            // applies.
            FormulaData fillsarg = FILLRGN((SA2 > SB2), SA2, SB2);
            fillsarg.SetAttrs("Brush#300000FF");
            // The argument order SA2, SB2 is the same as in the previous fill; only the condition
            // and brush differ.
            FormulaData fillsabg = FILLRGN((SB2 > SA2), SA2, SB2);
            fillsabg.SetAttrs("Brush#30FF0000");
            // Shades between Tenkan and Kijun in one brush when Tenkan leads and in another when
            // Kijun leads. Equal values get no shading.
            FormulaData fillatb = FILLRGN((TK2 > KJ2), TK2, KJ2);
            fillatb.SetAttrs("Brush#3500FFFF");
            FormulaData fillatg = FILLRGN((KJ2 > TK2), TK2, KJ2);
            fillatg.SetAttrs("Brush#30FF00FF");

            // The Ichimoku lines stay in the package with their text hidden.
            SETTEXTVISIBLE(TK2, false);
            SETTEXTVISIBLE(KJ2, false);
            SETTEXTVISIBLE(CH2, false);
            SETTEXTVISIBLE(SA2, false);
            SETTEXTVISIBLE(SB2, false);

            // DD is the 3-bar average of typical price, shifted one bar like MIDD.
            FormulaData DD = REF(MA((H + L + C) / 3.0, 3.0), 1.0);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD moved back one more bar, which puts it two bars from the current bar's
            // 3-bar average.
            FormulaData DD12 = REF(DD, 1.0);
            DD12.Name = "DD1";
            DD12.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar average of typical price with the same one-bar shift. Nothing else
            // here reads it; it is only drawn.
            FormulaData WD = REF(MA((H + L + C) / 3.0, 15D), 1D);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // The upper and lower of DD and DD1 on each bar define the zones of mode 22.
            FormulaData PLmx = MAX(new[] { DD, DD12 });
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new[] { DD, DD12 });
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD12, false);
            SETTEXTVISIBLE(WD, false);
            // Shading between DD and DD1 takes one brush when DD is rising and another when it is
            // falling. When DD equals DD1, neither fill applies.
            FormulaData fillsbty = FILLRGN((DD > DD12), DD, DD12);
            fillsbty.SetAttrs("Brush#5000FF00");
            FormulaData fillsbtr = FILLRGN((DD < DD12), DD, DD12);
            fillsbtr.SetAttrs("Brush#80008000");
            // Each oscillator is the plus-DI minus minus-DI difference for one length. The twenty
            // lengths step by 4 from 4 to 80, so DIOscN uses 4×N bars.
            FormulaData DIOsc1 = PDI(HIGH, LOW, CLOSE, 4) - MDI(HIGH, LOW, CLOSE, 4);
            DIOsc1.Name = "DIOsc1";
            FormulaData DIOsc2 = PDI(HIGH, LOW, CLOSE, 8) - MDI(HIGH, LOW, CLOSE, 8);
            DIOsc2.Name = "DIOsc2";
            FormulaData DIOsc3 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12);
            DIOsc3.Name = "DIOsc3";
            FormulaData DIOsc4 = PDI(HIGH, LOW, CLOSE, 16) - MDI(HIGH, LOW, CLOSE, 16);
            DIOsc4.Name = "DIOsc4";
            FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 20) - MDI(HIGH, LOW, CLOSE, 20);
            DIOsc5.Name = "DIOsc5";
            FormulaData DIOsc6 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24);
            DIOsc6.Name = "DIOsc6";
            FormulaData DIOsc7 = PDI(HIGH, LOW, CLOSE, 28) - MDI(HIGH, LOW, CLOSE, 28);
            DIOsc7.Name = "DIOsc7";
            FormulaData DIOsc8 = PDI(HIGH, LOW, CLOSE, 32) - MDI(HIGH, LOW, CLOSE, 32);
            DIOsc8.Name = "DIOsc8";
            FormulaData DIOsc9 = PDI(HIGH, LOW, CLOSE, 36) - MDI(HIGH, LOW, CLOSE, 36);
            DIOsc9.Name = "DIOsc9";
            FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 40) - MDI(HIGH, LOW, CLOSE, 40);
            DIOsc10.Name = "DIOsc10";
            FormulaData DIOsc11 = PDI(HIGH, LOW, CLOSE, 44) - MDI(HIGH, LOW, CLOSE, 44);
            DIOsc11.Name = "DIOsc11";
            FormulaData DIOsc12 = PDI(HIGH, LOW, CLOSE, 48) - MDI(HIGH, LOW, CLOSE, 48);
            DIOsc12.Name = "DIOsc12";
            FormulaData DIOsc13 = PDI(HIGH, LOW, CLOSE, 52) - MDI(HIGH, LOW, CLOSE, 52);
            DIOsc13.Name = "DIOsc13";
            FormulaData DIOsc14 = PDI(HIGH, LOW, CLOSE, 56) - MDI(HIGH, LOW, CLOSE, 56);
            DIOsc14.Name = "DIOsc14";
            FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 60) - MDI(HIGH, LOW, CLOSE, 60);
            DIOsc15.Name = "DIOsc15";
            FormulaData DIOsc16 = PDI(HIGH, LOW, CLOSE, 64) - MDI(HIGH, LOW, CLOSE, 64);
            DIOsc16.Name = "DIOsc16";
            FormulaData DIOsc17 = PDI(HIGH, LOW, CLOSE, 68) - MDI(HIGH, LOW, CLOSE, 68);
            DIOsc17.Name = "DIOsc17";
            FormulaData DIOsc18 = PDI(HIGH, LOW, CLOSE, 72) - MDI(HIGH, LOW, CLOSE, 72);
            DIOsc18.Name = "DIOsc18";
            FormulaData DIOsc19 = PDI(HIGH, LOW, CLOSE, 76) - MDI(HIGH, LOW, CLOSE, 76);
            DIOsc19.Name = "DIOsc19";
            // The longest oscillator uses 80 bars and is the one tested by DALDARA 21.
            FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 80) - MDI(HIGH, LOW, CLOSE, 80);
            DIOsc20.Name = "DIOsc20";
            // Each A flag is 1 when its oscillator is zero or positive and 0 when negative, so a
            // zero reading counts as a positive vote.
            FormulaData A1 = IF(DIOsc1 >= 0.0, 1.0, 0.0);
            A1.Name = "A1";
            FormulaData A2 = IF(DIOsc2 >= 0.0, 1.0, 0.0);
            A2.Name = "A2";
            FormulaData A3 = IF(DIOsc3 >= 0.0, 1.0, 0.0);
            A3.Name = "A3";
            FormulaData A4 = IF(DIOsc4 >= 0.0, 1.0, 0.0);
            A4.Name = "A4";
            FormulaData A5 = IF(DIOsc5 >= 0.0, 1.0, 0.0);
            A5.Name = "A5";
            FormulaData A6 = IF(DIOsc6 >= 0.0, 1.0, 0.0);
            A6.Name = "A6";
            FormulaData A7 = IF(DIOsc7 >= 0.0, 1.0, 0.0);
            A7.Name = "A7";
            FormulaData A8 = IF(DIOsc8 >= 0.0, 1.0, 0.0);
            A8.Name = "A8";
            FormulaData A9 = IF(DIOsc9 >= 0.0, 1.0, 0.0);
            A9.Name = "A9";
            FormulaData A10 = IF(DIOsc10 >= 0.0, 1.0, 0.0);
            A10.Name = "A10";
            FormulaData A11 = IF(DIOsc11 >= 0.0, 1.0, 0.0);
            A11.Name = "A11";
            FormulaData A12 = IF(DIOsc12 >= 0.0, 1.0, 0.0);
            A12.Name = "A12";
            FormulaData A13 = IF(DIOsc13 >= 0.0, 1.0, 0.0);
            A13.Name = "A13";
            FormulaData A14 = IF(DIOsc14 >= 0.0, 1.0, 0.0);
            A14.Name = "A14";
            FormulaData A15 = IF(DIOsc15 >= 0.0, 1.0, 0.0);
            A15.Name = "A15";
            FormulaData A16 = IF(DIOsc16 >= 0.0, 1.0, 0.0);
            A16.Name = "A16";
            FormulaData A17 = IF(DIOsc17 >= 0.0, 1.0, 0.0);
            A17.Name = "A17";
            FormulaData A18 = IF(DIOsc18 >= 0.0, 1.0, 0.0);
            A18.Name = "A18";
            FormulaData A19 = IF(DIOsc19 >= 0.0, 1.0, 0.0);
            A19.Name = "A19";
            FormulaData A20 = IF(DIOsc20 >= 0.0, 1.0, 0.0);
            A20.Name = "A20";
            // Total counts the non-negative oscillators, from 0 to 20. If only the 4, 8 and 12-bar
            // oscillators are at or above zero, Total is 3. Mode 1 reads only whether Total fell
            // from the prior bar.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 +
                                A9 + A10 + A11 + A12 + A13 + A14 + A15 +
                                A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn are complements. An unchanged close counts as up, which takes
            // the hollow white-brush variant in every AA pair.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Bar colouring for up closes in oscillator mode: DALDARA 1 marks bars where Total fell
            // from the prior bar, DALDARA 2 to 21 mark bars where oscillator DALDARA-1 is negative (A of
            // index DALDARA-1 is 0). DALDARA 0, 22 or 23 match no branch here and yield NaN, so no bar is
            // drawn by this series.
            FormulaData AA1 =
                IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
                    IF(DALDARA == 2 & A1 == 0.0 & Closeup, STOCK,
                        IF(DALDARA == 3 & A2 == 0.0 & Closeup, STOCK,
                            IF(DALDARA == 4 & A3 == 0.0 & Closeup, STOCK,
                                IF(DALDARA == 5 & A4 == 0.0 & Closeup, STOCK,
                                    IF(DALDARA == 6 & A5 == 0.0 & Closeup, STOCK,
                                        IF(DALDARA == 7 & A6 == 0.0 & Closeup, STOCK,
                                            IF(DALDARA == 8 & A7 == 0.0 & Closeup, STOCK,
                                                IF(DALDARA == 9 & A8 == 0.0 & Closeup, STOCK,
                                                    IF(DALDARA == 10 & A9 == 0.0 & Closeup, STOCK,
                                                        IF(DALDARA == 11 & A10 == 0.0 & Closeup, STOCK,
                                                            IF(DALDARA == 12 & A11 == 0.0 & Closeup, STOCK,
                                                                IF(DALDARA == 13 & A12 == 0.0 & Closeup, STOCK,
                                                                    IF(DALDARA == 14 & A13 == 0.0 & Closeup, STOCK,
                                                                        IF(DALDARA == 15 & A14 == 0.0 & Closeup, STOCK,
                                                                            IF(DALDARA == 16 & A15 == 0.0 & Closeup, STOCK,
                                                                                IF(DALDARA == 17 & A16 == 0.0 & Closeup, STOCK,
                                                                                    IF(DALDARA == 18 & A17 == 0.0 & Closeup, STOCK,
                                                                                        IF(DALDARA == 19 & A18 == 0.0 & Closeup, STOCK,
                                                                                            IF(DALDARA == 20 & A19 == 0.0 & Closeup, STOCK,
                                                                                                IF(DALDARA == 21 & A20 == 0.0 & Closeup, STOCK,
                                                                                                    double.NaN)))))))))))))))))))));
            // Names are set on the bar series like on the other lines.
            AA1.Name = "AA1";
            // Bearish up-close bars: dark red outline with a white brush. AA2 keeps the colour but
            // fills with dark red for down closes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same selection as AA1 but for down closes. AA1 to AA4 split each bar by
            // Closeup/CloseDn and by the chosen test, so for DALDARA 1 to 21 exactly one of the four
            // is non-NaN on every bar where both tests are defined.
            FormulaData AA2 =
                IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
                    IF(DALDARA == 2 & A1 == 0.0 & CloseDn, STOCK,
                        IF(DALDARA == 3 & A2 == 0.0 & CloseDn, STOCK,
                            IF(DALDARA == 4 & A3 == 0.0 & CloseDn, STOCK,
                                IF(DALDARA == 5 & A4 == 0.0 & CloseDn, STOCK,
                                    IF(DALDARA == 6 & A5 == 0.0 & CloseDn, STOCK,
                                        IF(DALDARA == 7 & A6 == 0.0 & CloseDn, STOCK,
                                            IF(DALDARA == 8 & A7 == 0.0 & CloseDn, STOCK,
                                                IF(DALDARA == 9 & A8 == 0.0 & CloseDn, STOCK,
                                                    IF(DALDARA == 10 & A9 == 0.0 & CloseDn, STOCK,
                                                        IF(DALDARA == 11 & A10 == 0.0 & CloseDn, STOCK,
                                                            IF(DALDARA == 12 & A11 == 0.0 & CloseDn, STOCK,
                                                                IF(DALDARA == 13 & A12 == 0.0 & CloseDn, STOCK,
                                                                    IF(DALDARA == 14 & A13 == 0.0 & CloseDn, STOCK,
                                                                        IF(DALDARA == 15 & A14 == 0.0 & CloseDn, STOCK,
                                                                            IF(DALDARA == 16 & A15 == 0.0 & CloseDn, STOCK,
                                                                                IF(DALDARA == 17 & A16 == 0.0 & CloseDn, STOCK,
                                                                                    IF(DALDARA == 18 & A17 == 0.0 & CloseDn, STOCK,
                                                                                        IF(DALDARA == 19 & A18 == 0.0 & CloseDn, STOCK,
                                                                                            IF(DALDARA == 20 & A19 == 0.0 & CloseDn, STOCK,
                                                                                                IF(DALDARA == 21 & A20 == 0.0 & CloseDn, STOCK,
                                                                                                    double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Bullish counterpart of AA1: for DALDARA 1 the test is Total >= previous Total, the exact
            // complement of AA1's Total < previous Total, so equal Totals count as bullish.
            FormulaData AA3 =
                IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                                                                                                IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK,
                                                                                                    double.NaN)))))))))))))))))))));
            // Bullish up-close bars: blue outline with a white brush.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Bullish down closes. Mode 9, for example, reads A8 (the 32-bar oscillator): a
            // non-negative value with a close below the prior close lands here.
            FormulaData AA4 =
                IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
                                                                                                IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
                                                                                                    double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            // The blue brush fills the bars where AA3 would be hollow.
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the short trend lines: below both DD and DD1 is red, at
            // or above both is blue.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // At or above the higher line is blue. When DD equals DD1, PLmn equals PLmx and the
            // gold range is empty, so every close is either red or blue.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Between the two trend lines is gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData AA9 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx) & Closeup, STOCK,
                double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx) & CloseDn, STOCK,
                double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same red/blue/gold rule against Tenkan and Kijun instead of the
            // short trend lines.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MNTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MNTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MXTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MXTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on MNTK, below MXTK, is gold.
            FormulaData AA15 = IF((DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK) & Closeup, STOCK,
                double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 23 & CLOSE >= MNTK & CLOSE < MXTK) & CloseDn, STOCK,
                double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text is hidden for all sixteen bar series; at most one of them carries a value on
            // any bar.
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

            // The package lists the lines, the eight fills and the sixteen bar series. The
            // oscillators, their A flags and Total are not drawn themselves; they reach the chart
            // only through the AA conditions.
            FormulaPackage fc = new FormulaPackage(new[]
            {
                MIDD, HL2, LL2, HL21, LL21, TK2, KJ2, CH2, SA2, SB2, fillsaby, fillsabr, fillsarg, fillsabg, fillatb, fillatg,
                DD, DD12, WD, fillsbty, fillsbtr, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13,
                AA14, AA15, AA16
            }, "");
            // The package built above is the only result of Run.
            return (fc);
        }
    }
}
