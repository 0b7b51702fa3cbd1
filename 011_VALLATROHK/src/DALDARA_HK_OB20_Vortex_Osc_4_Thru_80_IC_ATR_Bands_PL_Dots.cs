/*
 * Builds one chart overlay from price bars: eight ATR-scaled bands around a doubly smoothed
 * typical-price line, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills
 * between them, a short pivot pair DD/DD1 with its own fill, and bar colouring. Run does all the
 * work in one pass. It stores the data provider, derives every series from high, low, close and
 * ATR, and returns a fixed list in a FormulaPackage. Twenty vortex oscillators, with windows of 4
 * to 80 bars, serve only as inputs to the colouring: each yields a 0/1 flag and the flags are
 * summed. The DALDARA parameter then picks one colouring rule, and each of the sixteen AA series
 * returns STOCK only on bars its rule matches and NaN elsewhere.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    #region DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_IC_ATR_Bands_PL_Dots

    /// <summary>
    /// Registered under the HK user category. Run builds every series it returns as new locals on
    /// each call, so nothing computed in one call is reused in the next.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// These field names match the parameter names added in the constructor, and Run reads BBN,
        /// TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA from them.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_IC_ATR_Bands_PL_Dots()
        {
            // BBN sets the length of the typical-price average behind MID, and through MID it
            // moves Base, Cen and all eight bands.
            AddParam("BBN", "60", "10", "100", "");
            AddParam("P1", "1", ".8", "3", "");
            AddParam("P2", "2", "1.8", "4", "");

            AddParam("TenkanPeriod", "9", "0", "100", "");
            // KijunPeriod drives more than Kijun. It is the forward read of Chikou and the
            // backward shift of both Senkou spans, and doubled it is the Senkou B lookback, so
            // changing it moves every Ichimoku series except Tenkan.
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Run only tests Chikou_Plt against 0, so with its 0–1 bounds it acts as an on/off
            // switch for the Chikou line.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA picks the bar-colouring rule. 1 uses the change in the vortex vote total. 2
            // through 21 use a single vortex oscillator: DALDARA k reads period 4·(k−1), so 2 is 4
            // bars and 21 is 80 bars. 22 compares price with the pivot lines and 23 with
            // Tenkan/Kijun. Any other value, including 0, leaves every bar uncoloured.
            AddParam("DALDARA", "2", "0", "23", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, since every line below is derived from price
            // series.
            DataProvider = DP;
            // Typical price (H+L+C)/3 is averaged over BBN bars, then REF(…,1) takes the previous
            // bar's average, so the current bar never feeds its own MID. Example: typical prices
            // 9, 10 and 11 with BBN 3 average to 10, and that 10 appears on the following bar.
            var MIDx = REF(MA((H + L + C) / 3, BBN), 1);
            MIDx.Name = "MID";
            MIDx.SetAttrs("Width3,ColorBlue");

            // Base smooths MID a second time over a fixed 60 bars, independent of BBN, so the band
            // centre lags MID further still.
            var BaseX = MA(MIDx, 60);
            BaseX.Name = "Base";

            // The 10-bar ATR, multiplied by 1, is the raw band unit. TR then averages it over 60
            // bars so band width changes slowly.
            var AX = 1 * ATR(10);
            AX.Name = "A";
            var TRX = MA(AX, 60);
            TRX.Name = "TR";

            // Upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 times TR. Example: Base 100
            // and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7.
            var UB4x = BaseX + (6.850d * TRX);
            UB4x.Name = "UB4"; UB4x.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4x, false);
            var UB3x = BaseX + (4.25d * TRX);
            UB3x.Name = "UB3"; UB3x.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3x, false);
            var UB2x = BaseX + (2.618d * TRX);
            UB2x.Name = "UB2"; UB2x.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2x, false);
            var UB1x = BaseX + (1.618d * TRX);
            UB1x.Name = "UB1"; UB1x.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1x, false);

            // Cen is made with Clone and is the series returned at the band centre. Base itself is
            // not in the returned list.
            var CENx = BaseX.Clone();
            CENx.Name = "Cen"; CENx.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(CENx, false);

            // Lower bands subtract the same multiples, so each LBk is as far below Base as UBk is
            // above. Example: Base 100 and TR 2 give LB1 96.764 and LB4 86.3.
            var LB1x = BaseX - (1.618d * TRX);
            LB1x.Name = "LB1"; LB1x.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1x, false);
            var LB2x = BaseX - (2.618d * TRX);
            LB2x.Name = "LB2"; LB2x.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2x, false);
            var LB3x = BaseX - (4.25d * TRX);

            LB3x.Name = "LB3"; LB3x.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3x, false);
            var LB4x = BaseX - (6.850d * TRX);
            LB4x.Name = "LB4"; LB4x.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4x, false);

            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
            // Example: over 9 bars with a top of 110 and a bottom of 100 it is 105.
            var TenkanX = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TenkanX.Name = "Tenkan"; TenkanX.SetAttrs("ColorCyan");

            // Kijun uses the same midpoint over KIJUNPERIOD bars, so with the usual 9 and 26 it
            // reacts more slowly than Tenkan.
            var KijunX = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KijunX.Name = "Kijun"; KijunX.SetAttrs("ColorMagenta");

            // CHIKOU_PLT is a plain number, so the comparison picks one branch for the whole
            // series. A value of 0 gives an all-NaN line that draws nothing. Any other value gives
            // the close under a negative REF offset, that is, read KIJUNPERIOD bars ahead of the
            // bar it is drawn on. Example: with Kijun 26, bar 50 shows the close of bar 76.
            var ChikouX = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
            ChikouX.Name = "Chikou"; ChikouX.SetAttrs("ColorBlack");

            // MnTK and MxTK give the lower and upper of Tenkan/Kijun on every bar. The DALDARA 23 rule
            // and the first two cloud fills rely on them.
            var MnTK = MIN(TenkanX, KijunX);
            MnTK.Name = "MnTK";
            var MxTK = MAX(TenkanX, KijunX);
            MxTK.Name = "MxTK";
            var BLTK = (TenkanX >= KijunX);
            BLTK.Name = "BLTK";
            var BRTK = (TenkanX < KijunX);
            BRTK.Name = "BRTK";

            // Senkou A averages Tenkan and Kijun, then REF shifts the result back by KIJUNPERIOD,
            // so each bar shows the value computed that many bars earlier. Example: with Kijun 26,
            // bar 100 shows the midpoint computed on bar 74.
            var SenkouAx = REF((TenkanX + KijunX) / 2, KIJUNPERIOD);
            SenkouAx.Name = "SenkouA"; SenkouAx.SetAttrs("colorBlue");
            // Senkou B is the midpoint of the 2·KIJUNPERIOD high/low range, which is 52 bars with
            // Kijun 26. It is shifted back by the same KIJUNPERIOD as Senkou A, so the two spans
            // line up bar for bar.
            var SenkouBx = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouBx.Name = "SenkouB"; SenkouBx.SetAttrs("Colorred");

            // The lower and upper of the two spans on each bar are what the first two fills
            // compare against the Tenkan/Kijun range.
            var MnSAB = MIN(SenkouAx, SenkouBx);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouAx, SenkouBx);
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouAx >= SenkouBx);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouAx < SenkouBx);
            BRSAB.Name = "BRSAB";

            // Cloud1 shades only where the lower of Tenkan/Kijun is above the higher span, so the
            // whole Tenkan/Kijun pair sits above the whole span pair. Cloud2 is the mirror case
            // below, and where the pairs overlap neither fills. Example: Tenkan 105, Kijun 103 and
            // spans 101 and 99 give MnTK 103 > MxSAB 101, so Cloud1 fills from 101 to 103.
            var Cloud1 = FILLRGN(((MnTK > MxSAB)), MnTK, MxSAB); Cloud1.SetAttrs("Brush#307FFF00");
            var Cloud2 = FILLRGN(((MxTK < MnSAB)), MxTK, MnSAB); Cloud2.SetAttrs("Brush#30F4A460");
            // Cloud3 and Cloud4 shade between the spans according to which span is above, and
            // Cloud5 and Cloud6 do the same for Tenkan against Kijun. The comparisons are strict,
            // so bars where the two lines are equal get no fill.
            var Cloud3 = FILLRGN(((SenkouAx > SenkouBx)), SenkouAx, SenkouBx); Cloud3.SetAttrs("Brush#300000FF");
            var Cloud4 = FILLRGN(((SenkouAx < SenkouBx)), SenkouAx, SenkouBx); Cloud4.SetAttrs("Brush#30FF0000");
            var Cloud5 = FILLRGN(((TenkanX > KijunX)), TenkanX, KijunX); Cloud5.SetAttrs("Brush#3500FFFF");
            var Cloud6 = FILLRGN(((KijunX > TenkanX)), TenkanX, KijunX); Cloud6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TenkanX, false);
            SETTEXTVISIBLE(KijunX, false);
            SETTEXTVISIBLE(ChikouX, false);
            SETTEXTVISIBLE(SenkouAx, false);
            SETTEXTVISIBLE(SenkouBx, false);

            // DD is a 3-bar typical-price average taken from the previous bar, so it uses only
            // completed bars, and DD1 is DD one further bar back. Example: typical prices 10, 11
            // and 12 on the three bars before the current one give DD 11.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is built the same way over 15 bars. It is returned for display and feeds none of
            // the colouring rules.
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn order DD and DD1, so the DALDARA 22 tests work whichever of the two is
            // higher.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // PL1 fills between DD and DD1 while DD is above DD1, and PL2 while it is below. Equal
            // values leave that bar unfilled.
            var PL1 = FILLRGN(((DD > DD1)), DD, DD1); PL1.SetAttrs("Brush#5000FF00");
            var PL2 = FILLRGN(((DD < DD1)), DD, DD1); PL2.SetAttrs("Brush#80008000");

            // Each block k, from 1 to 20, builds a vortex oscillator over n = 4k bars. trSum adds
            // the one-bar ATR over n bars. VtxP sums |high − previous low| and VtxM sums |low −
            // previous high| over the same n bars, and each is divided by trSum. The IF returns 0
            // when trSum is 0, as on a run of identical flat bars, rather than dividing by zero.
            // Example with n 4: trSum 8 and sums of 10 and 6 give VtxP 1.25, VtxM 0.75 and OST1
            // 0.5.
            var trSum1 = SUM(ATR(1), 4);
            trSum1.Name = "trSum1";
            var VtxP1 = IF(trSum1 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 4) / trSum1);
            VtxP1.Name = "VtxP1"; VtxP1.SetAttrs("ColorGreen");
            var VtxM1 = IF(trSum1 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 4) / trSum1);
            VtxM1.Name = "VtxM1"; VtxM1.SetAttrs("ColorRed");
            // OST is positive when the upward-movement sum outweighs the downward one over the
            // window and negative when it does not, and only its sign is used later.
            var OST1x = VtxP1 - VtxM1;
            OST1x.Name = "OST1"; OST1x.SetAttrs("Colorstick");

            // Blocks 2 to 20 repeat block 1 with windows of 8, 12 and so on up to 80 bars. A
            // change to the formula has to be made in all twenty blocks, or the votes in Total
            // stop being comparable.
            var trSum2 = SUM(ATR(1), 8);
            trSum2.Name = "trSum2";
            var VtxP2 = IF(trSum2 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 8) / trSum2);
            VtxP2.Name = "VtxP2"; VtxP2.SetAttrs("ColorGreen");
            var VtxM2 = IF(trSum2 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 8) / trSum2);
            VtxM2.Name = "VtxM2"; VtxM2.SetAttrs("ColorRed");
            var OST2x = VtxP2 - VtxM2;
            OST2x.Name = "OST2"; OST2x.SetAttrs("Colorstick");

            var trSum3 = SUM(ATR(1), 12);
            trSum3.Name = "trSum3";
            var VtxP3 = IF(trSum3 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 12) / trSum3);
            VtxP3.Name = "VtxP3"; VtxP3.SetAttrs("ColorGreen");
            var VtxM3 = IF(trSum3 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 12) / trSum3);
            VtxM3.Name = "VtxM3"; VtxM3.SetAttrs("ColorRed");
            var OST3x = VtxP3 - VtxM3;
            OST3x.Name = "OST3"; OST3x.SetAttrs("Colorstick");

            var trSum4 = SUM(ATR(1), 16);
            trSum4.Name = "trSum4";
            var VtxP4 = IF(trSum4 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 16) / trSum4);
            VtxP4.Name = "VtxP4"; VtxP4.SetAttrs("ColorGreen");
            var VtxM4 = IF(trSum4 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 16) / trSum4);
            VtxM4.Name = "VtxM4"; VtxM4.SetAttrs("ColorRed");
            var OST4x = VtxP4 - VtxM4;
            OST4x.Name = "OST4"; OST4x.SetAttrs("Colorstick");

            var trSum5 = SUM(ATR(1), 20);
            trSum5.Name = "trSum5";
            var VtxP5 = IF(trSum5 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 20) / trSum5);
            VtxP5.Name = "VtxP5"; VtxP5.SetAttrs("ColorGreen");
            var VtxM5 = IF(trSum5 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 20) / trSum5);
            VtxM5.Name = "VtxM5"; VtxM5.SetAttrs("ColorRed");
            var OST5x = VtxP5 - VtxM5;
            OST5x.Name = "OST5"; OST5x.SetAttrs("Colorstick");

            var trSum6 = SUM(ATR(1), 24);
            trSum6.Name = "trSum6";
            var VtxP6 = IF(trSum6 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 24) / trSum6);
            VtxP6.Name = "VtxP6"; VtxP6.SetAttrs("ColorGreen");
            var VtxM6 = IF(trSum6 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 24) / trSum6);
            VtxM6.Name = "VtxM6"; VtxM6.SetAttrs("ColorRed");
            var OST6x = VtxP6 - VtxM6;
            OST6x.Name = "OST6"; OST6x.SetAttrs("Colorstick");

            var trSum7 = SUM(ATR(1), 28);
            trSum7.Name = "trSum7";
            var VtxP7 = IF(trSum7 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 28) / trSum7);
            VtxP7.Name = "VtxP7"; VtxP7.SetAttrs("ColorGreen");
            var VtxM7 = IF(trSum7 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 28) / trSum7);
            VtxM7.Name = "VtxM7"; VtxM7.SetAttrs("ColorRed");
            var OST7x = VtxP7 - VtxM7;
            OST7x.Name = "OST7"; OST7x.SetAttrs("Colorstick");

            var trSum8 = SUM(ATR(1), 32);
            trSum8.Name = "trSum8";
            var VtxP8 = IF(trSum8 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 32) / trSum8);
            VtxP8.Name = "VtxP8"; VtxP8.SetAttrs("ColorGreen");
            var VtxM8 = IF(trSum8 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 32) / trSum8);
            VtxM8.Name = "VtxM8"; VtxM8.SetAttrs("ColorRed");
            var OST8x = VtxP8 - VtxM8;
            OST8x.Name = "OST8"; OST8x.SetAttrs("Colorstick");

            var trSum9 = SUM(ATR(1), 36);
            trSum9.Name = "trSum9";
            var VtxP9 = IF(trSum9 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 36) / trSum9);
            VtxP9.Name = "VtxP9"; VtxP9.SetAttrs("ColorGreen");
            var VtxM9 = IF(trSum9 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 36) / trSum9);
            VtxM9.Name = "VtxM9"; VtxM9.SetAttrs("ColorRed");
            var OST9x = VtxP9 - VtxM9;
            OST9x.Name = "OST9"; OST9x.SetAttrs("Colorstick");

            var trSum10 = SUM(ATR(1), 40);
            trSum10.Name = "trSum10";
            var VtxP10 = IF(trSum10 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 40) / trSum10);
            VtxP10.Name = "VtxP10"; VtxP10.SetAttrs("ColorGreen");
            var VtxM10 = IF(trSum10 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 40) / trSum10);
            VtxM10.Name = "VtxM10"; VtxM10.SetAttrs("ColorRed");
            var OST10x = VtxP10 - VtxM10;
            OST10x.Name = "OST10"; OST10x.SetAttrs("Colorstick");

            var trSum11 = SUM(ATR(1), 44);
            trSum11.Name = "trSum11";
            var VtxP11 = IF(trSum11 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 44) / trSum11);
            VtxP11.Name = "VtxP11"; VtxP11.SetAttrs("ColorGreen");
            var VtxM11 = IF(trSum11 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 44) / trSum11);
            VtxM11.Name = "VtxM11"; VtxM11.SetAttrs("ColorRed");
            var OST11x = VtxP11 - VtxM11;
            OST11x.Name = "OST11"; OST11x.SetAttrs("Colorstick");

            var trSum12 = SUM(ATR(1), 48);
            trSum12.Name = "trSum12";
            var VtxP12 = IF(trSum12 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 48) / trSum12);
            VtxP12.Name = "VtxP12"; VtxP12.SetAttrs("ColorGreen");
            var VtxM12 = IF(trSum12 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 48) / trSum12);
            VtxM12.Name = "VtxM12"; VtxM12.SetAttrs("ColorRed");
            var OST12x = VtxP12 - VtxM12;
            OST12x.Name = "OST12"; OST12x.SetAttrs("Colorstick");

            var trSum13 = SUM(ATR(1), 52);
            trSum13.Name = "trSum13";
            var VtxP13 = IF(trSum13 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 52) / trSum13);
            VtxP13.Name = "VtxP13"; VtxP13.SetAttrs("ColorGreen");
            var VtxM13 = IF(trSum13 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 52) / trSum13);
            VtxM13.Name = "VtxM13"; VtxM13.SetAttrs("ColorRed");
            var OST13x = VtxP13 - VtxM13;
            OST13x.Name = "OST13"; OST13x.SetAttrs("Colorstick");

            var trSum14 = SUM(ATR(1), 56);
            trSum14.Name = "trSum14";
            var VtxP14 = IF(trSum14 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 56) / trSum14);
            VtxP14.Name = "VtxP14"; VtxP14.SetAttrs("ColorGreen");
            var VtxM14 = IF(trSum14 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 56) / trSum14);
            VtxM14.Name = "VtxM14"; VtxM14.SetAttrs("ColorRed");
            var OST14x = VtxP14 - VtxM14;
            OST14x.Name = "OST14"; OST14x.SetAttrs("Colorstick");

            var trSum15 = SUM(ATR(1), 60);
            trSum15.Name = "trSum15";
            var VtxP15 = IF(trSum15 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 60) / trSum15);
            VtxP15.Name = "VtxP15"; VtxP15.SetAttrs("ColorGreen");
            var VtxM15 = IF(trSum15 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 60) / trSum15);
            VtxM15.Name = "VtxM15"; VtxM15.SetAttrs("ColorRed");
            var OST15x = VtxP15 - VtxM15;
            OST15x.Name = "OST15"; OST15x.SetAttrs("Colorstick");

            var trSum16 = SUM(ATR(1), 64);
            trSum16.Name = "trSum16";
            var VtxP16 = IF(trSum16 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 64) / trSum16);
            VtxP16.Name = "VtxP16"; VtxP16.SetAttrs("ColorGreen");
            var VtxM16 = IF(trSum16 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 64) / trSum16);
            VtxM16.Name = "VtxM16"; VtxM16.SetAttrs("ColorRed");
            var OST16x = VtxP16 - VtxM16;
            OST16x.Name = "OST16"; OST16x.SetAttrs("Colorstick");

            var trSum17 = SUM(ATR(1), 68);
            trSum17.Name = "trSum17";
            var VtxP17 = IF(trSum17 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 68) / trSum17);
            VtxP17.Name = "VtxP17"; VtxP17.SetAttrs("ColorGreen");
            var VtxM17 = IF(trSum17 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 68) / trSum17);
            VtxM17.Name = "VtxM17"; VtxM17.SetAttrs("ColorRed");
            var OST17x = VtxP17 - VtxM17;
            OST17x.Name = "OST17"; OST17x.SetAttrs("Colorstick");

            var trSum18 = SUM(ATR(1), 72);
            trSum18.Name = "trSum18";
            var VtxP18 = IF(trSum18 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 72) / trSum18);
            VtxP18.Name = "VtxP18"; VtxP18.SetAttrs("ColorGreen");
            var VtxM18 = IF(trSum18 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 72) / trSum18);
            VtxM18.Name = "VtxM18"; VtxM18.SetAttrs("ColorRed");
            var OST18x = VtxP18 - VtxM18;
            OST18x.Name = "OST18"; OST18x.SetAttrs("Colorstick");

            var trSum19 = SUM(ATR(1), 76);
            trSum19.Name = "trSum19";
            var VtxP19 = IF(trSum19 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 76) / trSum19);
            VtxP19.Name = "VtxP19"; VtxP19.SetAttrs("ColorGreen");
            var VtxM19 = IF(trSum19 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 76) / trSum19);
            VtxM19.Name = "VtxM19"; VtxM19.SetAttrs("ColorRed");
            var OST19x = VtxP19 - VtxM19;
            OST19x.Name = "OST19"; OST19x.SetAttrs("Colorstick");

            // The 80-bar window is the longest. DALDARA 21 reads it through A20, and Total counts
            // it like any other.
            var trSum20 = SUM(ATR(1), 80);
            trSum20.Name = "trSum20";
            var VtxP20 = IF(trSum20 == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), 80) / trSum20);
            VtxP20.Name = "VtxP20"; VtxP20.SetAttrs("ColorGreen");
            var VtxM20 = IF(trSum20 == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), 80) / trSum20);
            VtxM20.Name = "VtxM20"; VtxM20.SetAttrs("ColorRed");
            var OST20x = VtxP20 - VtxM20;
            OST20x.Name = "OST20"; OST20x.SetAttrs("Colorstick");

            // Each A flag is 1 when its oscillator is zero or above and 0 when it is below, so a
            // flat reading counts as bullish.
            var A1 = IF((OST1x >= 0), 1, 0);
            A1.Name = "A1";
            var A2 = IF((OST2x >= 0), 1, 0);
            A2.Name = "A2";
            var A3 = IF((OST3x >= 0), 1, 0);
            A3.Name = "A3";
            var A4 = IF((OST4x >= 0), 1, 0);
            A4.Name = "A4";
            var A5 = IF((OST5x >= 0), 1, 0);
            A5.Name = "A5";
            var A6 = IF((OST6x >= 0), 1, 0);
            A6.Name = "A6";
            var A7 = IF((OST7x >= 0), 1, 0);
            A7.Name = "A7";
            var A8 = IF((OST8x >= 0), 1, 0);
            A8.Name = "A8";
            var A9 = IF((OST9x >= 0), 1, 0);
            A9.Name = "A9";
            var A10 = IF((OST10x >= 0), 1, 0);
            A10.Name = "A10";
            var A11 = IF((OST11x >= 0), 1, 0);
            A11.Name = "A11";
            var A12 = IF((OST12x >= 0), 1, 0);
            A12.Name = "A12";
            var A13 = IF((OST13x >= 0), 1, 0);
            A13.Name = "A13";
            var A14 = IF((OST14x >= 0), 1, 0);
            A14.Name = "A14";
            var A15 = IF((OST15x >= 0), 1, 0);
            A15.Name = "A15";
            var A16 = IF((OST16x >= 0), 1, 0);
            A16.Name = "A16";
            var A17 = IF((OST17x >= 0), 1, 0);
            A17.Name = "A17";
            var A18 = IF((OST18x >= 0), 1, 0);
            A18.Name = "A18";
            var A19 = IF((OST19x >= 0), 1, 0);
            A19.Name = "A19";
            var A20 = IF((OST20x >= 0), 1, 0);
            A20.Name = "A20";
            // Total counts the set flags and ranges from 0 to 20. Example: if the 13 shortest
            // oscillators are non-negative and the 7 longest are negative, Total is 13. DALDARA 1
            // compares that with the previous bar's Total.
            var TotalX = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            TotalX.Name = "Total"; TotalX.SetAttrs("Width3,ColorBlack");
            var TotalA = MA(TotalX, 5);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Closeup uses >= and CloseDn uses <, so an unchanged close counts as up and every bar
            // with a previous close lands in exactly one of the two.
            var Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            var CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";

            // The four AA1–AA4 series split bars by bearish/bullish reading and by up/down close,
            // so for DALDARA 1–21 each bar matches at most one of them. AA1 covers a bearish reading
            // with an up close. For DALDARA 1, bearish means Total fell from the bar before. For DALDARA
            // 2–21, it means the chosen A flag is 0. Returning STOCK draws that bar in this
            // series' colours, and NaN leaves it to another series.
            var AA1x = IF((DALDARA == 1) & TotalX < REF(TotalX, 1) & Closeup, STOCK,
                        IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK,
                        IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK,
                        IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK,
                        IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK,
                        IF((DALDARA == 6) & A5 == 0 & Closeup, STOCK,
                        IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK,
                        IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK,
                        IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK,
                        IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK,
                        IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK,
                        IF((DALDARA == 12) & A11 == 0 & Closeup, STOCK,
                        IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK,
                        IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK,
                        IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK,
                        IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK,
                        IF((DALDARA == 17) & A16 == 0 & Closeup, STOCK,
                        IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK,
                        IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK,
                        IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK,
                        IF((DALDARA == 21) & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
            // The white brush with a dark red outline draws the up-close bearish bar hollow,
            // setting it apart from the filled down-close bar in AA2.
            AA1x.Name = "AA1"; AA1x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 is the bearish, down-close case and is drawn filled dark red. Example: DALDARA 5
            // reads A4, the 16-bar vote. With A4 at 0 and a close below the previous one, AA2 gets
            // STOCK and AA1, AA3 and AA4 get NaN.
            var AA2x = IF((DALDARA == 1) & TotalX < REF(TotalX, 1) & CloseDn, STOCK,
                        IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 6) & A5 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 12) & A11 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 17) & A16 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK,
                        IF((DALDARA == 21) & A20 == 0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
            AA2x.Name = "AA2"; AA2x.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 are the bullish counterparts. For DALDARA 1, bullish means Total held or
            // rose, so an unchanged Total is bullish.
            var AA3x = IF((DALDARA == 1) & TotalX >= REF(TotalX, 1) & Closeup, STOCK,
                        IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK,
                        IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK,
                        IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK,
                        IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK,
                        IF((DALDARA == 6) & A5 == 1 & Closeup, STOCK,
                        IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK,
                        IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK,
                        IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK,
                        IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK,
                        IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK,
                        IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK,
                        IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK,
                        IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK,
                        IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK,
                        IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK,
                        IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK,
                        IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK,
                        IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK,
                        IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK,
                        IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
            // The bullish up-close bar is drawn hollow with a blue outline.
            AA3x.Name = "AA3"; AA3x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // AA4 is the bullish, down-close case and is drawn filled blue. Example for DALDARA 1:
            // Total rising from 11 to 12 with a lower close lands here.
            var AA4x = IF((DALDARA == 1) & TotalX >= REF(TotalX, 1) & CloseDn, STOCK,
                        IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 6) & A5 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK,
                        IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
            AA4x.Name = "AA4"; AA4x.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


            // DALDARA 22 colours bars red below the pivot band, blue at or above its top, and gold
            // inside it (or on PLmn). The up or down close again chooses a hollow or a solid bar.
            var AA5x = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, Double.NaN);
            // A close below PLmn is red whichever of DD and DD1 is lower, and an up close draws it
            // hollow.
            AA5x.Name = "AA5"; AA5x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA6x = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, Double.NaN);
            AA6x.Name = "AA6"; AA6x.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // CLOSE >= PLmx sends a close that sits exactly on the band top to blue rather than
            // gold.
            var AA7x = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, Double.NaN);
            AA7x.Name = "AA7"; AA7x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8x = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN);
            AA8x.Name = "AA8"; AA8x.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Gold takes PLmn ≤ close < PLmx. When DD equals DD1, PLmn equals PLmx, the gold range
            // is empty and every bar is red or blue. Example: with PLmn 100 and PLmx 102, a close
            // of 99 is red, 101 is gold and 102 is blue.
            var AA9x = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN);
            AA9x.Name = "AA9"; AA9x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA10x = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN);
            AA10x.Name = "AA10"; AA10x.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // DALDARA 23 applies the same red, blue and gold split against the Tenkan/Kijun range
            // instead of the pivot lines.
            var AA11x = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, Double.NaN);
            // A close below the lower of Tenkan and Kijun is red, hollow on an up close.
            AA11x.Name = "AA11"; AA11x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            var AA12x = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, Double.NaN);
            AA12x.Name = "AA12"; AA12x.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close at or above the higher of Tenkan and Kijun is blue.
            var AA13x = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, Double.NaN);
            AA13x.Name = "AA13"; AA13x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA14x = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN);
            AA14x.Name = "AA14"; AA14x.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When Tenkan equals Kijun, MnTK equals MxTK and no bar is gold. Example: with Tenkan
            // 104 and Kijun 106, a close of 103 is red, 105 is gold and 106 is blue.
            var AA15x = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN);
            AA15x.Name = "AA15"; AA15x.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA16x = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN);
            AA16x.Name = "AA16"; AA16x.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Applied to all sixteen colouring series alike, as to the bands and lines above.
            SETTEXTVISIBLE(AA1x, false);
            SETTEXTVISIBLE(AA2x, false);
            SETTEXTVISIBLE(AA3x, false);
            SETTEXTVISIBLE(AA4x, false);
            SETTEXTVISIBLE(AA5x, false);
            SETTEXTVISIBLE(AA6x, false);
            SETTEXTVISIBLE(AA7x, false);
            SETTEXTVISIBLE(AA8x, false);
            SETTEXTVISIBLE(AA9x, false);
            SETTEXTVISIBLE(AA10x, false);
            SETTEXTVISIBLE(AA11x, false);
            SETTEXTVISIBLE(AA12x, false);
            SETTEXTVISIBLE(AA13x, false);
            SETTEXTVISIBLE(AA14x, false);
            SETTEXTVISIBLE(AA15x, false);
            SETTEXTVISIBLE(AA16x, false);

            // Only these 41 series are returned. MID, Base, TR, the span and Tenkan/Kijun minimum
            // and maximum, the vortex lines, the flags and Total shape them but are not returned
            // themselves. Under DALDARA 1–21 only AA1–AA4 can hold values, under 22 only AA5–AA10,
            // and under 23 only AA11–AA16.
            return new FormulaPackage(new FormulaData[] { UB4x, UB3x, UB2x, UB1x, CENx, LB1x, LB2x, LB3x, LB4x,
                TenkanX, KijunX, ChikouX, SenkouAx, SenkouBx, Cloud1, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6,
                DD, DD1, WD, PL1, PL2, AA1x, AA2x, AA3x, AA4x, AA5x, AA6x, AA7x, AA8x, AA9x, AA10x, AA11x, AA12x, AA13x, AA14x, AA15x, AA16x }, "");
        }

        /// <summary>
        /// The reported long name is Clouds, not the class name, and the description is empty.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
    #endregion DALDARA_HK_OB20_Vortex_Osc_4_Thru_80_IC_ATR_Bands_PL_Dots
} // End namespace VALLATRO.HK
