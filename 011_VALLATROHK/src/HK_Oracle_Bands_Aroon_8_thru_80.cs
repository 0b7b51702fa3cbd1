/*
 * Draws an indicator panel that rates ten Aroon lookbacks (8 to 80 in steps of 8) as up or not. It
 * sums them into a 0–100 score, adds a 3-bar average and a fixed 50 line, and paints one
 * horizontal strip per lookback. Run builds fixed band levels first, then the ten 0/1 flags, then
 * a pair of track lines and two conditional fills between adjacent bands for each flag. The
 * longest lookback sits in the top strip and the shortest at the bottom. Each series is a
 * FormulaData built from earlier ones, so declaration order is dependency order, and the returned
 * array decides what the host receives.
 */
using System.ComponentModel;
using System.Drawing;

/// <summary>
/// 这是一个 Edge 下的存盘式脚本（择时）。
/// </summary>
namespace VALLATRO.HK //必须使用这个名字空间
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Aroon_8_thru_80 : JalveVel.Edge.Scripting.FormulaBase
    {

        /// <summary>
        /// Computes every series on each call from the supplied provider and returns them packaged
        /// together.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before the first FML, IF or MA call below, so those calls run with this
            // provider already on the instance.
            this.DataProvider = DP;

            // Eleven band levels come out of the range below, giving ten strips, one per Aroon
            // flag; width divides the range, so it must not be zero.
            JalveVel.Edge.Scripting.FormulaData width = 11;
            width.Name = "width";

            JalveVel.Edge.Scripting.FormulaData lowest = 0;
            lowest.Name = "lowest";

            JalveVel.Edge.Scripting.FormulaData highest = 110;
            highest.Name = "highest";

            // With these constants BandWidth = (110 - 0) / 11 = 10, so band1 through band11 land
            // at 100, 90, 80 … 10, 0; changing highest, lowest or width moves every strip
            // together.
            JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest ) / width;
            BandWidth.Name = "BandWidth";

            // band1 starts one step below highest, so the top strip runs 100..90 and the whole
            // band scale matches Total's 0..100 range.
            JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when Aroon up is at or above Aroon down for its period and 0
            // otherwise, so a tie counts as 1; A5 through A50 read periods 8 through 80 in steps
            // of 8, in that order.
            JalveVel.Edge.Scripting.FormulaData A5 = IF(FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]") >= 0, 1, 0);
            A5.Name = "A5";

            JalveVel.Edge.Scripting.FormulaData A10 = IF(FML("Aroon(16)[UP]") - FML("Aroon(16)[DOWN]") >= 0, 1, 0);
            A10.Name = "A10";

            JalveVel.Edge.Scripting.FormulaData A15 = IF(FML("Aroon(24)[UP]") - FML("Aroon(24)[DOWN]") >= 0, 1, 0);
            A15.Name = "A15";

            JalveVel.Edge.Scripting.FormulaData A20 = IF(FML("Aroon(32)[UP]") - FML("Aroon(32)[DOWN]") >= 0, 1, 0);
            A20.Name = "A20";

            JalveVel.Edge.Scripting.FormulaData A25 = IF(FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]") >= 0, 1, 0);
            A25.Name = "A25";

            JalveVel.Edge.Scripting.FormulaData A30 = IF(FML("Aroon(48)[UP]") - FML("Aroon(48)[DOWN]") >= 0, 1, 0);
            A30.Name = "A30";

            JalveVel.Edge.Scripting.FormulaData A35 = IF(FML("Aroon(56)[UP]") - FML("Aroon(56)[DOWN]") >= 0, 1, 0);
            A35.Name = "A35";

            JalveVel.Edge.Scripting.FormulaData A40 = IF(FML("Aroon(64)[UP]") - FML("Aroon(64)[DOWN]") >= 0, 1, 0);
            A40.Name = "A40";

            JalveVel.Edge.Scripting.FormulaData A45 = IF(FML("Aroon(72)[UP]") - FML("Aroon(72)[DOWN]") >= 0, 1, 0);
            A45.Name = "A45";

            JalveVel.Edge.Scripting.FormulaData A50 = IF(FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]") >= 0, 1, 0);
            A50.Name = "A50";

            // The ten flags are each 0 or 1, so Total runs 0..100 in steps of 10; for example
            // seven set flags give 70, on the same scale as the bands.
            JalveVel.Edge.Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // A 3-bar simple average of Total: bars scoring 60, 70 and 80 give 70, so TotalA lags
            // Total on turns.
            JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Constant midpoint line on the score scale; Total above it means at least six of the
            // ten flags are set.
            JalveVel.Edge.Scripting.FormulaData level50 = 50;
            level50.SetAttrs(" Color#FF000000,Width2,Label50");


            // When A50 is 1, track1 is the upper band (band1, 100) and track2 the lower (band2,
            // 90); when 0 they swap, so the pair always spans the same 100..90 strip.
            JalveVel.Edge.Scripting.FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // A50 is always 0 or 1, so exactly one of the two fills is active on any bar: UP when
            // the flag is set, DOWN when it is clear, each with its own brush.
            JalveVel.Edge.Scripting.FormulaData UP_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            UP_AR50.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            DOWN_AR50.SetAttrs("Brush#70800000");


            // Same pattern one strip lower: A45, from Aroon(72), occupies 90..80 between band2 and
            // band3.
            JalveVel.Edge.Scripting.FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            UP_AR45.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            DOWN_AR45.SetAttrs("Brush#70800000");


            // A40, from Aroon(64), takes the 80..70 strip between band3 and band4.
            JalveVel.Edge.Scripting.FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            UP_AR40.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            DOWN_AR40.SetAttrs("Brush#70800000");


            // A35, from Aroon(56), takes the 70..60 strip between band4 and band5.
            JalveVel.Edge.Scripting.FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            UP_AR35.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            DOWN_AR35.SetAttrs("Brush#70800000");


            // A30, from Aroon(48), takes 60..50; band6 is 50, so this strip's lower edge coincides
            // with level50.
            JalveVel.Edge.Scripting.FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            UP_AR30.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            DOWN_AR30.SetAttrs("Brush#70800000");


            // A25, from Aroon(40), takes the 50..40 strip directly under the 50 line.
            JalveVel.Edge.Scripting.FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            UP_AR25.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            DOWN_AR25.SetAttrs("Brush#70800000");


            // A20, from Aroon(32), takes the 40..30 strip between band7 and band8.
            JalveVel.Edge.Scripting.FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            UP_AR20.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            DOWN_AR20.SetAttrs("Brush#70800000");


            // A15, from Aroon(24), takes the 30..20 strip between band8 and band9.
            JalveVel.Edge.Scripting.FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            UP_AR15.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            DOWN_AR15.SetAttrs("Brush#70800000");


            // A10, from Aroon(16), takes the 20..10 strip between band9 and band10.
            JalveVel.Edge.Scripting.FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            UP_AR10.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            DOWN_AR10.SetAttrs("Brush#70800000");


            // The shortest lookback, Aroon(8), takes the bottom strip 10..0, ending on band11,
            // which equals lowest.
            JalveVel.Edge.Scripting.FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            JalveVel.Edge.Scripting.FormulaData UP_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            UP_AR5.SetAttrs("Brush#70008000");

            JalveVel.Edge.Scripting.FormulaData DOWN_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            DOWN_AR5.SetAttrs("Brush#70800000");

            // Text display is turned off for all twenty track lines; Total, TotalA, level50 and
            // the fills keep their settings.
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


            // Output order is the three score lines first, then four entries per lookback from
            // period 80 down to 8, matching the strips from top to bottom.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Total
                
                , TotalA
                , level50

                   , track1_AR50
                   , track2_AR50
                   , UP_AR50
                   , DOWN_AR50

                   , track1_AR45
                   , track2_AR45
                   , UP_AR45
                   , DOWN_AR45

                   , track1_AR40
                   , track2_AR40
                   , UP_AR40
                   , DOWN_AR40

                   , track1_AR35
                   , track2_AR35
                   , UP_AR35
                   , DOWN_AR35

                   , track1_AR30
                   , track2_AR30
                   , UP_AR30
                   , DOWN_AR30

                   , track1_AR25
                   , track2_AR25
                   , UP_AR25
                   , DOWN_AR25

                   , track1_AR20
                   , track2_AR20
                   , UP_AR20
                   , DOWN_AR20

                   , track1_AR15
                   , track2_AR15
                   , UP_AR15
                   , DOWN_AR15

                   , track1_AR10
                   , track2_AR10
                   , UP_AR10
                   , DOWN_AR10

                   , track1_AR5
                   , track2_AR5
                   , UP_AR5
                   , DOWN_AR5


                }, "");

        }

        /// <summary>
        /// Name shown for this formula by the host; it is a fixed string, independent of the data.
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
