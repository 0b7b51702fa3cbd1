/*
 * Builds a chart overlay from the bar series. It draws ATR-scaled bands around a smoothed, lagged
 * typical price, plus Ichimoku-style Tenkan, Kijun, Senkou and optional Chikou lines with shaded
 * regions, and a short pivot band made from lagged three-bar typical-price averages. Run reads the
 * parameter fields that the constructor declares, sets the data provider before building any
 * series, and returns everything in one package. Twenty breakout tests over lookbacks of 5 to 100
 * bars feed a count, and the DALDARA parameter picks which count, test or band drives sixteen
 * colouring series. Each colouring series is STOCK where its condition holds and NaN elsewhere, so
 * for a given DALDARA at most one of them draws on a bar.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the "HK" category. The class derives from FormulaBase, overrides Run,
    /// LongName and Description, and keeps its inputs in public double fields.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Close_Breakout_5_Thru_100_IC_ATR_Bands_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Length of the typical-price average behind MID, and so behind every band centre. It is
        /// declared with default 60 and limits 10 and 100.
        /// </summary>
        public double BBN; //60
        public double P1; //1
        public double P2; //2
        /// <summary>
        /// Window for Tenkan: the highest high and the lowest low over this many bars are averaged.
        /// </summary>
        public double TENKANPERIOD; //9
        /// <summary>
        /// Window for Kijun. It also sets the lag on both Senkou lines and the Chikou offset, and
        /// doubled it sets the SenkouB window, so 26 gives a 52-bar range shifted 26 bars.
        /// </summary>
        public double KIJUNPERIOD; //26
        /// <summary>
        /// Chikou switch. With 0 the Chikou series is NaN on every bar and nothing is drawn; any
        /// other value plots the shifted close.
        /// </summary>
        public double CHIKOU_PLT; //0
        /// <summary>
        /// DALDARA selects the colouring: 1 uses Total, 2 to 21 use A1 to A20, 22 the pivot band and 23
        /// Tenkan/Kijun. AddParam gives it the range 0 to 23.
        /// </summary>
        public double DALDARA; //2

        /// <summary>
        /// Declares the seven inputs. Each AddParam call gives the display name and the default,
        /// which matches the comment beside its field, followed by the two limits.
        /// </summary>
        public DALDARA_HK_OB20_Close_Breakout_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("P1", "1", ".8", "3", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("P2", "2", "1.8", "4", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("TenkanPeriod", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("KijunPeriod", "26", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("Chikou_Plt", "0", "0", "1", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
            AddParam("DALDARA", "2", "0", "23", "", JalveVel.Edge.Scripting.FormulaParamType.Standard);
        }

        /// <summary>
        /// Builds every series in one pass. The bands come first, then the Ichimoku set, the DD
        /// pivot band, the twenty breakout tests and their count, and finally the colouring series
        /// chosen by DALDARA.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before H, L, C, CLOSE or any indicator function is used below.
            DataProvider = DP;

            // The typical price (H + L + C) / 3 is averaged over BBN bars and then shifted back
            // one bar, so MID at a bar uses only the prices of earlier bars.
            var MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // A second average of MID over a fixed 60 bars. This 60 does not follow BBN, so
            // changing BBN alters MID's window but not this one.
            var BASE = MA(MID, 60);
            BASE.Name = "Base";

            // A ten-bar ATR scaled by 1. TR below smooths it over 60 bars, and TR alone sets the
            // spacing of all eight bands.
            var A = 1 * ATR(10);
            A.Name = "A";
            var TR = MA(A, 60);
            TR.Name = "TR";

            // Each band is BASE plus or minus TR times 1.618, 2.618, 4.25 or 6.85. With BASE 100
            // and TR 2, UB1 is 103.236, UB2 is 105.236, UB3 is 108.5 and UB4 is 113.7.
            var UB4 = BASE + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);

            var UB3 = BASE + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);

            var UB2 = BASE + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);

            var UB1 = BASE + 1.618 * TR;
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);

            // Cen carries BASE's values as the plotted centre line, under its own name and style;
            // BASE itself is not in the returned package.
            var Cen = BASE.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);

            // The lower bands subtract the same multiples, so each LB sits as far below BASE as
            // the matching UB sits above it; in the example above LB1 is 96.764 and LB4 is 86.3.
            var LB1 = BASE - 1.618 * TR;
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);

            var LB2 = BASE - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);

            var LB3 = BASE - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);

            var LB4 = BASE - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // Tenkan is the midpoint of the TENKANPERIOD range: a 9-bar high of 110 and a 9-bar
            // low of 100 give 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            // The same midpoint taken over KIJUNPERIOD bars, which is the longer of the two
            // default windows.
            var Kijun = (HHV(H, KIJUNPERIOD)+ LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The offset is negative, the opposite direction to the positive lags used elsewhere
            // in this method. The CHIKOU_PLT test puts NaN on every bar when the switch is 0.
            var Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and the upper of Tenkan and Kijun on each bar; the cloud
            // fills and DALDARA 23 compare against them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            // BLTK and BRTK split each bar between them, and a tie between Tenkan and Kijun counts
            // as BLTK.
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";

            // The Tenkan/Kijun midpoint lagged by KIJUNPERIOD bars, so the value shown at a bar
            // was computed KIJUNPERIOD bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The midpoint of a range twice the Kijun window, lagged by the same KIJUNPERIOD; with
            // 26 the range spans 52 bars.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the lower and the upper Senkou line on each bar.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            // The same split for the Senkou pair: equal values fall into BLSAB.
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";

            // Shades between MnTK and MxSAB only where both Tenkan and Kijun sit above the higher
            // Senkou line. FCloudP shades the mirror case, where both sit below the lower one.
            // Where the pair overlaps the Senkou span, neither fill draws.
            var FCloudG = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FCloudG.SetAttrs("Brush#307FFF00");
            var FCloudP = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FCloudP.SetAttrs("Brush#30F4A460");
            // The shading between SenkouA and SenkouB takes one brush when A is on top and the
            // other when B is on top. On bars where the two are equal neither condition holds and
            // nothing is filled.
            var FLeadUp = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FLeadUp.SetAttrs("Brush#300000FF");
            var FLeadDown = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FLeadDown.SetAttrs("Brush#30FF0000");
            // Tenkan and Kijun get the same two-brush treatment, and equal values again leave the
            // bar unfilled.
            var FTenLead = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FTenLead.SetAttrs("Brush#3500FFFF");
            var FKijLead = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FKijLead.SetAttrs("Brush#30FF00FF");

            // Text display is switched off for the five Ichimoku lines.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // A short pivot line: a three-bar typical-price average lagged one bar, so it covers
            // the three bars before the current one.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD lagged one more bar, so DD1 at a bar equals DD's previous value, and DD > DD1
            // exactly when DD rose since the previous bar.
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // The same lagged typical price averaged over 15 bars. It is plotted only; no later
            // condition reads it.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the band between DD and DD1 that DALDARA 22 uses. With DD 101
            // and DD1 99, PLmx is 101 and PLmn is 99: a close of 98.5 is red, 100 is gold and 101
            // is blue.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // The fill between DD and DD1 uses one brush while DD is rising and another while it
            // is falling; an unchanged DD gets neither.
            var FDG = FILLRGN(DD > DD1, DD, DD1);
            FDG.SetAttrs("Brush#5000FF00");
            var FDR = FILLRGN(DD < DD1, DD, DD1);
            FDR.SetAttrs("Brush#80008000");

            // Upward test for a 5-bar window: the close must exceed the 5-bar lowest low by more
            // than two 10-bar ATRs. B1 is the mirror test below the 5-bar highest high.
            var A1 = C > LLV(L, 5) + 2 * ATR(10);
            A1.Name = "A1";
            var B1 = C < HHV(H, 5) - 2 * ATR(10);
            B1.Name = "B1";
            // AB1 is 1 when A1 held more recently than B1. Both tests can hold on the same bar.
            // With a 5-bar low of 95, a high of 104, an ATR of 2 and a close of 99.5, A1 needs
            // more than 99 and B1 needs less than 100, so both are true, both BARSSINCE counts are
            // 0 and AB1 is 0.
            var AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0);
            AB1.Name = "AB1";
            AB1.SetAttrs("Colorstick");

            // The same pair of tests over 10 bars. Each later block widens the window by 5 bars,
            // up to 100 in A20 and B20, and keeps ATR(10) and the factor 2. A longer window's
            // lowest low is never higher, so wherever both windows have values, A1 being true
            // makes A2 true, and so on down the chain; the B tests behave the same way with
            // highest highs.
            var A2 = C > LLV(L, 10) + 2 * ATR(10);
            A2.Name = "A2";
            var B2 = C < HHV(H, 10) - 2 * ATR(10);
            B2.Name = "B2";
            var AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0);
            AB2.Name = "AB2";
            AB2.SetAttrs("Colorstick");

            var A3 = C > LLV(L, 15) + 2 * ATR(10);
            A3.Name = "A3";
            var B3 = C < HHV(H, 15) - 2 * ATR(10);
            B3.Name = "B3";
            var AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0);
            AB3.Name = "AB3";
            AB3.SetAttrs("Colorstick");

            var A4 = C > LLV(L, 20) + 2 * ATR(10);
            A4.Name = "A4";
            var B4 = C < HHV(H, 20) - 2 * ATR(10);
            B4.Name = "B4";
            var AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0);
            AB4.Name = "AB4";
            AB4.SetAttrs("Colorstick");

            var A5 = C > LLV(L, 25) + 2 * ATR(10);
            A5.Name = "A5";
            var B5 = C < HHV(H, 25) - 2 * ATR(10);
            B5.Name = "B5";
            var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");

            var A6 = C > LLV(L, 30) + 2 * ATR(10);
            A6.Name = "A6";
            var B6 = C < HHV(H, 30) - 2 * ATR(10);
            B6.Name = "B6";
            var AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0);
            AB6.Name = "AB6";
            AB6.SetAttrs("Colorstick");

            var A7 = C > LLV(L, 35) + 2 * ATR(10);
            A7.Name = "A7";
            var B7 = C < HHV(H, 35) - 2 * ATR(10);
            B7.Name = "B7";
            var AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0);
            AB7.Name = "AB7";
            AB7.SetAttrs("Colorstick");

            var A8 = C > LLV(L, 40) + 2 * ATR(10);
            A8.Name = "A8";
            var B8 = C < HHV(H, 40) - 2 * ATR(10);
            B8.Name = "B8";
            var AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0);
            AB8.Name = "AB8";
            AB8.SetAttrs("Colorstick");

            var A9 = C > LLV(L, 45) + 2 * ATR(10);
            A9.Name = "A9";
            var B9 = C < HHV(H, 45) - 2 * ATR(10);
            B9.Name = "B9";
            var AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0);
            AB9.Name = "AB9";
            AB9.SetAttrs("Colorstick");

            var A10 = C > LLV(L, 50) + 2 * ATR(10);
            A10.Name = "A10";
            var B10 = C < HHV(H, 50) - 2 * ATR(10);
            B10.Name = "B10";
            var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");

            var A11 = C > LLV(L, 55) + 2 * ATR(10);
            A11.Name = "A11";
            var B11 = C < HHV(H, 55) - 2 * ATR(10);
            B11.Name = "B11";
            var AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0);
            AB11.Name = "AB11";
            AB11.SetAttrs("Colorstick");

            var A12 = C > LLV(L, 60) + 2 * ATR(10);
            A12.Name = "A12";
            var B12 = C < HHV(H, 60) - 2 * ATR(10);
            B12.Name = "B12";
            var AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0);
            AB12.Name = "AB12";
            AB12.SetAttrs("Colorstick");

            var A13 = C > LLV(L, 65) + 2 * ATR(10);
            A13.Name = "A13";
            var B13 = C < HHV(H, 65) - 2 * ATR(10);
            B13.Name = "B13";
            var AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0);
            AB13.Name = "AB13";
            AB13.SetAttrs("Colorstick");

            var A14 = C > LLV(L, 70) + 2 * ATR(10);
            A14.Name = "A14";
            var B14 = C < HHV(H, 70) - 2 * ATR(10);
            B14.Name = "B14";
            var AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0);
            AB14.Name = "AB14";
            AB14.SetAttrs("Colorstick");

            var A15 = C > LLV(L, 75) + 2 * ATR(10);
            A15.Name = "A15";
            var B15 = C < HHV(H, 75) - 2 * ATR(10);
            B15.Name = "B15";
            var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");

            var A16 = C > LLV(L, 80) + 2 * ATR(10);
            A16.Name = "A16";
            var B16 = C < HHV(H, 80) - 2 * ATR(10);
            B16.Name = "B16";
            var AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0);
            AB16.Name = "AB16";
            AB16.SetAttrs("Colorstick");

            var A17 = C > LLV(L, 85) + 2 * ATR(10);
            A17.Name = "A17";
            var B17 = C < HHV(H, 85) - 2 * ATR(10);
            B17.Name = "B17";
            var AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0);
            AB17.Name = "AB17";
            AB17.SetAttrs("Colorstick");

            var A18 = C > LLV(L, 90) + 2 * ATR(10);
            A18.Name = "A18";
            var B18 = C < HHV(H, 90) - 2 * ATR(10);
            B18.Name = "B18";
            var AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0);
            AB18.Name = "AB18";
            AB18.SetAttrs("Colorstick");

            var A19 = C > LLV(L, 95) + 2 * ATR(10);
            A19.Name = "A19";
            var B19 = C < HHV(H, 95) - 2 * ATR(10);
            B19.Name = "B19";
            var AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0);
            AB19.Name = "AB19";
            AB19.SetAttrs("Colorstick");

            // The widest test, over 100 bars; DALDARA 21 reads A20.
            var A20 = C > LLV(L, 100) + 2 * ATR(10);
            A20.Name = "A20";
            var B20 = C < HHV(H, 100) - 2 * ATR(10);
            B20.Name = "B20";
            var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            // Total counts how many of the 20 lookbacks (5 to 100) are in the upside state, so it
            // ranges from 0 to 20. The colouring for DALDARA 1 uses its fall against the previous bar.
            var Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Smooths Total over five bars: Total values of 20, 18, 16, 14 and 12 average to 16.
            var TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Closeup and CloseDn split every bar, and an unchanged close counts as up, so a close
            // of 100 after 100 is Closeup. In every colouring set the Closeup member uses a white
            // brush and the CloseDn member a filled one.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the bar colouring. Value 1 compares Total with the previous bar. Values 2
            // to 21 test A1 to A20 in turn, so DALDARA n reads A(n-1). Any other DALDARA matches no branch
            // and yields NaN, so AA1 draws nothing.
            var AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK,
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
                                                                                                Double.NaN

            )))))))))))))))))))));
            // For DALDARA 2 to 21 the branch tests A(n-1) itself on the current bar, not its AB
            // latch. The == test is exact, so a DALDARA of 2.5 matches no branch.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 repeats AA1's branches with CloseDn, so together the two cover every bar on
            // which Total fell or the chosen test is false, with a filled dark red body on down
            // closes.
            var AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK,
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
                                                                                                Double.NaN
            )))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 take the opposite outcome, coloured blue: Total held or rose for DALDARA
            // 1, or A(n-1) equals 1 for DALDARA 2 to 21. Together with AA1 and AA2, at most one of
            // the four draws on a bar.
            var AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK,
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
                                                                                                Double.NaN
            )))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // The down-close member of the blue pair, drawn with a filled blue body.
            var AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK,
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
                                                                                                Double.NaN
            )))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // DALDARA 22 colours bars by where the close sits against the DD/DD1 band. A close below
            // PLmn is red, a close at or above PLmx is blue, and a close between the two (or on
            // PLmn) is gold.
            var AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // The down-close member of the red case, drawn with a filled red body.
            var AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close exactly on PLmx counts as blue, not gold.
            var AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // The >= and < here make this gold case require a close inside the band or on
            // PLmn.
            var AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // When DD equals DD1 the band has zero width, so no close passes both tests and only
            // red or blue can appear.
            var AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same red, blue and gold scheme against MnTK and MxTK, the lower
            // and upper of Tenkan and Kijun.
            var AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
            // Example: Tenkan 105 and Kijun 102 give MnTK 102 and MxTK 105; a close of 101 is red,
            // 103 is gold and 105 is blue.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // As with DALDARA 22, a close equal to the upper line counts as blue and a close equal
            // to the lower line as gold.
            var AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            // A DALDARA of 0 or a non-integer value leaves all sixteen AA series NaN on every bar,
            // so the bars get no colouring.
            var AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is switched off for all sixteen colouring series.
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

            // Lists the bands from outer upper to outer lower, then the Ichimoku lines and fills,
            // then the DD lines and fills, with the colouring series last.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[]
            {
                UB4, UB3, UB2, UB1,
                Cen, LB1, LB2, LB3, LB4,
                Tenkan, Kijun,
                Chikou,
                SenkouA, SenkouB,
                FCloudG, FCloudP, FLeadUp, FLeadDown, FTenLead, FKijLead,
                DD, DD1, WD,
                FDG, FDR,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,AA11, AA12,AA13,AA14,AA15,AA16
            }, "");
        }

        /// <summary>
        /// The display name reported for the formula; it differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        /// <summary>
        /// The formula reports an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
