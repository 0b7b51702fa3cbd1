/*
 * Turns price bars into ten on/off buying-pressure flags and draws them as a stacked strip chart
 * with a summary line. Run computes a smoothed per-bar buying-pressure score for ten averaging
 * periods and marks each as 1 when it is above 50. It sums the flags into a 0 to 100 total and
 * gives that total a short moving average. Each flag is also mapped onto its own 10-unit strip
 * between two fixed band levels, filled one way when the flag is 1 and another way when it is 0.
 * All work happens in one call to Run, which returns the drawn series in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{

    /// <summary>
    /// Formula class placed under the "HK" category. It declares no fields of its own, so each call
    /// to Run builds every series afresh from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Buyers_4_Thru_40: FormulaBase
    {
        public HK_Oracle_Bands_Pct_Buyers_4_Thru_40(): base()
        {
          
        }

        /// <summary>
        /// Builds every series from the bars of DP and returns the ones to draw. The flags feed
        /// both Total and the fill strips, so changing a flag's formula moves the summary line and
        /// its strip together.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series below is read, so the formulas work on DP's bars.
            DataProvider = DP;
            // Buying pressure per bar is ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100. Each part
            // lies between 0 and HIGH-LOW, so the value ranges from 0 to 100. For example, HIGH
            // 10, OPEN 4, CLOSE 9, LOW 2 gives (6+7)/8/2*100 = 81.25. A bar with HIGH equal to LOW
            // counts as 50.
            FormulaData AB5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 4), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
            // The suffix in each AB name counts in fives while its averaging period counts in
            // fours: AB5 uses 4 bars and AB50 uses 40.
            AB5.Name = "AB5";

						// Same score as AB5 with an 8-bar average instead of 4, and each later
						// flag adds 4 more bars. The first average is then averaged twice more
						// over 2 bars. The flag is 1 only when the result is strictly above 50, so
						// a smoothed value of exactly 50 gives 0, as from a run of bars with HIGH
						// equal to LOW.
						FormulaData AB10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 8), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB10.Name = "AB10";

						FormulaData AB15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB15.Name = "AB15";

						FormulaData AB20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 16), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB20.Name = "AB20";

						FormulaData AB25 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 20), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB25.Name = "AB25";

						FormulaData AB30 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB30.Name = "AB30";

						FormulaData AB35 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 28), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB35.Name = "AB35";

						FormulaData AB40 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 32), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB40.Name = "AB40";

						FormulaData AB45 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 36), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB45.Name = "AB45";

						// Longest period, 40 bars; this flag drives the top strip.
						FormulaData AB50 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, ((HIGH - OPEN) + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 40), 2), 2) > (FormulaData)50, (FormulaData)1, (FormulaData)0);
						AB50.Name = "AB50";

						// width is the number of bands the range from lowest to highest is cut
						// into.
						FormulaData width = (FormulaData)11;
						width.Name = "width";
						
						FormulaData lowest = (FormulaData)0;
						lowest.Name = "lowest";

						// highest sits one band above 100, so band1 lands on 100, the top of the
						// Total range.
						FormulaData highest = (FormulaData)110;
						highest.Name = "highest";

						// (110 - 0) / 11 = 10 units per band.
						FormulaData BandWidth = (highest - lowest) / width;
						BandWidth.Name = "BandWidth";

						// Each band steps 10 below the one before: band1 = 100, band2 = 90, and so
						// on, so the eleven levels bound ten strips of equal height.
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

						// band11 = 10 - 10 = 0, the bottom of the lowest strip.
						FormulaData band11 = band10 - BandWidth;
						band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

						// Each flag is 0 or 1, so the sum times 10 ranges from 0 to 100 in steps
						// of 10; with seven flags set, Total is 70.
						FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10;
						Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");

						// Three-bar average of Total. Totals of 70, 80 and 90 give 80, so this
						// line lags the step changes of Total.
						FormulaData TotalA = MA(Total, 3);
						TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");

						// AB50 owns the top strip between band1 (100) and band2 (90). The two
						// tracks always hold those same two levels and only swap which is which
						// with the flag, so the strip spans 90 to 100 on every bar.
						FormulaData track1_AR50 = IF(AB50 == (FormulaData)1, band1, band2);
						track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR50 = IF(AB50 == (FormulaData)1, band2, band1);
						track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
						// Both fills share the same pair of tracks. Their conditions are AB50 == 1
						// and AB50 == 0, which split the bars between them by the flag's value.
						FormulaData FillGreen50 = FILLRGN(AB50 == (FormulaData)1, track1_AR50, track2_AR50);
						FillGreen50.SetAttrs("Brush#70008000");
						FormulaData FillRed50 = FILLRGN(AB50 == (FormulaData)0, track1_AR50, track2_AR50);
						FillRed50.SetAttrs("Brush#70800000");

						// AB45 takes the next strip down, from band2 to band3 (90 to 80); each
						// following block repeats the pattern one band lower.
						FormulaData track1_AR45 = IF(AB45 == (FormulaData)1, band2, band3);
						track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR45 = IF(AB45 == (FormulaData)1, band3, band2);
						track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen45 = FILLRGN(AB45 == (FormulaData)1, track1_AR45, track2_AR45);
						FillGreen45.SetAttrs("Brush#70008000");
						FormulaData FillRed45 = FILLRGN(AB45 == (FormulaData)0, track1_AR45, track2_AR45);
						FillRed45.SetAttrs("Brush#70800000");

						FormulaData track1_AR40 = IF(AB40 == (FormulaData)1, band3, band4);
						track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR40 = IF(AB40 == (FormulaData)1, band4, band3);
						track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen40 = FILLRGN(AB40 == (FormulaData)1, track1_AR40, track2_AR40);
						FillGreen40.SetAttrs("Brush#70008000");
						FormulaData FillRed40 = FILLRGN(AB40 == (FormulaData)0, track1_AR40, track2_AR40);
						FillRed40.SetAttrs("Brush#70800000");

						FormulaData track1_AR35 = IF(AB35 == (FormulaData)1, band4, band5);
						track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR35 = IF(AB35 == (FormulaData)1, band5, band4);
						track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen35 = FILLRGN(AB35 == (FormulaData)1, track1_AR35, track2_AR35);
						FillGreen35.SetAttrs("Brush#70008000");
						FormulaData FillRed35 = FILLRGN(AB35 == (FormulaData)0, track1_AR35, track2_AR35);
						FillRed35.SetAttrs("Brush#70800000");

						// AB30, with its 24-bar period, sits between band5 and band6, from 60 down
						// to 50.
						FormulaData track1_AR30 = IF(AB30 == (FormulaData)1, band5, band6);
						track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR30 = IF(AB30 == (FormulaData)1, band6, band5);
						track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen30 = FILLRGN(AB30 == (FormulaData)1, track1_AR30, track2_AR30);
						FillGreen30.SetAttrs("Brush#70008000");
						FormulaData FillRed30 = FILLRGN(AB30 == (FormulaData)0, track1_AR30, track2_AR30);
						FillRed30.SetAttrs("Brush#70800000");

						FormulaData track1_AR25 = IF(AB25 == (FormulaData)1, band6, band7);
						track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR25 = IF(AB25 == (FormulaData)1, band7, band6);
						track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen25 = FILLRGN(AB25 == (FormulaData)1, track1_AR25, track2_AR25);
						FillGreen25.SetAttrs("Brush#70008000");
						FormulaData FillRed25 = FILLRGN(AB25 == (FormulaData)0, track1_AR25, track2_AR25);
						FillRed25.SetAttrs("Brush#70800000");

						FormulaData track1_AR20 = IF(AB20 == (FormulaData)1, band7, band8);
						track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR20 = IF(AB20 == (FormulaData)1, band8, band7);
						track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen20 = FILLRGN(AB20 == (FormulaData)1, track1_AR20, track2_AR20);
						FillGreen20.SetAttrs("Brush#70008000");
						FormulaData FillRed20 = FILLRGN(AB20 == (FormulaData)0, track1_AR20, track2_AR20);
						FillRed20.SetAttrs("Brush#70800000");

						FormulaData track1_AR15 = IF(AB15 == (FormulaData)1, band8, band9);
						track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR15 = IF(AB15 == (FormulaData)1, band9, band8);
						track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen15 = FILLRGN(AB15 == (FormulaData)1, track1_AR15, track2_AR15);
						FillGreen15.SetAttrs("Brush#70008000");
						FormulaData FillRed15 = FILLRGN(AB15 == (FormulaData)0, track1_AR15, track2_AR15);
						FillRed15.SetAttrs("Brush#70800000");

						FormulaData track1_AR10 = IF(AB10 == (FormulaData)1, band9, band10);
						track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR10 = IF(AB10 == (FormulaData)1, band10, band9);
						track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen10 = FILLRGN(AB10 == (FormulaData)1, track1_AR10, track2_AR10);
						FillGreen10.SetAttrs("Brush#70008000");
						FormulaData FillRed10 = FILLRGN(AB10 == (FormulaData)0, track1_AR10, track2_AR10);
						FillRed10.SetAttrs("Brush#70800000");

						// AB5, the shortest period, takes the bottom strip from band10 (10) to
						// band11 (0).
						FormulaData track1_AR5 = IF(AB5 == (FormulaData)1, band10, band11);
						track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
						FormulaData track2_AR5 = IF(AB5 == (FormulaData)1, band11, band10);
						track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
						FormulaData FillGreen5 = FILLRGN(AB5 == (FormulaData)1, track1_AR5, track2_AR5);
						FillGreen5.SetAttrs("Brush#70008000");
						FormulaData FillRed5 = FILLRGN(AB5 == (FormulaData)0, track1_AR5, track2_AR5);
						FillRed5.SetAttrs("Brush#70800000");

						// Only the twenty track series get this call; Total and TotalA are left as
						// they are.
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

            // Output order: Total and TotalA first, then for each flag from AB50 down to AB5, its
            // two tracks and its two fills. The flags and bands are not returned themselves; they
            // reach the chart only through these series.
            return new FormulaPackage(new FormulaData[]{Total,
                     TotalA,
                     track1_AR50,
                     track2_AR50,
                     FillGreen50,
                     FillRed50,
                     track1_AR45,
                     track2_AR45,
                     FillGreen45,
                     FillRed45,
                     track1_AR40,
                     track2_AR40,
                     FillGreen40,
                     FillRed40,
                     track1_AR35,
                     track2_AR35,
                     FillGreen35,
                     FillRed35,
                     track1_AR30,
                     track2_AR30,
                     FillGreen30,
                     FillRed30,
                     track1_AR25,
                     track2_AR25,
                     FillGreen25,
                     FillRed25,
                     track1_AR20,
                     track2_AR20,
                     FillGreen20,
                     FillRed20,
                     track1_AR15,
                     track2_AR15,
                     FillGreen15,
                     FillRed15,
                     track1_AR10,
                     track2_AR10,
                     FillGreen10,
                     FillRed10,
                     track1_AR5,
                     track2_AR5,
                        FillGreen5,
                        FillRed5
                        }, "");
        }
        /// <summary>
        /// Name shown for this formula; Description below is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
