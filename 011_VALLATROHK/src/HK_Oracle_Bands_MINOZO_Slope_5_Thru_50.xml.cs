/*
 * Builds a chart indicator that scores how many of ten exponential moving averages of the close
 * are rising, using periods 5 to 50 in steps of 5. Each average's two-bar ROR becomes a flag: 1
 * when it is zero or positive, 0 otherwise. The ten flags are summed into a 0 to 100 Total, with a
 * three-bar average of Total beside it. The same flags also drive ten stacked horizontal stripes,
 * one per period, and each stripe is filled with one brush when its flag is 1 and another when it
 * is 0. Run builds every series from the provider it is given and returns them in one package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_MINOZO_Slope_5_Thru_50()
        {
        }

        /// <summary>
        /// Every series here comes from the close series C, and later series are built from earlier
        /// ones. The blocks therefore run in dependency order: averages, then slopes, then flags,
        /// then Total and the stripes.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The inherited DataProvider is set from the argument before C or any series function
            // is used below.
            DataProvider = DP;
            FormulaData EMA5 = EMA(C, 5);
            EMA5.Name = "EMA5";
            // Each of the ten averages gets an ROR over 2 bars. Only the sign of that value
            // matters later, through the flags A5 to A50.
            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";
            FormulaData EMA10 = EMA(C, 10);
            EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";
            FormulaData EMA15 = EMA(C, 15);
            EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";
            FormulaData EMA20 = EMA(C, 20);
            EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";
            FormulaData EMA25 = EMA(C, 25);
            EMA25.Name = "EMA25";
            FormulaData SLOPE25 = ROR(EMA25, 2);
            SLOPE25.Name = "SLOPE25";
            FormulaData EMA30 = EMA(C, 30);
            EMA30.Name = "EMA30";
            FormulaData SLOPE30 = ROR(EMA30, 2);
            SLOPE30.Name = "SLOPE30";
            FormulaData EMA35 = EMA(C, 35);
            EMA35.Name = "EMA35";
            FormulaData SLOPE35 = ROR(EMA35, 2);
            SLOPE35.Name = "SLOPE35";
            FormulaData EMA40 = EMA(C, 40);
            EMA40.Name = "EMA40";
            FormulaData SLOPE40 = ROR(EMA40, 2);
            SLOPE40.Name = "SLOPE40";
            FormulaData EMA45 = EMA(C, 45);
            EMA45.Name = "EMA45";
            FormulaData SLOPE45 = ROR(EMA45, 2);
            SLOPE45.Name = "SLOPE45";
            FormulaData EMA50 = EMA(C, 50);
            EMA50.Name = "EMA50";
            FormulaData SLOPE50 = ROR(EMA50, 2);
            SLOPE50.Name = "SLOPE50";
            // width, lowest and highest fix the vertical scale of the stripe stack. BandWidth is
            // (110 - 0) / 11 = 10, so band1 = 100, band2 = 90, and so on down to band11 = 0. The
            // eleven levels bound ten stripes, one per period, and the 0 to 100 span lines up with
            // the range of Total.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one before it. Changing width, lowest or
            // highest therefore moves all eleven levels together.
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
            // A flat slope of exactly 0 counts as rising, because the test is >= 0 and not > 0.
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(SLOPE25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(SLOPE30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(SLOPE35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(SLOPE40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(SLOPE45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(SLOPE50 >= 0, 1, 0);
            A50.Name = "A50";
            // This is the sum of ten 0/1 flags times 10, so it ranges from 0 to 100 in steps of
            // 10. For example, seven non-negative slopes give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar average of Total, so Totals of 70, 80 and 90 give 80. It trails Total
            // and damps single-bar jumps.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The EMA50 stripe is the top one, between band1 (100) and band2 (90). Each later
            // block sits one band lower, down to EMA5 between band10 (10) and band11 (0). When A50
            // is 1, track1 is the upper edge and track2 the lower; when A50 is 0 they swap, so the
            // pair always spans the same stripe.
            FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is always 0 or 1, so exactly one of the two fills applies on each bar. region1
            // uses the first brush when the flag is 1, and region2 uses the second brush when it
            // is 0.
            FormulaData region1_AR50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            region1_AR50.SetAttrs("Brush#70008000");
            FormulaData region2_AR50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            region2_AR50.SetAttrs("Brush#70800000");
            // Same pattern as the EMA50 stripe, one band lower: from 90 down to 80.
            FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            region1_AR45.SetAttrs("Brush#70008000");
            FormulaData region2_AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            region2_AR45.SetAttrs("Brush#70800000");
            // EMA40 stripe, from 80 down to 70.
            FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            region1_AR40.SetAttrs("Brush#70008000");
            FormulaData region2_AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            region2_AR40.SetAttrs("Brush#70800000");
            // EMA35 stripe, from 70 down to 60.
            FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            region1_AR35.SetAttrs("Brush#70008000");
            FormulaData region2_AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            region2_AR35.SetAttrs("Brush#70800000");
            // EMA30 stripe, from 60 down to 50.
            FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            region1_AR30.SetAttrs("Brush#70008000");
            FormulaData region2_AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            region2_AR30.SetAttrs("Brush#70800000");
            // EMA25 stripe, from 50 down to 40.
            FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            region1_AR25.SetAttrs("Brush#70008000");
            FormulaData region2_AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            region2_AR25.SetAttrs("Brush#70800000");
            // EMA20 stripe, from 40 down to 30.
            FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            region1_AR20.SetAttrs("Brush#70008000");
            FormulaData region2_AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            region2_AR20.SetAttrs("Brush#70800000");
            // EMA15 stripe, from 30 down to 20.
            FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            region1_AR15.SetAttrs("Brush#70008000");
            FormulaData region2_AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            region2_AR15.SetAttrs("Brush#70800000");
            // EMA10 stripe, from 20 down to 10.
            FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            region1_AR10.SetAttrs("Brush#70008000");
            FormulaData region2_AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            region2_AR10.SetAttrs("Brush#70800000");
            // The bottom stripe belongs to the shortest average, from 10 down to 0, and is driven
            // by A5.
            FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData region1_AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            region1_AR5.SetAttrs("Brush#70008000");
            FormulaData region2_AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            region2_AR5.SetAttrs("Brush#70800000");
            // Turns off text display for all twenty track series. Total, TotalA and the fills keep
            // their settings.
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
            // Output order: Total and TotalA first, then one group of track1, track2, region1 and
            // region2 per period, from 50 down to 5. The band series reach the output only through
            // the tracks built from them.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, region1_AR50, region2_AR50, track1_AR45, track2_AR45, region1_AR45, region2_AR45, track1_AR40, track2_AR40, region1_AR40, region2_AR40, track1_AR35, track2_AR35, region1_AR35, region2_AR35, track1_AR30, track2_AR30, region1_AR30, region2_AR30, track1_AR25, track2_AR25, region1_AR25, region2_AR25, track1_AR20, track2_AR20, region1_AR20, region2_AR20, track1_AR15, track2_AR15, region1_AR15, region2_AR15, track1_AR10, track2_AR10, region1_AR10, region2_AR10, track1_AR5, track2_AR5, region1_AR5, region2_AR5 }, "");
        }

        /// <summary>
        /// Name under which the indicator is shown.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
