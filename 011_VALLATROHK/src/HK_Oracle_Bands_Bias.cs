/*
 * Builds a chart indicator that checks, on every bar, whether the close is at or above its moving
 * average over seven lookbacks from 3 to 55 bars. For each lookback, Run computes a percent bias
 * and turns it into a 0/1 flag. Each flag is drawn as its own horizontal row between two fixed
 * band levels, and the levels split 0 to 114.24 into eight equal steps. A row is filled green
 * where its flag is 1 and dark red where it is 0. The flags are also summed into a score line on
 * the same vertical scale, and a 3-bar average of that score is returned with it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias : FormulaBase
    {
        public HK_Oracle_Bands_Bias()
        {
        }

        /// <summary>
        /// Returns 30 series in this order: Total, then TotalA, then two tracks and two fills for
        /// each lookback from shortest to longest. The band levels, biases and flags are only
        /// intermediate values and are not returned themselves.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series below is built.
            DataProvider = DP;

            // Bias is the percent distance of the close from its n-bar average. For example, a
            // close of 102 against a 3-bar average of 100 gives (102 - 100) / 100 * 100 = 2. The
            // lookbacks run 3, 5, 8, 13, 21, 34, 55, which are consecutive Fibonacci numbers.
            var BIAS3 = ((CLOSE - MA(CLOSE, 3)) / MA(CLOSE, 3)) * 100;
            BIAS3.Name = "BIAS3";
            var BIAS5 = ((CLOSE - MA(CLOSE, 5)) / MA(CLOSE, 5)) * 100;
            BIAS5.Name = "BIAS5";
            var BIAS8 = ((CLOSE - MA(CLOSE, 8)) / MA(CLOSE, 8)) * 100;
            BIAS8.Name = "BIAS8";
            var BIAS13 = ((CLOSE - MA(CLOSE, 13)) / MA(CLOSE, 13)) * 100;
            BIAS13.Name = "BIAS13";
            var BIAS21 = ((CLOSE - MA(CLOSE, 21)) / MA(CLOSE, 21)) * 100;
            BIAS21.Name = "BIAS21";
            var BIAS34 = ((CLOSE - MA(CLOSE, 34)) / MA(CLOSE, 34)) * 100;
            BIAS34.Name = "BIAS34";
            var BIAS55 = ((CLOSE - MA(CLOSE, 55)) / MA(CLOSE, 55)) * 100;
            BIAS55.Name = "BIAS55";

            // Splitting 0 to 114.24 into 8 steps gives a BandWidth of 14.28. This is the same
            // factor Total is scaled by below, so the score and the band levels share one scale.
            var width = (FormulaData)8 ;
            width.Name = "width";
            var lowest = (FormulaData)0 ;
            lowest.Name = "lowest";
            var highest = (FormulaData)114.24 ;
            highest.Name = "highest";
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The levels step down from the top: band1 is 99.96, band2 85.68, band3 71.4, band4
            // 57.12, band5 42.84, band6 28.56, band7 14.28 and band8 0. The seven rows use the
            // consecutive pairs band1/band2 through band7/band8, so the slice between band1 and
            // 114.24 holds no row.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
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

            // A bias of exactly zero counts as 1, so a close that equals its average is shown the
            // same way as one above it.
            var A3 = IF(( BIAS3 >= 0), 1, 0);
            A3.Name = "A3";
            var A5 = IF(( BIAS5 >= 0), 1, 0);
            A5.Name = "A5";
            var A8 = IF(( BIAS8 >= 0), 1, 0);
            A8.Name = "A8";
            var A13 = IF(( BIAS13 >= 0), 1, 0);
            A13.Name = "A13";
            var A21 = IF(( BIAS21 >= 0), 1, 0);
            A21.Name = "A21";
            var A34 = IF(( BIAS34 >= 0), 1, 0);
            A34.Name = "A34";
            var A55 = IF(( BIAS55 >= 0), 1, 0);
            A55.Name = "A55";

            // Each set flag adds 14.28, so Total ranges from 0 to 99.96. For example, 5 of 7 flags
            // set gives 71.4, which equals band3, so the score always falls exactly on a band
            // level. Changing this factor or the band constants breaks that alignment.
            var Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55)*14.28;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // A 3-bar moving average of the score, drawn in red over the black Total line.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The two tracks swap their bands as the flag changes, but together they always span
            // band1 and band2. The filled row therefore stays at the same height, and only the
            // fill color changes. The shortest lookback takes the top row.
            var track1_AR3 = IF(( A3 == 1 ), band1, band2);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            var track2_AR3 = IF(( A3 == 1 ), band2, band1);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            // The two fills have opposite conditions, so exactly one of them is active on each
            // bar: the semi-transparent green brush when the flag is 1, and the dark red one when
            // it is 0.
            var fill_AR3mf = FILLRGN((A3 == 1 ), track1_AR3, track2_AR3);
            fill_AR3mf.SetAttrs("ExtendLR,Brush#70008000");
            var fill_AR3me = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
            fill_AR3me.SetAttrs("ExtendLR,Brush#70800000");

            // Each longer lookback repeats the same pattern one row lower, using the next pair of
            // bands down.
            var track1_AR5 = IF(( A5 == 1), band2,  band3);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(( A5 == 1), band3, band2);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            var fill_AR5mf = FILLRGN((A5 == 1 ), track1_AR5, track2_AR5);
            fill_AR5mf.SetAttrs("ExtendLR,Brush#70008000");
            var fill_AR5me = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            fill_AR5me.SetAttrs("ExtendLR,Brush#70800000");

            var track1_AR8 = IF(( A8 == 1), band3,  band4);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            var track2_AR8 = IF(( A8 == 1), band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            var fill_AR8mf = FILLRGN((A8 == 1 ), track1_AR8, track2_AR8);
            fill_AR8mf.SetAttrs("ExtendLR,Brush#70008000");
            var fill_AR8me = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
            fill_AR8me.SetAttrs("ExtendLR,Brush#70800000");          

            var track1_AR13 = IF(( A13 == 1), band4,  band5);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            var track2_AR13 = IF(( A13 == 1), band5, band4);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            var fill_AR13mf = FILLRGN((A13 == 1 ), track1_AR13, track2_AR13);
            fill_AR13mf.SetAttrs("ExtendLR,Brush#70008000");
            var fill_AR13me = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
            fill_AR13me.SetAttrs("ExtendLR,Brush#70800000");

            var track1_AR21 = IF(( A21 == 1), band5,  band6);
            track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("width2,ColorBlack");
            var track2_AR21 = IF(( A21 == 1), band6, band5);
            track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("width2,ColorBlack");
            var fill_AR21mf = FILLRGN((A21 == 1 ), track1_AR21, track2_AR21);
            fill_AR21mf.SetAttrs("ExtendLR,Brush#70008000");
            var fill_AR21me = FILLRGN((A21 == 0), track1_AR21, track2_AR21);
            fill_AR21me.SetAttrs("ExtendLR,Brush#70800000");

            var track1_AR34 = IF(( A34 == 1), band6,  band7);
            track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,ColorBlack");
            var track2_AR34 = IF(( A34 == 1), band7, band6);
            track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");
            var fill_AR34mf = FILLRGN((A34 == 1 ), track1_AR34, track2_AR34);
            fill_AR34mf.SetAttrs("ExtendLR,Brush#70008000");
            var fill_AR34me = FILLRGN((A34 == 0), track1_AR34, track2_AR34);
            fill_AR34me.SetAttrs("ExtendLR,Brush#70800000");

            // The longest lookback takes the bottom row, whose lower edge is band8 at 0.
            var track1_AR55 = IF(( A55 == 1), band7,  band8);
            track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("width2,ColorBlack");
            var track2_AR55 = IF(( A55 == 1), band8, band7);
            track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");
            var fill_AR55mf = FILLRGN((A55 == 1 ), track1_AR55, track2_AR55);
            fill_AR55mf.SetAttrs("ExtendLR,Brush#70008000");
            var fill_AR55me = FILLRGN((A55 == 0), track1_AR55, track2_AR55);
            fill_AR55me.SetAttrs("ExtendLR,Brush#70800000");


            // Turns text visibility off for all fourteen track series. Total, TotalA and the fill
            // series are not passed here.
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

            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR3, track2_AR3, fill_AR3mf, fill_AR3me, track1_AR5, track2_AR5, fill_AR5mf, fill_AR5me, track1_AR8, track2_AR8, fill_AR8mf, fill_AR8me, track1_AR13, track2_AR13, fill_AR13mf, fill_AR13me, track1_AR21, track2_AR21, fill_AR21mf, fill_AR21me, track1_AR34, track2_AR34, fill_AR34mf, fill_AR34me, track1_AR55, track2_AR55, fill_AR55mf, fill_AR55me}, "");
        }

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
                // An empty string is returned, so the formula carries no description text.
                return "";
            }
        }
    }
}
