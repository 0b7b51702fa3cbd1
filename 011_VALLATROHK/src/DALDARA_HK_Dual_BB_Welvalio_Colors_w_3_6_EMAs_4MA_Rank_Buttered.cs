/*
 * Draws a chart study from the bar series. It builds two bands of a CLOSE moving average plus and
 * minus a multiple of STDP, splits each at 30% and 70% of its outer width into three shaded zones,
 * and adds a 3- and 6-bar EMA pair with a fill between them. It also draws up to thirty recoloured
 * copies of the price bars. Twenty-two BUTTERWORTHFILTER_2POLE series of the open/close midpoint
 * feed ten groups of four short and four long series; each group scores the rank order of its two
 * sets, and the scores become per-group, averaged and weighted 0/1 flags. DALDARA picks one of
 * fifteen colouring rules: modes 1 to 12 read a flag, mode 13 compares the close with the EMA
 * pair, and modes 14 and 15 compare it with the band zones. Each series must be defined before the
 * lines that read it, and A3 and A7 change meaning partway through Run.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart study that draws two volatility bands split into 30/70 zones, a 3/6 EMA pair with a
	/// coloured fill, and price bars recoloured by one of fifteen modes picked through DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_4MA_Rank_Buttered : FormulaBase
	{
		/// <summary>
		/// Bar count for the outer band's MA and STDP, 60 by default.
		/// </summary>
		public double N1;
		/// <summary>
		/// Bar count for the inner band's MA and STDP, 20 by default.
		/// </summary>
		public double N2;
		/// <summary>
		/// Multiplier used only for HH and LL; the zones never read it.
		/// </summary>
		public double PZ;
		/// <summary>
		/// Multiplier shared by the outer lines of both bands, HH2/LL2 and HH2b/LL2b, from which
		/// all the 30/70 zones are cut.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Selects the bar-colouring rule; each rule below tests it for exact equality with a whole
		/// number from 1 to 15.
		/// </summary>
		public double DALDARA;
		
		public DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_4MA_Rank_Buttered() : base()
		{
			// Registers the inputs with a default, a lower and an upper value, for instance N1 at
			// 60 within 0 and 100, and Pz at 1 within .8 and 3.
			AddParam("N1", "60", "0", "100", "", FormulaParamType.Double);
			AddParam("N2", "20", "0", "100", "", FormulaParamType.Double);
			AddParam("Pz", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			// DALDARA runs from 0 to 15. A value of 0, or any value other than the whole numbers 1
			// to 15, matches no mode below and leaves every recoloured bar series NaN, so only the
			// bands, fills and EMAs show.
			AddParam("DALDARA", "1", "0", "15", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Builds every output as a whole series. Each var below is a series, and each IF is
		/// evaluated bar by bar, so the order of statements is the only dependency order.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because the price series read below come from
			// this provider.
			DataProvider = DP;

			// Twenty-two series of the open/close midpoint with periods 3, 5, 8, 10, 12, 15, 20,
			// 25, 30, 35, 40, 45, 50, 60, 75, 100, 125, 150, 175, 200, 225 and 250. The groups
			// below only pick from these by index, so changing a period here changes what every
			// group that uses that index compares.
			var Butt1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); Butt1.Name = "Butt1";
			var Butt2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); Butt2.Name = "Butt2";
			var Butt3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); Butt3.Name = "Butt3";
			var Butt4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10); Butt4.Name = "Butt4";
			var Butt5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); Butt5.Name = "Butt5";
			var Butt6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); Butt6.Name = "Butt6";
			var Butt7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20); Butt7.Name = "Butt7";
			var Butt8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25); Butt8.Name = "Butt8";
			var Butt9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); Butt9.Name = "Butt9";
			var Butt10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35); Butt10.Name = "Butt10";
			var Butt11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); Butt11.Name = "Butt11";
			var Butt12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); Butt12.Name = "Butt12";
			var Butt13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); Butt13.Name = "Butt13";
			var Butt14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); Butt14.Name = "Butt14";
			var Butt15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75); Butt15.Name = "Butt15";
			var Butt16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100); Butt16.Name = "Butt16";
			var Butt17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 125); Butt17.Name = "Butt17";
			var Butt18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 150); Butt18.Name = "Butt18";
			var Butt19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 175); Butt19.Name = "Butt19";
			var Butt20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200); Butt20.Name = "Butt20";
			var Butt21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 225); Butt21.Name = "Butt21";
			var Butt22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 250); Butt22.Name = "Butt22";

			// Group 1: D1 to D4 use periods 3, 5, 8 and 10, and W1 to W4 use periods 15, 25, 40
			// and 50. Index 1 is the shortest period in each set, so the order 1>2>3>4 means each
			// faster series sits above each slower one.
			var D1 = Butt1.Clone(); D1.Name = "D1";
			var W1 = Butt6.Clone(); W1.Name = "W1";
			var D2 = Butt2.Clone(); D2.Name = "D2";
			var W2 = Butt8.Clone(); W2.Name = "W2";
			var D3 = Butt3.Clone(); D3.Name = "D3";
			var W3 = Butt11.Clone(); W3.Name = "W3";
			var D4 = Butt4.Clone(); D4.Name = "D4";
			var W4 = Butt13.Clone(); W4.Name = "W4";

			// Each later group takes the previous group's D series one Butt index higher. It also
			// drops the previous group's first W series and appends the next Butt after its last
			// one. Group 1's W list 6, 8, 11, 13 becomes 8, 11, 13, 14 here, so group B uses
			// periods 5, 8, 10, 12 and 25, 40, 50, 60.
			var BD1 = Butt2.Clone(); BD1.Name = "BD1";
			var BW1 = Butt8.Clone(); BW1.Name = "BW1";
			var BD2 = Butt3.Clone(); BD2.Name = "BD2";
			var BW2 = Butt11.Clone(); BW2.Name = "BW2";
			var BD3 = Butt4.Clone(); BD3.Name = "BD3";
			var BW3 = Butt13.Clone(); BW3.Name = "BW3";
			var BD4 = Butt5.Clone(); BD4.Name = "BD4";
			var BW4 = Butt14.Clone(); BW4.Name = "BW4";

			var CD1 = Butt3.Clone(); CD1.Name = "CD1";
			var CW1 = Butt11.Clone(); CW1.Name = "CW1";
			var CD2 = Butt4.Clone(); CD2.Name = "CD2";
			var CW2 = Butt13.Clone(); CW2.Name = "CW2";
			var CD3 = Butt5.Clone(); CD3.Name = "CD3";
			var CW3 = Butt14.Clone(); CW3.Name = "CW3";
			var CD4 = Butt6.Clone(); CD4.Name = "CD4";
			var CW4 = Butt15.Clone(); CW4.Name = "CW4";

			var DD1 = Butt4.Clone(); DD1.Name = "DD1";
			var DW1 = Butt13.Clone(); DW1.Name = "DW1";
			var DD2 = Butt5.Clone(); DD2.Name = "DD2";
			var DW2 = Butt14.Clone(); DW2.Name = "DW2";
			var DD3 = Butt6.Clone(); DD3.Name = "DD3";
			var DW3 = Butt15.Clone(); DW3.Name = "DW3";
			var DD4 = Butt7.Clone(); DD4.Name = "DD4";
			var DW4 = Butt16.Clone(); DW4.Name = "DW4";

			var ED1 = Butt5.Clone(); ED1.Name = "ED1";
			var EW1 = Butt14.Clone(); EW1.Name = "EW1";
			var ED2 = Butt6.Clone(); ED2.Name = "ED2";
			var EW2 = Butt15.Clone(); EW2.Name = "EW2";
			var ED3 = Butt7.Clone(); ED3.Name = "ED3";
			var EW3 = Butt16.Clone(); EW3.Name = "EW3";
			var ED4 = Butt8.Clone(); ED4.Name = "ED4";
			var EW4 = Butt17.Clone(); EW4.Name = "EW4";

			var FD1 = Butt6.Clone(); FD1.Name = "FD1";
			var FW1 = Butt15.Clone(); FW1.Name = "FW1";
			var FD2 = Butt7.Clone(); FD2.Name = "FD2";
			var FW2 = Butt16.Clone(); FW2.Name = "FW2";
			var FD3 = Butt8.Clone(); FD3.Name = "FD3";
			var FW3 = Butt17.Clone(); FW3.Name = "FW3";
			var FD4 = Butt9.Clone(); FD4.Name = "FD4";
			var FW4 = Butt18.Clone(); FW4.Name = "FW4";

			var GD1 = Butt7.Clone(); GD1.Name = "GD1";
			var GW1 = Butt16.Clone(); GW1.Name = "GW1";
			var GD2 = Butt8.Clone(); GD2.Name = "GD2";
			var GW2 = Butt17.Clone(); GW2.Name = "GW2";
			var GD3 = Butt9.Clone(); GD3.Name = "GD3";
			var GW3 = Butt18.Clone(); GW3.Name = "GW3";
			var GD4 = Butt10.Clone(); GD4.Name = "GD4";
			var GW4 = Butt19.Clone(); GW4.Name = "GW4";

			var HD1 = Butt8.Clone(); HD1.Name = "HD1";
			var HW1 = Butt17.Clone(); HW1.Name = "HW1";
			var HD2 = Butt9.Clone(); HD2.Name = "HD2";
			var HW2 = Butt18.Clone(); HW2.Name = "HW2";
			var HD3 = Butt10.Clone(); HD3.Name = "HD3";
			var HW3 = Butt19.Clone(); HW3.Name = "HW3";
			var HD4 = Butt11.Clone(); HD4.Name = "HD4";
			var HW4 = Butt20.Clone(); HW4.Name = "HW4";

			var ID1 = Butt9.Clone(); ID1.Name = "ID1";
			var IW1 = Butt18.Clone(); IW1.Name = "IW1";
			var ID2 = Butt10.Clone(); ID2.Name = "ID2";
			var IW2 = Butt19.Clone(); IW2.Name = "IW2";
			var ID3 = Butt11.Clone(); ID3.Name = "ID3";
			var IW3 = Butt20.Clone(); IW3.Name = "IW3";
			var ID4 = Butt12.Clone(); ID4.Name = "ID4";
			var IW4 = Butt21.Clone(); IW4.Name = "IW4";

			// Group J is the last and reaches the longest series: D periods 35, 40, 45 and 50, and
			// W periods 175, 200, 225 and 250.
			var JD1 = Butt10.Clone(); JD1.Name = "JD1";
			var JW1 = Butt19.Clone(); JW1.Name = "JW1";
			var JD2 = Butt11.Clone(); JD2.Name = "JD2";
			var JW2 = Butt20.Clone(); JW2.Name = "JW2";
			var JD3 = Butt12.Clone(); JD3.Name = "JD3";
			var JW3 = Butt21.Clone(); JW3.Name = "JW3";
			var JD4 = Butt13.Clone(); JD4.Name = "JD4";
			var JW4 = Butt22.Clone(); JW4.Name = "JW4";

			// Scores the strict order of D1 to D4 on each bar, written as index sequences. 1234
			// scores 5; 1243, 1324 and 2134 score 4; 2143 scores 3; 1342, 1423, 2314 and 3124
			// score 2; 1432 and 3214 score 1; anything else scores 0. Four distinct values satisfy
			// exactly one full chain, so at most one branch can match. A tie breaks every strict
			// chain and gives 0.
			var DCondition1 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5,
						IF(D1 > D2 & D2 > D4 & D4 > D3 | D1 > D3 & D3 > D2 & D2 > D4 | D2 > D1 & D1 > D3 & D3 > D4, 4,
						IF(D2 > D1 & D1 > D4 & D4 > D3, 3,
						IF(D1 > D3 & D3 > D4 & D4 > D2 | D1 > D4 & D4 > D2 & D2 > D3 | D2 > D3 & D3 > D1 & D1 > D4 | D3 > D1 & D1 > D2 & D2 > D4, 2,
						IF(D1 > D4 & D4 > D3 & D3 > D2 | D3 > D2 & D2 > D1 & D1 > D4, 1,
						0)))));
			DCondition1.Name = "DCondition1";
			// Mirrors DCondition1: each order here scores minus what its reverse scores there, so
			// 4321 gives -5 and 3421, the reverse of 1243, gives -4. These eleven orders and the
			// eleven above are disjoint, so at most one of the pair is non-zero, and their sum
			// lies in -5..5. The orders 2413 and 3142, and any tie, score 0 in both.
			var DCondition2 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5,
						IF(D3 > D4 & D4 > D2 & D2 > D1 | D4 > D2 & D2 > D3 & D3 > D1 | D4 > D3 & D3 > D1 & D1 > D2, -4,
						IF(D3 > D4 & D4 > D1 & D1 > D2, -3,
						IF(D2 > D4 & D4 > D3 & D3 > D1 | D3 > D2 & D2 > D4 & D4 > D1 | D4 > D1 & D1 > D3 & D3 > D2 | D4 > D2 & D2 > D1 & D1 > D3, -2,
						IF(D2 > D3 & D3 > D4 & D4 > D1 | D4 > D1 & D1 > D2 & D2 > D3, -1,
						0)))));
			DCondition2.Name = "DCondition2";

			// Applies the same order table to W1 to W4, scaled by ten to 10..50.
			var WCondition1 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50,
						IF(W1 > W2 & W2 > W4 & W4 > W3 | W1 > W3 & W3 > W2 & W2 > W4 | W2 > W1 & W1 > W3 & W3 > W4, 40,
						IF(W2 > W1 & W1 > W4 & W4 > W3, 30,
						IF(W1 > W3 & W3 > W4 & W4 > W2 | W1 > W4 & W4 > W2 & W2 > W3 | W2 > W3 & W3 > W1 & W1 > W4 | W3 > W1 & W1 > W2 & W2 > W4, 20,
						IF(W1 > W4 & W4 > W3 & W3 > W2 | W3 > W2 & W2 > W1 & W1 > W4, 10,
						0)))));
			WCondition1.Name = "WCondition1";
			// Negative mirror for the W set, from -10 to -50. As with the D pair, WCondition1 +
			// WCondition2 lies in -50..50.
			var WCondition2 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50,
						IF(W3 > W4 & W4 > W2 & W2 > W1 | W4 > W2 & W2 > W3 & W3 > W1 | W4 > W3 & W3 > W1 & W1 > W2, -40,
						IF(W3 > W4 & W4 > W1 & W1 > W2, -30,
						IF(W2 > W4 & W4 > W3 & W3 > W1 | W3 > W2 & W2 > W4 & W4 > W1 | W4 > W1 & W1 > W3 & W3 > W2 | W4 > W2 & W2 > W1 & W1 > W3, -20,
						IF(W2 > W3 & W3 > W4 & W4 > W1 | W4 > W1 & W1 > W2 & W2 > W3, -10,
						0)))));
			WCondition2.Name = "WCondition2";

			// Group B reuses the same pair of tables for its D set and its W set. So does every
			// group through J, changing only the series compared.
			var BDCondition1 = IF(BD1 > BD2 & BD2 > BD3 & BD3 > BD4, 5,
						IF(BD1 > BD2 & BD2 > BD4 & BD4 > BD3 | BD1 > BD3 & BD3 > BD2 & BD2 > BD4 | BD2 > BD1 & BD1 > BD3 & BD3 > BD4, 4,
						IF(BD2 > BD1 & BD1 > BD4 & BD4 > BD3, 3,
						IF(BD1 > BD3 & BD3 > BD4 & BD4 > BD2 | BD1 > BD4 & BD4 > BD2 & BD2 > BD3 | BD2 > BD3 & BD3 > BD1 & BD1 > BD4 | BD3 > BD1 & BD1 > BD2 & BD2 > BD4, 2,
						IF(BD1 > BD4 & BD4 > BD3 & BD3 > BD2 | BD3 > BD2 & BD2 > BD1 & BD1 > BD4, 1,
						0)))));
			BDCondition1.Name = "BDCondition1";
			var BDCondition2 = IF(BD4 > BD3 & BD3 > BD2 & BD2 > BD1, -5,
						IF(BD3 > BD4 & BD4 > BD2 & BD2 > BD1 | BD4 > BD2 & BD2 > BD3 & BD3 > BD1 | BD4 > BD3 & BD3 > BD1 & BD1 > BD2, -4,
						IF(BD3 > BD4 & BD4 > BD1 & BD1 > BD2, -3,
						IF(BD2 > BD4 & BD4 > BD3 & BD3 > BD1 | BD3 > BD2 & BD2 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD3 & BD3 > BD2 | BD4 > BD2 & BD2 > BD1 & BD1 > BD3, -2,
						IF(BD2 > BD3 & BD3 > BD4 & BD4 > BD1 | BD4 > BD1 & BD1 > BD2 & BD2 > BD3, -1,
						0)))));
			BDCondition2.Name = "BDCondition2";

			var BWCondition1 = IF(BW1 > BW2 & BW2 > BW3 & BW3 > BW4, 50,
						IF(BW1 > BW2 & BW2 > BW4 & BW4 > BW3 | BW1 > BW3 & BW3 > BW2 & BW2 > BW4 | BW2 > BW1 & BW1 > BW3 & BW3 > BW4, 40,
						IF(BW2 > BW1 & BW1 > BW4 & BW4 > BW3, 30,
						IF(BW1 > BW3 & BW3 > BW4 & BW4 > BW2 | BW1 > BW4 & BW4 > BW2 & BW2 > BW3 | BW2 > BW3 & BW3 > BW1 & BW1 > BW4 | BW3 > BW1 & BW1 > BW2 & BW2 > BW4, 20,
						IF(BW1 > BW4 & BW4 > BW3 & BW3 > BW2 | BW3 > BW2 & BW2 > BW1 & BW1 > BW4, 10,
						0)))));
			BWCondition1.Name = "BWCondition1";
			var BWCondition2 = IF(BW4 > BW3 & BW3 > BW2 & BW2 > BW1, -50,
						IF(BW3 > BW4 & BW4 > BW2 & BW2 > BW1 | BW4 > BW2 & BW2 > BW3 & BW3 > BW1 | BW4 > BW3 & BW3 > BW1 & BW1 > BW2, -40,
						IF(BW3 > BW4 & BW4 > BW1 & BW1 > BW2, -30,
						IF(BW2 > BW4 & BW4 > BW3 & BW3 > BW1 | BW3 > BW2 & BW2 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW3 & BW3 > BW2 | BW4 > BW2 & BW2 > BW1 & BW1 > BW3, -20,
						IF(BW2 > BW3 & BW3 > BW4 & BW4 > BW1 | BW4 > BW1 & BW1 > BW2 & BW2 > BW3, -10,
						0)))));
			BWCondition2.Name = "BWCondition2";

			var CDCondition1 = IF(CD1 > CD2 & CD2 > CD3 & CD3 > CD4, 5,
						IF(CD1 > CD2 & CD2 > CD4 & CD4 > CD3 | CD1 > CD3 & CD3 > CD2 & CD2 > CD4 | CD2 > CD1 & CD1 > CD3 & CD3 > CD4, 4,
						IF(CD2 > CD1 & CD1 > CD4 & CD4 > CD3, 3,
						IF(CD1 > CD3 & CD3 > CD4 & CD4 > CD2 | CD1 > CD4 & CD4 > CD2 & CD2 > CD3 | CD2 > CD3 & CD3 > CD1 & CD1 > CD4 | CD3 > CD1 & CD1 > CD2 & CD2 > CD4, 2,
						IF(CD1 > CD4 & CD4 > CD3 & CD3 > CD2 | CD3 > CD2 & CD2 > CD1 & CD1 > CD4, 1,
						0)))));
			CDCondition1.Name = "CDCondition1";
			var CDCondition2 = IF(CD4 > CD3 & CD3 > CD2 & CD2 > CD1, -5,
						IF(CD3 > CD4 & CD4 > CD2 & CD2 > CD1 | CD4 > CD2 & CD2 > CD3 & CD3 > CD1 | CD4 > CD3 & CD3 > CD1 & CD1 > CD2, -4,
						IF(CD3 > CD4 & CD4 > CD1 & CD1 > CD2, -3,
						IF(CD2 > CD4 & CD4 > CD3 & CD3 > CD1 | CD3 > CD2 & CD2 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD3 & CD3 > CD2 | CD4 > CD2 & CD2 > CD1 & CD1 > CD3, -2,
						IF(CD2 > CD3 & CD3 > CD4 & CD4 > CD1 | CD4 > CD1 & CD1 > CD2 & CD2 > CD3, -1,
						0)))));
			CDCondition2.Name = "CDCondition2";

			var CWCondition1 = IF(CW1 > CW2 & CW2 > CW3 & CW3 > CW4, 50,
						IF(CW1 > CW2 & CW2 > CW4 & CW4 > CW3 | CW1 > CW3 & CW3 > CW2 & CW2 > CW4 | CW2 > CW1 & CW1 > CW3 & CW3 > CW4, 40,
						IF(CW2 > CW1 & CW1 > CW4 & CW4 > CW3, 30,
						IF(CW1 > CW3 & CW3 > CW4 & CW4 > CW2 | CW1 > CW4 & CW4 > CW2 & CW2 > CW3 | CW2 > CW3 & CW3 > CW1 & CW1 > CW4 | CW3 > CW1 & CW1 > CW2 & CW2 > CW4, 20,
						IF(CW1 > CW4 & CW4 > CW3 & CW3 > CW2 | CW3 > CW2 & CW2 > CW1 & CW1 > CW4, 10,
						0)))));
			CWCondition1.Name = "CWCondition1";
			var CWCondition2 = IF(CW4 > CW3 & CW3 > CW2 & CW2 > CW1, -50,
						IF(CW3 > CW4 & CW4 > CW2 & CW2 > CW1 | CW4 > CW2 & CW2 > CW3 & CW3 > CW1 | CW4 > CW3 & CW3 > CW1 & CW1 > CW2, -40,
						IF(CW3 > CW4 & CW4 > CW1 & CW1 > CW2, -30,
						IF(CW2 > CW4 & CW4 > CW3 & CW3 > CW1 | CW3 > CW2 & CW2 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW3 & CW3 > CW2 | CW4 > CW2 & CW2 > CW1 & CW1 > CW3, -20,
						IF(CW2 > CW3 & CW3 > CW4 & CW4 > CW1 | CW4 > CW1 & CW1 > CW2 & CW2 > CW3, -10,
						0)))));
			CWCondition2.Name = "CWCondition2";

			var DDCondition1 = IF(DD1 > DD2 & DD2 > DD3 & DD3 > DD4, 5,
						IF(DD1 > DD2 & DD2 > DD4 & DD4 > DD3 | DD1 > DD3 & DD3 > DD2 & DD2 > DD4 | DD2 > DD1 & DD1 > DD3 & DD3 > DD4, 4,
						IF(DD2 > DD1 & DD1 > DD4 & DD4 > DD3, 3,
						IF(DD1 > DD3 & DD3 > DD4 & DD4 > DD2 | DD1 > DD4 & DD4 > DD2 & DD2 > DD3 | DD2 > DD3 & DD3 > DD1 & DD1 > DD4 | DD3 > DD1 & DD1 > DD2 & DD2 > DD4, 2,
						IF(DD1 > DD4 & DD4 > DD3 & DD3 > DD2 | DD3 > DD2 & DD2 > DD1 & DD1 > DD4, 1,
						0)))));
			DDCondition1.Name = "DDCondition1";
			var DDCondition2 = IF(DD4 > DD3 & DD3 > DD2 & DD2 > DD1, -5,
						IF(DD3 > DD4 & DD4 > DD2 & DD2 > DD1 | DD4 > DD2 & DD2 > DD3 & DD3 > DD1 | DD4 > DD3 & DD3 > DD1 & DD1 > DD2, -4,
						IF(DD3 > DD4 & DD4 > DD1 & DD1 > DD2, -3,
						IF(DD2 > DD4 & DD4 > DD3 & DD3 > DD1 | DD3 > DD2 & DD2 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD3 & DD3 > DD2 | DD4 > DD2 & DD2 > DD1 & DD1 > DD3, -2,
						IF(DD2 > DD3 & DD3 > DD4 & DD4 > DD1 | DD4 > DD1 & DD1 > DD2 & DD2 > DD3, -1,
						0)))));
			DDCondition2.Name = "DDCondition2";

			var DWCondition1 = IF(DW1 > DW2 & DW2 > DW3 & DW3 > DW4, 50,
						IF(DW1 > DW2 & DW2 > DW4 & DW4 > DW3 | DW1 > DW3 & DW3 > DW2 & DW2 > DW4 | DW2 > DW1 & DW1 > DW3 & DW3 > DW4, 40,
						IF(DW2 > DW1 & DW1 > DW4 & DW4 > DW3, 30,
						IF(DW1 > DW3 & DW3 > DW4 & DW4 > DW2 | DW1 > DW4 & DW4 > DW2 & DW2 > DW3 | DW2 > DW3 & DW3 > DW1 & DW1 > DW4 | DW3 > DW1 & DW1 > DW2 & DW2 > DW4, 20,
						IF(DW1 > DW4 & DW4 > DW3 & DW3 > DW2 | DW3 > DW2 & DW2 > DW1 & DW1 > DW4, 10,
						0)))));
			DWCondition1.Name = "DWCondition1";
			var DWCondition2 = IF(DW4 > DW3 & DW3 > DW2 & DW2 > DW1, -50,
						IF(DW3 > DW4 & DW4 > DW2 & DW2 > DW1 | DW4 > DW2 & DW2 > DW3 & DW3 > DW1 | DW4 > DW3 & DW3 > DW1 & DW1 > DW2, -40,
						IF(DW3 > DW4 & DW4 > DW1 & DW1 > DW2, -30,
						IF(DW2 > DW4 & DW4 > DW3 & DW3 > DW1 | DW3 > DW2 & DW2 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW3 & DW3 > DW2 | DW4 > DW2 & DW2 > DW1 & DW1 > DW3, -20,
						IF(DW2 > DW3 & DW3 > DW4 & DW4 > DW1 | DW4 > DW1 & DW1 > DW2 & DW2 > DW3, -10,
						0)))));
			DWCondition2.Name = "DWCondition2";

			var EDCondition1 = IF(ED1 > ED2 & ED2 > ED3 & ED3 > ED4, 5,
						IF(ED1 > ED2 & ED2 > ED4 & ED4 > ED3 | ED1 > ED3 & ED3 > ED2 & ED2 > ED4 | ED2 > ED1 & ED1 > ED3 & ED3 > ED4, 4,
						IF(ED2 > ED1 & ED1 > ED4 & ED4 > ED3, 3,
						IF(ED1 > ED3 & ED3 > ED4 & ED4 > ED2 | ED1 > ED4 & ED4 > ED2 & ED2 > ED3 | ED2 > ED3 & ED3 > ED1 & ED1 > ED4 | ED3 > ED1 & ED1 > ED2 & ED2 > ED4, 2,
						IF(ED1 > ED4 & ED4 > ED3 & ED3 > ED2 | ED3 > ED2 & ED2 > ED1 & ED1 > ED4, 1,
						0)))));
			EDCondition1.Name = "EDCondition1";
			var EDCondition2 = IF(ED4 > ED3 & ED3 > ED2 & ED2 > ED1, -5,
						IF(ED3 > ED4 & ED4 > ED2 & ED2 > ED1 | ED4 > ED2 & ED2 > ED3 & ED3 > ED1 | ED4 > ED3 & ED3 > ED1 & ED1 > ED2, -4,
						IF(ED3 > ED4 & ED4 > ED1 & ED1 > ED2, -3,
						IF(ED2 > ED4 & ED4 > ED3 & ED3 > ED1 | ED3 > ED2 & ED2 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED3 & ED3 > ED2 | ED4 > ED2 & ED2 > ED1 & ED1 > ED3, -2,
						IF(ED2 > ED3 & ED3 > ED4 & ED4 > ED1 | ED4 > ED1 & ED1 > ED2 & ED2 > ED3, -1,
						0)))));
			EDCondition2.Name = "EDCondition2";

			var EWCondition1 = IF(EW1 > EW2 & EW2 > EW3 & EW3 > EW4, 50,
						IF(EW1 > EW2 & EW2 > EW4 & EW4 > EW3 | EW1 > EW3 & EW3 > EW2 & EW2 > EW4 | EW2 > EW1 & EW1 > EW3 & EW3 > EW4, 40,
						IF(EW2 > EW1 & EW1 > EW4 & EW4 > EW3, 30,
						IF(EW1 > EW3 & EW3 > EW4 & EW4 > EW2 | EW1 > EW4 & EW4 > EW2 & EW2 > EW3 | EW2 > EW3 & EW3 > EW1 & EW1 > EW4 | EW3 > EW1 & EW1 > EW2 & EW2 > EW4, 20,
						IF(EW1 > EW4 & EW4 > EW3 & EW3 > EW2 | EW3 > EW2 & EW2 > EW1 & EW1 > EW4, 10,
						0)))));
			EWCondition1.Name = "EWCondition1";
			var EWCondition2 = IF(EW4 > EW3 & EW3 > EW2 & EW2 > EW1, -50,
						IF(EW3 > EW4 & EW4 > EW2 & EW2 > EW1 | EW4 > EW2 & EW2 > EW3 & EW3 > EW1 | EW4 > EW3 & EW3 > EW1 & EW1 > EW2, -40,
						IF(EW3 > EW4 & EW4 > EW1 & EW1 > EW2, -30,
						IF(EW2 > EW4 & EW4 > EW3 & EW3 > EW1 | EW3 > EW2 & EW2 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW3 & EW3 > EW2 | EW4 > EW2 & EW2 > EW1 & EW1 > EW3, -20,
						IF(EW2 > EW3 & EW3 > EW4 & EW4 > EW1 | EW4 > EW1 & EW1 > EW2 & EW2 > EW3, -10,
						0)))));
			EWCondition2.Name = "EWCondition2";

			var FDCondition1 = IF(FD1 > FD2 & FD2 > FD3 & FD3 > FD4, 5,
						IF(FD1 > FD2 & FD2 > FD4 & FD4 > FD3 | FD1 > FD3 & FD3 > FD2 & FD2 > FD4 | FD2 > FD1 & FD1 > FD3 & FD3 > FD4, 4,
						IF(FD2 > FD1 & FD1 > FD4 & FD4 > FD3, 3,
						IF(FD1 > FD3 & FD3 > FD4 & FD4 > FD2 | FD1 > FD4 & FD4 > FD2 & FD2 > FD3 | FD2 > FD3 & FD3 > FD1 & FD1 > FD4 | FD3 > FD1 & FD1 > FD2 & FD2 > FD4, 2,
						IF(FD1 > FD4 & FD4 > FD3 & FD3 > FD2 | FD3 > FD2 & FD2 > FD1 & FD1 > FD4, 1,
						0)))));
			FDCondition1.Name = "FDCondition1";
			var FDCondition2 = IF(FD4 > FD3 & FD3 > FD2 & FD2 > FD1, -5,
						IF(FD3 > FD4 & FD4 > FD2 & FD2 > FD1 | FD4 > FD2 & FD2 > FD3 & FD3 > FD1 | FD4 > FD3 & FD3 > FD1 & FD1 > FD2, -4,
						IF(FD3 > FD4 & FD4 > FD1 & FD1 > FD2, -3,
						IF(FD2 > FD4 & FD4 > FD3 & FD3 > FD1 | FD3 > FD2 & FD2 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD3 & FD3 > FD2 | FD4 > FD2 & FD2 > FD1 & FD1 > FD3, -2,
						IF(FD2 > FD3 & FD3 > FD4 & FD4 > FD1 | FD4 > FD1 & FD1 > FD2 & FD2 > FD3, -1,
						0)))));
			FDCondition2.Name = "FDCondition2";

			var FWCondition1 = IF(FW1 > FW2 & FW2 > FW3 & FW3 > FW4, 50,
						IF(FW1 > FW2 & FW2 > FW4 & FW4 > FW3 | FW1 > FW3 & FW3 > FW2 & FW2 > FW4 | FW2 > FW1 & FW1 > FW3 & FW3 > FW4, 40,
						IF(FW2 > FW1 & FW1 > FW4 & FW4 > FW3, 30,
						IF(FW1 > FW3 & FW3 > FW4 & FW4 > FW2 | FW1 > FW4 & FW4 > FW2 & FW2 > FW3 | FW2 > FW3 & FW3 > FW1 & FW1 > FW4 | FW3 > FW1 & FW1 > FW2 & FW2 > FW4, 20,
						IF(FW1 > FW4 & FW4 > FW3 & FW3 > FW2 | FW3 > FW2 & FW2 > FW1 & FW1 > FW4, 10,
						0)))));
			FWCondition1.Name = "FWCondition1";
			var FWCondition2 = IF(FW4 > FW3 & FW3 > FW2 & FW2 > FW1, -50,
						IF(FW3 > FW4 & FW4 > FW2 & FW2 > FW1 | FW4 > FW2 & FW2 > FW3 & FW3 > FW1 | FW4 > FW3 & FW3 > FW1 & FW1 > FW2, -40,
						IF(FW3 > FW4 & FW4 > FW1 & FW1 > FW2, -30,
						IF(FW2 > FW4 & FW4 > FW3 & FW3 > FW1 | FW3 > FW2 & FW2 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW3 & FW3 > FW2 | FW4 > FW2 & FW2 > FW1 & FW1 > FW3, -20,
						IF(FW2 > FW3 & FW3 > FW4 & FW4 > FW1 | FW4 > FW1 & FW1 > FW2 & FW2 > FW3, -10,
						0)))));
			FWCondition2.Name = "FWCondition2";

			var GDCondition1 = IF(GD1 > GD2 & GD2 > GD3 & GD3 > GD4, 5,
						IF(GD1 > GD2 & GD2 > GD4 & GD4 > GD3 | GD1 > GD3 & GD3 > GD2 & GD2 > GD4 | GD2 > GD1 & GD1 > GD3 & GD3 > GD4, 4,
						IF(GD2 > GD1 & GD1 > GD4 & GD4 > GD3, 3,
						IF(GD1 > GD3 & GD3 > GD4 & GD4 > GD2 | GD1 > GD4 & GD4 > GD2 & GD2 > GD3 | GD2 > GD3 & GD3 > GD1 & GD1 > GD4 | GD3 > GD1 & GD1 > GD2 & GD2 > GD4, 2,
						IF(GD1 > GD4 & GD4 > GD3 & GD3 > GD2 | GD3 > GD2 & GD2 > GD1 & GD1 > GD4, 1,
						0)))));
			GDCondition1.Name = "GDCondition1";
			var GDCondition2 = IF(GD4 > GD3 & GD3 > GD2 & GD2 > GD1, -5,
						IF(GD3 > GD4 & GD4 > GD2 & GD2 > GD1 | GD4 > GD2 & GD2 > GD3 & GD3 > GD1 | GD4 > GD3 & GD3 > GD1 & GD1 > GD2, -4,
						IF(GD3 > GD4 & GD4 > GD1 & GD1 > GD2, -3,
						IF(GD2 > GD4 & GD4 > GD3 & GD3 > GD1 | GD3 > GD2 & GD2 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD3 & GD3 > GD2 | GD4 > GD2 & GD2 > GD1 & GD1 > GD3, -2,
						IF(GD2 > GD3 & GD3 > GD4 & GD4 > GD1 | GD4 > GD1 & GD1 > GD2 & GD2 > GD3, -1,
						0)))));
			GDCondition2.Name = "GDCondition2";

			var GWCondition1 = IF(GW1 > GW2 & GW2 > GW3 & GW3 > GW4, 50,
						IF(GW1 > GW2 & GW2 > GW4 & GW4 > GW3 | GW1 > GW3 & GW3 > GW2 & GW2 > GW4 | GW2 > GW1 & GW1 > GW3 & GW3 > GW4, 40,
						IF(GW2 > GW1 & GW1 > GW4 & GW4 > GW3, 30,
						IF(GW1 > GW3 & GW3 > GW4 & GW4 > GW2 | GW1 > GW4 & GW4 > GW2 & GW2 > GW3 | GW2 > GW3 & GW3 > GW1 & GW1 > GW4 | GW3 > GW1 & GW1 > GW2 & GW2 > GW4, 20,
						IF(GW1 > GW4 & GW4 > GW3 & GW3 > GW2 | GW3 > GW2 & GW2 > GW1 & GW1 > GW4, 10,
						0)))));
			GWCondition1.Name = "GWCondition1";
			var GWCondition2 = IF(GW4 > GW3 & GW3 > GW2 & GW2 > GW1, -50,
						IF(GW3 > GW4 & GW4 > GW2 & GW2 > GW1 | GW4 > GW2 & GW2 > GW3 & GW3 > GW1 | GW4 > GW3 & GW3 > GW1 & GW1 > GW2, -40,
						IF(GW3 > GW4 & GW4 > GW1 & GW1 > GW2, -30,
						IF(GW2 > GW4 & GW4 > GW3 & GW3 > GW1 | GW3 > GW2 & GW2 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW3 & GW3 > GW2 | GW4 > GW2 & GW2 > GW1 & GW1 > GW3, -20,
						IF(GW2 > GW3 & GW3 > GW4 & GW4 > GW1 | GW4 > GW1 & GW1 > GW2 & GW2 > GW3, -10,
						0)))));
			GWCondition2.Name = "GWCondition2";

			var HDCondition1 = IF(HD1 > HD2 & HD2 > HD3 & HD3 > HD4, 5,
						IF(HD1 > HD2 & HD2 > HD4 & HD4 > HD3 | HD1 > HD3 & HD3 > HD2 & HD2 > HD4 | HD2 > HD1 & HD1 > HD3 & HD3 > HD4, 4,
						IF(HD2 > HD1 & HD1 > HD4 & HD4 > HD3, 3,
						IF(HD1 > HD3 & HD3 > HD4 & HD4 > HD2 | HD1 > HD4 & HD4 > HD2 & HD2 > HD3 | HD2 > HD3 & HD3 > HD1 & HD1 > HD4 | HD3 > HD1 & HD1 > HD2 & HD2 > HD4, 2,
						IF(HD1 > HD4 & HD4 > HD3 & HD3 > HD2 | HD3 > HD2 & HD2 > HD1 & HD1 > HD4, 1,
						0)))));
			HDCondition1.Name = "HDCondition1";
			var HDCondition2 = IF(HD4 > HD3 & HD3 > HD2 & HD2 > HD1, -5,
						IF(HD3 > HD4 & HD4 > HD2 & HD2 > HD1 | HD4 > HD2 & HD2 > HD3 & HD3 > HD1 | HD4 > HD3 & HD3 > HD1 & HD1 > HD2, -4,
						IF(HD3 > HD4 & HD4 > HD1 & HD1 > HD2, -3,
						IF(HD2 > HD4 & HD4 > HD3 & HD3 > HD1 | HD3 > HD2 & HD2 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD3 & HD3 > HD2 | HD4 > HD2 & HD2 > HD1 & HD1 > HD3, -2,
						IF(HD2 > HD3 & HD3 > HD4 & HD4 > HD1 | HD4 > HD1 & HD1 > HD2 & HD2 > HD3, -1,
						0)))));
			HDCondition2.Name = "HDCondition2";

			var HWCondition1 = IF(HW1 > HW2 & HW2 > HW3 & HW3 > HW4, 50,
						IF(HW1 > HW2 & HW2 > HW4 & HW4 > HW3 | HW1 > HW3 & HW3 > HW2 & HW2 > HW4 | HW2 > HW1 & HW1 > HW3 & HW3 > HW4, 40,
						IF(HW2 > HW1 & HW1 > HW4 & HW4 > HW3, 30,
						IF(HW1 > HW3 & HW3 > HW4 & HW4 > HW2 | HW1 > HW4 & HW4 > HW2 & HW2 > HW3 | HW2 > HW3 & HW3 > HW1 & HW1 > HW4 | HW3 > HW1 & HW1 > HW2 & HW2 > HW4, 20,
						IF(HW1 > HW4 & HW4 > HW3 & HW3 > HW2 | HW3 > HW2 & HW2 > HW1 & HW1 > HW4, 10,
						0)))));
			HWCondition1.Name = "HWCondition1";
			var HWCondition2 = IF(HW4 > HW3 & HW3 > HW2 & HW2 > HW1, -50,
						IF(HW3 > HW4 & HW4 > HW2 & HW2 > HW1 | HW4 > HW2 & HW2 > HW3 & HW3 > HW1 | HW4 > HW3 & HW3 > HW1 & HW1 > HW2, -40,
						IF(HW3 > HW4 & HW4 > HW1 & HW1 > HW2, -30,
						IF(HW2 > HW4 & HW4 > HW3 & HW3 > HW1 | HW3 > HW2 & HW2 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW3 & HW3 > HW2 | HW4 > HW2 & HW2 > HW1 & HW1 > HW3, -20,
						IF(HW2 > HW3 & HW3 > HW4 & HW4 > HW1 | HW4 > HW1 & HW1 > HW2 & HW2 > HW3, -10,
						0)))));
			HWCondition2.Name = "HWCondition2";

			var IDCondition1 = IF(ID1 > ID2 & ID2 > ID3 & ID3 > ID4, 5,
						IF(ID1 > ID2 & ID2 > ID4 & ID4 > ID3 | ID1 > ID3 & ID3 > ID2 & ID2 > ID4 | ID2 > ID1 & ID1 > ID3 & ID3 > ID4, 4,
						IF(ID2 > ID1 & ID1 > ID4 & ID4 > ID3, 3,
						IF(ID1 > ID3 & ID3 > ID4 & ID4 > ID2 | ID1 > ID4 & ID4 > ID2 & ID2 > ID3 | ID2 > ID3 & ID3 > ID1 & ID1 > ID4 | ID3 > ID1 & ID1 > ID2 & ID2 > ID4, 2,
						IF(ID1 > ID4 & ID4 > ID3 & ID3 > ID2 | ID3 > ID2 & ID2 > ID1 & ID1 > ID4, 1,
						0)))));
			IDCondition1.Name = "IDCondition1";
			var IDCondition2 = IF(ID4 > ID3 & ID3 > ID2 & ID2 > ID1, -5,
						IF(ID3 > ID4 & ID4 > ID2 & ID2 > ID1 | ID4 > ID2 & ID2 > ID3 & ID3 > ID1 | ID4 > ID3 & ID3 > ID1 & ID1 > ID2, -4,
						IF(ID3 > ID4 & ID4 > ID1 & ID1 > ID2, -3,
						IF(ID2 > ID4 & ID4 > ID3 & ID3 > ID1 | ID3 > ID2 & ID2 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID3 & ID3 > ID2 | ID4 > ID2 & ID2 > ID1 & ID1 > ID3, -2,
						IF(ID2 > ID3 & ID3 > ID4 & ID4 > ID1 | ID4 > ID1 & ID1 > ID2 & ID2 > ID3, -1,
						0)))));
			IDCondition2.Name = "IDCondition2";

			var IWCondition1 = IF(IW1 > IW2 & IW2 > IW3 & IW3 > IW4, 50,
						IF(IW1 > IW2 & IW2 > IW4 & IW4 > IW3 | IW1 > IW3 & IW3 > IW2 & IW2 > IW4 | IW2 > IW1 & IW1 > IW3 & IW3 > IW4, 40,
						IF(IW2 > IW1 & IW1 > IW4 & IW4 > IW3, 30,
						IF(IW1 > IW3 & IW3 > IW4 & IW4 > IW2 | IW1 > IW4 & IW4 > IW2 & IW2 > IW3 | IW2 > IW3 & IW3 > IW1 & IW1 > IW4 | IW3 > IW1 & IW1 > IW2 & IW2 > IW4, 20,
						IF(IW1 > IW4 & IW4 > IW3 & IW3 > IW2 | IW3 > IW2 & IW2 > IW1 & IW1 > IW4, 10,
						0)))));
			IWCondition1.Name = "IWCondition1";
			var IWCondition2 = IF(IW4 > IW3 & IW3 > IW2 & IW2 > IW1, -50,
						IF(IW3 > IW4 & IW4 > IW2 & IW2 > IW1 | IW4 > IW2 & IW2 > IW3 & IW3 > IW1 | IW4 > IW3 & IW3 > IW1 & IW1 > IW2, -40,
						IF(IW3 > IW4 & IW4 > IW1 & IW1 > IW2, -30,
						IF(IW2 > IW4 & IW4 > IW3 & IW3 > IW1 | IW3 > IW2 & IW2 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW3 & IW3 > IW2 | IW4 > IW2 & IW2 > IW1 & IW1 > IW3, -20,
						IF(IW2 > IW3 & IW3 > IW4 & IW4 > IW1 | IW4 > IW1 & IW1 > IW2 & IW2 > IW3, -10,
						0)))));
			IWCondition2.Name = "IWCondition2";

			var JDCondition1 = IF(JD1 > JD2 & JD2 > JD3 & JD3 > JD4, 5,
						IF(JD1 > JD2 & JD2 > JD4 & JD4 > JD3 | JD1 > JD3 & JD3 > JD2 & JD2 > JD4 | JD2 > JD1 & JD1 > JD3 & JD3 > JD4, 4,
						IF(JD2 > JD1 & JD1 > JD4 & JD4 > JD3, 3,
						IF(JD1 > JD3 & JD3 > JD4 & JD4 > JD2 | JD1 > JD4 & JD4 > JD2 & JD2 > JD3 | JD2 > JD3 & JD3 > JD1 & JD1 > JD4 | JD3 > JD1 & JD1 > JD2 & JD2 > JD4, 2,
						IF(JD1 > JD4 & JD4 > JD3 & JD3 > JD2 | JD3 > JD2 & JD2 > JD1 & JD1 > JD4, 1,
						0)))));
			JDCondition1.Name = "JDCondition1";
			var JDCondition2 = IF(JD4 > JD3 & JD3 > JD2 & JD2 > JD1, -5,
						IF(JD3 > JD4 & JD4 > JD2 & JD2 > JD1 | JD4 > JD2 & JD2 > JD3 & JD3 > JD1 | JD4 > JD3 & JD3 > JD1 & JD1 > JD2, -4,
						IF(JD3 > JD4 & JD4 > JD1 & JD1 > JD2, -3,
						IF(JD2 > JD4 & JD4 > JD3 & JD3 > JD1 | JD3 > JD2 & JD2 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD3 & JD3 > JD2 | JD4 > JD2 & JD2 > JD1 & JD1 > JD3, -2,
						IF(JD2 > JD3 & JD3 > JD4 & JD4 > JD1 | JD4 > JD1 & JD1 > JD2 & JD2 > JD3, -1,
						0)))));
			JDCondition2.Name = "JDCondition2";

			var JWCondition1 = IF(JW1 > JW2 & JW2 > JW3 & JW3 > JW4, 50,
						IF(JW1 > JW2 & JW2 > JW4 & JW4 > JW3 | JW1 > JW3 & JW3 > JW2 & JW2 > JW4 | JW2 > JW1 & JW1 > JW3 & JW3 > JW4, 40,
						IF(JW2 > JW1 & JW1 > JW4 & JW4 > JW3, 30,
						IF(JW1 > JW3 & JW3 > JW4 & JW4 > JW2 | JW1 > JW4 & JW4 > JW2 & JW2 > JW3 | JW2 > JW3 & JW3 > JW1 & JW1 > JW4 | JW3 > JW1 & JW1 > JW2 & JW2 > JW4, 20,
						IF(JW1 > JW4 & JW4 > JW3 & JW3 > JW2 | JW3 > JW2 & JW2 > JW1 & JW1 > JW4, 10,
						0)))));
			JWCondition1.Name = "JWCondition1";
			var JWCondition2 = IF(JW4 > JW3 & JW3 > JW2 & JW2 > JW1, -50,
						IF(JW3 > JW4 & JW4 > JW2 & JW2 > JW1 | JW4 > JW2 & JW2 > JW3 & JW3 > JW1 | JW4 > JW3 & JW3 > JW1 & JW1 > JW2, -40,
						IF(JW3 > JW4 & JW4 > JW1 & JW1 > JW2, -30,
						IF(JW2 > JW4 & JW4 > JW3 & JW3 > JW1 | JW3 > JW2 & JW2 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW3 & JW3 > JW2 | JW4 > JW2 & JW2 > JW1 & JW1 > JW3, -20,
						IF(JW2 > JW3 & JW3 > JW4 & JW4 > JW1 | JW4 > JW1 & JW1 > JW2 & JW2 > JW3, -10,
						0)))));
			JWCondition2.Name = "JWCondition2";

			// WT holds a group's W score, in -50..50, and TT adds the D score, in -5..5, so TT
			// spans -55..55. For example, D1>D2>D3>D4 with W4>W3>W2>W1 gives DCondition1 5 and
			// WCondition2 -50, so WT = -50 and TT = -45. The other nine groups are combined the
			// same way.
			var WT = WCondition1 + WCondition2; WT.Name = "WT";
			var TT = WCondition1 + WCondition2 + DCondition1 + DCondition2; TT.Name = "TT";

			var BWT = BWCondition1 + BWCondition2; BWT.Name = "BWT";
			var BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2; BTT.Name = "BTT";

			var CWT = CWCondition1 + CWCondition2; CWT.Name = "CWT";
			var CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2; CTT.Name = "CTT";

			var DWT = DWCondition1 + DWCondition2; DWT.Name = "DWT";
			var DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2; DTT.Name = "DTT";

			var EWT = EWCondition1 + EWCondition2; EWT.Name = "EWT";
			var ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2; ETT.Name = "ETT";

			var FWT = FWCondition1 + FWCondition2; FWT.Name = "FWT";
			var FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2; FTT.Name = "FTT";

			var GWT = GWCondition1 + GWCondition2; GWT.Name = "GWT";
			var GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2; GTT.Name = "GTT";

			var HWT = HWCondition1 + HWCondition2; HWT.Name = "HWT";
			var HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2; HTT.Name = "HTT";

			var IWT = IWCondition1 + IWCondition2; IWT.Name = "IWT";
			var ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2; ITT.Name = "ITT";

			var JWT = JWCondition1 + JWCondition2; JWT.Name = "JWT";
			var JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2; JTT.Name = "JTT";

			// Plain averages over the ten groups. Each TT term lies in -55..55 and each WT term in
			// -50..50, so the averages stay within those ranges.
			var TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10; TTTotal.Name = "TTTotal";
			var WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10; WTTotal.Name = "WTTotal";
			// Weighted averages with weights 10 down to 1, from group 1 to group J. The weights
			// sum to 55, so if only TT is 55 and every other group is 0, TTTotalW = 550 / 55 = 10.
			var TTTotalW = (10 * TT + 9 * BTT + 8 * CTT + 7 * DTT + 6 * ETT + 5 * FTT + 4 * GTT + 3 * HTT + 2 * ITT + 1 * JTT) / 55; TTTotalW.Name = "TTTotalW";
			var WTTotalW = (10 * WT + 9 * BWT + 8 * CWT + 7 * DWT + 6 * EWT + 5 * FWT + 4 * GWT + 3 * HWT + 2 * IWT + 1 * JWT) / 55; WTTotalW.Name = "WTTotalW";

			// TT equals WT plus the group's D score, so TT >= WT holds exactly when DCondition1 +
			// DCondition2 >= 0. The flag therefore depends only on the short series, whatever the
			// W score. In the example above, -45 >= -50 gives A1 = 1. A2 to A10 apply the same
			// test to groups B to J.
			var A1 = IF(TT >= WT, 1, 0); A1.Name = "A1";
			var A2 = IF(BTT >= BWT, 1, 0); A2.Name = "A2";
			var A3 = IF(CTT >= CWT, 1, 0); A3.Name = "A3";
			var A4 = IF(DTT >= DWT, 1, 0); A4.Name = "A4";
			var A5 = IF(ETT >= EWT, 1, 0); A5.Name = "A5";
			var A6 = IF(FTT >= FWT, 1, 0); A6.Name = "A6";
			var A7 = IF(GTT >= GWT, 1, 0); A7.Name = "A7";
			var A8 = IF(HTT >= HWT, 1, 0); A8.Name = "A8";
			var A9 = IF(ITT >= IWT, 1, 0); A9.Name = "A9";
			var A10 = IF(JTT >= JWT, 1, 0); A10.Name = "A10";
			// TTTotal - WTTotal equals the mean of the ten D scores, so A11 is 1 when that mean is
			// zero or higher.
			var A11 = IF(TTTotal >= WTTotal, 1, 0); A11.Name = "A11";
			// Likewise, A12 is 1 when the 10-to-1 weighted mean of the D scores is zero or higher,
			// so group 1 counts ten times as much as group J.
			var A12 = IF(TTTotalW >= WTTotalW, 1, 0); A12.Name = "A12";

			// The outer band is centred on the MA of CLOSE over N1 bars.
			var MID = MA(CLOSE, N1); MID.Name = "MID"; MID.SetAttrs("width3,ColorBlack");
			// HH and LL sit PZ times STDP(CLOSE, N1) above and below MID.
			var HH = MID + (PZ * STDP(CLOSE, N1)); HH.Name = "HH"; HH.SetAttrs("width3,colorBlack");
			var LL = MID - (PZ * STDP(CLOSE, N1)); LL.Name = "LL"; LL.SetAttrs("width3,colorBlack");
			// HH2 and LL2 widen the same band to PZ2 times the deviation. These two lines, not HH
			// and LL, bound the outer zones and fills.
			var HH2 = MID + (PZ2 * STDP(CLOSE, N1)); HH2.Name = "HH2"; HH2.SetAttrs("width3,colorBlack");
			var LL2 = MID - (PZ2 * STDP(CLOSE, N1)); LL2.Name = "LL2"; LL2.SetAttrs("width3,colorBlack");

			// The inner band over N2 bars has only its PZ2 lines, which bound its own zones.
			var MIDb = MA(CLOSE, N2); MIDb.Name = "MIDb"; MIDb.SetAttrs("width2,ColorBlue");
			var HH2b = MIDb + (PZ2 * STDP(CLOSE, N2)); HH2b.Name = "HH2b"; HH2b.SetAttrs("width2,colorBlue");
			var LL2b = MIDb - (PZ2 * STDP(CLOSE, N2)); LL2b.Name = "LL2b"; LL2b.SetAttrs("width2,colorBlue");

			// Height = HH2 - LL2 = 2 * PZ2 * STDP(CLOSE, N1), the full width between the outer
			// lines.
			var Height = HH2 - LL2; Height.Name = "Height";
			// The 0/1 flags are kept as A3Flag and A7Flag for modes 5 and 9. A3 and A7 are then
			// reassigned to price levels, which the fills and mode 15 read.
			var A3Flag = A3; var A7Flag = A7;
			// Places the zone edges at 30% and 70% of the width, measured up from LL2. Example:
			// MID 100, STDP 5 and PZ2 2 give LL2 90, HH2 110, Height 20, A3 96 and A7 104.
			A3 = LL2 + Height * .3; A3.Name = "A3"; A3.SetAttrs("Width2,ColorRed");
			A7 = LL2 + Height * .7; A7.Name = "A7"; A7.SetAttrs("Width2,ColorGreen");

			// Applies the same 30/70 split to the inner band; only the inner fills and mode 14
			// read A3b and A7b.
			var Heightb = HH2b - LL2b; Heightb.Name = "Heightb";
			var A3b = LL2b + Heightb * .3; A3b.Name = "A3b"; A3b.SetAttrs("Width2,ColorRed");
			var A7b = LL2b + Heightb * .7; A7b.Name = "A7b"; A7b.SetAttrs("Width2,ColorGreen");

			// Shades three zones of the outer band: HH2 down to A7 (top 30%), A7 to A3 (middle
			// 40%), and A3 to LL2 (bottom 30%).
			var LTL74 = FILLRGN(HH2, HH2, A7); LTL74.SetAttrs("ExtendLR,Brush#157FFF00");
			var L434 = FILLRGN(A3, A3, A7); L434.SetAttrs("ExtendLR,Brush#15FFFF00");
			var XX1 = FILLRGN(A3, A3, LL2); XX1.SetAttrs("ExtendLR,Brush#15FF0000");
			// Shades the same three zones on the inner band, each with its own brush code.
			var LTL74b = FILLRGN(HH2b, HH2b, A7b); LTL74b.SetAttrs("ExtendLR,Brush#357FFF00");
			var L434b = FILLRGN(A3b, A3b, A7b); L434b.SetAttrs("ExtendLR,Brush#35FFFF00");
			var XX1b = FILLRGN(A3b, A3b, LL2b); XX1b.SetAttrs("ExtendLR,Brush#35FF0000");

			SETTEXTVISIBLE(HH, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HH2, false);
			SETTEXTVISIBLE(LL2, false);
			SETTEXTVISIBLE(A3, false);
			SETTEXTVISIBLE(A7, false);
			SETTEXTVISIBLE(HH2b, false);
			SETTEXTVISIBLE(LL2b, false);
			SETTEXTVISIBLE(A3b, false);
			SETTEXTVISIBLE(A7b, false);

			// 3- and 6-bar EMAs of CLOSE. They are drawn, and through MAmx and MAmn they also
			// bound mode 13.
			var MA1 = EMA(CLOSE, 3); MA1.Name = "MA1"; MA1.SetAttrs("Width2,ColorBlue");
			var MA2 = EMA(CLOSE, 6); MA2.Name = "MA2"; MA2.SetAttrs("Width2,ColorRed");
			// The per-bar larger and smaller of the two EMAs; when MA1 equals MA2, both hold the
			// same value.
			var MAmx = MAX(MA1, MA2); MAmx.Name = "MAmx";
			var MAmn = MIN(MA1, MA2); MAmn.Name = "MAmn";
			// Each fill is gated by its own strict comparison, so on a bar where MA1 equals MA2
			// neither fill applies.
			var Green = FILLRGN(MA1 > MA2, MA1, MA2); Green.SetAttrs("Brush#500000FF");
			var Red = FILLRGN(MA2 > MA1, MA2, MA1); Red.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(MA1, false);
			SETTEXTVISIBLE(MA2, false);

			// Closeup and CloseDn are complements on each bar: an unchanged close counts as up.
			// Every mode splits its colour into an up series and a down series with these two.
			var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
			var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";
			// Modes 1 and 2 colour bars green when the flag is 1 and dark red when it is 0. Within
			// each colour, up bars use a white body and down bars a filled body. For any DALDARA
			// value, at most one series among AA1 to AA4 is non-NaN on a bar.
			var AA1 = IF(DALDARA == 1 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 2 & A11 == 0 & Closeup, STOCK, double.NaN)); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA2 = IF(DALDARA == 1 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 2 & A11 == 0 & CloseDn, STOCK, double.NaN)); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA3 = IF(DALDARA == 1 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 2 & A11 == 1 & Closeup, STOCK, double.NaN)); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			var AA4 = IF(DALDARA == 1 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 2 & A11 == 1 & CloseDn, STOCK, double.NaN)); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

			// Modes 3 to 7 colour bars blue or dark red from a single flag; the nested IF selects
			// it through DALDARA. In mode 5 the test reads the A3Flag rank flag kept above.
			var AA5 = IF(DALDARA == 3 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A3Flag == 0 & Closeup, STOCK, IF(DALDARA == 6 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A5 == 0 & Closeup, STOCK, double.NaN))))); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA6 = IF(DALDARA == 3 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A3Flag == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A5 == 0 & CloseDn, STOCK, double.NaN))))); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA7 = IF(DALDARA == 3 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A3Flag == 1 & Closeup, STOCK, IF(DALDARA == 6 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A5 == 1 & Closeup, STOCK, double.NaN))))); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA8 = IF(DALDARA == 3 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A3Flag == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A5 == 1 & CloseDn, STOCK, double.NaN))))); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Modes 8 to 12 work the same way with A6, A7, A8, A9 and A10. Mode 9 reads the
			// A7Flag rank flag kept above.
			var AA9 = IF(DALDARA == 8 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A7Flag == 0 & Closeup, STOCK, IF(DALDARA == 10 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A10 == 0 & Closeup, STOCK, double.NaN))))); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA10 = IF(DALDARA == 8 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A7Flag == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A10 == 0 & CloseDn, STOCK, double.NaN))))); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA11 = IF(DALDARA == 8 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A7Flag == 1 & Closeup, STOCK, IF(DALDARA == 10 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A10 == 1 & Closeup, STOCK, double.NaN))))); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA12 = IF(DALDARA == 8 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A7Flag == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A10 == 1 & CloseDn, STOCK, double.NaN))))); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 13 colours by the close against the EMA pair: below both EMAs is dark red, at
			// or above both is blue, and strictly between is gold.
			var AA13 = IF(DALDARA == 13 & CLOSE < MAmn & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA14 = IF(DALDARA == 13 & CLOSE < MAmn & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA15 = IF(DALDARA == 13 & CLOSE >= MAmx & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA16 = IF(DALDARA == 13 & CLOSE >= MAmx & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// The bounds here are strict. A close exactly equal to MAmn while MAmn < MAmx matches
			// none of the six series, so that bar gets no recoloured copy. When MA1 equals MA2,
			// the gold case cannot occur.
			var AA17 = IF(DALDARA == 13 & CLOSE < MAmx & CLOSE > MAmn & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA18 = IF(DALDARA == 13 & CLOSE < MAmx & CLOSE > MAmn & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 14 applies the same three colours against the inner band's levels: below A3b is
			// dark red, at or above A7b is blue, and strictly inside is gold. A close exactly on
			// A3b likewise matches none of the six.
			var AA19 = IF(DALDARA == 14 & CLOSE < A3b & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA20 = IF(DALDARA == 14 & CLOSE < A3b & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA21 = IF(DALDARA == 14 & CLOSE >= A7b & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA22 = IF(DALDARA == 14 & CLOSE >= A7b & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			var AA23 = IF(DALDARA == 14 & CLOSE < A7b & CLOSE > A3b & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA24 = IF(DALDARA == 14 & CLOSE < A7b & CLOSE > A3b & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 15 repeats this on the outer band, where A3 and A7 are by now the 30% and 70%
			// levels. With the levels 96 and 104 from the example, a close of 95 is dark red, 104
			// is blue, 100 is gold, and exactly 96 matches none.
			var AA25 = IF(DALDARA == 15 & CLOSE < A3 & Closeup, STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			var AA26 = IF(DALDARA == 15 & CLOSE < A3 & CloseDn, STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			var AA27 = IF(DALDARA == 15 & CLOSE >= A7 & Closeup, STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA28 = IF(DALDARA == 15 & CLOSE >= A7 & CloseDn, STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			var AA29 = IF(DALDARA == 15 & CLOSE < A7 & CLOSE > A3 & Closeup, STOCK, double.NaN); AA29.Name = "AA29"; AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			var AA30 = IF(DALDARA == 15 & CLOSE < A7 & CLOSE > A3 & CloseDn, STOCK, double.NaN); AA30.Name = "AA30"; AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text display is switched off for all thirty recoloured bar series, as it is above
			// for the band and EMA lines.
			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);
			SETTEXTVISIBLE(AA7, false);
			SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);
			SETTEXTVISIBLE(AA10, false);
			SETTEXTVISIBLE(AA11, false);
			SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);
			SETTEXTVISIBLE(AA14, false);
			SETTEXTVISIBLE(AA15, false);
			SETTEXTVISIBLE(AA16, false);
			SETTEXTVISIBLE(AA17, false);
			SETTEXTVISIBLE(AA18, false);
			SETTEXTVISIBLE(AA19, false);
			SETTEXTVISIBLE(AA20, false);
			SETTEXTVISIBLE(AA21, false);
			SETTEXTVISIBLE(AA22, false);
			SETTEXTVISIBLE(AA23, false);
			SETTEXTVISIBLE(AA24, false);
			SETTEXTVISIBLE(AA25, false);
			SETTEXTVISIBLE(AA26, false);
			SETTEXTVISIBLE(AA27, false);
			SETTEXTVISIBLE(AA28, false);
			SETTEXTVISIBLE(AA29, false);
			SETTEXTVISIBLE(AA30, false);

			// Only these 52 series are handed back for drawing; the filters, scores, flags, Height
			// values, MAmx and MAmn stay internal. A3 and A7 here are the outer band's zone
			// levels, not the rank flags.
			return new FormulaPackage(new[] { MID, HH, LL, HH2, LL2, MIDb, HH2b, LL2b, A3, A7, A3b, A7b, LTL74, L434, XX1, LTL74b, L434b, XX1b, MA1, MA2, Green, Red, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30 }, "");
		}

		/// <summary>
		/// Short label for the study; Description is left empty.
		/// </summary>
		public override string LongName => "Bands";
		public override string Description => "";
	}
}
