/*
 * Builds a chart indicator that scores the close-price trend over ten regression lengths, from 5
 * to 50 bars in steps of 5, and draws each result as a shaded lane. For each length, the
 * regression slope divided by the close is compared with its own 15-bar average. Whichever side it
 * was last strictly on sets a 0/1 long flag. The ten flags are summed into a 0–100 total with a
 * 3-bar smoothed copy. Fixed band levels split that same 0–100 scale into ten lanes, one per
 * length, and each lane is filled with one of two brushes according to that length's flag.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Tags the class with the "HK" user category.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v3_5_Thru_50() : base() { }

		/// <summary>
		/// Each FormulaData here is a whole series over the provider's bars, so the arithmetic,
		/// comparisons and IF calls below work bar by bar rather than on single numbers.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
            // C and the series functions below draw on the data provider, so it is assigned before
            // any of them is called.
            this.DataProvider = DP;

            // Slope of a 5-bar linear regression of the close, divided by the close so the value
            // is a fraction of price per bar and can be compared across price levels; e.g. a slope
            // of 0.5 at a close of 50 gives 0.01.
            FormulaData Var5 = SLOPELR(C, fd(5)) / C; Var5.Name = "Var5";
            // A and B mark bars strictly above or strictly below the 15-bar average of the ratio.
            // A bar exactly on the average sets neither, so both BARSSINCE counts below grow by
            // one and the flags keep their previous state.
            FormulaData A5 = Var5 > MA(Var5, fd(15)); A5.Name = "A5";
            FormulaData B5 = Var5 < MA(Var5, fd(15)); B5.Name = "B5"; 
            // Long5 is 1 when the last above-average bar is more recent than the last
            // below-average bar. For example, above 2 bars ago and below 6 bars ago gives 2 < 6,
            // so Long5 is 1 and Short5 is 0. Equal counts make both flags 0.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            // Mirror of the Long5 comparison, with the opposite colour attribute.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Same pattern with a 10-bar regression. The blocks through 50 bars differ only in
            // regression length, while the 15-bar average used for the comparison stays fixed for
            // all of them.
            FormulaData Var10 = SLOPELR(C, fd(10)) / C; Var10.Name = "Var10";
            FormulaData A10 = Var10 > MA(Var10, fd(15)); A10.Name = "A10";
            FormulaData B10 = Var10 < MA(Var10, fd(15)); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            FormulaData Var15 = SLOPELR(C, fd(15)) / C; Var15.Name = "Var15";
            FormulaData A15 = Var15 > MA(Var15, fd(15)); A15.Name = "A15";
            FormulaData B15 = Var15 < MA(Var15, fd(15)); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            FormulaData Var20 = SLOPELR(C, fd(20)) / C; Var20.Name = "Var20";
            FormulaData A20 = Var20 > MA(Var20, fd(15)); A20.Name = "A20";
            FormulaData B20 = Var20 < MA(Var20, fd(15)); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            FormulaData Var25 = SLOPELR(C, fd(25)) / C; Var25.Name = "Var25";
            FormulaData A25 = Var25 > MA(Var25, fd(15)); A25.Name = "A25";
            FormulaData B25 = Var25 < MA(Var25, fd(15)); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            FormulaData Var30 = SLOPELR(C, fd(30)) / C; Var30.Name = "Var30";
            FormulaData A30 = Var30 > MA(Var30, fd(15)); A30.Name = "A30";
            FormulaData B30 = Var30 < MA(Var30, fd(15)); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            FormulaData Var35 = SLOPELR(C, fd(35)) / C; Var35.Name = "Var35";
            FormulaData A35 = Var35 > MA(Var35, fd(15)); A35.Name = "A35";
            FormulaData B35 = Var35 < MA(Var35, fd(15)); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            FormulaData Var40 = SLOPELR(C, fd(40)) / C; Var40.Name = "Var40";
            FormulaData A40 = Var40 > MA(Var40, fd(15)); A40.Name = "A40";
            FormulaData B40 = Var40 < MA(Var40, fd(15)); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            FormulaData Var45 = SLOPELR(C, fd(45)) / C; Var45.Name = "Var45";
            FormulaData A45 = Var45 > MA(Var45, fd(15)); A45.Name = "A45";
            FormulaData B45 = Var45 < MA(Var45, fd(15)); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // Longest regression length. With the 15-bar average applied on top, this series needs
            // the most bars of history before its flag has values to compare.
            FormulaData Var50 = SLOPELR(C, fd(50)) / C; Var50.Name = "Var50";
            FormulaData A50 = Var50 > MA(Var50, fd(15)); A50.Name = "A50";
            FormulaData B50 = Var50 < MA(Var50, fd(15)); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");

            // Each Long flag is 0 or 1, so the sum counts how many of the ten lengths are long,
            // and the factor 10 maps that count onto 0–100. For example, 7 long flags give 70, and
            // all ten give 100.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * fd(10); 
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // 3-bar moving average of the total; e.g. totals of 60, 70 and 80 on consecutive bars
            // give 70 on the third bar.
            FormulaData TotalA = MA(Total, fd(3)); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            FormulaData width = fd(11); width.Name = "width";
            FormulaData lowest = fd(0); lowest.Name = "lowest";
            FormulaData highest = fd(110); highest.Name = "highest";
            // With these constants the band width is (110 - 0) / 11 = 10, which matches the step
            // of 10 in Total.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // band1 sits one width below highest, at 100. Each following band is one width lower,
            // so band k equals 110 - 10k, ending with band11 at 0. The ten gaps between
            // consecutive bands are the lanes, on the same 0–100 scale as Total.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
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

            // The lane for the 5-bar length spans band1 (100) to band2 (90). track1 takes the
            // upper edge when Long5 is 1 and the lower edge otherwise, and track2 takes the other
            // edge. Both lines therefore always lie on the lane's two edges, and only their order
            // flips with the flag.
            FormulaData track1_Long5 = IF(Long5 == fd(1), band1, band2);
            track1_Long5.Name = "track1_Long5"; track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF(Long5 == fd(1), band2, band1);
            track2_Long5.Name = "track2_Long5"; track2_Long5.SetAttrs(" width2,ColorBlack");
            // Fills the space between the two tracks with the first brush on bars where Long5 is
            // 1.
            FormulaData fillrgn_Long5 = FILLRGN(Long5 == fd(1), track1_Long5, track2_Long5);
            fillrgn_Long5.SetAttrs("Brush#70008000");
            // This fill keys on Long5 being 0 rather than on Short5. Every bar that is not long,
            // including bars where both flags are 0, gets the second brush, so across bars where
            // Long5 is 0 or 1 the two fills cover the lane.
            FormulaData fillrgn_Short5 = FILLRGN(Long5 == fd(0), track1_Long5, track2_Long5);
            fillrgn_Short5.SetAttrs("Brush#70800000");

            // Next lane down, band2 (90) to band3 (80), driven by the 10-bar flag. Each later
            // block shifts one band lower.
            FormulaData track1_Long10 = IF(Long10 == fd(1), band2, band3);
            track1_Long10.Name = "track1_Long10"; track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF(Long10 == fd(1), band3, band2);
            track2_Long10.Name = "track2_Long10"; track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long10 = FILLRGN(Long10 == fd(1), track1_Long10, track2_Long10);
            fillrgn_Long10.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short10 = FILLRGN(Long10 == fd(0), track1_Long10, track2_Long10);
            fillrgn_Short10.SetAttrs("Brush#70800000");

            FormulaData track1_Long15 = IF(Long15 == fd(1), band3, band4);
            track1_Long15.Name = "track1_Long15"; track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF(Long15 == fd(1), band4, band3);
            track2_Long15.Name = "track2_Long15"; track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long15 = FILLRGN(Long15 == fd(1), track1_Long15, track2_Long15);
            fillrgn_Long15.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short15 = FILLRGN(Long15 == fd(0), track1_Long15, track2_Long15);
            fillrgn_Short15.SetAttrs("Brush#70800000");

            FormulaData track1_Long20 = IF(Long20 == fd(1), band4, band5);
            track1_Long20.Name = "track1_Long20"; track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF(Long20 == fd(1), band5, band4);
            track2_Long20.Name = "track2_Long20"; track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long20 = FILLRGN(Long20 == fd(1), track1_Long20, track2_Long20);
            fillrgn_Long20.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short20 = FILLRGN(Long20 == fd(0), track1_Long20, track2_Long20);
            fillrgn_Short20.SetAttrs("Brush#70800000");

            FormulaData track1_Long25 = IF(Long25 == fd(1), band5, band6);
            track1_Long25.Name = "track1_Long25"; track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF(Long25 == fd(1), band6, band5);
            track2_Long25.Name = "track2_Long25"; track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long25 = FILLRGN(Long25 == fd(1), track1_Long25, track2_Long25);
            fillrgn_Long25.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short25 = FILLRGN(Long25 == fd(0), track1_Long25, track2_Long25);
            fillrgn_Short25.SetAttrs("Brush#70800000");

            FormulaData track1_Long30 = IF(Long30 == fd(1), band6, band7);
            track1_Long30.Name = "track1_Long30"; track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF(Long30 == fd(1), band7, band6);
            track2_Long30.Name = "track2_Long30"; track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long30 = FILLRGN(Long30 == fd(1), track1_Long30, track2_Long30);
            fillrgn_Long30.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short30 = FILLRGN(Long30 == fd(0), track1_Long30, track2_Long30);
            fillrgn_Short30.SetAttrs("Brush#70800000");

            FormulaData track1_Long35 = IF(Long35 == fd(1), band7, band8);
            track1_Long35.Name = "track1_Long35"; track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF(Long35 == fd(1), band8, band7);
            track2_Long35.Name = "track2_Long35"; track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long35 = FILLRGN(Long35 == fd(1), track1_Long35, track2_Long35);
            fillrgn_Long35.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short35 = FILLRGN(Long35 == fd(0), track1_Long35, track2_Long35);
            fillrgn_Short35.SetAttrs("Brush#70800000");

            FormulaData track1_Long40 = IF(Long40 == fd(1), band8, band9);
            track1_Long40.Name = "track1_Long40"; track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF(Long40 == fd(1), band9, band8);
            track2_Long40.Name = "track2_Long40"; track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long40 = FILLRGN(Long40 == fd(1), track1_Long40, track2_Long40);
            fillrgn_Long40.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short40 = FILLRGN(Long40 == fd(0), track1_Long40, track2_Long40);
            fillrgn_Short40.SetAttrs("Brush#70800000");

            FormulaData track1_Long45 = IF(Long45 == fd(1), band9, band10);
            track1_Long45.Name = "track1_Long45"; track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF(Long45 == fd(1), band10, band9);
            track2_Long45.Name = "track2_Long45"; track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long45 = FILLRGN(Long45 == fd(1), track1_Long45, track2_Long45);
            fillrgn_Long45.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short45 = FILLRGN(Long45 == fd(0), track1_Long45, track2_Long45);
            fillrgn_Short45.SetAttrs("Brush#70800000");

            // Bottom lane, band10 (10) to band11 (0), driven by the 50-bar flag.
            FormulaData track1_Long50 = IF(Long50 == fd(1), band10, band11);
            track1_Long50.Name = "track1_Long50"; track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF(Long50 == fd(1), band11, band10);
            track2_Long50.Name = "track2_Long50"; track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData fillrgn_Long50 = FILLRGN(Long50 == fd(1), track1_Long50, track2_Long50);
            fillrgn_Long50.SetAttrs("Brush#70008000");
            FormulaData fillrgn_Short50 = FILLRGN(Long50 == fd(0), track1_Long50, track2_Long50);
            fillrgn_Short50.SetAttrs("Brush#70800000");

            // Turns off the text display of all twenty track series.
            SETTEXTVISIBLE(track1_Long5, false);
            SETTEXTVISIBLE(track2_Long5, false);
            SETTEXTVISIBLE(track1_Long10, false);
            SETTEXTVISIBLE(track2_Long10, false);
            SETTEXTVISIBLE(track1_Long15, false);
            SETTEXTVISIBLE(track2_Long15, false);
            SETTEXTVISIBLE(track1_Long20, false);
            SETTEXTVISIBLE(track2_Long20, false);
            SETTEXTVISIBLE(track1_Long25, false);
            SETTEXTVISIBLE(track2_Long25, false);
            SETTEXTVISIBLE(track1_Long30, false);
            SETTEXTVISIBLE(track2_Long30, false);
            SETTEXTVISIBLE(track1_Long35, false);
            SETTEXTVISIBLE(track2_Long35, false);
            SETTEXTVISIBLE(track1_Long40, false);
            SETTEXTVISIBLE(track2_Long40, false);
            SETTEXTVISIBLE(track1_Long45, false);
            SETTEXTVISIBLE(track2_Long45, false);
            SETTEXTVISIBLE(track1_Long50, false);
            SETTEXTVISIBLE(track2_Long50, false);

            // Series come back in this order: the total and its average first, then four series
            // per length from 5 to 50 (two tracks, the long fill and the not-long fill). The band,
            // ratio and flag series are not listed, so they feed these calculations without being
            // returned on their own.
            return new FormulaPackage(new[] { 
			Total, 
            TotalA,
			                         
			track1_Long5, 
			track2_Long5,
            fillrgn_Long5, 
			fillrgn_Short5,
			                            
			track1_Long10,
			track2_Long10, 
			fillrgn_Long10, 
			fillrgn_Short10,
			
			track1_Long15,
			track2_Long15,
			fillrgn_Long15, 
			fillrgn_Short15,
			
			track1_Long20,
			track2_Long20, 
			fillrgn_Long20, 
			fillrgn_Short20,
			
			track1_Long25,
			track2_Long25,
			fillrgn_Long25, 
			fillrgn_Short25,
			
			track1_Long30,
			track2_Long30,
			fillrgn_Long30, 
			fillrgn_Short30,
			
			track1_Long35,
			track2_Long35,
			fillrgn_Long35, 
			fillrgn_Short35,
			
			track1_Long40,
			track2_Long40,
			fillrgn_Long40, 
			fillrgn_Short40,
			
			track1_Long45,
			track2_Long45,
			fillrgn_Long45, 
			fillrgn_Short45,
			
			track1_Long50,
			track2_Long50,
			fillrgn_Long50, 
			fillrgn_Short50,
			
			
            }, "");
		}

        /// <summary>
        /// Display name reported to the host for this formula.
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
