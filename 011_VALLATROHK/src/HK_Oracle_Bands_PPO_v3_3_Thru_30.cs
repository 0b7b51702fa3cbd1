/*
 * Builds a chart indicator of ten stacked strips, each tied to a percentage price oscillator made
 * from two exponential averages of the close. Each pair's periods are three bars apart, running
 * from 3/6 up to 30/33. Each oscillator is compared with an exponential average of itself to give
 * a 0/1 flag per bar, and the flags are summed and scaled into a 0–100 total that is returned with
 * a short average of it. The same flags decide, bar by bar, which of two lines sits on the upper
 * or lower edge of a fixed 10-unit strip, and two region fills per strip split the bars by flag
 * value. All of it is built inside Run from the provider it receives.
 */
namespace VALLATRO.HK
{
    using System.Xml.Serialization;
    using JalveVel.Edge.Scripting; 

    
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Empty constructor; no series exist until Run is called.
        /// </summary>
        public HK_Oracle_Bands_PPO_v3_3_Thru_30()
        {
        }

        /// <summary>
        /// Run builds every series from DP but returns only those listed at its end; the
        /// oscillators, signal lines, flags and band levels reach the chart only through the
        /// totals, tracks and fills built from them.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before the first CLOSE or EMA call, so every series below is computed after
            // this run's provider is in place.
            this.DataProvider = DP;
            // Each oscillator is the gap between a faster and a slower EMA of the close, as a
            // percentage of the slower one. For example, EMA(3) = 101 and EMA(6) = 100 give (101 −
            // 100) / 100 × 100 = 1.0, and a positive value means the faster average is above the
            // slower.
            FormulaData PPO_5 = ((EMA(CLOSE, 3.0) - EMA(CLOSE, 6.0)) / EMA(CLOSE, 6.0)) * 100;
            PPO_5.Name = "PPO5";
            // Signal line for this oscillator, which the flag below compares against. Signal
            // periods grow with the pairs: 2, 3, then 6 through 27 in steps of three.
            FormulaData MA_5 = EMA(PPO_5, 2);
            MA_5.Name = "M5";
            // Each following oscillator moves both periods up by three, so its fast period equals
            // the previous one's slow period (6 here, 9 in the next), chaining the ten pairs
            // together.
            FormulaData PPO_10 = ((EMA(CLOSE, 6.0) - EMA(CLOSE, 9.0)) / EMA(CLOSE, 9.0)) * 100;
            PPO_10.Name = "PPO10";
            FormulaData MA_10 = EMA(PPO_10, 3);
            MA_10.Name = "M10";
            FormulaData PPO_15 = ((EMA(CLOSE, 9.0) - EMA(CLOSE, 12.0)) / EMA(CLOSE, 12.0)) * 100;
            PPO_15.Name = "PPO15";
            FormulaData MA_15 = EMA(PPO_15, 6);
            MA_15.Name = "M15";
            
            FormulaData PPO_20 = ((EMA(CLOSE, 12.0) - EMA(CLOSE, 15.0)) / EMA(CLOSE, 15.0)) * 100;
            
            PPO_20.Name = "PPO20";
            FormulaData MA_20 = EMA(PPO_20, 9);
            MA_20.Name = "M20";
            FormulaData PPO_25 = ((EMA(CLOSE, 15.0) - EMA(CLOSE, 18.0)) / EMA(CLOSE, 18.0)) * 100;
            PPO_25.Name = "PPO25";
            FormulaData MA_25 = EMA(PPO_25, 12);
            MA_25.Name = "M25";
            FormulaData PPO_30 = ((EMA(CLOSE, 18.0) - EMA(CLOSE, 21.0)) / EMA(CLOSE, 21.0)) * 100;
            PPO_30.Name = "PPO30";
            FormulaData MA_30 = EMA(PPO_30, 15);
            MA_30.Name = "M30";
            
            FormulaData PPO_35 = ((EMA(CLOSE, 21.0) - EMA(CLOSE, 24.0)) / EMA(CLOSE, 24.0)) * 100;
            PPO_35.Name = "PPO35";
            FormulaData MA_35 = EMA(PPO_35, 18);
            MA_35.Name = "M35";
            
            FormulaData PPO_40 = ((EMA(CLOSE, 24.0) - EMA(CLOSE, 27.0)) / EMA(CLOSE, 27.0)) * 100;
            PPO_40.Name = "PPO40";
            FormulaData MA_40 = EMA(PPO_40, 21);
            MA_40.Name = "M40";
            
            FormulaData PPO_45 = ((EMA(CLOSE, 27.0) - EMA(CLOSE, 30.0)) / EMA(CLOSE, 30.0)) * 100;
            PPO_45.Name = "PPO45";
            FormulaData MA_45 = EMA(PPO_45, 24);
            MA_45.Name = "M45";

            // The last pair, 30 and 33, uses the longest averages in the set, so this oscillator
            // and its 27-bar signal respond slowest to price changes.
            FormulaData PPO_50 = ((EMA(CLOSE, 30.0) - EMA(CLOSE, 33.0)) / EMA(CLOSE, 33.0)) * 100;
            PPO_50.Name = "PPO50";
            FormulaData MA_50 = EMA(PPO_50, 27);
            MA_50.Name = "M50";

            // Fixed scale for the strips, from 0 to 110 split by 11, so BandWidth is (110 − 0) /
            // 11 = 10. Changing any of these three values moves every band and therefore every
            // strip.
            FormulaData Width = 11.0;
            Width.Name = "width";
            FormulaData band0 =  0.0;
            band0.Name = "lowest";
            FormulaData band11 = 110.0;
            band11.Name = "highest";
            FormulaData BandWidth = (band11 - band0) / Width;
            BandWidth.Name = "BandWidth";
            // Bands step down from the top: band1 = 110 − 10 = 100, band2 = 90, and so on down to
            // band10 = 10 and band11a = 0. The ten strips therefore cover 0 to 100, the same range
            // Total can take, so the Total line sits on the same scale as the strips.
            FormulaData band1 = (band11) - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1) - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = (band2) - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3) - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = (band4) - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = (band5) - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = (band6) - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = (band7) - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = (band8) - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9) - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // The variable band11 already holds the top value of 110, so the lowest level, 0, is
            // stored in band11a but carries the display name band11.
            FormulaData band11a = (band10) - BandWidth;
            band11a.Name = "band11";
            band11a.SetAttrs("Width2,ColorBlack");
            // The flag is 1 on bars where the oscillator is at or above its signal line, equality
            // included, and 0 otherwise. The track and fill conditions below test for exactly
            // these two values.
            FormulaData A5 = 
            IF(PPO_5 >= MA_5,1.0,0);
            A5.Name = "A5";
            FormulaData A10 = 
            IF(PPO_10 >= MA_10,1.0,0);
            A10.Name = "A10";
            FormulaData A15 = 
            IF(PPO_15 >= MA_15,1.0,0);
            A15.Name = "A15";
            FormulaData A20 = 
            IF(PPO_20 >= MA_20,1.0,0);
            A20.Name = "A20";
            FormulaData A25 = 
            IF(PPO_25 >= MA_25,1.0,0);
            A25.Name = "A25";
            FormulaData A30 = 
            IF(PPO_30 >= MA_30,1.0,0);
            A30.Name = "A30";
            FormulaData A35 = 
            IF(PPO_35 >= MA_35,1.0,0);
            A35.Name = "A35";
            FormulaData A40 = 
            IF(PPO_40 >= MA_40,1.0,0);
            A40.Name = "A40";
            FormulaData A45 = 
            IF(PPO_45 >= MA_45,1.0,0);
            A45.Name = "A45";
            FormulaData A50 = 
            IF(PPO_50 >= MA_50,1.0,0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // oscillators at or above their signals give 70, which equals band4.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + 
            A30 + A35 + A40 + A45 + A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, given a different colour attribute from the raw
            // score.
            FormulaData TotalA = MA(Total,3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // track 1 to 2 only ---------------
            FormulaData track1_AR50 = 
            IF(A50 == 1,band1,band2);
            // The top strip lies between band1 (100) and band2 (90) and belongs to A50, the flag
            // of the longest pair; strips then move down one band per oscillator until A5 at the
            // bottom. track1 takes the upper band when the flag is 1 and the lower band when it is
            // 0, and track2 does the opposite, so the two lines trade places whenever the flag
            // changes.
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = 
            IF(A50 == 1,band2,band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // FILLRGN takes its condition first. This region uses A50 == 1 and the next uses A50
            // == 0, each with its own brush; because the flag is always 0 or 1, the two conditions
            // never hold on the same bar.
            FormulaData AR50Over = 
            FILLRGN(A50 == 1,track1_AR50,track2_AR50);
            AR50Over.SetAttrs("Brush#70008000");
            FormulaData AR50Under = 
            FILLRGN(A50 == 0,track1_AR50,track2_AR50);
            AR50Under.SetAttrs("Brush#70800000");
            // track 2 to 3 -----------------------
                FormulaData track1_AR45 = 
            IF(A45 == 1,band2,band3);
            // Same pattern one band lower, from 90 to 80, for A45, and each later block repeats it
            // with the next pair of bands and the next shorter oscillator. Adding a strip needs
            // both tracks, both fills, both hidden labels and four entries in the returned
            // package.
            track1_AR45.Name = "track1_AR45";
                track1_AR45.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR45 = 
            IF(A45 == 1,band3,band2);
            track2_AR45.Name = "track2_AR45";
                track2_AR45.SetAttrs("width2,ColorBlack");
                FormulaData AR45Over = 
            FILLRGN(A45 == 1,track1_AR45,track2_AR45);
                AR45Over.SetAttrs("Brush#70008000");
                FormulaData AR45Under =
            FILLRGN(A45 == 0,track1_AR45,track2_AR45);
                AR45Under.SetAttrs("Brush#70800000");
            
      // track 3 to 4 -----------------------
                FormulaData track1_AR40 = 
            IF(A40 == 1,band3,band4);
                track1_AR40.Name = "track1_AR40";
                track1_AR40.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR40 = 
            IF(A40 == 1,band4,band3);
                track2_AR40.Name = "track2_AR40";
                track2_AR40.SetAttrs("width2,ColorBlack");
                FormulaData AR40Over = 
            FILLRGN(A40 == 1,track1_AR40,track2_AR40);
                AR40Over.SetAttrs("Brush#70008000");
                FormulaData AR40Under =
            FILLRGN(A40 == 0,track1_AR40,track2_AR40);
                AR40Under.SetAttrs("Brush#70800000");

      // track 4 to 5 -----------------------
                FormulaData track1_AR35 = 
            IF(A35 == 1,band4,band5);
                track1_AR35.Name = "track1_AR35";
                track1_AR35.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR35 = 
            IF(A35 == 1,band5,band4);
                track2_AR35.Name = "track2_AR35";
                track2_AR35.SetAttrs("width2,ColorBlack");
                FormulaData AR35Over = 
            FILLRGN(A35 == 1,track1_AR35,track2_AR35);
                AR35Over.SetAttrs("Brush#70008000");
                FormulaData AR35Under =
            FILLRGN(A35 == 0,track1_AR35,track2_AR35);
                AR35Under.SetAttrs("Brush#70800000");
     // track 5 to 6 -----------------------
                FormulaData track1_AR30 = 
            IF(A30 == 1,band5,band6);
                track1_AR30.Name = "track1_AR30";
                track1_AR30.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR30 = 
            IF(A30 == 1,band6,band5);
                track2_AR30.Name = "track2_AR30";
                track2_AR30.SetAttrs("width2,ColorBlack");
                FormulaData AR30Over = 
            FILLRGN(A30 == 1,track1_AR30,track2_AR30);
                AR30Over.SetAttrs("Brush#70008000");
                FormulaData AR30Under =
            FILLRGN(A30 == 0,track1_AR30,track2_AR30);
                AR30Under.SetAttrs("Brush#70800000");
      // track 6 to 7 -----------------------
                FormulaData track1_AR25 = 
            IF(A25 == 1,band6,band7);
                track1_AR25.Name = "track1_AR25";
                track1_AR25.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR25 = 
            IF(A25 == 1,band7,band6);
                track2_AR25.Name = "track2_AR25";
                track2_AR25.SetAttrs("width2,ColorBlack");
                FormulaData AR25Over = 
            FILLRGN(A25 == 1,track1_AR25,track2_AR25);
                AR25Over.SetAttrs("Brush#70008000");
                FormulaData AR25Under =
            FILLRGN(A25 == 0,track1_AR25,track2_AR25);
                AR25Under.SetAttrs("Brush#70800000");
     // track 7 to 8 -----------------------
                FormulaData track1_AR20 = 
            IF(A20 == 1,band7,band8);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR20 = 
            IF(A20 == 1,band8,band7);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack");
                FormulaData AR20Over = 
            FILLRGN(A20 == 1,track1_AR20,track2_AR20);
                AR20Over.SetAttrs("Brush#70008000");
                FormulaData AR20Under =
            FILLRGN(A20 == 0,track1_AR20,track2_AR20);
                AR20Under.SetAttrs("Brush#70800000");
     // track 8 to 9 -----------------------
                FormulaData track1_AR15 = 
            IF(A15 == 1,band8,band9);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR15 = 
            IF(A15 == 1,band9,band8);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");
                FormulaData AR15Over = 
            FILLRGN(A15 == 1,track1_AR15,track2_AR15);
                AR15Over.SetAttrs("Brush#70008000");
                FormulaData AR15Under =
            FILLRGN(A15 == 0,track1_AR15,track2_AR15);
                AR15Under.SetAttrs("Brush#70800000");
     // track 9 to 10 -----------------------
                FormulaData track1_AR10 = 
            IF(A10 == 1,band9,band10);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR10 = 
            IF(A10 == 1,band10,band9);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack");
                FormulaData AR10Over = 
            FILLRGN(A10 == 1,track1_AR10,track2_AR10);
                AR10Over.SetAttrs("Brush#70008000");
                FormulaData AR10Under =
            FILLRGN(A10 == 0,track1_AR10,track2_AR10);
                AR10Under.SetAttrs("Brush#70800000");
            // track 10 to 11 -----------------------
                FormulaData track1_AR5 = 
            IF(A5 == 1,band10,band11a);
                // The bottom strip runs from band10 (10) to band11a (0) and follows A5, the flag
                // of the shortest pair.
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR5 = 
            IF(A5 == 1,band11a,band10);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack");
                FormulaData AR5Over = 
            FILLRGN(A5 == 1,track1_AR5,track2_AR5);
                AR5Over.SetAttrs("Brush#70008000");
                FormulaData AR5Under =
            FILLRGN(A5 == 0,track1_AR5,track2_AR5);
                AR5Under.SetAttrs("Brush#70800000");
                // Turns off the value text for all twenty track lines, whose values are only band
                // levels. Total, TotalA and the fill regions are not changed here.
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



            // Lists what Run returns: the two totals first, then each strip's two tracks and two
            // fills, from the top strip (A50) down to the bottom one (A5). The second argument is
            // an empty string.
            return new FormulaPackage(new FormulaData[] { Total,TotalA,track1_AR50,track2_AR50,
                AR50Over,AR50Under,track1_AR45,track2_AR45,AR45Over,AR45Under,
                track1_AR40,track2_AR40,AR40Over,AR40Under,
                track1_AR35,track2_AR35,AR35Over,AR35Under,
                track1_AR30,track2_AR30,AR30Over,AR30Under,
                track1_AR25,track2_AR25,AR25Over,AR25Under,
                track1_AR20,track2_AR20,AR20Over,AR20Under,
                track1_AR15,track2_AR15,AR15Over,AR15Under,
                track1_AR10,track2_AR10,AR10Over,AR10Under,
                track1_AR5,track2_AR5,AR5Over,AR5Under
             }, "");
        }

        /// <summary>
        /// Name given for the formula; the description below is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
