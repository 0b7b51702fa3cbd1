/*
 * Draws a ten-row ribbon and a 0 to 100 score from ten momentum pairs on the close. Run turns each
 * pair into a percentage oscillator, the gap between a faster and a slower exponential average of
 * CLOSE. Each oscillator is compared with its own smoothed signal, giving a 1 or 0 flag per bar.
 * The flags are summed into a score that has a 3-bar average. They also choose which of two
 * brushes fills each pair's row between fixed band levels. The longest pair sits in the top row
 * and the shortest in the bottom one.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The formula keeps no state of its own apart from the inherited DataProvider. All the work
    /// happens in Run, and the two overridden properties only supply a display name and an empty
    /// description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v2_5_Thru_50()
        { }

        /// <summary>
        /// The provider is stored before any series is built, so CLOSE is read only after it is
        /// set. Only Total, TotalA and each row's tracks and fills go into the returned package.
        /// The oscillators, signals, flags and band levels are intermediates and are not in the
        /// output themselves.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // This is the percentage gap between the 3- and 5-period averages, relative to the
            // slower one. Example: EMA(CLOSE,3) = 102 and EMA(CLOSE,5) = 100 give (102 - 100) /
            // 100 * 100 = 2.0. This shortest pair uses 3 as its fast period. Every later pair uses
            // the previous pair's slow period as its fast one: 5/10, 10/15, and so on to 45/50.
            var PPO5 = (FormulaBase.EMA(CLOSE, 3.0) - FormulaBase.EMA(CLOSE, 5.0)) / FormulaBase.EMA(CLOSE, 5.0) * 100.0;
            {
                PPO5.Name = "PPO5";
            }
            // Each signal is an EMA of its oscillator over the pair's slow period, so M5 averages
            // 5 bars and M50 averages 50. Longer pairs therefore react more slowly in both the
            // oscillator and its signal.
            var M5 = (FormulaBase.EMA(PPO5, 5.0));
            {
                M5.Name = "M5";
            }
            // This is the same formula as PPO5 moved one step along, with fast 5 and slow 10. Each
            // of the ten oscillators feeds exactly one flag and one chart row further down.
            var PPO10 = (FormulaBase.EMA(CLOSE, 5.0) - FormulaBase.EMA(CLOSE, 10.0)) / FormulaBase.EMA(CLOSE, 10.0) * 100.0;
            {
                PPO10.Name = "PPO10";
            }
            var M10 = (FormulaBase.EMA(PPO10, 10.0));
            {
                M10.Name = "M10";
            }
            var PPO15 = (FormulaBase.EMA(CLOSE, 10.0) - FormulaBase.EMA(CLOSE, 15.0)) / FormulaBase.EMA(CLOSE, 15.0) * 100.0;
            {
                PPO15.Name = "PPO15";
            }
            var M15 = (FormulaBase.EMA(PPO15, 15.0));
            {
                M15.Name = "M15";
            }
            var PPO20 = (FormulaBase.EMA(CLOSE, 15.0) - FormulaBase.EMA(CLOSE, 20.0)) / FormulaBase.EMA(CLOSE, 20.0) * 100.0;
            {
                PPO20.Name = "PPO20";
            }
            var M20 = (FormulaBase.EMA(PPO20, 20.0));
            {
                M20.Name = "M20";
            }
            var PPO25 = (FormulaBase.EMA(CLOSE, 20.0) - FormulaBase.EMA(CLOSE, 25.0)) / FormulaBase.EMA(CLOSE, 25.0) * 100.0;
            {
                PPO25.Name = "PPO25";
            }
            var M25 = (FormulaBase.EMA(PPO25, 25.0));
            {
                M25.Name = "M25";
            }
            var PPO30 = (FormulaBase.EMA(CLOSE, 25.0) - FormulaBase.EMA(CLOSE, 30.0)) / FormulaBase.EMA(CLOSE, 30.0) * 100.0;
            {
                PPO30.Name = "PPO30";
            }
            var M30 = (FormulaBase.EMA(PPO30, 30.0));
            {
                M30.Name = "M30";
            }
            var PPO35 = (FormulaBase.EMA(CLOSE, 30.0) - FormulaBase.EMA(CLOSE, 35.0)) / FormulaBase.EMA(CLOSE, 35.0) * 100.0;
            {
                PPO35.Name = "PPO35";
            }
            var M35 = (FormulaBase.EMA(PPO35, 35.0));
            {
                M35.Name = "M35";
            }
            var PPO40 = (FormulaBase.EMA(CLOSE, 35.0) - FormulaBase.EMA(CLOSE, 40.0)) / FormulaBase.EMA(CLOSE, 40.0) * 100.0;
            {
                PPO40.Name = "PPO40";
            }
            var M40 = (FormulaBase.EMA(PPO40, 40.0));
            {
                M40.Name = "M40";
            }
            var PPO45 = (FormulaBase.EMA(CLOSE, 40.0) - FormulaBase.EMA(CLOSE, 45.0)) / FormulaBase.EMA(CLOSE, 45.0) * 100.0;
            {
                PPO45.Name = "PPO45";
            }
            var M45 = (FormulaBase.EMA(PPO45, 45.0));
            {
                M45.Name = "M45";
            }
            // This is the longest pair, 45 against 50, with a 50-bar signal. Its flag drives the
            // top row of the ribbon.
            var PPO50 = (FormulaBase.EMA(CLOSE, 45.0) - FormulaBase.EMA(CLOSE, 50.0)) / FormulaBase.EMA(CLOSE, 50.0) * 100.0;
            {
                PPO50.Name = "PPO50";
            }
            var M50 = (FormulaBase.EMA(PPO50, 50.0));
            {
                M50.Name = "M50";
            }


            // width, lowest and highest are constant series, so every band derived from them is a
            // flat line.
            var width = (FormulaData)11.0;
            {
                width.Name = "width";
            }
            var lowest = (FormulaData)0.0;
            {
                lowest.Name = "lowest";
            }
            var highest = (FormulaData)110.0;
            {
                highest.Name = "highest";
            }
            // With these constants, BandWidth = (110 - 0) / 11 = 10.
            var BandWidth = (highest - lowest) / width;
            {
                BandWidth.Name = "BandWidth";
            }

            // The bands step down by BandWidth from highest: band1 = 100, band2 = 90, and so on to
            // band11 = 0. These eleven levels bound ten rows of height 10 that cover 0 to 100, the
            // same range as Total, so the ribbon and the score share one scale. Changing width,
            // lowest or highest moves every row at once.
            var band1 = highest - BandWidth;
            {
                band1.Name = "band1";
                band1.SetAttrs("Width2,ColorBlack");
            }
            var band2 = band1 - BandWidth;
            {
                band2.Name = "band2";
                band2.SetAttrs("Width2,ColorBlack");

            }
            var band3 = band2 - BandWidth;
            {
                band3.Name = "band3";
                band3.SetAttrs("Width2,ColorBlack");
            }
            var band4 = band3 - BandWidth;
            {
                band4.Name = "band4";
                band4.SetAttrs("Width2,ColorBlack");
            }
            var band5 = band4 - BandWidth;
            {
                band5.Name = "band5";
                band5.SetAttrs("Width2,ColorBlack");
            }
            var band6 = band5 - BandWidth;
            {
                band6.Name = "band6";
                band6.SetAttrs("Width2,ColorBlack");
            }
            var band7 = band6 - BandWidth;
            {
                band7.Name = "band7";
                band7.SetAttrs("Width2,ColorBlack");
            }
            var band8 = band7 - BandWidth;
            {
                band8.Name = "band8";
                band8.SetAttrs("Width2,ColorBlack");
            }
            var band9 = band8 - BandWidth;
            {
                band9.Name = "band9";
                band9.SetAttrs("Width2,ColorBlack");
            }
            var band10 = band9 - BandWidth;
            {
                band10.Name = "band10";
                band10.SetAttrs("Width2,ColorBlack");
            }
            var band11 = band10 - BandWidth;
            {
                band11.Name = "band11";
                // Eleven subtractions of BandWidth use up the whole 110 span, so band11 equals
                // lowest here.
                band11.SetAttrs("Width2,ColorBlack");
            }

            //moving average accumulative ratio
            var A5 = (FormulaBase.IF((PPO5 >= M5), 1, 0));
            {
                A5.Name = "A5";
            }
            // Each flag, like A5 above, is 1 when the oscillator is at or above its signal and 0
            // otherwise. Equality counts as 1 because of the >= test. IF only yields 1 or 0 here,
            // so the later tests A == 1 and A == 0 are complementary on every bar.
            var A10 = (FormulaBase.IF((PPO10 >= M10), 1, 0));
            {
                A10.Name = "A10";
            }
            var A15 = (FormulaBase.IF((PPO15 >= M15), 1, 0));
            {
                A15.Name = "A15";
            }
            var A20 = (FormulaBase.IF((PPO20 >= M20), 1, 0));
            {
                A20.Name = "A20";
            }
            var A25 = (FormulaBase.IF((PPO25 >= M25), 1, 0));
            {
                A25.Name = "A25";
            }
            var A30 = (FormulaBase.IF((PPO30 >= M30), 1, 0));
            {
                A30.Name = "A30";
            }
            var A35 = (FormulaBase.IF((PPO35 >= M35), 1, 0));
            {
                A35.Name = "A35";
            }
            var A40 = (FormulaBase.IF((PPO40 >= M40), 1, 0));
            {
                A40.Name = "A40";
            }
            var A45 = (FormulaBase.IF((PPO45 >= M45), 1, 0));
            {
                A45.Name = "A45";
            }
            var A50 = (FormulaBase.IF((PPO50 >= M50), 1, 0));
            {
                A50.Name = "A50";
            }

            // Total is the sum of the ten flags times 10, so it runs from 0 to 100 in steps of 10.
            // Example: seven flags at 1 give 7 * 10 = 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            {
                Total.Name = "Total";
                Total.SetAttrs("Width2,ColorBlack");
            }
            // TotalA is a simple 3-bar average of Total that smooths its steps. Example: Totals of
            // 60, 70 and 80 on the last three bars give 70.
            var TotalA = (FormulaBase.MA(Total, 3));
            {
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width2,ColorRed");
            }

            // 50
            var track1_AR50 = FormulaBase.IF(A50 == 1, band1, band2);
            {
                // The top row uses the pair-50 flag between band1 (100) and band2 (90). track1 and
                // track2 take opposite bands, so they always enclose the same strip and only swap
                // when A50 changes. track1 sits on the upper edge while the flag is 1 and on the
                // lower edge while it is 0.
                track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            }
            var track2_AR50 = FormulaBase.IF(A50 == 1, band2, band1);
            {
                track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            }
            // FILLRGN shades between the two tracks only on bars where its condition holds. The
            // two fills use complementary conditions, so each bar of the row gets exactly one of
            // the two brushes. The first brush applies while A50 is 1 and the second while it is
            // 0.
            var redArea_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            {
                redArea_AR50.SetAttrs("Brush#70008000");
            }
            var blueArea_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            {
                blueArea_AR50.SetAttrs("Brush#70800000");
            }

            // 45
            var track1_AR45 = FormulaBase.IF(A45 == 1, band2, band3);
            {
                // Each lower row repeats the same four-series pattern one band lower. Pair 45
                // spans band2 to band3 (90 to 80), pair 40 spans band3 to band4, and so on down to
                // pair 5 on band10 to band11. The rows keep to adjacent band pairs, so the strips
                // neither overlap nor leave gaps.
                track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            }
            var track2_AR45 = FormulaBase.IF(A45 == 1, band3, band2);
            {
                track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            {
                redArea_AR45.SetAttrs("Brush#70008000");
            }
            var blueArea_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            {
                blueArea_AR45.SetAttrs("Brush#70800000");
            }

            // 40
            var track1_AR40 = FormulaBase.IF(A40 == 1, band3, band4);
            {
                track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            }
            var track2_AR40 = FormulaBase.IF(A40 == 1, band4, band3);
            {
                track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            {
                redArea_AR40.SetAttrs("Brush#70008000");
            }
            var blueArea_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            {
                blueArea_AR40.SetAttrs("Brush#70800000");
            }

            //35
            var track1_AR35 = FormulaBase.IF(A35 == 1, band4, band5);
            {
                track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            }
            var track2_AR35 = FormulaBase.IF(A35 == 1, band5, band4);
            {
                track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            {
                redArea_AR35.SetAttrs("Brush#70008000");
            }
            var blueArea_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            {
                blueArea_AR35.SetAttrs("Brush#70800000");
            }

            // 30
            var track1_AR30 = FormulaBase.IF(A30 == 1, band5, band6);
            {
                track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            }
            var track2_AR30 = FormulaBase.IF(A30 == 1, band6, band5);
            {
                track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            {
                redArea_AR30.SetAttrs("Brush#70008000");
            }
            var blueArea_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            {
                blueArea_AR30.SetAttrs("Brush#70800000");
            }

            // 25
            var track1_AR25 = FormulaBase.IF(A25 == 1, band6, band7);
            {
                track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            }
            var track2_AR25 = FormulaBase.IF(A25 == 1, band7, band6);
            {
                track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            {
                redArea_AR25.SetAttrs("Brush#70008000");
            }
            var blueArea_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            {
                blueArea_AR25.SetAttrs("Brush#70800000");
            }

            //20
            var track1_AR20 = FormulaBase.IF(A20 == 1, band7, band8);
            {
                track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            }
            var track2_AR20 = FormulaBase.IF(A20 == 1, band8, band7);
            {
                track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            {
                redArea_AR20.SetAttrs("Brush#70008000");
            }
            var blueArea_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            {
                blueArea_AR20.SetAttrs("Brush#70800000");
            }

            // 15
            var track1_AR15 = FormulaBase.IF(A15 == 1, band8, band9);
            {
                track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            }
            var track2_AR15 = FormulaBase.IF(A15 == 1, band9, band8);
            {
                track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            {
                redArea_AR15.SetAttrs("Brush#70008000");
            }
            var blueArea_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            {
                blueArea_AR15.SetAttrs("Brush#70800000");
            }

            // 10
            var track1_AR10 = FormulaBase.IF(A10 == 1, band9, band10);
            {
                track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            }
            var track2_AR10 = FormulaBase.IF(A10 == 1, band10, band9);
            {
                track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            {
                redArea_AR10.SetAttrs("Brush#70008000");
            }
            var blueArea_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            {
                blueArea_AR10.SetAttrs("Brush#70800000");
            }

            // 5
            var track1_AR5 = FormulaBase.IF(A5 == 1, band10, band11);
            {
                // The shortest pair takes the bottom strip, between band10 (10) and band11 (0).
                track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            }
            var track2_AR5 = FormulaBase.IF(A5 == 1, band11, band10);
            {
                track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            }
            var redArea_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            {
                redArea_AR5.SetAttrs("Brush#70008000");
            }
            var blueArea_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            {
                blueArea_AR5.SetAttrs("Brush#70800000");
            }




            // Text display is switched off for every track series, since the tracks only take band
            // levels that mark row edges. Total and TotalA are left unchanged.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);

            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);

            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);

            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);

            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);

            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);

            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);

            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);

            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);



            // The output lists Total and TotalA first, then the rows from pair 50 down to pair 5.
            // Each row appears as its two tracks followed by its two fills. A new row would need
            // its four series added here as well as the bands and flag it uses.
            return new FormulaPackage(new FormulaData[]
            {
                Total, TotalA,
                track1_AR50, track2_AR50, redArea_AR50, blueArea_AR50,
                track1_AR45, track2_AR45, redArea_AR45, blueArea_AR45,
                track1_AR40, track2_AR40, redArea_AR40, blueArea_AR40,
                track1_AR35, track2_AR35, redArea_AR35, blueArea_AR35,
                track1_AR30, track2_AR30, redArea_AR30, blueArea_AR30,
                track1_AR25, track2_AR25, redArea_AR25, blueArea_AR25,
                track1_AR20, track2_AR20, redArea_AR20, blueArea_AR20,
                track1_AR15, track2_AR15, redArea_AR15, blueArea_AR15,
                track1_AR10, track2_AR10, redArea_AR10, blueArea_AR10,
                track1_AR5, track2_AR5, redArea_AR5, blueArea_AR5
            }, "");
        }



        /// <summary>
        /// This is the short display name; the Description below is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";

    }


}
