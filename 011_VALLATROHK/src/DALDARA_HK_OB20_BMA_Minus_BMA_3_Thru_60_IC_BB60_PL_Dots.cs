/*
 * Overlays price with several studies and colours bars by a selectable rule: a deviation band
 * around a lagged typical-price average, Ichimoku lines and clouds, and a short-term typical-price
 * band. Run reads the parameter values from the public fields and builds every series from the
 * assigned data provider. It returns a package of 37 series. Thirty Butterworth filters, twenty
 * 0/1 votes comparing each filter with the one of twice its period, and their sum Total exist only
 * to feed the colouring conditions. DALDARA decides which of the sixteen AA colouring series can
 * hold bars.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The public double fields mirror the parameter names registered in the constructor, and Run
    /// reads only the fields; LongName supplies the display name.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_BMA_Minus_BMA_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Window for the typical-price average behind MID and for the population standard
        /// deviation of the close that sets the band width; default 60.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Standard-deviation multiplier for the inner lines HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer lines HL2 and LL2; with the defaults (P1 1, P2 2) the outer
        /// lines sit twice as far from MID as the inner ones.
        /// </summary>
        public double P2;
        /// <summary>
        /// Window whose highest high and lowest low give Tenkan's midpoint.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for Kijun; it is also the forward or backward shift for SenkouA, SenkouB and
        /// Chikou, and half of SenkouB's window.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes every Chikou value NaN; any other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colouring selector; every test uses exact equality, so 0, values above 23 or
        /// non-whole values like 2.5 leave all sixteen AA series empty.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers seven Double parameters, each as a name followed by a default and two bounds,
        /// all given as strings.
        /// </summary>
        public DALDARA_HK_OB20_BMA_Minus_BMA_3_Thru_60_IC_BB60_PL_Dots()
        {
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA selects the bar-colouring rule: 1 uses the change in Total, 2 to 21 use a single
            // vote, 22 uses the DD band and 23 uses the Tenkan/Kijun band.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        } // EndConstructor


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first, ahead of every series call below.
            base.DataProvider = DP;


            // MID is the BBN-bar average of typical price as of the prior bar, so the current bar
            // never enters its own centre line; with BBN 3 and typical prices 10, 11, 12 on the
            // three bars before the current one, MID is 11.
            FormulaData FD_1 = REF(MA((H + L + C) / 3, BBN), 1);
            FD_1.Name = "MID";
            FD_1.SetAttrs("Width3,ColorBlue");


            // HL adds P1 population standard deviations of the close over BBN bars to MID; MID
            // 100, deviation 2 and P1 1 give HL 102 and LL 98.
            FormulaData FD_2 = FD_1 + P1 * STDP(CLOSE, BBN);
            FD_2.Name = "HL";
            FD_2.SetAttrs("Width2,ColorBlack");


            FormulaData FD_3 = FD_1 - P1 * STDP(CLOSE, BBN);
            FD_3.Name = "LL";
            FD_3.SetAttrs("Width2,ColorBlack");

            // Same shape with P2; in the same example P2 2 gives HL2 104 and LL2 96.
            FormulaData FD_4 = FD_1 + P2 * STDP(CLOSE, BBN);
            FD_4.Name = "HL2";
            FD_4.SetAttrs("Width2,ColorBlack");

            FormulaData FD_5 = FD_1 - P2 * STDP(CLOSE, BBN);
            FD_5.Name = "LL2";
            FD_5.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(FD_1, false);
            SETTEXTVISIBLE(FD_2, false);
            SETTEXTVISIBLE(FD_3, false);
            SETTEXTVISIBLE(FD_4, false);
            SETTEXTVISIBLE(FD_5, false);


            // the Ichimoku formulae

            FormulaData FD_6 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
            // 9-bar high of 110 and low of 100 give 105.
            FD_6.Name = "Tenkan";
            FD_6.SetAttrs("ColorCyan");

            // Kijun is the same midpoint over KIJUNPERIOD bars.
            FormulaData FD_7 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            FD_7.Name = "Kijun";
            FD_7.SetAttrs("ColorMagenta");

            // The negated Kijun period moves the close in the opposite direction to the positive
            // shift given to SenkouA and SenkouB.
            FormulaData FD_8 = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            FD_8.Name = "Chikou";
            FD_8.SetAttrs("ColorBlack");

            // MnTK and MxTK bound the Tenkan/Kijun band whichever line is on top; both the cloud
            // fills and DALDARA 23 use them.
            FormulaData FD_9 = MIN(new FormulaData[] { FD_6, FD_7 });
            FD_9.Name = "MnTK";

            FormulaData FD_10 = MAX(new FormulaData[] { FD_6, FD_7 });
            FD_10.Name = "MxTK";

            // A tie between Tenkan and Kijun falls in BLTK, not BRTK.
            FormulaData FD_11 = (FD_6 >= FD_7);
            FD_11.Name = "BLTK";

            FormulaData FD_12 = (FD_6 < FD_7);
            FD_12.Name = "BRTK";

            // SenkouA is the Tenkan/Kijun average taken KIJUNPERIOD bars back through REF with a
            // positive offset.
            FormulaData FD_13 = REF((FD_6 + FD_7) / 2, KIJUNPERIOD);
            FD_13.Name = "SenkouA";
            FD_13.SetAttrs("colorBlue");

            // SenkouB's window is twice KIJUNPERIOD, 52 bars at the default 26, with the same
            // KIJUNPERIOD shift as SenkouA.
            FormulaData FD_14 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            FD_14.Name = "SenkouB";
            FD_14.SetAttrs("Colorred");

            // MnSAB and MxSAB bound the cloud between the two Senkou lines whichever line is on
            // top.
            FormulaData FD_15 = MIN(new FormulaData[] { FD_13, FD_14 });
            FD_15.Name = "MnSAB";

            FormulaData FD_16 = MAX(new FormulaData[] { FD_13, FD_14 });
            FD_16.Name = "MxSAB";

            // A tie between the Senkou lines falls in BLSAB, not BRSAB.
            FormulaData FD_17 = (FD_13 >= FD_14);
            FD_17.Name = "BLSAB";

            FormulaData FD_18 = (FD_13 < FD_14);
            FD_18.Name = "BRSAB";

            // Fills only where the whole Tenkan/Kijun band is above the whole cloud; Tenkan 105,
            // Kijun 103, SenkouA 101 and SenkouB 99 give MnTK 103 > MxSAB 101, so this bar is
            // filled.
            FormulaData FD_19 = FILLRGN((FD_9 > FD_16), FD_9, FD_16);
            FD_19.SetAttrs("Brush#307FFF00");

            // The mirror case: MxTK below MnSAB means the whole band is under the whole cloud.
            FormulaData FD_20 = FILLRGN((FD_10 < FD_15), FD_10, FD_15);
            FD_20.SetAttrs("Brush#30F4A460");

            // Two fills between the Senkou lines with different brushes, one for each line being
            // on top; on bars where they are equal neither fills.
            FormulaData FD_21 = FILLRGN((FD_13 > FD_14), FD_13, FD_14);
            FD_21.SetAttrs("Brush#300000FF");

            FormulaData FD_22 = FILLRGN((FD_14 > FD_13), FD_13, FD_14);
            FD_22.SetAttrs("Brush#30FF0000");

            // Tenkan/Kijun gap filled in the same two-sided way; equal lines leave the bar
            // unfilled.
            FormulaData FD_23 = FILLRGN((FD_6 > FD_7), FD_6, FD_7);
            FD_23.SetAttrs("Brush#3500FFFF");

            FormulaData FD_24 = FILLRGN((FD_7 > FD_6), FD_6, FD_7);
            FD_24.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(FD_6, false);
            SETTEXTVISIBLE(FD_7, false);
            SETTEXTVISIBLE(FD_8, false);
            SETTEXTVISIBLE(FD_13, false);
            SETTEXTVISIBLE(FD_14, false);

            // DD is the prior bar's 3-bar typical-price average, DD1 is DD one bar earlier, and WD
            // is the prior bar's 15-bar average.
            FormulaData FD_25 = REF(MA((H + L + C) / 3, 3), 1);
            FD_25.Name = "DD";
            FD_25.SetAttrs("Width2,ColorDarkGreen");

            FormulaData FD_26 = REF(FD_25, 1);
            FD_26.Name = "DD1";
            FD_26.SetAttrs("Width2,ColorDarkGreen");

            FormulaData FD_27 = REF(MA((H + L + C) / 3, 15), 1);
            FD_27.Name = "WD";
            FD_27.SetAttrs("Width3,ColorRed");


            // PLmx and PLmn order DD and DD1, so the DD band can be tested without knowing whether
            // DD rose or fell; DD 101 and DD1 100 give PLmx 101 and PLmn 100.
            FormulaData FD_28 = MAX(new FormulaData[] { FD_25, FD_26 });
            FD_28.Name = "PLmx";

            FormulaData FD_29 = MIN(new FormulaData[] { FD_25, FD_26 });
            FD_29.Name = "PLmn";

            SETTEXTVISIBLE(FD_25, false);
            SETTEXTVISIBLE(FD_26, false);
            SETTEXTVISIBLE(FD_27, false);

            // Shades the DD/DD1 gap with one brush when DD rose and another when it fell; a flat
            // DD draws neither.
            FormulaData FD_30 = FILLRGN((FD_25 > FD_26), FD_25, FD_26);
            FD_30.SetAttrs("Brush#5000FF00");

            FormulaData FD_31 = FILLRGN((FD_25 < FD_26), FD_25, FD_26);
            FD_31.SetAttrs("Brush#80008000");


            // Thirty 2-pole Butterworth filters of the open/close midpoint: periods 3 to 60 in
            // steps of 3 (B1 to B20), then 66 to 120 in steps of 6 (B21 to B30), which covers
            // every period the votes compare.
            FormulaData FD_32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            FD_32.Name = "B1";

            FormulaData FD_33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
            FD_33.Name = "B2";

            FormulaData FD_34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
            FD_34.Name = "B3";

            FormulaData FD_35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            FD_35.Name = "B4";

            FormulaData FD_36 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            FD_36.Name = "B5";

            FormulaData FD_37 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
            FD_37.Name = "B6";

            FormulaData FD_38 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
            FD_38.Name = "B7";

            FormulaData FD_39 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            FD_39.Name = "B8";

            FormulaData FD_40 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
            FD_40.Name = "B9";

            FormulaData FD_41 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            FD_41.Name = "B10";

            FormulaData FD_42 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
            FD_42.Name = "B11";

            FormulaData FD_43 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            FD_43.Name = "B12";

            FormulaData FD_44 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
            FD_44.Name = "B13";

            FormulaData FD_45 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
            FD_45.Name = "B14";

            FormulaData FD_46 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            FD_46.Name = "B15";

            FormulaData FD_47 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            FD_47.Name = "B16";

            FormulaData FD_48 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
            FD_48.Name = "B17";

            FormulaData FD_49 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
            FD_49.Name = "B18";

            FormulaData FD_50 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
            FD_50.Name = "B19";

            FormulaData FD_51 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            FD_51.Name = "B20";

            FormulaData FD_52 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 66);
            FD_52.Name = "B21";

            FormulaData FD_53 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
            FD_53.Name = "B22";

            FormulaData FD_54 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 78);
            FD_54.Name = "B23";

            FormulaData FD_55 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 84);
            FD_55.Name = "B24";

            FormulaData FD_56 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            FD_56.Name = "B25";

            FormulaData FD_57 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
            FD_57.Name = "B26";

            FormulaData FD_58 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 102);
            FD_58.Name = "B27";

            FormulaData FD_59 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
            FD_59.Name = "B28";

            FormulaData FD_60 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 114);
            FD_60.Name = "B29";

            FormulaData FD_61 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            FD_61.Name = "B30";

            // Each vote An compares the filter of period 3n with the one of period 6n: A1 is B1
            // (3) against B2 (6), A11 is B11 (33) against B21 (66), A20 is B20 (60) against B30
            // (120). It is 1 only when the shorter filter is strictly above the longer one, so a
            // tie gives 0.
            FormulaData FD_62 = IF((FD_32 - FD_33 > 0), 1, 0);
            FD_62.Name = "A1";

            FormulaData FD_63 = IF((FD_33 - FD_35 > 0), 1, 0);
            FD_63.Name = "A2";

            FormulaData FD_64 = IF((FD_34 - FD_37 > 0), 1, 0);
            FD_64.Name = "A3";

            FormulaData FD_65 = IF((FD_35 - FD_39 > 0), 1, 0);
            FD_65.Name = "A4";

            FormulaData FD_66 = IF((FD_36 - FD_41 > 0), 1, 0);
            FD_66.Name = "A5";

            FormulaData FD_67 = IF((FD_37 - FD_43 > 0), 1, 0);
            FD_67.Name = "A6";

            FormulaData FD_68 = IF((FD_38 - FD_45 > 0), 1, 0);
            FD_68.Name = "A7";

            FormulaData FD_69 = IF((FD_39 - FD_47 > 0), 1, 0);
            FD_69.Name = "A8";

            FormulaData FD_70 = IF((FD_40 - FD_49 > 0), 1, 0);
            FD_70.Name = "A9";

            FormulaData FD_71 = IF((FD_41 - FD_51 > 0), 1, 0);
            FD_71.Name = "A10";

            FormulaData FD_72 = IF((FD_42 - FD_52 > 0), 1, 0);
            FD_72.Name = "A11";

            FormulaData FD_73 = IF((FD_43 - FD_53 > 0), 1, 0);
            FD_73.Name = "A12";

            FormulaData FD_74 = IF((FD_44 - FD_54 > 0), 1, 0);
            FD_74.Name = "A13";

            FormulaData FD_75 = IF((FD_45 - FD_55 > 0), 1, 0);
            FD_75.Name = "A14";

            FormulaData FD_76 = IF((FD_46 - FD_56 > 0), 1, 0);
            FD_76.Name = "A15";

            FormulaData FD_77 = IF((FD_47 - FD_57 > 0), 1, 0);
            FD_77.Name = "A16";

            FormulaData FD_78 = IF((FD_48 - FD_58 > 0), 1, 0);
            FD_78.Name = "A17";

            FormulaData FD_79 = IF((FD_49 - FD_59 > 0), 1, 0);
            FD_79.Name = "A18";

            FormulaData FD_80 = IF((FD_50 - FD_60 > 0), 1, 0);
            FD_80.Name = "A19";

            FormulaData FD_81 = IF((FD_51 - FD_61 > 0), 1, 0);
            FD_81.Name = "A20";

            // Total counts the votes that are 1, so wherever every vote is defined it lies between
            // 0 and 20; if only the fourteen shortest pairs have the shorter filter on top, Total
            // is 14.
            FormulaData FD_82 = FD_62 + FD_63 + FD_64 + FD_65 + FD_66 + FD_67 + FD_68 + FD_69 + FD_70 + FD_71 + FD_72 + FD_73 + FD_74 + FD_75 + FD_76 + FD_77 + FD_78 + FD_79 + FD_80 + FD_81;
            FD_82.Name = "Total";
            FD_82.SetAttrs("Width3,ColorBlack");


            // An unchanged close counts as up, and CloseDn uses strict less-than, so the two never
            // hold together; they pick the white-bodied or the filled member of each colour pair
            // below.
            FormulaData FD_83 = (CLOSE >= REF(CLOSE, 1));
            FD_83.Name = "Closeup";

            FormulaData FD_84 = (CLOSE < REF(CLOSE, 1));
            FD_84.Name = "CloseDn";


            // Only one branch of this chain can fire per bar, since each tests a different DALDARA
            // value. DALDARA 1 keys on Total falling from the prior bar; DALDARA 2 to 21 key on the single
            // vote A1 to A20 (DALDARA n reads vote n-1) being 0. Outside 1 to 21 every bar is NaN, so
            // nothing is drawn by this series.
            FormulaData FD_85 = IF(DALDARA == 1 & FD_82 < REF(FD_82, 1) & FD_83, STOCK,
                IF(DALDARA == 2 & FD_62 == 0 & FD_83, STOCK,
                IF(DALDARA == 3 & FD_63 == 0 & FD_83, STOCK,
                IF(DALDARA == 4 & FD_64 == 0 & FD_83, STOCK,
                IF(DALDARA == 5 & FD_65 == 0 & FD_83, STOCK,
                IF(DALDARA == 6 & FD_66 == 0 & FD_83, STOCK,
                IF(DALDARA == 7 & FD_67 == 0 & FD_83, STOCK,
                IF(DALDARA == 8 & FD_68 == 0 & FD_83, STOCK,
                IF(DALDARA == 9 & FD_69 == 0 & FD_83, STOCK,
                IF(DALDARA == 10 & FD_70 == 0 & FD_83, STOCK,
                IF(DALDARA == 11 & FD_71 == 0 & FD_83, STOCK,
                IF(DALDARA == 12 & FD_72 == 0 & FD_83, STOCK,
                IF(DALDARA == 13 & FD_73 == 0 & FD_83, STOCK,
                IF(DALDARA == 14 & FD_74 == 0 & FD_83, STOCK,
                IF(DALDARA == 15 & FD_75 == 0 & FD_83, STOCK,
                IF(DALDARA == 16 & FD_76 == 0 & FD_83, STOCK,
                IF(DALDARA == 17 & FD_77 == 0 & FD_83, STOCK,
                IF(DALDARA == 18 & FD_78 == 0 & FD_83, STOCK,
                IF(DALDARA == 19 & FD_79 == 0 & FD_83, STOCK,
                IF(DALDARA == 20 & FD_80 == 0 & FD_83, STOCK,
                IF(DALDARA == 21 & FD_81 == 0 & FD_83, STOCK,
                double.NaN
                )))))))))))))))))))));

            // Each AA series gives STOCK on bars meeting its test and NaN elsewhere; in every pair
            // the up-close series uses a white brush and the down-close series a solid brush in
            // its outline colour.
            FD_85.Name = "AA1";
            FD_85.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // Same selector as AA1 but for down closes; AA1 and AA2 split the bars by
            // Closeup/CloseDn, so for a given DALDARA a bar appears in at most one of the two.
            FormulaData FD_86 = IF(DALDARA == 1 & FD_82 < REF(FD_82, 1) & FD_84, STOCK,
                IF(DALDARA == 2 & FD_62 == 0 & FD_84, STOCK,
                IF(DALDARA == 3 & FD_63 == 0 & FD_84, STOCK,
                IF(DALDARA == 4 & FD_64 == 0 & FD_84, STOCK,
                IF(DALDARA == 5 & FD_65 == 0 & FD_84, STOCK,
                IF(DALDARA == 6 & FD_66 == 0 & FD_84, STOCK,
                IF(DALDARA == 7 & FD_67 == 0 & FD_84, STOCK,
                IF(DALDARA == 8 & FD_68 == 0 & FD_84, STOCK,
                IF(DALDARA == 9 & FD_69 == 0 & FD_84, STOCK,
                IF(DALDARA == 10 & FD_70 == 0 & FD_84, STOCK,
                IF(DALDARA == 11 & FD_71 == 0 & FD_84, STOCK,
                IF(DALDARA == 12 & FD_72 == 0 & FD_84, STOCK,
                IF(DALDARA == 13 & FD_73 == 0 & FD_84, STOCK,
                IF(DALDARA == 14 & FD_74 == 0 & FD_84, STOCK,
                IF(DALDARA == 15 & FD_75 == 0 & FD_84, STOCK,
                IF(DALDARA == 16 & FD_76 == 0 & FD_84, STOCK,
                IF(DALDARA == 17 & FD_77 == 0 & FD_84, STOCK,
                IF(DALDARA == 18 & FD_78 == 0 & FD_84, STOCK,
                IF(DALDARA == 19 & FD_79 == 0 & FD_84, STOCK,
                IF(DALDARA == 20 & FD_80 == 0 & FD_84, STOCK,
                IF(DALDARA == 21 & FD_81 == 0 & FD_84, STOCK,
                double.NaN
                )))))))))))))))))))));

            // For DALDARA 5 the test reads A4 (B4 against B8, periods 12 and 24), so a bar with A4
            // at 0 and a close below the prior close lands here.
            FD_86.Name = "AA2";
            FD_86.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // Mirror of AA1 with the test inverted: Total not falling (>=) for DALDARA 1, or the
            // chosen vote equal to 1 for DALDARA 2 to 21. Since each vote is only ever 0 or 1, the
            // bearish and bullish series for one DALDARA cover every bar that has a defined vote.
            FormulaData FD_87 = IF(DALDARA == 1 & FD_82 >= REF(FD_82, 1) & FD_83, STOCK,
                IF(DALDARA == 2 & FD_62 == 1 & FD_83, STOCK,
                IF(DALDARA == 3 & FD_63 == 1 & FD_83, STOCK,
                IF(DALDARA == 4 & FD_64 == 1 & FD_83, STOCK,
                IF(DALDARA == 5 & FD_65 == 1 & FD_83, STOCK,
                IF(DALDARA == 6 & FD_66 == 1 & FD_83, STOCK,
                IF(DALDARA == 7 & FD_67 == 1 & FD_83, STOCK,
                IF(DALDARA == 8 & FD_68 == 1 & FD_83, STOCK,
                IF(DALDARA == 9 & FD_69 == 1 & FD_83, STOCK,
                IF(DALDARA == 10 & FD_70 == 1 & FD_83, STOCK,
                IF(DALDARA == 11 & FD_71 == 1 & FD_83, STOCK,
                IF(DALDARA == 12 & FD_72 == 1 & FD_83, STOCK,
                IF(DALDARA == 13 & FD_73 == 1 & FD_83, STOCK,
                IF(DALDARA == 14 & FD_74 == 1 & FD_83, STOCK,
                IF(DALDARA == 15 & FD_75 == 1 & FD_83, STOCK,
                IF(DALDARA == 16 & FD_76 == 1 & FD_83, STOCK,
                IF(DALDARA == 17 & FD_77 == 1 & FD_83, STOCK,
                IF(DALDARA == 18 & FD_78 == 1 & FD_83, STOCK,
                IF(DALDARA == 19 & FD_79 == 1 & FD_83, STOCK,
                IF(DALDARA == 20 & FD_80 == 1 & FD_83, STOCK,
                IF(DALDARA == 21 & FD_81 == 1 & FD_83, STOCK,
                double.NaN
                )))))))))))))))))))));

            // DALDARA 1 example: a prior Total of 11, a current Total of 11 and an unchanged close
            // give Total not falling plus Closeup, so the bar lands in AA3.
            FD_87.Name = "AA3";
            FD_87.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // Down-close counterpart of AA3; together AA1 to AA4 give each bar exactly one of four
            // fills when DALDARA is 1 to 21.
            FormulaData FD_88 = IF(DALDARA == 1 & FD_82 >= REF(FD_82, 1) & FD_84, STOCK,
                IF(DALDARA == 2 & FD_62 == 1 & FD_84, STOCK,
                IF(DALDARA == 3 & FD_63 == 1 & FD_84, STOCK,
                IF(DALDARA == 4 & FD_64 == 1 & FD_84, STOCK,
                IF(DALDARA == 5 & FD_65 == 1 & FD_84, STOCK,
                IF(DALDARA == 6 & FD_66 == 1 & FD_84, STOCK,
                IF(DALDARA == 7 & FD_67 == 1 & FD_84, STOCK,
                IF(DALDARA == 8 & FD_68 == 1 & FD_84, STOCK,
                IF(DALDARA == 9 & FD_69 == 1 & FD_84, STOCK,
                IF(DALDARA == 10 & FD_70 == 1 & FD_84, STOCK,
                IF(DALDARA == 11 & FD_71 == 1 & FD_84, STOCK,
                IF(DALDARA == 12 & FD_72 == 1 & FD_84, STOCK,
                IF(DALDARA == 13 & FD_73 == 1 & FD_84, STOCK,
                IF(DALDARA == 14 & FD_74 == 1 & FD_84, STOCK,
                IF(DALDARA == 15 & FD_75 == 1 & FD_84, STOCK,
                IF(DALDARA == 16 & FD_76 == 1 & FD_84, STOCK,
                IF(DALDARA == 17 & FD_77 == 1 & FD_84, STOCK,
                IF(DALDARA == 18 & FD_78 == 1 & FD_84, STOCK,
                IF(DALDARA == 19 & FD_79 == 1 & FD_84, STOCK,
                IF(DALDARA == 20 & FD_80 == 1 & FD_84, STOCK,
                IF(DALDARA == 21 & FD_81 == 1 & FD_84, STOCK,
                double.NaN
                )))))))))))))))))))));

            FD_88.Name = "AA4";
            FD_88.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // DALDARA 22 colours bars against the band between DD and DD1 (PLmn to PLmx) instead of
            // the filter votes. A close exactly on PLmn, below PLmx, is gold.
            FormulaData FD_89 = IF(DALDARA == 22 & CLOSE < FD_29 & FD_83, STOCK, double.NaN);
            // DD 101 and DD1 100 give PLmn 100 and PLmx 101: a close of 99.5 goes to AA5 or AA6,
            // 100.5 to the gold AA9 or AA10, and 101 or more to AA7 or AA8. When DD equals DD1 the
            // gold range is empty, and a close equal to both is blue.
            FD_89.Name = "AA5";
            FD_89.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData FD_90 = IF(DALDARA == 22 & CLOSE < FD_29 & FD_84, STOCK, double.NaN);
            FD_90.Name = "AA6";
            FD_90.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData FD_91 = IF(DALDARA == 22 & CLOSE >= FD_28 & FD_83, STOCK, double.NaN);
            FD_91.Name = "AA7";
            FD_91.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData FD_92 = IF(DALDARA == 22 & CLOSE >= FD_28 & FD_84, STOCK, double.NaN);
            FD_92.Name = "AA8";
            FD_92.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FD_93 = IF(DALDARA == 22 & CLOSE >= FD_29 & CLOSE < FD_28 & FD_83, STOCK, double.NaN);
            FD_93.Name = "AA9";
            FD_93.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData FD_94 = IF(DALDARA == 22 & CLOSE >= FD_29 & CLOSE < FD_28 & FD_84, STOCK, double.NaN);
            FD_94.Name = "AA10";
            FD_94.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the Tenkan/Kijun band (MnTK to MxTK) the same way DALDARA 22 uses the DD
            // band, with the same rule at a close equal to MnTK.
            FormulaData FD_95 = IF(DALDARA == 23 & CLOSE < FD_9 & FD_83, STOCK, double.NaN);
            // Tenkan 105 and Kijun 103 give MnTK 103 and MxTK 105: a rising close of 104 is gold
            // in AA15, and a falling close of 102 is red in AA12.
            FD_95.Name = "AA11";
            FD_95.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData FD_96 = IF(DALDARA == 23 & CLOSE < FD_9 & FD_84, STOCK, double.NaN);
            FD_96.Name = "AA12";
            FD_96.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData FD_97 = IF(DALDARA == 23 & CLOSE >= FD_10 & FD_83, STOCK, double.NaN);
            FD_97.Name = "AA13";
            FD_97.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData FD_98 = IF(DALDARA == 23 & CLOSE >= FD_10 & FD_84, STOCK, double.NaN);
            FD_98.Name = "AA14";
            FD_98.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FD_99 = IF(DALDARA == 23 & CLOSE >= FD_9 & CLOSE < FD_10 & FD_83, STOCK, double.NaN);
            FD_99.Name = "AA15";
            FD_99.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData FD_100 = IF(DALDARA == 23 & CLOSE >= FD_9 & CLOSE < FD_10 & FD_84, STOCK, double.NaN);
            FD_100.Name = "AA16";
            FD_100.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // The package built after these calls holds 37 series: MID to LL2, Tenkan, Kijun,
            // Chikou, both Senkou lines, eight fills, DD, DD1, WD and AA1 to AA16. The filters,
            // votes, Total, Closeup, CloseDn and the min/max helpers are left out and only feed
            // other series.
            SETTEXTVISIBLE(FD_85, false);
            SETTEXTVISIBLE(FD_86, false);
            SETTEXTVISIBLE(FD_87, false);
            SETTEXTVISIBLE(FD_88, false);
            SETTEXTVISIBLE(FD_89, false);
            SETTEXTVISIBLE(FD_90, false);
            SETTEXTVISIBLE(FD_91, false);
            SETTEXTVISIBLE(FD_92, false);
            SETTEXTVISIBLE(FD_93, false);
            SETTEXTVISIBLE(FD_94, false);
            SETTEXTVISIBLE(FD_95, false);
            SETTEXTVISIBLE(FD_96, false);
            SETTEXTVISIBLE(FD_97, false);
            SETTEXTVISIBLE(FD_98, false);
            SETTEXTVISIBLE(FD_99, false);
            SETTEXTVISIBLE(FD_100, false);


            // return the FormulaPackage object


            return new FormulaPackage(new FormulaData[] { FD_1, FD_2, FD_3, FD_4, FD_5, FD_6, FD_7, FD_8, FD_13, FD_14, FD_19, FD_20, FD_21, FD_22, FD_23, FD_24, FD_25, FD_26, FD_27, FD_30, FD_31, FD_85, FD_86, FD_87, FD_88, FD_89, FD_90, FD_91, FD_92, FD_93, FD_94, FD_95, FD_96, FD_97, FD_98, FD_99, FD_100 }, "");
        } // EndRun


        /// <summary>
        /// The name reported here differs from the class name; Description below reports an empty
        /// string.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    } // Ends Class


} // Ends Namespace
