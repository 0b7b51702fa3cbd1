/*
 * Computes a price-chart indicator made of several parts: an ATR-scaled envelope around a slowly
 * smoothed typical price, Ichimoku-style Tenkan, Kijun, Senkou and Chikou lines with shaded
 * regions, short price-dot averages, and bar-by-bar colouring of the price bars. The constructor
 * registers seven parameters, and the public fields carry their values into Run. Run builds every
 * series in one pass, each from the price data or from series defined earlier, and returns a fixed
 * set of them in one package. Bar colouring rests on a balance-of-power score per bar, smoothed by
 * twenty EMAs whose signs are counted into a total. The DALDARA field picks the signal that paints
 * the bars, and for each setting the sixteen colour series split a bar so that at most one of them
 * shows it.
 */
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //BBN(60,10,100) P1(1,.8,3) P2(2,1.8,4) TenkanPeriod(9,0,100) KijunPeriod(26,0,100) Chikou_Plt(0,0,1) DALDARA(2,0,23)
    //Cloud with ATR Bands HK DALDARA0_Balance of Power - 3 thru 60 IC - ATR Bands-PL DOTS
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Balance_of_Power_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging length of the typical-price series MID. Base adds a fixed 60-bar average on
        /// top, so at BBN 60 each band-centre value draws on the 119 bars before the current one.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
        /// <summary>
        /// Window for Tenkan's highest high and lowest low; KIJUNPERIOD plays the same role for
        /// Kijun.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Besides Kijun's window, this value is doubled for SenkouB's window and used as the shift
        /// for SenkouA, SenkouB and Chikou, so one change moves all of them. At the default 26,
        /// SenkouB spans 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero blanks Chikou with NaN on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Picks the bar-colouring mode: 1 to 21 use the balance-of-power flags, 22 the price dots
        /// and 23 the Tenkan/Kijun pair. Each AA series tests only for its own values, so 0 colours
        /// no bar at all.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_OB20_Balance_of_Power_3_Thru_60_IC_ATR_Bands_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
            AddParam("TenkanPeriod", "9", "0", "100");
            AddParam("KijunPeriod", "26", "0", "100");
            AddParam("Chikou_Plt", "0", "0", "1");
            AddParam("DALDARA", "2", "0", "23");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            // Stored before any series below is built from the price data.
            DataProvider = DP;
            // Typical price averaged over BBN bars and shifted back one bar, so MID at bar t
            // covers bars t-BBN to t-1 and never includes the current bar.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // Second smoothing of fixed length 60, independent of BBN; every band line is Base
            // plus or minus a multiple of TR.
            FormulaData Base = MA(MID, 60);
            Base.Name = "Base";
            // Ten-bar ATR, which TR then averages over 60 bars so the band width changes slowly.
            FormulaData A = 1 * ATR(10);
            A.Name = "A";
            FormulaData TR = MA(A, 60);
            TR.Name = "TR";
            // Band offsets are symmetric around Base, with multipliers 1.618, 2.618, 4.25 and
            // 6.85. For Base 100 and TR 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and
            // LB1 to LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = Base + (TR * 6.85);
            UB4.Name = "UB4";
            UB4.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + (TR * 4.25);
            UB3.Name = "UB3";
            UB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + (TR * 2.618);
            UB2.Name = "UB2";
            UB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + (TR * 1.618);
            UB1.Name = "UB1";
            UB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            // Cen carries Base's values under its own name and style; Base itself is not part of
            // the returned package.
            FormulaData Cen = Base.Clone();
            Cen.Name = "Cen";
            Cen.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - (TR * 1.618);
            LB1.Name = "LB1";
            LB1.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - (TR * 2.618);
            LB2.Name = "LB2";
            LB2.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - (TR * 4.25);
            LB3.Name = "LB3";
            LB3.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - (TR * 6.85);
            LB4.Name = "LB4";
            LB4.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(LB4, false);
            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // window. For a window whose highs peak at 110 and lows bottom at 100, the line sits
            // at 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // The negative offset is the reverse of the one-bar look back REF(x, 1), so each bar
            // shows the close from KIJUNPERIOD bars later.
            FormulaData Chikou = (IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Lower and upper of Tenkan and Kijun; PF1, PF2 and the DALDARA 23 colouring treat
            // them as a band.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // SenkouA averages Tenkan and Kijun. Both Senkou lines are read KIJUNPERIOD bars back,
            // so the cloud at bar t is built from data ending KIJUNPERIOD bars earlier.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high/low range over twice KIJUNPERIOD, 52 bars at the default, then
            // given the same shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // Cloud bottom and top: on each bar, whichever Senkou line is lower or higher.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            FormulaData BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            FormulaData BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // Shades from the lower of Tenkan/Kijun up to the cloud top only while both lines sit
            // above the whole cloud; PF2 is the mirror case, with both lines below the cloud
            // bottom. When the lines are inside the cloud or straddle it, neither region fills.
            FormulaData PF1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            PF1.SetAttrs("Brush#307FFF00");
            FormulaData PF2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            PF2.SetAttrs("Brush#30F4A460");
            // PF3 and PF4 shade the cloud itself, with one colour for each leading span; on bars
            // where SenkouA equals SenkouB neither condition holds and nothing is shaded.
            FormulaData PF3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            PF3.SetAttrs("Brush#300000FF");
            FormulaData PF4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            PF4.SetAttrs("Brush#30FF0000");
            // Same split for the gap between Tenkan and Kijun; equal values leave the gap
            // unshaded.
            FormulaData PF5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            PF5.SetAttrs("Brush#3500FFFF");
            FormulaData PF6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            PF6.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
            // Price dots: DD is the 3-bar typical-price average shifted one bar, and DD1 is DD one
            // bar further back. PLmx and PLmn bound the pair for the DALDARA 22 colouring.
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is a 15-bar version of DD, also shifted one bar. It is returned but takes part in
            // no colouring test.
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Dpd shades between the dots while DD is above DD1 and dpu while it is below; equal
            // dots leave no shading.
            FormulaData Dpd = FILLRGN(DD > DD1, DD, DD1);
            Dpd.SetAttrs("Brush#5000FF00");
            FormulaData dpu = FILLRGN(DD < DD1, DD, DD1);
            dpu.SetAttrs("Brush#80008000");
            // Bar range with zero replaced by 0.00001, so the ratios below never divide by zero.
            // On a bar where H, L, O and C are all equal, every numerator is zero, so BOP comes
            // out 0.
            FormulaData THL = IF(H - L == 0, 0.00001, (H - L));
            THL.Name = "THL";
            // Each pair of ratios splits the range at one price: BuRBoO and BeRBoO at the open,
            // BuRBoC and BeRBoC at the close. When THL is the real range, each pair sums to 1 for
            // prices inside the bar.
            FormulaData BuRBoO = (H - O) / THL;
            BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL;
            BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL;
            BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL;
            BeRBoC.Name = "BeRBoC";
            // At most one of BuRBoOC and BeRBoOC is non-zero. The body, as a share of the range,
            // goes to the bullish side when C > O and to the bearish side otherwise; when C equals
            // O both are 0.
            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0);
            BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL);
            BeRBoOC.Name = "BeRBoOC";
            // BOP averages three bullish-minus-bearish differences, so for a non-zero range with
            // open and close inside it, BOP lies between -1 and 1. Example: O 10, H 12, L 9, C
            // 11.5 gives THL 3, bullish ratios 0.667, 0.833 and 0.5, and bearish ratios 0.333,
            // 0.167 and 0, so BOP is 2/3 - 0.5/3 = 0.5.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
            BOP.Name = "BOP";

            // A1 to A20 are 1 when the EMA of BOP is zero or above and 0 otherwise; An uses span
            // 3n, so the spans run 3, 6, up to 60.
            FormulaData A1 = IF(EMA(BOP, 3) >= 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(EMA(BOP, 6) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(EMA(BOP, 9) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(EMA(BOP, 12) >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(EMA(BOP, 15) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(EMA(BOP, 18) >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(EMA(BOP, 21) >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(EMA(BOP, 24) >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(EMA(BOP, 27) >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(EMA(BOP, 30) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(EMA(BOP, 33) >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(EMA(BOP, 36) >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(EMA(BOP, 39) >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(EMA(BOP, 42) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(EMA(BOP, 45) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(EMA(BOP, 48) >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(EMA(BOP, 51) >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(EMA(BOP, 54) >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(EMA(BOP, 57) >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(EMA(BOP, 60) >= 0, 1, 0);
            A20.Name = "A20";
            // Counts how many of the twenty smoothings are non-negative, giving 0 to 20 on each
            // bar; DALDARA 1 compares this count with the prior bar's.
            FormulaData total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            FormulaData totalA = MA(total, 5);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // BSL is 1, -1 or 0 as total rises, falls or holds against the previous bar.
            FormulaData BSL = IF(total > REF(total, 1), 1, IF((total < REF(total, 1)), -1, 0));
            BSL.Name = "BSL";
            // Closeup uses >= and CloseDn uses <, so the two are complementary: an unchanged close
            // counts as up and takes the white-brush series below.
            FormulaData Closeup = (CLOSE >= REF(CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (CLOSE < REF(CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA chooses the colouring signal. At 1 it compares total with the prior bar; at n
            // from 2 to 21 it reads flag A(n-1), so DALDARA 2 uses the 3-span EMA and DALDARA 21 the
            // 60-span one. The DALDARA tests are mutually exclusive, so at most one branch of the
            // chain can match. A value outside the handled range, including 0, leaves the bar NaN
            // and uncoloured.
            FormulaData AA1 = IF(
              (DALDARA == 1 & (total < REF(total, 1)) & Closeup), STOCK,
              IF((DALDARA == 2 & A1 == 0 & Closeup), STOCK,
              IF((DALDARA == 3 & A2 == 0 & Closeup), STOCK,
              IF((DALDARA == 4 & A3 == 0 & Closeup), STOCK,
              IF((DALDARA == 5 & A4 == 0 & Closeup), STOCK,
              IF((DALDARA == 6 & A5 == 0 & Closeup), STOCK,
              IF((DALDARA == 7 & A6 == 0 & Closeup), STOCK,
              IF((DALDARA == 8 & A7 == 0 & Closeup), STOCK,
              IF((DALDARA == 9 & A8 == 0 & Closeup), STOCK,
              IF((DALDARA == 10 & A9 == 0 & Closeup), STOCK,
              IF((DALDARA == 11 & A10 == 0 & Closeup), STOCK,
              IF((DALDARA == 12 & A11 == 0 & Closeup), STOCK,
              IF((DALDARA == 13 & A12 == 0 & Closeup), STOCK,
              IF((DALDARA == 14 & A13 == 0 & Closeup), STOCK,
              IF((DALDARA == 15 & A14 == 0 & Closeup), STOCK,
              IF((DALDARA == 16 & A15 == 0 & Closeup), STOCK,
              IF((DALDARA == 17 & A16 == 0 & Closeup), STOCK,
              IF((DALDARA == 18 & A17 == 0 & Closeup), STOCK,
              IF((DALDARA == 19 & A18 == 0 & Closeup), STOCK,
              IF((DALDARA == 20 & A19 == 0 & Closeup), STOCK,
              IF((DALDARA == 21 & A20 == 0 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            // Up-closing bars get a white brush and down-closing bars a brush in the line colour,
            // so AA1 and AA2 share the dark red line and differ only in fill. Every later pair
            // follows the same pattern.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same selection as AA1 for bars that closed down. AA1 to AA4 split each bar by signal
            // (bearish/bullish) and by close direction, so for DALDARA 1 to 21 exactly one of the four
            // carries the bar once all inputs have values.
            FormulaData AA2 = IF(
              (DALDARA == 1 & (total < REF(total, 1)) & CloseDn), STOCK,
              IF((DALDARA == 2 & A1 == 0 & CloseDn), STOCK,
              IF((DALDARA == 3 & A2 == 0 & CloseDn), STOCK,
              IF((DALDARA == 4 & A3 == 0 & CloseDn), STOCK,
              IF((DALDARA == 5 & A4 == 0 & CloseDn), STOCK,
              IF((DALDARA == 6 & A5 == 0 & CloseDn), STOCK,
              IF((DALDARA == 7 & A6 == 0 & CloseDn), STOCK,
              IF((DALDARA == 8 & A7 == 0 & CloseDn), STOCK,
              IF((DALDARA == 9 & A8 == 0 & CloseDn), STOCK,
              IF((DALDARA == 10 & A9 == 0 & CloseDn), STOCK,
              IF((DALDARA == 11 & A10 == 0 & CloseDn), STOCK,
              IF((DALDARA == 12 & A11 == 0 & CloseDn), STOCK,
              IF((DALDARA == 13 & A12 == 0 & CloseDn), STOCK,
              IF((DALDARA == 14 & A13 == 0 & CloseDn), STOCK,
              IF((DALDARA == 15 & A14 == 0 & CloseDn), STOCK,
              IF((DALDARA == 16 & A15 == 0 & CloseDn), STOCK,
              IF((DALDARA == 17 & A16 == 0 & CloseDn), STOCK,
              IF((DALDARA == 18 & A17 == 0 & CloseDn), STOCK,
              IF((DALDARA == 19 & A18 == 0 & CloseDn), STOCK,
              IF((DALDARA == 20 & A19 == 0 & CloseDn), STOCK,
              IF((DALDARA == 21 & A20 == 0 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The bullish side for DALDARA 1 uses >=, so an unchanged total paints the bar blue, not
            // dark red.
            FormulaData AA3 = IF(
              (DALDARA == 1 & (total >= REF(total, 1)) & Closeup), STOCK,
              IF((DALDARA == 2 & A1 == 1 & Closeup), STOCK,
              IF((DALDARA == 3 & A2 == 1 & Closeup), STOCK,
              IF((DALDARA == 4 & A3 == 1 & Closeup), STOCK,
              IF((DALDARA == 5 & A4 == 1 & Closeup), STOCK,
              IF((DALDARA == 6 & A5 == 1 & Closeup), STOCK,
              IF((DALDARA == 7 & A6 == 1 & Closeup), STOCK,
              IF((DALDARA == 8 & A7 == 1 & Closeup), STOCK,
              IF((DALDARA == 9 & A8 == 1 & Closeup), STOCK,
              IF((DALDARA == 10 & A9 == 1 & Closeup), STOCK,
              IF((DALDARA == 11 & A10 == 1 & Closeup), STOCK,
              IF((DALDARA == 12 & A11 == 1 & Closeup), STOCK,
              IF((DALDARA == 13 & A12 == 1 & Closeup), STOCK,
              IF((DALDARA == 14 & A13 == 1 & Closeup), STOCK,
              IF((DALDARA == 15 & A14 == 1 & Closeup), STOCK,
              IF((DALDARA == 16 & A15 == 1 & Closeup), STOCK,
              IF((DALDARA == 17 & A16 == 1 & Closeup), STOCK,
              IF((DALDARA == 18 & A17 == 1 & Closeup), STOCK,
              IF((DALDARA == 19 & A18 == 1 & Closeup), STOCK,
              IF((DALDARA == 20 & A19 == 1 & Closeup), STOCK,
              IF((DALDARA == 21 & A20 == 1 & Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Bullish signal on a down-closing bar; with AA1 to AA3 this completes the four-way
            // split for DALDARA 1 to 21.
            FormulaData AA4 = IF(
              (DALDARA == 1 & (total >= REF(total, 1)) & CloseDn), STOCK,
              IF((DALDARA == 2 & A1 == 1 & CloseDn), STOCK,
              IF((DALDARA == 3 & A2 == 1 & CloseDn), STOCK,
              IF((DALDARA == 4 & A3 == 1 & CloseDn), STOCK,
              IF((DALDARA == 5 & A4 == 1 & CloseDn), STOCK,
              IF((DALDARA == 6 & A5 == 1 & CloseDn), STOCK,
              IF((DALDARA == 7 & A6 == 1 & CloseDn), STOCK,
              IF((DALDARA == 8 & A7 == 1 & CloseDn), STOCK,
              IF((DALDARA == 9 & A8 == 1 & CloseDn), STOCK,
              IF((DALDARA == 10 & A9 == 1 & CloseDn), STOCK,
              IF((DALDARA == 11 & A10 == 1 & CloseDn), STOCK,
              IF((DALDARA == 12 & A11 == 1 & CloseDn), STOCK,
              IF((DALDARA == 13 & A12 == 1 & CloseDn), STOCK,
              IF((DALDARA == 14 & A13 == 1 & CloseDn), STOCK,
              IF((DALDARA == 15 & A14 == 1 & CloseDn), STOCK,
              IF((DALDARA == 16 & A15 == 1 & CloseDn), STOCK,
              IF((DALDARA == 17 & A16 == 1 & CloseDn), STOCK,
              IF((DALDARA == 18 & A17 == 1 & CloseDn), STOCK,
              IF((DALDARA == 19 & A18 == 1 & CloseDn), STOCK,
              IF((DALDARA == 20 & A19 == 1 & CloseDn), STOCK,
              IF((DALDARA == 21 & A20 == 1 & CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 22 colours by the close's position against the two price dots. The tests are <
            // PLmn, >= PLmx and strictly between, so a close exactly equal to PLmn while below
            // PLmx matches none of AA5 to AA10.
            FormulaData AA5 = IF((DALDARA == 22 & CLOSE < PLmn & Closeup), STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF(
              (DALDARA == 22 & CLOSE < PLmn & CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF(
              (DALDARA == 22 & CLOSE >= PLmx & Closeup), STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(
              (DALDARA == 22 & CLOSE >= PLmx & CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF(
              (DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & Closeup), STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF(
              (DALDARA == 22 & CLOSE > PLmn & CLOSE < PLmx & CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 follows the same three-zone rule against the lower and upper of Tenkan and
            // Kijun, with the same equality case at MnTK.
            FormulaData AA11 = IF(
              (DALDARA == 23 & CLOSE < MnTK & Closeup), STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(
              (DALDARA == 23 & CLOSE < MnTK & CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF(
              (DALDARA == 23 & CLOSE >= MxTK & Closeup), STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF(
              (DALDARA == 23 & CLOSE >= MxTK & CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF(
              (DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & Closeup), STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF(
              (DALDARA == 23 & CLOSE > MnTK & CLOSE < MxTK & CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Labels of all sixteen colour series are switched off, like those of the band and
            // Ichimoku lines.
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
            // MID, Base, TR, BOP, total and the A flags shape these series but are not returned
            // themselves.
            return new FormulaPackage(UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, PF1, PF2, PF3, PF4, PF5, PF6, DD, DD1, WD, Dpd, dpu, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16);
        }

        public override string LongName { get { return "Clouds"; } }

        public override string Description { get { return ""; } }


    }
}
