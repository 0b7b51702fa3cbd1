/*
 * Builds a chart study from ten EMA series of this.C, taking ROR of each over 2.0 and turning each
 * result into a 1 or 0 flag depending on whether it is at least zero. The flags are summed into
 * the 0-to-100 score Total, which is smoothed into TotalA. Each flag also picks the fill for one
 * horizontal strip. The ten strips are stacked between fixed levels 100 and 0, ten units apart.
 * Every series is rebuilt inside Run from the provider passed to that call, and nothing but the
 * assigned DataProvider is kept on the instance.
 */
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_4_Thru_40 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// Has no setup of its own; all work, including taking the provider, happens in Run.
        /// </summary>
        public HK_Oracle_Bands_MINOZO_Slope_4_Thru_40()
        {
        }

        /// <summary>
        /// Builds its series in a fixed dependency order on each call: averages and slopes, then
        /// the constant band grid, the flags, the two score lines, and last the strips. Each strip
        /// needs both a flag and two bands, so the grid and the flags must exist before any track
        /// or fill is formed. The EMA, slope, flag and band series are named but are not in the
        /// returned package. They serve only as inputs to the returned series.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is assigned first, ahead of every inherited helper call below,
            // including EMA and this.C. Moving this line later would run those calls before the
            // instance holds this call's provider.
            this.DataProvider = DP;
            // Ten EMA and ROR pairs follow, with EMA periods 4, 8, 12 and so on up to 40, a step
            // of 4. The number in each variable name is not the period: EMA5 uses 4.0 and EMA50
            // uses 40.0. Every ROR gets the same 2.0 argument, so the ten pairs differ only in the
            // EMA period.
            JalveVel.Edge.Scripting.FormulaData EMA5 = EMA(this.C, 4.0);
            EMA5.Name = "EMA5";
            // SLOPE5 is taken from EMA5 rather than from this.C. Each slope therefore follows its
            // own average rather than the raw input, and the same holds for every pair below.
            JalveVel.Edge.Scripting.FormulaData SLOPE5 = ROR(EMA5, 2.0);
            SLOPE5.Name = "SLOPE5";
            JalveVel.Edge.Scripting.FormulaData EMA10 = EMA(this.C, 8.0);
            EMA10.Name = "EMA10";
            JalveVel.Edge.Scripting.FormulaData SLOPE10 = ROR(EMA10, 2.0);
            SLOPE10.Name = "SLOPE10";
            JalveVel.Edge.Scripting.FormulaData EMA15 = EMA(this.C, 12.0);
            EMA15.Name = "EMA15";
            JalveVel.Edge.Scripting.FormulaData SLOPE15 = ROR(EMA15, 2.0);
            SLOPE15.Name = "SLOPE15";
            JalveVel.Edge.Scripting.FormulaData EMA20 = EMA(this.C, 16.0);
            EMA20.Name = "EMA20";
            JalveVel.Edge.Scripting.FormulaData SLOPE20 = ROR(EMA20, 2.0);
            SLOPE20.Name = "SLOPE20";
            JalveVel.Edge.Scripting.FormulaData EMA25 = EMA(this.C, 20.0);
            EMA25.Name = "EMA25";
            JalveVel.Edge.Scripting.FormulaData SLOPE25 = ROR(EMA25, 2.0);
            SLOPE25.Name = "SLOPE25";
            JalveVel.Edge.Scripting.FormulaData EMA30 = EMA(this.C, 24.0);
            EMA30.Name = "EMA30";
            JalveVel.Edge.Scripting.FormulaData SLOPE30 = ROR(EMA30, 2.0);
            SLOPE30.Name = "SLOPE30";
            JalveVel.Edge.Scripting.FormulaData EMA35 = EMA(this.C, 28.0);
            EMA35.Name = "EMA35";
            JalveVel.Edge.Scripting.FormulaData SLOPE35 = ROR(EMA35, 2.0);
            SLOPE35.Name = "SLOPE35";
            JalveVel.Edge.Scripting.FormulaData EMA40 = EMA(this.C, 32.0);
            EMA40.Name = "EMA40";
            JalveVel.Edge.Scripting.FormulaData SLOPE40 = ROR(EMA40, 2.0);
            SLOPE40.Name = "SLOPE40";
            JalveVel.Edge.Scripting.FormulaData EMA45 = EMA(this.C, 36.0);
            EMA45.Name = "EMA45";
            JalveVel.Edge.Scripting.FormulaData SLOPE45 = ROR(EMA45, 2.0);
            SLOPE45.Name = "SLOPE45";
            JalveVel.Edge.Scripting.FormulaData EMA50 = EMA(this.C, 40.0);
            EMA50.Name = "EMA50";
            JalveVel.Edge.Scripting.FormulaData SLOPE50 = ROR(EMA50, 2.0);
            SLOPE50.Name = "SLOPE50";
            // width, lowest and highest are constant series, not inputs. Together they fix the
            // grid that every strip is placed on.
            JalveVel.Edge.Scripting.FormulaData width = (JalveVel.Edge.Scripting.FormulaData)11.0;
            width.Name = "width";
            JalveVel.Edge.Scripting.FormulaData lowest = (JalveVel.Edge.Scripting.FormulaData)0.0;
            lowest.Name = "lowest";
            JalveVel.Edge.Scripting.FormulaData highest = (JalveVel.Edge.Scripting.FormulaData)110.0;
            highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, the band spacing is (110 - 0) / 11 = 10.
            // Changing any of the three moves every band, and so every strip, at once.
            JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band steps down one BandWidth from the one before: band1 = 110 - 10 = 100,
            // band2 = 90, and so on to band11 = 100 - 10 × 10 = 0. The level 110 itself never
            // becomes a band. Width2 and ColorBlack are set on each band, but the bands are not
            // returned and reach the output only as values copied into the track series.
            JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when its slope is at least zero and 0 otherwise, so a flat slope of
            // exactly 0 counts the same as a rising one. Because these IF calls only yield 1.0 or
            // 0.0, the later tests A == 1 and A == 0 on the same flag never both hold.
            JalveVel.Edge.Scripting.FormulaData A5 = IF(SLOPE5 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A5.Name = "A5";
            JalveVel.Edge.Scripting.FormulaData A10 = IF(SLOPE10 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A10.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData A15 = IF(SLOPE15 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A15.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData A20 = IF(SLOPE20 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A20.Name = "A20";
            JalveVel.Edge.Scripting.FormulaData A25 = IF(SLOPE25 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A25.Name = "A25";
            JalveVel.Edge.Scripting.FormulaData A30 = IF(SLOPE30 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A30.Name = "A30";
            JalveVel.Edge.Scripting.FormulaData A35 = IF(SLOPE35 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A35.Name = "A35";
            JalveVel.Edge.Scripting.FormulaData A40 = IF(SLOPE40 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A40.Name = "A40";
            JalveVel.Edge.Scripting.FormulaData A45 = IF(SLOPE45 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A45.Name = "A45";
            JalveVel.Edge.Scripting.FormulaData A50 = IF(SLOPE50 >= (JalveVel.Edge.Scripting.FormulaData)0.0, (JalveVel.Edge.Scripting.FormulaData)1.0, (JalveVel.Edge.Scripting.FormulaData)0.0);
            A50.Name = "A50";
            // The sum of ten 0-or-1 flags times 10 gives a score from 0 to 100 in steps of 10. For
            // example, seven non-negative slopes and three negative ones give 7 × 10 = 70. This
            // range matches the 100-to-0 span of the bands, so Total and the strips share one
            // vertical range.
            JalveVel.Edge.Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (JalveVel.Edge.Scripting.FormulaData)10.0;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA applies MA with 3.0 to Total, so it can fall between the steps of 10. For a
            // simple three-bar average, Total values of 70, 80 and 100 give about 83.3.
            JalveVel.Edge.Scripting.FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The top strip is driven by A50, whose EMA has period 40. track1 takes the upper band
            // (100) when the flag is 1 and the lower band (90) when it is 0, and track2 takes the
            // other one. The pair therefore always spans the same 90-to-100 strip and only swaps
            // which line holds the upper value.
            JalveVel.Edge.Scripting.FormulaData track1_AR50 = IF(A50 == (JalveVel.Edge.Scripting.FormulaData)1.0, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR50 = IF(A50 == (JalveVel.Edge.Scripting.FormulaData)1.0, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills cover the same pair of tracks under opposite conditions, A50 == 1 and
            // A50 == 0, each with its own brush. Which brush's condition holds on a bar depends
            // only on this one flag.
            JalveVel.Edge.Scripting.FormulaData FILL19bull = this.FILLRGN(A50 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR50, track2_AR50);
            FILL19bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL19bear = this.FILLRGN(A50 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR50, track2_AR50);
            FILL19bear.SetAttrs("Brush#70800000");
            // The same block repeats one strip lower for each flag: A45 spans 90 to 80, A40 spans
            // 80 to 70, and so on down to A5. The FILL numbers count down from 19 to 10 as the
            // strips go down and are not band indexes. When editing, keep each block's flag, band
            // pair and fill pair in step. A flag paired with the wrong bands would show its state
            // in a neighbouring strip.
            JalveVel.Edge.Scripting.FormulaData track1_AR45 = IF(A45 == (JalveVel.Edge.Scripting.FormulaData)1.0, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR45 = IF(A45 == (JalveVel.Edge.Scripting.FormulaData)1.0, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL18bull = this.FILLRGN(A45 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR45, track2_AR45);
            FILL18bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL18bear = this.FILLRGN(A45 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR45, track2_AR45);
            FILL18bear.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR40 = IF(A40 == (JalveVel.Edge.Scripting.FormulaData)1.0, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR40 = IF(A40 == (JalveVel.Edge.Scripting.FormulaData)1.0, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL17bull = this.FILLRGN(A40 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR40, track2_AR40);
            FILL17bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL17bear = this.FILLRGN(A40 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR40, track2_AR40);
            FILL17bear.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR35 = IF(A35 == (JalveVel.Edge.Scripting.FormulaData)1.0, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR35 = IF(A35 == (JalveVel.Edge.Scripting.FormulaData)1.0, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL16bull = this.FILLRGN(A35 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR35, track2_AR35);
            FILL16bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL16bear = this.FILLRGN(A35 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR35, track2_AR35);
            FILL16bear.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR30 = IF(A30 == (JalveVel.Edge.Scripting.FormulaData)1.0, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR30 = IF(A30 == (JalveVel.Edge.Scripting.FormulaData)1.0, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL15bull = this.FILLRGN(A30 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR30, track2_AR30);
            FILL15bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL15bear = this.FILLRGN(A30 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR30, track2_AR30);
            FILL15bear.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR25 = IF(A25 == (JalveVel.Edge.Scripting.FormulaData)1.0, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR25 = IF(A25 == (JalveVel.Edge.Scripting.FormulaData)1.0, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL14bull = this.FILLRGN(A25 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR25, track2_AR25);
            FILL14bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL14bear = this.FILLRGN(A25 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR25, track2_AR25);
            FILL14bear.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR20 = IF(A20 == (JalveVel.Edge.Scripting.FormulaData)1.0, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR20 = IF(A20 == (JalveVel.Edge.Scripting.FormulaData)1.0, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL13bull = this.FILLRGN(A20 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR20, track2_AR20);
            FILL13bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL13bear = this.FILLRGN(A20 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR20, track2_AR20);
            FILL13bear.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR15 = IF(A15 == (JalveVel.Edge.Scripting.FormulaData)1.0, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR15 = IF(A15 == (JalveVel.Edge.Scripting.FormulaData)1.0, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL12bull = this.FILLRGN(A15 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR15, track2_AR15);
            FILL12bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL12bear = this.FILLRGN(A15 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR15, track2_AR15);
            FILL12bear.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR10 = IF(A10 == (JalveVel.Edge.Scripting.FormulaData)1.0, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR10 = IF(A10 == (JalveVel.Edge.Scripting.FormulaData)1.0, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL11bull = this.FILLRGN(A10 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR10, track2_AR10);
            FILL11bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL11bear = this.FILLRGN(A10 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR10, track2_AR10);
            FILL11bear.SetAttrs("Brush#70800000");
            // The bottom strip is driven by A5, the shortest EMA period of 4, and spans band10 =
            // 10 to band11 = 0.
            JalveVel.Edge.Scripting.FormulaData track1_AR5 = IF(A5 == (JalveVel.Edge.Scripting.FormulaData)1.0, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR5 = IF(A5 == (JalveVel.Edge.Scripting.FormulaData)1.0, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData FILL10bull = this.FILLRGN(A5 == (JalveVel.Edge.Scripting.FormulaData)1.0, track1_AR5, track2_AR5);
            FILL10bull.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData FILL10bear = this.FILLRGN(A5 == (JalveVel.Edge.Scripting.FormulaData)0.0, track1_AR5, track2_AR5);
            FILL10bear.SetAttrs("Brush#70800000");
            // SETTEXTVISIBLE is called with false for all twenty track series, both lines of every
            // strip. Total, TotalA and the fills are not passed to it. A new strip would need its
            // own two calls added here.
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
            // The array order is the order of the output series. Total and TotalA come first, then
            // each strip's track1, track2, bull fill and bear fill, from A50 at the top down to
            // A5. Adding or removing a strip means editing its four entries here as well as its
            // block above.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]
                {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                FILL19bull,
                FILL19bear,
                track1_AR45,
                track2_AR45,
                FILL18bull,
                FILL18bear,
                track1_AR40,
                track2_AR40,
                FILL17bull,
                FILL17bear,
                track1_AR35,
                track2_AR35,
                FILL16bull,
                FILL16bear,
                track1_AR30,
                track2_AR30,
                FILL15bull,
                FILL15bear,
                track1_AR25,
                track2_AR25,
                FILL14bull,
                FILL14bear,
                track1_AR20,
                track2_AR20,
                FILL13bull,
                FILL13bear,
                track1_AR15,
                track2_AR15,
                FILL12bull,
                FILL12bear,
                track1_AR10,
                track2_AR10,
                FILL11bull,
                FILL11bear,
                track1_AR5,
                track2_AR5,
                FILL10bull,
                FILL10bear
                },
                "");
        }

        /// <summary>
        /// Returns the fixed display name "Bands" whatever the data; it does not depend on Run
        /// having been called.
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
