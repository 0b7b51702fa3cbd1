using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// This indicator draws one horizontal band per Aroon period, from 6 to 120 in steps of 6, with
	/// the longest period at the top. A bottom band below them follows whether the combined Total
	/// rose or fell.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_Aroon_6_Thru_120 : JalveVel.Edge.Scripting.FormulaBase
	{
		// Constructors
		public HK_Oracle_Bands_20_Aroon_6_Thru_120()
		{
		}

		// Member Methods
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This is set before any series below is built.
			base.DataProvider = DP;
			// Each flag is 1 when Aroon up is at least Aroon down for that period, and 0
			// otherwise, so a tie counts as up. Flag A k uses period 6k, from A1 (6) to A20 (120).
			JalveVel.Edge.Scripting.FormulaData q0 = FormulaBase.IF((base.FML("Aroon(6)[UP]") - base.FML("Aroon(6)[DOWN]") >= 0), 1, 0);
			q0.Name = "A1";
			JalveVel.Edge.Scripting.FormulaData q1 = FormulaBase.IF((base.FML("Aroon(12)[UP]") - base.FML("Aroon(12)[DOWN]") >= 0), 1, 0);
			q1.Name = "A2";
			JalveVel.Edge.Scripting.FormulaData q2 = FormulaBase.IF((base.FML("Aroon(18)[UP]") - base.FML("Aroon(18)[DOWN]") >= 0), 1, 0);
			q2.Name = "A3";
			JalveVel.Edge.Scripting.FormulaData q3 = FormulaBase.IF((base.FML("Aroon(24)[UP]") - base.FML("Aroon(24)[DOWN]") >= 0), 1, 0);
			q3.Name = "A4";
			JalveVel.Edge.Scripting.FormulaData q4 = FormulaBase.IF((base.FML("Aroon(30)[UP]") - base.FML("Aroon(30)[DOWN]") >= 0), 1, 0);
			q4.Name = "A5";
			JalveVel.Edge.Scripting.FormulaData q5 = FormulaBase.IF((base.FML("Aroon(36)[UP]") - base.FML("Aroon(36)[DOWN]") >= 0), 1, 0);
			q5.Name = "A6";
			JalveVel.Edge.Scripting.FormulaData q6 = FormulaBase.IF((base.FML("Aroon(42)[UP]") - base.FML("Aroon(42)[DOWN]") >= 0), 1, 0);
			q6.Name = "A7";
			JalveVel.Edge.Scripting.FormulaData q7 = FormulaBase.IF((base.FML("Aroon(48)[UP]") - base.FML("Aroon(48)[DOWN]") >= 0), 1, 0);
			q7.Name = "A8";
			JalveVel.Edge.Scripting.FormulaData q8 = FormulaBase.IF((base.FML("Aroon(54)[UP]") - base.FML("Aroon(54)[DOWN]") >= 0), 1, 0);
			q8.Name = "A9";
			JalveVel.Edge.Scripting.FormulaData q9 = FormulaBase.IF((base.FML("Aroon(60)[UP]") - base.FML("Aroon(60)[DOWN]") >= 0), 1, 0);
			q9.Name = "A10";
			JalveVel.Edge.Scripting.FormulaData q10 = FormulaBase.IF((base.FML("Aroon(66)[UP]") - base.FML("Aroon(66)[DOWN]") >= 0), 1, 0);
			q10.Name = "A11";
			JalveVel.Edge.Scripting.FormulaData q11 = FormulaBase.IF((base.FML("Aroon(72)[UP]") - base.FML("Aroon(72)[DOWN]") >= 0), 1, 0);
			q11.Name = "A12";
			JalveVel.Edge.Scripting.FormulaData q12 = FormulaBase.IF((base.FML("Aroon(78)[UP]") - base.FML("Aroon(78)[DOWN]") >= 0), 1, 0);
			q12.Name = "A13";
			JalveVel.Edge.Scripting.FormulaData q13 = FormulaBase.IF((base.FML("Aroon(84)[UP]") - base.FML("Aroon(84)[DOWN]") >= 0), 1, 0);
			q13.Name = "A14";
			JalveVel.Edge.Scripting.FormulaData q14 = FormulaBase.IF((base.FML("Aroon(90)[UP]") - base.FML("Aroon(90)[DOWN]") >= 0), 1, 0);
			q14.Name = "A15";
			JalveVel.Edge.Scripting.FormulaData q15 = FormulaBase.IF((base.FML("Aroon(96)[UP]") - base.FML("Aroon(96)[DOWN]") >= 0), 1, 0);
			q15.Name = "A16";
			JalveVel.Edge.Scripting.FormulaData q16 = FormulaBase.IF((base.FML("Aroon(102)[UP]") - base.FML("Aroon(102)[DOWN]") >= 0), 1, 0);
			q16.Name = "A17";
			JalveVel.Edge.Scripting.FormulaData q17 = FormulaBase.IF((base.FML("Aroon(108)[UP]") - base.FML("Aroon(108)[DOWN]") >= 0), 1, 0);
			q17.Name = "A18";
			JalveVel.Edge.Scripting.FormulaData q18 = FormulaBase.IF((base.FML("Aroon(114)[UP]") - base.FML("Aroon(114)[DOWN]") >= 0), 1, 0);
			q18.Name = "A19";
			JalveVel.Edge.Scripting.FormulaData q19 = FormulaBase.IF((base.FML("Aroon(120)[UP]") - base.FML("Aroon(120)[DOWN]") >= 0), 1, 0);
			q19.Name = "A20";
			// Each flag is worth 5 points, so Total runs from 0 (no period has up >= down) to 100
			// (all 20 do). For example, 13 flags set gives 65.
			JalveVel.Edge.Scripting.FormulaData q20 = (q0 + q1 + q2 + q3 + q4 + q5 + q6 + q7 + q8 + q9 + q10 + q11 + q12 + q13 + q14 + q15 + q16 + q17 + q18 + q19) * 5;
			q20.Name = "Total";
			q20.SetAttrs("Width2,ColorBlack");
			// TotalA is the 5-bar moving average of Total, on the same 0–100 scale.
			JalveVel.Edge.Scripting.FormulaData q21 = FormulaBase.MA(q20, 5);
			q21.Name = "TotalA";
			q21.SetAttrs("Width2,ColorRed");
			JalveVel.Edge.Scripting.FormulaData q22 = 21;
			q22.Name = "width";
			JalveVel.Edge.Scripting.FormulaData q23 = 0;
			q23.Name = "lowest";
			JalveVel.Edge.Scripting.FormulaData q24 = 42;
			q24.Name = "highest";
			// BandWidth = (42 - 0) / 21 = 2, so band k sits at 42 - 2k: band1 = 40, band20 = 2,
			// band21 = 0, band22 = -2. These 22 levels bound 21 bands. The top 20 hold the Aroon
			// flags and the 21st lies below "lowest", from 0 down to -2. Changing width, lowest or
			// highest moves every level, and other inputs can make BandWidth a fraction.
			JalveVel.Edge.Scripting.FormulaData q25 = (q24 - q23) / q22;
			q25.Name = "BandWidth";
			JalveVel.Edge.Scripting.FormulaData q26 = q24 - q25;
			q26.Name = "band1";
			JalveVel.Edge.Scripting.FormulaData q27 = q26 - q25;
			q27.Name = "band2";
			JalveVel.Edge.Scripting.FormulaData q28 = q27 - q25;
			q28.Name = "band3";
			JalveVel.Edge.Scripting.FormulaData q29 = q28 - q25;
			q29.Name = "band4";
			JalveVel.Edge.Scripting.FormulaData q30 = q29 - q25;
			q30.Name = "band5";
			JalveVel.Edge.Scripting.FormulaData q31 = q30 - q25;
			q31.Name = "band6";
			JalveVel.Edge.Scripting.FormulaData q32 = q31 - q25;
			q32.Name = "band7";
			JalveVel.Edge.Scripting.FormulaData q33 = q32 - q25;
			q33.Name = "band8";
			JalveVel.Edge.Scripting.FormulaData q34 = q33 - q25;
			q34.Name = "band9";
			JalveVel.Edge.Scripting.FormulaData q35 = q34 - q25;
			q35.Name = "band10";
			JalveVel.Edge.Scripting.FormulaData q36 = q35 - q25;
			q36.Name = "band11";
			JalveVel.Edge.Scripting.FormulaData q37 = q36 - q25;
			q37.Name = "band12";
			JalveVel.Edge.Scripting.FormulaData q38 = q37 - q25;
			q38.Name = "band13";
			JalveVel.Edge.Scripting.FormulaData q39 = q38 - q25;
			q39.Name = "band14";
			JalveVel.Edge.Scripting.FormulaData q40 = q39 - q25;
			q40.Name = "band15";
			JalveVel.Edge.Scripting.FormulaData q41 = q40 - q25;
			q41.Name = "band16";
			JalveVel.Edge.Scripting.FormulaData q42 = q41 - q25;
			q42.Name = "band17";
			JalveVel.Edge.Scripting.FormulaData q43 = q42 - q25;
			q43.Name = "band18";
			JalveVel.Edge.Scripting.FormulaData q44 = q43 - q25;
			q44.Name = "band19";
			JalveVel.Edge.Scripting.FormulaData q45 = q44 - q25;
			q45.Name = "band20";
			JalveVel.Edge.Scripting.FormulaData q46 = q45 - q25;
			q46.Name = "band21";
			JalveVel.Edge.Scripting.FormulaData q47 = q46 - q25;
			q47.Name = "band22";
			// Flag order and band order run opposite. A20 (period 120) takes the top band, between
			// band1 (40) and band2 (38). Each shorter period drops one band, down to A1 (period
			// 6), which sits between band20 (2) and band21 (0). Flag q(19 - k) uses band k+1 and
			// band k+2.
			JalveVel.Edge.Scripting.FormulaData q48 = FormulaBase.IF(q19 == 1, q26, q27);
			q48.Name = "track1_AR20";
			q48.SetAttrs("width2,ColorBlack");
			// The two tracks always span the same two levels. Only which one is the upper edge
			// flips with the flag: track1 is on top when the flag is 1 and at the bottom when it
			// is 0.
			JalveVel.Edge.Scripting.FormulaData q49 = FormulaBase.IF(q19 == 1, q27, q26);
			q49.Name = "track2_AR20";
			q49.SetAttrs("width2,ColorBlack");
			// The two fills of a band use complementary conditions (== 1 and == 0). The flags only
			// ever hold 0 or 1, so exactly one fill of each pair applies on every bar.
			JalveVel.Edge.Scripting.FormulaData q50 = base.FILLRGN(q19 == 1, q48, q49);
			q50.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q51 = base.FILLRGN(q19 == 0, q48, q49);
			q51.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q52 = FormulaBase.IF(q18 == 1, q27, q28);
			q52.Name = "track1_AR19";
			q52.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q53 = FormulaBase.IF(q18 == 1, q28, q27);
			q53.Name = "track2_AR19";
			q53.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q54 = base.FILLRGN(q18 == 1, q52, q53);
			q54.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q55 = base.FILLRGN(q18 == 0, q52, q53);
			q55.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q56 = FormulaBase.IF(q17 == 1, q28, q29);
			q56.Name = "track1_AR18";
			q56.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q57 = FormulaBase.IF(q17 == 1, q29, q28);
			q57.Name = "track2_AR18";
			q57.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q58 = base.FILLRGN(q17 == 1, q56, q57);
			q58.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q59 = base.FILLRGN(q17 == 0, q56, q57);
			q59.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q60 = FormulaBase.IF(q16 == 1, q29, q30);
			q60.Name = "track1_AR17";
			q60.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q61 = FormulaBase.IF(q16 == 1, q30, q29);
			q61.Name = "track2_AR17";
			q61.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q62 = base.FILLRGN(q16 == 1, q60, q61);
			q62.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q63 = base.FILLRGN(q16 == 0, q60, q61);
			q63.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q64 = FormulaBase.IF(q15 == 1, q30, q31);
			q64.Name = "track1_AR16";
			q64.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q65 = FormulaBase.IF(q15 == 1, q31, q30);
			q65.Name = "track2_AR16";
			q65.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q66 = base.FILLRGN(q15 == 1, q64, q65);
			q66.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q67 = base.FILLRGN(q15 == 0, q64, q65);
			q67.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q68 = FormulaBase.IF(q14 == 1, q31, q32);
			q68.Name = "track1_AR15";
			q68.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q69 = FormulaBase.IF(q14 == 1, q32, q31);
			q69.Name = "track2_AR15";
			q69.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q70 = base.FILLRGN(q14 == 1, q68, q69);
			q70.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q71 = base.FILLRGN(q14 == 0, q68, q69);
			q71.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q72 = FormulaBase.IF(q13 == 1, q32, q33);
			q72.Name = "track1_AR14";
			q72.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q73 = FormulaBase.IF(q13 == 1, q33, q32);
			q73.Name = "track2_AR14";
			q73.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q74 = base.FILLRGN(q13 == 1, q72, q73);
			q74.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q75 = base.FILLRGN(q13 == 0, q72, q73);
			q75.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q76 = FormulaBase.IF(q12 == 1, q33, q34);
			q76.Name = "track1_AR13";
			q76.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q77 = FormulaBase.IF(q12 == 1, q34, q33);
			q77.Name = "track2_AR13";
			q77.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q78 = base.FILLRGN(q12 == 1, q76, q77);
			q78.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q79 = base.FILLRGN(q12 == 0, q76, q77);
			q79.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q80 = FormulaBase.IF(q11 == 1, q34, q35);
			q80.Name = "track1_AR12";
			q80.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q81 = FormulaBase.IF(q11 == 1, q35, q34);
			q81.Name = "track2_AR12";
			q81.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q82 = base.FILLRGN(q11 == 1, q80, q81);
			q82.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q83 = base.FILLRGN(q11 == 0, q80, q81);
			q83.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q84 = FormulaBase.IF(q10 == 1, q35, q36);
			q84.Name = "track1_AR11";
			q84.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q85 = FormulaBase.IF(q10 == 1, q36, q35);
			q85.Name = "track2_AR11";
			q85.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q86 = base.FILLRGN(q10 == 1, q84, q85);
			q86.SetAttrs("ExtendLR,Brush#FF0000FF");
			JalveVel.Edge.Scripting.FormulaData q87 = base.FILLRGN(q10 == 0, q84, q85);
			q87.SetAttrs("ExtendLR,Brush#FFFF0000");
			JalveVel.Edge.Scripting.FormulaData q88 = FormulaBase.IF(q9 == 1, q36, q37);
			q88.Name = "track1_AR10";
			q88.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q89 = FormulaBase.IF(q9 == 1, q37, q36);
			q89.Name = "track2_AR10";
			q89.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q90 = base.FILLRGN(q9 == 1, q88, q89);
			// From A10 (period 60) down to A1 (period 6), the bands use a second brush pair. The
			// longer periods A11–A20 (66–120) share the first pair.
			q90.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q91 = base.FILLRGN(q9 == 0, q88, q89);
			q91.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q92 = FormulaBase.IF(q8 == 1, q37, q38);
			q92.Name = "track1_AR9";
			q92.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q93 = FormulaBase.IF(q8 == 1, q38, q37);
			q93.Name = "track2_AR9";
			q93.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q94 = base.FILLRGN(q8 == 1, q92, q93);
			q94.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q95 = base.FILLRGN(q8 == 0, q92, q93);
			q95.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q96 = FormulaBase.IF(q7 == 1, q38, q39);
			q96.Name = "track1_AR8";
			q96.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q97 = FormulaBase.IF(q7 == 1, q39, q38);
			q97.Name = "track2_AR8";
			q97.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q98 = base.FILLRGN(q7 == 1, q96, q97);
			q98.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q99 = base.FILLRGN(q7 == 0, q96, q97);
			q99.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q100 = FormulaBase.IF(q6 == 1, q39, q40);
			q100.Name = "track1_AR7";
			q100.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q101 = FormulaBase.IF(q6 == 1, q40, q39);
			q101.Name = "track2_AR7";
			q101.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q102 = base.FILLRGN(q6 == 1, q100, q101);
			q102.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q103 = base.FILLRGN(q6 == 0, q100, q101);
			q103.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q104 = FormulaBase.IF(q5 == 1, q40, q41);
			q104.Name = "track1_AR6";
			q104.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q105 = FormulaBase.IF(q5 == 1, q41, q40);
			q105.Name = "track2_AR6";
			q105.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q106 = base.FILLRGN(q5 == 1, q104, q105);
			q106.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q107 = base.FILLRGN(q5 == 0, q104, q105);
			q107.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q108 = FormulaBase.IF(q4 == 1, q41, q42);
			q108.Name = "track1_AR5";
			q108.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q109 = FormulaBase.IF(q4 == 1, q42, q41);
			q109.Name = "track2_AR5";
			q109.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q110 = base.FILLRGN(q4 == 1, q108, q109);
			q110.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q111 = base.FILLRGN(q4 == 0, q108, q109);
			q111.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q112 = FormulaBase.IF(q3 == 1, q42, q43);
			q112.Name = "track1_AR4";
			q112.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q113 = FormulaBase.IF(q3 == 1, q43, q42);
			q113.Name = "track2_AR4";
			q113.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q114 = base.FILLRGN(q3 == 1, q112, q113);
			q114.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q115 = base.FILLRGN(q3 == 0, q112, q113);
			q115.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q116 = FormulaBase.IF(q2 == 1, q43, q44);
			q116.Name = "track1_AR3";
			q116.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q117 = FormulaBase.IF(q2 == 1, q44, q43);
			q117.Name = "track2_AR3";
			q117.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q118 = base.FILLRGN(q2 == 1, q116, q117);
			q118.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q119 = base.FILLRGN(q2 == 0, q116, q117);
			q119.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q120 = FormulaBase.IF(q1 == 1, q44, q45);
			q120.Name = "track1_AR2";
			q120.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q121 = FormulaBase.IF(q1 == 1, q45, q44);
			q121.Name = "track2_AR2";
			q121.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q122 = base.FILLRGN(q1 == 1, q120, q121);
			q122.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q123 = base.FILLRGN(q1 == 0, q120, q121);
			q123.SetAttrs("ExtendLR,Brush#FFFF00FF");
			JalveVel.Edge.Scripting.FormulaData q124 = FormulaBase.IF(q0 == 1, q45, q46);
			q124.Name = "track1_AR1";
			q124.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q125 = FormulaBase.IF(q0 == 1, q46, q45);
			q125.Name = "track2_AR1";
			q125.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q126 = base.FILLRGN(q0 == 1, q124, q125);
			q126.SetAttrs("ExtendLR,Brush#FF00FFFF");
			JalveVel.Edge.Scripting.FormulaData q127 = base.FILLRGN(q0 == 0, q124, q125);
			q127.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// This is the bottom band, between band21 (0) and band22 (-2). Here >= treats an
			// unchanged Total as rising for track order. The fills below use the stricter BSL test
			// instead.
			JalveVel.Edge.Scripting.FormulaData q128 = FormulaBase.IF((q20 >= FormulaBase.REF(q20, 1)), q46, q47);
			q128.Name = "track1_AR0";
			q128.SetAttrs("width2,ColorBlack");
			JalveVel.Edge.Scripting.FormulaData q129 = FormulaBase.IF((q20 >= FormulaBase.REF(q20, 1)), q47, q46);
			q129.Name = "track2_AR0";
			q129.SetAttrs("width2,ColorBlack");
			// BSL is 1 when Total rose from the previous bar, -1 when it fell and 0 when it is
			// unchanged. For example, Total 65 after 60 gives 1, and 60 after 60 gives 0.
			JalveVel.Edge.Scripting.FormulaData q130 = FormulaBase.IF((q20 > FormulaBase.REF(q20, 1)), 1, FormulaBase.IF((q20 < FormulaBase.REF(q20, 1)), -1, 0));
			q130.Name = "BSL";
			// Both fills start a count on a fresh switch of BSL and pass the opposite switch as
			// the reset condition. The first starts when BSL turns 1 from anything else and the
			// second when it turns -1. Both conditions look only at changes into 1 or -1, so a
			// flat bar (BSL 0) starts neither, and neither does a run of rising bars after the
			// first one.
			JalveVel.Edge.Scripting.FormulaData q131 = base.FILLRGN(FormulaBase.BARSSINCEWITHRESET(q130 == 1 & FormulaBase.REF(q130, 1) != 1, q130 == -1 & FormulaBase.REF(q130, 1) != -1), q128, q129);
			q131.SetAttrs("ExtendLR,Brush#FF00FF00");
			JalveVel.Edge.Scripting.FormulaData q132 = base.FILLRGN(FormulaBase.BARSSINCEWITHRESET(q130 == -1 & FormulaBase.REF(q130, 1) != -1, q130 == 1 & FormulaBase.REF(q130, 1) != 1), q128, q129);
			q132.SetAttrs("ExtendLR,Brush#FF800000");
			// The value text of all 42 track lines is hidden. The tracks only frame the fills, and
			// their numbers are fixed band levels rather than readings.
			base.SETTEXTVISIBLE(q124, false);
			base.SETTEXTVISIBLE(q125, false);
			base.SETTEXTVISIBLE(q120, false);
			base.SETTEXTVISIBLE(q121, false);
			base.SETTEXTVISIBLE(q116, false);
			base.SETTEXTVISIBLE(q117, false);
			base.SETTEXTVISIBLE(q112, false);
			base.SETTEXTVISIBLE(q113, false);
			base.SETTEXTVISIBLE(q108, false);
			base.SETTEXTVISIBLE(q109, false);
			base.SETTEXTVISIBLE(q104, false);
			base.SETTEXTVISIBLE(q105, false);
			base.SETTEXTVISIBLE(q100, false);
			base.SETTEXTVISIBLE(q101, false);
			base.SETTEXTVISIBLE(q96, false);
			base.SETTEXTVISIBLE(q97, false);
			base.SETTEXTVISIBLE(q92, false);
			base.SETTEXTVISIBLE(q93, false);
			base.SETTEXTVISIBLE(q88, false);
			base.SETTEXTVISIBLE(q89, false);
			base.SETTEXTVISIBLE(q84, false);
			base.SETTEXTVISIBLE(q85, false);
			base.SETTEXTVISIBLE(q80, false);
			base.SETTEXTVISIBLE(q81, false);
			base.SETTEXTVISIBLE(q76, false);
			base.SETTEXTVISIBLE(q77, false);
			base.SETTEXTVISIBLE(q72, false);
			base.SETTEXTVISIBLE(q73, false);
			base.SETTEXTVISIBLE(q68, false);
			base.SETTEXTVISIBLE(q69, false);
			base.SETTEXTVISIBLE(q64, false);
			base.SETTEXTVISIBLE(q65, false);
			base.SETTEXTVISIBLE(q60, false);
			base.SETTEXTVISIBLE(q61, false);
			base.SETTEXTVISIBLE(q56, false);
			base.SETTEXTVISIBLE(q57, false);
			base.SETTEXTVISIBLE(q52, false);
			base.SETTEXTVISIBLE(q53, false);
			base.SETTEXTVISIBLE(q48, false);
			base.SETTEXTVISIBLE(q49, false);
			base.SETTEXTVISIBLE(q128, false);
			base.SETTEXTVISIBLE(q129, false);
			// The package holds only the track lines and their fills. The flags, band levels and
			// BSL are intermediates used to build them.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{q48, q49, q50, q51, q52, q53, q54, q55, q56, q57, q58, q59, q60, q61, q62, q63, q64, q65, q66, q67, q68, q69, q70, q71, q72, q73, q74, q75, q76, q77, q78, q79, q80, q81, q82, q83, q84, q85, q86, q87, q88, q89, q90, q91, q92, q93, q94, q95, q96, q97, q98, q99, q100, q101, q102, q103, q104, q105, q106, q107, q108, q109, q110, q111, q112, q113, q114, q115, q116, q117, q118, q119, q120, q121, q122, q123, q124, q125, q126, q127, q128, q129, q131, q132}, "");
		}
		// Properties
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
