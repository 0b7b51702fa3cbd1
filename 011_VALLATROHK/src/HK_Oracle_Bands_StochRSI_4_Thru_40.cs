/*
 * Builds a chart study from ten stochastic RSI readings of the close, with RSI periods 4, 8 and so
 * on up to 40. Each reading becomes a 0/1 flag at the 0.5 mark. The flags are summed into a 0–100
 * score with a 3-bar average, and each flag also colours one horizontal strip in a fixed ladder of
 * eleven bands running from 100 down to 0. Run builds every series in one pass and hands them to
 * the host in a FormulaPackage, whose array order sets the output list.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	// Name of the user category (which script category) this script
	// will appear in when using MTA.
	[UserCategory("HK")]
	public class HK_Oracle_Bands_StochRSI_4_Thru_40 : FormulaBase
	{
		/// <summary>
		/// Called by the host with the bar data. It returns the score, its average, and the tracks
		/// and fills for all ten strips.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the host's data provider on the base class first, so every series built
			// below, starting from CLOSE, comes after this assignment.
			DataProvider = DP;

		    // Each block takes RSI of the close over period n and rescales it to its place within
		    // its own lowest-to-highest range over the same n bars, giving 0 at the window low and
		    // 1 at the high. For example, RSI 60 in a window from 40 to 80 gives (60 - 40) / 40 =
		    // 0.5. The name suffixes are not the periods: WRSI5 uses 4, and each later block adds
		    // 4, up to WRSI50 with 40.
		    var _WRSI5 = RSI(CLOSE, 4);
		    _WRSI5.Name = "WRSI5";
		    var _RSI_5_ = (_WRSI5 - LLV(_WRSI5, 4)) / (HHV(_WRSI5, 4) - LLV(_WRSI5, 4));
		    _RSI_5_.Name = "STOCHRSI5";

		    var _WRSI10 = RSI(CLOSE, 8);
		    _WRSI10.Name = "WRSI10";
		    var _RSI_10_ = (_WRSI10 - LLV(_WRSI10, 8)) / (HHV(_WRSI10, 8) - LLV(_WRSI10, 8));
		    _RSI_10_.Name = "STOCHRSI10";

		    var _WRSI15 = RSI(CLOSE, 12);
		    _WRSI15.Name = "WRSI15";
		    var _RSI_15_ = (_WRSI15 - LLV(_WRSI15, 12)) / (HHV(_WRSI15, 12) - LLV(_WRSI15, 12));
		    _RSI_15_.Name = "STOCHRSI15";

		    var _WRSI20 = RSI(CLOSE, 16);
		    _WRSI20.Name = "WRSI20";
		    var _RSI_20_ = (_WRSI20 - LLV(_WRSI20, 16)) / (HHV(_WRSI20, 16) - LLV(_WRSI20, 16));
		    _RSI_20_.Name = "STOCHRSI20";

		    var _WRSI25 = RSI(CLOSE, 20);
		    _WRSI25.Name = "WRSI25";
		    var _RSI_25_ = (_WRSI25 - LLV(_WRSI25, 20)) / (HHV(_WRSI25, 20) - LLV(_WRSI25, 20));
		    _RSI_25_.Name = "STOCHRSI25";

		    var _WRSI30 = RSI(CLOSE, 24);
		    _WRSI30.Name = "WRSI30";
		    var _RSI_30_ = (_WRSI30 - LLV(_WRSI30, 24)) / (HHV(_WRSI30, 24) - LLV(_WRSI30, 24));
		    _RSI_30_.Name = "STOCHRSI30";

		    var _WRSI35 = RSI(CLOSE, 28);
		    _WRSI35.Name = "WRSI35";
		    var _RSI_35_ = (_WRSI35 - LLV(_WRSI35, 28)) / (HHV(_WRSI35, 28) - LLV(_WRSI35, 28));
		    _RSI_35_.Name = "STOCHRSI35";

		    var _WRSI40 = RSI(CLOSE, 32);
		    _WRSI40.Name = "WRSI40";
		    var _RSI_40_ = (_WRSI40 - LLV(_WRSI40, 32)) / (HHV(_WRSI40, 32) - LLV(_WRSI40, 32));
		    _RSI_40_.Name = "STOCHRSI40";

		    var _WRSI45 = RSI(CLOSE, 36);
		    _WRSI45.Name = "WRSI45";
		    var _RSI_45_ = (_WRSI45 - LLV(_WRSI45, 36)) / (HHV(_WRSI45, 36) - LLV(_WRSI45, 36));
		    _RSI_45_.Name = "STOCHRSI45";

		    var _WRSI50 = RSI(CLOSE, 40);
		    _WRSI50.Name = "WRSI50";
		    var _RSI_50_ = (_WRSI50 - LLV(_WRSI50, 40)) / (HHV(_WRSI50, 40) - LLV(_WRSI50, 40));
		    _RSI_50_.Name = "STOCHRSI50";

		    // Fixed ladder: BandWidth = (110 - 0) / 11 = 10, so band1 = 100, band2 = 90, and so on
		    // down to band11 = 0. Those eleven lines bound ten strips, one strip per flag.
		    FormulaData _width = 11;
		    _width.Name = "width";
		    FormulaData _lowest = 0;
		    _lowest.Name = "lowest";
		    FormulaData _highest = 110;
		    _highest.Name = "highest";
		    var _BandWidth = (_highest - _lowest) / _width;
		    _BandWidth.Name = "BandWidth";
		    var _band1 = (_highest - _BandWidth);
		    _band1.Name = "band1"; _band1.SetAttrs("Width2,ColorBlack");
		    var _band2 = (_band1 - _BandWidth);
		    _band2.Name = "band2"; _band2.SetAttrs("Width2,ColorBlack");
		    var _band3 = (_band2 - _BandWidth);
		    _band3.Name = "band3"; _band3.SetAttrs("Width2,ColorBlack");
		    var _band4 = (_band3 - _BandWidth);
		    _band4.Name = "band4"; _band4.SetAttrs("Width2,ColorBlack");
		    var _band5 = (_band4 - _BandWidth);
		    _band5.Name = "band5"; _band5.SetAttrs("Width2,ColorBlack");
		    var _band6 = (_band5 - _BandWidth);
		    _band6.Name = "band6"; _band6.SetAttrs("Width2,ColorBlack");
		    var _band7 = (_band6 - _BandWidth);
		    _band7.Name = "band7"; _band7.SetAttrs("Width2,ColorBlack");
		    var _band8 = (_band7 - _BandWidth);
		    _band8.Name = "band8"; _band8.SetAttrs("Width2,ColorBlack");
		    var _band9 = (_band8 - _BandWidth);
		    _band9.Name = "band9"; _band9.SetAttrs("Width2,ColorBlack");
		    var _band10 = (_band9 - _BandWidth);
		    _band10.Name = "band10"; _band10.SetAttrs("Width2,ColorBlack");
		    var _band11 = (_band10 - _BandWidth);
		    _band11.Name = "band11"; _band11.SetAttrs("Width2,ColorBlack");

		    var _TYP = (HIGH + LOW + CLOSE) / 3;
		    _TYP.Name = "TYP";

		    // The threshold is inclusive, so a stochastic value of exactly 0.5 sets the flag to 1.
		    // Every flag is therefore either 0 or 1.
		    var _A5 = (IF(_RSI_5_ >= .5, 1, 0));
		    _A5.Name = "A5";
		    var _A10 = (IF(_RSI_10_ >= .5, 1, 0));
		    _A10.Name = "A10";
		    var _A15 = (IF(_RSI_15_ >= .5, 1, 0));
		    _A15.Name = "A15";
		    var _A20 = (IF(_RSI_20_ >= .5, 1, 0));
		    _A20.Name = "A20";
		    var _A25 = (IF(_RSI_25_ >= .5, 1, 0));
		    _A25.Name = "A25";
		    var _A30 = (IF(_RSI_30_ >= .5, 1, 0));
		    _A30.Name = "A30";
		    var _A35 = (IF(_RSI_35_ >= .5, 1, 0));
		    _A35.Name = "A35";
		    var _A40 = (IF(_RSI_40_ >= .5, 1, 0));
		    _A40.Name = "A40";
		    var _A45 = (IF(_RSI_45_ >= .5, 1, 0));
		    _A45.Name = "A45";
		    var _A50 = (IF(_RSI_50_ >= .5, 1, 0));
		    _A50.Name = "A50";

		    // Ten flags times 10 keeps Total between 0 and 100, the same range the band ladder
		    // spans; for example, seven flags set gives 70.
		    var _Total = (_A5 + _A10 + _A15 + _A20 + _A25 + _A30 + _A35 + _A40 + _A45 + _A50) * 10;
		    _Total.Name = "Total";
		    _Total.SetAttrs("Width2,ColorBlack");
		    // Smooths the score with MA over the last 3 bars and draws it in a different colour
		    // from Total.
		    var _TotalA = MA(_Total, 3);
		    _TotalA.Name = "TotalA"; _TotalA.SetAttrs("Width2,ColorRed");

			// The longest period (40, flag A50) takes the top strip between band1 and band2, and
			// each later block moves one strip down with a shorter period. Both tracks always sit
			// on the strip's two edges but swap roles by flag: with A50 = 1 track1 is the upper
			// edge 100 and track2 the lower 90, otherwise the reverse.
			var _t1ar50 = IF(_A50 == 1, _band1, _band2);
			_t1ar50.Name = "track1_AR50";
			_t1ar50.SetAttrs("width2,ColorBlack");
			var _t2ar50 = IF(_A50 == 1, _band2, _band1);
			_t2ar50.Name = "track2_AR50";
			_t2ar50.SetAttrs("width2,ColorBlack");
			// The two fills have opposite conditions on the same 0/1 flag, so on any bar exactly
			// one of them paints the strip. The first brush is used when the flag is 1 and the
			// second when it is 0.
			var _f1 = FILLRGN((_A50 == 1), _t1ar50, _t2ar50);
			_f1.SetAttrs("Brush#70008000");
			var _f2 = FILLRGN((_A50 == 0), _t1ar50, _t2ar50);
			_f2.SetAttrs("Brush#70800000");

			// Same pattern one strip lower, between 90 and 80, driven by the period-36 flag A45.
			var _t1ar45 = IF(_A45 == 1, _band2, _band3);
			_t1ar45.Name = "track1_AR45";
			_t1ar45.SetAttrs("width2,ColorBlack");
			var _t2ar45 = IF(_A45 == 1, _band3, _band2);
			_t2ar45.Name = "track2_AR45";
			_t2ar45.SetAttrs("width2,ColorBlack");
			var _f3 = FILLRGN((_A45 == 1), _t1ar45, _t2ar45);
			_f3.SetAttrs("Brush#70008000");
			var _f4 = FILLRGN((_A45 == 0), _t1ar45, _t2ar45);
			_f4.SetAttrs("Brush#70800000");

			// Strip from 80 to 70 for the period-32 flag; the remaining blocks continue downward
			// in steps of 10.
			var _t1ar40 = IF(_A40 == 1, _band3, _band4);
			_t1ar40.Name = "track1_AR40";
			_t1ar40.SetAttrs("width2,ColorBlack");
			var _t2ar40 = IF(_A40 == 1, _band4, _band3);
			_t2ar40.Name = "track2_AR40";
			_t2ar40.SetAttrs("width2,ColorBlack");
			var _f5 = FILLRGN((_A40 == 1), _t1ar40, _t2ar40);
			_f5.SetAttrs("Brush#70008000");
			var _f6 = FILLRGN((_A40 == 0), _t1ar40, _t2ar40);
			_f6.SetAttrs("Brush#70800000");

			var _t1ar35 = IF(_A35 == 1, _band4, _band5);
			_t1ar35.Name = "track1_AR35";
			_t1ar35.SetAttrs("width2,ColorBlack");
			var _t2ar35 = IF(_A35 == 1, _band5, _band4);
			_t2ar35.Name = "track2_AR35";
			_t2ar35.SetAttrs("width2,ColorBlack");
			var _f7 = FILLRGN((_A35 == 1), _t1ar35, _t2ar35);
			_f7.SetAttrs("Brush#70008000");
			var _f8 = FILLRGN((_A35 == 0), _t1ar35, _t2ar35);
			_f8.SetAttrs("Brush#70800000");

			var _t1ar30 = IF(_A30 == 1, _band5, _band6);
			_t1ar30.Name = "track1_AR30";
			_t1ar30.SetAttrs("width2,ColorBlack");
			var _t2ar30 = IF(_A30 == 1, _band6, _band5);
			_t2ar30.Name = "track2_AR30";
			_t2ar30.SetAttrs("width2,ColorBlack");
			var _f9 = FILLRGN((_A30 == 1), _t1ar30, _t2ar30);
			_f9.SetAttrs("Brush#70008000");
			var _f10 = FILLRGN((_A30 == 0), _t1ar30, _t2ar30);
			_f10.SetAttrs("Brush#70800000");

			var _t1ar25 = IF(_A25 == 1, _band6, _band7);
			_t1ar25.Name = "track1_AR25";
			_t1ar25.SetAttrs("width2,ColorBlack");
			var _t2ar25 = IF(_A25 == 1, _band7, _band6);
			_t2ar25.Name = "track2_AR25";
			_t2ar25.SetAttrs("width2,ColorBlack");
			var _f11 = FILLRGN((_A25 == 1), _t1ar25, _t2ar25);
			_f11.SetAttrs("Brush#70008000");
			var _f12 = FILLRGN((_A25 == 0), _t1ar25, _t2ar25);
			_f12.SetAttrs("Brush#70800000");

			var _t1ar20 = IF(_A20 == 1, _band7, _band8);
			_t1ar20.Name = "track1_AR20";
			_t1ar20.SetAttrs("width2,ColorBlack");
			var _t2ar20 = IF(_A20 == 1, _band8, _band7);
			_t2ar20.Name = "track2_AR20";
			_t2ar20.SetAttrs("width2,ColorBlack");
			var _f13 = FILLRGN((_A20 == 1), _t1ar20, _t2ar20);
			_f13.SetAttrs("Brush#70008000");
			var _f14 = FILLRGN((_A20 == 0), _t1ar20, _t2ar20);
			_f14.SetAttrs("Brush#70800000");

			var _t1ar15 = IF(_A15 == 1, _band8, _band9);
			_t1ar15.Name = "track1_AR15";
			_t1ar15.SetAttrs("width2,ColorBlack");
			var _t2ar15 = IF(_A15 == 1, _band9, _band8);
			_t2ar15.Name = "track2_AR15";
			_t2ar15.SetAttrs("width2,ColorBlack");
			var _f15 = FILLRGN((_A15 == 1), _t1ar15, _t2ar15);
			_f15.SetAttrs("Brush#70008000");
			var _f16 = FILLRGN((_A15 == 0), _t1ar15, _t2ar15);
			_f16.SetAttrs("Brush#70800000");

			var _t1ar10 = IF(_A10 == 1, _band9, _band10);
			_t1ar10.Name = "track1_AR10";
			_t1ar10.SetAttrs("width2,ColorBlack");
			var _t2ar10 = IF(_A10 == 1, _band10, _band9);
			_t2ar10.Name = "track2_AR10";
			_t2ar10.SetAttrs("width2,ColorBlack");
			var _f17 = FILLRGN((_A10 == 1), _t1ar10, _t2ar10);
			_f17.SetAttrs("Brush#70008000");
			var _f18 = FILLRGN((_A10 == 0), _t1ar10, _t2ar10);
			_f18.SetAttrs("Brush#70800000");

			// Bottom strip, 10 down to 0, driven by the shortest RSI period 4 through A5.
			var _t1ar5 = IF(_A5 == 1, _band10, _band11);
			_t1ar5.Name = "track1_AR5";
			_t1ar5.SetAttrs("width2,ColorBlack");
			var _t2ar5 = IF(_A5 == 1, _band11, _band10);
			_t2ar5.Name = "track2_AR5";
			_t2ar5.SetAttrs("width2,ColorBlack");
			var _f19 = FILLRGN((_A5 == 1), _t1ar5, _t2ar5);
			_f19.SetAttrs("Brush#70008000");
			var _f20 = FILLRGN((_A5 == 0), _t1ar5, _t2ar5);
			_f20.SetAttrs("Brush#70800000");

		    // Each of the twenty track series is passed to SETTEXTVISIBLE with false. These calls
		    // come after every track has been built.
		    SETTEXTVISIBLE(_t1ar5, false);
			SETTEXTVISIBLE(_t2ar5, false);
			SETTEXTVISIBLE(_t1ar10, false);
			SETTEXTVISIBLE(_t2ar10, false);
			SETTEXTVISIBLE(_t1ar15, false);
			SETTEXTVISIBLE(_t2ar15, false);
			SETTEXTVISIBLE(_t1ar20, false);
			SETTEXTVISIBLE(_t2ar20, false);
			SETTEXTVISIBLE(_t1ar25, false);
			SETTEXTVISIBLE(_t2ar25, false);
			SETTEXTVISIBLE(_t1ar30, false);
			SETTEXTVISIBLE(_t2ar30, false);
			SETTEXTVISIBLE(_t1ar35, false);
			SETTEXTVISIBLE(_t2ar35, false);
			SETTEXTVISIBLE(_t1ar40, false);
			SETTEXTVISIBLE(_t2ar40, false);
			SETTEXTVISIBLE(_t1ar45, false);
			SETTEXTVISIBLE(_t2ar45, false);
			SETTEXTVISIBLE(_t1ar50, false);
			SETTEXTVISIBLE(_t2ar50, false);
			
			// Output order: the score and its average first, then for each strip its two tracks
			// followed by its two fills, from the top strip (A50) to the bottom one (A5). The
			// empty string is passed as the package's second argument.
			return new FormulaPackage(new FormulaData[] { _Total, _TotalA, _t1ar50, _t2ar50, _f1, _f2
			               , _t1ar45, _t2ar45, _f3, _f4
			               , _t1ar40, _t2ar40, _f5, _f6
			               , _t1ar35, _t2ar35, _f7, _f8
			               , _t1ar30, _t2ar30, _f9, _f10
			               , _t1ar25, _t2ar25, _f11, _f12
			               , _t1ar20, _t2ar20, _f13, _f14
			               , _t1ar15, _t2ar15, _f15, _f16
			               , _t1ar10, _t2ar10, _f17, _f18
			               , _t1ar5, _t2ar5, _f19, _f20 }, "");
		}

		/// <summary>
		/// Fixed display name returned to the host for this study.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			// No description text is supplied; the getter always returns an empty string.
			get { return ""; }
		}
	}
}
