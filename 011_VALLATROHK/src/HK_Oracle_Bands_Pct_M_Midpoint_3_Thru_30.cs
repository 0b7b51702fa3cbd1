/*
 * Builds a chart indicator from each bar's close, high and low. For ten look-back windows of 3, 6,
 * ..., 30 bars, it measures where the close sits against the midpoint of that window's highest
 * high and lowest low, and turns the sign of that reading into a 0/1 flag. The flags are summed
 * into a 0–100 score with a 3-bar average. Each flag also colors its own 10-unit horizontal strip,
 * stacked from the 30-bar window at 90–100 down to the 3-bar window at 0–10. Everything happens in
 * one pass of Run, where each series depends only on series built above it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_M_Midpoint_3_Thru_30 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_M_Midpoint_3_Thru_30() { }
        /// <summary>
        /// Stores DP as DataProvider before building any series, then builds the B, A, score, band,
        /// track and fill series in dependency order and returns them in one package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Scales the close against the 3-bar range to -100..+100 for a close inside the range.
            // 2*C - HHV - LLV is twice the distance from the range midpoint, so dividing by the
            // range width and multiplying by 100 gives 100 at the high, -100 at the low and 0 at
            // the midpoint. Example: high 12, low 8 and close 11 give 100*(22-20)/4 = 50.
            FormulaData B5 = 100*(2 * C - HHV(H, 3) - LLV(L, 3))/(HHV(H, 3) - LLV(L, 3));
            B5.Name = "B5";
            B5.SetAttrs("ColorGreen");
            // b10
            FormulaData B10 = 100 * (2 * C - HHV(H, 6) - LLV(L, 6)) / (HHV(H, 6) - LLV(L, 6));
            B10.Name = "B10";
            B10.SetAttrs("ColorGreen");
            // b15
            FormulaData B15 = 100 * (2 * C - HHV(H, 9) - LLV(L, 9)) / (HHV(H, 9) - LLV(L, 9));
            B15.Name = "B15";
            B15.SetAttrs("ColorGreen");
            // b20
            FormulaData B20 = 100 * (2 * C - HHV(H, 12) - LLV(L, 12)) / (HHV(H, 12) - LLV(L, 12));
            B20.Name = "B20";
            B20.SetAttrs("ColorGreen");
            // b25
            FormulaData B25 = 100 * (2 * C - HHV(H, 15) - LLV(L, 15)) / (HHV(H, 15) - LLV(L, 15));
            B25.Name = "B25";
            B25.SetAttrs("ColorGreen");
            // b30
            FormulaData B30 = 100 * (2 * C - HHV(H, 18) - LLV(L, 18)) / (HHV(H, 18) - LLV(L, 18));
            B30.Name = "B30";
            B30.SetAttrs("ColorGreen");
            // b35
            FormulaData B35 = 100 * (2 * C - HHV(H, 21) - LLV(L, 21)) / (HHV(H, 21) - LLV(L, 21));
            B35.Name = "B35";
            B35.SetAttrs("ColorGreen");
            // b40
            FormulaData B40 = 100 * (2 * C - HHV(H, 24) - LLV(L, 24)) / (HHV(H, 24) - LLV(L, 24));
            B40.Name = "B40";
            B40.SetAttrs("ColorGreen");
            // b45
            FormulaData B45 = 100 * (2 * C - HHV(H, 27) - LLV(L, 27)) / (HHV(H, 27) - LLV(L, 27));
            B45.Name = "B45";
            B45.SetAttrs("ColorGreen");
            // b50
            FormulaData B50 = 100 * (2 * C - HHV(H, 30) - LLV(L, 30)) / (HHV(H, 30) - LLV(L, 30));
            B50.Name = "B50";
            B50.SetAttrs("ColorGreen");

            


            // A flag is 1 only when the close is strictly above the midpoint. A close exactly at
            // the midpoint (B5 = 0) or below it gives 0.
            FormulaData A5 = IF(B5 > 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(B10 > 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(B15 > 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(B20 > 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(B25 > 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(B30 > 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(B35 > 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(B40 > 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(B45 > 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(B50 > 0, 1, 0);
            A50.Name = "A50";

            // Counts how many of the ten flags are 1 and multiplies by 10, so the score runs from
            // 0 to 100 in steps of 10. For example, seven windows above their midpoint give 70.
            FormulaData Total =
            (A5 + A10 + A15 + A20 + A25 + 
             A30 + A35 + A40 + A45 + A50) *10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar moving average of the score, so it can land between the 10-unit steps. For
            // example, scores 70, 80 and 100 average to about 83.3.
            FormulaData TotalA =
                MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // width, lowest and highest are constant series that only set the strip layout.
            // Dividing the 0–110 span into 11 parts gives a strip height of 10.
            FormulaData  width = 11;
            width.Name = "width";

            FormulaData  lowest =  0;
            lowest.Name = "lowest";

            FormulaData  highest =  110;
            highest.Name = "highest";

            // With the constants above this is (110 - 0) / 11 = 10. Changing any of the three
            // constants moves every band line.
            FormulaData  BandWidth =
                       (highest - lowest) /
              width;
            BandWidth.Name = "BandWidth";

            // Bands step down from highest by one BandWidth each: band1 = 100, band2 = 90, and so
            // on to band11 = 0. The eleven lines bound ten strips over the same 0–100 range that
            // Total uses.
            FormulaData  band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData  band2 = band1 -
                BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData  band3 = band2 -
                BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData  band4 = band3 -
                BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData  band5 = band4 -
                BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData  band6 = band5 -
                BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData  band7 = band6 -
                BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 -
                BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 -
                BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 -
                BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            // band11 = 10 - 10 = 0, the bottom edge of the 3-bar strip.
            FormulaData band11 = band10 -
                BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");


            // For the 30-bar flag, both tracks always cover the 90–100 strip between band1 and
            // band2. The flag only decides their order: track1 is 100 and track2 is 90 when A50 is
            // 1, and the reverse when it is 0.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is either 1 or 0, so exactly one of these two fill conditions is true on any
            // bar. Each bar's strip therefore takes the green-named fill or the red-named one,
            // never both.
            FormulaData green250_50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            green250_50.SetAttrs("Brush#70008000");
            FormulaData red250_50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            red250_50.SetAttrs("Brush#70800000");

            // Each following window repeats the same four series one strip lower. The 27-bar flag
            // uses band2 and band3 (80–90), and each shorter window drops another 10 units.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData green3_45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            green3_45.SetAttrs("Brush#70008000");
            FormulaData red3_45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            red3_45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData green3_40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            green3_40.SetAttrs("Brush#70008000");
            FormulaData red3_40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            red3_40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData green4_35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            green4_35.SetAttrs("Brush#70008000");
            FormulaData red4_35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            red4_35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData green5_30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            green5_30.SetAttrs("Brush#70008000");
            FormulaData red5_30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            red5_30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData green5_25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            green5_25.SetAttrs("Brush#70008000");
            FormulaData red5_25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            red5_25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData green6_20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            green6_20.SetAttrs("Brush#70008000");
            FormulaData red6_20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            red6_20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData green7_15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            green7_15.SetAttrs("Brush#70008000");
            FormulaData red7_15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            red7_15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData green8_10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            green8_10.SetAttrs("Brush#70008000");
            FormulaData red8_10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            red8_10.SetAttrs("Brush#70800000");

            // The 3-bar flag takes the bottom strip, band10 to band11, that is 0–10.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData green9_5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            green9_5.SetAttrs("Brush#70008000");
            FormulaData red9_5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            red9_5.SetAttrs("Brush#70800000");

            // Text display is turned off for all twenty track series. Total, TotalA and the fills
            // keep their default.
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

            // Only the series in this array are returned; the B, A and band series feed the
            // results but are not listed themselves. The order is Total, TotalA, then, for each
            // window from 30 bars down to 3 bars, its two tracks followed by its green and red
            // fills.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, green250_50, 
                red250_50, track1_AR45, track2_AR45, green3_45, red3_45,  track1_AR40,track2_AR40, 
                green3_40, red3_40,track1_AR35, track2_AR35, green4_35,
                red4_35, track1_AR30, track2_AR30, green5_30, red5_30,track1_AR25, track2_AR25, green5_25, red5_25,
                track1_AR20, track2_AR20, green6_20, red6_20,track1_AR15, track2_AR15, 
                green7_15, red7_15, track1_AR10, track2_AR10, green8_10, red8_10, track1_AR5, track2_AR5,
                green9_5, red9_5

            }, "");
        }

        
        /// <summary>
        /// Short display name for the indicator; the description is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
