/*
 * Builds a chart study that checks, for ten window lengths from 4 to 40 bars in steps of 4,
 * whether the moving average of close minus open is zero or above. It scores the share of windows
 * that pass as Total on a 0 to 100 scale, with a 3-bar smoothed TotalA. The same scale is cut into
 * ten strips of height 10 by constant band levels, one strip per window, with the longest window
 * at the top. Each strip gets a pair of track lines and two conditional fills: one is drawn while
 * that window's flag is 1 and the other while it is 0. Run does all the work and returns every
 * plotted series in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Holds no fields, so each call to Run rebuilds every series from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_Qstick_4_Thru_40()
            : base()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any series below is built, so the price series and
            // functions used later work on this provider.
            DataProvider = DP;


			// The scale constants are plain numbers assigned as FormulaData, so every band derived
			// from them is flat across all bars.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// With the values above, BandWidth = (110 - 0) / 11 = 10.
			FormulaData BandWidth = (((highest-lowest))/width);
			BandWidth.Name = "BandWidth";
			// Each band is 10 below the one before it, so band1 = 100, band2 = 90 and so on down
			// to band11 = 0. The chain order matters because each band reads the previous one.
			FormulaData band1 = highest-BandWidth; 
			band1.Name = "band1"; 
			band1.SetAttrs("Width2,ColorBlack"); 
			FormulaData band2 = band1-BandWidth; 
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack"); 
			FormulaData band3 = band2-BandWidth; 
			band3.Name = "band3"; 
			band3.SetAttrs("Width2,ColorBlack"); 
			FormulaData band4 = band3-BandWidth; 
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack"); 
			FormulaData band5 = band4-BandWidth; 
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack"); 
			FormulaData band6 = band5-BandWidth; 
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack"); 
			FormulaData band7 = band6-BandWidth; 
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack"); 
			FormulaData band8 = band7-BandWidth; 
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack"); 
			FormulaData band9 = band8-BandWidth; 
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack"); 
			FormulaData band10 = band9-BandWidth; 
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack"); 
			FormulaData band11 = band10-BandWidth; 
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack"); 
			
 
			// Each flag is 1 when the average of C-O over the window is at or above zero, so an
			// average of exactly 0 still counts as 1. The number in a flag's name is not its
			// window: A5 uses 4 bars, A10 uses 8, and so on up to A50 with 40.
			FormulaData A5 =  IF( MA(C-O,4) >= 0, 1, 0 ); 
			A5.Name = "A5";
			FormulaData A10 =  IF( MA(C-O,8) >= 0, 1, 0 ); 
			A10.Name = "A10";
			FormulaData A15 =  IF( MA(C-O,12) >= 0, 1, 0 ); 
			A15.Name = "A15";
			FormulaData A20 =  IF( MA(C-O,16) >= 0, 1, 0 ); 
			A20.Name = "A20";
			FormulaData A25 =  IF( MA(C-O,20) >= 0, 1, 0 ); 
			A25.Name = "A25";
			FormulaData A30 =  IF( MA(C-O,24) >= 0, 1, 0 ); 
			A30.Name = "A30";
			FormulaData A35 =  IF( MA(C-O,28) >= 0, 1, 0 ); 
			A35.Name = "A35";
			FormulaData A40 =  IF( MA(C-O,32) >= 0, 1, 0 ); 
			A40.Name = "A40";
			FormulaData A45 =  IF( MA(C-O,36) >= 0, 1, 0 ); 
			A45.Name = "A45";
			FormulaData A50 =  IF( MA(C-O,40) >= 0, 1, 0 ); 
			A50.Name = "A50";
			// Ten 0-or-1 flags times 10 gives a range of 0 to 100. For example, seven flags at 1
			// gives Total = 70.
			FormulaData Total = (A5 +A10+A15+A20+A25+A30+A35+A40+A45+A50) *10; 
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack"); 
			// Three-bar average of Total. For example, Totals of 60, 70 and 80 give TotalA = 70.
			FormulaData TotalA = MA(Total,3);  
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed"); 
			
 
			// The two tracks swap band1 and band2 on the flag, so together they always span the
			// strip from 90 to 100; the flag only changes which line is which. Because A50 == 1
			// and A50 == 0 exclude each other, exactly one of the two fills below covers the strip
			// at each bar.
			FormulaData track1_AR50 = IF(A50== 1,band1,band2); 
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR50 = IF(A50== 1,band2,band1);  
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg22 = FILLRGN(A50 ==1,track1_AR50,track2_AR50); 
			F_Upbg22.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg22 = FILLRGN(A50 ==0,track1_AR50,track2_AR50); 
			F_Dnbg22.SetAttrs("Brush#70800000");  
			// Same pattern one strip lower, 80 to 90, driven by the 36-bar flag. Each following
			// block steps down another 10 with the next shorter window.
			FormulaData track1_AR45 = IF(A45== 1,band2,band3); 
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR45 = IF(A45== 1,band3,band2);  
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg23 = FILLRGN(A45 ==1,track1_AR45,track2_AR45); 
			F_Upbg23.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg23 = FILLRGN(A45 ==0,track1_AR45,track2_AR45); 
			F_Dnbg23.SetAttrs("Brush#70800000");  
			FormulaData track1_AR40 = IF(A40== 1,band3,band4); 
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR40 = IF(A40== 1,band4,band3);  
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg24 = FILLRGN(A40 ==1,track1_AR40,track2_AR40); 
			F_Upbg24.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg24 = FILLRGN(A40 ==0,track1_AR40,track2_AR40); 
			F_Dnbg24.SetAttrs("Brush#70800000");  
			FormulaData track1_AR35 = IF(A35== 1,band4,band5); 
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR35 = IF(A35== 1,band5,band4);  
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg25 = FILLRGN(A35 ==1,track1_AR35,track2_AR35); 
			F_Upbg25.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg25 = FILLRGN(A35 ==0,track1_AR35,track2_AR35); 
			F_Dnbg25.SetAttrs("Brush#70800000");  
			FormulaData track1_AR30 = IF(A30== 1,band5,band6); 
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR30 = IF(A30== 1,band6,band5);  
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg26 = FILLRGN(A30 ==1,track1_AR30,track2_AR30); 
			F_Upbg26.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg26 = FILLRGN(A30 ==0,track1_AR30,track2_AR30); 
			F_Dnbg26.SetAttrs("Brush#70800000");  
			FormulaData track1_AR25 = IF(A25== 1,band6,band7); 
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR25 = IF(A25== 1,band7,band6);  
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg27 = FILLRGN(A25 ==1,track1_AR25,track2_AR25); 
			F_Upbg27.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg27 = FILLRGN(A25 ==0,track1_AR25,track2_AR25); 
			F_Dnbg27.SetAttrs("Brush#70800000");  
			FormulaData track1_AR20 = IF(A20== 1,band7,band8); 
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR20 = IF(A20== 1,band8,band7);  
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg28 = FILLRGN(A20 ==1,track1_AR20,track2_AR20); 
			F_Upbg28.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg28 = FILLRGN(A20 ==0,track1_AR20,track2_AR20); 
			F_Dnbg28.SetAttrs("Brush#70800000");  
			FormulaData track1_AR15 = IF(A15== 1,band8,band9); 
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR15 = IF(A15== 1,band9,band8);  
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg29 = FILLRGN(A15 ==1,track1_AR15,track2_AR15); 
			F_Upbg29.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg29 = FILLRGN(A15 ==0,track1_AR15,track2_AR15); 
			F_Dnbg29.SetAttrs("Brush#70800000");  
			FormulaData track1_AR10 = IF(A10== 1,band9,band10); 
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR10 = IF(A10== 1,band10,band9);  
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg30 = FILLRGN(A10 ==1,track1_AR10,track2_AR10); 
			F_Upbg30.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg30 = FILLRGN(A10 ==0,track1_AR10,track2_AR10); 
			F_Dnbg30.SetAttrs("Brush#70800000");  
			// The bottom strip, 0 to 10, is driven by the 4-bar flag, so the shortest window sits
			// lowest and the longest sits highest.
			FormulaData track1_AR5 = IF(A5== 1,band10,band11); 
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack"); 
			FormulaData track2_AR5 = IF(A5== 1,band11,band10);  
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack"); 
			FormulaData F_Upbg31 = FILLRGN(A5 ==1,track1_AR5,track2_AR5); 
			F_Upbg31.SetAttrs("Brush#70008000");  
			FormulaData F_Dnbg31 = FILLRGN(A5 ==0,track1_AR5,track2_AR5); 
			F_Dnbg31.SetAttrs("Brush#70800000");  
			
 
			// Turns text visibility off for all twenty track series. Total and TotalA are left as
			// they are.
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
 
 
 
           // The package holds Total and TotalA first. Then come four series per strip, in this
           // order: track1, track2, the flag-1 fill and the flag-0 fill, running from the A50
           // strip down to the A5 strip. The band series themselves are not returned; they only
           // supply levels for the tracks.
           return new FormulaPackage(new FormulaData[]{ Total,TotalA, track1_AR50, track2_AR50, F_Upbg22, F_Dnbg22, track1_AR45, track2_AR45, F_Upbg23, F_Dnbg23, track1_AR40, track2_AR40, F_Upbg24, F_Dnbg24, track1_AR35, track2_AR35, F_Upbg25, F_Dnbg25, track1_AR30, track2_AR30, F_Upbg26, F_Dnbg26, track1_AR25, track2_AR25, F_Upbg27, F_Dnbg27, track1_AR20, track2_AR20, F_Upbg28, F_Dnbg28, track1_AR15, track2_AR15, F_Upbg29, F_Dnbg29, track1_AR10, track2_AR10, F_Upbg30, F_Dnbg30, track1_AR5, track2_AR5, F_Upbg31, F_Dnbg31}, "");
        }

        /// <summary>
        /// Display name of the study.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// No description text is supplied; an empty string is returned.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
