/*
 * Builds a trend-dependent volatility stop from bar data. Run averages each bar's open, high, low
 * and close, takes five moving averages of that average, and scores each bar from the strict order
 * of the five averages. Rankings near fully rising score toward +10 and rankings near fully
 * falling score toward -10. The summed score picks the side: when it is positive, stop levels are
 * hung below recent highs, otherwise above recent lows. Bands are sized from the average and
 * spread of a two-bar range. The constructor registers the five periods as parameters, and only
 * the two filled regions between the widest stop levels are returned.
 */
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class in the HK category; all of its work happens in Run, driven by the five period
    /// fields.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_5_MA_Rank_5_6 : FormulaBase
    {
		#region Fields
		
		/// <summary>
		/// Averaging periods read by Run, from fastest to slowest with the defaults from the
		/// constructor. The scoring only makes sense if N1 &lt; N2 &lt; N3 &lt; N4 &lt; N5.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		
#endregion

		// IMPORT from eSignal - Dev_Stop_w_5_MA_Rank_5_b6.efs
		// MA replaced by SMA -  Only 5 MA's; NO WMA's or EMA's.
		
		public override string LongName
		{
			get { return "Dev Stop"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}

    	/// <summary>
    	/// Registers one parameter per period field; each name matches a public field N1–N5, with
    	/// defaults 3, 5, 8, 13 and 21.
    	/// </summary>
    	public HK_Dev_Stop_w_5_MA_Rank_5_6()
        {
			AddParam("N1", "3", "0", "100", "");
			AddParam("N2", "5", "0", "200", "");
			AddParam("N3", "8", "0", "300", "");
			AddParam("N4", "13", "0", "400", "");
			AddParam("N5", "21", "0", "300", "");
        }

        /// <summary>
        /// Builds every series as a whole-series expression in one pass. The steps run in order:
        /// price, averages, ranking score, then stop levels, then the filled regions.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
			// The provider is stored before any price series is touched, since all expressions
			// below read O, H, L and C.
			this.DataProvider = DP;

			// Per-bar mean of the four prices, e.g. O=10, H=12, L=8, C=11 gives 41/4 = 10.25.
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			// SMA1 through SMA5 use periods N1 through N5, so with defaults SMA1 reacts fastest
			// and SMA5 slowest.
			FormulaData SMA1 = MA(Price,N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price,N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price,N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price,N4);
			SMA4.Name = "SMA4";
			FormulaData SMA5 = MA(Price,N5);
			SMA5.Name = "SMA5";

			//PERFECT  +5 TO +10 
			FormulaData P10 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,10,0);P10.Name="P10";
			
			//GOOD  +9 TO -5 
			FormulaData Con9A = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4,9,0);Con9A.Name="Con9A";
			// Each IF tests one complete strict ranking of all five averages and yields the
			// group's score or 0. For example, SMA1=105, SMA2=104, SMA3=103, SMA5=102, SMA4=101
			// matches Con9A, one swap away from the fully rising order that P10 needs.
			FormulaData Con9B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5,9,0);Con9B.Name="Con9B";
			FormulaData Con9C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,9,0);Con9C.Name="Con9C";
			FormulaData Con9D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5,9,0);Con9D.Name="Con9D";
			// Con9A–Con9D are four distinct full rankings, and two different full rankings cannot
			// hold on the same bar. So the sum is 9 or 0.
			FormulaData P9 = Con9A+Con9B+Con9C+Con9D;P9.Name="P9";
			
			//BAD  +8 TO -5 
			FormulaData Con8A = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,8,0);Con8A.Name="Con8A";
			// The BAD group continues the pattern: each ranking adds 8 when matched, and P8 is 8
			// or 0 because its three rankings differ.
			FormulaData Con8B = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4,8,0);Con8B.Name="Con8B";
			FormulaData Con8C = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5,8,0);Con8C.Name="Con8C";
			FormulaData P8 = Con8A+Con8B+Con8C;P8.Name="P8";

			//WORSE  +7 TO -5 
			FormulaData Con7A = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,7,0);Con7A.Name="Con7A";
			// Rankings in the 7 group move further from the fully rising order, e.g. Con7D puts
			// SMA3 last.
			FormulaData Con7B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,7,0);Con7B.Name="Con7B";
			FormulaData Con7C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,7,0);Con7C.Name="Con7C";
			FormulaData Con7D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,7,0);Con7D.Name="Con7D";
			FormulaData Con7E = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,7,0);Con7E.Name="Con7E";
			FormulaData Con7F = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5,7,0);Con7F.Name="Con7F";
			FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;P7.Name="P7";

			//WORSE  +6 TO -5 
			FormulaData Con6A = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,6,0);Con6A.Name="Con6A";
			// Matching is exact, so a ranking placed in the wrong group changes that bar's score
			// silently. Each group should hold only rankings that have not already been listed.
			FormulaData Con6B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,6,0);Con6B.Name="Con6B";
			FormulaData Con6C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,6,0);Con6C.Name="Con6C";
			FormulaData Con6D = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5,6,0);Con6D.Name="Con6D";
			FormulaData Con6E = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3,6,0);Con6E.Name="Con6E";
			FormulaData Con6F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5,6,0);Con6F.Name="Con6F";
			FormulaData Con6G = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3,6,0);Con6G.Name="Con6G";
			FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name="P6";

			//WEAK  +5 TO -5 
			FormulaData Con5A = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4,5,0);Con5A.Name="Con5A";
			// Like every condition here, the comparisons are strict; if any two averages are equal
			// on a bar, no condition in any group is true.
			FormulaData Con5B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,5,0);Con5B.Name="Con5B";
			FormulaData Con5C = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3,5,0);Con5C.Name="Con5C";
			FormulaData Con5D = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5,5,0);Con5D.Name="Con5D";
			FormulaData Con5E = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,5,0);Con5E.Name="Con5E";
			FormulaData Con5F = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5,5,0);Con5F.Name="Con5F";
			FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;P5.Name="P5";

			//NEUTRAL  +4 TO -5 
			FormulaData Con4A = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4,4,0);Con4A.Name="Con4A";
			// The 4 group keeps SMA1 above SMA5 in every listed ranking, but the middle averages
			// are scrambled.
			FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2,4,0);Con4B.Name="Con4B";
			FormulaData Con4C = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,4,0);Con4C.Name="Con4C";
			FormulaData Con4D = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5,4,0);Con4D.Name="Con4D";
			FormulaData P4 = Con4A+Con4B+Con4C+Con4D;P4.Name="P4";

			//WEAK  +3 TO -5 
			FormulaData Con3A = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,3,0);Con3A.Name="Con3A";
			// The lower positive groups (3, 2, 1) still score above zero, so they still put the
			// stop on the long side.
			FormulaData Con3B = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,3,0);Con3B.Name="Con3B";
			FormulaData Con3C = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,3,0);Con3C.Name="Con3C";
			FormulaData Con3D = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,3,0);Con3D.Name="Con3D";
			FormulaData Con3E = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5,3,0);Con3E.Name="Con3E";
			FormulaData Con3F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,3,0);Con3F.Name="Con3F";
			FormulaData Con3G = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,3,0);Con3G.Name="Con3G";
			FormulaData Con3H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,3,0);Con3H.Name="Con3H";
			FormulaData Con3I = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,3,0);Con3I.Name="Con3I";
			FormulaData Con3J = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5,3,0);Con3J.Name="Con3J";
			FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;P3.Name="P3";

			//WEAK  +2 TO -5 
			FormulaData Con2A = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4,2,0);Con2A.Name="Con2A";
			// Each group total is formed by plain addition of its IF results, so adding a ranking
			// to a group means adding its Con term to the group sum as well.
			FormulaData Con2B = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,2,0);Con2B.Name="Con2B";
			FormulaData Con2C = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,2,0);Con2C.Name="Con2C";
			FormulaData Con2D = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,2,0);Con2D.Name="Con2D";
			FormulaData Con2E = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5,2,0);Con2E.Name="Con2E";
			FormulaData Con2F = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,2,0);Con2F.Name="Con2F";
			FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;P2.Name="P2";

			//WEAK  +1 TO -5 
			FormulaData Con1A = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,1,0);Con1A.Name="Con1A";
			// P1 is the lowest positive score; the next block starts the negative side.
			FormulaData Con1B = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,1,0);Con1B.Name="Con1B";
			FormulaData Con1C = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3,1,0);Con1C.Name="Con1C";
			FormulaData Con1D = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,1,0);Con1D.Name="Con1D";
			FormulaData Con1E = IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,1,0);Con1E.Name="Con1E";
			FormulaData Con1F = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,1,0);Con1F.Name="Con1F";
			FormulaData Con1G = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5,1,0);Con1G.Name="Con1G";
			FormulaData Con1H = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,1,0);Con1H.Name="Con1H";
			FormulaData Con1I = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,1,0);Con1I.Name="Con1I";
			FormulaData Con1J = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,1,0);Con1J.Name="Con1J";
			FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;P1.Name="P1";

			//WEAK  -1 TO -10 
			FormulaData ConM1A = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1,0);ConM1A.Name="ConM1A";
			// The negative groups mirror the positive ones, e.g. ConM9D (4>5>3>2>1) is Con9A
			// (1>2>3>5>4) read backwards. M10 is the reverse of P10.
			FormulaData ConM1B = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,-1,0);ConM1B.Name="ConM1B";
			FormulaData ConM1C = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1,0);ConM1C.Name="ConM1C";
			FormulaData ConM1D = IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,-1,0);ConM1D.Name="ConM1D";
			FormulaData ConM1E = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1,0);ConM1E.Name="ConM1E";
			FormulaData ConM1F = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1,0);ConM1F.Name="ConM1F";
			FormulaData ConM1G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,-1,0);ConM1G.Name="ConM1G";
			FormulaData ConM1H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1,0);ConM1H.Name="ConM1H";
			FormulaData ConM1I = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1,0);ConM1I.Name="ConM1I";
			FormulaData ConM1J = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1,0);ConM1J.Name="ConM1J";
			FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;M1.Name="M1";

			//WEAK  -2 TO -10 
			FormulaData ConM2A = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2,0);ConM2A.Name="ConM2A";
			// Every negative score makes Total negative, which switches the stop to the short side
			// below.
			FormulaData ConM2B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2,0);ConM2B.Name="ConM2B";
			FormulaData ConM2C = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,-2,0);ConM2C.Name="ConM2C";
			FormulaData ConM2D = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2,0);ConM2D.Name="ConM2D";
			FormulaData ConM2E = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2,0);ConM2E.Name="ConM2E";
			FormulaData ConM2F = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2,0);ConM2F.Name="ConM2F";
			FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;M2.Name="M2";

			//BAD  -3 TO -10 
			FormulaData ConM3A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3,0);ConM3A.Name="ConM3A";
			// The -3 group, like the others, only ever contributes its value or 0 per ranking.
			FormulaData ConM3B = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3,0);ConM3B.Name="ConM3B";
			FormulaData ConM3C = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,-3,0);ConM3C.Name="ConM3C";
			FormulaData ConM3D = IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3,0);ConM3D.Name="ConM3D";
			FormulaData ConM3E = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3,0);ConM3E.Name="ConM3E";
			FormulaData ConM3F = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3,0);ConM3F.Name="ConM3F";
			FormulaData ConM3G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3,0);ConM3G.Name="ConM3G";
			FormulaData ConM3H = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3,0);ConM3H.Name="ConM3H";
			FormulaData ConM3I = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3,0);ConM3I.Name="ConM3I";
			FormulaData ConM3J = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3,0);ConM3J.Name="ConM3J";
			FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;M3.Name="M3";

			//WORSE -4 TO -10 
			FormulaData ConM4A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4,0);ConM4A.Name="ConM4A";
			// In the -4 group, ConM4A–ConM4D each lead with SMA5 or SMA2 on top.
			FormulaData ConM4B = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4,0);ConM4B.Name="ConM4B";
			FormulaData ConM4C = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4,0);ConM4C.Name="ConM4C";
			FormulaData ConM4D = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,-4,0);ConM4D.Name="ConM4D";
			FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D;M4.Name="M4";

			//WORSE  -5 TO -10 
			FormulaData ConM5A = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5,0);ConM5A.Name="ConM5A";
			// The -5 group continues the reverse pattern, with the slower averages ranked above
			// the faster ones.
			FormulaData ConM5B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5,0);ConM5B.Name="ConM5B";
			FormulaData ConM5C = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5,0);ConM5C.Name="ConM5C";
			FormulaData ConM5D = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5,0);ConM5D.Name="ConM5D";
			FormulaData ConM5E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,-5,0);ConM5E.Name="ConM5E";
			FormulaData ConM5F = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,-5,0);ConM5F.Name="ConM5F";
			FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;M5.Name="M5";

			//WORSE -6 TO -10 
			FormulaData ConM6A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6,0);ConM6A.Name="ConM6A";
			// The -6 group has seven rankings, the same size as the +6 group.
			FormulaData ConM6B = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6,0);ConM6B.Name="ConM6B";
			FormulaData ConM6C = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,-6,0);ConM6C.Name="ConM6C";
			FormulaData ConM6D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-6,0);ConM6D.Name="ConM6D";
			FormulaData ConM6E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,-6,0);ConM6E.Name="ConM6E";
			FormulaData ConM6F = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6,0);ConM6F.Name="ConM6F";
			FormulaData ConM6G = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6,0);ConM6G.Name="ConM6G";
			FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;M6.Name="M6";

			//WORSE -7 TO -10 
			FormulaData ConM7A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7,0);ConM7A.Name="ConM7A";
			// In the -7 group, SMA1 or SMA2 sits at or near the bottom in each ranking.
			FormulaData ConM7B = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7,0);ConM7B.Name="ConM7B";
			FormulaData ConM7C = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7,0);ConM7C.Name="ConM7C";
			FormulaData ConM7D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-7,0);ConM7D.Name="ConM7D";
			FormulaData ConM7E = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-7,0);ConM7E.Name="ConM7E";
			FormulaData ConM7F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,-7,0);ConM7F.Name="ConM7F";
			FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;M7.Name="M7";

			//ACT LIKE  -8 TO -10 
			FormulaData ConM8A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8,0);ConM8A.Name="ConM8A";
			// The -8 group has three rankings, the same count as the +8 group.
			FormulaData ConM8B = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,-8,0);ConM8B.Name="ConM8B";
			FormulaData ConM8C = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8,0);ConM8C.Name="ConM8C";
			FormulaData M8 = ConM8A+ConM8B+ConM8C;M8.Name="M8";

			//WORST  -9 TO -10 
			FormulaData ConM9A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9,0);ConM9A.Name="ConM9A";
			// The -9 group rankings are each one swap away from the fully falling order.
			FormulaData ConM9B = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9,0);ConM9B.Name="ConM9B";
			FormulaData ConM9C = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9,0);ConM9C.Name="ConM9C";
			FormulaData ConM9D = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9,0);ConM9D.Name="ConM9D";
			FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D;M9.Name="M9";

			//ROCK BOTTOM -10 
			FormulaData M10 = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-10,0);M10.Name="M10";

			// Total is the score of whichever listed ranking matches the bar. Ties between
			// averages, or an order that matches none of the listed rankings, leave it at 0.
			// Below, 0 takes the short branch, yet it fills neither region.
			FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
			Total.Name = "Total";
			// Display attributes for the score series.
			Total.SetAttrs("Width2,  ColorBlack");

			// these 3 lines are the magic behind the STOP
			FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);AVTR.Name="AVTR";
			// AVTR, on the line above, is the 20-bar average of the two-bar range: the highest
			// high of the current and previous bar minus their lowest low. For example, highs 10
			// and 11 with lows 9 and 9.5 give a range of 2. SD is the 20-bar standard deviation of
			// that same range.
			FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);SD.Name="SD";
			// When Total > 0, each bar's candidate is H - AVTR - 4*SD, and the stop is the highest
			// candidate of the last 20 bars. Otherwise it is the lowest L + AVTR + 4*SD of the
			// last 20 bars. For example, H=50, AVTR=1.5 and SD=0.25 give a candidate of 47.5.
			FormulaData Val6 = IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));Val6.Name="Val6";Val6.SetAttrs("crossdot");
			// Uses the same formula with 3*SD. Since SD is non-negative, the long-side candidate
			// is never below Val6's on the same bar, so Val5 ≥ Val6 after the 20-bar maximum.
			FormulaData Val5 = IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));Val5.Name="Val5";Val5.SetAttrs("crossdot");
			FormulaData Val4 = IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));Val4.Name="Val4";Val4.SetAttrs("crossdot");
			// Val3 and Val4 step the offset through 1 and 2 standard deviations, so on the long
			// side the levels run Val1 ≥ Val2 ≥ … ≥ Val6.
			FormulaData Val3 = IF(Total>0,HHV(H-AVTR-1*SD,20),LLV(L+AVTR+1*SD,20));Val3.Name="Val3";Val3.SetAttrs("crossdot");
			// Val2 uses no standard-deviation term, only the average range.
			FormulaData Val2 = IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20));Val2.Name="Val2";Val2.SetAttrs("crossdot");
			// The sign of SD flips here: Val1 lies one SD closer to price than Val2 on either
			// side, e.g. 50 - 1.5 + 0.25 = 48.75.
			FormulaData Val1 = IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));Val1.Name="Val1";Val1.SetAttrs("crossdot");
			// Fills between the two widest levels, Val5 and Val6, only on bars where Total > 0.
			FormulaData Bull_Region = FILLRGN(Total>0,Val5,Val6);Bull_Region.SetAttrs("ExtendLR,Brush#25FF0000");
			// Fills between the same two levels with a different brush, only on bars where Total <
			// 0. Bars with Total = 0 get neither fill.
			FormulaData Bear_Region = FILLRGN(Total<0,Val5,Val6);Bear_Region.SetAttrs("ExtendLR,Brush#45FF0000");

            // Only the two regions go into the returned package.
            return new FormulaPackage(new FormulaData[] { Bull_Region,Bear_Region }, "");
        }
	}
}
