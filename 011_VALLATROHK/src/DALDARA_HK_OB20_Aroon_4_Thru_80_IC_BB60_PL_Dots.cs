/*
 * Builds the chart series for one price feed from its high, low and close. It draws four bands
 * around a lagged typical-price average, Tenkan, Kijun, Chikou and two Senkou lines with six
 * shaded fills, and short and medium lagged averages with two fills. Twenty Aroon up-versus-down
 * votes are summed into a 0–100 score. Sixteen bar-colouring series then repaint the bars, and
 * only those matching the DALDARA setting draw anything. Run works in one pass: each series is
 * built from earlier ones and all the drawn ones are returned together at the end.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart overlay with volatility bands, a Tenkan/Kijun/Senkou cloud, short and medium average
    /// lines, and bar colouring chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Aroon_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Averaging window for MID and the standard deviation behind all four band lines.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Standard-deviation multiple for the inner band pair HL/LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Standard-deviation multiple for the outer band pair HL2/LL2.
        /// </summary>
        public double P2;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero hides the Chikou line; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Selects the bar-colouring rule: 1 to 23 each pick one rule, and 0 leaves every colouring
        /// series empty.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers seven parameters whose names match, apart from case, the public fields that
        /// Run reads.
        /// </summary>
        public DALDARA_HK_OB20_Aroon_4_Thru_80_IC_BB60_PL_Dots()
        {
            this.AddParam("BBN", "60", "10", "100");
            this.AddParam("P1", "1", ".8", "3");
            this.AddParam("P2", "2", "1.8", "4");
            this.AddParam("TenkanPeriod", "9", "0", "100");
            this.AddParam("KijunPeriod", "26", "0", "100");
            this.AddParam("Chikou_Plt", "0", "0", "1");
            // The allowed span of 0 to 23 covers every value tested by the colouring series in
            // Run.
            this.AddParam("DALDARA", "2", "0", "23");
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built; every price series below is read after this
            // point.
            this.DataProvider = DP;
            // Typical price (H+L+C)/3 averaged over BBN bars, then shifted back one bar, so at bar
            // 100 with BBN 60 the line holds the average of bars 40 to 99 and excludes the current
            // bar.
            var MID = REF(MA((H + L + C) / 3d, BBN), 1d);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // STDP of the close is not shifted, so the width includes the current bar while the
            // centre does not. With MID 100, STDP 2, P1 1 and P2 2, the lines are HL 102, LL 98,
            // HL2 104 and LL2 96.
            var HL = MID + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            this.SETTEXTVISIBLE(MID, false);
            this.SETTEXTVISIBLE(HL, false);
            this.SETTEXTVISIBLE(LL, false);
            this.SETTEXTVISIBLE(HL2, false);
            this.SETTEXTVISIBLE(LL2, false);
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high of
            // 110 and low of 100 gives 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // REF is given the negated Kijun period, the opposite direction from the positive
            // offsets used elsewhere. NaN makes the line draw nothing when CHIKOU_PLT is 0.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // Lower and upper of Tenkan and Kijun on each bar; they bound CLOUDA and CLOUDB and
            // the DALDARA 23 band.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // The Tenkan/Kijun midpoint shifted by KIJUNPERIOD bars, so with 26 the value shown at
            // bar t was computed at bar t-26.
            var SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Midpoint of the high and low over twice the Kijun period (52 bars by default),
            // shifted by the same KIJUNPERIOD as SenkouA.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";
            // Filled only where both Tenkan and Kijun sit above the whole Senkou cloud, shading
            // the gap between them. Example: Tenkan 110, Kijun 108, SenkouA 104 and SenkouB 102
            // give MnTK 108 > MxSAB 104, so 104 to 108 is filled.
            var CLOUDA = FILLRGN(MnTK > MxSAB,
                MnTK,
                MxSAB);
            CLOUDA.SetAttrs("Brush#307FFF00");
            // The mirror of CLOUDA: filled where both Tenkan and Kijun sit below the whole cloud.
            var CLOUDB = FILLRGN(MxTK < MnSAB,
                MxTK,
                MnSAB);
            CLOUDB.SetAttrs("Brush#30F4A460");
            // CLOUDC and CLOUDD shade the Senkou cloud by which line is higher; where the two are
            // equal neither fill draws.
            var CLOUDC = FILLRGN(SenkouA > SenkouB,
                SenkouA,
                SenkouB);
            CLOUDC.SetAttrs("Brush#300000FF");
            var CLOUDD = FILLRGN(SenkouB > SenkouA,
                SenkouA,
                SenkouB);
            CLOUDD.SetAttrs("Brush#30FF0000");
            // CLOUDE and CLOUDF shade between Tenkan and Kijun by which is higher, with no fill on
            // ties.
            var CLOUDE = FILLRGN(Tenkan > Kijun,
                Tenkan,
                Kijun);
            CLOUDE.SetAttrs("Brush#3500FFFF");
            var CLOUDF = FILLRGN(Kijun > Tenkan,
                Tenkan,
                Kijun);
            CLOUDF.SetAttrs("Brush#30FF00FF");
            this.SETTEXTVISIBLE(Tenkan, false);
            this.SETTEXTVISIBLE(Kijun, false);
            this.SETTEXTVISIBLE(Chikou, false);
            this.SETTEXTVISIBLE(SenkouA, false);
            this.SETTEXTVISIBLE(SenkouB, false);
            // Three-bar typical-price average shifted back one bar, so it covers bars t-3 to t-1.
            var DD = REF(MA((H + L + C) / 3d, 3d), 1d);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // DD one bar further back, covering bars t-4 to t-2; DD and DD1 form the band used by
            // DALDARA 22.
            var DD1 = REF(DD, 1d);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar typical-price average, shifted back one bar like MID and DD.
            var WD = REF(MA((H + L + C) / 3d, 15d), 1d);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD and DD1 per bar. With DD 101 and DD1 100, PLmx is 101 and PLmn
            // is 100.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            this.SETTEXTVISIBLE(DD, false);
            this.SETTEXTVISIBLE(DD1, false);
            this.SETTEXTVISIBLE(WD, false);
            // Shaded in one colour where DD rises above DD1 and in the other where it falls below;
            // equal values get no fill.
            var CLOUDG = FILLRGN(DD > DD1,
                DD,
                DD1);
            CLOUDG.SetAttrs("Brush#5000FF00");
            var CLOUDH = FILLRGN(DD < DD1,
                DD,
                DD1);
            CLOUDH.SetAttrs("Brush#80008000");
            // Vote is 1 when Aroon(4) UP is at least DOWN, ties included, else 0. The outputs are
            // read by formula name and line name through FML.
            var A1 = IF(this.FML("Aroon(4)[UP]") - this.FML("Aroon(4)[DOWN]") >= 0d, 1d, 0d);
            A1.Name = "A1";
            // The remaining votes repeat the A1 rule at periods 8 through 80 in steps of 4, twenty
            // periods in all.
            var A2 = IF(this.FML("Aroon(8)[UP]") - this.FML("Aroon(8)[DOWN]") >= 0d, 1d, 0d);
            A2.Name = "A2";
            var A3 = IF(this.FML("Aroon(12)[UP]") - this.FML("Aroon(12)[DOWN]") >= 0d, 1d, 0d);
            A3.Name = "A3";
            var A4 = IF(this.FML("Aroon(16)[UP]") - this.FML("Aroon(16)[DOWN]") >= 0d, 1d, 0d);
            A4.Name = "A4";
            var A5 = IF(this.FML("Aroon(20)[UP]") - this.FML("Aroon(20)[DOWN]") >= 0d, 1d, 0d);
            A5.Name = "A5";
            var A6 = IF(this.FML("Aroon(24)[UP]") - this.FML("Aroon(24)[DOWN]") >= 0d, 1d, 0d);
            A6.Name = "A6";
            var A7 = IF(this.FML("Aroon(28)[UP]") - this.FML("Aroon(28)[DOWN]") >= 0d, 1d, 0d);
            A7.Name = "A7";
            var A8 = IF(this.FML("Aroon(32)[UP]") - this.FML("Aroon(32)[DOWN]") >= 0d, 1d, 0d);
            A8.Name = "A8";
            var A9 = IF(this.FML("Aroon(36)[UP]") - this.FML("Aroon(36)[DOWN]") >= 0d, 1d, 0d);
            A9.Name = "A9";
            var A10 = IF(this.FML("Aroon(40)[UP]") - this.FML("Aroon(40)[DOWN]") >= 0d, 1d, 0d);
            A10.Name = "A10";
            var A11 = IF(this.FML("Aroon(44)[UP]") - this.FML("Aroon(44)[DOWN]") >= 0d, 1d, 0d);
            A11.Name = "A11";
            var A12 = IF(this.FML("Aroon(48)[UP]") - this.FML("Aroon(48)[DOWN]") >= 0d, 1d, 0d);
            A12.Name = "A12";
            var A13 = IF(this.FML("Aroon(52)[UP]") - this.FML("Aroon(52)[DOWN]") >= 0d, 1d, 0d);
            A13.Name = "A13";
            var A14 = IF(this.FML("Aroon(56)[UP]") - this.FML("Aroon(56)[DOWN]") >= 0d, 1d, 0d);
            A14.Name = "A14";
            var A15 = IF(this.FML("Aroon(60)[UP]") - this.FML("Aroon(60)[DOWN]") >= 0d, 1d, 0d);
            A15.Name = "A15";
            var A16 = IF(this.FML("Aroon(64)[UP]") - this.FML("Aroon(64)[DOWN]") >= 0d, 1d, 0d);
            A16.Name = "A16";
            var A17 = IF(this.FML("Aroon(68)[UP]") - this.FML("Aroon(68)[DOWN]") >= 0d, 1d, 0d);
            A17.Name = "A17";
            var A18 = IF(this.FML("Aroon(72)[UP]") - this.FML("Aroon(72)[DOWN]") >= 0d, 1d, 0d);
            A18.Name = "A18";
            var A19 = IF(this.FML("Aroon(76)[UP]") - this.FML("Aroon(76)[DOWN]") >= 0d, 1d, 0d);
            A19.Name = "A19";
            var A20 = IF(this.FML("Aroon(80)[UP]") - this.FML("Aroon(80)[DOWN]") >= 0d, 1d, 0d);
            A20.Name = "A20";
            // Each vote is worth 5, so Total runs from 0 to 100; 13 rising votes give 65.
            var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5d;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 5d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            var BSL = IF(Total > REF(Total, 1d), 1, IF(Total < REF(Total, 1d), -1, 0));
            BSL.Name = "BSL";
            // Closeup includes equal closes and CloseDn is strictly lower, so a bar with a prior
            // close is in exactly one of the two.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // DALDARA picks one colouring rule. DALDARA 1 compares Total with the prior bar. DALDARA 2 to 21
            // use a single vote, one step behind: DALDARA n reads A(n-1), so DALDARA 2 uses the 4-bar vote
            // and DALDARA 21 uses the 80-bar vote. DALDARA 22 and 23 are handled by the AA5 to AA16
            // series. This series takes the vote-0 or falling-Total case on up-closes. Bars not
            // chosen get NaN, so that series draws nothing there.
            var WYA1UP = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            // Colouring series return STOCK, the bar itself, where they are chosen. The chart
            // labels them by these names, AA1 to AA16, not by the variable names.
            WYA1UP.Name = "AA1";
            // Pairs share an outline colour; the up-close member uses a white brush and the
            // down-close member a brush of the outline colour.
            WYA1UP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // For DALDARA 1 to 21, AA1 and AA2 take the dark-red cases and AA3 and AA4 the blue
            // ones. Since a vote is 0 or 1 and a bar closes up or down, each bar lands in exactly
            // one of the four.
            var WYA2UP = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            WYA2UP.Name = "AA2";
            WYA2UP.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // For DALDARA 1, ties in Total count as non-falling and go blue. With Total 60 on both
            // bars and an up close, the bar appears in AA3.
            var WYV1UP = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
            WYV1UP.Name = "AA3";
            WYV1UP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var WYV2UP = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
            WYV2UP.Name = "AA4";
            WYV2UP.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Under DALDARA 22, bars are coloured by where the close sits against the DD/DD1 band:
            // below PLmn, at or above PLmx, or inside (or on PLmn).
            var WYPLUP = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            WYPLUP.Name = "AA5";
            WYPLUP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var WYPLDN = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            WYPLDN.Name = "AA6";
            WYPLDN.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // Closes at or above PLmx are blue. When DD equals DD1, PLmn equals PLmx, the gold
            // range below is empty, and every bar is either red or blue.
            var WYPHUP = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            WYPHUP.Name = "AA7";
            WYPHUP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var WYPHDN = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            WYPHDN.Name = "AA8";
            WYPHDN.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // A close exactly on PLmn, below PLmx, is gold.
            var WYPMUP = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            WYPMUP.Name = "AA9";
            WYPMUP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var WYPMDN = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            WYPMDN.Name = "AA10";
            WYPMDN.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 23 applies the same three-way test against the Tenkan/Kijun band, MnTK to MxTK,
            // not against the Senkou cloud.
            var WYCLUP = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            WYCLUP.Name = "AA11";
            WYCLUP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var WYCLDN = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            WYCLDN.Name = "AA12";
            WYCLDN.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var WYCHUP = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            WYCHUP.Name = "AA13";
            WYCHUP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var WYCHDN = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            WYCHDN.Name = "AA14";
            WYCHDN.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // As with DALDARA 22, a close exactly on MnTK, below MxTK, is gold.
            var WYCMUP = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            WYCMUP.Name = "AA15";
            WYCMUP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var WYCMDN = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            WYCMDN.Name = "AA16";
            WYCMDN.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Text visibility is turned off for all sixteen colouring series, matching the other
            // drawn lines.
            this.SETTEXTVISIBLE(WYA1UP, false);
            this.SETTEXTVISIBLE(WYA2UP, false);
            this.SETTEXTVISIBLE(WYV1UP, false);
            this.SETTEXTVISIBLE(WYV2UP, false);
            this.SETTEXTVISIBLE(WYPLUP, false);
            this.SETTEXTVISIBLE(WYPLDN, false);
            this.SETTEXTVISIBLE(WYPHUP, false);
            this.SETTEXTVISIBLE(WYPHDN, false);
            this.SETTEXTVISIBLE(WYPMUP, false);
            this.SETTEXTVISIBLE(WYPMDN, false);
            this.SETTEXTVISIBLE(WYCLUP, false);
            this.SETTEXTVISIBLE(WYCLDN, false);
            this.SETTEXTVISIBLE(WYCHUP, false);
            this.SETTEXTVISIBLE(WYCHDN, false);
            this.SETTEXTVISIBLE(WYCMUP, false);
            this.SETTEXTVISIBLE(WYCMDN, false);
            // Returns 37 series in this order. Intermediates such as MnTK, PLmx, Total and the A
            // votes feed other series but are not themselves returned.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CLOUDA, CLOUDB, CLOUDC, CLOUDD, CLOUDE, CLOUDF, DD, DD1, WD, CLOUDG, CLOUDH, WYA1UP, WYA2UP, WYV1UP, WYV2UP, WYPLUP, WYPLDN, WYPHUP, WYPHDN, WYPMUP, WYPMDN, WYCLUP, WYCLDN, WYCHUP, WYCHDN, WYCMUP, WYCMDN }, "");
        }

        /// <summary>
        /// Display name used for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
