/*
 * Builds a chart indicator that scores trend direction over ten lookback periods, from 5 to 50
 * bars in steps of 5. For each period, the regression slope of the close is scaled by the close.
 * Its latest crossing of its own 3-bar average sets a 0/1 Long flag. Total sums those flags on a 0
 * to 100 scale, and TotalA smooths it over 3 bars. Each period also gets a horizontal row, 10
 * units tall, inside that same 0 to 100 span. The row is filled with one brush when its flag is 1
 * and another when it is 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System.Drawing;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the formula under the "HK" category when the platform lists user formulas.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v4 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v4()
        {
        }

        /// <summary>
        /// Builds every series from the bars that DP supplies and returns the ones to draw, in the
        /// order they are packed at the end; the series built along the way but left out of that
        /// array are not returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // C, MA, SLOPELR and the other series calls below all work on the base class data, so
            // the provider has to be set before any of them runs.
            base.DataProvider = DP;
            // Divides the linear-regression slope of the last 5 closes by the current close,
            // turning it into a fraction of price so that different price levels compare alike.
            // With a slope of 0.5 per bar and a close of 100, Var5 = 0.005.
            FormulaData Var5 = SLOPELR(C, 5) / C;
            Var5.Name = "Var5";
            // A5 and B5 are strict comparisons against the 3-bar average, so on a bar where Var5
            // equals that average both are false.
            FormulaData A5 = Var5 > MA(Var5, 3);
            A5.Name = "A5";
            FormulaData B5 = Var5 < MA(Var5, 3);
            B5.Name = "B5";
            // Long5 is 1 when Var5 was above its average more recently than it was below. If A5
            // was last true 2 bars ago and B5 5 bars ago, 2 < 5 gives Long5 = 1. Because a tie bar
            // sets neither flag, the earlier state carries through it.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Strict opposite of Long5, so the two counts being equal leaves both Long5 and Short5
            // at 0.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // The same five steps repeat here for a 10-bar regression and then for each longer
            // period up to 50. Only the SLOPELR length changes, and the 3-bar average stays fixed.
            FormulaData Var10 = SLOPELR(C, 10) / C;
            Var10.Name = "Var10";
            FormulaData A10 = Var10 > MA(Var10, 3);
            A10.Name = "A10";
            FormulaData B10 = Var10 < MA(Var10, 3);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData Var15 = SLOPELR(C, 15) / C;
            Var15.Name = "Var15";
            FormulaData A15 = Var15 > MA(Var15, 3);
            A15.Name = "A15";
            FormulaData B15 = Var15 < MA(Var15, 3);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData Var20 = SLOPELR(C, 20) / C;
            Var20.Name = "Var20";
            FormulaData A20 = Var20 > MA(Var20, 3);
            A20.Name = "A20";
            FormulaData B20 = Var20 < MA(Var20, 3);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData Var25 = SLOPELR(C, 25) / C;
            Var25.Name = "Var25";
            FormulaData A25 = Var25 > MA(Var25, 3);
            A25.Name = "A25";
            FormulaData B25 = Var25 < MA(Var25, 3);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData Var30 = SLOPELR(C, 30) / C;
            Var30.Name = "Var30";
            FormulaData A30 = Var30 > MA(Var30, 3);
            A30.Name = "A30";
            FormulaData B30 = Var30 < MA(Var30, 3);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData Var35 = SLOPELR(C, 35) / C;
            Var35.Name = "Var35";
            FormulaData A35 = Var35 > MA(Var35, 3);
            A35.Name = "A35";
            FormulaData B35 = Var35 < MA(Var35, 3);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData Var40 = SLOPELR(C, 40) / C;
            Var40.Name = "Var40";
            FormulaData A40 = Var40 > MA(Var40, 3);
            A40.Name = "A40";
            FormulaData B40 = Var40 < MA(Var40, 3);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData Var45 = SLOPELR(C, 45) / C;
            Var45.Name = "Var45";
            FormulaData A45 = Var45 > MA(Var45, 3);
            A45.Name = "A45";
            FormulaData B45 = Var45 < MA(Var45, 3);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            FormulaData Var50 = SLOPELR(C, 50) / C;
            Var50.Name = "Var50";
            FormulaData A50 = Var50 > MA(Var50, 3);
            A50.Name = "A50";
            FormulaData B50 = Var50 < MA(Var50, 3);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            // Each Long flag is 0 or 1, so the sum times 10 runs from 0 to 100 in steps of 10. For
            // example, seven periods in the Long state give 70.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10.0;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of Total, drawn as a second line over it; a single bar's jump
            // of 10 in Total moves TotalA by about 3.3.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest set the row layout. Spreading 0 to 110 over 11 gives
            // BandWidth = 10.
            FormulaData width = 11.0;
            width.Name = "width";
            FormulaData lowest = 0.0;
            lowest.Name = "lowest";
            FormulaData highest = 110.0;
            highest.Name = "highest";
            // Changing width, lowest or highest moves every row boundary below, since each band is
            // built from the one above it.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band steps 10 below the previous one, so band1 = 100 and band11 = 0. That gives
            // ten rows, one per period, over the same 0 to 100 span that Total covers.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // The 5-bar period owns the top row, between band1 (100) and band2 (90). When Long5 is
            // 1, track1 is 100 and track2 is 90. Otherwise the two swap, so the pair always spans
            // the same row and only which one is on top changes.
            FormulaData track1_Long5 = IF(Long5 == 1.0, band1, band2);
            track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == 1.0, band2, band1);
            track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills between the two tracks on bars where Long5 is 1. The brush string carries the
            // fill colour for the Long state.
            FormulaData lRegion_Long5 = this.FILLRGN(Long5 == 1.0, track1_Long5, track2_Long5);
            lRegion_Long5.SetAttrs("Brush#70008000");
            // The complementary fill for bars where Long5 is 0, which includes the case where the
            // two BARSSINCE counts are equal. On any bar exactly one of the two regions applies.
            FormulaData sRegion_Long5 = this.FILLRGN(Long5 == 0.0, track1_Long5, track2_Long5);
            sRegion_Long5.SetAttrs("Brush#70800000");
            // Each longer period moves down one row. The 10-bar period sits between band2 and
            // band3, and so on down to the 50-bar period between band10 and band11 (10 to 0). A
            // new period needs a new band, a new row and a new term in Total to keep the scale
            // matched.
            FormulaData track1_Long10 = IF(Long10 == 1.0, band2, band3);
            track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == 1.0, band3, band2);
            track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long10 = this.FILLRGN(Long10 == 1.0, track1_Long10, track2_Long10);
            lRegion_Long10.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long10 = this.FILLRGN(Long10 == 0.0, track1_Long10, track2_Long10);
            sRegion_Long10.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = IF(Long15 == 1.0, band3, band4);
            track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == 1.0, band4, band3);
            track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long15 = this.FILLRGN(Long15 == 1.0, track1_Long15, track2_Long15);
            lRegion_Long15.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long15 = this.FILLRGN(Long15 == 0.0, track1_Long15, track2_Long15);
            sRegion_Long15.SetAttrs("Brush#70800000");
            FormulaData track1_Long20 = IF(Long20 == 1.0, band4, band5);
            track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == 1.0, band5, band4);
            track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long20 = this.FILLRGN(Long20 == 1.0, track1_Long20, track2_Long20);
            lRegion_Long20.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long20 = this.FILLRGN(Long20 == 0.0, track1_Long20, track2_Long20);
            sRegion_Long20.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = IF(Long25 == 1.0, band5, band6);
            track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == 1.0, band6, band5);
            track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long25 = this.FILLRGN(Long25 == 1.0, track1_Long25, track2_Long25);
            lRegion_Long25.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long25 = this.FILLRGN(Long25 == 0.0, track1_Long25, track2_Long25);
            sRegion_Long25.SetAttrs("Brush#70800000");
            FormulaData track1_Long30 = IF(Long30 == 1.0, band6, band7);
            track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == 1.0, band7, band6);
            track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long30 = this.FILLRGN(Long30 == 1.0, track1_Long30, track2_Long30);
            lRegion_Long30.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long30 = this.FILLRGN(Long30 == 0.0, track1_Long30, track2_Long30);
            sRegion_Long30.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 = IF(Long35 == 1.0, band7, band8);
            track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == 1.0, band8, band7);
            track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long35 = this.FILLRGN(Long35 == 1.0, track1_Long35, track2_Long35);
            lRegion_Long35.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long35 = this.FILLRGN(Long35 == 0.0, track1_Long35, track2_Long35);
            sRegion_Long35.SetAttrs("Brush#70800000");
            FormulaData track1_Long40 = IF(Long40 == 1.0, band8, band9);
            track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == 1.0, band9, band8);
            track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long40 = this.FILLRGN(Long40 == 1.0, track1_Long40, track2_Long40);
            lRegion_Long40.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long40 = this.FILLRGN(Long40 == 0.0, track1_Long40, track2_Long40);
            sRegion_Long40.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = IF(Long45 == 1.0, band9, band10);
            track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == 1.0, band10, band9);
            track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long45 = this.FILLRGN(Long45 == 1.0, track1_Long45, track2_Long45);
            lRegion_Long45.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long45 = this.FILLRGN(Long45 == 0.0, track1_Long45, track2_Long45);
            sRegion_Long45.SetAttrs("Brush#70800000");
            FormulaData track1_Long50 = IF(Long50 == 1.0, band10, band11);
            track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == 1.0, band11, band10);
            track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData lRegion_Long50 = this.FILLRGN(Long50 == 1.0, track1_Long50, track2_Long50);
            lRegion_Long50.SetAttrs("Brush#70008000");
            FormulaData sRegion_Long50 = this.FILLRGN(Long50 == 0.0, track1_Long50, track2_Long50);
            sRegion_Long50.SetAttrs("Brush#70800000");
            // Turns off text display for all twenty track series. Total and TotalA are not passed
            // here, so they keep their default display.
            this.SETTEXTVISIBLE(track1_Long5, false);
            this.SETTEXTVISIBLE(track2_Long5, false);
            this.SETTEXTVISIBLE(track1_Long10, false);
            this.SETTEXTVISIBLE(track2_Long10, false);
            this.SETTEXTVISIBLE(track1_Long15, false);
            this.SETTEXTVISIBLE(track2_Long15, false);
            this.SETTEXTVISIBLE(track1_Long20, false);
            this.SETTEXTVISIBLE(track2_Long20, false);
            this.SETTEXTVISIBLE(track1_Long25, false);
            this.SETTEXTVISIBLE(track2_Long25, false);
            this.SETTEXTVISIBLE(track1_Long30, false);
            this.SETTEXTVISIBLE(track2_Long30, false);
            this.SETTEXTVISIBLE(track1_Long35, false);
            this.SETTEXTVISIBLE(track2_Long35, false);
            this.SETTEXTVISIBLE(track1_Long40, false);
            this.SETTEXTVISIBLE(track2_Long40, false);
            this.SETTEXTVISIBLE(track1_Long45, false);
            this.SETTEXTVISIBLE(track2_Long45, false);
            this.SETTEXTVISIBLE(track1_Long50, false);
            this.SETTEXTVISIBLE(track2_Long50, false);

            // The series go out as Total and TotalA, then four series per period (track1, track2,
            // Long fill, not-Long fill) from 5 to 50. The Var, A, B, Short and band series are
            // left out.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, lRegion_Long5, sRegion_Long5, track1_Long10, track2_Long10, lRegion_Long10, sRegion_Long10, track1_Long15, track2_Long15, lRegion_Long15, sRegion_Long15, track1_Long20, track2_Long20, lRegion_Long20, sRegion_Long20, track1_Long25, track2_Long25, lRegion_Long25, sRegion_Long25, track1_Long30, track2_Long30, lRegion_Long30, sRegion_Long30, track1_Long35, track2_Long35, lRegion_Long35, sRegion_Long35, track1_Long40, track2_Long40, lRegion_Long40, sRegion_Long40, track1_Long45, track2_Long45, lRegion_Long45, sRegion_Long45, track1_Long50, track2_Long50, lRegion_Long50, sRegion_Long50 }, "");
        }

        /// <summary>
        /// The display name the platform shows for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// No description text is supplied.
        /// </summary>
        public override string Description {  get { return ""; } }
    }

}
