/*
 * Builds a chart overlay from one bar series: a Bollinger-style band around a lagged typical-price
 * average, an Ichimoku set of lines with shaded zones, two short price lines, and coloured dots on
 * bars picked by the DALDARA setting. The constructor registers the settings. Run then sets the
 * data provider and derives each series from HIGH, LOW, CLOSE and STOCK through the base class
 * functions. It names and styles each series, hides its value text and returns the drawable ones
 * in one package. Each dot series holds NaN on bars where it should not draw, so the DALDARA value
 * decides which of the sixteen dot series can show anything.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Matrix_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, BBN, P1, P2 and DALDARA as its
        /// settings; each shares its name, upper-cased, with a parameter added in the constructor.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double BBN;
        public double P1;
        public double P2;
        public double DALDARA;
        public double TYPE;
        public double LENGTH;

        /// <summary>
        /// Each AddParam call gives a name, then values that read as default, lower and upper
        /// bound, an empty string and a type. Run's arithmetic follows from these defaults: Tenkan
        /// 9 and Kijun 26 make the Senkou B window 52 bars.
        /// </summary>
        public DALDARA_HK_Matrix_IC_BB60_PL_Dots()
        {
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("KijunPeriod", "26", "0", "200", "", FormulaParamType.INTEGER);
            // Chikou_Plt works as a switch: Run builds the Chikou line from CLOSE only when it is
            // non-zero, and leaves it NaN otherwise.
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INTEGER);

            // BBN is the window of both the band average and its deviation; P1 and P2 set the
            // inner and outer band widths in deviations.
            AddParam("BBN", "60", "20", "100", "", FormulaParamType.INTEGER);
            AddParam("P1", "1", ".8", "2", "", FormulaParamType.INTEGER);
            AddParam("P2", "2", "1.8", "3", "", FormulaParamType.INTEGER);
            // DALDARA 1 to 10 pick a smoothing length, 11 picks the price-line zones and 12 the
            // Tenkan/Kijun zones; 0 draws no dots.
            AddParam("DALDARA", "2", "0", "12", "", FormulaParamType.INTEGER);
            AddParam("Type", "1", "1", "2", "", FormulaParamType.INTEGER);
            AddParam("Length", "150", "100", "200", "", FormulaParamType.INTEGER);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every series below is derived from the
            // bars of DP.
            this.DataProvider = DP;

            // Bollinger Bands Section Starts
            var MID = REF((MA(((HIGH + LOW) + CLOSE) / (FormulaData)(3.0), BBN)), 1);
            // MID is the BBN-bar average of typical price (high+low+close)/3, read one bar back
            // through REF(...,1), so the current bar's own prices do not move the band centre.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            // The bands add and subtract STDP, the population deviation of CLOSE over BBN bars,
            // which is not lagged like MID. With a MID of 100, a deviation of 3 and the defaults
            // P1 1 and P2 2, HL is 103, LL 97, HL2 106 and LL2 94.
            var HL = MID + (FormulaData)(P1) * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = MID - (FormulaData)(P1) * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = MID + (FormulaData)(P2) * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = MID - (FormulaData)(P2) * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            // Bollinger Bands Section Ends

            //Ichimoku Cloud Section Starts
            var Tenkan = (HHV(HIGH, TENKANPERIOD) + LLV(LOW, TENKANPERIOD)) / (FormulaData)(2.0);
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods; a 9-bar high of 110 and low of 100 give a Tenkan of 105.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(HIGH, KIJUNPERIOD) + LLV(LOW, KIJUNPERIOD)) / (FormulaData)(2.0);
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // Chikou shifts CLOSE by minus KijunPeriod, the opposite direction to the one-bar REF
            // used for MID, so each bar shows the close from KijunPeriod bars the other way.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(CLOSE, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of the Tenkan/Kijun pair; the RB and RR fills
            // and the DALDARA 12 dots measure against them.
            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            var BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            // Senkou A averages Tenkan and Kijun, and REF by KijunPeriod shows on each bar the
            // value computed KijunPeriod bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / (FormulaData)(2.0), KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // Senkou B takes the midpoint over twice KijunPeriod, 52 bars at the default 26, with
            // the same KijunPeriod shift as Senkou A.
            var SenkouB = REF((HHV(HIGH, 2 * KIJUNPERIOD) + LLV(LOW, 2 * KIJUNPERIOD)) / (FormulaData)(2.0), KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            // MnSAB and MxSAB are the bottom and top of the cloud between the two spans, whichever
            // span is higher.
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = (SenkouA >= SenkouB);
            BLSAB.Name = "BLSAB";
            var BRSAB = (SenkouA < SenkouB);
            BRSAB.Name = "BRSAB";
            // RB shades from the cloud top up to the lower of Tenkan and Kijun on bars where both
            // lines sit above the whole cloud; RR mirrors this below the cloud. Each FILLRGN fills
            // between its two series only on bars where its condition holds.
            var RB = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            RB.SetAttrs("Brush#307FFF00");
            var RR = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            RR.SetAttrs("Brush#30F4A460");
            // R2 and R3 shade the cloud when Senkou A is above or below Senkou B, and R4 and R5
            // shade between Tenkan and Kijun the same way. A bar where a pair is equal meets
            // neither condition and stays unfilled.
            var R2 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            R2.SetAttrs("Brush#300000FF");
            var R3 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            R3.SetAttrs("Brush#30FF0000");
            var R4 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            R4.SetAttrs("Brush#3500FFFF");
            var R5 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            R5.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Price Lines Section Starts
            var DD = REF((MA((HIGH + LOW + CLOSE) / (FormulaData)(3.0), 3)), 1);
            // DD is the 3-bar typical-price average read one bar back, and DD1 is DD one bar
            // further back, so the pair traces a short price line and its one-bar lag.
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same lagged typical-price average over 15 bars.
            var WD = REF((MA((HIGH + LOW + CLOSE) / (FormulaData)(3.0), 15)), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the DD/DD1 band that the DALDARA 11 dots compare CLOSE against.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // RR1 fills the gap on bars where DD is above DD1, and R16 on bars where it is below.
            var RR1 = FILLRGN(DD > DD1, DD, DD1);
            RR1.SetAttrs("Brush#5000FF00");
            var R16 = FILLRGN(DD < DD1, DD, DD1);
            R16.SetAttrs("Brush#80008000");
            
            //Advance Protection Chart - 1 Starts
            var YS1 = (HIGH + LOW + CLOSE * (FormulaData)(2.0)) / (FormulaData)(4.0);
            // YS1 counts the close twice: a high of 12, a low of 8 and a close of 10 give
            // (12+8+20)/4 = 10.
            YS1.Name = "ys1";
            var RK3 = EMA(YS1, 5);
            RK3.Name = "rk3";
            var RK4 = STD(YS1, 5);
            RK4.Name = "rk4";
            // Scales the distance of YS1 from its 5-bar EMA by its 5-bar deviation, times 200. On
            // a bar where the last five YS1 values are all equal RK4 is zero, and the score is
            // taken as 0.
            var RK5 = IF(RK4 <= 0, 0, ((YS1 - RK3) * (FormulaData)(200.0)) / RK4);
            RK5.Name = "rk5";
            // RK6, UP and DOWN smooth the score with three chained 5-bar EMAs, so DOWN is the EMA
            // of UP, and UP < DOWN marks UP sitting below its own 5-bar average.
            var RK6 = EMA(RK5, 5);
            RK6.Name = "rk6";
            var UP = EMA(RK6, 5);
            UP.Name = "up";
            var DOWN = EMA(UP, 5);
            DOWN.Name = "down";

            // The blocks suffixed a to i repeat the same chain with lengths 10 to 50 in steps of
            // 5. That gives ten chains in all, picked by DALDARA 1 to 10; DALDARA 2 picks this
            // 10-bar chain.
            var RK3a = EMA(YS1, 10);
            RK3a.Name = "rk3a";
            var RK4a = STD(YS1, 10);
            RK4a.Name = "rk4a";
            var RK5a = IF(RK4a <= 0, 0, ((YS1 - RK3a) * (FormulaData)(200.0)) / RK4a);
            RK5a.Name = "rk5a";
            var RK6a = EMA(RK5a, 10);
            RK6a.Name = "rk6a";
            var UPa = EMA(RK6a, 10);
            UPa.Name = "upa";
            var DOWNa = EMA(UPa, 10);
            DOWNa.Name = "downa";

            var RK3b = EMA(YS1, 15);
            RK3b.Name = "rk3b";
            var RK4b = STD(YS1, 15);
            RK4b.Name = "rk4b";
            var RK5b = IF(RK4b <= 0, 0, ((YS1 - RK3b) * (FormulaData)(200.0)) / RK4b);
            RK5b.Name = "rk5b";
            var RK6b = EMA(RK5b, 15);
            RK6b.Name = "rk6b";
            var UPb = EMA(RK6b, 15);
            UPb.Name = "upb";
            var DOWNb = EMA(UPb, 15);
            DOWNb.Name = "downb";

            var RK3c = EMA(YS1, 20);
            RK3c.Name = "rk3c";
            var RK4c = STD(YS1, 20);
            RK4c.Name = "rk4c";
            var RK5c = IF(RK4c <= 0, 0, ((YS1 - RK3c) * (FormulaData)(200.0)) / RK4c);
            RK5c.Name = "rk5c";
            var RK6c = EMA(RK5c, 20);
            RK6c.Name = "rk6c";
            var UPc = EMA(RK6c, 20);
            UPc.Name = "upc";
            var DOWNc = EMA(UPc, 20);
            DOWNc.Name = "downc";

            var RK3d = EMA(YS1, 25);
            RK3d.Name = "rk3d";
            var RK4d = STD(YS1, 25);
            RK4d.Name = "rk4d";
            var RK5d = IF(RK4d <= 0, 0, ((YS1 - RK3d) * (FormulaData)(200.0)) / RK4d);
            RK5d.Name = "rk5d";
            var RK6d = EMA(RK5d, 25);
            RK6d.Name = "rk6d";
            var UPd = EMA(RK6d, 25);
            UPd.Name = "upd";
            var DOWNd = EMA(UPd, 25);
            DOWNd.Name = "downd";

            var RK3e = EMA(YS1, 30);
            RK3e.Name = "rk3e";
            var RK4e = STD(YS1, 30);
            RK4e.Name = "rk4e";
            var RK5e = IF(RK4e <= 0, 0, ((YS1 - RK3e) * (FormulaData)(200.0)) / RK4e);
            RK5e.Name = "rk5e";
            var RK6e = EMA(RK5e, 30);
            RK6e.Name = "rk6e";
            var UPe = EMA(RK6e, 30);
            UPe.Name = "upe";
            var DOWNe = EMA(UPe, 30);
            DOWNe.Name = "downe";

            var RK3f = EMA(YS1, 35);
            RK3f.Name = "rk3f";
            var RK4f = STD(YS1, 35);
            RK4f.Name = "rk4f";
            var RK5f = IF(RK4f <= 0, 0, ((YS1 - RK3f) * (FormulaData)(200.0)) / RK4f);
            RK5f.Name = "rk5f";
            var RK6f = EMA(RK5f, 35);
            RK6f.Name = "rk6f";
            var UPf = EMA(RK6f, 35);
            UPf.Name = "upf";
            var DOWNf = EMA(UPf, 35);
            DOWNf.Name = "downf";

            var RK3g = EMA(YS1, 40);
            RK3g.Name = "rk3g";
            var RK4g = STD(YS1, 40);
            RK4g.Name = "rk4g";
            var RK5g = IF(RK4g <= 0, 0, ((YS1 - RK3g) * (FormulaData)(200.0)) / RK4g);
            RK5g.Name = "rk5g";
            var RK6g = EMA(RK5g, 40);
            RK6g.Name = "rk6g";
            var UPg = EMA(RK6g, 40);
            UPg.Name = "upg";
            var DOWNg = EMA(UPg, 40);
            DOWNg.Name = "downg";

            var RK3h = EMA(YS1, 45);
            RK3h.Name = "rk3h";
            var RK4h = STD(YS1, 45);
            RK4h.Name = "rk4h";
            var RK5h = IF(RK4h <= 0, 0, ((YS1 - RK3h) * (FormulaData)(200.0)) / RK4h);
            RK5h.Name = "rk5h";
            var RK6h = EMA(RK5h, 45);
            RK6h.Name = "rk6h";
            var UPh = EMA(RK6h, 45);
            UPh.Name = "uph";
            var DOWNh = EMA(UPh, 45);
            DOWNh.Name = "downh";

            var RK3i = EMA(YS1, 50);
            RK3i.Name = "rk3i";
            var RK4i = STD(YS1, 50);
            RK4i.Name = "rk4i";
            var RK5i = IF(RK4i <= 0, 0, ((YS1 - RK3i) * (FormulaData)(200.0)) / RK4i);
            RK5i.Name = "rk5i";
            var RK6i = EMA(RK5i, 50);
            RK6i.Name = "rk6i";
            var UPi = EMA(RK6i, 50);
            UPi.Name = "upi";
            var DOWNi = EMA(UPi, 50);
            DOWNi.Name = "downi";

            // Closeup and CloseDn split each bar by its close against the previous close. An
            // unchanged close counts as up, so exactly one of them holds on any bar with a known
            // previous close.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            //Dots withe&Red
            var AA1 = IF((DALDARA == 1) & (UP < DOWN) & Closeup, STOCK, IF((DALDARA == 2) & (UPa < DOWNa) & Closeup, STOCK, IF((DALDARA == 3) & (UPb < DOWNb) & Closeup, STOCK, IF((DALDARA == 4) & (UPc < DOWNc) & Closeup, STOCK, IF((DALDARA == 5) & (UPd < DOWNd) & Closeup, STOCK, IF((DALDARA == 6) & (UPe < DOWNe) & Closeup, STOCK, IF((DALDARA == 7) & (UPf < DOWNf) & Closeup, STOCK, IF((DALDARA == 8) & (UPg < DOWNg) & Closeup, STOCK, IF((DALDARA == 9) & (UPh < DOWNh) & Closeup, STOCK, IF((DALDARA == 10) & (UPi < DOWNi) & Closeup, STOCK, Double.NaN))))))))));
            // AA1 to AA4 are the dots for DALDARA 1 to 10. Each nested IF tests the chosen chain
            // and returns STOCK on matching bars or NaN elsewhere. Only the branch whose DALDARA
            // value matches can be true, so the order of the nesting does not change the result.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 uses the same chain test as AA1 on down-close bars, so on a bar where the chosen
            // UP is below its DOWN exactly one of the pair draws.
            var AA2 = IF((DALDARA == 1) & (UP < DOWN) & CloseDn, STOCK, IF((DALDARA == 2) & (UPa < DOWNa) & CloseDn, STOCK, IF((DALDARA == 3) & (UPb < DOWNb) & CloseDn, STOCK, IF((DALDARA == 4) & (UPc < DOWNc) & CloseDn, STOCK, IF((DALDARA == 5) & (UPd < DOWNd) & CloseDn, STOCK, IF((DALDARA == 6) & (UPe < DOWNe) & CloseDn, STOCK, IF((DALDARA == 7) & (UPf < DOWNf) & CloseDn, STOCK, IF((DALDARA == 8) & (UPg < DOWNg) & CloseDn, STOCK, IF((DALDARA == 9) & (UPh < DOWNh) & CloseDn, STOCK, IF((DALDARA == 10) & (UPi < DOWNi) & CloseDn, STOCK, Double.NaN))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // AA3 and AA4 take the opposite test, UP >= DOWN. So for a DALDARA of 1 to 10, each
            // bar whose compared values are all known gets exactly one of the four dots; for 0, 11
            // or 12 all four stay NaN.
            var AA3 = IF((DALDARA == 1) & (UP >= DOWN) & Closeup, STOCK, IF((DALDARA == 2) & (UPa >= DOWNa) & Closeup, STOCK, IF((DALDARA == 3) & (UPb >= DOWNb) & Closeup, STOCK, IF((DALDARA == 4) & (UPc >= DOWNc) & Closeup, STOCK, IF((DALDARA == 5) & (UPd >= DOWNd) & Closeup, STOCK, IF((DALDARA == 6) & (UPe >= DOWNe) & Closeup, STOCK, IF((DALDARA == 7) & (UPf >= DOWNf) & Closeup, STOCK, IF((DALDARA == 8) & (UPg >= DOWNg) & Closeup, STOCK, IF((DALDARA == 9) & (UPh >= DOWNh) & Closeup, STOCK, IF((DALDARA == 10) & (UPi >= DOWNi) & Closeup, STOCK, Double.NaN))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA4 = IF((DALDARA == 1) & (UP >= DOWN) & CloseDn, STOCK, IF((DALDARA == 2) & (UPa >= DOWNa) & CloseDn, STOCK, IF((DALDARA == 3) & (UPb >= DOWNb) & CloseDn, STOCK, IF((DALDARA == 4) & (UPc >= DOWNc) & CloseDn, STOCK, IF((DALDARA == 5) & (UPd >= DOWNd) & CloseDn, STOCK, IF((DALDARA == 6) & (UPe >= DOWNe) & CloseDn, STOCK, IF((DALDARA == 7) & (UPf >= DOWNf) & CloseDn, STOCK, IF((DALDARA == 8) & (UPg >= DOWNg) & CloseDn, STOCK, IF((DALDARA == 9) & (UPh >= DOWNh) & CloseDn, STOCK, IF((DALDARA == 10) & (UPi >= DOWNi) & CloseDn, STOCK, Double.NaN))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            //Dots withe&Red--up/Dn by YS1
            var AA5 = IF((DALDARA == 11) & (CLOSE < PLmn) & Closeup, STOCK, Double.NaN);
            // AA5 to AA10 split the close into three zones against PLmn and PLmx: below PLmn, at
            // or above PLmx, and the gap between, each paired as up-close and down-close. With DD
            // 101 and DD1 99, a close of 100 falls in the middle zone and gets AA9 or AA10.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA6 = IF((DALDARA == 11) & (CLOSE < PLmn) & CloseDn, STOCK, Double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA7 = IF((DALDARA == 11) & (CLOSE >= PLmx) & Closeup, STOCK, Double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF((DALDARA == 11) & (CLOSE >= PLmx) & CloseDn, STOCK, Double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = IF((DALDARA == 11) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, Double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF((DALDARA == 11) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, Double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            //dots with /IchimokuCloud
            var AA11 = IF((DALDARA == 12) & (CLOSE < MnTK & Closeup), STOCK, Double.NaN);
            // AA11 to AA16 make the same three-zone split for DALDARA 12 against MnTK and MxTK.
            // When Tenkan equals Kijun the middle zone is empty, and a close equal to both counts
            // as above.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA12 = IF((DALDARA == 12) & (CLOSE < MnTK & CloseDn), STOCK, Double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA13 = IF((DALDARA == 12) & (CLOSE >= MxTK & Closeup), STOCK, Double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF((DALDARA == 12) & (CLOSE >= MxTK & CloseDn), STOCK, Double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF((DALDARA == 12) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, Double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF((DALDARA == 12) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, Double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Advance Protection Chart - 1 Ends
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
            // Only the series listed here are returned, in this order; the smoothing chains,
            // flags, zone bounds and MnTK/MxTK stay internal to Run.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                RB, RR, R2, R3, R4, R5,
                DD, DD1, WD,
                RR1, R16,
                AA1, AA2, AA3, AA4,
                AA5, AA6, AA7, AA8, AA9, AA10,
                AA11, AA12, AA13, AA14, AA15, AA16
                }, "");
        }

        /// <summary>
        /// LongName and Description return fixed strings and read no state.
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
                return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
            }
        }
    }
}
