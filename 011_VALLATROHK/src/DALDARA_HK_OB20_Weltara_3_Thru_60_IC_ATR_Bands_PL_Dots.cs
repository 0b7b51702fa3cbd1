/*
 * Builds a chart overlay from price bars in five groups. The first is nine bands set at fixed
 * multiples of a smoothed ATR above and below a 60-bar average of a lagged typical-price average.
 * The second is Tenkan, Kijun, Chikou and two Senkou spans, with shaded fills between them. The
 * third is a short DD/DD1/WD set of lagged typical-price averages with a fill. The fourth and
 * fifth are sixteen coloured bar series. The constructor registers the parameters, and Run reads
 * them through the public fields, computes every series in one pass and returns them in a
 * FormulaPackage. DALDARA selects the colouring: 1 to 21 use a momentum vote, 22 the DD/DD1
 * envelope, and 23 Tenkan and Kijun.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator listed under the "HK" category; all of its work happens in Run, driven by the
    /// parameter fields below.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Weltara_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Length of the typical-price average that feeds MID, and through it the band centre.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Lookback for Kijun, the shift applied to both Senkou spans and the Chikou span, and half
        /// the lookback of Senkou B.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only 0 is tested: at 0 the Chikou span is all NaN and draws nothing, and any other value
        /// plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Colouring selector read by AA1 to AA16: 1 to 21 use the momentum vote, 22 the DD/DD1
        /// envelope and 23 Tenkan/Kijun; any other value leaves every coloured series empty.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven parameters under the names shown; the numeric strings are kept as
        /// given, with DALDARA listed between 0 and 23.
        /// </summary>
        public DALDARA_HK_OB20_Weltara_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
		    AddParam("BBN", "60", "10", "100", "");
		    AddParam("P1", "1", ".8", "3", "");
		    AddParam("P2", "2", "1.8", "4", "");
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "2", "0", "23", "");
        }

        /// <summary>
        /// Stores the provider before any series is built, because every expression below is
        /// computed from its bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            {
                // Typical price (H+L+C)/3 averaged over BBN bars and shifted back one bar, so the
                // band centre never includes the current bar.
                FormulaData MID = REF(MA((H + L + C) / 3f, BBN), 1);
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");
                // The band centre is a further fixed 60-bar smoothing of MID, so it reacts slowly
                // whatever BBN is.
                FormulaData BBValue3 = MA(MID, 60);
                BBValue3.Name = "Base";
                // The band width comes from a 10-bar ATR, smoothed over 60 bars on the next step.
                FormulaData BBRange3 = 1 * ATR(10);
                BBRange3.Name = "A";

                FormulaData BBrange2 = MA(BBRange3, 60);
                BBrange2.Name = "TR";

                // Each band is Base plus or minus a fixed multiple of TR. Example: Base 100 and TR
                // 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the LB bands
                // mirror them below.
                FormulaData UB4 = BBValue3 + 6.85 * BBrange2;
                UB4.Name = "UB4";
                UB4.SetAttrs("width2,colorGray");
                SETTEXTVISIBLE(UB4, false);

                FormulaData UB3 = BBValue3 + 4.25f * BBrange2;
                UB3.Name = "UB3";
                UB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB3, false);

                FormulaData UB2 = BBValue3 + 2.618 * BBrange2;
                UB2.Name = "UB2";
                UB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(UB2, false);

                FormulaData UB1 = BBValue3 + 1.618 * BBrange2;
                UB1.Name = "UB1";
                UB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(UB1, false);

                // Cen plots the same values as Base under its own name and style.
                FormulaData Cen = BBValue3.Clone();
                Cen.Name = "Cen";
                Cen.SetAttrs("Width3,ColorBlue");
                SETTEXTVISIBLE(Cen, false);

                FormulaData LB1 = BBValue3 - 1.618 * BBrange2;
                LB1.Name = "LB1";
                LB1.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB1, false);

                FormulaData LB2 = BBValue3 - 2.618 * BBrange2;
                LB2.Name = "LB2";
                LB2.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB2, false);

                FormulaData LB3 = BBValue3 - 4.25f * BBrange2;
                LB3.Name = "LB3";
                LB3.SetAttrs("width2,ColorOrange");
                SETTEXTVISIBLE(LB3, false);

                FormulaData LB4 = BBValue3 - 6.85 * BBrange2;
                LB4.Name = "LB4";
                LB4.SetAttrs("width2,ColorGray");
                SETTEXTVISIBLE(LB4, false);

                // Midpoint of the highest high and lowest low over TENKANPERIOD bars. Example:
                // highest high 110 and lowest low 100 give 105.
                FormulaData TenkanSen = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0f;
                TenkanSen.Name = "Tenkan";
                TenkanSen.SetAttrs("ColorCyan");
                FormulaData KijunSen = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0f;
                KijunSen.Name = "Kijun";
                KijunSen.SetAttrs("ColorMagenta");
                // Unlike the other REF calls, this one passes a negative offset of KIJUNPERIOD, so
                // it shifts the close the opposite way.
                FormulaData ChikouSpan = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -1.0 * KIJUNPERIOD));
                ChikouSpan.Name = "Chikou";
                ChikouSpan.SetAttrs("ColorBlack");
                // MnTK and MxTK are the lower and upper of Tenkan and Kijun; the fills below and
                // the DALDARA 23 colouring test against them.
                FormulaData MnTK = MIN(TenkanSen, KijunSen);
                MnTK.Name = "MnTK";
                FormulaData MxTK = MAX(TenkanSen, KijunSen);
                MxTK.Name = "MxTK";
                (TenkanSen >= KijunSen).Name = "BLTK";
                (TenkanSen < KijunSen).Name = "BRTK";

                // Senkou A is the Tenkan/Kijun average shifted by KIJUNPERIOD bars; with the
                // default of 26 the value comes from 26 bars back.
                FormulaData SenkouSpanA = REF((TenkanSen + KijunSen) / 2.0f, KIJUNPERIOD);
                SenkouSpanA.Name = "SenkouA";
                SenkouSpanA.SetAttrs("colorBlue");
                // Senkou B uses twice the Kijun lookback (52 by default) for its high/low
                // midpoint, then the same KIJUNPERIOD shift.
                FormulaData SenkouSpanB = REF((HHV(H, KIJUNPERIOD * 2.0f) + LLV(L, KIJUNPERIOD * 2.0f)) / 2.0f, KIJUNPERIOD);
                SenkouSpanB.Name = "SenkouB";
                SenkouSpanB.SetAttrs("Colorred");
                // MnSAB and MxSAB are the bottom and top of the span pair, used to tell whether
                // Tenkan and Kijun sit wholly above or below it.
                FormulaData MnSAB = MIN(SenkouSpanA, SenkouSpanB);
                MnSAB.Name = "MnSAB";
                FormulaData MxSAB = MAX(SenkouSpanA, SenkouSpanB);
                MxSAB.Name = "MxSAB";
                (SenkouSpanA >= SenkouSpanB).Name = "BLSAB";
                (SenkouSpanA < SenkouSpanB).Name = "BRSAB";
                // BRX0 shades only when both Tenkan and Kijun are above the higher span, and BRX1
                // only when both are below the lower span. On bars where the lines overlap the
                // spans, neither fills.
                FormulaData BRX0 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
                BRX0.SetAttrs("Brush#307FFF00");
                FormulaData BRX1 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
                BRX1.SetAttrs("Brush#30F4A460");
                // BRY0 and BRY1 shade between the spans with a different brush depending on which
                // span is higher; equal spans match neither condition.
                FormulaData BRY0 = FILLRGN((SenkouSpanA > SenkouSpanB), SenkouSpanA, SenkouSpanB);
                BRY0.SetAttrs("Brush#300000FF");
                FormulaData BRY1 = FILLRGN((SenkouSpanB > SenkouSpanA), SenkouSpanA, SenkouSpanB);
                BRY1.SetAttrs("Brush#30FF0000");
                // BRT0 and BRT1 do the same for Tenkan against Kijun.
                FormulaData BRT0 = FILLRGN((TenkanSen > KijunSen), TenkanSen, KijunSen);
                BRT0.SetAttrs("Brush#3500FFFF");
                FormulaData BRT1 = FILLRGN((KijunSen > TenkanSen), TenkanSen, KijunSen);
                BRT1.SetAttrs("Brush#30FF00FF");

                // Hides the value labels of the line series so only the drawn lines remain.
                SETTEXTVISIBLE(TenkanSen, false);
                SETTEXTVISIBLE(KijunSen, false);
                SETTEXTVISIBLE(ChikouSpan, false);
                SETTEXTVISIBLE(SenkouSpanA, false);
                SETTEXTVISIBLE(SenkouSpanB, false);

                // DD is a 3-bar typical-price average lagged one bar, DD1 lags DD one more bar,
                // and WD is the 15-bar version lagged one bar.
                FormulaData DD = REF(MA((H + L + C) / 3f, 3), 1);
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");
                FormulaData DD1 = REF(DD, 1);
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");
                FormulaData WD = REF(MA((H + L + C) / 3f, 15), 1);
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");

                // PLmx and PLmn bound the DD/DD1 pair. DALDARA 22 colours bars by whether the close is
                // below, inside or above them.
                FormulaData PLmx = MAX(DD, DD1);
                PLmx.Name = "PLmx";
                FormulaData PLmn = MIN(DD, DD1);
                PLmn.Name = "PLmn";

                SETTEXTVISIBLE(DD, false);
                SETTEXTVISIBLE(DD1, false);
                SETTEXTVISIBLE(WD, false);

                // Fills between DD and DD1 with one brush while DD is rising against DD1 and
                // another while it is falling; equal values fill neither.
                FormulaData PLX0 = FILLRGN((DD > DD1), DD, DD1);
                PLX0.SetAttrs("Brush#5000FF00");
                FormulaData PLX1 = FILLRGN((DD < DD1), DD, DD1);
                PLX1.SetAttrs("Brush#80008000");

                // Per-bar pressure: the close-to-close change divided by the two-bar high-low
                // range, times the two-bar average volume. Example: change +1, range 4 and volumes
                // 1000 and 3000 give 1/4*2000 = 500. If both bars share the same high and low
                // extremes the divisor is zero and A is taken as 0.
                FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2.0f);
                A.Name = "A";
                // Each An is 1 when the EMA of A over 3n bars is zero or positive and 0 otherwise,
                // so A1 uses 3 bars and A20 uses 60.
                FormulaData A1 = IF(EMA(A, 3) >= 0, 1, 0);
                A1.Name = "A1";
                FormulaData A2 = IF(EMA(A, 6) >= 0, 1, 0);
                A2.Name = "A2";
                FormulaData A3 = IF(EMA(A, 9) >= 0, 1, 0);
                A3.Name = "A3";
                FormulaData A4 = IF(EMA(A, 12) >= 0, 1, 0);
                A4.Name = "A4";
                FormulaData A5 = IF(EMA(A, 15) >= 0, 1, 0);
                A5.Name = "A5";
                FormulaData A6 = IF(EMA(A, 18) >= 0, 1, 0);
                A6.Name = "A6";
                FormulaData A7 = IF(EMA(A, 21) >= 0, 1, 0);
                A7.Name = "A7";
                FormulaData A8 = IF(EMA(A, 24) >= 0, 1, 0);
                A8.Name = "A8";
                FormulaData A9 = IF(EMA(A, 27) >= 0, 1, 0);
                A9.Name = "A9";
                FormulaData A10 = IF(EMA(A, 30) >= 0, 1, 0);
                A10.Name = "A10";
                FormulaData A11 = IF(EMA(A, 33) >= 0, 1, 0);
                A11.Name = "A11";
                FormulaData A12 = IF(EMA(A, 36) >= 0, 1, 0);
                A12.Name = "A12";
                FormulaData A13 = IF(EMA(A, 39) >= 0, 1, 0);
                A13.Name = "A13";
                FormulaData A14 = IF(EMA(A, 42) >= 0, 1, 0);
                A14.Name = "A14";
                FormulaData A15 = IF(EMA(A, 45) >= 0, 1, 0);
                A15.Name = "A15";
                FormulaData A16 = IF(EMA(A, 48) >= 0, 1, 0);
                A16.Name = "A16";
                FormulaData A17 = IF(EMA(A, 51) >= 0, 1, 0);
                A17.Name = "A17";
                FormulaData A18 = IF(EMA(A, 54) >= 0, 1, 0);
                A18.Name = "A18";
                FormulaData A19 = IF(EMA(A, 57) >= 0, 1, 0);
                A19.Name = "A19";
                FormulaData A20 = IF(EMA(A, 60) >= 0, 1, 0);
                A20.Name = "A20";
                // Total counts how many of the twenty EMAs are non-negative, so it runs from 0 to
                // 20. Example: twelve non-negative EMAs give Total 12.
                FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");
                // Five-bar average of the vote count, drawn in red against Total.
                FormulaData TotalA = MA(Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");
                // A close equal to the prior close counts as up; Closeup and CloseDn are exact
                // complements, and each AA pair relies on that split.
                FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
                Closeup.Name = "Closeup";
                FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
                CloseDn.Name = "CloseDn";
                // Picks the bar colouring for DALDARA 1 to 21. DALDARA 1 compares Total with the previous
                // bar. DALDARA n from 2 to 21 reads A(n-1): DALDARA 2 uses A1, and DALDARA 21 uses A20. For
                // these values each bar satisfies exactly one of AA1 to AA4, because the up/down
                // test and the 0/1 test are each complementary. Any other DALDARA makes every branch
                // yield NaN, so AA1 to AA4 draw nothing. This series is a close-up bar where
                // momentum is weak.
                FormulaData AA1 = IF((DALDARA == 1) & ((Total < REF(Total, 1)) & Closeup), STOCK, IF((DALDARA == 2) & ((A1 == 0) & Closeup), STOCK, IF((DALDARA == 3) & ((A2 == 0) & Closeup), STOCK, IF((DALDARA == 4) & ((A3 == 0) & Closeup), STOCK, IF((DALDARA == 5) & ((A4 == 0) & Closeup), STOCK, IF((DALDARA == 6) & ((A5 == 0) & Closeup), STOCK, IF((DALDARA == 7) & ((A6 == 0) & Closeup), STOCK, IF((DALDARA == 8) & ((A7 == 0) & Closeup), STOCK, IF((DALDARA == 9) & ((A8 == 0) & Closeup), STOCK, IF((DALDARA == 10) & ((A9 == 0) & Closeup), STOCK, IF((DALDARA == 11) & ((A10 == 0) & Closeup), STOCK, IF((DALDARA == 12) & ((A11 == 0) & Closeup), STOCK, IF((DALDARA == 13) & ((A12 == 0) & Closeup), STOCK, IF((DALDARA == 14) & ((A13 == 0) & Closeup), STOCK, IF((DALDARA == 15) & ((A14 == 0) & Closeup), STOCK, IF((DALDARA == 16) & ((A15 == 0) & Closeup), STOCK, IF((DALDARA == 17) & ((A16 == 0) & Closeup), STOCK, IF((DALDARA == 18) & ((A17 == 0) & Closeup), STOCK, IF((DALDARA == 19) & ((A18 == 0) & Closeup), STOCK, IF((DALDARA == 20) & ((A19 == 0) & Closeup), STOCK, IF((DALDARA == 21) & ((A20 == 0) & Closeup), STOCK, double.NaN)))))))))))))))))))));

                AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
                // Same chain as AA1 but for down closes. Keep the DALDARA-to-series mapping identical
                // across AA1 to AA4, or a bar can get two colours or none.
                FormulaData AA2 = IF((DALDARA == 1) & ((Total < REF(Total, 1)) & CloseDn), STOCK, IF((DALDARA == 2) & ((A1 == 0) & CloseDn), STOCK, IF((DALDARA == 3) & ((A2 == 0) & CloseDn), STOCK, IF((DALDARA == 4) & ((A3 == 0) & CloseDn), STOCK, IF((DALDARA == 5) & ((A4 == 0) & CloseDn), STOCK, IF((DALDARA == 6) & ((A5 == 0) & CloseDn), STOCK, IF((DALDARA == 7) & ((A6 == 0) & CloseDn), STOCK, IF((DALDARA == 8) & ((A7 == 0) & CloseDn), STOCK, IF((DALDARA == 9) & ((A8 == 0) & CloseDn), STOCK, IF((DALDARA == 10) & ((A9 == 0) & CloseDn), STOCK, IF((DALDARA == 11) & ((A10 == 0) & CloseDn), STOCK, IF((DALDARA == 12) & ((A11 == 0) & CloseDn), STOCK, IF((DALDARA == 13) & ((A12 == 0) & CloseDn), STOCK, IF((DALDARA == 14) & ((A13 == 0) & CloseDn), STOCK, IF((DALDARA == 15) & ((A14 == 0) & CloseDn), STOCK, IF((DALDARA == 16) & ((A15 == 0) & CloseDn), STOCK, IF((DALDARA == 17) & ((A16 == 0) & CloseDn), STOCK, IF((DALDARA == 18) & ((A17 == 0) & CloseDn), STOCK, IF((DALDARA == 19) & ((A18 == 0) & CloseDn), STOCK, IF((DALDARA == 20) & ((A19 == 0) & CloseDn), STOCK, IF((DALDARA == 21) & ((A20 == 0) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
                AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
                // The strong-momentum counterpart of AA1: under DALDARA 1 Total did not fall, and
                // under DALDARA n the vote A(n-1) is 1. Example: DALDARA 5 reads A4, the sign of
                // the 12-bar EMA of A, and with a close-up bar the bar is drawn hollow in blue.
                FormulaData AA3 = IF((DALDARA == 1) & ((Total >= REF(Total, 1)) & Closeup), STOCK, IF((DALDARA == 2) & ((A1 == 1) & Closeup), STOCK, IF((DALDARA == 3) & ((A2 == 1) & Closeup), STOCK, IF((DALDARA == 4) & ((A3 == 1) & Closeup), STOCK, IF((DALDARA == 5) & ((A4 == 1) & Closeup), STOCK, IF((DALDARA == 6) & ((A5 == 1) & Closeup), STOCK, IF((DALDARA == 7) & ((A6 == 1) & Closeup), STOCK, IF((DALDARA == 8) & ((A7 == 1) & Closeup), STOCK, IF((DALDARA == 9) & ((A8 == 1) & Closeup), STOCK, IF((DALDARA == 10) & ((A9 == 1) & Closeup), STOCK, IF((DALDARA == 11) & ((A10 == 1) & Closeup), STOCK, IF((DALDARA == 12) & ((A11 == 1) & Closeup), STOCK, IF((DALDARA == 13) & ((A12 == 1) & Closeup), STOCK, IF((DALDARA == 14) & ((A13 == 1) & Closeup), STOCK, IF((DALDARA == 15) & ((A14 == 1) & Closeup), STOCK, IF((DALDARA == 16) & ((A15 == 1) & Closeup), STOCK, IF((DALDARA == 17) & ((A16 == 1) & Closeup), STOCK, IF((DALDARA == 18) & ((A17 == 1) & Closeup), STOCK, IF((DALDARA == 19) & ((A18 == 1) & Closeup), STOCK, IF((DALDARA == 20) & ((A19 == 1) & Closeup), STOCK, IF((DALDARA == 21) & ((A20 == 1) & Closeup), STOCK, double.NaN)))))))))))))))))))));
                AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                // Down-close counterpart of AA3; a bar lands in exactly one of AA1 to AA4 when
                // DALDARA is between 1 and 21.
                FormulaData AA4 = IF((DALDARA == 1) & ((Total >= REF(Total, 1)) & CloseDn), STOCK, IF((DALDARA == 2) & ((A1 == 1) & CloseDn), STOCK, IF((DALDARA == 3) & ((A2 == 1) & CloseDn), STOCK, IF((DALDARA == 4) & ((A3 == 1) & CloseDn), STOCK, IF((DALDARA == 5) & ((A4 == 1) & CloseDn), STOCK, IF((DALDARA == 6) & ((A5 == 1) & CloseDn), STOCK, IF((DALDARA == 7) & ((A6 == 1) & CloseDn), STOCK, IF((DALDARA == 8) & ((A7 == 1) & CloseDn), STOCK, IF((DALDARA == 9) & ((A8 == 1) & CloseDn), STOCK, IF((DALDARA == 10) & ((A9 == 1) & CloseDn), STOCK, IF((DALDARA == 11) & ((A10 == 1) & CloseDn), STOCK, IF((DALDARA == 12) & ((A11 == 1) & CloseDn), STOCK, IF((DALDARA == 13) & ((A12 == 1) & CloseDn), STOCK, IF((DALDARA == 14) & ((A13 == 1) & CloseDn), STOCK, IF((DALDARA == 15) & ((A14 == 1) & CloseDn), STOCK, IF((DALDARA == 16) & ((A15 == 1) & CloseDn), STOCK, IF((DALDARA == 17) & ((A16 == 1) & CloseDn), STOCK, IF((DALDARA == 18) & ((A17 == 1) & CloseDn), STOCK, IF((DALDARA == 19) & ((A18 == 1) & CloseDn), STOCK, IF((DALDARA == 20) & ((A19 == 1) & CloseDn), STOCK, IF((DALDARA == 21) & ((A20 == 1) & CloseDn), STOCK, double.NaN)))))))))))))))))))));
                AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // DALDARA 22 splits bars by close position against the PLmn/PLmx envelope, then by up
                // or down close. Hollow (white brush) bars are up closes and filled bars are down
                // closes.
                FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN);
                AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                // Filled version of AA5 for a down close below the envelope.
                FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN);
                AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                // At or above PLmx counts as above, so when DD equals DD1 and the close sits on
                // that value, the bar falls into AA7 or AA8.
                FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN);
                AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN);
                AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // The inside test is strict on both sides, so a close exactly on PLmn while PLmn
                // is below PLmx matches none of AA5 to AA10 and gets no colour.
                FormulaData AA9 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN);
                AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                FormulaData AA10 = IF((DALDARA == 22) & (CLOSE > PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN);
                AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                // DALDARA 23 uses the same scheme against the lower and higher of Tenkan and Kijun.
                FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN);
                AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
                FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN);
                AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
                // Close at or above the higher of Tenkan and Kijun gives the blue pair.
                FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN);
                AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
                FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN);
                AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
                // The same boundary rule applies with MnTK and MxTK. A close exactly on MnTK below
                // MxTK gets no colour under DALDARA 23.
                FormulaData AA15 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN);
                AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
                FormulaData AA16 = IF((DALDARA == 23) & (CLOSE > MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN);
                AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // Hides the value labels of all sixteen coloured bar series, since they repeat the
                // bar prices.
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

                // Only these series reach the chart. MID, Base, the ATR series, PLmx, PLmn, the
                // momentum votes, Total and TotalA are built for use in other steps and are not
                // returned.
                return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                    TenkanSen, KijunSen, ChikouSpan, SenkouSpanA, SenkouSpanB,
                    BRX0, BRX1, BRY0, BRY1, BRT0, BRT1,
                    DD, DD1, WD, PLX0, PLX1,
                    AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
            }
        }

        /// <summary>
        /// Display name shown for the indicator.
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
    }
}
