/*
 * Builds a chart indicator from closing prices: ten stochastic RSI series with RSI periods 3
 * through 30 in steps of 3, each turned into a 0/1 flag by a midpoint test. The flags are summed
 * into a 0–100 score with a 3-bar moving average, and each flag also drives one horizontal row of
 * a fixed stack of bands. In each row, two tracks swap their upper and lower band whenever the
 * flag changes, and a pair of region fills shades the row with one brush when the flag is 1 and
 * another when it is 0. Everything is computed in a single `Run` call that returns the score
 * lines, the tracks and the fills.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Parameterless Constructor
        /// </summary>
        public HK_Oracle_Bands_StochRSI_3_Thru_30() : base()
        {
        }
       

        /// <summary>
        /// Function that Runs the underlying logick
        /// </summary>
        /// <param name="DP">Container of Market Data used</param>
        /// <returns>FormulaPackage setter</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so it is in place ahead of every `CLOSE`,
            // `HIGH` and `LOW` reference below.
            DataProvider = DP;
            


         
            
            
            
            
            //Stochasitc RSI Code
           FormulaData F0 = RSI(CLOSE,3);
           // The names given to these series come from the name strings and do not follow the RSI
           // period actually used; the code uses the numeric arguments.
           F0.Name="WRSI5";
           // Stochastic RSI places the current RSI inside its own low–high range over the last 3
           // bars, giving 0 at the low and 1 at the high. For example, an RSI of 60 with a 3-bar
           // low of 40 and high of 80 gives (60−40)/(80−40) = 0.5. When the RSI is flat over the
           // window, the denominator is zero.
           FormulaData LL0 = (F0-LLV(F0,3))/(HHV(F0,3)-LLV(F0,3));
           LL0.Name="STOCHRSI5";
           // The same pattern repeats with the RSI period and the high/low window both growing by
           // 3 each step. `LL0` through `LL9` use periods 3 through 30.
           FormulaData F1 = RSI(CLOSE,6);
           F1.Name="WRSI10";
           FormulaData LL1 = (F1-LLV(F1,6))/(HHV(F1,6)-LLV(F1,6));
           LL1.Name="STOCHRSI10";
           FormulaData F2 = RSI(CLOSE,9);
           F2.Name="WRSI15";
           FormulaData LL2 = (F2-LLV(F2,9))/(HHV(F2,9)-LLV(F2,9));
           LL2.Name="STOCHRSI15";
           FormulaData F3 = RSI(CLOSE,12);
           F3.Name="WRSI20";
           FormulaData LL3 = (F3-LLV(F3,12))/(HHV(F3,12)-LLV(F3,12));
           LL3.Name="STOCHRSI20";
           FormulaData F4 = RSI(CLOSE,15);
           F4.Name="WRSI25";
           FormulaData LL4 = (F4-LLV(F4,15))/(HHV(F4,15)-LLV(F4,15));
           LL4.Name="STOCHRSI25";
           FormulaData F5 = RSI(CLOSE,18);
           F5.Name="WRSI30";
           FormulaData LL5 = (F5-LLV(F5,18))/(HHV(F5,18)-LLV(F5,18));
           LL5.Name="STOCHRSI30";
           FormulaData F6 = RSI(CLOSE,21);
           F6.Name="WRSI35";
           FormulaData LL6 = (F6-LLV(F6,21))/(HHV(F6,21)-LLV(F6,21));
           LL6.Name="STOCHRSI35";
           FormulaData F7 = RSI(CLOSE,24);
           F7.Name="WRSI40";
           FormulaData LL7 = (F7-LLV(F7,24))/(HHV(F7,24)-LLV(F7,24));
           LL7.Name="STOCHRSI40";
           FormulaData F8 = RSI(CLOSE,27);
           F8.Name="WRSI45";
           FormulaData LL8 = (F8-LLV(F8,27))/(HHV(F8,27)-LLV(F8,27));
           LL8.Name="STOCHRSI45";
           FormulaData F9 = RSI(CLOSE,30);
           F9.Name="WRSI50";
           FormulaData LL9 = (F9-LLV(F9,30))/(HHV(F9,30)-LLV(F9,30));
           LL9.Name="STOCHRSI50";


           //Bands Code
           FormulaData width = 11;
           // `width`, `lowest` and `highest` are constant series that lay out the band grid rather
           // than values read from the market.
           width.Name=("width");
           FormulaData lowest = 0;
           lowest.Name=("lowest");
           FormulaData highest = 110;
           highest.Name=("highest");
           // (110 − 0) / 11 = 10, so adjacent bands are 10 units apart.
           FormulaData BandWidth = (highest-lowest)/width;
           BandWidth.Name=("BandWidth");

            // Each band steps down by `BandWidth` from the one above: `band1` = 100, `band2` = 90,
            // and so on down to `band11` = 0. This gives ten 10-unit rows, the same scale as
            // `Total`.
            FormulaData band1 = (highest - BandWidth);
            band1.Name=("band1");
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); 
            band2.Name=("band2");
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); 
            band3.Name=("band3");
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); 
            band4.Name=("band4");
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); 
            band5.Name=("band5");
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); 
            band6.Name=("band6");
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name=("band7");
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); 
            band8.Name=("band8");
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); 
            band9.Name=("band9");
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); 
            band10.Name=("band10");
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); 
            band11.Name=("band11");
            band11.SetAttrs("Width2,ColorBlack");

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
            TYP.Name=("TYP");

                // ===================================  Logic =================================== 

            FormulaData A50 = IF(LL9>=.5,1,0);
            // Each A flag is 1 on bars where its stochastic RSI is at or above the midpoint 0.5,
            // and 0 otherwise. `A50` is taken from `LL9` (period 30), down to `A5` from `LL0`
            // (period 3).
            A50.Name=("A50");
            FormulaData A45 = IF(LL8>=.5,1,0);
            A45.Name=("A45");
            FormulaData A40 = IF(LL7>=.5,1,0);
            A40.Name=("A40");
            FormulaData A35 = IF(LL6>=.5,1,0);
            A35.Name=("A35");
            FormulaData A30 = IF(LL5>=.5,1,0);
            A30.Name=("A30");
            FormulaData A25 = IF(LL4>=.5,1,0);
            A25.Name=("A25");
            FormulaData A20 = IF(LL3>=.5,1,0);
            A20.Name=("A20");
            FormulaData A15 = IF(LL2>=.5,1,0);
            A15.Name=("A15");
            FormulaData A10 = IF(LL1>=.5,1,0);
            A10.Name=("A10");
            FormulaData A5 = IF(LL0>=.5,1,0);
            A5.Name=("A5");




            // Counts how many of the ten flags are set and scales the count to 0–100. For example,
            // seven flags at 1 gives 7 × 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name=("Total");
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of `Total`. For example, totals of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name=("TotalA");
            TotalA.SetAttrs("Width2,ColorRed");

            // The top row, between 100 and 90, belongs to the longest period. When `A50` is 1,
            // `track1` sits on the upper band and `track2` on the lower. When it is 0, the two
            // swap, so the tracks cross on every flag change.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name=("track1_AR50");
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name=("track2_AR50");
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills share the same pair of tracks but use opposite conditions on `A50`. On any
            // bar exactly one of them applies, so the row is shaded with the first brush while the
            // flag is 1 and with the second while it is 0.
            FormulaData S1_50 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            S1_50.SetAttrs("Brush#70008000");
            FormulaData R1_50 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            R1_50.SetAttrs("Brush#70800000");

            // Each following block moves one row down the grid, pairing the next shorter period
            // with the next pair of bands. `A45` uses `band2`/`band3` (90–80).
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name=("track1_AR45");
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name=("track2_AR45");
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData S1_45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            S1_45.SetAttrs("Brush#70008000");
            FormulaData R1_45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            R1_45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name=("track1_AR40");
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name=("track2_AR40");
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData S1_40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            S1_40.SetAttrs("Brush#70008000");
            FormulaData R1_40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            R1_40.SetAttrs("Brush#70800000");

            // `A35` occupies the row between `band4` and `band5`, 70–60.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name=("track1_AR35");
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name=("track2_AR35");
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData S1_35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            S1_35.SetAttrs("Brush#70008000");
            FormulaData R1_35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            R1_35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name=("track1_AR30");
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name=("track2_AR30");
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData S1_30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            S1_30.SetAttrs("Brush#70008000");
            FormulaData R1_30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            R1_30.SetAttrs("Brush#70800000");

            // `A25` occupies `band6`/`band7`, 50–40, directly below the `A30` row.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name=("track1_AR25");
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name=("track2_AR25");
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData S1_25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            S1_25.SetAttrs("Brush#70008000");
            FormulaData R1_25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            R1_25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name=("track1_AR20");
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name=("track2_AR20");
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData S1_20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            S1_20.SetAttrs("Brush#70008000");
            FormulaData R1_20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            R1_20.SetAttrs("Brush#70800000");

            // `A15` takes `band8`/`band9`, 30–20.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name=("track1_AR15");
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name=("track2_AR15");
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData S1_15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            S1_15.SetAttrs("Brush#70008000");
            FormulaData R1_15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            R1_15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name=("track1_AR10");
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name=("track2_AR10");
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData S1_10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            S1_10.SetAttrs("Brush#70008000");
            FormulaData R1_10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            R1_10.SetAttrs("Brush#70800000");

            // The bottom row, 10–0, belongs to the shortest RSI period (3), so the period shrinks
            // from the top row to the bottom.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name=("track1_AR5");
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name=("track2_AR5");
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData S1_5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            S1_5.SetAttrs("Brush#70008000");
            FormulaData R1_5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            R1_5.SetAttrs("Brush#70800000");

            // Hides the text display of all twenty tracks; they stay in the returned package so
            // their lines and the fills between them are still output.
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
            
            // Output order is `Total` and `TotalA` first, then each row from top (`A50`) to bottom
            // (`A5`) as upper track, lower track, then the flag-1 fill and the flag-0 fill. The
            // band series and the stochastic RSI series are not returned themselves; they reach
            // the output only through the tracks and the flags.
            return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,S1_50,R1_50,track1_AR45,track2_AR45,S1_45,R1_45,track1_AR40,track2_AR40,S1_40,R1_40,track1_AR35,track2_AR35,S1_35,R1_35,track1_AR30,track2_AR30,S1_30,R1_30,track1_AR25,track2_AR25,S1_25,R1_25,track1_AR20,track2_AR20,S1_20,R1_20,track1_AR15,track2_AR15,S1_15,R1_15,track1_AR10,track2_AR10,S1_10,R1_10,track1_AR5,track2_AR5,S1_5,R1_5}, "");
        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description 
        {
            get { return @""; }
        }

    }
}
