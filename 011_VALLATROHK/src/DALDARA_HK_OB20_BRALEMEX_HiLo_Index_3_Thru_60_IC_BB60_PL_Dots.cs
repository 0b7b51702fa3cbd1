/*
 * Draws a chart overlay from price data. It plots Bollinger-style bands around a lagged
 * typical-price average, an Ichimoku set with shaded regions, and short price lines. It also
 * colours each bar by a rule chosen with the DALDARA setting. The rules use twenty flags that
 * compare the close with high-low midpoints 3 to 60 bars back, their running sum, the price-line
 * band or the Tenkan/Kijun band. Run sets the data provider first, builds each series from earlier
 * ones and returns only the drawn series as one package.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    /// <summary>
    /// Indicator formula: the constructor declares the settings, and Run turns the provider's price
    /// data into the plotted series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BRALEMEX_HiLo_Index_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        public double BBN;
        public double P1;
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colouring rule selector. It is compared with whole numbers 1 to 23 by equality, so a
        /// fractional value such as 2.5 matches no rule and leaves every bar uncoloured.
        /// </summary>
        public double DALDARA;


        /// <summary>
        /// Registers the seven settings with names, default values and ranges. The fields above
        /// hold the values that Run reads.
        /// </summary>
        public DALDARA_HK_OB20_BRALEMEX_HiLo_Index_3_Thru_60_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must come first, because every price series (H, L, C, CLOSE, STOCK) and function
            // used below reads from this provider.
            this.DataProvider = DP;

            //Bollinger
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            // MID is the BBN-bar average of typical price (high+low+close)/3, taken from the
            // previous bar, so the current bar's own prices never move the centre line.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // Band offsets scale the BBN-bar population standard deviation of the close. For
            // example, with MID 100, deviation 2, P1 1 and P2 2, this gives HL 102 and LL 98, and
            // the lines below give HL2 104 and LL2 96.
            FormulaData PP1 = MID + P1 * STDP(CLOSE, BBN);
            PP1.Name = "HL";
            PP1.SetAttrs("Width2,ColorBlack");

            FormulaData PP2 = MID - P1 * STDP(CLOSE, BBN);
            PP2.Name = "LL";
            PP2.SetAttrs("Width2,ColorBlack");

            FormulaData PP3 = MID + P2 * STDP(CLOSE, BBN);
            PP3.Name = "HL2";
            PP3.SetAttrs("Width2,ColorBlack");

            FormulaData PP4 = MID - P2 * STDP(CLOSE, BBN);
            PP4.Name = "LL2";
            PP4.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(PP1, false);
            SETTEXTVISIBLE(PP2, false);
            SETTEXTVISIBLE(PP3, false);
            SETTEXTVISIBLE(PP4, false);

            //Ichimoku
            FormulaData TENKAN = ((HHV(H, TENKANPERIOD)) + (LLV(L, TENKANPERIOD))) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // For example, a 9-bar high of 110 and low of 100 give 105. Kijun uses the same method
            // over KIJUNPERIOD bars.
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");

            FormulaData KIJUN = ((HHV(H, KIJUNPERIOD)) + (LLV(L, KIJUNPERIOD))) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");

            // CHIKOU_PLT is one number, so this switch applies to the whole series: 0 gives an
            // all-NaN line, and any other value shifts the close by a negative KIJUNPERIOD offset.
            FormulaData CHKU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHKU.Name = "Chikou";
            CHKU.SetAttrs("ColorBlack");

            // MAN and MAXTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // the green and sandy fills and serve as the band edges for DALDARA 23.
            FormulaData MAN = MIN(TENKAN, KIJUN);
            MAN.Name = "MnTK";

            FormulaData MAXTK = MAX(TENKAN, KIJUN);
            MAXTK.Name = "MxTK";

            FormulaData UPTK = (TENKAN >= KIJUN);
            UPTK.Name = "BLTK";

            FormulaData DNTK = TENKAN < KIJUN;
            DNTK.Name = "BRTK";

            // Senkou A averages Tenkan and Kijun and shows that average as it stood KIJUNPERIOD
            // bars earlier (26 at the default).
            FormulaData SENA = REF((TENKAN + KIJUN) / 2, KIJUNPERIOD);
            SENA.Name = "SenkouA";
            SENA.SetAttrs("colorBlue");

            // Senkou B takes the high-low midpoint over twice KIJUNPERIOD (52 bars at the default)
            // and applies the same KIJUNPERIOD shift as Senkou A.
            FormulaData SENB = REF(((HHV(H, 2 * KIJUNPERIOD)) + (LLV(L, 2 * KIJUNPERIOD))) / 2, KIJUNPERIOD);
            SENB.Name = "SenkouB";
            SENB.SetAttrs("Colorred");

            FormulaData MINSAB = MIN(SENA, SENB);
            MINSAB.Name = "MnSAB";

            FormulaData MAXSAB = MAX(SENA, SENB);
            MAXSAB.Name = "MxSAB";

            FormulaData UPSAB = (SENA >= SENB);
            UPSAB.Name = "BLSAB";

            FormulaData DNSAB = SENA < SENB;
            DNSAB.Name = "BRSAB";

            //<Above>GreenCloud
            FormulaData MaxGreen = FILLRGN(MAN > MAXSAB, MAN, MAXSAB);
            // Green shades the gap between the lower of Tenkan/Kijun and the cloud top, only while
            // both lines sit fully above the cloud. The sandy fill below covers the mirror case,
            // where both lines sit fully below the cloud bottom.
            MaxGreen.SetAttrs("Brush#307FFF00");
            // Its test uses strict less-than, so a bar where the upper Tenkan/Kijun line touches
            // the cloud bottom gets neither this fill nor the green one.
            FormulaData MaxSandyBrown = FILLRGN(MAXTK < MINSAB, MAXTK, MINSAB);
            MaxSandyBrown.SetAttrs("Brush#30F4A460");
            //<Above>BlueCloud
            FormulaData CloudBLUE = FILLRGN(SENA > SENB, SENA, SENB); CloudBLUE.SetAttrs("Brush#300000FF");
            //<Below>PinkCloud
            FormulaData CloudRED = FILLRGN(SENB > SENA, SENA, SENB); CloudRED.SetAttrs("Brush#30FF0000");
            //TenkanBlueCloud
            FormulaData TenkanBlueCloud = FILLRGN(TENKAN > KIJUN, TENKAN, KIJUN); TenkanBlueCloud.SetAttrs("Brush#3500FFFF");
            //TenkanPinkCloud
            FormulaData TenkanPinkCloud = FILLRGN(KIJUN > TENKAN, TENKAN, KIJUN); TenkanPinkCloud.SetAttrs("Brush#30FF00FF");

            // Ichimoku lines are drawn without value text, like the band lines above.
            SETTEXTVISIBLE(TENKAN, false);
            SETTEXTVISIBLE(KIJUN, false);
            SETTEXTVISIBLE(CHKU, false);
            SETTEXTVISIBLE(SENA, false);
            SETTEXTVISIBLE(SENB, false);

            //Price Lines
            FormulaData DailyDiv = REF(MA((H + L + C) / 3, 3), 1);
            // DD is the 3-bar typical-price average, shifted one bar back, like MID.
            DailyDiv.Name = "DD";
            DailyDiv.SetAttrs("Width2,ColorDarkGreen");

            // DD1 is DD one bar earlier, so the pair shows whether the short average rose or fell
            // since the previous bar.
            FormulaData DDy1 = REF(DailyDiv, 1);
            DDy1.Name = "DD1";
            DDy1.SetAttrs("Width2,ColorDarkGreen");

            // WD applies the same lagged typical-price average over 15 bars. It is plotted but not
            // used by any colouring rule.
            FormulaData WDL = REF(MA((H + L + C) / 3, 15), 1);
            WDL.Name = "WD";
            WDL.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower of the two short lines. DALDARA 22 uses them as
            // its band edges.
            FormulaData PLmx = MAX(DailyDiv, DDy1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DailyDiv, DDy1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DailyDiv, false);
            SETTEXTVISIBLE(DDy1, false);
            SETTEXTVISIBLE(WDL, false);

            // The two fills split on the direction of DD against DD1. When they are equal, neither
            // condition holds and no fill is drawn.
            FormulaData PLup = FILLRGN(DailyDiv > DDy1, DailyDiv, DDy1);
            PLup.SetAttrs("Brush#5000FF00");

            FormulaData PLM = FILLRGN(DailyDiv < DDy1, DailyDiv, DDy1);
            PLM.SetAttrs("Brush#80008000");

            //Indextest
            FormulaData B1 = (LOG(C / REF((HHV(H, 3) + LLV(L, 3)) / 2, 3)) + 1) * 50;
            // Each B compares the close with the high-low midpoint of the last n bars, taken as it
            // stood n bars ago, where n is 3 times the B's number (3 to 60). Any log of a ratio of
            // 1 is 0, so B equals 50 exactly when the close equals that midpoint, and B is above
            // 50 when the close is higher.
            B1.Name = "B1";
            // The remaining B series repeat the formula with n rising by 3 each time. Changing the
            // step or the +1 and *50 scaling moves the 50 threshold used by the A flags below.
            FormulaData B2 = (LOG(C / REF((HHV(H, 6) + LLV(L, 6)) / 2, 6)) + 1) * 50;
            B2.Name = "B2";
            FormulaData B3 = (LOG(C / REF((HHV(H, 9) + LLV(L, 9)) / 2, 9)) + 1) * 50;
            B3.Name = "B3";
            FormulaData B4 = (LOG(C / REF((HHV(H, 12) + LLV(L, 12)) / 2, 12)) + 1) * 50;
            B4.Name = "B4";
            FormulaData B5 = (LOG(C / REF((HHV(H, 15) + LLV(L, 15)) / 2, 15)) + 1) * 50;
            B5.Name = "B5";
            FormulaData B6 = (LOG(C / REF((HHV(H, 18) + LLV(L, 18)) / 2, 18)) + 1) * 50;
            B6.Name = "B6";
            FormulaData B7 = (LOG(C / REF((HHV(H, 21) + LLV(L, 21)) / 2, 21)) + 1) * 50;
            B7.Name = "B7";
            FormulaData B8 = (LOG(C / REF((HHV(H, 24) + LLV(L, 24)) / 2, 24)) + 1) * 50;
            B8.Name = "B8";
            FormulaData B9 = (LOG(C / REF((HHV(H, 27) + LLV(L, 27)) / 2, 27)) + 1) * 50;
            B9.Name = "B9";
            FormulaData B10 = (LOG(C / REF((HHV(H, 30) + LLV(L, 30)) / 2, 30)) + 1) * 50;
            B10.Name = "B10";
            FormulaData B11 = (LOG(C / REF((HHV(H, 33) + LLV(L, 33)) / 2, 33)) + 1) * 50;
            B11.Name = "B11";
            FormulaData B12 = (LOG(C / REF((HHV(H, 36) + LLV(L, 36)) / 2, 36)) + 1) * 50;
            B12.Name = "B12";
            FormulaData B13 = (LOG(C / REF((HHV(H, 39) + LLV(L, 39)) / 2, 39)) + 1) * 50;
            B13.Name = "B13";
            FormulaData B14 = (LOG(C / REF((HHV(H, 42) + LLV(L, 42)) / 2, 42)) + 1) * 50;
            B14.Name = "B14";
            FormulaData B15 = (LOG(C / REF((HHV(H, 45) + LLV(L, 45)) / 2, 45)) + 1) * 50;
            B15.Name = "B15";
            FormulaData B16 = (LOG(C / REF((HHV(H, 48) + LLV(L, 48)) / 2, 48)) + 1) * 50;
            B16.Name = "B16";
            FormulaData B17 = (LOG(C / REF((HHV(H, 51) + LLV(L, 51)) / 2, 51)) + 1) * 50;
            B17.Name = "B17";
            FormulaData B18 = (LOG(C / REF((HHV(H, 54) + LLV(L, 54)) / 2, 54)) + 1) * 50;
            B18.Name = "B18";
            FormulaData B19 = (LOG(C / REF((HHV(H, 57) + LLV(L, 57)) / 2, 57)) + 1) * 50;
            B19.Name = "B19";
            FormulaData B20 = (LOG(C / REF((HHV(H, 60) + LLV(L, 60)) / 2, 60)) + 1) * 50;
            B20.Name = "B20";

            // Each A flag is 1 when the close is at or above its B's old midpoint and 0 otherwise.
            // For example, a close of 105 against a midpoint of 100 gives a ratio of 1.05, a
            // positive log, B above 50, and A equal to 1.
            FormulaData A1 = IF(B1 >= 50, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 >= 50, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 >= 50, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 >= 50, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 >= 50, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 >= 50, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8 >= 50, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 >= 50, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(B11 >= 50, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 >= 50, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 >= 50, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 >= 50, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 >= 50, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 >= 50, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 >= 50, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 >= 50, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 >= 50, 1, 0);
            A20.Name = "A20";

            // With all twenty tests passing, Total is 20. For example, 14 passes today against 15
            // yesterday counts as falling for DALDARA 1.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // Total is the number of passing flags on the bar, from 0 to 20. DALDARA 1 compares it
            // with its own previous value.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            //PriceActionColoringAlgo
            FormulaData UP = CLOSE >= REF(CLOSE, 1);
            // Unchanged closes count as up, because UP uses >=. UP and DN are exact complements,
            // so every bar falls into one of them.
            UP.Name = "Closeup";
            FormulaData DN = CLOSE < REF(CLOSE, 1);
            DN.Name = "CloseDn";

            // Bar-colouring rule selector. DALDARA 1 compares Total with the previous bar, and DALDARA n
            // for n from 2 to 21 tests the single flag A(n-1), whose lookback is 3*(n-1) bars. For
            // example, DALDARA 2 uses A1 (3 bars) and DALDARA 21 uses A20 (60 bars). DALDARA 22 and 23 are
            // handled further down. Any other value, including the default minimum of 0, leaves
            // every bar series NaN, so no bar is coloured. This series is the "weak and closed up"
            // case: falling Total or flag 0, with a white body.
            FormulaData Intest0B = IF(DALDARA == 1 & Total < REF(Total, 1) & UP, STOCK, IF(DALDARA == 2 & A1 == 0 & UP, STOCK, IF(DALDARA == 3 & A2 == 0 & UP, STOCK, IF(DALDARA == 4 & A3 == 0 & UP, STOCK, IF(DALDARA == 5 & A4 == 0 & UP, STOCK, IF(DALDARA == 6 & A5 == 0 & UP, STOCK, IF(DALDARA == 7 & A6 == 0 & UP, STOCK, IF(DALDARA == 8 & A7 == 0 & UP, STOCK, IF(DALDARA == 9 & A8 == 0 & UP, STOCK, IF(DALDARA == 10 & A9 == 0 & UP, STOCK, IF(DALDARA == 11 & A10 == 0 & UP, STOCK, IF(DALDARA == 12 & A11 == 0 & UP, STOCK, IF(DALDARA == 13 & A12 == 0 & UP, STOCK, IF(DALDARA == 14 & A13 == 0 & UP, STOCK, IF(DALDARA == 15 & A14 == 0 & UP, STOCK, IF(DALDARA == 16 & A15 == 0 & UP, STOCK, IF(DALDARA == 17 & A16 == 0 & UP, STOCK, IF(DALDARA == 18 & A17 == 0 & UP, STOCK, IF(DALDARA == 19 & A18 == 0 & UP, STOCK, IF(DALDARA == 20 & A19 == 0 & UP, STOCK, IF(DALDARA == 21 & A20 == 0 & UP, STOCK, Double.NaN)))))))))))))))))))));
            // STOCK passes the whole bar through when a rule matches, and NaN draws nothing. The
            // MONOSTOCK attributes then paint the bar with this series' body and outline colours.
            Intest0B.Name = "AA1";
            Intest0B.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same selector chain as above, but for bars that closed down. For DALDARA 1 to 21 the
            // four AA1 to AA4 series split every bar by up or down close and by flag 0 or 1, so
            // exactly one of them draws each bar. Any edit to one chain must be mirrored in the
            // other three.
            FormulaData Intest0R = IF(DALDARA == 1 & Total < REF(Total, 1) & DN, STOCK, IF(DALDARA == 2 & A1 == 0 & DN, STOCK, IF(DALDARA == 3 & A2 == 0 & DN, STOCK, IF(DALDARA == 4 & A3 == 0 & DN, STOCK, IF(DALDARA == 5 & A4 == 0 & DN, STOCK, IF(DALDARA == 6 & A5 == 0 & DN, STOCK, IF(DALDARA == 7 & A6 == 0 & DN, STOCK, IF(DALDARA == 8 & A7 == 0 & DN, STOCK, IF(DALDARA == 9 & A8 == 0 & DN, STOCK, IF(DALDARA == 10 & A9 == 0 & DN, STOCK, IF(DALDARA == 11 & A10 == 0 & DN, STOCK, IF(DALDARA == 12 & A11 == 0 & DN, STOCK, IF(DALDARA == 13 & A12 == 0 & DN, STOCK, IF(DALDARA == 14 & A13 == 0 & DN, STOCK, IF(DALDARA == 15 & A14 == 0 & DN, STOCK, IF(DALDARA == 16 & A15 == 0 & DN, STOCK, IF(DALDARA == 17 & A16 == 0 & DN, STOCK, IF(DALDARA == 18 & A17 == 0 & DN, STOCK, IF(DALDARA == 19 & A18 == 0 & DN, STOCK, IF(DALDARA == 20 & A19 == 0 & DN, STOCK, IF(DALDARA == 21 & A20 == 0 & DN, STOCK, Double.NaN)))))))))))))))))))));
            // Dark red body with dark red outline: the weak rule holds and the bar closed down.
            Intest0R.Name = "AA2";
            Intest0R.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            //AdustIntest3
            FormulaData Intest3B = IF(DALDARA == 1 & Total >= REF(Total, 1) & UP, STOCK, IF(DALDARA == 2 & A1 == 1 & UP, STOCK, IF(DALDARA == 3 & A2 == 1 & UP, STOCK, IF(DALDARA == 4 & A3 == 1 & UP, STOCK, IF(DALDARA == 5 & A4 == 1 & UP, STOCK, IF(DALDARA == 6 & A5 == 1 & UP, STOCK, IF(DALDARA == 7 & A6 == 1 & UP, STOCK, IF(DALDARA == 8 & A7 == 1 & UP, STOCK, IF(DALDARA == 9 & A8 == 1 & UP, STOCK, IF(DALDARA == 10 & A9 == 1 & UP, STOCK, IF(DALDARA == 11 & A10 == 1 & UP, STOCK, IF(DALDARA == 12 & A11 == 1 & UP, STOCK, IF(DALDARA == 13 & A12 == 1 & UP, STOCK, IF(DALDARA == 14 & A13 == 1 & UP, STOCK, IF(DALDARA == 15 & A14 == 1 & UP, STOCK, IF(DALDARA == 16 & A15 == 1 & UP, STOCK, IF(DALDARA == 17 & A16 == 1 & UP, STOCK, IF(DALDARA == 18 & A17 == 1 & UP, STOCK, IF(DALDARA == 19 & A18 == 1 & UP, STOCK, IF(DALDARA == 20 & A19 == 1 & UP, STOCK, IF(DALDARA == 21 & A20 == 1 & UP, STOCK, Double.NaN)))))))))))))))))))));
            // This is the strong case for DALDARA 1 to 21: Total is not below the previous bar's,
            // or the chosen flag is 1. Together with the weak case above, the two cover every bar.
            Intest3B.Name = "AA3";
            Intest3B.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Blue body with blue outline: the strong rule holds and the bar closed down.
            FormulaData Intest3R = IF(DALDARA == 1 & Total >= REF(Total, 1) & DN, STOCK, IF(DALDARA == 2 & A1 == 1 & DN, STOCK, IF(DALDARA == 3 & A2 == 1 & DN, STOCK, IF(DALDARA == 4 & A3 == 1 & DN, STOCK, IF(DALDARA == 5 & A4 == 1 & DN, STOCK, IF(DALDARA == 6 & A5 == 1 & DN, STOCK, IF(DALDARA == 7 & A6 == 1 & DN, STOCK, IF(DALDARA == 8 & A7 == 1 & DN, STOCK, IF(DALDARA == 9 & A8 == 1 & DN, STOCK, IF(DALDARA == 10 & A9 == 1 & DN, STOCK, IF(DALDARA == 11 & A10 == 1 & DN, STOCK, IF(DALDARA == 12 & A11 == 1 & DN, STOCK, IF(DALDARA == 13 & A12 == 1 & DN, STOCK, IF(DALDARA == 14 & A13 == 1 & DN, STOCK, IF(DALDARA == 15 & A14 == 1 & DN, STOCK, IF(DALDARA == 16 & A15 == 1 & DN, STOCK, IF(DALDARA == 17 & A16 == 1 & DN, STOCK, IF(DALDARA == 18 & A17 == 1 & DN, STOCK, IF(DALDARA == 19 & A18 == 1 & DN, STOCK, IF(DALDARA == 20 & A19 == 1 & DN, STOCK, IF(DALDARA == 21 & A20 == 1 & DN, STOCK, Double.NaN)))))))))))))))))))));
            Intest3R.Name = "AA4";
            Intest3R.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            //Indextest4
            FormulaData Intest4RB = IF(DALDARA == 22 & CLOSE < PLmn & UP, STOCK, Double.NaN);
            // For DALDARA 22, each bar falls into one of three zones against the price-line band:
            // red below PLmn, blue at or above PLmx, and gold in between. Each zone is then split
            // by up or down close. For example, with DD 101 and DD1 99, a close of 100 is gold.
            Intest4RB.Name = "AA5";
            Intest4RB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData Intest4RR = IF(DALDARA == 22 & CLOSE < PLmn & DN, STOCK, Double.NaN);
            Intest4RR.Name = "AA6";
            Intest4RR.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close at or above PLmx is blue. This uses >=, so a close equal to the upper edge
            // counts as blue and not gold.
            FormulaData Intest4GB = IF(DALDARA == 22 & CLOSE >= PLmx & UP, STOCK, Double.NaN);
            Intest4GB.Name = "AA7";
            Intest4GB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData Intest4GG = IF(DALDARA == 22 & CLOSE >= PLmx & DN, STOCK, Double.NaN);
            Intest4GG.Name = "AA8";
            Intest4GG.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold zone is half-open, from PLmn up to but not including PLmx. When DD equals
            // DD1, the zone is empty, and every bar is either red or blue.
            FormulaData Intest4OB = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & UP, STOCK, Double.NaN);
            Intest4OB.Name = "AA9";
            Intest4OB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData Intest4OO = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & DN, STOCK, Double.NaN);
            Intest4OO.Name = "AA10";
            Intest4OO.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            //Indextest5
            FormulaData Intest5RB = IF(DALDARA == 23 & CLOSE < MAN & UP, STOCK, Double.NaN);
            // DALDARA 23 repeats the three-zone split of rule 22, using MAN and MAXTK from Tenkan
            // and Kijun in place of the price-line edges.
            Intest5RB.Name = "AA11";
            Intest5RB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData Intest5RR = IF(DALDARA == 23 & CLOSE < MAN & DN, STOCK, Double.NaN);
            Intest5RR.Name = "AA12";
            Intest5RR.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close at or above the higher of Tenkan and Kijun is blue, matching the >= boundary
            // used in rule 22.
            FormulaData Intest5GB = IF(DALDARA == 23 & CLOSE >= MAXTK & UP, STOCK, Double.NaN);
            Intest5GB.Name = "AA13";
            Intest5GB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData Intest5GG = IF(DALDARA == 23 & CLOSE >= MAXTK & DN, STOCK, Double.NaN);
            Intest5GG.Name = "AA14";
            Intest5GG.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // The gold zone lies between Tenkan and Kijun. It is empty on bars where the two lines
            // are equal.
            FormulaData Intest5OB = IF(DALDARA == 23 & CLOSE >= MAN & CLOSE < MAXTK & UP, STOCK, Double.NaN);
            Intest5OB.Name = "AA15";
            Intest5OB.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData Intest5OO = IF(DALDARA == 23 & CLOSE >= MAN & CLOSE < MAXTK & DN, STOCK, Double.NaN);
            Intest5OO.Name = "AA16";
            Intest5OO.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // All sixteen bar-colouring series are drawn without value text.
            SETTEXTVISIBLE(Intest0B, false);

            SETTEXTVISIBLE(Intest0R, false);

            //Intest3B
            SETTEXTVISIBLE(Intest3B, false);

            //Intest3R
            SETTEXTVISIBLE(Intest3R, false);

            SETTEXTVISIBLE(Intest4RB, false);

            SETTEXTVISIBLE(Intest4RR, false);

            //Intest4GB
            SETTEXTVISIBLE(Intest4GB, false);

            SETTEXTVISIBLE(Intest4GG, false);

            SETTEXTVISIBLE(Intest4OB, false);

            SETTEXTVISIBLE(Intest4OO, false);

            //Intest5RB
            SETTEXTVISIBLE(Intest5RB, false);

            //Intest5RR
            SETTEXTVISIBLE(Intest5RR, false);

            //Intest5GB
            SETTEXTVISIBLE(Intest5GB, false);

            SETTEXTVISIBLE(Intest5GG, false);

            SETTEXTVISIBLE(Intest5OB, false);

            SETTEXTVISIBLE(Intest5OO, false);

            // Only series listed here are drawn. Intermediates such as the B and A series, Total,
            // MAN, MAXTK, PLmx and PLmn feed the rules above but are not returned. A new plotted
            // series must be added to this array.
            return new FormulaPackage(new FormulaData[] { MID, PP1, PP2, PP3, PP4, TENKAN, KIJUN, CHKU, SENA, SENB, MaxGreen, MaxSandyBrown, CloudBLUE, CloudRED, TenkanBlueCloud, TenkanPinkCloud, DailyDiv, DDy1, WDL, PLup, PLM, Intest0B, Intest0R, Intest3B, Intest3R, Intest4RB, Intest4RR, Intest4GB, Intest4GG, Intest4OB, Intest4OO, Intest5RB, Intest5RR, Intest5GB, Intest5GG, Intest5OB, Intest5OO,}, "");
        }

        #region properties
        /// <summary>
        /// The name "Clouds" is shown for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
