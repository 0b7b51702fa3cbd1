/*
 * Scores, bar by bar, how five exponential averages of the bar's mean price are ordered, then
 * shades a stop band placed below price when that score is positive and above it otherwise. Run
 * builds the averages from the N1..N5 lengths registered in the constructor and tests many strict
 * orderings, each worth a fixed score from +10 to -10. It adds all of them into Total. Total picks
 * the side for levels built from a 20-bar mean and standard deviation of the two-bar high-low
 * range. Only the two shaded regions between Val4 and Val5 are returned to the host.
 */
namespace VALLATRO.HK
{
/// <summary>
/// The class is listed under the "LANDERA" user category. Its five inputs are the EMA lengths,
/// ordered shortest to longest by default (3, 5, 8, 13, 21).
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("HK")]
 public class HK_Dev_Stop_w_5_EMA_Rank_4_5:JalveVel.Edge.Scripting.FormulaBase
{
	//input
	public double N1; 
	public double N2; 
	public double N3; 
	public double N4; 
	public double N5;
	
	/// <summary>
	/// Registers one parameter per length field, each under the name of the public double that Run
	/// later reads as an EMA length; the second argument carries the default listed in the class
	/// summary.
	/// </summary>
	public   HK_Dev_Stop_w_5_EMA_Rank_4_5()
	{
	// default in parm
		AddParam("N1", "3", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.PARAM_NORMAL);
		AddParam("N2", "5", "0", "200", "", JalveVel.Edge.Scripting.FormulaParamType.PARAM_NORMAL);
		AddParam("N3", "8", "0", "300", "", JalveVel.Edge.Scripting.FormulaParamType.PARAM_NORMAL);
		AddParam("N4", "13", "0", "400", "", JalveVel.Edge.Scripting.FormulaParamType.PARAM_NORMAL);
		AddParam("N5", "21", "0", "300", "", JalveVel.Edge.Scripting.FormulaParamType.PARAM_NORMAL);
}
/// <summary>
/// Builds the whole indicator as one chain of series expressions. Each later step reads series
/// defined above it, so the statements cannot be reordered past the names they use.
/// </summary>
public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
{
	// The provider is assigned before O, H, L or C are read on the next line, so every series
	// below is built from the data passed into this call.
	DataProvider =  DP;	// Always  mandatory 
	
	// Price is the plain mean of the four bar prices, for example (10 + 12 + 9 + 11) / 4 = 10.5.
	JalveVel.Edge.Scripting.FormulaData Price = (O + H + L + C)/ 4;Price.Name="Price";
	// SMA1..SMA5 are EMAs of Price, despite their names. With the default lengths 3, 5, 8, 13 and
	// 21, SMA1 follows Price most closely and SMA5 lags most.
	JalveVel.Edge.Scripting.FormulaData SMA1 = EMA(Price,N1);SMA1.Name="SMA1";
	JalveVel.Edge.Scripting.FormulaData SMA2 = EMA(Price,N2);SMA2.Name="SMA2";
	JalveVel.Edge.Scripting.FormulaData SMA3 = EMA(Price,N3);SMA3.Name="SMA3";
	JalveVel.Edge.Scripting.FormulaData SMA4 = EMA(Price,N4);SMA4.Name="SMA4";
	JalveVel.Edge.Scripting.FormulaData SMA5 = EMA(Price,N5);SMA5.Name="SMA5";
	
	
	// Each condition joins four strict comparisons with &, so all four must hold and the five
	// averages must be in exactly the stated order. Any tie between two averages makes the term 0.
	// Example: 105, 104, 103, 102, 101 gives 10 here.
	JalveVel.Edge.Scripting.FormulaData P10 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA5,10,0	);P10.Name="P10";
	// The four 9-point orderings are P10's order with exactly one adjacent pair swapped: 4/5 here,
	// then 2/3, 1/2 and 3/4 in the next three lines.
	JalveVel.Edge.Scripting.FormulaData Con9A = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4,9,0	);Con9A.Name="Con9A";
	JalveVel.Edge.Scripting.FormulaData Con9B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5,9,0	);Con9B.Name="Con9B";
	JalveVel.Edge.Scripting.FormulaData Con9C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5,9,0	);Con9C.Name="Con9C";
	JalveVel.Edge.Scripting.FormulaData Con9D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5,9,0	);Con9D.Name="Con9D";
	// Two different strict orderings cannot hold on the same bar, so at most one of these four
	// fires, and P9 is either 9 or 0.
	JalveVel.Edge.Scripting.FormulaData P9 = Con9A+Con9B+Con9C+Con9D;P9.Name="P9";
	
	// Each 8-point ordering is P10's order with two separate adjacent pairs swapped. Con8A, for
	// example, swaps 2/3 and 4/5.
	JalveVel.Edge.Scripting.FormulaData Con8A = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4,8,0	);Con8A.Name="Con8A";
	JalveVel.Edge.Scripting.FormulaData Con8B = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4,8,0	);Con8B.Name="Con8B";
	JalveVel.Edge.Scripting.FormulaData Con8C = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5,8,0	);Con8C.Name="Con8C";
	JalveVel.Edge.Scripting.FormulaData P8 = Con8A+Con8B+Con8C;P8.Name="P8";
	// Each lower group lists further complete orderings of the five averages with one shared score
	// per group. The group sums below work the same way as P9.
	JalveVel.Edge.Scripting.FormulaData Con7A = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4,7,0	);Con7A.Name="Con7A";
	JalveVel.Edge.Scripting.FormulaData Con7B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5,7,0	);Con7B.Name="Con7B";
	JalveVel.Edge.Scripting.FormulaData Con7C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5,7,0	);Con7C.Name="Con7C";
	JalveVel.Edge.Scripting.FormulaData Con7D = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3,7,0	);Con7D.Name="Con7D";
	JalveVel.Edge.Scripting.FormulaData Con7E = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5,7,0	);Con7E.Name="Con7E";
	JalveVel.Edge.Scripting.FormulaData Con7F = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5,7,0	);Con7F.Name="Con7F";
	JalveVel.Edge.Scripting.FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;P7.Name="P7";
	// The 6-point group has seven orderings. Each one is distinct, so P6 can only be 6 or 0.
	JalveVel.Edge.Scripting.FormulaData Con6A = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4,6,0	);Con6A.Name="Con6A";
	JalveVel.Edge.Scripting.FormulaData Con6B = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4,6,0	);Con6B.Name="Con6B";
	JalveVel.Edge.Scripting.FormulaData Con6C = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4,6,0	);Con6C.Name="Con6C";
	JalveVel.Edge.Scripting.FormulaData Con6D = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5,6,0	);Con6D.Name="Con6D";
	JalveVel.Edge.Scripting.FormulaData Con6E = IF(SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3,6,0	);Con6E.Name="Con6E";
	JalveVel.Edge.Scripting.FormulaData Con6F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5,6,0	);Con6F.Name="Con6F";
	JalveVel.Edge.Scripting.FormulaData Con6G = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3,6,0	);Con6G.Name="Con6G";
	JalveVel.Edge.Scripting.FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name="P6";
	JalveVel.Edge.Scripting.FormulaData Con5A = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4,5,0	);Con5A.Name="Con5A";
	JalveVel.Edge.Scripting.FormulaData Con5B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4,5,0	);Con5B.Name="Con5B";
	JalveVel.Edge.Scripting.FormulaData Con5C = IF(SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA3,5,0	);Con5C.Name="Con5C";
	JalveVel.Edge.Scripting.FormulaData Con5D = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5,5,0	);Con5D.Name="Con5D";
	JalveVel.Edge.Scripting.FormulaData Con5E = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3,5,0	);Con5E.Name="Con5E";
	JalveVel.Edge.Scripting.FormulaData Con5F = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA5,5,0	);Con5F.Name="Con5F";
	JalveVel.Edge.Scripting.FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;P5.Name="P5";
	
	// The 4-point group lists four orderings in which the lead average is SMA1, SMA2 or SMA4.
	JalveVel.Edge.Scripting.FormulaData Con4A = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4,4,0	);Con4A.Name="Con4A";
	JalveVel.Edge.Scripting.FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2,4,0	);Con4B.Name="Con4B";
	JalveVel.Edge.Scripting.FormulaData Con4C = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5,4,0	);Con4C.Name="Con4C";
	JalveVel.Edge.Scripting.FormulaData Con4D = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA5,4,0	);Con4D.Name="Con4D";
	JalveVel.Edge.Scripting.FormulaData P4 = Con4A+Con4B+Con4C+Con4D;P4.Name="P4";
	// The 3-point group has ten orderings, and P3 sums them as above.
	JalveVel.Edge.Scripting.FormulaData Con3A = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4,3,0	);Con3A.Name="Con3A";
	JalveVel.Edge.Scripting.FormulaData Con3B = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4,3,0	);Con3B.Name="Con3B";
	JalveVel.Edge.Scripting.FormulaData Con3C = IF(SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3,3,0	);Con3C.Name="Con3C";
	JalveVel.Edge.Scripting.FormulaData Con3D = IF(SMA1>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2,3,0	);Con3D.Name="Con3D";
	JalveVel.Edge.Scripting.FormulaData Con3E = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5,3,0	);Con3E.Name="Con3E";
	JalveVel.Edge.Scripting.FormulaData Con3F = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2,3,0	);Con3F.Name="Con3F";
	JalveVel.Edge.Scripting.FormulaData Con3G = IF(SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3,3,0	);Con3G.Name="Con3G";
	JalveVel.Edge.Scripting.FormulaData Con3H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5,3,0	);Con3H.Name="Con3H";
	JalveVel.Edge.Scripting.FormulaData Con3I = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA5,3,0	);Con3I.Name="Con3I";
	JalveVel.Edge.Scripting.FormulaData Con3J = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA5,3,0	);Con3J.Name="Con3J";
	JalveVel.Edge.Scripting.FormulaData P3 = Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;P3.Name="P3";
	JalveVel.Edge.Scripting.FormulaData Con2A = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4,2,0	);Con2A.Name="Con2A";
	JalveVel.Edge.Scripting.FormulaData Con2B = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4,2,0	);Con2B.Name="Con2B";
	JalveVel.Edge.Scripting.FormulaData Con2C = IF(SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2,2,0	);Con2C.Name="Con2C";
	JalveVel.Edge.Scripting.FormulaData Con2D = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3,2,0	);Con2D.Name="Con2D";
	JalveVel.Edge.Scripting.FormulaData Con2E = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5,2,0	);Con2E.Name="Con2E";
	JalveVel.Edge.Scripting.FormulaData Con2F = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA5 & SMA5>SMA3,2,0	);Con2F.Name="Con2F";
	JalveVel.Edge.Scripting.FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;P2.Name="P2";
	// The 1-point group is the last positive one. Every term in it is 1 or 0, matching the IF
	// arguments.
	JalveVel.Edge.Scripting.FormulaData Con1A = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4,1,0	);Con1A.Name="Con1A";
	JalveVel.Edge.Scripting.FormulaData Con1B = IF(SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2,1,0	);Con1B.Name="Con1B";
	JalveVel.Edge.Scripting.FormulaData Con1C = IF(SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3,1,0	);Con1C.Name="Con1C";
	JalveVel.Edge.Scripting.FormulaData Con1D = IF(SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2,1,0	);Con1D.Name="Con1D";
	JalveVel.Edge.Scripting.FormulaData Con1E = IF(SMA1>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3,1,0	);Con1E.Name="Con1E";
	JalveVel.Edge.Scripting.FormulaData Con1F = IF(SMA1>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2,1,0	);Con1F.Name="Con1F";
	JalveVel.Edge.Scripting.FormulaData Con1G = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5,1,0	);Con1G.Name="Con1G";
	JalveVel.Edge.Scripting.FormulaData Con1H = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA5 & SMA5>SMA3,1,0	);Con1H.Name="Con1H";
	JalveVel.Edge.Scripting.FormulaData Con1I = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA5,1,0	);Con1I.Name="Con1I";
	JalveVel.Edge.Scripting.FormulaData Con1J = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA5,1,0	);Con1J.Name="Con1J";
	
	JalveVel.Edge.Scripting.FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;P1.Name="P1";
	
	// The negative groups mirror the positive ones, from -1 through -10. In the groups checked at
	// the bottom, each negative ordering is a positive ordering read backwards.
	JalveVel.Edge.Scripting.FormulaData ConM1A = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4,-1,0	);ConM1A.Name="ConM1A";
	JalveVel.Edge.Scripting.FormulaData ConM1B = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4,-1,0	);ConM1B.Name="ConM1B";
	JalveVel.Edge.Scripting.FormulaData ConM1C = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4,-1,0	);ConM1C.Name="ConM1C";
	JalveVel.Edge.Scripting.FormulaData ConM1D = IF(SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3,-1,0	);ConM1D.Name="ConM1D";
	JalveVel.Edge.Scripting.FormulaData ConM1E = IF(SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1,-1,0	);ConM1E.Name="ConM1E";
	JalveVel.Edge.Scripting.FormulaData ConM1F = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1,-1,0	);ConM1F.Name="ConM1F";
	JalveVel.Edge.Scripting.FormulaData ConM1G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3,-1,0	);ConM1G.Name="ConM1G";
	JalveVel.Edge.Scripting.FormulaData ConM1H = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1,-1,0	);ConM1H.Name="ConM1H";
	JalveVel.Edge.Scripting.FormulaData ConM1I = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2,-1,0	);ConM1I.Name="ConM1I";
	JalveVel.Edge.Scripting.FormulaData ConM1J = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA2 & SMA2>SMA3,-1,0	);ConM1J.Name="ConM1J";
	
	JalveVel.Edge.Scripting.FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;M1.Name="M1";
	
	// The -2 group has six orderings, each scored -2 when it holds.
	JalveVel.Edge.Scripting.FormulaData ConM2A = IF(SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,-2,0	);ConM2A.Name="ConM2A";
	JalveVel.Edge.Scripting.FormulaData ConM2B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA4,-2,0	);ConM2B.Name="ConM2B";
	JalveVel.Edge.Scripting.FormulaData ConM2C = IF(SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1,-2,0	);ConM2C.Name="ConM2C";
	JalveVel.Edge.Scripting.FormulaData ConM2D = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3,-2,0	);ConM2D.Name="ConM2D";
	JalveVel.Edge.Scripting.FormulaData ConM2E = IF(SMA4>SMA1 & SMA1>SMA5 & SMA5>SMA3 & SMA3>SMA2,-2,0	);ConM2E.Name="ConM2E";
	JalveVel.Edge.Scripting.FormulaData ConM2F = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA5 & SMA5>SMA2,-2,0	);ConM2F.Name="ConM2F";
	JalveVel.Edge.Scripting.FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;M2.Name="M2";
	
	// The -3 group has ten orderings, summed into M3 like P3.
	JalveVel.Edge.Scripting.FormulaData ConM3A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4,-3,0	);ConM3A.Name="ConM3A";
	JalveVel.Edge.Scripting.FormulaData ConM3B = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4,-3,0	);ConM3B.Name="ConM3B";
	JalveVel.Edge.Scripting.FormulaData ConM3C = IF(SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2,-3,0	);ConM3C.Name="ConM3C";
	JalveVel.Edge.Scripting.FormulaData ConM3D = IF(SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1,-3,0	);ConM3D.Name="ConM3D";
	JalveVel.Edge.Scripting.FormulaData ConM3E = IF(SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2,-3,0	);ConM3E.Name="ConM3E";
	JalveVel.Edge.Scripting.FormulaData ConM3F = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3,-3,0	);ConM3F.Name="ConM3F";
	JalveVel.Edge.Scripting.FormulaData ConM3G = IF(SMA2>SMA4 & SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1,-3,0	);ConM3G.Name="ConM3G";
	JalveVel.Edge.Scripting.FormulaData ConM3H = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1,-3,0	);ConM3H.Name="ConM3H";
	JalveVel.Edge.Scripting.FormulaData ConM3I = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA1 & SMA1>SMA3,-3,0	);ConM3I.Name="ConM3I";
	JalveVel.Edge.Scripting.FormulaData ConM3J = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA5 & SMA5>SMA1,-3,0	);ConM3J.Name="ConM3J";
	JalveVel.Edge.Scripting.FormulaData M3 = ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;M3.Name="M3";
	
	// The -4 group has four orderings, most of them led by SMA5.
	JalveVel.Edge.Scripting.FormulaData ConM4A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4,-4,0	);ConM4A.Name="ConM4A";
	JalveVel.Edge.Scripting.FormulaData ConM4B = IF(SMA5>SMA1 & SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2,-4,0	);ConM4B.Name="ConM4B";
	JalveVel.Edge.Scripting.FormulaData ConM4C = IF(SMA2>SMA5 & SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1,-4,0	);ConM4C.Name="ConM4C";
	JalveVel.Edge.Scripting.FormulaData ConM4D = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA5 & SMA5>SMA1,-4,0	);ConM4D.Name="ConM4D";
	JalveVel.Edge.Scripting.FormulaData M4 = ConM4A+ConM4B+ConM4C+ConM4D;M4.Name="M4";
	
	// The -5 group has six orderings.
	JalveVel.Edge.Scripting.FormulaData ConM5A = IF(SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA4 & SMA4>SMA2,-5,0	);ConM5A.Name="ConM5A";
	JalveVel.Edge.Scripting.FormulaData ConM5B = IF(SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1,-5,0	);ConM5B.Name="ConM5B";
	JalveVel.Edge.Scripting.FormulaData ConM5C = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA1 & SMA1>SMA3,-5,0	);ConM5C.Name="ConM5C";
	JalveVel.Edge.Scripting.FormulaData ConM5D = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2,-5,0	);ConM5D.Name="ConM5D";
	JalveVel.Edge.Scripting.FormulaData ConM5E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA2 & SMA2>SMA3,-5,0	);ConM5E.Name="ConM5E";
	JalveVel.Edge.Scripting.FormulaData ConM5F = IF(SMA4>SMA2 & SMA2>SMA5 & SMA5>SMA3 & SMA3>SMA1,-5,0	);ConM5F.Name="ConM5F";
	JalveVel.Edge.Scripting.FormulaData M5 = ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;M5.Name="M5";
	
	// The -6 group has seven orderings.
	JalveVel.Edge.Scripting.FormulaData ConM6A = IF(SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1,-6,0	);ConM6A.Name="ConM6A";
	JalveVel.Edge.Scripting.FormulaData ConM6B = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2,-6,0	);ConM6B.Name="ConM6B";
	JalveVel.Edge.Scripting.FormulaData ConM6C = IF(SMA3>SMA4 & SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1,-6,0	);ConM6C.Name="ConM6C";
	JalveVel.Edge.Scripting.FormulaData ConM6D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3,-6,0	);ConM6D.Name="ConM6D";
	JalveVel.Edge.Scripting.FormulaData ConM6E = IF(SMA4>SMA5 & SMA5>SMA1 & SMA1>SMA3 & SMA3>SMA2,-6,0	);ConM6E.Name="ConM6E";
	JalveVel.Edge.Scripting.FormulaData ConM6F = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA1 & SMA1>SMA3,-6,0	);ConM6F.Name="ConM6F";
	JalveVel.Edge.Scripting.FormulaData ConM6G = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA1 & SMA1>SMA2,-6,0	);ConM6G.Name="ConM6G";
	JalveVel.Edge.Scripting.FormulaData M6 = ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;M6.Name="M6";
	
	// The -7 group has six orderings.
	JalveVel.Edge.Scripting.FormulaData ConM7A = IF(SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1,-7,0	);ConM7A.Name="ConM7A";
	JalveVel.Edge.Scripting.FormulaData ConM7B = IF(SMA5>SMA2 & SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1,-7,0	);ConM7B.Name="ConM7B";
	JalveVel.Edge.Scripting.FormulaData ConM7C = IF(SMA3>SMA5 & SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1,-7,0	);ConM7C.Name="ConM7C";
	JalveVel.Edge.Scripting.FormulaData ConM7D = IF(SMA5>SMA4 & SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2,-7,0	);ConM7D.Name="ConM7D";
	JalveVel.Edge.Scripting.FormulaData ConM7E = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3,-7,0	);ConM7E.Name="ConM7E";
	JalveVel.Edge.Scripting.FormulaData ConM7F = IF(SMA4>SMA3 & SMA3>SMA5 & SMA5>SMA2 & SMA2>SMA1,-7,0	);ConM7F.Name="ConM7F";
	JalveVel.Edge.Scripting.FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;M7.Name="M7";
	
	// The three -8 orderings are the reverses of the three 8-point ones. Con8A's 1,3,2,5,4 read
	// backwards is ConM8B's 4,5,2,3,1.
	JalveVel.Edge.Scripting.FormulaData ConM8A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-8,0	);ConM8A.Name="ConM8A";
	JalveVel.Edge.Scripting.FormulaData ConM8B = IF(SMA4>SMA5 & SMA5>SMA2 & SMA2>SMA3 & SMA3>SMA1,-8,0	);ConM8B.Name="ConM8B";
	JalveVel.Edge.Scripting.FormulaData ConM8C = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA1 & SMA1>SMA2,-8,0	);ConM8C.Name="ConM8C";
	JalveVel.Edge.Scripting.FormulaData M8 = ConM8A+ConM8B+ConM8C;M8.Name="M8";
	// The four -9 orderings are the reverses of the four 9-point ones. Con9A's 1,2,3,5,4 read
	// backwards is ConM9D's 4,5,3,2,1.
	JalveVel.Edge.Scripting.FormulaData ConM9A = IF(SMA5>SMA3 & SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1,-9,0	);ConM9A.Name="ConM9A";
	JalveVel.Edge.Scripting.FormulaData ConM9B = IF(SMA5>SMA4 & SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1,-9,0	);ConM9B.Name="ConM9B";
	JalveVel.Edge.Scripting.FormulaData ConM9C = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2,-9,0	);ConM9C.Name="ConM9C";
	JalveVel.Edge.Scripting.FormulaData ConM9D = IF(SMA4>SMA5 & SMA5>SMA3 & SMA3>SMA2 & SMA2>SMA1,-9,0	);ConM9D.Name="ConM9D";
	JalveVel.Edge.Scripting.FormulaData M9 = ConM9A+ConM9B+ConM9C+ConM9D;M9.Name="M9";
	
	// M10 is P10 read backwards, the longest average on top and the shortest at the bottom.
	// Example: 101, 102, 103, 104, 105 for SMA1..SMA5 gives -10.
	JalveVel.Edge.Scripting.FormulaData M10 = IF(SMA5>SMA4 & SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1,-10,0	);M10.Name="M10";
	
	// Total adds every group. Every term is one strict ordering, so two different orderings never
	// contribute on the same bar. Total is 0 when averages tie or sit in an order no condition
	// lists, and that 0 counts as the not-positive side below.
	JalveVel.Edge.Scripting.FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1 ;Total.Name = "Total";Total.SetAttrs("Width2,  ColorBlack");
	
//===VTR part===
	JalveVel.Edge.Scripting.FormulaData AVTR=MA(HHV(H,2)-LLV(L,2),20);AVTR.Name="AVTR";
	// AVTR, above, is the 20-bar MA of HHV(H,2)-LLV(L,2), the highest high minus the lowest low
	// over this bar and the one before. SD is the 20-bar standard deviation of that same range.
	// Example: highs 12 and 13 with lows 10 and 11 give a range of 13 - 10 = 3.
	JalveVel.Edge.Scripting.FormulaData SD=STD(HHV(H,2)-LLV(L,2),20);SD.Name="SD";	
	JalveVel.Edge.Scripting.FormulaData Val6=IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));Val6.Name="Val6";Val6.SetAttrs("crossdot");
	// When Total > 0, Val5 is the 20-bar highest of H - AVTR - 3*SD, a level under the highs.
	// Otherwise, including Total = 0, it is the 20-bar lowest of L + AVTR + 3*SD, a level over the
	// lows. Example: H = 100, AVTR = 2 and SD = 0.5 give a bar term of 100 - 2 - 1.5 = 96.5.
	JalveVel.Edge.Scripting.FormulaData Val5=IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));Val5.Name="Val5";Val5.SetAttrs("crossdot");
	// Val4 uses 2*SD, so each bar term sits one SD nearer price than Val5's; for the example above
	// that is 97. After the separate 20-bar max or min, the gap between the two lines can differ
	// from SD, because AVTR and SD change from bar to bar.
	JalveVel.Edge.Scripting.FormulaData Val4=IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));Val4.Name="Val4";Val4.SetAttrs("crossdot");
	JalveVel.Edge.Scripting.FormulaData Val3=IF(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20));Val3.Name="Val3";Val3.SetAttrs("crossdot");
	JalveVel.Edge.Scripting.FormulaData Val2=IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20));Val2.Name="Val2";Val2.SetAttrs("crossdot");
	JalveVel.Edge.Scripting.FormulaData Val1=IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));Val1.Name="Val1";Val1.SetAttrs("crossdot");
	
	// FILL1 shades between Val4 and Val5 only on bars where Total > 0, while the levels sit below
	// price.
	JalveVel.Edge.Scripting.FormulaData FILL1=FILLRGN(Total>0,Val4,Val5);FILL1.SetAttrs("ExtendLR,Brush#40ADFF2F");
	// FILL2 shades the same pair only where Total < 0. On Total = 0 bars neither region fills,
	// although Val4 and Val5 are then placed above price. The two brushes differ only in their
	// leading byte. These two regions are the only series returned, so Total, Val4 and Val5 reach
	// the chart only through them.
	JalveVel.Edge.Scripting.FormulaData FILL2=FILLRGN(Total<0,Val4,Val5);FILL2.SetAttrs("ExtendLR,Brush#60ADFF2F");
	
	//output 
	return new JalveVel.Edge.Scripting.FormulaPackage(new  JalveVel.Edge.Scripting.FormulaData [] {FILL1,FILL2}, "");
}
/// <summary>
/// The display name the host reads for this formula.
/// </summary>
public override string LongName
{ 
	get
	{
		return "Dev Stop";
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
