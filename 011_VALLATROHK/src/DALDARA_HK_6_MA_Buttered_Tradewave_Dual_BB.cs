/*
 * Overlays a price chart with six Butterworth-smoothed averages of each bar's midpoint
 * (OPEN+CLOSE)/2, taken in three pairs of periods 5/12, 8/9 and 34/50, and with standard-deviation
 * bands around the two slowest averages. Run builds everything in one pass. It draws the averages
 * first, then per-line direction splits and fills between each pair, then the bands, their shifted
 * copies and the fills between them. Last come the coloured bar series that DALDARA selects,
 * tested against one pair's maximum and minimum. All drawn series go back to the chart in a single
 * FormulaPackage.
 */
namespace VALLATRO.HK {
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	
	/// <summary>
	/// The only state is the DALDARA field; every series is created afresh as a local inside each
	/// call to Run.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_6_MA_Buttered_Tradewave_Dual_BB : FormulaBase {

		// Script Parameters
		public double DALDARA;

		public DALDARA_HK_6_MA_Buttered_Tradewave_Dual_BB() {
			// DALDARA chooses which pair of averages colours the price bars, from 0 to 3, with 1 as
			// the default.
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Public);
		}

		// Script Entry Point
		public override FormulaPackage Run(IDataProvider DP) {
			// Run stores its data provider here, before any series is built from OPEN, CLOSE or
			// STOCK.
			this.DataProvider = DP;


			// EM1 is the fastest line at period 5; each EM below runs the same filter over the
			// same midpoint with only the period changing. For example, a bar with OPEN 100 and
			// CLOSE 102 feeds 101 into every filter.
			FormulaData EM1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
			EM1.Name = "EM1";
			EM1.SetAttrs("width2,ColorGreen");

			FormulaData EM2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
			EM2.Name = "EM2";
			EM2.SetAttrs("Width2,ColorRed");

			FormulaData EM3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
			EM3.Name = "EM3";
			EM3.SetAttrs("Width2,ColorDarkGreen");

			FormulaData EM4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);
			EM4.Name = "EM4";
			EM4.SetAttrs("Width2,ColorDarkRed");

			// EM5 and EM6 are also the centres of the 34- and 50-bar bands further down, so
			// changing their periods moves the bands too.
			FormulaData EM5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,34);
			EM5.Name = "EM5";
			EM5.SetAttrs("Width2,ColorBlue");

			FormulaData EM6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
			EM6.Name = "EM6";
			EM6.SetAttrs("Width3,ColorBlack");

			// Mx and Mn hold, per bar, the higher and lower line of each pair; they are never
			// drawn, only compared with CLOSE when the bars are coloured.
			FormulaData Mx1 = MAX(EM1,EM2);
			Mx1.Name = "Mx1";

			FormulaData Mn1 = MIN(EM1,EM2);
			Mn1.Name = "Mn1";

			FormulaData Mx2 = MAX(EM3,EM4);
			Mx2.Name = "Mx2";

			FormulaData Mn2 = MIN(EM3,EM4);
			Mn2.Name = "Mn2";

			FormulaData Mx3 = MAX(EM5,EM6);
			Mx3.Name = "Mx3";

			FormulaData Mn3 = MIN(EM5,EM6);
			Mn3.Name = "Mn3";

			// EMnR is 1 when the line did not fall from the previous bar, and because the test is
			// <=, a flat line counts as rising. EMnF uses the strict >, so on numeric values the
			// two flags are complementary. For example, EM1 at 10.0 and then 10.0 gives EM1R 1 and
			// EM1F 0.
			FormulaData EM1R = IF(REF(EM1,1)<=EM1,1,0);
			EM1R.Name = "EM1R";

			FormulaData EM2R = IF(REF(EM2,1)<=EM2,1,0);
			EM2R.Name = "EM2R";

			FormulaData EM3R = IF(REF(EM3,1)<=EM3,1,0);
			EM3R.Name = "EM3R";

			FormulaData EM4R = IF(REF(EM4,1)<=EM4,1,0);
			EM4R.Name = "EM4R";

			FormulaData EM5R = IF(REF(EM5,1)<=EM5,1,0);
			EM5R.Name = "EM5R";

			FormulaData EM6R = IF(REF(EM6,1)<=EM6,1,0);
			EM6R.Name = "EM6R";

			FormulaData EM1F = IF(REF(EM1,1)>EM1,1,0);
			EM1F.Name = "EM1F";

			FormulaData EM2F = IF(REF(EM2,1)>EM2,1,0);
			EM2F.Name = "EM2F";

			FormulaData EM3F = IF(REF(EM3,1)>EM3,1,0);
			EM3F.Name = "EM3F";

			FormulaData EM4F = IF(REF(EM4,1)>EM4,1,0);
			EM4F.Name = "EM4F";

			FormulaData EM5F = IF(REF(EM5,1)>EM5,1,0);
			EM5F.Name = "EM5F";

			FormulaData EM6F = IF(REF(EM6,1)>EM6,1,0);
			EM6F.Name = "EM6F";

			// Each U/D pair keeps the line's value where its flag is 1 and NaN elsewhere, so one
			// line is drawn in two colours by direction, and on any bar only one of the two
			// carries the value.
			FormulaData EM1U = IF(EM1R==1,EM1,double.NaN);
			EM1U.Name = "EM1U";
			EM1U.SetAttrs("ColorGreen,Partline,Width2");

			FormulaData EM1D = IF(EM1F==1,EM1,double.NaN);
			EM1D.Name = "EM1D";
			EM1D.SetAttrs("ColorRed,Partline,Width2");

			FormulaData EM2U = IF(EM2R==1,EM2,double.NaN);
			EM2U.Name = "EM2U";
			EM2U.SetAttrs("ColorGreen,Partline,Width2");

			FormulaData EM2D = IF(EM2F==1,EM2,double.NaN);
			EM2D.Name = "EM2D";
			EM2D.SetAttrs("ColorRed,Partline,Width2");

			FormulaData EM3U = IF(EM3R==1,EM3,double.NaN);
			EM3U.Name = "EM3U";
			EM3U.SetAttrs("ColorDarkGreen,Partline,Width2");

			FormulaData EM3D = IF(EM3F==1,EM3,double.NaN);
			EM3D.Name = "EM3D";
			EM3D.SetAttrs("ColorDarkRed,Partline,Width2");

			FormulaData EM4U = IF(EM4R==1,EM4,double.NaN);
			EM4U.Name = "EM4U";
			EM4U.SetAttrs("ColorDarkGreen,Partline,Width2");

			FormulaData EM4D = IF(EM4F==1,EM4,double.NaN);
			EM4D.Name = "EM4D";
			EM4D.SetAttrs("ColorDarkRed,Partline,Width2");

			FormulaData EM5U = IF(EM5R==1,EM5,double.NaN);
			EM5U.Name = "EM5U";
			EM5U.SetAttrs("ColorBlue,Partline,Width2");

			FormulaData EM5D = IF(EM5F==1,EM5,double.NaN);
			EM5D.Name = "EM5D";
			EM5D.SetAttrs("ColorDarkOrange,Partline,Width2");

			FormulaData EM6U = IF(EM6R==1,EM6,double.NaN);
			EM6U.Name = "EM6U";
			EM6U.SetAttrs("ColorBlue,Partline,Width2");

			FormulaData EM6D = IF(EM6F==1,EM6,double.NaN);
			EM6D.Name = "EM6D";
			EM6D.SetAttrs("ColorDarkOrange,Partline,Width2");

			// The two fills per pair use strict >, so on a bar where both lines are equal neither
			// fill applies; otherwise one does, and its brush shows which line is on top.
			FormulaData FILLRGN1 = FILLRGN(EM1>EM2,EM1,EM2);
			FILLRGN1.SetAttrs(",Brush#30008000");

			FormulaData FILLRGN2 = FILLRGN(EM2>EM1,EM2,EM1);
			FILLRGN2.SetAttrs(",Brush#30FF0000");

			FormulaData FILLRGN3 = FILLRGN(EM3>EM4,EM3,EM4);
			FILLRGN3.SetAttrs(",Brush#70008000");

			FormulaData FILLRGN4 = FILLRGN(EM4>EM3,EM4,EM3);
			FILLRGN4.SetAttrs(",Brush#70FF0000");

			FormulaData FILLRGN5 = FILLRGN(EM5>EM6,EM5,EM6);
			FILLRGN5.SetAttrs(",Brush#300000FF");

			FormulaData FILLRGN6 = FILLRGN(EM6>EM5,EM6,EM5);
			FILLRGN6.SetAttrs(",Brush#30FF8C00");

			SETTEXTVISIBLE(EM1,false);
			SETTEXTVISIBLE(EM2,false);
			SETTEXTVISIBLE(EM3,false);
			SETTEXTVISIBLE(EM4,false);
			SETTEXTVISIBLE(EM5,false);
			SETTEXTVISIBLE(EM6,false);
			SETTEXTVISIBLE(EM1U,false);
			SETTEXTVISIBLE(EM2U,false);
			SETTEXTVISIBLE(EM3U,false);
			SETTEXTVISIBLE(EM4U,false);
			SETTEXTVISIBLE(EM5U,false);
			SETTEXTVISIBLE(EM6U,false);
			SETTEXTVISIBLE(EM1D,false);
			SETTEXTVISIBLE(EM2D,false);
			SETTEXTVISIBLE(EM3D,false);
			SETTEXTVISIBLE(EM4D,false);
			SETTEXTVISIBLE(EM5D,false);
			SETTEXTVISIBLE(EM6D,false);

			// The 34-bar band is centred on EM5, the smoothed midpoint, but its width comes from
			// CLOSE: 2 × STDP of CLOSE over 34 bars. For example, EM5 at 100 with STDP 1.5 gives
			// UPPER1 103 and LOWER1 97.
			FormulaData UPPER1 = EM5+2*STDP(CLOSE,34);
			UPPER1.Name = "UPPER1";
			UPPER1.SetAttrs("Width3,ColorYellow");

			FormulaData LOWER1 = EM5-2*STDP(CLOSE,34);
			LOWER1.Name = "LOWER1";
			LOWER1.SetAttrs("Width3,ColorYellow");

			// RU1 and RL1 shift the band with REF(…,-1), the opposite direction from the REF(…,1)
			// used in the previous-bar tests above, so each band edge is set against its own value
			// one bar away on the other side.
			FormulaData RU1 = REF(UPPER1,-1);
			RU1.Name = "RU1";
			RU1.SetAttrs("Width3,ColorYellow");

			FormulaData RL1 = REF(LOWER1,-1);
			RL1.Name = "RL1";
			RL1.SetAttrs("Width3,ColorYellow");

			// ZS1 to ZS4 shade the gap between each band edge and its shifted copy, with one brush
			// where the edge is above its copy and another where it is below; equal values get
			// neither.
			FormulaData ZS1 = FILLRGN(UPPER1>RU1, UPPER1,RU1);
			ZS1.SetAttrs("Brush#80880000");

			FormulaData ZS2 = FILLRGN(LOWER1>RL1, LOWER1,RL1);
			ZS2.SetAttrs("Brush#80880000");

			FormulaData ZS3 = FILLRGN(UPPER1<RU1, UPPER1,RU1);
			ZS3.SetAttrs("Brush#50FFFF00");

			FormulaData ZS4 = FILLRGN(LOWER1<RL1, LOWER1,RL1);
			ZS4.SetAttrs("Brush#50FFFF00");

			// These take the higher and lower of each band edge against its shifted copy. BBZS2,
			// the lower of the two upper values, and BBZS3, the higher of the two lower values,
			// bound the inner fill next and the overflow fills further down.
			FormulaData BBZS1 = MAX(UPPER1, RU1);
			BBZS1.Name = "BBUMx";

			FormulaData BBZS2 = MIN(UPPER1, RU1);
			BBZS2.Name = "BBUMn";

			FormulaData BBZS3 = MAX(LOWER1, RL1);
			BBZS3.Name = "BBLMx";

			FormulaData BBZS4 = MIN(LOWER1, RL1);
			BBZS4.Name = "BBLMn";

			// A condition of 1 fills on every bar, here between BBZS3 and BBZS2, the inside of the
			// 34-bar band.
			FormulaData BBZS5 = FILLRGN(1, BBZS3, BBZS2);
			BBZS5.SetAttrs("Brush#30C0C0C0");

			// The 50-bar bands around EM6 come in two widths, 1 and 2 STDP of CLOSE over 50 bars,
			// and only the 2× pair takes part in fills. For example, EM6 at 100 with STDP 2 gives
			// 102/98 and 104/96.
			FormulaData UPPER21 = EM6+1*STDP(CLOSE,50);
			UPPER21.Name = "UPPER21";
			UPPER21.SetAttrs("ColorBlue");

			FormulaData LOWER21 = EM6-1*STDP(CLOSE,50);
			LOWER21.Name = "LOWER21";
			LOWER21.SetAttrs("ColorBlue");

			FormulaData UPPER2 = EM6+2*STDP(CLOSE,50);
			UPPER2.Name = "UPPER2";
			UPPER2.SetAttrs("ColorBlue");

			FormulaData LOWER2 = EM6-2*STDP(CLOSE,50);
			LOWER2.Name = "LOWER2";
			LOWER2.SetAttrs("ColorBlue");

			FormulaData BBZS6 = FILLRGN(1, LOWER2,UPPER2);
			BBZS6.SetAttrs("Brush#10D3D3D3");

			// BBZS7 shades only where the 34-bar upper edge rises above UPPER2, filling between
			// BBZS2 and UPPER2; BBZS8 does the same below LOWER2, starting from BBZS3.
			FormulaData BBZS7 = FILLRGN(UPPER1>UPPER2,BBZS2,UPPER2);
			BBZS7.SetAttrs("Brush#95A9A9A9");

			FormulaData BBZS8 = FILLRGN(LOWER1<LOWER2,BBZS3,LOWER2);
			BBZS8.SetAttrs("Brush#95A9A9A9");

			SETTEXTVISIBLE(UPPER1,false);
			SETTEXTVISIBLE(LOWER1,false);
			SETTEXTVISIBLE(UPPER21,false);
			SETTEXTVISIBLE(LOWER21,false);
			SETTEXTVISIBLE(UPPER2,false);
			SETTEXTVISIBLE(LOWER2,false);
			SETTEXTVISIBLE(RU1,false);
			SETTEXTVISIBLE(RL1,false);

			// Closeup uses >=, so a close equal to the previous close counts as up and goes to a
			// white-brush series; CloseDn is its strict complement.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";

			// For DALDARA 1, bars take their colour from the EM1/EM2 pair: dark red when the close is
			// below both, blue when at or above both, gold in between. The brush is white on an up
			// close and solid on a down close.
			FormulaData BLK_DK_RED = IF(DALDARA==1 & CLOSE<Mn1 & Closeup, STOCK,double.NaN);
			// The three position tests (below Mn, at or above Mx, from Mn up to below Mx) cover
			// every close once, because Mn never exceeds Mx. Closeup and CloseDn then split each
			// case again, so for a selecting DALDARA each bar lands in one of six series and the
			// rest stay NaN. For example, with Mn1 98 and Mx1 102, a close of 100 up from 99 goes
			// to AA5: gold with a white brush. The chart names run AA1 to AA18, not the variable
			// names.
			BLK_DK_RED.Name = "AA1";
			BLK_DK_RED.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData BLK_DK_RED2 = IF(DALDARA==1 & CLOSE<Mn1 & CloseDn, STOCK,double.NaN);
			BLK_DK_RED2.Name = "AA2";
			BLK_DK_RED2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData BLK_Blue = IF(DALDARA==1 & CLOSE>=Mx1 & Closeup, STOCK,double.NaN);
			BLK_Blue.Name = "AA3";
			BLK_Blue.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData BLK_Blue2 = IF(DALDARA==1 & CLOSE>=Mx1 & CloseDn, STOCK,double.NaN);
			BLK_Blue2.Name = "AA4";
			BLK_Blue2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			// A close exactly on Mn1, below Mx1, is gold. The same holds for Mn2 and Mn3 below.
			FormulaData BLK_Gold_Wht = IF(DALDARA==1 & CLOSE<Mx1 & CLOSE>=Mn1 &Closeup, STOCK,double.NaN);
			// When a pair's two lines are equal, Mn1 equals Mx1 and this gold test can never hold,
			// so the bar is either blue or dark red.
			BLK_Gold_Wht.Name = "AA5";
			BLK_Gold_Wht.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData BLK_Gold_Wht2 = IF(DALDARA==1 & CLOSE<Mx1 & CLOSE>=Mn1 &CloseDn, STOCK,double.NaN);
			BLK_Gold_Wht2.Name = "AA6";
			BLK_Gold_Wht2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 2 repeats the scheme against the EM3/EM4 pair, and DALDARA 3 against the EM5/EM6
			// pair. With DALDARA 0, which the parameter allows, no coloured bar series is drawn at
			// all.
			FormulaData BLK_Wht_DKRed = IF(DALDARA==2 & CLOSE<Mn2 & Closeup, STOCK,double.NaN);
			BLK_Wht_DKRed.Name = "AA7";
			BLK_Wht_DKRed.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData BLK_Wht_DKRed2 = IF(DALDARA==2 & CLOSE<Mn2 & CloseDn, STOCK,double.NaN);
			BLK_Wht_DKRed2.Name = "AA8";
			BLK_Wht_DKRed2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData BLK_Wht_Blue = IF(DALDARA==2 & CLOSE>=Mx2 & Closeup, STOCK,double.NaN);
			BLK_Wht_Blue.Name = "AA9";
			BLK_Wht_Blue.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData BLK_Wht_Blue2 = IF(DALDARA==2 & CLOSE>=Mx2 & CloseDn, STOCK,double.NaN);
			BLK_Wht_Blue2.Name = "AA10";
			BLK_Wht_Blue2.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData BLK_Wht_Gold = IF(DALDARA==2 & CLOSE<Mx2 & CLOSE>=Mn2 & Closeup, STOCK,double.NaN);
			BLK_Wht_Gold.Name = "AA11";
			BLK_Wht_Gold.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData BLK_Wht_Gold2 = IF(DALDARA==2 & CLOSE<Mx2 & CLOSE>=Mn2 & CloseDn, STOCK,double.NaN);
			BLK_Wht_Gold2.Name = "AA12";
			BLK_Wht_Gold2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData BLK_Wht_DKRed3 = IF(DALDARA==3 & CLOSE<Mn3 & Closeup, STOCK,double.NaN);
			BLK_Wht_DKRed3.Name = "AA13";
			BLK_Wht_DKRed3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData BLK_Wht_DKRed4 = IF(DALDARA==3 & CLOSE<Mn3 & CloseDn, STOCK,double.NaN);
			BLK_Wht_DKRed4.Name = "AA14";
			BLK_Wht_DKRed4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData BLK_Wht_Blue3 = IF(DALDARA==3 & CLOSE>=Mx3 & Closeup, STOCK,double.NaN);
			BLK_Wht_Blue3.Name = "AA15";
			BLK_Wht_Blue3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData BLK_Wht_Blue4 = IF(DALDARA==3 & CLOSE>=Mx3 & CloseDn, STOCK,double.NaN);
			BLK_Wht_Blue4.Name = "AA16";
			BLK_Wht_Blue4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData BLK_Gold_Wht3 = IF(DALDARA==3 & CLOSE<Mx3 & CLOSE>=Mn3 & Closeup, STOCK,double.NaN);
			BLK_Gold_Wht3.Name = "AA17";
			BLK_Gold_Wht3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData BLK_Gold_Wht4 = IF(DALDARA==3 & CLOSE<Mx3 & CLOSE>=Mn3 & CloseDn, STOCK,double.NaN);
			BLK_Gold_Wht4.Name = "AA18";
			BLK_Gold_Wht4.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			SETTEXTVISIBLE(BLK_DK_RED,false);
			SETTEXTVISIBLE(BLK_DK_RED2,false);
			SETTEXTVISIBLE(BLK_Blue,false);
			SETTEXTVISIBLE(BLK_Blue2,false);
			SETTEXTVISIBLE(BLK_Gold_Wht,false);
			SETTEXTVISIBLE(BLK_Gold_Wht2,false);
			SETTEXTVISIBLE(BLK_Wht_DKRed,false);
			SETTEXTVISIBLE(BLK_Wht_DKRed2,false);
			SETTEXTVISIBLE(BLK_Wht_Blue,false);
			SETTEXTVISIBLE(BLK_Wht_Blue2,false);
			SETTEXTVISIBLE(BLK_Wht_Gold,false);
			SETTEXTVISIBLE(BLK_Wht_Gold2,false);
			SETTEXTVISIBLE(BLK_Wht_DKRed3,false);
			SETTEXTVISIBLE(BLK_Wht_DKRed4,false);
			SETTEXTVISIBLE(BLK_Wht_Blue3,false);
			SETTEXTVISIBLE(BLK_Wht_Blue4,false);
			SETTEXTVISIBLE(BLK_Gold_Wht3,false);
			SETTEXTVISIBLE(BLK_Gold_Wht4,false);

			// The package lists only drawn series. Mx and Mn, the direction flags, Closeup and
			// CloseDn, and the band-edge MAX/MIN series feed them without being returned.
			return new FormulaPackage(new FormulaData[] {
				EM1,
				EM2,
				EM3,
				EM4,
				EM5,
				EM6,
				EM1U,
				EM1D,
				EM2U,
				EM2D,
				EM3U,
				EM3D,
				EM4U,
				EM4D,
				EM5U,
				EM5D,
				EM6U,
				EM6D,
				FILLRGN1,
				FILLRGN2,
				FILLRGN3,
				FILLRGN4,
				FILLRGN5,
				FILLRGN6,
				UPPER1,
				LOWER1,
				RU1,
				RL1,
				ZS1,
				ZS2,
				ZS3,
				ZS4,
				BBZS5,
				UPPER21,
				LOWER21,
				UPPER2,
				LOWER2,
				BBZS6,
				BBZS7,
				BBZS8,
				BLK_DK_RED,
				BLK_DK_RED2,
				BLK_Blue,
				BLK_Blue2,
				BLK_Gold_Wht,
				BLK_Gold_Wht2,
				BLK_Wht_DKRed,
				BLK_Wht_DKRed2,
				BLK_Wht_Blue,
				BLK_Wht_Blue2,
				BLK_Wht_Gold,
				BLK_Wht_Gold2,
				BLK_Wht_DKRed3,
				BLK_Wht_DKRed4,
				BLK_Wht_Blue3,
				BLK_Wht_Blue4,
				BLK_Gold_Wht3,
				BLK_Gold_Wht4
			}, "");
		}

		/// <summary>
		/// LongName reports "Bands", which is unrelated to the class name.
		/// </summary>
		public override string LongName {
			get {
				return "Bands";
			}
		}

		public override string Description {
			get {
				return "";
			}
		}
	}
}
