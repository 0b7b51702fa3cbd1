/*
 * Three chart formulas, each a FormulaBase subclass whose Run takes an IDataProvider, stores it in
 * the inherited DataProvider, builds FormulaData series from price fields with the library's
 * functions and operators, and returns them in a FormulaPackage. The first flags bars where a
 * weekly close crosses a three-period EMA of the weekly low while also sitting above a five-period
 * one. The second flags bars where REF(C, 1) is below REF(H, 2). The third turns fourteen ratios
 * of short-period over long-period RSIs, plus the bar-on-bar change of their mean, into fifteen
 * stacked colored strips. No state is shared between the classes, and each Run builds its series
 * afresh from the provider it is given.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Every class in this file is filed under the LANDERA category so they group together in the
    /// formula list.
    /// </summary>
    [UserCategory("HK")]
    public class WeeklyLowCrossEMA : FormulaBase
    {
        /// <summary>
        /// The constructor adds nothing to the base constructor; all the work happens in Run.
        /// </summary>
        public WeeklyLowCrossEMA() : base(){
        }

        /// <summary>
        /// Builds the signal from two weekly series: the low, smoothed with EMAs of 3 and 5
        /// periods, and the close, which is tested against both of them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, so FML and the operators below
            // work against the data passed in for this run.
            DataProvider = DP;

            // FML is given a formula reference string rather than a built-in field, so the low is
            // requested at the weekly cycle named in the string instead of the chart's own bar
            // period.
            var WeeklyLow = FML("LOW#WEEK1");
            WeeklyLow.Name = "WeeklyLow";
            // Two EMA lengths over the same weekly low: the 3-period line is the one the close
            // must cross, and the 5-period line is a level it must also be above.
            var EMALow3 = FormulaBase.EMA(WeeklyLow, 3);
            EMALow3.Name = "EMALow3";
            var EMALow5 = FormulaBase.EMA(WeeklyLow, 5);
            EMALow5.Name = "EMALow5";

            var WeeklyClose = FML("CLOSE#WEEK1");
            WeeklyClose.Name = "WeeklyClose";
            // CROSS takes the close first and EMALow3 second; the argument order sets which line
            // is the one crossing over the other.
            var Crossed = FormulaBase.CROSS(WeeklyClose, EMALow3);
            Crossed.Name = "Crossed";

            // In C#, > binds tighter than &, so this reads Crossed & (WeeklyClose > EMALow5): both
            // the cross and the close-above-EMALow5 test must hold on the same bar.
            var Event = (Crossed & WeeklyClose > EMALow5);
            Event.Name = "Event";

            // Only Event is output; the weekly series and both EMAs are intermediates and are left
            // out of the package.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        /// <summary>
        /// Display name returned to the host; Description is empty for every formula in this file.
        /// </summary>
        public override string LongName
        {
            get{ return "WeeklyLowCrossEMA"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// A single-condition formula that compares a reference to the close against a reference to the
    /// high.
    /// </summary>
    [UserCategory("HK")]
    public class YesterdaysCloseLessthanHighoftwoDays : FormulaBase
    {
        /// <summary>
        /// As in the first formula, the constructor only chains to the base.
        /// </summary>
        public YesterdaysCloseLessthanHighoftwoDays() : base(){
        }

        /// <summary>
        /// No weekly data or smoothing is involved; the result comes from C and H, which are
        /// reached through the static using of FormulaBase.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // REF is applied with offset 1 to the close and offset 2 to the high, so the two sides
            // are taken at different offsets before the comparison. The local is named event0
            // because event is a C# keyword, while the series itself is still named "event".
            var event0 = (REF(C, 1) < REF(H, 2));
            event0.Name = "event";

            // The package holds just the comparison series.
            return new FormulaPackage(new FormulaData[]{event0}, "");
        }

        /// <summary>
        /// Unlike the third formula, this one reports its class name as LongName.
        /// </summary>
        public override string LongName
        {
            get{ return "YesterdaysCloseLessthanHighoftwoDays"; }
        }
        public override string Description
        {
            get { return ""; }
        }
        
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Draws fifteen horizontal strips, one above the other, between the fixed levels 28 and -2,
    /// and each strip switches between two fill brushes bar by bar.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Two_RSI_Diff_Guppy_Binary_Plain : FormulaBase
    {
        public HK_Two_RSI_Diff_Guppy_Binary_Plain() : base(){
        }

        /// <summary>
        /// Flow: one price series, twenty-four RSIs of it, fourteen ratios of a shorter RSI over a
        /// longer one, their mean, sixteen fixed levels, then two swapping tracks and two
        /// conditional fills for each strip.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The RSIs work on the midpoint of open and close rather than on the close alone; for
            // example, open 10 and close 12 give 11.
            var Price = (OPEN+CLOSE)/2;
            Price.Name = "Price";
            // Twenty-four periods run from 3 to 240. Each one is referred to by its letter below,
            // so changing a period here changes every ratio that uses that letter.
            var RSIA = RSI(Price, 3);
            RSIA.Name = "RSIA";
            var RSIB = RSI(Price, 5);
            RSIB.Name = "RSIB";
            var RSIC = RSI(Price, 8);
            RSIC.Name = "RSIC";
            var RSID = RSI(Price, 10);
            RSID.Name = "RSID";
            var RSIE = RSI(Price, 12);
            RSIE.Name = "RSIE";
            var RSIF = RSI(Price, 15);
            RSIF.Name = "RSIF";
            var RSIG = RSI(Price, 20);
            RSIG.Name = "RSIG";
            var RSIH = RSI(Price, 25);
            RSIH.Name = "RSIH";
            var RSII = RSI(Price, 30);
            RSII.Name = "RSII";
            var RSIJ = RSI(Price, 32);
            RSIJ.Name = "RSIJ";
            var RSIK = RSI(Price, 35);
            RSIK.Name = "RSIK";
            var RSIL = RSI(Price, 40);
            RSIL.Name = "RSIL";
            var RSIM = RSI(Price, 45);
            RSIM.Name = "RSIM";
            var RSIN = RSI(Price, 48);
            RSIN.Name = "RSIN";
            var RSIO = RSI(Price, 50);
            RSIO.Name = "RSIO";
            var RSIP = RSI(Price, 60);
            RSIP.Name = "RSIP";
            var RSIQ = RSI(Price, 80);
            RSIQ.Name = "RSIQ";
            var RSIR = RSI(Price, 100);
            RSIR.Name = "RSIR";
            var RSIS = RSI(Price, 120);
            RSIS.Name = "RSIS";
            var RSIT = RSI(Price, 140);
            RSIT.Name = "RSIT";
            var RSIU = RSI(Price, 160);
            RSIU.Name = "RSIU";
            var RSIV = RSI(Price, 180);
            RSIV.Name = "RSIV";
            var RSIW = RSI(Price, 200);
            RSIW.Name = "RSIW";
            var RSIX = RSI(Price, 240);
            RSIX.Name = "RSIX";
            // Each ratio puts a shorter-period RSI over a longer one; for example, Diff1 is RSI 3
            // over RSI 12 and Diff14 is RSI 60 over RSI 240. A value of at least 1 means the
            // shorter one is not below the longer one. RSIE, RSIG, RSIL and RSIP each appear in
            // two ratios.
            var Diff1 = RSIA/RSIE;
            Diff1.Name = "Diff1";
            var Diff2 = RSIB/RSIG;
            Diff2.Name = "Diff2";
            var Diff3 = RSIC/RSIJ;
            Diff3.Name = "Diff3";
            var Diff4 = RSID/RSIL;
            Diff4.Name = "Diff4";
            var Diff5 = RSIE/RSIN;
            Diff5.Name = "Diff5";
            var Diff6 = RSIF/RSIP;
            Diff6.Name = "Diff6";
            var Diff7 = RSIG/RSIQ;
            Diff7.Name = "Diff7";
            var Diff8 = RSIH/RSIR;
            Diff8.Name = "Diff8";
            var Diff9 = RSII/RSIS;
            Diff9.Name = "Diff9";
            var Diff10 = RSIK/RSIT;
            Diff10.Name = "Diff10";
            var Diff11 = RSIL/RSIU;
            Diff11.Name = "Diff11";
            var Diff12 = RSIM/RSIV;
            Diff12.Name = "Diff12";
            var Diff13 = RSIO/RSIW;
            Diff13.Name = "Diff13";
            var Diff14 = RSIP/RSIX;
            Diff14.Name = "Diff14";
            // Plain mean of the fourteen ratios. It is not drawn itself; it is only compared with
            // its own REF at offset 1 for the bottom strip.
            var TotalDiff = (Diff1+Diff2+Diff3+Diff4+Diff5+Diff6+Diff7+Diff8+Diff9+Diff10+Diff11+Diff12+Diff13+Diff14)/14;
            TotalDiff.Name = "TotalDiff";
            // The constants become FormulaData through implicit conversion so they can join the
            // series arithmetic; width is the number of steps between lowest and highest.
            FormulaData width = 15;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 30;
            highest.Name = "highest";
            // (30 - 0) / 15 gives a step of 2, so band1 to band16 run 28, 26, and so on, down to 0
            // for band15 and -2 for band16. Changing highest, lowest or width shifts every strip
            // together.
            var BandWidth = (highest-lowest)/width;
            BandWidth.Name = "BandWidth";
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            // band1 to band16 serve only as levels for the tracks below, and none of them is in
            // the returned package.
            band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            var band12 = band11 - BandWidth;
            band12.Name = "band12";
            band12.SetAttrs("Width2,ColorBlack");
            var band13 = band12 - BandWidth;
            band13.Name = "band13";
            band13.SetAttrs("Width2,ColorBlack");
            var band14 = band13 - BandWidth;
            band14.Name = "band14";
            band14.SetAttrs("Width2,ColorBlack");
            var band15 = band14 - BandWidth;
            band15.Name = "band15";
            band15.SetAttrs("Width2,ColorBlack");
            var band16 = band15 - BandWidth;
            band16.Name = "band16";
            band16.SetAttrs("Width2,ColorBlack");
            // Strip k lies between band k and band k+1 and is driven by Diff(15 - k). So the top
            // strip (28 to 26) shows the longest pair, RSI 60 over RSI 240, and strip 14 (2 to 0)
            // shows the shortest, RSI 3 over RSI 12.
            var track1_BR1 = IF(Diff14>=1,band1,band2);
            track1_BR1.Name = "track1_BR1";
            track1_BR1.SetAttrs("Width2,ColorBlack");
            // The second track takes the opposite band from the first under the same test. On each
            // bar the two tracks therefore hold both edges of the strip, and they swap which one
            // is upper when the test flips.
            var track2_BR1 = IF(Diff14>=1,band2,band1);
            track2_BR1.Name = "track2_BR1";
            track2_BR1.SetAttrs("width2,ColorBlack");
            // The two fills use complementary tests on Diff14 over the same pair of tracks, so the
            // strip takes one brush when the ratio is at least 1 and the other when it is below 1.
            var FillUP1 = FILLRGN(Diff14>=1,track1_BR1,track2_BR1);
            FillUP1.SetAttrs("Brush#FF0000FF");
            var FillDN1 = FILLRGN(Diff14<1,track1_BR1,track2_BR1);
            FillDN1.SetAttrs("Brush#FFFF0000");
            // Strips 2 to 14 repeat the same pattern, one band lower each time, with the next Diff
            // down.
            var track1_BR2 = IF(Diff13>=1,band2,band3);
            track1_BR2.Name = "track1_BR2";
            track1_BR2.SetAttrs("Width2,ColorBlack");
            var track2_BR2 = IF(Diff13>=1,band3,band2);
            track2_BR2.Name = "track2_BR2";
            track2_BR2.SetAttrs("Width2,ColorBlack");
            var FillUP2 = FILLRGN(Diff13>=1,track1_BR2,track2_BR2);
            FillUP2.SetAttrs("Brush#FF0000FF");
            var FillDN2 = FILLRGN(Diff13<1,track1_BR2,track2_BR2);
            FillDN2.SetAttrs("Brush#FFFF0000");
            var track1_BR3 = IF(Diff12>=1,band3,band4);
            track1_BR3.Name = "track1_BR3";
            track1_BR3.SetAttrs("Width2,ColorBlack");
            var track2_BR3 = IF(Diff12>=1,band4,band3);
            track2_BR3.Name = "track2_BR3";
            track2_BR3.SetAttrs("width2,ColorBlack");
            var FillUP3 = FILLRGN(Diff12>=1,track1_BR3,track2_BR3);
            FillUP3.SetAttrs("Brush#FF0000FF");
            var FillDN3 = FILLRGN(Diff12<1,track1_BR3,track2_BR3);
            FillDN3.SetAttrs("Brush#FFFF0000");
            var track1_BR4 = IF(Diff11>=1,band4,band5);
            track1_BR4.Name = "track1_BR4";
            track1_BR4.SetAttrs("width2,ColorBlack");
            var track2_BR4 = IF(Diff11>=1,band5,band4);
            track2_BR4.Name = "track2_BR4";
            track2_BR4.SetAttrs("width2,ColorBlack");
            var FillUP4 = FILLRGN(Diff11>=1,track1_BR4,track2_BR4);
            FillUP4.SetAttrs("Brush#FF0000FF");
            var FillDN4 = FILLRGN(Diff11<1,track1_BR4,track2_BR4);
            FillDN4.SetAttrs("Brush#FFFF0000");
            var track1_BR5 = IF(Diff10>=1,band5,band6);
            track1_BR5.Name = "track1_BR5";
            track1_BR5.SetAttrs("width2,ColorBlack");
            var track2_BR5 = IF(Diff10>=1,band6,band5);
            track2_BR5.Name = "track2_BR5";
            track2_BR5.SetAttrs("Width2,ColorBlack");
            var FillUP5 = FILLRGN(Diff10>=1,track1_BR5,track2_BR5);
            FillUP5.SetAttrs("Brush#FF0000FF");
            var FillDN5 = FILLRGN(Diff10<1,track1_BR5,track2_BR5);
            FillDN5.SetAttrs("Brush#FFFF0000");
            var track1_BR6 = IF(Diff9>=1,band6,band7);
            track1_BR6.Name = "track1_BR6";
            track1_BR6.SetAttrs("Width2,ColorBlack");
            var track2_BR6 = IF(Diff9>=1,band7,band6);
            track2_BR6.Name = "track2_BR6";
            track2_BR6.SetAttrs("Width2,ColorBlack");
            var FillUP6 = FILLRGN(Diff9>=1,track1_BR6,track2_BR6);
            FillUP6.SetAttrs("Brush#FF0000FF");
            var FillDN6 = FILLRGN(Diff9<1,track1_BR6,track2_BR6);
            FillDN6.SetAttrs("Brush#FFFF0000");
            var track1_BR7 = IF(Diff8>=1,band7,band8);
            track1_BR7.Name = "track1_BR7";
            track1_BR7.SetAttrs("Width2,ColorBlack");
            var track2_BR7 = IF(Diff8>=1,band8,band7);
            track2_BR7.Name = "track2_BR7";
            track2_BR7.SetAttrs("width2,ColorBlack");
            var FillUP7 = FILLRGN(Diff8>=1,track1_BR7,track2_BR7);
            FillUP7.SetAttrs("Brush#FF0000FF");
            var FillDN7 = FILLRGN(Diff8<1,track1_BR7,track2_BR7);
            FillDN7.SetAttrs("Brush#FFFF0000");
            var track1_BR8 = IF(Diff7>=1,band8,band9);
            track1_BR8.Name = "track1_BR8";
            track1_BR8.SetAttrs("width2,ColorBlack");
            var track2_BR8 = IF(Diff7>=1,band9,band8);
            track2_BR8.Name = "track2_BR8";
            track2_BR8.SetAttrs("width2,ColorBlack");
            var FillUP8 = FILLRGN(Diff7>=1,track1_BR8,track2_BR8);
            // From strip 8 down to strip 14, the up and down fills use a second pair of brushes,
            // so strips driven by Diff7 to Diff1 are drawn in different colors from those driven
            // by Diff14 to Diff8.
            FillUP8.SetAttrs("Brush#FF00FFFF");
            var FillDN8 = FILLRGN(Diff7<1,track1_BR8,track2_BR8);
            FillDN8.SetAttrs("Brush#FFFF00FF");
            var track1_BR9 = IF(Diff6>=1,band9,band10);
            track1_BR9.Name = "track1_BR9";
            track1_BR9.SetAttrs("Width2,ColorBlack");
            var track2_BR9 = IF(Diff6>=1,band10,band9);
            track2_BR9.Name = "track2_BR9";
            track2_BR9.SetAttrs("width2,ColorBlack");
            var FillUP9 = FILLRGN(Diff6>=1,track1_BR9,track2_BR9);
            FillUP9.SetAttrs("Brush#FF00FFFF");
            var FillDN9 = FILLRGN(Diff6<1,track1_BR9,track2_BR9);
            FillDN9.SetAttrs("Brush#FFFF00FF");
            var track1_BR10 = IF(Diff5>=1,band10,band11);
            track1_BR10.Name = "track1_BR10";
            track1_BR10.SetAttrs("Width2,ColorBlack");
            var track2_BR10 = IF(Diff5>=1,band11,band10);
            track2_BR10.Name = "track2_BR10";
            track2_BR10.SetAttrs("width2,ColorBlack");
            var FillUP10 = FILLRGN(Diff5>=1,track1_BR10,track2_BR10);
            FillUP10.SetAttrs("Brush#FF00FFFF");
            var FillDN10 = FILLRGN(Diff5<1,track1_BR10,track2_BR10);
            FillDN10.SetAttrs("Brush#FFFF00FF");
            var track1_BR11 = IF(Diff4>=1,band11,band12);
            track1_BR11.Name = "track1_BR11";
            track1_BR11.SetAttrs("width2,ColorBlack");
            var track2_BR11 = IF(Diff4>=1,band12,band11);
            track2_BR11.Name = "track2_BR11";
            track2_BR11.SetAttrs("width2,ColorBlack");
            var FillUP11 = FILLRGN(Diff4>=1,track1_BR11,track2_BR11);
            FillUP11.SetAttrs("Brush#FF00FFFF");
            var FillDN11 = FILLRGN(Diff4<1,track1_BR11,track2_BR11);
            FillDN11.SetAttrs("Brush#FFFF00FF");
            var track1_BR12 = IF(Diff3>=1,band12,band13);
            track1_BR12.Name = "track1_BR12";
            track1_BR12.SetAttrs("width2,ColorBlack");
            var track2_BR12 = IF(Diff3>=1,band13,band12);
            track2_BR12.Name = "track2_BR12";
            track2_BR12.SetAttrs("width2,ColorBlack");
            var FillUP12 = FILLRGN(Diff3>=1,track1_BR12,track2_BR12);
            FillUP12.SetAttrs("Brush#FF00FFFF");
            var FillDN12 = FILLRGN(Diff3<1,track1_BR12,track2_BR12);
            FillDN12.SetAttrs("Brush#FFFF00FF");
            var track1_BR13 = IF(Diff2>=1,band13,band14);
            track1_BR13.Name = "track1_BR13";
            track1_BR13.SetAttrs("width2,ColorBlack");
            var track2_BR13 = IF(Diff2>=1,band14,band13);
            track2_BR13.Name = "track2_BR13";
            track2_BR13.SetAttrs("width2,ColorBlack");
            var FillUP13 = FILLRGN(Diff2>=1,track1_BR13,track2_BR13);
            FillUP13.SetAttrs("Brush#FF00FFFF");
            var FillDN13 = FILLRGN(Diff2<1,track1_BR13,track2_BR13);
            FillDN13.SetAttrs("Brush#FFFF00FF");
            var track1_BR14 = IF(Diff1>=1,band14,band15);
            track1_BR14.Name = "track1_BR14";
            track1_BR14.SetAttrs("width2,ColorBlack");
            var track2_BR14 = IF(Diff1>=1,band15,band14);
            track2_BR14.Name = "track2_BR14";
            track2_BR14.SetAttrs("width2,ColorBlack");
            var FillUP14 = FILLRGN(Diff1>=1,track1_BR14,track2_BR14);
            FillUP14.SetAttrs("Brush#FF00FFFF");
            var FillDN14 = FILLRGN(Diff1<1,track1_BR14,track2_BR14);
            FillDN14.SetAttrs("Brush#FFFF00FF");
            // The bottom strip, band15 to band16 (0 to -2), is driven by whether TotalDiff is at
            // least its own REF at offset 1 rather than by a ratio, so it shows the direction of
            // the mean's change.
            var track1_BR15 = IF(TotalDiff>=REF(TotalDiff,1),band15,band16);
            track1_BR15.Name = "track1_BR15";
            track1_BR15.SetAttrs("Width2,ColorBlack");
            var track2_BR15 = IF(TotalDiff>=REF(TotalDiff,1),band16,band15);
            track2_BR15.Name = "track2_BR15";
            track2_BR15.SetAttrs("Width2,ColorBlack");
            // Uses a third brush pair. The greater-or-equal test takes the first brush, so a flat
            // mean is drawn the same as a rising one.
            var FillHori133 = FILLRGN(TotalDiff>=REF(TotalDiff,1),track1_BR15,track2_BR15);
            FillHori133.SetAttrs("Brush#FF00FF00");
            var FillHori134 = FILLRGN(TotalDiff<REF(TotalDiff,1),track1_BR15,track2_BR15);
            FillHori134.SetAttrs("Brush#FFFF0000");
            // Text display is turned off for all thirty track series; the fills get no such call.
            SETTEXTVISIBLE(track1_BR1, false);
            SETTEXTVISIBLE(track2_BR1, false);
            SETTEXTVISIBLE(track1_BR2, false);
            SETTEXTVISIBLE(track2_BR2, false);
            SETTEXTVISIBLE(track1_BR3, false);
            SETTEXTVISIBLE(track2_BR3, false);
            SETTEXTVISIBLE(track1_BR4, false);
            SETTEXTVISIBLE(track2_BR4, false);
            SETTEXTVISIBLE(track1_BR5, false);
            SETTEXTVISIBLE(track2_BR5, false);
            SETTEXTVISIBLE(track1_BR6, false);
            SETTEXTVISIBLE(track2_BR6, false);
            SETTEXTVISIBLE(track1_BR7, false);
            SETTEXTVISIBLE(track2_BR7, false);
            SETTEXTVISIBLE(track1_BR8, false);
            SETTEXTVISIBLE(track2_BR8, false);
            SETTEXTVISIBLE(track1_BR9, false);
            SETTEXTVISIBLE(track2_BR9, false);
            SETTEXTVISIBLE(track1_BR10, false);
            SETTEXTVISIBLE(track2_BR10, false);
            SETTEXTVISIBLE(track1_BR11, false);
            SETTEXTVISIBLE(track2_BR11, false);
            SETTEXTVISIBLE(track1_BR12, false);
            SETTEXTVISIBLE(track2_BR12, false);
            SETTEXTVISIBLE(track1_BR13, false);
            SETTEXTVISIBLE(track2_BR13, false);
            SETTEXTVISIBLE(track1_BR14, false);
            SETTEXTVISIBLE(track2_BR14, false);
            SETTEXTVISIBLE(track1_BR15, false);
            SETTEXTVISIBLE(track2_BR15, false);

            // Sixty entries, four for each strip in the order track1, track2, up fill, down fill,
            // running from strip 1 at the top to strip 15 at the bottom. The RSIs, ratios,
            // TotalDiff and bands feed these but are not output.
            return new FormulaPackage(new FormulaData[]{track1_BR1, track2_BR1, FillUP1, FillDN1, track1_BR2, track2_BR2, FillUP2, FillDN2, track1_BR3, track2_BR3, FillUP3, FillDN3, track1_BR4, track2_BR4, FillUP4, FillDN4, track1_BR5, track2_BR5, FillUP5, FillDN5, track1_BR6, track2_BR6, FillUP6, FillDN6, track1_BR7, track2_BR7, FillUP7, FillDN7, track1_BR8, track2_BR8, FillUP8, FillDN8, track1_BR9, track2_BR9, FillUP9, FillDN9, track1_BR10, track2_BR10, FillUP10, FillDN10, track1_BR11, track2_BR11, FillUP11, FillDN11, track1_BR12, track2_BR12, FillUP12, FillDN12, track1_BR13, track2_BR13, FillUP13, FillDN13, track1_BR14, track2_BR14, FillUP14, FillDN14, track1_BR15, track2_BR15, FillHori133, FillHori134}, "");
        }

        /// <summary>
        /// LongName is empty here, unlike in the other two formulas.
        /// </summary>
        public override string LongName
        {
            get{ return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
        
    }
}
