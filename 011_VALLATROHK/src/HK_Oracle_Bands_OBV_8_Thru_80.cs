/*
 * Builds an on-balance-volume breadth study. Signed volume is accumulated into an OBV line, which
 * is compared with ten moving averages of itself. The number of averages it sits at or above
 * becomes a 0–100 score with a 3-bar smoothing. The same ten comparisons also drive ten stacked
 * strips between fixed levels 100 and 0, each filled with one brush when its flag is 1 and another
 * when it is 0. Run derives every series in order, since each one reads earlier ones, hides text
 * on the strip edge lines, and returns only the score, its average and the strip series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class listed under the "HK" category; all calculation happens in the Run override,
	/// while LongName and Description only supply display strings.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_OBV_8_Thru_80 : FormulaBase
	{
		/// <summary>
		/// Sets up no state; each call to Run builds its series afresh from the provider it is
		/// given.
		/// </summary>
		public HK_Oracle_Bands_OBV_8_Thru_80()
		{
		}
		/// <summary>
		/// Rebuilds every series from DP on each call and keeps nothing between calls, so the
		/// returned package depends only on the current data.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, because the CLOSE and VOL values
			// read below come through the base class.
			this.DataProvider = DP;

            //OBV=SUM(IF(CLOSE>REF(CLOSE,1),VOL,IF(CLOSE<REF(CLOSE,1),-VOL,0)),0)
            FormulaData obv = SUM(IF(this.CLOSE>REF(this.CLOSE,1), this.VOL, IF(this.CLOSE<REF(this.CLOSE,1), -(this.VOL), 0)), 0);
            // Each bar contributes +VOL when the close is above the previous close, -VOL when it
            // is below, and 0 when unchanged, and SUM with period 0 combines these into the OBV
            // line; for closes 10, 11, 11, 10 with volumes 5, 3, 4, 2 the contributions from the
            // second bar on are 3, 0 and -2.
            obv.Name = "OBV";
            obv.SetAttrs("Width2");
            //M5:MA(OBV,8);
            FormulaData m5 = MA(obv, 8);
            // The ten averages all smooth the same obv series with periods 8, 16, 24 and so on up
            // to 80, a step of 8, while their names count by 5, so M5 is the 8-bar average and M50
            // the 80-bar one.
            m5.Name = "M5";
            //M10:MA(OBV,16);
            FormulaData m10 = MA(obv, 16);
            m10.Name = "M10";
            //M15:MA(OBV,24);
            FormulaData m15 = MA(obv, 24);
            m15.Name = "M15";
            //M20:MA(OBV,32);
            FormulaData m20 = MA(obv, 32);
            m20.Name = "M20";
            //M25:MA(OBV,40);
            FormulaData m25 = MA(obv, 40);
            m25.Name = "M25";
            //M30:MA(OBV,48);
            FormulaData m30 = MA(obv, 48);
            m30.Name = "M30";
            //M35:MA(OBV,56);
            FormulaData m35 = MA(obv, 56);
            m35.Name = "M35";
            //M40:MA(OBV,64);
            FormulaData m40 = MA(obv, 64);
            m40.Name = "M40";
            //M45:MA(OBV,72);
            FormulaData m45 = MA(obv, 72);
            m45.Name = "M45";
            //M50:MA(OBV,80);
            FormulaData m50 = MA(obv, 80);
            m50.Name = "M50";
            //A5:IF(OBV>=M5,1,0),NODRAW;
            FormulaData a5 = IF(obv>=m5, 1d, 0d);
            // Each flag is 1 when OBV is at or above its average, so a tie counts as 1; the values
            // are exactly 1d or 0d, which keeps the ==1 and ==0 tests further down exact.
            a5.Name = "A5";
            //A10:IF(OBV>=M10,1,0),NODRAW;
            FormulaData a10 = IF(obv>=m10, 1d, 0d);
            a10.Name = "A10";
            //A15:IF(OBV>=M15,1,0),NODRAW;
            FormulaData a15 = IF(obv>=m15, 1d, 0d);
            a15.Name = "A15";
            //A20:IF(OBV>=M20,1,0),NODRAW;
            FormulaData a20 = IF(obv>=m20, 1d, 0d);
            a20.Name = "A20";
            //A25:IF(OBV>=M25,1,0),NODRAW;
            FormulaData a25 = IF(obv>=m25, 1d, 0d);
            a25.Name = "A25";
            //A30:IF(OBV>=M30,1,0),NODRAW;
            FormulaData a30 = IF(obv>=m30, 1d, 0d);
            a30.Name = "A30";
            //A35:IF(OBV>=M35,1,0),NODRAW;
            FormulaData a35 = IF(obv>=m35, 1d, 0d);
            a35.Name = "A35";
            //A40:IF(OBV>=M40,1,0),NODRAW;
            FormulaData a40 = IF(obv>=m40, 1d, 0d);
            a40.Name = "A40";
            //A45:IF(OBV>=M45,1,0),NODRAW;
            FormulaData a45 = IF(obv>=m45, 1d, 0d);
            a45.Name = "A45";
            //A50:IF(OBV>=M50,1,0),NODRAW;
            FormulaData a50 = IF(obv>=m50, 1d, 0d);
            a50.Name = "A50";
            //Total:(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10,COLORBLACK, Width2;
            FormulaData total = ((a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10);
            // Ten flags times 10 gives a score from 0 to 100 in steps of 10; for example, OBV
            // above the 8- through 56-bar averages but below the 64-, 72- and 80-bar ones sets
            // seven flags and yields 70.
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            //TotalA:MA(Total,3),COLORRED, Width2;
            FormulaData totalAverage = MA(total, 3);
            // Three-bar simple average of the score; totals of 60, 70 and 80 on consecutive bars
            // give 70 on the third bar.
            totalAverage.Name = "TotalA";
            totalAverage.SetAttrs("Width2,ColorRed");
            //width:11;
            FormulaData width = 11d;
            // Width is the divisor for the band spacing, not the strip count: (110 - 0) / 11 gives
            // a spacing of 10.
            width.Name = "width";
            //lowest:0;
            FormulaData lowest = 0d;
            lowest.Name = "lowest";
            //highest:110;
            FormulaData highest = 110d;
            highest.Name = "highest";
            //BandWidth:(highest-lowest)/width;
            FormulaData bandWidth = ((highest-lowest)/width);
            // With these constants the spacing is 10; changing highest, lowest or width moves all
            // eleven levels together because each band is derived from the one above it.
            bandWidth.Name = "BandWidth";
            //band1:(highest-BandWidth),Width2,ColorBlack;
            FormulaData band1 = (highest-bandWidth);
            // Band1 is 110 - 10 = 100, and each following band subtracts another 10, down to
            // band11 = 0; the eleven levels bound ten strips, one per flag, on the same 0–100
            // scale as Total.
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            //band2:(band1-BandWidth),Width2,ColorBlack;
            FormulaData band2 = (band1-bandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            //band3:(band2-BandWidth),Width2,ColorBlack;
            FormulaData band3 = (band2-bandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            //band4:(band3-BandWidth),Width2,ColorBlack;
            FormulaData band4 = (band3-bandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            //band5:(band4-BandWidth),Width2,ColorBlack;
            FormulaData band5 = (band4-bandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            //band6:(band5-BandWidth),Width2,ColorBlack;
            FormulaData band6 = (band5-bandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            //band7:(band6-BandWidth),Width2,ColorBlack;
            FormulaData band7 = (band6-bandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            //band8:(band7-BandWidth),Width2,ColorBlack;
            FormulaData band8 = (band7-bandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            //band9:(band8-BandWidth),Width2,ColorBlack;
            FormulaData band9 = (band8-bandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            //band10:(band9-BandWidth),Width2,ColorBlack;
            FormulaData band10 = (band9-bandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            //band11:(band10-BandWidth),Width2,ColorBlack;
            FormulaData band11 = (band10-bandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            //track1_AR50:IF(A50=1,band1,band2),Width2,ColorBlack;
            FormulaData track1Ar50 = IF(a50==1, band1, band2);
            // The top strip, 100 to 90, belongs to the 80-bar flag, and each later block moves one
            // strip down, ending with the 8-bar flag at 10 to 0. When the flag is 1, track1 takes
            // the upper band and track2 the lower; when it is 0 they swap, so the pair always
            // covers the same strip with its order flipped.
            track1Ar50.Name = "track1_AR50";
            track1Ar50.SetAttrs("width2,ColorBlack");
            //track2_AR50:IF(A50=1,band2,band1),Width2,ColorBlack;
            FormulaData track2Ar50 = IF(a50==1, band2, band1);
            track2Ar50.Name = "track2_AR50";
            track2Ar50.SetAttrs("width2,ColorBlack");
            //FILLRGN(A50=1,track1_AR50,track2_AR50),Brush#70008000;
            FormulaData upFillAr50 = FILLRGN(a50==1, track1Ar50, track2Ar50);
            // The two fills use complementary conditions on the same 0/1 flag, so on each bar one
            // condition holds and the strip takes the brush given to that state.
            upFillAr50.SetAttrs("Brush#70008000");
            //FILLRGN(A50=0,track1_AR50,track2_AR50),Brush#70800000;
            FormulaData downFillAr50 = FILLRGN(a50==0, track1Ar50, track2Ar50);
            downFillAr50.SetAttrs("Brush#70800000");
            //track1_AR45:IF(A45=1,band2,band3),Width2,ColorBlack;
            FormulaData track1Ar45 = IF(a45==1, band2, band3);
            // Same pattern one strip lower, between band2 at 90 and band3 at 80, driven by the
            // 72-bar flag.
            track1Ar45.Name = "track1_AR45";
            track1Ar45.SetAttrs("width2,ColorBlack");
            //track2_AR45:IF(A45=1,band3,band2),Width2,ColorBlack;
            FormulaData track2Ar45 = IF(a45==1, band3, band2);
            track2Ar45.Name = "track2_AR45";
            track2Ar45.SetAttrs("width2,ColorBlack");
            //FILLRGN(A45=1,track1_AR45,track2_AR45),Brush#70008000;
            FormulaData upFillAr45 = FILLRGN(a45==1, track1Ar45, track2Ar45);
            upFillAr45.SetAttrs("Brush#70008000");
            //FILLRGN(A45=0,track1_AR45,track2_AR45),Brush#70800000;
            FormulaData downFillAr45 = FILLRGN(a45==0, track1Ar45, track2Ar45);
            downFillAr45.SetAttrs("Brush#70800000");
            //track1_AR40:IF(A40=1,band3,band4),Width2,ColorBlack;
            FormulaData track1Ar40 = IF(a40==1, band3, band4);
            track1Ar40.Name = "track1_AR40";
            track1Ar40.SetAttrs("width2,ColorBlack");
            //track2_AR40:IF(A40=1,band4,band3),Width2,ColorBlack;
            FormulaData track2Ar40 = IF(a40==1, band4, band3);
            track2Ar40.Name = "track2_AR40";
            track2Ar40.SetAttrs("width2,ColorBlack");
            //FILLRGN(A40=1,track1_AR40,track2_AR40),Brush#70008000;
            FormulaData upFillAr40 = FILLRGN(a40==1, track1Ar40, track2Ar40);
            upFillAr40.SetAttrs("Brush#70008000");
            //FILLRGN(A40=0,track1_AR40,track2_AR40),Brush#70800000;
            FormulaData downFillAr40 = FILLRGN(a40==0, track1Ar40, track2Ar40);
            downFillAr40.SetAttrs("Brush#70800000");
            //track1_AR35:IF(A35=1,band4,band5),Width2,ColorBlack;
            FormulaData track1Ar35 = IF(a35==1, band4, band5);
            // Middle of the stack: 70 to 60 for the 56-bar flag; the next block covers 60 to 50
            // for the 48-bar flag.
            track1Ar35.Name = "track1_AR35";
            track1Ar35.SetAttrs("width2,ColorBlack");
            //track2_AR35:IF(A35=1,band5,band4),Width2,ColorBlack;
            FormulaData track2Ar35 = IF(a35==1, band5, band4);
            track2Ar35.Name = "track2_AR35";
            track2Ar35.SetAttrs("width2,ColorBlack");
            //FILLRGN(A35=1,track1_AR35,track2_AR35),Brush#70008000;
            FormulaData upFillAr35 = FILLRGN(a35==1, track1Ar35, track2Ar35);
            upFillAr35.SetAttrs("Brush#70008000");
            //FILLRGN(A35=0,track1_AR35,track2_AR35),Brush#70800000;
            FormulaData downFillAr35 = FILLRGN(a35==0, track1Ar35, track2Ar35);
            downFillAr35.SetAttrs("Brush#70800000");
            //track1_AR30:IF(A30=1,band5,band6),Width2,ColorBlack;
            FormulaData track1Ar30 = IF(a30==1, band5, band6);
            track1Ar30.Name = "track1_AR30";
            track1Ar30.SetAttrs("width2,ColorBlack");
            //track2_AR30:IF(A30=1,band6,band5),Width2,ColorBlack;
            FormulaData track2Ar30 = IF(a30==1, band6, band5);
            track2Ar30.Name = "track2_AR30";
            track2Ar30.SetAttrs("width2,ColorBlack");
            //FILLRGN(A30=1,track1_AR30,track2_AR30),Brush#70008000;
            FormulaData upFillAr30 = FILLRGN(a30==1, track1Ar30, track2Ar30);
            upFillAr30.SetAttrs("Brush#70008000");
            //FILLRGN(A30=0,track1_AR30,track2_AR30),Brush#70800000;
            FormulaData downFillAr30 = FILLRGN(a30==0, track1Ar30, track2Ar30);
            downFillAr30.SetAttrs("Brush#70800000");
            //track1_AR25:IF(A25=1,band6,band7),Width2,ColorBlack;
            FormulaData track1Ar25 = IF(a25==1, band6, band7);
            track1Ar25.Name = "track1_AR25";
            track1Ar25.SetAttrs("width2,ColorBlack");
            //track2_AR25:IF(A25=1,band7,band6),Width2,ColorBlack;
            FormulaData track2Ar25 = IF(a25==1, band7, band6);
            track2Ar25.Name = "track2_AR25";
            track2Ar25.SetAttrs("width2,ColorBlack");
            //FILLRGN(A25=1,track1_AR25,track2_AR25),Brush#70008000;
            FormulaData upFillAr25 = FILLRGN(a25==1, track1Ar25, track2Ar25);
            upFillAr25.SetAttrs("Brush#70008000");
            //FILLRGN(A25=0,track1_AR25,track2_AR25),Brush#70800000;
            FormulaData downFillAr25 = FILLRGN(a25==0, track1Ar25, track2Ar25);
            downFillAr25.SetAttrs("Brush#70800000");
            //track1_AR20:IF(A20=1,band7,band8),Width2,ColorBlack;
            FormulaData track1Ar20 = IF(a20==1, band7, band8);
            track1Ar20.Name = "track1_AR20";
            track1Ar20.SetAttrs("width2,ColorBlack");
            //track2_AR20:IF(A20=1,band8,band7),Width2,ColorBlack;
            FormulaData track2Ar20 = IF(a20==1, band8, band7);
            track2Ar20.Name = "track2_AR20";
            track2Ar20.SetAttrs("width2,ColorBlack");
            //FILLRGN(A20=1,track1_AR20,track2_AR20),Brush#70008000;
            FormulaData upFillAr20 = FILLRGN(a20==1, track1Ar20, track2Ar20);
            upFillAr20.SetAttrs("Brush#70008000");
            //FILLRGN(A20=0,track1_AR20,track2_AR20),Brush#70800000;
            FormulaData downFillAr20 = FILLRGN(a20==0, track1Ar20, track2Ar20);
            downFillAr20.SetAttrs("Brush#70800000");
            //track1_AR15:IF(A15=1,band8,band9),Width2,ColorBlack;
            FormulaData track1Ar15 = IF(a15==1, band8, band9);
            track1Ar15.Name = "track1_AR15";
            track1Ar15.SetAttrs("width2,ColorBlack");
            //track2_AR15:IF(A15=1,band9,band8),Width2,ColorBlack;
            FormulaData track2Ar15 = IF(a15==1, band9, band8);
            track2Ar15.Name = "track2_AR15";
            track2Ar15.SetAttrs("width2,ColorBlack");
            //FILLRGN(A15=1,track1_AR15,track2_AR15),Brush#70008000;
            FormulaData upFillAr15 = FILLRGN(a15==1, track1Ar15, track2Ar15);
            upFillAr15.SetAttrs("Brush#70008000");
            //FILLRGN(A15=0,track1_AR15,track2_AR15),Brush#70800000;
            FormulaData downFillAr15 = FILLRGN(a15==0, track1Ar15, track2Ar15);
            downFillAr15.SetAttrs("Brush#70800000");
            //track1_AR10:IF(A10=1,band9,band10),Width2,ColorBlack;
            FormulaData track1Ar10 = IF(a10==1, band9, band10);
            track1Ar10.Name = "track1_AR10";
            track1Ar10.SetAttrs("width2,ColorBlack");
            //track2_AR10:IF(A10=1,band10,band9),Width2,ColorBlack;
            FormulaData track2Ar10 = IF(a10==1, band10, band9);
            track2Ar10.Name = "track2_AR10";
            track2Ar10.SetAttrs("width2,ColorBlack");
            //FILLRGN(A10=1,track1_AR10,track2_AR10),Brush#70008000;
            FormulaData upFillAr10 = FILLRGN(a10==1, track1Ar10, track2Ar10);
            upFillAr10.SetAttrs("Brush#70008000");
            //FILLRGN(A10=0,track1_AR10,track2_AR10),Brush#70800000;
            FormulaData downFillAr10 = FILLRGN(a10==0, track1Ar10, track2Ar10);
            downFillAr10.SetAttrs("Brush#70800000");
            //track1_AR5:IF(A5=1,band10,band11),Width2,ColorBlack;
            FormulaData track1Ar5 = IF(a5==1, band10, band11);
            // The bottom strip, 10 to 0, driven by the 8-bar flag, sits on the same baseline as a
            // zero score.
            track1Ar5.Name = "track1_AR5";
            track1Ar5.SetAttrs("width2,ColorBlack");
            //track2_AR5:IF(A5=1,band11,band10),Width2,ColorBlack;
            FormulaData track2Ar5 = IF(a5==1, band11, band10);
            track2Ar5.Name = "track2_AR5";
            track2Ar5.SetAttrs("width2,ColorBlack");
            //FILLRGN(A5=1,track1_AR5,track2_AR5),Brush#70008000;
            FormulaData upFillAr5 = FILLRGN(a5==1, track1Ar5, track2Ar5);
            upFillAr5.SetAttrs("Brush#70008000");
            //FILLRGN(A5=0,track1_AR5,track2_AR5),Brush#70800000;
            FormulaData downFillAr5 = FILLRGN(a5==0, track1Ar5, track2Ar5);
            downFillAr5.SetAttrs("Brush#70800000");
            //SETTEXTVISIBLE(track1_AR5,0);
            SETTEXTVISIBLE(track1Ar5, false);
            //SETTEXTVISIBLE(track2_AR5,0);
            SETTEXTVISIBLE(track2Ar5, false);
            //SETTEXTVISIBLE(track1_AR10,0);
            SETTEXTVISIBLE(track1Ar10, false);
            //SETTEXTVISIBLE(track2_AR10,0);
            SETTEXTVISIBLE(track2Ar10, false);
            //SETTEXTVISIBLE(track1_AR15,0);
            SETTEXTVISIBLE(track1Ar15, false);
            //SETTEXTVISIBLE(track2_AR15,0);
            SETTEXTVISIBLE(track2Ar15, false);
            //SETTEXTVISIBLE(track1_AR20,0);
            SETTEXTVISIBLE(track1Ar20, false);
            //SETTEXTVISIBLE(track2_AR20,0);
            SETTEXTVISIBLE(track2Ar20, false);
            //SETTEXTVISIBLE(track1_AR25,0);
            SETTEXTVISIBLE(track1Ar25, false);
            //SETTEXTVISIBLE(track2_AR25,0);
            SETTEXTVISIBLE(track2Ar25, false);
            //SETTEXTVISIBLE(track1_AR30,0);
            SETTEXTVISIBLE(track1Ar30, false);
            //SETTEXTVISIBLE(track2_AR30,0);
            SETTEXTVISIBLE(track2Ar30, false);
            //SETTEXTVISIBLE(track1_AR35,0);
            SETTEXTVISIBLE(track1Ar35, false);
            //SETTEXTVISIBLE(track2_AR35,0);
            SETTEXTVISIBLE(track2Ar35, false);
            //SETTEXTVISIBLE(track1_AR40,0);
            SETTEXTVISIBLE(track1Ar40, false);
            //SETTEXTVISIBLE(track2_AR40,0);
            SETTEXTVISIBLE(track2Ar40, false);
            //SETTEXTVISIBLE(track1_AR45,0);
            SETTEXTVISIBLE(track1Ar45, false);
            //SETTEXTVISIBLE(track2_AR45,0);
            SETTEXTVISIBLE(track2Ar45, false);
            //SETTEXTVISIBLE(track1_AR50,0);
            SETTEXTVISIBLE(track1Ar50, false);
            //SETTEXTVISIBLE(track2_AR50,0);
            SETTEXTVISIBLE(track2Ar50, false);
            // The package holds Total, TotalA, and then four series per strip from the 80-bar flag
            // down to the 8-bar one. The intermediate series (OBV, its averages, the flags, the
            // band levels and the constants) are left out even though the tracks are computed from
            // them. The text-visibility calls just above act on the same track objects placed
            // here.
            return new FormulaPackage(new FormulaData[]{total, totalAverage, track1Ar50, track2Ar50, upFillAr50, downFillAr50, track1Ar45, track2Ar45, upFillAr45, downFillAr45, track1Ar40, track2Ar40, upFillAr40, downFillAr40, track1Ar35, track2Ar35, upFillAr35, downFillAr35, track1Ar30, track2Ar30, upFillAr30, downFillAr30, track1Ar25, track2Ar25, upFillAr25, downFillAr25, track1Ar20, track2Ar20, upFillAr20, downFillAr20, track1Ar15, track2Ar15, upFillAr15, downFillAr15, track1Ar10, track2Ar10, upFillAr10, downFillAr10, track1Ar5, track2Ar5, upFillAr5, downFillAr5}, "");
		}

		public override string LongName
		{
			get
			{
				// Display name shown for the formula.
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				// Returns an empty description.
				return "";
			}
		}
	}
}
