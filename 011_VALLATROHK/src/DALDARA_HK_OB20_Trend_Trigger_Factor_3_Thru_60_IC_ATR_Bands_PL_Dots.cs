/*
 * Overlays price bars with ATR-scaled bands around a doubly smoothed typical price, Ichimoku-style
 * Tenkan, Kijun, Chikou and Senkou lines with shaded regions, a pair of short lagged averages with
 * a fill between them, and recoloured candles. Run does all the work in one pass: it binds the
 * data provider, derives each series from price and from series built before it, and hands back a
 * fixed list of series. The public fields carry the user parameters into Run, and DALDARA picks
 * which candle colouring set gets values while the rest stay NaN. Twenty factors with lookbacks
 * from 3 to 60 bars are reduced to on/off flags and a count that feed the colouring.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files the formula under the HK user category; the constructor declares its
    /// parameters and Run builds every series.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Trend_Trigger_Factor_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// BBN is the length of the typical-price average behind Mid, with a default of 60 and
        /// bounds of 10 to 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
 
        /// <summary>
        /// TENKANPERIOD is only Tenkan's high/low lookback. KIJUNPERIOD does more: it is Kijun's
        /// lookback, the forward lag of both Senkou spans, half of SenkouB's lookback and the shift
        /// of Chikou, so changing it moves several lines at once.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT works as a switch: 0 turns every Chikou value into NaN, and any other value
        /// plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA is only ever compared with whole numbers from 1 to 23, so 0 or a fractional
        /// value such as 2.5 matches no mode and leaves all sixteen candle series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Each AddParam passes a name, then the default, lower bound and upper bound as text, then
        /// an empty string, with the value typed as double.
        /// </summary>
        public DALDARA_HK_OB20_Trend_Trigger_Factor_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // The parameters are read back into the public fields of the same name. DALDARA ranges
            // from 0 to 23. A value of 0 colours no bars, 1 to 21 colour by trend factor, 22
            // colours by pivot lines, and 23 colours by Tenkan/Kijun.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
 
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

        /// <summary>
        /// DataProvider is assigned before anything else because H, L, C, ATR and the other series
        /// functions below take their bars from it. Each expression yields a whole series, and
        /// later lines combine earlier series bar by bar.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            FormulaData Mid;
            FormulaData Base;
            FormulaData A;
            FormulaData TR;
            FormulaData UB4;
            FormulaData UB3;
            FormulaData UB2;
            FormulaData UB1;
            FormulaData Cen;
            FormulaData LB1;
            FormulaData LB2;
            FormulaData LB3;
            FormulaData LB4;
            FormulaData Tenkan;
            FormulaData Kijun;
            FormulaData MnTK;
            FormulaData MxTK;
            FormulaData BLTK;
            FormulaData BRTK;
            FormulaData SenkouA;
            FormulaData SenkouB;
            FormulaData MnSAB;
            FormulaData MxSAB;
            FormulaData BLSAB;
            FormulaData BRSAB;
            FormulaData TK_MIN;
            FormulaData TK_MAX;
            FormulaData SA_MIN;
            FormulaData SA_MAX;
            FormulaData TK_BGREEN;
            FormulaData TK_BRED;
            FormulaData Chikou;
            FormulaData DD;
            FormulaData DD1;
            FormulaData PLMx;
            FormulaData PLMn;
            FormulaData WD;
            FormulaData CloudGreen;
            FormulaData CloudRed;

            FormulaData Total;
            FormulaData TotalA;
            FormulaData A1;
            FormulaData A2;
            FormulaData A3;
            FormulaData A4;
            FormulaData A5;
            FormulaData A6;
            FormulaData A7;
            FormulaData A8;
            FormulaData A9;
            FormulaData A10;
            FormulaData CloseUp;
            FormulaData CloseDn;
            FormulaData AA1;
            FormulaData AA2;
            FormulaData AA3;
            FormulaData AA4;
            FormulaData AA5;
            FormulaData AA6;
            FormulaData AA7;
            FormulaData AA8;
            FormulaData AA9;
            FormulaData AA10;
            FormulaData AA11;
            FormulaData AA12;
            FormulaData AA13;
            FormulaData AA14;
            FormulaData AA15;
            FormulaData AA16;

            DataProvider = DP;

            // Mid averages the typical price (H + L + C) / 3 over BBN bars, then takes the value
            // from one bar earlier, so the current bar's own prices never enter it. With BBN 60,
            // Mid at bar i is the mean of the typical prices from bars i-60 to i-1.
            Mid = REF(MA((H + L + C) / 3, BBN), 1); Mid.Name = "MID"; Mid.SetAttrs("Width3,ColorBlue");
            // Base smooths Mid again over a fixed 60 bars, whatever BBN is, and is the centre of
            // every band below. TR is likewise a 60-bar average of the 10-bar ATR, so band width
            // changes slowly.
            Base = MA(Mid, 60); Base.Name = "Base";
            A = 1 * ATR(10); A.Name = "A";
            TR = MA(A, 60); TR.Name = "TR";

            // Each band sits a fixed multiple of TR from Base, with the same multiples mirrored
            // below. With Base 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7,
            // and below it LB1 96.764 down to LB4 86.3.
            UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen carries Base's values as a separate series, so it takes its own name and style
            // while Base is left as it is.
            Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // Tenkan and Kijun are the midpoints between the highest high and the lowest low over
            // their lookbacks. With the defaults, a 9-bar range from 95 to 105 gives a Tenkan of
            // 100.
            Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // REF with the negative offset -KIJUNPERIOD reads forward, so each bar carries the
            // close from KIJUNPERIOD bars later, and the newest KIJUNPERIOD bars have no such
            // close.
            Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK bound the Tenkan/Kijun band. DALDARA 23 tests closes against this
            // band, and the fills below compare it with the cloud.
            MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            // Because one test uses >= and the other <, at most one of BLTK and BRTK holds on any
            // bar. BLSAB and BRSAB below split the two spans the same way.
            BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // Both spans are pushed forward by KIJUNPERIOD bars, so the value at bar i was
            // computed at bar i - KIJUNPERIOD. With the defaults, SenkouB at bar i is the midpoint
            // of the 52-bar high/low range ending 26 bars earlier.
            SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
            // TK_MIN shades between MnTK and the cloud top MxSAB only while the whole Tenkan/Kijun
            // band lies above the cloud. TK_MAX shades between MxTK and the cloud bottom only
            // while the band lies wholly below it. A band that overlaps the cloud gets neither
            // fill.
            TK_MIN = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); TK_MIN.SetAttrs("Brush#307FFF00");
            TK_MAX = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); TK_MAX.SetAttrs("Brush#30F4A460");
            // SA_MIN and SA_MAX fill the same two spans under opposite conditions, so the cloud
            // takes one brush while SenkouA is on top and the other while SenkouB is. Where the
            // spans are equal, neither fill applies. TK_BGREEN and TK_BRED split the Tenkan/Kijun
            // gap the same way.
            SA_MIN = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); SA_MIN.SetAttrs("Brush#300000FF");
            SA_MAX = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); SA_MAX.SetAttrs("Brush#30FF0000");
            TK_BGREEN = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); TK_BGREEN.SetAttrs("Brush#3500FFFF");
            TK_BRED = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); TK_BRED.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the 3-bar average of typical price taken from the previous bar, DD1 is DD one
            // bar earlier still, and WD is the 15-bar average lagged the same way.
            DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");

            // PLMx and PLMn form the pivot band for DALDARA 22. Where DD equals DD1 the band has
            // zero width, so no close can meet both CLOSE >= PLMn and CLOSE < PLMx, and such a bar
            // is coloured only red or blue.
            PLMx = MAX(DD, DD1); PLMx.Name = "PLmx";
            PLMn = MIN(DD, DD1); PLMn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // CloudGreen fills between DD and DD1 while the short average is rising, and CloudRed
            // while it is falling. A flat DD leaves the gap, which then has zero width, unfilled.
            CloudGreen = FILLRGN(DD > DD1, DD, DD1); CloudGreen.SetAttrs("Brush#5000FF00");
            CloudRed = FILLRGN(DD < DD1, DD, DD1); CloudRed.SetAttrs("Brush#80008000");

            // Each row holds Bp, Sp and Ttf for one lookback n. The lookback runs from 3 to 60 in
            // steps of 3, which gives twenty groups, and group k uses n = 3k.
            FormulaData Bp1, Sp1, Ttf1;
            FormulaData Bp2, Sp2, Ttf2;
            FormulaData Bp3, Sp3, Ttf3;
            FormulaData Bp4, Sp4, Ttf4;
            FormulaData bp5, sp5, ttf5;
            FormulaData bp6, sp6, ttf6;
            FormulaData bp7, sp7, ttf7;
            FormulaData bp8, sp8, ttf8;
            FormulaData bp9, sp9, ttf9;
            FormulaData bp10, sp10, ttf10;
            FormulaData Bp11, Sp11, Ttf11;
            FormulaData Bp12, Sp12, Ttf12;
            FormulaData Bp13, Sp13, Ttf13;
            FormulaData Bp14, Sp14, Ttf14;
            FormulaData Bp15, Sp15, Ttf15;
            FormulaData Bp16, Sp16, Ttf16;
            FormulaData Bp17, Sp17, Ttf17;
            FormulaData Bp18, Sp18, Ttf18;
            FormulaData Bp19, Sp19, Ttf19;
            FormulaData Bp20, Sp20, Ttf20;

            // For lookback n, Bp is the highest high of the last n bars minus the lowest low of
            // the n bars before them, and Sp is the highest high of those earlier n bars minus the
            // lowest low of the last n. Ttf divides Bp - Sp by their mean and scales the result to
            // percent. With n 3, a recent high of 110, an earlier low of 100, an earlier high of
            // 105 and a recent low of 98: Bp is 10, Sp is 7, and Ttf = 3 / 8.5 × 100 ≈ 35.3.
            Bp1 = HHV(H, 3) - REF(LLV(L, 3), 3); Bp1.Name = "Bp1";
            Sp1 = REF(HHV(H, 3), 3) - LLV(L, 3); Sp1.Name = "Sp1";
            Ttf1 = (Bp1 - Sp1) / (0.5 * (Bp1 + Sp1)) * 100; Ttf1.Name = "Ttf1";

            Bp2 = HHV(H, 6) - REF(LLV(L, 6), 6); Bp2.Name = "Bp2";
            Sp2 = REF(HHV(H, 6), 6) - LLV(L, 6); Sp2.Name = "Sp2";
            Ttf2 = (Bp2 - Sp2) / (0.5 * (Bp2 + Sp2)) * 100; Ttf2.Name = "Ttf2";

            Bp3 = HHV(H, 9) - REF(LLV(L, 9), 9); Bp3.Name = "Bp3";
            Sp3 = REF(HHV(H, 9), 9) - LLV(L, 9); Sp3.Name = "Sp3";
            Ttf3 = (Bp3 - Sp3) / (0.5 * (Bp3 + Sp3)) * 100; Ttf3.Name = "Ttf3";

            Bp4 = HHV(H, 12) - REF(LLV(L, 12), 12); Bp4.Name = "Bp4";
            Sp4 = REF(HHV(H, 12), 12) - LLV(L, 12); Sp4.Name = "Sp4";
            Ttf4 = (Bp4 - Sp4) / (0.5 * (Bp4 + Sp4)) * 100; Ttf4.Name = "Ttf4";

            bp5 = HHV(H, 15) - REF(LLV(L, 15), 15); bp5.Name = "bp5";
            sp5 = REF(HHV(H, 15), 15) - LLV(L, 15); sp5.Name = "sp5";
            ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100; ttf5.Name = "ttf5";

            bp6 = HHV(H, 18) - REF(LLV(L, 18), 18); bp6.Name = "bp6";
            sp6 = REF(HHV(H, 18), 18) - LLV(L, 18); sp6.Name = "sp6";
            ttf6 = (bp6 - sp6) / (0.5 * (bp6 + sp6)) * 100; ttf6.Name = "ttf6";

            bp7 = HHV(H, 21) - REF(LLV(L, 21), 21); bp7.Name = "bp7";
            sp7 = REF(HHV(H, 21), 21) - LLV(L, 21); sp7.Name = "sp7";
            ttf7 = (bp7 - sp7) / (0.5 * (bp7 + sp7)) * 100; ttf7.Name = "ttf7";

            bp8 = HHV(H, 24) - REF(LLV(L, 24), 24); bp8.Name = "bp8";
            sp8 = REF(HHV(H, 24), 24) - LLV(L, 24); sp8.Name = "sp8";
            ttf8 = (bp8 - sp8) / (0.5 * (bp8 + sp8)) * 100; ttf8.Name = "ttf8";

            bp9 = HHV(H, 27) - REF(LLV(L, 27), 27); bp9.Name = "bp9";
            sp9 = REF(HHV(H, 27), 27) - LLV(L, 27); sp9.Name = "sp9";
            ttf9 = (bp9 - sp9) / (0.5 * (bp9 + sp9)) * 100; ttf9.Name = "ttf9";

            bp10 = HHV(H, 30) - REF(LLV(L, 30), 30); bp10.Name = "bp10";
            sp10 = REF(HHV(H, 30), 30) - LLV(L, 30); sp10.Name = "sp10";
            ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100; ttf10.Name = "ttf10";

            Bp11 = HHV(H, 33) - REF(LLV(L, 33), 33); Bp11.Name = "Bp11";
            Sp11 = REF(HHV(H, 33), 33) - LLV(L, 33); Sp11.Name = "Sp11";
            Ttf11 = (Bp11 - Sp11) / (0.5 * (Bp11 + Sp11)) * 100; Ttf11.Name = "Ttf11";

            Bp12 = HHV(H, 36) - REF(LLV(L, 36), 36); Bp12.Name = "Bp12";
            Sp12 = REF(HHV(H, 36), 36) - LLV(L, 36); Sp12.Name = "Sp12";
            Ttf12 = (Bp12 - Sp12) / (0.5 * (Bp12 + Sp12)) * 100; Ttf12.Name = "Ttf12";

            Bp13 = HHV(H, 39) - REF(LLV(L, 39), 39); Bp13.Name = "Bp13";
            Sp13 = REF(HHV(H, 39), 39) - LLV(L, 39); Sp13.Name = "Sp13";
            Ttf13 = (Bp13 - Sp13) / (0.5 * (Bp13 + Sp13)) * 100; Ttf13.Name = "Ttf13";

            Bp14 = HHV(H, 42) - REF(LLV(L, 42), 42); Bp14.Name = "Bp14";
            Sp14 = REF(HHV(H, 42), 42) - LLV(L, 42); Sp14.Name = "Sp14";
            Ttf14 = (Bp14 - Sp14) / (0.5 * (Bp14 + Sp14)) * 100; Ttf14.Name = "Ttf14";

            Bp15 = HHV(H, 45) - REF(LLV(L, 45), 45); Bp15.Name = "Bp15";
            Sp15 = REF(HHV(H, 45), 45) - LLV(L, 45); Sp15.Name = "Sp15";
            Ttf15 = (Bp15 - Sp15) / (0.5 * (Bp15 + Sp15)) * 100; Ttf15.Name = "Ttf15";

            Bp16 = HHV(H, 48) - REF(LLV(L, 48), 48); Bp16.Name = "Bp16";
            Sp16 = REF(HHV(H, 48), 48) - LLV(L, 48); Sp16.Name = "Sp16";
            Ttf16 = (Bp16 - Sp16) / (0.5 * (Bp16 + Sp16)) * 100; Ttf16.Name = "Ttf16";

            Bp17 = HHV(H, 51) - REF(LLV(L, 51), 51); Bp17.Name = "Bp17";
            Sp17 = REF(HHV(H, 51), 51) - LLV(L, 51); Sp17.Name = "Sp17";
            Ttf17 = (Bp17 - Sp17) / (0.5 * (Bp17 + Sp17)) * 100; Ttf17.Name = "Ttf17";

            Bp18 = HHV(H, 54) - REF(LLV(L, 54), 54); Bp18.Name = "Bp18";
            Sp18 = REF(HHV(H, 54), 54) - LLV(L, 54); Sp18.Name = "Sp18";
            Ttf18 = (Bp18 - Sp18) / (0.5 * (Bp18 + Sp18)) * 100; Ttf18.Name = "Ttf18";

            Bp19 = HHV(H, 57) - REF(LLV(L, 57), 57); Bp19.Name = "Bp19";
            Sp19 = REF(HHV(H, 57), 57) - LLV(L, 57); Sp19.Name = "Sp19";
            Ttf19 = (Bp19 - Sp19) / (0.5 * (Bp19 + Sp19)) * 100; Ttf19.Name = "Ttf19";

            // Each group reads 2n bars, the last n plus the n before them, so this 60-bar group
            // needs 120 bars of history for a full value.
            Bp20 = HHV(H, 60) - REF(LLV(L, 60), 60); Bp20.Name = "Bp20";
            Sp20 = REF(HHV(H, 60), 60) - LLV(L, 60); Sp20.Name = "Sp20";
            Ttf20 = (Bp20 - Sp20) / (0.5 * (Bp20 + Sp20)) * 100; Ttf20.Name = "Ttf20";

            // Each A flag is 1 where its factor is zero or positive and 0 otherwise, so flag Ak
            // answers for the lookback of 3k bars.
            A1 = IF(Ttf1 >= 0, 1, 0); A1.Name = "A1";
            A2 = IF(Ttf2 >= 0, 1, 0); A2.Name = "A2";
            A3 = IF(Ttf3 >= 0, 1, 0); A3.Name = "A3";
            A4 = IF(Ttf4 >= 0, 1, 0); A4.Name = "A4";
            A5 = IF(ttf5 >= 0, 1, 0); A5.Name = "A5";
            A6 = IF(ttf6 >= 0, 1, 0); A6.Name = "A6";
            A7 = IF(ttf7 >= 0, 1, 0); A7.Name = "A7";
            A8 = IF(ttf8 >= 0, 1, 0); A8.Name = "A8";
            A9 = IF(ttf9 >= 0, 1, 0); A9.Name = "A9";
            A10 = IF(ttf10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A11 = IF(Ttf11 >= 0, 1, 0); A11.Name = "A11";
            FormulaData A12 = IF(Ttf12 >= 0, 1, 0); A12.Name = "A12";
            FormulaData A13 = IF(Ttf13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A14 = IF(Ttf14 >= 0, 1, 0); A14.Name = "A14";
            FormulaData A15 = IF(Ttf15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A16 = IF(Ttf16 >= 0, 1, 0); A16.Name = "A16";
            FormulaData A17 = IF(Ttf17 >= 0, 1, 0); A17.Name = "A17";
            FormulaData A18 = IF(Ttf18 >= 0, 1, 0); A18.Name = "A18";
            FormulaData A19 = IF(Ttf19 >= 0, 1, 0); A19.Name = "A19";
            FormulaData A20 = IF(Ttf20 >= 0, 1, 0); A20.Name = "A20";

            // Total counts how many of the twenty flags are 1, from 0 to 20; if 13 lookbacks have
            // a non-negative factor, Total is 13. DALDARA 1 compares Total with its previous
            // value, so a step from 13 to 12 marks a bearish bar, while 13 to 13 counts as
            // bullish.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 +
                    A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");

            TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // A close equal to the previous close counts as up, since CloseUp uses >= and CloseDn
            // uses <. In every candle set, the CloseUp series uses a white brush and the CloseDn
            // series a solid brush in its outline colour.
            CloseUp = CLOSE >= REF(CLOSE, 1); CloseUp.Name = "Closeup";
            CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Bar colouring for DALDARA 1 to 21: AA1 and AA2 colour bars that count as bearish, and
            // AA3 and AA4 colour bars that count as bullish, each split by CloseUp or CloseDn. DALDARA
            // 1 tests whether Total rose or fell against the prior bar, and DALDARA n from 2 to 21
            // tests flag A(n-1), so DALDARA 2 reads the 3-bar factor and DALDARA 21 reads the 60-bar one.
            // For a given DALDARA at most one branch of each chain can match, so the order of the
            // nesting does not change the result. Any DALDARA with no branch here yields NaN, which
            // leaves these series empty.
            AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseUp, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseUp, STOCK,
            IF(DALDARA == 3 & A2 == 0 & CloseUp, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseUp, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseUp, STOCK,
            IF(DALDARA == 6 & A5 == 0 & CloseUp, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseUp, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseUp, STOCK,
            IF(DALDARA == 9 & A8 == 0 & CloseUp, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseUp, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseUp, STOCK,
            IF(DALDARA == 12 & A11 == 0 & CloseUp, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseUp, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseUp, STOCK,
            IF(DALDARA == 15 & A14 == 0 & CloseUp, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseUp, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseUp, STOCK,
            IF(DALDARA == 18 & A17 == 0 & CloseUp, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseUp, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseUp, STOCK,
            IF(DALDARA == 21 & A20 == 0 & CloseUp, STOCK, 
            Double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK,
            IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK,
            IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK,
            IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK,
            IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK,
            IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK,
            IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK,
            IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, 
            Double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseUp, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseUp, STOCK,
            IF(DALDARA == 3 & A2 == 1 & CloseUp, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseUp, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseUp, STOCK,
            IF(DALDARA == 6 & A5 == 1 & CloseUp, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseUp, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseUp, STOCK,
            IF(DALDARA == 9 & A8 == 1 & CloseUp, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseUp, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseUp, STOCK,
            IF(DALDARA == 12 & A11 == 1 & CloseUp, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseUp, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseUp, STOCK,
            IF(DALDARA == 15 & A14 == 1 & CloseUp, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseUp, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseUp, STOCK,
            IF(DALDARA == 18 & A17 == 1 & CloseUp, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseUp, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseUp, STOCK,
            IF(DALDARA == 21 & A20 == 1 & CloseUp, STOCK, 
            Double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK,
            IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK,
            IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK,
            IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK,
            IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK,
            IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK,
            IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK,
            IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK,
            Double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours bars against the pivot band PLMn..PLMx: below the band, at or above
            // its top, or inside it (or on PLMn). A close exactly on PLMn, below PLMx, is gold. The
            // same holds for DALDARA 23 at MnTK.
            AA5 = IF(DALDARA == 22 & CLOSE < PLMn & CloseUp, STOCK, Double.NaN); AA5.Name = "AA5"; 
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            AA6 = IF(DALDARA == 22 & CLOSE < PLMn & CloseDn, STOCK, Double.NaN); AA6.Name = "AA6"; 
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            AA7 = IF(DALDARA == 22 & CLOSE >= PLMx & CloseUp, STOCK, Double.NaN); AA7.Name = "AA7"; 
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA8 = IF(DALDARA == 22 & CLOSE >= PLMx & CloseDn, STOCK, Double.NaN); AA8.Name = "AA8"; 
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // With PLMn at 100 and PLMx at 102, a close of 99 falls in AA5 or AA6, a close of 101
            // in AA9 or AA10, and a close of 102 or above in AA7 or AA8.
            AA9 = IF(DALDARA == 22 & CLOSE >= PLMn & CLOSE < PLMx & CloseUp, STOCK, Double.NaN); AA9.Name = "AA9"; 
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            AA10 = IF(DALDARA == 22 & CLOSE >= PLMn & CLOSE < PLMx & CloseDn, STOCK, Double.NaN); AA10.Name = "AA10"; 
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 uses the same three zones as DALDARA 22, but measured against the Tenkan/Kijun
            // band MnTK..MxTK instead of the pivot band.
            AA11 = IF(DALDARA == 23 & CLOSE < MnTK & CloseUp, STOCK, Double.NaN); AA11.Name = "AA11"; 
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA12.Name = "AA12"; 
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseUp, STOCK, Double.NaN); AA13.Name = "AA13"; 
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA14.Name = "AA14"; 
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When Tenkan equals Kijun, MnTK equals MxTK, so no close falls in this gold zone and
            // DALDARA 23 colours such bars only red or blue.
            AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp, STOCK, Double.NaN); AA15.Name = "AA15"; 
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); AA16.Name = "AA16"; 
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
            
            // Only the series listed here are returned; Mid, Base, TR, the factors, the flags and
            // Total serve only as inputs to them. Each condition pair splits on CloseUp versus
            // CloseDn and on mutually exclusive zones or trend states, so at most one of the
            // sixteen candle series holds STOCK on any bar, and the others are NaN there.
            return new FormulaPackage(new FormulaData[] {
                UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou,
                SenkouA, SenkouB, TK_MIN, TK_MAX, SA_MIN, SA_MAX, TK_BGREEN, TK_BRED,
                DD, DD1, WD, CloudGreen, CloudRed, AA1, AA2, AA3, AA4, AA5, AA6, AA7,
                AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }

        /// <summary>
        /// LongName returns the fixed text "Clouds", and Description below returns an empty string.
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
