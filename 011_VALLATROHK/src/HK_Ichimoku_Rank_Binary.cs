/*
 * Scores each bar by how five price-derived series are ordered against one another. The top score,
 * +10, is the close above a short high/low midpoint, above a longer midpoint, above two lagged
 * lines; the bottom score, -10, is the exact reverse. Run builds the five series from CLOSE, H and
 * L using the two length fields, turns named orderings into IF terms, and adds them into Total. It
 * plots Total against its own previous-bar value, shading where it rose or fell and stacking level
 * bands above and below zero.
 */
namespace VALLATRO.HK 
{
	using System;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;
	/// <summary>
	/// A formula class listed under the HK category; Run rebuilds every series from the two length
	/// fields and the supplied data each time it is called.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Ichimoku_Rank_Binary : FormulaBase 
	{
		/* Param */
		public double LENGTH1;
		/// <summary>
		/// LENGTH1 sets the window of the shorter midpoint, SMA2. LENGTH2 sets the window of SMA3,
		/// the lag applied to SMA4 and SMA5, and half the window of SMA5. With defaults 9 and 26,
		/// SMA5 spans 52 bars and both lagged lines read values from 26 bars earlier.
		/// </summary>
		public double LENGTH2;
		public override string LongName { get { return "Binary"; } }
		/// <summary>
		/// Display text only; nothing in Run reads it.
		/// </summary>
		public override string Description { get{ return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.\n\nRank the position of the Close,Tenkan Line, Kinjun Line,Senkou Span A, Senkou Span B Developed by John Q Sample"; }}

		public HK_Ichimoku_Rank_Binary() 
			: base()
		{
			// Integer parameter with default 9 and allowed range 0 to 100; Run reads its value
			// through LENGTH1.
			this.AddParam("Length1","9","0","100","",FormulaParamType.Integer);
			// Integer parameter with default 26 and allowed range 0 to 200, read in Run through
			// LENGTH2.
			this.AddParam("Length2","26","0","200","",FormulaParamType.Integer);
		}
		
		/// <summary>
		/// Builds the result as whole series rather than bar by bar: five inputs, then one IF term
		/// per tested ordering grouped by score from P10 down to M10, their sum, and the plotting
		/// series derived from that sum.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before CLOSE, H and L are used in the lines below.
			this.DataProvider = DP;
			// SMA1 is the close itself, with no smoothing.
			FormulaData SMA1 = CLOSE;SMA1.Name = "SMA1";
			// Midpoint of the highest high and lowest low over LENGTH1 bars; for example, if the
			// last 9 bars reach a high of 110 and a low of 90, SMA2 is 100.
			FormulaData SMA2 = (HHV(H,LENGTH1)+LLV(L,LENGTH1))/2;SMA2.Name = "SMA2";
			FormulaData SMA3 = (HHV(H,LENGTH2)+LLV(L,LENGTH2))/2;SMA3.Name = "SMA3";
			// Mean of SMA2 and SMA3, taken from LENGTH2 bars earlier, so the current bar shows the
			// value computed LENGTH2 bars ago.
			FormulaData SMA4 = REF((SMA2+SMA3)/2,LENGTH2);SMA4.Name = "SMA4";
			// Midpoint over twice LENGTH2 bars (52 by default), also read from LENGTH2 bars
			// earlier.
			FormulaData SMA5 = REF((HHV(H,2*LENGTH2)+LLV(L,2*LENGTH2))/2,LENGTH2);SMA5.Name = "SMA5";
			// In C#, > binds tighter than &, so each condition is four pairwise comparisons joined
			// by &. It holds only when the five series stand in exactly that strict descending
			// order, here SMA1 > SMA2 > SMA3 > SMA4 > SMA5 for the top score of 10. Any tie fails
			// one > test and gives 0.
			FormulaData P10 = IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA4&SMA4>SMA5,10,0);P10.Name = "P10";
			// Each Con term tests one complete ordering of all five series and yields its score
			// when that ordering holds, otherwise 0.
			FormulaData Con9A = IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA5&SMA5>SMA4,9,0);Con9A.Name = "Con9A";
			FormulaData Con9B = IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA4&SMA4>SMA5,9,0);Con9B.Name = "Con9B";
			FormulaData Con9C = IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA4&SMA4>SMA5,9,0);Con9C.Name = "Con9C";
			FormulaData Con9D = IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA3&SMA3>SMA5,9,0);Con9D.Name = "Con9D";
			// Con9A to Con9D test four different orderings of the same five values, so no two of
			// them can be true on one bar, and P9 is either 9 or 0.
			FormulaData P9 = Con9A+Con9B+Con9C+Con9D;P9.Name = "P9";
			FormulaData Con8A = IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA5&SMA5>SMA4,8,0);Con8A.Name = "Con8A";
			FormulaData Con8B = IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA5&SMA5>SMA4,8,0);Con8B.Name = "Con8B";
			FormulaData Con8C = IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA3&SMA3>SMA5,8,0);Con8C.Name = "Con8C";
			// Three orderings score 8; P8 is 8 on a bar matching one of them and 0 otherwise.
			FormulaData P8 = Con8A+Con8B+Con8C;P8.Name = "P8";
			FormulaData Con7A = IF(SMA1>SMA2&SMA2>SMA5&SMA5>SMA3&SMA3>SMA4,7,0);Con7A.Name = "Con7A";
			FormulaData Con7B = IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA4&SMA4>SMA5,7,0);Con7B.Name = "Con7B";
			FormulaData Con7C = IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA4&SMA4>SMA5,7,0);Con7C.Name = "Con7C";
			FormulaData Con7D = IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA5&SMA5>SMA3,7,0);Con7D.Name = "Con7D";
			FormulaData Con7E = IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA2&SMA2>SMA5,7,0);Con7E.Name = "Con7E";
			FormulaData Con7F = IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA3&SMA3>SMA5,7,0);Con7F.Name = "Con7F";
			// Six orderings score 7; like every P and M sum, P7 carries only that score or 0.
			FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;P7.Name = "P7";
			FormulaData Con6A = IF(SMA2>SMA1&SMA1>SMA5&SMA5>SMA3&SMA3>SMA4,6,0);Con6A.Name = "Con6A";
			FormulaData Con6B = IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA5&SMA5>SMA4,6,0);Con6B.Name = "Con6B";
			FormulaData Con6C = IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA5&SMA5>SMA4,6,0);Con6C.Name = "Con6C";
			FormulaData Con6D = IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA4&SMA4>SMA5,6,0);Con6D.Name = "Con6D";
			FormulaData Con6E = IF(SMA1>SMA2&SMA2>SMA5&SMA5>SMA4&SMA4>SMA3,6,0);Con6E.Name = "Con6E";
			FormulaData Con6F = IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA2&SMA2>SMA5,6,0);Con6F.Name = "Con6F";
			FormulaData Con6G = IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA5&SMA5>SMA3,6,0);Con6G.Name = "Con6G";
			// Seven orderings score 6, the largest group between 9 and 4.
			FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name = "P6";
			FormulaData Con5A = IF(SMA1>SMA3&SMA3>SMA5&SMA5>SMA2&SMA2>SMA4,5,0);Con5A.Name = "Con5A";
			FormulaData Con5B = IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA5&SMA5>SMA4,5,0);Con5B.Name = "Con5B";
			FormulaData Con5C = IF(SMA2>SMA1&SMA1>SMA5&SMA5>SMA4&SMA4>SMA3,5,0);Con5C.Name = "Con5C";
			FormulaData Con5D = IF(SMA3>SMA1&SMA1>SMA4&SMA4>SMA2&SMA2>SMA5,5,0);Con5D.Name = "Con5D";
			FormulaData Con5E = IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA5&SMA5>SMA3,5,0);Con5E.Name = "Con5E";
			FormulaData Con5F = IF(SMA2>SMA4&SMA4>SMA1&SMA1>SMA3&SMA3>SMA5,5,0);Con5F.Name = "Con5F";
			// Six orderings score 5.
			FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;P5.Name = "P5";
			FormulaData Con4A = IF(SMA1>SMA5&SMA5>SMA2&SMA2>SMA3&SMA3>SMA4,4,0);Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA5&SMA5>SMA2,4,0);Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2>SMA3&SMA3>SMA4&SMA4>SMA1&SMA1>SMA5,4,0);Con4C.Name = "Con4C";
			FormulaData Con4D = IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA3&SMA3>SMA5,4,0);Con4D.Name = "Con4D";
			// Four orderings score 4.
			FormulaData P4 = Con4A+Con4B+Con4C+Con4D;P4.Name = "P4";
			FormulaData Con3A = IF(SMA1>SMA5&SMA5>SMA3&SMA3>SMA2&SMA2>SMA4,3,0);Con3A.Name = "Con3A";
			FormulaData Con3B = IF(SMA3>SMA1&SMA1>SMA5&SMA5>SMA2&SMA2>SMA4,3,0);Con3B.Name = "Con3B";
			FormulaData Con3C = IF(SMA1>SMA5&SMA5>SMA2&SMA2>SMA4&SMA4>SMA3,3,0);Con3C.Name = "Con3C";
			FormulaData Con3D = IF(SMA1>SMA3&SMA3>SMA5&SMA5>SMA4&SMA4>SMA2,3,0);Con3D.Name = "Con3D";
			FormulaData Con3E = IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA1&SMA1>SMA5,3,0);Con3E.Name = "Con3E";
			FormulaData Con3F = IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA5&SMA5>SMA2,3,0);Con3F.Name = "Con3F";
			FormulaData Con3G = IF(SMA2>SMA4&SMA4>SMA1&SMA1>SMA5&SMA5>SMA3,3,0);Con3G.Name = "Con3G";
			FormulaData Con3H = IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA1&SMA1>SMA5,3,0);Con3H.Name = "Con3H";
			FormulaData Con3I = IF(SMA4>SMA1&SMA1>SMA3&SMA3>SMA2&SMA2>SMA5,3,0);Con3I.Name = "Con3I";
			FormulaData Con3J = IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA3&SMA3>SMA5,3,0);Con3J.Name = "Con3J";
			// Ten orderings score 3, added the same way.
			FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;P3.Name = "P3";
			FormulaData Con2A = IF(SMA2>SMA5&SMA5>SMA1&SMA1>SMA3&SMA3>SMA4,2,0);Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA2>SMA3&SMA3>SMA5&SMA5>SMA1&SMA1>SMA4,2,0);Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA3>SMA1&SMA1>SMA4&SMA4>SMA5&SMA5>SMA2,2,0);Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA1>SMA4&SMA4>SMA5&SMA5>SMA2&SMA2>SMA3,2,0);Con2D.Name = "Con2D";
			FormulaData Con2E = IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA2&SMA2>SMA5,2,0);Con2E.Name = "Con2E";
			FormulaData Con2F = IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA5&SMA5>SMA3,2,0);Con2F.Name = "Con2F";
			// Six orderings score 2.
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;P2.Name = "P2";
			FormulaData Con1A = IF(SMA3>SMA2&SMA2>SMA5&SMA5>SMA1&SMA1>SMA4,1,0);Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA1>SMA5&SMA5>SMA3&SMA3>SMA4&SMA4>SMA2,1,0);Con1B.Name = "Con1B";
			FormulaData Con1C = IF(SMA2>SMA5&SMA5>SMA1&SMA1>SMA4&SMA4>SMA3,1,0);Con1C.Name = "Con1C";
			FormulaData Con1D = IF(SMA3>SMA1&SMA1>SMA5&SMA5>SMA4&SMA4>SMA2,1,0);Con1D.Name = "Con1D";
			FormulaData Con1E = IF(SMA1>SMA5&SMA5>SMA4&SMA4>SMA2&SMA2>SMA3,1,0);Con1E.Name = "Con1E";
			FormulaData Con1F = IF(SMA1>SMA4&SMA4>SMA5&SMA5>SMA3&SMA3>SMA2,1,0);Con1F.Name = "Con1F";
			FormulaData Con1G = IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA1&SMA1>SMA5,1,0);Con1G.Name = "Con1G";
			FormulaData Con1H = IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA5&SMA5>SMA3,1,0);Con1H.Name = "Con1H";
			FormulaData Con1I = IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA1&SMA1>SMA5,1,0);Con1I.Name = "Con1I";
			FormulaData Con1J = IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA2&SMA2>SMA5,1,0);Con1J.Name = "Con1J";
			// Ten orderings score 1, the last positive group.
			FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;P1.Name = "P1";
			// Negative scores start here, and their orderings read as positive ones reversed. For
			// example, ConM1A's 5 > 1 > 3 > 2 > 4 is Con1I's 4 > 2 > 3 > 1 > 5 backwards.
			FormulaData ConM1A = IF(SMA5>SMA1&SMA1>SMA3&SMA3>SMA2&SMA2>SMA4,-1,0);ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA5>SMA2&SMA2>SMA1&SMA1>SMA3&SMA3>SMA4,-1,0);ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF(SMA3>SMA5&SMA5>SMA1&SMA1>SMA2&SMA2>SMA4,-1,0);ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF(SMA5>SMA1&SMA1>SMA2&SMA2>SMA4&SMA4>SMA3,-1,0);ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF(SMA2>SMA3&SMA3>SMA5&SMA5>SMA4&SMA4>SMA1,-1,0);ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA5&SMA5>SMA1,-1,0);ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF(SMA2>SMA4&SMA4>SMA5&SMA5>SMA1&SMA1>SMA3,-1,0);ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA5&SMA5>SMA1,-1,0);ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA5&SMA5>SMA2,-1,0);ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF(SMA4>SMA1&SMA1>SMA5&SMA5>SMA2&SMA2>SMA3,-1,0);ConM1J.Name = "ConM1J";
			// Ten orderings score -1, matching the ten that score 1.
			FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;M1.Name = "M1";
			FormulaData ConM2A = IF(SMA5>SMA2&SMA2>SMA1&SMA1>SMA4&SMA4>SMA3,-2,0);ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3>SMA5&SMA5>SMA2&SMA2>SMA1&SMA1>SMA4,-2,0);ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA3>SMA2&SMA2>SMA5&SMA5>SMA4&SMA4>SMA1,-2,0);ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA2>SMA5&SMA5>SMA4&SMA4>SMA1&SMA1>SMA3,-2,0);ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF(SMA4>SMA1&SMA1>SMA5&SMA5>SMA3&SMA3>SMA2,-2,0);ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA5&SMA5>SMA2,-2,0);ConM2F.Name = "ConM2F";
			// Six orderings score -2.
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;M2.Name = "M2";
			FormulaData ConM3A = IF(SMA5>SMA2&SMA2>SMA3&SMA3>SMA1&SMA1>SMA4,-3,0);ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF(SMA5>SMA3&SMA3>SMA1&SMA1>SMA2&SMA2>SMA4,-3,0);ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF(SMA5>SMA1&SMA1>SMA3&SMA3>SMA4&SMA4>SMA2,-3,0);ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF(SMA2>SMA5&SMA5>SMA3&SMA3>SMA4&SMA4>SMA1,-3,0);ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF(SMA3>SMA5&SMA5>SMA1&SMA1>SMA4&SMA4>SMA2,-3,0);ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF(SMA5>SMA1&SMA1>SMA4&SMA4>SMA2&SMA2>SMA3,-3,0);ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF(SMA2>SMA4&SMA4>SMA5&SMA5>SMA3&SMA3>SMA1,-3,0);ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA5&SMA5>SMA1,-3,0);ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF(SMA4>SMA2&SMA2>SMA5&SMA5>SMA1&SMA1>SMA3,-3,0);ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA5&SMA5>SMA1,-3,0);ConM3J.Name = "ConM3J";
			// Ten orderings score -3.
			FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;M3.Name = "M3";
			FormulaData ConM4A = IF(SMA5>SMA3&SMA3>SMA2&SMA2>SMA1&SMA1>SMA4,-4,0);ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA5>SMA1&SMA1>SMA4&SMA4>SMA3&SMA3>SMA2,-4,0);ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA2>SMA5&SMA5>SMA4&SMA4>SMA3&SMA3>SMA1,-4,0);ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF(SMA4>SMA3&SMA3>SMA2&SMA2>SMA5&SMA5>SMA1,-4,0);ConM4D.Name = "ConM4D";
			// Four orderings score -4.
			FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D;M4.Name = "M4";
			FormulaData ConM5A = IF(SMA5>SMA3&SMA3>SMA1&SMA1>SMA4&SMA4>SMA2,-5,0);ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF(SMA3>SMA5&SMA5>SMA2&SMA2>SMA4&SMA4>SMA1,-5,0);ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF(SMA5>SMA2&SMA2>SMA4&SMA4>SMA1&SMA1>SMA3,-5,0);ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF(SMA3>SMA4&SMA4>SMA5&SMA5>SMA1&SMA1>SMA2,-5,0);ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF(SMA4>SMA5&SMA5>SMA1&SMA1>SMA2&SMA2>SMA3,-5,0);ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF(SMA4>SMA2&SMA2>SMA5&SMA5>SMA3&SMA3>SMA1,-5,0);ConM5F.Name = "ConM5F";
			// Six orderings score -5.
			FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;M5.Name = "M5";
			FormulaData ConM6A = IF(SMA5>SMA2&SMA2>SMA3&SMA3>SMA4&SMA4>SMA1,-6,0);ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF(SMA3>SMA5&SMA5>SMA4&SMA4>SMA1&SMA1>SMA2,-6,0);ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF(SMA3>SMA4&SMA4>SMA5&SMA5>SMA2&SMA2>SMA1,-6,0);ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF(SMA5>SMA4&SMA4>SMA1&SMA1>SMA2&SMA2>SMA3,-6,0);ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF(SMA4>SMA5&SMA5>SMA1&SMA1>SMA3&SMA3>SMA2,-6,0);ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF(SMA4>SMA3&SMA3>SMA5&SMA5>SMA1&SMA1>SMA2,-6,0);ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF(SMA4>SMA5&SMA5>SMA2&SMA2>SMA1&SMA1>SMA3,-6,0);ConM6G.Name = "ConM6G";
			// Seven orderings score -6.
			FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;M6.Name = "M6";
			FormulaData ConM7A = IF(SMA5>SMA3&SMA3>SMA2&SMA2>SMA4&SMA4>SMA1,-7,0);ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF(SMA5>SMA2&SMA2>SMA4&SMA4>SMA3&SMA3>SMA1,-7,0);ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF(SMA3>SMA5&SMA5>SMA4&SMA4>SMA2&SMA2>SMA1,-7,0);ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF(SMA5>SMA4&SMA4>SMA1&SMA1>SMA3&SMA3>SMA2,-7,0);ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF(SMA5>SMA4&SMA4>SMA2&SMA2>SMA1&SMA1>SMA3,-7,0);ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF(SMA4>SMA3&SMA3>SMA5&SMA5>SMA2&SMA2>SMA1,-7,0);ConM7F.Name = "ConM7F";
			// Six orderings score -7.
			FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;M7.Name = "M7";
			FormulaData ConM8A = IF(SMA5>SMA3&SMA3>SMA4&SMA4>SMA1&SMA1>SMA2,-8,0);ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF(SMA4>SMA5&SMA5>SMA2&SMA2>SMA3&SMA3>SMA1,-8,0);ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF(SMA4>SMA5&SMA5>SMA3&SMA3>SMA1&SMA1>SMA2,-8,0);ConM8C.Name = "ConM8C";
			// Three orderings score -8.
			FormulaData M8 = ConM8A+ConM8B+ConM8C;M8.Name = "M8";
			// ConM9A to ConM9D mirror the 9 group; ConM9D's 4 > 5 > 3 > 2 > 1 is Con9A's ordering
			// read backwards.
			FormulaData ConM9A = IF(SMA5>SMA3&SMA3>SMA4&SMA4>SMA2&SMA2>SMA1,-9,0);ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF(SMA5>SMA4&SMA4>SMA2&SMA2>SMA3&SMA3>SMA1,-9,0);ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF(SMA5>SMA4&SMA4>SMA3&SMA3>SMA1&SMA1>SMA2,-9,0);ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF(SMA4>SMA5&SMA5>SMA3&SMA3>SMA2&SMA2>SMA1,-9,0);ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D;M9.Name = "M9";
			// The full reverse of P10: the close lowest and SMA5 highest.
			FormulaData M10 = IF(SMA5>SMA4&SMA4>SMA3&SMA3>SMA2&SMA2>SMA1,-10,0);M10.Name = "M10";
			// Total is the score of whichever listed ordering holds on the bar. A bar with equal
			// values among the five, or with an ordering that no term lists, gets 0. Example:
			// close 105, SMA2 102, SMA3 100, SMA4 98, SMA5 95 makes P10 10 and every other sum 0,
			// so Total is 10.
			FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
			// RT is Total shifted back one bar, so comparing Total with RT shows whether the score
			// rose or fell since the previous bar.
			FormulaData RT = REF(Total,1);RT.Name = "RT";RT.SetAttrs("width2,ColorBlue");
			SETTEXTVISIBLE(Total,false);
			SETTEXTVISIBLE(RT,false);
			// Shades between Total and RT on bars where the score rose, with one brush; the next
			// line uses a second brush where it fell. A bar with an unchanged score matches
			// neither condition and is not shaded.
			FormulaData FILLRGN1 = FILLRGN(Total>RT,Total,RT);FILLRGN1.SetAttrs("Brush#FF0000FF");
			FormulaData FILLRGN2 = FILLRGN(Total<RT,Total,RT);FILLRGN2.SetAttrs("Brush#FFFF0000");
			// Per-bar larger and smaller of Total and RT; with Total 7 and RT 5, mx is 7 and mn is
			// 5.
			FormulaData mx = MAX(Total,RT);mx.Name = "mx";
			FormulaData mn = MIN(Total,RT);mn.Name = "mn";
			// Positive band k fills between mn and level k while mn >= k, that is, while both
			// Total and RT are at least k. With Total 7 and RT 5, mn is 5, so bands 0 to 5 draw,
			// each from its own level up to 5 and overlapping below that, while bands 6 to 9 stay
			// off.
			FormulaData FILLRGN11 = FILLRGN(mn>=9,mn,9);FILLRGN11.SetAttrs("extendR,Brush#30008000");
			FormulaData FILLRGN12 = FILLRGN(mn>=8,mn,8);FILLRGN12.SetAttrs("extendLR,Brush#30008000");
			FormulaData FILLRGN13 = FILLRGN(mn>=7,mn,7);FILLRGN13.SetAttrs("extendLR,Brush#30008000");
			FormulaData FILLRGN14 = FILLRGN(mn>=6,mn,6);FILLRGN14.SetAttrs("extendLR,Brush#30008000");
			FormulaData FILLRGN15 = FILLRGN(mn>=5,mn,5);FILLRGN15.SetAttrs("extendLR,Brush#30008000");
			FormulaData FILLRGN16 = FILLRGN(mn>=4,mn,4);FILLRGN16.SetAttrs("extendLR,Brush#30008000");
			FormulaData FILLRGN17 = FILLRGN(mn>=3,mn,3);FILLRGN17.SetAttrs("extendLR,Brush#30008000");
			FormulaData FILLRGN18 = FILLRGN(mn>=2,mn,2);FILLRGN18.SetAttrs("extendLR,Brush#30008000");
			FormulaData FILLRGN19 = FILLRGN(mn>=1,mn,1);FILLRGN19.SetAttrs("extendLR,Brush#30008000");
			// The lowest positive band: it draws whenever both current and previous scores are 0
			// or above.
			FormulaData FILLRGN20 = FILLRGN(mn>=0,mn,0);FILLRGN20.SetAttrs("extendLR,Brush#30008000");
			// The negative stack mirrors the positive one using mx, filling from mx down to level
			// k while both values are at or below k. With Total -4 and RT -6, mx is -4, so bands 0
			// to -4 draw.
			FormulaData FILLRGN36 = FILLRGN(mx<=0,mx,0);FILLRGN36.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN35 = FILLRGN(mx<=-1,mx,-1);FILLRGN35.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN34 = FILLRGN(mx<=-2,mx,-2);FILLRGN34.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN33 = FILLRGN(mx<=-3,mx,-3);FILLRGN33.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN32 = FILLRGN(mx<=-4,mx,-4);FILLRGN32.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN31 = FILLRGN(mx<=-5,mx,-5);FILLRGN31.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN30 = FILLRGN(mx<=-6,mx,-6);FILLRGN30.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN29 = FILLRGN(mx<=-7,mx,-7);FILLRGN29.SetAttrs("extendLR,Brush#308B008B");
			FormulaData FILLRGN28 = FILLRGN(mx<=-8,mx,-8);FILLRGN28.SetAttrs("extendLR,Brush#308B008B");
			// Neither stack has a band at 10 or -10, so two consecutive scores of -10 are shaded
			// only from -9 down to -10, and two consecutive scores of 10 only from 9 up to 10.
			FormulaData FILLRGN27 = FILLRGN(mx<=-9,mx,-9);FILLRGN27.SetAttrs("extendLR,Brush#308B008B");
			// Only Total, RT and the fill series go into the package; the five SMA series and
			// every Con, P and M term serve only as inputs. The negative bands are listed from
			// level 0 down to -9.
			return new FormulaPackage(new FormulaData[]{
				Total,
				RT,
				FILLRGN1,
				FILLRGN2,
				FILLRGN11,
				FILLRGN12,
				FILLRGN13,
				FILLRGN14,
				FILLRGN15,
				FILLRGN16,
				FILLRGN17,
				FILLRGN18,
				FILLRGN19,
				FILLRGN20,
				FILLRGN36,
				FILLRGN35,
				FILLRGN34,
				FILLRGN33,
				FILLRGN32,
				FILLRGN31,
				FILLRGN30,
				FILLRGN29,
				FILLRGN28,
				FILLRGN27}
				,"");
		}
	}
}
