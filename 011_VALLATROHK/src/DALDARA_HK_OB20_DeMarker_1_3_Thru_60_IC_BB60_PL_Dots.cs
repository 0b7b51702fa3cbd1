/*
 * Builds a chart overlay from price series in one Run call. It draws a typical-price moving
 * average with two pairs of standard-deviation bands, Ichimoku lines with cloud fills, and a pair
 * of short lagged averages with fills. It also recolours the price bars. The colouring uses twenty
 * DeMarker-style ratios over lengths 3 to 60, each thresholded at 50 and summed into a vote count,
 * along with the short-average pair and the Tenkan/Kijun pair. The DALDARA input picks which of
 * these sets the colour, and sixteen conditional series, AA1 to AA16, each hold the price bar
 * where their condition is true and NaN elsewhere. The constructor registers the inputs, and Run
 * attaches the data provider, computes every series and returns them together in one package.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using Microsoft.VisualBasic;
    using System.Drawing;



    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_DeMarker_1_3_Thru_60_IC_BB60_PL_Dots : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Inputs read by Run. BBN, P1 and P2 shape the bands, the two periods set the Ichimoku
        /// windows, CHIKOU_PLT switches the lagging line on or off, and DALDARA selects the
        /// bar-colouring mode.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
        /// <summary>
        /// Registers seven inputs, one for each field above. DALDARA defaults to 2, which selects
        /// the 3-bar DeMarker as the colouring test.
        /// </summary>
        public DALDARA_HK_OB20_DeMarker_1_3_Thru_60_IC_BB60_PL_Dots() : base()
        {
            // BBN is the window for both the middle average and the standard deviation that sets
            // the band widths. P1 and P2 below scale that deviation for the inner and outer band
            // pairs.
            base.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            base.AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            base.AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            base.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            base.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            // Any nonzero Chikou_Plt draws the lagging line; with 0, every Chikou value is NaN and
            // nothing is drawn.
            base.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            // DALDARA picks the colouring mode: 1 vote trend, 2..21 a single DeMarker length, 22 pivot
            // band, 23 Tenkan/Kijun. Value 0 leaves all price bars uncoloured.
            base.AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }
        /// <summary>
        /// Each series is built as an expression over all bars at once, so statement order matters
        /// only where a later series uses an earlier one. Run writes no fields.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built, because the price series used below (H, L, C,
            // CLOSE, STOCK) come from the base class, and this is where the provider is handed to
            // it.
            base.DataProvider = DP;

            // MID is the BBN-bar average of typical price (H+L+C)/3, taken from the previous bar.
            // With BBN 60, bar t shows the average over bars t-60 to t-1.
            JalveVel.Edge.Scripting.FormulaData MID = REF(MA(((H + L) + C) / 3, BBN), 1);
            MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // The bands add and subtract a multiple of the population standard deviation of CLOSE
            // over BBN bars. That deviation is not shifted like MID, so it includes the current
            // bar. With MID 100, deviation 2 and P1 1, HL is 102 and LL is 98.
            JalveVel.Edge.Scripting.FormulaData HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlack");
            // The outer pair uses P2. With the same numbers and the default P2 of 2, HL2 is 104
            // and LL2 is 96.
            JalveVel.Edge.Scripting.FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            // Turns off the value text for the five band lines.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            //Ichimoku
            JalveVel.Edge.Scripting.FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // period. If the last 9 highs peak at 110 and the lows bottom at 90, Tenkan is 100.
            JalveVel.Edge.Scripting.FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // REF with a negative offset places a later close on an earlier bar. With KIJUNPERIOD
            // 26, bar t shows the close of bar t+26, so the last 26 bars have no value.
            JalveVel.Edge.Scripting.FormulaData Chikou = IF((CHIKOU_PLT == 0), double.NaN, REF(C, (-KIJUNPERIOD)));
            Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // mn1 and mx1 bound the Tenkan/Kijun pair whichever line is on top. Mode 23 classifies
            // the close against them, and S1/S3 compare them with the cloud.
            JalveVel.Edge.Scripting.FormulaData mn1 = MIN(Tenkan, Kijun);
            mn1.Name = "MnTK";
            JalveVel.Edge.Scripting.FormulaData mx1 = MAX(Tenkan, Kijun);
            mx1.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // SenkouA at bar t is the Tenkan/Kijun average from KIJUNPERIOD bars earlier, so with
            // the default 26 it reflects bar t-26.
            JalveVel.Edge.Scripting.FormulaData SenkouA = REF(((Tenkan + Kijun) / 2.0), KIJUNPERIOD);
            SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            // SenkouB uses a window twice KIJUNPERIOD wide (52 by default) and is shifted back by
            // the same KIJUNPERIOD bars as SenkouA.
            JalveVel.Edge.Scripting.FormulaData SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2.0), KIJUNPERIOD);
            SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            // mn2 and mx2 bound the cloud regardless of which span is higher, so the S1 and S3
            // tests below work either way round.
            JalveVel.Edge.Scripting.FormulaData mn2 = MIN(SenkouA, SenkouB);
            mn2.Name = "MnSAB";
            JalveVel.Edge.Scripting.FormulaData mx2 = MAX(SenkouA, SenkouB);
            mx2.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // S1 shades only where the whole Tenkan/Kijun band sits above the cloud, and S3 below
            // only where it sits wholly beneath. Where the band overlaps the cloud, neither is
            // shaded.
            JalveVel.Edge.Scripting.FormulaData S1 = FILLRGN(mn1 > mx2, mn1, mx2);
            S1.SetAttrs("Brush#307FFF00");
            JalveVel.Edge.Scripting.FormulaData S3 = FILLRGN(mx1 < mn2, mx1, mn2);
            S3.SetAttrs("Brush#30F4A460");
            // s2 and s4 pass the spans in the same order; only the condition differs, so the cloud
            // takes one brush when SenkouA leads and the other when SenkouB leads. Equal spans get
            // neither.
            JalveVel.Edge.Scripting.FormulaData s2 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            s2.SetAttrs("Brush#300000FF");
            JalveVel.Edge.Scripting.FormulaData s4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            s4.SetAttrs("Brush#30FF0000");
            // S5 and s6 shade between Tenkan and Kijun, choosing the brush by which line is
            // higher.
            JalveVel.Edge.Scripting.FormulaData S5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            S5.SetAttrs("Brush#3500FFFF");
            JalveVel.Edge.Scripting.FormulaData s6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            s6.SetAttrs("Brush#30FF00FF");
            // Hides the value text for the Ichimoku lines.
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            //======================================================================
            //  TD DeMarker

            JalveVel.Edge.Scripting.FormulaData D11 = REF(MA(((H + L + C) / 3), 3), 1);
            D11.Name = "DD"; D11.SetAttrs("Width2,ColorDarkGreen");
            // D11 is the 3-bar typical-price average ending at the prior bar, and D12 is that same
            // value one bar earlier. The pair therefore compares the averages ending at t-1 and
            // t-2. WD does the same over 15 bars.
            JalveVel.Edge.Scripting.FormulaData D12 = REF(D11, 1);
            D12.Name = "DD1"; D12.SetAttrs("Width2,ColorDarkGreen");
            JalveVel.Edge.Scripting.FormulaData WD = REF(MA((((H + L) + C) / 3), 15), 1);
            WD.Name = @"WD"; WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order the pair so the mode 22 tests do not depend on which average is
            // higher. When D11 equals D12, both hold the same value.
            JalveVel.Edge.Scripting.FormulaData PLmx = MAX(D11, D12);
            PLmx.Name = @"PLmx";
            JalveVel.Edge.Scripting.FormulaData PLmn = MIN(D11, D12);
            PLmn.Name = @"PLmn";
            SETTEXTVISIBLE(D11, false);
            SETTEXTVISIBLE(D12, false);
            SETTEXTVISIBLE(WD, false);

            // Z1 shades when the newer average is above the older one and Z2 when it is below.
            // Equal values leave the gap unshaded.
            JalveVel.Edge.Scripting.FormulaData Z1 = FILLRGN(D11 > D12, D11, D12);
            Z1.SetAttrs("Brush#5000FF00");
            JalveVel.Edge.Scripting.FormulaData Z2 = FILLRGN(D11 < D12, D11, D12);
            Z2.SetAttrs("Brush#80008000");

            // A is the rise in the high from the prior bar, or 0 when the high did not rise. A
            // high of 105 after 103 gives 2.
            JalveVel.Edge.Scripting.FormulaData A = IF(H > REF(H, 1), H - REF(H, 1), 0);
            A.Name = "A";
            // B is the fall in the low from the prior bar, or 0 when the low rose. An unchanged
            // low gives REF(L,1)-L, which is also 0.
            JalveVel.Edge.Scripting.FormulaData B = IF(L > REF(L, 1), 0, REF(L, 1) - L);
            B.Name = "B";
            // Each D series is 100 times the average up-move over the average up-plus-down move.
            // If MA(A,3) is 0.6 and MA(B,3) is 0.2, D1 is 100*0.6/0.8 = 75. Values stay between 0
            // and 100 because A and B are never negative.
            JalveVel.Edge.Scripting.FormulaData D1 = 100 * (MA(A, 3) / (MA(A, 3) + MA(B, 3)));
            D1.Name = "D1"; D1.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D2 = 100 * (MA(A, 6) / (MA(A, 6) + MA(B, 6)));
            D2.Name = "D2"; D2.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D3 = 100 * (MA(A, 9) / (MA(A, 9) + MA(B, 9)));
            D3.Name = "D3"; D3.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D4 = 100 * (MA(A, 12) / (MA(A, 12) + MA(B, 12)));
            D4.Name = "D4"; D4.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D5 = 100 * (MA(A, 15) / (MA(A, 15) + MA(B, 15)));
            D5.Name = "D5"; D5.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D6 = 100 * (MA(A, 18) / (MA(A, 18) + MA(B, 18)));
            D6.Name = "D6"; D6.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D7 = 100 * (MA(A, 21) / (MA(A, 21) + MA(B, 21)));
            D7.Name = "D7"; D7.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D8 = 100 * (MA(A, 24) / (MA(A, 24) + MA(B, 24)));
            D8.Name = "D8"; D8.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D9 = 100 * (MA(A, 27) / (MA(A, 27) + MA(B, 27)));
            D9.Name = "D9"; D9.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D10 = 100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30)));
            D10.Name = "D10"; D10.SetAttrs("ColorGreen");
            // The 33- and 36-bar ratios are held in D61 and D62 but named D11 and D12, which keeps
            // the D1..D20 naming. The pivot variables D11 and D12 are named DD and DD1, so the
            // names do not clash.
            JalveVel.Edge.Scripting.FormulaData D61 = 100 * (MA(A, 33) / (MA(A, 33) + MA(B, 33)));
            D61.Name = "D11"; D61.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D62 = 100 * (MA(A, 36) / (MA(A, 36) + MA(B, 36)));
            D62.Name = "D12"; D62.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D13 = 100 * (MA(A, 39) / (MA(A, 39) + MA(B, 39)));
            D13.Name = "D13"; D13.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D14 = 100 * (MA(A, 42) / (MA(A, 42) + MA(B, 42)));
            D14.Name = "D14"; D14.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D15 = 100 * (MA(A, 45) / (MA(A, 45) + MA(B, 45)));
            D15.Name = "D15"; D15.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D16 = 100 * (MA(A, 48) / (MA(A, 48) + MA(B, 48)));
            D16.Name = "D16"; D16.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D17 = 100 * (MA(A, 51) / (MA(A, 51) + MA(B, 51)));
            D17.Name = "D17"; D17.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D18 = 100 * (MA(A, 54) / (MA(A, 54) + MA(B, 54)));
            D18.Name = "D18"; D18.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D19 = 100 * (MA(A, 57) / (MA(A, 57) + MA(B, 57)));
            D19.Name = "D19"; D19.SetAttrs("ColorGreen");
            JalveVel.Edge.Scripting.FormulaData D20 = 100 * (MA(A, 60) / (MA(A, 60) + MA(B, 60)));
            D20.Name = "D20"; D20.SetAttrs("ColorGreen");
            // Each A series turns its DeMarker into a vote of 1 at or above 50, otherwise 0. A
            // value of exactly 50 counts as 1.
            JalveVel.Edge.Scripting.FormulaData A1 = IF(D1 >= 50, 1, 0);
            A1.Name = "A1";
            JalveVel.Edge.Scripting.FormulaData A2 = IF(D2 >= 50, 1, 0);
            A2.Name = "A2";
            JalveVel.Edge.Scripting.FormulaData A3 = IF(D3 >= 50, 1, 0);
            A3.Name = "A3";
            JalveVel.Edge.Scripting.FormulaData A4 = IF(D4 >= 50, 1, 0);
            A4.Name = "A4";
            JalveVel.Edge.Scripting.FormulaData A5 = IF(D5 >= 50, 1, 0);
            A5.Name = "A5";
            JalveVel.Edge.Scripting.FormulaData A6 = IF(D6 >= 50, 1, 0);
            A6.Name = "A6";
            JalveVel.Edge.Scripting.FormulaData A7 = IF(D7 >= 50, 1, 0);
            A7.Name = "A7";
            JalveVel.Edge.Scripting.FormulaData A8 = IF(D8 >= 50, 1, 0);
            A8.Name = "A8";
            JalveVel.Edge.Scripting.FormulaData A9 = IF(D9 >= 50, 1, 0);
            A9.Name = "A9";
            JalveVel.Edge.Scripting.FormulaData A10 = IF(D10 >= 50, 1, 0);
            A10.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData A11 = IF(D61 >= 50, 1, 0);
            A11.Name = "A11";
            JalveVel.Edge.Scripting.FormulaData A12 = IF(D62 >= 50, 1, 0);
            A12.Name = "A12";
            JalveVel.Edge.Scripting.FormulaData A13 = IF(D13 >= 50, 1, 0);
            A13.Name = "A13";
            JalveVel.Edge.Scripting.FormulaData A14 = IF(D14 >= 50, 1, 0);
            A14.Name = "A14";
            JalveVel.Edge.Scripting.FormulaData A15 = IF(D15 >= 50, 1, 0);
            A15.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData A16 = IF(D16 >= 50, 1, 0);
            A16.Name = "A16";
            JalveVel.Edge.Scripting.FormulaData A17 = IF(D17 >= 50, 1, 0);
            A17.Name = "A17";
            JalveVel.Edge.Scripting.FormulaData A18 = IF(D18 >= 50, 1, 0);
            A18.Name = "A18";
            JalveVel.Edge.Scripting.FormulaData A19 = IF(D19 >= 50, 1, 0);
            A19.Name = "A19";
            JalveVel.Edge.Scripting.FormulaData A20 = IF(D20 >= 50, 1, 0);
            A20.Name = "A20";

            // Total counts how many of the twenty lengths vote 1, so it runs from 0 to 20. If
            // twelve ratios are at or above 50, Total is 12, and mode 1 compares that with the
            // prior bar's count.
            JalveVel.Edge.Scripting.FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // Closeup includes a close equal to the prior close, and CloseDn is its strict
            // complement. This lets each mode split every classified bar into exactly one up or
            // down variant.
            JalveVel.Edge.Scripting.FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            JalveVel.Edge.Scripting.FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // Up-close bars of the chosen mode. DALDARA 1 colours by the vote falling from the prior
            // bar; DALDARA 2..21 map to A1..A20, so DALDARA n tests the DeMarker of length 3*(n-1). For
            // example, DALDARA 5 tests A4, the 12-bar DeMarker. Exactly one of AA1..AA4 is non-NaN per
            // bar for DALDARA 1..21.
            JalveVel.Edge.Scripting.FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // MONOSTOCK draws the price bar itself in the given colours. AA1 uses a white brush
            // with dark red colour for up closes, while AA2 uses a dark red brush.
            AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same conditions as AA1 but gated on CloseDn, so AA1 and AA2 never hold on the same
            // bar. Together they cover the falling-vote or below-50 case.
            JalveVel.Edge.Scripting.FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mirror of AA1 for the rising-or-flat vote or a DeMarker at or above 50. Keep the
            // DALDARA-to-A mapping identical across AA1..AA4 or a mode will colour some bars twice or
            // not at all.
            JalveVel.Edge.Scripting.FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // AA3 and AA4 use blue colour: a white brush for up closes and a blue brush for down
            // closes.
            AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // The down-close variant of AA3, using the same DALDARA-to-A mapping.
            JalveVel.Edge.Scripting.FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by close against the 3-bar pivot pair. A close exactly on PLmn,
            // below PLmx, is gold.
            JalveVel.Edge.Scripting.FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // AA5/AA6 split the below-PLmn case by close direction, AA7/AA8 the at-or-above-PLmx
            // case, and AA9/AA10 the band between. With PLmn 99 and PLmx 101, a close of 98.5 is
            // red, 100 is gold and 101 is blue. When D11 equals D12 the gold range is empty, so
            // every bar is red or blue.
            JalveVel.Edge.Scripting.FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 does the same against the Tenkan/Kijun band; a close exactly on mn1, below
            // mx1, is gold.
            JalveVel.Edge.Scripting.FormulaData AA11 = IF(DALDARA == 23 & CLOSE < mn1 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Colours follow the same pattern as mode 22. When Tenkan equals Kijun, mn1 equals mx1
            // and only red or blue bars appear. A DALDARA value that matches none of 1 to 23,
            // including 0 or a fraction, leaves every AA series NaN.
            JalveVel.Edge.Scripting.FormulaData AA12 = IF(DALDARA == 23 & CLOSE < mn1 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            JalveVel.Edge.Scripting.FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= mx1 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= mx1 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            JalveVel.Edge.Scripting.FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= mn1 & CLOSE < mx1 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            JalveVel.Edge.Scripting.FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= mn1 & CLOSE < mx1 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the value text for all sixteen colouring series.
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

            // Returns 37 series. mn1, mx1, mn2, mx2, PLmx, PLmn, the D and A ratios and Total feed
            // these results but are not in the package themselves.
            return new FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, S1, S3, s2, s4, S5, s6, D11, D12, WD, Z1, Z2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// The display name is "Clouds", which does not match the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
