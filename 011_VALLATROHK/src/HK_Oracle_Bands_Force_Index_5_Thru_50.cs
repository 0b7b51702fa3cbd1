/*
 * Builds a per-bar series from volume times the change in close since the previous bar, then
 * smooths it with ten EMAs of lengths 5 to 50 in steps of 5. Each EMA becomes a 1/0 flag for being
 * non-negative. The flags are summed and scaled into a 0–100 total, which also gets a 3-bar
 * average. Eleven fixed levels from 100 down to 0 give each EMA length its own horizontal row,
 * filled with one brush when its flag is 1 and another when it is 0. Run does all the work in one
 * pass and returns every plotted series in a single package.
 */
namespace VALLATRO.HK
{
    using System.ComponentModel;
    using System.Drawing;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    
    
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_5_Thru_50 : FormulaBase
    {
        
        public HK_Oracle_Bands_Force_Index_5_Thru_50()
        {
        }
        
        /// <summary>
        /// The single entry point takes the data provider and returns the finished package. The
        /// flags, bands, tracks and fills below are all derived from the raw series built at the
        /// top.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before V and C are read on this same line. Example: volume
            // 1000 with the close moving from 10.0 to 10.5 gives a raw value of 500.
            this.DataProvider = DP;FormulaData raw = V*(C - REF(C, 1));
            raw.Name = "RAW";
            // The test is >= 0, so an EMA of exactly zero counts as 1. Example: EMA values of 3, 0
            // and -2 give flags 1, 1 and 0.
            FormulaData a5 = IF(EMA(raw, 5)>=0, 1, 0);
            a5.Name = "A5";
            FormulaData a10 = IF(EMA(raw, 10)>=0, 1, 0);
            a10.Name = "A10";
            FormulaData a15 = IF(EMA(raw, 15)>=0, 1, 0);
            a15.Name = "A15";
            FormulaData a20 = IF(EMA(raw, 20)>=0, 1, 0);
            a20.Name = "A20";
            FormulaData a25 = IF(EMA(raw, 25)>=0, 1, 0);
            a25.Name = "A25";
            FormulaData a30 = IF(EMA(raw, 30)>=0, 1, 0);
            a30.Name = "A30";
            FormulaData a35 = IF(EMA(raw, 35)>=0, 1, 0);
            a35.Name = "A35";
            FormulaData a40 = IF(EMA(raw, 40)>=0, 1, 0);
            a40.Name = "A40";
            FormulaData a45 = IF(EMA(raw, 45)>=0, 1, 0);
            a45.Name = "A45";
            FormulaData a50 = IF(EMA(raw, 50)>=0, 1, 0);
            a50.Name = "A50";
            // Each of the ten flags is worth 10, so the total runs from 0 to 100 in steps of 10.
            // Example: seven non-negative EMAs give 7*10 = 70.
            FormulaData total = (a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // Averages the last three totals. Example: totals of 70, 80 and 90 give 80, so this
            // line can fall between the multiples of 10.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");
            // Eleven divisions are needed because ten rows sit between eleven band levels.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            // Set one step above the top total of 100, so the first band below it lands on 100.
            FormulaData highest = 110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, the constant gap between adjacent bands.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";
            // Each band is one bandWidth below the one above it: band1 = 100, band2 = 90, and so
            // on down to band11 = 0. Changing highest, lowest or width moves every row together.
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // With the defaults this is 110 - 11*10 = 0, which equals lowest, so the rows exactly
            // cover 0 to 100.
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Length 50 gets the top row, between band1 and band2 (100 and 90). When a50 is 1,
            // track1 is the upper band and track2 the lower one. When a50 is 0 they swap, so the
            // pair always spans the same strip and only their order changes.
            FormulaData track1_AR50 = IF(a50==1,band1,band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(a50==1,band2,band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use opposite conditions on the same flag, which can only be 0 or 1. So
            // on every bar exactly one brush colours the row, and both fills share the same two
            // tracks as edges.
            FormulaData A50uptrend = FILLRGN(a50==1, track1_AR50, track2_AR50);
            A50uptrend.SetAttrs("Brush#70008000");
            FormulaData A50downtrend = FILLRGN(a50==0, track1_AR50, track2_AR50);
            A50downtrend.SetAttrs("Brush#70800000");
            // Each shorter EMA length moves one row down. Length 45 uses band2/band3 (90 to 80),
            // and length L uses the levels numbered 11 - L/5 and 12 - L/5. Example: L = 20 gives
            // band7 and band8, which are 40 and 30.
            FormulaData track1_AR45 = IF(a45==1,band2,band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(a45==1,band3,band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData A45uptrend = FILLRGN(a45==1, track1_AR45, track2_AR45);
            A45uptrend.SetAttrs("Brush#70008000");
            FormulaData A45downtrend = FILLRGN(a45==0, track1_AR45, track2_AR45);
            A45downtrend.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(a40==1,band3,band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(a40==1,band4,band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData A40uptrend = FILLRGN(a40==1, track1_AR40, track2_AR40);
            A40uptrend.SetAttrs("Brush#70008000");
            FormulaData A40downtrend = FILLRGN(a40==0, track1_AR40, track2_AR40);
            A40downtrend.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(a35==1,band4,band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(a35==1,band5,band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData A35uptrend = FILLRGN(a35==1, track1_AR35, track2_AR35);
            A35uptrend.SetAttrs("Brush#70008000");
            FormulaData A35downtrend = FILLRGN(a35==0, track1_AR35, track2_AR35);
            A35downtrend.SetAttrs("Brush#70800000");
            // Length 30 sits in the middle of the stack, between 60 and 50.
            FormulaData track1_AR30 = IF(a30==1,band5,band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(a30==1,band6,band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData A30uptrend = FILLRGN(a30==1, track1_AR30, track2_AR30);
            A30uptrend.SetAttrs("Brush#70008000");
            FormulaData A30downtrend = FILLRGN(a30==0, track1_AR30, track2_AR30);
            A30downtrend.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(a25==1,band6,band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(a25==1,band7,band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData A25uptrend = FILLRGN(a25==1, track1_AR25, track2_AR25);
            A25uptrend.SetAttrs("Brush#70008000");
            FormulaData A25downtrend = FILLRGN(a25==0, track1_AR25, track2_AR25);
            A25downtrend.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(a20==1,band7,band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(a20==1,band8,band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData A20uptrend = FILLRGN(a20==1, track1_AR20, track2_AR20);
            A20uptrend.SetAttrs("Brush#70008000");
            FormulaData A20downtrend = FILLRGN(a20==0, track1_AR20, track2_AR20);
            A20downtrend.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(a15==1,band8,band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(a15==1,band9,band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData A15uptrend = FILLRGN(a15==1, track1_AR15, track2_AR15);
            A15uptrend.SetAttrs("Brush#70008000");
            FormulaData A15downtrend = FILLRGN(a15==0, track1_AR15, track2_AR15);
            A15downtrend.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(a10==1,band9,band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(a10==1,band10,band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData A10uptrend = FILLRGN(a10==1, track1_AR10, track2_AR10);
            A10uptrend.SetAttrs("Brush#70008000");
            FormulaData A10downtrend = FILLRGN(a10==0, track1_AR10, track2_AR10);
            A10downtrend.SetAttrs("Brush#70800000");
            // The shortest EMA gets the bottom row, between band10 and band11 (10 and 0).
            FormulaData track1_AR5 = IF(a5==1,band10,band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(a5==1,band11,band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData A5uptrend = FILLRGN(a5==1, track1_AR5, track2_AR5);
            A5uptrend.SetAttrs("Brush#70008000");
            FormulaData A5downtrend = FILLRGN(a5==0, track1_AR5, track2_AR5);
            A5downtrend.SetAttrs("Brush#70800000");
            // Turns off text display for all twenty track series. The total, totalA and fill
            // series are not passed here.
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
            // The order is total and totalA first, then one group of four for each length from 50
            // down to 5: track1, track2, the fill for flag 1 and the fill for flag 0. The raw,
            // flag and band series are not included, so they are only used as inputs here.
            return new FormulaPackage(new FormulaData[] {
                        total,
                        totalA,
                        track1_AR50,
                        track2_AR50,
                        A50uptrend,
                        A50downtrend,
                        track1_AR45,
                        track2_AR45,
                        A45uptrend,
                        A45downtrend,
                        track1_AR40,
                        track2_AR40,
                        A40uptrend,
                        A40downtrend,
                        track1_AR35,
                        track2_AR35,
                        A35uptrend,
                        A35downtrend,
                        track1_AR30,
                        track2_AR30,
                        A30uptrend,
                        A30downtrend,
                        track1_AR25,
                        track2_AR25,
                        A25uptrend,
                        A25downtrend,
                        track1_AR20,
                        track2_AR20,
                        A20uptrend,
                        A20downtrend,
                        track1_AR15,
                        track2_AR15,
                        A15uptrend,
                        A15downtrend,
                        track1_AR10,
                        track2_AR10,
                        A10uptrend,
                        A10downtrend,
                        track1_AR5,
                        track2_AR5,
                        A5uptrend,
                        A5downtrend}, "");
        }
        
        /// <summary>
        /// The display name returned for this formula is the fixed text "Bands".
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
                return "";
            }
        }
    }
}
