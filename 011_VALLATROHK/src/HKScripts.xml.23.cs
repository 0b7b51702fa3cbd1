/*
 * Builds a chart overlay from the bars of the data provider: two
 * mean-plus-or-minus-standard-deviation bands over N1 and N2 closes, each cut into zones at 30, 50
 * and 70 percent of its P2 width and shaded, plus a shaded 5- and 9-bar EMA ribbon. Run then
 * derives six up, neutral or down tests from the EMAs, the two band zones, a daily formula joined
 * with a lagged typical-price average, that average's last two values, and Tenkan/Kijun midpoints.
 * DALDARA picks one test, and each bar is drawn in one of six styles set by that test's state and
 * by whether the close rose or fell from the prior bar. Every series is built in one pass inside
 * Run, each from earlier ones, and handed back in one package.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Apart from DataProvider, which Run assigns, no computed series is kept on the instance, so
    /// each call to Run rebuilds every series from the parameter fields and DP.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_Bongo : FormulaBase
    {
        /// <summary>
        /// Lookback for the outer band: the simple average MID and its standard-deviation term both
        /// use N1 bars, so with the default 60 the band reflects the last 60 closes.
        /// </summary>
        public double N1;
        /// <summary>
        /// Lookback for the second band, built the same way around MIDb; only the P2 width is drawn
        /// for it, with no pair based on P.
        /// </summary>
        public double N2;
        /// <summary>
        /// Width multiple for HH and LL only; its range reaches 3 while P2 may be as low as 1.8, so
        /// HH and LL can lie outside HH2 and LL2.
        /// </summary>
        public double P;
        /// <summary>
        /// Width multiple for both HH2/LL2 and HH2b/LL2b, and through them for every zone line from
        /// A3 to A7b.
        /// </summary>
        public double P2;
        /// <summary>
        /// Bar count for the Tenkan midpoint of highest high and lowest low; only system 6 reads
        /// the result.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Bar count for the Kijun midpoint, used the same way as TENKANPERIOD.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Held as a double and compared with ==, so only the whole values 1 to 6 select a system;
        /// a value such as 1.5 matches none and leaves every AA series NaN.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers each input with its name, default, minimum and maximum, all given as strings.
        /// </summary>
        public DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_Bongo()
        {
            this.AddParam("N1", "60", "0", "100", "");
            this.AddParam("N2", "20", "0", "100", "");
            this.AddParam("P", "1", ".8", "3", "");
            this.AddParam("P2", "2", "1.8", "4", "");
            this.AddParam("Tenkanperiod", "9", "0", "100", "");
            this.AddParam("KijunPeriod", "26", "0", "100", "");
            // DALDARA picks the bar colouring system, from 1 to 6; 0 is within range and turns bar
            // colouring off.
            this.AddParam("DALDARA", "1", "0", "6", "");
        } 

        /// <summary>
        /// Builds the series in dependency order: bands and zones first, then the EMA ribbon, then
        /// the six state tests, and last the 36 coloured-bar series that read those states; each
        /// IF, MA or comparison works bar by bar over whole series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Done first, so every series below is built after DP is in place.
            this.DataProvider = DP;
            var MID = MA(this.CLOSE,  N1);
            MID.Name = "MID";
            // With MID 100, a deviation term of 2 and the defaults P 1 and P2 2, HH is 102, LL 98,
            // HH2 104 and LL2 96.
            var HH = MID + P * STDP(this.CLOSE,  N1);
            HH.Name = "HH";
            HH.SetAttrs("width3,colorBlack");
            var LL = MID - P * STDP(this.CLOSE,  N1);
            LL.Name = "LL";
            LL.SetAttrs("width3,colorBlack");
            var HH2 = MID + P2 * STDP(this.CLOSE,  N1);
            HH2.Name = "HH2";
            HH2.SetAttrs("width3,colorBlack");
            var LL2 = MID - P2 * STDP(this.CLOSE,  N1);
            LL2.Name = "LL2";
            LL2.SetAttrs("width3,colorBlack");
            var MIDb = MA(this.CLOSE,  N2);
            MIDb.Name = "MIDb";
            var HH2b = MIDb + P2 * STDP(this.CLOSE,  N2);
            HH2b.Name = "HH2b";
            HH2b.SetAttrs("width3,colorBlue");
            var LL2b = MIDb - P2 * STDP(this.CLOSE,  N2);
            LL2b.Name = "LL2b";
            LL2b.SetAttrs("width3,colorBlue");
            // Continuing the example, Height is 8, so A3 = 96 + 2.4 = 98.4, A5 = 100 and A7 =
            // 101.6; A5 always equals MID, and A3 and A7 sit 0.4 × P2 deviations either side of
            // it, collapsing onto MID when the deviation is zero.
            var Height = HH2 - LL2;
            Height.Name = "Height";
            var A3 = LL2 + Height * 0.3;
            A3.Name = "A3";
            A3.SetAttrs("Width2,ColorRed");
            var A5 = LL2 + Height * 0.5;
            A5.Name = "A5";
            A5.SetAttrs("Width3,ColorBlack");
            var A7 = LL2 + Height * 0.7;
            A7.Name = "A7";
            A7.SetAttrs("Width2,ColorGreen");
            // Same zone scheme on the N2 band; Sys2 tests against these inner-band levels while
            // Sys3 uses the N1 ones.
            var Heightb = HH2b - LL2b;
            Heightb.Name = "Heightb";
            var A3b = LL2b + Heightb * 0.3;
            A3b.Name = "A3b";
            A3b.SetAttrs("Width2,ColorRed");
            var A5b = LL2b + Heightb * 0.5;
            A5b.Name = "A5b";
            A5b.SetAttrs("Width3,ColorBlue");
            var A7b = LL2b + Heightb * 0.7;
            A7b.Name = "A7b";
            A7b.SetAttrs("Width2,ColorGreen");
            // The first argument 1 makes each fill hold on every bar; the three regions tile the
            // band from HH2 down to LL2, split at A7 and A3, and the R2 set repeats this on the N2
            // band.
            var R1Upper = FILLRGN(1,  HH2,  A7);
            R1Upper.SetAttrs("ExtendLR,Brush#157FFF00");
            var R1Mid = FILLRGN(1,  A3,  A7);
            R1Mid.SetAttrs("ExtendLR,Brush#15FFFF00");
            var R1Lower = FILLRGN(1,  A3,  LL2);
            R1Lower.SetAttrs("ExtendLR,Brush#15FF0000");
            var R2Upper = FILLRGN(1,  HH2b,  A7b);
            R2Upper.SetAttrs("ExtendLR,Brush#357FFF00");
            var R2Mid = FILLRGN(1,  A3b,  A7b);
            R2Mid.SetAttrs("ExtendLR,Brush#35FFFF00");
            var R2Lower = FILLRGN(1,  A3b,  LL2b);
            R2Lower.SetAttrs("ExtendLR,Brush#35FF0000");
            // Value text is switched off for each band and zone line; the EMAs and all AA series
            // get the same treatment further down.
            this.SETTEXTVISIBLE(HH,  false);
            this.SETTEXTVISIBLE(LL,  false);
            this.SETTEXTVISIBLE(HH2,  false);
            this.SETTEXTVISIBLE(LL2,  false);
            this.SETTEXTVISIBLE(A3,  false);
            this.SETTEXTVISIBLE(A5,  false);
            this.SETTEXTVISIBLE(A7,  false);
            this.SETTEXTVISIBLE(HH2b,  false);
            this.SETTEXTVISIBLE(LL2b,  false);
            this.SETTEXTVISIBLE(A3b,  false);
            this.SETTEXTVISIBLE(A5b,  false);
            this.SETTEXTVISIBLE(A7b,  false);
            // MA1 is the faster 5-bar EMA and MA2 the 9-bar one; MAmx and MAmn take, bar by bar,
            // whichever of the two is higher or lower.
            var MA1 = EMA(this.CLOSE,  5);
            MA1.Name = "MA1";
            MA1.SetAttrs("Width2,ColorBlue");
            var MA2 = EMA(this.CLOSE,  9);
            MA2.Name = "MA2";
            MA2.SetAttrs("Width2,ColorRed");
            var MAmx = MAX(MA1,  MA2);
            MAmx.Name = "MAmx";
            var MAmn = MIN(MA1,  MA2);
            MAmn.Name = "MAmn";
            // The ribbon is shaded by whichever EMA is on top; on a bar where MA1 equals MA2
            // neither condition holds and that bar gets no fill.
            var R3Upper = FILLRGN((MA1 > MA2),  MA1,  MA2);
            R3Upper.SetAttrs("Brush#500000FF");
            var R3Lower = FILLRGN((MA2 > MA1),  MA2,  MA1);
            R3Lower.SetAttrs("Brush#50FF0000");
            this.SETTEXTVISIBLE(MA1,  false);
            this.SETTEXTVISIBLE(MA2,  false);
            // Sys1 is 1 at or above both EMAs, -1 below both, 0 between: with MA1 10 and MA2 11 a
            // close of 11 gives 1, 10.5 gives 0 and 9.9 gives -1; when the EMAs are equal no close
            // can give 0.
            var Sys1 = IF((this.CLOSE >= MAmx),  1, IF((this.CLOSE < MAmn),  -1,  0));
            Sys1.Name = "Sys1";
            // Sys2 and Sys3 apply the same three-way test to the 30% and 70% zone lines; if a band
            // has zero width, A3 equals A7 and the result can only be 1 or -1.
            var Sys2 = IF((this.CLOSE >= A7b),  1, IF((this.CLOSE < A3b),  -1,  0));
            Sys2.Name = "Sys2";
            var Sys3 = IF((this.CLOSE >= A7),  1, IF((this.CLOSE < A3),  -1,  0));
            Sys3.Name = "Sys3";
            // DD is the prior bar's 3-bar average of the typical price (H+L+C)/3, and DD1 the same
            // value one bar earlier; the shift by 1 keeps the current bar's own prices out of the
            // level its close is tested against.
            var DD = REF(MA((this.H + this.L + this.C) / 3,  3),  1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD,  1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((this.H + this.L + this.C) / 3,  15),  1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn bound the gap between DD and DD1 for system 5: with DD 10 and DD1
            // 10.4, a close of 10.2 is gold, 10.4 is blue and 9.9 is dark red.
            var PLmx = MAX(DD,  DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD,  DD1);
            PLmn.Name = "PLmn";
            // Outputs of another formula on daily bars, fetched with the same data provider; BSys
            // compares each with exactly 1.
            var DailyDn = this.FML(DP, "Bongo[BongoDn]#DAY1");
            DailyDn.Name = "DailyDn";
            var DailyUp = this.FML(DP, "Bongo[BongoUp]#DAY1");
            DailyUp.Name = "DailyUp";
            // BSys needs the daily flag and the close's side of DD to agree: DailyUp 1 with a
            // close at or above DD gives 1, DailyDn 1 with a close below DD gives -1, and any
            // other mix, such as DailyUp 1 with a close under DD, gives 0.
            var BSys = IF((DailyUp == 1 & this.CLOSE >= DD),  1, IF((this.CLOSE < DD & DailyDn == 1),  -1,  0));
            BSys.Name = "BSys";
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars, so a 9-bar high
            // of 12 and low of 8 give 10; Kijun does the same over KIJUNPERIOD.
            var Tenkan = (HHV(this.H,  TENKANPERIOD) + LLV(this.L,  TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(this.H,  KIJUNPERIOD) + LLV(this.L,  KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // MnTK and MxTK take the lower and upper of the two lines, so system 6 gives the same
            // result whichever of them is on top.
            var MnTK = MIN(Tenkan,  Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan,  Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            // An unchanged close counts as up, while CloseDn needs a strict fall, so for two
            // comparable closes exactly one of the pair holds.
            var Closeup = this.CLOSE >= REF(this.CLOSE,  1);
            Closeup.Name = "Closeup";
            var CloseDn = this.CLOSE < REF(this.CLOSE,  1);
            CloseDn.Name = "CloseDn";
            // Every AA series carries the bar only where its condition holds and NaN elsewhere, so
            // at most one of the six series of the chosen system draws each bar; DALDARA selects the
            // system, and any other value, including 0, draws no coloured bars at all.
            var AA1 = IF((DALDARA == 1 & Sys1 == -1 & Closeup),  this.STOCK,  double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2 = IF((DALDARA == 1 & Sys1 == -1 & CloseDn),  this.STOCK,  double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3 = IF((DALDARA == 1 & Sys1 == 1 & Closeup),  this.STOCK,  double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF((DALDARA == 1 & Sys1 == 1 & CloseDn),  this.STOCK,  double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA5 = IF((DALDARA == 1 & Sys1 == 0 & Closeup),  this.STOCK,  double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA6 = IF((DALDARA == 1 & Sys1 == 0 & CloseDn),  this.STOCK,  double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // System 2 uses the same six styles, driven by Sys2 on the N2 band zones.
            var AA7 = IF((DALDARA == 2 & Sys2 == -1 & Closeup),  this.STOCK,  double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA8 = IF((DALDARA == 2 & Sys2 == -1 & CloseDn),  this.STOCK,  double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA9 = IF((DALDARA == 2 & Sys2 == 1 & Closeup),  this.STOCK,  double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA10 = IF((DALDARA == 2 & Sys2 == 1 & CloseDn),  this.STOCK,  double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA11 = IF((DALDARA == 2 & Sys2 == 0 & Closeup),  this.STOCK,  double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA12 = IF((DALDARA == 2 & Sys2 == 0 & CloseDn),  this.STOCK,  double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // System 3 uses the same six styles, driven by Sys3 on the N1 band zones.
            var AA13 = IF((DALDARA == 3 & Sys3 == -1 & Closeup),  this.STOCK,  double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA14 = IF((DALDARA == 3 & Sys3 == -1 & CloseDn),  this.STOCK,  double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA15 = IF((DALDARA == 3 & Sys3 == 1 & Closeup),  this.STOCK,  double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA16 = IF((DALDARA == 3 & Sys3 == 1 & CloseDn),  this.STOCK,  double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA17 = IF((DALDARA == 3 & Sys3 == 0 & Closeup),  this.STOCK,  double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA18 = IF((DALDARA == 3 & Sys3 == 0 & CloseDn),  this.STOCK,  double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // System 4 is driven by BSys, so a bar shows a red or blue state only where a daily
            // flag agrees with the close's side of DD.
            var AA19 = IF((DALDARA == 4 & BSys == -1 & Closeup),  this.STOCK,  double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA20 = IF((DALDARA == 4 & BSys == -1 & CloseDn),  this.STOCK,  double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA21 = IF((DALDARA == 4 & BSys == 1 & Closeup),  this.STOCK,  double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA22 = IF((DALDARA == 4 & BSys == 1 & CloseDn),  this.STOCK,  double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var AA23 = IF((DALDARA == 4 & BSys == 0 & Closeup),  this.STOCK,  double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA24 = IF((DALDARA == 4 & BSys == 0 & CloseDn),  this.STOCK,  double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // A close exactly on PLmn, below PLmx, is gold; when DD equals DD1, PLmn equals PLmx
            // and the middle zone can never match.
            var AA25 = IF((DALDARA == 5 & this.CLOSE < PLmn & Closeup),  this.STOCK,  double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA26 = IF((DALDARA == 5 & this.CLOSE < PLmn & CloseDn),  this.STOCK,  double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA27 = IF((DALDARA == 5 & this.CLOSE >= PLmx & Closeup),  this.STOCK,  double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA28 = IF((DALDARA == 5 & this.CLOSE >= PLmx & CloseDn),  this.STOCK,  double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA29 = IF((DALDARA == 5 & (this.CLOSE >= PLmn & this.CLOSE < PLmx) & Closeup),  this.STOCK,  double.NaN);
            AA29.Name = "AA29";
            AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA30 = IF((DALDARA == 5 & (this.CLOSE >= PLmn & this.CLOSE < PLmx) & CloseDn),  this.STOCK,  double.NaN);
            AA30.Name = "AA30";
            AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // A close exactly on MnTK, below MxTK, is gold, while a close equal to MxTK counts
            // as blue because of the >=.
            var AA31 = IF((DALDARA == 6 & this.CLOSE < MnTK & Closeup),  this.STOCK,  double.NaN);
            AA31.Name = "AA31";
            AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA32 = IF((DALDARA == 6 & this.CLOSE < MnTK & CloseDn),  this.STOCK,  double.NaN);
            AA32.Name = "AA32";
            AA32.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA33 = IF((DALDARA == 6 & this.CLOSE >= MxTK & Closeup),  this.STOCK,  double.NaN);
            AA33.Name = "AA33";
            AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA34 = IF((DALDARA == 6 & this.CLOSE >= MxTK & CloseDn),  this.STOCK,  double.NaN);
            AA34.Name = "AA34";
            AA34.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA35 = IF((DALDARA == 6 & (this.CLOSE >= MnTK & this.CLOSE < MxTK) & Closeup),  this.STOCK,  double.NaN);
            AA35.Name = "AA35";
            AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA36 = IF((DALDARA == 6 & (this.CLOSE >= MnTK & this.CLOSE < MxTK) & CloseDn),  this.STOCK,  double.NaN);
            AA36.Name = "AA36";
            AA36.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            this.SETTEXTVISIBLE(AA1,  false);
            this.SETTEXTVISIBLE(AA2,  false);
            this.SETTEXTVISIBLE(AA3,  false);
            this.SETTEXTVISIBLE(AA4,  false);
            this.SETTEXTVISIBLE(AA5,  false);
            this.SETTEXTVISIBLE(AA6,  false);
            this.SETTEXTVISIBLE(AA7,  false);
            this.SETTEXTVISIBLE(AA8,  false);
            this.SETTEXTVISIBLE(AA9,  false);
            this.SETTEXTVISIBLE(AA10,  false);
            this.SETTEXTVISIBLE(AA11,  false);
            this.SETTEXTVISIBLE(AA12,  false);
            this.SETTEXTVISIBLE(AA13,  false);
            this.SETTEXTVISIBLE(AA14,  false);
            this.SETTEXTVISIBLE(AA15,  false);
            this.SETTEXTVISIBLE(AA16,  false);
            this.SETTEXTVISIBLE(AA17,  false);
            this.SETTEXTVISIBLE(AA18,  false);
            this.SETTEXTVISIBLE(AA19,  false);
            this.SETTEXTVISIBLE(AA20,  false);
            this.SETTEXTVISIBLE(AA21,  false);
            this.SETTEXTVISIBLE(AA22,  false);
            this.SETTEXTVISIBLE(AA23,  false);
            this.SETTEXTVISIBLE(AA24,  false);
            this.SETTEXTVISIBLE(AA25,  false);
            this.SETTEXTVISIBLE(AA26,  false);
            this.SETTEXTVISIBLE(AA27,  false);
            this.SETTEXTVISIBLE(AA28,  false);
            this.SETTEXTVISIBLE(AA29,  false);
            this.SETTEXTVISIBLE(AA30,  false);
            this.SETTEXTVISIBLE(AA31,  false);
            this.SETTEXTVISIBLE(AA32,  false);
            this.SETTEXTVISIBLE(AA33,  false);
            this.SETTEXTVISIBLE(AA34,  false);
            this.SETTEXTVISIBLE(AA35,  false);
            this.SETTEXTVISIBLE(AA36,  false);
            // The package lists 58 series: six band lines, six zone lines, six band fills, the two
            // EMAs and their two fills, then AA1 to AA36; intermediate series such as Sys1, BSys,
            // DD, Tenkan and Kijun are not in it, so attributes set on them are not part of the
            // output.
            return new FormulaPackage(new FormulaData[] { HH, LL, HH2, LL2, HH2b, LL2b, A3, A5, A7, A3b, A5b, A7b, R1Upper, R1Mid, R1Lower, R2Upper, R2Mid, R2Lower, MA1, MA2, R3Upper, R3Lower, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36 }, "");
        }

        /// <summary>
        /// Reports a short fixed name, separate from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
