/*
 * Scores the trend on ten lookbacks, 5 to 50 bars in steps of 5, and draws the result as a stack
 * of horizontal strips plus a summed line. For each lookback n, Run compares two price spreads
 * taken from adjacent n-bar windows to get a trigger value, then reduces it to a 1 or 0 flag by
 * its sign. The ten flags are summed into a 0 to 100 Total with a 3-bar average. Each flag also
 * decides which way round two boundary series are drawn over its own 10-unit strip, and which of
 * two fills applies on each bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator formula with no fields of its own: every series is a local of Run, so each call
    /// rebuilds all of them from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor()
            : base()
        {

        }


        /// <summary>
        /// Builds each series as a whole-column expression rather than a per-bar loop, and returns
        /// them in one package: Total and TotalA first, then four series for each lookback from 50
        /// down to 5.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set first so that the H and L series used below are read from the provider passed to
            // this call.
            DataProvider = DP;
            // Highest high of the last 5 bars minus the lowest low of the 5-bar window that ended
            // 5 bars earlier. For example, a current 5-bar high of 120 and an earlier 5-bar low of
            // 100 give 20.
            FormulaData fd1 = HHV(H, 5) - REF(LLV(L, 5), 5);
            fd1.Name = "bp5";
            // Mirror of fd1: the earlier window's highest high minus the current 5-bar lowest low.
            // An earlier high of 115 and a current low of 105 give 10.
            FormulaData fd2 = REF(HHV(H, 5), 5) - LLV(L, 5);
            fd2.Name = "sp5";
            // Difference of the two spreads relative to their mean, in percent. With 20 and 10
            // this is (20-10)/(0.5*30)*100, about 66.7. When both spreads are non-negative the
            // result lies between -200 and 200.
            FormulaData ttf5 = (fd1 - fd2) / (0.5 * (fd1 + fd2)) * 100;//100(BP-SP)/(0,5(BP+SP))
            ttf5.Name = "ttf5";

            // Same construction for 10 bars. The blocks through 50 differ only in the lookback,
            // which serves both as the window length and as the shift of the earlier window, so
            // the two windows are adjacent and never overlap.
            FormulaData bp10 = HHV(H, 10) - REF(LLV(L, 10), 10);
            bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 10), 10) - LLV(L, 10);
            sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100;
            ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 15) - REF(LLV(L, 15), 15);
            bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 15), 15) - LLV(L, 15);
            sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100;
            ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 20) - REF(LLV(L, 20), 20);
            bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 20), 20) - LLV(L, 20);
            sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100;
            ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 25) - REF(LLV(L, 25), 25);
            bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 25), 25) - LLV(L, 25);
            sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100;
            ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 30) - REF(LLV(L, 30), 30);
            bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 30), 30) - LLV(L, 30);
            sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100;
            ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 35) - REF(LLV(L, 35), 35);
            bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 35), 35) - LLV(L, 35);
            sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100;
            ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 40) - REF(LLV(L, 40), 40);
            bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 40), 40) - LLV(L, 40);
            sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100;
            ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 45) - REF(LLV(L, 45), 45);
            bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 45), 45) - LLV(L, 45);
            sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100;
            ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 50) - REF(LLV(L, 50), 50);
            bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 50), 50) - LLV(L, 50);
            sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100;
            ttf50.Name = "ttf50";


            // width, lowest and highest are constant series that fix the strip layout: (110-0)/11
            // gives a BandWidth of 10, and changing any of the three moves every band at once.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";


            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 is 100, and each later band is 10 lower, so band11 lands on lowest at 0. The
            // ten gaps between the eleven bands are the ten strips filled below, and the range
            // from 100 to 110 above band1 is left empty.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");



            // Each flag is 1 when its trigger is zero or positive and 0 otherwise, so a trigger of
            // exactly 0 counts as 1.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(ttf15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(ttf25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(ttf35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(ttf45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0, 1, 0);
            A50.Name = "A50";

            // 10 * ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 )
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            // Total runs from 0 to 100 in steps of 10 and so falls on the same levels as the
            // bands. For example, seven non-negative triggers give 70, the level of band4.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Smooths the 10-unit steps of Total over 3 bars.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // The 50-bar flag owns the top strip, from band2 (90) to band1 (100). When A50 is 1,
            // track1 is the upper band and track2 the lower; when A50 is 0 the order flips. Either
            // way the pair spans the same strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // A50 is only ever 0 or 1, so exactly one of these two fills has a true condition on
            // any bar. The first brush marks bars with a non-negative 50-bar trigger and the
            // second marks the rest.
            FormulaData FillAR50 = FILLRGN(A50==1, track1_AR50, track2_AR50);
            FillAR50.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            BlackFillAR50.SetAttrs("Brush#70800000");






            // Next strip down, 80 to 90, goes to the 45-bar flag. Each following block steps one
            // band lower in the same pattern.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");



            FormulaData FillAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillAR45.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            BlackFillAR45.SetAttrs("Brush#70800000");










            // Strip from 70 to 80 for the 40-bar flag.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");


            FormulaData FillAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillAR40.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            BlackFillAR40.SetAttrs("Brush#70800000");












            // Strip from 60 to 70 for the 35-bar flag.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");


            FormulaData FillAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillAR35.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            BlackFillAR35.SetAttrs("Brush#70800000");












            // Strip from 50 to 60 for the 30-bar flag.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");


            FormulaData FillAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillAR30.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            BlackFillAR30.SetAttrs("Brush#70800000");











            // Strip from 40 to 50 for the 25-bar flag.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");


            FormulaData FillAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillAR25.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            BlackFillAR25.SetAttrs("Brush#70800000");










            // Strip from 30 to 40 for the 20-bar flag.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");


            FormulaData FillAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillAR20.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            BlackFillAR20.SetAttrs("Brush#70800000");










            // Strip from 20 to 30 for the 15-bar flag.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");


            FormulaData FillAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillAR15.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            BlackFillAR15.SetAttrs("Brush#70800000");













            // Strip from 10 to 20 for the 10-bar flag.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");


            FormulaData FillAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillAR10.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            BlackFillAR10.SetAttrs("Brush#70800000");





            // The bottom strip, 0 to 10, goes to the 5-bar flag, so shorter lookbacks sit lower on
            // the scale and the 50-bar lookback sits at the top.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");


            FormulaData FillAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillAR5.SetAttrs("Brush#70008000");

            FormulaData BlackFillAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            BlackFillAR5.SetAttrs("Brush#70800000");


            // Text is switched off for all twenty track series. Total, TotalA and the fills get no
            // such call.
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



            // Within each strip the group order is the same: both tracks come first, then the fill
            // for a flag of 1, then the fill for a flag of 0.
            return new FormulaPackage(new FormulaData[]{ 
                Total ,TotalA,   track1_AR50 ,track2_AR50,FillAR50, BlackFillAR50,
                track1_AR45 ,track2_AR45,FillAR45, BlackFillAR45,
                track1_AR40 ,track2_AR40,FillAR40, BlackFillAR40,
                track1_AR35 ,track2_AR35,FillAR35, BlackFillAR35,
                track1_AR30 ,track2_AR30,FillAR30, BlackFillAR30,
                track1_AR25 ,track2_AR25,FillAR25, BlackFillAR25,
                track1_AR20 ,track2_AR20,FillAR20, BlackFillAR20,
                track1_AR15 ,track2_AR15,FillAR15, BlackFillAR15,
                track1_AR10 ,track2_AR10,FillAR10, BlackFillAR10,
                track1_AR5 ,track2_AR5,FillAR5, BlackFillAR5,
            }, "");
        }

        /// <summary>
        /// Display name returned for this formula, which differs from the class name.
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
