/*
 * Builds a chart of ten stacked two-unit strips, each showing whether a smoothed price oscillator
 * is above or below its own further-smoothed copy for one period from 3 to 30. Run blends each bar
 * into one weighted price, ys1. For every period it turns ys1 into a standard-deviation score and
 * smooths it into an up and a down series. It then lays out fixed levels from 18 down to -2 and,
 * for each period, returns two boundary lines and two fills whose brush depends on up >= down. The
 * longest period sits in the top strip.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Groups the indicator under the LANDERA category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Matrix_Binary_3_Thru_30 : FormulaBase
	{
		public HK_Matrix_Binary_3_Thru_30() {}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any price series such as HIGH, LOW or CLOSE is read
			// below.
			DataProvider = DP;

			// BAND define
			FormulaData ys1 = (HIGH + LOW + CLOSE * 2)/4;
			// Close counts twice and high and low once each, so H=12, L=8, C=10 gives (12+8+20)/4
			// = 10.
			ys1.Name = "ys1";

			FormulaData rk3,rk4,rk5,rk6,up,down;
			// Each period block follows the same chain: an EMA and a standard deviation of ys1
			// over the period, the score built from them, then three more EMAs of that same
			// period.
			rk3	  = EMA(ys1,3); rk3.Name = "rk3";
			rk4	  = STD(ys1,3); rk4.Name = "rk4";
			// Oscillator is the distance from the EMA in units of standard deviation, times 200.
			// For example, ys1=10.5, EMA=10, STD=0.5 gives 0.5*200/0.5 = 200. When STD is zero
			// (flat prices over the window) the score is taken as 0.
			rk5	  = IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);  rk5.Name = "rk5";
			// down is one EMA further than up, so it lags it. up >= down therefore holds while the
			// smoothed score is rising against its own slower copy, and a tie counts as rising.
			rk6	  = EMA(rk5,3); rk6.Name = "rk6";
			up	  = EMA(rk6,3); up.Name = "up";
			down  = EMA(up,3);	down.Name = "down";

			// rk3 to rk6 are reused for each period and only renamed. Only the up and down pair of
			// each block is read later, so reordering a block is safe only if its up and down are
			// taken before the variables are overwritten.
			rk3		= EMA(ys1,6);		rk3.Name = "rk3a";
			rk4		= STD(ys1,6);		rk4.Name = "rk4a";
			rk5		= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5a";
			rk6		= EMA(rk5,6);		rk6.Name = "rk6a";
			FormulaData upa	= EMA(rk6,6);		upa.Name = "upa";
			FormulaData downa	= EMA(upa,6);		downa.Name = "downa";

			rk3		= EMA(ys1,9);		rk3.Name = "rk3b";
			rk4		= STD(ys1,9);		rk4.Name = "rk4b";
			rk5		= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5b";
			rk6		= EMA(rk5,9);		rk6.Name = "rk6b";
			FormulaData upb	= EMA(rk6,9);		upb.Name = "upb";
			FormulaData downb	= EMA(upb,9);		downb.Name = "downb";

			rk3				= EMA(ys1,12);		rk3.Name = "rk3c";
			rk4				= STD(ys1,12);		rk4.Name = "rk4c";
			rk5				= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5c";
			rk6				= EMA(rk5,12);		rk6.Name = "rk6c";
			FormulaData upc	= EMA(rk6,12);	upc.Name = "upc";
			FormulaData downc	= EMA(upc,12);	downc.Name = "downc";

			rk3				= EMA(ys1,15);		rk3.Name = "rk3d";
			rk4				= STD(ys1,15);		rk4.Name = "rk4d";
			rk5				= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5d";
			rk6				= EMA(rk5,15);		rk6.Name = "rk6d";
			FormulaData upd	= EMA(rk6,15);	upd.Name = "upd";
			FormulaData downd	= EMA(upd,15);	downd.Name = "downd";

			rk3				= EMA(ys1,18);		rk3.Name = "rk3e";
			rk4				= STD(ys1,18);		rk4.Name = "rk4e";
			rk5				= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5e";
			rk6				= EMA(rk5,18);		rk6.Name = "rk6e";
			FormulaData upe	= EMA(rk6,18);	upe.Name = "upe";
			FormulaData downe	= EMA(upe,18);	downe.Name = "downe";

			rk3				= EMA(ys1,21);		rk3.Name = "rk3f";
			rk4				= STD(ys1,21);		rk4.Name = "rk4f";
			rk5				= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5f";
			rk6				= EMA(rk5,21);		rk6.Name = "rk6f";
			FormulaData upf	= EMA(rk6,21);	upf.Name = "upf";
			FormulaData downf	= EMA(upf,21);	downf.Name = "downf";

			rk3				= EMA(ys1,24);		rk3.Name = "rk3g";
			rk4				= STD(ys1,24);		rk4.Name = "rk4g";
			rk5				= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5g";
			rk6				= EMA(rk5,24);		rk6.Name = "rk6g";
			FormulaData upg	= EMA(rk6,24);	upg.Name = "upg";
			FormulaData downg	= EMA(upg,24);	downg.Name = "downg";

			rk3				= EMA(ys1,27);		rk3.Name = "rk3h";
			rk4				= STD(ys1,27);		rk4.Name = "rk4h";
			rk5				= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5h";
			rk6				= EMA(rk5,27);		rk6.Name = "rk6h";
			FormulaData uph	= EMA(rk6,27);	uph.Name = "uph";
			FormulaData downh	= EMA(uph,27);	downh.Name = "downh";

			// Period 30 is the slowest pair, and the combining code draws it in the top strip
			// (band1 to band2).
			rk3				= EMA(ys1,30);		rk3.Name = "rk3i";
			rk4				= STD(ys1,30);		rk4.Name = "rk4i";
			rk5				= IF(rk4 <= 0, 0, (ys1-rk3)*200/rk4);	rk5.Name = "rk5i";
			rk6				= EMA(rk5,30);		rk6.Name = "rk6i";
			FormulaData upi	= EMA(rk6,30);	upi.Name = "upi";
			FormulaData downi	= EMA(upi,30);	downi.Name = "downi";

			// The layout is fixed: highest 20, lowest 0 and 10 divisions give a bandWidth of
			// (20-0)/10 = 2.
			FormulaData width  = 10; width.Name = "width";
			FormulaData lowest  = 0;  lowest.Name = "lowest";
			FormulaData highest = 20; highest.Name = "highest";
			FormulaData bandWidth = (highest - lowest) / width;  bandWidth.Name = "BandWidth";
			// Each level is one bandWidth below the previous one: band1=18, band2=16 and so on
			// down to band10=0.
			FormulaData band1  = highest      - bandWidth;  band1.Name = "band1";
			FormulaData band2  = band1  - bandWidth;  band2.Name = "band2";
			FormulaData band3  = band2  - bandWidth;  band3.Name = "band3";
			FormulaData band4  = band3  - bandWidth;  band4.Name = "band4";
			FormulaData band5  = band4  - bandWidth;  band5.Name = "band5";
			FormulaData band6  = band5  - bandWidth;  band6.Name = "band6";
			FormulaData band7  = band6  - bandWidth;  band7.Name = "band7";
			FormulaData band8  = band7  - bandWidth;  band8.Name = "band8";
			FormulaData band9  = band8  - bandWidth;  band9.Name = "band9";
			FormulaData band10 = band9  - bandWidth;  band10.Name = "band10";
			// band11 = -2 lies below lowest. It is needed because ten strips take eleven
			// boundaries, so the bottom strip spans 0 to -2.
			FormulaData band11 = band10 - bandWidth;  band11.Name = "band11";

			// COMBIN Part

			FormulaData track1_BR1,track2_BR1,track3_BR1,track4_BR1;
			// Strip k always uses bandk and band(k+1). When upi >= downi, track1 takes the upper
			// level and track2 the lower one, and the two swap when it falls. Either way the pair
			// covers the same 18 to 16 span. For example, upi=5 and downi=4 give track1=18 and
			// track2=16.
			track1_BR1	= IF(upi>=downi,band1,band2);  track1_BR1.Name = "track1_BR1";  track1_BR1.SetAttrs("Width2,ColorBlack");
			track2_BR1	= IF(upi>=downi,band2,band1);  track2_BR1.Name = "track2_BR1";  track2_BR1.SetAttrs("Width2,ColorBlack");
			// Both boundary lines of the strip are passed to SETTEXTVISIBLE with false, and every
			// later strip repeats this.
			SETTEXTVISIBLE(track1_BR1, false);
			SETTEXTVISIBLE(track2_BR1, false);
			// The two fill conditions are >= and <, so on any bar at most one of track3 and track4
			// fills the strip. Which brush shows depends only on the up/down comparison, not on
			// which track line is on top.
			track3_BR1	= FILLRGN(upi>=downi,track1_BR1,track2_BR1);  track3_BR1.SetAttrs("Brush#FF0000FF");
			track4_BR1	= FILLRGN(upi<downi,track1_BR1,track2_BR1);   track4_BR1.SetAttrs("Brush#FFFF0000");

			FormulaData track1_BR2,track2_BR2,track3_BR2,track4_BR2;
			// The same pattern as the strip above, one level lower (16 to 14), driven by the
			// period-27 pair.
			track1_BR2	= IF(uph>=downh,band2,band3);  track1_BR2.Name = "track1_BR2";  track1_BR2.SetAttrs("Width2,ColorBlack");
			track2_BR2	= IF(uph>=downh,band3,band2);  track2_BR2.Name = "track2_BR2";  track2_BR2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR2, false);
			SETTEXTVISIBLE(track2_BR2, false);
			track3_BR2	= FILLRGN(uph>=downh,track1_BR2,track2_BR2);  track3_BR2.SetAttrs("Brush#FF0000FF");
			track4_BR2	= FILLRGN(uph<downh,track1_BR2,track2_BR2);   track4_BR2.SetAttrs("Brush#FFFF0000");

			FormulaData track1_BR3,track2_BR3,track3_BR3,track4_BR3;
			track1_BR3	= IF(upg>=downg,band3,band4);  track1_BR3.Name = "track1_BR3";  track1_BR3.SetAttrs("Width2,ColorBlack");
			track2_BR3	= IF(upg>=downg,band4,band3);  track2_BR3.Name = "track2_BR3";  track2_BR3.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR3, false);
			SETTEXTVISIBLE(track2_BR3, false);
			track3_BR3	= FILLRGN(upg>=downg,track1_BR3,track2_BR3);  track3_BR3.SetAttrs("Brush#FF0000FF");
			track4_BR3	= FILLRGN(upg<downg,track1_BR3,track2_BR3);   track4_BR3.SetAttrs("Brush#FFFF0000");

			FormulaData track1_BR4,track2_BR4,track3_BR4,track4_BR4;
			// The period-21 pair drives the 12 to 10 strip.
			track1_BR4	= IF(upf>=downf,band4,band5);  track1_BR4.Name = "track1_BR4";  track1_BR4.SetAttrs("Width2,ColorBlack");
			track2_BR4	= IF(upf>=downf,band5,band4);  track2_BR4.Name = "track2_BR4";  track2_BR4.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR4, false);
			SETTEXTVISIBLE(track2_BR4, false);
			track3_BR4	= FILLRGN(upf>=downf,track1_BR4,track2_BR4);  track3_BR4.SetAttrs("Brush#FF0000FF");
			track4_BR4	= FILLRGN(upf<downf,track1_BR4,track2_BR4);   track4_BR4.SetAttrs("Brush#FFFF0000");

			FormulaData track1_BR5,track2_BR5,track3_BR5,track4_BR5;
			// The period-18 pair drives the 10 to 8 strip. It is the last strip that uses the
			// first pair of brushes.
			track1_BR5	= IF(upe>=downe,band5,band6);  track1_BR5.Name = "track1_BR5";  track1_BR5.SetAttrs("Width2,ColorBlack");
			track2_BR5	= IF(upe>=downe,band6,band5);  track2_BR5.Name = "track2_BR5";  track2_BR5.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR5, false);
			SETTEXTVISIBLE(track2_BR5, false);
			track3_BR5	= FILLRGN(upe>=downe,track1_BR5,track2_BR5);  track3_BR5.SetAttrs("Brush#FF0000FF");
			track4_BR5	= FILLRGN(upe<downe,track1_BR5,track2_BR5);   track4_BR5.SetAttrs("Brush#FFFF0000");

			FormulaData track1_BR6,track2_BR6,track3_BR6,track4_BR6;
			track1_BR6	= IF(upd>=downd,band6,band7);  track1_BR6.Name = "track1_BR6";  track1_BR6.SetAttrs("Width2,ColorBlack");
			track2_BR6	= IF(upd>=downd,band7,band6);  track2_BR6.Name = "track2_BR6";  track2_BR6.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR6, false);
			SETTEXTVISIBLE(track2_BR6, false);
			// From this strip (period 15, 8 to 6) down to the bottom, the fills use a second pair
			// of brush strings. This visually separates the five faster periods from the five
			// slower ones.
			track3_BR6	= FILLRGN(upd>=downd,track1_BR6,track2_BR6);  track3_BR6.SetAttrs("Brush#FF00FFFF");
			track4_BR6	= FILLRGN(upd<downd,track1_BR6,track2_BR6);   track4_BR6.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_BR7,track2_BR7,track3_BR7,track4_BR7;
			track1_BR7	= IF(upc>=downc,band7,band8);  track1_BR7.Name = "track1_BR7";  track1_BR7.SetAttrs("Width2,ColorBlack");
			track2_BR7	= IF(upc>=downc,band8,band7);  track2_BR7.Name = "track2_BR7";  track2_BR7.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR7, false);
			SETTEXTVISIBLE(track2_BR7, false);
			track3_BR7	= FILLRGN(upc>=downc,track1_BR7,track2_BR7);  track3_BR7.SetAttrs("Brush#FF00FFFF");
			track4_BR7	= FILLRGN(upc<downc,track1_BR7,track2_BR7);   track4_BR7.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_BR8,track2_BR8,track3_BR8,track4_BR8;
			// The period-9 pair drives the 4 to 2 strip.
			track1_BR8	= IF(upb>=downb,band8,band9);  track1_BR8.Name = "track1_BR8";  track1_BR8.SetAttrs("Width2,ColorBlack");
			track2_BR8	= IF(upb>=downb,band9,band8);  track2_BR8.Name = "track2_BR8";  track2_BR8.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR8, false);
			SETTEXTVISIBLE(track2_BR8, false);
			track3_BR8	= FILLRGN(upb>=downb,track1_BR8,track2_BR8);  track3_BR8.SetAttrs("Brush#FF00FFFF");
			track4_BR8	= FILLRGN(upb<downb,track1_BR8,track2_BR8);   track4_BR8.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_BR9,track2_BR9,track3_BR9,track4_BR9;
			track1_BR9	= IF(upa>=downa,band9,band10);  track1_BR9.Name = "track1_BR9";  track1_BR9.SetAttrs("Width2,ColorBlack");
			track2_BR9	= IF(upa>=downa,band10,band9);  track2_BR9.Name = "track2_BR9";  track2_BR9.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR9, false);
			SETTEXTVISIBLE(track2_BR9, false);
			track3_BR9	= FILLRGN(upa>=downa,track1_BR9,track2_BR9);  track3_BR9.SetAttrs("Brush#FF00FFFF");
			track4_BR9	= FILLRGN(upa<downa,track1_BR9,track2_BR9);   track4_BR9.SetAttrs("Brush#FFFF00FF");

			FormulaData track1_BR10,track2_BR10,track3_BR10,track4_BR10;
			// The fastest pair, period 3, drives the bottom strip from band10=0 to band11=-2.
			track1_BR10	= IF(up>=down,band10,band11);  track1_BR10.Name = "track1_BR10";  track1_BR10.SetAttrs("Width2,ColorBlack");
			track2_BR10	= IF(up>=down,band11,band10);  track2_BR10.Name = "track2_BR10";  track2_BR10.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(track1_BR10, false);
			SETTEXTVISIBLE(track2_BR10, false);
			track3_BR10	= FILLRGN(up>=down,track1_BR10,track2_BR10);  track3_BR10.SetAttrs("Brush#FF00FFFF");
			track4_BR10	= FILLRGN(up<down,track1_BR10,track2_BR10);   track4_BR10.SetAttrs("Brush#FFFF00FF");

			// The package holds forty series, four per strip, ordered top strip first. Within each
			// strip the order is the two boundary lines, then the rising fill, then the falling
			// fill. Adding a strip needs a new bandk, which means changing width as well.
			return new FormulaPackage(new FormulaData[] { 
				track1_BR1,
				track2_BR1,
				track3_BR1,
				track4_BR1,

				track1_BR2,
				track2_BR2,
				track3_BR2,
				track4_BR2,

				track1_BR3,
				track2_BR3,
				track3_BR3,
				track4_BR3,

				track1_BR4,
				track2_BR4,
				track3_BR4,
				track4_BR4,

				track1_BR5,
				track2_BR5,
				track3_BR5,
				track4_BR5,

				track1_BR6,
				track2_BR6,
				track3_BR6,
				track4_BR6,

				track1_BR7,
				track2_BR7,
				track3_BR7,
				track4_BR7,

				track1_BR8,
				track2_BR8,
				track3_BR8,
				track4_BR8,

				track1_BR9,
				track2_BR9,
				track3_BR9,
				track4_BR9,

				track1_BR10,
				track2_BR10,
				track3_BR10,
				track4_BR10
			}, "");
		}
		public override string LongName
		{
			// The display name returned for the indicator.
			get { return "Binary"; }
		}
		public override string Description
		{
			// No description text is supplied, so an empty string is returned.
			get { return ""; }
		}
	}
};
