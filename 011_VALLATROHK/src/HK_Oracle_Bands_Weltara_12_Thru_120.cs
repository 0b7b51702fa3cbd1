/*
 * Builds a chart indicator from price and volume. A per-bar, volume-weighted close change is
 * smoothed by ten EMAs of lengths 12 to 120, and the sign of each EMA becomes a 0/1 flag. The
 * flags are summed into a 0–100 score, which also gets a 3-bar average. Each flag also drives one
 * horizontal strip of a fixed eleven-level ladder, where two swapping track lines and a pair of
 * condition-gated fills show the flag's state. Run builds every formula in dependency order and
 * returns the score, its average, the tracks and the fills as one package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	using FORMULA = JalveVel.Edge.Scripting.FormulaData;
	/// <summary>
	/// Formula class whose whole output comes from Run; the two overridden properties at the end
	/// supply its display name and an empty description.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_12_Thru_120 : FormulaBase
    {

		/// <summary>
		/// Each formula refers to earlier ones by variable, so the order is fixed: ladder constants
		/// first, then the raw series A, the flags, the score, and last the per-flag tracks and
		/// fills.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before H, L, C, V or any function over them is referenced.
            DataProvider = DP;
            
            // The ladder runs from lowest to highest in width equal steps; changing any of these
            // three values moves every band and with it every strip.
            FORMULA width = 11;
            width.Name = "width";
            
            FORMULA lowest = 0;
            lowest.Name = "lowest";
            
            FORMULA highest = 110;
            highest.Name = "highest";
            
            // With highest 110, lowest 0 and width 11 this is 10, so band1 through band11 come out
            // as 100, 90, …, 10, 0 (bandk = 110 − 10·k).
            FORMULA BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            
            // Each band sits one BandWidth below the previous one, so eleven levels bound ten
            // strips, one per flag. These strips share the 0–100 range that Total also uses. The
            // bands are not in the returned package and reach the chart only through the track
            // lines.
            FORMULA band1 = (highest - BandWidth );
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            
            FORMULA band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            
            FORMULA band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            
            FORMULA band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            
            FORMULA band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            
            FORMULA band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            
            FORMULA band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            
            FORMULA band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            
            FORMULA band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FORMULA band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            
            FORMULA band11 =(band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");


            ////////////////////// FORMULA PARAMETERS ////////////////////
            FORMULA A = IF((HHV(H,2)-LLV(L,2))==0, 0, (C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2);
            // A is the one-bar close change divided by the high-low range of the last two bars,
            // times the mean volume of those two bars; a zero range yields 0 instead of a division
            // by zero. Example: closes of 10 then 10.5 with a two-bar high of 11 and low of 9.5
            // give 0.5/1.5 ≈ 0.333, and volumes of 1000 and 3000 give a mean of 2000, so A ≈
            // 666.7.
            A.Name ="A";


            // Each flag is 1 when the EMA of A over its period is zero or above and 0 otherwise,
            // so a zero EMA counts on the positive side. The ten periods are 12 times one through
            // ten: 12, 24, …, 120.
            FORMULA A5 = IF( (EMA(A,12)>=0),1,0);
            A5.Name ="A5";

            FORMULA A10 = IF((EMA(A,24)>=0),1,0);
            A10.Name ="A10";

            // A15 smooths A over 36 bars; every flag reads the same A and differs only in EMA
            // length.
            FORMULA A15 = IF((EMA(A,36) >=0),1,0);
            A15.Name ="A15";

            FORMULA A20 = IF((EMA(A,48) >=0),1,0);     
            A20.Name ="A20";

            FORMULA A25 = IF((EMA(A,60) >=0),1,0);
            A25.Name ="A25";

            FORMULA A30 =IF((EMA(A,72) >=0),1,0);     
            A30.Name ="A30";

            FORMULA A35 = IF((EMA(A,84) >=0),1,0);
            A35.Name ="A35";

            FORMULA A40 = IF((EMA(A,96) >=0),1,0);
            A40.Name ="A40";

            FORMULA A45 = IF((EMA(A,108) >=0),1,0);
            A45.Name ="A45";

            // A50 uses the longest EMA, 120 bars, and drives the top strip of the ladder.
            FORMULA A50 = IF((EMA(A,120)>=0),1,0);
            A50.Name ="A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; for example, seven
            // non-negative EMAs give 70.
            FORMULA Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Moving average of the score over 3 bars; scores of 60, 70 and 80 give 70.
            FORMULA TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //////////////////// FORMULA SIGNALS ////////////////////

            FORMULA track1_AR50 = IF(A50 == 1, band1, band2);
            // The top strip lies between band1 (100) and band2 (90). track1 takes band1 when A50
            // is 1 and band2 when it is 0, and track2 takes the other value. The pair therefore
            // always spans the same strip, and only their order flips with the flag.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // A50 is only ever 0 or 1, so on each bar exactly one of this fill and the next has a
            // true condition. The strip uses this brush when the 120-bar EMA is non-negative and
            // the other brush otherwise.
            FORMULA FILLRGN_50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            // All ten positive-state fills use this same brush string, and all ten negative-state
            // fills share the other, so strips differ only by position.
            FILLRGN_50.SetAttrs("Brush#70008000");

            FORMULA FILLRGN_50N = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FILLRGN_50N.SetAttrs("Brush#70800000");

            // Each following flag, with a shorter EMA, moves one strip down. A45 uses 80–90 and
            // A40 uses 70–80, down to A5 at 0–10, so from top to bottom the strips follow EMA
            // length from 120 down to 12.
            FORMULA track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN_45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FILLRGN_45.SetAttrs("Brush#70008000");

            FORMULA FILLRGN_45N = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FILLRGN_45N.SetAttrs("Brush#70800000");

            FORMULA track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN_40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FILLRGN_40.SetAttrs("Brush#70008000");

            FORMULA FILLRGN_40N = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FILLRGN_40N.SetAttrs("Brush#70800000");

            FORMULA track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN_35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FILLRGN_35.SetAttrs("Brush#70008000");

            FORMULA FILLRGN_35N = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FILLRGN_35N.SetAttrs("Brush#70800000");

            // A30, the 72-bar EMA flag, covers the strip from band6 (50) to band5 (60).
            FORMULA track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FILLRGN30.SetAttrs("Brush#70008000");

            FORMULA FILLRGN30N = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FILLRGN30N.SetAttrs("Brush#70800000");

            FORMULA track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN_25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FILLRGN_25.SetAttrs("Brush#70008000");

            FORMULA FILLRGN_25N = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FILLRGN_25N.SetAttrs("Brush#70800000");

            FORMULA track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FILLRGN20.SetAttrs("Brush#70008000");

            FORMULA FILLRGN20N = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FILLRGN20N.SetAttrs("Brush#70800000");

            FORMULA track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FILLRGN15.SetAttrs("Brush#70008000");

            FORMULA FILLRGN15N = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FILLRGN15N.SetAttrs("Brush#70800000");

            FORMULA track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FILLRGN10.SetAttrs("Brush#70008000");

            FORMULA FILLRGN10N = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FILLRGN10N.SetAttrs("Brush#70800000");

            // A5, the 12-bar EMA flag, covers the bottom strip between band11 (0) and band10 (10).
            FORMULA track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FORMULA track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FORMULA FILLRGN5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FILLRGN5.SetAttrs("Brush#70008000");

            FORMULA FILLRGN5N = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FILLRGN5N.SetAttrs("Brush#70800000");

                       
            // Text display is switched off for all twenty track lines; Total and TotalA get no
            // such call.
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

            // Only the formulas listed here are returned; the bands, A and the flags feed them but
            // are not in the package themselves. The score and its average come first, then for
            // each strip its two tracks followed by its two fills, from the top strip to the
            // bottom. The second argument is an empty string.
            return new FormulaPackage(new FORMULA[] {
                                                Total,
                                                TotalA,
                                                track1_AR50,
                                                track2_AR50, 

                                                FILLRGN_50,
                                                FILLRGN_50N, 
                                              
                                                track1_AR45, 
                                                track2_AR45,

                                                FILLRGN_45,
                                                FILLRGN_45N, 
                                              
                                                track1_AR40,
                                                track2_AR40, 

                                                FILLRGN_40,
                                                FILLRGN_40N, 
                                               
                                                track1_AR35, 
                                                track2_AR35,

                                                FILLRGN_35,
                                                FILLRGN_35N, 
                                              
                                                track1_AR30, 
                                                track2_AR30,

                                                FILLRGN30,
                                                FILLRGN30N, 
                                              
                                                track1_AR25, 
                                                track2_AR25,

                                                FILLRGN_25,
                                                FILLRGN_25N,
                                              
                                                track1_AR20, 
                                                track2_AR20,

                                                FILLRGN20,
                                                FILLRGN20N, 
                                              
                                                track1_AR15, 
                                                track2_AR15,

                                                FILLRGN15,
                                                FILLRGN15N, 
                                               
                                                track1_AR10, 
                                                track2_AR10,

                                                FILLRGN10,
                                                FILLRGN10N, 
                                              
                                                track1_AR5, 
                                                track2_AR5,

                                                FILLRGN5,
                                                FILLRGN5N},"");



        }


        #region "Public Properties"
        /// <summary>
        /// Name the class reports for display; the Description that follows returns an empty
        /// string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
