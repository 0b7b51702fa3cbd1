/*
 * Scores the ordering of four exponential averages of the bar's mean price, then flags crossover
 * bars against a volatility-based level. Each class builds the same chain of series in Run: four
 * EMAs, a rank score per ordering summed into Total, a mean and a deviation of the two-bar range,
 * and six levels Val1 to Val6. Only Event is returned, and it depends only on Total and Val2. The
 * two classes differ in the sign of Total that Event requires.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Flags bars where Total is negative and the close crosses above Val2, which on those bars is
	/// the lowest of L + AVTR over 20 bars.
	/// </summary>
	[UserCategoryAttribute( "HK" )]
	public class HK_Dev_Stop_w_EMA_Rank_XAV2_Bear_Trend : FormulaBase
	{
		/// <summary>
		/// EMA periods that Run reads, shortest to longest with the defaults below; nothing in the
		/// shown code enforces that order.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_Dev_Stop_w_EMA_Rank_XAV2_Bear_Trend()
		{
			// Registers each period as a Double parameter with defaults 5, 20, 60 and 120; the
			// next two strings give a lower and upper figure per period.
			AddParam( "N1", "5", "2", "200", "", FormulaParamType.Double );
			AddParam( "N2", "20", "4", "250", "", FormulaParamType.Double );
			AddParam( "N3", "60", "8", "300", "", FormulaParamType.Double );
			AddParam( "N4", "120", "16", "350", "", FormulaParamType.Double );
		}

		public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{
			DataProvider = DP;

			// One averaged price series feeds all four EMAs, so every comparison below is between
			// smoothings of the same input.
			var Avg = ( O + H + L + C ) / 4.0;
			Avg.Name = "Price";

			// SMA1 to SMA4 are exponential averages from EMA, with N1 to N4 as lengths.
			var SMA1 = EMA( Avg, N1 );
			SMA1.Name = "SMA1";

			var SMA2 = EMA( Avg, N2 );
			SMA2.Name = "SMA2";

			var SMA3 = EMA( Avg, N3 );
			SMA3.Name = "SMA3";

			var SMA4 = EMA( Avg, N4 );
			SMA4.Name = "SMA4";

			// Each bar gets the score of its strict ordering of the four EMAs: fully stacked SMA1
			// > SMA2 > SMA3 > SMA4 scores 5. For example, EMAs of 105, 103, 101 and 100 give P5 =
			// 5. One swap of neighbours scores 4, and so on down to the reverse order at -5.
			var P5 = IF( (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0 );
			P5.Name = "P5";
			P5.SetAttrs( "Width2,PointDot,ColorGreen" );

			var Con4A = IF( (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0 );
			Con4A.Name = "Con4A";

			var Con4B = IF( (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0 );
			Con4B.Name = "Con4B";

			var Con4C = IF( (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0 );
			Con4C.Name = "Con4C";

			// The three orderings are distinct, so at most one can hold on a bar, and the sum is 4
			// or 0, never 8 or 12.
			var P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs( "Width2,PointDot,ColorGreen" );

			var P3 = IF( (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0 );
			P3.Name = "P3";
			P3.SetAttrs( "Width2,PointDot,ColorGreen" );

			var Con2A = IF( (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0 );
			Con2A.Name = "Con2A";

			var Con2B = IF( (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0 );
			Con2B.Name = "Con2B";

			var Con2C = IF( (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0 );
			Con2C.Name = "Con2C";

			var Con2D = IF( (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0 );
			Con2D.Name = "Con2D";

			var P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs( "Width2,PointDot,ColorGreen" );

			// Two orderings appear in no term, SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 >
			// SMA2, so they score 0. Any tie also fails every strict comparison and gives 0.
			var Con1A = IF( (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0 );
			Con1A.Name = "Con1A";

			var Con1B = IF( (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0 );
			Con1B.Name = "Con1B";

			var P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs( "Width2,PointDot,ColorGreen" );

			// The negative side mirrors the positive one: each M term tests the reverse of a P
			// ordering, so M5 is the fully inverted stack.
			var M5 = IF( (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0 );
			M5.Name = "M5";
			M5.SetAttrs( "Width2,PointDot,ColorRed" );

			var ConM4A = IF( (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0 );
			ConM4A.Name = "ConM4A";

			var ConM4B = IF( (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0 );
			ConM4B.Name = "ConM4B";

			var ConM4C = IF( (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0 );
			ConM4C.Name = "ConM4C";

			var M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs( "Width2,PointDot,ColorRed" );

			var M3 = IF( (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0 );
			M3.Name = "M3";
			M3.SetAttrs( "Width2,PointDot,ColorRed" );

			var ConM2A = IF( (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0 );
			ConM2A.Name = "ConM2A";

			var ConM2B = IF( (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0 );
			ConM2B.Name = "ConM2B";

			var ConM2C = IF( (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0 );
			ConM2C.Name = "ConM2C";

			var ConM2D = IF( (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0 );
			ConM2D.Name = "ConM2D";

			var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs( "Width2,PointDot,ColorRed" );

			var ConM1A = IF( (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0 );
			ConM1A.Name = "ConM1A";

			var ConM1B = IF( (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0 );
			ConM1B.Name = "ConM1B";

			var M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs( "Width2,PointDot,ColorRed" );

			// All 22 scored orderings are distinct, so at most one term is nonzero and Total takes
			// a value from -5 to 5. Zero means a tie or one of the two unmatched orderings.
			var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs( "ColorStick,ColorBlack" );

			// AVTR is the 20-bar mean of the range spanning the current and previous bar. For
			// example, highs 10 and 11 with lows 9 and 8.5 give a range of 2.5 for that bar. SD is
			// the 20-bar standard deviation of the same range.
			var AVTR = MA( HHV( H, 2 ) - LLV( L, 2 ), 20 );
			AVTR.Name = "AVTR";

			var SD = STD( HHV( H, 2 ) - LLV( L, 2 ), 20 );
			SD.Name = "SD";

			// When Total > 0 the level is the highest of H minus a band over 20 bars; otherwise,
			// including Total == 0, it is the lowest of L plus a band. For example, H = 50, AVTR =
			// 2 and SD = 0.5 give 46 here and 48 for Val2.
			var Val6 = IF( Total > 0, HHV( H - AVTR - 4 * SD, 20 ), LLV( L + AVTR + 4 * SD, 20 ) );
			Val6.Name = "Val6";
			Val6.SetAttrs( "crossdot" );

			var Val5 = IF( Total > 0, HHV( H - AVTR - 3 * SD, 20 ), LLV( L + AVTR + 3 * SD, 20 ) );
			Val5.Name = "Val5";
			Val5.SetAttrs( "crossdot" );

			var Val4 = IF( Total > 0, HHV( H - AVTR - 2 * SD, 20 ), LLV( L + AVTR + 2 * SD, 20 ) );
			Val4.Name = "Val4";
			Val4.SetAttrs( "crossdot" );

			var Val3 = IF( Total > 0, HHV( H - AVTR - SD, 20 ), LLV( L + AVTR + SD, 20 ) );
			Val3.Name = "Val3";
			Val3.SetAttrs( "crossdot" );

			var Val2 = IF( Total > 0, HHV( H - AVTR, 20 ), LLV( L + AVTR, 20 ) );
			Val2.Name = "Val2";
			Val2.SetAttrs( "crossdot" );

			// The SD term has the opposite sign here, so Val1 sits closer to price than Val2. With
			// the numbers above it gives 48.5.
			var Val1 = IF( Total > 0, HHV( H - AVTR + SD, 20 ), LLV( L + AVTR - SD, 20 ) );
			Val1.Name = "Val1";
			Val1.SetAttrs( "crossdot" );

			// Requires a negative ranking on the same bar as the cross. A bar with Total == 0
			// never triggers, even though the low-based level is in use.
			var Event = (Total < 0) & CROSSABOVE( C, Val2 );
			Event.Name = "Event";
			Event.SetAttrs( "Width2,ColorGray" );

			// Only Event is handed back, so the other named series are computed but not part of
			// the package.
			return new FormulaPackage( new FormulaData[] { Event }, "" );
		}

		/// <summary>
		/// The display name matches the one returned series.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Repeats the Bear computation step for step and differs only in the Event condition and its
	/// display attributes.
	/// </summary>
	[UserCategoryAttribute( "HK" )]
	public class HK_Dev_Stop_w_EMA_Rank_XAV2_Bull_Trend : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_Dev_Stop_w_EMA_Rank_XAV2_Bull_Trend()
		{
			AddParam( "N1", "5", "2", "200", "", FormulaParamType.Double );
			AddParam( "N2", "20", "4", "250", "", FormulaParamType.Double );
			AddParam( "N3", "60", "8", "300", "", FormulaParamType.Double );
			AddParam( "N4", "120", "16", "350", "", FormulaParamType.Double );
		}

		public override FormulaPackage Run( JalveVel.Edge.Scripting.DataProvider.IDataProvider DP )
		{
			DataProvider = DP;

			var Avg = ( O + H + L + C ) / 4.0;
			Avg.Name = "Price";

			var SMA1 = EMA( Avg, N1 );
			SMA1.Name = "SMA1";

			var SMA2 = EMA( Avg, N2 );
			SMA2.Name = "SMA2";

			var SMA3 = EMA( Avg, N3 );
			SMA3.Name = "SMA3";

			var SMA4 = EMA( Avg, N4 );
			SMA4.Name = "SMA4";

			var P5 = IF( (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0 );
			P5.Name = "P5";
			P5.SetAttrs( "Width2,PointDot,ColorGreen" );

			var Con4A = IF( (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0 );
			Con4A.Name = "Con4A";

			var Con4B = IF( (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0 );
			Con4B.Name = "Con4B";

			var Con4C = IF( (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0 );
			Con4C.Name = "Con4C";

			var P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs( "Width2,PointDot,ColorGreen" );

			var P3 = IF( (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0 );
			P3.Name = "P3";
			P3.SetAttrs( "Width2,PointDot,ColorGreen" );

			var Con2A = IF( (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0 );
			Con2A.Name = "Con2A";

			var Con2B = IF( (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0 );
			Con2B.Name = "Con2B";

			var Con2C = IF( (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0 );
			Con2C.Name = "Con2C";

			var Con2D = IF( (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0 );
			Con2D.Name = "Con2D";

			var P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs( "Width2,PointDot,ColorGreen" );

			var Con1A = IF( (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0 );
			Con1A.Name = "Con1A";

			var Con1B = IF( (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0 );
			Con1B.Name = "Con1B";

			var P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs( "Width2,PointDot,ColorGreen" );

			var M5 = IF( (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0 );
			M5.Name = "M5";
			M5.SetAttrs( "Width2,PointDot,ColorRed" );

			var ConM4A = IF( (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0 );
			ConM4A.Name = "ConM4A";

			var ConM4B = IF( (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0 );
			ConM4B.Name = "ConM4B";

			var ConM4C = IF( (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0 );
			ConM4C.Name = "ConM4C";

			var M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs( "Width2,PointDot,ColorRed" );

			var M3 = IF( (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0 );
			M3.Name = "M3";
			M3.SetAttrs( "Width2,PointDot,ColorRed" );

			var ConM2A = IF( (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0 );
			ConM2A.Name = "ConM2A";

			var ConM2B = IF( (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0 );
			ConM2B.Name = "ConM2B";

			var ConM2C = IF( (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0 );
			ConM2C.Name = "ConM2C";

			var ConM2D = IF( (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0 );
			ConM2D.Name = "ConM2D";

			var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs( "Width2,PointDot,ColorRed" );

			var ConM1A = IF( (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0 );
			ConM1A.Name = "ConM1A";

			var ConM1B = IF( (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0 );
			ConM1B.Name = "ConM1B";

			var M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs( "Width2,PointDot,ColorRed" );

			var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs( "ColorStick,ColorBlack" );

			var AVTR = MA( HHV( H, 2 ) - LLV( L, 2 ), 20 );
			AVTR.Name = "AVTR";

			var SD = STD( HHV( H, 2 ) - LLV( L, 2 ), 20 );
			SD.Name = "SD";

			var Val6 = IF( Total > 0, HHV( H - AVTR - 4 * SD, 20 ), LLV( L + AVTR + 4 * SD, 20 ) );
			Val6.Name = "Val6";
			Val6.SetAttrs( "crossdot" );

			var Val5 = IF( Total > 0, HHV( H - AVTR - 3 * SD, 20 ), LLV( L + AVTR + 3 * SD, 20 ) );
			Val5.Name = "Val5";
			Val5.SetAttrs( "crossdot" );

			var Val4 = IF( Total > 0, HHV( H - AVTR - 2 * SD, 20 ), LLV( L + AVTR + 2 * SD, 20 ) );
			Val4.Name = "Val4";
			Val4.SetAttrs( "crossdot" );

			var Val3 = IF( Total > 0, HHV( H - AVTR - SD, 20 ), LLV( L + AVTR + SD, 20 ) );
			Val3.Name = "Val3";
			Val3.SetAttrs( "crossdot" );

			var Val2 = IF( Total > 0, HHV( H - AVTR, 20 ), LLV( L + AVTR, 20 ) );
			Val2.Name = "Val2";
			Val2.SetAttrs( "crossdot" );

			var Val1 = IF( Total > 0, HHV( H - AVTR + SD, 20 ), LLV( L + AVTR - SD, 20 ) );
			Val1.Name = "Val1";
			Val1.SetAttrs( "crossdot" );

			// Requires a positive ranking, so Val2 here is the highest of H - AVTR over 20 bars,
			// and the close must cross above that trailing level.
			var Event = (Total > 0) & CROSSABOVE( C, Val2 );
			Event.Name = "Event";
			// Unlike the Bear class, no Width2 attribute is set here.
			Event.SetAttrs( "ColorGray" );

			return new FormulaPackage( new FormulaData[] { Event }, "" );
		}

		public override string LongName
		{
			get
			{
				return "Event";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
