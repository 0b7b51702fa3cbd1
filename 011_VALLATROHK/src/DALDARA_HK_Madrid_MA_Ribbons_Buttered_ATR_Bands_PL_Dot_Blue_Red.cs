/*
 * Computes a chart indicator for the platform's formula engine. It smooths the bar midpoint (open
 * plus close over two) into twenty ribbons with steadily longer periods and shades each
 * neighbouring pair by which ribbon is higher. The slowest ribbon becomes the centre of eight
 * ATR-scaled bands. Each ribbon is split into five partial lines by a code built from its own
 * slope and from whether the fastest ribbon sits above the slowest, and the count of rising
 * ribbons gives a breadth figure. Two lagged typical-price averages form a pivot pair, and DALDARA
 * picks which signal colours the price bars. Run builds everything in one pass, in dependency
 * order, and returns it as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// The indicator builds twenty Butterworth ribbons, ATR bands around the slowest ribbon,
	/// per-ribbon trend colouring, pivot lines and bar colouring driven by DALDARA.
	/// </summary>
	[UserCategory(@"HK")]
	public class DALDARA_HK_Madrid_MA_Ribbons_Buttered_ATR_Bands_PL_Dot_Blue_Red : FormulaBase
	{
		/// <summary>
		/// Base smoothing period. It is the period of the fastest ribbon B1, and it also sets the
		/// ATR averaging length together with INC.
		/// </summary>
		public double BL;
		/// <summary>
		/// Step added to the period from one ribbon to the next. Ribbon k uses period BL +
		/// (k-1)*INC, so the defaults 3 and 3 give 3, 6, 9 and so on up to 60 for B20.
		/// </summary>
		public double INC;
		/// <summary>
		/// Number of bars every ribbon is shifted back through REF. At 0 each ribbon reads the
		/// current bar, and at 2 each ribbon value is the filter output from two bars earlier.
		/// </summary>
		public double LB;
		/// <summary>
		/// Mode selector that decides which conditional fills and bar series can show. It is
		/// compared with whole numbers using ==, so a fractional value such as 2.5 matches no mode
		/// and leaves the highlight fills and bar colouring all empty.
		/// </summary>
		public double DALDARA;
		
		
		/// <summary>
		/// Registers the four user parameters. After each name the three strings appear to be the
		/// default, the lower bound and the upper bound, which agrees with the 0 to 22 range given
		/// for DALDARA.
		/// </summary>
		public DALDARA_HK_Madrid_MA_Ribbons_Buttered_ATR_Bands_PL_Dot_Blue_Red()
		{
			// BL defaults to 3 and is bounded below at 2, so with the default INC the fastest
			// ribbon has period 3.
			AddParam("BL", "3", "2", "100", "", FormulaParamType.GOOD);
			// Registered as "Inc" while the field is INC. The default of 3 spaces the twenty
			// periods evenly, giving 3, 6, ..., 60.
			AddParam("Inc", "3", "2", "100", "", FormulaParamType.GOOD);
			// LB defaults to 0, so with no change the ribbons are not shifted at all.
			AddParam("LB", "0", "0", "100", "", FormulaParamType.GOOD);
			// DALDARA selects the colouring mode. 0 leaves bars uncoloured, 1 uses Total's direction,
			// 2 to 21 follow ribbon DALDARA-1, and 22 uses the pivot lines.
			AddParam("DALDARA", "2", "0", "22", "", FormulaParamType.GOOD);
		}
		
		/// <summary>
		/// Builds every plotted series on each run. Parameter fields BL, INC, LB and DALDARA are read
		/// as plain doubles, and most series depend on the ribbons B1 to B20, so those are built
		/// first.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any series is built, so OPEN, CLOSE, H, L, C and ATR
			// below read the bars passed into this run.
			DataProvider = DP;
			// Fastest ribbon: a two-pole Butterworth filter of (OPEN + CLOSE) / 2 with period BL,
			// shifted back LB bars. With open 10 and close 12 the filter input for that bar is 11.
			// B1 is also the fast side of every position test in the C codes below.
			var B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL), LB); B1.Name = @"B1";
			// Each ribbon from here on repeats B1 with the period raised by one more INC, so B2
			// uses BL + INC (6 with defaults). The lines that follow must keep this order, because
			// the fills, codes and breadth count all pair ribbon k with ribbon k+1.
			var B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 1 * INC), LB); B2.Name = @"B2";
			var B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 2 * INC), LB); B3.Name = @"B3";
			var B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 3 * INC), LB); B4.Name = @"B4";
			var B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 4 * INC), LB); B5.Name = @"B5";
			var B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 5 * INC), LB); B6.Name = @"B6";
			var B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 6 * INC), LB); B7.Name = @"B7";
			var B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 7 * INC), LB); B8.Name = @"B8";
			var B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 8 * INC), LB); B9.Name = @"B9";
			var B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 9 * INC), LB); B10.Name = @"B10";
			var B11 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 10 * INC), LB); B11.Name = @"B11";
			var B12 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 11 * INC), LB); B12.Name = @"B12";
			var B13 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 12 * INC), LB); B13.Name = @"B13";
			var B14 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 13 * INC), LB); B14.Name = @"B14";
			var B15 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 14 * INC), LB); B15.Name = @"B15";
			var B16 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 15 * INC), LB); B16.Name = @"B16";
			var B17 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 16 * INC), LB); B17.Name = @"B17";
			var B18 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 17 * INC), LB); B18.Name = @"B18";
			var B19 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 18 * INC), LB); B19.Name = @"B19";
			// Slowest ribbon, with period BL + 19*INC (60 with defaults). It is cloned below as
			// Base, which anchors the ATR bands and every position test.
			var B20 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, BL + 19 * INC), LB); B20.Name = @"B20";
			// Gap fill between B1 and B2 at alpha 20. Blue is used while the faster ribbon is at
			// or above the slower one, which is the usual stacking when price has been rising.
			var DB1 = FILLRGN(B1 >= B2, B1, B2); DB1.SetAttrs(@"ExtendLR,Brush#200000FF");
			// Red counterpart of DB1. Because its test is B1 < B2, the mirror of B1 >= B2, at most
			// one of the pair is drawn on any bar, and an equal pair counts as blue.
			var DR1 = FILLRGN(B1 < B2, B1, B2); DR1.SetAttrs(@"ExtendLR,Brush#20FF0000");
			// The same blue and red pair repeats for every neighbouring ribbon pair down to B19
			// and B20, which gives nineteen gaps and thirty-eight fills in total.
			var DB2 = FILLRGN(B2 >= B3, B2, B3); DB2.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR2 = FILLRGN(B2 < B3, B2, B3); DR2.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB3 = FILLRGN(B3 >= B4, B3, B4); DB3.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR3 = FILLRGN(B3 < B4, B3, B4); DR3.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB4 = FILLRGN(B4 >= B5, B4, B5); DB4.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR4 = FILLRGN(B4 < B5, B4, B5); DR4.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB5 = FILLRGN(B5 >= B6, B5, B6); DB5.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR5 = FILLRGN(B5 < B6, B5, B6); DR5.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB6 = FILLRGN(B6 >= B7, B6, B7); DB6.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR6 = FILLRGN(B6 < B7, B6, B7); DR6.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB7 = FILLRGN(B7 >= B8, B7, B8); DB7.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR7 = FILLRGN(B7 < B8, B7, B8); DR7.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB8 = FILLRGN(B8 >= B9, B8, B9); DB8.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR8 = FILLRGN(B8 < B9, B8, B9); DR8.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB9 = FILLRGN(B9 >= B10, B9, B10); DB9.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR9 = FILLRGN(B9 < B10, B9, B10); DR9.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB10 = FILLRGN(B10 >= B11, B10, B11); DB10.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR10 = FILLRGN(B10 < B11, B10, B11); DR10.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB11 = FILLRGN(B11 >= B12, B11, B12); DB11.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR11 = FILLRGN(B11 < B12, B11, B12); DR11.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB12 = FILLRGN(B12 >= B13, B12, B13); DB12.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR12 = FILLRGN(B12 < B13, B12, B13); DR12.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB13 = FILLRGN(B13 >= B14, B13, B14); DB13.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR13 = FILLRGN(B13 < B14, B13, B14); DR13.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB14 = FILLRGN(B14 >= B15, B14, B15); DB14.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR14 = FILLRGN(B14 < B15, B14, B15); DR14.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB15 = FILLRGN(B15 >= B16, B15, B16); DB15.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR15 = FILLRGN(B15 < B16, B15, B16); DR15.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB16 = FILLRGN(B16 >= B17, B16, B17); DB16.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR16 = FILLRGN(B16 < B17, B16, B17); DR16.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB17 = FILLRGN(B17 >= B18, B17, B18); DB17.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR17 = FILLRGN(B17 < B18, B17, B18); DR17.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB18 = FILLRGN(B18 >= B19, B18, B19); DB18.SetAttrs(@"ExtendLR,Brush#200000FF");
			var DR18 = FILLRGN(B18 < B19, B18, B19); DR18.SetAttrs(@"ExtendLR,Brush#20FF0000");
			var DB19 = FILLRGN(B19 >= B20, B19, B20); DB19.SetAttrs(@"ExtendLR,Brush#200000FF");
			// Last gap fill, between B19 and B20. There is no gap beyond B20, so the highlight
			// fills below stop at the nineteenth gap.
			var DR19 = FILLRGN(B19 < B20, B19, B20); DR19.SetAttrs(@"ExtendLR,Brush#20FF0000");
			// These are the same gap fills at a stronger alpha, 60 instead of 20. They only show
			// on the gap between ribbon k and k+1 when DALDARA equals k+1, which marks the gap next to
			// the ribbon chosen for bar colouring. Only DALDARA values 2 to 20 have a gap here.
			var WDB1 = FILLRGN((DALDARA == 2) & B1 >= B2, B1, B2); WDB1.SetAttrs(@"ExtendLR,Brush#600000FF");
			// Red highlight for the B1 to B2 gap. It shares WDB1's DALDARA test, so the pair
			// behaves like DB1 and DR1 but only when DALDARA is 2.
			var WDR1 = FILLRGN((DALDARA == 2) & B1 < B2, B1, B2); WDR1.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB2 = FILLRGN((DALDARA == 3) & B2 >= B3, B2, B3); WDB2.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR2 = FILLRGN((DALDARA == 3) & B2 < B3, B2, B3); WDR2.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB3 = FILLRGN((DALDARA == 4) & B3 >= B4, B3, B4); WDB3.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR3 = FILLRGN((DALDARA == 4) & B3 < B4, B3, B4); WDR3.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB4 = FILLRGN((DALDARA == 5) & B4 >= B5, B4, B5); WDB4.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR4 = FILLRGN((DALDARA == 5) & B4 < B5, B4, B5); WDR4.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB5 = FILLRGN((DALDARA == 6) & B5 >= B6, B5, B6); WDB5.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR5 = FILLRGN((DALDARA == 6) & B5 < B6, B5, B6); WDR5.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB6 = FILLRGN((DALDARA == 7) & B6 >= B7, B6, B7); WDB6.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR6 = FILLRGN((DALDARA == 7) & B6 < B7, B6, B7); WDR6.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB7 = FILLRGN((DALDARA == 8) & B7 >= B8, B7, B8); WDB7.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR7 = FILLRGN((DALDARA == 8) & B7 < B8, B7, B8); WDR7.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB8 = FILLRGN((DALDARA == 9) & B8 >= B9, B8, B9); WDB8.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR8 = FILLRGN((DALDARA == 9) & B8 < B9, B8, B9); WDR8.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB9 = FILLRGN((DALDARA == 10) & B9 >= B10, B9, B10); WDB9.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR9 = FILLRGN((DALDARA == 10) & B9 < B10, B9, B10); WDR9.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB10 = FILLRGN((DALDARA == 11) & B10 >= B11, B10, B11); WDB10.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR10 = FILLRGN((DALDARA == 11) & B10 < B11, B10, B11); WDR10.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB11 = FILLRGN((DALDARA == 12) & B11 >= B12, B11, B12); WDB11.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR11 = FILLRGN((DALDARA == 12) & B11 < B12, B11, B12); WDR11.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB12 = FILLRGN((DALDARA == 13) & B12 >= B13, B12, B13); WDB12.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR12 = FILLRGN((DALDARA == 13) & B12 < B13, B12, B13); WDR12.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB13 = FILLRGN((DALDARA == 14) & B13 >= B14, B13, B14); WDB13.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR13 = FILLRGN((DALDARA == 14) & B13 < B14, B13, B14); WDR13.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB14 = FILLRGN((DALDARA == 15) & B14 >= B15, B14, B15); WDB14.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR14 = FILLRGN((DALDARA == 15) & B14 < B15, B14, B15); WDR14.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB15 = FILLRGN((DALDARA == 16) & B15 >= B16, B15, B16); WDB15.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR15 = FILLRGN((DALDARA == 16) & B15 < B16, B15, B16); WDR15.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB16 = FILLRGN((DALDARA == 17) & B16 >= B17, B16, B17); WDB16.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR16 = FILLRGN((DALDARA == 17) & B16 < B17, B16, B17); WDR16.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB17 = FILLRGN((DALDARA == 18) & B17 >= B18, B17, B18); WDB17.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR17 = FILLRGN((DALDARA == 18) & B17 < B18, B17, B18); WDR17.SetAttrs(@"ExtendLR,Brush#60FF0000");
			var WDB18 = FILLRGN((DALDARA == 19) & B18 >= B19, B18, B19); WDB18.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR18 = FILLRGN((DALDARA == 19) & B18 < B19, B18, B19); WDR18.SetAttrs(@"ExtendLR,Brush#60FF0000");
			// With DALDARA 20 the highlight sits on the B19 to B20 gap. When DALDARA is 21, ribbon
			// C20 drives the bar colours but no highlight fill matches.
			var WDB19 = FILLRGN((DALDARA == 20) & B19 >= B20, B19, B20); WDB19.SetAttrs(@"ExtendLR,Brush#600000FF");
			var WDR19 = FILLRGN((DALDARA == 20) & B19 < B20, B19, B20); WDR19.SetAttrs(@"ExtendLR,Brush#60FF0000");
			// Base is a separate copy of B20, so the names set on Base and on Cen do not rename
			// B20. Both breadth and codes use it as the slowest reference.
			var Base = B20.Clone(); Base.Name = @"Base";
			// Average true range over 30 bars. The multiplication by 1 does not change the value.
			var A = 1 * ATR((30)); A.Name = @"A";
			// The band unit averages the 30-bar ATR over the same length as B20's period (60 with
			// defaults), so changing BL or INC widens or narrows the bands' smoothing too. TR is
			// not shifted by LB. With LB above 0 the band centre lags while the band width stays
			// current.
			var TR = MA(A, BL + 19 * INC); TR.Name = @"TR";
			// Outermost upper band at Base + 6.85*TR. With Base 100 and TR 2 it sits at 113.7. The
			// upper bands go gray, orange, gray, orange from outside in.
			var UB4 = Base + 6.85 * TR; UB4.Name = @"UB4"; UB4.SetAttrs(@"width2,colorGray"); SETTEXTVISIBLE(UB4, false);
			var UB3 = Base + 4.25 * TR; UB3.Name = @"UB3"; UB3.SetAttrs(@"width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
			var UB2 = Base + 2.618 * TR; UB2.Name = @"UB2"; UB2.SetAttrs(@"width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
			// Innermost upper band at Base + 1.618*TR, which is 103.236 for Base 100 and TR 2. UB2
			// is at 105.236 and UB3 at 108.5.
			var UB1 = Base + 1.618 * TR; UB1.Name = @"UB1"; UB1.SetAttrs(@"width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
			// Cen copies Base again so it can carry its own width 3 blue styling without restyling
			// Base.
			var Cen = Base.Clone(); Cen.Name = @"Cen"; Cen.SetAttrs(@"Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
			// The lower bands mirror the upper ones with the same multipliers subtracted. For Base
			// 100 and TR 2 they give 96.764, 94.764, 91.5 and 86.3.
			var LB1 = Base - 1.618 * TR; LB1.Name = @"LB1"; LB1.SetAttrs(@"width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
			var LB2 = Base - 2.618 * TR; LB2.Name = @"LB2"; LB2.SetAttrs(@"width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
			var LB3 = Base - 4.25 * TR; LB3.Name = @"LB3"; LB3.SetAttrs(@"width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
			// All eight band lines, including this one, are drawn without their value text.
			var LB4 = Base - 6.85 * TR; LB4.Name = @"LB4"; LB4.SetAttrs(@"width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
			// Shades the space from Cen up to UB1. Its condition slot holds the line itself rather
			// than a comparison such as the ribbon fills use. Each upper fill has a lower twin
			// with the same brush, so the colour bands are symmetric around the centre.
			var BL19U = FILLRGN(Cen, Cen, UB1); BL19U.SetAttrs(@"ExtendLR,Brush#1598FB98");
			// The next three fills step outward through UB1 to UB2, UB2 to UB3 and UB3 to UB4,
			// each with a different translucent brush.
			var BA19U = FILLRGN(UB1, UB1, UB2); BA19U.SetAttrs(@"ExtendLR,Brush#20FA8072");
			var BR19U = FILLRGN(UB2, UB2, UB3); BR19U.SetAttrs(@"ExtendLR,Brush#15EEE8AA");
			var LA19U = FILLRGN(UB3, UB3, UB4); LA19U.SetAttrs(@"ExtendLR,Brush#2587CEFA");
			// Lower-side twin of BL19U, covering Cen down to LB1 with the same brush. BA19D, BR19D
			// and LA19D match their upper twins in turn.
			var BL19D = FILLRGN(Cen, Cen, LB1); BL19D.SetAttrs(@"ExtendLR,Brush#1598FB98");
			var BA19D = FILLRGN(LB1, LB1, LB2); BA19D.SetAttrs(@"ExtendLR,Brush#20FA8072");
			var BR19D = FILLRGN(LB2, LB2, LB3); BR19D.SetAttrs(@"ExtendLR,Brush#15EEE8AA");
			var LA19D = FILLRGN(LB3, LB3, LB4); LA19D.SetAttrs(@"ExtendLR,Brush#2587CEFA");
			// Breadth vote for B1: 1 when it is at or above its own value one bar earlier, else 0.
			// A1 through A20 are summed into Total, so Total runs from 0 (every ribbon falling) to
			// 20 (none falling).
			var A1 = IF(B1 >= REF(B1, 1), 1, 0); A1.Name = @"A1";
			// Four-state code for ribbon 1. Its slope chooses the sign (rising or flat gives
			// positive), and B1 against Base chooses the size: 2 rising and B1 at or above Base, 1
			// rising but below, -1 falling but at or above, -2 falling and below. The code is 0
			// only when none of the four tests holds. Example: B1 moves from 50 to 51 while Base
			// is 52, which gives rising and below, so C1 is 1.
			var C1 = IF(B1 >= REF(B1, 1) & B1 >= Base, 2, IF(B1 >= REF(B1, 1) & B1 < Base, 1, IF(B1 < REF(B1, 1) & B1 >= Base, -1, IF(B1 < REF(B1, 1) & B1 < Base, -2, 0)))); C1.Name = @"C1";
			// Ribbon 1 is drawn as five partial-line series. Each keeps B1 only where C1 has its
			// code and is NaN elsewhere, so on any bar only one colour carries the line. Cyan is
			// code 2, magenta -2, blue 1, red -1 and dark gray 0. B1 is drawn thicker (width 3)
			// than the middle ribbons.
			var C1P2 = IF(C1 == 2, B1, double.NaN); C1P2.Name = @"C1P2"; C1P2.SetAttrs(@"ColorCyan,PartLine,Width3");
			var C1M2 = IF(C1 == -2, B1, double.NaN); C1M2.Name = @"C1M2"; C1M2.SetAttrs(@"ColorMagenta,PartLine,Width3");
			// Code 1 means the ribbon is rising while B1 is still under Base, and it is drawn in
			// blue.
			var C1P1 = IF(C1 == 1, B1, double.NaN); C1P1.Name = @"C1P1"; C1P1.SetAttrs(@"ColorBlue,PartLine,Width3");
			var C1M1 = IF(C1 == -1, B1, double.NaN); C1M1.Name = @"C1M1"; C1M1.SetAttrs(@"ColorRed,PartLine,Width3");
			// The dark gray segment shows only where C1 is 0, the fallback when none of the four
			// slope and position tests held.
			var C1Z = IF(C1 == 0, B1, double.NaN); C1Z.Name = @"C1Z"; C1Z.SetAttrs(@"ColorDarkGray,partline,Width3"); SETTEXTVISIBLE(C1Z, false);
			// The value text of all five segments of ribbon 1 is hidden. Every ribbon below
			// repeats this pattern.
			SETTEXTVISIBLE(C1P2, false); SETTEXTVISIBLE(C1P1, false); SETTEXTVISIBLE(C1M1, false); SETTEXTVISIBLE(C1M2, false);
			// Breadth vote for B2, built the same way as A1.
			var A2 = IF(B2 >= REF(B2, 1), 1, 0); A2.Name = @"A2";
			// For every ribbon after B1 the slope comes from that ribbon, but the position half
			// still compares B1 with Base, not B2 with Base. So all twenty codes share one above
			// or below flag per bar and differ only in slope.
			var C2 = IF(B2 >= REF(B2, 1) & B1 >= Base, 2, IF(B2 >= REF(B2, 1) & B1 < Base, 1, IF(B2 < REF(B2, 1) & B1 >= Base, -1, IF(B2 < REF(B2, 1) & B1 < Base, -2, 0)))); C2.Name = @"C2";
			// Ribbons B2 to B19 are drawn at width 1, except B10 at width 2. Only B1 and the Base
			// line use width 3.
			var C2P2 = IF(C2 == 2, B2, double.NaN); C2P2.Name = @"C2P2"; C2P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C2M2 = IF(C2 == -2, B2, double.NaN); C2M2.Name = @"C2M2"; C2M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C2P1 = IF(C2 == 1, B2, double.NaN); C2P1.Name = @"C2P1"; C2P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C2M1 = IF(C2 == -1, B2, double.NaN); C2M1.Name = @"C2M1"; C2M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C2Z = IF(C2 == 0, B2, double.NaN); C2Z.Name = @"C2Z"; C2Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C2Z, false);
			SETTEXTVISIBLE(C2P2, false); SETTEXTVISIBLE(C2P1, false); SETTEXTVISIBLE(C2M1, false); SETTEXTVISIBLE(C2M2, false);
			var A3 = IF(B3 >= REF(B3, 1), 1, 0); A3.Name = @"A3";
			var C3 = IF(B3 >= REF(B3, 1) & B1 >= Base, 2, IF(B3 >= REF(B3, 1) & B1 < Base, 1, IF(B3 < REF(B3, 1) & B1 >= Base, -1, IF(B3 < REF(B3, 1) & B1 < Base, -2, 0)))); C3.Name = @"C3";
			var C3P2 = IF(C3 == 2, B3, double.NaN); C3P2.Name = @"C3P2"; C3P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C3M2 = IF(C3 == -2, B3, double.NaN); C3M2.Name = @"C3M2"; C3M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C3P1 = IF(C3 == 1, B3, double.NaN); C3P1.Name = @"C3P1"; C3P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C3M1 = IF(C3 == -1, B3, double.NaN); C3M1.Name = @"C3M1"; C3M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C3Z = IF(C3 == 0, B3, double.NaN); C3Z.Name = @"C3Z"; C3Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C3Z, false);
			SETTEXTVISIBLE(C3P2, false); SETTEXTVISIBLE(C3P1, false); SETTEXTVISIBLE(C3M1, false); SETTEXTVISIBLE(C3M2, false);
			var A4 = IF(B4 >= REF(B4, 1), 1, 0); A4.Name = @"A4";
			var C4 = IF(B4 >= REF(B4, 1) & B1 >= Base, 2, IF(B4 >= REF(B4, 1) & B1 < Base, 1, IF(B4 < REF(B4, 1) & B1 >= Base, -1, IF(B4 < REF(B4, 1) & B1 < Base, -2, 0)))); C4.Name = @"C4";
			var C4P2 = IF(C4 == 2, B4, double.NaN); C4P2.Name = @"C4P2"; C4P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C4M2 = IF(C4 == -2, B4, double.NaN); C4M2.Name = @"C4M2"; C4M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C4P1 = IF(C4 == 1, B4, double.NaN); C4P1.Name = @"C4P1"; C4P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C4M1 = IF(C4 == -1, B4, double.NaN); C4M1.Name = @"C4M1"; C4M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C4Z = IF(C4 == 0, B4, double.NaN); C4Z.Name = @"C4Z"; C4Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C4Z, false);
			SETTEXTVISIBLE(C4P2, false); SETTEXTVISIBLE(C4P1, false); SETTEXTVISIBLE(C4M1, false); SETTEXTVISIBLE(C4M2, false);
			var A5 = IF(B5 >= REF(B5, 1), 1, 0); A5.Name = @"A5";
			var C5 = IF(B5 >= REF(B5, 1) & B1 >= Base, 2, IF(B5 >= REF(B5, 1) & B1 < Base, 1, IF(B5 < REF(B5, 1) & B1 >= Base, -1, IF(B5 < REF(B5, 1) & B1 < Base, -2, 0)))); C5.Name = @"C5";
			var C5P2 = IF(C5 == 2, B5, double.NaN); C5P2.Name = @"C5P2"; C5P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C5M2 = IF(C5 == -2, B5, double.NaN); C5M2.Name = @"C5M2"; C5M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C5P1 = IF(C5 == 1, B5, double.NaN); C5P1.Name = @"C5P1"; C5P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C5M1 = IF(C5 == -1, B5, double.NaN); C5M1.Name = @"C5M1"; C5M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C5Z = IF(C5 == 0, B5, double.NaN); C5Z.Name = @"C5Z"; C5Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C5Z, false);
			SETTEXTVISIBLE(C5P2, false); SETTEXTVISIBLE(C5P1, false); SETTEXTVISIBLE(C5M1, false); SETTEXTVISIBLE(C5M2, false);
			var A6 = IF(B6 >= REF(B6, 1), 1, 0); A6.Name = @"A6";
			var C6 = IF(B6 >= REF(B6, 1) & B1 >= Base, 2, IF(B6 >= REF(B6, 1) & B1 < Base, 1, IF(B6 < REF(B6, 1) & B1 >= Base, -1, IF(B6 < REF(B6, 1) & B1 < Base, -2, 0)))); C6.Name = @"C6";
			var C6P2 = IF(C6 == 2, B6, double.NaN); C6P2.Name = @"C6P2"; C6P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C6M2 = IF(C6 == -2, B6, double.NaN); C6M2.Name = @"C6M2"; C6M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C6P1 = IF(C6 == 1, B6, double.NaN); C6P1.Name = @"C6P1"; C6P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C6M1 = IF(C6 == -1, B6, double.NaN); C6M1.Name = @"C6M1"; C6M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C6Z = IF(C6 == 0, B6, double.NaN); C6Z.Name = @"C6Z"; C6Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C6Z, false);
			SETTEXTVISIBLE(C6P2, false); SETTEXTVISIBLE(C6P1, false); SETTEXTVISIBLE(C6M1, false); SETTEXTVISIBLE(C6M2, false);
			var A7 = IF(B7 >= REF(B7, 1), 1, 0); A7.Name = @"A7";
			var C7 = IF(B7 >= REF(B7, 1) & B1 >= Base, 2, IF(B7 >= REF(B7, 1) & B1 < Base, 1, IF(B7 < REF(B7, 1) & B1 >= Base, -1, IF(B7 < REF(B7, 1) & B1 < Base, -2, 0)))); C7.Name = @"C7";
			var C7P2 = IF(C7 == 2, B7, double.NaN); C7P2.Name = @"C7P2"; C7P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C7M2 = IF(C7 == -2, B7, double.NaN); C7M2.Name = @"C7M2"; C7M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C7P1 = IF(C7 == 1, B7, double.NaN); C7P1.Name = @"C7P1"; C7P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C7M1 = IF(C7 == -1, B7, double.NaN); C7M1.Name = @"C7M1"; C7M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C7Z = IF(C7 == 0, B7, double.NaN); C7Z.Name = @"C7Z"; C7Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C7Z, false);
			SETTEXTVISIBLE(C7P2, false); SETTEXTVISIBLE(C7P1, false); SETTEXTVISIBLE(C7M1, false); SETTEXTVISIBLE(C7M2, false);
			var A8 = IF(B8 >= REF(B8, 1), 1, 0); A8.Name = @"A8";
			var C8 = IF(B8 >= REF(B8, 1) & B1 >= Base, 2, IF(B8 >= REF(B8, 1) & B1 < Base, 1, IF(B8 < REF(B8, 1) & B1 >= Base, -1, IF(B8 < REF(B8, 1) & B1 < Base, -2, 0)))); C8.Name = @"C8";
			var C8P2 = IF(C8 == 2, B8, double.NaN); C8P2.Name = @"C8P2"; C8P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C8M2 = IF(C8 == -2, B8, double.NaN); C8M2.Name = @"C8M2"; C8M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C8P1 = IF(C8 == 1, B8, double.NaN); C8P1.Name = @"C8P1"; C8P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C8M1 = IF(C8 == -1, B8, double.NaN); C8M1.Name = @"C8M1"; C8M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C8Z = IF(C8 == 0, B8, double.NaN); C8Z.Name = @"C8Z"; C8Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C8Z, false);
			SETTEXTVISIBLE(C8P2, false); SETTEXTVISIBLE(C8P1, false); SETTEXTVISIBLE(C8M1, false); SETTEXTVISIBLE(C8M2, false);
			var A9 = IF(B9 >= REF(B9, 1), 1, 0); A9.Name = @"A9";
			var C9 = IF(B9 >= REF(B9, 1) & B1 >= Base, 2, IF(B9 >= REF(B9, 1) & B1 < Base, 1, IF(B9 < REF(B9, 1) & B1 >= Base, -1, IF(B9 < REF(B9, 1) & B1 < Base, -2, 0)))); C9.Name = @"C9";
			var C9P2 = IF(C9 == 2, B9, double.NaN); C9P2.Name = @"C9P2"; C9P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C9M2 = IF(C9 == -2, B9, double.NaN); C9M2.Name = @"C9M2"; C9M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C9P1 = IF(C9 == 1, B9, double.NaN); C9P1.Name = @"C9P1"; C9P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C9M1 = IF(C9 == -1, B9, double.NaN); C9M1.Name = @"C9M1"; C9M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C9Z = IF(C9 == 0, B9, double.NaN); C9Z.Name = @"C9Z"; C9Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C9Z, false);
			SETTEXTVISIBLE(C9P2, false); SETTEXTVISIBLE(C9P1, false); SETTEXTVISIBLE(C9M1, false); SETTEXTVISIBLE(C9M2, false);
			var A10 = IF(B10 >= REF(B10, 1), 1, 0); A10.Name = @"A10";
			var C10 = IF(B10 >= REF(B10, 1) & B1 >= Base, 2, IF(B10 >= REF(B10, 1) & B1 < Base, 1, IF(B10 < REF(B10, 1) & B1 >= Base, -1, IF(B10 < REF(B10, 1) & B1 < Base, -2, 0)))); C10.Name = @"C10";
			// Middle ribbon B10 uses width 2, which sets it apart from its width 1 neighbours.
			var C10P2 = IF(C10 == 2, B10, double.NaN); C10P2.Name = @"C10P2"; C10P2.SetAttrs(@"ColorCyan,PartLine,Width2");
			var C10M2 = IF(C10 == -2, B10, double.NaN); C10M2.Name = @"C10M2"; C10M2.SetAttrs(@"ColorMagenta,PartLine,Width2");
			var C10P1 = IF(C10 == 1, B10, double.NaN); C10P1.Name = @"C10P1"; C10P1.SetAttrs(@"ColorBlue,PartLine,Width2");
			var C10M1 = IF(C10 == -1, B10, double.NaN); C10M1.Name = @"C10M1"; C10M1.SetAttrs(@"ColorRed,PartLine,Width2");
			var C10Z = IF(C10 == 0, B10, double.NaN); C10Z.Name = @"C10Z"; C10Z.SetAttrs(@"ColorDarkGray,partline,Width2"); SETTEXTVISIBLE(C10Z, false);
			SETTEXTVISIBLE(C10P2, false); SETTEXTVISIBLE(C10P1, false); SETTEXTVISIBLE(C10M1, false); SETTEXTVISIBLE(C10M2, false);
			var A11 = IF(B11 >= REF(B11, 1), 1, 0); A11.Name = @"A11";
			var C11 = IF(B11 >= REF(B11, 1) & B1 >= Base, 2, IF(B11 >= REF(B11, 1) & B1 < Base, 1, IF(B11 < REF(B11, 1) & B1 >= Base, -1, IF(B11 < REF(B11, 1) & B1 < Base, -2, 0)))); C11.Name = @"C11";
			var C11P2 = IF(C11 == 2, B11, double.NaN); C11P2.Name = @"C11P2"; C11P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C11M2 = IF(C11 == -2, B11, double.NaN); C11M2.Name = @"C11M2"; C11M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C11P1 = IF(C11 == 1, B11, double.NaN); C11P1.Name = @"C11P1"; C11P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C11M1 = IF(C11 == -1, B11, double.NaN); C11M1.Name = @"C11M1"; C11M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C11Z = IF(C11 == 0, B11, double.NaN); C11Z.Name = @"C11Z"; C11Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C11Z, false);
			SETTEXTVISIBLE(C11P2, false); SETTEXTVISIBLE(C11P1, false); SETTEXTVISIBLE(C11M1, false); SETTEXTVISIBLE(C11M2, false);
			var A12 = IF(B12 >= REF(B12, 1), 1, 0); A12.Name = @"A12";
			var C12 = IF(B12 >= REF(B12, 1) & B1 >= Base, 2, IF(B12 >= REF(B12, 1) & B1 < Base, 1, IF(B12 < REF(B12, 1) & B1 >= Base, -1, IF(B12 < REF(B12, 1) & B1 < Base, -2, 0)))); C12.Name = @"C12";
			var C12P2 = IF(C12 == 2, B12, double.NaN); C12P2.Name = @"C12P2"; C12P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C12M2 = IF(C12 == -2, B12, double.NaN); C12M2.Name = @"C12M2"; C12M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C12P1 = IF(C12 == 1, B12, double.NaN); C12P1.Name = @"C12P1"; C12P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C12M1 = IF(C12 == -1, B12, double.NaN); C12M1.Name = @"C12M1"; C12M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C12Z = IF(C12 == 0, B12, double.NaN); C12Z.Name = @"C12Z"; C12Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C12Z, false);
			SETTEXTVISIBLE(C12P2, false); SETTEXTVISIBLE(C12P1, false); SETTEXTVISIBLE(C12M1, false); SETTEXTVISIBLE(C12M2, false);
			var A13 = IF(B13 >= REF(B13, 1), 1, 0); A13.Name = @"A13";
			var C13 = IF(B13 >= REF(B13, 1) & B1 >= Base, 2, IF(B13 >= REF(B13, 1) & B1 < Base, 1, IF(B13 < REF(B13, 1) & B1 >= Base, -1, IF(B13 < REF(B13, 1) & B1 < Base, -2, 0)))); C13.Name = @"C13";
			var C13P2 = IF(C13 == 2, B13, double.NaN); C13P2.Name = @"C13P2"; C13P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C13M2 = IF(C13 == -2, B13, double.NaN); C13M2.Name = @"C13M2"; C13M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C13P1 = IF(C13 == 1, B13, double.NaN); C13P1.Name = @"C13P1"; C13P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C13M1 = IF(C13 == -1, B13, double.NaN); C13M1.Name = @"C13M1"; C13M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C13Z = IF(C13 == 0, B13, double.NaN); C13Z.Name = @"C13Z"; C13Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C13Z, false);
			SETTEXTVISIBLE(C13P2, false); SETTEXTVISIBLE(C13P1, false); SETTEXTVISIBLE(C13M1, false); SETTEXTVISIBLE(C13M2, false);
			var A14 = IF(B14 >= REF(B14, 1), 1, 0); A14.Name = @"A14";
			var C14 = IF(B14 >= REF(B14, 1) & B1 >= Base, 2, IF(B14 >= REF(B14, 1) & B1 < Base, 1, IF(B14 < REF(B14, 1) & B1 >= Base, -1, IF(B14 < REF(B14, 1) & B1 < Base, -2, 0)))); C14.Name = @"C14";
			var C14P2 = IF(C14 == 2, B14, double.NaN); C14P2.Name = @"C14P2"; C14P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C14M2 = IF(C14 == -2, B14, double.NaN); C14M2.Name = @"C14M2"; C14M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C14P1 = IF(C14 == 1, B14, double.NaN); C14P1.Name = @"C14P1"; C14P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C14M1 = IF(C14 == -1, B14, double.NaN); C14M1.Name = @"C14M1"; C14M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C14Z = IF(C14 == 0, B14, double.NaN); C14Z.Name = @"C14Z"; C14Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C14Z, false);
			SETTEXTVISIBLE(C14P2, false); SETTEXTVISIBLE(C14P1, false); SETTEXTVISIBLE(C14M1, false); SETTEXTVISIBLE(C14M2, false);
			var A15 = IF(B15 >= REF(B15, 1), 1, 0); A15.Name = @"A15";
			var C15 = IF(B15 >= REF(B15, 1) & B1 >= Base, 2, IF(B15 >= REF(B15, 1) & B1 < Base, 1, IF(B15 < REF(B15, 1) & B1 >= Base, -1, IF(B15 < REF(B15, 1) & B1 < Base, -2, 0)))); C15.Name = @"C15";
			var C15P2 = IF(C15 == 2, B15, double.NaN); C15P2.Name = @"C15P2"; C15P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C15M2 = IF(C15 == -2, B15, double.NaN); C15M2.Name = @"C15M2"; C15M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C15P1 = IF(C15 == 1, B15, double.NaN); C15P1.Name = @"C15P1"; C15P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C15M1 = IF(C15 == -1, B15, double.NaN); C15M1.Name = @"C15M1"; C15M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C15Z = IF(C15 == 0, B15, double.NaN); C15Z.Name = @"C15Z"; C15Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C15Z, false);
			SETTEXTVISIBLE(C15P2, false); SETTEXTVISIBLE(C15P1, false); SETTEXTVISIBLE(C15M1, false); SETTEXTVISIBLE(C15M2, false);
			var A16 = IF(B16 >= REF(B16, 1), 1, 0); A16.Name = @"A16";
			var C16 = IF(B16 >= REF(B16, 1) & B1 >= Base, 2, IF(B16 >= REF(B16, 1) & B1 < Base, 1, IF(B16 < REF(B16, 1) & B1 >= Base, -1, IF(B16 < REF(B16, 1) & B1 < Base, -2, 0)))); C16.Name = @"C16";
			var C16P2 = IF(C16 == 2, B16, double.NaN); C16P2.Name = @"C16P2"; C16P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C16M2 = IF(C16 == -2, B16, double.NaN); C16M2.Name = @"C16M2"; C16M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C16P1 = IF(C16 == 1, B16, double.NaN); C16P1.Name = @"C16P1"; C16P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C16M1 = IF(C16 == -1, B16, double.NaN); C16M1.Name = @"C16M1"; C16M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C16Z = IF(C16 == 0, B16, double.NaN); C16Z.Name = @"C16Z"; C16Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C16Z, false);
			SETTEXTVISIBLE(C16P2, false); SETTEXTVISIBLE(C16P1, false); SETTEXTVISIBLE(C16M1, false); SETTEXTVISIBLE(C16M2, false);
			var A17 = IF(B17 >= REF(B17, 1), 1, 0); A17.Name = @"A17";
			var C17 = IF(B17 >= REF(B17, 1) & B1 >= Base, 2, IF(B17 >= REF(B17, 1) & B1 < Base, 1, IF(B17 < REF(B17, 1) & B1 >= Base, -1, IF(B17 < REF(B17, 1) & B1 < Base, -2, 0)))); C17.Name = @"C17";
			var C17P2 = IF(C17 == 2, B17, double.NaN); C17P2.Name = @"C17P2"; C17P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C17M2 = IF(C17 == -2, B17, double.NaN); C17M2.Name = @"C17M2"; C17M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C17P1 = IF(C17 == 1, B17, double.NaN); C17P1.Name = @"C17P1"; C17P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C17M1 = IF(C17 == -1, B17, double.NaN); C17M1.Name = @"C17M1"; C17M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C17Z = IF(C17 == 0, B17, double.NaN); C17Z.Name = @"C17Z"; C17Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C17Z, false);
			SETTEXTVISIBLE(C17P2, false); SETTEXTVISIBLE(C17P1, false); SETTEXTVISIBLE(C17M1, false); SETTEXTVISIBLE(C17M2, false);
			var A18 = IF(B18 >= REF(B18, 1), 1, 0); A18.Name = @"A18";
			var C18 = IF(B18 >= REF(B18, 1) & B1 >= Base, 2, IF(B18 >= REF(B18, 1) & B1 < Base, 1, IF(B18 < REF(B18, 1) & B1 >= Base, -1, IF(B18 < REF(B18, 1) & B1 < Base, -2, 0)))); C18.Name = @"C18";
			var C18P2 = IF(C18 == 2, B18, double.NaN); C18P2.Name = @"C18P2"; C18P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C18M2 = IF(C18 == -2, B18, double.NaN); C18M2.Name = @"C18M2"; C18M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C18P1 = IF(C18 == 1, B18, double.NaN); C18P1.Name = @"C18P1"; C18P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C18M1 = IF(C18 == -1, B18, double.NaN); C18M1.Name = @"C18M1"; C18M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C18Z = IF(C18 == 0, B18, double.NaN); C18Z.Name = @"C18Z"; C18Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C18Z, false);
			SETTEXTVISIBLE(C18P2, false); SETTEXTVISIBLE(C18P1, false); SETTEXTVISIBLE(C18M1, false); SETTEXTVISIBLE(C18M2, false);
			var A19 = IF(B19 >= REF(B19, 1), 1, 0); A19.Name = @"A19";
			var C19 = IF(B19 >= REF(B19, 1) & B1 >= Base, 2, IF(B19 >= REF(B19, 1) & B1 < Base, 1, IF(B19 < REF(B19, 1) & B1 >= Base, -1, IF(B19 < REF(B19, 1) & B1 < Base, -2, 0)))); C19.Name = @"C19";
			var C19P2 = IF(C19 == 2, B19, double.NaN); C19P2.Name = @"C19P2"; C19P2.SetAttrs(@"ColorCyan,PartLine,Width1");
			var C19M2 = IF(C19 == -2, B19, double.NaN); C19M2.Name = @"C19M2"; C19M2.SetAttrs(@"ColorMagenta,PartLine,Width1");
			var C19P1 = IF(C19 == 1, B19, double.NaN); C19P1.Name = @"C19P1"; C19P1.SetAttrs(@"ColorBlue,PartLine,Width1");
			var C19M1 = IF(C19 == -1, B19, double.NaN); C19M1.Name = @"C19M1"; C19M1.SetAttrs(@"ColorRed,PartLine,Width1");
			var C19Z = IF(C19 == 0, B19, double.NaN); C19Z.Name = @"C19Z"; C19Z.SetAttrs(@"ColorDarkGray,partline,Width1"); SETTEXTVISIBLE(C19Z, false);
			SETTEXTVISIBLE(C19P2, false); SETTEXTVISIBLE(C19P1, false); SETTEXTVISIBLE(C19M1, false); SETTEXTVISIBLE(C19M2, false);
			// The twentieth vote is taken on Base, which equals B20, so A20 tells whether the
			// slowest ribbon is rising.
			var A20 = IF(Base >= REF(Base, 1), 1, 0); A20.Name = @"A20";
			// C20 takes its slope from Base. In C20 the position test reads B1 against Base, which
			// is the same comparison used for every other code, so the sign here depends only on
			// the slowest ribbon's direction.
			var C20 = IF(Base >= REF(Base, 1) & B1 >= Base, 2, IF(Base >= REF(Base, 1) & B1 < Base, 1, IF(Base < REF(Base, 1) & B1 >= Base, -1, IF(Base < REF(Base, 1) & B1 < Base, -2, 0)))); C20.Name = @"C20";
			// Base is drawn at width 3, like B1, so the fastest and slowest ribbons frame the set.
			// These five segments sit on the same values as the Cen line.
			var C20P2 = IF(C20 == 2, Base, double.NaN); C20P2.Name = @"C20P2"; C20P2.SetAttrs(@"ColorCyan,PartLine,Width3");
			var C20M2 = IF(C20 == -2, Base, double.NaN); C20M2.Name = @"C20M2"; C20M2.SetAttrs(@"ColorMagenta,PartLine,Width3");
			var C20P1 = IF(C20 == 1, Base, double.NaN); C20P1.Name = @"C20P1"; C20P1.SetAttrs(@"ColorBlue,PartLine,Width3");
			var C20M1 = IF(C20 == -1, Base, double.NaN); C20M1.Name = @"C20M1"; C20M1.SetAttrs(@"ColorRed,PartLine,Width3");
			var C20Z = IF(C20 == 0, Base, double.NaN); C20Z.Name = @"C20Z"; C20Z.SetAttrs(@"ColorDarkGray,partline,Width3"); SETTEXTVISIBLE(C20Z, false);
			SETTEXTVISIBLE(C20P2, false); SETTEXTVISIBLE(C20P1, false); SETTEXTVISIBLE(C20M1, false); SETTEXTVISIBLE(C20M2, false);
			// Total counts rising ribbons on each bar. With defaults, 14 means fourteen of the
			// twenty ribbons are at or above their previous value. BSL reads its bar-to-bar
			// change.
			var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name = @"Total"; Total.SetAttrs(@"Width3,ColorBlack");
			// Five-bar simple average of the breadth count.
			var TotalA = MA(Total, (5)); TotalA.Name = @"TotalA"; TotalA.SetAttrs(@"Width3,ColorRed");
			// BSL is the direction of Total against the prior bar: 1 up, -1 down, 0 unchanged. A
			// bar with BSL 0 matches none of the DALDARA 1 series, so it gets no colour in that mode.
			var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0)); BSL.Name = @"BSL";
			// DD is the 3-bar average of the typical price (H + L + C) / 3 taken one bar back, so
			// the current bar's high, low and close do not feed it.
			var DD = REF(MA((H + L + C) / 3, (3)), 1); DD.Name = @"DD"; DD.SetAttrs(@"Width2,ColorDarkGreen");
			// DD1 is DD one bar further back. The pivot pair is therefore the same average seen
			// one and two bars ago, and it crosses whenever that average turns.
			var DD1 = REF(DD, 1); DD1.Name = @"DD1"; DD1.SetAttrs(@"Width2,ColorDarkGreen");
			// WD is a 15-bar typical-price average, also taken one bar back. It is plotted only
			// and feeds no fill or bar colour.
			var WD = REF(MA((H + L + C) / 3, (15)), 1); WD.Name = @"WD"; WD.SetAttrs(@"Width3,ColorDarkRed");
			// PLmx and PLmn are the upper and lower of the two pivot lines, and they drive the DALDARA
			// 22 bar colours.
			var PLmx = MAX(DD, DD1); PLmx.Name = @"PLmx";
			// Lower of DD and DD1. If the two are equal, PLmn equals PLmx and the gold zone in
			// DALDARA 22 is empty for that bar.
			var PLmn = MIN(DD, DD1); PLmn.Name = @"PLmn";
			// Pivot and WD lines are drawn without their value text.
			SETTEXTVISIBLE(DD, false); SETTEXTVISIBLE(DD1, false); SETTEXTVISIBLE(WD, false);
			// Green fill while DD is above DD1, meaning the short average rose over the last bar.
			var PLG = FILLRGN(DD > DD1, DD, DD1); PLG.SetAttrs(@"Brush#5000FF00");
			// Darker fill while DD is below DD1. On bars where they are equal neither fill shows.
			var PLR = FILLRGN(DD < DD1, DD, DD1); PLR.SetAttrs(@"Brush#80008000");
			// True when the close is at or above the previous close, so an unchanged close counts
			// as up. Each coloured mode uses this to draw up bars hollow (white brush) and down
			// bars solid.
			var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = @"Closeup";
			// Exact mirror of Closeup. Each bar therefore falls into exactly one of the two for
			// every mode below.
			var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = @"CloseDn";
			// DALDARA 1 colours bars by the direction of Total: red when it fell, blue when it rose.
			var AA1 = IF((DALDARA == 1) & BSL == -1 & Closeup, STOCK, double.NaN); AA1.Name = @"AA1"; AA1.SetAttrs(@"width3,MONOSTOCK,BRUSHWhite,COLORRed");
			// Down breadth with a down close draws a solid red bar. AA1 is the hollow red version
			// for up closes.
			var AA2 = IF((DALDARA == 1) & BSL == -1 & CloseDn, STOCK, double.NaN); AA2.Name = @"AA2"; AA2.SetAttrs(@"width3,MONOSTOCK,BRUSHRed,COLORRed");
			// Up breadth draws blue bars: hollow here for a close at or above the prior close,
			// solid in AA4 for a lower close.
			var AA3 = IF((DALDARA == 1) & BSL == 1 & Closeup, STOCK, double.NaN); AA3.Name = @"AA3"; AA3.SetAttrs(@"width3,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Last of the four DALDARA 1 series. Together they cover BSL of 1 or -1 under both
			// close directions.
			var AA4 = IF((DALDARA == 1) & BSL == 1 & CloseDn, STOCK, double.NaN); AA4.Name = @"AA4"; AA4.SetAttrs(@"width3,MONOSTOCK,BRUSHBlue,COLORBlue");
			// For DALDARA 2 to 21 the chain picks ribbon C(DALDARA-1), so DALDARA 2 reads C1 and DALDARA 21 reads
			// C20. At most one branch can match because each tests a different DALDARA value. This
			// series takes bars where that ribbon has code -2 and the close did not fall.
			var AA5 = IF((DALDARA == 2) & C1 == -2 & Closeup, STOCK, IF((DALDARA == 3) & C2 == -2 & Closeup, STOCK, IF((DALDARA == 4) & C3 == -2 & Closeup, STOCK, IF((DALDARA == 5) & C4 == -2 & Closeup, STOCK, IF((DALDARA == 6) & C5 == -2 & Closeup, STOCK, IF((DALDARA == 7) & C6 == -2 & Closeup, STOCK, IF((DALDARA == 8) & C7 == -2 & Closeup, STOCK, IF((DALDARA == 9) & C8 == -2 & Closeup, STOCK, IF((DALDARA == 10) & C9 == -2 & Closeup, STOCK, IF((DALDARA == 11) & C10 == -2 & Closeup, STOCK, IF((DALDARA == 12) & C11 == -2 & Closeup, STOCK, IF((DALDARA == 13) & C12 == -2 & Closeup, STOCK, IF((DALDARA == 14) & C13 == -2 & Closeup, STOCK, IF((DALDARA == 15) & C14 == -2 & Closeup, STOCK, IF((DALDARA == 16) & C15 == -2 & Closeup, STOCK, IF((DALDARA == 17) & C16 == -2 & Closeup, STOCK, IF((DALDARA == 18) & C17 == -2 & Closeup, STOCK, IF((DALDARA == 19) & C18 == -2 & Closeup, STOCK, IF((DALDARA == 20) & C19 == -2 & Closeup, STOCK, IF((DALDARA == 21) & C20 == -2 & Closeup, STOCK, double.NaN)))))))))))))))))))); AA5.Name = @"AA5"; AA5.SetAttrs(@"width3,MONOSTOCK,BRUSHWhite,COLORMagenta");
			// Solid magenta for the selected ribbon at code -2 on a lower close. Every chain from
			// AA5 to AA12 maps one code to one colour: -2 magenta, 2 cyan, -1 red, 1 blue. Code 0
			// appears in none of them, so such bars stay uncoloured.
			var AA6 = IF((DALDARA == 2) & C1 == -2 & CloseDn, STOCK, IF((DALDARA == 3) & C2 == -2 & CloseDn, STOCK, IF((DALDARA == 4) & C3 == -2 & CloseDn, STOCK, IF((DALDARA == 5) & C4 == -2 & CloseDn, STOCK, IF((DALDARA == 6) & C5 == -2 & CloseDn, STOCK, IF((DALDARA == 7) & C6 == -2 & CloseDn, STOCK, IF((DALDARA == 8) & C7 == -2 & CloseDn, STOCK, IF((DALDARA == 9) & C8 == -2 & CloseDn, STOCK, IF((DALDARA == 10) & C9 == -2 & CloseDn, STOCK, IF((DALDARA == 11) & C10 == -2 & CloseDn, STOCK, IF((DALDARA == 12) & C11 == -2 & CloseDn, STOCK, IF((DALDARA == 13) & C12 == -2 & CloseDn, STOCK, IF((DALDARA == 14) & C13 == -2 & CloseDn, STOCK, IF((DALDARA == 15) & C14 == -2 & CloseDn, STOCK, IF((DALDARA == 16) & C15 == -2 & CloseDn, STOCK, IF((DALDARA == 17) & C16 == -2 & CloseDn, STOCK, IF((DALDARA == 18) & C17 == -2 & CloseDn, STOCK, IF((DALDARA == 19) & C18 == -2 & CloseDn, STOCK, IF((DALDARA == 20) & C19 == -2 & CloseDn, STOCK, IF((DALDARA == 21) & C20 == -2 & CloseDn, STOCK, double.NaN)))))))))))))))))))); AA6.Name = @"AA6"; AA6.SetAttrs(@"width3,MONOSTOCK,BRUSHMagenta,COLORMagenta");
			// Code 2 (ribbon rising, B1 at or above Base) draws cyan, hollow for a close at or
			// above the prior close. Example: DALDARA 5 reads C4, so a bar with C4 equal to 2 and
			// a higher close shows in AA7.
			var AA7 = IF((DALDARA == 2) & C1 == 2 & Closeup, STOCK, IF((DALDARA == 3) & C2 == 2 & Closeup, STOCK, IF((DALDARA == 4) & C3 == 2 & Closeup, STOCK, IF((DALDARA == 5) & C4 == 2 & Closeup, STOCK, IF((DALDARA == 6) & C5 == 2 & Closeup, STOCK, IF((DALDARA == 7) & C6 == 2 & Closeup, STOCK, IF((DALDARA == 8) & C7 == 2 & Closeup, STOCK, IF((DALDARA == 9) & C8 == 2 & Closeup, STOCK, IF((DALDARA == 10) & C9 == 2 & Closeup, STOCK, IF((DALDARA == 11) & C10 == 2 & Closeup, STOCK, IF((DALDARA == 12) & C11 == 2 & Closeup, STOCK, IF((DALDARA == 13) & C12 == 2 & Closeup, STOCK, IF((DALDARA == 14) & C13 == 2 & Closeup, STOCK, IF((DALDARA == 15) & C14 == 2 & Closeup, STOCK, IF((DALDARA == 16) & C15 == 2 & Closeup, STOCK, IF((DALDARA == 17) & C16 == 2 & Closeup, STOCK, IF((DALDARA == 18) & C17 == 2 & Closeup, STOCK, IF((DALDARA == 19) & C18 == 2 & Closeup, STOCK, IF((DALDARA == 20) & C19 == 2 & Closeup, STOCK, IF((DALDARA == 21) & C20 == 2 & Closeup, STOCK, double.NaN)))))))))))))))))))); AA7.Name = @"AA7"; AA7.SetAttrs(@"width3,MONOSTOCK,BRUSHWhite,COLORCyan");
			// Solid cyan counterpart of AA7 for code 2 bars that closed lower.
			var AA8 = IF((DALDARA == 2) & C1 == 2 & CloseDn, STOCK, IF((DALDARA == 3) & C2 == 2 & CloseDn, STOCK, IF((DALDARA == 4) & C3 == 2 & CloseDn, STOCK, IF((DALDARA == 5) & C4 == 2 & CloseDn, STOCK, IF((DALDARA == 6) & C5 == 2 & CloseDn, STOCK, IF((DALDARA == 7) & C6 == 2 & CloseDn, STOCK, IF((DALDARA == 8) & C7 == 2 & CloseDn, STOCK, IF((DALDARA == 9) & C8 == 2 & CloseDn, STOCK, IF((DALDARA == 10) & C9 == 2 & CloseDn, STOCK, IF((DALDARA == 11) & C10 == 2 & CloseDn, STOCK, IF((DALDARA == 12) & C11 == 2 & CloseDn, STOCK, IF((DALDARA == 13) & C12 == 2 & CloseDn, STOCK, IF((DALDARA == 14) & C13 == 2 & CloseDn, STOCK, IF((DALDARA == 15) & C14 == 2 & CloseDn, STOCK, IF((DALDARA == 16) & C15 == 2 & CloseDn, STOCK, IF((DALDARA == 17) & C16 == 2 & CloseDn, STOCK, IF((DALDARA == 18) & C17 == 2 & CloseDn, STOCK, IF((DALDARA == 19) & C18 == 2 & CloseDn, STOCK, IF((DALDARA == 20) & C19 == 2 & CloseDn, STOCK, IF((DALDARA == 21) & C20 == 2 & CloseDn, STOCK, double.NaN)))))))))))))))))))); AA8.Name = @"AA8"; AA8.SetAttrs(@"width3,MONOSTOCK,BRUSHCyan,COLORCyan");
			// Code -1 (ribbon falling, B1 still at or above Base) draws red, hollow on an up
			// close. The red here is the same colour DALDARA 1 uses for falling breadth.
			var AA9 = IF((DALDARA == 2) & C1 == -1 & Closeup, STOCK, IF((DALDARA == 3) & C2 == -1 & Closeup, STOCK, IF((DALDARA == 4) & C3 == -1 & Closeup, STOCK, IF((DALDARA == 5) & C4 == -1 & Closeup, STOCK, IF((DALDARA == 6) & C5 == -1 & Closeup, STOCK, IF((DALDARA == 7) & C6 == -1 & Closeup, STOCK, IF((DALDARA == 8) & C7 == -1 & Closeup, STOCK, IF((DALDARA == 9) & C8 == -1 & Closeup, STOCK, IF((DALDARA == 10) & C9 == -1 & Closeup, STOCK, IF((DALDARA == 11) & C10 == -1 & Closeup, STOCK, IF((DALDARA == 12) & C11 == -1 & Closeup, STOCK, IF((DALDARA == 13) & C12 == -1 & Closeup, STOCK, IF((DALDARA == 14) & C13 == -1 & Closeup, STOCK, IF((DALDARA == 15) & C14 == -1 & Closeup, STOCK, IF((DALDARA == 16) & C15 == -1 & Closeup, STOCK, IF((DALDARA == 17) & C16 == -1 & Closeup, STOCK, IF((DALDARA == 18) & C17 == -1 & Closeup, STOCK, IF((DALDARA == 19) & C18 == -1 & Closeup, STOCK, IF((DALDARA == 20) & C19 == -1 & Closeup, STOCK, IF((DALDARA == 21) & C20 == -1 & Closeup, STOCK, double.NaN)))))))))))))))))))); AA9.Name = @"AA9"; AA9.SetAttrs(@"width3,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA10 = IF((DALDARA == 2) & C1 == -1 & CloseDn, STOCK, IF((DALDARA == 3) & C2 == -1 & CloseDn, STOCK, IF((DALDARA == 4) & C3 == -1 & CloseDn, STOCK, IF((DALDARA == 5) & C4 == -1 & CloseDn, STOCK, IF((DALDARA == 6) & C5 == -1 & CloseDn, STOCK, IF((DALDARA == 7) & C6 == -1 & CloseDn, STOCK, IF((DALDARA == 8) & C7 == -1 & CloseDn, STOCK, IF((DALDARA == 9) & C8 == -1 & CloseDn, STOCK, IF((DALDARA == 10) & C9 == -1 & CloseDn, STOCK, IF((DALDARA == 11) & C10 == -1 & CloseDn, STOCK, IF((DALDARA == 12) & C11 == -1 & CloseDn, STOCK, IF((DALDARA == 13) & C12 == -1 & CloseDn, STOCK, IF((DALDARA == 14) & C13 == -1 & CloseDn, STOCK, IF((DALDARA == 15) & C14 == -1 & CloseDn, STOCK, IF((DALDARA == 16) & C15 == -1 & CloseDn, STOCK, IF((DALDARA == 17) & C16 == -1 & CloseDn, STOCK, IF((DALDARA == 18) & C17 == -1 & CloseDn, STOCK, IF((DALDARA == 19) & C18 == -1 & CloseDn, STOCK, IF((DALDARA == 20) & C19 == -1 & CloseDn, STOCK, IF((DALDARA == 21) & C20 == -1 & CloseDn, STOCK, double.NaN)))))))))))))))))))); AA10.Name = @"AA10"; AA10.SetAttrs(@"width3,MONOSTOCK,BRUSHRed,COLORRed");
			// Code 1 (ribbon rising, B1 below Base) draws blue, hollow on an up close. AA12 draws
			// the solid version for down closes.
			var AA11 = IF((DALDARA == 2) & C1 == 1 & Closeup, STOCK, IF((DALDARA == 3) & C2 == 1 & Closeup, STOCK, IF((DALDARA == 4) & C3 == 1 & Closeup, STOCK, IF((DALDARA == 5) & C4 == 1 & Closeup, STOCK, IF((DALDARA == 6) & C5 == 1 & Closeup, STOCK, IF((DALDARA == 7) & C6 == 1 & Closeup, STOCK, IF((DALDARA == 8) & C7 == 1 & Closeup, STOCK, IF((DALDARA == 9) & C8 == 1 & Closeup, STOCK, IF((DALDARA == 10) & C9 == 1 & Closeup, STOCK, IF((DALDARA == 11) & C10 == 1 & Closeup, STOCK, IF((DALDARA == 12) & C11 == 1 & Closeup, STOCK, IF((DALDARA == 13) & C12 == 1 & Closeup, STOCK, IF((DALDARA == 14) & C13 == 1 & Closeup, STOCK, IF((DALDARA == 15) & C14 == 1 & Closeup, STOCK, IF((DALDARA == 16) & C15 == 1 & Closeup, STOCK, IF((DALDARA == 17) & C16 == 1 & Closeup, STOCK, IF((DALDARA == 18) & C17 == 1 & Closeup, STOCK, IF((DALDARA == 19) & C18 == 1 & Closeup, STOCK, IF((DALDARA == 20) & C19 == 1 & Closeup, STOCK, IF((DALDARA == 21) & C20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))); AA11.Name = @"AA11"; AA11.SetAttrs(@"width3,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA12 = IF((DALDARA == 2) & C1 == 1 & CloseDn, STOCK, IF((DALDARA == 3) & C2 == 1 & CloseDn, STOCK, IF((DALDARA == 4) & C3 == 1 & CloseDn, STOCK, IF((DALDARA == 5) & C4 == 1 & CloseDn, STOCK, IF((DALDARA == 6) & C5 == 1 & CloseDn, STOCK, IF((DALDARA == 7) & C6 == 1 & CloseDn, STOCK, IF((DALDARA == 8) & C7 == 1 & CloseDn, STOCK, IF((DALDARA == 9) & C8 == 1 & CloseDn, STOCK, IF((DALDARA == 10) & C9 == 1 & CloseDn, STOCK, IF((DALDARA == 11) & C10 == 1 & CloseDn, STOCK, IF((DALDARA == 12) & C11 == 1 & CloseDn, STOCK, IF((DALDARA == 13) & C12 == 1 & CloseDn, STOCK, IF((DALDARA == 14) & C13 == 1 & CloseDn, STOCK, IF((DALDARA == 15) & C14 == 1 & CloseDn, STOCK, IF((DALDARA == 16) & C15 == 1 & CloseDn, STOCK, IF((DALDARA == 17) & C16 == 1 & CloseDn, STOCK, IF((DALDARA == 18) & C17 == 1 & CloseDn, STOCK, IF((DALDARA == 19) & C18 == 1 & CloseDn, STOCK, IF((DALDARA == 20) & C19 == 1 & CloseDn, STOCK, IF((DALDARA == 21) & C20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))); AA12.Name = @"AA12"; AA12.SetAttrs(@"width3,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours bars by the close against the pivot pair: red below PLmn, blue at or
			// above PLmx, gold between (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
			var AA13 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, double.NaN); AA13.Name = @"AA13"; AA13.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Solid red for DALDARA 22 bars that close below both pivot lines and below the
			// previous close.
			var AA14 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, double.NaN); AA14.Name = @"AA14"; AA14.SetAttrs(@"width2,MONOSTOCK,BRUSHRed,COLORRed");
			// Blue once the close reaches PLmx. Because the test is >=, a close equal to the upper
			// pivot is blue rather than gold. Example: PLmn 99 and PLmx 101 make a close of 101
			// blue and a close of 100 gold.
			var AA15 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, double.NaN); AA15.Name = @"AA15"; AA15.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA16 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, double.NaN); AA16.Name = @"AA16"; AA16.SetAttrs(@"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold for a close inside [PLmn, PLmx). The three close tests for DALDARA 22 do not
			// overlap, and with Closeup and CloseDn each bar gets at most one of the six series.
			var AA17 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN); AA17.Name = @"AA17"; AA17.SetAttrs(@"width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA18 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN); AA18.Name = @"AA18"; AA18.SetAttrs(@"width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Value text is hidden for all eighteen bar-colour series so they only recolour the
			// bars.
			SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false); SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false); SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false); SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false); SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false); SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);

			// Only the series in this array are drawn. Their order is ribbon fills, highlight
			// fills, bands, band fills, ribbon segments, pivot lines and fills, then bar colours,
			// so later entries come after the fills. Intermediates such as B1 to B20, the C codes,
			// BSL, PLmx and Closeup are not listed. They reach the chart only through the series
			// built from them.
			return new FormulaPackage(new FormulaData[] {DB1, DR1, DB2, DR2, DB3, DR3, DB4, DR4, DB5, DR5, DB6, DR6, DB7, DR7, DB8, DR8, DB9, DR9, DB10, DR10, DB11, DR11, DB12, DR12, DB13, DR13, DB14, DR14, DB15, DR15, DB16, DR16, DB17, DR17, DB18, DR18, DB19, DR19, WDB1, WDR1, WDB2, WDR2, WDB3, WDR3, WDB4, WDR4, WDB5, WDR5, WDB6, WDR6, WDB7, WDR7, WDB8, WDR8, WDB9, WDR9, WDB10, WDR10, WDB11, WDR11, WDB12, WDR12, WDB13, WDR13, WDB14, WDR14, WDB15, WDR15, WDB16, WDR16, WDB17, WDR17, WDB18, WDR18, WDB19, WDR19, UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, BL19U, BA19U, BR19U, LA19U, BL19D, BA19D, BR19D, LA19D, C1P2, C1M2, C1P1, C1M1, C1Z, C2P2, C2M2, C2P1, C2M1, C2Z, C3P2, C3M2, C3P1, C3M1, C3Z, C4P2, C4M2, C4P1, C4M1, C4Z, C5P2, C5M2, C5P1, C5M1, C5Z, C6P2, C6M2, C6P1, C6M1, C6Z, C7P2, C7M2, C7P1, C7M1, C7Z, C8P2, C8M2, C8P1, C8M1, C8Z, C9P2, C9M2, C9P1, C9M1, C9Z, C10P2, C10M2, C10P1, C10M1, C10Z, C11P2, C11M2, C11P1, C11M1, C11Z, C12P2, C12M2, C12P1, C12M1, C12Z, C13P2, C13M2, C13P1, C13M1, C13Z, C14P2, C14M2, C14P1, C14M1, C14Z, C15P2, C15M2, C15P1, C15M1, C15Z, C16P2, C16M2, C16P1, C16M1, C16Z, C17P2, C17M2, C17P1, C17M1, C17Z, C18P2, C18M2, C18P1, C18M1, C18Z, C19P2, C19M2, C19P1, C19M1, C19Z, C20P2, C20M2, C20P1, C20M1, C20Z, DD, DD1, WD, PLG, PLR, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}
			, @"");}
		
		/// <summary>
		/// Display name the platform shows for this indicator.
		/// </summary>
		public override string LongName {get { return @"Bands"; }}
		public override string Description {get { return @""; }}
	}
}
