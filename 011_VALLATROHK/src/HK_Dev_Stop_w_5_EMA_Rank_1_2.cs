/*
 * Scores each bar by the ordering of five exponential moving averages of the bar's average price,
 * and uses that score to place a band of stop levels on the chart. Run averages open, high, low
 * and close, smooths the result with EMAs over the periods N1 to N5, and turns each strict
 * ordering of those five EMAs into a rank from +10 to −10, with the ranks summed into Total. It
 * then takes a 20-bar mean and standard deviation of the two-bar range. The sign of Total decides
 * whether each level trails below recent highs or sits above recent lows. Only two filled regions,
 * both bounded by Val1 and Val2, are returned: one for bars where Total is positive and one for
 * bars where it is negative.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
// ===================================================================== //
[UserCategory("HK")]
public class HK_Dev_Stop_w_5_EMA_Rank_1_2 : FormulaBase
{
    /// <summary>
    /// Run reads N1 to N5 as the EMA periods for averages one to five. The rank tables below refer
    /// only to the averages' positions 1 to 5 and never to the period values, so changing a period
    /// changes which average sits in each slot but not the scoring rules.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    public double N5;


    /// <summary>
    /// Each AddParam call registers an integer parameter with the same name as one of the period
    /// fields. The first numeric string in each call rises 3, 5, 8, 13, 21. With those values N1 is
    /// the shortest period and N5 the longest, and the +10 rank below is the case where shorter
    /// averages lie above longer ones.
    /// </summary>
    public HK_Dev_Stop_w_5_EMA_Rank_1_2()
	{
	    // These parameters will be accessible to the users.
		AddParam("N1", "3", "0", "100", "", FormulaParamType.Integer);
		AddParam("N2", "5", "0", "200", "", FormulaParamType.Integer);
		AddParam("N3", "8", "0", "300", "", FormulaParamType.Integer);
		AddParam("N4", "13", "0", "400", "", FormulaParamType.Integer);
		AddParam("N5", "21", "0", "300", "", FormulaParamType.Integer);
	}

	/// <summary>
	/// This method performs formula calculation. It outputs a list of FormulaDatas, which can be plotted on Chart Pane.
	/// </summary>
	/// <param name="DP">The data provider supplying the price data</param>
	/// <returns>A new FormulaPackage containing the filled regions.</returns>
	public override FormulaPackage Run(IDataProvider DP)
    {
        // The provider is stored on the base before the O, H, L and C series are read below.
        DataProvider = DP;

//Set variables

FormulaData TTMTOpen = O;
FormulaData TTMTHigh = H;
FormulaData TTMTLow = L;
FormulaData TTMTClose = C;


//Necessary calculations  

    FormulaData TTMT_P = (TTMTOpen + TTMTHigh + TTMTLow + TTMTClose)/4.0;
    TTMT_P.Name = "Price";
    // For example, open 10, high 12, low 9 and close 11 give a price of 42 / 4 = 10.5 for that
    // bar. Each EMA then smooths this one series with its own period. The Name strings only label
    // the series.
    FormulaData TTMT_MA1 = EMA(TTMT_P, N1);
    TTMT_MA1.Name = "SMA1";
    FormulaData TTMT_MA2 = EMA(TTMT_P, N2);
    TTMT_MA2.Name = "SMA2";
    FormulaData TTMT_MA3 = EMA(TTMT_P, N3);
    TTMT_MA3.Name = "SMA3";
    FormulaData TTMT_MA4 = EMA(TTMT_P, N4);
    TTMT_MA4.Name = "SMA4";
    FormulaData TTMT_MA5 = EMA(TTMT_P, N5);
    TTMT_MA5.Name = "SMA5";

    			
// Each rank condition requires one complete strict chain across all five averages, joined bar by
// bar with &, and yields its rank value on bars where the chain holds and 0 elsewhere. Two
// conditions with different chains cannot hold on the same bar. If any two averages are equal,
// every chain fails and the bar scores 0. For example, EMAs of 105, 104, 103, 102, 101 satisfy
// this chain, so P10 is 10 on that bar.
FormulaData P10 = IF(TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5, 10,0);
        P10.Name = "P10";
// Each of the four +9 chains is the +10 chain with exactly one neighbouring pair swapped. Con9A
// swaps 4 and 5, Con9B swaps 2 and 3, Con9C swaps 1 and 2, and Con9D swaps 3 and 4. EMAs of 105,
// 104, 103, 101, 102 therefore give Con9A = 9.
FormulaData Con9A = IF(TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4, 9,0);
        Con9A.Name = "Con9A";
FormulaData Con9B = IF(TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5, 9,0);
        Con9B.Name = "Con9B";
FormulaData Con9C = IF(TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5, 9,0);
        Con9C.Name = "Con9C";
FormulaData Con9D = IF(TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5, 9,0);
        Con9D.Name = "Con9D";
       // Each rank level is summed from its conditions. On any bar the sum is either 0 or the rank
       // value of the one chain that holds.
       FormulaData P9 = Con9A+Con9B+Con9C+Con9D;
        P9.Name = "P9";
			

// The three +8 chains are the +10 chain with two separate neighbouring pairs swapped: 2↔3 with
// 4↔5, 1↔2 with 4↔5, and 1↔2 with 3↔4.
FormulaData Con8A = IF(TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4, 8,0);
        Con8A.Name = "Con8A";
FormulaData Con8B = IF(TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4, 8,0);
        Con8B.Name = "Con8B";
FormulaData Con8C = IF(TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5, 8,0);
        Con8C.Name = "Con8C";
       FormulaData P8 = Con8A+Con8B+Con8C;
        P8.Name = "P8";
    			
// From here the chains no longer follow a single swap pattern. Each condition states its full
// order explicitly, and the rank it gives is fixed by the value in its IF rather than computed
// from the order.
FormulaData Con7A = IF(TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4, 7,0);
        Con7A.Name = "Con7A";
FormulaData Con7B = IF(TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5, 7,0);
        Con7B.Name = "Con7B";
FormulaData Con7C = IF(TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5, 7,0);
        Con7C.Name = "Con7C";
FormulaData Con7D = IF(TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3, 7,0);
        Con7D.Name = "Con7D";
FormulaData Con7E = IF(TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5, 7,0);
        Con7E.Name = "Con7E";
FormulaData Con7F = IF(TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5, 7,0);
        Con7F.Name = "Con7F";
       FormulaData P7 = Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
        P7.Name = "P7";
    			
	   FormulaData Con6A = IF(TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4, 6,0);
        Con6A.Name = "Con6A";
    FormulaData Con6B = IF(TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4, 6,0);
        Con6B.Name = "Con6B";
    FormulaData Con6C = IF(TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4, 6,0);
        Con6C.Name = "Con6C";
    FormulaData Con6D = IF(TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5, 6,0);
        Con6D.Name = "Con6D";
    FormulaData Con6E = IF(TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3, 6,0);
        Con6E.Name = "Con6E";
    FormulaData Con6F = IF(TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5, 6,0);
        Con6F.Name = "Con6F";
    FormulaData Con6G = IF(TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3, 6,0);
        Con6G.Name = "Con6G";
       FormulaData P6 = Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
        P6.Name = "P6";
    			
FormulaData Con5A = IF(TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4, 5,0);
        Con5A.Name = "Con5A";
FormulaData Con5B = IF(TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4, 5,0);
        Con5B.Name = "Con5B";
FormulaData Con5C = IF(TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3, 5,0);
        Con5C.Name = "Con5C";
FormulaData Con5D = IF(TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5, 5,0);
        Con5D.Name = "Con5D";
FormulaData Con5E = IF(TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3, 5,0);
        Con5E.Name = "Con5E";
FormulaData Con5F = IF(TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5, 5,0);
        Con5F.Name = "Con5F";
       FormulaData P5 = Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
        P5.Name = "P5";
    			
FormulaData Con4A = IF(TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4, 4,0);
        Con4A.Name = "Con4A";
FormulaData Con4B = IF(TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2, 4,0);
        Con4B.Name = "Con4B";
FormulaData Con4C = IF(TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5, 4,0);
        Con4C.Name = "Con4C";
FormulaData Con4D = IF(TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5, 4,0);
        Con4D.Name = "Con4D";
    	  FormulaData P4 = Con4A+Con4B+Con4C+Con4D;
        P4.Name = "P4";


// Rank 3 has ten conditions. The number of conditions differs from level to level, and a level's
// sum still carries at most one nonzero term on any bar.
FormulaData Con3A = IF(TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4, 3,0);
        Con3A.Name = "Con3A";
FormulaData Con3B = IF(TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4, 3,0);
        Con3B.Name = "Con3B";
FormulaData Con3C = IF(TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3, 3,0);
        Con3C.Name = "Con3C";
FormulaData Con3D = IF(TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2, 3,0);
        Con3D.Name = "Con3D";
FormulaData Con3E = IF(TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5, 3,0);
        Con3E.Name = "Con3E";
FormulaData Con3F = IF(TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2, 3,0);
        Con3F.Name = "Con3F";
FormulaData Con3G = IF(TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3, 3,0);
        Con3G.Name = "Con3G";
FormulaData Con3H = IF(TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5, 3,0);
        Con3H.Name = "Con3H";
FormulaData Con3I = IF(TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5, 3,0);
        Con3I.Name = "Con3I";
FormulaData Con3J = IF(TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5, 3,0);
        Con3J.Name = "Con3J";
       FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
        P3.Name = "P3";

FormulaData Con2A = IF(TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4, 2,0);
        Con2A.Name = "Con2A";
FormulaData Con2B = IF(TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4, 2,0);
        Con2B.Name = "Con2B";
FormulaData Con2C = IF(TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2, 2,0);
        Con2C.Name = "Con2C";
FormulaData Con2D = IF(TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3, 2,0);
        Con2D.Name = "Con2D";
FormulaData Con2E = IF(TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5, 2,0);
        Con2E.Name = "Con2E";
FormulaData Con2F = IF(TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3, 2,0);
        Con2F.Name = "Con2F";
       FormulaData P2 = Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
        P2.Name = "P2";
    			
// Orderings that appear in none of the conditions leave every term at 0 on that bar. Total is then
// 0, which the fills below treat as neither positive nor negative.
FormulaData Con1A = IF(TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4, 1,0);
        Con1A.Name = "Con1A";
FormulaData Con1B = IF(TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2, 1,0);
        Con1B.Name = "Con1B";
FormulaData Con1C = IF(TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3, 1,0);
        Con1C.Name = "Con1C";
FormulaData Con1D = IF(TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2, 1,0);
        Con1D.Name = "Con1D";
FormulaData Con1E = IF(TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3, 1,0);
        Con1E.Name = "Con1E";
FormulaData Con1F = IF(TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2, 1,0);
        Con1F.Name = "Con1F";
FormulaData Con1G = IF(TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5, 1,0);
        Con1G.Name = "Con1G";
FormulaData Con1H = IF(TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3, 1,0);
        Con1H.Name = "Con1H";
FormulaData Con1I = IF(TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5, 1,0);
        Con1I.Name = "Con1I";
FormulaData Con1J = IF(TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5, 1,0);
        Con1J.Name = "Con1J";
       FormulaData P1 = Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
        P1.Name = "P1";



// Negative ranks hold the chains in which the later averages rise toward the top. Several of them
// are exact reversals of a positive chain. For example, ConM9D (4 > 5 > 3 > 2 > 1) is Con9A read
// backwards and scores −9 against its +9.
FormulaData ConM1A = IF(TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4, -1,0);
        ConM1A.Name = "ConM1A";
FormulaData ConM1B = IF(TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4, -1,0);
        ConM1B.Name = "ConM1B";
FormulaData ConM1C = IF(TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4, -1,0);
        ConM1C.Name = "ConM1C";
FormulaData ConM1D = IF(TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3, -1,0);
        ConM1D.Name = "ConM1D";
FormulaData ConM1E = IF(TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1, -1,0);
        ConM1E.Name = "ConM1E";
FormulaData ConM1F = IF(TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1, -1,0);
        ConM1F.Name = "ConM1F";
FormulaData ConM1G = IF(TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3, -1,0);
        ConM1G.Name = "ConM1G";
FormulaData ConM1H = IF(TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1, -1,0);
        ConM1H.Name = "ConM1H";
FormulaData ConM1I = IF(TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2, -1,0);
        ConM1I.Name = "ConM1I";
FormulaData ConM1J = IF(TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3, -1,0);
        ConM1J.Name = "ConM1J";
       FormulaData M1 = ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
        M1.Name = "M1";

// The negative levels mirror the positive ones in structure: each condition yields its negative
// rank or 0, and the level's sum is added into Total.
FormulaData ConM2A = IF(TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3, -2,0);
        ConM2A.Name = "ConM2A";
FormulaData ConM2B = IF(TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4, -2,0);
        ConM2B.Name = "ConM2B";
FormulaData ConM2C = IF(TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1, -2,0);
        ConM2C.Name = "ConM2C";
FormulaData ConM2D = IF(TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3, -2,0);
        ConM2D.Name = "ConM2D";
FormulaData ConM2E = IF(TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2, -2,0);
        ConM2E.Name = "ConM2E";
FormulaData ConM2F = IF(TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2, -2,0);
        ConM2F.Name = "ConM2F";
       FormulaData M2 = ConM2A + ConM2B + ConM2C  + ConM2D  + ConM2E  + ConM2F ;
        M2.Name = "M2";


FormulaData ConM3A = IF(TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4, -3,0);
        ConM3A.Name = "ConM3A";
FormulaData ConM3B = IF(TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4, -3,0);
        ConM3B.Name = "ConM3B";
FormulaData ConM3C = IF(TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2, -3,0);
        ConM3C.Name = "ConM3C";
FormulaData ConM3D = IF(TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1, -3,0);
        ConM3D.Name = "ConM3D";
FormulaData ConM3E = IF(TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2, -3,0);
        ConM3E.Name = "ConM3E";
FormulaData ConM3F = IF(TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3, -3,0);
        ConM3F.Name = "ConM3F";
FormulaData ConM3G = IF(TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1, -3,0);
        ConM3G.Name = "ConM3G";
FormulaData ConM3H = IF(TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1, -3,0);
        ConM3H.Name = "ConM3H";
FormulaData ConM3I = IF(TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3, -3,0);
        ConM3I.Name = "ConM3I";
FormulaData ConM3J = IF(TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1, -3,0);
        ConM3J.Name = "ConM3J";
       FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
        M3.Name = "M3";

FormulaData ConM4A = IF(TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4, -4,0);
        ConM4A.Name = "ConM4A";
FormulaData ConM4B = IF(TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2, -4,0);
        ConM4B.Name = "ConM4B";
FormulaData ConM4C = IF(TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1, -4,0);
        ConM4C.Name = "ConM4C";
FormulaData ConM4D = IF(TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1, -4,0);
        ConM4D.Name = "ConM4D";
       FormulaData M4 = ConM4A + ConM4B + ConM4C  + ConM4D;
        M4.Name = "M4";

FormulaData ConM5A = IF(TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2, -5,0);
        ConM5A.Name = "ConM5A";
FormulaData ConM5B = IF(TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1, -5,0);
        ConM5B.Name = "ConM5B";
FormulaData ConM5C = IF(TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3, -5,0);
        ConM5C.Name = "ConM5C";
FormulaData ConM5D = IF(TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2, -5,0);
        ConM5D.Name = "ConM5D";
FormulaData ConM5E = IF(TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3, -5,0);
        ConM5E.Name = "ConM5E";
       FormulaData ConM5F = IF(TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1, -5,0);
        ConM5F.Name = "ConM5F";
       FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
        M5.Name = "M5";

FormulaData ConM6A = IF(TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1, -6,0);
        ConM6A.Name = "ConM6A";
FormulaData ConM6B = IF(TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2, -6,0);
        ConM6B.Name = "ConM6B";
FormulaData ConM6C = IF(TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1, -6,0);
        ConM6C.Name = "ConM6C";
FormulaData ConM6D = IF(TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3, -6,0);
        ConM6D.Name = "ConM6D";
FormulaData ConM6E = IF(TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2, -6,0);
        ConM6E.Name = "ConM6E";
       FormulaData ConM6F = IF(TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3, -6,0);
        ConM6F.Name = "ConM6F";
    FormulaData ConM6G = IF(TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2, -6,0);
        ConM6G.Name = "ConM6G";
       FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
        M6.Name = "M6";

FormulaData ConM7A = IF(TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1, -7,0);
        ConM7A.Name = "ConM7A";
FormulaData ConM7B = IF(TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1, -7,0);
        ConM7B.Name = "ConM7B";
FormulaData ConM7C = IF(TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1, -7,0);
        ConM7C.Name = "ConM7C";
FormulaData ConM7D = IF(TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2, -7,0);
        ConM7D.Name = "ConM7D";
    FormulaData ConM7E = IF(TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1 & TTMT_MA1 > TTMT_MA3, -7,0);
        ConM7E.Name = "ConM7E";
    FormulaData ConM7F = IF(TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1, -7,0);
        ConM7F.Name = "ConM7F";
    FormulaData M7 = ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
        M7.Name = "M7";

FormulaData ConM8A = IF(TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2, -8,0);
        ConM8A.Name = "ConM8A";
FormulaData ConM8B = IF(TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1, -8,0);
        ConM8B.Name = "ConM8B";
FormulaData ConM8C = IF(TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2, -8,0);
        ConM8C.Name = "ConM8C";
       FormulaData M8 = ConM8A + ConM8B + ConM8C;
        M8.Name = "M8";

FormulaData ConM9A = IF(TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1, -9,0);
        ConM9A.Name = "ConM9A";
FormulaData ConM9B = IF(TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA2 & TTMT_MA2 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1, -9,0);
        ConM9B.Name = "ConM9B";
FormulaData ConM9C = IF(TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA1 & TTMT_MA1 > TTMT_MA2, -9,0);
        ConM9C.Name = "ConM9C";
    FormulaData ConM9D = IF(TTMT_MA4 > TTMT_MA5 & TTMT_MA5 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1, -9,0);
        ConM9D.Name = "ConM9D";
       FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
        M9.Name = "M9";

    // A single condition is enough here because this is the +10 chain reversed, with average 5 on
    // top and average 1 at the bottom. No other chain reaches −10.
    FormulaData M10 = IF(TTMT_MA5 > TTMT_MA4 & TTMT_MA4 > TTMT_MA3 & TTMT_MA3 > TTMT_MA2 & TTMT_MA2 > TTMT_MA1, -10,0);
        M10.Name = "M10";

// Adding every level gives each bar the rank of whichever chain holds, or 0. For example, a bar
// matching ConM3C gets −3 from M3, and every other term is 0.
FormulaData Total = P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
        Total.Name = "Total";
        // Total is styled here but is not part of the returned package, so these attributes only
        // matter if the series is later added to the output.
        Total.SetAttrs("Width2,  ColorBlack");

    // HHV(H, 2) − LLV(L, 2) is the range across the current and previous bar. For example, highs
    // 12 and 13 with lows 10 and 11 give 13 − 10 = 3. AVTR is the 20-bar simple mean of that
    // range.
    FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
    AVTR.Name = "AVTR";

    // SD is the 20-bar standard deviation of the same two-bar range, so AVTR and SD share one
    // input and one window.
    FormulaData SD  = STD(HHV(H, 2) - LLV(L, 2), 20);
    SD.Name = "SD";

    // A positive Total selects the highest value over 20 bars of high minus AVTR minus a multiple
    // of SD, a level below recent highs. Any other Total, including 0, selects the lowest value
    // over 20 bars of low plus AVTR plus that multiple, a level above recent lows. The six Val
    // series differ only in the multiple: 4, 3, 2, 1, 0 and −1.
    FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4.0 * SD, 20), LLV(L + AVTR + 4.0 * SD, 20));
    Val6.Name = "Val6";
    Val6.SetAttrs("crossdot");

    FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3.0 * SD, 20), LLV(L + AVTR + 3.0 * SD, 20));
    Val5.Name = "Val5";
    Val5.SetAttrs("crossdot");

    FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2.0 * SD, 20), LLV(L + AVTR + 2.0 * SD, 20));
    Val4.Name = "Val4";
    Val4.SetAttrs("crossdot");

    FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
    Val3.Name = "Val3";
    Val3.SetAttrs("crossdot");

    // With AVTR held at 2 and a highest high of 110 in the window, a positive bar gets Val2 = 108.
    // A bar that is not positive, with AVTR at 2 and a lowest low of 100, gets 102.
    FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
    Val2.Name = "Val2";
    Val2.SetAttrs("crossdot");

    // Val1 moves one SD nearer to price than Val2. With AVTR 2, SD 0.5 and a highest high of 110
    // on a positive bar, it is 110 − 2 + 0.5 = 108.5, so the band between Val1 and Val2 is SD
    // wide. On the other branch the signs flip and Val1 lies below Val2 by SD.
    FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
    Val1.Name = "Val1";
    Val1.SetAttrs("crossdot");

    // FILLRGN shades between Val1 and Val2 only on bars where its first argument holds. Here that
    // is bars with a positive Total, which are also the bars where both levels come from the HHV
    // branch.
    FormulaData FILL_POSITIVE = FILLRGN(Total > 0, Val1, Val2);
    FILL_POSITIVE.SetAttrs("ExtendLR,Brush#3000FFFF");

    // This fill covers negative bars only. Bars with Total exactly 0 use the LLV branch in Val1
    // and Val2 but fall under neither fill. The two fills differ only in their brush string.
    FormulaData FILL_NEGATIVE = FILLRGN(Total < 0, Val1, Val2);
    FILL_NEGATIVE.SetAttrs("ExtendLR,Brush#4500FFFF");


        // The package holds only the two fills. The EMAs, rank series, Total and the Val lines are
        // computed to build them but are not plotted themselves.
        return new FormulaPackage(new FormulaData[] { FILL_POSITIVE, FILL_NEGATIVE }, "");
}


	/// <summary>
	/// The long name of this indicator.
	/// </summary>
	public override string LongName
	{
		// This fixed string is the indicator's long name and has no effect on the results of Run.
		get { return "Dev Stop"; }
	}

	/// <summary>
	/// The description text.
	/// </summary>
	public override string Description
	{
		get { return ""; }
	}
}

// ===================================================================== //
}
