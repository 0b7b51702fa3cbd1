/*
 * Builds a price-chart overlay from bar data: bands at fixed multiples of a 60-bar average ATR
 * around a twice-smoothed typical price, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines
 * with shaded regions, two short pivot averages, and twenty breakout tests over windows of 4 to 80
 * bars. The constructor registers seven integer settings whose names match, apart from letter
 * case, the public fields that Run reads. Run assigns the data provider first, derives every
 * series from it in one pass, and returns the plotted ones as a single package. The DALDARA
 * setting decides which rule recolours the price bars through sixteen overlay series, at most one
 * of which holds a value on any bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
namespace VALLATRO.HK
{
    /// <summary>
    /// Besides the seven setting fields, Run stores only the provider it is handed; every series is
    /// rebuilt from scratch on each call, so nothing carries over between calls.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Close_Breakout_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {

        /// <summary>
        /// Period of the moving average of typical price that feeds BBMid and, through it, the
        /// centre line and every band.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Look-back for Tenkan, the midpoint of the highest high and lowest low over this many
        /// bars.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Look-back for Kijun. It also sets the Chikou and Senkou shift and, doubled, the Senkou B
        /// window, so a value of 26 gives a 52-bar window shifted 26 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Compared with 0 in Run: 0 leaves Chikou NaN on every bar, any other value plots the
        /// close from KIJUNPERIOD bars later.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule: 1 uses the change in Total, 2 to 21 one breakout flag,
        /// 22 the DD/DD1 range and 23 the Tenkan/Kijun range. Any other value leaves all sixteen AA
        /// series NaN, so no bars are recoloured.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Only registers the settings; it assigns none of the fields, so Run works with whatever
        /// values they hold when it is called.
        /// </summary>
        public DALDARA_HK_OB20_Close_Breakout_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {

            AddParam("BBN", "60", "10", "100", "", FormulaParamType.INTEGER);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.INTEGER);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.INTEGER);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INTEGER);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.INTEGER);
        
        }

        /// <summary>
        /// Builds the series in dependency order: bands, Ichimoku lines and fills, pivot averages,
        /// breakout flags and their count, then the AA colouring series that read those flags and
        /// lines.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Must come before the first series below, since H, L, C, CLOSE and the functions used
            // afterwards are inherited members and this is the provider handed to Run.
            this.DataProvider = DP;

            // REF(..., 1) shifts the BBN-bar average of (H + L + C) / 3 back one bar, so the value
            // on a bar uses only earlier bars. BBMid is left out of the returned package and only
            // feeds BBase.
            FormulaData BBMid = REF(MA((H + L + C) / 3, BBN), 1);
            BBMid.Name = "MID";
            BBMid.SetAttrs("Width3,ColorBlue");
            // Centre of the bands: a further 60-bar average of BBMid. With BBN at 60, the centre
            // at a bar averages typical prices from the 119 bars before it.
            FormulaData BBase = MA(BBMid, 60);
            BBase.Name = "Base";
            // Band width unit: TR is the 60-bar average of the 10-bar ATR, and the factor 1 leaves
            // ATR unscaled.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // Bands sit at 1.618, 2.618, 4.25 and 6.85 units of TR on each side of BBase. With
            // BBase 100 and TR 2 the upper four are 103.236, 105.236, 108.5 and 113.7, and the
            // lower four mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = BBase + 6.85 * TR;
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = BBase + 4.25 * TR;
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = BBase + 2.618 * TR;
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB = BBase + 1.618 * TR;
            UB.Name = "UB1";
            UB.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB, false);
            // BBCen carries BBase under its own name and style so the centre is drawn alongside
            // the bands.
            FormulaData BBCen = BBase.Clone();
            BBCen.Name = "Cen";
            BBCen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(BBCen, false);
            FormulaData LB = BBase - 1.618 * TR;
            LB.Name = "LB1";
            LB.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB, false);
            FormulaData LB2 = BBase - 2.618 * TR;
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = BBase - 4.25 * TR;
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = BBase - 6.85 * TR;
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);

            // With 9 bars, a highest high of 110 and a lowest low of 100 give a Tenkan of 105;
            // Kijun below works the same over KIJUNPERIOD bars.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // IF chooses per bar, and with CHIKOU_PLT at 0 every bar is NaN. The negative REF
            // offset looks forward, so each bar shows the close KIJUNPERIOD bars later.
            FormulaData chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // MinTK and MaxTK bound the Tenkan/Kijun band whichever line is on top; they drive the
            // first pair of region fills and the DALDARA 23 colouring.
            FormulaData MinTK = MIN(Tenkan, Kijun);
            MinTK.Name = "MnTK";
            FormulaData MaxTK = MAX(Tenkan, Kijun);
            MaxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";

            // Senkou A at a bar is the Tenkan/Kijun average computed KIJUNPERIOD bars earlier, so
            // with 26 each cloud value was formed 26 bars before the bar it sits on.
            FormulaData senkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // Senkou B uses the high/low midpoint over twice KIJUNPERIOD, lagged by the same
            // KIJUNPERIOD bars as Senkou A so that both cloud edges refer to the same earlier bar.
            FormulaData senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            // Cloud edges regardless of which Senkou line is higher; used only by the fills below.
            FormulaData MinSAB = MIN(senkouA, senkouB);
            MinSAB.Name = "MnSAB";
            FormulaData MaxSAB = MAX(senkouA, senkouB);
            MaxSAB.Name = "MxSAB";
            (senkouA >= senkouB).Name = "BLSAB";
            (senkouA < senkouB).Name = "BRSAB";

            // Shades the gap between the Tenkan/Kijun band and the cloud only when the whole band
            // lies above the cloud, its lower edge over the cloud's upper edge. The next fill
            // covers the mirror case, so a band that overlaps the cloud gets neither shade.
            FormulaData UpRgn1 = FILLRGN(MinTK > MaxSAB, MinTK, MaxSAB);
            UpRgn1.SetAttrs("Brush#307FFF00");
            FormulaData DnRgn1 = FILLRGN(MaxTK < MinSAB, MaxTK, MinSAB);
            DnRgn1.SetAttrs("Brush#30F4A460");
            // Cloud shading: one colour where Senkou A is above B, another where B is above A;
            // bars where the two are equal match neither condition.
            FormulaData UpRgn2 = FILLRGN(senkouA > senkouB, senkouA, senkouB);
            UpRgn2.SetAttrs("Brush#300000FF");
            FormulaData DnRgn2 = FILLRGN(senkouB > senkouA, senkouA, senkouB);
            DnRgn2.SetAttrs("Brush#30FF0000");
            // Same two-colour shading between Tenkan and Kijun; equal values again leave the bar
            // unshaded.
            FormulaData UpRgn3 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            UpRgn3.SetAttrs("Brush#3500FFFF");
            FormulaData DnRgn3 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            DnRgn3.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(senkouA, false);
            SETTEXTVISIBLE(senkouB, false);

            // DD is the three-bar average of typical price lagged one bar, and DD1 repeats it one
            // bar further back, so the pair holds the last two values of that average.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar version of DD, drawn as its own line; none of the conditions below read
            // it.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn put DD and DD1 in order for the DALDARA 22 tests; when DD equals DD1
            // they coincide.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 by the direction of the latest change; equal values fill
            // neither region.
            FormulaData UpRgn4 = FILLRGN(DD > DD1, DD, DD1);
            UpRgn4.SetAttrs("Brush#5000FF00");
            FormulaData DnRgn4 = FILLRGN(DD < DD1, DD, DD1);
            DnRgn4.SetAttrs("Brush#80008000");

            // Breakout test over 4 bars: A1 is 1 when the close is more than 2 ATR(10) above the
            // 4-bar lowest low, B1 when it is more than 2 ATR below the 4-bar highest high. With a
            // lowest low of 95, a highest high of 104 and ATR 2, a close of 100 sets A1 (above 99)
            // but not B1 (not below 100).
            FormulaData A1 = (C > LLV(L, 4) + 2 * ATR(10));
            A1.Name = "A1";
            FormulaData B1 = (C < HHV(H, 4) - 2 * ATR(10));
            B1.Name = "B1";
            // AB1 is 1 when the latest A1 bar is more recent than the latest B1 bar, so it stays 1
            // after an upward break until a downward one occurs. If both fire on the same bar the
            // counts tie and AB1 is 0.
            FormulaData AB1 = IF(BARSSINCE(A1) < BARSSINCE(B1), 1, 0);
            AB1.Name = "AB1";
            AB1.SetAttrs("Colorstick");
            // The same three steps repeat for windows growing by 4 bars, from 8 here to 80 at A20,
            // B20 and AB20, all with the same 2 ATR(10) offset.
            FormulaData A2 = (C > LLV(L, 8) + 2 * ATR(10));
            A2.Name = "A2";
            FormulaData B2 = (C < HHV(H, 8) - 2 * ATR(10));
            B2.Name = "B2";
            FormulaData AB2 = IF(BARSSINCE(A2) < BARSSINCE(B2), 1, 0);
            AB2.Name = "AB2";
            AB2.SetAttrs("Colorstick");
            FormulaData A3 = (C > LLV(L, 12) + 2 * ATR(10));
            A3.Name = "A3";
            FormulaData B3 = (C < HHV(H, 12) - 2 * ATR(10));
            B3.Name = "B3";
            FormulaData AB3 = IF(BARSSINCE(A3) < BARSSINCE(B3), 1, 0);
            AB3.Name = "AB3";
            AB3.SetAttrs("Colorstick");
            FormulaData A4 = (C > LLV(L, 16) + 2 * ATR(10));
            A4.Name = "A4";
            FormulaData B4 = (C < HHV(H, 16) - 2 * ATR(10));
            B4.Name = "B4";
            FormulaData AB4 = IF(BARSSINCE(A4) < BARSSINCE(B4), 1, 0);
            AB4.Name = "AB4";
            AB4.SetAttrs("Colorstick");
            FormulaData A5 = (C > LLV(L, 20) + 2 * ATR(10));
            A5.Name = "A5";
            FormulaData B5 = (C < HHV(H, 20) - 2 * ATR(10));
            B5.Name = "B5";
            FormulaData AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), 1, 0);
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            FormulaData A6 = (C > LLV(L, 24) + 2 * ATR(10));
            A6.Name = "A6";
            FormulaData B6 = (C < HHV(H, 24) - 2 * ATR(10));
            B6.Name = "B6";
            FormulaData AB6 = IF(BARSSINCE(A6) < BARSSINCE(B6), 1, 0);
            AB6.Name = "AB6";
            AB6.SetAttrs("Colorstick");
            FormulaData A7 = (C > LLV(L, 28) + 2 * ATR(10));
            A7.Name = "A7";
            FormulaData B7 = (C < HHV(H, 28) - 2 * ATR(10));
            B7.Name = "B7";
            FormulaData AB7 = IF(BARSSINCE(A7) < BARSSINCE(B7), 1, 0);
            AB7.Name = "AB7";
            AB7.SetAttrs("Colorstick");
            FormulaData A8 = (C > LLV(L, 32) + 2 * ATR(10));
            A8.Name = "A8";
            FormulaData B8 = (C < HHV(H, 32) - 2 * ATR(10));
            B8.Name = "B8";
            FormulaData AB8 = IF(BARSSINCE(A8) < BARSSINCE(B8), 1, 0);
            AB8.Name = "AB8";
            AB8.SetAttrs("Colorstick");
            FormulaData A9 = (C > LLV(L, 36) + 2 * ATR(10));
            A9.Name = "A9";
            FormulaData B9 = (C < HHV(H, 36) - 2 * ATR(10));
            B9.Name = "B9";
            FormulaData AB9 = IF(BARSSINCE(A9) < BARSSINCE(B9), 1, 0);
            AB9.Name = "AB9";
            AB9.SetAttrs("Colorstick");
            FormulaData A10 = (C > LLV(L, 40) + 2 * ATR(10));
            A10.Name = "A10";
            FormulaData B10 = (C < HHV(H, 40) - 2 * ATR(10));
            B10.Name = "B10";
            FormulaData AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), 1, 0);
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            FormulaData A11 = (C > LLV(L, 44) + 2 * ATR(10));
            A11.Name = "A11";
            FormulaData B11 = (C < HHV(H, 44) - 2 * ATR(10));
            B11.Name = "B11";
            FormulaData AB11 = IF(BARSSINCE(A11) < BARSSINCE(B11), 1, 0);
            AB11.Name = "AB11";
            AB11.SetAttrs("Colorstick");
            FormulaData A12 = (C > LLV(L, 48) + 2 * ATR(10));
            A12.Name = "A12";
            FormulaData B12 = (C < HHV(H, 48) - 2 * ATR(10));
            B12.Name = "B12";
            FormulaData AB12 = IF(BARSSINCE(A12) < BARSSINCE(B12), 1, 0);
            AB12.Name = "AB12";
            AB12.SetAttrs("Colorstick");
            FormulaData A13 = (C > LLV(L, 52) + 2 * ATR(10));
            A13.Name = "A13";
            FormulaData B13 = (C < HHV(H, 52) - 2 * ATR(10));
            B13.Name = "B13";
            FormulaData AB13 = IF(BARSSINCE(A13) < BARSSINCE(B13), 1, 0);
            AB13.Name = "AB13";
            AB13.SetAttrs("Colorstick");
            FormulaData A14 = (C > LLV(L, 56) + 2 * ATR(10));
            A14.Name = "A14";
            FormulaData B14 = (C < HHV(H, 56) - 2 * ATR(10));
            B14.Name = "B14";
            FormulaData AB14 = IF(BARSSINCE(A14) < BARSSINCE(B14), 1, 0);
            AB14.Name = "AB14";
            AB14.SetAttrs("Colorstick");
            FormulaData A15 = (C > LLV(L, 60) + 2 * ATR(10));
            A15.Name = "A15";
            FormulaData B15 = (C < HHV(H, 60) - 2 * ATR(10));
            B15.Name = "B15";
            FormulaData AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), 1, 0);
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            FormulaData A16 = (C > LLV(L, 64) + 2 * ATR(10));
            A16.Name = "A16";
            FormulaData B16 = (C < HHV(H, 64) - 2 * ATR(10));
            B16.Name = "B16";
            FormulaData AB16 = IF(BARSSINCE(A16) < BARSSINCE(B16), 1, 0);
            AB16.Name = "AB16";
            AB16.SetAttrs("Colorstick");
            FormulaData A17 = (C > LLV(L, 68) + 2 * ATR(10));
            A17.Name = "A17";
            FormulaData B17 = (C < HHV(H, 68) - 2 * ATR(10));
            B17.Name = "B17";
            FormulaData AB17 = IF(BARSSINCE(A17) < BARSSINCE(B17), 1, 0);
            AB17.Name = "AB17";
            AB17.SetAttrs("Colorstick");
            FormulaData A18 = (C > LLV(L, 72) + 2 * ATR(10));
            A18.Name = "A18";
            FormulaData B18 = (C < HHV(H, 72) - 2 * ATR(10));
            B18.Name = "B18";
            FormulaData AB18 = IF(BARSSINCE(A18) < BARSSINCE(B18), 1, 0);
            AB18.Name = "AB18";
            AB18.SetAttrs("Colorstick");
            FormulaData A19 = (C > LLV(L, 76) + 2 * ATR(10));
            A19.Name = "A19";
            FormulaData B19 = (C < HHV(H, 76) - 2 * ATR(10));
            B19.Name = "B19";
            FormulaData AB19 = IF(BARSSINCE(A19) < BARSSINCE(B19), 1, 0);
            AB19.Name = "AB19";
            AB19.SetAttrs("Colorstick");
            // Widest window, 80 bars; DALDARA 21 reads A20.
            FormulaData A20 = (C > LLV(L, 80) + 2 * ATR(10));
            A20.Name = "A20";
            FormulaData B20 = (C < HHV(H, 80) - 2 * ATR(10));
            B20.Name = "B20";
            FormulaData AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), 1, 0);
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");

            // Counts how many of the twenty windows last broke upward, from 0 to 20; with AB1 to
            // AB5 at 1 and the rest 0 it is 5. DALDARA 1 compares it with its value on the
            // previous bar.
            FormulaData Total = AB1 + AB2 + AB3 + AB4 + AB5 + AB6 + AB7 + AB8 + AB9 + AB10 + AB11 + AB12 + AB13 + AB14 + AB15 + AB16 + AB17 + AB18 + AB19 + AB20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // Closeup and CloseDn split every bar after the first into two groups, an unchanged
            // close counting as up. Each AA pair below uses them to give up and down bars
            // different brushes.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // Mode selector: DALDARA 1 compares Total with the previous bar (falling Total paints
            // here), while DALDARA 2 to 21 pick one breakout flag, so DALDARA 2 uses A1 (4-bar window) and
            // DALDARA 21 uses A20 (80-bar window). The chosen flag is A, not AB, so a bar colours as
            // "no breakout" whenever the upside test fails on that bar, even if the last breakout
            // was upward. Any DALDARA value outside 1 to 21 falls through to NaN and paints nothing in
            // this series.
            FormulaData AA1 = (IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN))))))))))))))))))))));
            // Each AA series holds STOCK on the bars it matches and NaN elsewhere, so the sixteen
            // style variants can share the chart without two of them claiming the same bar.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same selector as AA1 on bars that closed lower; AA1 and AA2 differ only in brush,
            // white for up closes and dark red for down closes.
            FormulaData AA2 = (IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN))))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Upper-side counterpart of AA1: DALDARA 1 paints when Total held or rose, DALDARA 2 to 21
            // when the chosen A flag is set. Together AA1 to AA4 cover every bar once for DALDARA 1 to
            // 21, apart from the first bar where REF(CLOSE, 1) has no value.
            FormulaData AA3 = (IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN))))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Down-close counterpart of AA3, with a blue brush in place of white.
            FormulaData AA4 = (IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN))))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by the pivot range between DD and DD1. A close exactly on PLmn,
            // below PLmx, is gold.
            FormulaData AA5 = (IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN));
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = (IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN));
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = (IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN));
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = (IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN));
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = (IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN));
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = (IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN));
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 does the same against the Tenkan/Kijun range; a close exactly on MinTK,
            // below MaxTK, is gold.
            FormulaData AA11 = (IF(DALDARA == 23 & CLOSE < MinTK & Closeup, STOCK, Double.NaN));
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");   
            FormulaData AA12 = (IF(DALDARA == 23 & CLOSE < MinTK & CloseDn, STOCK, Double.NaN));
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = (IF(DALDARA == 23 & CLOSE >= MaxTK & Closeup, STOCK, Double.NaN));
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = (IF(DALDARA == 23 & CLOSE >= MaxTK & CloseDn, STOCK, Double.NaN));
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = (IF(DALDARA == 23 & CLOSE >= MinTK & CLOSE < MaxTK & Closeup, STOCK, Double.NaN));
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = (IF(DALDARA == 23 & CLOSE >= MinTK & CLOSE < MaxTK & CloseDn, STOCK, Double.NaN));
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text display is switched off for all sixteen colouring series, as it is for the
            // band, Ichimoku and pivot lines above.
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
                
            
            // Returns 41 series in the listed order. All sixteen AA series are included whatever
            // DALDARA is, and the ones it does not select stay NaN. Intermediate series such as
            // BBase, TR, MinTK, PLmn and Total are left out of the package and reach the chart
            // only through the series built from them.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB, BBCen, LB, LB2, LB3, LB4, Tenkan, Kijun, chikou, senkouA, senkouB, UpRgn1, DnRgn1, UpRgn2, DnRgn2, UpRgn3, DnRgn3, DD, DD1, WD, UpRgn4, DnRgn4, 
                AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");

        }

        /// <summary>
        /// Fixed name string, the same whatever the settings; the description is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }

    }
}
