/*
 * Builds a chart formula that tests, for ten lookbacks from 13 to 130 bars in steps of 13, whether
 * the close has risen more than two 10-bar ATRs above the lowest low of that window. The results
 * are plotted in two ways. Each true test adds 10 to a score running from 0 to 100, which is drawn
 * with its 3-bar moving average. Each test also gets its own 10-unit horizontal strip on the same
 * 0 to 100 scale, with the longest lookback at the top. A strip is filled with one brush while its
 * test holds and another while it fails.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Close_Breakout_13 : FormulaBase
	{
		public HK_Oracle_Bands_Close_Breakout_13(){}
		public override string LongName{ get {return "Bands";}}
		public override string Description{get {return "";}}
        
		/// <summary>
		/// Builds every series from the supplied provider and returns the score, its average and,
		/// for each lookback, two track lines and two fills. The band levels reach the package only
		/// through the tracks built on them.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first because every expression after it reads C, L, H and ATR through the base
			// class.
			DataProvider = DP;
            // Per-bar boolean test with a 13-bar window. For example, with LLV(L, 13) = 50 and
            // ATR(10) = 3, it is true only when the close exceeds 56.
            var AR5 = C > LLV(L, 13) + 2 * ATR(10); AR5.Name = "A5";
            var BR5 = C < HHV(H, 13) - 2 * ATR(10); BR5.Name = "B5";
            var AB5 = IF(BARSSINCE(AR5) < BARSSINCE(BR5), 1, 0); AB5.Name = "AB5"; AB5.SetAttrs("Colorstick");
            // Same test with a 26-bar window. The ATR stays at 10 bars for every window, so only
            // the low reference moves as the window grows.
            var AR10 = C > LLV(L, 26) + 2 * ATR(10); AR10.Name = "A10";
            var BR10 = C < HHV(H, 26) - 2 * ATR(10); BR10.Name = "B10";
            var AB10 = IF(BARSSINCE(AR10) < BARSSINCE(BR10), 1, 0); AB10.Name = "AB10"; AB10.SetAttrs("Colorstick");
            // Names carry the suffixes 5 to 50, while the windows run 13, 26, 39 and so on up to
            // 130, growing by 13 per step.
            var AR15 = C > LLV(L, 39) + 2 * ATR(10); AR15.Name = "A15";
            var BR15 = C < HHV(H, 39) - 2 * ATR(10); BR15.Name = "B15";
            var AB15 = IF(BARSSINCE(AR15) < BARSSINCE(BR15), 1, 0); AB15.Name = "AB15"; AB15.SetAttrs("Colorstick");
            var AR20 = C > LLV(L, 52) + 2 * ATR(10); AR20.Name = "A20";
            var BR20 = C < HHV(H, 52) - 2 * ATR(10); BR20.Name = "B20";
            var AB20 = IF(BARSSINCE(AR20) < BARSSINCE(BR20), 1, 0); AB20.Name = "AB20"; AB20.SetAttrs("Colorstick");
            var AR25 = C > LLV(L, 65) + 2 * ATR(10); AR25.Name = "A25";
            var BR25 = C < HHV(H, 65) - 2 * ATR(10); BR25.Name = "B25";
            var AB25 = IF(BARSSINCE(AR25) < BARSSINCE(BR25), 1, 0); AB25.Name = "AB25"; AB25.SetAttrs("Colorstick");
            var AR30 = C > LLV(L, 78) + 2 * ATR(10); AR30.Name = "A30";
            var BR30 = C < HHV(H, 78) - 2 * ATR(10); BR30.Name = "B30";
            var AB30 = IF(BARSSINCE(AR30) < BARSSINCE(BR30), 1, 0); AB30.Name = "AB30"; AB30.SetAttrs("Colorstick");
            var AR35 = C > LLV(L, 91) + 2 * ATR(10); AR35.Name = "A35";
            var BR35 = C < HHV(H, 91) - 2 * ATR(10); BR35.Name = "B35";
            var AB35 = IF(BARSSINCE(AR35) < BARSSINCE(BR35), 1, 0); AB35.Name = "AB35"; AB35.SetAttrs("Colorstick");
            var AR40 = C > LLV(L, 104) + 2 * ATR(10); AR40.Name = "A40";
            var BR40 = C < HHV(H, 104) - 2 * ATR(10); BR40.Name = "B40";
            var AB40 = IF(BARSSINCE(AR40) < BARSSINCE(BR40), 1, 0); AB40.Name = "AB40"; AB40.SetAttrs("Colorstick");
            var AR45 = C > LLV(L, 117) + 2 * ATR(10); AR45.Name = "A45";
            var BR45 = C < HHV(H, 117) - 2 * ATR(10); BR45.Name = "B45";
            var AB45 = IF(BARSSINCE(AR45) < BARSSINCE(BR45), 1, 0); AB45.Name = "AB45"; AB45.SetAttrs("Colorstick");
            // The longest window, 130 bars, is the condition drawn in the top strip.
            var AR50 = C > LLV(L, 130) + 2 * ATR(10); AR50.Name = "A50";
            var BR50 = C < HHV(H, 130) - 2 * ATR(10); BR50.Name = "B50";
            var AB50 = IF(BARSSINCE(AR50) < BARSSINCE(BR50), 1, 0); AB50.Name = "AB50"; AB50.SetAttrs("Colorstick");
            // NB is the number of strips, and MIN and MAX bound the vertical scale shared with the
            // score.
            FormulaData NB = 11; NB.Name = "width"; 
            FormulaData MIN = 0; MIN.Name = "lowest";
            FormulaData MAX = 110; MAX.Name = "highest";
            // (110 - 0) / 11 gives a strip height of 10.
            var NBB = (MAX - MIN) / NB; NBB.Name = "BandWidth";
            // Levels step down from MAX by one strip height each: B1 = 100, B2 = 90, ..., B10 =
            // 10, B11 = 0. The eleven lines bound ten strips that cover exactly the 0..100 range
            // of the score.
            var B1 = MAX - NBB; B1.Name = "band1"; B1.SetAttrs("Width2,ColorBlack");
            var B2 = B1 - NBB; B2.Name = "band2"; B2.SetAttrs("Width2,ColorBlack");
            var B3 = B2 - NBB; B3.Name = "band3"; B3.SetAttrs("Width2,ColorBlack");
            var B4 = B3 - NBB; B4.Name = "band4"; B4.SetAttrs("Width2,ColorBlack");
            var B5 = B4 - NBB; B5.Name = "band5"; B5.SetAttrs("Width2,ColorBlack");
            var B6 = B5 - NBB; B6.Name = "band6"; B6.SetAttrs("Width2,ColorBlack");
            var B7 = B6 - NBB; B7.Name = "band7"; B7.SetAttrs("Width2,ColorBlack");
            var B8 = B7 - NBB; B8.Name = "band8"; B8.SetAttrs("Width2,ColorBlack");
            var B9 = B8 - NBB; B9.Name = "band9"; B9.SetAttrs("Width2,ColorBlack");
            var B10 = B9 - NBB; B10.Name = "band10"; B10.SetAttrs("Width2,ColorBlack");
            var B11 = B10 - NBB; B11.Name = "band11"; B11.SetAttrs("Width2,ColorBlack");
            // Each condition counts as 1 when true and 0 otherwise, so the sum times 10 lies in
            // 0..100 in steps of 10. For example, seven true windows give 70, which lands exactly
            // on the B4 line.
            var TOT = (AR5 + AR10 + AR15 + AR20 + AR25 + AR30 + AR35 + AR40 + AR45 + AR50) * 10; TOT.Name = "Total"; TOT.SetAttrs("width3,ColorBlack");
            // Simple 3-bar average of the score. For example, 70, 80 and 90 average to 80, which
            // is drawn over the raw score.
            var TOTA = MA(TOT, 3); TOTA.Name = "TotalA"; TOTA.SetAttrs("Width3,ColorRed");
            // Top strip for the 130-bar test, between B1 and B2. The two tracks swap levels with
            // the condition, so the pair always spans 90..100 and only which track is the upper
            // one flips.
            var TRACK1_AR50 = IF(AR50 == 1, B1, B2); TRACK1_AR50.Name = "track1_AR50"; TRACK1_AR50.SetAttrs("width2,ColorBlack");
            var TRACK2_AR50 = IF(AR50 == 1, B2, B1); TRACK2_AR50.Name = "track2_AR50"; TRACK2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions, so on each bar exactly one of them
            // paints the strip. This first brush marks bars where the test holds.
            var FILLRGN_AR50 = FILLRGN(AR50 == 1, TRACK1_AR50, TRACK2_AR50); FILLRGN_AR50.SetAttrs("extendLR,Brush#70008000");
            // Second brush, painting the same strip on bars where the 130-bar test fails.
            var FILLRGN2_AR50 = FILLRGN(AR50 == 0, TRACK1_AR50, TRACK2_AR50); FILLRGN2_AR50.SetAttrs("extendLR,Brush#70800000");
            // Each following block repeats the same four series one strip lower with the next
            // shorter window. This block pairs the 117-bar test with B2 and B3, spanning 80..90.
            var TRACK1_AR45 = IF(AR45 == 1, B2, B3); TRACK1_AR45.Name = "track1_AR45"; TRACK1_AR45.SetAttrs("width2,ColorBlack");
            var TRACK2_AR45 = IF(AR45 == 1, B3, B2); TRACK2_AR45.Name = "track2_AR45"; TRACK2_AR45.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR45 = FILLRGN(AR45 == 1, TRACK1_AR45, TRACK2_AR45); FILLRGN_AR45.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR45 = FILLRGN(AR45 == 0, TRACK1_AR45, TRACK2_AR45); FILLRGN2_AR45.SetAttrs("extendLR,Brush#70800000");
            var TRACK1_AR40 = IF(AR40 == 1, B3, B4); TRACK1_AR40.Name = "track1_AR40";TRACK1_AR40.SetAttrs("width2,ColorBlack");
            var TRACK2_AR40 = IF(AR40 == 1, B4, B3); TRACK2_AR40.Name = "track2_AR40"; TRACK2_AR40.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR40 = FILLRGN(AR40 == 1, TRACK1_AR40, TRACK2_AR40); FILLRGN_AR40.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR40 = FILLRGN(AR40 == 0, TRACK1_AR40, TRACK2_AR40); FILLRGN2_AR40.SetAttrs("extendLR,Brush#70800000");
            var TRACK1_AR35 = IF(AR35 == 1, B4, B5); TRACK1_AR35.Name = "track1_AR35"; TRACK1_AR35.SetAttrs("width2,ColorBlack");
            var TRACK2_AR35 = IF(AR35 == 1, B5, B4); TRACK2_AR35.Name = "track2_AR35"; TRACK2_AR35.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR35 = FILLRGN(AR35 == 1, TRACK1_AR35, TRACK2_AR35); FILLRGN_AR35.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR35 = FILLRGN(AR35 == 0, TRACK1_AR35, TRACK2_AR35); FILLRGN2_AR35.SetAttrs("extendLR,Brush#70800000");
            // Middle of the stack: the 78-bar test occupies 50..60, between B5 and B6.
            var TRACK1_AR30 = IF(AR30 == 1, B5, B6); TRACK1_AR30.Name = "track1_AR30"; TRACK1_AR30.SetAttrs("width2,ColorBlack");
            var TRACK2_AR30 = IF(AR30 == 1, B6, B5); TRACK2_AR30.Name = "track2_AR30"; TRACK2_AR30.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR30 = FILLRGN(AR30 == 1, TRACK1_AR30, TRACK2_AR30); FILLRGN_AR30.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR30 = FILLRGN(AR30 == 0, TRACK1_AR30, TRACK2_AR30); FILLRGN2_AR30.SetAttrs("extendLR,Brush#70800000");
            var TRACK1_AR25 = IF(AR25 == 1, B6, B7); TRACK1_AR25.Name = "track1_AR25"; TRACK1_AR25.SetAttrs("width2,ColorBlack");
            var TRACK2_AR25 = IF(AR25 == 1, B7, B6); TRACK2_AR25.Name = "track2_AR25"; TRACK2_AR25.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR25 = FILLRGN(AR25 == 1, TRACK1_AR25, TRACK2_AR25); FILLRGN_AR25.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR25 = FILLRGN(AR25 == 0, TRACK1_AR25, TRACK2_AR25); FILLRGN2_AR25.SetAttrs("extendLR,Brush#70800000");
            var TRACK1_AR20 = IF(AR20 == 1, B7, B8); TRACK1_AR20.Name = "track1_AR20"; TRACK1_AR20.SetAttrs("width2,ColorBlack");
            var TRACK2_AR20 = IF(AR20 == 1, B8, B7); TRACK2_AR20.Name = "track2_AR20"; TRACK2_AR20.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR20 = FILLRGN(AR20 == 1, TRACK1_AR20, TRACK2_AR20); FILLRGN_AR20.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR20 = FILLRGN(AR20 == 0, TRACK1_AR20, TRACK2_AR20); FILLRGN2_AR20.SetAttrs("extendLR,Brush#70800000");
            var TRACK1_AR15 = IF(AR15 == 1, B8, B9); TRACK1_AR15.Name = "track1_AR15"; TRACK1_AR15.SetAttrs("width2,ColorBlack");
            var TRACK2_AR15 = IF(AR15 == 1, B9, B8); TRACK2_AR15.Name = "track2_AR15"; TRACK2_AR15.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR15 = FILLRGN(AR15 == 1, TRACK1_AR15, TRACK2_AR15); FILLRGN_AR15.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR15 = FILLRGN(AR15 == 0, TRACK1_AR15, TRACK2_AR15); FILLRGN2_AR15.SetAttrs("extendLR,Brush#70800000");
            var TRACK1_AR10 = IF(AR10 == 1, B9, B10); TRACK1_AR10.Name = "track1_AR10"; TRACK1_AR10.SetAttrs("width2,ColorBlack");
            var TRACK2_AR10 = IF(AR10 == 1, B10, B9); TRACK2_AR10.Name = "track2_AR10"; TRACK2_AR10.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR10 = FILLRGN(AR10 == 1, TRACK1_AR10, TRACK2_AR10); FILLRGN_AR10.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR10 = FILLRGN(AR10 == 0, TRACK1_AR10, TRACK2_AR10); FILLRGN2_AR10.SetAttrs("extendLR,Brush#70800000");
            // Bottom strip, 0..10 between B10 and B11, for the 13-bar test. A score of 10 from
            // this test alone sits on its upper edge.
            var TRACK1_AR5 = IF(AR5 == 1, B10, B11); TRACK1_AR5.Name = "track1_AR5"; TRACK1_AR5.SetAttrs("width2,ColorBlack");
            var TRACK2_AR5 = IF(AR5 == 1, B11, B10); TRACK2_AR5.Name = "track2_AR5"; TRACK2_AR5.SetAttrs("width2,ColorBlack");
            var FILLRGN_AR5 = FILLRGN(AR5 == 1, TRACK1_AR5, TRACK2_AR5); FILLRGN_AR5.SetAttrs("extendLR,Brush#70008000");
            var FILLRGN2_AR5 = FILLRGN(AR5 == 0, TRACK1_AR5, TRACK2_AR5); FILLRGN2_AR5.SetAttrs("extendLR,Brush#70800000");
            // Text display is switched off for all twenty track series. The fills, the score and
            // its average keep their settings.
            SETTEXTVISIBLE(TRACK1_AR5, false);
            SETTEXTVISIBLE(TRACK2_AR5, false);
            SETTEXTVISIBLE(TRACK1_AR10, false);
            SETTEXTVISIBLE(TRACK2_AR10, false);
            SETTEXTVISIBLE(TRACK1_AR15, false);
            SETTEXTVISIBLE(TRACK2_AR15, false);
            SETTEXTVISIBLE(TRACK1_AR20, false);
            SETTEXTVISIBLE(TRACK2_AR20, false);
            SETTEXTVISIBLE(TRACK1_AR25, false);
            SETTEXTVISIBLE(TRACK2_AR25, false);
            SETTEXTVISIBLE(TRACK1_AR30, false);
            SETTEXTVISIBLE(TRACK2_AR30, false);
            SETTEXTVISIBLE(TRACK1_AR35, false);
            SETTEXTVISIBLE(TRACK2_AR35, false);
            SETTEXTVISIBLE(TRACK1_AR40, false);
            SETTEXTVISIBLE(TRACK2_AR40, false);
            SETTEXTVISIBLE(TRACK1_AR45, false);
            SETTEXTVISIBLE(TRACK2_AR45, false);
            SETTEXTVISIBLE(TRACK1_AR50, false);
            SETTEXTVISIBLE(TRACK2_AR50, false);
            // The score and its average come first. The strips follow in top-to-bottom order, each
            // as its two tracks followed by its two fills. The second argument is an empty string.
            return new FormulaPackage(new[]
                {
                TOT,TOTA,TRACK1_AR50,TRACK2_AR50,FILLRGN_AR50,FILLRGN2_AR50,
                TRACK1_AR45,TRACK2_AR45,FILLRGN_AR45, FILLRGN2_AR45, TRACK1_AR40,TRACK2_AR40, FILLRGN_AR40, FILLRGN2_AR40,TRACK1_AR35,TRACK2_AR35,FILLRGN_AR35,FILLRGN2_AR35,
                TRACK1_AR30,TRACK2_AR30,FILLRGN_AR30, FILLRGN2_AR30,TRACK1_AR25,TRACK2_AR25,FILLRGN_AR25, FILLRGN2_AR25,TRACK1_AR20,TRACK2_AR20,FILLRGN_AR20,FILLRGN2_AR20,
                TRACK1_AR15,TRACK2_AR15,FILLRGN_AR15, FILLRGN2_AR15, TRACK1_AR10,TRACK2_AR10, FILLRGN_AR10, FILLRGN2_AR10,TRACK1_AR5,TRACK2_AR5, FILLRGN_AR5, FILLRGN2_AR5
                }, "");
		}
	}
}
