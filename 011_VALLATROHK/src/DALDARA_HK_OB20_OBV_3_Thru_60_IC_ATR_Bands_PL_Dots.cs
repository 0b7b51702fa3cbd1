/*
 * Draws a chart overlay in a single Run call. It plots ATR bands around a twice-smoothed
 * typical-price average, Ichimoku lines with shaded regions, a short typical-price pair with
 * fills, and candle recolouring driven by on-balance volume. The constructor registers the
 * parameters, and Run reads the fields of the same names. Each series is built as a whole-series
 * FormulaData expression, and Run returns a package of the series to draw. The OBV section reduces
 * twenty moving-average comparisons to 0/1 flags and their count, Total. DALDARA then chooses
 * whether a flag, the count's direction or the close's position against the shorter lines decides
 * each bar's colour.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_OBV_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These are the settings Run uses as plain numbers; their names match the constructor's
        /// parameters apart from case. They are doubles, so expressions such as 2 * KIJUNPERIOD and
        /// DALDARA == 22 mix a double with integer literals.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        /// <summary>
        /// Each parameter is registered as name, default, minimum, maximum, an empty string and a
        /// type. The defaults give a 60-bar inner average, Tenkan 9, Kijun 26, Chikou off and
        /// colouring mode 2.
        /// </summary>
        public DALDARA_HK_OB20_OBV_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Int);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Int);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Int);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Int);
            // Chikou_Plt works as a 0/1 switch; at its default of 0 the Chikou series is NaN on
            // every bar.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Int);   
            // DALDARA chooses the bar-colouring mode, 0 to 23; see the AA series below for what each
            // value does.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Int);
         }

        public override string LongName => "Clouds";
        public override string Description => "";

        /// <summary>
        /// Builds every series in dependency order: bands, then Ichimoku, then the DD/WD pair, then
        /// OBV flags, then the AA colour series. Later sections read earlier ones, for example mode
        /// 22 uses PLmn/PLmx and mode 23 uses MnTK/MxTK, so moving a section above what it reads
        /// will not compile.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, since all price and volume series
            // below are taken from the bars it supplies.
            DataProvider = DP;

            #region SETUP
            // Shifting by one bar keeps the current bar out of MID: with BBN 60, MID at bar t
            // averages the typical price (H+L+C)/3 over bars t−60 to t−1.
            FormulaData MID = (REF(MA((H + L + C) / 3, BBN), 1));
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars, so it reacts more slowly than MID and
            // is the centre every band is built on.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";

            FormulaData A = (1 * ATR(10));
            A.Name = "A";
            // TR is a 60-bar average of the 10-bar ATR; the band offsets scale with it, so wider
            // recent ranges push every band further from Base.
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // Band offsets are fixed multiples of TR: 1.618, 2.618, 4.25 and 6.85. With Base 100
            // and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4
            // mirror these below.
            FormulaData UB4 = (Base + 6.85 * TR);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = (Base + 4.25 * TR);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = (Base + 2.618 * TR);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = (Base + 1.618 * TR);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen carries the same values as Base under its own name and style, so it can be drawn
            // with the bands while Base stays undrawn.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = (Base - 1.618 * TR);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = (Base - 2.618 * TR);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = (Base - 4.25 * TR);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = (Base - 6.85 * TR);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
            // 9-bar high of 110 and low of 100 give 105. Kijun uses the same rule over
            // KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When the switch is on, the close is referenced with the Kijun period negated, which
            // is the opposite direction to the positive REF offsets used everywhere else in this
            // method.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, (FormulaData)double.NaN, REF(C, -(KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar. The fills
            // below and colouring mode 23 use them to test whether price or the span lines sit
            // wholly above, below or between the pair.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint taken KIJUNPERIOD bars back; with 26, bar t
            // shows the value computed at bar t−26.
            FormulaData SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // SenkouB uses the high/low midpoint over twice the Kijun period, also taken
            // KIJUNPERIOD bars back. With 26, bar t shows the 52-bar midpoint as of bar t−26.
            FormulaData SenkouB = REF(((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // AGOL fills only where the lower of Tenkan/Kijun is above the higher span, so both
            // lines clear the whole SenkouA/SenkouB region. AREDOR is the mirror case, with both
            // lines below the lower span.
            FormulaData AGOL = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
            AGOL.SetAttrs("Brush#307FFF00");
            FormulaData AREDOR = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
            AREDOR.SetAttrs("Brush#30F4A460"); //SandyBrown
            // ABLUE and ARED use strict comparisons, so on bars where SenkouA equals SenkouB
            // neither one fills. ACYAN and AVIO treat Tenkan equal to Kijun the same way.
            FormulaData ABLUE = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
            ABLUE.SetAttrs("Brush#300000FF");
            FormulaData ARED = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
            ARED.SetAttrs("Brush#30FF0000"); //Red
            FormulaData ACYAN = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
            ACYAN.SetAttrs("Brush#3500FFFF"); //Cyan
            FormulaData AVIO = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
            AVIO.SetAttrs("Brush#30FF00FF"); //Magenta
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar typical-price average as of the previous bar, and DD1 is the same
            // value one bar earlier. Comparing the two shows whether this short average rose or
            // fell between them.
            FormulaData DD = (REF(MA((H + L + C) / 3, 3), 1));
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = (REF(DD, 1));
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD applies the same one-bar shift to a 15-bar typical-price average; it is drawn
            // only and does not feed any condition below.
            FormulaData WD = (REF(MA((H + L + C) / 3, 15), 1));
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the DD/DD1 pair on each bar and are the bounds used by colouring
            // mode 22.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PLlime fills where DD rose over DD1 and PLgreen where it fell; when DD equals DD1
            // neither region is filled.
            FormulaData PLlime = FILLRGN((DD > DD1), DD, DD1);
            PLlime.SetAttrs("Brush#5000FF00");
            FormulaData PLgreen = FILLRGN((DD < DD1), DD, DD1);
            PLgreen.SetAttrs("Brush#80008000");
            #endregion

            //============= OBV-20's ==============
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), (VOL),
                                    IF(CLOSE < REF(CLOSE, 1), -(VOL), 0)), 0);
            // Each bar adds +VOL when the close is above the previous close, −VOL when it is
            // below, and 0 when it is unchanged; SUM is called with a period of 0 over these
            // amounts.
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");
            // Twenty averages of OBV with periods 3, 6, … 60, so Mk has period 3k; M20's 60 bars
            // match the largest band average above.
            FormulaData M1 = MA(OBV, 3); M1.Name = "M1";
            FormulaData M2 = MA(OBV, 6); M2.Name = "M2";
            FormulaData M3 = MA(OBV, 9); M3.Name = "M3";
            FormulaData M4 = MA(OBV, 12); M4.Name = "M4";
            FormulaData M5 = MA(OBV, 15); M5.Name = "M5";
            FormulaData M6 = MA(OBV, 18); M6.Name = "M6";
            FormulaData M7 = MA(OBV, 21); M7.Name = "M7";
            FormulaData M8 = MA(OBV, 24); M8.Name = "M8";
            FormulaData M9 = MA(OBV, 27); M9.Name = "M9";
            FormulaData M10 = MA(OBV, 30); M10.Name = "M10";
            FormulaData M11 = MA(OBV, 33); M11.Name = "M11";
            FormulaData M12 = MA(OBV, 36); M12.Name = "M12";
            FormulaData M13 = MA(OBV, 39); M13.Name = "M13";
            FormulaData M14 = MA(OBV, 42); M14.Name = "M14";
            FormulaData M15 = MA(OBV, 45); M15.Name = "M15";
            FormulaData M16 = MA(OBV, 48); M16.Name = "M16";
            FormulaData M17 = MA(OBV, 51); M17.Name = "M17";
            FormulaData M18 = MA(OBV, 54); M18.Name = "M18";
            FormulaData M19 = MA(OBV, 57); M19.Name = "M19";
            FormulaData M20 = MA(OBV, 60); M20.Name = "M20";

            // Each Ak is 1 when OBV is at or above Mk and 0 otherwise; the ≥ test means OBV equal
            // to its average counts as 1.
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

            // Total counts how many of the twenty averages OBV is at or above, from 0 to 20. If
            // OBV is above M1 to M10 but below M11 to M20, Total is 10.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA is a 5-bar average of Total; the colour modes compare Total only with its own
            // previous bar, not with TotalA.
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up here, while CloseDn requires a strictly lower close,
            // so a bar with a previous close is in exactly one of the two.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks which of four colour series a bar lands in; modes 1 to 21 share AA1 to
            // AA4, 22 uses AA5 to AA10, 23 uses AA11 to AA16. Any other DALDARA value, including 0,
            // leaves every AA series NaN so no bar is recoloured.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                                                  IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK,
                                              double.NaN)))))))))))))))))))));
            // AA1 holds the bar (STOCK) when the mode's test fails on an up close. In mode 1 that
            // means Total dropped from the previous bar; in mode m from 2 to 21 it means flag
            // A(m−1) is 0. For example, DALDARA 5 tests A4, so OBV below its 12-bar average on an
            // up close lands here. Only one DALDARA test can pass, so the nesting order does not
            // change the result.
            AA1.Name = "AA1";
            // Up-close series carry a white brush, while down-close series use a brush matching
            // their colour; the line colour is what separates the failed (dark red) and passed
            // (blue) cases.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
                                                  IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK,
                                              double.NaN)))))))))))))))))))));
            // AA2 applies the same failing test as AA1 on down closes.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
            // AA3 and AA4 take the passing case: in mode 1, Total at or above the previous bar's
            // value, so an unchanged Total counts as passing; in modes 2 to 21, the chosen flag is
            // 1. Together AA1 to AA4 place each bar with a previous close in exactly one series
            // for any mode from 1 to 21.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
            // AA4 is the passing case on down closes.
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 splits bars by close against the DD/DD1 pair: below the lower is red, at or
            // above the higher is blue, between (or on PLmn) is gold. A close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // When DD equals DD1, PLmn and PLmx coincide and the gold range is empty, so every
            // such bar falls in AA5 to AA8.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // AA7 and AA8 use ≥ PLmx, so a close exactly on the higher line is blue rather than
            // gold.
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // AA9 and AA10 need PLmn ≤ close < PLmx; the half-open range keeps the three price
            // zones from overlapping.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same three-way split against Tenkan and Kijun, with the same
            // rule when the close equals MnTK exactly.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            // With Tenkan 105 and Kijun 102, a close of 101 is red, 103 is gold and 105 is blue;
            // when Tenkan equals Kijun, no bar is gold.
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
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // All sixteen AA series have their text display turned off, the same as the bands and
            // Ichimoku lines.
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

            // Only these series are returned, in this order. Series such as Base, TR, OBV and
            // Total feed the ones listed but are not themselves in the package.
            return new FormulaPackage(new FormulaData[] {UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                                                         Tenkan, Kijun, Chikou, SenkouA, SenkouB, AGOL, AREDOR, ABLUE, ARED, ACYAN, AVIO,
                                                         DD, DD1, WD, PLlime, PLgreen, 
                                                         AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
                                                        }, "");
        }
    }
}
