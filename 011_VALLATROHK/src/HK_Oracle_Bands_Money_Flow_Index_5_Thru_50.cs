/*
 * Builds a chart study that scores a money-flow-style oscillator over ten window lengths, from 5
 * to 50 in steps of 5, and draws each window's state as a filled horizontal strip. Run derives TP
 * from HIGH, LOW and CLOSE. It splits TP times V into PMF and NMF according to how TP compares
 * with REF(TP, 1D), and turns each window's ratio of MA values into a 0–100 reading. Each reading
 * becomes a 0/1 flag against 50. The flags are summed into Total, and each flag also picks the
 * brush for one 10-unit strip on a fixed 0–110 scale.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_5_Thru_50 ()
        {
        }

        /// <summary>
        /// DataProvider is assigned first, before any of the series below are built from HIGH, LOW,
        /// CLOSE and V. Every value here is a FormulaData series, so the arithmetic and IF calls
        /// apply per bar rather than to single numbers.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            // TP is the plain mean of the three inputs. For example, HIGH 12, LOW 8 and CLOSE 10
            // give TP 10.
            FormulaData TP = (HIGH + LOW + CLOSE) / 3D; TP.Name = "TP";
            FormulaData LTP = REF(TP, 1D); LTP.Name = "LTP";
            FormulaData MF = TP * V; MF.Name = "MF";
            // PMF uses a strict > and NMF uses <=, so every bar's MF lands in exactly one of the
            // two and the other gets 0. A bar whose TP equals LTP counts as NMF. For example, TP
            // 10 against LTP 9.5 with MF 5000 gives PMF 5000 and NMF 0.
            FormulaData PMF = IF(TP > LTP, MF, 0D); PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0D); NMF.Name = "NMF";

            // The ratio is taken over a 5-bar window. This pattern repeats below for each length,
            // and only the window number and the series names change.
            FormulaData Ratio5 = MA(PMF, 5D) / MA(NMF, 5D); Ratio5.Name = "MR5";
            // Maps a ratio R onto 0–100: R = 1 gives 100 − 50 = 50, R = 3 gives 100 − 25 = 75, and
            // R = 0 gives 0. For any finite non-negative R the result stays below 100.
            FormulaData RSI5 = 100D - 100D / (1D + Ratio5); RSI5.Name = "MFI5";
             
            FormulaData Ratio10 = MA(PMF, 10D) / MA(NMF, 10D); Ratio10.Name = "MR10";
            FormulaData RSI10 = 100D - 100D / (1D + Ratio10); RSI10.Name = "MFI10";
           
            FormulaData Ratio15 = MA(PMF, 15D) / MA(NMF, 15D); Ratio15.Name = "MR15";
            FormulaData RSI15 = 100D - 100D / (1D + Ratio15); RSI15.Name = "MFI15";
            
            FormulaData Ratio20 = MA(PMF, 20D) / MA(NMF, 20D); Ratio20.Name = "MR20";
            FormulaData RSI20 = 100D - 100D / (1D + Ratio20); RSI20.Name = "MFI20";
         
            FormulaData Ratio25 = MA(PMF, 25D) / MA(NMF, 25D); Ratio25.Name = "MR25";
            FormulaData RSI25 = 100D - 100D / (1D + Ratio25); RSI25.Name = "MFI25";
            
            FormulaData Ratio30 = MA(PMF, 30D) / MA(NMF, 30D); Ratio30.Name = "MR30";
            FormulaData RSI30 = 100D - 100D / (1D + Ratio30); RSI30.Name = "MFI30";
           
            FormulaData Ratio35 = MA(PMF, 35D) / MA(NMF, 35D); Ratio35.Name = "MR35";
            FormulaData RSI35 = 100D - 100D / (1D + Ratio35); RSI35.Name = "MFI35";
      
            FormulaData Ratio40 = MA(PMF, 40D) / MA(NMF, 40D); Ratio40.Name = "MR40";
            FormulaData RSI40 = 100D - 100D / (1D + Ratio40); RSI40.Name = "MFI40";
            
            FormulaData Ratio45 = MA(PMF, 45D) / MA(NMF, 45D); Ratio45.Name = "MR45";
            FormulaData RSI45 = 100D - 100D / (1D + Ratio45); RSI45.Name = "MFI45";
            
            FormulaData Ratio50 = MA(PMF, 50D) / MA(NMF, 50D); Ratio50.Name = "MR50";
            FormulaData RSI50 = 100D - 100D / (1D + Ratio50); RSI50.Name = "MFI50";
           
            // A reading of 50 or more sets the flag to 1, and exactly 50 counts as 1. Through the
            // mapping above, a reading of 50 corresponds to R = 1, so with both averages positive
            // the flag is 1 when the PMF average is at least the NMF average.
            FormulaData A5 = IF(RSI5 >= 50D, 1D, 0D); A5.Name = "A5";
            FormulaData A10 = IF(RSI10 >= 50D, 1D, 0D); A10.Name = "A10";
            FormulaData A15 = IF(RSI15 >= 50D, 1D, 0D); A15.Name = "A15";
            FormulaData A20 = IF(RSI20 >= 50D, 1D, 0D); A20.Name = "A20";
            FormulaData A25 = IF(RSI25 >= 50D, 1D, 0D); A25.Name = "A25";
            FormulaData A30 = IF(RSI30 >= 50D, 1D, 0D); A30.Name = "A30";
            FormulaData A35 = IF(RSI35 >= 50D, 1D, 0D); A35.Name = "A35";
            FormulaData A40 = IF(RSI40 >= 50D, 1D, 0D); A40.Name = "A40";
            FormulaData A45 = IF(RSI45 >= 50D, 1D, 0D); A45.Name = "A45";
            FormulaData A50 = IF(RSI50 >= 50D, 1D, 0D); A50.Name = "A50";
            // Counts how many of the ten flags are set and scales the count by 10, so Total runs
            // from 0 to 100 in steps of 10. For example, seven windows at or above 50 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10D; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total with MA over 3 so it can be drawn beside the raw step values in its
            // own style.
            FormulaData TotalA = MA(Total, 3D); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            // These three constants fix the strip layout. (110 − 0) / 11 gives a BandWidth of 10,
            // and changing any of them moves every band and strip below.
            FormulaData width = 11D; width.Name = "width";
            FormulaData lowest = 0D; lowest.Name = "lowest";
            FormulaData highest = 110D; highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth under the previous one, so with the constants above
            // band1 through band11 are 100, 90, …, 10, 0. The bands themselves are not returned;
            // they only serve as the edges of the strips.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // The A50 strip lies between band1 (100) and band2 (90). The IF calls only swap which
            // band is track1 and which is track2, so the two tracks always bound the same strip.
            // The two FILLRGN conditions are complementary for a 0/1 flag, so on each bar exactly
            // one of the two brushes fills the strip.
            FormulaData track1_A50 = IF(A50 == 1D, band1, band2); track1_A50.Name = "track1_AR50";
            track1_A50.SetAttrs("width2,ColorBlack");
            FormulaData track2_A50 = IF(A50 == 1D, band2, band1); track2_A50.Name = "track2_AR50";
            track2_A50.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A50 = FILLRGN(A50 == 1D, track1_A50, track2_A50); trackTrue1_A50.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A50 = FILLRGN(A50 == 0D, track1_A50, track2_A50); trackFalse1_A50.SetAttrs("Brush#70800000");
     
            // Each shorter window takes the strip one band lower: A45 between 90 and 80, A40
            // between 80 and 70, and so on down to A5 between 10 and 0. The longest window is
            // therefore drawn on top. To add a window you would need an extra band and a change to
            // width.
            FormulaData track1_A45 = IF(A45 == 1D, band2, band3); track1_A45.Name = "track1_AR45";
            track1_A45.SetAttrs("width2,ColorBlack");
            FormulaData track2_A45 = IF(A45 == 1D, band3, band2); track2_A45.Name = "track2_AR45";
            track2_A45.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A45 = FILLRGN(A45 == 1D, track1_A45, track2_A45); trackTrue1_A45.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A45 = FILLRGN(A45 == 0D, track1_A45, track2_A45); trackFalse1_A45.SetAttrs("Brush#70800000");

            FormulaData track1_A40 = IF(A40 == 1D, band3, band4); track1_A40.Name = "track1_AR40";
            track1_A40.SetAttrs("width2,ColorBlack");
            FormulaData track2_A40 = IF(A40 == 1D, band4, band3); track2_A40.Name = "track2_AR40";
            track2_A40.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A40 = FILLRGN(A40 == 1D, track1_A40, track2_A40); trackTrue1_A40.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A40 = FILLRGN(A40 == 0D, track1_A40, track2_A40); trackFalse1_A40.SetAttrs("Brush#70800000");

            FormulaData track1_A35 = IF(A35 == 1D, band4, band5); track1_A35.Name = "track1_AR35";
            track1_A35.SetAttrs("width2,ColorBlack");
            FormulaData track2_A35 = IF(A35 == 1D, band5, band4); track2_A35.Name = "track2_AR35";
            track2_A35.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A35 = FILLRGN(A35 == 1D, track1_A35, track2_A35); trackTrue1_A35.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A35 = FILLRGN(A35 == 0D, track1_A35, track2_A35); trackFalse1_A35.SetAttrs("Brush#70800000");

            FormulaData track1_A30 = IF(A30 == 1D, band5, band6); track1_A30.Name = "track1_AR30";
            track1_A30.SetAttrs("width2,ColorBlack");
            FormulaData track2_A30 = IF(A30 == 1D, band6, band5); track2_A30.Name = "track2_AR30";
            track2_A30.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A30 = FILLRGN(A30 == 1D, track1_A30, track2_A30); trackTrue1_A30.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A30 = FILLRGN(A30 == 0D, track1_A30, track2_A30); trackFalse1_A30.SetAttrs("Brush#70800000");

            FormulaData track1_A25 = IF(A25 == 1D, band6, band7); track1_A25.Name = "track1_AR25";
            track1_A25.SetAttrs("width2,ColorBlack");
            FormulaData track2_A25 = IF(A25 == 1D, band7, band6); track2_A25.Name = "track2_AR25";
            track2_A25.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A25 = FILLRGN(A25 == 1D, track1_A25, track2_A25); trackTrue1_A25.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A25 = FILLRGN(A25 == 0D, track1_A25, track2_A25); trackFalse1_A25.SetAttrs("Brush#70800000");

            FormulaData track1_A20 = IF(A20 == 1D, band7, band8); track1_A20.Name = "track1_AR20";
            track1_A20.SetAttrs("width2,ColorBlack");
            FormulaData track2_A20 = IF(A20 == 1D, band8, band7); track2_A20.Name = "track2_AR20";
            track2_A20.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A20 = FILLRGN(A20 == 1D, track1_A20, track2_A20); trackTrue1_A20.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A20 = FILLRGN(A20 == 0D, track1_A20, track2_A20); trackFalse1_A20.SetAttrs("Brush#70800000");

            FormulaData track1_A15 = IF(A15 == 1D, band8, band9); track1_A15.Name = "track1_AR15";
            track1_A15.SetAttrs("width2,ColorBlack");
            FormulaData track2_A15 = IF(A15 == 1D, band9, band8); track2_A15.Name = "track2_AR15";
            track2_A15.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A15 = FILLRGN(A15 == 1D, track1_A15, track2_A15); trackTrue1_A15.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A15 = FILLRGN(A15 == 0D, track1_A15, track2_A15); trackFalse1_A15.SetAttrs("Brush#70800000");

            FormulaData track1_A10 = IF(A10 == 1D, band9, band10); track1_A10.Name = "track1_AR10";
            track1_A10.SetAttrs("width2,ColorBlack");
            FormulaData track2_A10 = IF(A10 == 1D, band10, band9); track2_A10.Name = "track2_AR10";
            track2_A10.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A10 = FILLRGN(A10 == 1D, track1_A10, track2_A10); trackTrue1_A10.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A10 = FILLRGN(A10 == 0D, track1_A10, track2_A10); trackFalse1_A10.SetAttrs("Brush#70800000");

            // The A5 strip uses the last two bands, band10 (10) and band11 (0), so the strips
            // exactly fill 0–100 and leave 100–110 empty above the top strip.
            FormulaData track1_A5 = IF(A5 == 1D, band10, band11); track1_A5.Name = "track1_AR5";
            track1_A5.SetAttrs("width2,ColorBlack");
            FormulaData track2_A5 = IF(A5 == 1D, band11, band10); track2_A5.Name = "track2_AR5";
            track2_A5.SetAttrs("width2,ColorBlack");
            FormulaData trackTrue1_A5 = FILLRGN(A5 == 1D, track1_A5, track2_A5); trackTrue1_A5.SetAttrs("Brush#70008000");
            FormulaData trackFalse1_A5 = FILLRGN(A5 == 0D, track1_A5, track2_A5); trackFalse1_A5.SetAttrs("Brush#70800000");

            // Text display is turned off only for the twenty boundary tracks. Total, TotalA and
            // the fill series are not passed here.
            SETTEXTVISIBLE(track1_A5,false);
            SETTEXTVISIBLE(track2_A5,false);
            SETTEXTVISIBLE(track1_A10,false);
            SETTEXTVISIBLE(track2_A10,false);
            SETTEXTVISIBLE(track1_A15,false);
            SETTEXTVISIBLE(track2_A15,false);
            SETTEXTVISIBLE(track1_A20,false);
            SETTEXTVISIBLE(track2_A20,false);
            SETTEXTVISIBLE(track1_A25,false);
            SETTEXTVISIBLE(track2_A25,false);
            SETTEXTVISIBLE(track1_A30,false);
            SETTEXTVISIBLE(track2_A30,false);
            SETTEXTVISIBLE(track1_A35,false);
            SETTEXTVISIBLE(track2_A35,false);
            SETTEXTVISIBLE(track1_A40,false);
            SETTEXTVISIBLE(track2_A40,false);
            SETTEXTVISIBLE(track1_A45,false);
            SETTEXTVISIBLE(track2_A45,false);
            SETTEXTVISIBLE(track1_A50,false);
            SETTEXTVISIBLE(track2_A50,false);



            // A series built above is returned only if it is listed here. The order is Total and
            // TotalA, then four series per window (two tracks, the fill for flag 1 and the fill
            // for flag 0) from 50 down to 5.
            return new FormulaPackage(new FormulaData[] {Total,TotalA,
            						 track1_A50, track2_A50, trackTrue1_A50, trackFalse1_A50,
            						 track1_A45, track2_A45, trackTrue1_A45, trackFalse1_A45,
            						 track1_A40, track2_A40, trackTrue1_A40, trackFalse1_A40,
            						 track1_A35, track2_A35, trackTrue1_A35, trackFalse1_A35,
            						 track1_A30, track2_A30, trackTrue1_A30, trackFalse1_A30,
            						 track1_A25, track2_A25, trackTrue1_A25, trackFalse1_A25,
            						 track1_A20, track2_A20, trackTrue1_A20, trackFalse1_A20,
            						 track1_A15, track2_A15, trackTrue1_A15, trackFalse1_A15,
            						 track1_A10, track2_A10, trackTrue1_A10, trackFalse1_A10,
            						 track1_A5, track2_A5, trackTrue1_A5, trackFalse1_A5}, "");
        }
        #region Public Properties
        /// <summary>
        /// The display name is the fixed string "Bands", not the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// An empty string is returned, so this formula provides no description text.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion Public Properties
    }
}
