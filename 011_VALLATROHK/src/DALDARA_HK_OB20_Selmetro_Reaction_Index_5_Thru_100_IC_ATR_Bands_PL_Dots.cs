/*
 * Builds a price-chart overlay from bar data: ATR-scaled bands around a smoothed typical price, an
 * Ichimoku-style set of Tenkan, Kijun, Chikou and Senkou lines with shaded fills, short pivot
 * lines with their own fills, and bar series that recolour candles. The constructor registers the
 * parameters, and Run reads their values from the public fields, stores the data provider, then
 * derives each series from earlier ones in top-down order. Twenty momentum flags over lookbacks 5
 * to 100 and their sum feed the colouring, and the DALDARA field picks which one rule from 1 to 23
 * drives the bar colours. Run returns only the plotted series, so intermediates such as MID, TR
 * and the flags stay inside it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Selmetro_Reaction_Index_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Length of the moving average of typical price that forms MID: default 60, range 10 to
        /// 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for the Tenkan highest high and lowest low, default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun, and also the shift applied to both Senkou lines and to Chikou. SenkouB
        /// uses twice this window, so the default 26 gives a 52-bar range.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes every Chikou value NaN, so nothing plots. Any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar colouring rule that the AA series test against, compared by exact
        /// equality with 1 through 23.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Selmetro_Reaction_Index_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            // Each AddParam takes a name, a default, a minimum and a maximum. DALDARA runs from 0 to
            // 23 to match the colouring rules below.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.UnDef);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.UnDef);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.UnDef);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.UnDef);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.UnDef);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.UnDef);
            // The default 2 selects rule 2, which reads A1, the 5-bar flag.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.UnDef);
        }

        /// <summary>
        /// Builds every series from the bar data and returns the plotted ones in one package. Later
        /// locals read earlier ones, so the statement order matters when moving anything.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, so the provider is in place before any bar series below is read.
            DataProvider = DP;

            #region Plot Statements

            //  Ribbon
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
                // MID is the BBN-bar average of typical price (H + L + C) / 3, taken from the
                // previous bar by REF(..., 1), so the current bar's own prices don't move it.
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over 60 bars and is the centre that all eight bands are built
            // from.
            FormulaData Base = MA(MID, 60);
                Base.Name = "Base";
            // A is the 10-bar ATR, and TR averages it over 60 bars, so the band widths change
            // slowly.
            FormulaData A = 1 * ATR(10);
                A.Name = "A";
            FormulaData TR = MA(A, 60);
                TR.Name = "TR";
            // The bands sit at plus and minus 1.618, 2.618, 4.25 and 6.85 times TR from Base. With
            // Base 100 and TR 2, UB1 is 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7,
            // and LB1 to LB4 mirror them below.
            FormulaData UB4 = Base + 6.85 * TR;
                UB4.Name = "UB4";
                UB4.SetAttrs("width2,colorGray");
                SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR;
                UB3.Name = "UB3";
                UB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR;
                UB2.Name = "UB2";
                UB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR;
                UB1.Name = "UB1";
                UB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB1, false);
            // Cen carries Base's values into the returned package under its own name and style.
            // Base itself is not in the package.
            FormulaData Cen = (Base.Clone());
                Cen.Name = "Cen";
                Cen.SetAttrs("Width3,ColorBlue");
                SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR;
                LB1.Name = "LB1";
                LB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR;
                LB2.Name = "LB2";
                LB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR;
                LB3.Name = "LB3";
                LB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR;
                LB4.Name = "LB4";
                LB4.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB4, false);

            //  Icloud
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
                // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD
                // bars. If the last 9 highs peak at 110 and the lows bottom at 100, Tenkan is 105.
                Tenkan.Name = "Tenkan";
                Tenkan.SetAttrs("ColorCyan");
            // Kijun takes the same midpoint over KIJUNPERIOD bars, so with the defaults it covers
            // 26 bars against Tenkan's 9.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
                Kijun.Name = "Kijun";
                Kijun.SetAttrs("ColorMagenta");
            // The negative offset reads the close KIJUNPERIOD bars ahead, the opposite direction
            // from REF(x, 1), which reads the previous bar.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
                Chikou.Name = "Chikou";
                Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. Rule 23 and
            // the red4 and red5 fills use them as a band.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun });
                MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun });
                MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
                BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
                BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD, so each bar
            // shows the value computed that many bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
                SenkouA.Name = "SenkouA";
                SenkouA.SetAttrs("colorBlue");
            // SenkouB is the midpoint over 2 * KIJUNPERIOD bars, shifted the same way as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
                SenkouB.Name = "SenkouB";
                SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the Senkou cloud on each bar.
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB });
                MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB });
                MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
                BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
                BRSAB.Name = "BRSAB";

                // red4 shades from the lower of Tenkan and Kijun down to the cloud top, but only
                // when both lines are above the whole cloud. red5 shades the mirror case, when
                // both lines are below it. When the pair overlaps the cloud, neither one fills.
                FormulaData red4 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
                red4.SetAttrs("Brush#307FFF00"); //SpringGreen
                FormulaData red5 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
                red5.SetAttrs("Brush#30F4A460"); //SandyBrown
                // blue4 and red6 shade between the Senkou lines according to which one is higher.
                // On a bar where the two are equal, neither condition holds and nothing is shaded.
                FormulaData blue4 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
                blue4.SetAttrs("Brush#300000FF"); //Blue
                FormulaData red6 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
                red6.SetAttrs("Brush#30FF0000"); //Red
                // cyan and magenta apply the same higher-line test to Tenkan and Kijun.
                FormulaData cyan = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
                cyan.SetAttrs("Brush#3500FFFF"); //Cyan
                FormulaData magenta = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
                magenta.SetAttrs("Brush#30FF00FF"); //Magenta

                SETTEXTVISIBLE(Tenkan, false);
                SETTEXTVISIBLE(Kijun, false);
                SETTEXTVISIBLE(Chikou, false);
                SETTEXTVISIBLE(SenkouA, false);
                SETTEXTVISIBLE(SenkouB, false);
                                                
            //  Pivot lines of DD and WD
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
                // DD is a 3-bar average of typical price from the previous bar, DD1 is DD one bar
                // further back, and WD uses 15 bars. PLmx and PLmn below order DD and DD1 to form
                // the band for rule 22.
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 });
                PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 });
                PLmn.Name = "PLmn";
                SETTEXTVISIBLE(DD, false);
                SETTEXTVISIBLE(DD1, false);
                SETTEXTVISIBLE(WD, false);

                // red7 shades between DD and DD1 while DD is rising, and red8 shades while it is
                // falling. Equal values leave the bar unshaded.
                FormulaData red7 = FILLRGN((DD > DD1), DD, DD1);
                red7.SetAttrs("Brush#5000FF00"); //Lime
                FormulaData red8 = FILLRGN((DD < DD1), DD, DD1);
                red8.SetAttrs("Brush#80008000"); //Green

            //  DALDARA Panel Summary
            FormulaData A1 = IF(((H - L) / EMA(H - L, 5) / (V / EMA(V, 5)) * (C - REF(C, 5)) >= 0), 1, 0);
                // Each flag divides the bar range relative to its EMA by the volume relative to
                // its EMA, multiplies that by the close change over the same n bars, and is 1 when
                // the product is zero or more. For n = 5, a range of 2 over an EMA of 1.6 and a
                // volume of 1000 over an EMA of 800 give 1.25 / 1.25. Times a close change of 105
                // - 100 = 5, that makes 5, which is at least 0, so A1 = 1. When H equals L the
                // product is 0, so the flag is 1 whatever the close did.
                A1.Name = "A1";
            FormulaData A2 = IF(((H - L) / EMA(H - L, 10) / (V / EMA(V, 10)) * (C - REF(C, 10)) >= 0), 1, 0);
                // A2 to A20 repeat the same test with the lookback rising by 5 each time, up to
                // 100 on A20.
                A2.Name = "A2";
            FormulaData A3 = IF(((H - L) / EMA(H - L, 15) / (V / EMA(V, 15)) * (C - REF(C, 15)) >= 0), 1, 0);
                A3.Name = "A3";
            FormulaData A4 = IF(((H - L) / EMA(H - L, 20) / (V / EMA(V, 20)) * (C - REF(C, 20)) >= 0), 1, 0);
                A4.Name = "A4";
            FormulaData A5 = IF(((H - L) / EMA(H - L, 25) / (V / EMA(V, 25)) * (C - REF(C, 25)) >= 0), 1, 0);
                A5.Name = "A5";
            FormulaData A6 = IF(((H - L) / EMA(H - L, 30) / (V / EMA(V, 30)) * (C - REF(C, 30)) >= 0), 1, 0);
                A6.Name = "A6";
            FormulaData A7 = IF(((H - L) / EMA(H - L, 35) / (V / EMA(V, 35)) * (C - REF(C, 35)) >= 0), 1, 0);
                A7.Name = "A7";
            FormulaData A8 = IF(((H - L) / EMA(H - L, 40) / (V / EMA(V, 40)) * (C - REF(C, 40)) >= 0), 1, 0);
                A8.Name = "A8";
            FormulaData A9 = IF(((H - L) / EMA(H - L, 45) / (V / EMA(V, 45)) * (C - REF(C, 45)) >= 0), 1, 0);
                A9.Name = "A9";
            FormulaData A10 = IF(((H - L) / EMA(H - L, 50) / (V / EMA(V, 50)) * (C - REF(C, 50)) >= 0), 1, 0);
                A10.Name = "A10";
            FormulaData A11 = IF(((H - L) / EMA(H - L, 55) / (V / EMA(V, 55)) * (C - REF(C, 55)) >= 0), 1, 0);
                A11.Name = "A11";
            FormulaData A12 = IF(((H - L) / EMA(H - L, 60) / (V / EMA(V, 60)) * (C - REF(C, 60)) >= 0), 1, 0);
                A12.Name = "A12";
            FormulaData A13 = IF(((H - L) / EMA(H - L, 65) / (V / EMA(V, 65)) * (C - REF(C, 65)) >= 0), 1, 0);
                A13.Name = "A13";
            FormulaData A14 = IF(((H - L) / EMA(H - L, 70) / (V / EMA(V, 70)) * (C - REF(C, 70)) >= 0), 1, 0);
                A14.Name = "A14";
            FormulaData A15 = IF(((H - L) / EMA(H - L, 75) / (V / EMA(V, 75)) * (C - REF(C, 75)) >= 0), 1, 0);
                A15.Name = "A15";
            FormulaData A16 = IF(((H - L) / EMA(H - L, 80) / (V / EMA(V, 80)) * (C - REF(C, 80)) >= 0), 1, 0);
                A16.Name = "A16";
            FormulaData A17 = IF(((H - L) / EMA(H - L, 85) / (V / EMA(V, 85)) * (C - REF(C, 85)) >= 0), 1, 0);
                A17.Name = "A17";
            FormulaData A18 = IF(((H - L) / EMA(H - L, 90) / (V / EMA(V, 90)) * (C - REF(C, 90)) >= 0), 1, 0);
                A18.Name = "A18";
            FormulaData A19 = IF(((H - L) / EMA(H - L, 95) / (V / EMA(V, 95)) * (C - REF(C, 95)) >= 0), 1, 0);
                A19.Name = "A19";
            FormulaData A20 = IF(((H - L) / EMA(H - L, 100) / (V / EMA(V, 100)) * (C - REF(C, 100)) >= 0), 1, 0);
                A20.Name = "A20";
            // Total counts the flags that are 1, so it ranges from 0 to 20. Rule 1 compares it
            // with its value on the previous bar.
            FormulaData Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");

                // An unchanged close counts as up because CloseUp uses >=. CloseDn is its strict
                // complement, so when both closes are present each bar falls in exactly one of the
                // two.
                FormulaData CloseUp = (CLOSE >= REF(CLOSE, 1));
                    CloseUp.Name = "Closeup";
                FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
                    CloseDn.Name = "CloseDn";

                    // Rules 1 to 21 pick the momentum signal; 2 to 21 read A1..A20 in order, so
                    // DALDARA = n uses the lookback 5 * (n - 1). For example, DALDARA 6 uses A5, the
                    // 25-bar flag. This series paints rising bars white with a dark red outline
                    // when the chosen signal is down. Rule 1 instead counts the signal as down
                    // when Total fell from the previous bar.
                    FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & (CloseUp), STOCK, 
                        IF((DALDARA == 2) & (A1 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 3) & (A2 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 4) & (A3 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 5) & (A4 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 6) & (A5 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 7) & (A6 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 8) & (A7 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 9) & (A8 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 10) & (A9 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 11) & (A10 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 12) & (A11 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 13) & (A12 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 14) & (A13 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 15) & (A14 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 16) & (A15 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 17) & (A16 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 18) & (A17 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 19) & (A18 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 20) & (A19 == 0) & (CloseUp), STOCK, 
                        IF((DALDARA == 21) & (A20 == 0) & (CloseUp), STOCK, double.NaN)))))))))))))))))))));
                            // Each nested IF tests one DALDARA value, so only the branch for the
                            // current setting can return STOCK. Any other setting falls through to
                            // NaN and leaves this series empty on that bar.
                            AA1.Name = "AA1";
                            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

                    // This mirrors AA1 for falling bars, which get a solid dark red body. AA1 to
                    // AA4 split each bar by signal (down or not) and by close direction, so for a
                    // given DALDARA from 1 to 21 a bar matches only one of them.
                    FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & (CloseDn), STOCK,
                        IF((DALDARA == 2) & (A1 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 3) & (A2 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 4) & (A3 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 5) & (A4 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 6) & (A5 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 7) & (A6 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 8) & (A7 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 9) & (A8 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 10) & (A9 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 11) & (A10 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 12) & (A11 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 13) & (A12 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 14) & (A13 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 15) & (A14 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 16) & (A15 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 17) & (A16 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 18) & (A17 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 19) & (A18 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 20) & (A19 == 0) & (CloseDn), STOCK,
                        IF((DALDARA == 21) & (A20 == 0) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
                            AA2.Name = "AA2";
                            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

                    // AA3 and AA4 cover the signal-up side: the chosen flag is 1, or for rule 1,
                    // Total held or rose. With DALDARA 3 and A2 = 1, a bar closing at or above the
                    // previous close goes to AA3 and gets a white body with a blue outline.
                    FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (CloseUp), STOCK,
                        IF((DALDARA == 2) & (A1 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 3) & (A2 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 4) & (A3 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 5) & (A4 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 6) & (A5 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 7) & (A6 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 8) & (A7 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 9) & (A8 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 10) & (A9 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 11) & (A10 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 12) & (A11 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 13) & (A12 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 14) & (A13 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 15) & (A14 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 16) & (A15 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 17) & (A16 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 18) & (A17 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 19) & (A18 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 20) & (A19 == 1) & (CloseUp), STOCK,
                        IF((DALDARA == 21) & (A20 == 1) & (CloseUp), STOCK, double.NaN)))))))))))))))))))));
                            AA3.Name = "AA3";
                            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                    // Falling bars under an up signal get a solid blue body.
                    FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (CloseDn), STOCK,
                        IF((DALDARA == 2) & (A1 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 3) & (A2 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 4) & (A3 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 5) & (A4 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 6) & (A5 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 7) & (A6 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 8) & (A7 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 9) & (A8 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 10) & (A9 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 11) & (A10 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 12) & (A11 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 13) & (A12 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 14) & (A13 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 15) & (A14 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 16) & (A15 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 17) & (A16 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 18) & (A17 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 19) & (A18 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 20) & (A19 == 1) & (CloseDn), STOCK,
                        IF((DALDARA == 21) & (A20 == 1) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
                            AA4.Name = "AA4";
                            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

                    // Rule 22 colours bars against the band between the last two pivot values. Below
                    // the lower value is red, at or above the upper value is blue, and between (or on
                    // PLmn) is gold. When DALDARA is 0 or outside 1..23, every AA series is NaN and no
                    // bar is recoloured.
                    FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & (CloseUp), STOCK, double.NaN);
                        AA5.Name = "AA5";
                        AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

                    FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & (CloseDn), STOCK, double.NaN);
                        AA6.Name = "AA6";
                        AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

                    // For a rule 22 example, DD 101 and DD1 99 give PLmn 99 and PLmx 101. A close
                    // of 98.5 lands in AA5 or AA6, 100 in AA9 or AA10, and 101 in AA7 or AA8, with
                    // CloseUp or CloseDn choosing between the white and the solid body.
                    FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & (CloseUp), STOCK, double.NaN);
                        AA7.Name = "AA7";
                        AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                    FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & (CloseDn), STOCK, double.NaN);
                        AA8.Name = "AA8";
                        AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

                    FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseUp), STOCK, double.NaN);
                        AA9.Name = "AA9";
                        AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

                    FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn), STOCK, double.NaN);
                        AA10.Name = "AA10";
                        AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                    // Rule 23 repeats rule 22's three-zone test, with MnTK and MxTK as the band
                    // edges. With Tenkan 105 and Kijun 103, a close of 102 is red, 104 is gold and
                    // 105 is blue.
                    FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & (CloseUp), STOCK, double.NaN);
                        AA11.Name = "AA11";
                        AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

                    FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & (CloseDn), STOCK, double.NaN);
                        AA12.Name = "AA12";
                        AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

                    FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & (CloseUp), STOCK, double.NaN);
                        AA13.Name = "AA13";
                        AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                    FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & (CloseDn), STOCK, double.NaN);
                        AA14.Name = "AA14";
                        AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

                    FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseUp), STOCK, double.NaN);
                        AA15.Name = "AA15";
                        AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

                    FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn), STOCK, double.NaN);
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
            #endregion

            // The package holds 41 series: nine bands, five cloud lines, six cloud fills, three
            // pivot lines, two pivot fills and sixteen bar series. Series used only as inputs,
            // such as Base, TR, the flags and Total, are not in it.
            return new FormulaPackage(
                 new FormulaData[] { 
                     UB4,
                     UB3,
                     UB2,
                     UB1,
                     Cen,
                     LB1,
                     LB2,
                     LB3,
                     LB4,
                     Tenkan,
                     Kijun,
                     Chikou,
                     SenkouA,
                     SenkouB,
                     red4,
                     red5,
                     blue4,
                     red6,
                     cyan,
                     magenta,
                     DD,
                     DD1,
                     WD,
                     red7,
                     red8,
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
        /// Returns a fixed title, independent of the class name and of the parameter values.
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
