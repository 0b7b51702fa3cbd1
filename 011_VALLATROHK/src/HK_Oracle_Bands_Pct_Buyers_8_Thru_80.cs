/*
 * Builds a chart indicator that counts how many of ten smoothed per-bar readings sit above 50. It
 * plots the count as a 0–100 line with its 3-bar average, next to a stack of ten shaded strips.
 * Each bar's raw reading is smoothed by a moving average of 8, 16, up to 80 bars, then by two
 * 2-bar averages, and turned into a 0/1 flag. The flags feed both the Total line and the strip
 * fills: the 80-bar flag sits in the top strip and the 8-bar flag in the bottom one. Run builds
 * everything in one pass and returns the plotted series in a fixed order.
 */
using System.Drawing;
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// No setup is needed here; every series is created inside Run on each call.
        /// </summary>
        public HK_Oracle_Bands_Pct_Buyers_8_Thru_80()
        {
        }
        
        /// <summary>
        /// Builds the ten flags, the band grid, the Total lines and the paired strip fills from the
        /// bars supplied through DP, and returns them as one package.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            // Stored on the base class first; every price expression below is built after this
            // assignment.
            DataProvider = DP;
            
            // For a bar with high 10, low 0, open 2 and close 8, the raw reading is (8 + 8) / 10 /
            // 2 * 100 = 80. With open and close inside the bar's range, the reading stays between
            // 0 and 100. A zero-range bar gets 50 in place of the division result. Only a smoothed
            // value strictly above 50 yields 1, so exactly 50 yields 0.
            var AB5 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 8), 2), 2) > 50), 1, 0);
            AB5.Name = "AB5";
            
            // Same formula with a 16-bar first average; each following flag adds 8 bars, ending at
            // 80 for AB50.
            var AB10 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 16), 2), 2) > 50), 1, 0);
            AB10.Name = "AB10";
            
            var AB15 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 24), 2), 2) > 50), 1, 0);
            AB15.Name = "AB15";
            
            var AB20 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 32), 2), 2) > 50), 1, 0);
            AB20.Name = "AB20";
            
            var AB25 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 40), 2), 2) > 50), 1, 0);
            AB25.Name = "AB25";
            
            var AB30 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 48), 2), 2) > 50), 1, 0);
            AB30.Name = "AB30";
            
            var AB35 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 56), 2), 2) > 50), 1, 0);
            AB35.Name = "AB35";
            
            var AB40 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 64), 2), 2) > 50), 1, 0);
            AB40.Name = "AB40";
            
            var AB45 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 72), 2), 2) > 50), 1, 0);
            AB45.Name = "AB45";
            
            var AB50 =  IF( ( MA( MA( MA( IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) /( HIGH - LOW)/2 * 100), 80), 2), 2) > 50), 1, 0);
            AB50.Name = "AB50";
            
            // These three constants fix the whole strip grid, so changing any one of them moves
            // all eleven band lines.
            FormulaData width = 11 ;
            width.Name = "width";
            
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            
            FormulaData highest = 110;
            highest.Name = "highest";
            
            // With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10.
            var BandWidth =  ( highest -  lowest) / width;
            BandWidth.Name = "BandWidth";
            
            // band1 is 110 - 10 = 100 and each later band is 10 lower, so band11 is 0. The ten
            // strips between neighbouring bands run from 100–90 down to 10–0.
            var band1 = highest - BandWidth ;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            
            var band2 = band1 - BandWidth ;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            
            var band3 = band2 - BandWidth ;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            
            var band4 = band3 - BandWidth ;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            
            var band5 = band4 - BandWidth ;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            
            var band6 = band5 - BandWidth ;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            
            var band7 = band6 - BandWidth ;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            
            var band8 = band7 - BandWidth ;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            
            var band9 = band8 - BandWidth ;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            
            var band10 = band9 - BandWidth ;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            
            var band11 = band10 - BandWidth ;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            
            // Each flag is 0 or 1, so Total runs from 0 to 100 in steps of 10; for example, four
            // flags above 50 give 40. This matches the 0–100 span of the band lines, so Total can
            // be read against the strips.
            var Total =  ( AB5 +  AB10 +  AB15 +  AB20 +  AB25 +  AB30 +  AB35 +  AB40 +  AB45 +  AB50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            
            // Three-bar moving average of Total. With Totals of 30, 40 and 50 on consecutive bars,
            // it gives 40 on the third bar.
            var TotalA =  MA( Total, 3);   
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // The top strip, band1 to band2 (100 to 90), shows AB50. When the flag is 1, track1 is
            // the upper line and track2 the lower one; when it is 0, they swap. The pair therefore
            // always spans the same strip, and only the order of its two lines follows the flag.
            var track1_AR50 =  IF( AB50 ==  1, band1, band2) ; 
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            
            var track2_AR50 =  IF( AB50 ==  1, band2, band1) ; 
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            
            // Of the two fills over this strip, this one covers bars where the flag is 1 and AR50A
            // covers bars where it is 0. Every bar whose flag is 0 or 1 thus gets one of the two
            // brushes.
            var AR50 =  FILLRGN( AB50 ==  1, track1_AR50, track2_AR50) ; 
            AR50.SetAttrs("Brush#70008000");
            
            var AR50A =  FILLRGN( AB50 ==  0, track1_AR50, track2_AR50) ; 
            AR50A.SetAttrs("Brush#70800000");
            
            // Same pattern one strip lower, from band2 to band3 (90 to 80), for AB45. Each
            // following block moves down one band and uses the next shorter averaging period.
            var track1_AR45 =  IF( AB45 ==  1, band2, band3) ; 
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            
            var track2_AR45 =  IF( AB45 ==  1, band3, band2) ; 
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            
            var AR45 =  FILLRGN( AB45 ==  1, track1_AR45, track2_AR45) ; 
            AR45.SetAttrs("Brush#70008000");
            
            var AR45A =  FILLRGN( AB45 ==  0, track1_AR45, track2_AR45) ; 
            AR45A.SetAttrs("Brush#70800000");
            
            var track1_AR40 =  IF( AB40 ==  1, band3, band4) ; 
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            
            var track2_AR40 =  IF( AB40 ==  1, band4, band3) ; 
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            
            var AR40 =  FILLRGN( AB40 ==  1, track1_AR40, track2_AR40) ; 
            AR40.SetAttrs("Brush#70008000");
            
            var AR40A =  FILLRGN( AB40 ==  0, track1_AR40, track2_AR40) ; 
            AR40A.SetAttrs("Brush#70800000");
            
            var track1_AR35 =  IF( AB35 ==  1, band4, band5) ; 
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            
            var track2_AR35 =  IF( AB35 ==  1, band5, band4) ; 
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            
            var AR35 =  FILLRGN( AB35 ==  1, track1_AR35, track2_AR35) ; 
            AR35.SetAttrs("Brush#70008000");
            
            var AR35A =  FILLRGN( AB35 ==  0, track1_AR35, track2_AR35) ; 
            AR35A.SetAttrs("Brush#70800000");
            
            var track1_AR30 =  IF( AB30 ==  1, band5, band6) ; 
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            
            var track2_AR30 =  IF( AB30 ==  1, band6, band5) ; 
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            
            var AR30 =  FILLRGN( AB30 ==  1, track1_AR30, track2_AR30) ; 
            AR30.SetAttrs("Brush#70008000");
            
            var AR30A =  FILLRGN( AB30 ==  0, track1_AR30, track2_AR30) ; 
            AR30A.SetAttrs("Brush#70800000");
            
            var track1_AR25 =  IF( AB25 ==  1, band6, band7) ; 
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            
            var track2_AR25 =  IF( AB25 ==  1, band7, band6) ; 
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            
            var AR25 =  FILLRGN( AB25 ==  1, track1_AR25, track2_AR25) ; 
            AR25.SetAttrs("Brush#70008000");
            
            var AR25A =  FILLRGN( AB25 ==  0, track1_AR25, track2_AR25) ; 
            AR25A.SetAttrs("Brush#70800000");
            
            var track1_AR20 =  IF( AB20 ==  1, band7, band8) ; 
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            
            var track2_AR20 =  IF( AB20 ==  1, band8, band7) ; 
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            
            var AR20 =  FILLRGN( AB20 ==  1, track1_AR20, track2_AR20) ; 
            AR20.SetAttrs("Brush#70008000");
            
            var AR20A =  FILLRGN( AB20 ==  0, track1_AR20, track2_AR20) ; 
            AR20A.SetAttrs("Brush#70800000");
            
            var track1_AR15 =  IF( AB15 ==  1, band8, band9) ; 
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            
            var track2_AR15 =  IF( AB15 ==  1, band9, band8) ; 
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            
            var AR15 =  FILLRGN( AB15 ==  1, track1_AR15, track2_AR15) ; 
            AR15.SetAttrs("Brush#70008000");
            
            var AR15A =  FILLRGN( AB15 ==  0, track1_AR15, track2_AR15) ; 
            AR15A.SetAttrs("Brush#70800000");
            
            var track1_AR10 =  IF( AB10 ==  1, band9, band10) ; 
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            
            var track2_AR10 =  IF( AB10 ==  1, band10, band9) ; 
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            
            var AR10 =  FILLRGN( AB10 ==  1, track1_AR10, track2_AR10) ; 
            AR10.SetAttrs("Brush#70008000");
            
            var AR10A =  FILLRGN( AB10 ==  0, track1_AR10, track2_AR10) ; 
            AR10A.SetAttrs("Brush#70800000");
            
            // The bottom strip, band10 to band11 (10 to 0), carries AB5, the 8-bar flag.
            var track1_AR5 =  IF( AB5 ==  1, band10, band11) ; 
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            
            var track2_AR5 =  IF( AB5 ==  1, band11, band10) ; 
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            
            var AR5 =  FILLRGN( AB5 ==  1, track1_AR5, track2_AR5) ; 
            AR5.SetAttrs("Brush#70008000");
            
            var AR5A =  FILLRGN( AB5 ==  0, track1_AR5, track2_AR5) ; 
            AR5A.SetAttrs("Brush#70800000");
            
            // Text display is switched off for all twenty track lines. Total, TotalA and the fills
            // are not passed to this call.
            SETTEXTVISIBLE( track1_AR5, false); 
            
            SETTEXTVISIBLE( track2_AR5, false); 
            
            SETTEXTVISIBLE( track1_AR10, false); 
            
            SETTEXTVISIBLE( track2_AR10, false); 
            
            SETTEXTVISIBLE( track1_AR15, false); 
            
            SETTEXTVISIBLE( track2_AR15, false); 
            
            SETTEXTVISIBLE( track1_AR20, false); 
            
            SETTEXTVISIBLE( track2_AR20, false); 
            
            SETTEXTVISIBLE( track1_AR25, false); 
            
            SETTEXTVISIBLE( track2_AR25, false); 
            
            SETTEXTVISIBLE( track1_AR30, false); 
            
            SETTEXTVISIBLE( track2_AR30, false); 
            
            SETTEXTVISIBLE( track1_AR35, false); 
            
            SETTEXTVISIBLE( track2_AR35, false); 
            
            SETTEXTVISIBLE( track1_AR40, false); 
            
            SETTEXTVISIBLE( track2_AR40, false); 
            
            SETTEXTVISIBLE( track1_AR45, false); 
            
            SETTEXTVISIBLE( track2_AR45, false); 
            
            SETTEXTVISIBLE( track1_AR50, false); 
            
            SETTEXTVISIBLE( track2_AR50, false); 
            
            // Output order is Total and TotalA first, then, for each strip from top to bottom, its
            // two tracks followed by its two fills. The flags, band lines and constants are used
            // only to build these series.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, AR50, AR50A, track1_AR45, track2_AR45, AR45, AR45A, track1_AR40, track2_AR40, AR40, AR40A, track1_AR35, track2_AR35, AR35, AR35A, track1_AR30, track2_AR30, AR30, AR30A, track1_AR25, track2_AR25, AR25, AR25A, track1_AR20, track2_AR20, AR20, AR20A, track1_AR15, track2_AR15, AR15, AR15A, track1_AR10, track2_AR10, AR10, AR10A, track1_AR5, track2_AR5, AR5, AR5A}, "");
        }

        
        /// <summary>
        /// Name shown for the indicator is the fixed string "Bands".
        /// </summary>
        public override string LongName
        {
        	get
        	{
        		return "Bands";
        	}
        }
        
      	/// <summary>
      	/// Returns an empty string, so the indicator carries no description text.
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
