/*
 * Builds an indicator that compares the average rise of bar highs with the average fall of bar
 * lows over ten look-back lengths, from 5 to 50 bars in steps of 5, and draws the results as
 * stacked colored strips on a fixed 0 to 110 scale. Run first derives the per-bar moves A and B,
 * then turns each length into a 0 to 100 ratio and a 0-or-1 flag. The flags are summed into Total
 * and smoothed into TotalA. Each flag also chooses the order of a pair of constant band lines and
 * which brush fills between them, with longer lengths placed higher.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_DeMarker_1_5_thru_50 : FormulaBase
	{
		public HK_Oracle_Bands_DeMarker_1_5_thru_50 () : base()
		{
		}
		
		/// <summary>
		/// Display name shown for this formula; Description is empty.
		/// </summary>
		public override string LongName { get{ return "Bands"; } }
		public override string Description { get{ return ""; } }
		
		/// <summary>
		/// Builds every series in one pass from the bars of the given provider and returns only the
		/// totals plus the track lines and fills.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series below is built from H, L and the other functions.
			DataProvider = DP;
			// Rise of this bar's high over the previous high, or zero when the high did not rise.
			FormulaData V1 = IF((H>REF(H,1.0)),H-REF(H,1.0),0.0);
			V1.Name = "A";
			// Fall of this bar's low below the previous low; equal lows reach the second branch
			// and give zero as well.
			FormulaData V2 = IF((L>REF(L,1.0)),0.0,REF(L,1.0)-L);
			V2.Name = "B";
			// Share of average rise in average rise plus fall, scaled to 0 to 100. For example, if
			// the 5-bar average of A is 3 and of B is 1, D5 is 100*3/(3+1) = 75. The nine lines
			// after this repeat the formula for longer lengths.
			FormulaData V3 = 100.0 * (MA(V1,5.0)/(MA(V1,5.0)+MA(V2,5.0)));
			V3.Name = "D5";
			V3.SetAttrs("ColorGreen");
			FormulaData V4 = 100.0 * (MA(V1,10.0)/(MA(V1,10.0)+MA(V2,10.0)));
			V4.Name = "D10";
			V4.SetAttrs("ColorGreen");
			FormulaData V5 = 100.0 * (MA(V1,15.0)/(MA(V1,15.0)+MA(V2,15.0)));
			V5.Name = "D15";
			V5.SetAttrs("ColorGreen");
			FormulaData V6 = 100.0 * (MA(V1,20.0)/(MA(V1,20.0)+MA(V2,20.0)));
			V6.Name = "D20";
			V6.SetAttrs("ColorGreen");
			FormulaData V7 = 100.0 * (MA(V1,25.0)/(MA(V1,25.0)+MA(V2,25.0)));
			V7.Name = "D25";
			V7.SetAttrs("ColorGreen");
			FormulaData V8 = 100.0 * (MA(V1,30.0)/(MA(V1,30.0)+MA(V2,30.0)));
			V8.Name = "D30";
			V8.SetAttrs("ColorGreen");
			FormulaData V9 = 100.0 * (MA(V1,35.0)/(MA(V1,35.0)+MA(V2,35.0)));
			V9.Name = "D35";
			V9.SetAttrs("ColorGreen");
			FormulaData V10 = 100.0 * (MA(V1,40.0)/(MA(V1,40.0)+MA(V2,40.0)));
			V10.Name = "D40";
			V10.SetAttrs("ColorGreen");
			FormulaData V11 = 100.0 * (MA(V1,45.0)/(MA(V1,45.0)+MA(V2,45.0)));
			V11.Name = "D45";
			V11.SetAttrs("ColorGreen");
			FormulaData V12 = 100.0 * (MA(V1,50.0)/(MA(V1,50.0)+MA(V2,50.0)));
			V12.Name = "D50";
			V12.SetAttrs("ColorGreen");
			// A ratio of exactly 50 counts as 1, so a tie is scored with the rises; every flag is
			// exactly 0 or 1.
			FormulaData V13 = IF((V3 >= 50.0),1.0,0.0);
			V13.Name = "A5";
			FormulaData V14 = IF((V4 >= 50.0),1.0,0.0);
			V14.Name = "A10";
			FormulaData V15 = IF((V5 >= 50.0),1.0,0.0);
			V15.Name = "A15";
			FormulaData V16 = IF((V6 >= 50.0),1.0,0.0);
			V16.Name = "A20";
			FormulaData V17 = IF((V7 >= 50.0),1.0,0.0);
			V17.Name = "A25";
			FormulaData V18 = IF((V8 >= 50.0),1.0,0.0);
			V18.Name = "A30";
			FormulaData V19 = IF((V9 >= 50.0),1.0,0.0);
			V19.Name = "A35";
			FormulaData V20 = IF((V10 >= 50.0),1.0,0.0);
			V20.Name = "A40";
			FormulaData V21 = IF((V11 >= 50.0),1.0,0.0);
			V21.Name = "A45";
			FormulaData V22 = IF((V12 >= 50.0),1.0,0.0);
			V22.Name = "A50";
			// Highest 110, Lowest 0 and Width 11 give BandWidth (110-0)/11 = 10.
			FormulaData V23 = 110.0;
			V23.Name = "Highest";
			FormulaData V24 = 0.0;
			V24.Name = "Lowest";
			FormulaData V25 = 11.0;
			V25.Name = "Width";
			FormulaData V26 = (V23-V24)/V25;
			V26.Name = "BandWidth";
			// band1 is 110-10 = 100, and each following band is 10 lower, so band2 is 90 and
			// band11 is 0; these constant levels mark the strip edges.
			FormulaData V27 = (V23 - V26);
			V27.Name = "band1";
			V27.SetAttrs("Width2,ColorBlack");
			FormulaData V28 = (V27 - V26);
			V28.Name = "band2";
			V28.SetAttrs("Width2,ColorBlack");
			FormulaData V29 = (V28 - V26);
			V29.Name = "band3";
			V29.SetAttrs("Width2,ColorBlack");
			FormulaData V30 = (V29 - V26);
			V30.Name = "band4";
			V30.SetAttrs("Width2,ColorBlack");
			FormulaData V31 = (V30 - V26);
			V31.Name = "band5";
			V31.SetAttrs("Width2,ColorBlack");
			FormulaData V32 = (V31 - V26);
			V32.Name = "band6";
			V32.SetAttrs("Width2,ColorBlack");
			FormulaData V33 = (V32 - V26);
			V33.Name = "band7";
			V33.SetAttrs("Width2,ColorBlack");
			FormulaData V34 = (V33 - V26);
			V34.Name = "band8";
			V34.SetAttrs("Width2,ColorBlack");
			FormulaData V35 = (V34 - V26);
			V35.Name = "band9";
			V35.SetAttrs("Width2,ColorBlack");
			FormulaData V36 = (V35 - V26);
			V36.Name = "band10";
			V36.SetAttrs("Width2,ColorBlack");
			FormulaData V37 = (V36 - V26);
			V37.Name = "band11";
			V37.SetAttrs("Width2,ColorBlack");
			// Each flag adds 10, so Total runs from 0 to 100 in steps of 10 and shares the band
			// scale. For example, seven set flags give 70.
			FormulaData V38 = (V13+V14+V15+V16+V17+V18+V19+V20+V21+V22)*10.0;
			V38.Name = "Total";
			V38.SetAttrs("Width3,ColorBlack");
			// Three-bar simple average of Total; totals of 60, 70 and 80 give 70.
			FormulaData V39 = MA(V38,3.0);
			V39.Name = "TotalA";
			V39.SetAttrs("Width3,ColorRed");
			// Length 50 uses the top strip between band1 (100) and band2 (90). When A50 is 1,
			// track1 is 100 and track2 is 90; when it is 0, they swap. The two lines always bound
			// the same strip, and only their order changes.
			FormulaData V40 = IF((V22 == 1.0),V27,V28);
			V40.Name = "track1_AR50";
			V40.SetAttrs("width2,ColorBlack");
			FormulaData V41 = IF((V22 == 1.0),V28,V27);
			V41.Name = "track2_AR50";
			V41.SetAttrs("width2,ColorBlack");
			// The two fills share the same pair of lines but have opposite conditions, so on each
			// bar only one brush fills the strip: the first when the flag is 1, the second when it
			// is 0.
			FormulaData V42 = FILLRGN((V22 == 1.0),V40,V41);
			V42.SetAttrs("Brush#70008000");
			FormulaData V43 = FILLRGN((V22 == 0.0),V40,V41);
			V43.SetAttrs("Brush#70800000");
			// Same pattern for length 45, one strip lower, between 90 and 80; each following block
			// moves down another 10.
			FormulaData V44 = IF((V21 == 1.0),V28,V29);
			V44.Name = "track1_AR45";
			V44.SetAttrs("width2,ColorBlack");
			FormulaData V45 = IF((V21 == 1.0),V29,V28);
			V45.Name = "track2_AR45";
			V45.SetAttrs("width2,ColorBlack");
			FormulaData V46 = FILLRGN((V21 == 1.0),V44,V45);
			V46.SetAttrs("Brush#70008000");
			FormulaData V47 = FILLRGN((V21 == 0.0),V44,V45);
			V47.SetAttrs("Brush#70800000");
			FormulaData V48 = IF((V20 == 1.0),V29,V30);
			V48.Name = "track1_AR40";
			V48.SetAttrs("width2,ColorBlack");
			FormulaData V49 = IF((V20 == 1.0),V30,V29);
			V49.Name = "track2_AR40";
			V49.SetAttrs("width2,ColorBlack");
			FormulaData V50 = FILLRGN((V20 == 1.0),V48,V49);
			V50.SetAttrs("Brush#70008000");
			FormulaData V51 = FILLRGN((V20 == 0.0),V48,V49);
			V51.SetAttrs("Brush#70800000");
			FormulaData V52 = IF((V19 == 1.0),V30,V31);
			V52.Name = "track1_AR35";
			V52.SetAttrs("width2,ColorBlack");
			FormulaData V53 = IF((V19 == 1.0),V31,V30);
			V53.Name = "track2_AR35";
			V53.SetAttrs("width2,ColorBlack");
			FormulaData V54 = FILLRGN((V19 == 1.0),V52,V53);
			V54.SetAttrs("Brush#70008000");
			FormulaData V55 = FILLRGN((V19 == 0.0),V52,V53);
			V55.SetAttrs("Brush#70800000");
			FormulaData V56 = IF((V18 == 1.0),V31,V32);
			V56.Name = "track1_AR30";
			V56.SetAttrs("width2,ColorBlack");
			FormulaData V57 = IF((V18 == 1.0),V32,V31);
			V57.Name = "track2_AR30";
			V57.SetAttrs("width2,ColorBlack");
			FormulaData V58 = FILLRGN((V18 == 1.0),V56,V57);
			V58.SetAttrs("Brush#70008000");
			FormulaData V59 = FILLRGN((V18 == 0.0),V56,V57);
			V59.SetAttrs("Brush#70800000");
			FormulaData V60 = IF((V17 == 1.0),V32,V33);
			V60.Name = "track1_AR25";
			V60.SetAttrs("width2,ColorBlack");
			FormulaData V61 = IF((V17 == 1.0),V33,V32);
			V61.Name = "track2_AR25";
			V61.SetAttrs("width2,ColorBlack");
			FormulaData V62 = FILLRGN((V17 == 1.0),V60,V61);
			V62.SetAttrs("Brush#70008000");
			FormulaData V63 = FILLRGN((V17 == 0.0),V60,V61);
			V63.SetAttrs("Brush#70800000");
			FormulaData V64 = IF((V16 == 1.0),V33,V34);
			V64.Name = "track1_AR20";
			V64.SetAttrs("width2,ColorBlack");
			FormulaData V65 = IF((V16 == 1.0),V34,V33);
			V65.Name = "track2_AR20";
			V65.SetAttrs("width2,ColorBlack");
			FormulaData V66 = FILLRGN((V16 == 1.0),V64,V65);
			V66.SetAttrs("Brush#70008000");
			FormulaData V67 = FILLRGN((V16 == 0.0),V64,V65);
			V67.SetAttrs("Brush#70800000");
			FormulaData V68 = IF((V15 == 1.0),V34,V35);
			V68.Name = "track1_AR15";
			V68.SetAttrs("width2,ColorBlack");
			FormulaData V69 = IF((V15 == 1.0),V35,V34);
			V69.Name = "track2_AR15";
			V69.SetAttrs("width2,ColorBlack");
			FormulaData V70 = FILLRGN((V15 == 1.0),V68,V69);
			V70.SetAttrs("Brush#70008000");
			FormulaData V71 = FILLRGN((V15 == 0.0),V68,V69);
			V71.SetAttrs("Brush#70800000");
			FormulaData V72 = IF((V14 == 1.0),V35,V36);
			V72.Name = "track1_AR10";
			V72.SetAttrs("width2,ColorBlack");
			FormulaData V73 = IF((V14 == 1.0),V36,V35);
			V73.Name = "track2_AR10";
			V73.SetAttrs("width2,ColorBlack");
			FormulaData V74 = FILLRGN((V14 == 1.0),V72,V73);
			V74.SetAttrs("Brush#70008000");
			FormulaData V75 = FILLRGN((V14 == 0.0),V72,V73);
			V75.SetAttrs("Brush#70800000");
			// Length 5 takes the bottom strip, between band10 (10) and band11 (0).
			FormulaData V76 = IF((V13 == 1.0),V36,V37);
			V76.Name = "track1_AR5";
			V76.SetAttrs("width2,ColorBlack");
			FormulaData V77 = IF((V13 == 1.0),V37,V36);
			V77.Name = "track2_AR5";
			V77.SetAttrs("width2,ColorBlack");
			FormulaData V78 = FILLRGN((V13 == 1.0),V76,V77);
			V78.SetAttrs("Brush#70008000");
			FormulaData V79 = FILLRGN((V13 == 0.0),V76,V77);
			V79.SetAttrs("Brush#70800000");
			// Hides the value text of all twenty track lines.
			SETTEXTVISIBLE(V76,false);
			SETTEXTVISIBLE(V77,false);
			SETTEXTVISIBLE(V72,false);
			SETTEXTVISIBLE(V73,false);
			SETTEXTVISIBLE(V68,false);
			SETTEXTVISIBLE(V69,false);
			SETTEXTVISIBLE(V64,false);
			SETTEXTVISIBLE(V65,false);
			SETTEXTVISIBLE(V60,false);
			SETTEXTVISIBLE(V61,false);
			SETTEXTVISIBLE(V56,false);
			SETTEXTVISIBLE(V57,false);
			SETTEXTVISIBLE(V52,false);
			SETTEXTVISIBLE(V53,false);
			SETTEXTVISIBLE(V48,false);
			SETTEXTVISIBLE(V49,false);
			SETTEXTVISIBLE(V44,false);
			SETTEXTVISIBLE(V45,false);
			SETTEXTVISIBLE(V40,false);
			SETTEXTVISIBLE(V41,false);
			// Output order is Total, TotalA, and then for each length from 50 down to 5 its two
			// track lines followed by its two fills.
			return new FormulaPackage(new FormulaData[]{V38, V39, V40, V41, V42, V43, V44, V45, V46, V47, V48, V49, V50, V51, V52, V53, V54, V55, V56, V57, V58, V59, V60, V61, V62, V63, V64, V65, V66, V67, V68, V69, V70, V71, V72, V73, V74, V75, V76, V77, V78, V79}, "");
		}
	}
}
