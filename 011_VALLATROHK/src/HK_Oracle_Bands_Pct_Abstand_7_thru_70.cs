/*
 * Builds a chart formula that stacks ten horizontal strips on a fixed 0-to-110 scale, one strip
 * per EMA period from 7 to 70 in steps of 7. Each strip is filled in one of two brushes, chosen by
 * whether the smoothed percentage distance of the close from that EMA is at or above zero. Run
 * first derives eleven evenly spaced levels, then the ten 0/1 signals, then a score that sums them
 * and its 3-bar average, and finally a pair of tracks and two fill regions for each signal. All of
 * these go back in one FormulaPackage, with the score first and then the strips from the 70 period
 * down to the 7 period.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the user category HK; the class holds no fields of its own and does
    /// all its work in Run.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]

    /// <summary>
    /// Writer fot the HK Bands Formula
    /// </summary>
    public class HK_Oracle_Bands_Pct_Abstand_7_thru_70 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Standard Ctor
        /// </summary>
        public HK_Oracle_Bands_Pct_Abstand_7_thru_70()
            : base()
        {
        }
        ///<Summary>
        /// Long Name
        /// </Summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Main Legacy Method to create the Formula
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigns the provider to the inherited DataProvider property before any series below
            // is computed.
            DataProvider = DP;


            // Eleven divisions of the 0-to-110 scale yield eleven levels, one more than the ten
            // strips need, so the lowest strip ends at zero and the division from 100 to 110 stays
            // empty.
            FormulaData width = 11;
            width.Name = "width";

               
			FormulaData lowest =0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			
			// With these inputs BandWidth = (110 - 0) / 11 = 10, so the subtraction chain below
			// gives band1 = 100, band2 = 90 and so on down to band11 = 0. Changing lowest, highest
			// or width moves every strip at once.
			FormulaData BandWidth = (highest - lowest) / width;
        	BandWidth.Name = "BandWidth";
        	
        	// Each band is one BandWidth below the previous one, so the bands must be built in
        	// this order. They feed only the tracks and are not part of the returned package.
        	FormulaData band1 = highest - BandWidth;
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

        	// ArtSetup COmponents
            FormulaData A5 = IF(EMA((C - EMA(C, 7)) * 100 / C, 3) >= 0, 1, 0); A5.Name = "A5";
            // Every signal follows the same pattern with the EMA period growing by 7. Close minus
            // EMA(C, n) is taken as a percentage of the close, smoothed with a 3-period EMA, and
            // mapped to 1 when at or above zero, else 0. A5 above uses n = 7 and A50 uses n = 70,
            // so the suffix is not the period.
            FormulaData A10 = IF(EMA((C - EMA(C, 14)) * 100 / C, 3) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA((C - EMA(C, 21)) * 100 / C, 3) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA((C - EMA(C, 28)) * 100 / C, 3) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA((C - EMA(C, 35)) * 100 / C, 3) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA((C - EMA(C, 42)) * 100 / C, 3) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA((C - EMA(C, 49)) * 100 / C, 3) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA((C - EMA(C, 56)) * 100 / C, 3) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA((C - EMA(C, 63)) * 100 / C, 3) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA((C - EMA(C, 70)) * 100 / C, 3) >= 0, 1, 0); A50.Name = "A50";

	
				
			// Each signal is 0 or 1, so the sum runs from 0 to 10 and the product from 0 to 100,
			// on the same scale as the bands; for example, seven signals at 1 give a Total of 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; 
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
 

		    // TotalA is a 3-bar moving average of Total; Totals of 60, 70 and 80 give 70.
		    FormulaData TotalA = MA(Total,3); 
		    TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Bands 50
			FormulaData track1_AR50 = IF(A50 == 1, band1,band2); track1_AR50.Name = "track1_AR50"; 
			track1_AR50.SetAttrs("width2,ColorBlack");
		    // Both tracks hold the same two levels, band1 at 100 and band2 at 90, in swapped
		    // order. track1 is the upper level when A50 is 1 and the lower one when A50 is 0. The
		    // strip therefore never moves on the scale; only which track is on top depends on the
		    // signal.
		    FormulaData track2_AR50 = IF(A50 == 1, band2,band1); track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// The two fill regions share the same pair of tracks. The first brush applies where
			// A50 is 1 and the second where A50 is 0; these conditions are complementary because
			// A50 is only ever 0 or 1.
			FormulaData AR50B_1 = FILLRGN(A50 == 1, track1_AR50,track2_AR50); 
			AR50B_1.SetAttrs("Brush#70008000");

			FormulaData AR50S_1 = FILLRGN(A50 == 0, track1_AR50,track2_AR50); 
			AR50S_1.SetAttrs("Brush#70800000");
							
			// Bands 45 
			FormulaData track1_AR45 = IF(A45 == 1, band2,band3); track1_AR45.Name = "track1_AR45";
			// Each block from here repeats the A50 pattern one band lower: A45 uses band2 and
			// band3 (90 to 80), down to A5 on band10 and band11 (10 to 0). Longer EMA periods
			// therefore sit higher on the chart.
			track1_AR45.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR45 = IF(A45 == 1, band3,band2); track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData AR45B_1 = FILLRGN(A45 == 1, track1_AR45,track2_AR45); 
			AR45B_1.SetAttrs("Brush#70008000");

			FormulaData AR45S_1 = FILLRGN(A45 == 0, track1_AR45,track2_AR45); 

			AR45S_1.SetAttrs("Brush#70800000");
						
			// Bands 40 
			FormulaData track1_AR40 = IF(A40 == 1, band3,band4); track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR40 = IF(A40 == 1, band4,band3); track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData AR40B_1 = FILLRGN(A40 == 1, track1_AR40,track2_AR40); 
			AR40B_1.SetAttrs("Brush#70008000");

			FormulaData AR40S_1 = FILLRGN(A40 == 0, track1_AR40,track2_AR40); 

			AR40S_1.SetAttrs("Brush#70800000");
						
			// Bands 35 
			FormulaData track1_AR35 = IF(A35 == 1, band4,band5); track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR35 = IF(A35 == 1, band5,band4); track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData AR35B_1 = FILLRGN(A35 == 1, track1_AR35,track2_AR35); 
			AR35B_1.SetAttrs("Brush#70008000");

			FormulaData AR35S_1 = FILLRGN(A35 == 0, track1_AR35,track2_AR35); 

			AR35S_1.SetAttrs("Brush#70800000");
						
			// Bands 30 
			FormulaData track1_AR30 = IF(A30 == 1, band5,band6); track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR30 = IF(A30 == 1, band6,band5); track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData AR30B_1 = FILLRGN(A30 == 1, track1_AR30,track2_AR30); 
			AR30B_1.SetAttrs("Brush#70008000");

			FormulaData AR30S_1 = FILLRGN(A30 == 0, track1_AR30,track2_AR30); 

			AR30S_1.SetAttrs("Brush#70800000");
						
			// Bands 25 
			FormulaData track1_AR25 = IF(A25 == 1, band6,band7); track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR25 = IF(A25 == 1, band7,band6); track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData AR25B_1 = FILLRGN(A25 == 1, track1_AR25,track2_AR25); 
			AR25B_1.SetAttrs("Brush#70008000");

			FormulaData AR25S_1 = FILLRGN(A25 == 0, track1_AR25,track2_AR25); 

			AR25S_1.SetAttrs("Brush#70800000");
						
			// Bands 20 
			FormulaData track1_AR20 = IF(A20 == 1, band7,band8); track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR20 = IF(A20 == 1, band8,band7); track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData AR20B_1 = FILLRGN(A20 == 1, track1_AR20,track2_AR20); 
			AR20B_1.SetAttrs("Brush#70008000");

			FormulaData AR20S_1 = FILLRGN(A20 == 0, track1_AR20,track2_AR20); 

			AR20S_1.SetAttrs("Brush#70800000");
						
			// Bands 15 
			FormulaData track1_AR15 = IF(A15 == 1, band8,band9); track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR15 = IF(A15 == 1, band9,band8); track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData AR15B_1 = FILLRGN(A15 == 1, track1_AR15,track2_AR15); 
			AR15B_1.SetAttrs("Brush#70008000");

			FormulaData AR15S_1 = FILLRGN(A15 == 0, track1_AR15,track2_AR15); 

			AR15S_1.SetAttrs("Brush#70800000");
						
			// Bands 10 
			FormulaData track1_AR10 = IF(A10 == 1, band9,band10); track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR10 = IF(A10 == 1, band10,band9); track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData AR10B_1 = FILLRGN(A10 == 1, track1_AR10,track2_AR10); 
			AR10B_1.SetAttrs("Brush#70008000");

			FormulaData AR10S_1 = FILLRGN(A10 == 0, track1_AR10,track2_AR10); 

			AR10S_1.SetAttrs("Brush#70800000");
						
			// Bands 05 
			FormulaData track1_AR05 = IF(A5 == 1, band10,band11); track1_AR05.Name = "track1_AR5";
			// The Name strings in this row read track1_AR5 and track2_AR5, unlike the AR05 in the
			// variable names, so a lookup by name has to use the shorter form.
			track1_AR05.SetAttrs("width2,ColorBlack");
		    FormulaData track2_AR05 = IF(A5 == 1, band11,band10); track2_AR05.Name = "track2_AR5";
			track2_AR05.SetAttrs("width2,ColorBlack");

			FormulaData AR05B_1 = FILLRGN(A5 == 1, track1_AR05,track2_AR05); 
			AR05B_1.SetAttrs("Brush#70008000");

			FormulaData AR05S_1 = FILLRGN(A5 == 0, track1_AR05,track2_AR05); 

			AR05S_1.SetAttrs("Brush#70800000");
			
			// Set Text Visible to FALse
			
			SETTEXTVISIBLE (track1_AR05,false);
			// Text visibility is set to false for the twenty track series only; Total, TotalA and
			// the fill regions are not passed to SETTEXTVISIBLE.
			SETTEXTVISIBLE (track2_AR05,false);
			SETTEXTVISIBLE (track1_AR10,false);
			SETTEXTVISIBLE (track2_AR10,false);
			SETTEXTVISIBLE (track1_AR15,false);
			SETTEXTVISIBLE (track2_AR15,false);
			SETTEXTVISIBLE (track1_AR20,false);
			SETTEXTVISIBLE (track2_AR20,false);
			SETTEXTVISIBLE (track1_AR25,false);
			SETTEXTVISIBLE (track2_AR25,false);
			SETTEXTVISIBLE (track1_AR30,false);
			SETTEXTVISIBLE (track2_AR30,false);
			SETTEXTVISIBLE (track1_AR35,false);
			SETTEXTVISIBLE (track2_AR35,false);
			SETTEXTVISIBLE (track1_AR40,false);
			SETTEXTVISIBLE (track2_AR40,false);
			SETTEXTVISIBLE (track1_AR45,false);
			SETTEXTVISIBLE (track2_AR45,false);
			SETTEXTVISIBLE (track1_AR50,false);
			SETTEXTVISIBLE (track2_AR50,false);

            // The array order is the order handed to the package: Total and TotalA first, then for
            // each strip from A50 down to A5 its two tracks followed by its two fills. The bands,
            // BandWidth and the A signals are left out, and the package's second argument is an
            // empty string.
            return new FormulaPackage(new FormulaData[] {
  				Total,TotalA,
				track1_AR50,track2_AR50,AR50B_1,AR50S_1,
				track1_AR45,track2_AR45,AR45B_1,AR45S_1,
				track1_AR40,track2_AR40,AR40B_1,AR40S_1,
				track1_AR35,track2_AR35,AR35B_1,AR35S_1,
				track1_AR30,track2_AR30,AR30B_1,AR30S_1,
				track1_AR25,track2_AR25,AR25B_1,AR25S_1,
				track1_AR20,track2_AR20,AR20B_1,AR20S_1,
				track1_AR15,track2_AR15,AR15B_1,AR15S_1,
				track1_AR10,track2_AR10,AR10B_1,AR10S_1,
				track1_AR05,track2_AR05,AR05B_1,AR05S_1
             }, "");

		}
    }
}
