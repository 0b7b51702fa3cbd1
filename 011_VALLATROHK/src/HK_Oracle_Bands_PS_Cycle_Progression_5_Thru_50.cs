/*
 * Builds a chart study that scores closing-price direction over ten lookback windows, from 5 to 50
 * bars in steps of 5. For each window it counts rising and falling closes, keeps a latched
 * long/short state, and adds the long states into one score from 0 to 100 plus a 3-bar average of
 * that score. Each window also gets its own horizontal stripe on a fixed 0 to 110 scale. The
 * stripe is filled with one brush while its window is long and with another while it is not.
 * Everything is computed in a single Run call, which returns the score, its average and four
 * series per window as one package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute places the study under the "HK" category; the class itself holds no state
    /// beyond what Run builds on each call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50 : FormulaBase
    {
		public HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50() : base()
		{
		}

        /// <summary>
        /// Builds every series in one pass, each from the ones before it, so the declarations
        /// cannot be reordered past their inputs. The window blocks are textually identical apart
        /// from the length, so a change to one window's rule must be repeated in all ten.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any expression is built, so that C and the series
            // functions below operate on this call's data.
            base.DataProvider = DP;
			// Counts closes above the prior close and closes below it over the last 5 bars; B5 is
			// true when falls outnumber rises. An unchanged close counts in neither sum. For
			// example, 3 ups, 1 down and 1 flat give a false B5.
			FormulaData B5 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 5) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 5);
			B5.Name = "B5";
			// A5 is the mirror test, true when rises outnumber falls; with 3 ups, 1 down and 1
			// flat it is true. When the counts tie, for example 2 ups, 2 downs and 1 flat, both A5
			// and B5 are false.
			FormulaData A5 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 5) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 5);
			A5.Name = "A5";
			// Long5 asks whether A5 was true more recently than B5, so the state latches. On a
			// tied bar, where neither condition fires, both bar counts grow by one and Long5 keeps
			// the value it had before. A5 and B5 can never be true on the same bar, so the two
			// counts differ once both conditions have occurred at least once.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			// Short5 is the reverse comparison of the same two bar counts.
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The same count-and-latch pattern repeats for the 10-bar window. Only the window
			// length changes, and the longer sums need more history before both conditions have
			// fired.
			FormulaData B10 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 10) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 10);
			B10.Name = "B10";
			FormulaData A10 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 10) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 10);
			A10.Name = "A10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			FormulaData B15 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 15) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 15);
			B15.Name = "B15";
			FormulaData A15 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 15) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 15);
			A15.Name = "A15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			FormulaData B20 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 20) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 20);
			B20.Name = "B20";
			FormulaData A20 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 20) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 20);
			A20.Name = "A20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			FormulaData B25 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 25) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 25);
			B25.Name = "B25";
			FormulaData A25 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 25) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 25);
			A25.Name = "A25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			FormulaData B30 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 30) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 30);
			B30.Name = "B30";
			FormulaData A30 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 30) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 30);
			A30.Name = "A30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			FormulaData B35 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 35) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 35);
			B35.Name = "B35";
			FormulaData A35 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 35) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 35);
			A35.Name = "A35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			FormulaData B40 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 40) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 40);
			B40.Name = "B40";
			FormulaData A40 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 40) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 40);
			A40.Name = "A40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			FormulaData B45 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 45) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 45);
			B45.Name = "B45";
			FormulaData A45 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 45) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 45);
			A45.Name = "A45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			FormulaData B50 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 50) < SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 50);
			B50.Name = "B50";
			FormulaData A50 = SUM(IF(C > REF(C, 1), (FormulaData)1, (FormulaData)0), 50) > SUM(IF(C < REF(C, 1), (FormulaData)1, (FormulaData)0), 50);
			A50.Name = "A50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// Each Long flag contributes 1 when true and 0 when false, so the sum runs from 0 to
			// 10 and the score from 0 to 100. For example, if only the 5, 10 and 15 bar windows
			// are long, the total is 30.
			FormulaData total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * (FormulaData)10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			// This is a plain 3-bar moving average of the score; totals of 30, 40 and 50 on
			// consecutive bars give 40 on the third bar.
			FormulaData totalA = MA(total, 3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
			// Width, lowest and highest are constant series that fix the stripe layout; changing
			// any of them moves every band below.
			FormulaData width = (FormulaData)11;
			width.Name = "width";
			FormulaData lowest = (FormulaData)0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)110;
			highest.Name = "highest";
			// (110 - 0) / 11 gives a band width of 10, so band1 through band11 land at 100, 90 and
			// so on down to 0.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band is the one above it minus BandWidth. Band1 sits one width below highest,
			// which leaves the space between 100 and 110 without a stripe.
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
			// Band11 reaches 0, the lower edge of the last stripe; a different width would need a
			// different number of bands to end at lowest.
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// The 5-bar window owns the stripe between band1 (100) and band2 (90). The two track
			// lines trade places with the state: track1 is the upper edge while Long5 is true and
			// the lower edge otherwise. Both lines still span the same stripe.
			FormulaData track1_Long5 = IF(Long5 == (FormulaData)1, band1, band2);
			track1_Long5.Name = "track1_Long5";
			track1_Long5.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long5 = IF(Long5 == (FormulaData)1, band2, band1);
			track2_Long5.Name = "track2_Long5";
			track2_Long5.SetAttrs(" width2,ColorBlack");
			// The fill is drawn between the two tracks only on bars where Long5 is 1, using the
			// first brush.
			FormulaData FillRegion_Long5 = FILLRGN(Long5 == (FormulaData)1, track1_Long5, track2_Long5);
			FillRegion_Long5.SetAttrs("Brush#70008000");
			// This fill covers the complementary bars where Long5 is 0, using the second brush.
			// Between them, the two fills colour every bar of the stripe with exactly one of the
			// two brushes.
			FormulaData FillRegion2_Long5 = FILLRGN(Long5 == (FormulaData)0, track1_Long5, track2_Long5);
			FillRegion2_Long5.SetAttrs("Brush#70800000");
			// The 10-bar window repeats the pattern one stripe lower, between band2 and band3.
			// Each later window steps down one band in the same way.
			FormulaData track1_Long10 = IF(Long10 == (FormulaData)1, band2, band3);
			track1_Long10.Name = "track1_Long10";
			track1_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long10 = IF(Long10 == (FormulaData)1, band3, band2);
			track2_Long10.Name = "track2_Long10";
			track2_Long10.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long10 = FILLRGN(Long10 == (FormulaData)1, track1_Long10, track2_Long10);
			FillRegion_Long10.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long10 = FILLRGN(Long10 == (FormulaData)0, track1_Long10, track2_Long10);
			FillRegion2_Long10.SetAttrs("Brush#70800000");
			FormulaData track1_Long15 = IF(Long15 == (FormulaData)1, band3, band4);
			track1_Long15.Name = "track1_Long15";
			track1_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long15 = IF(Long15 == (FormulaData)1, band4, band3);
			track2_Long15.Name = "track2_Long15";
			track2_Long15.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long15 = FILLRGN(Long15 == (FormulaData)1, track1_Long15, track2_Long15);
			FillRegion_Long15.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long15 = FILLRGN(Long15 == (FormulaData)0, track1_Long15, track2_Long15);
			FillRegion2_Long15.SetAttrs("Brush#70800000");
			FormulaData track1_Long20 = IF(Long20 == (FormulaData)1, band4, band5);
			track1_Long20.Name = "track1_Long20";
			track1_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long20 = IF(Long20 == (FormulaData)1, band5, band4);
			track2_Long20.Name = "track2_Long20";
			track2_Long20.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long20 = FILLRGN(Long20 == (FormulaData)1, track1_Long20, track2_Long20);
			FillRegion_Long20.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long20 = FILLRGN(Long20 == (FormulaData)0, track1_Long20, track2_Long20);
			FillRegion2_Long20.SetAttrs("Brush#70800000");
			FormulaData track1_Long25 = IF(Long25 == (FormulaData)1, band5, band6);
			track1_Long25.Name = "track1_Long25";
			track1_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long25 = IF(Long25 == (FormulaData)1, band6, band5);
			track2_Long25.Name = "track2_Long25";
			track2_Long25.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long25 = FILLRGN(Long25 == (FormulaData)1, track1_Long25, track2_Long25);
			FillRegion_Long25.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long25 = FILLRGN(Long25 == (FormulaData)0, track1_Long25, track2_Long25);
			FillRegion2_Long25.SetAttrs("Brush#70800000");
			FormulaData track1_Long30 = IF(Long30 == (FormulaData)1, band6, band7);
			track1_Long30.Name = "track1_Long30";
			track1_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long30 = IF(Long30 == (FormulaData)1, band7, band6);
			track2_Long30.Name = "track2_Long30";
			track2_Long30.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long30 = FILLRGN(Long30 == (FormulaData)1, track1_Long30, track2_Long30);
			FillRegion_Long30.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long30 = FILLRGN(Long30 == (FormulaData)0, track1_Long30, track2_Long30);
			FillRegion2_Long30.SetAttrs("Brush#70800000");
			FormulaData track1_Long35 = IF(Long35 == (FormulaData)1, band7, band8);
			track1_Long35.Name = "track1_Long35";
			track1_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long35 = IF(Long35 == (FormulaData)1, band8, band7);
			track2_Long35.Name = "track2_Long35";
			track2_Long35.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long35 = FILLRGN(Long35 == (FormulaData)1, track1_Long35, track2_Long35);
			FillRegion_Long35.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long35 = FILLRGN(Long35 == (FormulaData)0, track1_Long35, track2_Long35);
			FillRegion2_Long35.SetAttrs("Brush#70800000");
			FormulaData track1_Long40 = IF(Long40 == (FormulaData)1, band8, band9);
			track1_Long40.Name = "track1_Long40";
			track1_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long40 = IF(Long40 == (FormulaData)1, band9, band8);
			track2_Long40.Name = "track2_Long40";
			track2_Long40.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long40 = FILLRGN(Long40 == (FormulaData)1, track1_Long40, track2_Long40);
			FillRegion_Long40.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long40 = FILLRGN(Long40 == (FormulaData)0, track1_Long40, track2_Long40);
			FillRegion2_Long40.SetAttrs("Brush#70800000");
			FormulaData track1_Long45 = IF(Long45 == (FormulaData)1, band9, band10);
			track1_Long45.Name = "track1_Long45";
			track1_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long45 = IF(Long45 == (FormulaData)1, band10, band9);
			track2_Long45.Name = "track2_Long45";
			track2_Long45.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long45 = FILLRGN(Long45 == (FormulaData)1, track1_Long45, track2_Long45);
			FillRegion_Long45.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long45 = FILLRGN(Long45 == (FormulaData)0, track1_Long45, track2_Long45);
			FillRegion2_Long45.SetAttrs("Brush#70800000");
			// The 50-bar window takes the bottom stripe, between band10 (10) and band11 (0).
			FormulaData track1_Long50 = IF(Long50 == (FormulaData)1, band10, band11);
			track1_Long50.Name = "track1_Long50";
			track1_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData track2_Long50 = IF(Long50 == (FormulaData)1, band11, band10);
			track2_Long50.Name = "track2_Long50";
			track2_Long50.SetAttrs(" width2,ColorBlack");
			FormulaData FillRegion_Long50 = FILLRGN(Long50 == (FormulaData)1, track1_Long50, track2_Long50);
			FillRegion_Long50.SetAttrs("Brush#70008000");
			FormulaData FillRegion2_Long50 = FILLRGN(Long50 == (FormulaData)0, track1_Long50, track2_Long50);
			FillRegion2_Long50.SetAttrs("Brush#70800000");
			// Value text is hidden for every track line, so only the lines and fills show and no
			// numbers are printed for them.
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
			// The output order is the score, its average, then four series for each window from 5
			// to 50: track1, track2, the long fill and the other fill. The intermediate counts,
			// the Short flags and the bands themselves are not in the package.
			return new FormulaPackage(new FormulaData[] { total, totalA, track1_Long5, track2_Long5, FillRegion_Long5, FillRegion2_Long5, track1_Long10, track2_Long10, FillRegion_Long10, FillRegion2_Long10, track1_Long15, track2_Long15, FillRegion_Long15, FillRegion2_Long15, track1_Long20, track2_Long20, FillRegion_Long20, FillRegion2_Long20, track1_Long25, track2_Long25, FillRegion_Long25, FillRegion2_Long25, track1_Long30, track2_Long30, FillRegion_Long30, FillRegion2_Long30, track1_Long35, track2_Long35, FillRegion_Long35, FillRegion2_Long35, track1_Long40, track2_Long40, FillRegion_Long40, FillRegion2_Long40, track1_Long45, track2_Long45, FillRegion_Long45, FillRegion2_Long45, track1_Long50, track2_Long50, FillRegion_Long50, FillRegion2_Long50 }, "");
        }

        /// <summary>
        /// This is the name the platform displays for the study.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
