/*
 * Builds a chart study from closing prices: seven detrended price oscillators, each the close
 * minus a moving average of close shifted back, are reduced to 0/1 flags that say whether the
 * close sits at or above that shifted average. The flags are summed and scaled into Total, then
 * smoothed over three bars into TotalA. Each flag also picks which of two stacked fixed levels is
 * the upper edge of its own row, so every period gets a filled strip that shows its state on every
 * bar. All series are built in one pass inside Run and returned together, and nothing is kept
 * between calls.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc : FormulaBase
    {
        /// <summary>
        /// Nothing to set up here; every series is created fresh in each call to Run.
        /// </summary>
        public HK_Oracle_Bands_DeTrended_Price_Osc()
        {
        }

        /// <summary>
        /// Builds the series in dependency order: oscillators, then the fixed levels, then the
        /// flags, which feed both Total and the per-period rows. A later block cannot be moved
        /// above the values it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that the price and average calls below work
            // on the data handed to this run.
            this.DataProvider = DP;

            // Each period n is paired with a lag of n/2 + 1 bars under integer division: 3→2, 5→3,
            // 8→5, 13→7, 21→11, 34→18, 55→28. The periods are consecutive Fibonacci numbers, and
            // later blocks keep the same 3-to-55 order.
            FormulaData DPO3 = C - REF(MA(CLOSE, 3), 2);
            DPO3.Name = "DPO3";
            FormulaData DPO5 = C - REF(MA(CLOSE, 5), 3);
            DPO5.Name = "DPO5";
            FormulaData DPO8 = C - REF(MA(CLOSE, 8), 5);
            DPO8.Name = "DPO8";
            FormulaData DPO13 = C - REF(MA(CLOSE, 13), 7);
            DPO13.Name = "DPO13";
            FormulaData DPO21 = C - REF(MA(CLOSE, 21), 11);
            DPO21.Name = "DPO21";
            FormulaData DPO34 = C - REF(MA(CLOSE, 34), 18);
            DPO34.Name = "DPO34";
            FormulaData DPO55 = C - REF(MA(CLOSE, 55), 28);
            DPO55.Name = "DPO55";

            // Fixed scale for the strips. It runs from 0.00 up to 114.24, cut into eight equal
            // steps.
            JalveVel.Edge.Scripting.FormulaData width = (JalveVel.Edge.Scripting.FormulaData)8.0;
            width.Name = "width";
            JalveVel.Edge.Scripting.FormulaData lowest = (JalveVel.Edge.Scripting.FormulaData)0.00;
            lowest.Name = "lowest";
            JalveVel.Edge.Scripting.FormulaData highest = (JalveVel.Edge.Scripting.FormulaData)114.24;
            highest.Name = "highest";
            // (114.24 − 0.00) / 8 = 14.28. This is the same factor Total uses per flag, so Total
            // always lands exactly on one of these levels.
            JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band steps one BandWidth down from the previous one: band1 = 99.96, band2 =
            // 85.68, band3 = 71.40, band4 = 57.12, band5 = 42.84, band6 = 28.56, band7 = 14.28 and
            // band8 = 0.00.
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

            // A bar counts as 1 when its oscillator is zero or positive, so a close exactly equal
            // to the shifted average is treated like one above it. Only 0 and 1 are produced,
            // which the equality tests further down rely on.
            JalveVel.Edge.Scripting.FormulaData A3 = IF(DPO3 >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
            A3.Name = "A3";
            JalveVel.Edge.Scripting.FormulaData A5 = IF(DPO5 >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
            A5.Name = "A5";
            JalveVel.Edge.Scripting.FormulaData A8 = IF(DPO8 >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
            A8.Name = "A8";
            JalveVel.Edge.Scripting.FormulaData A13 = IF(DPO13 >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
            A13.Name = "A13";
            JalveVel.Edge.Scripting.FormulaData A21 = IF(DPO21 >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
            A21.Name = "A21";
            JalveVel.Edge.Scripting.FormulaData A34 = IF(DPO34 >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
            A34.Name = "A34";
            JalveVel.Edge.Scripting.FormulaData A55 = IF(DPO55 >= (JalveVel.Edge.Scripting.FormulaData)0, (JalveVel.Edge.Scripting.FormulaData)1, (JalveVel.Edge.Scripting.FormulaData)0);
            A55.Name = "A55";

            // Counts how many of the seven flags are 1 and scales the count by 14.28, giving a
            // range of 0 to 99.96. For example, four flags at 1 give 4 × 14.28 = 57.12, which is
            // band4. Total never reaches the 114.24 top level.
            JalveVel.Edge.Scripting.FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * (JalveVel.Edge.Scripting.FormulaData)14.28;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total. It trails Total and can fall between band levels,
            // for example (57.12 + 71.40 + 71.40) / 3 = 66.64.
            JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The 3-bar row occupies the strip between band1 and band2. When A3 is 1, track1 is
            // the upper edge and track2 the lower; when A3 is 0 the two swap. Both lines trace the
            // same pair of levels, and only which one is which changes.
            JalveVel.Edge.Scripting.FormulaData track1_AR3 = IF((A3 == (JalveVel.Edge.Scripting.FormulaData)1.0), band1, band2);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR3 = IF((A3 == (JalveVel.Edge.Scripting.FormulaData)1.0), band2, band1);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("Width2,ColorBlack");
            // Two fills cover the same strip with complementary conditions, one drawn where A3 is
            // 1 and the other where it is 0. Each bar therefore gets exactly one of the two
            // brushes.
            JalveVel.Edge.Scripting.FormulaData track1_AR3_FILLRGN1 = FILLRGN((A3 == 1.0), track1_AR3, track2_AR3);
            track1_AR3_FILLRGN1.SetAttrs("ExpandLR,Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData track1_AR3_FILLRGN2 = FILLRGN((A3 == 0.0), track1_AR3, track2_AR3);
            track1_AR3_FILLRGN2.SetAttrs("ExpandLLR,Brush#70800000");

            // Same pattern as the 3-bar row, one strip lower: the 5-bar row lies between band2 and
            // band3 (85.68 to 71.40).
            JalveVel.Edge.Scripting.FormulaData track1_AR5 = IF((A5 == (JalveVel.Edge.Scripting.FormulaData)1), band2, band3);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR5 = IF((A5 == (JalveVel.Edge.Scripting.FormulaData)1), band3, band2);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track1_AR5_FILLRGN1 = FILLRGN((A5 == (JalveVel.Edge.Scripting.FormulaData)1), track1_AR5, track2_AR5);
            track1_AR5_FILLRGN1.SetAttrs("ExpandLR,Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData track1_AR5_FILLRGN2 = FILLRGN((A5 == (JalveVel.Edge.Scripting.FormulaData)0), track1_AR5, track2_AR5);
            track1_AR5_FILLRGN2.SetAttrs("ExpandLR,Brush#70800000");

            // 8-bar row, between band3 and band4 (71.40 to 57.12).
            JalveVel.Edge.Scripting.FormulaData track1_AR8 = IF((A8 == (JalveVel.Edge.Scripting.FormulaData)1), band3, band4);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR8 = IF((A8 == (JalveVel.Edge.Scripting.FormulaData)1), band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track1_AR8_FILLRGN1 = FILLRGN((A8 == (JalveVel.Edge.Scripting.FormulaData)1), track1_AR8, track2_AR8);
            track1_AR8_FILLRGN1.SetAttrs("ExpandLR,Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData track1_AR8_FILLRGN2 = FILLRGN((A8 == (JalveVel.Edge.Scripting.FormulaData)0), track1_AR8, track2_AR8);
            track1_AR8_FILLRGN2.SetAttrs("ExpandLR,Brush#70800000");

            // 13-bar row, between band4 and band5 (57.12 to 42.84).
            JalveVel.Edge.Scripting.FormulaData track1_AR13 = IF((A13 == (JalveVel.Edge.Scripting.FormulaData)1), band4, band5);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR13 = IF((A13 == (JalveVel.Edge.Scripting.FormulaData)1), band5, band4);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track1_AR13_FILLRGN1 = FILLRGN((A13 == (JalveVel.Edge.Scripting.FormulaData)1), track1_AR13, track2_AR13);
            track1_AR13_FILLRGN1.SetAttrs("ExpandLR,Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData track1_AR13_FILLRGN2 = FILLRGN((A13 == (JalveVel.Edge.Scripting.FormulaData)0), track1_AR13, track2_AR13);
            track1_AR13_FILLRGN2.SetAttrs("ExpandLR,Brush#70800000");

            // 21-bar row, between band5 and band6 (42.84 to 28.56).
            JalveVel.Edge.Scripting.FormulaData track1_AR21 = IF((A21 == (JalveVel.Edge.Scripting.FormulaData)1), band5, band6);
            track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR21 = IF((A21 == (JalveVel.Edge.Scripting.FormulaData)1), band6, band5);
            track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track1_AR21_FILLRGN1 = FILLRGN((A21 == (JalveVel.Edge.Scripting.FormulaData)1), track1_AR21, track2_AR21);
            track1_AR21_FILLRGN1.SetAttrs("ExpandLR,Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData track1_AR21_FILLRGN2 = FILLRGN((A21 == (JalveVel.Edge.Scripting.FormulaData)0), track1_AR21, track2_AR21);
            track1_AR21_FILLRGN2.SetAttrs("ExpandLR,Brush#70800000");

            // 34-bar row, between band6 and band7 (28.56 to 14.28).
            JalveVel.Edge.Scripting.FormulaData track1_AR34 = IF((A34 == (JalveVel.Edge.Scripting.FormulaData)1), band6, band7);
            track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR34 = IF((A34 == (JalveVel.Edge.Scripting.FormulaData)1), band7, band6);
            track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track1_AR34_FILLRGN1 = FILLRGN((A34 == (JalveVel.Edge.Scripting.FormulaData)1), track1_AR34, track2_AR34);
            track1_AR34_FILLRGN1.SetAttrs("ExpandLR,Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData track1_AR34_FILLRGN2 = FILLRGN((A34 == (JalveVel.Edge.Scripting.FormulaData)0), track1_AR34, track2_AR34);
            track1_AR34_FILLRGN2.SetAttrs("ExpandLR,Brush#70800000");

            // 55-bar row, the bottom strip, between band7 and band8 (14.28 to 0.00). Each row is
            // shifted down by exactly one band, so the seven strips stack without overlap below
            // band1.
            JalveVel.Edge.Scripting.FormulaData track1_AR55 = IF((A55 == (JalveVel.Edge.Scripting.FormulaData)1), band7, band8);
            track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR55 = IF((A55 == (JalveVel.Edge.Scripting.FormulaData)1), band8, band7);
            track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track1_AR55_FILLRGN1 = FILLRGN((A55 == (JalveVel.Edge.Scripting.FormulaData)1), track1_AR55, track2_AR55);
            track1_AR55_FILLRGN1.SetAttrs("ExpandLR,Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData track1_AR55_FILLRGN2 = FILLRGN((A55 == (JalveVel.Edge.Scripting.FormulaData)0), track1_AR55, track2_AR55);
            track1_AR55_FILLRGN2.SetAttrs("ExpandLR,Brush#70800000");

            // Passes each of the fourteen track series to SETTEXTVISIBLE with false. The fill
            // series and Total and TotalA are not passed.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);

            // Returns 30 series: Total and TotalA first, then four per period in the 3-to-55
            // order. Each group holds two edge lines and two fills. The oscillators, flags and
            // bands are not in the package themselves and reach the output only through these
            // series.
            return new FormulaPackage(new FormulaData[]{
                Total, TotalA, track1_AR3, track2_AR3, 
                track1_AR3_FILLRGN1, track1_AR3_FILLRGN2, 
                track1_AR5, track2_AR5, track1_AR5_FILLRGN1, track1_AR5_FILLRGN2, 
                track1_AR8, track2_AR8, track1_AR8_FILLRGN1, track1_AR8_FILLRGN2, 
                track1_AR13, track2_AR13, track1_AR13_FILLRGN1, track1_AR13_FILLRGN2, 
                track1_AR21, track2_AR21, track1_AR21_FILLRGN1, track1_AR21_FILLRGN2, 
                track1_AR34, track2_AR34, track1_AR34_FILLRGN1, track1_AR34_FILLRGN2, 
                track1_AR55, track2_AR55, track1_AR55_FILLRGN1, track1_AR55_FILLRGN2, 
            }, "");
        }

        /// <summary>
        /// Fixed display name; it does not change with any input.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty string, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
