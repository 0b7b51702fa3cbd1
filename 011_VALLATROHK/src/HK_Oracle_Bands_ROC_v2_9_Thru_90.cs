/*
 * Measures how the closing price has changed over ten lookbacks, from 9 to 90 bars in steps of 9,
 * and checks each change against its own moving average. Each check becomes a 0/1 flag. The flags
 * are summed into a 0–100 score (Total) and smoothed into TotalA. Each flag also decides how the
 * two lines of its own horizontal strip are drawn, with the strips stacked between fixed levels
 * 100 and 0, so the strips and the score share one 0–100 scale. Run builds every series in one
 * pass and returns only the plotted ones; the rate, average, flag and level series are
 * intermediates and are not returned.
 */
using System.Runtime.Serialization.Formatters.Binary;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class shown under the "HK" category; all of its work is in Run, and LongName and
    /// Description only supply fixed text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_9_Thru_90:FormulaBase
    {
        public HK_Oracle_Bands_ROC_v2_9_Thru_90()
            : base()
        { }
        /// <summary>
        /// Builds the series in dependency order: rates, then averages, then levels, then flags,
        /// then score and strips. A series must exist before any later expression uses it, so
        /// blocks cannot be moved above their inputs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series such as CLOSE appears in the expressions below.
            this.DataProvider = DP;
            #region Code
            // Percent rate of change over 9 bars. For example, a close of 110 against 100 nine
            // bars back gives (110 - 100) / 100 * 100 = 10. The number in the name is not the
            // lookback: ROC5 uses 9 bars and ROC50 uses 90, each step adding 9 bars.
            FormulaData ROC5 = (CLOSE - REF(CLOSE,9)) / REF(CLOSE,9) * 100;
            ROC5.Name = "ROC5";
            // Each average is half its rate's lookback, rounded down: 9 gives 4, 27 gives 13, 45
            // gives 22, 90 gives 45. Changing a lookback without its average breaks that pattern.
            FormulaData ROCMA5 = MA(ROC5,4);
            ROCMA5.Name = "ROCMA5";
            FormulaData ROC10 = (CLOSE - REF(CLOSE,18)) / REF(CLOSE,18) * 100;
            ROC10.Name = "ROC10";
            FormulaData ROCMA10 = MA(ROC10,9);
            ROCMA10.Name = "ROCMA10";
            FormulaData ROC15 = (CLOSE - REF(CLOSE,27)) / REF(CLOSE,27) * 100;
            ROC15.Name = "ROC15";
            FormulaData ROCMA15 = MA(ROC15,13);
            ROCMA15.Name = "ROCMA15";
            FormulaData ROC20 = (CLOSE - REF(CLOSE,36)) / REF(CLOSE,36) * 100;
            ROC20.Name = "ROC20";
            FormulaData ROCMA20 = MA(ROC20,18);
            ROCMA20.Name = "ROCMA20";
            FormulaData ROC25 = (CLOSE - REF(CLOSE,45)) / REF(CLOSE,45) * 100;
            ROC25.Name = "ROC25";
            FormulaData ROCMA25 = MA(ROC25,22);
            ROCMA25.Name = "ROCMA25";
            FormulaData ROC30 = (CLOSE - REF(CLOSE,54)) / REF(CLOSE,54) * 100;
            ROC30.Name = "ROC30";
            FormulaData ROCMA30 = MA(ROC30,27);
            ROCMA30.Name = "ROCMA30";
            FormulaData ROC35 = (CLOSE - REF(CLOSE,63)) / REF(CLOSE,63) * 100;
            ROC35.Name = "ROC35";
            FormulaData ROCMA35 = MA(ROC35,31);
            ROCMA35.Name = "ROCMA35";
            FormulaData ROC40 = (CLOSE - REF(CLOSE,72)) / REF(CLOSE,72) * 100;
            ROC40.Name = "ROC40";
            FormulaData ROCMA40 = MA(ROC40,36);
            ROCMA40.Name = "ROCMA40";
            FormulaData ROC45 = (CLOSE - REF(CLOSE,81)) / REF(CLOSE,81) * 100;
            ROC45.Name = "ROC45";
            FormulaData ROCMA45 = MA(ROC45,40);
            ROCMA45.Name = "ROCMA45";
            FormulaData ROC50 = (CLOSE - REF(CLOSE,90)) / REF(CLOSE,90) * 100;
            ROC50.Name = "ROC50";
            FormulaData ROCMA50 = MA(ROC50,45);
            ROCMA50.Name = "ROCMA50";
            // Level spacing is (highest - lowest) / width = (110 - 0) / 11 = 10. band1 is
            // therefore 100 and band11 is 0. Changing any of these three values moves every strip.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each level is the one above it minus 10, giving band1..band11 = 100, 90, ..., 0. The
            // eleven levels bound the ten strips.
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
            // 1 when the rate is at or above its average, otherwise 0; equality counts as 1.
            FormulaData A5 = IF(ROC5 >= ROCMA5,1,0);
            A5.Name = "A5";
            FormulaData A10 = IF(ROC10 >= ROCMA10,1,0);
            A10.Name = "A10";
            FormulaData A15 = IF(ROC15 >= ROCMA15,1,0);
            A15.Name = "A15";
            FormulaData A20 = IF(ROC20 >= ROCMA20,1,0);
            A20.Name = "A20";
            FormulaData A25 = IF(ROC25 >= ROCMA25,1,0);
            A25.Name = "A25";
            FormulaData A30 = IF(ROC30 >= ROCMA30,1,0);
            A30.Name = "A30";
            FormulaData A35 = IF(ROC35 >= ROCMA35,1,0);
            A35.Name = "A35";
            FormulaData A40 = IF(ROC40 >= ROCMA40,1,0);
            A40.Name = "A40";
            FormulaData A45 = IF(ROC45 >= ROCMA45,1,0);
            A45.Name = "A45";
            FormulaData A50 = IF(ROC50 >= ROCMA50,1,0);
            A50.Name = "A50";
            // Ten flags, each worth 10, so the score runs from 0 to 100. For example, seven flags
            // at 1 give 70. The score sits on the same scale as the bands, so it overlays the
            // strips.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of the score, drawn as a second line next to Total.
            FormulaData TotalA = MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The top strip, between band1 (100) and band2 (90), belongs to the 90-bar rate's flag
            // A50. Each following strip moves down one level for the next shorter rate, ending
            // with A5 between band10 and band11.
            FormulaData track1_AR50 = IF(A50 == 1,band1,band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // Holds the opposite level from track1 for the same flag. The pair always covers the
            // same two levels, but which line is on top flips with the flag. When A50 is 1, track1
            // is at 100 and track2 at 90; when it is 0, they swap.
            FormulaData track2_AR50 = IF(A50 == 1,band2,band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Takes the flag-is-1 condition and the two track lines, with the brush set just
            // below. Each strip has one such series for flag 1 and one for flag 0.
            FormulaData ar50up = FILLRGN(A50 == 1,track1_AR50,track2_AR50);
            ar50up.SetAttrs("Brush#70008000");
            // Same two tracks as above, but with the flag-is-0 condition and a different brush.
            // Exactly one of the pair's conditions holds on any bar, since A50 is only ever 0 or
            // 1.
            FormulaData ar50dn = FILLRGN(A50 == 0,track1_AR50,track2_AR50);
            ar50dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR45 = IF(A45 == 1,band2,band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1,band3,band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData ar45up = FILLRGN(A45 == 1,track1_AR45,track2_AR45);
            ar45up.SetAttrs("Brush#70008000");
            FormulaData ar45dn = FILLRGN(A45 == 0,track1_AR45,track2_AR45);
            ar45dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1,band3,band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1,band4,band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData ar40up = FILLRGN(A40 == 1,track1_AR40,track2_AR40);
            ar40up.SetAttrs("Brush#70008000");
            FormulaData ar40dn = FILLRGN(A40 == 0,track1_AR40,track2_AR40);
            ar40dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1,band4,band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1,band5,band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData ar35up = FILLRGN(A35 == 1,track1_AR35,track2_AR35);
            ar35up.SetAttrs("Brush#70008000");
            FormulaData ar35dn = FILLRGN(A35 == 0,track1_AR35,track2_AR35);
            ar35dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1,band5,band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1,band6,band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData ar30up = FILLRGN(A30 == 1,track1_AR30,track2_AR30);
            ar30up.SetAttrs("Brush#70008000");
            FormulaData ar30dn = FILLRGN(A30 == 0,track1_AR30,track2_AR30);
            ar30dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1,band6,band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1,band7,band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData ar25up = FILLRGN(A25 == 1,track1_AR25,track2_AR25);
            ar25up.SetAttrs("Brush#70008000");
            FormulaData ar25dn = FILLRGN(A25 == 0,track1_AR25,track2_AR25);
            ar25dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1,band7,band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1,band8,band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData ar20up = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
            ar20up.SetAttrs("Brush#70008000");
            FormulaData ar20dn = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
            ar20dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1,band8,band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1,band9,band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData ar15up = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
            ar15up.SetAttrs("Brush#70008000");
            FormulaData ar15dn = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
            ar15dn.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1,band9,band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1,band10,band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData ar10up = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
            ar10up.SetAttrs("Brush#70008000");
            FormulaData ar10dn = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
            ar10dn.SetAttrs("Brush#70800000");
            // Bottom strip, between band10 (10) and band11 (0), driven by A5, the 9-bar rate's
            // flag.
            FormulaData track1_AR5 = IF(A5 == 1,band10,band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1,band11,band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData ar5up = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
            ar5up.SetAttrs("Brush#70008000");
            FormulaData ar5dn = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
            ar5dn.SetAttrs("Brush#70800000");
            // Applied to all twenty track lines, five strips above each of these calls' neighbours
            // down to the top. Total, TotalA and the fill series are not passed here.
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
            #endregion
            // Returns 42 series: Total, TotalA, then four per strip from A50 down to A5 (track1,
            // track2, flag-1 fill, flag-0 fill). Any new plotted series must be added to this
            // array, because series left out are not part of the result.
            return new FormulaPackage(new FormulaData[] {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                ar50up,
                ar50dn,
                track1_AR45,
                track2_AR45,
                ar45up,
                ar45dn,
                track1_AR40,
                track2_AR40,
                ar40up,
                ar40dn,
                track1_AR35,
                track2_AR35,
                ar35up,
                ar35dn,
                track1_AR30,
                track2_AR30,
                ar30up,
                ar30dn,
                track1_AR25,
                track2_AR25,
                ar25up,
                ar25dn,
                track1_AR20,
                track2_AR20,
                ar20up,
                ar20dn,
                track1_AR15,
                track2_AR15,
                ar15up,
                ar15dn,
                track1_AR10,
                track2_AR10,
                ar10up,
                ar10dn,
                track1_AR5,
                track2_AR5,
                ar5up,
                ar5dn,
            }, "");
        }
        /// <summary>
        /// Fixed display name returned for the formula.
        /// </summary>
        public override string LongName{
            get{return "Bands";}
        }
        /// <summary>
        /// Always returns an empty description.
        /// </summary>
        public override string Description{
            get{return "";}
        }
    }
}
