/*
 * Draws twenty smoothed lines of the bar midpoint, (OPEN + CLOSE) / 2, and a set of bands around a
 * lagged average of typical price. Run turns the parameters BL and INC into twenty rising filter
 * periods, filters the midpoint once per period, and offsets every line by LB. Each bar of each
 * line gets one of four states, from the line's own slope and from whether the shortest line B1 is
 * at or above the longest line B20. Each state becomes its own series, so a line is drawn in four
 * colours with NaN gaps. Fills between neighbouring lines and between bands are added, and all 135
 * series are returned in one fixed-order FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.Drawing;
namespace VALLATRO.HK
{
	/// <summary>
	/// Formula class derived from FormulaBase. The constructor registers three parameters that
	/// match the public fields BL, INC and LB, and Run reads those fields to build every series it
	/// returns.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Madrid_Moving_Avg_Ribbons_Buttered_w_PL_Dot_ATR_Bands : FormulaBase
	{
		/// <summary>
		/// Builds the whole chart in one pass and keeps no state between calls apart from
		/// DataProvider. The steps run in order: twenty periods, twenty filtered lines, twenty
		/// state series each split into four coloured series, thirty-eight ribbon fills, then the
		/// bands and their eight fills. All of these are collected into the returned package.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series expression below is built. Moving OPEN, CLOSE, H, L, C or ATR
			// above this line would build them before DataProvider holds DP.
			DataProvider = DP;
			// Period of line k is BL + (k - 1) * INC, and B1 uses BL itself. With BL = 3 and INC =
			// 3, BU2 is 6, BU10 is 30 and BU20 is 60. Periods only increase from B1 to B20 when
			// INC is positive, and with INC = 0 all twenty lines share one period.
			var BU2 = BL + 1*INC;
			var BU3 = BL + 2*INC;
			var BU4 = BL + 3*INC;
			var BU5 = BL + 4*INC;
			var BU6 = BL + 5*INC;
			var BU7 = BL + 6*INC;
			var BU8 = BL + 7*INC;
			var BU9 = BL + 8*INC;
			var BU10 = BL + 9*INC;
			var BU11 = BL + 10*INC;
			var BU12 = BL + 11*INC;
			var BU13 = BL + 12*INC;
			var BU14 = BL + 13*INC;
			var BU15 = BL + 14*INC;
			var BU16 = BL + 15*INC;
			var BU17 = BL + 16*INC;
			var BU18 = BL + 17*INC;
			var BU19 = BL + 18*INC;
			var BU20 = BL + 19*INC;
			// Every line filters the same midpoint series, (OPEN + CLOSE) / 2, and the lines
			// differ only in period. LB is passed to REF for all twenty lines alike, so every line
			// gets the same offset and their relative order is kept.
			var unnamed1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB);
			// The Name is set on the series before it is aliased, so B1 and unnamed1 refer to one
			// object that carries the name "B1".
			unnamed1.Name = "B1";
			var B1 = unnamed1;
			// B2 through B20 repeat the B1 recipe with the periods BU2 to BU20, and none of them
			// depends on another line.
			var unnamed2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU2), LB);
			unnamed2.Name = "B2";
			var B2 = unnamed2;
			var unnamed3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU3), LB);
			unnamed3.Name = "B3";
			var B3 = unnamed3;
			var unnamed4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU4), LB);
			unnamed4.Name = "B4";
			var B4 = unnamed4;
			var unnamed5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU5), LB);
			unnamed5.Name = "B5";
			var B5 = unnamed5;
			var unnamed6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU6), LB);
			unnamed6.Name = "B6";
			var B6 = unnamed6;
			var unnamed7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU7), LB);
			unnamed7.Name = "B7";
			var B7 = unnamed7;
			var unnamed8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU8), LB);
			unnamed8.Name = "B8";
			var B8 = unnamed8;
			var unnamed9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU9), LB);
			unnamed9.Name = "B9";
			var B9 = unnamed9;
			var unnamed10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU10), LB);
			unnamed10.Name = "B10";
			var B10 = unnamed10;
			var unnamed11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU11), LB);
			unnamed11.Name = "B11";
			var B11 = unnamed11;
			var unnamed12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU12), LB);
			unnamed12.Name = "B12";
			var B12 = unnamed12;
			var unnamed13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU13), LB);
			unnamed13.Name = "B13";
			var B13 = unnamed13;
			var unnamed14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU14), LB);
			unnamed14.Name = "B14";
			var B14 = unnamed14;
			var unnamed15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU15), LB);
			unnamed15.Name = "B15";
			var B15 = unnamed15;
			var unnamed16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU16), LB);
			unnamed16.Name = "B16";
			var B16 = unnamed16;
			var unnamed17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU17), LB);
			unnamed17.Name = "B17";
			var B17 = unnamed17;
			var unnamed18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU18), LB);
			unnamed18.Name = "B18";
			var B18 = unnamed18;
			var unnamed19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU19), LB);
			unnamed19.Name = "B19";
			var B19 = unnamed19;
			// B20 has the largest period whenever INC is positive. Every state series C1 to C20
			// compares B1 with B20 to choose between the strong (±2) and weak (±1) states.
			var unnamed20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BU20), LB);
			unnamed20.Name = "B20";
			var B20 = unnamed20;
			// State of B1 per bar: 2 when B1 is not below its REF(B1, 1) value and B1 >= B20; 1
			// when B1 is rising or flat but below B20; -1 when B1 is falling while at or above
			// B20; -2 when it is falling and below B20. Example: B1 = 101, REF(B1, 1) = 100 and
			// B20 = 99 gives 2. The four branches cover both outcomes of both comparisons, so the
			// final 0 is reached only if a comparison and its opposite are both false for a bar.
			var unnamed21 = (
				IF(
					(
						(
							B1 >= REF(B1, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B1 >= REF(B1, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B1 < REF(B1, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B1 < REF(B1, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed21.Name = "C1";
			var C1 = unnamed21;
			// C1P2 copies B1 only on bars where C1 is 2 and is NaN elsewhere. The three siblings
			// below do the same for -2, 1 and -1. C1 holds one value per bar, so at most one of
			// the four holds B1 on a given bar, and together they trace B1 in pieces.
			var unnamed22 = IF(C1 == 2, B1, double.NaN);
			unnamed22.Name = "C1P2";
			// B1 and B20 are drawn at Width3, B10 at Width2 and every other line at Width1. The
			// outer lines and the middle line therefore stand out from the rest of the ribbon.
			unnamed22.SetAttrs("ColorGreen,PartLine,Width3");
			var C1P2 = unnamed22;
			var unnamed23 = IF(C1 == -2, B1, double.NaN);
			unnamed23.Name = "C1M2";
			unnamed23.SetAttrs("ColorRed,PartLine,Width3");
			var C1M2 = unnamed23;
			var unnamed24 = IF(C1 == 1, B1, double.NaN);
			unnamed24.Name = "C1P1";
			unnamed24.SetAttrs("ColorDarkGreen,PartLine,Width3");
			var C1P1 = unnamed24;
			var unnamed25 = IF(C1 == -1, B1, double.NaN);
			unnamed25.Name = "C1M1";
			unnamed25.SetAttrs("ColorDarkRed,PartLine,Width3");
			var C1M1 = unnamed25;
			// Applied to each of the four split series of every line, so the text setting is the
			// same for all eighty coloured pieces.
			SETTEXTVISIBLE(C1P2, false);
			SETTEXTVISIBLE(C1P1, false);
			SETTEXTVISIBLE(C1M1, false);
			SETTEXTVISIBLE(C1M2, false);
			// The first condition tests B2's own slope against REF(B2, 1), but the second still
			// tests B1 against B20, not B2 against B20. Whether B2 is in a ±2 or a ±1 state on a
			// bar therefore follows the shared B1 versus B20 relation, and only the sign follows
			// B2 itself. Example: B2 falling while B1 < B20 gives -2.
			var unnamed26 = (
				IF(
					(
						(
							B2 >= REF(B2, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B2 >= REF(B2, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B2 < REF(B2, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B2 < REF(B2, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed26.Name = "C2";
			var C2 = unnamed26;
			// Same four-way split as for B1, drawn at Width1. Each series is NaN except on the
			// bars where C2 matches its value.
			var unnamed27 = IF(C2 == 2, B2, double.NaN);
			unnamed27.Name = "C2P2";
			unnamed27.SetAttrs("ColorGreen,PartLine,Width1");
			var C2P2 = unnamed27;
			var unnamed28 = IF(C2 == -2, B2, double.NaN);
			unnamed28.Name = "C2M2";
			unnamed28.SetAttrs("ColorRed,PartLine,Width1");
			var C2M2 = unnamed28;
			var unnamed29 = IF(C2 == 1, B2, double.NaN);
			unnamed29.Name = "C2P1";
			unnamed29.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C2P1 = unnamed29;
			var unnamed30 = IF(C2 == -1, B2, double.NaN);
			unnamed30.Name = "C2M1";
			unnamed30.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C2M1 = unnamed30;
			SETTEXTVISIBLE(C2P2, false);
			SETTEXTVISIBLE(C2P1, false);
			SETTEXTVISIBLE(C2M1, false);
			SETTEXTVISIBLE(C2M2, false);
			// State of B3: the sign comes from B3's slope, and the magnitude 2 or 1 comes from B1
			// versus B20, as for every line after B1.
			var unnamed31 = (
				IF(
					(
						(
							B3 >= REF(B3, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B3 >= REF(B3, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B3 < REF(B3, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B3 < REF(B3, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed31.Name = "C3";
			var C3 = unnamed31;
			// Split of B3 into four coloured pieces. The order P2, M2, P1, M1 matches the order in
			// the returned array.
			var unnamed32 = IF(C3 == 2, B3, double.NaN);
			unnamed32.Name = "C3P2";
			unnamed32.SetAttrs("ColorGreen,PartLine,Width1");
			var C3P2 = unnamed32;
			var unnamed33 = IF(C3 == -2, B3, double.NaN);
			unnamed33.Name = "C3M2";
			unnamed33.SetAttrs("ColorRed,PartLine,Width1");
			var C3M2 = unnamed33;
			var unnamed34 = IF(C3 == 1, B3, double.NaN);
			unnamed34.Name = "C3P1";
			unnamed34.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C3P1 = unnamed34;
			var unnamed35 = IF(C3 == -1, B3, double.NaN);
			unnamed35.Name = "C3M1";
			unnamed35.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C3M1 = unnamed35;
			SETTEXTVISIBLE(C3P2, false);
			SETTEXTVISIBLE(C3P1, false);
			SETTEXTVISIBLE(C3M1, false);
			SETTEXTVISIBLE(C3M2, false);
			// State of B4, built like C3. If B1 is at or above B20 on a bar, C4 can only be 2 or
			// -1 there, depending on B4's slope.
			var unnamed36 = (
				IF(
					(
						(
							B4 >= REF(B4, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B4 >= REF(B4, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B4 < REF(B4, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B4 < REF(B4, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed36.Name = "C4";
			var C4 = unnamed36;
			var unnamed37 = IF(C4 == 2, B4, double.NaN);
			unnamed37.Name = "C4P2";
			unnamed37.SetAttrs("ColorGreen,PartLine,Width1");
			var C4P2 = unnamed37;
			var unnamed38 = IF(C4 == -2, B4, double.NaN);
			unnamed38.Name = "C4M2";
			unnamed38.SetAttrs("ColorRed,PartLine,Width1");
			var C4M2 = unnamed38;
			var unnamed39 = IF(C4 == 1, B4, double.NaN);
			unnamed39.Name = "C4P1";
			unnamed39.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C4P1 = unnamed39;
			var unnamed40 = IF(C4 == -1, B4, double.NaN);
			unnamed40.Name = "C4M1";
			unnamed40.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C4M1 = unnamed40;
			SETTEXTVISIBLE(C4P2, false);
			SETTEXTVISIBLE(C4P1, false);
			SETTEXTVISIBLE(C4M1, false);
			SETTEXTVISIBLE(C4M2, false);
			// State of B5. Example: B5 = 50.2, REF(B5, 1) = 50.4 and B1 < B20 gives -2, so only
			// C5M2 carries B5 on that bar.
			var unnamed41 = (
				IF(
					(
						(
							B5 >= REF(B5, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B5 >= REF(B5, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B5 < REF(B5, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B5 < REF(B5, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed41.Name = "C5";
			var C5 = unnamed41;
			var unnamed42 = IF(C5 == 2, B5, double.NaN);
			unnamed42.Name = "C5P2";
			unnamed42.SetAttrs("ColorGreen,PartLine,Width1");
			var C5P2 = unnamed42;
			var unnamed43 = IF(C5 == -2, B5, double.NaN);
			unnamed43.Name = "C5M2";
			unnamed43.SetAttrs("ColorRed,PartLine,Width1");
			var C5M2 = unnamed43;
			var unnamed44 = IF(C5 == 1, B5, double.NaN);
			unnamed44.Name = "C5P1";
			unnamed44.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C5P1 = unnamed44;
			var unnamed45 = IF(C5 == -1, B5, double.NaN);
			unnamed45.Name = "C5M1";
			unnamed45.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C5M1 = unnamed45;
			SETTEXTVISIBLE(C5P2, false);
			SETTEXTVISIBLE(C5P1, false);
			SETTEXTVISIBLE(C5M1, false);
			SETTEXTVISIBLE(C5M2, false);
			// State of B6. It is computed independently of C1 to C5, so neighbouring lines can be
			// in different states on the same bar.
			var unnamed46 = (
				IF(
					(
						(
							B6 >= REF(B6, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B6 >= REF(B6, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B6 < REF(B6, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B6 < REF(B6, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed46.Name = "C6";
			var C6 = unnamed46;
			var unnamed47 = IF(C6 == 2, B6, double.NaN);
			unnamed47.Name = "C6P2";
			unnamed47.SetAttrs("ColorGreen,PartLine,Width1");
			var C6P2 = unnamed47;
			var unnamed48 = IF(C6 == -2, B6, double.NaN);
			unnamed48.Name = "C6M2";
			unnamed48.SetAttrs("ColorRed,PartLine,Width1");
			var C6M2 = unnamed48;
			var unnamed49 = IF(C6 == 1, B6, double.NaN);
			unnamed49.Name = "C6P1";
			unnamed49.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C6P1 = unnamed49;
			var unnamed50 = IF(C6 == -1, B6, double.NaN);
			unnamed50.Name = "C6M1";
			unnamed50.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C6M1 = unnamed50;
			SETTEXTVISIBLE(C6P2, false);
			SETTEXTVISIBLE(C6P1, false);
			SETTEXTVISIBLE(C6M1, false);
			SETTEXTVISIBLE(C6M2, false);
			// State of B7. Its magnitude matches every other line's on each bar, because all of
			// them use the same B1 versus B20 test.
			var unnamed51 = (
				IF(
					(
						(
							B7 >= REF(B7, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B7 >= REF(B7, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B7 < REF(B7, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B7 < REF(B7, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed51.Name = "C7";
			var C7 = unnamed51;
			var unnamed52 = IF(C7 == 2, B7, double.NaN);
			unnamed52.Name = "C7P2";
			unnamed52.SetAttrs("ColorGreen,PartLine,Width1");
			var C7P2 = unnamed52;
			var unnamed53 = IF(C7 == -2, B7, double.NaN);
			unnamed53.Name = "C7M2";
			unnamed53.SetAttrs("ColorRed,PartLine,Width1");
			var C7M2 = unnamed53;
			var unnamed54 = IF(C7 == 1, B7, double.NaN);
			unnamed54.Name = "C7P1";
			unnamed54.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C7P1 = unnamed54;
			var unnamed55 = IF(C7 == -1, B7, double.NaN);
			unnamed55.Name = "C7M1";
			unnamed55.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C7M1 = unnamed55;
			SETTEXTVISIBLE(C7P2, false);
			SETTEXTVISIBLE(C7P1, false);
			SETTEXTVISIBLE(C7M1, false);
			SETTEXTVISIBLE(C7M2, false);
			// State of B8, following the same four-branch rule.
			var unnamed56 = (
				IF(
					(
						(
							B8 >= REF(B8, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B8 >= REF(B8, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B8 < REF(B8, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B8 < REF(B8, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed56.Name = "C8";
			var C8 = unnamed56;
			var unnamed57 = IF(C8 == 2, B8, double.NaN);
			unnamed57.Name = "C8P2";
			unnamed57.SetAttrs("ColorGreen,PartLine,Width1");
			var C8P2 = unnamed57;
			var unnamed58 = IF(C8 == -2, B8, double.NaN);
			unnamed58.Name = "C8M2";
			unnamed58.SetAttrs("ColorRed,PartLine,Width1");
			var C8M2 = unnamed58;
			var unnamed59 = IF(C8 == 1, B8, double.NaN);
			unnamed59.Name = "C8P1";
			unnamed59.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C8P1 = unnamed59;
			var unnamed60 = IF(C8 == -1, B8, double.NaN);
			unnamed60.Name = "C8M1";
			unnamed60.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C8M1 = unnamed60;
			SETTEXTVISIBLE(C8P2, false);
			SETTEXTVISIBLE(C8P1, false);
			SETTEXTVISIBLE(C8M1, false);
			SETTEXTVISIBLE(C8M2, false);
			// State of B9. Its pieces below keep Width1, like the other inner lines.
			var unnamed61 = (
				IF(
					(
						(
							B9 >= REF(B9, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B9 >= REF(B9, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B9 < REF(B9, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B9 < REF(B9, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed61.Name = "C9";
			var C9 = unnamed61;
			var unnamed62 = IF(C9 == 2, B9, double.NaN);
			unnamed62.Name = "C9P2";
			unnamed62.SetAttrs("ColorGreen,PartLine,Width1");
			var C9P2 = unnamed62;
			var unnamed63 = IF(C9 == -2, B9, double.NaN);
			unnamed63.Name = "C9M2";
			unnamed63.SetAttrs("ColorRed,PartLine,Width1");
			var C9M2 = unnamed63;
			var unnamed64 = IF(C9 == 1, B9, double.NaN);
			unnamed64.Name = "C9P1";
			unnamed64.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C9P1 = unnamed64;
			var unnamed65 = IF(C9 == -1, B9, double.NaN);
			unnamed65.Name = "C9M1";
			unnamed65.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C9M1 = unnamed65;
			SETTEXTVISIBLE(C9P2, false);
			SETTEXTVISIBLE(C9P1, false);
			SETTEXTVISIBLE(C9M1, false);
			SETTEXTVISIBLE(C9M2, false);
			// State of B10, the middle line of the ribbon.
			var unnamed66 = (
				IF(
					(
						(
							B10 >= REF(B10, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B10 >= REF(B10, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B10 < REF(B10, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B10 < REF(B10, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed66.Name = "C10";
			var C10 = unnamed66;
			var unnamed67 = IF(C10 == 2, B10, double.NaN);
			unnamed67.Name = "C10P2";
			// B10's four pieces use Width2, unlike its Width1 neighbours.
			unnamed67.SetAttrs("ColorGreen,PartLine,Width2");
			var C10P2 = unnamed67;
			var unnamed68 = IF(C10 == -2, B10, double.NaN);
			unnamed68.Name = "C10M2";
			unnamed68.SetAttrs("ColorRed,PartLine,Width2");
			var C10M2 = unnamed68;
			var unnamed69 = IF(C10 == 1, B10, double.NaN);
			unnamed69.Name = "C10P1";
			unnamed69.SetAttrs("ColorDarkGreen,PartLine,Width2");
			var C10P1 = unnamed69;
			var unnamed70 = IF(C10 == -1, B10, double.NaN);
			unnamed70.Name = "C10M1";
			unnamed70.SetAttrs("ColorDarkRed,PartLine,Width2");
			var C10M1 = unnamed70;
			SETTEXTVISIBLE(C10P2, false);
			SETTEXTVISIBLE(C10P1, false);
			SETTEXTVISIBLE(C10M1, false);
			SETTEXTVISIBLE(C10M2, false);
			// State of B11, following the same rule. With BL = 3 and INC = 3 this line uses period
			// 33.
			var unnamed71 = (
				IF(
					(
						(
							B11 >= REF(B11, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B11 >= REF(B11, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B11 < REF(B11, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B11 < REF(B11, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed71.Name = "C11";
			var C11 = unnamed71;
			var unnamed72 = IF(C11 == 2, B11, double.NaN);
			unnamed72.Name = "C11P2";
			unnamed72.SetAttrs("ColorGreen,PartLine,Width1");
			var C11P2 = unnamed72;
			var unnamed73 = IF(C11 == -2, B11, double.NaN);
			unnamed73.Name = "C11M2";
			unnamed73.SetAttrs("ColorRed,PartLine,Width1");
			var C11M2 = unnamed73;
			var unnamed74 = IF(C11 == 1, B11, double.NaN);
			unnamed74.Name = "C11P1";
			unnamed74.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C11P1 = unnamed74;
			var unnamed75 = IF(C11 == -1, B11, double.NaN);
			unnamed75.Name = "C11M1";
			unnamed75.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C11M1 = unnamed75;
			SETTEXTVISIBLE(C11P2, false);
			SETTEXTVISIBLE(C11P1, false);
			SETTEXTVISIBLE(C11M1, false);
			SETTEXTVISIBLE(C11M2, false);
			// State of B12. A flat bar, where B12 equals REF(B12, 1), counts as rising because the
			// test is >=.
			var unnamed76 = (
				IF(
					(
						(
							B12 >= REF(B12, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B12 >= REF(B12, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B12 < REF(B12, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B12 < REF(B12, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed76.Name = "C12";
			var C12 = unnamed76;
			var unnamed77 = IF(C12 == 2, B12, double.NaN);
			unnamed77.Name = "C12P2";
			unnamed77.SetAttrs("ColorGreen,PartLine,Width1");
			var C12P2 = unnamed77;
			var unnamed78 = IF(C12 == -2, B12, double.NaN);
			unnamed78.Name = "C12M2";
			unnamed78.SetAttrs("ColorRed,PartLine,Width1");
			var C12M2 = unnamed78;
			var unnamed79 = IF(C12 == 1, B12, double.NaN);
			unnamed79.Name = "C12P1";
			unnamed79.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C12P1 = unnamed79;
			var unnamed80 = IF(C12 == -1, B12, double.NaN);
			unnamed80.Name = "C12M1";
			unnamed80.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C12M1 = unnamed80;
			SETTEXTVISIBLE(C12P2, false);
			SETTEXTVISIBLE(C12P1, false);
			SETTEXTVISIBLE(C12M1, false);
			SETTEXTVISIBLE(C12M2, false);
			// State of B13, built like the others and independent of them.
			var unnamed81 = (
				IF(
					(
						(
							B13 >= REF(B13, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B13 >= REF(B13, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B13 < REF(B13, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B13 < REF(B13, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed81.Name = "C13";
			var C13 = unnamed81;
			var unnamed82 = IF(C13 == 2, B13, double.NaN);
			unnamed82.Name = "C13P2";
			unnamed82.SetAttrs("ColorGreen,PartLine,Width1");
			var C13P2 = unnamed82;
			var unnamed83 = IF(C13 == -2, B13, double.NaN);
			unnamed83.Name = "C13M2";
			unnamed83.SetAttrs("ColorRed,PartLine,Width1");
			var C13M2 = unnamed83;
			var unnamed84 = IF(C13 == 1, B13, double.NaN);
			unnamed84.Name = "C13P1";
			unnamed84.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C13P1 = unnamed84;
			var unnamed85 = IF(C13 == -1, B13, double.NaN);
			unnamed85.Name = "C13M1";
			unnamed85.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C13M1 = unnamed85;
			SETTEXTVISIBLE(C13P2, false);
			SETTEXTVISIBLE(C13P1, false);
			SETTEXTVISIBLE(C13M1, false);
			SETTEXTVISIBLE(C13M2, false);
			// State of B14, following the same four-branch rule.
			var unnamed86 = (
				IF(
					(
						(
							B14 >= REF(B14, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B14 >= REF(B14, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B14 < REF(B14, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B14 < REF(B14, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed86.Name = "C14";
			var C14 = unnamed86;
			var unnamed87 = IF(C14 == 2, B14, double.NaN);
			unnamed87.Name = "C14P2";
			unnamed87.SetAttrs("ColorGreen,PartLine,Width1");
			var C14P2 = unnamed87;
			var unnamed88 = IF(C14 == -2, B14, double.NaN);
			unnamed88.Name = "C14M2";
			unnamed88.SetAttrs("ColorRed,PartLine,Width1");
			var C14M2 = unnamed88;
			var unnamed89 = IF(C14 == 1, B14, double.NaN);
			unnamed89.Name = "C14P1";
			unnamed89.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C14P1 = unnamed89;
			var unnamed90 = IF(C14 == -1, B14, double.NaN);
			unnamed90.Name = "C14M1";
			unnamed90.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C14M1 = unnamed90;
			SETTEXTVISIBLE(C14P2, false);
			SETTEXTVISIBLE(C14P1, false);
			SETTEXTVISIBLE(C14M1, false);
			SETTEXTVISIBLE(C14M2, false);
			// State of B15, following the same rule.
			var unnamed91 = (
				IF(
					(
						(
							B15 >= REF(B15, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B15 >= REF(B15, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B15 < REF(B15, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B15 < REF(B15, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed91.Name = "C15";
			var C15 = unnamed91;
			var unnamed92 = IF(C15 == 2, B15, double.NaN);
			unnamed92.Name = "C15P2";
			unnamed92.SetAttrs("ColorGreen,PartLine,Width1");
			var C15P2 = unnamed92;
			var unnamed93 = IF(C15 == -2, B15, double.NaN);
			unnamed93.Name = "C15M2";
			unnamed93.SetAttrs("ColorRed,PartLine,Width1");
			var C15M2 = unnamed93;
			var unnamed94 = IF(C15 == 1, B15, double.NaN);
			unnamed94.Name = "C15P1";
			unnamed94.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C15P1 = unnamed94;
			var unnamed95 = IF(C15 == -1, B15, double.NaN);
			unnamed95.Name = "C15M1";
			unnamed95.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C15M1 = unnamed95;
			SETTEXTVISIBLE(C15P2, false);
			SETTEXTVISIBLE(C15P1, false);
			SETTEXTVISIBLE(C15M1, false);
			SETTEXTVISIBLE(C15M2, false);
			// State of B16, following the same rule.
			var unnamed96 = (
				IF(
					(
						(
							B16 >= REF(B16, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B16 >= REF(B16, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B16 < REF(B16, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B16 < REF(B16, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed96.Name = "C16";
			var C16 = unnamed96;
			var unnamed97 = IF(C16 == 2, B16, double.NaN);
			unnamed97.Name = "C16P2";
			unnamed97.SetAttrs("ColorGreen,PartLine,Width1");
			var C16P2 = unnamed97;
			var unnamed98 = IF(C16 == -2, B16, double.NaN);
			unnamed98.Name = "C16M2";
			unnamed98.SetAttrs("ColorRed,PartLine,Width1");
			var C16M2 = unnamed98;
			var unnamed99 = IF(C16 == 1, B16, double.NaN);
			unnamed99.Name = "C16P1";
			unnamed99.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C16P1 = unnamed99;
			var unnamed100 = IF(C16 == -1, B16, double.NaN);
			unnamed100.Name = "C16M1";
			unnamed100.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C16M1 = unnamed100;
			SETTEXTVISIBLE(C16P2, false);
			SETTEXTVISIBLE(C16P1, false);
			SETTEXTVISIBLE(C16M1, false);
			SETTEXTVISIBLE(C16M2, false);
			// State of B17, following the same rule.
			var unnamed101 = (
				IF(
					(
						(
							B17 >= REF(B17, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B17 >= REF(B17, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B17 < REF(B17, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B17 < REF(B17, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed101.Name = "C17";
			var C17 = unnamed101;
			var unnamed102 = IF(C17 == 2, B17, double.NaN);
			unnamed102.Name = "C17P2";
			unnamed102.SetAttrs("ColorGreen,PartLine,Width1");
			var C17P2 = unnamed102;
			var unnamed103 = IF(C17 == -2, B17, double.NaN);
			unnamed103.Name = "C17M2";
			unnamed103.SetAttrs("ColorRed,PartLine,Width1");
			var C17M2 = unnamed103;
			var unnamed104 = IF(C17 == 1, B17, double.NaN);
			unnamed104.Name = "C17P1";
			unnamed104.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C17P1 = unnamed104;
			var unnamed105 = IF(C17 == -1, B17, double.NaN);
			unnamed105.Name = "C17M1";
			unnamed105.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C17M1 = unnamed105;
			SETTEXTVISIBLE(C17P2, false);
			SETTEXTVISIBLE(C17P1, false);
			SETTEXTVISIBLE(C17M1, false);
			SETTEXTVISIBLE(C17M2, false);
			// State of B18, following the same rule.
			var unnamed106 = (
				IF(
					(
						(
							B18 >= REF(B18, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B18 >= REF(B18, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B18 < REF(B18, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B18 < REF(B18, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed106.Name = "C18";
			var C18 = unnamed106;
			var unnamed107 = IF(C18 == 2, B18, double.NaN);
			unnamed107.Name = "C18P2";
			unnamed107.SetAttrs("ColorGreen,PartLine,Width1");
			var C18P2 = unnamed107;
			var unnamed108 = IF(C18 == -2, B18, double.NaN);
			unnamed108.Name = "C18M2";
			unnamed108.SetAttrs("ColorRed,PartLine,Width1");
			var C18M2 = unnamed108;
			var unnamed109 = IF(C18 == 1, B18, double.NaN);
			unnamed109.Name = "C18P1";
			unnamed109.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C18P1 = unnamed109;
			var unnamed110 = IF(C18 == -1, B18, double.NaN);
			unnamed110.Name = "C18M1";
			unnamed110.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C18M1 = unnamed110;
			SETTEXTVISIBLE(C18P2, false);
			SETTEXTVISIBLE(C18P1, false);
			SETTEXTVISIBLE(C18M1, false);
			SETTEXTVISIBLE(C18M2, false);
			// State of B19, following the same rule.
			var unnamed111 = (
				IF(
					(
						(
							B19 >= REF(B19, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B19 >= REF(B19, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B19 < REF(B19, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B19 < REF(B19, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed111.Name = "C19";
			var C19 = unnamed111;
			var unnamed112 = IF(C19 == 2, B19, double.NaN);
			unnamed112.Name = "C19P2";
			unnamed112.SetAttrs("ColorGreen,PartLine,Width1");
			var C19P2 = unnamed112;
			var unnamed113 = IF(C19 == -2, B19, double.NaN);
			unnamed113.Name = "C19M2";
			unnamed113.SetAttrs("ColorRed,PartLine,Width1");
			var C19M2 = unnamed113;
			var unnamed114 = IF(C19 == 1, B19, double.NaN);
			unnamed114.Name = "C19P1";
			unnamed114.SetAttrs("ColorDarkGreen,PartLine,Width1");
			var C19P1 = unnamed114;
			var unnamed115 = IF(C19 == -1, B19, double.NaN);
			unnamed115.Name = "C19M1";
			unnamed115.SetAttrs("ColorDarkRed,PartLine,Width1");
			var C19M1 = unnamed115;
			SETTEXTVISIBLE(C19P2, false);
			SETTEXTVISIBLE(C19P1, false);
			SETTEXTVISIBLE(C19M1, false);
			SETTEXTVISIBLE(C19M2, false);
			// State of B20. Here the second test compares B20 with B1, the same lines that set the
			// magnitude for every other line, so B20's magnitude and slope are both read from the
			// two outer lines.
			var unnamed116 = (
				IF(
					(
						(
							B20 >= REF(B20, 1) & B1 >= B20
						)
					), 2, IF(
						(
							(
								B20 >= REF(B20, 1) & B1 < B20
							)
						), 1, IF(
							(
								(
									B20 < REF(B20, 1) & B1 >= B20
								)
							), -1, IF(
								(
									(
										B20 < REF(B20, 1) & B1 < B20
									)
								), -2, 0
							)
						)
					)
				)
			);
			unnamed116.Name = "C20";
			var C20 = unnamed116;
			var unnamed117 = IF(C20 == 2, B20, double.NaN);
			unnamed117.Name = "C20P2";
			// B20's pieces are Width3, matching B1, so the two lines that decide the magnitude of
			// every state are drawn widest.
			unnamed117.SetAttrs("ColorGreen,PartLine,Width3");
			var C20P2 = unnamed117;
			var unnamed118 = IF(C20 == -2, B20, double.NaN);
			unnamed118.Name = "C20M2";
			unnamed118.SetAttrs("ColorRed,PartLine,Width3");
			var C20M2 = unnamed118;
			var unnamed119 = IF(C20 == 1, B20, double.NaN);
			unnamed119.Name = "C20P1";
			unnamed119.SetAttrs("ColorDarkGreen,PartLine,Width3");
			var C20P1 = unnamed119;
			var unnamed120 = IF(C20 == -1, B20, double.NaN);
			unnamed120.Name = "C20M1";
			unnamed120.SetAttrs("ColorDarkRed,PartLine,Width3");
			var C20M1 = unnamed120;
			SETTEXTVISIBLE(C20P2, false);
			SETTEXTVISIBLE(C20P1, false);
			SETTEXTVISIBLE(C20M1, false);
			SETTEXTVISIBLE(C20M2, false);
			// Ribbon fills, two per neighbouring pair, from B1/B2 to B19/B20: nineteen pairs,
			// thirty-eight fills. Within a pair the conditions are complementary (>= and <), so at
			// most one of the two fills is active on a bar.
			var unnamed121 = FILLRGN(B1 >= B2, B1, B2);
			// The brush depends only on whether the upper-numbered line is at or above the next
			// one. All >= fills share one brush string and all < fills share the other.
			unnamed121.SetAttrs("Brush#307FFF00");
			var unnamed122 = FILLRGN(B1 < B2, B1, B2);
			unnamed122.SetAttrs("Brush#20FF0000");
			var unnamed123 = FILLRGN(B2 >= B3, B2, B3);
			unnamed123.SetAttrs("Brush#307FFF00");
			var unnamed124 = FILLRGN(B2 < B3, B2, B3);
			unnamed124.SetAttrs("Brush#20FF0000");
			var unnamed125 = FILLRGN(B3 >= B4, B3, B4);
			unnamed125.SetAttrs("Brush#307FFF00");
			var unnamed126 = FILLRGN(B3 < B4, B3, B4);
			unnamed126.SetAttrs("Brush#20FF0000");
			var unnamed127 = FILLRGN(B4 >= B5, B4, B5);
			unnamed127.SetAttrs("Brush#307FFF00");
			var unnamed128 = FILLRGN(B4 < B5, B4, B5);
			unnamed128.SetAttrs("Brush#20FF0000");
			var unnamed129 = FILLRGN(B5 >= B6, B5, B6);
			unnamed129.SetAttrs("Brush#307FFF00");
			var unnamed130 = FILLRGN(B5 < B6, B5, B6);
			unnamed130.SetAttrs("Brush#20FF0000");
			var unnamed131 = FILLRGN(B6 >= B7, B6, B7);
			unnamed131.SetAttrs("Brush#307FFF00");
			var unnamed132 = FILLRGN(B6 < B7, B6, B7);
			unnamed132.SetAttrs("Brush#20FF0000");
			var unnamed133 = FILLRGN(B7 >= B8, B7, B8);
			unnamed133.SetAttrs("Brush#307FFF00");
			var unnamed134 = FILLRGN(B7 < B8, B7, B8);
			unnamed134.SetAttrs("Brush#20FF0000");
			var unnamed135 = FILLRGN(B8 >= B9, B8, B9);
			unnamed135.SetAttrs("Brush#307FFF00");
			var unnamed136 = FILLRGN(B8 < B9, B8, B9);
			unnamed136.SetAttrs("Brush#20FF0000");
			var unnamed137 = FILLRGN(B9 >= B10, B9, B10);
			unnamed137.SetAttrs("Brush#307FFF00");
			var unnamed138 = FILLRGN(B9 < B10, B9, B10);
			unnamed138.SetAttrs("Brush#20FF0000");
			var unnamed139 = FILLRGN(B10 >= B11, B10, B11);
			unnamed139.SetAttrs("Brush#307FFF00");
			var unnamed140 = FILLRGN(B10 < B11, B10, B11);
			unnamed140.SetAttrs("Brush#20FF0000");
			var unnamed141 = FILLRGN(B11 >= B12, B11, B12);
			unnamed141.SetAttrs("Brush#307FFF00");
			var unnamed142 = FILLRGN(B11 < B12, B11, B12);
			unnamed142.SetAttrs("Brush#20FF0000");
			var unnamed143 = FILLRGN(B12 >= B13, B12, B13);
			unnamed143.SetAttrs("Brush#307FFF00");
			var unnamed144 = FILLRGN(B12 < B13, B12, B13);
			unnamed144.SetAttrs("Brush#20FF0000");
			var unnamed145 = FILLRGN(B13 >= B14, B13, B14);
			unnamed145.SetAttrs("Brush#307FFF00");
			var unnamed146 = FILLRGN(B13 < B14, B13, B14);
			unnamed146.SetAttrs("Brush#20FF0000");
			var unnamed147 = FILLRGN(B14 >= B15, B14, B15);
			unnamed147.SetAttrs("Brush#307FFF00");
			var unnamed148 = FILLRGN(B14 < B15, B14, B15);
			unnamed148.SetAttrs("Brush#20FF0000");
			var unnamed149 = FILLRGN(B15 >= B16, B15, B16);
			unnamed149.SetAttrs("Brush#307FFF00");
			var unnamed150 = FILLRGN(B15 < B16, B15, B16);
			unnamed150.SetAttrs("Brush#20FF0000");
			var unnamed151 = FILLRGN(B16 >= B17, B16, B17);
			unnamed151.SetAttrs("Brush#307FFF00");
			var unnamed152 = FILLRGN(B16 < B17, B16, B17);
			unnamed152.SetAttrs("Brush#20FF0000");
			var unnamed153 = FILLRGN(B17 >= B18, B17, B18);
			unnamed153.SetAttrs("Brush#307FFF00");
			var unnamed154 = FILLRGN(B17 < B18, B17, B18);
			unnamed154.SetAttrs("Brush#20FF0000");
			var unnamed155 = FILLRGN(B18 >= B19, B18, B19);
			unnamed155.SetAttrs("Brush#307FFF00");
			var unnamed156 = FILLRGN(B18 < B19, B18, B19);
			unnamed156.SetAttrs("Brush#20FF0000");
			var unnamed157 = FILLRGN(B19 >= B20, B19, B20);
			unnamed157.SetAttrs("Brush#307FFF00");
			// Last ribbon fill, between B19 and B20. No fill joins B20 back to B1.
			var unnamed158 = FILLRGN(B19 < B20, B19, B20);
			unnamed158.SetAttrs("Brush#20FF0000");
			// Centre line of the bands: a 60-bar MA of typical price (H + L + C) / 3, passed
			// through REF with offset 1, so it comes from bars before the current one.
			var unnamed161 = REF(MA((H + L + C) / 3, 60), 1);
			unnamed161.Name = "Base";
			var Base = unnamed161;
			// ATR(10) multiplied by 1. TR below is built from this series.
			var unnamed162 = 1 * ATR(10);
			unnamed162.Name = "A";
			var A = unnamed162;
			// TR is a 60-bar MA of A. Every band offset is a fixed multiple of this value.
			var unnamed163 = MA(A, 60);
			unnamed163.Name = "TR";
			var TR = unnamed163;
			// Upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 times TR, and the lower
			// bands mirror them with minus. Example: Base = 100 and TR = 2 gives UB4 = 113.7, UB3
			// = 108.5, UB2 = 105.236, UB1 = 103.236, LB1 = 96.764, LB2 = 94.764, LB3 = 91.5 and
			// LB4 = 86.3.
			var unnamed164 = Base + 6.85 * TR;
			unnamed164.Name = "UB4";
			unnamed164.SetAttrs("colorViolet");
			var UB4 = unnamed164;
			// The single-argument form is called right after each band is defined, including Cen,
			// so every band line gets the same treatment.
			SETTEXTVISIBLE(false);
			var unnamed165 = Base + 4.25 * TR;
			unnamed165.Name = "UB3";
			unnamed165.SetAttrs("ColorOrange");
			var UB3 = unnamed165;
			SETTEXTVISIBLE(false);
			var unnamed166 = Base + 2.618 * TR;
			unnamed166.Name = "UB2";
			unnamed166.SetAttrs("ColorViolet");
			var UB2 = unnamed166;
			SETTEXTVISIBLE(false);
			var unnamed167 = Base + 1.618 * TR;
			unnamed167.Name = "UB1";
			unnamed167.SetAttrs("ColorOrange");
			var UB1 = unnamed167;
			SETTEXTVISIBLE(false);
			// Cen is the series that gets the name "Cen" and the Width3 blue attributes, and it is
			// the one placed in the returned array. Base itself is not.
			var unnamed168 = Base.Clone();
			unnamed168.Name = "Cen";
			unnamed168.SetAttrs("Width3,ColorBlue");
			var Cen = unnamed168;
			SETTEXTVISIBLE(false);
			// Lower bands use the same four multipliers as the upper bands, so each LBk is as far
			// below Base as UBk is above it.
			var unnamed169 = Base - 1.618 * TR;
			unnamed169.Name = "LB1";
			unnamed169.SetAttrs("ColorOrange");
			var LB1 = unnamed169;
			SETTEXTVISIBLE(false);
			var unnamed170 = Base - 2.618 * TR;
			unnamed170.Name = "LB2";
			unnamed170.SetAttrs("ColorViolet");
			var LB2 = unnamed170;
			SETTEXTVISIBLE(false);
			var unnamed171 = Base - 4.25 * TR;
			unnamed171.Name = "LB3";
			unnamed171.SetAttrs("ColorOrange");
			var LB3 = unnamed171;
			SETTEXTVISIBLE(false);
			var unnamed172 = Base - 6.85 * TR;
			unnamed172.Name = "LB4";
			unnamed172.SetAttrs("ColorViolet");
			var LB4 = unnamed172;
			SETTEXTVISIBLE(false);
			// Band fills pair each band with the next one outward: Cen to UB1, UB1 to UB2, and so
			// on to UB4, with the same on the lower side. In each call the first argument is the
			// series itself, not a comparison. All eight fills carry ExtendLR.
			var unnamed173 = FILLRGN(Cen, Cen, UB1);
			unnamed173.Name = "PlotUp1";
			unnamed173.SetAttrs("ExtendLR,Brush#1598FB98");
			var PlotUp1 = unnamed173;
			var unnamed174 = FILLRGN(UB1, UB1, UB2);
			unnamed174.Name = "PlotUp2";
			unnamed174.SetAttrs("ExtendLR,Brush#20FA8072");
			var PlotUp2 = unnamed174;
			var unnamed175 = FILLRGN(UB2, UB2, UB3);
			unnamed175.Name = "PlotUp3";
			unnamed175.SetAttrs("ExtendLR,Brush#15EEE8AA");
			var PlotUp3 = unnamed175;
			var unnamed176 = FILLRGN(UB3, UB3, UB4);
			unnamed176.Name = "PlotUp4";
			unnamed176.SetAttrs("ExtendLR,Brush#2587CEFA");
			var PlotUp4 = unnamed176;
			// The lower fills reuse the upper fills' brush strings tier by tier, so PlotDn1
			// matches PlotUp1 and so on outward.
			var unnamed177 = FILLRGN(Cen, Cen, LB1);
			unnamed177.Name = "PlotDn1";
			unnamed177.SetAttrs("ExtendLR,Brush#1598FB98");
			var PlotDn1 = unnamed177;
			var unnamed178 = FILLRGN(LB1, LB1, LB2);
			unnamed178.Name = "PlotDn2";
			unnamed178.SetAttrs("ExtendLR,Brush#20FA8072");
			var PlotDn2 = unnamed178;
			var unnamed179 = FILLRGN(LB2, LB2, LB3);
			unnamed179.Name = "PlotDn3";
			unnamed179.SetAttrs("ExtendLR,Brush#15EEE8AA");
			var PlotDn3 = unnamed179;
			var unnamed180 = FILLRGN(LB3, LB3, LB4);
			unnamed180.Name = "PlotDn4";
			unnamed180.SetAttrs("ExtendLR,Brush#2587CEFA");
			var PlotDn4 = unnamed180;
			// Array order is the eighty state pieces (P2, M2, P1, M1 for C1 to C20), then the
			// thirty-eight ribbon fills, then the bands UB4 to LB4 including Cen, then PlotUp1 to
			// PlotUp4 and PlotDn1 to PlotDn4. That makes 135 entries. Series that are built but
			// not listed here, such as B1 to B20, C1 to C20, Base, A and TR, are not returned.
			return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {C1P2, C1M2, C1P1, C1M1, C2P2, C2M2, C2P1, C2M1, C3P2, C3M2, C3P1, C3M1, C4P2, C4M2, C4P1, C4M1, C5P2, C5M2, C5P1, C5M1, C6P2, C6M2, C6P1, C6M1, C7P2, C7M2, C7P1, C7M1, C8P2, C8M2, C8P1, C8M1, C9P2, C9M2, C9P1, C9M1, C10P2, C10M2, C10P1, C10M1, C11P2, C11M2, C11P1, C11M1, C12P2, C12M2, C12P1, C12M1, C13P2, C13M2, C13P1, C13M1, C14P2, C14M2, C14P1, C14M1, C15P2, C15M2, C15P1, C15M1, C16P2, C16M2, C16P1, C16M1, C17P2, C17M2, C17P1, C17M1, C18P2, C18M2, C18P1, C18M1, C19P2, C19M2, C19P1, C19M1, C20P2, C20M2, C20P1, C20M1, unnamed121, unnamed122, unnamed123, unnamed124, unnamed125, unnamed126, unnamed127, unnamed128, unnamed129, unnamed130, unnamed131, unnamed132, unnamed133, unnamed134, unnamed135, unnamed136, unnamed137, unnamed138, unnamed139, unnamed140, unnamed141, unnamed142, unnamed143, unnamed144, unnamed145, unnamed146, unnamed147, unnamed148, unnamed149, unnamed150, unnamed151, unnamed152, unnamed153, unnamed154, unnamed155, unnamed156, unnamed157, unnamed158, UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, PlotUp1, PlotUp2, PlotUp3, PlotUp4, PlotDn1, PlotDn2, PlotDn3, PlotDn4}, "");
		}
		/// <summary>
		/// Display name of the formula. Description is left empty.
		/// </summary>
		public override string LongName => "Ma's Plot on Price";
		public override string Description => "";
		/// <summary>
		/// Period of the first line, B1. It is also the starting value for the periods BU2 to BU20.
		/// </summary>
		public double BL;
		/// <summary>
		/// Step between the periods of neighbouring lines. Line k uses BL + (k - 1) * INC.
		/// </summary>
		public double INC;
		/// <summary>
		/// Offset passed to REF for all twenty filtered lines. The band series do not use it.
		/// </summary>
		public double LB;
		/// <summary>
		/// Registers the three parameters, each with a name and three further string values. Run
		/// only reads the fields BL, INC and LB.
		/// </summary>
		public HK_Madrid_Moving_Avg_Ribbons_Buttered_w_PL_Dot_ATR_Bands()
		{
			AddParam("BL", "3", "2", "100", "");
			AddParam("Inc", "3", "2", "100", "");
			AddParam("LB", "0", "0", "100", "");
		}
	}
}
