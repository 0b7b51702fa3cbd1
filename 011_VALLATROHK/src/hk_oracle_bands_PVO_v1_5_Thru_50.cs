/*
 * Measures how volume is moving over ten lookbacks and draws the result as a count line above a
 * stack of colored strips. Each of the ten oscillators takes two exponential averages of volume V
 * whose periods are five bars apart and compares them. Each one's sign becomes a 0/1 flag. The
 * flags are summed into Total, scaled by 10, and smoothed into TotalA. Each flag also picks the
 * fill of one 10-unit strip between fixed levels 0 and 100, longer lookbacks sitting higher. Run
 * assigns DataProvider before any series is built, and every series in the returned package is
 * rebuilt on each call.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    
    /// <summary>
    /// OracleBands_PVO_v1_5_Thru_50 - Rating Script
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PVO_v1_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Holds no setup and no fields of its own beyond what FormulaBase provides, so each call
        /// to Run starts from the provider it is given.
        /// </summary>
        public HK_Oracle_Bands_PVO_v1_5_Thru_50()
        {
        }
        
        /// <summary>
        /// Builds every series from scratch on each call and returns them in one FormulaPackage, so
        /// nothing computed here is kept between runs.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // Gives the gap between the 5-bar and 10-bar EMA of volume as a percentage of the
            // shorter one. For example, EMA(V,5)=1200 and EMA(V,10)=1000 give (200/1200)*100 ≈
            // 16.7. The result is positive when recent volume runs above the longer average and
            // negative when it runs below.
            FormulaData PVO5 = ((EMA(V, 5) - EMA(V, 10)) / EMA(V, 5)) * 100;
            PVO5.Name = "PVO5";
            // Each later oscillator shifts both periods up by five and keeps the shorter one as
            // the divisor, ending with 50 against 55 in PVO50.
            FormulaData PVO10 = ((EMA(V, 10) - EMA(V, 15)) / EMA(V, 10)) * 100;
            PVO10.Name = "PVO10";
            FormulaData PVO15 = ((EMA(V, 15) - EMA(V, 20)) / EMA(V, 15)) * 100;
            PVO15.Name = "PVO15";
            FormulaData PVO20 = ((EMA(V, 20) - EMA(V, 25)) / EMA(V, 20)) * 100;
            PVO20.Name = "PVO20";
            FormulaData PVO25 = ((EMA(V, 25) - EMA(V, 30)) / EMA(V, 25)) * 100;
            PVO25.Name = "PVO25";
            FormulaData PVO30 = ((EMA(V, 30) - EMA(V, 35)) / EMA(V, 30)) * 100;
            PVO30.Name = "PVO30";
            FormulaData PVO35 = ((EMA(V, 35) - EMA(V, 40)) / EMA(V, 35)) * 100;
            PVO35.Name = "PVO35";
            FormulaData PVO40 = ((EMA(V, 40) - EMA(V, 45)) / EMA(V, 40)) * 100;
            PVO40.Name = "PVO40";
            FormulaData PVO45 = ((EMA(V, 45) - EMA(V, 50)) / EMA(V, 45)) * 100;
            PVO45.Name = "PVO45";
            FormulaData PVO50 = ((EMA(V, 50) - EMA(V, 55)) / EMA(V, 50)) * 100;
            PVO50.Name = "PVO50";
            // These three constants fix the vertical layout. (110 - 0) / 11 gives a BandWidth of
            // 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band steps 10 below the previous one, so band1 = 100, band2 = 90, and so on
            // down to band11 = 0. That makes eleven levels bounding ten strips. The bands are not
            // returned themselves; they reach the chart only through the track series chosen
            // below.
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
            // Flags 1 only when the oscillator is strictly negative. A value of exactly zero
            // counts as 0, the same as a positive one.
            FormulaData A5 = IF((PVO5 >= 0), 0, 1);
            A5.Name = "A5";
            FormulaData A10 = IF((PVO10 >= 0), 0, 1);
            A10.Name = "A10";
            FormulaData A15 = IF((PVO15 >= 0), 0, 1);
            A15.Name = "A15";
            FormulaData A20 = IF((PVO20 >= 0), 0, 1);
            A20.Name = "A20";
            FormulaData A25 = IF((PVO25 >= 0), 0, 1);
            A25.Name = "A25";
            FormulaData A30 = IF((PVO30 >= 0), 0, 1);
            A30.Name = "A30";
            FormulaData A35 = IF((PVO35 >= 0), 0, 1);
            A35.Name = "A35";
            FormulaData A40 = IF((PVO40 >= 0), 0, 1);
            A40.Name = "A40";
            FormulaData A45 = IF((PVO45 >= 0), 0, 1);
            A45.Name = "A45";
            FormulaData A50 = IF((PVO50 >= 0), 0, 1);
            A50.Name = "A50";
            // Counts the negative oscillators and multiplies by 10, so Total runs from 0 to 100 in
            // steps of 10. With three negative flags it is 30. This matches the 0–100 span of the
            // band levels, so the line lies over the strips on the same scale.
            FormulaData Total = (((((((((A5 + A10) 
                        + A15) 
                        + A20) 
                        + A25) 
                        + A30) 
                        + A35) 
                        + A40) 
                        + A45) 
                        + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of Total. For example, 30, 40 and 50 on consecutive bars give
            // 40.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The two tracks always bound the same 90–100 strip between band1 and band2, and only
            // their order depends on the flag. When A50 is 1, track1 is the upper level and track2
            // the lower; when it is 0 they swap.
            FormulaData track1_AR50 = IF((A50 == 1), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == 1), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The conditions A50 == 1 and A50 == 0 are complementary because A50 is only ever 0 or
            // 1. On each bar exactly one of these two regions fills the strip, with one of two
            // brush settings.
            FormulaData rgn1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            rgn1.SetAttrs("Brush#70008000");
            FormulaData rgn2 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            rgn2.SetAttrs("Brush#70800000");
            // This is the same construction one strip lower, for PVO45 between band2 and band3
            // (80–90). Each later block moves down one more band, so the 5-bar oscillator ends up
            // in the bottom strip between band10 and band11 (0–10).
            FormulaData track1_AR45 = IF((A45 == 1), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == 1), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR45 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            rgn1AR45.SetAttrs("Brush#70008000");
            FormulaData rgn2AR45 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            rgn2AR45.SetAttrs("Brush#70800000");
            // Uses the PVO40 flag on the 70–80 strip between band3 and band4, with the same swap
            // and the same pair of fills.
            FormulaData track1_AR40 = IF((A40 == 1), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == 1), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR40 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            rgn1AR40.SetAttrs("Brush#70008000");
            FormulaData rgn2AR40 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            rgn2AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF((A35 == 1), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == 1), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR35 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            rgn1AR35.SetAttrs("Brush#70008000");
            FormulaData rgn2AR35 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            rgn2AR35.SetAttrs("Brush#70800000");
            // Uses the PVO30 flag on the 50–60 strip between band5 and band6.
            FormulaData track1_AR30 = IF((A30 == 1), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == 1), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR30 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            rgn1AR30.SetAttrs("Brush#70008000");
            FormulaData rgn2AR30 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            rgn2AR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF((A25 == 1), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == 1), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR25 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            rgn1AR25.SetAttrs("Brush#70008000");
            FormulaData rgn2AR25 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            rgn2AR25.SetAttrs("Brush#70800000");
            // Uses the PVO20 flag on the 30–40 strip between band7 and band8.
            FormulaData track1_AR20 = IF((A20 == 1), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == 1), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            rgn1AR20.SetAttrs("Brush#70008000");
            FormulaData rgn2AR20 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            rgn2AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF((A15 == 1), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == 1), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            rgn1AR15.SetAttrs("Brush#70008000");
            FormulaData rgn2AR15 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            rgn2AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF((A10 == 1), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == 1), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            rgn1AR10.SetAttrs("Brush#70008000");
            FormulaData rgn2AR10 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            rgn2AR10.SetAttrs("Brush#70800000");
            // This is the bottom strip, 0–10. It is driven by the shortest oscillator, so it
            // reacts first to volume changes, while the top strip follows the 50/55 pair.
            FormulaData track1_AR5 = IF((A5 == 1), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == 1), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData rgn1AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            rgn1AR5.SetAttrs("Brush#70008000");
            FormulaData rgn2AR5 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            rgn2AR5.SetAttrs("Brush#70800000");
            // Text display is switched off for all twenty track series. Total, TotalA and the
            // regions get no such call and keep whatever the platform default is.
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
            // The package lists Total and TotalA first. Then, for each oscillator from 50 down to
            // 5, it lists its two tracks followed by its two regions. The bands, the PVO series
            // and the flags are left out, so only these 42 series reach the chart. The regions
            // carry no Name.
            return new FormulaPackage(new FormulaData[] {
                        Total,
                        TotalA,
                        track1_AR50,
                        track2_AR50,
                        rgn1,
                        rgn2,
                        track1_AR45,
                        track2_AR45,
                        rgn1AR45,
                        rgn2AR45,
                        track1_AR40,
                        track2_AR40,
                        rgn1AR40,
                        rgn2AR40,
                        track1_AR35,
                        track2_AR35,
                        rgn1AR35,
                        rgn2AR35,
                        track1_AR30,
                        track2_AR30,
                        rgn1AR30,
                        rgn2AR30,
                        track1_AR25,
                        track2_AR25,
                        rgn1AR25,
                        rgn2AR25,
                        track1_AR20,
                        track2_AR20,
                        rgn1AR20,
                        rgn2AR20,
                        track1_AR15,
                        track2_AR15,
                        rgn1AR15,
                        rgn2AR15,
                        track1_AR10,
                        track2_AR10,
                        rgn1AR10,
                        rgn2AR10,
                        track1_AR5,
                        track2_AR5,
                        rgn1AR5,
                        rgn2AR5}, 
                    "");
        }
        
        /// <summary>
        /// Display name reported to the platform for this script.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        
        /// <summary>
        /// Returns an empty description.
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
