/*
 * Builds a chart indicator that tests, for ten lookback lengths from 5 to 50 bars, whether the
 * close sits more than two 10-bar ATRs above the lowest low of that span. Run turns each length
 * into a 0/1 series and sums them into a 0–100 score with a 3-bar average. Each length also gets
 * one 10-unit row between fixed levels 100 and 0, with the longest length on top. On every bar
 * each row swaps its two edge lines and picks its fill brush from that length's 0/1 value.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;
using JalveVel;


namespace VALLATRO.HK
{
	/// <summary>
	/// Registered under the HK user category. All computation happens in Run, and the two name
	/// properties only return fixed strings.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Close_Breakout_5 : FormulaBase
	{
		public HK_Oracle_Bands_Close_Breakout_5()
		{
		}
		
		/// <summary>
		/// Recomputes every series from the supplied data provider on each call. It returns
		/// forty-two series in a fixed order: the score, its average, then four series per lookback
		/// from 50 down to 5.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any of the series below is built, since every one of them is formed from
			// C, L, H and ATR.
			DataProvider = DP;
			// A5 is a per-bar boolean that is true when the close exceeds the 5-bar lowest low
			// plus twice the 10-bar ATR. For example, with lowest low 20, ATR 1.5 and close 23.2,
			// the threshold is 23, so A5 is 1.
			FormulaData a5 = C>LLV(L,5)+2*ATR(10);
			a5.Name = "A5";
			// B5 mirrors A5 downward: it is true when the close is below the 5-bar highest high
			// minus twice the same ATR.
			FormulaData b5 = C<HHV(H,5)-2*ATR(10);
			b5.Name = "B5";
			// AB5 is 1 when A5 was last true more recently than B5, because BARSSINCE counts the
			// bars back to each series' last true bar.
			FormulaData ab5 = IF(BARSSINCE(a5)<BARSSINCE(b5), 1, 0);
			ab5.Name = "AB5";
			ab5.SetAttrs("Colorstick");
			// The same triple repeats for lookbacks 10 through 50 in steps of 5. Only the LLV/HHV
			// span changes, while the ATR stays at 10 bars for every length.
			FormulaData a10 = C>LLV(L,10)+2*ATR(10);
			a10.Name = "A10";
			FormulaData b10 = C<HHV(H,10)-2*ATR(10);
			b10.Name = "B10";
			FormulaData ab10 = IF(BARSSINCE(a10)<BARSSINCE(b10), 1, 0);
			ab10.Name = "AB10";
			ab10.SetAttrs("Colorstick");
			FormulaData a15 = C>LLV(L,15)+2*ATR(10);
			a15.Name = "A15";
			FormulaData b15 = C<HHV(H,15)-2*ATR(10);
			b15.Name = "B15";
			FormulaData ab15 = IF(BARSSINCE(a15)<BARSSINCE(b15), 1, 0);
			ab15.Name = "AB15";
			ab15.SetAttrs("Colorstick");
			FormulaData a20 = C>LLV(L,20)+2*ATR(10);
			a20.Name = "A20";
			FormulaData b20 = C<HHV(H,20)-2*ATR(10);
			b20.Name = "B20";
			FormulaData ab20 = IF(BARSSINCE(a20)<BARSSINCE(b20), 1, 0);
			ab20.Name = "AB20";
			ab20.SetAttrs("Colorstick");
			FormulaData a25 = C>LLV(L,25)+2*ATR(10);
			a25.Name = "A25";
			FormulaData b25 = C<HHV(H,25)-2*ATR(10);
			b25.Name = "B25";
			FormulaData ab25 = IF(BARSSINCE(a25)<BARSSINCE(b25), 1, 0);
			ab25.Name = "AB25";
			ab25.SetAttrs("Colorstick");
			FormulaData a30 = C>LLV(L,30)+2*ATR(10);
			a30.Name = "A30";
			FormulaData b30 = C<HHV(H,30)-2*ATR(10);
			b30.Name = "B30";
			FormulaData ab30 = IF(BARSSINCE(a30)<BARSSINCE(b30), 1, 0);
			ab30.Name = "AB30";
			ab30.SetAttrs("Colorstick");
			FormulaData a35 = C>LLV(L,35)+2*ATR(10);
			a35.Name = "A35";
			FormulaData b35 = C<HHV(H,35)-2*ATR(10);
			b35.Name = "B35";
			FormulaData ab35 = IF(BARSSINCE(a35)<BARSSINCE(b35), 1, 0);
			ab35.Name = "AB35";
			ab35.SetAttrs("Colorstick");
			FormulaData a40 = C>LLV(L,40)+2*ATR(10);
			a40.Name = "A40";
			FormulaData b40 = C<HHV(H,40)-2*ATR(10);
			b40.Name = "B40";
			FormulaData ab40 = IF(BARSSINCE(a40)<BARSSINCE(b40), 1, 0);
			ab40.Name = "AB40";
			ab40.SetAttrs("Colorstick");
			FormulaData a45 = C>LLV(L,45)+2*ATR(10);
			a45.Name = "A45";
			FormulaData b45 = C<HHV(H,45)-2*ATR(10);
			b45.Name = "B45";
			FormulaData ab45 = IF(BARSSINCE(a45)<BARSSINCE(b45), 1, 0);
			ab45.Name = "AB45";
			ab45.SetAttrs("Colorstick");
			FormulaData a50 = C>LLV(L,50)+2*ATR(10);
			a50.Name = "A50";
			FormulaData b50 = C<HHV(H,50)-2*ATR(10);
			b50.Name = "B50";
			FormulaData ab50 = IF(BARSSINCE(a50)<BARSSINCE(b50), 1, 0);
			ab50.Name = "AB50";
			ab50.SetAttrs("Colorstick");
			// The layout is fixed: the span of 110 split into 11 rows gives a BandWidth of 10.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData bandWidth = (highest-lowest)/width;
			bandWidth.Name = "BandWidth";
			// band1 through band11 step down from 100 to 0 by BandWidth each, so band1 = 100,
			// band2 = 90, band10 = 10 and band11 = 0. Changing width, lowest or highest moves
			// every row edge.
			FormulaData band1 = highest-bandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1-bandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2-bandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3-bandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4-bandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5-bandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6-bandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7-bandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8-bandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9-bandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10-bandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Each A term is 0 or 1, so Total is ten times the count of lookbacks whose condition
			// holds, ranging from 0 to 100. With seven true it is 70, which is on the same scale
			// as the band levels.
			FormulaData total = (a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10;
			total.Name = "Total";
			total.SetAttrs("width3,ColorBlack");
			// TotalA smooths Total with a 3-bar moving average; for example, Total values of 70,
			// 80 and 90 give 80.
			FormulaData totalA = MA(total,3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width3,ColorRed");
			// The 50-bar row is the top one, between band1 and band2. When A50 is 1, track1 is the
			// upper edge and track2 the lower; otherwise they swap, so the pair always spans the
			// same 100–90 row.
			FormulaData track1Ar50 = IF(a50==1,band1,band2);
			track1Ar50.Name = "track1_AR50";
			track1Ar50.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar50 = IF(a50==1,band2,band1);
			track2Ar50.Name = "track2_AR50";
			track2Ar50.SetAttrs("width2,ColorBlack");
			// The two fill conditions are complementary, so the row uses the first brush on bars
			// where A50 is 1 and the second where it is 0. Both fills are bounded by the same pair
			// of tracks.
			FormulaData fillUp50 = FILLRGN(a50==1,track1Ar50,track2Ar50);
			fillUp50.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown50 = FILLRGN(a50==0,track1Ar50,track2Ar50);
			fillDown50.SetAttrs("extendLR,Brush#70800000");
			// Each shorter lookback moves one row down: 45 uses band2/band3, 40 uses band3/band4,
			// and so on down the stack.
			FormulaData track1Ar45 = IF(a45==1,band2,band3);
			track1Ar45.Name = "track1_AR45";
			track1Ar45.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar45 = IF(a45==1,band3,band2);
			track2Ar45.Name = "track2_AR45";
			track2Ar45.SetAttrs("width2,ColorBlack");
			FormulaData fillUp45 = FILLRGN(a45==1,track1Ar45,track2Ar45);
			fillUp45.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown45 = FILLRGN(a45==0,track1Ar45,track2Ar45);
			fillDown45.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1Ar40 = IF(a40==1,band3,band4);
			track1Ar40.Name = "track1_AR40";
			track1Ar40.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar40 = IF(a40==1,band4,band3);
			track2Ar40.Name = "track2_AR40";
			track2Ar40.SetAttrs("width2,ColorBlack");
			FormulaData fillUp40 = FILLRGN(a40==1,track1Ar40,track2Ar40);
			fillUp40.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown40 = FILLRGN(a40==0,track1Ar40,track2Ar40);
			fillDown40.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1Ar35 = IF(a35==1,band4,band5);
			track1Ar35.Name = "track1_AR35";
			track1Ar35.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar35 = IF(a35==1,band5,band4);
			track2Ar35.Name = "track2_AR35";
			track2Ar35.SetAttrs("width2,ColorBlack");
			FormulaData fillUp35 = FILLRGN(a35==1,track1Ar35,track2Ar35);
			fillUp35.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown35 = FILLRGN(a35==0,track1Ar35,track2Ar35);
			fillDown35.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1Ar30 = IF(a30==1,band5,band6);
			track1Ar30.Name = "track1_AR30";
			track1Ar30.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar30 = IF(a30==1,band6,band5);
			track2Ar30.Name = "track2_AR30";
			track2Ar30.SetAttrs("width2,ColorBlack");
			FormulaData fillUp30 = FILLRGN(a30==1,track1Ar30,track2Ar30);
			fillUp30.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown30 = FILLRGN(a30==0,track1Ar30,track2Ar30);
			fillDown30.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1Ar25 = IF(a25==1,band6,band7);
			track1Ar25.Name = "track1_AR25";
			track1Ar25.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar25 = IF(a25==1,band7,band6);
			track2Ar25.Name = "track2_AR25";
			track2Ar25.SetAttrs("width2,ColorBlack");
			FormulaData fillUp25 = FILLRGN(a25==1,track1Ar25,track2Ar25);
			fillUp25.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown25 = FILLRGN(a25==0,track1Ar25,track2Ar25);
			fillDown25.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1Ar20 = IF(a20==1,band7,band8);
			track1Ar20.Name = "track1_AR20";
			track1Ar20.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar20 = IF(a20==1,band8,band7);
			track2Ar20.Name = "track2_AR20";
			track2Ar20.SetAttrs("width2,ColorBlack");
			FormulaData fillUp20 = FILLRGN(a20==1,track1Ar20,track2Ar20);
			fillUp20.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown20 = FILLRGN(a20==0,track1Ar20,track2Ar20);
			fillDown20.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1Ar15 = IF(a15==1,band8,band9);
			track1Ar15.Name = "track1_AR15";
			track1Ar15.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar15 = IF(a15==1,band9,band8);
			track2Ar15.Name = "track2_AR15";
			track2Ar15.SetAttrs("width2,ColorBlack");
			FormulaData fillUp15 = FILLRGN(a15==1,track1Ar15,track2Ar15);
			fillUp15.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown15 = FILLRGN(a15==0,track1Ar15,track2Ar15);
			fillDown15.SetAttrs("extendLR,Brush#70800000");
			FormulaData track1Ar10 = IF(a10==1,band9,band10);
			track1Ar10.Name = "track1_AR10";
			track1Ar10.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar10 = IF(a10==1,band10,band9);
			track2Ar10.Name = "track2_AR10";
			track2Ar10.SetAttrs("width2,ColorBlack");
			FormulaData fillUp10 = FILLRGN(a10==1,track1Ar10,track2Ar10);
			fillUp10.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown10 = FILLRGN(a10==0,track1Ar10,track2Ar10);
			fillDown10.SetAttrs("extendLR,Brush#70800000");
			// The 5-bar row is the bottom one, between band10 (10) and band11 (0).
			FormulaData track1Ar5 = IF(a5==1,band10,band11);
			track1Ar5.Name = "track1_AR5";
			track1Ar5.SetAttrs("width2,ColorBlack");
			FormulaData track2Ar5 = IF(a5==1,band11,band10);
			track2Ar5.Name = "track2_AR5";
			track2Ar5.SetAttrs("width2,ColorBlack");
			FormulaData fillUp5 = FILLRGN(a5==1,track1Ar5,track2Ar5);
			fillUp5.SetAttrs("extendLR,Brush#70008000");
			FormulaData fillDown5 = FILLRGN(a5==0,track1Ar5,track2Ar5);
			fillDown5.SetAttrs("extendLR,Brush#70800000");
			// Text display is switched off for all twenty track series. The fills and the two
			// score lines are not passed to SETTEXTVISIBLE.
			SETTEXTVISIBLE(track1Ar5,false);
			SETTEXTVISIBLE(track2Ar5,false);
			SETTEXTVISIBLE(track1Ar10,false);
			SETTEXTVISIBLE(track2Ar10,false);
			SETTEXTVISIBLE(track1Ar15,false);
			SETTEXTVISIBLE(track2Ar15,false);
			SETTEXTVISIBLE(track1Ar20,false);
			SETTEXTVISIBLE(track2Ar20,false);
			SETTEXTVISIBLE(track1Ar25,false);
			SETTEXTVISIBLE(track2Ar25,false);
			SETTEXTVISIBLE(track1Ar30,false);
			SETTEXTVISIBLE(track2Ar30,false);
			SETTEXTVISIBLE(track1Ar35,false);
			SETTEXTVISIBLE(track2Ar35,false);
			SETTEXTVISIBLE(track1Ar40,false);
			SETTEXTVISIBLE(track2Ar40,false);
			SETTEXTVISIBLE(track1Ar45,false);
			SETTEXTVISIBLE(track2Ar45,false);
			SETTEXTVISIBLE(track1Ar50,false);
			SETTEXTVISIBLE(track2Ar50,false);
			// Total and TotalA come first, then the rows from the top (50) down to the bottom (5),
			// each as track1, track2, up fill and down fill. The A and band series feed these
			// rather than being returned themselves.
			return new FormulaPackage(new FormulaData[]{total,totalA,track1Ar50,track2Ar50,fillUp50,fillDown50,track1Ar45,track2Ar45,fillUp45,fillDown45,track1Ar40,track2Ar40,fillUp40,fillDown40,track1Ar35,track2Ar35,fillUp35,fillDown35,track1Ar30,track2Ar30,fillUp30,fillDown30,track1Ar25,track2Ar25,fillUp25,fillDown25,track1Ar20,track2Ar20,fillUp20,fillDown20,track1Ar15,track2Ar15,fillUp15,fillDown15,track1Ar10,track2Ar10,fillUp10,fillDown10,track1Ar5,track2Ar5,fillUp5,fillDown5}, "");
		}
		
		/// <summary>
		/// The display name is returned as a fixed string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}
		
		/// <summary>
		/// The description is returned as an empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
		
	}
}
