/*
 * Scores each bar by how five moving averages of the bar's mean price are ordered against each
 * other, and reports where that score drops through a threshold. The constructor registers the
 * five averaging periods and the threshold TL as user parameters. Run reads open, high, low and
 * close from the provider and averages them into one price series. It smooths that series with
 * five MA calls, tests the averages against a fixed table of complete orderings scored from -10 to
 * 10, and sums the matches into Total. Only the CROSSBELOW event of Total against TL goes back to
 * the caller.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// The UserCategory attribute tags the formula with the HK category.
	/// </summary>
	[UserCategory("HK")]
    public class HK_5_MA_Rank_Total_XBTL: FormulaBase
    {

        // 自動生成code for variables
        public  double  N1 ;  
	/// <summary>
	/// N1 to N5 are the periods handed to the five MA calls in Run, and TL is the level that Total
	/// is crossed against; each field shares its name with a parameter registered in the
	/// constructor.
	/// </summary>
	public  double  N2 ;  
	public  double  N3 ;  
	public  double  N4 ;  
	public  double  N5 ;  
	/// <summary>
	/// Table scores are whole numbers, so a fractional TL such as 2.5 places the threshold between
	/// the scores 2 and 3.
	/// </summary>
	public  double  TL ;  


        // 自動生成function 宣告參數
        public HK_5_MA_Rank_Total_XBTL() : base() 
        {
            //宣告參數
			AddParam("N1","3","0","100","",FormulaParamType.Normal);
			// The arguments are the name, the default as text, then a lower and an upper bound; N1
			// above defaults to 3 within 0 to 100, and N2 to N5 default to 5, 8, 13 and 21.
			AddParam("N2","5","0","200","",FormulaParamType.Normal);
			AddParam("N3","8","0","300","",FormulaParamType.Normal);
			AddParam("N4","13","0","400","",FormulaParamType.Normal);
			AddParam("N5","21","0","300","",FormulaParamType.Normal);
			// TL defaults to 0 and is bounded to -9.5 through 9.5, which lies strictly inside the
			// -10 to 10 span of the table scores.
			AddParam("TL","0","-9.5","9.5","",FormulaParamType.Normal);
		

        }
 
        /// <summary>
        /// Builds every series afresh on each call from the provider passed in, then wraps only the
        /// Event series in the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {      
            // The provider is stored before O, H, L, C and MA appear below, so those series are
            // built against the bars of this call.
            DataProvider = DP;
            // 自動生成function session code
            FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			// Price is the per-bar mean (O + H + L + C) / 4; for O=10, H=12, L=9 and C=11 it is 42
			// / 4 = 10.5. SMA1 to SMA5 average that same series over N1 to N5 bars, so with the
			// defaults SMA1 is the 3-bar and SMA5 the 21-bar average.
			FormulaData SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";
			FormulaData SMA5 = MA(Price, N5);
			SMA5.Name = "SMA5";
			// Each score term is an IF over a chain of four strict comparisons joined bar by bar
			// with &, which yields the score where the whole chain holds and 0 elsewhere. Four >
			// links over all five averages fix one complete strict order, so two different chains
			// cannot hold on the same bar, and a tie between any two averages fails every chain.
			// P10 is the order SMA1 > SMA2 > SMA3 > SMA4 > SMA5, which puts the shortest default
			// period on top.
			FormulaData P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5),10d,0d);
			P10.Name = "P10";
			// Each of Con9A to Con9D is the P10 order with one adjacent pair swapped: 5 with 4, 3
			// with 2, 2 with 1, and 4 with 3 respectively.
			FormulaData Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4),9d,0d);
			Con9A.Name = "Con9A";
			FormulaData Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5),9d,0d);
			Con9B.Name = "Con9B";
			FormulaData Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5),9d,0d);
			Con9C.Name = "Con9C";
			FormulaData Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5),9d,0d);
			Con9D.Name = "Con9D";
			// P9 adds the four 9-or-0 series; on a bar where SMA1 > SMA3 > SMA2 > SMA4 > SMA5,
			// Con9B alone is 9 and the others are 0, so P9 is 9.
			FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
			P9.Name = "P9";
			// From P8 down to P1, each group follows the same pattern as P9: every chain in the
			// group carries the group's score, and the group series is the sum of its terms.
			FormulaData Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4),8d,0d);
			Con8A.Name = "Con8A";
			FormulaData Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4),8d,0d);
			Con8B.Name = "Con8B";
			FormulaData Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5),8d,0d);
			Con8C.Name = "Con8C";
			FormulaData P8 = Con8A + Con8B + Con8C;
			P8.Name = "P8";
			FormulaData Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4),7d,0d);
			Con7A.Name = "Con7A";
			FormulaData Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5),7d,0d);
			Con7B.Name = "Con7B";
			FormulaData Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5),7d,0d);
			Con7C.Name = "Con7C";
			FormulaData Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3),7d,0d);
			Con7D.Name = "Con7D";
			FormulaData Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5),7d,0d);
			Con7E.Name = "Con7E";
			FormulaData Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5),7d,0d);
			Con7F.Name = "Con7F";
			FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
			P7.Name = "P7";
			FormulaData Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4),6d,0d);
			Con6A.Name = "Con6A";
			FormulaData Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4),6d,0d);
			Con6B.Name = "Con6B";
			FormulaData Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4),6d,0d);
			Con6C.Name = "Con6C";
			FormulaData Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5),6d,0d);
			Con6D.Name = "Con6D";
			FormulaData Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3),6d,0d);
			Con6E.Name = "Con6E";
			FormulaData Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5),6d,0d);
			Con6F.Name = "Con6F";
			FormulaData Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3),6d,0d);
			Con6G.Name = "Con6G";
			FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
			P6.Name = "P6";
			FormulaData Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4),5d,0d);
			Con5A.Name = "Con5A";
			FormulaData Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4),5d,0d);
			Con5B.Name = "Con5B";
			FormulaData Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3),5d,0d);
			Con5C.Name = "Con5C";
			FormulaData Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5),5d,0d);
			Con5D.Name = "Con5D";
			FormulaData Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3),5d,0d);
			Con5E.Name = "Con5E";
			FormulaData Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5),5d,0d);
			Con5F.Name = "Con5F";
			FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
			P5.Name = "P5";
			FormulaData Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4),4d,0d);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2),4d,0d);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5),4d,0d);
			Con4C.Name = "Con4C";
			FormulaData Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5),4d,0d);
			Con4D.Name = "Con4D";
			FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
			P4.Name = "P4";
			FormulaData Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4),3d,0d);
			Con3A.Name = "Con3A";
			FormulaData Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4),3d,0d);
			Con3B.Name = "Con3B";
			FormulaData Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3),3d,0d);
			Con3C.Name = "Con3C";
			FormulaData Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2),3d,0d);
			Con3D.Name = "Con3D";
			FormulaData Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5),3d,0d);
			Con3E.Name = "Con3E";
			FormulaData Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2),3d,0d);
			Con3F.Name = "Con3F";
			FormulaData Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3),3d,0d);
			Con3G.Name = "Con3G";
			FormulaData Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5),3d,0d);
			Con3H.Name = "Con3H";
			FormulaData Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5),3d,0d);
			Con3I.Name = "Con3I";
			FormulaData Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5),3d,0d);
			Con3J.Name = "Con3J";
			// P3 and P1 are the largest positive groups, at ten chains each; P2 has six.
			FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
			P3.Name = "P3";
			FormulaData Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4),2d,0d);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4),2d,0d);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2),2d,0d);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3),2d,0d);
			Con2D.Name = "Con2D";
			FormulaData Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5),2d,0d);
			Con2E.Name = "Con2E";
			FormulaData Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3),2d,0d);
			Con2F.Name = "Con2F";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
			P2.Name = "P2";
			FormulaData Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4),1d,0d);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2),1d,0d);
			Con1B.Name = "Con1B";
			FormulaData Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3),1d,0d);
			Con1C.Name = "Con1C";
			FormulaData Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2),1d,0d);
			Con1D.Name = "Con1D";
			FormulaData Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3),1d,0d);
			Con1E.Name = "Con1E";
			FormulaData Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2),1d,0d);
			Con1F.Name = "Con1F";
			FormulaData Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5),1d,0d);
			Con1G.Name = "Con1G";
			FormulaData Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3),1d,0d);
			Con1H.Name = "Con1H";
			FormulaData Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5),1d,0d);
			Con1I.Name = "Con1I";
			FormulaData Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5),1d,0d);
			Con1J.Name = "Con1J";
			FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
			P1.Name = "P1";
			// From here the chains score -1 down to -10. The groups M1 to M10 hold 10, 6, 10, 4,
			// 6, 7, 6, 3, 4 and 1 chains, the same sizes as P1 to P10.
			FormulaData ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4),-1d,0d);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4),-1d,0d);
			ConM1B.Name = "ConM1B";
			FormulaData ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4),-1d,0d);
			ConM1C.Name = "ConM1C";
			FormulaData ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3),-1d,0d);
			ConM1D.Name = "ConM1D";
			FormulaData ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1),-1d,0d);
			ConM1E.Name = "ConM1E";
			FormulaData ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1),-1d,0d);
			ConM1F.Name = "ConM1F";
			FormulaData ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3),-1d,0d);
			ConM1G.Name = "ConM1G";
			FormulaData ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1),-1d,0d);
			ConM1H.Name = "ConM1H";
			FormulaData ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2),-1d,0d);
			ConM1I.Name = "ConM1I";
			FormulaData ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3),-1d,0d);
			ConM1J.Name = "ConM1J";
			FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
			M1.Name = "M1";
			FormulaData ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3),-2d,0d);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4),-2d,0d);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1),-2d,0d);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3),-2d,0d);
			ConM2D.Name = "ConM2D";
			FormulaData ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2),-2d,0d);
			ConM2E.Name = "ConM2E";
			FormulaData ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2),-2d,0d);
			ConM2F.Name = "ConM2F";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
			M2.Name = "M2";
			FormulaData ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4),-3d,0d);
			ConM3A.Name = "ConM3A";
			FormulaData ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4),-3d,0d);
			ConM3B.Name = "ConM3B";
			FormulaData ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2),-3d,0d);
			ConM3C.Name = "ConM3C";
			FormulaData ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1),-3d,0d);
			ConM3D.Name = "ConM3D";
			FormulaData ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2),-3d,0d);
			ConM3E.Name = "ConM3E";
			FormulaData ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3),-3d,0d);
			ConM3F.Name = "ConM3F";
			FormulaData ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1),-3d,0d);
			ConM3G.Name = "ConM3G";
			FormulaData ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1),-3d,0d);
			ConM3H.Name = "ConM3H";
			FormulaData ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3),-3d,0d);
			ConM3I.Name = "ConM3I";
			FormulaData ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1),-3d,0d);
			ConM3J.Name = "ConM3J";
			FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
			M3.Name = "M3";
			FormulaData ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4),-4d,0d);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2),-4d,0d);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1),-4d,0d);
			ConM4C.Name = "ConM4C";
			FormulaData ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1),-4d,0d);
			ConM4D.Name = "ConM4D";
			FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
			M4.Name = "M4";
			FormulaData ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2),-5d,0d);
			ConM5A.Name = "ConM5A";
			FormulaData ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1),-5d,0d);
			ConM5B.Name = "ConM5B";
			FormulaData ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3),-5d,0d);
			ConM5C.Name = "ConM5C";
			FormulaData ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2),-5d,0d);
			ConM5D.Name = "ConM5D";
			FormulaData ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3),-5d,0d);
			ConM5E.Name = "ConM5E";
			FormulaData ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1),-5d,0d);
			ConM5F.Name = "ConM5F";
			FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
			M5.Name = "M5";
			FormulaData ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1),-6d,0d);
			ConM6A.Name = "ConM6A";
			FormulaData ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2),-6d,0d);
			ConM6B.Name = "ConM6B";
			FormulaData ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1),-6d,0d);
			ConM6C.Name = "ConM6C";
			FormulaData ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3),-6d,0d);
			ConM6D.Name = "ConM6D";
			FormulaData ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2),-6d,0d);
			ConM6E.Name = "ConM6E";
			FormulaData ConM6F = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3),-6d,0d);
			ConM6F.Name = "ConM6F";
			FormulaData ConM6G = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2),-6d,0d);
			ConM6G.Name = "ConM6G";
			FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
			M6.Name = "M6";
			FormulaData ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1),-7d,0d);
			ConM7A.Name = "ConM7A";
			FormulaData ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1),-7d,0d);
			ConM7B.Name = "ConM7B";
			FormulaData ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1),-7d,0d);
			ConM7C.Name = "ConM7C";
			FormulaData ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2),-7d,0d);
			ConM7D.Name = "ConM7D";
			FormulaData ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3),-7d,0d);
			ConM7E.Name = "ConM7E";
			FormulaData ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1),-7d,0d);
			ConM7F.Name = "ConM7F";
			FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
			M7.Name = "M7";
			FormulaData ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2),-8d,0d);
			ConM8A.Name = "ConM8A";
			FormulaData ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1),-8d,0d);
			ConM8B.Name = "ConM8B";
			FormulaData ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2),-8d,0d);
			ConM8C.Name = "ConM8C";
			FormulaData M8 = ConM8A + ConM8B + ConM8C;
			M8.Name = "M8";
			// The negative chains can be read as positive chains reversed; for example, ConM9D,
			// SMA4 > SMA5 > SMA3 > SMA2 > SMA1, is Con9A written backwards.
			FormulaData ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1),-9d,0d);
			ConM9A.Name = "ConM9A";
			FormulaData ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1),-9d,0d);
			ConM9B.Name = "ConM9B";
			FormulaData ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2),-9d,0d);
			ConM9C.Name = "ConM9C";
			FormulaData ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1),-9d,0d);
			ConM9D.Name = "ConM9D";
			FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
			M9.Name = "M9";
			// M10 is the P10 chain fully reversed, with the longest default average on top and
			// SMA1 at the bottom, and it scores -10.
			FormulaData M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1),-10d,0d);
			M10.Name = "M10";
			// On each bar, Total is the sum of the scores of every listed chain that holds. The
			// table lists 114 chains, 57 positive and 57 negative, while five averages admit 120
			// strict orders, so some strict orders score 0 along with every bar that has a tie.
			// For a bar in the P10 order, Total is 10; for the M10 order, it is -10.
			FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			// A drawing attribute string is attached to Total; the returned package holds Event
			// and not Total.
			Total.SetAttrs("Width2,  ColorBlack");
			// Event marks bars where Total moves from above TL to below it; with TL at 0, a Total
			// of 3 on one bar followed by -1 on the next marks the second bar.
			FormulaData Event = CROSSBELOW(Total,TL); 
			Event.Name = "Event";
			// The package carries the single Event series, so any caller sees only the crossing
			// and none of the score series.
			return new FormulaPackage(new []{Event},"");
         
        }
	
 
		/// <summary>
		/// The display name reported for this formula is "Event", the same as the name of the
		/// series it returns.
		/// </summary>
		public override string LongName => "Event";
		public override string Description => "";
	}
}
