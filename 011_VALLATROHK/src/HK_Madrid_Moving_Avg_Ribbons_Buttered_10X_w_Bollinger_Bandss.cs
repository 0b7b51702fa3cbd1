/*
 * Draws a ribbon of ten Butterworth-smoothed lines of the bar midpoint, (open plus close) over
 * two, each with a longer period than the last, and wraps the slowest one in standard-deviation
 * bands. The constructor registers six numeric parameters, and Run reads the matching fields to
 * build every series in one pass. Each ribbon line is split into five partial series by a code
 * that joins its own bar-to-bar direction with whether the fastest line sits at or above the
 * slowest, so the line changes color as that code changes. Neighbouring lines are filled in one of
 * two brushes. The bands around the slowest line are layered with fills between fixed fractions of
 * their width.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula in the HK category; apart from the parameter fields the class holds no
	/// state, and Run reads all of them.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Madrid_Moving_Avg_Ribbons_Buttered_10X_w_Bollinger_Bandss : FormulaBase
	{

		/// <summary>
		/// Period of the fastest filter line; line k uses BL + (k-1)*INC, and the bands reuse the
		/// tenth period for their deviation.
		/// </summary>
		public double BL;
		/// <summary>
		/// Step between successive filter periods; with BL and INC both 3 the ten periods run 3, 6,
		/// 9, ..., 30.
		/// </summary>
		public double INC;
		/// <summary>
		/// Bars by which every filter line is shifted back through REF; at 0 the lines are not
		/// shifted.
		/// </summary>
		public double LB;
		/// <summary>
		/// Multiplier of the population standard deviation for the innermost band pair, HH1 and
		/// LL1.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier for the middle band pair, HH16 and LL16, whose fills sit inside the outer
		/// ones.
		/// </summary>
		public double P16;
		/// <summary>
		/// Multiplier for the outer band pair, HH2 and LL2; Height and the A levels are measured
		/// from this pair.
		/// </summary>
		public double P2;


		/// <summary>
		/// Registers the six parameters, all as floating-point values, so periods such as BL and
		/// INC may be fractional.
		/// </summary>
		public HK_Madrid_Moving_Avg_Ribbons_Buttered_10X_w_Bollinger_Bandss()
		{
			AddParam( "BL", "3", "2", "100", "", FormulaParamType.FPT_FLOAT );
			AddParam( "Inc", "3", "2", "100", "", FormulaParamType.FPT_FLOAT );
			AddParam( "LB", "0", "0", "100", "", FormulaParamType.FPT_FLOAT );
			AddParam( "P1", "1", "0", "100", "", FormulaParamType.FPT_FLOAT );
			AddParam( "P16", "1.6", "0", "100", "", FormulaParamType.FPT_FLOAT );
			AddParam( "P2", "2", "0", "100", "", FormulaParamType.FPT_FLOAT );
		}

		/// <summary>
		/// Builds every series for the given provider and returns them as one package; nothing is
		/// kept between calls, so each run rebuilds the ribbon, the fills and the bands from the
		/// current fields.
		/// </summary>
		public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{

			// Set before any price series is read, so that OPEN and CLOSE below come from this
			// provider.
			DataProvider = DP;

			// Each ribbon line filters the same midpoint with period BL + k*INC for k from 0 to 9
			// and is then lagged by LB bars. With BL=3 and INC=3 the periods are 3 to 30, so B1
			// reacts fastest and B10 slowest.
			FormulaData B1 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, BL ), LB );
			B1.Name = "B1";
			FormulaData B2 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 1.0 * INC ) ), LB );
			B2.Name = "B2";
			FormulaData B3 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 2.0 * INC ) ), LB );
			B3.Name = "B3";
			FormulaData B4 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 3.0 * INC ) ), LB );
			B4.Name = "B4";
			FormulaData B5 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 4.0 * INC ) ), LB );
			B5.Name = "B5";
			FormulaData B6 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 5.0 * INC ) ), LB );
			B6.Name = "B6";
			FormulaData B7 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 6.0 * INC ) ), LB );
			B7.Name = "B7";
			FormulaData B8 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 7.0 * INC ) ), LB );
			B8.Name = "B8";
			FormulaData B9 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 8.0 * INC ) ), LB );
			B9.Name = "B9";
			FormulaData B10 = REF( BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2.0, ( BL + 9.0 * INC ) ), LB );
			B10.Name = "B10";
			// Trend code for B1: 2 when B1 is at or above its previous bar and B1 >= B10, 1 when
			// rising but B1 < B10, -1 when falling with B1 >= B10, -2 when falling with B1 < B10.
			// The four tests cover both outcomes of each comparison, so 0 is reached only when
			// neither >= nor < holds for some pair. Example: B1 at 101 after 100, with B10 at 103,
			// fails the first test on B1 >= B10 and gets 1.
			FormulaData C1 = IF( ( B1 >= REF( B1, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B1 >= REF( B1, 1.0 ) & B1 < B10 ), 1.0, IF( ( B1 < REF( B1, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B1 < REF( B1, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C1.Name = "C1";
			// Each piece carries B1 on bars whose code matches and NaN elsewhere; since the five
			// tests take the five possible codes, at most one piece holds B1 on a bar, and
			// together they redraw the line in the color of its code.
			FormulaData C1P2 = IF( C1 == 2.0, B1, double.NaN );
			C1P2.Name = "C1P2";
			C1P2.SetAttrs( "ColorGreen,PartLine,Width3" );
			FormulaData C1M2 = IF( C1 == -2.0, B1, double.NaN );
			C1M2.Name = "C1M2";
			C1M2.SetAttrs( "ColorRed,PartLine,Width3" );
			FormulaData C1P1 = IF( C1 == 1.0, B1, double.NaN );
			C1P1.Name = "C1P1";
			C1P1.SetAttrs( "ColorDarkGreen,PartLine,Width3" );
			FormulaData C1M1 = IF( C1 == -1.0, B1, double.NaN );
			C1M1.Name = "C1M1";
			C1M1.SetAttrs( "ColorDarkRed,PartLine,Width3" );
			FormulaData C1Z = IF( C1 == 0.0, B1, double.NaN );
			C1Z.Name = "C1Z";
			C1Z.SetAttrs( "ColorDarkGray,partline,Width3" );
			// Turns off text display for each of the five pieces; the same is done for every
			// ribbon line and band line below.
			SETTEXTVISIBLE( C1Z, false );
			SETTEXTVISIBLE( C1P2, false );
			SETTEXTVISIBLE( C1P1, false );
			SETTEXTVISIBLE( C1M1, false );
			SETTEXTVISIBLE( C1M2, false );
			// Same code as C1 but on B2's own direction; the second half of each test still
			// compares B1 with B10, so all ten lines share that fast-versus-slow condition and
			// differ only in their own slope.
			FormulaData C2 = IF( ( B2 >= REF( B2, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B2 >= REF( B2, 1.0 ) & B1 < B10 ), 1.0, IF( ( B2 < REF( B2, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B2 < REF( B2, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C2.Name = "C2";
			FormulaData C2P2 = IF( C2 == 2.0, B2, double.NaN );
			C2P2.Name = "C2P2";
			// Inner lines B2 to B9 are drawn at Width1, while the pieces of B1 and B10 use Width3,
			// so the fastest and slowest lines stand out.
			C2P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C2M2 = IF( C2 == -2.0, B2, double.NaN );
			C2M2.Name = "C2M2";
			C2M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C2P1 = IF( C2 == 1.0, B2, double.NaN );
			C2P1.Name = "C2P1";
			C2P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C2M1 = IF( C2 == -1.0, B2, double.NaN );
			C2M1.Name = "C2M1";
			C2M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C2Z = IF( C2 == 0.0, B2, double.NaN );
			C2Z.Name = "C2Z";
			C2Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C2Z, false );
			SETTEXTVISIBLE( C2P2, false );
			SETTEXTVISIBLE( C2P1, false );
			SETTEXTVISIBLE( C2M1, false );
			SETTEXTVISIBLE( C2M2, false );
			// B3 to B9 repeat the B2 block with only the line index changed; an edit to one block
			// applies to the others only if repeated there.
			FormulaData C3 = IF( ( B3 >= REF( B3, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B3 >= REF( B3, 1.0 ) & B1 < B10 ), 1.0, IF( ( B3 < REF( B3, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B3 < REF( B3, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C3.Name = "C3";
			FormulaData C3P2 = IF( C3 == 2.0, B3, double.NaN );
			C3P2.Name = "C3P2";
			C3P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C3M2 = IF( C3 == -2.0, B3, double.NaN );
			C3M2.Name = "C3M2";
			C3M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C3P1 = IF( C3 == 1.0, B3, double.NaN );
			C3P1.Name = "C3P1";
			C3P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C3M1 = IF( C3 == -1.0, B3, double.NaN );
			C3M1.Name = "C3M1";
			C3M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C3Z = IF( C3 == 0.0, B3, double.NaN );
			C3Z.Name = "C3Z";
			C3Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C3Z, false );
			SETTEXTVISIBLE( C3P2, false );
			SETTEXTVISIBLE( C3P1, false );
			SETTEXTVISIBLE( C3M1, false );
			SETTEXTVISIBLE( C3M2, false );
			FormulaData C4 = IF( ( B4 >= REF( B4, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B4 >= REF( B4, 1.0 ) & B1 < B10 ), 1.0, IF( ( B4 < REF( B4, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B4 < REF( B4, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C4.Name = "C4";
			FormulaData C4P2 = IF( C4 == 2.0, B4, double.NaN );
			C4P2.Name = "C4P2";
			C4P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C4M2 = IF( C4 == -2.0, B4, double.NaN );
			C4M2.Name = "C4M2";
			C4M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C4P1 = IF( C4 == 1.0, B4, double.NaN );
			C4P1.Name = "C4P1";
			C4P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C4M1 = IF( C4 == -1.0, B4, double.NaN );
			C4M1.Name = "C4M1";
			C4M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C4Z = IF( C4 == 0.0, B4, double.NaN );
			C4Z.Name = "C4Z";
			C4Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C4Z, false );
			SETTEXTVISIBLE( C4P2, false );
			SETTEXTVISIBLE( C4P1, false );
			SETTEXTVISIBLE( C4M1, false );
			SETTEXTVISIBLE( C4M2, false );
			FormulaData C5 = IF( ( B5 >= REF( B5, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B5 >= REF( B5, 1.0 ) & B1 < B10 ), 1.0, IF( ( B5 < REF( B5, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B5 < REF( B5, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C5.Name = "C5";
			FormulaData C5P2 = IF( C5 == 2.0, B5, double.NaN );
			C5P2.Name = "C5P2";
			C5P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C5M2 = IF( C5 == -2.0, B5, double.NaN );
			C5M2.Name = "C5M2";
			C5M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C5P1 = IF( C5 == 1.0, B5, double.NaN );
			C5P1.Name = "C5P1";
			C5P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C5M1 = IF( C5 == -1.0, B5, double.NaN );
			C5M1.Name = "C5M1";
			C5M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C5Z = IF( C5 == 0.0, B5, double.NaN );
			C5Z.Name = "C5Z";
			C5Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C5Z, false );
			SETTEXTVISIBLE( C5P2, false );
			SETTEXTVISIBLE( C5P1, false );
			SETTEXTVISIBLE( C5M1, false );
			SETTEXTVISIBLE( C5M2, false );
			FormulaData C6 = IF( ( B6 >= REF( B6, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B6 >= REF( B6, 1.0 ) & B1 < B10 ), 1.0, IF( ( B6 < REF( B6, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B6 < REF( B6, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C6.Name = "C6";
			FormulaData C6P2 = IF( C6 == 2.0, B6, double.NaN );
			C6P2.Name = "C6P2";
			C6P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C6M2 = IF( C6 == -2.0, B6, double.NaN );
			C6M2.Name = "C6M2";
			C6M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C6P1 = IF( C6 == 1.0, B6, double.NaN );
			C6P1.Name = "C6P1";
			C6P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C6M1 = IF( C6 == -1.0, B6, double.NaN );
			C6M1.Name = "C6M1";
			C6M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C6Z = IF( C6 == 0.0, B6, double.NaN );
			C6Z.Name = "C6Z";
			C6Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C6Z, false );
			SETTEXTVISIBLE( C6P2, false );
			SETTEXTVISIBLE( C6P1, false );
			SETTEXTVISIBLE( C6M1, false );
			SETTEXTVISIBLE( C6M2, false );
			FormulaData C7 = IF( ( B7 >= REF( B7, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B7 >= REF( B7, 1.0 ) & B1 < B10 ), 1.0, IF( ( B7 < REF( B7, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B7 < REF( B7, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C7.Name = "C7";
			FormulaData C7P2 = IF( C7 == 2.0, B7, double.NaN );
			C7P2.Name = "C7P2";
			C7P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C7M2 = IF( C7 == -2.0, B7, double.NaN );
			C7M2.Name = "C7M2";
			C7M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C7P1 = IF( C7 == 1.0, B7, double.NaN );
			C7P1.Name = "C7P1";
			C7P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C7M1 = IF( C7 == -1.0, B7, double.NaN );
			C7M1.Name = "C7M1";
			C7M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C7Z = IF( C7 == 0.0, B7, double.NaN );
			C7Z.Name = "C7Z";
			C7Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C7Z, false );
			SETTEXTVISIBLE( C7P2, false );
			SETTEXTVISIBLE( C7P1, false );
			SETTEXTVISIBLE( C7M1, false );
			SETTEXTVISIBLE( C7M2, false );
			FormulaData C8 = IF( ( B8 >= REF( B8, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B8 >= REF( B8, 1.0 ) & B1 < B10 ), 1.0, IF( ( B8 < REF( B8, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B8 < REF( B8, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C8.Name = "C8";
			FormulaData C8P2 = IF( C8 == 2.0, B8, double.NaN );
			C8P2.Name = "C8P2";
			C8P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C8M2 = IF( C8 == -2.0, B8, double.NaN );
			C8M2.Name = "C8M2";
			C8M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C8P1 = IF( C8 == 1.0, B8, double.NaN );
			C8P1.Name = "C8P1";
			C8P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C8M1 = IF( C8 == -1.0, B8, double.NaN );
			C8M1.Name = "C8M1";
			C8M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C8Z = IF( C8 == 0.0, B8, double.NaN );
			C8Z.Name = "C8Z";
			C8Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C8Z, false );
			SETTEXTVISIBLE( C8P2, false );
			SETTEXTVISIBLE( C8P1, false );
			SETTEXTVISIBLE( C8M1, false );
			SETTEXTVISIBLE( C8M2, false );
			FormulaData C9 = IF( ( B9 >= REF( B9, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B9 >= REF( B9, 1.0 ) & B1 < B10 ), 1.0, IF( ( B9 < REF( B9, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B9 < REF( B9, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C9.Name = "C9";
			FormulaData C9P2 = IF( C9 == 2.0, B9, double.NaN );
			C9P2.Name = "C9P2";
			C9P2.SetAttrs( "ColorGreen,PartLine,Width1" );
			FormulaData C9M2 = IF( C9 == -2.0, B9, double.NaN );
			C9M2.Name = "C9M2";
			C9M2.SetAttrs( "ColorRed,PartLine,Width1" );
			FormulaData C9P1 = IF( C9 == 1.0, B9, double.NaN );
			C9P1.Name = "C9P1";
			C9P1.SetAttrs( "ColorDarkGreen,PartLine,Width1" );
			FormulaData C9M1 = IF( C9 == -1.0, B9, double.NaN );
			C9M1.Name = "C9M1";
			C9M1.SetAttrs( "ColorDarkRed,PartLine,Width1" );
			FormulaData C9Z = IF( C9 == 0.0, B9, double.NaN );
			C9Z.Name = "C9Z";
			C9Z.SetAttrs( "ColorDarkGray,partline,Width1" );
			SETTEXTVISIBLE( C9Z, false );
			SETTEXTVISIBLE( C9P2, false );
			SETTEXTVISIBLE( C9P1, false );
			SETTEXTVISIBLE( C9M1, false );
			SETTEXTVISIBLE( C9M2, false );
			// For B10 both tests involve B10, so the slow line is colored by its own slope
			// together with whether it lies above B1 or at or below it.
			FormulaData C10 = IF( ( B10 >= REF( B10, 1.0 ) & B1 >= B10 ), 2.0, IF( ( B10 >= REF( B10, 1.0 ) & B1 < B10 ), 1.0, IF( ( B10 < REF( B10, 1.0 ) & B1 >= B10 ), -1.0, IF( ( B10 < REF( B10, 1.0 ) & B1 < B10 ), -2.0, 0.0 ) ) ) );
			C10.Name = "C10";
			FormulaData C10P2 = IF( C10 == 2.0, B10, double.NaN );
			C10P2.Name = "C10P2";
			// The pieces of B10 return to Width3, matching B1.
			C10P2.SetAttrs( "ColorGreen,PartLine,Width3" );
			FormulaData C10M2 = IF( C10 == -2.0, B10, double.NaN );
			C10M2.Name = "C10M2";
			C10M2.SetAttrs( "ColorRed,PartLine,Width3" );
			FormulaData C10P1 = IF( C10 == 1.0, B10, double.NaN );
			C10P1.Name = "C10P1";
			C10P1.SetAttrs( "ColorDarkGreen,PartLine,Width3" );
			FormulaData C10M1 = IF( C10 == -1.0, B10, double.NaN );
			C10M1.Name = "C10M1";
			C10M1.SetAttrs( "ColorDarkRed,PartLine,Width3" );
			FormulaData C10Z = IF( C10 == 0.0, B10, double.NaN );
			C10Z.Name = "C10Z";
			C10Z.SetAttrs( "ColorDarkGray,partline,Width3" );
			SETTEXTVISIBLE( C10Z, false );
			SETTEXTVISIBLE( C10P2, false );
			SETTEXTVISIBLE( C10P1, false );
			SETTEXTVISIBLE( C10M1, false );
			SETTEXTVISIBLE( C10M2, false );
			// Fills between each pair of neighbouring lines: the first brush where the
			// shorter-period line is at or above the next, the second where it is below. The two
			// conditions are complementary, so at most one of the two fills applies to a pair on
			// any bar, across nine pairs.
			FormulaData F1 = FILLRGN( B1 >= B2, B1, B2 );
			F1.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F1R = FILLRGN( B1 < B2, B1, B2 );
			F1R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F2 = FILLRGN( B2 >= B3, B2, B3 );
			F2.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F2R = FILLRGN( B2 < B3, B2, B3 );
			F2R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F3 = FILLRGN( B3 >= B4, B3, B4 );
			F3.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F3R = FILLRGN( B3 < B4, B3, B4 );
			F3R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F4 = FILLRGN( B4 >= B5, B4, B5 );
			F4.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F4R = FILLRGN( B4 < B5, B4, B5 );
			F4R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F5 = FILLRGN( B5 >= B6, B5, B6 );
			F5.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F5R = FILLRGN( B5 < B6, B5, B6 );
			F5R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F6 = FILLRGN( B6 >= B7, B6, B7 );
			F6.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F6R = FILLRGN( B6 < B7, B6, B7 );
			F6R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F7 = FILLRGN( B7 >= B8, B7, B8 );
			F7.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F7R = FILLRGN( B7 < B8, B7, B8 );
			F7R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F8 = FILLRGN( B8 >= B9, B8, B9 );
			F8.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F8R = FILLRGN( B8 < B9, B8, B9 );
			F8R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			FormulaData F9 = FILLRGN( B9 >= B10, B9, B10 );
			F9.SetAttrs( "ExtendLR,Brush#307FFF00" );
			FormulaData F9R = FILLRGN( B9 < B10, B9, B10 );
			F9R.SetAttrs( "ExtendLR,Brush#20FF0000" );
			// The band centre is the slowest line B10, already lagged by LB bars.
			FormulaData MID = B10.Clone();
			MID.Name = "MID";
			// Bands are MID plus or minus a multiple of the population standard deviation of CLOSE
			// over the tenth period, 30 with BL=INC=3. With MID=100, deviation 5 and P2=2, HH2=110
			// and LL2=90; P16=1.6 gives 108 and 92, and P1=1 gives 105 and 95.
			FormulaData HH2 = MID + P2 * STDP( CLOSE, ( BL + 9.0 * INC ) );
			HH2.Name = "HH2";
			HH2.SetAttrs( "width2,colorBlack" );
			FormulaData LL2 = MID - P2 * STDP( CLOSE, ( BL + 9.0 * INC ) );
			LL2.Name = "LL2";
			LL2.SetAttrs( "width2,colorBlack" );
			FormulaData HH16 = MID + P16 * STDP( CLOSE, ( BL + 9.0 * INC ) );
			HH16.Name = "HH16";
			HH16.SetAttrs( "width2,colorBlack" );
			FormulaData LL16 = MID - P16 * STDP( CLOSE, ( BL + 9.0 * INC ) );
			LL16.Name = "LL16";
			LL16.SetAttrs( "width2,colorBlack" );
			FormulaData HH1 = MID + P1 * STDP( CLOSE, ( BL + 9.0 * INC ) );
			HH1.Name = "HH1";
			HH1.SetAttrs( "width2,colorBlack" );
			FormulaData LL1 = MID - P1 * STDP( CLOSE, ( BL + 9.0 * INC ) );
			LL1.Name = "LL1";
			LL1.SetAttrs( "width2,colorBlack" );
			// Full width of the outer band, 2*P2*deviation; 20 in the example above.
			FormulaData Height = HH2 - LL2;
			Height.Name = "Height";
			// Levels at 30%, 50% and 70% of the outer width, measured up from LL2: 96, 100 and 104
			// in the example. Because the outer pair is symmetric about MID, the 50% level equals
			// MID.
			FormulaData A3 = LL2 + Height * 0.3;
			A3.Name = "A3";
			A3.SetAttrs( "Width2,ColorGreen" );
			FormulaData A5 = LL2 + Height * 0.5;
			A5.Name = "A5";
			A5.SetAttrs( "Width3,ColorGreen" );
			FormulaData A7 = LL2 + Height * 0.7;
			A7.Name = "A7";
			A7.SetAttrs( "Width2,ColorGreen" );
			// Band fills, each with condition 1.0 so they apply on every bar: HH2 to A7 at the
			// top, HH2 to HH16, A7 to A3 across the middle, A3 to LL2 at the bottom, and LL16 to
			// LL2. In the example these span 110-104, 110-108, 104-96, 96-90 and 92-90, so the
			// HH16 and LL16 fills overlap the outer ones.
			FormulaData C0002 = FILLRGN( 1.0, HH2, A7 );
			C0002.SetAttrs( "ExtendLR,Brush#4090EE90" );
			FormulaData C0005 = FILLRGN( 1.0, HH2, HH16 );
			C0005.SetAttrs( "ExtendLR,Brush#5090EE90" );
			FormulaData C0008 = FILLRGN( 1.0, A7, A3 );
			C0008.SetAttrs( "ExtendLR,Brush#20FFFF00" );
			FormulaData C0010 = FILLRGN( 1.0, A3, LL2 );
			C0010.SetAttrs( "ExtendLR,Brush#40F08080" );
			FormulaData C0012 = FILLRGN( 1.0, LL16, LL2 );
			C0012.SetAttrs( "ExtendLR,Brush#50F08080" );
			SETTEXTVISIBLE( HH2, false );
			SETTEXTVISIBLE( LL2, false );
			SETTEXTVISIBLE( HH16, false );
			SETTEXTVISIBLE( LL16, false );
			SETTEXTVISIBLE( HH1, false );
			SETTEXTVISIBLE( LL1, false );
			SETTEXTVISIBLE( A3, false );
			SETTEXTVISIBLE( A5, false );
			SETTEXTVISIBLE( A7, false );
			// Only the colored pieces, the fills and the six band lines go into the package. B1 to
			// B10 and the codes C1 to C10 are not in it, so the ribbon appears only through its
			// pieces and fills, and A3 and A7 appear only as fill edges.
			FormulaPackage FP = new FormulaPackage( new FormulaData[] { C1P2, C1M2, C1P1, C1M1, C1Z, C2P2, C2M2, C2P1, C2M1, C2Z, C3P2, C3M2, C3P1, C3M1, C3Z, C4P2, C4M2, C4P1, C4M1, C4Z, C5P2, C5M2, C5P1, C5M1, C5Z, C6P2, C6M2, C6P1, C6M1, C6Z, C7P2, C7M2, C7P1, C7M1, C7Z, C8P2, C8M2, C8P1, C8M1, C8Z, C9P2, C9M2, C9P1, C9M1, C9Z, C10P2, C10M2, C10P1, C10M1, C10Z, F1, F1R, F2, F2R, F3, F3R, F4, F4R, F5, F5R, F6, F6R, F7, F7R, F8, F8R, F9, F9R, HH2, LL2, HH16, LL16, HH1, LL1, C0002, C0005, C0008, C0010, C0012 }, "" );

			return FP;
		}
		/// <summary>A descriptive name for this formula</summary>
		public override string LongName
		{
			get	{ return "Bands"; }
		}
		/// <summary>Some information or description of this formula</summary>
		public override string Description
		{
			get	{ return ""; }
		}
	}





}
