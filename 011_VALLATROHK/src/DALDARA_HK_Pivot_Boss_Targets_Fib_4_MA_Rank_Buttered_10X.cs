/*
 * Draws a price-channel overlay and recolours the price bars by a score built from filter
 * orderings. Run first builds the channel: the highs and lows of the LB bars before the current
 * one, with pivot and Fibonacci levels shaded inside it. It then adds three lagged averages of the
 * typical price. Twenty-two two-pole Butterworth filters of the open-close midpoint feed ten
 * overlapping sets, A to J, and the way each set's lines are ordered becomes a score. The scores
 * become 0/1 flags A1 to A12, and DALDARA picks which flag colours each bar. The Fibonacci lines,
 * filters and scores only feed the series that Run returns in its FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// LB and DALDARA have the same names as the parameters the constructor registers, and Run
	/// reads them as those settings. Run holds all the logic, and the two string properties return
	/// empty text.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Pivot_Boss_Targets_Fib_4_MA_Rank_Buttered_10X : FormulaBase
	{
		/// <summary>
		/// Look-back length in bars for the four HHV/LLV channel lines. Each window runs over a
		/// series shifted back one bar, so it covers the LB bars before the current one and never
		/// the current bar itself.
		/// </summary>
		public double LB;
		/// <summary>
		/// Selects the flag that colours the bars: 1 reads A12, 2 reads A11, and 3 to 12 read A1 to
		/// A10. Any value outside 1 to 12, fractions included, leaves all twelve recolouring series
		/// NaN on every bar.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers both parameters. The strings after each name are the default, the lower bound
		/// and the upper bound.
		/// </summary>
		public DALDARA_HK_Pivot_Boss_Targets_Fib_4_MA_Rank_Buttered_10X()
		{
			// LB defaults to 63 bars, and 20 and 200 are its bounds.
			this.AddParam("LB", "63", "20", "200", "");
			// DALDARA starts at 3, which colours bars by the A1 score; 0 is allowed and turns
			// recolouring off.
			this.AddParam("DALDARA", "3", "0", "12", "");
		}
		/// <summary>
		/// Builds every series in dependency order and returns the ones to plot. Order matters in
		/// one place: the variable DD1 is reassigned further down. Anything meant to use the lagged
		/// typical-price average must therefore read DD1, or DDPrev, before that reassignment.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider passed in is stored before any price series (H, L, C, OPEN, CLOSE,
			// STOCK) is read in the rest of Run.
			this.DataProvider = DP;
			// Highest high of the LB bars before the current bar. REF(H,1) shifts highs back one
			// bar, so the current bar never moves its own channel. Example with LB 63: on bar 100
			// the window holds the highs of bars 37 to 99.
			FormulaData PH = HHV(REF(H,1),LB);
			PH.Name = "PH";
			PH.SetAttrs("Width2,ColorBlack");
			// Highest low in the same window. Every bar's low is at or below its high, so PHL
			// never exceeds PH, and PH down to PHL forms the top band that Rgn5 shades.
			FormulaData PHL = HHV(REF(L,1),LB);
			PHL.Name = "PHL";
			PHL.SetAttrs("Width2,ColorBlack");
			// Lowest low of the same LB prior bars, the bottom of the channel.
			FormulaData PL = LLV(REF(L,1),LB);
			PL.Name = "PL";
			PL.SetAttrs("Width2,ColorBlack");
			// Lowest high in the window, which is never below PL. PLH down to PL forms the bottom
			// band that Rgn6 shades.
			FormulaData PLH = LLV(REF(H,1),LB);
			PLH.Name = "PLH";
			PLH.SetAttrs("Width2,ColorBlack");
			// The close of the last bar in the PH/PL window, the previous close.
			FormulaData PC = REF(C,1);
			PC.Name = "PC";
			PC.SetAttrs("Width2,ColorBlue");
			// Pivot: the mean of the channel high, the channel low and the previous close.
			// Example: PH 110, PL 90 and PC 106 give PP 102.
			FormulaData PP = (PH+PL+PC)/3;
			PP.Name = "PP";
			PP.SetAttrs("Width2,ColorCyan");
			// Midpoint of the channel. With PH 110 and PL 90 it is 100, whatever the close.
			FormulaData BP = (PH+PL)/2;
			BP.Name = "BP";
			BP.SetAttrs("Width2,ColorBlack");
			// Mirrors BP about PP. PP minus BP equals (PC minus BP)/3, so TP is above PP when the
			// previous close is above the channel midpoint and below it when the close is under.
			// Example: PP 102 and BP 100 give TP 104. With PC at exactly 100, PP, BP and TP all
			// equal 100.
			FormulaData TP = PP+(PP-BP);
			TP.Name = "TP";
			TP.SetAttrs("Width2,ColorRed");
			// R levels are measured down from PH, and R100 works out to PL itself. Each R level
			// equals the S level with the complementary ratio: R764 is S236, R618 is S382, R50 is
			// S50, R382 is S618 and R236 is S764. Example with PH 110 and PL 90: R618 = 110 -
			// 12.36 = 97.64 = 90 + 7.64 = S382.
			FormulaData R100 = PH-(PH-PL);
			R100.Name = "R100";
			FormulaData R764 = PH-(PH-PL)*0.764;
			R764.Name = "R764";
			FormulaData R618 = PH-(PH-PL)*0.618;
			R618.Name = "R618";
			FormulaData R50 = PH-(PH-PL)*0.5;
			R50.Name = "R50";
			FormulaData R382 = PH-(PH-PL)*0.382;
			R382.Name = "R382";
			FormulaData R236 = PH-(PH-PL)*0.236;
			R236.Name = "R236";
			// S levels are measured up from PL by the same ratios, and S100 works out to PH. With
			// PH 110 and PL 90 the levels run 94.72, 97.64, 100, 102.36, 105.28 and 110.
			FormulaData S236 = PL+(PH-PL)*0.236;
			S236.Name = "S236";
			FormulaData S382 = PL+(PH-PL)*0.382;
			S382.Name = "S382";
			FormulaData S50 = PL+(PH-PL)*0.5;
			S50.Name = "S50";
			FormulaData S618 = PL+(PH-PL)*0.618;
			S618.Name = "S618";
			FormulaData S764 = PL+(PH-PL)*0.764;
			S764.Name = "S764";
			FormulaData S100 = PL+(PH-PL);
			S100.Name = "S100";
			// FILLRGN with the constant condition 1 shades on every bar. Rgn1 spans S50 to S618,
			// from the channel middle up to the 61.8% level; with PH 110 and PL 90 that is 100 to
			// 102.36.
			FormulaData Rgn1 = FILLRGN(1,S50,S618);
			Rgn1.SetAttrs("Brush#15008000");
			// Spans S764 up to PHL, the highest low. With PH 110 and PL 90, S764 is 105.28. Where
			// PHL sits relative to S764 depends on the bars in the window.
			FormulaData Rgn2 = FILLRGN(1,S764,PHL);
			Rgn2.SetAttrs("Brush#30008000");
			// R50 to R618 is the same band as S50 down to S382, the mirror of Rgn1 below the
			// middle; in the example it is 100 down to 97.64.
			FormulaData Rgn3 = FILLRGN(1, R50, R618);
			Rgn3.SetAttrs("Brush#15800000");
			// R764 equals S236, so this band runs from 94.72 in the example down or up to the
			// lowest high, mirroring Rgn2 below the channel middle.
			FormulaData Rgn4 = FILLRGN(1, R764, PLH);
			Rgn4.SetAttrs("Brush#30800000");
			// Shades the top band between the highest high and the highest low of the window.
			FormulaData Rgn5 = FILLRGN(1, PH, PHL);
			Rgn5.SetAttrs("Brush#45008000");
			// Shades the bottom band between the lowest high and the lowest low of the window.
			FormulaData Rgn6 = FILLRGN(1, PLH, PL);
			Rgn6.SetAttrs("Brush#45800000");
			// Label text is switched off for the eight channel and pivot lines; the lines
			// themselves are still returned.
			SETTEXTVISIBLE(PH, false);
			SETTEXTVISIBLE(PHL, false);
			SETTEXTVISIBLE(PL, false);
			SETTEXTVISIBLE(PLH, false);
			SETTEXTVISIBLE(PC, false);
			SETTEXTVISIBLE(PP, false);
			SETTEXTVISIBLE(BP, false);
			SETTEXTVISIBLE(TP, false);
			
			// Three-bar average of the typical price (H+L+C)/3, shifted back one bar so the
			// current bar is excluded. Example: typical prices of 100, 102 and 104 on the three
			// bars before the current one give DD 102.
			FormulaData DD = REF(MA((H+L+C)/3,3),1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD one more bar back. The DD and DD1 pair drives the two fills AA1 and AA2.
			FormulaData DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Holds this lagged series because the variable DD1 is later reassigned to a
			// Butterworth copy for set D. DDPrev is what the package returns, so the plotted DD1
			// line stays the lagged average.
			FormulaData DDPrev = DD1;
			// Fifteen-bar typical-price average, lagged one bar like DD.
			FormulaData WD = REF(MA((H+L+C)/3,15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorDarkRed");
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			// Sixty-three-bar typical-price average, lagged one bar. Its length is fixed and not
			// tied to LB, so it covers the same span as the channel only while LB is 63.
			FormulaData MID = REF(MA((H+L+C)/3,63),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			SETTEXTVISIBLE(MID,false);
			// AA1 shades between DD and DD1 on bars where DD rose against its previous value, and
			// AA2 on bars where it fell. When DD equals DD1, neither condition holds.
			FormulaData AA1 = FILLRGN(DD>DD1,DD,DD1);
			AA1.SetAttrs("Brush#5000FF00");
			FormulaData AA2 = FILLRGN(DD<DD1,DD,DD1);
			AA2.SetAttrs("Brush#80008000");
			// Twenty-two two-pole Butterworth filters of each bar's open-close midpoint. From
			// Butt1 to Butt22 the periods are 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45, 50, 60,
			// 75, 100, 125, 150, 175, 200, 225 and 250. The sets below refer to them only by
			// index, so changing one period changes every set that takes that index.
			FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
			Butt1.Name = "Butt1";
			FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
			Butt2.Name = "Butt2";
			FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
			Butt3.Name = "Butt3";
			FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);			 
			Butt4.Name = "Butt4";
			FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
			Butt5.Name = "Butt5";
			FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
			Butt6.Name = "Butt6";
			FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
			Butt7.Name = "Butt7";
			FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
			Butt8.Name = "Butt8";
			FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
			Butt9.Name = "Butt9";
			FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
			Butt10.Name = "Butt10";
			FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
			Butt11.Name = "Butt11";
			FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
			Butt12.Name = "Butt12";
			FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
			Butt13.Name = "Butt13";
			FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
			Butt14.Name = "Butt14";
			FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
			Butt15.Name = "Butt15";
			FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);
			Butt16.Name = "Butt16";
			FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,125);
			Butt17.Name = "Butt17";
			FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150);
			Butt18.Name = "Butt18";
			FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,175);
			Butt19.Name = "Butt19";
			FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);
			Butt20.Name = "Butt20";
			FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225);
			Butt21.Name = "Butt21";
			FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,250);
			Butt22.Name = "Butt22";
			// Set A takes its fast lines D1 to D4 from Butt1 to Butt4 (periods 3, 5, 8, 10) and
			// its slow lines W1 to W4 from Butt6, Butt8, Butt11 and Butt13 (15, 25, 40, 50). Each
			// later set moves its fast lines one filter longer. From set D on, the slow lines are
			// the four filters nine places after the fast ones.
			FormulaData D1 = Butt1.Clone();
			D1.Name = "D1";
			FormulaData W1 = Butt6.Clone();
			W1.Name = "W1";
			FormulaData D2 = Butt2.Clone();
			D2.Name = "D2";
			FormulaData W2 = Butt8.Clone();
			W2.Name = "W2";
			FormulaData D3 = Butt3.Clone();
			D3.Name = "D3";
			FormulaData W3 = Butt11.Clone();
			W3.Name = "W3";
			FormulaData D4 = Butt4.Clone();
			D4.Name = "D4";
			FormulaData W4 = Butt13.Clone();
			W4.Name = "W4";
			
			// Set B: fast lines with periods 5, 8, 10, 12 and slow lines with periods 25, 40, 50,
			// 60.
			FormulaData BD1 = Butt2.Clone();
			BD1.Name = "BD1";
			FormulaData BW1 = Butt8.Clone();
			BW1.Name = "BW1";
			FormulaData BD2 = Butt3.Clone();
			BD2.Name = "BD2";
			FormulaData BW2 = Butt11.Clone();
			BW2.Name = "BW2";
			FormulaData BD3 = Butt4.Clone();
			BD3.Name = "BD3";
			FormulaData BW3 = Butt13.Clone();
			BW3.Name = "BW3";
			FormulaData BD4 = Butt5.Clone();
			BD4.Name = "BD4";
			FormulaData BW4 = Butt14.Clone();
			BW4.Name = "BW4";
			
			// Set C: fast lines with periods 8, 10, 12, 15 and slow lines with periods 40, 50, 60,
			// 75.
			FormulaData CD1 = Butt3.Clone();
			CD1.Name = "CD1";
			FormulaData CW1 = Butt11.Clone();
			CW1.Name = "CW1";
			FormulaData CD2 = Butt4.Clone();
			CD2.Name = "CD2";
			FormulaData CW2 = Butt13.Clone();
			CW2.Name = "CW2";
			FormulaData CD3 = Butt5.Clone();
			CD3.Name = "CD3";
			FormulaData CW3 = Butt14.Clone();
			CW3.Name = "CW3";
			FormulaData CD4 = Butt6.Clone();
			CD4.Name = "CD4";
			FormulaData CW4 = Butt15.Clone();
			CW4.Name = "CW4";
			
			// Reuses the variable DD1 for set D's first fast line (Butt4, period 10). The lagged
			// average it held before now survives only in DDPrev and in the two fills built from
			// it. Set D: fast periods 10, 12, 15, 20 and slow periods 50, 60, 75, 100.
			DD1 = Butt4.Clone();
			DD1.Name = "DD1";
			FormulaData DW1 = Butt13.Clone();
			DW1.Name = "DW1";
			FormulaData DD2 = Butt5.Clone();
			DD2.Name = "DD2";
			FormulaData DW2 = Butt14.Clone();
			DW2.Name = "DW2";
			FormulaData DD3 = Butt6.Clone();
			DD3.Name = "DD3";
			FormulaData DW3 = Butt15.Clone();
			DW3.Name = "DW3";
			FormulaData DD4 = Butt7.Clone();
			DD4.Name = "DD4";
			FormulaData DW4 = Butt16.Clone();
			DW4.Name = "DW4";
			
			// Set E: fast periods 12, 15, 20, 25 and slow periods 60, 75, 100, 125.
			FormulaData ED1 = Butt5.Clone();
			ED1.Name = "ED1";
			FormulaData EW1 = Butt14.Clone();
			EW1.Name = "EW1";
			FormulaData ED2 = Butt6.Clone();
			ED2.Name = "ED2";
			FormulaData EW2 = Butt15.Clone();
			EW2.Name = "EW2";
			FormulaData ED3 = Butt7.Clone();
			ED3.Name = "ED3";
			FormulaData EW3 = Butt16.Clone();
			EW3.Name = "EW3";
			FormulaData ED4 = Butt8.Clone();
			ED4.Name = "ED4";
			FormulaData EW4 = Butt17.Clone();
			EW4.Name = "EW4";
			// Set F: fast periods 15, 20, 25, 30 and slow periods 75, 100, 125, 150.
			FormulaData FD1 = Butt6.Clone();
			FD1.Name = "FD1";
			FormulaData FW1 = Butt15.Clone();
			FW1.Name = "FW1";
			FormulaData FD2 = Butt7.Clone();
			FD2.Name = "FD2";
			FormulaData FW2 = Butt16.Clone();
			FW2.Name = "FW2";
			FormulaData FD3 = Butt8.Clone();
			FD3.Name = "FD3";
			FormulaData FW3 = Butt17.Clone();
			FW3.Name = "FW3";
			FormulaData FD4 = Butt9.Clone();
			FD4.Name = "FD4";
			FormulaData FW4 = Butt18.Clone();
			FW4.Name = "FW4";
			// Set G: fast periods 20, 25, 30, 35 and slow periods 100, 125, 150, 175.
			FormulaData GD1 = Butt7.Clone();
			GD1.Name = "GD1";
			FormulaData GW1 = Butt16.Clone();
			GW1.Name = "GW1";
			FormulaData GD2 = Butt8.Clone();
			GD2.Name = "GD2";
			FormulaData GW2 = Butt17.Clone();
			GW2.Name = "GW2";
			FormulaData GD3 = Butt9.Clone();
			GD3.Name = "GD3";
			FormulaData GW3 = Butt18.Clone();
			GW3.Name = "GW3";
			FormulaData GD4 = Butt10.Clone();
			GD4.Name = "GD4";
			FormulaData GW4 = Butt19.Clone();
			GW4.Name = "GW4";
			// Set H: fast periods 25, 30, 35, 40 and slow periods 125, 150, 175, 200.
			FormulaData HD1 = Butt8.Clone();
			HD1.Name = "HD1";
			FormulaData HW1 = Butt17.Clone();
			HW1.Name = "HW1";
			FormulaData HD2 = Butt9.Clone();
			HD2.Name = "HD2";
			FormulaData HW2 = Butt18.Clone();
			HW2.Name = "HW2";
			FormulaData HD3 = Butt10.Clone();
			HD3.Name = "HD3";
			FormulaData HW3 = Butt19.Clone();
			HW3.Name = "HW3";
			FormulaData HD4 = Butt11.Clone();
			HD4.Name = "HD4";
			FormulaData HW4 = Butt20.Clone();
			HW4.Name = "HW4";
			// Set I: fast periods 30, 35, 40, 45 and slow periods 150, 175, 200, 225.
			FormulaData ID1 = Butt9.Clone();
			ID1.Name = "ID1";
			FormulaData IW1 = Butt18.Clone();
			IW1.Name = "IW1";
			FormulaData ID2 = Butt10.Clone();
			ID2.Name = "ID2";
			FormulaData IW2 = Butt19.Clone();
			IW2.Name = "IW2";
			FormulaData ID3 = Butt11.Clone();
			ID3.Name = "ID3";
			FormulaData IW3 = Butt20.Clone();
			IW3.Name = "IW3";
			FormulaData ID4 = Butt12.Clone();
			ID4.Name = "ID4";
			FormulaData IW4 = Butt21.Clone();
			IW4.Name = "IW4";
			// Set J: fast periods 35, 40, 45, 50 and slow periods 175, 200, 225, 250, the longest
			// four filters.
			FormulaData JD1 = Butt10.Clone();
			JD1.Name = "JD1";
			FormulaData JW1 = Butt19.Clone();
			JW1.Name = "JW1";
			FormulaData JD2 = Butt11.Clone();
			JD2.Name = "JD2";
			FormulaData JW2 = Butt20.Clone();
			JW2.Name = "JW2";
			FormulaData JD3 = Butt12.Clone();
			JD3.Name = "JD3";
			FormulaData JW3 = Butt21.Clone();
			JW3.Name = "JW3";
			FormulaData JD4 = Butt13.Clone();
			JD4.Name = "JD4";
			FormulaData JW4 = Butt22.Clone();
			JW4.Name = "JW4";
			
			// Scores how the four fast lines are ordered, using strict comparisons only.
			// D1>D2>D3>D4, with the shortest period on top, scores 5. Three other orderings score
			// 4, one scores 3, four score 2 and two score 1, so eleven of the 24 orderings score
			// here. Each pattern fixes a full chain over all four values. Any tie therefore fails
			// every pattern and scores 0.
			FormulaData DCondition1 = IF(D1>D2 & D2>D3 & D3>D4,5,IF((D1>D2 & D2>D4 & D4>D3) | (D1>D3 & D3>D2 & D2>D4) | (D2>D1 & D1>D3 & D3>D4),4,IF(D2>D1 & D1>D4 & D4>D3,3,IF((D1>D3 & D3>D4 & D4>D2) | (D1>D4 & D4>D2 & D2>D3) | (D2>D3 & D3>D1 & D1>D4) | (D3>D1 & D1>D2 & D2>D4),2,IF((D1>D4 & D4>D3 & D3>D2) | (D3>D2 & D2>D1 & D1>D4),1,0)))));
			DCondition1.Name = "DCondition1";
			// Negative mirror of DCondition1: each ordering here is the reverse of one scored
			// there, with the sign flipped. For example, D4>D3>D2>D1 gives -5 and D3>D4>D2>D1
			// gives -4. No ordering is in both tables, so at most one of the pair is nonzero and
			// their sum lies in -5 to 5. Only D2>D4>D1>D3 and D3>D1>D4>D2 match neither table.
			FormulaData DCondition2 = IF(D4>D3 & D3>D2 & D2>D1,-5,IF((D3>D4 & D4>D2 & D2>D1) | (D4>D2 & D2>D3 & D3>D1) | (D4>D3 & D3>D1 & D1>D2),-4,IF(D3>D4 & D4>D1 & D1>D2,-3,IF((D2>D4 & D4>D3 & D3>D1) | (D3>D2 & D2>D4 & D4>D1) | (D4>D1 & D1>D3 & D3>D2) | (D4>D2 & D2>D1 & D1>D3),-2,IF((D2>D3 & D3>D4 & D4>D1) | (D4>D1 & D1>D2 & D2>D3),-1,0)))));
			DCondition2.Name = "DCondition2";
			// Same ranking table applied to the slow lines, scaled by ten, from 50 down to 10.
			FormulaData WCondition1 = IF(W1>W2 & W2>W3 & W3>W4,50,IF((W1>W2 & W2>W4 & W4>W3) | (W1>W3 & W3>W2 & W2>W4) | (W2>W1 & W1>W3 & W3>W4),40,IF(W2>W1 & W1>W4 & W4>W3,30,IF((W1>W3 & W3>W4 & W4>W2) | (W1>W4 & W4>W2 & W2>W3) | (W2>W3 & W3>W1 & W1>W4) | (W3>W1 & W1>W2 & W2>W4),20,IF((W1>W4 & W4>W3 & W3>W2) | (W3>W2 & W2>W1 & W1>W4),10,0)))));
			WCondition1.Name = "WCondition1";
			// Mirror for the slow lines, from -50 to -10. Summed with WCondition1, the result lies
			// in -50 to 50.
			FormulaData WCondition2 = IF(W4>W3 & W3>W2 & W2>W1,-50,IF((W3>W4 & W4>W2 & W2>W1) | (W4>W2 & W2>W3 & W3>W1) | (W4>W3 & W3>W1 & W1>W2),-40,IF(W3>W4 & W4>W1 & W1>W2,-30,IF((W2>W4 & W4>W3 & W3>W1) | (W3>W2 & W2>W4 & W4>W1) | (W4>W1 & W1>W3 & W3>W2) | (W4>W2 & W2>W1 & W1>W3),-20,IF((W2>W3 & W3>W4 & W4>W1) | (W4>W1 & W1>W2 & W2>W3),-10,0)))));
			WCondition2.Name = "WCondition2";
			// Sets B to J repeat the same two tables on their own lines. If the table is edited in
			// one set only, that set's score no longer means the same as the others.
			FormulaData BDCondition1 = IF(BD1>BD2 & BD2>BD3 & BD3>BD4,5,IF((BD1>BD2 & BD2>BD4 & BD4>BD3) | (BD1>BD3 & BD3>BD2 & BD2>BD4) | (BD2>BD1 & BD1>BD3 & BD3>BD4),4,IF(BD2>BD1 & BD1>BD4 & BD4>BD3,3,IF((BD1>BD3 & BD3>BD4 & BD4>BD2) | (BD1>BD4 & BD4>BD2 & BD2>BD3) | (BD2>BD3 & BD3>BD1 & BD1>BD4) | (BD3>BD1 & BD1>BD2 & BD2>BD4),2,IF((BD1>BD4 & BD4>BD3 & BD3>BD2) | (BD3>BD2 & BD2>BD1 & BD1>BD4),1,0)))));
			BDCondition1.Name = "BDCondition1";
			FormulaData BDCondition2 = IF(BD4>BD3 & BD3>BD2 & BD2>BD1,-5,IF((BD3>BD4 & BD4>BD2 & BD2>BD1) | (BD4>BD2 & BD2>BD3 & BD3>BD1) | (BD4>BD3 & BD3>BD1 & BD1>BD2),-4,IF(BD3>BD4 & BD4>BD1 & BD1>BD2,-3,IF((BD2>BD4 & BD4>BD3 & BD3>BD1) | (BD3>BD2 & BD2>BD4 & BD4>BD1) | (BD4>BD1 & BD1>BD3 & BD3>BD2) | (BD4>BD2 & BD2>BD1 & BD1>BD3),-2,IF((BD2>BD3 & BD3>BD4 & BD4>BD1) | (BD4>BD1 & BD1>BD2 & BD2>BD3),-1,0)))));
			BDCondition2.Name = "BDCondition2";
			FormulaData BWCondition1 = IF(BW1>BW2 & BW2>BW3 & BW3>BW4,50,IF((BW1>BW2 & BW2>BW4 & BW4>BW3) | (BW1>BW3 & BW3>BW2 & BW2>BW4) | (BW2>BW1 & BW1>BW3 & BW3>BW4),40,IF(BW2>BW1 & BW1>BW4 & BW4>BW3,30,IF((BW1>BW3 & BW3>BW4 & BW4>BW2) | (BW1>BW4 & BW4>BW2 & BW2>BW3) | (BW2>BW3 & BW3>BW1 & BW1>BW4) | (BW3>BW1 & BW1>BW2 & BW2>BW4),20,IF((BW1>BW4 & BW4>BW3 & BW3>BW2) | (BW3>BW2 & BW2>BW1 & BW1>BW4),10,0)))));
			BWCondition1.Name = "BWCondition1";
			FormulaData BWCondition2 = IF(BW4>BW3 & BW3>BW2 & BW2>BW1,-50,IF((BW3>BW4 & BW4>BW2 & BW2>BW1) | (BW4>BW2 & BW2>BW3 & BW3>BW1) | (BW4>BW3 & BW3>BW1 & BW1>BW2),-40,IF(BW3>BW4 & BW4>BW1 & BW1>BW2,-30,IF((BW2>BW4 & BW4>BW3 & BW3>BW1) | (BW3>BW2 & BW2>BW4 & BW4>BW1) | (BW4>BW1 & BW1>BW3 & BW3>BW2) | (BW4>BW2 & BW2>BW1 & BW1>BW3),-20,IF((BW2>BW3 & BW3>BW4 & BW4>BW1) | (BW4>BW1 & BW1>BW2 & BW2>BW3),-10,0)))));
			BWCondition2.Name = "BWCondition2";
			FormulaData CDCondition1 = IF(CD1>CD2 & CD2>CD3 & CD3>CD4,5,IF((CD1>CD2 & CD2>CD4 & CD4>CD3) | (CD1>CD3 & CD3>CD2 & CD2>CD4) | (CD2>CD1 & CD1>CD3 & CD3>CD4),4,IF(CD2>CD1 & CD1>CD4 & CD4>CD3,3,IF((CD1>CD3 & CD3>CD4 & CD4>CD2) | (CD1>CD4 & CD4>CD2 & CD2>CD3) | (CD2>CD3 & CD3>CD1 & CD1>CD4) | (CD3>CD1 & CD1>CD2 & CD2>CD4),2,IF((CD1>CD4 & CD4>CD3 & CD3>CD2) | (CD3>CD2 & CD2>CD1 & CD1>CD4),1,0)))));
			CDCondition1.Name = "CDCondition1";
			FormulaData CDCondition2 = IF(CD4>CD3 & CD3>CD2 & CD2>CD1,-5,IF((CD3>CD4 & CD4>CD2 & CD2>CD1) | (CD4>CD2 & CD2>CD3 & CD3>CD1) | (CD4>CD3 & CD3>CD1 & CD1>CD2),-4,IF(CD3>CD4 & CD4>CD1 & CD1>CD2,-3,IF((CD2>CD4 & CD4>CD3 & CD3>CD1) | (CD3>CD2 & CD2>CD4 & CD4>CD1) | (CD4>CD1 & CD1>CD3 & CD3>CD2) | (CD4>CD2 & CD2>CD1 & CD1>CD3),-2,IF((CD2>CD3 & CD3>CD4 & CD4>CD1) | (CD4>CD1 & CD1>CD2 & CD2>CD3),-1,0)))));
			CDCondition2.Name = "CDCondition2";
			FormulaData CWCondition1 = IF(CW1>CW2 & CW2>CW3 & CW3>CW4,50,IF((CW1>CW2 & CW2>CW4 & CW4>CW3) | (CW1>CW3 & CW3>CW2 & CW2>CW4) | (CW2>CW1 & CW1>CW3 & CW3>CW4),40,IF(CW2>CW1 & CW1>CW4 & CW4>CW3,30,IF((CW1>CW3 & CW3>CW4 & CW4>CW2) | (CW1>CW4 & CW4>CW2 & CW2>CW3) | (CW2>CW3 & CW3>CW1 & CW1>CW4) | (CW3>CW1 & CW1>CW2 & CW2>CW4),20,IF((CW1>CW4 & CW4>CW3 & CW3>CW2) | (CW3>CW2 & CW2>CW1 & CW1>CW4),10,0)))));
			CWCondition1.Name = "CWCondition1";
			FormulaData CWCondition2 = IF(CW4>CW3 & CW3>CW2 & CW2>CW1,-50,IF((CW3>CW4 & CW4>CW2 & CW2>CW1) | (CW4>CW2 & CW2>CW3 & CW3>CW1) | (CW4>CW3 & CW3>CW1 & CW1>CW2),-40,IF(CW3>CW4 & CW4>CW1 & CW1>CW2,-30,IF((CW2>CW4 & CW4>CW3 & CW3>CW1) | (CW3>CW2 & CW2>CW4 & CW4>CW1) | (CW4>CW1 & CW1>CW3 & CW3>CW2) | (CW4>CW2 & CW2>CW1 & CW1>CW3),-20,IF((CW2>CW3 & CW3>CW4 & CW4>CW1) | (CW4>CW1 & CW1>CW2 & CW2>CW3),-10,0)))));
			CWCondition2.Name = "CWCondition2";
			FormulaData DDCondition1 = IF(DD1>DD2 & DD2>DD3 & DD3>DD4,5,IF((DD1>DD2 & DD2>DD4 & DD4>DD3) | (DD1>DD3 & DD3>DD2 & DD2>DD4) | (DD2>DD1 & DD1>DD3 & DD3>DD4),4,IF(DD2>DD1 & DD1>DD4 & DD4>DD3,3,IF((DD1>DD3 & DD3>DD4 & DD4>DD2) | (DD1>DD4 & DD4>DD2 & DD2>DD3) | (DD2>DD3 & DD3>DD1 & DD1>DD4) | (DD3>DD1 & DD1>DD2 & DD2>DD4),2,IF((DD1>DD4 & DD4>DD3 & DD3>DD2) | (DD3>DD2 & DD2>DD1 & DD1>DD4),1,0)))));
			DDCondition1.Name = "DDCondition1";
			FormulaData DDCondition2 = IF(DD4>DD3 & DD3>DD2 & DD2>DD1,-5,IF((DD3>DD4 & DD4>DD2 & DD2>DD1) | (DD4>DD2 & DD2>DD3 & DD3>DD1) | (DD4>DD3 & DD3>DD1 & DD1>DD2),-4,IF(DD3>DD4 & DD4>DD1 & DD1>DD2,-3,IF((DD2>DD4 & DD4>DD3 & DD3>DD1) | (DD3>DD2 & DD2>DD4 & DD4>DD1) | (DD4>DD1 & DD1>DD3 & DD3>DD2) | (DD4>DD2 & DD2>DD1 & DD1>DD3),-2,IF((DD2>DD3 & DD3>DD4 & DD4>DD1) | (DD4>DD1 & DD1>DD2 & DD2>DD3),-1,0)))));
			DDCondition2.Name = "DDCondition2";
			FormulaData DWCondition1 = IF(DW1>DW2 & DW2>DW3 & DW3>DW4,50,IF((DW1>DW2 & DW2>DW4 & DW4>DW3) | (DW1>DW3 & DW3>DW2 & DW2>DW4) | (DW2>DW1 & DW1>DW3 & DW3>DW4),40,IF(DW2>DW1 & DW1>DW4 & DW4>DW3,30,IF((DW1>DW3 & DW3>DW4 & DW4>DW2) | (DW1>DW4 & DW4>DW2 & DW2>DW3) | (DW2>DW3 & DW3>DW1 & DW1>DW4) | (DW3>DW1 & DW1>DW2 & DW2>DW4),20,IF((DW1>DW4 & DW4>DW3 & DW3>DW2) | (DW3>DW2 & DW2>DW1 & DW1>DW4),10,0)))));
			DWCondition1.Name = "DWCondition1";
			FormulaData DWCondition2 = IF(DW4>DW3 & DW3>DW2 & DW2>DW1,-50,IF((DW3>DW4 & DW4>DW2 & DW2>DW1) | (DW4>DW2 & DW2>DW3 & DW3>DW1) | (DW4>DW3 & DW3>DW1 & DW1>DW2),-40,IF(DW3>DW4 & DW4>DW1 & DW1>DW2,-30,IF((DW2>DW4 & DW4>DW3 & DW3>DW1) | (DW3>DW2 & DW2>DW4 & DW4>DW1) | (DW4>DW1 & DW1>DW3 & DW3>DW2) | (DW4>DW2 & DW2>DW1 & DW1>DW3),-20,IF((DW2>DW3 & DW3>DW4 & DW4>DW1) | (DW4>DW1 & DW1>DW2 & DW2>DW3),-10,0)))));
			DWCondition2.Name = "DWCondition2";
			FormulaData EDCondition1 = IF(ED1>ED2 & ED2>ED3 & ED3>ED4,5,IF((ED1>ED2 & ED2>ED4 & ED4>ED3) | (ED1>ED3 & ED3>ED2 & ED2>ED4) | (ED2>ED1 & ED1>ED3 & ED3>ED4),4,IF(ED2>ED1 & ED1>ED4 & ED4>ED3,3,IF((ED1>ED3 & ED3>ED4 & ED4>ED2) | (ED1>ED4 & ED4>ED2 & ED2>ED3) | (ED2>ED3 & ED3>ED1 & ED1>ED4) | (ED3>ED1 & ED1>ED2 & ED2>ED4),2,IF((ED1>ED4 & ED4>ED3 & ED3>ED2) | (ED3>ED2 & ED2>ED1 & ED1>ED4),1,0)))));
			EDCondition1.Name = "EDCondition1";
			FormulaData EDCondition2 = IF(ED4>ED3 & ED3>ED2 & ED2>ED1,-5,IF((ED3>ED4 & ED4>ED2 & ED2>ED1) | (ED4>ED2 & ED2>ED3 & ED3>ED1) | (ED4>ED3 & ED3>ED1 & ED1>ED2),-4,IF(ED3>ED4 & ED4>ED1 & ED1>ED2,-3,IF((ED2>ED4 & ED4>ED3 & ED3>ED1) | (ED3>ED2 & ED2>ED4 & ED4>ED1) | (ED4>ED1 & ED1>ED3 & ED3>ED2) | (ED4>ED2 & ED2>ED1 & ED1>ED3),-2,IF((ED2>ED3 & ED3>ED4 & ED4>ED1) | (ED4>ED1 & ED1>ED2 & ED2>ED3),-1,0)))));
			EDCondition2.Name = "EDCondition2";
			FormulaData EWCondition1 = IF(EW1>EW2 & EW2>EW3 & EW3>EW4,50,IF((EW1>EW2 & EW2>EW4 & EW4>EW3) | (EW1>EW3 & EW3>EW2 & EW2>EW4) | (EW2>EW1 & EW1>EW3 & EW3>EW4),40,IF(EW2>EW1 & EW1>EW4 & EW4>EW3,30,IF((EW1>EW3 & EW3>EW4 & EW4>EW2) | (EW1>EW4 & EW4>EW2 & EW2>EW3) | (EW2>EW3 & EW3>EW1 & EW1>EW4) | (EW3>EW1 & EW1>EW2 & EW2>EW4),20,IF((EW1>EW4 & EW4>EW3 & EW3>EW2) | (EW3>EW2 & EW2>EW1 & EW1>EW4),10,0)))));
			EWCondition1.Name = "EWCondition1";
			FormulaData EWCondition2 = IF(EW4>EW3 & EW3>EW2 & EW2>EW1,-50,IF((EW3>EW4 & EW4>EW2 & EW2>EW1) | (EW4>EW2 & EW2>EW3 & EW3>EW1) | (EW4>EW3 & EW3>EW1 & EW1>EW2),-40,IF(EW3>EW4 & EW4>EW1 & EW1>EW2,-30,IF((EW2>EW4 & EW4>EW3 & EW3>EW1) | (EW3>EW2 & EW2>EW4 & EW4>EW1) | (EW4>EW1 & EW1>EW3 & EW3>EW2) | (EW4>EW2 & EW2>EW1 & EW1>EW3),-20,IF((EW2>EW3 & EW3>EW4 & EW4>EW1) | (EW4>EW1 & EW1>EW2 & EW2>EW3),-10,0)))));
			EWCondition2.Name = "EWCondition2";
			FormulaData FDCondition1 = IF(FD1>FD2 & FD2>FD3 & FD3>FD4,5,IF((FD1>FD2 & FD2>FD4 & FD4>FD3) | (FD1>FD3 & FD3>FD2 & FD2>FD4) | (FD2>FD1 & FD1>FD3 & FD3>FD4),4,IF(FD2>FD1 & FD1>FD4 & FD4>FD3,3,IF((FD1>FD3 & FD3>FD4 & FD4>FD2) | (FD1>FD4 & FD4>FD2 & FD2>FD3) | (FD2>FD3 & FD3>FD1 & FD1>FD4) | (FD3>FD1 & FD1>FD2 & FD2>FD4),2,IF((FD1>FD4 & FD4>FD3 & FD3>FD2) | (FD3>FD2 & FD2>FD1 & FD1>FD4),1,0)))));
			FDCondition1.Name = "FDCondition1";
			FormulaData FDCondition2 = IF(FD4>FD3 & FD3>FD2 & FD2>FD1,-5,IF((FD3>FD4 & FD4>FD2 & FD2>FD1) | (FD4>FD2 & FD2>FD3 & FD3>FD1) | (FD4>FD3 & FD3>FD1 & FD1>FD2),-4,IF(FD3>FD4 & FD4>FD1 & FD1>FD2,-3,IF((FD2>FD4 & FD4>FD3 & FD3>FD1) | (FD3>FD2 & FD2>FD4 & FD4>FD1) | (FD4>FD1 & FD1>FD3 & FD3>FD2) | (FD4>FD2 & FD2>FD1 & FD1>FD3),-2,IF((FD2>FD3 & FD3>FD4 & FD4>FD1) | (FD4>FD1 & FD1>FD2 & FD2>FD3),-1,0)))));
			FDCondition2.Name = "FDCondition2";
			FormulaData FWCondition1 = IF(FW1>FW2 & FW2>FW3 & FW3>FW4,50,IF((FW1>FW2 & FW2>FW4 & FW4>FW3) | (FW1>FW3 & FW3>FW2 & FW2>FW4) | (FW2>FW1 & FW1>FW3 & FW3>FW4),40,IF(FW2>FW1 & FW1>FW4 & FW4>FW3,30,IF((FW1>FW3 & FW3>FW4 & FW4>FW2) | (FW1>FW4 & FW4>FW2 & FW2>FW3) | (FW2>FW3 & FW3>FW1 & FW1>FW4) | (FW3>FW1 & FW1>FW2 & FW2>FW4),20,IF((FW1>FW4 & FW4>FW3 & FW3>FW2) | (FW3>FW2 & FW2>FW1 & FW1>FW4),10,0)))));
			FWCondition1.Name = "FWCondition1";
			FormulaData FWCondition2 = IF(FW4>FW3 & FW3>FW2 & FW2>FW1,-50,IF((FW3>FW4 & FW4>FW2 & FW2>FW1) | (FW4>FW2 & FW2>FW3 & FW3>FW1) | (FW4>FW3 & FW3>FW1 & FW1>FW2),-40,IF(FW3>FW4 & FW4>FW1 & FW1>FW2,-30,IF((FW2>FW4 & FW4>FW3 & FW3>FW1) | (FW3>FW2 & FW2>FW4 & FW4>FW1) | (FW4>FW1 & FW1>FW3 & FW3>FW2) | (FW4>FW2 & FW2>FW1 & FW1>FW3),-20,IF((FW2>FW3 & FW3>FW4 & FW4>FW1) | (FW4>FW1 & FW1>FW2 & FW2>FW3),-10,0)))));
			FWCondition2.Name = "FWCondition2";
			FormulaData GDCondition1 = IF(GD1>GD2 & GD2>GD3 & GD3>GD4,5,IF((GD1>GD2 & GD2>GD4 & GD4>GD3) | (GD1>GD3 & GD3>GD2 & GD2>GD4) | (GD2>GD1 & GD1>GD3 & GD3>GD4),4,IF(GD2>GD1 & GD1>GD4 & GD4>GD3,3,IF((GD1>GD3 & GD3>GD4 & GD4>GD2) | (GD1>GD4 & GD4>GD2 & GD2>GD3) | (GD2>GD3 & GD3>GD1 & GD1>GD4) | (GD3>GD1 & GD1>GD2 & GD2>GD4),2,IF((GD1>GD4 & GD4>GD3 & GD3>GD2) | (GD3>GD2 & GD2>GD1 & GD1>GD4),1,0)))));
			GDCondition1.Name = "GDCondition1";
			FormulaData GDCondition2 = IF(GD4>GD3 & GD3>GD2 & GD2>GD1,-5,IF((GD3>GD4 & GD4>GD2 & GD2>GD1) | (GD4>GD2 & GD2>GD3 & GD3>GD1) | (GD4>GD3 & GD3>GD1 & GD1>GD2),-4,IF(GD3>GD4 & GD4>GD1 & GD1>GD2,-3,IF((GD2>GD4 & GD4>GD3 & GD3>GD1) | (GD3>GD2 & GD2>GD4 & GD4>GD1) | (GD4>GD1 & GD1>GD3 & GD3>GD2) | (GD4>GD2 & GD2>GD1 & GD1>GD3),-2,IF((GD2>GD3 & GD3>GD4 & GD4>GD1) | (GD4>GD1 & GD1>GD2 & GD2>GD3),-1,0)))));
			GDCondition2.Name = "GDCondition2";
			FormulaData GWCondition1 = IF(GW1>GW2 & GW2>GW3 & GW3>GW4,50,IF((GW1>GW2 & GW2>GW4 & GW4>GW3) | (GW1>GW3 & GW3>GW2 & GW2>GW4) | (GW2>GW1 & GW1>GW3 & GW3>GW4),40,IF(GW2>GW1 & GW1>GW4 & GW4>GW3,30,IF((GW1>GW3 & GW3>GW4 & GW4>GW2) | (GW1>GW4 & GW4>GW2 & GW2>GW3) | (GW2>GW3 & GW3>GW1 & GW1>GW4) | (GW3>GW1 & GW1>GW2 & GW2>GW4),20,IF((GW1>GW4 & GW4>GW3 & GW3>GW2) | (GW3>GW2 & GW2>GW1 & GW1>GW4),10,0)))));
			GWCondition1.Name = "GWCondition1";
			FormulaData GWCondition2 = IF(GW4>GW3 & GW3>GW2 & GW2>GW1,-50,IF((GW3>GW4 & GW4>GW2 & GW2>GW1) | (GW4>GW2 & GW2>GW3 & GW3>GW1) | (GW4>GW3 & GW3>GW1 & GW1>GW2),-40,IF(GW3>GW4 & GW4>GW1 & GW1>GW2,-30,IF((GW2>GW4 & GW4>GW3 & GW3>GW1) | (GW3>GW2 & GW2>GW4 & GW4>GW1) | (GW4>GW1 & GW1>GW3 & GW3>GW2) | (GW4>GW2 & GW2>GW1 & GW1>GW3),-20,IF((GW2>GW3 & GW3>GW4 & GW4>GW1) | (GW4>GW1 & GW1>GW2 & GW2>GW3),-10,0)))));
			GWCondition2.Name = "GWCondition2";
			FormulaData HDCondition1 = IF(HD1>HD2 & HD2>HD3 & HD3>HD4,5,IF((HD1>HD2 & HD2>HD4 & HD4>HD3) | (HD1>HD3 & HD3>HD2 & HD2>HD4) | (HD2>HD1 & HD1>HD3 & HD3>HD4),4,IF(HD2>HD1 & HD1>HD4 & HD4>HD3,3,IF((HD1>HD3 & HD3>HD4 & HD4>HD2) | (HD1>HD4 & HD4>HD2 & HD2>HD3) | (HD2>HD3 & HD3>HD1 & HD1>HD4) | (HD3>HD1 & HD1>HD2 & HD2>HD4),2,IF((HD1>HD4 & HD4>HD3 & HD3>HD2) | (HD3>HD2 & HD2>HD1 & HD1>HD4),1,0)))));
			HDCondition1.Name = "HDCondition1";
			FormulaData HDCondition2 = IF(HD4>HD3 & HD3>HD2 & HD2>HD1,-5,IF((HD3>HD4 & HD4>HD2 & HD2>HD1) | (HD4>HD2 & HD2>HD3 & HD3>HD1) | (HD4>HD3 & HD3>HD1 & HD1>HD2),-4,IF(HD3>HD4 & HD4>HD1 & HD1>HD2,-3,IF((HD2>HD4 & HD4>HD3 & HD3>HD1) | (HD3>HD2 & HD2>HD4 & HD4>HD1) | (HD4>HD1 & HD1>HD3 & HD3>HD2) | (HD4>HD2 & HD2>HD1 & HD1>HD3),-2,IF((HD2>HD3 & HD3>HD4 & HD4>HD1) | (HD4>HD1 & HD1>HD2 & HD2>HD3),-1,0)))));
			HDCondition2.Name = "HDCondition2";
			FormulaData HWCondition1 = IF(HW1>HW2 & HW2>HW3 & HW3>HW4,50,IF((HW1>HW2 & HW2>HW4 & HW4>HW3) | (HW1>HW3 & HW3>HW2 & HW2>HW4) | (HW2>HW1 & HW1>HW3 & HW3>HW4),40,IF(HW2>HW1 & HW1>HW4 & HW4>HW3,30,IF((HW1>HW3 & HW3>HW4 & HW4>HW2) | (HW1>HW4 & HW4>HW2 & HW2>HW3) | (HW2>HW3 & HW3>HW1 & HW1>HW4) | (HW3>HW1 & HW1>HW2 & HW2>HW4),20,IF((HW1>HW4 & HW4>HW3 & HW3>HW2) | (HW3>HW2 & HW2>HW1 & HW1>HW4),10,0)))));
			HWCondition1.Name = "HWCondition1";
			FormulaData HWCondition2 = IF(HW4>HW3 & HW3>HW2 & HW2>HW1,-50,IF((HW3>HW4 & HW4>HW2 & HW2>HW1) | (HW4>HW2 & HW2>HW3 & HW3>HW1) | (HW4>HW3 & HW3>HW1 & HW1>HW2),-40,IF(HW3>HW4 & HW4>HW1 & HW1>HW2,-30,IF((HW2>HW4 & HW4>HW3 & HW3>HW1) | (HW3>HW2 & HW2>HW4 & HW4>HW1) | (HW4>HW1 & HW1>HW3 & HW3>HW2) | (HW4>HW2 & HW2>HW1 & HW1>HW3),-20,IF((HW2>HW3 & HW3>HW4 & HW4>HW1) | (HW4>HW1 & HW1>HW2 & HW2>HW3),-10,0)))));
			HWCondition2.Name = "HWCondition2";
			FormulaData IDCondition1 = IF(ID1>ID2 & ID2>ID3 & ID3>ID4,5,IF((ID1>ID2 & ID2>ID4 & ID4>ID3) | (ID1>ID3 & ID3>ID2 & ID2>ID4) | (ID2>ID1 & ID1>ID3 & ID3>ID4),4,IF(ID2>ID1 & ID1>ID4 & ID4>ID3,3,IF((ID1>ID3 & ID3>ID4 & ID4>ID2) | (ID1>ID4 & ID4>ID2 & ID2>ID3) | (ID2>ID3 & ID3>ID1 & ID1>ID4) | (ID3>ID1 & ID1>ID2 & ID2>ID4),2,IF((ID1>ID4 & ID4>ID3 & ID3>ID2) | (ID3>ID2 & ID2>ID1 & ID1>ID4),1,0)))));
			IDCondition1.Name = "IDCondition1";
			FormulaData IDCondition2 = IF(ID4>ID3 & ID3>ID2 & ID2>ID1,-5,IF((ID3>ID4 & ID4>ID2 & ID2>ID1) | (ID4>ID2 & ID2>ID3 & ID3>ID1) | (ID4>ID3 & ID3>ID1 & ID1>ID2),-4,IF(ID3>ID4 & ID4>ID1 & ID1>ID2,-3,IF((ID2>ID4 & ID4>ID3 & ID3>ID1) | (ID3>ID2 & ID2>ID4 & ID4>ID1) | (ID4>ID1 & ID1>ID3 & ID3>ID2) | (ID4>ID2 & ID2>ID1 & ID1>ID3),-2,IF((ID2>ID3 & ID3>ID4 & ID4>ID1) | (ID4>ID1 & ID1>ID2 & ID2>ID3),-1,0)))));
			IDCondition2.Name = "IDCondition2";
			FormulaData IWCondition1 = IF(IW1>IW2 & IW2>IW3 & IW3>IW4,50,IF((IW1>IW2 & IW2>IW4 & IW4>IW3) | (IW1>IW3 & IW3>IW2 & IW2>IW4) | (IW2>IW1 & IW1>IW3 & IW3>IW4),40,IF(IW2>IW1 & IW1>IW4 & IW4>IW3,30,IF((IW1>IW3 & IW3>IW4 & IW4>IW2) | (IW1>IW4 & IW4>IW2 & IW2>IW3) | (IW2>IW3 & IW3>IW1 & IW1>IW4) | (IW3>IW1 & IW1>IW2 & IW2>IW4),20,IF((IW1>IW4 & IW4>IW3 & IW3>IW2) | (IW3>IW2 & IW2>IW1 & IW1>IW4),10,0)))));
			IWCondition1.Name = "IWCondition1";
			FormulaData IWCondition2 = IF(IW4>IW3 & IW3>IW2 & IW2>IW1,-50,IF((IW3>IW4 & IW4>IW2 & IW2>IW1) | (IW4>IW2 & IW2>IW3 & IW3>IW1) | (IW4>IW3 & IW3>IW1 & IW1>IW2),-40,IF(IW3>IW4 & IW4>IW1 & IW1>IW2,-30,IF((IW2>IW4 & IW4>IW3 & IW3>IW1) | (IW3>IW2 & IW2>IW4 & IW4>IW1) | (IW4>IW1 & IW1>IW3 & IW3>IW2) | (IW4>IW2 & IW2>IW1 & IW1>IW3),-20,IF((IW2>IW3 & IW3>IW4 & IW4>IW1) | (IW4>IW1 & IW1>IW2 & IW2>IW3),-10,0)))));
			IWCondition2.Name = "IWCondition2";
			FormulaData JDCondition1 = IF(JD1>JD2 & JD2>JD3 & JD3>JD4,5,IF((JD1>JD2 & JD2>JD4 & JD4>JD3) | (JD1>JD3 & JD3>JD2 & JD2>JD4) | (JD2>JD1 & JD1>JD3 & JD3>JD4),4,IF(JD2>JD1 & JD1>JD4 & JD4>JD3,3,IF((JD1>JD3 & JD3>JD4 & JD4>JD2) | (JD1>JD4 & JD4>JD2 & JD2>JD3) | (JD2>JD3 & JD3>JD1 & JD1>JD4) | (JD3>JD1 & JD1>JD2 & JD2>JD4),2,IF((JD1>JD4 & JD4>JD3 & JD3>JD2) | (JD3>JD2 & JD2>JD1 & JD1>JD4),1,0)))));
			JDCondition1.Name = "JDCondition1";
			FormulaData JDCondition2 = IF(JD4>JD3 & JD3>JD2 & JD2>JD1,-5,IF((JD3>JD4 & JD4>JD2 & JD2>JD1) | (JD4>JD2 & JD2>JD3 & JD3>JD1) | (JD4>JD3 & JD3>JD1 & JD1>JD2),-4,IF(JD3>JD4 & JD4>JD1 & JD1>JD2,-3,IF((JD2>JD4 & JD4>JD3 & JD3>JD1) | (JD3>JD2 & JD2>JD4 & JD4>JD1) | (JD4>JD1 & JD1>JD3 & JD3>JD2) | (JD4>JD2 & JD2>JD1 & JD1>JD3),-2,IF((JD2>JD3 & JD3>JD4 & JD4>JD1) | (JD4>JD1 & JD1>JD2 & JD2>JD3),-1,0)))));
			JDCondition2.Name = "JDCondition2";
			FormulaData JWCondition1 = IF(JW1>JW2 & JW2>JW3 & JW3>JW4,50,IF((JW1>JW2 & JW2>JW4 & JW4>JW3) | (JW1>JW3 & JW3>JW2 & JW2>JW4) | (JW2>JW1 & JW1>JW3 & JW3>JW4),40,IF(JW2>JW1 & JW1>JW4 & JW4>JW3,30,IF((JW1>JW3 & JW3>JW4 & JW4>JW2) | (JW1>JW4 & JW4>JW2 & JW2>JW3) | (JW2>JW3 & JW3>JW1 & JW1>JW4) | (JW3>JW1 & JW1>JW2 & JW2>JW4),20,IF((JW1>JW4 & JW4>JW3 & JW3>JW2) | (JW3>JW2 & JW2>JW1 & JW1>JW4),10,0)))));
			JWCondition1.Name = "JWCondition1";
			FormulaData JWCondition2 = IF(JW4>JW3 & JW3>JW2 & JW2>JW1,-50,IF((JW3>JW4 & JW4>JW2 & JW2>JW1) | (JW4>JW2 & JW2>JW3 & JW3>JW1) | (JW4>JW3 & JW3>JW1 & JW1>JW2),-40,IF(JW3>JW4 & JW4>JW1 & JW1>JW2,-30,IF((JW2>JW4 & JW4>JW3 & JW3>JW1) | (JW3>JW2 & JW2>JW4 & JW4>JW1) | (JW4>JW1 & JW1>JW3 & JW3>JW2) | (JW4>JW2 & JW2>JW1 & JW1>JW3),-20,IF((JW2>JW3 & JW3>JW4 & JW4>JW1) | (JW4>JW1 & JW1>JW2 & JW2>JW3),-10,0)))));
			JWCondition2.Name = "JWCondition2";
			// WT is the slow-line score alone. TT adds the fast-line score, giving -55 to 55.
			// Example: fast lines D1>D2>D3>D4 give 5 and slow lines W4>W3>W2>W1 give -50, so WT is
			// -50 and TT is -45.
			FormulaData WT = WCondition1+WCondition2;
			WT.Name = "WT";
			FormulaData TT = WCondition1+WCondition2+DCondition1+DCondition2;
			TT.Name = "TT";
			FormulaData BWT = BWCondition1+BWCondition2;
			BWT.Name = "BWT";
			FormulaData BTT = BWCondition1+BWCondition2+BDCondition1+BDCondition2;
			BTT.Name = "BTT";
			FormulaData CWT = CWCondition1+CWCondition2;
			CWT.Name = "CWT";
			FormulaData CTT = CWCondition1+CWCondition2+CDCondition1+CDCondition2;
			CTT.Name = "CTT";
			FormulaData DWT = DWCondition1+DWCondition2;
			DWT.Name = "DWT";
			FormulaData DTT = DWCondition1+DWCondition2+DDCondition1+DDCondition2;
			DTT.Name = "DTT";
			FormulaData EWT = EWCondition1+EWCondition2;
			EWT.Name = "EWT";
			FormulaData ETT = EWCondition1+EWCondition2+EDCondition1+EDCondition2;
			ETT.Name = "ETT";
			FormulaData FWT = FWCondition1+FWCondition2;
			FWT.Name = "FWT";
			FormulaData FTT = FWCondition1+FWCondition2+FDCondition1+FDCondition2;
			FTT.Name = "FTT";
			FormulaData GWT = GWCondition1+GWCondition2;
			GWT.Name = "GWT";
			FormulaData GTT = GWCondition1+GWCondition2+GDCondition1+GDCondition2;
			GTT.Name = "GTT";
			FormulaData HWT = HWCondition1+HWCondition2;
			HWT.Name = "HWT";
			FormulaData HTT = HWCondition1+HWCondition2+HDCondition1+HDCondition2;
			HTT.Name = "HTT";
			FormulaData IWT = IWCondition1+IWCondition2;
			IWT.Name = "IWT";
			FormulaData ITT = IWCondition1+IWCondition2+IDCondition1+IDCondition2;
			ITT.Name = "ITT";
			FormulaData JWT = JWCondition1+JWCondition2;
			JWT.Name = "JWT";
			FormulaData JTT = JWCondition1+JWCondition2+JDCondition1+JDCondition2;
			JTT.Name = "JTT";
			// Plain mean of the ten sets' combined scores. WTTotal below does the same for the
			// slow scores only.
			FormulaData TTTotal = (TT+BTT+CTT+DTT+ETT+FTT+GTT+HTT+ITT+JTT)/10;
			TTTotal.Name = "TTTotal";
			FormulaData WTTotal = (WT+BWT+CWT+DWT+EWT+FWT+GWT+HWT+IWT+JWT)/10;
			WTTotal.Name = "WTTotal";
			// Weighted mean with weights 1 for set A up to 10 for set J; 55 is the sum of those
			// weights. Sets built on longer filters count more.
			FormulaData TTTotalW = (TT+2*BTT+3*CTT+4*DTT+5*ETT+6*FTT+7*GTT+8*HTT+9*ITT+10*JTT)/55;
			TTTotalW.Name = "TTTotalW";
			FormulaData WTTotalW = (WT+2*BWT+3*CWT+4*DWT+5*EWT+6*FWT+7*GWT+8*HWT+9*IWT+10*JWT)/55;
			WTTotalW.Name = "WTTotalW";
			// TT minus WT is just the fast-line score DCondition1+DCondition2, so the slow lines
			// cancel out. A1 is 1 exactly when set A's fast ordering scores zero or more. Example:
			// TT -45 and WT -50 give A1 1. A2 to A10 test sets B to J the same way.
			FormulaData A1 = IF(TT>=WT,1,0);
			A1.Name = "A1";
			FormulaData A2 = IF(BTT>=BWT,1,0);
			A2.Name = "A2";
			FormulaData A3 = IF(CTT>=CWT,1,0);
			A3.Name = "A3";
			FormulaData A4 = IF(DTT>=DWT,1,0);
			A4.Name = "A4";
			FormulaData A5 = IF(ETT>=EWT,1,0);
			A5.Name = "A5";
			FormulaData A6 = IF(FTT>=FWT,1,0);
			A6.Name = "A6";
			FormulaData A7 = IF(GTT>=GWT,1,0);
			A7.Name = "A7";
			FormulaData A8 = IF(HTT>=HWT,1,0);
			A8.Name = "A8";
			FormulaData A9 = IF(ITT>=IWT,1,0);
			A9.Name = "A9";
			FormulaData A10 = IF(JTT>=JWT,1,0);
			A10.Name = "A10";
			// 1 when the ten fast-line scores sum to zero or more. Dividing both sides by 10 does
			// not change the comparison.
			FormulaData A11 = IF(TTTotal>=WTTotal,1,0);
			A11.Name = "A11";
			// 1 when the fast-line scores, weighted 1 for set A to 10 for set J, sum to zero or
			// more.
			FormulaData A12 = IF(TTTotalW>=WTTotalW,1,0);
			A12.Name = "A12";
			// An equal close counts as up. So on each bar that has a previous close, exactly one
			// of Closeup and CloseDn holds.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			
			// DALDARA 1 colours by A12 and DALDARA 2 by A11. Each of the four series in a group draws
			// STOCK only on bars that match its A value and close direction, and NaN elsewhere. So
			// for a valid DALDARA exactly one series in the group paints each bar. Score 0 gives dark
			// red and score 1 gives green; up closes use a white body and down closes a filled
			// one.
			FormulaData AA21 = IF(DALDARA==1 & A12==0 & Closeup,STOCK,IF(DALDARA==2 & A11==0 & Closeup,STOCK,double.NaN));
			// The display names run AA1 to AA12 in group order and do not follow the variable
			// names. The variables named AA1 and AA2 are the DD fill regions.
			AA21.Name = "AA1";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA22 = IF(DALDARA==1 & A12==0 & CloseDn,STOCK,IF(DALDARA==2 & A11==0 & CloseDn,STOCK,double.NaN));
			AA22.Name = "AA2";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA23 = IF(DALDARA==1 & A12==1 & Closeup,STOCK,IF(DALDARA==2 & A11==1 & Closeup,STOCK,double.NaN));
			AA23.Name = "AA3";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData AA24 = IF(DALDARA==1 & A12==1 & CloseDn,STOCK,IF(DALDARA==2 & A11==1 & CloseDn,STOCK,double.NaN));
			AA24.Name = "AA4";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			// DALDARA 3 to 7 map to A1 to A5 in turn, the score from one set each, A to E. A score of
			// 1 is shown in blue here, not green.
			FormulaData AA31 = IF(DALDARA==3 & A1==0 & Closeup,STOCK,IF(DALDARA==4 & A2==0 & Closeup,STOCK,IF(DALDARA==5 & A3==0 & Closeup,STOCK,IF(DALDARA==6 & A4==0 & Closeup,STOCK,IF(DALDARA==7 & A5==0 & Closeup,STOCK,double.NaN)))));
			AA31.Name = "AA5";
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA32 = IF(DALDARA==3 & A1==0 & CloseDn,STOCK,IF(DALDARA==4 & A2==0 & CloseDn,STOCK,IF(DALDARA==5 & A3==0 & CloseDn,STOCK,IF(DALDARA==6 & A4==0 & CloseDn,STOCK,IF(DALDARA==7 & A5==0 & CloseDn,STOCK,double.NaN)))));
			AA32.Name = "AA6";
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA33 = IF(DALDARA==3 & A1==1 & Closeup,STOCK,IF(DALDARA==4 & A2==1 & Closeup,STOCK,IF(DALDARA==5 & A3==1 & Closeup,STOCK,IF(DALDARA==6 & A4==1 & Closeup,STOCK,IF(DALDARA==7 & A5==1 & Closeup,STOCK,double.NaN)))));
			AA33.Name = "AA7";
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA34 = IF(DALDARA==3 & A1==1 & CloseDn,STOCK,IF(DALDARA==4 & A2==1 & CloseDn,STOCK,IF(DALDARA==5 & A3==1 & CloseDn,STOCK,IF(DALDARA==6 & A4==1 & CloseDn,STOCK,IF(DALDARA==7 & A5==1 & CloseDn,STOCK,double.NaN)))));
			AA34.Name = "AA8";
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 8 to 12 map to A6 to A10, sets F to J, with the same dark red and blue scheme as
			// the middle group.
			FormulaData AA41 = IF(DALDARA==8 & A6==0 & Closeup,STOCK,IF(DALDARA==9 & A7==0 & Closeup,STOCK,IF(DALDARA==10 & A8==0 & Closeup,STOCK,IF(DALDARA==11 & A9==0 & Closeup,STOCK,IF(DALDARA==12 & A10==0 & Closeup,STOCK,double.NaN)))));
			AA41.Name = "AA9";
			AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA42 = IF(DALDARA==8 & A6==0 & CloseDn,STOCK,IF(DALDARA==9 & A7==0 & CloseDn,STOCK,IF(DALDARA==10 & A8==0 & CloseDn,STOCK,IF(DALDARA==11 & A9==0 & CloseDn,STOCK,IF(DALDARA==12 & A10==0 & CloseDn,STOCK,double.NaN)))));
			AA42.Name = "AA10";
			AA42.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA43 = IF(DALDARA==8 & A6==1 & Closeup,STOCK,IF(DALDARA==9 & A7==1 & Closeup,STOCK,IF(DALDARA==10 & A8==1 & Closeup,STOCK,IF(DALDARA==11 & A9==1 & Closeup,STOCK,IF(DALDARA==12 & A10==1 & Closeup,STOCK,double.NaN)))));
			AA43.Name = "AA11";
			AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA44 = IF(DALDARA==8 & A6==1 & CloseDn,STOCK,IF(DALDARA==9 & A7==1 & CloseDn,STOCK,IF(DALDARA==10 & A8==1 & CloseDn,STOCK,IF(DALDARA==11 & A9==1 & CloseDn,STOCK,IF(DALDARA==12 & A10==1 & CloseDn,STOCK,double.NaN)))));
			AA44.Name = "AA12";
			AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Label text is switched off for all twelve recolouring series, while their bars are
			// still drawn.
			SETTEXTVISIBLE(AA21, false);
			SETTEXTVISIBLE(AA22, false);
			SETTEXTVISIBLE(AA23, false);
			SETTEXTVISIBLE(AA24, false);
			SETTEXTVISIBLE(AA31, false);
			SETTEXTVISIBLE(AA32, false);
			SETTEXTVISIBLE(AA33, false);
			SETTEXTVISIBLE(AA34, false);
			SETTEXTVISIBLE(AA41, false);
			SETTEXTVISIBLE(AA42, false);
			SETTEXTVISIBLE(AA43, false);
			SETTEXTVISIBLE(AA44, false);
			// Returns the channel and pivot lines, the six bands, and the three averages, with
			// DDPrev standing for the lagged DD1. It also returns the two DD fills and the twelve
			// recolouring series. The Fibonacci R and S lines, filters and scores go out only
			// through these series.
			return new FormulaPackage(new FormulaData[]{PH, PHL, PL, PLH, PC, PP, BP, TP, Rgn1, Rgn2, Rgn3, Rgn4, Rgn5, Rgn6, 
				DD, DDPrev, WD, MID, AA1, AA2, 
				AA21, AA22, AA23, AA24, AA31, AA32, AA33, AA34, AA41, AA42, AA43, AA44}
				,"");
		}
		/// <summary>
		/// Both name properties return empty text.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "";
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
