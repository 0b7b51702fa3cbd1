/*
 * Plots ten PPO trend flags as a stack of filled strips, plus a score on a 0 to 100 scale. Run
 * computes ten percentage price oscillators from pairs of close EMAs (3 and 7, then 7 and 14, and
 * so on up to 63 and 70). It compares each oscillator with an EMA of itself to get a 0 or 1 flag,
 * then adds the flags and multiplies by ten to get Total. A fixed ladder of eleven levels from 100
 * down to 0 gives each flag a ten-unit strip, with the longest-period pair at the top and the
 * shortest at the bottom. Each strip gets two track lines and two fill regions keyed to its flag,
 * and all of them are returned in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v2_7_Thru_70()
            : base()
        {
        }

        /// <summary>
        /// Builds every output series from DP in one pass. Each statement is a whole-series
        /// expression, so the order of the statements only has to follow their data dependencies.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first so that CLOSE and the indicator calls below work on the provider
            // passed in.
            DataProvider = DP;

            //PPO OF 3 AND 7
            FormulaData PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 7)) / EMA(CLOSE, 7) * 100;
            // PPO5 is the gap between the 3- and 7-period EMAs of close, as a percent of the
            // 7-period EMA. For example, EMA3 = 101 and EMA7 = 100 give (101 - 100) / 100 * 100 =
            // 1. Each later PPO uses the same formula with its own pair of periods.
            PPO5.Name = "PPO5";
            // The signal line for each PPO is an EMA of that PPO whose period equals the pair's
            // longer period, so M5 uses 7 and M50 uses 70.
            FormulaData M5 = EMA(PPO5, 7);
            M5.Name = "M5";

            //PPO OF 7 AND 14
            FormulaData PPO10 = (EMA(CLOSE, 7) - EMA(CLOSE, 14)) / EMA(CLOSE, 14) * 100;
            PPO10.Name = "PPO10";
            FormulaData M10 = EMA(PPO10, 14);
            M10.Name = "M10";

            //PPO OF 14 AND 21
            FormulaData PPO15 = (EMA(CLOSE, 14) - EMA(CLOSE, 21)) / EMA(CLOSE, 21) * 100;
            PPO15.Name = "PPO15";
            FormulaData M15 = EMA(PPO15, 21);
            M15.Name = "M15";

            //PPO OF 21 AND 28
            FormulaData PPO20 = (EMA(CLOSE, 21) - EMA(CLOSE, 28)) / EMA(CLOSE, 28) * 100;
            PPO20.Name = "PPO20";
            FormulaData M20 = EMA(PPO20, 28);
            M20.Name = "M20";

            //PPO OF 28 AND 35
            FormulaData PPO25 = (EMA(CLOSE, 28) - EMA(CLOSE, 35)) / EMA(CLOSE, 35) * 100;
            PPO25.Name = "PPO25";
            FormulaData M25 = EMA(PPO25, 35);
            M25.Name = "M25";

            //PPO OF 35 AND 42
            FormulaData PPO30 = (EMA(CLOSE, 35) - EMA(CLOSE, 42)) / EMA(CLOSE, 42) * 100;
            PPO30.Name = "PPO30";
            FormulaData M30 = EMA(PPO30, 42);
            M30.Name = "M30";

            //PPO OF 42 AND 49
            FormulaData PPO35 = (EMA(CLOSE, 42) - EMA(CLOSE, 49)) / EMA(CLOSE, 49) * 100;
            PPO35.Name = "PPO35";
            FormulaData M35 = EMA(PPO35, 49);
            M35.Name = "M35";

            //PPO OF 49 AND 56
            FormulaData PPO40 = (EMA(CLOSE, 49) - EMA(CLOSE, 56)) / EMA(CLOSE, 56) * 100;
            PPO40.Name = "PPO40";
            FormulaData M40 = EMA(PPO40, 56);
            M40.Name = "M40";

            //PPO OF 56 AND 63
            FormulaData PPO45 = (EMA(CLOSE, 56) - EMA(CLOSE, 63)) / EMA(CLOSE, 63) * 100;
            PPO45.Name = "PPO45";
            FormulaData M45 = EMA(PPO45, 63);
            M45.Name = "M45";

            //PPO OF 63 AND 70
            FormulaData PPO50 = (EMA(CLOSE, 63) - EMA(CLOSE, 70)) / EMA(CLOSE, 70) * 100;
            PPO50.Name = "PPO50";
            // The last pair needs the most history: PPO50 rests on a 70-period EMA, and M50
            // smooths it again over 70 bars.
            FormulaData M50 = EMA(PPO50, 70);
            M50.Name = "M50";

            // These three constants set the ladder. Lowest and highest bound it, and width is the
            // number of equal steps between them.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            // With the values above, BandWidth = (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 starts one step below highest, so band1 = 100, band2 = 90, and so on down to
            // band11 = 110 - 11 * 10 = 0, which lands on lowest. The eleven levels bound ten
            // strips, one per flag. Changing width or highest without adjusting the other moves
            // band11 off zero and shifts the strips against Total's 0 to 100 range.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            //IF EACH PPO (5,10,15,20,25,30,35,40,45,50) IS AT OR ABOVE ITS EMA IT IS 1, ELSE WILL BE 0
            FormulaData A5 = IF(PPO5 >= M5, 1, 0);
            A5.Name = "A5";
            // Equality counts as 1, so a PPO sitting exactly on its signal line scores the same as
            // one above it. Each flag can only be 0 or 1, and the paired fill conditions below
            // depend on that.
            FormulaData A10 = IF(PPO10 >= M10, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PPO15 >= M15, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PPO20 >= M20, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PPO25 >= M25, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PPO30 >= M30, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PPO35 >= M35, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PPO40 >= M40, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PPO45 >= M45, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PPO50 >= M50, 1, 0);
            A50.Name = "A50";

            //TOTAL OF ALL PPO BAND 1,0
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Total counts how many of the ten flags are 1 and multiplies by ten, so it runs from
            // 0 to 100 in steps of ten. For example, seven flags at 1 give 70, which is band4's
            // level.
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            //MA OF PPO TOTAL 1<>0
            FormulaData TotalA = MA(Total, 3);
            // TotalA is a 3-period MA of Total and is returned alongside it on the same scale.
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            //*****************PPO BAND COLOR BAR CONFIGURATION*****************
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            // The A50 strip spans band1 (100) to band2 (90). When A50 is 1, track1 takes the upper
            // level and track2 the lower; when it is 0 the two swap. The strip covers the same
            // span either way, and only which track is on top changes.
            track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // FILLRGN fills between the two tracks on bars where its condition holds. Because A50
            // is only ever 0 or 1, exactly one of the G and R fills applies on each bar, each with
            // its own brush.
            FormulaData FillRegion_AR50G = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            FillRegion_AR50G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR50R = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            FillRegion_AR50R.SetAttrs("Brush#70800000");

            // Each following block repeats the same pattern one step lower, so A45 uses band2 to
            // band3 (90 to 80). To add a strip, add a band, raise width so the steps still reach
            // lowest, and add both a block here and its four entries in the package.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR45G = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            FillRegion_AR45G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR45R = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            FillRegion_AR45R.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR40G = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            FillRegion_AR40G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR40R = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            FillRegion_AR40R.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR35G = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            FillRegion_AR35G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR35R = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            FillRegion_AR35R.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR30G = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            FillRegion_AR30G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR30R = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            FillRegion_AR30R.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR25G = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            FillRegion_AR25G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR25R = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            FillRegion_AR25R.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR20G = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            FillRegion_AR20G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR20R = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            FillRegion_AR20R.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR15G = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            FillRegion_AR15G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR15R = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            FillRegion_AR15R.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR10G = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            FillRegion_AR10G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR10R = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            FillRegion_AR10R.SetAttrs("Brush#70800000");

            // The A5 strip sits at the bottom of the ladder, from band10 (10) to band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillRegion_AR5G = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            FillRegion_AR5G.SetAttrs("Brush#70008000");
            FormulaData FillRegion_AR5R = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            FillRegion_AR5R.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track series; Total and TotalA are not
            // touched here.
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

            // The package lists Total and TotalA first. Then come the strips from A50 at the top
            // down to A5, each as its two tracks followed by its two fill regions. The PPO,
            // signal, flag and band series are not returned; they reach the chart only through
            // Total and the tracks.
            return new FormulaPackage(new FormulaData[]{
            Total,
            TotalA,
            track1_AR50,
            track2_AR50,
            FillRegion_AR50G, FillRegion_AR50R,
            track1_AR45,
            track2_AR45,
            FillRegion_AR45G, FillRegion_AR45R,
            track1_AR40,
            track2_AR40,
            FillRegion_AR40G, FillRegion_AR40R,
            track1_AR35,
            track2_AR35,
            FillRegion_AR35G, FillRegion_AR35R,
            track1_AR30,
            track2_AR30,
            FillRegion_AR30G, FillRegion_AR30R,
            track1_AR25,
            track2_AR25,
            FillRegion_AR25G, FillRegion_AR25R,
            track1_AR20,
            track2_AR20,
            FillRegion_AR20G, FillRegion_AR20R,
            track1_AR15,
            track2_AR15,
            FillRegion_AR15G, FillRegion_AR15R,
            track1_AR10,
            track2_AR10,
            FillRegion_AR10G, FillRegion_AR10R,
            track1_AR5,
            track2_AR5,
            FillRegion_AR5G, FillRegion_AR5R
            },
                "");
        }

        /// <summary>
        /// LongName and Description both return fixed strings that do not depend on the data passed
        /// to Run.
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
