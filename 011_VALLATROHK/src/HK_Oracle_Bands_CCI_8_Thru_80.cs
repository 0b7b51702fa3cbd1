/*
 * Builds a chart indicator that tests, on each bar, whether the typical price is at or above its
 * own moving average over ten windows from 8 to 80 bars, using the commodity channel index form of
 * that test. Eleven fixed levels, 10 apart from 100 down to 0, split the 0–100 scale into ten
 * stacked bands, one per window, with the longest window at the top. Each band is filled with one
 * brush when its window's test passes and with another when it fails. The count of passing windows
 * times ten is drawn as a line, together with a 3-bar smoothed copy. Run does all the work in one
 * pass and returns every plotted series in one package.
 */
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Formula listed under the "HK" category; the class declares no fields of its own, so each
    /// call to Run recomputes every series.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_8_Thru_80() : base()
        {
        }

        #region FormulaBase Members

        /// <summary>
        /// Builds all series from DP; the constant levels come first because the fill tracks
        /// further down choose between them.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) 
        { 
            // Assigned before any series is built; the price fields and functions used below come
            // from the base class.
            DataProvider=DP;
			//-----------------------------------------------------------------------------------
			// Calculates the band widths
			// Uses the minimum and maximum points of the oscillator to calculate 
			// the widths of the bands.  These widths are constant over the range
			// of the oscillator.
			//-----------------------------------------------------------------------------------

            FormulaData Lowest       = (FormulaData)0.0;
            Lowest.Name              = "lowest";
            FormulaData Highest      = (FormulaData)110.0;
            Highest.Name             = "highest";
            FormulaData Width        = (FormulaData)11.0;
            Width.Name               = "width";
            // BandWidth = (110 - 0) / 11 = 10, so each level below is 10 lower than the one above
            // it.
            FormulaData BandWidth    = (Highest-Lowest)/Width;
            BandWidth.Name           = "BandWidth";

            // band1 is 100, and each following level subtracts 10, giving 90, 80 and so on down to
            // band11 = 0. The ten gaps between neighbouring levels are the ten strips, one per
            // window. Changing Highest, Lowest or Width moves all eleven levels together, but
            // Total stays scaled to 0–100, so the two would no longer line up.
            FormulaData band1        = Highest - BandWidth;
			band1.Name               = "band1";
			band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2        = band1 - BandWidth;
            band2.Name               = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3        = band2 - BandWidth;
            band3.Name               = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4        = band3 - BandWidth;
            band4.Name               = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5        = band4 - BandWidth;
            band5.Name               = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6        = band5 - BandWidth;
            band6.Name               = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7        = band6 - BandWidth;
            band7.Name               = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8        = band7 - BandWidth;
            band8.Name               = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9        = band8 - BandWidth;
            band9.Name               = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10       = band9 - BandWidth;
            band10.Name              = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11       = band10 - BandWidth;
            band11.Name              = "band11";
            band11.SetAttrs("Width2,ColorBlack");

		    //-- TYPICAL PRICE FORMULA
            FormulaData TYP          = (HIGH+LOW+CLOSE)/3;
            // TYP is the per-bar mean of high, low and close; for example, high 12, low 9 and
            // close 10.5 give 10.5.
            TYP.Name                 = "TYP";
		    //-- Check if the Typical Price is above or below the moving average 
            FormulaData A5           = IF(((TYP - MA(TYP,8))/((FormulaData)0.015*AVEDEV(TYP,8))) >= 0, 1, 0);
            A5.Name                  = "A5";
            FormulaData A10          = IF(((TYP - MA(TYP,16))/((FormulaData)0.015*AVEDEV(TYP,16))) >= 0, 1, 0);
            A10.Name                 = "A10";
            FormulaData A15          = IF(((TYP - MA(TYP,24))/((FormulaData)0.015*AVEDEV(TYP,24))) >= 0, 1, 0);
            A15.Name                 = "A15";
            FormulaData A20          = IF(((TYP - MA(TYP,32))/((FormulaData)0.015*AVEDEV(TYP,32))) >= 0, 1, 0);
            A20.Name                 = "A20";
            FormulaData A25          = IF(((TYP - MA(TYP,40))/((FormulaData)0.015*AVEDEV(TYP,40))) >= 0, 1, 0);
            A25.Name                 = "A25";
            FormulaData A30          = IF(((TYP - MA(TYP,48))/((FormulaData)0.015*AVEDEV(TYP,48))) >= 0, 1, 0);
            A30.Name                 = "A30";
            FormulaData A35          = IF(((TYP - MA(TYP,56))/((FormulaData)0.015*AVEDEV(TYP,56))) >= 0, 1, 0);
            A35.Name                 = "A35";
            FormulaData A40          = IF(((TYP - MA(TYP,64))/((FormulaData)0.015*AVEDEV(TYP,64))) >= 0, 1, 0);
            A40.Name                 = "A40";
            FormulaData A45          = IF(((TYP - MA(TYP,72))/((FormulaData)0.015*AVEDEV(TYP,72))) >= 0, 1, 0);
            A45.Name                 = "A45";
            // A50 uses the longest window, 80 bars, so its average and deviation look back
            // furthest of the ten flags.
            FormulaData A50          = IF(((TYP - MA(TYP,80))/((FormulaData)0.015*AVEDEV(TYP,80))) >= 0, 1, 0);
            A50.Name                 = "A50";

			//-----------------------------------------------------------------------------------
			// Calculates the total of the 10 band signals.  Thus, the total can vary from 
			// a low of 00 to a maximum of 10.  When compared to the band widths, the variance in the Total
			// gives the signals for the corresponding band
			//-----------------------------------------------------------------------------------
            FormulaData Total        = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10.0;
            // Each flag is 0 or 1, so the sum runs from 0 to 10 and Total from 0 to 100. With
            // seven windows passing, for example, Total is 70, which is band4's level, the border
            // between the strips of A40 and A35.
            Total.Name               = "Total";
            Total.SetAttrs("width3,ColorBlack");
		    //-- 3 Period Moving average on the Total Line
            FormulaData TotalA       = MA(Total,3.0);
            TotalA.Name              = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

			//-----------------------------------------------------------------------------------
			// Filling the bands, above and below
			//-----------------------------------------------------------------------------------
            FormulaData track1_AR50 = IF(A50==1, band1, band2);
            // Both tracks always span band1 (100) and band2 (90). The IF only swaps which level is
            // track1, so the strip filled for A50 stays the top band whatever its value.
            track1_AR50.Name       = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50==1, band2, band1);
            track2_AR50.Name       = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
			//Green
            FormulaData FRGN1_AR50 = FILLRGN(A50==1, track1_AR50, track2_AR50);
			FRGN1_AR50.SetAttrs("extendLR,Brush#70008000");
			//Red
            FormulaData FRGN2_AR50 = FILLRGN(A50==0, track1_AR50, track2_AR50);
            FRGN2_AR50.SetAttrs("extendLR,Brush#70800000");
            // Same pattern one band lower, from 90 to 80, driven by the 72-bar flag. Each
            // following block moves down another 10 and uses a window 8 bars shorter.
            FormulaData track1_AR45 = IF(A45==1, band2, band3);
            track1_AR45.Name       = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45==1, band3, band2);
            track2_AR45.Name       = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR45 = FILLRGN(A45==1, track1_AR45, track2_AR45);
			FRGN1_AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR45 = FILLRGN(A45==0, track1_AR45, track2_AR45);
            FRGN2_AR45.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF(A40==1, band3, band4);
            track1_AR40.Name       = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40==1, band4, band3);
            track2_AR40.Name       = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR40 = FILLRGN(A40==1, track1_AR40, track2_AR40);
			FRGN1_AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR40 = FILLRGN(A40==0, track1_AR40, track2_AR40);
            FRGN2_AR40.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF(A35==1, band4, band5);
            track1_AR35.Name       = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35==1, band5, band4);
            track2_AR35.Name       = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR35 = FILLRGN(A35==1, track1_AR35, track2_AR35);
			FRGN1_AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR35 = FILLRGN(A35==0, track1_AR35, track2_AR35);
            FRGN2_AR35.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF(A30==1, band5, band6);
            track1_AR30.Name       = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30==1, band6, band5);
            track2_AR30.Name       = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR30 = FILLRGN(A30==1, track1_AR30, track2_AR30);
			FRGN1_AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR30 = FILLRGN(A30==0, track1_AR30, track2_AR30);
            FRGN2_AR30.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF(A25==1, band6, band7);
            track1_AR25.Name       = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25==1, band7, band6);
            track2_AR25.Name       = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR25 = FILLRGN(A25==1, track1_AR25, track2_AR25);
			FRGN1_AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR25 = FILLRGN(A25==0, track1_AR25, track2_AR25);
            FRGN2_AR25.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF(A20==1, band7, band8);
            track1_AR20.Name       = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20==1, band8, band7);
            track2_AR20.Name       = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR20 = FILLRGN(A20==1, track1_AR20, track2_AR20);
			FRGN1_AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR20 = FILLRGN(A20==0, track1_AR20, track2_AR20);
            FRGN2_AR20.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF(A15==1, band8, band9);
            track1_AR15.Name       = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15==1, band9, band8);
            track2_AR15.Name       = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR15 = FILLRGN(A15==1, track1_AR15, track2_AR15);
			FRGN1_AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR15 = FILLRGN(A15==0, track1_AR15, track2_AR15);
            FRGN2_AR15.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF(A10==1, band9, band10);
            track1_AR10.Name       = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10==1, band10, band9);
            track2_AR10.Name       = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR10 = FILLRGN(A10==1, track1_AR10, track2_AR10);
			FRGN1_AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR10 = FILLRGN(A10==0, track1_AR10, track2_AR10);
            FRGN2_AR10.SetAttrs("extendLR,Brush#70800000");
            // The shortest window, 8 bars, fills the bottom strip, from band10 (10) down to band11
            // (0).
            FormulaData track1_AR5  = IF(A5==1, band10, band11);
            track1_AR5.Name         = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5  = IF(A5==1, band11, band10);
            track2_AR5.Name         = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FRGN1_AR5   = FILLRGN(A5==1, track1_AR5, track2_AR5);
			FRGN1_AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData FRGN2_AR5   = FILLRGN(A5==0, track1_AR5, track2_AR5);
            FRGN2_AR5.SetAttrs("extendLR,Brush#70800000");

            // Hides the text labels of all twenty track series; the tracks keep their line
            // attributes and stay in the returned package.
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

            // The package holds Total and TotalA first. Then, for each window from 80 bars down to
            // 8, it holds the two tracks followed by the two fills. The levels, TYP and the A
            // flags are used only to build these and are not returned themselves.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, FRGN1_AR50, FRGN2_AR50, track1_AR45, track2_AR45, FRGN1_AR45, FRGN2_AR45, track1_AR40, track2_AR40, FRGN1_AR40, FRGN2_AR40, track1_AR35, track2_AR35, FRGN1_AR35, FRGN2_AR35, track1_AR30, track2_AR30, FRGN1_AR30, FRGN2_AR30, track1_AR25, track2_AR25, FRGN1_AR25, FRGN2_AR25, track1_AR20, track2_AR20, FRGN1_AR20, FRGN2_AR20, track1_AR15, track2_AR15, FRGN1_AR15, FRGN2_AR15, track1_AR10, track2_AR10, FRGN1_AR10, FRGN2_AR10, track1_AR5, track2_AR5, FRGN1_AR5, FRGN2_AR5}, "");
        }

        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Bands";
            }
        }

        /// <summary>
        /// No description text is given, so an empty string is returned.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"";
            }
        }
        #endregion

	}
}
