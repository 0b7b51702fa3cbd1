/*
 * Builds one chart formula that overlays several price studies and colours the price bars. The
 * constructor registers float parameters, each with a default, a minimum and a maximum. Run then
 * derives every series from the high, low, close and volume data: ATR-scaled bands around a
 * twice-smoothed typical-price average, Ichimoku-style lines with shaded fills, a short pivot line
 * pair, and twenty force-index sign votes. The DALDARA parameter picks which group of AA series
 * repaints the bars: modes 1 to 21 read the votes, 22 the pivot pair and 23 the Tenkan/Kijun pair.
 * Each series is named and styled, then returned together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK category, and LongName below reports the formula as Clouds.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_OB20_Force_Index_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price average behind MID and so behind every band. It is
        /// registered with default 60 and range 10 to 100.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan high/low midpoint, default 9.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Kijun lookback, default 26. It also sets how far both Senkou lines are shifted and gives
        /// the SenkouB lookback of twice its value, 52 by default.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Chikou switch: 0 makes Chikou NaN on every bar, and any other value plots the shifted
        /// close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Bar-colour mode, default 2 and range 0 to 23. Values 1 to 21 select a momentum vote, 22
        /// the pivot pair and 23 Tenkan against Kijun. With 0, no AA series paints any bar.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Force_Index_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            // Each call passes name, default, minimum, maximum, an empty string and the float
            // type. The names match the public fields above apart from letter case.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.FLOAT);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.FLOAT);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FLOAT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FLOAT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FLOAT);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FLOAT);
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FLOAT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored first, so every series built below comes after this assignment.
            this.DataProvider = DP;
            // Typical price is (H + L + C) / 3, averaged over BBN bars and read from the prior
            // bar. For example, with H 12, L 8 and C 10 the typical price is 10.
            FormulaData SMA60 = REF(MA((H + L + C) / 3, BBN), 1); SMA60.Name = "MID"; SMA60.SetAttrs("Width3,ColorBlue");
            // Base smooths MID again over a fixed 60 bars that does not follow BBN. It is the
            // centre of all eight bands.
            FormulaData Base = MA(SMA60, 60); Base.Name = "Base";
            FormulaData ATR10 = 1 * ATR(10); ATR10.Name = "A";

            // The band unit is the 10-bar ATR averaged over 60 bars, so band widths change slowly.
            FormulaData ATRMA60 = MA(ATR10, 60); ATRMA60.Name = "TR";

            // Bands sit at ±1.618, ±2.618, ±4.25 and ±6.85 band units from Base. For example, with
            // Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to
            // LB4 mirror them below.
            FormulaData ub4 = Base + 6.85 * ATRMA60; ub4.Name = "UB4"; ub4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(ub4, false);
            FormulaData ub3 = Base + 4.25 * ATRMA60; ub3.Name = "UB3"; ub3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(ub3, false);
            FormulaData ub2 = Base + 2.618 * ATRMA60; ub2.Name = "UB2"; ub2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(ub2, false);
            FormulaData ub1 = Base + 1.618 * ATRMA60; ub1.Name = "UB1"; ub1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(ub1, false);
            // Cen is a clone so it can carry its own name and style for drawing. Restyling Base
            // itself does not affect the shifted bands.
            FormulaData cen = Base.Clone(); cen.Name = "Cen"; cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(cen, false);
            FormulaData lb1 = Base - 1.618 * ATRMA60; lb1.Name = "LB1"; lb1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(lb1, false);
            FormulaData lb2 = Base - 2.618 * ATRMA60; lb2.Name = "LB2"; lb2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(lb2, false);
            FormulaData lb3 = Base - 4.25 * ATRMA60; lb3.Name = "LB3"; lb3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(lb3, false);
            FormulaData lb4 = Base - 6.85 * ATRMA60; lb4.Name = "LB4"; lb4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(lb4, false);

            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars. For example, with a high of 110 and a low of 100 it is 105. Kijun does the
            // same over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The close is referenced with offset minus KIJUNPERIOD, the opposite sign of the
            // Senkou shifts below.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. The cloud-breakout fills
            // and DALDARA mode 23 use them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun); BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun); BRTK.Name = "BRTK";
            // SenkouA is the Tenkan/Kijun average taken KIJUNPERIOD bars back. SenkouB does the
            // same with the 2 × KIJUNPERIOD high/low midpoint.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud at each bar.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB); BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB); BRSAB.Name = "BRSAB";
            // This fill shades between the lower Tenkan/Kijun line and the cloud top only when
            // both lines are above the cloud. The next fill shades only when both lines are below
            // the cloud bottom.
            FormulaData FSAbvUB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); FSAbvUB.SetAttrs("Brush#307FFF00");
            FormulaData FSBlwUB = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); FSBlwUB.SetAttrs("Brush#30F4A460");
            // Cloud colour depends on which Senkou line is higher. Where they are equal neither
            // fill applies, and the same holds for the Tenkan/Kijun fills.
            FormulaData FIGreen = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); FIGreen.SetAttrs("Brush#300000FF");
            FormulaData FIGRed = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); FIGRed.SetAttrs("Brush#30FF0000");
            FormulaData FITLGreen = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); FITLGreen.SetAttrs("Brush#3500FFFF");
            FormulaData FITLRed = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); FITLRed.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Short pivot line: a 3-bar typical-price average taken from the prior bar. DD1 is the
            // same line one more bar back, and PLmx/PLmn are the upper and lower of the two. These
            // feed DALDARA mode 22.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar typical-price average taken from the prior bar. It is drawn but takes
            // no part in the pivot pair.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The pivot band is shaded one way while DD is above DD1 and the other way while it is
            // below, and is left unshaded when they are equal.
            FormulaData GRN = FILLRGN(DD > DD1, DD, DD1); GRN.SetAttrs("Brush#5000FF00");
            FormulaData RED = FILLRGN(DD < DD1, DD, DD1); RED.SetAttrs("Brush#80008000");

            // RAW is the force index, volume times the change in close. For example, 1000 shares
            // with a close going from 10 to 10.5 gives 500.
            FormulaData RAW = V * (C - REF(C, 1)); RAW.Name = "RAW";
            // Each vote is 1 when the EMA of RAW is zero or above, and 0 when it is negative. The
            // twenty periods run from 3 to 60 in steps of 3.
            FormulaData A1 = IF((EMA(RAW, 3) >= 0), 1, 0); A1.Name = "A1";
            FormulaData A2 = IF((EMA(RAW, 6) >= 0), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((EMA(RAW, 9) >= 0), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((EMA(RAW, 12) >= 0), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((EMA(RAW, 15) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((EMA(RAW, 18) >= 0), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((EMA(RAW, 21) >= 0), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((EMA(RAW, 24) >= 0), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((EMA(RAW, 27) >= 0), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((EMA(RAW, 30) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((EMA(RAW, 33) >= 0), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((EMA(RAW, 36) >= 0), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((EMA(RAW, 39) >= 0), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((EMA(RAW, 42) >= 0), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((EMA(RAW, 45) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A16 = IF((EMA(RAW, 48) >= 0), 1, 0); A16.Name = "A16";
            FormulaData A17 = IF((EMA(RAW, 51) >= 0), 1, 0); A17.Name = "A17";
            FormulaData A18 = IF((EMA(RAW, 54) >= 0), 1, 0); A18.Name = "A18";
            FormulaData A19 = IF((EMA(RAW, 57) >= 0), 1, 0); A19.Name = "A19";
            FormulaData A20 = IF((EMA(RAW, 60) >= 0), 1, 0); A20.Name = "A20";
            // Total counts the non-negative votes, so it ranges from 0 to 20. DALDARA mode 1
            // compares it with its previous bar.
            FormulaData Summation = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Summation.Name = "Total"; Summation.SetAttrs("Width3,ColorBlack");
            FormulaData TotalAVG5 = MA(Summation, 5); TotalAVG5.Name = "TotalA"; TotalAVG5.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up, because Closeup uses >= while CloseDn is strict.
            // The two are therefore exclusive on every bar where both closes are numbers.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1)); Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1)); CloseDn.Name = "CloseDn";
            // Price-bar colour modes for the momentum votes. DALDARA 1 compares Total with its
            // previous bar, and DALDARA n from 2 to 21 reads the single vote A(n-1). AA1 to AA4 split
            // each mode into four exclusive cases: falling or rising vote crossed with an up or
            // down close. Any DALDARA outside 1 to 21 leaves all four NaN, so no bar is painted by
            // them.
            FormulaData AA1 = IF((DALDARA == 1) & Summation < REF(Summation, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 0) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 0) &
                               Closeup, STOCK, IF((DALDARA == 4) & (A3 == 0) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 0) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 0) &
                               Closeup, STOCK, IF((DALDARA == 7) & (A6 == 0) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 0) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 0) &
                               Closeup, STOCK, IF((DALDARA == 10) & (A9 == 0) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 0) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 0)
                               & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 0) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 0) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 0)
                               & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 0) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 0) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 0)
                               & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 0) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 0) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 0)
                               & Closeup, STOCK, Double.NaN))))))))))))))))))))); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Every branch tests a different DALDARA value, so at most one branch can match. For
            // example, DALDARA 5 reads A4, the 12-bar EMA vote: a negative EMA with a lower close
            // paints the bar through AA2.
            FormulaData AA2 = IF((DALDARA == 1) & Summation < REF(Summation, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 0) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 0) &
                               CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 0) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 0) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 0) &
                               CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 0) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 0) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 0) &
                               CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 0) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 0) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 0)
                               & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 0) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 0) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 0)
                               & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 0) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 0) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 0)
                               & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 0) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 0) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 0)
                               & CloseDn, STOCK, Double.NaN))))))))))))))))))))); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF((DALDARA == 1) & Summation >= REF(Summation, 1) & Closeup, STOCK, IF((DALDARA == 2) & (A1 == 1) & Closeup, STOCK, IF((DALDARA == 3) & (A2 == 1) &
                               Closeup, STOCK, IF((DALDARA == 4) & (A3 == 1) & Closeup, STOCK, IF((DALDARA == 5) & (A4 == 1) & Closeup, STOCK, IF((DALDARA == 6) & (A5 == 1) &
                               Closeup, STOCK, IF((DALDARA == 7) & (A6 == 1) & Closeup, STOCK, IF((DALDARA == 8) & (A7 == 1) & Closeup, STOCK, IF((DALDARA == 9) & (A8 == 1) &
                               Closeup, STOCK, IF((DALDARA == 10) & (A9 == 1) & Closeup, STOCK, IF((DALDARA == 11) & (A10 == 1) & Closeup, STOCK, IF((DALDARA == 12) & (A11 == 1)
                               & Closeup, STOCK, IF((DALDARA == 13) & (A12 == 1) & Closeup, STOCK, IF((DALDARA == 14) & (A13 == 1) & Closeup, STOCK, IF((DALDARA == 15) & (A14 == 1)
                               & Closeup, STOCK, IF((DALDARA == 16) & (A15 == 1) & Closeup, STOCK, IF((DALDARA == 17) & (A16 == 1) & Closeup, STOCK, IF((DALDARA == 18) & (A17 == 1)
                               & Closeup, STOCK, IF((DALDARA == 19) & (A18 == 1) & Closeup, STOCK, IF((DALDARA == 20) & (A19 == 1) & Closeup, STOCK, IF((DALDARA == 21) & (A20 == 1)
                               & Closeup, STOCK, Double.NaN))))))))))))))))))))); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // AA3 and AA4 are the rising-vote counterparts of AA1 and AA2. In mode 1 an unchanged
            // Total counts as rising, because the test is >=.
            FormulaData AA4 = IF((DALDARA == 1) & Summation >= REF(Summation, 1) & CloseDn, STOCK, IF((DALDARA == 2) & (A1 == 1) & CloseDn, STOCK, IF((DALDARA == 3) & (A2 == 1) &
                               CloseDn, STOCK, IF((DALDARA == 4) & (A3 == 1) & CloseDn, STOCK, IF((DALDARA == 5) & (A4 == 1) & CloseDn, STOCK, IF((DALDARA == 6) & (A5 == 1) &
                               CloseDn, STOCK, IF((DALDARA == 7) & (A6 == 1) & CloseDn, STOCK, IF((DALDARA == 8) & (A7 == 1) & CloseDn, STOCK, IF((DALDARA == 9) & (A8 == 1) &
                               CloseDn, STOCK, IF((DALDARA == 10) & (A9 == 1) & CloseDn, STOCK, IF((DALDARA == 11) & (A10 == 1) & CloseDn, STOCK, IF((DALDARA == 12) & (A11 == 1)
                               & CloseDn, STOCK, IF((DALDARA == 13) & (A12 == 1) & CloseDn, STOCK, IF((DALDARA == 14) & (A13 == 1) & CloseDn, STOCK, IF((DALDARA == 15) & (A14 == 1)
                               & CloseDn, STOCK, IF((DALDARA == 16) & (A15 == 1) & CloseDn, STOCK, IF((DALDARA == 17) & (A16 == 1) & CloseDn, STOCK, IF((DALDARA == 18) & (A17 == 1)
                               & CloseDn, STOCK, IF((DALDARA == 19) & (A18 == 1) & CloseDn, STOCK, IF((DALDARA == 20) & (A19 == 1) & CloseDn, STOCK, IF((DALDARA == 21) & (A20 == 1)
                               & CloseDn, STOCK, Double.NaN))))))))))))))))))))); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours bars against the pivot pair, with a below-PLmn case, an
            // at-or-above-PLmx case and a between case. A close exactly on PLmn, below PLmx, is
            // gold.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, Double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, Double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, Double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, Double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For example, with PLmn 100 and PLmx 102, a close of 101 is gold, 99.9 is red and 102
            // is blue. Open or filled is set by whether the close rose or fell.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, Double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, Double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 does the same against Tenkan and Kijun through MnTK and MxTK. A close
            // exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, Double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, Double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, Double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, Double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, Double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, Double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Text visibility is turned off for every bar-colour series, as it is for the lines
            // above.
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
            // The package holds the bands, the Ichimoku lines and fills, the pivot lines and
            // fills, then the sixteen AA series. The intermediate series, such as the votes and
            // Total, are not in it.
            return new FormulaPackage(new FormulaData[] { ub4, ub3, ub2, ub1, cen, lb1, lb2, lb3, lb4, Tenkan,
                Kijun, Chikou, SenkouA, SenkouB, FSAbvUB, FSBlwUB, FIGreen, FIGRed, FITLGreen, FITLRed,
                DD, DD1, WD, GRN, RED, AA1, AA2, AA3, AA4, AA5, AA6, AA7,
                AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");

        }
        /// <summary>
        /// The display name is Clouds, and Description is an empty string.
        /// </summary>
        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return ""; } }
    }
}
