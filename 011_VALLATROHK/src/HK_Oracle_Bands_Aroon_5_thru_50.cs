/*
 * Draws a chart panel that turns Aroon readings at ten periods, 5 through 50 in steps of 5, into
 * on/off flags and shows them two ways. Each flag is 1 when that period's Aroon UP is at or above
 * its DOWN, else 0. The flags are summed and scaled into a 0 to 100 Total line, with a 3-bar
 * average beside it. The same flags also drive ten stacked strips, each 10 units tall, between
 * fixed levels 100 and 0, with the longest period on top. Each strip is filled with one of two
 * brushes depending on its flag, and everything is built inside Run and handed back as one
 * FormulaPackage.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;
    
    
    /// <summary>
    /// Listed under the HK category. The class holds no fields, so each call to Run rebuilds every
    /// series from the provider passed in.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_5_thru_50 : FormulaBase {
        
        /// <summary>
        /// Nothing to set up, since all state lives in locals of Run.
        /// </summary>
        public HK_Oracle_Bands_Aroon_5_thru_50() {
        }
        
        /// <summary>
        /// The provider is stored on the base class before anything else is computed, and every
        /// later series is derived through inherited helpers. The order of steps matters:
        /// constants, then bands, then flags, then sums and strips, because each strip needs both
        /// its flag and its two bands.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            base.DataProvider = DP;
            // With width 11 and a range of 0 to 110, BandWidth is (110 - 0) / 11 = 10, so each
            // band below steps down by 10.
            FormulaData width = 11.0;
            width.Name = "width";
            FormulaData lowest = 0.0;
            lowest.Name = "lowest";
            FormulaData highest = 110.0;
            highest.Name = "highest";
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // band1 is 110 - 10 = 100, and each following band subtracts another 10. So band2 is
            // 90 and band11 ends at 0, giving eleven levels that bound ten strips.
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // A5 is 1 when Aroon(5) UP minus DOWN is zero or positive, so a tie counts as up. For
            // example, UP 80 and DOWN 80 gives 1, while UP 40 and DOWN 60 gives 0. The nine lines
            // after repeat this for periods 10 to 50, each fetched by name through FML.
            FormulaData A5 = IF(((this.FML("Aroon(5)[UP]") - this.FML("Aroon(5)[DOWN]")) >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(((this.FML("Aroon(10)[UP]") - this.FML("Aroon(10)[DOWN]")) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((this.FML("Aroon(15)[UP]") - this.FML("Aroon(15)[DOWN]")) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((this.FML("Aroon(20)[UP]") - this.FML("Aroon(20)[DOWN]")) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((this.FML("Aroon(25)[UP]") - this.FML("Aroon(25)[DOWN]")) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((this.FML("Aroon(30)[UP]") - this.FML("Aroon(30)[DOWN]")) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((this.FML("Aroon(35)[UP]") - this.FML("Aroon(35)[DOWN]")) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((this.FML("Aroon(40)[UP]") - this.FML("Aroon(40)[DOWN]")) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((this.FML("Aroon(45)[UP]") - this.FML("Aroon(45)[DOWN]")) >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(((this.FML("Aroon(50)[UP]") - this.FML("Aroon(50)[DOWN]")) >= 0), 1, 0);
            A50.Name = "A50";
            // Sums the ten 0/1 flags and multiplies by 10, so Total runs from 0 to 100. Seven up
            // flags give 70, all ten give 100, none gives 0.
            FormulaData Total = (((((((((((A5 + A10) 
                            + A15) 
                            + A20) 
                            + A25) 
                            + A30) 
                            + A35) 
                            + A40) 
                            + A45) 
                            + A50) * 10));
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // TotalA smooths Total with MA over 3 bars. For example, Totals of 60, 70 and 80
            // average to 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // AR50 is a flat level at 50. On the shared 0 to 100 scale it marks half the flags up
            // on Total, and it lines up with band6, the edge between the period 30 and period 25
            // strips.
            FormulaData AR50 = 50.0;
            AR50.SetAttrs(" Color#FF000000,Width2,Label50");
            // The period 50 strip sits between band1 (100) and band2 (90). When A50 is 1, track1
            // is the top edge and track2 the bottom; when it is 0 they swap. Either way the pair
            // bounds the same strip, and only which series is upper changes.
            FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the strip on opposite conditions: AR50Up paints it where A50 is 1,
            // and AR50Down where A50 is 0, each with its own brush. Since A50 is always 1 or 0,
            // exactly one fill applies on any bar.
            FormulaData AR50Up = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            AR50Up.SetAttrs("Brush#70008000");
            FormulaData AR50Down = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            AR50Down.SetAttrs("Brush#70800000");
            // Each later block repeats the period 50 pattern one band lower. Period 45 uses band2
            // and band3 (90 to 80), period 40 uses band3 and band4 (80 to 70), and so on down.
            // Changing BandWidth or highest moves all strips together.
            FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45Up = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            AR45Up.SetAttrs("Brush#70008000");
            FormulaData AR45Down = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            AR45Down.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40Up = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            AR40Up.SetAttrs("Brush#70008000");
            FormulaData AR40Down = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            AR40Down.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35Up = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            AR35Up.SetAttrs("Brush#70008000");
            FormulaData AR35Down = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            AR35Down.SetAttrs("Brush#70800000");
            // Period 30 spans band5 (60) to band6 (50), so its lower edge is the same level as the
            // AR50 line.
            FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30Up = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            AR30Up.SetAttrs("Brush#70008000");
            FormulaData AR30Down = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            AR30Down.SetAttrs("Brush#70800000");
            // Period 25 spans band6 (50) to band7 (40), sitting just below the AR50 line.
            FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25Up = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            AR25Up.SetAttrs("Brush#70008000");
            FormulaData AR25Down = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            AR25Down.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20Up = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            AR20Up.SetAttrs("Brush#70008000");
            FormulaData AR20Down = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            AR20Down.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15Up = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            AR15Up.SetAttrs("Brush#70008000");
            FormulaData AR15Down = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            AR15Down.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10Up = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            AR10Up.SetAttrs("Brush#70008000");
            FormulaData AR10Down = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            AR10Down.SetAttrs("Brush#70800000");
            // Period 5 takes the bottom strip, from band10 at 10 down to band11 at 0, so the
            // shortest period is drawn lowest.
            FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5Up = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            AR5Up.SetAttrs("Brush#70008000");
            FormulaData AR5Down = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            AR5Down.SetAttrs("Brush#70800000");
            // Turns off text visibility for all twenty track series, one call for each track1 and
            // track2 of every period. The fills, the Total lines and the 50 level are not touched
            // here.
            this.SETTEXTVISIBLE(track1_AR5, false);
            this.SETTEXTVISIBLE(track2_AR5, false);
            this.SETTEXTVISIBLE(track1_AR10, false);
            this.SETTEXTVISIBLE(track2_AR10, false);
            this.SETTEXTVISIBLE(track1_AR15, false);
            this.SETTEXTVISIBLE(track2_AR15, false);
            this.SETTEXTVISIBLE(track1_AR20, false);
            this.SETTEXTVISIBLE(track2_AR20, false);
            this.SETTEXTVISIBLE(track1_AR25, false);
            this.SETTEXTVISIBLE(track2_AR25, false);
            this.SETTEXTVISIBLE(track1_AR30, false);
            this.SETTEXTVISIBLE(track2_AR30, false);
            this.SETTEXTVISIBLE(track1_AR35, false);
            this.SETTEXTVISIBLE(track2_AR35, false);
            this.SETTEXTVISIBLE(track1_AR40, false);
            this.SETTEXTVISIBLE(track2_AR40, false);
            this.SETTEXTVISIBLE(track1_AR45, false);
            this.SETTEXTVISIBLE(track2_AR45, false);
            this.SETTEXTVISIBLE(track1_AR50, false);
            this.SETTEXTVISIBLE(track2_AR50, false);
            // Output order is Total, TotalA and the 50 level first, then four series per period
            // from 50 down to 5: track1, track2, the Up fill and the Down fill. The bands and the
            // A flags are not in the list; they reach the chart only through the tracks, fills and
            // Total built from them.
            return new FormulaPackage(new FormulaData[] {
                        Total,
                        TotalA,
                        AR50,
                        track1_AR50,
                        track2_AR50,
                        AR50Up,
                        AR50Down,
                        track1_AR45,
                        track2_AR45,
                        AR45Up,
                        AR45Down,
                        track1_AR40,
                        track2_AR40,
                        AR40Up,
                        AR40Down,
                        track1_AR35,
                        track2_AR35,
                        AR35Up,
                        AR35Down,
                        track1_AR30,
                        track2_AR30,
                        AR30Up,
                        AR30Down,
                        track1_AR25,
                        track2_AR25,
                        AR25Up,
                        AR25Down,
                        track1_AR20,
                        track2_AR20,
                        AR20Up,
                        AR20Down,
                        track1_AR15,
                        track2_AR15,
                        AR15Up,
                        AR15Down,
                        track1_AR10,
                        track2_AR10,
                        AR10Up,
                        AR10Down,
                        track1_AR5,
                        track2_AR5,
                        AR5Up,
                        AR5Down}, "");
        }
        
        /// <summary>
        /// Short display name, returned as a fixed string.
        /// </summary>
        public override string LongName {
            get {
                return "Bands";
            }
        }
        
        /// <summary>
        /// No description text; returns an empty string.
        /// </summary>
        public override string Description {
            get {
                return "";
            }
        }
    }
}
