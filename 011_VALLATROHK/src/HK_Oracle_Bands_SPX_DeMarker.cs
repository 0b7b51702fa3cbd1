/*
 * Builds a chart indicator that scores the high/low momentum of one symbol over ten look-back
 * lengths. Run fetches the price series of the symbol named by SYM and turns bar-to-bar rises in
 * the high and falls in the low into a 0 to 100 ratio for each length from 5 to 50 in steps of 5.
 * Each length gets a mark of 1 when its ratio is at least 50, and the ten marks are summed into a
 * 0 to 100 Total with a 3-bar average. Each mark also colours its own 10-unit strip on a fixed
 * grid from 0 to 100, with the longest length at the top. All series are built in one pass inside
 * Run and returned together in a single FormulaPackage.
 */
using System.Windows;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Xml.Schema;

namespace VALLATRO.HK
{
        [UserCategory("HK")]
        public class HK_Oracle_Bands_SPX_DeMarker : FormulaBase
        {
            /// <summary>
            /// Symbol whose series Run reads through FML. The constructor registers a DataSeries
            /// parameter under the same name with $SPX as its default.
            /// </summary>
            public string SYM = "";

            public HK_Oracle_Bands_SPX_DeMarker() : base()
            {
                // Arguments are the parameter name, its default, three empty strings and the
                // parameter type.
                AddParam("SYM", "$SPX", "", "", "", FormulaParamType.DataSeries);
            }

            /// <summary>
            /// Composes every output series from FormulaData arithmetic, MA, REF, IF and FILLRGN,
            /// then returns the 42 series that are meant to be drawn.
            /// </summary>
            public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
            {
                // The inherited DataProvider is assigned from the argument before any of the FML
                // series fetches below.
                DataProvider = DP;
                FormulaData SO = FML(SYM,"O");                
                SO.Name = "SO";

                FormulaData SH = FML(SYM, "H");                
                SH.Name = "SH";

                FormulaData SL = FML(SYM, "L");                                
                SL.Name = "SL";

                // Upward move of the high: the rise over the previous bar's high, otherwise 0. For
                // example, a high of 105 after 102 gives 3, and a high of 101 after 102 gives 0. A
                // is therefore never negative.
                FormulaData A = IF(SH > REF(SH,1), SH - REF(SH,1),0);


                A.Name = "A";

                // Downward move of the low: the drop below the previous bar's low, otherwise 0.
                // For example, a low of 98 after 100 gives 2. A low that is equal to or above the
                // previous low gives 0, so B is never negative.
                FormulaData B = IF(SL > REF(SL, 1), 0, REF(SL, 1) - SL);

                B.Name = "B";


                // Share of average up-move in the total average movement over 5 bars, scaled to
                // percent. Both inputs are non-negative, so the result lies between 0 and 100. For
                // example, MA(A,5)=1.5 and MA(B,5)=0.5 give 100*1.5/2 = 75. D10 through D50 repeat
                // this for 10 to 50 bars.
                FormulaData D5 = 100 * (MA(A, 5) / (MA(A, 5) + MA(B, 5)));
                D5.Name = "D5";
                D5.SetAttrs("ColorGreen");
                FormulaData D10 = 100 * (MA(A, 10) / (MA(A, 10) + MA(B, 10)));
                D10.SetAttrs("ColorGreen");
                D10.Name = "D10";
                FormulaData D15 = 100 * (MA(A, 15) / (MA(A, 15) + MA(B, 15)));
                D15.SetAttrs("ColorGreen");
                D15.Name = "D15";                
                FormulaData D20 = 100 * (MA(A, 20) / (MA(A, 20) + MA(B, 20)));
                D20.SetAttrs("ColorGreen");
                D20.Name = "D20";
                FormulaData D25 = 100 * (MA(A, 25) / (MA(A, 25) + MA(B, 25)));
                D25.SetAttrs("ColorGreen");
                D25.Name = "D25";
                FormulaData D30 = 100 * (MA(A, 30) / (MA(A, 30) + MA(B, 30)));
                D30.SetAttrs("ColorGreen");
                D30.Name = "D30";
                FormulaData D35 = 100 * (MA(A, 35) / (MA(A, 35) + MA(B, 35)));

                D35.SetAttrs("ColorGreen");
                D35.Name = "D35";

                FormulaData D40 = 100 * (MA(A, 40) / (MA(A, 40) + MA(B, 40)));
                D40.SetAttrs("ColorGreen");
                D40.Name = "D40";

                FormulaData D45 = 100 * (MA(A, 45) / (MA(A, 45) + MA(B, 45)));

                D45.SetAttrs("ColorGreen");
                D45.Name = "D45";

                FormulaData D50 = 100 * (MA(A, 50) / (MA(A, 50) + MA(B, 50)));


                D50.SetAttrs("ColorGreen");
                D50.Name = "D50";

                // Marks a length as 1 when its ratio is at or above 50, so a ratio of exactly 50
                // counts as 1. The nine assignments that follow apply the same test to D10 through
                // D50.
                FormulaData A5= IF(D5>=50,1, 0);

                A5.Name = "A5";

                FormulaData A10 = IF(D10 >= 50, 1, 0);

                A10.Name = "A10";

                FormulaData A15 = IF(D15 >= 50, 1, 0);

                A15.Name = "A15";


                FormulaData A20 = IF(D20 >= 50, 1, 0);
                A20.Name = "A20";


                FormulaData A25 = IF(D25 >= 50, 1, 0);
                A25.Name = "A25";


                FormulaData A30 = IF(D30 >= 50, 1, 0);
                A30.Name = "A30";


                FormulaData A35 = IF(D35 >= 50, 1, 0);
                A35.Name = "A35";


                FormulaData A40 = IF(D40 >= 50, 1, 0);
                A40.Name = "A40";


                FormulaData A45 = IF(D45 >= 50, 1, 0);
                A45.Name = "A45";

                FormulaData A50 = IF(D50 >= 50, 1, 0);                
                A50.Name = "A50";
                
                // Counts the lengths marked 1 and scales the count by 10, so Total steps through
                // 0, 10, ... 100. For example, seven lengths at or above 50 give 70. This 0 to 100
                // range matches the strip grid built below.
                FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;

                Total.Name = "Total";               
                

                Total.SetAttrs("Width2,ColorBlack");
               

                // Three-bar simple average of Total. For example, Totals of 70, 80 and 60 give 70.
                FormulaData TotalA = MA(Total,3);
                TotalA.Name = "TotalA";

                TotalA.SetAttrs("Width2,ColorRed");   


                // Top of the strip grid. The value is 110 rather than 100 so that dividing by
                // Width below gives steps of exactly 10.
                FormulaData Highest = 110;             
                Highest.Name = "Highest";

                FormulaData Lowest = 0;               
                Lowest.Name = "Lowest";


                FormulaData Width = 11;
              
                Width.Name = "Width";


                // (110 - 0) / 11 = 10, the height of each strip.
                FormulaData BandWidth = (Highest - Lowest) / Width;
                BandWidth.Name = "BandWidth";


                // band1 is 100, and each following band lies 10 lower. This gives 90, 80, ... 10
                // for band2 through band10, and band11 comes out at 0.
                FormulaData band1 = Highest - BandWidth;            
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

                

                // The pair spans the 90 to 100 strip, which belongs to the 50-bar length. When A50
                // is 1, track1 is the upper edge and track2 the lower edge; when A50 is 0 the
                // edges trade places. Either way the strip covers the same two levels.
                FormulaData track1_AR50= IF(A50==1,band1, band2);

                track1_AR50.Name = "track1_AR50";

                track1_AR50.SetAttrs("width2,ColorBlack");



                FormulaData track2_AR50 = IF(A50 == 1, band2,band1);

                track2_AR50.Name = "track2_AR50";                
                track2_AR50.SetAttrs("width2,ColorBlack");


                // Two fills are built on the same pair of edges, one conditioned on A50 being 1
                // and one on A50 being 0. Since A50 is always 0 or 1, exactly one of the two
                // conditions holds on each bar, and each fill has its own brush attribute.
                FormulaData FILLRGN_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
                FILLRGN_AR50.SetAttrs("Brush#70008000");



                FormulaData FILLRGN_AR50_1 = FILLRGN(A50 == 0,track1_AR50, track2_AR50);
                FILLRGN_AR50_1.SetAttrs("Brush#70800000");


                // The same track-and-fill pattern repeats for each shorter length, one strip lower
                // each time. The 45-bar strip covers 80 to 90, and the 40-bar strip below it
                // covers 70 to 80.
                FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
                track1_AR45.Name = "track1_AR45";
                track1_AR45.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
                track2_AR45.Name = "track2_AR45";
                track2_AR45.SetAttrs("width2,ColorBlack");

                FormulaData FILLRGN_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
                FILLRGN_AR45.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR45_1 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
                FILLRGN_AR45_1.SetAttrs("Brush#70800000");



                FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
                track1_AR40.Name = "track1_AR40";
                track1_AR40.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
                track2_AR40.Name = "track2_AR40";
                track2_AR40.SetAttrs("width2,ColorBlack");

                FormulaData FILLRGN_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
                FILLRGN_AR40.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR40_1 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
                FILLRGN_AR40_1.SetAttrs("Brush#70800000");



                FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
                track1_AR35.Name = "track1_AR35";
                track1_AR35.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
                track2_AR35.Name = "track2_AR35";
                track2_AR35.SetAttrs("width2,ColorBlack");

                FormulaData FILLRGN_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
                FILLRGN_AR35.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR35_1 = FILLRGN(A35 == 0, track1_AR35,track2_AR35);
                FILLRGN_AR35_1.SetAttrs("Brush#70800000");





                // The 30-bar strip spans 50 to 60, on the same pattern as the strips above.
                FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
                track1_AR30.Name = "track1_AR30";
                track1_AR30.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
                track2_AR30.Name = "track2_AR30";
                track2_AR30.SetAttrs("width2,ColorBlack");

                FormulaData FILLRGN_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
                FILLRGN_AR30.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR30_1 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
                FILLRGN_AR30_1.SetAttrs("Brush#70800000");



                FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
                track1_AR25.Name = "track1_AR25";
                track1_AR25.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
                track2_AR25.Name = "track2_AR25";
                track2_AR25.SetAttrs("width2,ColorBlack");

                FormulaData FILLRGN_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
                FILLRGN_AR25.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR25_1 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
                FILLRGN_AR25_1.SetAttrs("Brush#70800000");



                FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack");

                FormulaData FILLRGN_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
                FILLRGN_AR20.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR20_1 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
                FILLRGN_AR20_1.SetAttrs("Brush#70800000");




                // The 15-bar strip spans 20 to 30.
                FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");


                FormulaData FILLRGN_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
                FILLRGN_AR15.SetAttrs("Brush#70008000");


                FormulaData FILLRGN_AR15_1 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
                FILLRGN_AR15_1.SetAttrs("Brush#70800000");



                FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack");

                FormulaData FILLRGN_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
                FILLRGN_AR10.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR10_1 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
                FILLRGN_AR10_1.SetAttrs("Brush#70800000");



                // The 5-bar strip is the lowest one, spanning band11 (0) to band10 (10).
                FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack");                

                FormulaData FILLRGN_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
                FILLRGN_AR5.SetAttrs("Brush#70008000");

                FormulaData FILLRGN_AR5_1 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
                FILLRGN_AR5_1.SetAttrs("Brush#70800000");


                // SETTEXTVISIBLE is called with false on each of the twenty track series. Total,
                // TotalA and the fill series do not get this call.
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








                // Only these series reach the package: Total, TotalA, and then the four series of
                // each strip from the 50-bar length down to the 5-bar length. Intermediate series
                // such as the D, A and band values are used only to compute these. The second
                // argument to the constructor is an empty string.
                return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,FILLRGN_AR50,FILLRGN_AR50_1,
                    track1_AR45, track2_AR45, FILLRGN_AR45, FILLRGN_AR45_1,
                    track1_AR40, track2_AR40, FILLRGN_AR40, FILLRGN_AR40_1,
                    track1_AR35, track2_AR35, FILLRGN_AR35, FILLRGN_AR35_1,
                     track1_AR30, track2_AR30, FILLRGN_AR30, FILLRGN_AR30_1,
                      track1_AR25, track2_AR25, FILLRGN_AR25, FILLRGN_AR25_1,
                       track1_AR20, track2_AR20, FILLRGN_AR20, FILLRGN_AR20_1,
                        track1_AR15, track2_AR15, FILLRGN_AR15, FILLRGN_AR15_1,
                         track1_AR10, track2_AR10, FILLRGN_AR10, FILLRGN_AR10_1,
                         track1_AR5, track2_AR5, FILLRGN_AR5, FILLRGN_AR5_1
                    }, ""); 

            }


            /// <summary>
            /// Fixed name returned by this override; it does not change with the chosen SYM.
            /// </summary>
            public override string LongName
            {
                get { return "Bands"; }
            }

            public override string Description
            {
                get { return "";  }
            }

        }


}
