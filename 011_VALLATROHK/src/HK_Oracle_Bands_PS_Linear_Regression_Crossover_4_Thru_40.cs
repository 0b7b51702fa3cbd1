/*
 * Builds a chart study from closing prices over ten lookback periods: 4, 8, 12 and so on up to 40.
 * For each period it compares the linear-regression value of the close with the simple moving
 * average of the close. It then keeps a 1/0 Long state that holds whichever crossing happened most
 * recently. The ten states are summed and scaled into a 0–100 Total line with a three-bar average.
 * Each state is also drawn as a filled strip in its own 10-unit band, with the strips stacked from
 * 100 down to 0. All of this happens in one pass inside Run, which returns the plotted series as a
 * package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute files the formula under HK; the class declares no fields, so every
    /// value below is rebuilt on each call to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_4_Thru_40 : FormulaBase
    {
        /// <summary>
        /// Steps run strictly top to bottom because each series is derived from earlier ones: the
        /// Long flags must exist before Total and the tracks, and the band lines must exist before
        /// the tracks that pick between them.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before this.C is first read, so every series below is built from the data
            // supplied in DP.
            this.DataProvider = DP;
            // A marks bars where the regression value over the last 4 closes is above the 4-bar
            // average, and b marks bars where it is below; on a bar where the two are equal,
            // neither is set. The suffix in the names is not the period: here the suffix is 5 and
            // the period is 4, and every later block keeps the period at four fifths of its
            // suffix.
            FormulaData A5 = LRC(this.C, 4) > MA(this.C, 4); A5.Name = "A5";
            FormulaData b5 = LRC(this.C, 4) < MA(this.C, 4); b5.Name = "B5";
            // Long is 1 while the latest A bar is more recent than the latest b bar, so it stays
            // on through bars where neither condition holds. Example: A last true 2 bars ago and b
            // last true 5 bars ago gives 2 < 5, so Long is 1. Once b is true on the current bar,
            // its count is 0 and Long drops to 0.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(b5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Mirror of Long with the comparison reversed; only the Long flags feed Total, the
            // tracks and the fills below.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(b5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
            // Same construction with period 8; the following blocks repeat it for 12, 16, 20, 24,
            // 28, 32, 36 and 40. A change to the comparison has to be made in all ten blocks to
            // keep the strips comparable.
            FormulaData A10 = LRC(this.C, 8) > MA(this.C, 8); A10.Name = "A10";
            FormulaData b10 = LRC(this.C, 8) < MA(this.C, 8); b10.Name = "b10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(b10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(b10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
            FormulaData A15 = LRC(this.C, 12) > MA(this.C, 12); A15.Name = "A15";
            FormulaData b15 = LRC(this.C, 12) < MA(this.C, 12); b15.Name = "b15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(b15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(b15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
            FormulaData A20 = LRC(this.C, 16) > MA(this.C, 16); A20.Name = "A20";
            FormulaData b20 = LRC(this.C, 16) < MA(this.C, 16); b20.Name = "b20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(b20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(b20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");
            FormulaData A25 = LRC(this.C, 20) > MA(this.C, 20); A25.Name = "A25";
            FormulaData B25 = LRC(this.C, 20) < MA(this.C, 20); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25";Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");
            FormulaData A30 = LRC(this.C,24) > MA(this.C, 24); A30.Name = "A30";
            FormulaData b30 = LRC(this.C, 24) < MA(this.C, 24); b30.Name = "b30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(b30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(b30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");
            FormulaData A35 = LRC(this.C, 28) > MA(this.C, 28); A35.Name = "A35";
            FormulaData b35 = LRC(this.C, 28) < MA(this.C, 28); b35.Name = "b35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(b35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(b35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");
            FormulaData A40 = LRC(this.C, 32) > MA(this.C, 32); A40.Name = "A40";
            FormulaData b40 = LRC(this.C, 32) < MA(this.C, 32); b40.Name = "b40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(b40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(b40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");
            FormulaData A45 = LRC(this.C, 36) > MA(this.C, 36); A45.Name = "A45";
            FormulaData B45 = LRC(this.C, 36) < MA(this.C, 36); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");
            // The longest period, 40, whose Long50 drives the bottom strip between band10 and
            // band11.
            FormulaData A50 = LRC(this.C, 40) > MA(this.C, 40); A50.Name = "A50";
            FormulaData B50 = LRC(this.C, 40) < MA(this.C, 40); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");
            
            // Each Long flag is 0 or 1, so the sum counts how many of the ten periods are long,
            // and the factor 10 maps that count onto 0–100. Example: seven long periods give 7 ×
            // 10 = 70, and all ten give 100, which is the height of band1.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * (FormulaData) 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar simple average of Total, which smooths single-bar flips; Totals of 60, 70
            // and 80 give 70.
            FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series that define the band grid: 11 equal
            // divisions between 0 and 110.
            FormulaData width = (FormulaData)11; width.Name = "width";
            FormulaData lowest = (FormulaData)0; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110; highest.Name = "highest";
            // (110 − 0) / 11 = 10, so each band is ten units tall; changing highest or width moves
            // every band line and strip.
            FormulaData BandWidth = ((highest - lowest) / width); BandWidth.Name = "BandWidth";
            // band1 = 110 − 10 = 100, and each following line steps down by 10, ending with band11
            // at 0. Band i and band i+1 bound the strip for the i-th period, so period 4 sits at
            // the top between 100 and 90.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // When Long5 is 1, track1 takes the upper line band1 (100) and track2 the lower line
            // band2 (90); when Long5 is 0, they swap. Both tracks therefore always lie on the same
            // two lines, and only their order changes with the state.
            FormulaData track1_Long5 = IF(Long5 == (FormulaData)1, band1, band2); track1_Long5.Name = "track1_Long5";  track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == (FormulaData)1, band2, band1); track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // FILLRGN fills the region between the two tracks, using the brush set here, on bars
            // where Long5 is 1.
            FormulaData long5_GreenUp = FILLRGN(Long5 == (FormulaData)1, track1_Long5, track2_Long5);  long5_GreenUp.SetAttrs("Brush#70008000");
            // Complementary fill for bars where Long5 is 0, drawn between the same two tracks with
            // its own brush, so the strip shows each state in a different colour.
            FormulaData short5_RedDown = FILLRGN(Long5 == (FormulaData)0, track1_Long5, track2_Long5);  short5_RedDown.SetAttrs("Brush#70800000");
  
            // Same layout one band lower: Long10 uses band2 (90) and band3 (80). Each later block
            // steps down one more band, down to Long50 between band10 (10) and band11 (0).
            FormulaData track1_Long10 = IF(Long10 == (FormulaData)1, band2, band3); track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == (FormulaData)1, band3, band2); track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData long10_GreenUp = FILLRGN(Long10 == (FormulaData)1, track1_Long10, track2_Long10); long10_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short10_RedDown = FILLRGN(Long10 == (FormulaData)0, track1_Long10, track2_Long10); short10_RedDown.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == (FormulaData)1, band3, band4); track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == (FormulaData)1, band4, band3); track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData long15_GreenUp = FILLRGN(Long15 == (FormulaData)1, track1_Long15, track2_Long15); long15_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short15_RedDown = FILLRGN(Long15 == (FormulaData)0, track1_Long15, track2_Long15); short15_RedDown.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == (FormulaData)1, band4, band5); track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == (FormulaData)1, band5, band4); track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData long20_GreenUp = FILLRGN(Long20 == (FormulaData)1, track1_Long20, track2_Long20); long20_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short20_RedDown = FILLRGN(Long20 == (FormulaData)0, track1_Long20, track2_Long20); short20_RedDown.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == (FormulaData)1, band5, band6); track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == (FormulaData)1, band6, band5); track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData long25_GreenUp = FILLRGN(Long25 == (FormulaData)1, track1_Long25, track2_Long25); long25_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short25_RedDown = FILLRGN(Long25 == (FormulaData)0, track1_Long25, track2_Long25); short25_RedDown.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == (FormulaData)1, band6, band7); track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == (FormulaData)1, band7, band6); track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData long30_GreenUp = FILLRGN(Long30 == (FormulaData)1, track1_Long30, track2_Long30); long30_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short30_RedDown = FILLRGN(Long30 == (FormulaData)0, track1_Long30, track2_Long30); short30_RedDown.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == (FormulaData)1, band7, band8); track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == (FormulaData)1, band8, band7); track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData long35_GreenUp = FILLRGN(Long35 == (FormulaData)1, track1_Long35, track2_Long35); long35_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short35_RedDown = FILLRGN(Long35 == (FormulaData)0, track1_Long35, track2_Long35); short35_RedDown.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == (FormulaData)1, band8, band9); track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == (FormulaData)1, band9, band8 ); track2_Long40.Name = "track2_Long40";track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData long40_GreenUp = FILLRGN(Long40 == (FormulaData)1, track1_Long40, track2_Long40); long40_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short40_RedDown = FILLRGN(Long40 == (FormulaData)0, track1_Long40, track2_Long40); short40_RedDown.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == (FormulaData)1, band9, band10); track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == (FormulaData)1, band10, band9); track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData long45_GreenUp = FILLRGN(Long45 == (FormulaData)1, track1_Long45, track2_Long45); long45_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short45_RedDown = FILLRGN(Long45 == (FormulaData)0, track1_Long45, track2_Long45); short45_RedDown.SetAttrs("Brush#70800000");

            // Bottom strip for the 40-bar period, resting on band11 at 0.
            FormulaData track1_Long50 = IF(Long50 == (FormulaData)1, band10, band11); track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == (FormulaData)1, band11, band10); track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData long50_GreenUp = FILLRGN(Long50 == (FormulaData)1, track1_Long50, track2_Long50); long50_GreenUp.SetAttrs("Brush#70008000");
            FormulaData short50_RedDown = FILLRGN(Long50 == (FormulaData)0, track1_Long50, track2_Long50); short50_RedDown.SetAttrs("Brush#70800000");

            // Turns text display off for each of the twenty track series; Total and TotalA are not
            // passed here and keep their default setting.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10,false);
            SETTEXTVISIBLE(track2_Long10,false);
            SETTEXTVISIBLE(track1_Long15,false);
            SETTEXTVISIBLE(track2_Long15,false);
            SETTEXTVISIBLE(track1_Long20,false);
            SETTEXTVISIBLE(track2_Long20,false);
            SETTEXTVISIBLE(track1_Long25,false);
            SETTEXTVISIBLE(track2_Long25,false);
            SETTEXTVISIBLE(track1_Long30,false);
            SETTEXTVISIBLE(track2_Long30,false);
            SETTEXTVISIBLE(track1_Long35,false);
            SETTEXTVISIBLE(track2_Long35,false);
            SETTEXTVISIBLE(track1_Long40,false);
            SETTEXTVISIBLE(track2_Long40,false);
            SETTEXTVISIBLE(track1_Long45,false);
            SETTEXTVISIBLE(track2_Long45,false);
            SETTEXTVISIBLE(track1_Long50,false);
            SETTEXTVISIBLE(track2_Long50,false);

            // The package holds Total and TotalA first. After them, for each period from the top
            // strip down, it holds that period's two tracks, its upward fill and its downward
            // fill. The band lines and the A, b, Long and Short series are not placed in the
            // array.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_Long5, track2_Long5, long5_GreenUp, short5_RedDown, track1_Long10, track2_Long10, long10_GreenUp, short10_RedDown, track1_Long15, track2_Long15, long15_GreenUp, short15_RedDown, track1_Long20, track2_Long20, long20_GreenUp, short20_RedDown, track1_Long25, track2_Long25, long25_GreenUp, short25_RedDown, track1_Long30, track2_Long30, long30_GreenUp, short30_RedDown, track1_Long35, track2_Long35, long35_GreenUp, short35_RedDown, track1_Long40, track2_Long40, long40_GreenUp, short40_RedDown, track1_Long45, track2_Long45, long45_GreenUp, short45_RedDown, track1_Long50, track2_Long50, long50_GreenUp, short50_RedDown }, "");
        }
        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands";}
        }
        /// <summary>
        /// The formula reports an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
