/*
 * Builds a chart indicator that scores price momentum over ten lookbacks and draws the sign of
 * each lookback as a fixed strip. Run compares each close with the close 8, 16, … up to 80 bars
 * earlier and turns each comparison into a 0/1 flag. It then sums the flags, times ten, into
 * Total, and smooths that over 3 bars into TotalA. On the same 0–110 scale it stacks ten strips,
 * one per flag, each filled with one brush when its flag is 1 and another when it is 0. All of
 * this is built in one Run call and returned as one package, while LongName and Description only
 * supply labels.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Momentum_8_Thru_80 : FormulaBase
    {

        public HK_Oracle_Bands_Momentum_8_Thru_80(): base()
        {

        }

        /// <summary>
        /// Builds every series from the given provider and returns them in a fixed draw order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series expression below is built, so CLOSE and REF are taken from
            // this provider.
            DataProvider = DP;

            // Each MTM is the close minus the close N bars ago, where N is a multiple of 8. MTM5
            // uses 8 bars and MTM50 uses 80, so the number in a name is not its lookback. A
            // positive value means price rose over that span.
            var MTM5 = (CLOSE) - (REF(CLOSE, 8)); MTM5.Name = ("MTM5");
            var MTM10 = (CLOSE) - (REF(CLOSE, 16)); MTM10.Name = ("MTM10");
            var MTM15 = (CLOSE) - (REF(CLOSE, 24)); MTM15.Name = ("MTM15");
            var MTM20 = (CLOSE) - (REF(CLOSE, 32)); MTM20.Name = ("MTM20");
            var MTM25 = (CLOSE) - (REF(CLOSE, 40)); MTM25.Name = ("MTM25");
            var MTM30 = (CLOSE) - (REF(CLOSE, 48)); MTM30.Name = ("MTM30");
            var MTM35 = (CLOSE) - (REF(CLOSE, 56)); MTM35.Name = ("MTM35");
            var MTM40 = (CLOSE) - (REF(CLOSE, 64)); MTM40.Name = ("MTM40");
            var MTM45 = (CLOSE) - (REF(CLOSE, 72)); MTM45.Name = ("MTM45");
            var MTM50 = (CLOSE) - (REF(CLOSE, 80)); MTM50.Name = ("MTM50");
            // A flag is 1 when momentum is zero or positive, so a flat close counts as up. The ten
            // flags feed both Total and the strips.
            var A5 = IF((MTM5) >= (0), 1, 0); A5.Name = ("A5");
            var A10 = IF((MTM10) >= (0), 1, 0); A10.Name = ("A10");
            var A15 = IF((MTM15) >= (0), 1, 0); A15.Name = ("A15");
            var A20 = IF((MTM20) >= (0), 1, 0); A20.Name = ("A20");
            var A25 = IF((MTM25) >= (0), 1, 0); A25.Name = ("A25");
            var A30 = IF((MTM30) >= (0), 1, 0); A30.Name = ("A30");
            var A35 = IF((MTM35) >= (0), 1, 0); A35.Name = ("A35");
            var A40 = IF((MTM40) >= (0), 1, 0); A40.Name = ("A40");
            var A45 = IF((MTM45) >= (0), 1, 0); A45.Name = ("A45");
            var A50 = IF((MTM50) >= (0), 1, 0); A50.Name = ("A50");
            // Total is the count of up flags times 10, so it runs from 0 to 100 in steps of 10.
            // For example, if the 8, 16, 24 and 32 bar flags are up and the rest are down, Total
            // is 4 × 10 = 40. Scaling by ten puts it on the same axis as the bands.
            var Total = ((((((((((A5) + (A10)) + (A15)) + (A20)) + (A25)) + (A30)) + (A35)) + (A40)) + (A45)) + (A50)) * (10); ; Total.Name = ("Total"); Total.SetAttrs("Width2,ColorBlack"); 
            // TotalA is a 3-bar average of Total. For example, 40, 50 and 60 average to 50.
            var TotalA = MA(Total, 3); ; TotalA.Name = ("TotalA"); TotalA.SetAttrs("Width2,ColorRed"); 
            // These three constants fix the band grid: (110 − 0) / 11 gives a BandWidth of 10.
            // Changing width, lowest or highest moves every band, and every strip with it.
            FormulaData width = 11; width.Name = ("width");
            FormulaData lowest = 0; lowest.Name = ("lowest");
            FormulaData highest = 110; highest.Name = ("highest");
            var BandWidth = ((highest) - (lowest))/ (width); BandWidth.Name = ("BandWidth");
            // Each band steps down by BandWidth from highest: band1 = 100, band2 = 90, and so on
            // to band11 = 0. The ten adjacent pairs therefore give ten strips, each 10 units tall,
            // that exactly cover the 0–100 range of Total.
            var band1 = (highest) -(BandWidth); ; band1.Name = ("band1"); band1.SetAttrs("Width2,ColorBlack"); 
            var band2 = (band1) -(BandWidth); ; band2.Name = ("band2"); band2.SetAttrs("Width2,ColorBlack"); 
            var band3 = (band2) -(BandWidth); ; band3.Name = ("band3"); band3.SetAttrs("Width2,ColorBlack"); 
            var band4 = (band3) -(BandWidth); ; band4.Name = ("band4"); band4.SetAttrs("Width2,ColorBlack"); 
            var band5 = (band4) -(BandWidth); ; band5.Name = ("band5"); band5.SetAttrs("Width2,ColorBlack"); 
            var band6 = (band5) -(BandWidth); ; band6.Name = ("band6"); band6.SetAttrs("Width2,ColorBlack"); 
            var band7 = (band6) -(BandWidth); ; band7.Name = ("band7"); band7.SetAttrs("Width2,ColorBlack"); 
            var band8 = (band7) -(BandWidth); ; band8.Name = ("band8"); band8.SetAttrs("Width2,ColorBlack"); 
            var band9 = (band8) -(BandWidth); ; band9.Name = ("band9"); band9.SetAttrs("Width2,ColorBlack"); 
            var band10 = (band9) -(BandWidth); ; band10.Name = ("band10"); band10.SetAttrs("Width2,ColorBlack"); 
            var band11 = (band10) -(BandWidth); ; band11.Name = ("band11"); band11.SetAttrs("Width2,ColorBlack"); 
            // The 80-bar flag (A50) owns the top strip between band1 and band2, from 90 to 100.
            // The two tracks always hold the same pair of levels and only trade places with the
            // flag, so whichever fill applies, it covers the same strip.
            var track1_AR50 = IF((A50) == (1), band1, band2); ; track1_AR50.Name = ("track1_AR50"); track1_AR50.SetAttrs("width2,ColorBlack"); 
            var track2_AR50 = IF((A50) == (1), band2, band1); ; track2_AR50.Name = ("track2_AR50"); track2_AR50.SetAttrs("width2,ColorBlack"); 
            // On each bar only one of the two fills has a true condition, since A50 is either 1 or
            // 0. The first fill uses one brush for an up lookback, and the second uses the other
            // brush for a down one.
            var FILLRGN_1 = FILLRGN((A50) == (1), track1_AR50, track2_AR50); ; FILLRGN_1.SetAttrs("Brush#70008000"); 
            var FILLRGN_2 = FILLRGN((A50) == (0), track1_AR50, track2_AR50); ; FILLRGN_2.SetAttrs("Brush#70800000"); 
            // The same pattern repeats one strip lower for each shorter lookback. A45 (72 bars)
            // fills 80–90, and so on down to A5 (8 bars) at 0–10, so the height of a strip tells
            // which lookback it shows.
            var track1_AR45 = IF((A45) == (1), band2, band3); ; track1_AR45.Name = ("track1_AR45"); track1_AR45.SetAttrs("width2,ColorBlack"); 
            var track2_AR45 = IF((A45) == (1), band3, band2); ; track2_AR45.Name = ("track2_AR45"); track2_AR45.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_3 = FILLRGN((A45) == (1), track1_AR45, track2_AR45); ; FILLRGN_3.SetAttrs("Brush#70008000"); 
            var FILLRGN_4 = FILLRGN((A45) == (0), track1_AR45, track2_AR45); ; FILLRGN_4.SetAttrs("Brush#70800000"); 
            var track1_AR40 = IF((A40) == (1), band3, band4); ; track1_AR40.Name = ("track1_AR40"); track1_AR40.SetAttrs("width2,ColorBlack"); 
            var track2_AR40 = IF((A40) == (1), band4, band3); ; track2_AR40.Name = ("track2_AR40"); track2_AR40.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_5 = FILLRGN((A40) == (1), track1_AR40, track2_AR40); ; FILLRGN_5.SetAttrs("Brush#70008000"); 
            var FILLRGN_6 = FILLRGN((A40) == (0), track1_AR40, track2_AR40); ; FILLRGN_6.SetAttrs("Brush#70800000"); 
            var track1_AR35 = IF((A35) == (1), band4, band5); ; track1_AR35.Name = ("track1_AR35"); track1_AR35.SetAttrs("width2,ColorBlack"); 
            var track2_AR35 = IF((A35) == (1), band5, band4); ; track2_AR35.Name = ("track2_AR35"); track2_AR35.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_7 = FILLRGN((A35) == (1), track1_AR35, track2_AR35); ; FILLRGN_7.SetAttrs("Brush#70008000"); 
            var FILLRGN_8 = FILLRGN((A35) == (0), track1_AR35, track2_AR35); ; FILLRGN_8.SetAttrs("Brush#70800000"); 
            var track1_AR30 = IF((A30) == (1), band5, band6); ; track1_AR30.Name = ("track1_AR30"); track1_AR30.SetAttrs("width2,ColorBlack"); 
            var track2_AR30 = IF((A30) == (1), band6, band5); ; track2_AR30.Name = ("track2_AR30"); track2_AR30.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_9 = FILLRGN((A30) == (1), track1_AR30, track2_AR30); ; FILLRGN_9.SetAttrs("Brush#70008000"); 
            var FILLRGN_10 = FILLRGN((A30) == (0), track1_AR30, track2_AR30); ; FILLRGN_10.SetAttrs("Brush#70800000"); 
            var track1_AR25 = IF((A25) == (1), band6, band7); ; track1_AR25.Name = ("track1_AR25"); track1_AR25.SetAttrs("width2,ColorBlack"); 
            var track2_AR25 = IF((A25) == (1), band7, band6); ; track2_AR25.Name = ("track2_AR25"); track2_AR25.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_11 = FILLRGN((A25) == (1), track1_AR25, track2_AR25); ; FILLRGN_11.SetAttrs("Brush#70008000"); 
            var FILLRGN_12 = FILLRGN((A25) == (0), track1_AR25, track2_AR25); ; FILLRGN_12.SetAttrs("Brush#70800000"); 
            var track1_AR20 = IF((A20) == (1), band7, band8); ; track1_AR20.Name = ("track1_AR20"); track1_AR20.SetAttrs("width2,ColorBlack"); 
            var track2_AR20 = IF((A20) == (1), band8, band7); ; track2_AR20.Name = ("track2_AR20"); track2_AR20.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_13 = FILLRGN((A20) == (1), track1_AR20, track2_AR20); ; FILLRGN_13.SetAttrs("Brush#70008000"); 
            var FILLRGN_14 = FILLRGN((A20) == (0), track1_AR20, track2_AR20); ; FILLRGN_14.SetAttrs("Brush#70800000"); 
            var track1_AR15 = IF((A15) == (1), band8, band9); ; track1_AR15.Name = ("track1_AR15"); track1_AR15.SetAttrs("width2,ColorBlack"); 
            var track2_AR15 = IF((A15) == (1), band9, band8); ; track2_AR15.Name = ("track2_AR15"); track2_AR15.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_15 = FILLRGN((A15) == (1), track1_AR15, track2_AR15); ; FILLRGN_15.SetAttrs("Brush#70008000"); 
            var FILLRGN_16 = FILLRGN((A15) == (0), track1_AR15, track2_AR15); ; FILLRGN_16.SetAttrs("Brush#70800000"); 
            var track1_AR10 = IF((A10) == (1), band9, band10); ; track1_AR10.Name = ("track1_AR10"); track1_AR10.SetAttrs("width2,ColorBlack"); 
            var track2_AR10 = IF((A10) == (1), band10, band9); ; track2_AR10.Name = ("track2_AR10"); track2_AR10.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_17 = FILLRGN((A10) == (1), track1_AR10, track2_AR10); ; FILLRGN_17.SetAttrs("Brush#70008000"); 
            var FILLRGN_18 = FILLRGN((A10) == (0), track1_AR10, track2_AR10); ; FILLRGN_18.SetAttrs("Brush#70800000"); 
            var track1_AR5 = IF((A5) == (1), band10, band11); ; track1_AR5.Name = ("track1_AR5"); track1_AR5.SetAttrs("width2,ColorBlack"); 
            var track2_AR5 = IF((A5) == (1), band11, band10); ; track2_AR5.Name = ("track2_AR5"); track2_AR5.SetAttrs("width2,ColorBlack"); 
            var FILLRGN_19 = FILLRGN((A5) == (1), track1_AR5, track2_AR5); ; FILLRGN_19.SetAttrs("Brush#70008000"); 
            var FILLRGN_20 = FILLRGN((A5) == (0), track1_AR5, track2_AR5); ; FILLRGN_20.SetAttrs("Brush#70800000"); 
            // Turns off the text for all twenty track series. The tracks still carry their own
            // line attributes.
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

            // Series are returned in this order: Total and TotalA first, then for each strip its
            // two tracks followed by its two fills, from the 80-bar strip down to the 8-bar one.
            // The MTM, flag and band series reach the package only through the listed series built
            // from them. Adding or removing an output means editing this array. The empty string
            // is passed as the second argument.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FILLRGN_1, FILLRGN_2, track1_AR45, track2_AR45, FILLRGN_3, FILLRGN_4, track1_AR40, track2_AR40, FILLRGN_5, FILLRGN_6, track1_AR35, track2_AR35, FILLRGN_7, FILLRGN_8, track1_AR30, track2_AR30, FILLRGN_9, FILLRGN_10, track1_AR25, track2_AR25, FILLRGN_11, FILLRGN_12, track1_AR20, track2_AR20, FILLRGN_13, FILLRGN_14, track1_AR15, track2_AR15, FILLRGN_15, FILLRGN_16, track1_AR10, track2_AR10, FILLRGN_17, FILLRGN_18, track1_AR5, track2_AR5, FILLRGN_19, FILLRGN_20 }, "");

    }

        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Description is returned as an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return ("");
            }
        }

    }
}
