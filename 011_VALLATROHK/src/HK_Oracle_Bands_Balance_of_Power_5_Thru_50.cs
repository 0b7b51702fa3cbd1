/*
 * Scores each bar's buying against selling pressure from its open, high, low and close, averages
 * that score with exponential averages of ten periods from 5 to 50, and turns each average into a
 * flag that is 1 when it is not negative. The ten flags are summed into a 0 to 100 total with a
 * 3-bar smoothing, and each flag also colours its own horizontal strip between fixed levels. All
 * the work is in Run, which builds every series from the ones above it. The order of declarations
 * therefore follows the data dependencies. Only the total, its average, the 50 line and the strip
 * series are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    #region Formula

    /// <summary>
    /// Oracle Bands Balance of Power 5 Thru 50
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Run
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so the provider is in place when the price series
            // are used below.
            DataProvider = DP;


            //region Fields

            FormulaData THL = IF(H - L == 0, 0.00001, H - L);
            // THL is the bar's range with a zero range replaced by 0.00001, so every ratio below
            // has a non-zero divisor. On a flat bar where open and close also equal the high,
            // every difference is 0 and so is each ratio.
            THL.Name = "THL";

            // Four ratios split the range at the open and at the close. For O=10, H=12, L=8, C=11
            // (THL=4): BuRBoO=0.5, BeRBoO=0.5, BuRBoC=0.75, BeRBoC=0.25. Each bull and bear pair
            // sums to 1 whenever the range is not zero.
            FormulaData BuRBoO = (H - O)/THL;
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO = (O - L)/THL;
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC = (C - L)/THL;
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC = (H - C)/THL;
            BeRBoC.Name = "BeRBoC";

            // The two open-to-close ratios have at most one non-zero value per bar. On a bar where
            // close equals open, BuRBoOC takes the else branch 0 and BeRBoOC is (O-C)/THL = 0. In
            // the example C>O gives BuRBoOC=0.25 and BeRBoOC=0.
            FormulaData BuRBoOC = IF(C > O, (C - O)/THL, 0);
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC = IF(C > O, 0, (O - C)/THL);
            BeRBoOC.Name = "BeRBoOC";

            // Mean of the three bull ratios minus mean of the three bear ratios. With the example
            // bar this is (0.5+0.75+0.25)/3 - (0.5+0.25+0)/3 = 0.5 - 0.25 = 0.25. Each mean lies
            // between 0 and 1, so BOP lies between -1 and 1.
            FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC)/3d) - ((BeRBoO + BeRBoC + BeRBoOC)/3d);
            BOP.Name = "BOP";

            //endregion 

            //region Indicators

            FormulaData A5 = IF((EMA(BOP, 5) >= 0), 1, 0);
            // Each A flag is 1 when the exponential average of BOP over its period is zero or
            // above and 0 otherwise. An average of exactly 0 counts toward the total.
            A5.Name = "A5";

            FormulaData A10 = IF((EMA(BOP, 10) >= 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((EMA(BOP, 15) >= 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF((EMA(BOP, 20) >= 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((EMA(BOP, 25) >= 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF((EMA(BOP, 30) >= 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((EMA(BOP, 35) >= 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF((EMA(BOP, 40) >= 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((EMA(BOP, 45) >= 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF((EMA(BOP, 50) >= 0), 1, 0);
            A50.Name = "A50";

            // Counts the flags that are 1 and scales by 10, so Total moves in steps of 10 from 0
            // to 100. For example, seven non-negative averages give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Simple 3-bar average of Total, drawn with a different attribute set from Total.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // A constant midline at 50, half of Total's full range. It carries a label attribute
            // in place of a Name.
            FormulaData _50 = 50;

            _50.SetAttrs(" Color#FF000000,Width2,Label50");
            // Width, lowest and highest set the band grid: 11 bands spanning 110 down to 0.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // BandWidth = (110 - 0) / 11 = 10, the vertical height of each strip.
            FormulaData BandWidth = (highest - lowest)/width;
            BandWidth.Name = "BandWidth";

            // band1 is 110 - 10 = 100, and each later band is 10 lower, down to band11 = 0. The
            // bands are plain constants and are never returned; only the tracks built from them
            // are drawn.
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

            // For each period, two tracks sit on two adjacent bands, swapped by the flag. When A50
            // is 1, track1 is band1 (100) and track2 is band2 (90); when A50 is 0, the two trade
            // places. The 50 strip is the top one.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills cover the same strip between the tracks. Only one applies per bar: the
            // first where the flag is 1, the second where it is 0, each with its own brush. Flags
            // are only ever 0 or 1, so every bar gets one of the two fills.
            FormulaData AR50R = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50R.SetAttrs("Brush#70008000");

            FormulaData AR50L = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50L.SetAttrs("Brush#70800000");

            // Same pattern one strip lower for A45, between band2 and band3 (90 to 80). Each
            // shorter period steps one strip further down.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData AR45R = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45R.SetAttrs("Brush#70008000");

            FormulaData AR45L = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45L.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData AR40R = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40R.SetAttrs("Brush#70008000");

            FormulaData AR40L = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40L.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData AR35R = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35R.SetAttrs("Brush#70008000");

            FormulaData AR35L = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35L.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData AR30R = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30R.SetAttrs("Brush#70008000");

            FormulaData AR30L = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30L.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData AR25R = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25R.SetAttrs("Brush#70008000");

            FormulaData AR25L = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25L.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData AR20R = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20R.SetAttrs("Brush#70008000");

            FormulaData AR20L = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20L.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData AR15R = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15R.SetAttrs("Brush#70008000");

            FormulaData AR15L = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15L.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData AR10R = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10R.SetAttrs("Brush#70008000");

            FormulaData AR10L = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10L.SetAttrs("Brush#70800000");

            // The 5-period flag takes the bottom strip between band10 and band11 (10 to 0). The
            // strips therefore run from the longest period at the top to the shortest at the
            // bottom.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData AR5R = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5R.SetAttrs("Brush#70008000");

            FormulaData AR5L = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5L.SetAttrs("Brush#70800000");

            // Text output is switched off for all twenty track series. Their lines and the fills
            // between them are still included in the package returned below.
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

            // Package order puts Total, TotalA and the midline first. It then lists, for each
            // period from 50 down to 5, its two tracks and its two fills. BOP, the flags and the
            // bands are intermediate series and are not returned.
            return new FormulaPackage(new FormulaData[] {Total, TotalA, _50, track1_AR50, track2_AR50, AR50R, AR50L, track1_AR45, track2_AR45, 
                AR45R, AR45L, track1_AR40, track2_AR40, AR40R, AR40L, track1_AR35, track2_AR35, AR35R, AR35L, track1_AR30, 
                track2_AR30, AR30R, AR30L, track1_AR25, track2_AR25, AR25R, AR25L, track1_AR20, track2_AR20, AR20R, AR20L, 
                track1_AR15, track2_AR15, AR15R, AR15L, track1_AR10, track2_AR10, AR10R, AR10L, track1_AR5, track2_AR5, 
                AR5R, AR5L}, "");
        }

        /// <summary>
        /// LongName
        /// </summary>
        public override string LongName
        {
            // Short display name returned for this formula.
            get { return "Bands"; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            // Returns an empty description string.
            get { return ""; }
        }
    }
    #endregion
}
