/*
 * Computes the percentage gap between the close and its moving average over ten periods, from 9 to
 * 90 in steps of 9, and turns each gap into a 0/1 flag for whether the close sits at or above that
 * average. The flags are summed and scaled into a 0–100 score, Total, which is plotted with a
 * 3-bar moving average of itself. Ten horizontal strips, each 10 units high, are stacked from 0 to
 * 100, one per period, with the longest period on top. Each strip is drawn as a pair of track
 * lines and filled with one of two brushes, depending on that period's flag on each bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the "HK" user category; all of the work happens in Run, and the class keeps
    /// no state of its own beyond what FormulaBase holds.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_9_Thru_90 : FormulaBase
    {
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public HK_Oracle_Bands_Bias_9_Thru_90()
        {
        }

        /// <summary>
        /// Builds every series in one straight pass, in dependency order: biases, band levels,
        /// flags, score, tracks, and then fills. It returns them in a single package, and nothing
        /// is cached between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before any series is built from CLOSE or MA.
            DataProvider = DP;
             // Percentage deviation of close from its 9-bar moving average, for example a close of
             // 110 against an average of 100 gives (110 − 100) / 100 × 100 = 10.
             FormulaData BIAS5 = (((CLOSE) - (MA(CLOSE, 9.0000))) / (MA(CLOSE, 9.0000)) * ((FormulaData)(100.0000)));
			BIAS5.Name = "BIAS5";

			// The same formula repeats with periods 18, 27, 36, 45, 54, 63, 72, 81 and 90, so
			// BIAS10 through BIAS50 map to periods 18 through 90, and BIAS5 maps to 9.
			FormulaData BIAS10 = (((CLOSE) - (MA(CLOSE, 18.0000))) / (MA(CLOSE, 18.0000)) * ((FormulaData)(100.0000)));
			BIAS10.Name = "BIAS10";

			FormulaData BIAS15 = (((CLOSE) - (MA(CLOSE, 27.0000))) / (MA(CLOSE, 27.0000)) * ((FormulaData)(100.0000)));
			BIAS15.Name = "BIAS15";

			FormulaData BIAS20 = (((CLOSE) - (MA(CLOSE, 36.0000))) / (MA(CLOSE, 36.0000)) * ((FormulaData)(100.0000)));
			BIAS20.Name = "BIAS20";

			FormulaData BIAS25 = (((CLOSE) - (MA(CLOSE, 45.0000))) / (MA(CLOSE, 45.0000)) * ((FormulaData)(100.0000)));
			BIAS25.Name = "BIAS25";

			FormulaData BIAS30 = (((CLOSE) - (MA(CLOSE, 54.0000))) / (MA(CLOSE, 54.0000)) * ((FormulaData)(100.0000)));
			BIAS30.Name = "BIAS30";

			FormulaData BIAS35 = (((CLOSE) - (MA(CLOSE, 63.0000))) / (MA(CLOSE, 63.0000)) * ((FormulaData)(100.0000)));
			BIAS35.Name = "BIAS35";

			FormulaData BIAS40 = (((CLOSE) - (MA(CLOSE, 72.0000))) / (MA(CLOSE, 72.0000)) * ((FormulaData)(100.0000)));
			BIAS40.Name = "BIAS40";

			FormulaData BIAS45 = (((CLOSE) - (MA(CLOSE, 81.0000))) / (MA(CLOSE, 81.0000)) * ((FormulaData)(100.0000)));
			BIAS45.Name = "BIAS45";

			FormulaData BIAS50 = (((CLOSE) - (MA(CLOSE, 90.0000))) / (MA(CLOSE, 90.0000)) * ((FormulaData)(100.0000)));
			BIAS50.Name = "BIAS50";

			// These three constants define the vertical layout: 11 intervals spanning 0 to 110, so
			// the strips line up with the 0–100 range that Total can take.
			FormulaData width = ((FormulaData)(11.0000));
			width.Name = "width";

			FormulaData lowest = ((FormulaData)(0.0000));
			lowest.Name = "lowest";

			FormulaData highest = ((FormulaData)(110.0000));
			highest.Name = "highest";

			// (110 − 0) / 11 = 10, the height of one strip and the spacing between consecutive
			// band levels.
			FormulaData BandWidth = (((highest) - (lowest)) / (width));
			BandWidth.Name = "BandWidth";

			// Each band is the previous one minus BandWidth, giving band1 = 100, band2 = 90, and
			// so on down to band11 = 0. Changing width, lowest or highest moves every band and
			// every track built on them.
			FormulaData band1 = ((highest) - (BandWidth));
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");

			FormulaData band2 = ((band1) - (BandWidth));
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3 = ((band2) - (BandWidth));
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");

			FormulaData band4 = ((band3) - (BandWidth));
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");

			FormulaData band5 = ((band4) - (BandWidth));
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");

			FormulaData band6 = ((band5) - (BandWidth));
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");

			FormulaData band7 = ((band6) - (BandWidth));
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");

			FormulaData band8 = ((band7) - (BandWidth));
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");

			FormulaData band9 = ((band8) - (BandWidth));
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");

			FormulaData band10 = ((band9) - (BandWidth));
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");

			// band11 works out to 0, equal to lowest, so the eleven levels bound exactly ten
			// strips.
			FormulaData band11 = ((band10) - (BandWidth));
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// Uses >=, so a bar where the close equals its average counts as 1. Every flag is
			// exactly 0 or 1, which the == 1 and == 0 tests further down rely on.
			FormulaData A5 = IF(((BIAS5) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A5.Name = "A5";

			FormulaData A10 = IF(((BIAS10) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A10.Name = "A10";

			FormulaData A15 = IF(((BIAS15) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A15.Name = "A15";

			FormulaData A20 = IF(((BIAS20) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A20.Name = "A20";

			FormulaData A25 = IF(((BIAS25) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A25.Name = "A25";

			FormulaData A30 = IF(((BIAS30) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A30.Name = "A30";

			FormulaData A35 = IF(((BIAS35) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A35.Name = "A35";

			FormulaData A40 = IF(((BIAS40) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A40.Name = "A40";

			FormulaData A45 = IF(((BIAS45) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A45.Name = "A45";

			FormulaData A50 = IF(((BIAS50) >= ((FormulaData)(0.0000))), ((FormulaData)(1.0000)), ((FormulaData)(0.0000)));
			A50.Name = "A50";

			// Ten flags times 10 gives a score from 0 to 100, for example 7 periods with the close
			// at or above its average give 70.
			FormulaData Total = (((A5) + (A10) + (A15) + (A20) + (A25) + (A30) + (A35) + (A40) + (A45) + (A50)) * ((FormulaData)(10.0000)));
			Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");

			// Three-bar moving average of the score, for example totals of 70, 80 and 90 average
			// to 80.
			FormulaData TotalA = MA(Total, 3.0000);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// The 90-period flag owns the top strip, between band1 (100) and band2 (90). When A50
			// is 1, track1 is 100 and track2 is 90; when it is 0, the two swap. The pair always
			// bounds the same strip and only their order flips.
			FormulaData track1_AR50 = IF(((A50) == ((FormulaData)(1.0000))), (band1), (band2));
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR50 = IF(((A50) == ((FormulaData)(1.0000))), (band2), (band1));
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");

			// Each shorter period takes the strip one band lower, with the same swap rule, so the
			// 81-period flag owns 80 to 90.
			FormulaData track1_AR45 = IF(((A45) == ((FormulaData)(1.0000))), (band2), (band3));
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45 = IF(((A45) == ((FormulaData)(1.0000))), (band3), (band2));
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR40 = IF(((A40) == ((FormulaData)(1.0000))), (band3), (band4));
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40 = IF(((A40) == ((FormulaData)(1.0000))), (band4), (band3));
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR35 = IF(((A35) == ((FormulaData)(1.0000))), (band4), (band5));
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35 = IF(((A35) == ((FormulaData)(1.0000))), (band5), (band4));
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR30 = IF(((A30) == ((FormulaData)(1.0000))), (band5), (band6));
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30 = IF(((A30) == ((FormulaData)(1.0000))), (band6), (band5));
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR25 = IF(((A25) == ((FormulaData)(1.0000))), (band6), (band7));
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25 = IF(((A25) == ((FormulaData)(1.0000))), (band7), (band6));
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR20 = IF(((A20) == ((FormulaData)(1.0000))), (band7), (band8));
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20 = IF(((A20) == ((FormulaData)(1.0000))), (band8), (band7));
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR15 = IF(((A15) == ((FormulaData)(1.0000))), (band8), (band9));
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15 = IF(((A15) == ((FormulaData)(1.0000))), (band9), (band8));
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track1_AR10 = IF(((A10) == ((FormulaData)(1.0000))), (band9), (band10));
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10 = IF(((A10) == ((FormulaData)(1.0000))), (band10), (band9));
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			// The 9-period flag owns the bottom strip, between band10 (10) and band11 (0).
			FormulaData track1_AR5 = IF(((A5) == ((FormulaData)(1.0000))), (band10), (band11));
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5 = IF(((A5) == ((FormulaData)(1.0000))), (band11), (band10));
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			// Two fills share the same track pair, one conditioned on the flag being 1 and the
			// other on it being 0. Since a flag is only ever 0 or 1, exactly one of the two
			// brushes applies to the strip on any bar.
			FormulaData TK50BL = FILLRGN(((A50) == ((FormulaData)(1.0000))), track1_AR50, track2_AR50);
			TK50BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK50RD = FILLRGN(((A50) == ((FormulaData)(0.0000))), track1_AR50, track2_AR50);
			TK50RD.SetAttrs("extendLR,Brush#70800000");

			// The same pair of complementary fills repeats for every period, each over its own
			// strip's tracks and always with the same two brushes.
			FormulaData TK45BL = FILLRGN(((A45) == ((FormulaData)(1.0000))), track1_AR45, track2_AR45);
			TK45BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK45RD = FILLRGN(((A45) == ((FormulaData)(0.0000))), track1_AR45, track2_AR45);
			TK45RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK40BL = FILLRGN(((A40) == ((FormulaData)(1.0000))), track1_AR40, track2_AR40);
			TK40BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK40RD = FILLRGN(((A40) == ((FormulaData)(0.0000))), track1_AR40, track2_AR40);
			TK40RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK35BL = FILLRGN(((A35) == ((FormulaData)(1.0000))), track1_AR35, track2_AR35);
			TK35BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK35RD = FILLRGN(((A35) == ((FormulaData)(0.0000))), track1_AR35, track2_AR35);
			TK35RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK30BL = FILLRGN(((A30) == ((FormulaData)(1.0000))), track1_AR30, track2_AR30);
			TK30BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK30RD = FILLRGN(((A30) == ((FormulaData)(0.0000))), track1_AR30, track2_AR30);
			TK30RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK25BL = FILLRGN(((A25) == ((FormulaData)(1.0000))), track1_AR25, track2_AR25);
			TK25BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK25RD = FILLRGN(((A25) == ((FormulaData)(0.0000))), track1_AR25, track2_AR25);
			TK25RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK20BL = FILLRGN(((A20) == ((FormulaData)(1.0000))), track1_AR20, track2_AR20);
			TK20BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK20RD = FILLRGN(((A20) == ((FormulaData)(0.0000))), track1_AR20, track2_AR20);
			TK20RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK15BL = FILLRGN(((A15) == ((FormulaData)(1.0000))), track1_AR15, track2_AR15);
			TK15BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK15RD = FILLRGN(((A15) == ((FormulaData)(0.0000))), track1_AR15, track2_AR15);
			TK15RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK10BL = FILLRGN(((A10) == ((FormulaData)(1.0000))), track1_AR10, track2_AR10);
			TK10BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK10RD = FILLRGN(((A10) == ((FormulaData)(0.0000))), track1_AR10, track2_AR10);
			TK10RD.SetAttrs("extendLR,Brush#70800000");

			FormulaData TK5BL = FILLRGN(((A5) == ((FormulaData)(1.0000))), track1_AR5, track2_AR5);
			TK5BL.SetAttrs("extendLR,Brush#70008000");

			FormulaData TK5RD = FILLRGN(((A5) == ((FormulaData)(0.0000))), track1_AR5, track2_AR5);
			TK5RD.SetAttrs("extendLR,Brush#70800000");

			// Called with false for all twenty track series and for no other series, so Total and
			// TotalA are left as they are.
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
            // Output order is Total and TotalA first, then for each period from 90 down to 9 its
            // two tracks followed by its two fills. The fills therefore come after the tracks they
            // are built from.
            return new FormulaPackage(new FormulaData[] {
				Total, 
				TotalA,
				track1_AR50,
				track2_AR50,
				TK50BL,
				TK50RD,
				track1_AR45,
				track2_AR45,
				TK45BL,
				TK45RD,
				track1_AR40,
				track2_AR40,
				TK40BL,
				TK40RD,
				track1_AR35,
				track2_AR35,
				TK35BL,
				TK35RD,
				track1_AR30,
				track2_AR30,
				TK30BL,
				TK30RD,
				track1_AR25,
				track2_AR25,
				TK25BL,
				TK25RD,
				track1_AR20,
				track2_AR20,
				TK20BL,
				TK20RD,
				track1_AR15,
				track2_AR15,
				TK15BL,
				TK15RD,
				track1_AR10,
				track2_AR10,
				TK10BL,
				TK10RD,
				track1_AR5,
				track2_AR5,
				TK5BL,
				TK5RD}, "");
        }
    }
}
