/*
 * Builds one chart indicator from bar prices in a single Run call: ATR-scaled bands around a
 * smoothed typical price, Ichimoku lines with conditional fills, short typical-price lines, and
 * price bars recoloured by one of 23 rules. The constructor registers the settings, and Run reads
 * the public fields that match them, so those fields carry the settings into every formula. Later
 * series build on earlier ones: the bands on Base and TR, and the bar colouring on the Morris
 * flags, Total, PLmn, PLmx, MnTK and MxTK. Run ends by packing a fixed list of series into the
 * FormulaPackage it returns.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Morris_Daily_Pressure_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each field matches, up to letter case, a parameter added in the constructor, and Run
        /// only reads them. BBN sets the window for MID, TENKANPERIOD and KIJUNPERIOD the Ichimoku
        /// windows, CHIKOU_PLT whether Chikou has values, and DALDARA the bar colouring.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_OB20_Morris_Daily_Pressure_5_Thru_100_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            // TenkanPeriod sets only the Tenkan window. KijunPeriod sets the Kijun window, the
            // Chikou and Senkou shifts, and half of the SenkouB window.
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            // When Chikou_Plt is 0, its default, Run makes every Chikou value NaN.
            AddParam("Chikou_Plt", "0", "0", "1");

            // DALDARA picks the bar colouring from 0 to 23. At 0, or any value outside 1 to 23, no
            // price bars are coloured.
            AddParam("DALDARA", "2", "0", "23");
        }

        public override string LongName => "Clouds";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is set before any series is built, because every formula below reads the bar
            // prices.
            DataProvider = DP;

            // REF by 1 shifts the BBN-bar average of (H+L+C)/3 back one bar. Each bar's MID is
            // therefore the average that ended on the bar before it, and the current bar's prices
            // do not count.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths MID over 60 more bars, and TR is the 60-bar average of ATR(10). Each
            // band below is Base plus or minus a fixed multiple of TR.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            FormulaData A = 1 * ATR(10); A.Name = "A"; FormulaData TR = MA(A, 60); TR.Name = "TR";
            // With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. The
            // lower bands mirror these below 100, so LB4 is 86.3.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            //Ichimoku Cloud 
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // window. With KijunPeriod 26, a 26-bar high of 110 and low of 90 give Kijun 100.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // The shift is negative, the opposite of the other REF calls here, so each bar takes
            // the close from KIJUNPERIOD bars after it. With CHIKOU_PLT 0 the whole series is NaN
            // instead.
            FormulaData Chikou = IF((FormulaData)CHIKOU_PLT == 0, (FormulaData)double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar. The fills
            // and DALDARA 23 use them.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun; BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun; BRTK.Name = "BRTK";
            // SenkouA is the Tenkan-Kijun midpoint taken from KIJUNPERIOD bars earlier. SenkouB is
            // the midpoint of the high-low range over twice KIJUNPERIOD, shifted the same way.
            // With KijunPeriod 26, SenkouB spans 52 bars ending 26 bars back.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB bound the cloud on each bar, whichever Senkou line is higher.
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            FormulaData BLSAB = SenkouA >= SenkouB; BLSAB.Name = "BLSAB";
            FormulaData BRSAB = SenkouA < SenkouB; BRSAB.Name = "BRSAB";
            // A1's condition holds when both Tenkan and Kijun lie above the higher Senkou line.
            // A2's holds when both lie below the lower one. Since MnTK never exceeds MxTK and
            // MnSAB never exceeds MxSAB, the two conditions can never hold on the same bar.
            FormulaData A1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); A1.SetAttrs("Brush#307FFF00");
            FormulaData A2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); A2.SetAttrs("Brush#30F4A460");
            // A3 and A4 split the cloud by which Senkou line is higher, and A5 and A6 split the
            // Tenkan-Kijun gap the same way. A bar where the two lines are equal meets neither
            // condition of its pair.
            FormulaData A3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); A3.SetAttrs("Brush#300000FF");
            FormulaData A4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); A4.SetAttrs("Brush#30FF0000");
            FormulaData A5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); A5.SetAttrs("Brush#3500FFFF");
            FormulaData A6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); A6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //PL Lines or Dots 
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is the 3-bar average of (H+L+C)/3 ending on the prior bar, and DD1 is DD from one
            // bar earlier again. PLmx and PLmn are therefore the higher and lower of DD's last two
            // values. WD is built like DD but over 15 bars.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the band that DALDARA 22 tests the close against.
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // DIV10's condition holds while DD rises from its prior value, and DIV11's while it
            // falls. An unchanged DD meets neither.
            FormulaData DIV10 = FILLRGN(DD > DD1, DD, DD1); DIV10.SetAttrs("Brush#5000FF00");
            FormulaData DIV11 = FILLRGN(DD < DD1, DD, DD1); DIV11.SetAttrs("Brush#80008000");
            //Morris 
            FormulaData MR = IF(H > L, ((H - O) + (C - L)) / (2 * H - 2 * L), (FormulaData)0.5); MR.Name = "MR";
            // Each flag is 1 when the EMA of MR over its period is at least 0.5, written here as
            // 50 percent, and 0 otherwise. The periods step by 5 from 5 to 100, giving twenty
            // flags. Their series names A1 to A20 are separate from the fill locals A1 to A6
            // above, which set no name.
            FormulaData A1m = IF(EMA(MR, 5) * 100 >= 50, 1, 0); A1m.Name = "A1";
            FormulaData A2m = IF(EMA(MR, 10) * 100 >= 50, 1, 0); A2m.Name = "A2";
            FormulaData A3m = IF(EMA(MR, 15) * 100 >= 50, 1, 0); A3m.Name = "A3";
            FormulaData A4m = IF(EMA(MR, 20) * 100 >= 50, 1, 0); A4m.Name = "A4";
            FormulaData A5m = IF(EMA(MR, 25) * 100 >= 50, 1, 0); A5m.Name = "A5";
            FormulaData A6m = IF(EMA(MR, 30) * 100 >= 50, 1, 0); A6m.Name = "A6";
            FormulaData A7m = IF(EMA(MR, 35) * 100 >= 50, 1, 0); A7m.Name = "A7";
            FormulaData A8m = IF(EMA(MR, 40) * 100 >= 50, 1, 0); A8m.Name = "A8";
            FormulaData A9m = IF(EMA(MR, 45) * 100 >= 50, 1, 0); A9m.Name = "A9";
            FormulaData A10m = IF(EMA(MR, 50) * 100 >= 50, 1, 0); A10m.Name = "A10";
            FormulaData A11m = IF(EMA(MR, 55) * 100 >= 50, 1, 0); A11m.Name = "A11";
            FormulaData A12m = IF(EMA(MR, 60) * 100 >= 50, 1, 0); A12m.Name = "A12";
            FormulaData A13m = IF(EMA(MR, 65) * 100 >= 50, 1, 0); A13m.Name = "A13";
            FormulaData A14m = IF(EMA(MR, 70) * 100 >= 50, 1, 0); A14m.Name = "A14";
            FormulaData A15m = IF(EMA(MR, 75) * 100 >= 50, 1, 0); A15m.Name = "A15";
            FormulaData A16m = IF(EMA(MR, 80) * 100 >= 50, 1, 0); A16m.Name = "A16";
            FormulaData A17m = IF(EMA(MR, 85) * 100 >= 50, 1, 0); A17m.Name = "A17";
            FormulaData A18m = IF(EMA(MR, 90) * 100 >= 50, 1, 0); A18m.Name = "A18";
            FormulaData A19m = IF(EMA(MR, 95) * 100 >= 50, 1, 0); A19m.Name = "A19";
            FormulaData A20m = IF(EMA(MR, 100) * 100 >= 50, 1, 0); A20m.Name = "A20";
            // Total counts the flags that are set and runs from 0 to 20. DALDARA 1 compares it with
            // the prior bar.
            FormulaData Total = (A1m + A2m + A3m + A4m + A5m + A6m + A7m + A8m + A9m + A10m + A11m + A12m + A13m + A14m + A15m + A16m + A17m + A18m + A19m + A20m);
            // If the flags for 5 to 60 bars are 1 and the rest are 0, Total is 12. A next bar at
            // 11 counts as falling for DALDARA 1.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up, so Closeup and CloseDn share out every bar that has
            // a prior close.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
            // Bars are drawn only when DALDARA is 1 to 21. DALDARA 1 colours by whether Total fell from
            // the prior bar. DALDARA n from 2 to 21 uses the n-1th flag, so DALDARA 2 follows the 5-bar
            // flag and DALDARA 21 the 100-bar flag. Any other DALDARA leaves this series NaN.
            FormulaData AA1 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & Closeup, STOCK,
            IF((DALDARA == 2) & A1m == 0 & Closeup, STOCK,
            IF((DALDARA == 3) & A2m == 0 & Closeup, STOCK,
            IF((DALDARA == 4) & A3m == 0 & Closeup, STOCK,
            IF((DALDARA == 5) & A4m == 0 & Closeup, STOCK,
            IF((DALDARA == 6) & A5m == 0 & Closeup, STOCK,
            IF((DALDARA == 7) & A6m == 0 & Closeup, STOCK,
            IF((DALDARA == 8) & A7m == 0 & Closeup, STOCK,
            IF((DALDARA == 9) & A8m == 0 & Closeup, STOCK,
            IF((DALDARA == 10) & A9m == 0 & Closeup, STOCK,
            IF((DALDARA == 11) & A10m == 0 & Closeup, STOCK,
            IF((DALDARA == 12) & A11m == 0 & Closeup, STOCK,
            IF((DALDARA == 13) & A12m == 0 & Closeup, STOCK,
            IF((DALDARA == 14) & A13m == 0 & Closeup, STOCK,
            IF((DALDARA == 15) & A14m == 0 & Closeup, STOCK,
            IF((DALDARA == 16) & A15m == 0 & Closeup, STOCK,
            IF((DALDARA == 17) & A16m == 0 & Closeup, STOCK,
            IF((DALDARA == 18) & A17m == 0 & Closeup, STOCK,
            IF((DALDARA == 19) & A18m == 0 & Closeup, STOCK,
            IF((DALDARA == 20) & A19m == 0 & Closeup, STOCK,
            IF((DALDARA == 21) & A20m == 0 & Closeup, STOCK, NAN)))))))))))))))))))));
            AA1.Name = "AA1";
            // AA1 and AA3 use a white brush for rising closes, while AA2 and AA4 use the brush
            // matching their colour for falling ones. Dark red marks a falling Total or an unset
            // flag, and blue the opposite.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // With DALDARA 2, take a bar whose 5-bar EMA of MR is 0.45 and whose close fell. A1m
            // is 0 and CloseDn holds, so only this series takes the bar.
            FormulaData AA2 = IF((DALDARA == 1) & (Total < REF(Total, 1)) & CloseDn, STOCK,
            IF((DALDARA == 2) & A1m == 0 & CloseDn, STOCK,
            IF((DALDARA == 3) & A2m == 0 & CloseDn, STOCK,
            IF((DALDARA == 4) & A3m == 0 & CloseDn, STOCK,
            IF((DALDARA == 5) & A4m == 0 & CloseDn, STOCK,
            IF((DALDARA == 6) & A5m == 0 & CloseDn, STOCK,
            IF((DALDARA == 7) & A6m == 0 & CloseDn, STOCK,
            IF((DALDARA == 8) & A7m == 0 & CloseDn, STOCK,
            IF((DALDARA == 9) & A8m == 0 & CloseDn, STOCK,
            IF((DALDARA == 10) & A9m == 0 & CloseDn, STOCK,
            IF((DALDARA == 11) & A10m == 0 & CloseDn, STOCK,
            IF((DALDARA == 12) & A11m == 0 & CloseDn, STOCK,
            IF((DALDARA == 13) & A12m == 0 & CloseDn, STOCK,
            IF((DALDARA == 14) & A13m == 0 & CloseDn, STOCK,
            IF((DALDARA == 15) & A14m == 0 & CloseDn, STOCK,
            IF((DALDARA == 16) & A15m == 0 & CloseDn, STOCK,
            IF((DALDARA == 17) & A16m == 0 & CloseDn, STOCK,
            IF((DALDARA == 18) & A17m == 0 & CloseDn, STOCK,
            IF((DALDARA == 19) & A18m == 0 & CloseDn, STOCK,
            IF((DALDARA == 20) & A19m == 0 & CloseDn, STOCK,
            IF((DALDARA == 21) & A20m == 0 & CloseDn, STOCK, NAN)))))))))))))))))))));
            // Each nested test checks a different DALDARA value, so on a given bar at most one
            // branch of a chain can match.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // This mirrors AA1 and AA2 with each test flipped, Total rising or holding and the
            // flag at 1. So for DALDARA 1 to 21 a bar with a prior close lands in exactly one of AA1
            // to AA4.
            FormulaData AA3 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & Closeup, STOCK,
            IF((DALDARA == 2) & A1m == 1 & Closeup, STOCK,
            IF((DALDARA == 3) & A2m == 1 & Closeup, STOCK,
            IF((DALDARA == 4) & A3m == 1 & Closeup, STOCK,
            IF((DALDARA == 5) & A4m == 1 & Closeup, STOCK,
            IF((DALDARA == 6) & A5m == 1 & Closeup, STOCK,
            IF((DALDARA == 7) & A6m == 1 & Closeup, STOCK,
            IF((DALDARA == 8) & A7m == 1 & Closeup, STOCK,
            IF((DALDARA == 9) & A8m == 1 & Closeup, STOCK,
            IF((DALDARA == 10) & A9m == 1 & Closeup, STOCK,
            IF((DALDARA == 11) & A10m == 1 & Closeup, STOCK,
            IF((DALDARA == 12) & A11m == 1 & Closeup, STOCK,
            IF((DALDARA == 13) & A12m == 1 & Closeup, STOCK,
            IF((DALDARA == 14) & A13m == 1 & Closeup, STOCK,
            IF((DALDARA == 15) & A14m == 1 & Closeup, STOCK,
            IF((DALDARA == 16) & A15m == 1 & Closeup, STOCK,
            IF((DALDARA == 17) & A16m == 1 & Closeup, STOCK,
            IF((DALDARA == 18) & A17m == 1 & Closeup, STOCK,
            IF((DALDARA == 19) & A18m == 1 & Closeup, STOCK,
            IF((DALDARA == 20) & A19m == 1 & Closeup, STOCK,
            IF((DALDARA == 21) & A20m == 1 & Closeup, STOCK, NAN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & (Total >= REF(Total, 1)) & CloseDn, STOCK,
            IF((DALDARA == 2) & A1m == 1 & CloseDn, STOCK,
            IF((DALDARA == 3) & A2m == 1 & CloseDn, STOCK,
            IF((DALDARA == 4) & A3m == 1 & CloseDn, STOCK,
            IF((DALDARA == 5) & A4m == 1 & CloseDn, STOCK,
            IF((DALDARA == 6) & A5m == 1 & CloseDn, STOCK,
            IF((DALDARA == 7) & A6m == 1 & CloseDn, STOCK,
            IF((DALDARA == 8) & A7m == 1 & CloseDn, STOCK,
            IF((DALDARA == 9) & A8m == 1 & CloseDn, STOCK,
            IF((DALDARA == 10) & A9m == 1 & CloseDn, STOCK,
            IF((DALDARA == 11) & A10m == 1 & CloseDn, STOCK,
            IF((DALDARA == 12) & A11m == 1 & CloseDn, STOCK,
            IF((DALDARA == 13) & A12m == 1 & CloseDn, STOCK,
            IF((DALDARA == 14) & A13m == 1 & CloseDn, STOCK,
            IF((DALDARA == 15) & A14m == 1 & CloseDn, STOCK,
            IF((DALDARA == 16) & A15m == 1 & CloseDn, STOCK,
            IF((DALDARA == 17) & A16m == 1 & CloseDn, STOCK,
            IF((DALDARA == 18) & A17m == 1 & CloseDn, STOCK,
            IF((DALDARA == 19) & A18m == 1 & CloseDn, STOCK,
            IF((DALDARA == 20) & A19m == 1 & CloseDn, STOCK,
            IF((DALDARA == 21) & A20m == 1 & CloseDn, STOCK, NAN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // For DALDARA 22 the close is tested against the band between DD and its prior value. A
            // close equal to PLmn while PLmn is below PLmx meets none of the three tests and is
            // left uncoloured. The middle test is strict on both sides.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, NAN);
            // Rising closes get a white brush and falling closes a filled one, in each of the
            // three colours: red below PLmn, blue at or above PLmx, gold strictly inside.
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, NAN); AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When DD equals DD1, PLmn equals PLmx. Every close is then either below PLmn or at
            // least PLmx, so AA9 and AA10 stay empty on that bar.
            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, NAN);
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, NAN); AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // With PLmn 50, PLmx 52 and a close of 51 up from 50.5, only AA9 matches, and the bar
            // is drawn gold with a white brush.
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & Closeup, STOCK, NAN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22) & CLOSE > PLmn & CLOSE < PLmx & CloseDn, STOCK, NAN); AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 uses the same three-way test against the lower and upper of Tenkan and Kijun.
            // A close equal to MnTK while MnTK is below MxTK is left uncoloured too.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, NAN);
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, NAN); AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // As with DALDARA 22, equal Tenkan and Kijun put every close in either the red pair or
            // the blue pair, never in gold.
            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, NAN);
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn, STOCK, NAN); AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & Closeup, STOCK, NAN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // With Tenkan 101, Kijun 99 and a close of 100.5 down from 101, MnTK is 99 and MxTK is
            // 101. Only AA16 matches, so the bar is drawn gold with a gold brush.
            FormulaData AA16 = IF((DALDARA == 23) & CLOSE > MnTK & CLOSE < MxTK & CloseDn, STOCK, NAN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // SETTEXTVISIBLE is turned off for all sixteen coloured-bar series, as it is for the
            // lines above.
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

            //End PL Lines 
            FormulaPackage Result = new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB,
      A1, A2, A3, A4, A5, A6,
      DD, DD1, WD, DIV10, DIV11,
      AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15,
      AA16
    }, "");

            // Only the series in the array above are returned, in that order: bands, Ichimoku
            // lines and fills, DD lines and fills, then AA1 to AA16. MID, Base, TR, MR, the Morris
            // flags and Total serve only as inputs to them.
            return Result;
        }
    }
}
