/*
 * Builds a chart of 21 stacked horizontal strips that show, bar by bar, whether volume-weighted
 * price change is net positive over twenty smoothing lengths. Run first forms a raw series from
 * volume times the one-bar close change. It smooths that series with exponential averages of
 * periods 4 to 80 in steps of 4 and turns each average into a 0/1 flag. A fixed grid of edges 2
 * units apart, from 40 down to -2, gives each flag its own strip, with the longest period at the
 * top and the shortest lowest; a 21st strip at the bottom follows whether the count of positive
 * flags rose or fell. Each strip is drawn as two edge lines plus two fills whose conditions are
 * complements of each other.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the LANDERA category. The class holds no state, and every series is rebuilt on
    /// each call to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Force_Index_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Empty constructor; all work happens in Run, so nothing has to be set up before Run is
        /// called.
        /// </summary>
        public HK_Oracle_Bands_20_Force_Index_4_Thru_80_Bands()
        { }

        /// <summary>
        /// Produces 84 drawable series: 21 groups of four, each made of two edge tracks and two
        /// complementary fills, ordered from the top strip (period 80) down to the bottom strip,
        /// which is driven by the flag count.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Binds the provider passed in for this call. Every price, volume and average series
            // below is built from its bars, so this assignment has to come before them.
            this.DataProvider = DP;
            // HK Bands
            // This is not an indicator. It simply plots a bar with different fill colors. 

            FormulaData Force = V * (C - REF(C, 1));
            Force.Name = "RAW";
            // Flag for period 4: 1 when the 4-period EMA of the raw series is zero or above, else
            // 0. The next nineteen flags repeat this with periods 8 through 80 in steps of 4,
            // named A2 to A20. The variable names do not follow the period order, so match a flag
            // to its strip by the period it uses, not by its identifier.
            FormulaData classe = IF((EMA(Force, 4) >= 0), 1, 0);
            classe.Name = "A1";
            FormulaData dullclassa = IF((EMA(Force, 8) >= 0), 1, 0);
            dullclassa.Name = "A2";
            FormulaData dullclass10 = IF((EMA(Force, 12) >= 0), 1, 0);
            dullclass10.Name = "A3";
            FormulaData dullclass11 = IF((EMA(Force, 16) >= 0), 1, 0);
            dullclass11.Name = "A4";
            // Period 20 (A5) later drives the strip from 10 down to 8.
            FormulaData classh = IF((EMA(Force, 20) >= 0), 1, 0);
            classh.Name = "A5";
            FormulaData dullclassc = IF((EMA(Force, 24) >= 0), 1, 0);
            dullclassc.Name = "A6";
            FormulaData dullclasse = IF((EMA(Force, 28) >= 0), 1, 0);
            dullclasse.Name = "A7";
            FormulaData dullclassg = IF((EMA(Force, 32) >= 0), 1, 0);
            dullclassg.Name = "A8";
            FormulaData dullclassi = IF((EMA(Force, 36) >= 0), 1, 0);
            dullclassi.Name = "A9";
            // Period 40 (A10) is the slowest flag that feeds a strip in the lower group of ten;
            // periods 44 to 80 feed the upper ten strips.
            FormulaData classb = IF((EMA(Force, 40) >= 0), 1, 0);
            classb.Name = "A10";
            FormulaData dullclass14 = IF((EMA(Force, 44) >= 0), 1, 0);
            dullclass14.Name = "A11";
            FormulaData dullclassf = IF((EMA(Force, 48) >= 0), 1, 0);
            dullclassf.Name = "A12";
            FormulaData dullclassh2 = IF((EMA(Force, 52) >= 0), 1, 0);
            dullclassh2.Name = "A13";
            FormulaData dullclass18 = IF((EMA(Force, 56) >= 0), 1, 0);
            dullclass18.Name = "A14";
            FormulaData classd = IF((EMA(Force, 60) >= 0), 1, 0);
            classd.Name = "A15";
            FormulaData dullclass13 = IF((EMA(Force, 64) >= 0), 1, 0);
            dullclass13.Name = "A16";
            FormulaData dullclasse2 = IF((EMA(Force, 68) >= 0), 1, 0);
            dullclasse2.Name = "A17";
            FormulaData dullclass17 = IF((EMA(Force, 72) >= 0), 1, 0);
            dullclass17.Name = "A18";
            FormulaData classf = IF((EMA(Force, 76) >= 0), 1, 0);
            classf.Name = "A19";
            // Period 80 (A20) is the slowest flag and drives the top strip, between edges 40 and
            // 38.
            FormulaData dullclass20 = IF((EMA(Force, 80) >= 0), 1, 0);
            dullclass20.Name = "A20";
            // Count of non-negative EMAs, from 0 (all twenty negative) to 20 (all non-negative).
            // Example: periods 4 through 40 non-negative and 44 through 80 negative gives 10. Its
            // change from one bar to the next drives the bottom strip.
            FormulaData total = classe + dullclassa + dullclass10 + dullclass11 +
                classh + dullclassc + dullclasse + dullclassg + dullclassi +
                classb + dullclass14 + dullclassf + dullclassh2 + dullclass18 +
                classd + dullclass13 + dullclasse2 + dullclass17 + classf +
                dullclass20;
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            FormulaData totala = MA(total, 5);
            totala.Name = "TotalA";
            totala.SetAttrs("Width3,ColorRed");


            // Fixed grid constants: 21 strips over the range 0 to 42. None of them depend on
            // price, so the strips sit at the same heights on every bar and for every instrument.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData minimum = 0;
            minimum.Name = "lowest";
            FormulaData maximum = 42;
            maximum.Name = "highest";
            // (42 - 0) / 21 = 2, the height of one strip. Changing width, minimum or maximum moves
            // every edge below, but there stay exactly 22 edges because each one is written out by
            // hand.
            FormulaData BandWidth = (maximum - minimum) / width;
            BandWidth.Name = "BandWidth";
            // Edges step down by BandWidth from the maximum: band1 = 40, band2 = 38, and in
            // general bandN = 42 - 2N, so band20 = 2 and band21 = 0. The maximum itself (42) is
            // not an edge, so the top strip runs from 40 to 38.
            FormulaData class1 = maximum - BandWidth;
            class1.Name = "band1";
            FormulaData dullclass2 = class1 - BandWidth;
            dullclass2.Name = "band2";
            FormulaData dullclass3 = dullclass2 - BandWidth;
            dullclass3.Name = "band3";
            FormulaData dullclass4 = dullclass3 - BandWidth;
            dullclass4.Name = "band4";
            FormulaData class5 = dullclass4 - BandWidth;
            class5.Name = "band5";
            FormulaData dullclass6 = class5 - BandWidth;
            dullclass6.Name = "band6";
            FormulaData dullclass7 = dullclass6 - BandWidth;
            dullclass7.Name = "band7";
            FormulaData dullclass8 = dullclass7 - BandWidth;
            dullclass8.Name = "band8";
            FormulaData class9 = dullclass8 - BandWidth;
            class9.Name = "band9";
            FormulaData class10 = class9 - BandWidth;
            class10.Name = "band10";
            FormulaData class11 = class10 - BandWidth;
            class11.Name = "band11";
            FormulaData dullclass12 = class11 - BandWidth;
            dullclass12.Name = "band12";
            FormulaData class13 = dullclass12 - BandWidth;
            class13.Name = "band13";
            FormulaData class14 = class13 - BandWidth;
            class14.Name = "band14";
            FormulaData class15 = class14 - BandWidth;
            class15.Name = "band15";
            FormulaData dullclass16 = class15 - BandWidth;
            dullclass16.Name = "band16";
            FormulaData class17 = dullclass16 - BandWidth;
            class17.Name = "band17";
            FormulaData class18 = class17 - BandWidth;
            class18.Name = "band18";
            FormulaData dullclass19 = class18 - BandWidth;
            dullclass19.Name = "band19";
            FormulaData class20 = dullclass19 - BandWidth;
            class20.Name = "band20";
            FormulaData dullclass21 = class20 - BandWidth;
            dullclass21.Name = "band21";
            // band22 = 42 - 44 = -2 lies below the minimum. It is the lower edge of the bottom
            // strip, which therefore occupies -2 to 0 instead of falling inside the 0 to 42 range.
            FormulaData class22 = dullclass21 - BandWidth;
            class22.Name = "band22";
            // Top strip (band1 to band2, 40 to 38), driven by the period-80 flag. When the flag is
            // 1, this first track holds the upper edge and the second track the lower one; when it
            // is 0 they swap. Either way the pair bounds the same strip, so the filled area never
            // moves, and only which named line sits on which edge follows the flag.
            FormulaData limitup = IF(dullclass20 == 1, class1, dullclass2);
            limitup.Name = "track1_AR20";
            limitup.SetAttrs("width2,ColorBlack");
            // Mirror of the first track, always on the other edge, so the two together always span
            // one BandWidth of 2 units.
            FormulaData limitdown = IF(dullclass20 == 1, dullclass2, class1);
            limitdown.Name = "track2_AR20";
            limitdown.SetAttrs("width2,ColorBlack");
            // Fill used when the flag is 1. It tests the same flag as the tracks, so it covers the
            // strip exactly on bars where the period-80 EMA is non-negative.
            FormulaData cup = FILLRGN(dullclass20 == 1,
                limitup, limitdown);
            cup.SetAttrs("ExtendLR,Brush#FF0000FF");

            // Complementary fill with a second brush, used when the flag is 0. Because the flag is
            // built only from 1 or 0, each bar gets one of the two brushes for this strip.
            FormulaData cdown = FILLRGN((dullclass20 == 0),
                limitup, limitdown);
            cdown.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Second strip (band2 to band3, 38 to 36), for the period-76 flag. Each block after
            // this repeats the same four-series pattern one strip lower, with the driving period
            // falling by 4 each time.
            FormulaData limitupdull = IF(classf == 1, dullclass2, dullclass3);
            limitupdull.Name = "track1_AR19";
            limitupdull.SetAttrs("width2,ColorBlack");
            FormulaData limitdowndull = IF(classf == 1, dullclass3, dullclass2);
            limitdowndull.Name = "track2_AR19";
            limitdowndull.SetAttrs("width2,ColorBlack");
            FormulaData dullup = FILLRGN(classf == 1,
                limitupdull, limitdowndull);
            dullup.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData dulldown = FILLRGN((classf == 0),
                limitupdull, limitdowndull);
            dulldown.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Period 72 (A18), strip 36 to 34 (band3 to band4).
            FormulaData limitupa = IF(dullclass17 == 1, dullclass3, dullclass4);
            limitupa.Name = "track1_AR18";
            limitupa.SetAttrs("width2,ColorBlack");
            FormulaData limitdowna = IF(dullclass17 == 1, dullclass4, dullclass3);
            limitdowna.Name = "track2_AR18";
            limitdowna.SetAttrs("width2,ColorBlack");
            FormulaData cupa = FILLRGN(dullclass17 == 1,
                limitupa, limitdowna);
            cupa.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData cdowna = FILLRGN((dullclass17 == 0),
                limitupa, limitdowna);
            cdowna.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Period 68 (A17), strip 34 to 32 (band4 to band5).
            FormulaData limitupb = IF(dullclasse2 == 1, dullclass4, class5);
            limitupb.Name = "track1_AR17";
            limitupb.SetAttrs("width2,ColorBlack");
            FormulaData limitdownb = IF(dullclasse2 == 1, class5, dullclass4);
            limitdownb.Name = "track2_AR17";
            limitdownb.SetAttrs("width2,ColorBlack");
            FormulaData cupb = FILLRGN(dullclasse2 == 1,
                limitupb, limitdownb);
            cupb.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData cdownb = FILLRGN((dullclasse2 == 0),
                limitupb, limitdownb);
            cdownb.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData limitupbdull = IF(dullclass13 == 1, class5, dullclass6);
            limitupbdull.Name = "track1_AR16";
            limitupbdull.SetAttrs("width2,ColorBlack");
            FormulaData limitdownbdull = IF(dullclass13 == 1, dullclass6, class5);
            limitdownbdull.Name = "track2_AR16";
            limitdownbdull.SetAttrs("width2,ColorBlack");
            FormulaData dullupb = FILLRGN(dullclass13 == 1,
                limitupbdull, limitdownbdull);
            dullupb.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData dulldownb = FILLRGN((dullclass13 == 0),
                limitupbdull, limitdownbdull);
            dulldownb.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Period 60 (A15), strip 30 to 28 (band6 to band7).
            FormulaData limitupc = IF(classd == 1, dullclass6, dullclass7);
            limitupc.Name = "track1_AR15";
            limitupc.SetAttrs("width2,ColorBlack");
            FormulaData limitdownc = IF(classd == 1, dullclass7, dullclass6);
            limitdownc.Name = "track2_AR15";
            limitdownc.SetAttrs("width2,ColorBlack");
            FormulaData cupc = FILLRGN(classd == 1,
                limitupc, limitdownc);
            cupc.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData cdownc = FILLRGN((classd == 0),
                limitupc, limitdownc);
            cdownc.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData limitupd = IF(dullclass18 == 1, dullclass7, dullclass8);
            limitupd.Name = "track1_AR14";
            limitupd.SetAttrs("width2,ColorBlack");
            FormulaData limitdownd = IF(dullclass18 == 1, dullclass8, dullclass7);
            limitdownd.Name = "track2_AR14";
            limitdownd.SetAttrs("width2,ColorBlack");
            FormulaData cupd = FILLRGN(dullclass18 == 1,
                limitupd, limitdownd);
            cupd.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData cdownd = FILLRGN((dullclass18 == 0),
                limitupd, limitdownd);
            cdownd.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData limitupe = IF(dullclassh2 == 1, dullclass8, class9);
            limitupe.Name = "track1_AR13";
            limitupe.SetAttrs("width2,ColorBlack");
            FormulaData limitdowne = IF(dullclassh2 == 1, class9, dullclass8);
            limitdowne.Name = "track2_AR13";
            limitdowne.SetAttrs("width2,ColorBlack");
            FormulaData cupe = FILLRGN(dullclassh2 == 1,
                limitupe, limitdowne);
            cupe.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData cdowne = FILLRGN((dullclassh2 == 0),
                limitupe, limitdowne);
            cdowne.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Period 48 (A12), strip 24 to 22 (band9 to band10).
            FormulaData limitupf = IF(dullclassf == 1, class9, class10);
            limitupf.Name = "track1_AR12";
            limitupf.SetAttrs("width2,ColorBlack");
            FormulaData limitdownf = IF(dullclassf == 1, class10, class9);
            limitdownf.Name = "track2_AR12";
            limitdownf.SetAttrs("width2,ColorBlack");
            FormulaData cupf = FILLRGN(dullclassf == 1,
                limitupf, limitdownf);
            cupf.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData cdownf = FILLRGN((dullclassf == 0),
                limitupf, limitdownf);
            cdownf.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Period 44 (A11), strip 22 to 20 (band10 to band11). This is the last strip that uses
            // the first brush pair.
            FormulaData limitupg = IF(dullclass14 == 1, class10, class11);
            limitupg.Name = "track1_AR11";
            limitupg.SetAttrs("width2,ColorBlack");
            FormulaData limitdowng = IF(dullclass14 == 1, class11, class10);
            limitdowng.Name = "track2_AR11";
            limitdowng.SetAttrs("width2,ColorBlack");
            FormulaData cupg = FILLRGN(dullclass14 == 1,
                limitupg, limitdowng);
            cupg.SetAttrs("ExtendLR,Brush#FF0000FF");

            FormulaData cdowng = FILLRGN((dullclass14 == 0),
                limitupg, limitdowng);
            cdowng.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Period 40 (A10), strip 20 to 18 (band11 to band12). From here down to the period-4
            // strip, the fills switch to a second brush pair, so the ten strips fed by the faster
            // EMAs are set apart from the ten above them.
            FormulaData limituph = IF(classb == 1, class11, dullclass12);
            limituph.Name = "track1_AR10";
            limituph.SetAttrs("width2,ColorBlack");
            FormulaData limitdownh = IF(classb == 1, dullclass12, class11);
            limitdownh.Name = "track2_AR10";
            limitdownh.SetAttrs("width2,ColorBlack");
            FormulaData cuph = FILLRGN(classb == 1,
                limituph, limitdownh);
            cuph.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownh = FILLRGN((classb == 0),
                limituph, limitdownh);
            cdownh.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData limitupi = IF(dullclassi == 1, dullclass12, class13);
            limitupi.Name = "track1_AR9";
            limitupi.SetAttrs("width2,ColorBlack");
            FormulaData limitdowni = IF(dullclassi == 1, class13, dullclass12);
            limitdowni.Name = "track2_AR9";
            limitdowni.SetAttrs("width2,ColorBlack");
            FormulaData cupi = FILLRGN(dullclassi == 1,
                limitupi, limitdowni);
            cupi.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdowni = FILLRGN((dullclassi == 0),
                limitupi, limitdowni);
            cdowni.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Period 32 (A8), strip 16 to 14 (band13 to band14).
            FormulaData limitupj = IF(dullclassg == 1, class13, class14);
            limitupj.Name = "track1_AR8";
            limitupj.SetAttrs("width2,ColorBlack");
            FormulaData limitdownj = IF(dullclassg == 1, class14, class13);
            limitdownj.Name = "track2_AR8";
            limitdownj.SetAttrs("width2,ColorBlack");
            FormulaData cupj = FILLRGN(dullclassg == 1,
                limitupj, limitdownj);
            cupj.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownj = FILLRGN((dullclassg == 0),
                limitupj, limitdownj);
            cdownj.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData limitupk = IF(dullclasse == 1, class14, class15);
            limitupk.Name = "track1_AR7";
            limitupk.SetAttrs("width2,ColorBlack");
            FormulaData limitdownk = IF(dullclasse == 1, class15, class14);
            limitdownk.Name = "track2_AR7";
            limitdownk.SetAttrs("width2,ColorBlack");
            FormulaData cupk = FILLRGN(dullclasse == 1,
                limitupk, limitdownk);
            cupk.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownk = FILLRGN((dullclasse == 0),
                limitupk, limitdownk);
            cdownk.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Period 24 (A6), strip 12 to 10 (band15 to band16).
            FormulaData limitupl = IF(dullclassc == 1, class15, dullclass16);
            limitupl.Name = "track1_AR6";
            limitupl.SetAttrs("width2,ColorBlack");
            FormulaData limitdownl = IF(dullclassc == 1, dullclass16, class15);
            limitdownl.Name = "track2_AR6";
            limitdownl.SetAttrs("width2,ColorBlack");
            FormulaData cupl = FILLRGN(dullclassc == 1,
                limitupl, limitdownl);
            cupl.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownl = FILLRGN((dullclassc == 0),
                limitupl, limitdownl);
            cdownl.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData limitupm = IF(classh == 1, dullclass16, class17);
            limitupm.Name = "track1_AR5";
            limitupm.SetAttrs("width2,ColorBlack");
            FormulaData limitdownm = IF(classh == 1, class17, dullclass16);
            limitdownm.Name = "track2_AR5";
            limitdownm.SetAttrs("width2,ColorBlack");
            FormulaData cupm = FILLRGN(classh == 1,
                limitupm, limitdownm);
            cupm.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownm = FILLRGN((classh == 0),
                limitupm, limitdownm);
            cdownm.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Period 16 (A4), strip 8 to 6 (band17 to band18).
            FormulaData limitupn = IF(dullclass11 == 1, class17, class18);
            limitupn.Name = "track1_AR4";
            limitupn.SetAttrs("width2,ColorBlack");
            FormulaData limitdownn = IF(dullclass11 == 1, class18, class17);
            limitdownn.Name = "track2_AR4";
            limitdownn.SetAttrs("width2,ColorBlack");
            FormulaData cupn = FILLRGN(dullclass11 == 1,
                limitupn, limitdownn);
            cupn.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownn = FILLRGN((dullclass11 == 0),
                limitupn, limitdownn);
            cdownn.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData limitupo = IF(dullclass10 == 1, class18, dullclass19);
            limitupo.Name = "track1_AR3";
            limitupo.SetAttrs("width2,ColorBlack");
            FormulaData limitdowno = IF(dullclass10 == 1, dullclass19, class18);
            limitdowno.Name = "track2_AR3";
            limitdowno.SetAttrs("width2,ColorBlack");
            FormulaData cupo = FILLRGN(dullclass10 == 1,
                limitupo, limitdowno);
            cupo.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdowno = FILLRGN((dullclass10 == 0),
                limitupo, limitdowno);
            cdowno.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Period 8 (A2), strip 4 to 2 (band19 to band20).
            FormulaData limitupp = IF(dullclassa == 1, dullclass19, class20);
            limitupp.Name = "track1_AR2";
            limitupp.SetAttrs("width2,ColorBlack");
            FormulaData limitdownp = IF(dullclassa == 1, class20, dullclass19);
            limitdownp.Name = "track2_AR2";
            limitdownp.SetAttrs("width2,ColorBlack");
            FormulaData cupp = FILLRGN(dullclassa == 1,
                limitupp, limitdownp);
            cupp.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownp = FILLRGN((dullclassa == 0),
                limitupp, limitdownp);
            cdownp.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Period 4 (A1), the fastest flag, takes strip 2 to 0 (band20 to band21), directly
            // above the bottom strip.
            FormulaData limitupq = IF(classe == 1, class20, dullclass21);
            limitupq.Name = "track1_AR1";
            limitupq.SetAttrs("width2,ColorBlack");
            FormulaData limitdownq = IF(classe == 1, dullclass21, class20);
            limitdownq.Name = "track2_AR1";
            limitdownq.SetAttrs("width2,ColorBlack");
            FormulaData cupq = FILLRGN(classe == 1,
                limitupq, limitdownq);
            cupq.SetAttrs("ExtendLR,Brush#FF00FFFF");

            FormulaData cdownq = FILLRGN((classe == 0),
                limitupq, limitdownq);
            cdownq.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip (0 to -2) follows the change in the flag count, not a single flag.
            // Its condition is true when total is equal to or above the previous bar's total.
            // Example: 9 then 10, or 10 then 10, gives the first orientation; 10 then 9 gives the
            // second. The same comparison is written out again in the next two series.
            FormulaData limitupr = IF((total >= REF(total, 1)), dullclass21, class22);
            limitupr.Name = "track1_AR0";
            limitupr.SetAttrs("width2,ColorBlack");
            FormulaData limitdownr = IF((total >= REF(total, 1)), class22, dullclass21);
            limitdownr.Name = "track2_AR0";
            limitdownr.SetAttrs("width2,ColorBlack");
            // Fill used when the count rose or held, with a third brush.
            FormulaData cupr = FILLRGN((total >= REF(total, 1)),
                limitupr, limitdownr);
            cupr.SetAttrs("ExtendLR,Brush#FF00FF00");

            // Uses < as the exact complement of the >= above, so a tie falls to the rising fill,
            // not to this one.
            FormulaData cdownr = FILLRGN((total < REF(total, 1)),
                limitupr, limitdownr);
            cdownr.SetAttrs("ExtendLR,Brush#FF800000");

            // Set current bar text to invis mode
            SETTEXTVISIBLE(limitupq, false);
            SETTEXTVISIBLE(limitdownq, false);

            // The same call follows for both tracks of every strip, 21 pairs in all. The fill
            // series are not passed to it.
            SETTEXTVISIBLE(limitupp, false);
            SETTEXTVISIBLE(limitdownp, false);

            SETTEXTVISIBLE(limitupo, false);
            SETTEXTVISIBLE(limitdowno, false);

            SETTEXTVISIBLE(limitupn, false);
            SETTEXTVISIBLE(limitdownn, false);

            SETTEXTVISIBLE(limitupm, false);
            SETTEXTVISIBLE(limitdownm, false);

            SETTEXTVISIBLE(limitupl, false);
            SETTEXTVISIBLE(limitdownl, false);

            SETTEXTVISIBLE(limitupk, false);
            SETTEXTVISIBLE(limitdownk, false);

            SETTEXTVISIBLE(limitupj, false);
            SETTEXTVISIBLE(limitdownj, false);

            SETTEXTVISIBLE(limitupi, false);
            SETTEXTVISIBLE(limitdowni, false);

            SETTEXTVISIBLE(limituph, false);
            SETTEXTVISIBLE(limitdownh, false);

            SETTEXTVISIBLE(limitupg, false);
            SETTEXTVISIBLE(limitdowng, false);

            SETTEXTVISIBLE(limitupf, false);
            SETTEXTVISIBLE(limitdownf, false);

            SETTEXTVISIBLE(limitupe, false);
            SETTEXTVISIBLE(limitdowne, false);

            SETTEXTVISIBLE(limitupd, false);
            SETTEXTVISIBLE(limitdownd, false);

            SETTEXTVISIBLE(limitupc, false);
            SETTEXTVISIBLE(limitdownc, false);

            SETTEXTVISIBLE(limitupbdull, false);
            SETTEXTVISIBLE(limitdownbdull, false);

            SETTEXTVISIBLE(limitupb, false);
            SETTEXTVISIBLE(limitdownb, false);

            SETTEXTVISIBLE(limitupa, false);
            SETTEXTVISIBLE(limitdowna, false);

            SETTEXTVISIBLE(limitupdull, false);
            SETTEXTVISIBLE(limitdowndull, false);

            SETTEXTVISIBLE(limitup, false);
            SETTEXTVISIBLE(limitdown, false);

            // Hiding runs from the period-4 strip up to period 80 and ends with the bottom strip.
            // Each call names one series, so any strip added to the chart needs its own pair of
            // calls here.
            SETTEXTVISIBLE(limitupr, false);
            SETTEXTVISIBLE(limitdownr, false);

            // Series are grouped in fours from the top strip down to the bottom one: first track,
            // second track, fill for the true condition, fill for the false one, 84 in total. The
            // raw force, the flags, the count and the grid edges serve only as inputs and are not
            // in this array, so the names and attributes set on them above are not carried in this
            // package.
            return new FormulaPackage(new FormulaData[] { limitup,
                limitdown, cup, cdown, limitupdull,
                limitdowndull, dullup, dulldown,
                limitupa, limitdowna, cupa, cdowna,
                limitupb, limitdownb, cupb, cdownb,
                limitupbdull, limitdownbdull,
                dullupb, dulldownb, limitupc, limitdownc,
                cupc, cdownc, limitupd, limitdownd,
                cupd, cdownd, limitupe, limitdowne,
                cupe, cdowne, limitupf, limitdownf,
                cupf, cdownf, limitupg, limitdowng,
                cupg, cdowng, limituph, limitdownh,
                cuph, cdownh, limitupi, limitdowni,
                cupi, cdowni, limitupj, limitdownj,
                cupj, cdownj, limitupk, limitdownk,
                cupk, cdownk, limitupl, limitdownl,
                cupl, cdownl, limitupm, limitdownm,
                cupm, cdownm, limitupn, limitdownn,
                cupn, cdownn, limitupo, limitdowno,
                cupo, cdowno, limitupp, limitdownp,
                cupp, cdownp, limitupq, limitdownq,
                cupq, cdownq, limitupr, limitdownr,
                cupr, cdownr }, "");
        }

        /// <summary>
        /// Fixed display name. It depends on neither the data nor any call to Run.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
