/*
 * Builds a breadth indicator from closing prices over ten look-back windows of 7, 14, 21 and so on
 * up to 70 bars. For each window it counts how many bars closed above the previous close and how
 * many closed below it, and flags which side is ahead. It then compares how many bars have passed
 * since each side last led, to get a long flag and a short flag per window. The ten long flags are
 * summed and scaled to a 0 to 100 score named Total, which is also smoothed over 3 bars. Only the
 * bar where Total crosses above 50 is returned, as the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// This Formula and script code below were generated with CodeBuilder
    /// DESCRIPTION: Oracle Bands - PS Cycle Progression 7 Thru 70 XA50
    /// CATEGORY: HK
    /// ******************************************************

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XA50 : FormulaBase
    {
         
        /// LongName (This short name is for edge_new1_style1 in dialog after indicator name)
        public override string LongName => "Event";

         
        /// DESCRIPTION (Full Name)
        public override string Description => "";

		/// this is the script version of Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XA50.xml but you can modify the script to your desire

        public HK_Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XA50()
        {
        }

        /// <summary>
        /// Builds every series in one pass, in dependency order: each A/B pair feeds its Long/Short
        /// pair, the Long flags feed Total, and Total feeds TotalA and Event. Moving a definition
        /// above the series it reads would not compile, because each one is a local variable. The
        /// Name and SetAttrs calls only label and style a series, so they do not change any values.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression is built, so that C and the functions below
            // work on the provider passed to this run.
            DataProvider = DP;
            /// SCALE_MINZERO
            /// SCALE_MAXTOZERO
            /// SCALE_ZERO
            /// SCALE_NAME:: Artistic_Magenta
            /// SCALE_SPACING:: 1
            /// SCALE_COLOR:: Magenta
            /// COLORFF00FF

            /// Variable declarations for this Formula ***

            
            ///  B5 := SUM(IF(C>REF(C,1),1,0),7)<SUM(IF(C<REF(C,1),1,0),7);
            FormulaData B5 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                7)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                7);
            // B5 is true on a bar when, within the last 7 bars, down closes outnumber up closes.
            // For example, 2 up, 4 down and 1 unchanged gives 2 < 4, so B5 is true. An unchanged
            // close counts toward neither sum.
            B5.Name = "B5";
            

            ///  A5 := SUM(IF(C>REF(C,1),1,0),7)>SUM(IF(C<REF(C,1),1,0),7);
            FormulaData A5 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                7)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                7);
            // A5 is the mirror test, where up closes outnumber down closes. A5 and B5 can never
            // both be true on the same bar. On a tie, such as 3 up, 3 down and 1 unchanged in 7
            // bars, both are false, and neither counter below restarts.
            A5.Name = "A5";
            

            ///  Long5: BARSSINCE(A5)<BARSSINCE(B5),COLORGREEN;
            FormulaData Long5 = 
                BARSSINCE(A5)
                 < 
                BARSSINCE(B5);
            // Long5 is true when the up-majority condition happened more recently than the
            // down-majority one. For example, if A5 was last true 2 bars ago and B5 was last true
            // 5 bars ago, then 2 < 5 and Long5 is 1. It stays 1 through tie bars until B5 becomes
            // true again.
            Long5.Name = "Long5";
            // The style string carries over the green colour from the formula line above.
            Long5.SetAttrs("ColorGreen");

            ///  Short5: BARSSINCE(A5)>BARSSINCE(B5),COLORRED;
            FormulaData Short5 = 
                BARSSINCE(A5)
                 > 
                BARSSINCE(B5);
            // Short5 is the strict opposite comparison. Long5 and Short5 can both be 0 only when
            // the two bar counts are equal. Short5 is styled here but plays no part in Total.
            Short5.Name = "Short5";
            // Red styling, matching the formula line above.
            Short5.SetAttrs("ColorRed");

            ///  B10 := SUM(IF(C>REF(C,1),1,0),14)<SUM(IF(C<REF(C,1),1,0),14);
            FormulaData B10 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                14)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                14);
            // Same construction as B5, but over a 14-bar window. The suffix 10 in the name does
            // not equal the window length. Each step in the suffix adds 7 bars to the window.
            B10.Name = "B10";
            

            ///  A10 := SUM(IF(C>REF(C,1),1,0),14)>SUM(IF(C<REF(C,1),1,0),14);
            FormulaData A10 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                14)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                14);
            // Up-majority test over 14 bars. A tie, such as 6 up, 6 down and 2 unchanged, leaves
            // both A10 and B10 false.
            A10.Name = "A10";
            

            ///  Long10: BARSSINCE(A10)<BARSSINCE(B10),COLORGREEN;
            FormulaData Long10 = 
                BARSSINCE(A10)
                 < 
                BARSSINCE(B10);
            // Long10 is 1 when A10 was the more recent majority within the 14-bar window. It adds
            // one tenth of the range to Total.
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");

            ///  Short10: BARSSINCE(A10)>BARSSINCE(B10),COLORRED;
            FormulaData Short10 = 
                BARSSINCE(A10)
                 > 
                BARSSINCE(B10);
            // Opposite comparison for the 14-bar window.
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");

            ///  B15 := SUM(IF(C>REF(C,1),1,0),21)<SUM(IF(C<REF(C,1),1,0),21);
            FormulaData B15 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                21)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                21);
            // Down-majority test over 21 bars.
            B15.Name = "B15";
            

            ///  A15 := SUM(IF(C>REF(C,1),1,0),21)>SUM(IF(C<REF(C,1),1,0),21);
            FormulaData A15 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                21)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                21);
            // Up-majority test over 21 bars. Because the window length is odd, a tie needs at
            // least one unchanged close.
            A15.Name = "A15";
            

            ///  Long15: BARSSINCE(A15)<BARSSINCE(B15),COLORGREEN;
            FormulaData Long15 = 
                BARSSINCE(A15)
                 < 
                BARSSINCE(B15);
            // Long flag for the 21-bar window.
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");

            ///  Short15: BARSSINCE(A15)>BARSSINCE(B15),COLORRED;
            FormulaData Short15 = 
                BARSSINCE(A15)
                 > 
                BARSSINCE(B15);
            // Short flag for the 21-bar window.
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");

            ///  B20 := SUM(IF(C>REF(C,1),1,0),28)<SUM(IF(C<REF(C,1),1,0),28);
            FormulaData B20 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                28)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                28);
            // Down-majority test over 28 bars.
            B20.Name = "B20";
            

            ///  A20 := SUM(IF(C>REF(C,1),1,0),28)>SUM(IF(C<REF(C,1),1,0),28);
            FormulaData A20 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                28)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                28);
            // Up-majority test over 28 bars.
            A20.Name = "A20";
            

            ///  Long20: BARSSINCE(A20)<BARSSINCE(B20),COLORGREEN;
            FormulaData Long20 = 
                BARSSINCE(A20)
                 < 
                BARSSINCE(B20);
            // Long flag for the 28-bar window.
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");

            ///  Short20: BARSSINCE(A20)>BARSSINCE(B20),COLORRED;
            FormulaData Short20 = 
                BARSSINCE(A20)
                 > 
                BARSSINCE(B20);
            // Short flag for the 28-bar window.
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");

            ///  B25 := SUM(IF(C>REF(C,1),1,0),35)<SUM(IF(C<REF(C,1),1,0),35);
            FormulaData B25 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                35)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                35);
            // Down-majority test over 35 bars.
            B25.Name = "B25";
            

            ///  A25 := SUM(IF(C>REF(C,1),1,0),35)>SUM(IF(C<REF(C,1),1,0),35);
            FormulaData A25 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                35)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                35);
            // Up-majority test over 35 bars.
            A25.Name = "A25";
            

            ///  Long25: BARSSINCE(A25)<BARSSINCE(B25),COLORGREEN;
            FormulaData Long25 = 
                BARSSINCE(A25)
                 < 
                BARSSINCE(B25);
            // Long flag for the 35-bar window.
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");

            ///  Short25: BARSSINCE(A25)>BARSSINCE(B25),COLORRED;
            FormulaData Short25 = 
                BARSSINCE(A25)
                 > 
                BARSSINCE(B25);
            // Short flag for the 35-bar window.
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");

            ///  B30 := SUM(IF(C>REF(C,1),1,0),42)<SUM(IF(C<REF(C,1),1,0),42);
            FormulaData B30 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                42)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                42);
            // Down-majority test over 42 bars.
            B30.Name = "B30";
            

            ///  A30 := SUM(IF(C>REF(C,1),1,0),42)>SUM(IF(C<REF(C,1),1,0),42);
            FormulaData A30 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                42)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                42);
            // Up-majority test over 42 bars.
            A30.Name = "A30";
            

            ///  Long30: BARSSINCE(A30)<BARSSINCE(B30),COLORGREEN;
            FormulaData Long30 = 
                BARSSINCE(A30)
                 < 
                BARSSINCE(B30);
            // Long flag for the 42-bar window. Longer windows change majority less often, so this
            // flag tends to hold its value longer than Long5.
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");

            ///  Short30: BARSSINCE(A30)>BARSSINCE(B30),COLORRED;
            FormulaData Short30 = 
                BARSSINCE(A30)
                 > 
                BARSSINCE(B30);
            // Short flag for the 42-bar window.
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");

            ///  B35 := SUM(IF(C>REF(C,1),1,0),49)<SUM(IF(C<REF(C,1),1,0),49);
            FormulaData B35 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                49)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                49);
            // Down-majority test over 49 bars.
            B35.Name = "B35";
            

            ///  A35 := SUM(IF(C>REF(C,1),1,0),49)>SUM(IF(C<REF(C,1),1,0),49);
            FormulaData A35 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                49)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                49);
            // Up-majority test over 49 bars.
            A35.Name = "A35";
            

            ///  Long35: BARSSINCE(A35)<BARSSINCE(B35),COLORGREEN;
            FormulaData Long35 = 
                BARSSINCE(A35)
                 < 
                BARSSINCE(B35);
            // Long flag for the 49-bar window.
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");

            ///  Short35: BARSSINCE(A35)>BARSSINCE(B35),COLORRED;
            FormulaData Short35 = 
                BARSSINCE(A35)
                 > 
                BARSSINCE(B35);
            // Short flag for the 49-bar window.
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");

            ///  B40 := SUM(IF(C>REF(C,1),1,0),56)<SUM(IF(C<REF(C,1),1,0),56);
            FormulaData B40 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                56)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                56);
            // Down-majority test over 56 bars.
            B40.Name = "B40";
            

            ///  A40 := SUM(IF(C>REF(C,1),1,0),56)>SUM(IF(C<REF(C,1),1,0),56);
            FormulaData A40 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                56)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                56);
            // Up-majority test over 56 bars.
            A40.Name = "A40";
            

            ///  Long40: BARSSINCE(A40)<BARSSINCE(B40),COLORGREEN;
            FormulaData Long40 = 
                BARSSINCE(A40)
                 < 
                BARSSINCE(B40);
            // Long flag for the 56-bar window.
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");

            ///  Short40: BARSSINCE(A40)>BARSSINCE(B40),COLORRED;
            FormulaData Short40 = 
                BARSSINCE(A40)
                 > 
                BARSSINCE(B40);
            // Short flag for the 56-bar window.
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");

            ///  B45 := SUM(IF(C>REF(C,1),1,0),63)<SUM(IF(C<REF(C,1),1,0),63);
            FormulaData B45 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                63)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                63);
            // Down-majority test over 63 bars.
            B45.Name = "B45";
            

            ///  A45 := SUM(IF(C>REF(C,1),1,0),63)>SUM(IF(C<REF(C,1),1,0),63);
            FormulaData A45 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                63)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                63);
            // Up-majority test over 63 bars.
            A45.Name = "A45";
            

            ///  Long45: BARSSINCE(A45)<BARSSINCE(B45),COLORGREEN;
            FormulaData Long45 = 
                BARSSINCE(A45)
                 < 
                BARSSINCE(B45);
            // Long flag for the 63-bar window.
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");

            ///  Short45: BARSSINCE(A45)>BARSSINCE(B45),COLORRED;
            FormulaData Short45 = 
                BARSSINCE(A45)
                 > 
                BARSSINCE(B45);
            // Short flag for the 63-bar window.
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");

            ///  B50 := SUM(IF(C>REF(C,1),1,0),70)<SUM(IF(C<REF(C,1),1,0),70);
            FormulaData B50 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                70)
                 < 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                70);
            // Down-majority test over 70 bars, the longest window. This matches the 70 in the
            // class name.
            B50.Name = "B50";
            

            ///  A50 := SUM(IF(C>REF(C,1),1,0),70)>SUM(IF(C<REF(C,1),1,0),70);
            FormulaData A50 = 
                SUM(
                    IF((C) > (REF(C, 1)), 
                        1, 
                    0),
                70)
                 > 
                SUM(
                    IF((C) < (REF(C, 1)), 
                        1, 
                    0),
                70);
            // Up-majority test over 70 bars.
            A50.Name = "A50";
            

            ///  Long50: BARSSINCE(A50)<BARSSINCE(B50),COLORGREEN;
            FormulaData Long50 = 
                BARSSINCE(A50)
                 < 
                BARSSINCE(B50);
            // Long flag for the 70-bar window, the last term summed into Total.
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");

            ///  Short50: BARSSINCE(A50)>BARSSINCE(B50),COLORRED;
            FormulaData Short50 = 
                BARSSINCE(A50)
                 > 
                BARSSINCE(B50);
            // Short flag for the 70-bar window.
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");

            ///  Total : (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10,LINETHICK2,COLORBLACK;
            FormulaData Total = 
                (Long5
                + Long10
                + Long15
                + Long20
                + Long25
                + Long30
                + Long35
                + Long40
                + Long45
                + Long50)
                * (10);
            // Total counts how many of the ten windows are long and multiplies by 10, so it only
            // takes values in steps of 10 from 0 to 100. For example, if six Long flags are 1,
            // Total is 60. Adding or removing a window changes this range unless the multiplier
            // changes with it.
            Total.Name = "Total";
            // LINETHICK2 from the formula line maps to Width2 in the style string.
            Total.SetAttrs("Width2,ColorBlack");

            ///  TotalA : MA(Total,3),LINETHICK2,COLORRED;
            FormulaData TotalA = 
                MA(Total, 3);
            // Three-bar moving average of Total. For example, Total values of 40, 50 and 60 give
            // 50. It is styled for display but does not feed Event.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            ///  Event : CROSSABOVE(Total, 50),COLORGREEN,NODRAW;
            FormulaData Event = 
                CROSSABOVE(Total, 50);
            // Event marks the bar where Total crosses above 50. Because Total moves in steps of
            // 10, a cross is a move such as from 50 on one bar to 60 on the next. It reads the raw
            // Total, not the smoothed TotalA.
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");




            
            // Event is the only series placed in the package, so Total and the flags reach the
            // caller only through it. The text that follows is comma-separated sample rows for the
            // preview.
            return new FormulaPackage(
                new FormulaData[]
                {
                    Event  ///Oracle_Bands_PS_Cycle_Progression_7_Thru_70_XA50
                },

                ///***************  For preview purpose only ***************
                ///***************  Will not be sent to server ***************
                @"
20230103,14.130,15.500,13.450,14.100,108992,1523664,0.000
20230104,14.420,17.130,13.830,16.610,187076,3019310,0.000
20230105,16.040,19.000,15.850,16.550,213741,3890041,0.000
20230106,15.710,18.870,14.830,16.340,187761,3320058,0.000
20230109,15.460,20.500,15.320,17.780,270242,5258330,0.000
20230110,17.780,19.730,15.260,15.430,200338,3641509,0.000
20230111,15.560,20.000,15.410,16.950,213635,4037226,0.000
20230112,16.970,20.950,15.940,16.620,270581,5407286,0.000
20230113,17.000,20.700,16.580,17.320,161206,3069137,0.000
20230116,17.240,19.740,14.540,16.000,115796,Indicator External,Error
"
            );

        }
    }
}
