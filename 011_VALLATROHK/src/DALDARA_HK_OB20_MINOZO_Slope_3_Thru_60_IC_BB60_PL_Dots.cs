/*
 * Builds a price-chart overlay from bar data: Bollinger-style bands around a lagged typical-price
 * average, Ichimoku lines with shaded regions, short and medium lagged averages with up/down
 * shading, and sixteen series of coloured price bars. Run computes every series in one pass and
 * returns the drawn ones together in a single FormulaPackage. The bar series depend on DALDARA:
 * modes 1 to 21 read twenty EMA slope flags (EMA periods 3 to 60 in steps of 3), mode 22 reads the
 * DD/DD1 band, and mode 23 reads the Tenkan/Kijun envelope. Within each mode, the outline colour
 * shows the trend condition and the fill shows whether the close rose or fell from the prior bar.
 */
using System;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_MINOZO_Slope_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Parameter values read by Run, registered in the constructor under matching names (cased
        /// differently for TenkanPeriod, KijunPeriod and Chikou_Plt). DALDARA and CHIKOU_PLT are
        /// tested with exact equality, so a fractional DALDARA such as 2.5 matches no mode and no
        /// bars are drawn.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_OB20_MINOZO_Slope_3_Thru_60_IC_BB60_PL_Dots()
            : base()
        {
            // BBN sets both the averaging window for MID and the window of the close standard
            // deviation that spaces all four bands.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Default);
            // P1 and P2 are standard-deviation multipliers for the inner and outer band pairs.
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Default);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Default);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Default);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Default);
            // Chikou_Plt works as an on/off switch: 0 hides the Chikou line, and any other value
            // shows it.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
            // DALDARA selects the bar-colouring mode. 1 compares Total with the prior bar, 2 to 21 use
            // a single EMA slope, 22 uses the DD/DD1 band, and 23 uses the Tenkan/Kijun envelope.
            // With DALDARA 0 no coloured bars are drawn at all.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Default);

        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that the price series used below (H, L, C, CLOSE, STOCK) come from
            // the provider passed to this call.
            this.DataProvider = DP;

            // ***** INDICATORS *****

            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; // Bollinger Midline
            // MID averages the typical price (H+L+C)/3 over BBN bars and takes the previous bar's
            // value, so a bar's own prices never feed its midline. For example, with H 12, L 8 and
            // C 10 the typical price is 10.
            MID.SetAttrs("Width3,ColorBlue");
            // The bands are spaced by the population standard deviation of CLOSE, not of the
            // typical price. With MID 100, STDP 2, P1 1 and P2 2: HL 102, LL 98, HL2 104, LL2 96.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN); HL.Name = "HL"; // Band 1 up
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - P1 * STDP(CLOSE, BBN); LL.Name = "LL"; // Band 1 down
            LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN); HL2.Name = "HL2"; // Band 2 up
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN); LL2.Name = "LL2"; // Band 2 down
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars;
            // with a 9-bar high of 110 and low of 100 it is 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0f; Tenkan.Name = "Tenkan"; // Tenkan-Sen
            Tenkan.SetAttrs("ColorCyan");
            // Kijun uses the same midpoint rule over KIJUNPERIOD bars (26 by default).
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0f; Kijun.Name = "Kijun"; // Kijun-Sen
            Kijun.SetAttrs("ColorMagenta");

            // DALDARA and CHIKOU_PLT are doubles, so the == test is a scalar bool that is cast into a
            // series. When CHIKOU_PLT is 0 the whole line is NaN and hidden; otherwise the line
            // shows the close from KIJUNPERIOD bars ahead, which means it is NaN on the last
            // KIJUNPERIOD bars.
            FormulaData Chikou = IF((FormulaData)(CHIKOU_PLT == 0.0f), double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; // CHIKOU  ===  C[-KIJUNPERIOD]
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They feed the
            // cloud fills and the DALDARA 23 bar zones.
            FormulaData MnTK = MIN(new FormulaData[] { Tenkan, Kijun }); MnTK.Name = "MnTK"; // Lower Cloud?
            FormulaData MxTK = MAX(new FormulaData[] { Tenkan, Kijun }); MxTK.Name = "MxTK"; // Upper Cloud?

            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // SenkouA averages Tenkan and Kijun and shifts the result KIJUNPERIOD bars later, so
            // each bar shows the value from 26 bars earlier by default. The first KIJUNPERIOD bars
            // have no value.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0f, KIJUNPERIOD); SenkouA.Name = "SenkouA"; // STEP 3: Senkou Span A
            SenkouA.SetAttrs("colorBlue");
            // SenkouB takes the high/low midpoint over twice KIJUNPERIOD (52 bars by default) and
            // gets the same forward shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2.0f * KIJUNPERIOD) + LLV(L, 2.0f * KIJUNPERIOD)) / 2.0f, KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; // STEP 4: Senkou Span B
            SenkouB.SetAttrs("Colorred");


            // ****** CLOUD FOR THE CHART BELOW ******
            FormulaData MnSAB = MIN(new FormulaData[] { SenkouA, SenkouB }); MnSAB.Name = "MnSAB"; // Lower Cloud?
            // MnSAB and MxSAB are the lower and upper edges of the Senkou cloud on each bar.
            FormulaData MxSAB = MAX(new FormulaData[] { SenkouA, SenkouB }); MxSAB.Name = "MxSAB"; // Upper Cloud?

            (SenkouA >= SenkouB).Name = "BLSAB"; // Insert before a comparison across timeframes: (SenkouA >= SenkouB) AND
            (SenkouA < SenkouB).Name = "BRSAB"; // Insert before a comparison across timeframes: (SenkouA < SenkouB) AND

            // Fills green only where both Tenkan and Kijun lie above the whole Senkou cloud.
            // BelowCloudFill fills only where both lie below it.
            FormulaData AboveCloudFill = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); AboveCloudFill.SetAttrs("Brush#307FFF00"); // Green fill chart regions
            FormulaData BelowCloudFill = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); BelowCloudFill.SetAttrs("Brush#30F4A460"); //  Sandy brown fill chart regions
            // SenkouAFill and SenkouBFill use strict comparisons, so on bars where SenkouA equals
            // SenkouB neither region is filled.
            FormulaData SenkouAFill = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB); SenkouAFill.SetAttrs("Brush#300000FF"); //  Blue fill chart regions
            FormulaData SenkouBFill = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB); SenkouBFill.SetAttrs("Brush#30FF0000"); // Red fill chart regions
            // Tenkan/Kijun fills follow the same rule: cyan where Tenkan is above Kijun, magenta
            // where it is below, and nothing where they are equal.
            FormulaData TenkanFill = FILLRGN((Tenkan > Kijun), Tenkan, Kijun); TenkanFill.SetAttrs("Brush#3500FFFF"); // THIS IS THE MOST IMPORTANT; For the chart below!
            FormulaData KijunFill = FILLRGN((Kijun > Tenkan), Tenkan, Kijun); KijunFill.SetAttrs("Brush#30FF00FF"); // THIS IS THE MOST IMPORTANT; For the chart below!

            // Hide Cloud Values
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);


            // DD is a 3-bar average of typical price, read from the previous bar.
            FormulaData DD = REF(MA((H + L + C) / 3.0f, 3), 1); DD.Name = "DD"; // Day Line
            (DD).SetAttrs("Width2,ColorDarkGreen");
            // DD1 is DD one further bar back, so DD > DD1 means the short average rose between the
            // last two completed bars.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; // Day Line
            (DD1).SetAttrs("Width2,ColorDarkGreen");

            // WD applies the same lagged typical-price average over 15 bars.
            FormulaData WD = REF(MA((H + L + C) / 3.0f, 15), 1); WD.Name = "WD"; // Week Line
            (WD).SetAttrs("Width3,ColorRed");

            // PLmx and PLmn order DD and DD1 per bar, giving the band that DALDARA 22 measures the
            // close against.
            FormulaData PLmx = MAX(new FormulaData[] { DD, DD1 }); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(new FormulaData[] { DD, DD1 }); PLmn.Name = "PLmn";

            // These create up & down shades on price chart. Users do not usually show
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 in light green while DD is above DD1 and in dark green
            // while it is below; equal values leave a gap.
            FormulaData DDUpFill = FILLRGN((DD > DD1), DD, DD1); DDUpFill.SetAttrs("Brush#5000FF00"); // Fill Color
            FormulaData DDDownFill = FILLRGN((DD < DD1), DD, DD1); DDDownFill.SetAttrs("Brush#80008000"); // Fill Color

            // Number 20 of dots, has no skip bar error with EMAN
            FormulaData EMA1 = EMA(C, 3); EMA1.Name = "EMA1";
            // Each SLOPE is ROR of its EMA with argument 2; only its sign is used below, through
            // the A flags.
            FormulaData SLOPE1 = ROR(EMA1, 2); SLOPE1.Name = "SLOPE1";
            FormulaData EMA2 = EMA(C, 6); EMA2.Name = "EMA2";
            FormulaData SLOPE2 = ROR(EMA2, 2); SLOPE2.Name = "SLOPE2";
            FormulaData EMA3 = EMA(C, 9); EMA3.Name = "EMA3";
            FormulaData SLOPE3 = ROR(EMA3, 2); SLOPE3.Name = "SLOPE3";
            FormulaData EMA4 = EMA(C, 12); EMA4.Name = "EMA4";
            FormulaData SLOPE4 = ROR(EMA4, 2); SLOPE4.Name = "SLOPE4";
            FormulaData EMA5 = EMA(C, 15); EMA5.Name = "EMA5";
            FormulaData SLOPE5 = ROR(EMA5, 2); SLOPE5.Name = "SLOPE5";
            FormulaData EMA6 = EMA(C, 18); EMA6.Name = "EMA6";
            FormulaData SLOPE6 = ROR(EMA6, 2); SLOPE6.Name = "SLOPE6";
            FormulaData EMA7 = EMA(C, 21); EMA7.Name = "EMA7";
            FormulaData SLOPE7 = ROR(EMA7, 2); SLOPE7.Name = "SLOPE7";
            FormulaData EMA8 = EMA(C, 24); EMA8.Name = "EMA8";
            FormulaData SLOPE8 = ROR(EMA8, 2); SLOPE8.Name = "SLOPE8";
            FormulaData EMA9 = EMA(C, 27); EMA9.Name = "EMA9";
            FormulaData SLOPE9 = ROR(EMA9, 2); SLOPE9.Name = "SLOPE9";
            FormulaData EMA10 = EMA(C, 30); EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2); SLOPE10.Name = "SLOPE10";
            FormulaData EMA11 = EMA(C, 33); EMA11.Name = "EMA11";
            FormulaData SLOPE11 = ROR(EMA11, 2); SLOPE11.Name = "SLOPE11";
            FormulaData EMA12 = EMA(C, 36); EMA12.Name = "EMA12";
            FormulaData SLOPE12 = ROR(EMA12, 2); SLOPE12.Name = "SLOPE12";
            FormulaData EMA13 = EMA(C, 39); EMA13.Name = "EMA13";
            FormulaData SLOPE13 = ROR(EMA13, 2); SLOPE13.Name = "SLOPE13";
            FormulaData EMA14 = EMA(C, 42); EMA14.Name = "EMA14";
            FormulaData SLOPE14 = ROR(EMA14, 2); SLOPE14.Name = "SLOPE14";
            FormulaData EMA15 = EMA(C, 45); EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2); SLOPE15.Name = "SLOPE15";
            FormulaData EMA16 = EMA(C, 48); EMA16.Name = "EMA16";
            FormulaData SLOPE16 = ROR(EMA16, 2); SLOPE16.Name = "SLOPE16";
            FormulaData EMA17 = EMA(C, 51); EMA17.Name = "EMA17";
            FormulaData SLOPE17 = ROR(EMA17, 2); SLOPE17.Name = "SLOPE17";
            FormulaData EMA18 = EMA(C, 54); EMA18.Name = "EMA18";
            FormulaData SLOPE18 = ROR(EMA18, 2); SLOPE18.Name = "SLOPE18";
            FormulaData EMA19 = EMA(C, 57); EMA19.Name = "EMA19";
            FormulaData SLOPE19 = ROR(EMA19, 2); SLOPE19.Name = "SLOPE19";
            // EMA n uses period 3n, so EMA20 is the longest at 60 bars and SLOPE20 reacts most
            // slowly.
            FormulaData EMA20 = EMA(C, 60); EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2); SLOPE20.Name = "SLOPE20";


            // CURVES PART
            FormulaData A1 = IF(SLOPE1 >= 0, 1, 0); A1.Name = "A1";
            // Each A flag is 1 when its slope is zero or positive and 0 when negative, so a flat
            // EMA counts as rising.
            FormulaData A2 = IF(SLOPE2 >= 0, 1, 0); A2.Name = "A2";
            FormulaData A3 = IF(SLOPE3 >= 0, 1, 0); A3.Name = "A3";
            FormulaData A4 = IF(SLOPE4 >= 0, 1, 0); A4.Name = "A4";
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A6 = IF(SLOPE6 >= 0, 1, 0); A6.Name = "A6";
            FormulaData A7 = IF(SLOPE7 >= 0, 1, 0); A7.Name = "A7";
            FormulaData A8 = IF(SLOPE8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A9 = IF(SLOPE9 >= 0, 1, 0); A9.Name = "A9";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0); A10.Name = "A10";

            FormulaData A11 = IF(SLOPE11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(SLOPE12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(SLOPE13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(SLOPE14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(SLOPE16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(SLOPE17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(SLOPE18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(SLOPE19 >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0); A20.Name = "A20";


            // Total counts how many of the twenty EMAs are not falling, from 0 to 20. For example,
            // if the 3- to 39-bar EMAs rise and the rest fall, flags A1 to A13 are 1 and Total is
            // 13.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // TotalA is a 5-bar simple average of Total; for Totals 10, 12, 14, 16 and 18 it is
            // 14.
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn are complementary (>= against <), so on each bar with a prior
            // close exactly one is true. Every bar-colour pair below splits on them.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";


            // Mode selector for DALDARA 1 to 21: the first nested IF whose DALDARA test matches decides
            // the bar, so only one branch can ever fire for a given DALDARA value. DALDARA 1 uses the
            // bar-to-bar change in Total; DALDARA n from 2 to 21 uses slope flag A(n-1). For example,
            // DALDARA 2 reads A1 (EMA 3) and DALDARA 21 reads A20 (EMA 60). Any other DALDARA value yields
            // NaN, so nothing is drawn.
            FormulaData AA1 = IF((FormulaData)(DALDARA == 1.0f) & Total < REF(Total, 1) & Closeup, STOCK, IF((FormulaData)(DALDARA == 2.0f) & A1 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 3.0f) & A2 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 4.0f) & A3 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 5.0f) & A4 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 6.0f) & A5 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 7.0f) & A6 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 8.0f) & A7 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 9.0f) & A8 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 10.0f) & A9 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 11.0f) & A10 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 12.0f) & A11 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 13.0f) & A12 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 14.0f) & A13 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 15.0f) & A14 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 16.0f) & A15 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 17.0f) & A16 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 18.0f) & A17 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 19.0f) & A18 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 20.0f) & A19 == 0 & Closeup, STOCK, IF((FormulaData)(DALDARA == 21.0f) & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA1 to AA4 form a two-by-two grid. AA1/AA2 take the falling case (A flag 0, or Total
            // below its previous value) and AA3/AA4 the rising case; the odd member of each pair
            // takes up closes and the even one down closes. For an active mode from 1 to 21, each
            // bar lands in exactly one of the four.
            AA1.Name = "AA1";
            // White fill with a dark red outline marks an up close while the chosen trend test is
            // falling; AA2 uses a dark red fill for down closes.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same mode chain as AA1, but with CloseDn, so AA1 and AA2 never draw on the same bar.
            FormulaData AA2 = IF((FormulaData)(DALDARA == 1.0f) & Total < REF(Total, 1) & CloseDn, STOCK, IF((FormulaData)(DALDARA == 2.0f) & A1 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 3.0f) & A2 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 4.0f) & A3 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 5.0f) & A4 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 6.0f) & A5 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 7.0f) & A6 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 8.0f) & A7 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 9.0f) & A8 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 10.0f) & A9 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 11.0f) & A10 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 12.0f) & A11 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 13.0f) & A12 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 14.0f) & A13 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 15.0f) & A14 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 16.0f) & A15 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 17.0f) & A16 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 18.0f) & A17 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 19.0f) & A18 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 20.0f) & A19 == 0 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 21.0f) & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Rising counterpart of AA1: DALDARA 1 needs Total at or above the previous bar's
            // Total, so an unchanged Total counts as rising. Modes 2 to 21 need the chosen A flag
            // to equal 1.
            FormulaData AA3 = IF((FormulaData)(DALDARA == 1.0f) & Total >= REF(Total, 1) & Closeup, STOCK, IF((FormulaData)(DALDARA == 2.0f) & A1 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 3.0f) & A2 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 4.0f) & A3 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 5.0f) & A4 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 6.0f) & A5 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 7.0f) & A6 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 8.0f) & A7 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 9.0f) & A8 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 10.0f) & A9 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 11.0f) & A10 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 12.0f) & A11 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 13.0f) & A12 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 14.0f) & A13 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 15.0f) & A14 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 16.0f) & A15 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 17.0f) & A16 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 18.0f) & A17 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 19.0f) & A18 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 20.0f) & A19 == 1 & Closeup, STOCK, IF((FormulaData)(DALDARA == 21.0f) & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            // Hollow blue bar for an up close in the rising case; AA4 fills blue for down closes.
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA4 = IF((FormulaData)(DALDARA == 1.0f) & Total >= REF(Total, 1) & CloseDn, STOCK, IF((FormulaData)(DALDARA == 2.0f) & A1 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 3.0f) & A2 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 4.0f) & A3 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 5.0f) & A4 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 6.0f) & A5 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 7.0f) & A6 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 8.0f) & A7 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 9.0f) & A8 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 10.0f) & A9 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 11.0f) & A10 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 12.0f) & A11 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 13.0f) & A12 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 14.0f) & A13 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 15.0f) & A14 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 16.0f) & A15 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 17.0f) & A16 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 18.0f) & A17 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 19.0f) & A18 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 20.0f) & A19 == 1 & CloseDn, STOCK, IF((FormulaData)(DALDARA == 21.0f) & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // DALDARA 22 colours bars by where the close sits against the DD/DD1 band. Below PLmn is
            // red, at or above PLmx is blue, and between the two (or on PLmn) is gold. A close
            // exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF((FormulaData)(DALDARA == 22.0f) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA5.Name = "AA5";
            // With DD 101 and DD1 99, PLmx is 101 and PLmn is 99. A close of 98.5 is red, 100 is
            // gold, and 101 or above is blue. When DD equals DD1 the gold zone is empty.
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // AA5 to AA10 split each bar by zone (three) and close direction (two). In mode 22
            // each bar with a prior close therefore lands in exactly one of the six.
            FormulaData AA6 = IF((FormulaData)(DALDARA == 22.0f) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA7 = IF((FormulaData)(DALDARA == 22.0f) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((FormulaData)(DALDARA == 22.0f) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Gold needs the close inside the band, from PLmn inclusive up to but not including
            // PLmx.
            FormulaData AA9 = IF((FormulaData)(DALDARA == 22.0f) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF((FormulaData)(DALDARA == 22.0f) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // DALDARA 23 applies the same three-zone scheme as DALDARA 22, with MnTK/MxTK (the
            // Tenkan/Kijun envelope) as the band. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF((FormulaData)(DALDARA == 23.0f) & CLOSE < MnTK & Closeup, STOCK, double.NaN); AA11.Name = "AA11";
            // With Tenkan 105 and Kijun 102, MnTK is 102 and MxTK is 105. A close of 101 is red,
            // 103 is gold, and 105 is blue.
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData AA12 = IF((FormulaData)(DALDARA == 23.0f) & CLOSE < MnTK & CloseDn, STOCK, double.NaN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF((FormulaData)(DALDARA == 23.0f) & CLOSE >= MxTK & Closeup, STOCK, double.NaN); AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF((FormulaData)(DALDARA == 23.0f) & CLOSE >= MxTK & CloseDn, STOCK, double.NaN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When Tenkan equals Kijun, MnTK equals MxTK and no close can be gold in mode 23.
            FormulaData AA15 = IF((FormulaData)(DALDARA == 23.0f) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN); AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF((FormulaData)(DALDARA == 23.0f) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN); AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // The coloured bar series are drawn with their value text hidden, as are the bands and
            // cloud lines earlier.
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

            // Only the 37 series listed here are returned. Helper series such as MnTK, MxSAB,
            // PLmx, the slopes, the A flags, Total and TotalA are computed but not placed in the
            // package.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, AboveCloudFill, BelowCloudFill, SenkouAFill, SenkouBFill, TenkanFill, KijunFill,
                DD, DD1, WD, DDUpFill, DDDownFill, AA1, AA2, AA3, AA4, AA5, AA6, AA7
                , AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

        /// <summary>
        /// Display name of the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            // Returns an empty description.
            get { return ""; }
        }

    } // End of class


} // End of namespace FML.HK
