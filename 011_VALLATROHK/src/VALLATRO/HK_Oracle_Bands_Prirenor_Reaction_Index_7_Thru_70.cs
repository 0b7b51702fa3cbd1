/*
 * Builds a chart formula that checks price direction over ten lookbacks, from 7 to 70 bars in
 * steps of 7, and shows each result as a coloured strip. Run first sets eleven horizontal levels
 * from 100 down to 0. It then works out one 0-or-1 flag per lookback from the bar range, the
 * volume and the change in close. The flags are summed into Total, scaled from 0 to 100, which is
 * also smoothed over 3 bars. Each flag also picks the fill for its own 10-point strip, with the
 * longest lookback at the top, and all series come back in one FormulaPackage in a fixed order.
 */
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO
{
    namespace LANDERA
    {
        /// <summary>
        /// Everything the formula needs is built inside Run. The type adds only the display name
        /// and an empty description.
        /// </summary>
        [UserCategory("LANDERA")]
        public class HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70 : FormulaBase
        {
            public HK_Oracle_Bands_Prirenor_Reaction_Index_7_Thru_70(){}

            /// <summary>
            /// Builds every series in dependency order. Bands come first, then flags, then the
            /// totals and strips built from them. Only the series listed in the final array are
            /// returned.
            /// </summary>
            public override FormulaPackage Run(IDataProvider DP)
            {
                // Set on the base class before any price or volume series such as H, L, C or V is
                // used below.
                DataProvider = DP;
                // width is the number of equal steps between lowest and highest, not a bar count.
                FormulaData width = 11;        width.Name = "width";
                FormulaData lowest = 0;        lowest.Name = "lowest";
                FormulaData highest = 110;     highest.Name = "highest";

                // With lowest 0, highest 110 and width 11, this gives (110 - 0) / 11 = 10 points
                // per step.
                FormulaData BandWidth = (highest - lowest) / width;            BandWidth.Name = "BandWidth";

                // Band1 is 110 - 10 = 100, and each later band is another 10 lower, so Band11
                // lands on 0. If width, lowest or highest change without a matching number of
                // bands, the last band no longer meets lowest.
                FormulaData Band1 = highest - BandWidth;    Band1.Name = "band1";                        Band1.SetAttrs("Width2,ColorBlack");
                FormulaData Band2 = Band1 - BandWidth;      Band2.Name = "band2";                        Band2.SetAttrs("Width2,ColorBlack");
                FormulaData Band3 = Band2 - BandWidth;      Band3.Name = "band3";                        Band3.SetAttrs("Width2,ColorBlack");
                FormulaData Band4 = Band3 - BandWidth;      Band4.Name = "band4";                        Band4.SetAttrs("Width2,ColorBlack");

                FormulaData Band5 = Band4 - BandWidth;      Band5.Name = "band5";                        Band5.SetAttrs("Width2,ColorBlack");
                FormulaData Band6 = Band5 - BandWidth;      Band6.Name = "band6";                        Band6.SetAttrs("Width2,ColorBlack");
                FormulaData Band7 = Band6 - BandWidth;      Band7.Name = "band7";                        Band7.SetAttrs("Width2,ColorBlack");
                FormulaData Band8 = Band7 - BandWidth;      Band8.Name = "band8";                        Band8.SetAttrs("Width2,ColorBlack");
                
                FormulaData Band9 = Band8 - BandWidth;      Band9.Name = "band9";                        Band9.SetAttrs("Width2,ColorBlack");
                FormulaData Band10 = Band9 - BandWidth;     Band10.Name = "band10";                      Band10.SetAttrs("Width2,ColorBlack");
                FormulaData Band11 = Band10 - BandWidth;    Band11.Name = "band11";                      Band11.SetAttrs("Width2,ColorBlack");

                // For n = 7 the current range is compared with its 7-bar EMA and divided by volume
                // relative to its 7-bar EMA. That ratio is then multiplied by how far the close
                // has moved since 7 bars back. When both ratios are positive, the flag is 1 if the
                // close is at or above the close 7 bars ago, and 0 if it is lower.
                FormulaData A5 = IF(((H-L)/EMA(H-L,7)/(V/EMA(V,7))*(C-REF(C,7))>=0d),1d,0d);                A5.Name = "A5";

                // Same test as A5, with the lookback doubled. The number in each flag's name is
                // not its lookback: A5 uses 7 and each later flag adds 7, ending at A50 with 70.
                FormulaData A10 = IF(((H-L)/EMA(H-L,14)/(V/EMA(V,14))*(C-REF(C,14))>=0d),1d,0d);            A10.Name = "A10";

                FormulaData A15 = IF(((H-L)/EMA(H-L,21)/(V/EMA(V,21))*(C-REF(C,21))>=0d),1d,0d);            A15.Name = "A15";

                FormulaData A20 = IF(((H-L)/EMA(H-L,28)/(V/EMA(V,28))*(C-REF(C,28))>=0d),1d,0d);            A20.Name = "A20";

                FormulaData A25 = IF(((H-L)/EMA(H-L,35)/(V/EMA(V,35))*(C-REF(C,35))>=0d),1d,0d);            A25.Name = "A25";

                FormulaData A30 = IF(((H-L)/EMA(H-L,42)/(V/EMA(V,42))*(C-REF(C,42))>=0d),1d,0d);            A30.Name = "A30";

                FormulaData A35 = IF(((H-L)/EMA(H-L,49)/(V/EMA(V,49))*(C-REF(C,49))>=0d),1d,0d);            A35.Name = "A35";

                FormulaData A40 = IF(((H-L)/EMA(H-L,56)/(V/EMA(V,56))*(C-REF(C,56))>=0d),1d,0d);            A40.Name = "A40";

                FormulaData A45 = IF(((H-L)/EMA(H-L,63)/(V/EMA(V,63))*(C-REF(C,63))>=0d),1d,0d);            A45.Name = "A45";

                // This longest lookback needs 70 earlier closes for REF(C,70), so its flag reads
                // from the deepest history of the ten.
                FormulaData A50 = IF(((H-L)/EMA(H-L,70)/(V/EMA(V,70))*(C-REF(C,70))>=0d),1d,0d);            A50.Name = "A50";






                // Counts how many of the ten flags are 1 and scales the count by 10. For example,
                // six flags set gives 60, so Total always falls in steps of 10 from 0 to 100.
                FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10d;         Total.Name = "Total";           Total.SetAttrs("Width2,ColorBlack");
                // A 3-bar simple average of Total. For example, values of 60, 70 and 80 average to
                // 70.
                FormulaData TotalA = MA(Total,3);        TotalA.Name = "TotalA";        TotalA.SetAttrs("Width2,ColorRed");


                // A50 owns the top strip, between Band1 (100) and Band2 (90). The flag only
                // decides which track sits on which level, so the two tracks always bound the same
                // strip.
                FormulaData track1_AR50 = IF(A50 ==1d,Band1,Band2);          track1_AR50.Name = "track1_AR50";                track1_AR50.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR50 = IF(A50 ==1d,Band2,Band1);          track2_AR50.Name = "track2_AR50";                track2_AR50.SetAttrs("width2,ColorBlack");
                // The two fills use opposite conditions, A50 == 1 and A50 == 0, so on each bar the
                // strip gets the grey_range brush or the red_range brush, never both.
                FormulaData grey_rangeAR50 = FILLRGN(A50 ==1d,track1_AR50,track2_AR50);         grey_rangeAR50.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR50 = FILLRGN(A50 ==0d,track1_AR50,track2_AR50);         red_rangeAR50.SetAttrs("Brush#70800000");

                
                // Each shorter lookback moves down one strip. A45 sits between 90 and 80, A40
                // between 80 and 70, and so on.
                FormulaData track1_AR45 = IF(A45 ==1d,Band2,Band3);          track1_AR45.Name = "track1_AR45";                track1_AR45.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR45 = IF(A45 ==1d,Band3,Band2);          track2_AR45.Name = "track2_AR45";                track2_AR45.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR45 = FILLRGN(A45 ==1d,track1_AR45,track2_AR45);         grey_rangeAR45.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR45 = FILLRGN(A45 ==0d,track1_AR45,track2_AR45);         red_rangeAR45.SetAttrs("Brush#70800000");

                
                FormulaData track1_AR40 = IF(A40 ==1d, Band3,Band4);          track1_AR40.Name = "track1_AR40";                track1_AR40.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR40 = IF(A40 ==1d,Band4,Band3);          track2_AR40.Name = "track2_AR40";                track2_AR40.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR40 = FILLRGN(A40 ==1d,track1_AR40,track2_AR40);         grey_rangeAR40.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR40 = FILLRGN(A40 ==0d,track1_AR40,track2_AR40);         red_rangeAR40.SetAttrs("Brush#70800000");

                
                FormulaData track1_AR35 = IF(A35 ==1d,Band4,Band5);          track1_AR35.Name = "track1_AR35";                track1_AR35.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR35 = IF(A35 ==1d,Band5,Band4);          track2_AR35.Name = "track2_AR35";                track2_AR35.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR35 = FILLRGN(A35 ==1d,track1_AR35,track2_AR35);         grey_rangeAR35.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR35 = FILLRGN(A35 ==0d,track1_AR35,track2_AR35);         red_rangeAR35.SetAttrs("Brush#70800000");

                
                FormulaData track1_AR30 = IF(A30 ==1d,Band5,Band6);          track1_AR30.Name = "track1_AR30";                track1_AR30.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR30 = IF(A30 ==1d,Band6,Band5);          track2_AR30.Name = "track2_AR30";                track2_AR30.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR30 = FILLRGN(A30 ==1d,track1_AR30,track2_AR30);         grey_rangeAR30.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR30 = FILLRGN(A30 ==0d,track1_AR30,track2_AR30);         red_rangeAR30.SetAttrs("Brush#70800000");

                
                FormulaData track1_AR25 = IF(A25 ==1d,Band6,Band7);          track1_AR25.Name = "track1_AR25";                track1_AR25.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR25 = IF(A25 ==1d,Band7,Band6);          track2_AR25.Name = "track2_AR25";                track2_AR25.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR25 = FILLRGN(A25 ==1d,track1_AR25,track2_AR25);         grey_rangeAR25.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR25 = FILLRGN(A25 ==0d,track1_AR25,track2_AR25);         red_rangeAR25.SetAttrs("Brush#70800000");

                
                FormulaData track1_AR20 =IF(A20 ==1d, Band7,Band8);          track1_AR20.Name = "track1_AR20";                track1_AR20.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR20 = IF(A20 ==1d,Band8,Band7);          track2_AR20.Name = "track2_AR20";                track2_AR20.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR20 = FILLRGN(A20 ==1d,track1_AR20,track2_AR20);         grey_rangeAR20.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR20 = FILLRGN(A20 ==0d,track1_AR20,track2_AR20);         red_rangeAR20.SetAttrs("Brush#70800000");

                
                FormulaData track1_AR15 = IF(A15 ==1d,Band8,Band9);          track1_AR15.Name = "track1_AR15";                track1_AR15.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR15 = IF(A15 ==1d,Band9,Band8);          track2_AR15.Name = "track2_AR15";                track2_AR15.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR15 = FILLRGN(A15 ==1d,track1_AR15,track2_AR15);         grey_rangeAR15.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR15 = FILLRGN(A15 ==0d,track1_AR15,track2_AR15);         red_rangeAR15.SetAttrs("Brush#70800000");

                
                FormulaData track1_AR10 = IF(A10 ==1d,Band9,Band10);         track1_AR10.Name = "track1_AR10";                track1_AR10.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR10 = IF(A10 ==1d,Band10,Band9);         track2_AR10.Name = "track2_AR10";                track2_AR10.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR10 = FILLRGN(A10 ==1d,track1_AR10,track2_AR10);         grey_rangeAR10.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR10 = FILLRGN(A10 ==0d,track1_AR10,track2_AR10);         red_rangeAR10.SetAttrs("Brush#70800000");

                
                // A5, the 7-bar lookback, takes the bottom strip between Band10 (10) and Band11
                // (0).
                FormulaData track1_AR5 = IF(A5 ==1d,Band10,Band11);         track1_AR5.Name = "track1_AR5";                track1_AR5.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR5 = IF(A5 ==1d,Band11,Band10);         track2_AR5.Name = "track2_AR5";                track2_AR5.SetAttrs("width2,ColorBlack");
                FormulaData grey_rangeAR5 = FILLRGN(A5 ==1d,track1_AR5,track2_AR5);         grey_rangeAR5.SetAttrs("Brush#70008000");
                FormulaData red_rangeAR5 = FILLRGN(A5 ==0d,track1_AR5,track2_AR5);         red_rangeAR5.SetAttrs("Brush#70800000");





                // SETTEXTVISIBLE is called with false for each of the 20 track lines. Total,
                // TotalA and the fills are not passed to it.
                SETTEXTVISIBLE(track1_AR5,false);
                SETTEXTVISIBLE(track2_AR5,false);
                SETTEXTVISIBLE(track1_AR10,false);
                SETTEXTVISIBLE(track2_AR10,false);
                SETTEXTVISIBLE(track1_AR15,false);
                SETTEXTVISIBLE(track2_AR15,false);
                SETTEXTVISIBLE(track1_AR20,false);
                SETTEXTVISIBLE(track2_AR20,false);
                SETTEXTVISIBLE(track1_AR25,false);
                SETTEXTVISIBLE(track2_AR25,false);
                SETTEXTVISIBLE(track1_AR30,false);
                SETTEXTVISIBLE(track2_AR30,false);
                SETTEXTVISIBLE(track1_AR35,false);
                SETTEXTVISIBLE(track2_AR35,false);
                SETTEXTVISIBLE(track1_AR40,false);
                SETTEXTVISIBLE(track2_AR40,false);
                SETTEXTVISIBLE(track1_AR45,false);
                SETTEXTVISIBLE(track2_AR45,false);
                SETTEXTVISIBLE(track1_AR50,false);
                SETTEXTVISIBLE(track2_AR50,false);
                // The output is 42 series: Total and TotalA first, then four per flag from A50
                // down to A5, in the order track1, track2, the flag-is-1 fill and the flag-is-0
                // fill. The band and flag series are used only as inputs and are not returned.
                return new FormulaPackage(new FormulaData[] {Total, TotalA, track1_AR50, track2_AR50, grey_rangeAR50, red_rangeAR50, track1_AR45, track2_AR45, grey_rangeAR45, red_rangeAR45, track1_AR40, track2_AR40, grey_rangeAR40, red_rangeAR40, track1_AR35, track2_AR35, grey_rangeAR35, red_rangeAR35, track1_AR30, track2_AR30, grey_rangeAR30, red_rangeAR30, track1_AR25, track2_AR25, grey_rangeAR25, red_rangeAR25, track1_AR20, track2_AR20, grey_rangeAR20, red_rangeAR20, track1_AR15, track2_AR15, grey_rangeAR15, red_rangeAR15, track1_AR10, track2_AR10, grey_rangeAR10, red_rangeAR10, track1_AR5, track2_AR5, grey_rangeAR5, red_rangeAR5}, "");
            }

            /// <summary>
            /// The display name shown for this formula.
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
                    // No description text is given.
                    return "";
                }
            }
        }
    }
}
