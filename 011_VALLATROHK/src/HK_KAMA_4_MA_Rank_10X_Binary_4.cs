/*
 * Builds an eleven-strip chart study from the bar midpoint (OPEN+CLOSE)/2. Run computes 44 KAMA
 * series on a grid of lengths and parameter pairs and regroups them into ten overlapping groups,
 * each made of two four-series sets. It scores the ordering of each set with a fixed ranking
 * table. For each group it compares the combined score with the second set's score, and that
 * outcome picks which of two brushes fills a fixed horizontal strip. An eleventh strip does the
 * same with the ten-group averages, and Run returns the lines and fill regions that draw all
 * eleven strips.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable CS0162 // Unreachable code detected
#pragma warning disable CS0161 // not all code paths return a value
#pragma warning disable CS0168 // Variable is declared but never used

	/// <summary>
	/// Registers the formula under the category string "HK". The class declares no fields, so all
	/// of its output is built inside each Run call.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class HK_KAMA_4_MA_Rank_10X_Binary_4 : FormulaBase
    {
		public HK_KAMA_4_MA_Rank_10X_Binary_4()
        {
        }


		/// <summary>
		/// Display name of the formula; Description below is empty.
		/// </summary>
		public override string LongName =>  "Rank" ;

		public override string Description =>  "" ;

		/// <summary>
		/// Runs in four stages that must stay in this order, because each stage uses series defined
		/// by the one before: KAMA series, ranking scores per set, score sums and comparisons, and
		/// strip drawing. Only the strip lines and fills reach the returned package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Kept as the first statement so that everything below, which reads OPEN and CLOSE
			// through the base class, runs after the provider for this call is assigned.
			this.DataProvider =DP;
			// Every KAMA call takes the same midpoint series. The second argument runs 4, 8, …, 44
			// (eleven values), and each is paired with the third and fourth argument pairs (2,4),
			// (4,8), (6,12) and (8,16), named by suffixes A to D. That gives 44 series; for
			// example, K12C is second argument 12 with 6 and 12.
			var K4A = this.KAMA((OPEN+CLOSE)/2,4,2,4 );
			K4A.Name =  "K4A" ;
			var K4B = this.KAMA((OPEN+CLOSE)/2,4,4,8 );
			K4B.Name =  "K4B" ;
			var K4C = this.KAMA((OPEN+CLOSE)/2,4,6,12 );
			K4C.Name =  "K4C" ;
			var K4D = this.KAMA((OPEN+CLOSE)/2,4,8,16 );
			K4D.Name =  "K4D" ;
			// The K8 series serve twice: as the W side of the first group and, through BD1 to BD4,
			// as the D side of group B.
			var K8A = this.KAMA((OPEN+CLOSE)/2,8,2,4 );
			K8A.Name =  "K8A" ;
			var K8B = this.KAMA((OPEN+CLOSE)/2,8,4,8 );
			K8B.Name =  "K8B" ;
			var K8C = this.KAMA((OPEN+CLOSE)/2,8,6,12 );
			K8C.Name =  "K8C" ;
			var K8D = this.KAMA((OPEN+CLOSE)/2,8,8,16 );
			K8D.Name =  "K8D" ;
			var K12A = this.KAMA((OPEN+CLOSE)/2,12,2,4 );
			K12A.Name =  "K12A" ;
			var K12B = this.KAMA((OPEN+CLOSE)/2,12,4,8 );
			K12B.Name =  "K12B" ;
			var K12C = this.KAMA((OPEN+CLOSE)/2,12,6,12 );
			K12C.Name =  "K12C" ;
			var K12D = this.KAMA((OPEN+CLOSE)/2,12,8,16 );
			K12D.Name =  "K12D" ;
			var K16A = this.KAMA((OPEN+CLOSE)/2,16,2,4 );
			K16A.Name =  "K16A" ;
			var K16B = this.KAMA((OPEN+CLOSE)/2,16,4,8 );
			K16B.Name =  "K16B" ;
			var K16C = this.KAMA((OPEN+CLOSE)/2,16,6,12 );
			K16C.Name =  "K16C" ;
			var K16D = this.KAMA((OPEN+CLOSE)/2,16,8,16 );
			K16D.Name =  "K16D" ;
			var K20A = this.KAMA((OPEN+CLOSE)/2,20,2,4 );
			K20A.Name =  "K20A" ;
			var K20B = this.KAMA((OPEN+CLOSE)/2,20,4,8 );
			K20B.Name =  "K20B" ;
			var K20C = this.KAMA((OPEN+CLOSE)/2,20,6,12 );
			K20C.Name =  "K20C" ;
			var K20D = this.KAMA((OPEN+CLOSE)/2,20,8,16 );
			K20D.Name =  "K20D" ;
			var K24A = this.KAMA((OPEN+CLOSE)/2,24,2,4 );
			K24A.Name =  "K24A" ;
			var K24B = this.KAMA((OPEN+CLOSE)/2,24,4,8 );
			K24B.Name =  "K24B" ;
			var K24C = this.KAMA((OPEN+CLOSE)/2,24,6,12 );
			K24C.Name =  "K24C" ;
			var K24D = this.KAMA((OPEN+CLOSE)/2,24,8,16 );
			K24D.Name =  "K24D" ;
			var K28A = this.KAMA((OPEN+CLOSE)/2,28,2,4 );
			K28A.Name =  "K28A" ;
			var K28B = this.KAMA((OPEN+CLOSE)/2,28,4,8 );
			K28B.Name =  "K28B" ;
			var K28C = this.KAMA((OPEN+CLOSE)/2,28,6,12 );
			K28C.Name =  "K28C" ;
			var K28D = this.KAMA((OPEN+CLOSE)/2,28,8,16 );
			K28D.Name =  "K28D" ;
			var K32A = this.KAMA((OPEN+CLOSE)/2,32,2,4 );
			K32A.Name =  "K32A" ;
			var K32B = this.KAMA((OPEN+CLOSE)/2,32,4,8 );
			K32B.Name =  "K32B" ;
			var K32C = this.KAMA((OPEN+CLOSE)/2,32,6,12 );
			K32C.Name =  "K32C" ;
			var K32D = this.KAMA((OPEN+CLOSE)/2,32,8,16 );
			K32D.Name =  "K32D" ;
			var K36A = this.KAMA((OPEN+CLOSE)/2,36,2,4 );
			K36A.Name =  "K36A" ;
			var K36B = this.KAMA((OPEN+CLOSE)/2,36,4,8 );
			K36B.Name =  "K36B" ;
			var K36C = this.KAMA((OPEN+CLOSE)/2,36,6,12 );
			K36C.Name =  "K36C" ;
			var K36D = this.KAMA((OPEN+CLOSE)/2,36,8,16 );
			K36D.Name =  "K36D" ;
			var K40A = this.KAMA((OPEN+CLOSE)/2,40,2,4 );
			K40A.Name =  "K40A" ;
			var K40B = this.KAMA((OPEN+CLOSE)/2,40,4,8 );
			K40B.Name =  "K40B" ;
			var K40C = this.KAMA((OPEN+CLOSE)/2,40,6,12 );
			K40C.Name =  "K40C" ;
			var K40D = this.KAMA((OPEN+CLOSE)/2,40,8,16 );
			K40D.Name =  "K40D" ;
			var K44A = this.KAMA((OPEN+CLOSE)/2,44,2,4 );
			K44A.Name =  "K44A" ;
			var K44B = this.KAMA((OPEN+CLOSE)/2,44,4,8 );
			K44B.Name =  "K44B" ;
			var K44C = this.KAMA((OPEN+CLOSE)/2,44,6,12 );
			K44C.Name =  "K44C" ;
			var K44D = this.KAMA((OPEN+CLOSE)/2,44,8,16 );
			K44D.Name =  "K44D" ;
			// Each group joins two four-series sets taken from neighbouring second-argument
			// values: D1 to D4 come from K4A to K4D, and W1 to W4 from K8A to K8D. Index 1 to 4
			// always follows suffix A to D, so a slot number means the same parameter pair in
			// every set. Each clone is named after its slot.
			var D1 = K4A.Clone();D1.Name =  "D1" ;
			var W1 = K8A.Clone();W1.Name =  "W1" ;
			var D2 = K4B.Clone();D2.Name =  "D2" ;
			var W2 = K8B.Clone();W2.Name =  "W2" ;
			var D3 = K4C.Clone();D3.Name =  "D3" ;
			var W3 = K8C.Clone();W3.Name =  "W3" ;
			var D4 = K4D.Clone();D4.Name =  "D4" ;
			var W4 = K8D.Clone();W4.Name =  "W4" ;
			// Group B moves one step up: its D-side set comes from K8 and its W-side set from K12.
			// Groups C to J keep walking up to K40 and K44, so every length except 4 and 44 feeds
			// two groups, once on each side.
			var BD1 = K8A.Clone();BD1.Name =  "BD1" ;
			var BW1 = K12A.Clone();BW1.Name =  "BW1" ;
			var BD2 = K8B.Clone();BD2.Name =  "BD2" ;
			var BW2 = K12B.Clone();BW2.Name =  "BW2" ;
			var BD3 = K8C.Clone();BD3.Name =  "BD3" ;
			var BW3 = K12C.Clone();BW3.Name =  "BW3" ;
			var BD4 = K8D.Clone();BD4.Name =  "BD4" ;
			var BW4 = K12D.Clone();BW4.Name =  "BW4" ;
			var CD1 = K12A.Clone();CD1.Name =  "CD1" ;
			var CW1 = K16A.Clone();CW1.Name =  "CW1" ;
			var CD2 = K12B.Clone();CD2.Name =  "CD2" ;
			var CW2 = K16B.Clone();CW2.Name =  "CW2" ;
			var CD3 = K12C.Clone();CD3.Name =  "CD3" ;
			var CW3 = K16C.Clone();CW3.Name =  "CW3" ;
			var CD4 = K12D.Clone();CD4.Name =  "CD4" ;
			var CW4 = K16D.Clone();CW4.Name =  "CW4" ;
			var DD1 = K16A.Clone();DD1.Name =  "DD1" ;
			var DW1 = K20A.Clone();DW1.Name =  "DW1" ;
			var DD2 = K16B.Clone();DD2.Name =  "DD2" ;
			var DW2 = K20B.Clone();DW2.Name =  "DW2" ;
			var DD3 = K16C.Clone();DD3.Name =  "DD3" ;
			var DW3 = K20C.Clone();DW3.Name =  "DW3" ;
			var DD4 = K16D.Clone();DD4.Name =  "DD4" ;
			var DW4 = K20D.Clone();DW4.Name =  "DW4" ;
			var ED1 = K20A.Clone();ED1.Name =  "ED1" ;
			var EW1 = K24A.Clone();EW1.Name =  "EW1" ;
			var ED2 = K20B.Clone();ED2.Name =  "ED2" ;
			var EW2 = K24B.Clone();EW2.Name =  "EW2" ;
			var ED3 = K20C.Clone();ED3.Name =  "ED3" ;
			var EW3 = K24C.Clone();EW3.Name =  "EW3" ;
			var ED4 = K20D.Clone();ED4.Name =  "ED4" ;
			var EW4 = K24D.Clone();EW4.Name =  "EW4" ;
			var FD1 = K24A.Clone();FD1.Name =  "FD1" ;
			var FW1 = K28A.Clone();FW1.Name =  "FW1" ;
			var FD2 = K24B.Clone();FD2.Name =  "FD2" ;
			var FW2 = K28B.Clone();FW2.Name =  "FW2" ;
			var FD3 = K24C.Clone();FD3.Name =  "FD3" ;
			var FW3 = K28C.Clone();FW3.Name =  "FW3" ;
			var FD4 = K24D.Clone();FD4.Name =  "FD4" ;
			var FW4 = K28D.Clone();FW4.Name =  "FW4" ;
			var GD1 = K28A.Clone();GD1.Name =  "GD1" ;
			var GW1 = K32A.Clone();GW1.Name =  "GW1" ;
			var GD2 = K28B.Clone();GD2.Name =  "GD2" ;
			var GW2 = K32B.Clone();GW2.Name =  "GW2" ;
			var GD3 = K28C.Clone();GD3.Name =  "GD3" ;
			var GW3 = K32C.Clone();GW3.Name =  "GW3" ;
			var GD4 = K28D.Clone();GD4.Name =  "GD4" ;
			var GW4 = K32D.Clone();GW4.Name =  "GW4" ;
			var HD1 = K32A.Clone();HD1.Name =  "HD1" ;
			var HW1 = K36A.Clone();HW1.Name =  "HW1" ;
			var HD2 = K32B.Clone();HD2.Name =  "HD2" ;
			var HW2 = K36B.Clone();HW2.Name =  "HW2" ;
			var HD3 = K32C.Clone();HD3.Name =  "HD3" ;
			var HW3 = K36C.Clone();HW3.Name =  "HW3" ;
			var HD4 = K32D.Clone();HD4.Name =  "HD4" ;
			var HW4 = K36D.Clone();HW4.Name =  "HW4" ;
			var ID1 = K36A.Clone();ID1.Name =  "ID1" ;
			var IW1 = K40A.Clone();IW1.Name =  "IW1" ;
			var ID2 = K36B.Clone();ID2.Name =  "ID2" ;
			var IW2 = K40B.Clone();IW2.Name =  "IW2" ;
			var ID3 = K36C.Clone();ID3.Name =  "ID3" ;
			var IW3 = K40C.Clone();IW3.Name =  "IW3" ;
			var ID4 = K36D.Clone();ID4.Name =  "ID4" ;
			var IW4 = K40D.Clone();IW4.Name =  "IW4" ;
			var JD1 = K40A.Clone();JD1.Name =  "JD1" ;
			var JW1 = K44A.Clone();JW1.Name =  "JW1" ;
			var JD2 = K40B.Clone();JD2.Name =  "JD2" ;
			var JW2 = K44B.Clone();JW2.Name =  "JW2" ;
			var JD3 = K40C.Clone();JD3.Name =  "JD3" ;
			var JW3 = K44C.Clone();JW3.Name =  "JW3" ;
			var JD4 = K40D.Clone();JD4.Name =  "JD4" ;
			var JW4 = K44D.Clone();JW4.Name =  "JW4" ;
			// Scores the ordering of D1 to D4 by how close it is to strictly falling, with D1
			// highest. Writing the indices from highest to lowest: 1234 gives 5. One adjacent swap
			// (1243, 1324, 2134) gives 4. 2143 gives 3. The two-inversion orders 1342, 1423, 2314
			// and 3124 give 2. 1432 and 3214 give 1. Every comparison is strict, so a tie among
			// the four fails every pattern and yields 0. Example: D1=9.5, D2=10, D3=8, D4=7 is
			// order 2134, which scores 4.
			var DCondition1 = IF(D1>D2&D2>D3&D3>D4,5,IF(D1>D2&D2>D4&D4>D3|D1>D3&D3>D2&D2>D4|D2>D1&D1>D3&D3>D4,4,IF(D2>D1&D1>D4&D4>D3,3,IF(D1>D3&D3>D4&D4>D2|D1>D4&D4>D2&D2>D3|D2>D3&D3>D1&D1>D4|D3>D1&D1>D2&D2>D4,2,IF(D1>D4&D4>D3&D3>D2|D3>D2&D2>D1&D1>D4,1,0))))); DCondition1.Name =  "DCondition1" ;
			// Mirror of DCondition1 toward a strictly rising set, with D4 highest. 4321 gives -5.
			// 3421, 4231 and 4312 give -4. 3412 gives -3. 2431, 3241, 4132 and 4213 give -2. 2341
			// and 4123 give -1. Each pattern is a distinct strict ordering and none appears in
			// both tables, so on any bar at most one of the two D conditions is non-zero. Orders
			// 2413 and 3142, and any tie, score 0 in both.
			var DCondition2 = IF(D4>D3&D3>D2&D2>D1,-5,IF(D3>D4&D4>D2&D2>D1|D4>D2&D2>D3&D3>D1|D4>D3&D3>D1&D1>D2,-4,IF(D3>D4&D4>D1&D1>D2,-3,IF(D2>D4&D4>D3&D3>D1|D3>D2&D2>D4&D4>D1|D4>D1&D1>D3&D3>D2|D4>D2&D2>D1&D1>D3,-2,IF(D2>D3&D3>D4&D4>D1|D4>D1&D1>D2&D2>D3,-1,0))))); DCondition2.Name =  "DCondition2" ;
			// Same ranking table applied to W1 to W4, with every score multiplied by ten, so the W
			// side yields 0 or ±10 up to ±50.
			var WCondition1 = IF(W1>W2&W2>W3&W3>W4,50,IF(W1>W2&W2>W4&W4>W3|W1>W3&W3>W2&W2>W4|W2>W1&W1>W3&W3>W4,40,IF(W2>W1&W1>W4&W4>W3,30,IF(W1>W3&W3>W4&W4>W2|W1>W4&W4>W2&W2>W3|W2>W3&W3>W1&W1>W4|W3>W1&W1>W2&W2>W4,20,IF(W1>W4&W4>W3&W3>W2|W3>W2&W2>W1&W1>W4,10,0))))); WCondition1.Name =  "WCondition1" ;
			var WCondition2 = IF(W4>W3&W3>W2&W2>W1,-50,IF(W3>W4&W4>W2&W2>W1|W4>W2&W2>W3&W3>W1|W4>W3&W3>W1&W1>W2,-40,IF(W3>W4&W4>W1&W1>W2,-30,IF(W2>W4&W4>W3&W3>W1|W3>W2&W2>W4&W4>W1|W4>W1&W1>W3&W3>W2|W4>W2&W2>W1&W1>W3,-20,IF(W2>W3&W3>W4&W4>W1|W4>W1&W1>W2&W2>W3,-10,0))))); WCondition2.Name =  "WCondition2" ;
			// Groups B to J repeat the same pair of tables on their own sets. A change to the
			// ranking rules has to be made in all forty scoring lines, from DCondition1 through
			// JWCondition2, to keep the groups comparable.
			var BDCondition1 = IF(BD1>BD2&BD2>BD3&BD3>BD4,5,IF(BD1>BD2&BD2>BD4&BD4>BD3|BD1>BD3&BD3>BD2&BD2>BD4|BD2>BD1&BD1>BD3&BD3>BD4,4,IF(BD2>BD1&BD1>BD4&BD4>BD3,3,IF(BD1>BD3&BD3>BD4&BD4>BD2|BD1>BD4&BD4>BD2&BD2>BD3|BD2>BD3&BD3>BD1&BD1>BD4|BD3>BD1&BD1>BD2&BD2>BD4,2,IF(BD1>BD4&BD4>BD3&BD3>BD2|BD3>BD2&BD2>BD1&BD1>BD4,1,0))))); BDCondition1.Name =  "BDCondition1" ;
			var BDCondition2 = IF(BD4>BD3&BD3>BD2&BD2>BD1,-5,IF(BD3>BD4&BD4>BD2&BD2>BD1|BD4>BD2&BD2>BD3&BD3>BD1|BD4>BD3&BD3>BD1&BD1>BD2,-4,IF(BD3>BD4&BD4>BD1&BD1>BD2,-3,IF(BD2>BD4&BD4>BD3&BD3>BD1|BD3>BD2&BD2>BD4&BD4>BD1|BD4>BD1&BD1>BD3&BD3>BD2|BD4>BD2&BD2>BD1&BD1>BD3,-2,IF(BD2>BD3&BD3>BD4&BD4>BD1|BD4>BD1&BD1>BD2&BD2>BD3,-1,0))))); BDCondition2.Name =  "BDCondition2" ;
			var BWCondition1 = IF(BW1>BW2&BW2>BW3&BW3>BW4,50,IF(BW1>BW2&BW2>BW4&BW4>BW3|BW1>BW3&BW3>BW2&BW2>BW4|BW2>BW1&BW1>BW3&BW3>BW4,40,IF(BW2>BW1&BW1>BW4&BW4>BW3,30,IF(BW1>BW3&BW3>BW4&BW4>BW2|BW1>BW4&BW4>BW2&BW2>BW3|BW2>BW3&BW3>BW1&BW1>BW4|BW3>BW1&BW1>BW2&BW2>BW4,20,IF(BW1>BW4&BW4>BW3&BW3>BW2|BW3>BW2&BW2>BW1&BW1>BW4,10,0))))); BWCondition1.Name =  "BWCondition1" ;
			var BWCondition2 = IF(BW4>BW3&BW3>BW2&BW2>BW1,-50,IF(BW3>BW4&BW4>BW2&BW2>BW1|BW4>BW2&BW2>BW3&BW3>BW1|BW4>BW3&BW3>BW1&BW1>BW2,-40,IF(BW3>BW4&BW4>BW1&BW1>BW2,-30,IF(BW2>BW4&BW4>BW3&BW3>BW1|BW3>BW2&BW2>BW4&BW4>BW1|BW4>BW1&BW1>BW3&BW3>BW2|BW4>BW2&BW2>BW1&BW1>BW3,-20,IF(BW2>BW3&BW3>BW4&BW4>BW1|BW4>BW1&BW1>BW2&BW2>BW3,-10,0))))); BWCondition2.Name =  "BWCondition2" ;
			var CDCondition1 = IF(CD1>CD2&CD2>CD3&CD3>CD4,5,IF(CD1>CD2&CD2>CD4&CD4>CD3|CD1>CD3&CD3>CD2&CD2>CD4|CD2>CD1&CD1>CD3&CD3>CD4,4,IF(CD2>CD1&CD1>CD4&CD4>CD3,3,IF(CD1>CD3&CD3>CD4&CD4>CD2|CD1>CD4&CD4>CD2&CD2>CD3|CD2>CD3&CD3>CD1&CD1>CD4|CD3>CD1&CD1>CD2&CD2>CD4,2,IF(CD1>CD4&CD4>CD3&CD3>CD2|CD3>CD2&CD2>CD1&CD1>CD4,1,0))))); CDCondition1.Name =  "CDCondition1" ;
			var CDCondition2 = IF(CD4>CD3&CD3>CD2&CD2>CD1,-5,IF(CD3>CD4&CD4>CD2&CD2>CD1|CD4>CD2&CD2>CD3&CD3>CD1|CD4>CD3&CD3>CD1&CD1>CD2,-4,IF(CD3>CD4&CD4>CD1&CD1>CD2,-3,IF(CD2>CD4&CD4>CD3&CD3>CD1|CD3>CD2&CD2>CD4&CD4>CD1|CD4>CD1&CD1>CD3&CD3>CD2|CD4>CD2&CD2>CD1&CD1>CD3,-2,IF(CD2>CD3&CD3>CD4&CD4>CD1|CD4>CD1&CD1>CD2&CD2>CD3,-1,0))))); CDCondition2.Name =  "CDCondition2" ;
			var CWCondition1 = IF(CW1>CW2&CW2>CW3&CW3>CW4,50,IF(CW1>CW2&CW2>CW4&CW4>CW3|CW1>CW3&CW3>CW2&CW2>CW4|CW2>CW1&CW1>CW3&CW3>CW4,40,IF(CW2>CW1&CW1>CW4&CW4>CW3,30,IF(CW1>CW3&CW3>CW4&CW4>CW2|CW1>CW4&CW4>CW2&CW2>CW3|CW2>CW3&CW3>CW1&CW1>CW4|CW3>CW1&CW1>CW2&CW2>CW4,20,IF(CW1>CW4&CW4>CW3&CW3>CW2|CW3>CW2&CW2>CW1&CW1>CW4,10,0))))); CWCondition1.Name =  "CWCondition1" ;
			var CWCondition2 = IF(CW4>CW3&CW3>CW2&CW2>CW1,-50,IF(CW3>CW4&CW4>CW2&CW2>CW1|CW4>CW2&CW2>CW3&CW3>CW1|CW4>CW3&CW3>CW1&CW1>CW2,-40,IF(CW3>CW4&CW4>CW1&CW1>CW2,-30,IF(CW2>CW4&CW4>CW3&CW3>CW1|CW3>CW2&CW2>CW4&CW4>CW1|CW4>CW1&CW1>CW3&CW3>CW2|CW4>CW2&CW2>CW1&CW1>CW3,-20,IF(CW2>CW3&CW3>CW4&CW4>CW1|CW4>CW1&CW1>CW2&CW2>CW3,-10,0))))); CWCondition2.Name =  "CWCondition2" ;
			var DDCondition1 = IF(DD1>DD2&DD2>DD3&DD3>DD4,5,IF(DD1>DD2&DD2>DD4&DD4>DD3|DD1>DD3&DD3>DD2&DD2>DD4|DD2>DD1&DD1>DD3&DD3>DD4,4,IF(DD2>DD1&DD1>DD4&DD4>DD3,3,IF(DD1>DD3&DD3>DD4&DD4>DD2|DD1>DD4&DD4>DD2&DD2>DD3|DD2>DD3&DD3>DD1&DD1>DD4|DD3>DD1&DD1>DD2&DD2>DD4,2,IF(DD1>DD4&DD4>DD3&DD3>DD2|DD3>DD2&DD2>DD1&DD1>DD4,1,0))))); DDCondition1.Name =  "DDCondition1" ;
			var DDCondition2 = IF(DD4>DD3&DD3>DD2&DD2>DD1,-5,IF(DD3>DD4&DD4>DD2&DD2>DD1|DD4>DD2&DD2>DD3&DD3>DD1|DD4>DD3&DD3>DD1&DD1>DD2,-4,IF(DD3>DD4&DD4>DD1&DD1>DD2,-3,IF(DD2>DD4&DD4>DD3&DD3>DD1|DD3>DD2&DD2>DD4&DD4>DD1|DD4>DD1&DD1>DD3&DD3>DD2|DD4>DD2&DD2>DD1&DD1>DD3,-2,IF(DD2>DD3&DD3>DD4&DD4>DD1|DD4>DD1&DD1>DD2&DD2>DD3,-1,0))))); DDCondition2.Name =  "DDCondition2" ;
			var DWCondition1 = IF(DW1>DW2&DW2>DW3&DW3>DW4,50,IF(DW1>DW2&DW2>DW4&DW4>DW3|DW1>DW3&DW3>DW2&DW2>DW4|DW2>DW1&DW1>DW3&DW3>DW4,40,IF(DW2>DW1&DW1>DW4&DW4>DW3,30,IF(DW1>DW3&DW3>DW4&DW4>DW2|DW1>DW4&DW4>DW2&DW2>DW3|DW2>DW3&DW3>DW1&DW1>DW4|DW3>DW1&DW1>DW2&DW2>DW4,20,IF(DW1>DW4&DW4>DW3&DW3>DW2|DW3>DW2&DW2>DW1&DW1>DW4,10,0))))); DWCondition1.Name =  "DWCondition1" ;
			var DWCondition2 = IF(DW4>DW3&DW3>DW2&DW2>DW1,-50,IF(DW3>DW4&DW4>DW2&DW2>DW1|DW4>DW2&DW2>DW3&DW3>DW1|DW4>DW3&DW3>DW1&DW1>DW2,-40,IF(DW3>DW4&DW4>DW1&DW1>DW2,-30,IF(DW2>DW4&DW4>DW3&DW3>DW1|DW3>DW2&DW2>DW4&DW4>DW1|DW4>DW1&DW1>DW3&DW3>DW2|DW4>DW2&DW2>DW1&DW1>DW3,-20,IF(DW2>DW3&DW3>DW4&DW4>DW1|DW4>DW1&DW1>DW2&DW2>DW3,-10,0))))); DWCondition2.Name =  "DWCondition2" ;
			var EDCondition1 = IF(ED1>ED2&ED2>ED3&ED3>ED4,5,IF(ED1>ED2&ED2>ED4&ED4>ED3|ED1>ED3&ED3>ED2&ED2>ED4|ED2>ED1&ED1>ED3&ED3>ED4,4,IF(ED2>ED1&ED1>ED4&ED4>ED3,3,IF(ED1>ED3&ED3>ED4&ED4>ED2|ED1>ED4&ED4>ED2&ED2>ED3|ED2>ED3&ED3>ED1&ED1>ED4|ED3>ED1&ED1>ED2&ED2>ED4,2,IF(ED1>ED4&ED4>ED3&ED3>ED2|ED3>ED2&ED2>ED1&ED1>ED4,1,0))))); EDCondition1.Name =  "EDCondition1" ;
			var EDCondition2 = IF(ED4>ED3&ED3>ED2&ED2>ED1,-5,IF(ED3>ED4&ED4>ED2&ED2>ED1|ED4>ED2&ED2>ED3&ED3>ED1|ED4>ED3&ED3>ED1&ED1>ED2,-4,IF(ED3>ED4&ED4>ED1&ED1>ED2,-3,IF(ED2>ED4&ED4>ED3&ED3>ED1|ED3>ED2&ED2>ED4&ED4>ED1|ED4>ED1&ED1>ED3&ED3>ED2|ED4>ED2&ED2>ED1&ED1>ED3,-2,IF(ED2>ED3&ED3>ED4&ED4>ED1|ED4>ED1&ED1>ED2&ED2>ED3,-1,0))))); EDCondition2.Name =  "EDCondition2" ;
			var EWCondition1 = IF(EW1>EW2&EW2>EW3&EW3>EW4,50,IF(EW1>EW2&EW2>EW4&EW4>EW3|EW1>EW3&EW3>EW2&EW2>EW4|EW2>EW1&EW1>EW3&EW3>EW4,40,IF(EW2>EW1&EW1>EW4&EW4>EW3,30,IF(EW1>EW3&EW3>EW4&EW4>EW2|EW1>EW4&EW4>EW2&EW2>EW3|EW2>EW3&EW3>EW1&EW1>EW4|EW3>EW1&EW1>EW2&EW2>EW4,20,IF(EW1>EW4&EW4>EW3&EW3>EW2|EW3>EW2&EW2>EW1&EW1>EW4,10,0))))); EWCondition1.Name =  "EWCondition1" ;
			var EWCondition2 = IF(EW4>EW3&EW3>EW2&EW2>EW1,-50,IF(EW3>EW4&EW4>EW2&EW2>EW1|EW4>EW2&EW2>EW3&EW3>EW1|EW4>EW3&EW3>EW1&EW1>EW2,-40,IF(EW3>EW4&EW4>EW1&EW1>EW2,-30,IF(EW2>EW4&EW4>EW3&EW3>EW1|EW3>EW2&EW2>EW4&EW4>EW1|EW4>EW1&EW1>EW3&EW3>EW2|EW4>EW2&EW2>EW1&EW1>EW3,-20,IF(EW2>EW3&EW3>EW4&EW4>EW1|EW4>EW1&EW1>EW2&EW2>EW3,-10,0))))); EWCondition2.Name =  "EWCondition2" ;
			var FDCondition1 = IF(FD1>FD2&FD2>FD3&FD3>FD4,5,IF(FD1>FD2&FD2>FD4&FD4>FD3|FD1>FD3&FD3>FD2&FD2>FD4|FD2>FD1&FD1>FD3&FD3>FD4,4,IF(FD2>FD1&FD1>FD4&FD4>FD3,3,IF(FD1>FD3&FD3>FD4&FD4>FD2|FD1>FD4&FD4>FD2&FD2>FD3|FD2>FD3&FD3>FD1&FD1>FD4|FD3>FD1&FD1>FD2&FD2>FD4,2,IF(FD1>FD4&FD4>FD3&FD3>FD2|FD3>FD2&FD2>FD1&FD1>FD4,1,0))))); FDCondition1.Name =  "FDCondition1" ;
			var FDCondition2 = IF(FD4>FD3&FD3>FD2&FD2>FD1,-5,IF(FD3>FD4&FD4>FD2&FD2>FD1|FD4>FD2&FD2>FD3&FD3>FD1|FD4>FD3&FD3>FD1&FD1>FD2,-4,IF(FD3>FD4&FD4>FD1&FD1>FD2,-3,IF(FD2>FD4&FD4>FD3&FD3>FD1|FD3>FD2&FD2>FD4&FD4>FD1|FD4>FD1&FD1>FD3&FD3>FD2|FD4>FD2&FD2>FD1&FD1>FD3,-2,IF(FD2>FD3&FD3>FD4&FD4>FD1|FD4>FD1&FD1>FD2&FD2>FD3,-1,0))))); FDCondition2.Name =  "FDCondition2" ;
			var FWCondition1 = IF(FW1>FW2&FW2>FW3&FW3>FW4,50,IF(FW1>FW2&FW2>FW4&FW4>FW3|FW1>FW3&FW3>FW2&FW2>FW4|FW2>FW1&FW1>FW3&FW3>FW4,40,IF(FW2>FW1&FW1>FW4&FW4>FW3,30,IF(FW1>FW3&FW3>FW4&FW4>FW2|FW1>FW4&FW4>FW2&FW2>FW3|FW2>FW3&FW3>FW1&FW1>FW4|FW3>FW1&FW1>FW2&FW2>FW4,20,IF(FW1>FW4&FW4>FW3&FW3>FW2|FW3>FW2&FW2>FW1&FW1>FW4,10,0))))); FWCondition1.Name =  "FWCondition1" ;
			var FWCondition2 = IF(FW4>FW3&FW3>FW2&FW2>FW1,-50,IF(FW3>FW4&FW4>FW2&FW2>FW1|FW4>FW2&FW2>FW3&FW3>FW1|FW4>FW3&FW3>FW1&FW1>FW2,-40,IF(FW3>FW4&FW4>FW1&FW1>FW2,-30,IF(FW2>FW4&FW4>FW3&FW3>FW1|FW3>FW2&FW2>FW4&FW4>FW1|FW4>FW1&FW1>FW3&FW3>FW2|FW4>FW2&FW2>FW1&FW1>FW3,-20,IF(FW2>FW3&FW3>FW4&FW4>FW1|FW4>FW1&FW1>FW2&FW2>FW3,-10,0))))); FWCondition2.Name =  "FWCondition2" ;
			var GDCondition1 = IF(GD1>GD2&GD2>GD3&GD3>GD4,5,IF(GD1>GD2&GD2>GD4&GD4>GD3|GD1>GD3&GD3>GD2&GD2>GD4|GD2>GD1&GD1>GD3&GD3>GD4,4,IF(GD2>GD1&GD1>GD4&GD4>GD3,3,IF(GD1>GD3&GD3>GD4&GD4>GD2|GD1>GD4&GD4>GD2&GD2>GD3|GD2>GD3&GD3>GD1&GD1>GD4|GD3>GD1&GD1>GD2&GD2>GD4,2,IF(GD1>GD4&GD4>GD3&GD3>GD2|GD3>GD2&GD2>GD1&GD1>GD4,1,0))))); GDCondition1.Name =  "GDCondition1" ;
			var GDCondition2 = IF(GD4>GD3&GD3>GD2&GD2>GD1,-5,IF(GD3>GD4&GD4>GD2&GD2>GD1|GD4>GD2&GD2>GD3&GD3>GD1|GD4>GD3&GD3>GD1&GD1>GD2,-4,IF(GD3>GD4&GD4>GD1&GD1>GD2,-3,IF(GD2>GD4&GD4>GD3&GD3>GD1|GD3>GD2&GD2>GD4&GD4>GD1|GD4>GD1&GD1>GD3&GD3>GD2|GD4>GD2&GD2>GD1&GD1>GD3,-2,IF(GD2>GD3&GD3>GD4&GD4>GD1|GD4>GD1&GD1>GD2&GD2>GD3,-1,0))))); GDCondition2.Name =  "GDCondition2" ;
			var GWCondition1 = IF(GW1>GW2&GW2>GW3&GW3>GW4,50,IF(GW1>GW2&GW2>GW4&GW4>GW3|GW1>GW3&GW3>GW2&GW2>GW4|GW2>GW1&GW1>GW3&GW3>GW4,40,IF(GW2>GW1&GW1>GW4&GW4>GW3,30,IF(GW1>GW3&GW3>GW4&GW4>GW2|GW1>GW4&GW4>GW2&GW2>GW3|GW2>GW3&GW3>GW1&GW1>GW4|GW3>GW1&GW1>GW2&GW2>GW4,20,IF(GW1>GW4&GW4>GW3&GW3>GW2|GW3>GW2&GW2>GW1&GW1>GW4,10,0))))); GWCondition1.Name =  "GWCondition1" ;
			var GWCondition2 = IF(GW4>GW3&GW3>GW2&GW2>GW1,-50,IF(GW3>GW4&GW4>GW2&GW2>GW1|GW4>GW2&GW2>GW3&GW3>GW1|GW4>GW3&GW3>GW1&GW1>GW2,-40,IF(GW3>GW4&GW4>GW1&GW1>GW2,-30,IF(GW2>GW4&GW4>GW3&GW3>GW1|GW3>GW2&GW2>GW4&GW4>GW1|GW4>GW1&GW1>GW3&GW3>GW2|GW4>GW2&GW2>GW1&GW1>GW3,-20,IF(GW2>GW3&GW3>GW4&GW4>GW1|GW4>GW1&GW1>GW2&GW2>GW3,-10,0))))); GWCondition2.Name =  "GWCondition2" ;
			var HDCondition1 = IF(HD1>HD2&HD2>HD3&HD3>HD4,5,IF(HD1>HD2&HD2>HD4&HD4>HD3|HD1>HD3&HD3>HD2&HD2>HD4|HD2>HD1&HD1>HD3&HD3>HD4,4,IF(HD2>HD1&HD1>HD4&HD4>HD3,3,IF(HD1>HD3&HD3>HD4&HD4>HD2|HD1>HD4&HD4>HD2&HD2>HD3|HD2>HD3&HD3>HD1&HD1>HD4|HD3>HD1&HD1>HD2&HD2>HD4,2,IF(HD1>HD4&HD4>HD3&HD3>HD2|HD3>HD2&HD2>HD1&HD1>HD4,1,0))))); HDCondition1.Name =  "HDCondition1" ;
			var HDCondition2 = IF(HD4>HD3&HD3>HD2&HD2>HD1,-5,IF(HD3>HD4&HD4>HD2&HD2>HD1|HD4>HD2&HD2>HD3&HD3>HD1|HD4>HD3&HD3>HD1&HD1>HD2,-4,IF(HD3>HD4&HD4>HD1&HD1>HD2,-3,IF(HD2>HD4&HD4>HD3&HD3>HD1|HD3>HD2&HD2>HD4&HD4>HD1|HD4>HD1&HD1>HD3&HD3>HD2|HD4>HD2&HD2>HD1&HD1>HD3,-2,IF(HD2>HD3&HD3>HD4&HD4>HD1|HD4>HD1&HD1>HD2&HD2>HD3,-1,0))))); HDCondition2.Name =  "HDCondition2" ;
			var HWCondition1 = IF(HW1>HW2&HW2>HW3&HW3>HW4,50,IF(HW1>HW2&HW2>HW4&HW4>HW3|HW1>HW3&HW3>HW2&HW2>HW4|HW2>HW1&HW1>HW3&HW3>HW4,40,IF(HW2>HW1&HW1>HW4&HW4>HW3,30,IF(HW1>HW3&HW3>HW4&HW4>HW2|HW1>HW4&HW4>HW2&HW2>HW3|HW2>HW3&HW3>HW1&HW1>HW4|HW3>HW1&HW1>HW2&HW2>HW4,20,IF(HW1>HW4&HW4>HW3&HW3>HW2|HW3>HW2&HW2>HW1&HW1>HW4,10,0))))); HWCondition1.Name =  "HWCondition1" ;
			var HWCondition2 = IF(HW4>HW3&HW3>HW2&HW2>HW1,-50,IF(HW3>HW4&HW4>HW2&HW2>HW1|HW4>HW2&HW2>HW3&HW3>HW1|HW4>HW3&HW3>HW1&HW1>HW2,-40,IF(HW3>HW4&HW4>HW1&HW1>HW2,-30,IF(HW2>HW4&HW4>HW3&HW3>HW1|HW3>HW2&HW2>HW4&HW4>HW1|HW4>HW1&HW1>HW3&HW3>HW2|HW4>HW2&HW2>HW1&HW1>HW3,-20,IF(HW2>HW3&HW3>HW4&HW4>HW1|HW4>HW1&HW1>HW2&HW2>HW3,-10,0))))); HWCondition2.Name =  "HWCondition2" ;
			var IDCondition1 = IF(ID1>ID2&ID2>ID3&ID3>ID4,5,IF(ID1>ID2&ID2>ID4&ID4>ID3|ID1>ID3&ID3>ID2&ID2>ID4|ID2>ID1&ID1>ID3&ID3>ID4,4,IF(ID2>ID1&ID1>ID4&ID4>ID3,3,IF(ID1>ID3&ID3>ID4&ID4>ID2|ID1>ID4&ID4>ID2&ID2>ID3|ID2>ID3&ID3>ID1&ID1>ID4|ID3>ID1&ID1>ID2&ID2>ID4,2,IF(ID1>ID4&ID4>ID3&ID3>ID2|ID3>ID2&ID2>ID1&ID1>ID4,1,0))))); IDCondition1.Name =  "IDCondition1" ;
			var IDCondition2 = IF(ID4>ID3&ID3>ID2&ID2>ID1,-5,IF(ID3>ID4&ID4>ID2&ID2>ID1|ID4>ID2&ID2>ID3&ID3>ID1|ID4>ID3&ID3>ID1&ID1>ID2,-4,IF(ID3>ID4&ID4>ID1&ID1>ID2,-3,IF(ID2>ID4&ID4>ID3&ID3>ID1|ID3>ID2&ID2>ID4&ID4>ID1|ID4>ID1&ID1>ID3&ID3>ID2|ID4>ID2&ID2>ID1&ID1>ID3,-2,IF(ID2>ID3&ID3>ID4&ID4>ID1|ID4>ID1&ID1>ID2&ID2>ID3,-1,0))))); IDCondition2.Name =  "IDCondition2" ;
			var IWCondition1 = IF(IW1>IW2&IW2>IW3&IW3>IW4,50,IF(IW1>IW2&IW2>IW4&IW4>IW3|IW1>IW3&IW3>IW2&IW2>IW4|IW2>IW1&IW1>IW3&IW3>IW4,40,IF(IW2>IW1&IW1>IW4&IW4>IW3,30,IF(IW1>IW3&IW3>IW4&IW4>IW2|IW1>IW4&IW4>IW2&IW2>IW3|IW2>IW3&IW3>IW1&IW1>IW4|IW3>IW1&IW1>IW2&IW2>IW4,20,IF(IW1>IW4&IW4>IW3&IW3>IW2|IW3>IW2&IW2>IW1&IW1>IW4,10,0))))); IWCondition1.Name =  "IWCondition1" ;
			var IWCondition2 = IF(IW4>IW3&IW3>IW2&IW2>IW1,-50,IF(IW3>IW4&IW4>IW2&IW2>IW1|IW4>IW2&IW2>IW3&IW3>IW1|IW4>IW3&IW3>IW1&IW1>IW2,-40,IF(IW3>IW4&IW4>IW1&IW1>IW2,-30,IF(IW2>IW4&IW4>IW3&IW3>IW1|IW3>IW2&IW2>IW4&IW4>IW1|IW4>IW1&IW1>IW3&IW3>IW2|IW4>IW2&IW2>IW1&IW1>IW3,-20,IF(IW2>IW3&IW3>IW4&IW4>IW1|IW4>IW1&IW1>IW2&IW2>IW3,-10,0))))); IWCondition2.Name =  "IWCondition2" ;
			var JDCondition1 = IF(JD1>JD2&JD2>JD3&JD3>JD4,5,IF(JD1>JD2&JD2>JD4&JD4>JD3|JD1>JD3&JD3>JD2&JD2>JD4|JD2>JD1&JD1>JD3&JD3>JD4,4,IF(JD2>JD1&JD1>JD4&JD4>JD3,3,IF(JD1>JD3&JD3>JD4&JD4>JD2|JD1>JD4&JD4>JD2&JD2>JD3|JD2>JD3&JD3>JD1&JD1>JD4|JD3>JD1&JD1>JD2&JD2>JD4,2,IF(JD1>JD4&JD4>JD3&JD3>JD2|JD3>JD2&JD2>JD1&JD1>JD4,1,0))))); JDCondition1.Name =  "JDCondition1" ;
			var JDCondition2 = IF(JD4>JD3&JD3>JD2&JD2>JD1,-5,IF(JD3>JD4&JD4>JD2&JD2>JD1|JD4>JD2&JD2>JD3&JD3>JD1|JD4>JD3&JD3>JD1&JD1>JD2,-4,IF(JD3>JD4&JD4>JD1&JD1>JD2,-3,IF(JD2>JD4&JD4>JD3&JD3>JD1|JD3>JD2&JD2>JD4&JD4>JD1|JD4>JD1&JD1>JD3&JD3>JD2|JD4>JD2&JD2>JD1&JD1>JD3,-2,IF(JD2>JD3&JD3>JD4&JD4>JD1|JD4>JD1&JD1>JD2&JD2>JD3,-1,0))))); JDCondition2.Name =  "JDCondition2" ;
			var JWCondition1 = IF(JW1>JW2&JW2>JW3&JW3>JW4,50,IF(JW1>JW2&JW2>JW4&JW4>JW3|JW1>JW3&JW3>JW2&JW2>JW4|JW2>JW1&JW1>JW3&JW3>JW4,40,IF(JW2>JW1&JW1>JW4&JW4>JW3,30,IF(JW1>JW3&JW3>JW4&JW4>JW2|JW1>JW4&JW4>JW2&JW2>JW3|JW2>JW3&JW3>JW1&JW1>JW4|JW3>JW1&JW1>JW2&JW2>JW4,20,IF(JW1>JW4&JW4>JW3&JW3>JW2|JW3>JW2&JW2>JW1&JW1>JW4,10,0))))); JWCondition1.Name =  "JWCondition1" ;
			var JWCondition2 = IF(JW4>JW3&JW3>JW2&JW2>JW1,-50,IF(JW3>JW4&JW4>JW2&JW2>JW1|JW4>JW2&JW2>JW3&JW3>JW1|JW4>JW3&JW3>JW1&JW1>JW2,-40,IF(JW3>JW4&JW4>JW1&JW1>JW2,-30,IF(JW2>JW4&JW4>JW3&JW3>JW1|JW3>JW2&JW2>JW4&JW4>JW1|JW4>JW1&JW1>JW3&JW3>JW2|JW4>JW2&JW2>JW1&JW1>JW3,-20,IF(JW2>JW3&JW3>JW4&JW4>JW1|JW4>JW1&JW1>JW2&JW2>JW3,-10,0))))); JWCondition2.Name =  "JWCondition2" ;
			// WT is the W-side score alone, between -50 and 50 in steps of 10, because at most one
			// of the two W conditions is non-zero.
			var WT = WCondition1+WCondition2;WT.Name =  "WT" ;
			// TT adds the D-side score, so TT minus WT is exactly DCondition1 plus DCondition2.
			// The TT>=WT tests below therefore hold when the D-side score is zero or positive,
			// whatever the W side scored. Example: W side 40 and D side -2 give WT=40 and TT=38,
			// so TT<WT.
			var TT = WCondition1+WCondition2+DCondition1+DCondition2;TT.Name =  "TT" ;
			// Each lettered group follows the same form: its TT minus its WT equals its own D-side
			// score, so its comparison depends only on that score.
			var BWT = BWCondition1+BWCondition2;BWT.Name =  "BWT" ;
			var BTT = BWCondition1+BWCondition2+BDCondition1+BDCondition2;BTT.Name =  "BTT" ;
			var CWT = CWCondition1+CWCondition2;CWT.Name =  "CWT" ;
			var CTT = CWCondition1+CWCondition2+CDCondition1+CDCondition2;CTT.Name =  "CTT" ;
			var DWT = DWCondition1+DWCondition2;DWT.Name =  "DWT" ;
			var DTT = DWCondition1+DWCondition2+DDCondition1+DDCondition2;DTT.Name =  "DTT" ;
			var EWT = EWCondition1+EWCondition2;EWT.Name =  "EWT" ;
			var ETT = EWCondition1+EWCondition2+EDCondition1+EDCondition2;ETT.Name =  "ETT" ;
			var FWT = FWCondition1+FWCondition2;FWT.Name =  "FWT" ;
			var FTT = FWCondition1+FWCondition2+FDCondition1+FDCondition2;FTT.Name =  "FTT" ;
			var GWT = GWCondition1+GWCondition2;GWT.Name =  "GWT" ;
			var GTT = GWCondition1+GWCondition2+GDCondition1+GDCondition2;GTT.Name =  "GTT" ;
			var HWT = HWCondition1+HWCondition2;HWT.Name =  "HWT" ;
			var HTT = HWCondition1+HWCondition2+HDCondition1+HDCondition2;HTT.Name =  "HTT" ;
			var IWT = IWCondition1+IWCondition2;IWT.Name =  "IWT" ;
			var ITT = IWCondition1+IWCondition2+IDCondition1+IDCondition2;ITT.Name =  "ITT" ;
			var JWT = JWCondition1+JWCondition2;JWT.Name =  "JWT" ;
			var JTT = JWCondition1+JWCondition2+JDCondition1+JDCondition2;JTT.Name =  "JTT" ;
			// Both totals are averages over the ten groups. Dividing each by the same positive 10
			// keeps their order, so TTTotal>=WTTotal holds when the ten D-side scores sum to zero
			// or more. Example: D-side scores summing to -3 leave TTTotal 0.3 below WTTotal.
			var TTTotal = (TT+BTT+CTT+DTT+ETT+FTT+GTT+HTT+ITT+JTT)/10;TTTotal.Name =  "TTTotal" ;
			var WTTotal = (WT+BWT+CWT+DWT+EWT+FWT+GWT+HWT+IWT+JWT)/10;WTTotal.Name =  "WTTotal" ;
			IF(TT>=WT,1,0).Name = "A1";
			IF(BTT>=BWT,1,0).Name = "A2";
			IF(CTT>=CWT,1,0).Name = "A3";
			IF(DTT>=DWT,1,0).Name = "A4";
			IF(ETT>=EWT,1,0).Name = "A5";
			IF(FTT>=FWT,1,0).Name = "A6";
			IF(GTT>=GWT,1,0).Name = "A7";
			IF(HTT>=HWT,1,0).Name = "A8";
			IF(ITT>=IWT,1,0).Name = "A9";
			IF(JTT>=JWT,1,0).Name = "A10";
			IF(TTTotal>=WTTotal,1,0).Name = "A11";
			// Fixed layout: the range 0 to 22 is split into eleven equal strips, one for each
			// group plus one for the totals.
			var width = (FormulaData)11;width.Name =  "width" ;
			var lowest = (FormulaData)0;lowest.Name =  "lowest" ;
			var highest = (FormulaData)22;highest.Name =  "highest" ;
			// (22 - 0) / 11 = 2, the height of each strip.
			var BandWidth = (highest-lowest)/width;BandWidth.Name =  "BandWidth" ;
			// Each band sits 2 below the previous one: band1 is 20, band2 18, and so on down to
			// band10 at 2, band11 at 0 and band12 at -2. Strip k lies between band k and band k+1,
			// so the last strip, 0 to -2, sits under lowest.
			var band1 = highest-BandWidth;band1.Name =  "band1" ;
			var band2 = band1-BandWidth;band2.Name =  "band2" ;
			var band3 = band2-BandWidth;band3.Name =  "band3" ;
			var band4 = band3-BandWidth;band4.Name =  "band4" ;
			var band5 = band4-BandWidth;band5.Name =  "band5" ;
			var band6 = band5-BandWidth;band6.Name =  "band6" ;
			var band7 = band6-BandWidth;band7.Name =  "band7" ;
			var band8 = band7-BandWidth;band8.Name =  "band8" ;
			var band9 = band8-BandWidth;band9.Name =  "band9" ;
			var band10 = band9-BandWidth;band10.Name =  "band10" ;
			var band11 = band10-BandWidth;band11.Name =  "band11" ;
			var band12 = band11-BandWidth;band12.Name =  "band12" ;
			var band13 = band12-BandWidth;band13.Name =  "band13" ;
			// Strip 1, the top one between 20 and 18, shows group J (K40 against K44). The two
			// tracks always hold band1 and band2; the condition only swaps which track holds
			// which, so the area between them is the same strip either way.
			var track1_BR1 = IF(JTT>=JWT,band1,band2);track1_BR1.Name =  "track1_BR1" ;track1_BR1.SetAttrs("Width2,ColorBlack");
			var track2_BR1 = IF(JTT>=JWT,band2,band1);track2_BR1.Name =  "track2_BR1" ;track2_BR1.SetAttrs("Width2,ColorBlack");
			// Both track lines of every strip get SETTEXTVISIBLE with false, one call per line.
			this.SETTEXTVISIBLE(track1_BR1,false);
			this.SETTEXTVISIBLE(track2_BR1,false);
			// The two FILLRGN calls take complementary tests (>= and <) on the same two scores, so
			// only one of them can hold on a bar and the strip takes one of two brushes. A zero
			// D-side score counts with the >= brush.
			var rgnBR1 = this.FILLRGN(JTT>=JWT,track1_BR1,track2_BR1);rgnBR1.SetAttrs("Brush#FF0000FF");
			var rgnRR1 = this.FILLRGN(JTT<JWT,track1_BR1,track2_BR1);rgnRR1.SetAttrs("Brush#FFFF0000");
			// Strip 2, from 18 to 16, shows group I. Each following block moves one strip down and
			// one group back, so H, G and F fill strips 3 to 5.
			var track1_BR2 = IF(ITT>=IWT,band2,band3);track1_BR2.Name =  "track1_BR2" ;track1_BR2.SetAttrs("Width2,ColorBlack");
			var track2_BR2 = IF(ITT>=IWT,band3,band2);track2_BR2.Name =  "track2_BR2" ;track2_BR2.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR2,false);
			this.SETTEXTVISIBLE(track2_BR2,false);
			var rgnBR2 = this.FILLRGN(ITT>=IWT,track1_BR2,track2_BR2);rgnBR2.SetAttrs("Brush#FF0000FF");
			var rgnRR2 = this.FILLRGN(ITT<IWT,track1_BR2,track2_BR2);rgnRR2.SetAttrs("Brush#FFFF0000");
			var track1_BR3 = IF(HTT>=HWT,band3,band4);track1_BR3.Name =  "track1_BR3" ;track1_BR3.SetAttrs("Width2,ColorBlack");
			var track2_BR3 = IF(HTT>=HWT,band4,band3);track2_BR3.Name =  "track2_BR3" ;track2_BR3.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR3,false);
			this.SETTEXTVISIBLE(track2_BR3,false);
			var rgnBR3 = this.FILLRGN(HTT>=HWT,track1_BR3,track2_BR3);rgnBR3.SetAttrs("Brush#FF0000FF");
			var rgnRR3 = this.FILLRGN(HTT<HWT,track1_BR3,track2_BR3);rgnRR3.SetAttrs("Brush#FFFF0000");
			var track1_BR4 = IF(GTT>=GWT,band4,band5);track1_BR4.Name =  "track1_BR4" ;track1_BR4.SetAttrs("Width2,ColorBlack");
			var track2_BR4 = IF(GTT>=GWT,band5,band4);track2_BR4.Name =  "track2_BR4" ;track2_BR4.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR4,false);
			this.SETTEXTVISIBLE(track2_BR4,false);
			var rgnBR4 = this.FILLRGN(GTT>=GWT,track1_BR4,track2_BR4);rgnBR4.SetAttrs("Brush#FF0000FF");
			var rgnRR4 = this.FILLRGN(GTT<GWT,track1_BR4,track2_BR4);rgnRR4.SetAttrs("Brush#FFFF0000");
			var track1_BR5 = IF(FTT>=FWT,band5,band6);track1_BR5.Name =  "track1_BR5" ;track1_BR5.SetAttrs("Width2,ColorBlack");
			var track2_BR5 = IF(FTT>=FWT,band6,band5);track2_BR5.Name =  "track2_BR5" ;track2_BR5.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR5,false);
			this.SETTEXTVISIBLE(track2_BR5,false);
			var rgnBR5 = this.FILLRGN(FTT>=FWT,track1_BR5,track2_BR5);rgnBR5.SetAttrs("Brush#FF0000FF");
			var rgnRR5 = this.FILLRGN(FTT<FWT,track1_BR5,track2_BR5);rgnRR5.SetAttrs("Brush#FFFF0000");
			var track1_BR6 = IF(ETT>=EWT,band6,band7);track1_BR6.Name =  "track1_BR6" ;track1_BR6.SetAttrs("Width2,ColorBlack");
			var track2_BR6 = IF(ETT>=EWT,band7,band6);track2_BR6.Name =  "track2_BR6" ;track2_BR6.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR6,false);
			this.SETTEXTVISIBLE(track2_BR6,false);
			// From strip 6 (group E, 10 to 8) through strip 10, a second brush pair replaces the
			// one used in strips 1 to 5.
			var rgnBR6 = this.FILLRGN(ETT>=EWT,track1_BR6,track2_BR6);rgnBR6.SetAttrs("Brush#FF00FFFF");
			var rgnRR6 = this.FILLRGN(ETT<EWT,track1_BR6,track2_BR6);rgnRR6.SetAttrs("Brush#FFFF00FF");
			var track1_BR7 = IF(DTT>=DWT,band7,band8);track1_BR7.Name =  "track1_BR7" ;track1_BR7.SetAttrs("Width2,ColorBlack");
			var track2_BR7 = IF(DTT>=DWT,band8,band7);track2_BR7.Name =  "track2_BR7" ;track2_BR7.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR7,false);
			this.SETTEXTVISIBLE(track2_BR7,false);
			var rgnBR7 = this.FILLRGN(DTT>=DWT,track1_BR7,track2_BR7);rgnBR7.SetAttrs("Brush#FF00FFFF");
			var rgnRR7 = this.FILLRGN(DTT<DWT,track1_BR7,track2_BR7);rgnRR7.SetAttrs("Brush#FFFF00FF");
			var track1_BR8 = IF(CTT>=CWT,band8,band9);track1_BR8.Name =  "track1_BR8" ;track1_BR8.SetAttrs("Width2,ColorBlack");
			var track2_BR8 = IF(CTT>=CWT,band9,band8);track2_BR8.Name =  "track2_BR8" ;track2_BR8.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR8,false);
			this.SETTEXTVISIBLE(track2_BR8,false);
			var rgnBR8 = this.FILLRGN(CTT>=CWT,track1_BR8,track2_BR8);rgnBR8.SetAttrs("Brush#FF00FFFF");
			var rgnRR8 = this.FILLRGN(CTT<CWT,track1_BR8,track2_BR8);rgnRR8.SetAttrs("Brush#FFFF00FF");
			var track1_BR9 = IF(BTT>=BWT,band9,band10);track1_BR9.Name =  "track1_BR9" ;track1_BR9.SetAttrs("Width2,ColorBlack");
			var track2_BR9 = IF(BTT>=BWT,band10,band9);track2_BR9.Name =  "track2_BR9" ;track2_BR9.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR9,false);
			this.SETTEXTVISIBLE(track2_BR9,false);
			var rgnBR9 = this.FILLRGN(BTT>=BWT,track1_BR9,track2_BR9);rgnBR9.SetAttrs("Brush#FF00FFFF");
			var rgnRR9 = this.FILLRGN(BTT<BWT,track1_BR9,track2_BR9);rgnRR9.SetAttrs("Brush#FFFF00FF");
			// Strip 10, from 2 to 0, is the first group, K4 against K8, whose scores carry no
			// letter prefix (TT and WT).
			var track1_BR10 = IF(TT>=WT,band10,band11);track1_BR10.Name =  "track1_BR10" ;track1_BR10.SetAttrs("Width2,ColorBlack");
			var track2_BR10 = IF(TT>=WT,band11,band10);track2_BR10.Name =  "track2_BR10" ;track2_BR10.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR10,false);
			this.SETTEXTVISIBLE(track2_BR10,false);
			var rgnBR10 = this.FILLRGN(TT>=WT,track1_BR10,track2_BR10);rgnBR10.SetAttrs("Brush#FF00FFFF");
			var rgnRR10 = this.FILLRGN(TT<WT,track1_BR10,track2_BR10);rgnRR10.SetAttrs("Brush#FFFF00FF");
			// Strip 11, from 0 to -2, uses the ten-group averages, so it takes the >= brush when
			// the D-side scores summed over all groups are zero or more.
			var track1_BR11 = IF(TTTotal>=WTTotal,band11,band12);track1_BR11.Name =  "track1_BR11" ;track1_BR11.SetAttrs("Width2,ColorBlack");
			var track2_BR11 = IF(TTTotal>=WTTotal,band12,band11);track2_BR11.Name =  "track2_BR11" ;track2_BR11.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(track1_BR11,false);
			this.SETTEXTVISIBLE(track2_BR11,false);
			// This strip has its own brush string for the >= case, while its < brush string
			// matches the one used in strips 1 to 5.
			var rgnBR11 = this.FILLRGN(TTTotal>=WTTotal,track1_BR11,track2_BR11);rgnBR11.SetAttrs("Brush#FF00FF00");
			var rgnRR11 = this.FILLRGN(TTTotal<WTTotal,track1_BR11,track2_BR11);rgnRR11.SetAttrs("Brush#FFFF0000");
			
			// Returns 44 items, four per strip, in the order track1, track2, >= fill, < fill. The
			// strips run from the top (group J) to the bottom (totals). The KAMA, set, score and
			// total series are not in the package and only feed these items.
			return new FormulaPackage(new FormulaData[]{track1_BR1,track2_BR1,rgnBR1,rgnRR1,track1_BR2,track2_BR2,rgnBR2,rgnRR2,track1_BR3,track2_BR3,rgnBR3,rgnRR3,track1_BR4,track2_BR4,rgnBR4,rgnRR4,track1_BR5,track2_BR5,rgnBR5,rgnRR5,track1_BR6,track2_BR6,rgnBR6,rgnRR6,track1_BR7,track2_BR7,rgnBR7,rgnRR7,track1_BR8,track2_BR8,rgnBR8,rgnRR8,track1_BR9,track2_BR9,rgnBR9,rgnRR9,track1_BR10,track2_BR10,rgnBR10,rgnRR10,track1_BR11,track2_BR11,rgnBR11,rgnRR11},""); 
		}
	}
}
