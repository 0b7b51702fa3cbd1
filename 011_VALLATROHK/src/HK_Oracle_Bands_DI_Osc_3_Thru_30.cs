/*
 * Builds a stacked-band chart of directional strength over ten lookback periods, 3 through 30 in
 * steps of 3. For each period, Run takes PDI minus MDI of the high, low and close series and turns
 * it into a 0/1 flag. It sums the ten flags into a 0 to 100 score with a 3-bar average. It then
 * draws one horizontal strip per period whose fill shows that flag's state. All work happens in
 * one pass of Run, and DataProvider is the only object state it sets.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This places the indicator under the LANDERA user category.
    /// </summary>
    [global::JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Run returns forty-two series: the score and its average, then two track lines and two
        /// fill regions for each period, from 30 down to 3. Every period and band level is a
        /// literal in the body, and none comes from a parameter.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else because every formula below is built on HIGH, LOW and
            // CLOSE.
            DataProvider = DP;

            // Each oscillator is PDI minus MDI at one period. The variable carries the period
            // (osc3 uses 3), but the Name steps by 5, so osc3 is DIOsc5 and osc30 is DIOsc50. The
            // same 5-step numbering runs through the A and track names below.
            FormulaData osc3 = PDI(HIGH, LOW, CLOSE, 3) - MDI(HIGH, LOW, CLOSE, 3);
            osc3.Name = "DIOsc5";
            FormulaData osc6 = PDI(HIGH, LOW, CLOSE, 6) - MDI(HIGH, LOW, CLOSE, 6);
            osc6.Name = "DIOsc10";
            FormulaData osc9 = PDI(HIGH, LOW, CLOSE, 9) - MDI(HIGH, LOW, CLOSE, 9);
            osc9.Name = "DIOsc15";
            FormulaData osc12 = PDI(HIGH, LOW, CLOSE, 12) - MDI(HIGH, LOW, CLOSE, 12);
            osc12.Name = "DIOsc20";
            FormulaData osc15 = PDI(HIGH, LOW, CLOSE, 15) - MDI(HIGH, LOW, CLOSE, 15);
            osc15.Name = "DIOsc25";
            FormulaData osc18 = PDI(HIGH, LOW, CLOSE, 18) - MDI(HIGH, LOW, CLOSE, 18);
            osc18.Name = "DIOsc30";
            FormulaData osc21 = PDI(HIGH, LOW, CLOSE, 21) - MDI(HIGH, LOW, CLOSE, 21);
            osc21.Name = "DIOsc35";
            FormulaData osc24 = PDI(HIGH, LOW, CLOSE, 24) - MDI(HIGH, LOW, CLOSE, 24);
            osc24.Name = "DIOsc40";
            FormulaData osc27 = PDI(HIGH, LOW, CLOSE, 27) - MDI(HIGH, LOW, CLOSE, 27);
            osc27.Name = "DIOsc45";
            FormulaData osc30 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30);
            osc30.Name = "DIOsc50";

            // The flag is 1 where the oscillator is zero or positive and 0 where it is negative,
            // so a bar with equal PDI and MDI counts as up.
            FormulaData up3 = IF(osc3 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up3.Name = "A5";
            FormulaData up6 = IF(osc6 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up6.Name = "A10";
            FormulaData up9 = IF(osc9 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up9.Name = "A15";
            FormulaData up12 = IF(osc12 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up12.Name = "A20";
            FormulaData up15 = IF(osc15 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up15.Name = "A25";
            FormulaData up18 = IF(osc18 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up18.Name = "A30";
            FormulaData up21 = IF(osc21 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up21.Name = "A35";
            FormulaData up24 = IF(osc24 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up24.Name = "A40";
            FormulaData up27 = IF(osc27 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up27.Name = "A45";
            FormulaData up30 = IF(osc30 >= (FormulaData)0d, (FormulaData)1d, (FormulaData)0d);
            up30.Name = "A50";

            // Ten flags times 10 keep Total between 0 and 100 in steps of 10; for example, 7
            // periods up gives 70.
            FormulaData total = (up3 + up6 + up9 + up12 + up15 + up18 + up21 + up24 + up27 + up30) * (FormulaData)10d;
            total.Name = "Total";
            // Total is drawn thick black and TotalA red, on the same 0 to 100 scale as the strips,
            // so both lines run across the band grid.
            total.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar moving average of Total, so it can land between the steps; for
            // example, 70, 80 and 90 average to 80.
            FormulaData totalAvg = MA(total, 3);
            totalAvg.Name = "TotalA";
            totalAvg.SetAttrs("Width2,ColorRed");

            // These three constants fix the whole band grid: (110 - 0) / 11 gives a BandWidth of
            // 10. Changing any of them moves every band and strip below.
            FormulaData width = (FormulaData)11d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            // Each band sits 10 below the previous one: band1 is 100, band2 is 90, and so on down
            // to band10 at 10 and band11 at 0. The eleven bands therefore bound ten strips, one
            // per period.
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
            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Period 30 owns the top strip, from 100 down to 90, and each later block moves one
            // band lower. When the flag is 1, track1 sits on the upper band and track2 on the
            // lower; when it is 0 they swap, but both still cover the same two levels.
            FormulaData track1_30 = IF(up30 == (FormulaData)1d, band1, band2);
            track1_30.Name = "track1_AR50";
            track1_30.SetAttrs("width2,ColorBlack");
            FormulaData track2_30 = IF(up30 == (FormulaData)1d, band2, band1);
            track2_30.Name = "track2_AR50";
            track2_30.SetAttrs("width2,ColorBlack");
            // The two fills share the same edges and have opposite conditions on the flag. The up
            // brush paints the strip when the flag is 1, and the other brush paints it when the
            // flag is 0.
            FormulaData fillUp30 = FILLRGN(up30 == (FormulaData)1d, track1_30, track2_30);
            fillUp30.SetAttrs("Brush#70008000");
            FormulaData fillDown30 = FILLRGN(up30 == (FormulaData)0d, track1_30, track2_30);
            fillDown30.SetAttrs("Brush#70800000");

            // Period 27 follows the same pattern one strip lower, between 90 and 80. A new period
            // would need its own pair of adjacent bands and matching entries in the returned
            // array.
            FormulaData track1_27 = IF(up27 == (FormulaData)1d, band2, band3);
            track1_27.Name = "track1_AR45";
            track1_27.SetAttrs("width2,ColorBlack");
            FormulaData track2_27 = IF(up27 == (FormulaData)1d, band3, band2);
            track2_27.Name = "track2_AR45";
            track2_27.SetAttrs("width2,ColorBlack");
            FormulaData fillUp27 = FILLRGN(up27 == (FormulaData)1d, track1_27, track2_27);
            fillUp27.SetAttrs("Brush#70008000");
            FormulaData fillDown27 = FILLRGN(up27 == (FormulaData)0d, track1_27, track2_27);
            fillDown27.SetAttrs("Brush#70800000");

            FormulaData track1_24 = IF(up24 == (FormulaData)1d, band3, band4);
            track1_24.Name = "track1_AR40";
            track1_24.SetAttrs("width2,ColorBlack");
            FormulaData track2_24 = IF(up24 == (FormulaData)1d, band4, band3);
            track2_24.Name = "track2_AR40";
            track2_24.SetAttrs("width2,ColorBlack");
            FormulaData fillUp24 = FILLRGN(up24 == (FormulaData)1d, track1_24, track2_24);
            fillUp24.SetAttrs("Brush#70008000");
            FormulaData fillDown24 = FILLRGN(up24 == (FormulaData)0d, track1_24, track2_24);
            fillDown24.SetAttrs("Brush#70800000");

            FormulaData track1_21 = IF(up21 == (FormulaData)1d, band4, band5);
            track1_21.Name = "track1_AR35";
            track1_21.SetAttrs("width2,ColorBlack");
            FormulaData track2_21 = IF(up21 == (FormulaData)1d, band5, band4);
            track2_21.Name = "track2_AR35";
            track2_21.SetAttrs("width2,ColorBlack");
            FormulaData fillUp21 = FILLRGN(up21 == (FormulaData)1d, track1_21, track2_21);
            fillUp21.SetAttrs("Brush#70008000");
            FormulaData fillDown21 = FILLRGN(up21 == (FormulaData)0d, track1_21, track2_21);
            fillDown21.SetAttrs("Brush#70800000");

            FormulaData track1_18 = IF(up18 == (FormulaData)1d, band5, band6);
            track1_18.Name = "track1_AR30";
            track1_18.SetAttrs("width2,ColorBlack");
            FormulaData track2_18 = IF(up18 == (FormulaData)1d, band6, band5);
            track2_18.Name = "track2_AR30";
            track2_18.SetAttrs("width2,ColorBlack");
            FormulaData fillUp18 = FILLRGN(up18 == (FormulaData)1d, track1_18, track2_18);
            fillUp18.SetAttrs("Brush#70008000");
            FormulaData fillDown18 = FILLRGN(up18 == (FormulaData)0d, track1_18, track2_18);
            fillDown18.SetAttrs("Brush#70800000");

            FormulaData track1_15 = IF(up15 == (FormulaData)1d, band6, band7);
            track1_15.Name = "track1_AR25";
            track1_15.SetAttrs("width2,ColorBlack");
            FormulaData track2_15 = IF(up15 == (FormulaData)1d, band7, band6);
            track2_15.Name = "track2_AR25";
            track2_15.SetAttrs("width2,ColorBlack");
            FormulaData fillUp15 = FILLRGN(up15 == (FormulaData)1d, track1_15, track2_15);
            fillUp15.SetAttrs("Brush#70008000");
            FormulaData fillDown15 = FILLRGN(up15 == (FormulaData)0d, track1_15, track2_15);
            fillDown15.SetAttrs("Brush#70800000");

            FormulaData track1_12 = IF(up12 == (FormulaData)1d, band7, band8);
            track1_12.Name = "track1_AR20";
            track1_12.SetAttrs("width2,ColorBlack");
            FormulaData track2_12 = IF(up12 == (FormulaData)1d, band8, band7);
            track2_12.Name = "track2_AR20";
            track2_12.SetAttrs("width2,ColorBlack");
            FormulaData fillUp12 = FILLRGN(up12 == (FormulaData)1d, track1_12, track2_12);
            fillUp12.SetAttrs("Brush#70008000");
            FormulaData fillDown12 = FILLRGN(up12 == (FormulaData)0d, track1_12, track2_12);
            fillDown12.SetAttrs("Brush#70800000");

            FormulaData track1_9 = IF(up9 == (FormulaData)1d, band8, band9);
            track1_9.Name = "track1_AR15";
            track1_9.SetAttrs("width2,ColorBlack");
            FormulaData track2_9 = IF(up9 == (FormulaData)1d, band9, band8);
            track2_9.Name = "track2_AR15";
            track2_9.SetAttrs("width2,ColorBlack");
            FormulaData fillUp9 = FILLRGN(up9 == (FormulaData)1d, track1_9, track2_9);
            fillUp9.SetAttrs("Brush#70008000");
            FormulaData fillDown9 = FILLRGN(up9 == (FormulaData)0d, track1_9, track2_9);
            fillDown9.SetAttrs("Brush#70800000");

            FormulaData track1_6 = IF(up6 == (FormulaData)1d, band9, band10);
            track1_6.Name = "track1_AR10";
            track1_6.SetAttrs("width2,ColorBlack");
            FormulaData track2_6 = IF(up6 == (FormulaData)1d, band10, band9);
            track2_6.Name = "track2_AR10";
            track2_6.SetAttrs("width2,ColorBlack");
            FormulaData fillUp6 = FILLRGN(up6 == (FormulaData)1d, track1_6, track2_6);
            fillUp6.SetAttrs("Brush#70008000");
            FormulaData fillDown6 = FILLRGN(up6 == (FormulaData)0d, track1_6, track2_6);
            fillDown6.SetAttrs("Brush#70800000");

            // Period 3 takes the bottom strip, between band10 at 10 and band11 at 0.
            FormulaData track1_3 = IF(up3 == (FormulaData)1d, band10, band11);
            track1_3.Name = "track1_AR5";
            track1_3.SetAttrs("width2,ColorBlack");
            FormulaData track2_3 = IF(up3 == (FormulaData)1d, band11, band10);
            track2_3.Name = "track2_AR5";
            track2_3.SetAttrs("width2,ColorBlack");
            FormulaData fillUp3 = FILLRGN(up3 == (FormulaData)1d, track1_3, track2_3);
            fillUp3.SetAttrs("Brush#70008000");
            FormulaData fillDown3 = FILLRGN(up3 == (FormulaData)0d, track1_3, track2_3);
            fillDown3.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track series; total and TotalA are not
            // passed here.
            SETTEXTVISIBLE(track1_3, false);
            SETTEXTVISIBLE(track2_3, false);
            SETTEXTVISIBLE(track1_6, false);
            SETTEXTVISIBLE(track2_6, false);
            SETTEXTVISIBLE(track1_9, false);
            SETTEXTVISIBLE(track2_9, false);
            SETTEXTVISIBLE(track1_12, false);
            SETTEXTVISIBLE(track2_12, false);
            SETTEXTVISIBLE(track1_15, false);
            SETTEXTVISIBLE(track2_15, false);
            SETTEXTVISIBLE(track1_18, false);
            SETTEXTVISIBLE(track2_18, false);
            SETTEXTVISIBLE(track1_21, false);
            SETTEXTVISIBLE(track2_21, false);
            SETTEXTVISIBLE(track1_24, false);
            SETTEXTVISIBLE(track2_24, false);
            SETTEXTVISIBLE(track1_27, false);
            SETTEXTVISIBLE(track2_27, false);
            SETTEXTVISIBLE(track1_30, false);
            SETTEXTVISIBLE(track2_30, false);

            // Output order is total and TotalA first, then the groups of four from period 30 down
            // to period 3, matching the strips from top to bottom. Series built above but not
            // listed here, such as the bands, oscillators and flags, are not part of the returned
            // package.
            return new FormulaPackage(new FormulaData[] {
                total, totalAvg,
                track1_30, track2_30, fillUp30, fillDown30,
                track1_27, track2_27, fillUp27, fillDown27,
                track1_24, track2_24, fillUp24, fillDown24,
                track1_21, track2_21, fillUp21, fillDown21,
                track1_18, track2_18, fillUp18, fillDown18,
                track1_15, track2_15, fillUp15, fillDown15,
                track1_12, track2_12, fillUp12, fillDown12,
                track1_9, track2_9, fillUp9, fillDown9,
                track1_6, track2_6, fillUp6, fillDown6,
                track1_3, track2_3, fillUp3, fillDown3
            }, "");
        }

        /// <summary>
        /// LongName is the only display name set here; Description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
