/*
 * Builds a chart overlay from bar prices: two sets of moving-average bands with standard-deviation
 * envelopes, Ichimoku lines and clouds, a short pivot band, and twenty-four bar-colouring series.
 * Run reads the eight parameter fields registered in the constructor and derives every FormulaData
 * series in one pass, each step using series built earlier. Twenty-two Butterworth-smoothed copies
 * of the open/close midpoint are split into ten groups, and each group's orderings are scored,
 * summed and reduced to 0/1 flags. The DALDARA field then picks which flag, or which price band,
 * decides the colour of each bar. The returned package holds the bands, fills and bar series, but
 * not the intermediate scores and flags.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class DALDARA_HK_4MA_Buttered_IC_DualBB_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length for the Tenkan line's highest-high and lowest-low midpoint.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Used in four places: the Kijun window, the forward shift of Chikou, the backward shift
		/// of both Senkou spans, and half of the SenkouB window. Changing it moves all of them
		/// together.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero hides the Chikou line by making every value NaN. Any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Window length for the slower band set (MID2, HL2, LL2, HL22, LL22).
		/// </summary>
		public double BBN2;
		/// <summary>
		/// Width multiplier used only for the inner slow envelope HL2/LL2.
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Width multiplier shared by the fast envelope HL1/LL1 and the outer slow envelope
		/// HL22/LL22, so the two fills compare bands of equal width.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Bar-colouring mode from 1 to 14. Any value outside 1 to 14 fails every AA condition, so
		/// no coloured bar is drawn at all.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Window length for the faster band set (MID1, HL1, LL1).
		/// </summary>
		public double BBN1;
		/// <summary>
		/// Registers the eight parameters, each with a default and a numeric range. Run reads the
		/// matching fields, so the names here and the fields above must stay paired.
		/// </summary>
		public DALDARA_HK_4MA_Buttered_IC_DualBB_PL_Dots()
		{
			// Defaults 9 and 26 (next line) give the usual Tenkan/Kijun pair; SenkouB then spans 2
			// × 26 = 52 bars.
			AddParam("TenkanPeriod", "9", "0", "100", "", default(FormulaParamType));
			AddParam("KijunPeriod", "26", "0", "200", "", default(FormulaParamType));
			// The range 0 to 1 makes this a switch; the default 0 leaves Chikou hidden.
			AddParam("Chikou_Plt", "0", "0", "1", "", default(FormulaParamType));
			AddParam("BBN2", "60", "20", "100", "", default(FormulaParamType));
			AddParam("Pz1", "1", ".8", "2", "", default(FormulaParamType));
			AddParam("Pz2", "2", "1.8", "3", "", default(FormulaParamType));
			// The range 1 to 14 covers exactly the modes handled by the AA series; the default 3
			// colours bars from the A1 flag.
			AddParam("DALDARA", "3", "1", "14", "", default(FormulaParamType));
			AddParam("BBN1", "20", "10", "100", "", default(FormulaParamType));
		}
		/// <summary>
		/// Computes every series for the current data and returns the ones to draw. Later steps
		/// depend on earlier ones, so the order of the statements below matters.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any price series is read, because H, L, C, OPEN, CLOSE and STOCK below
			// come from the provider.
			DataProvider = DP;

			// Midline of the fast bands: the BBN1-bar average of the typical price (H+L+C)/3,
			// taken from the previous bar. For example, if that average was 100 one bar ago, MID1
			// is 100 on this bar.
			FormulaData MID1 = FormulaBase.REF(FormulaBase.MA((H+L+C)/3.0,BBN1),1.0); MID1.Name="MID1"; MID1.SetAttrs("Width3,ColorBrown");
			// Upper fast band: MID1 plus PZ2 times the population standard deviation of CLOSE over
			// BBN1 bars. With MID1 = 100, deviation 2 and PZ2 = 2, HL1 = 104 and LL1 = 96.
			FormulaData HL1 = MID1+PZ2*FormulaBase.STDP(CLOSE,BBN1); HL1.Name="HL1"; HL1.SetAttrs("Width2,ColorDarkOrange");
			FormulaData LL1 = MID1-PZ2*FormulaBase.STDP(CLOSE,BBN1); LL1.Name="LL1"; LL1.SetAttrs("Width2,ColorDarkOrange");
			// Slow midline, built the same way as MID1 but over BBN2 bars (60 by default).
			FormulaData MID2 = FormulaBase.REF(FormulaBase.MA((H+L+C)/3.0,BBN2),1.0); MID2.Name="MID2"; MID2.SetAttrs("Width3,ColorBlue");
			// Inner slow envelope, scaled by PZ1 (default 1) instead of PZ2.
			FormulaData HL2 = MID2+PZ1*FormulaBase.STDP(CLOSE,BBN2); HL2.Name="HL2"; HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID2-PZ1*FormulaBase.STDP(CLOSE,BBN2); LL2.Name="LL2"; LL2.SetAttrs("Width2,ColorBlack");
			// Outer slow envelope uses PZ2, the same multiplier as the fast bands, so B_FILL and
			// S_FILL below compare like with like.
			FormulaData HL22 = MID2+PZ2*FormulaBase.STDP(CLOSE,BBN2); HL22.Name="HL22"; HL22.SetAttrs("Width2,ColorBlack");
			FormulaData LL22 = MID2-PZ2*FormulaBase.STDP(CLOSE,BBN2); LL22.Name="LL22"; LL22.SetAttrs("Width2,ColorBlack");
			// Band lines stay plotted but their names and values are not shown as text.
			SETTEXTVISIBLE(MID1,false);
			SETTEXTVISIBLE(HL1,false);
			SETTEXTVISIBLE(LL1,false);
			SETTEXTVISIBLE(MID2,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			SETTEXTVISIBLE(HL22,false);
			SETTEXTVISIBLE(LL22,false);
			// Shades between HL1 and HL22 only on bars where the fast upper band rises above the
			// slow outer one. S_FILL does the mirror case below the lower bands.
			FormulaData B_FILL = FILLRGN(HL1>HL22,HL1,HL22); B_FILL.SetAttrs("Brush#45A9A9A9");
			FormulaData S_FILL = FILLRGN(LL1<LL22,LL1,LL22); S_FILL.SetAttrs("Brush#45A9A9A9");

			// Tenkan is the midpoint of the TENKANPERIOD-bar highest high and lowest low. With a
			// 9-bar high of 110 and low of 100, Tenkan is 105. Kijun uses the same rule over
			// KIJUNPERIOD bars.
			FormulaData Tenkan=(FormulaBase.HHV(H,TENKANPERIOD)+FormulaBase.LLV(L,TENKANPERIOD))/2.0; Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun=(FormulaBase.HHV(H,KIJUNPERIOD)+FormulaBase.LLV(L,KIJUNPERIOD))/2.0; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			// A negative REF shift reads the close KIJUNPERIOD bars ahead, so Chikou shows each
			// close KIJUNPERIOD bars back. It has no value on the last KIJUNPERIOD bars. When
			// CHIKOU_PLT is 0 the whole line is NaN.
			FormulaData Chikou=FormulaBase.IF(CHIKOU_PLT==0,Double.NaN,FormulaBase.REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");

			// The lower and higher of Tenkan and Kijun on each bar. Mode 14 colours bars by where
			// the close sits in this band.
			FormulaData MnTK=FormulaBase.MIN(new FormulaData[]{Tenkan,Kijun}); MnTK.Name="MnTK";
			FormulaData MxTK=FormulaBase.MAX(new FormulaData[]{Tenkan,Kijun}); MxTK.Name="MxTK";
			(Tenkan>=Kijun).Name="BLTK"; (Tenkan<Kijun).Name="BRTK";

			// SenkouA averages Tenkan and Kijun, then shifts the result forward KIJUNPERIOD bars.
			// Each bar therefore shows the value computed KIJUNPERIOD bars earlier.
			FormulaData SenkouA=FormulaBase.REF(((Tenkan+Kijun)/2.0),KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the high/low midpoint over twice KIJUNPERIOD bars (52 by default) and
			// shifts it forward by the same KIJUNPERIOD bars as SenkouA.
			FormulaData SenkouB=FormulaBase.REF(((FormulaBase.HHV(H,2.0*KIJUNPERIOD)+FormulaBase.LLV(L,2.0*KIJUNPERIOD))/2.0),KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");

			FormulaBase.MIN(new FormulaData[]{SenkouA,SenkouB}).Name="MnSAB";
			FormulaBase.MAX(new FormulaData[]{SenkouA,SenkouB}).Name="MxSAB";
			(SenkouA>=SenkouB).Name="BLSAB";
			(SenkouA<SenkouB).Name="BRSAB";

			// Both cloud fills pass SenkouA and SenkouB in the same order. Only the condition
			// decides which brush applies, and bars where the spans are equal get neither fill.
			FormulaData Bullish_Cloud=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); Bullish_Cloud.SetAttrs("Brush#300000FF");
			FormulaData Bearish_Cloud=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); Bearish_Cloud.SetAttrs("Brush#30FF0000");
			// Tenkan/Kijun fills follow the same pattern. On bars where Tenkan equals Kijun
			// neither fill is drawn.
			FormulaData Bullish_IC=FILLRGN(Tenkan>Kijun,Tenkan,Kijun); Bullish_IC.SetAttrs("Brush#3500FFFF");
			FormulaData Bearish_IC=FILLRGN(Kijun>Tenkan,Tenkan,Kijun); Bearish_IC.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);

			// DD is the previous bar's 3-bar average of typical price, and DD1R is DD one bar
			// further back. Together they form a two-point pivot band.
			FormulaData DD=FormulaBase.REF(FormulaBase.MA((H+L+C)/3.0,3.0),1.0); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1R=FormulaBase.REF(DD,1.0); DD1R.Name="DD1R"; DD1R.SetAttrs("Width2,ColorDarkGreen");
			// WD is built like DD over 15 bars. It is plotted only and feeds no condition.
			FormulaData WD=FormulaBase.REF(FormulaBase.MA((H+L+C)/3.0,15.0),1.0); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the upper and lower edges of the DD/DD1R band that mode 13
			// compares the close against. For DD = 101 and DD1R = 99, PLmx = 101 and PLmn = 99.
			FormulaData PLmx=FormulaBase.MAX(new FormulaData[]{DD,DD1R}); PLmx.Name="PLmx";
			FormulaData PLmn=FormulaBase.MIN(new FormulaData[]{DD,DD1R}); PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1R,false);
			SETTEXTVISIBLE(WD,false);
			// UT fills where DD is rising from one bar to the next and DT where it is falling.
			// Bars with equal values get neither fill.
			FormulaData UT=FILLRGN(DD>DD1R,DD,DD1R); UT.SetAttrs("Brush#5000FF00");
			FormulaData DT=FILLRGN(DD<DD1R,DD,DD1R); DT.SetAttrs("Brush#80008000");

			// The two-pole Butterworth smoother is applied to the open/close midpoint at 22
			// periods, from 3 up to 250. Butt1 is the fastest and Butt22 the slowest; the groups
			// below pick from this list by index.
			FormulaData Butt1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,3.0); Butt1.Name="Butt1";
			FormulaData Butt2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,5.0); Butt2.Name="Butt2";
			FormulaData Butt3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,8.0); Butt3.Name="Butt3";
			FormulaData Butt4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,10.0); Butt4.Name="Butt4";
			FormulaData Butt5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,12.0); Butt5.Name="Butt5";
			FormulaData Butt6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,15.0); Butt6.Name="Butt6";
			FormulaData Butt7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,20.0); Butt7.Name="Butt7";
			FormulaData Butt8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,25.0); Butt8.Name="Butt8";
			FormulaData Butt9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,30.0); Butt9.Name="Butt9";
			FormulaData Butt10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,35.0); Butt10.Name="Butt10";
			FormulaData Butt11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,40.0); Butt11.Name="Butt11";
			FormulaData Butt12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,45.0); Butt12.Name="Butt12";
			FormulaData Butt13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,50.0); Butt13.Name="Butt13";
			FormulaData Butt14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,60.0); Butt14.Name="Butt14";
			FormulaData Butt15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,75.0); Butt15.Name="Butt15";
			FormulaData Butt16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,100.0); Butt16.Name="Butt16";
			FormulaData Butt17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,125.0); Butt17.Name="Butt17";
			FormulaData Butt18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,150.0); Butt18.Name="Butt18";
			FormulaData Butt19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,175.0); Butt19.Name="Butt19";
			FormulaData Butt20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,200.0); Butt20.Name="Butt20";
			FormulaData Butt21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,225.0); Butt21.Name="Butt21";
			FormulaData Butt22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2.0,250.0); Butt22.Name="Butt22";

			// Ten groups are formed: the unprefixed one, then B to J. Each has four short series
			// (…D1–D4) and four long series (…W1–W4), in order from faster to slower. This first
			// group reads periods 3, 5, 8, 10 and 15, 25, 40, 50.
			FormulaData D1=Butt1.Clone(); D1.Name="D1";
			FormulaData W1=Butt6.Clone(); W1.Name="W1";
			FormulaData D2=Butt2.Clone(); D2.Name="D2";
			FormulaData W2=Butt8.Clone(); W2.Name="W2";
			FormulaData D3=Butt3.Clone(); D3.Name="D3";
			FormulaData W3=Butt11.Clone(); W3.Name="W3";
			FormulaData D4=Butt4.Clone(); D4.Name="D4";
			FormulaData W4=Butt13.Clone(); W4.Name="W4";
			// Group B shifts one step along the list: short periods 5, 8, 10, 12 and long periods
			// 25, 40, 50, 60. Each later group shifts again in the same way.
			FormulaData BD1=Butt2.Clone(); BD1.Name="BD1";
			FormulaData BW1=Butt8.Clone(); BW1.Name="BW1";
			FormulaData BD2=Butt3.Clone(); BD2.Name="BD2";
			FormulaData BW2=Butt11.Clone(); BW2.Name="BW2";
			FormulaData BD3=Butt4.Clone(); BD3.Name="BD3";
			FormulaData BW3=Butt13.Clone(); BW3.Name="BW3";
			FormulaData BD4=Butt5.Clone(); BD4.Name="BD4";
			FormulaData BW4=Butt14.Clone(); BW4.Name="BW4";
			FormulaData CD1=Butt3.Clone(); CD1.Name="CD1";
			FormulaData CW1=Butt11.Clone(); CW1.Name="CW1";
			FormulaData CD2=Butt4.Clone(); CD2.Name="CD2";
			FormulaData CW2=Butt13.Clone(); CW2.Name="CW2";
			FormulaData CD3=Butt5.Clone(); CD3.Name="CD3";
			FormulaData CW3=Butt14.Clone(); CW3.Name="CW3";
			FormulaData CD4=Butt6.Clone(); CD4.Name="CD4";
			FormulaData CW4=Butt15.Clone(); CW4.Name="CW4";
			// Group D: short periods 10, 12, 15, 20; long periods 50, 60, 75, 100.
			FormulaData DD1=Butt4.Clone(); DD1.Name="DD1";
			FormulaData DW1=Butt13.Clone(); DW1.Name="DW1";
			FormulaData DD2=Butt5.Clone(); DD2.Name="DD2";
			FormulaData DW2=Butt14.Clone(); DW2.Name="DW2";
			FormulaData DD3=Butt6.Clone(); DD3.Name="DD3";
			FormulaData DW3=Butt15.Clone(); DW3.Name="DW3";
			FormulaData DD4=Butt7.Clone(); DD4.Name="DD4";
			FormulaData DW4=Butt16.Clone(); DW4.Name="DW4";
			FormulaData ED1=Butt5.Clone(); ED1.Name="ED1";
			FormulaData EW1=Butt14.Clone(); EW1.Name="EW1";
			FormulaData ED2=Butt6.Clone(); ED2.Name="ED2";
			FormulaData EW2=Butt15.Clone(); EW2.Name="EW2";
			FormulaData ED3=Butt7.Clone(); ED3.Name="ED3";
			FormulaData EW3=Butt16.Clone(); EW3.Name="EW3";
			FormulaData ED4=Butt8.Clone(); ED4.Name="ED4";
			FormulaData EW4=Butt17.Clone(); EW4.Name="EW4";
			// Group F: short periods 15, 20, 25, 30; long periods 75, 100, 125, 150.
			FormulaData FD1=Butt6.Clone(); FD1.Name="FD1";
			FormulaData FW1=Butt15.Clone(); FW1.Name="FW1";
			FormulaData FD2=Butt7.Clone(); FD2.Name="FD2";
			FormulaData FW2=Butt16.Clone(); FW2.Name="FW2";
			FormulaData FD3=Butt8.Clone(); FD3.Name="FD3";
			FormulaData FW3=Butt17.Clone(); FW3.Name="FW3";
			FormulaData FD4=Butt9.Clone(); FD4.Name="FD4";
			FormulaData FW4=Butt18.Clone(); FW4.Name="FW4";
			FormulaData GD1=Butt7.Clone(); GD1.Name="GD1";
			FormulaData GW1=Butt16.Clone(); GW1.Name="GW1";
			FormulaData GD2=Butt8.Clone(); GD2.Name="GD2";
			FormulaData GW2=Butt17.Clone(); GW2.Name="GW2";
			FormulaData GD3=Butt9.Clone(); GD3.Name="GD3";
			FormulaData GW3=Butt18.Clone(); GW3.Name="GW3";
			FormulaData GD4=Butt10.Clone(); GD4.Name="GD4";
			FormulaData GW4=Butt19.Clone(); GW4.Name="GW4";
			// Group H: short periods 25, 30, 35, 40; long periods 125, 150, 175, 200.
			FormulaData HD1=Butt8.Clone(); HD1.Name="HD1";
			FormulaData HW1=Butt17.Clone(); HW1.Name="HW1";
			FormulaData HD2=Butt9.Clone(); HD2.Name="HD2";
			FormulaData HW2=Butt18.Clone(); HW2.Name="HW2";
			FormulaData HD3=Butt10.Clone(); HD3.Name="HD3";
			FormulaData HW3=Butt19.Clone(); HW3.Name="HW3";
			FormulaData HD4=Butt11.Clone(); HD4.Name="HD4";
			FormulaData HW4=Butt20.Clone(); HW4.Name="HW4";
			FormulaData ID1=Butt9.Clone(); ID1.Name="ID1";
			FormulaData IW1=Butt18.Clone(); IW1.Name="IW1";
			FormulaData ID2=Butt10.Clone(); ID2.Name="ID2";
			FormulaData IW2=Butt19.Clone(); IW2.Name="IW2";
			FormulaData ID3=Butt11.Clone(); ID3.Name="ID3";
			FormulaData IW3=Butt20.Clone(); IW3.Name="IW3";
			FormulaData ID4=Butt12.Clone(); ID4.Name="ID4";
			FormulaData IW4=Butt21.Clone(); IW4.Name="IW4";
			// Group J, the slowest: short periods 35, 40, 45, 50; long periods 175, 200, 225, 250.
			FormulaData JD1=Butt10.Clone(); JD1.Name="JD1";
			FormulaData JW1=Butt19.Clone(); JW1.Name="JW1";
			FormulaData JD2=Butt11.Clone(); JD2.Name="JD2";
			FormulaData JW2=Butt20.Clone(); JW2.Name="JW2";
			FormulaData JD3=Butt12.Clone(); JD3.Name="JD3";
			FormulaData JW3=Butt21.Clone(); JW3.Name="JW3";
			FormulaData JD4=Butt13.Clone(); JD4.Name="JD4";
			FormulaData JW4=Butt22.Clone(); JW4.Name="JW4";

			// Scores how bullish the ordering of the four short series is, using strict
			// comparisons. Fully fanned D1>D2>D3>D4 scores 5; three near orders score 4;
			// D2>D1>D4>D3 scores 3; four orders score 2; two orders score 1. Every other case,
			// including any tie, scores 0. For example, D2>D1>D3>D4 matches the second branch and
			// gives 4.
			FormulaData DCondition1 = FormulaBase.IF(D1>D2 & D2>D3 & D3>D4,5,
				FormulaBase.IF(D1>D2 & D2>D4 & D4>D3 | D1>D3 & D3>D2 & D2>D4 | D2>D1 & D1>D3 & D3>D4,4,
				FormulaBase.IF(D2>D1 & D1>D4 & D4>D3,3,
				FormulaBase.IF(D1>D3 & D3>D4 & D4>D2 | D1>D4 & D4>D2 & D2>D3 | D2>D3 & D3>D1 & D1>D4 | D3>D1 & D1>D2 & D2>D4,2,
				FormulaBase.IF(D1>D4 & D4>D3 & D3>D2 | D3>D2 & D2>D1 & D1>D4,1,0))))); DCondition1.Name="DCondition1";
			// Mirror of DCondition1: reversing an ordering flips its sign, so D4>D3>D2>D1 gives -5
			// and D3>D4>D2>D1 gives -4. Of the 24 strict orderings, D2>D4>D1>D3 and D3>D1>D4>D2
			// match neither chain and score 0 in both. On any bar, at most one of the pair is
			// nonzero.
			FormulaData DCondition2 = FormulaBase.IF(D4>D3 & D3>D2 & D2>D1,-5,
				FormulaBase.IF(D3>D4 & D4>D2 & D2>D1 | D4>D2 & D2>D3 & D3>D1 | D4>D3 & D3>D1 & D1>D2,-4,
				FormulaBase.IF(D3>D4 & D4>D1 & D1>D2,-3,
				FormulaBase.IF(D2>D4 & D4>D3 & D3>D1 | D3>D2 & D2>D4 & D4>D1 | D4>D1 & D1>D3 & D3>D2 | D4>D2 & D2>D1 & D1>D3,-2,
				FormulaBase.IF(D2>D3 & D3>D4 & D4>D1 | D4>D1 & D1>D2 & D2>D3,-1,0))))); DCondition2.Name="DCondition2";
			// Same ordering table for the long series, scaled by ten (50 down to 10). Any nonzero
			// long score is at least 10 in size and so outweighs the largest short score of 5 in
			// the totals.
			FormulaData WCondition1 = FormulaBase.IF(W1>W2 & W2>W3 & W3>W4,50,
				FormulaBase.IF(W1>W2 & W2>W4 & W4>W3 | W1>W3 & W3>W2 & W2>W4 | W2>W1 & W1>W3 & W3>W4,40,
				FormulaBase.IF(W2>W1 & W1>W4 & W4>W3,30,
				FormulaBase.IF(W1>W3 & W3>W4 & W4>W2 | W1>W4 & W4>W2 & W2>W3 | W2>W3 & W3>W1 & W1>W4 | W3>W1 & W1>W2 & W2>W4,20,
				FormulaBase.IF(W1>W4 & W4>W3 & W3>W2 | W3>W2 & W2>W1 & W1>W4,10,0))))); WCondition1.Name="WCondition1";
			// Bearish mirror for the long series, from -50 to -10, with the same two unmatched
			// orderings scoring 0.
			FormulaData WCondition2 = FormulaBase.IF(W4>W3 & W3>W2 & W2>W1,-50,
				FormulaBase.IF(W3>W4 & W4>W2 & W2>W1 | W4>W2 & W2>W3 & W3>W1 | W4>W3 & W3>W1 & W1>W2,-40,
				FormulaBase.IF(W3>W4 & W4>W1 & W1>W2,-30,
				FormulaBase.IF(W2>W4 & W4>W3 & W3>W1 | W3>W2 & W2>W4 & W4>W1 | W4>W1 & W1>W3 & W3>W2 | W4>W2 & W2>W1 & W1>W3,-20,
				FormulaBase.IF(W2>W3 & W3>W4 & W4>W1 | W4>W1 & W1>W2 & W2>W3,-10,0))))); WCondition2.Name="WCondition2";
			// Group B repeats the short/long scoring exactly, only on its own filter copies. The
			// same holds for groups C to J below, so any change to the table must be made in all
			// twenty chains.
			FormulaData BDCondition1 = FormulaBase.IF(BD1>BD2 & BD2>BD3 & BD3>BD4,5,
				FormulaBase.IF(BD1>BD2 & BD2>BD4 & BD4>BD3 | BD1>BD3 & BD3>BD2 & BD2>BD4 | BD2>BD1 & BD1>BD3 & BD3>BD4,4,
				FormulaBase.IF(BD2>BD1 & BD1>BD4 & BD4>BD3,3,
				FormulaBase.IF(BD1>BD3 & BD3>BD4 & BD4>BD2 | BD1>BD4 & BD4>BD2 & BD2>BD3 | BD2>BD3 & BD3>BD1 & BD1>BD4 | BD3>BD1 & BD1>BD2 & BD2>BD4,2,
				FormulaBase.IF(BD1>BD4 & BD4>BD3 & BD3>BD2 | BD3>BD2 & BD2>BD1 & BD1>BD4,1,0))))); BDCondition1.Name="BDCondition1";
			FormulaData BDCondition2 = FormulaBase.IF(BD4>BD3 & BD3>BD2 & BD2>BD1,-5,
				FormulaBase.IF(BD3>BD4 & BD4>BD2 & BD2>BD1 | BD4>BD2 & BD2>BD3 & BD3>BD1 | BD4>BD3 & BD3>BD1 & BD1>BD2,-4,
				FormulaBase.IF(BD3>BD4 & BD4>BD1 & BD1>BD2,-3,
				FormulaBase.IF(BD2>BD4 & BD4>BD3 & BD3>BD1 | BD3>BD2 & BD2>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD3 & BD3>BD2 | BD4>BD2 & BD2>BD1 & BD1>BD3,-2,
				FormulaBase.IF(BD2>BD3 & BD3>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD2 & BD2>BD3,-1,0))))); BDCondition2.Name="BDCondition2";
			FormulaData BWCondition1 = FormulaBase.IF(BW1>BW2 & BW2>BW3 & BW3>BW4,50,
				FormulaBase.IF(BW1>BW2 & BW2>BW4 & BW4>BW3 | BW1>BW3 & BW3>BW2 & BW2>BW4 | BW2>BW1 & BW1>BW3 & BW3>BW4,40,
				FormulaBase.IF(BW2>BW1 & BW1>BW4 & BW4>BW3,30,
				FormulaBase.IF(BW1>BW3 & BW3>BW4 & BW4>BW2 | BW1>BW4 & BW4>BW2 & BW2>BW3 | BW2>BW3 & BW3>BW1 & BW1>BW4 | BW3>BW1 & BW1>BW2 & BW2>BW4,20,
				FormulaBase.IF(BW1>BW4 & BW4>BW3 & BW3>BW2 | BW3>BW2 & BW2>BW1 & BW1>BW4,10,0))))); BWCondition1.Name="BWCondition1";
			FormulaData BWCondition2 = FormulaBase.IF(BW4>BW3 & BW3>BW2 & BW2>BW1,-50,
				FormulaBase.IF(BW3>BW4 & BW4>BW2 & BW2>BW1 | BW4>BW2 & BW2>BW3 & BW3>BW1 | BW4>BW3 & BW3>BW1 & BW1>BW2,-40,
				FormulaBase.IF(BW3>BW4 & BW4>BW1 & BW1>BW2,-30,
				FormulaBase.IF(BW2>BW4 & BW4>BW3 & BW3>BW1 | BW3>BW2 & BW2>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW3 & BW3>BW2 | BW4>BW2 & BW2>BW1 & BW1>BW3,-20,
				FormulaBase.IF(BW2>BW3 & BW3>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW2 & BW2>BW3,-10,0))))); BWCondition2.Name="BWCondition2";
			FormulaData CDCondition1 = FormulaBase.IF(CD1>CD2 & CD2>CD3 & CD3>CD4,5,
				FormulaBase.IF(CD1>CD2 & CD2>CD4 & CD4>CD3 | CD1>CD3 & CD3>CD2 & CD2>CD4 | CD2>CD1 & CD1>CD3 & CD3>CD4,4,
				FormulaBase.IF(CD2>CD1 & CD1>CD4 & CD4>CD3,3,
				FormulaBase.IF(CD1>CD3 & CD3>CD4 & CD4>CD2 | CD1>CD4 & CD4>CD2 & CD2>CD3 | CD2>CD3 & CD3>CD1 & CD1>CD4 | CD3>CD1 & CD1>CD2 & CD2>CD4,2,
				FormulaBase.IF(CD1>CD4 & CD4>CD3 & CD3>CD2 | CD3>CD2 & CD2>CD1 & CD1>CD4,1,0))))); CDCondition1.Name="CDCondition1";
			FormulaData CDCondition2 = FormulaBase.IF(CD4>CD3 & CD3>CD2 & CD2>CD1,-5,
				FormulaBase.IF(CD3>CD4 & CD4>CD2 & CD2>CD1 | CD4>CD2 & CD2>CD3 & CD3>CD1 | CD4>CD3 & CD3>CD1 & CD1>CD2,-4,
				FormulaBase.IF(CD3>CD4 & CD4>CD1 & CD1>CD2,-3,
				FormulaBase.IF(CD2>CD4 & CD4>CD3 & CD3>CD1 | CD3>CD2 & CD2>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD3 & CD3>CD2 | CD4>CD2 & CD2>CD1 & CD1>CD3,-2,
				FormulaBase.IF(CD2>CD3 & CD3>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD2 & CD2>CD3,-1,0))))); CDCondition2.Name="CDCondition2";
			FormulaData CWCondition1 = FormulaBase.IF(CW1>CW2 & CW2>CW3 & CW3>CW4,50,
				FormulaBase.IF(CW1>CW2 & CW2>CW4 & CW4>CW3 | CW1>CW3 & CW3>CW2 & CW2>CW4 | CW2>CW1 & CW1>CW3 & CW3>CW4,40,
				FormulaBase.IF(CW2>CW1 & CW1>CW4 & CW4>CW3,30,
				FormulaBase.IF(CW1>CW3 & CW3>CW4 & CW4>CW2 | CW1>CW4 & CW4>CW2 & CW2>CW3 | CW2>CW3 & CW3>CW1 & CW1>CW4 | CW3>CW1 & CW1>CW2 & CW2>CW4,20,
				FormulaBase.IF(CW1>CW4 & CW4>CW3 & CW3>CW2 | CW3>CW2 & CW2>CW1 & CW1>CW4,10,0))))); CWCondition1.Name="CWCondition1";
			FormulaData CWCondition2 = FormulaBase.IF(CW4>CW3 & CW3>CW2 & CW2>CW1,-50,
				FormulaBase.IF(CW3>CW4 & CW4>CW2 & CW2>CW1 | CW4>CW2 & CW2>CW3 & CW3>CW1 | CW4>CW3 & CW3>CW1 & CW1>CW2,-40,
				FormulaBase.IF(CW3>CW4 & CW4>CW1 & CW1>CW2,-30,
				FormulaBase.IF(CW2>CW4 & CW4>CW3 & CW3>CW1 | CW3>CW2 & CW2>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW3 & CW3>CW2 | CW4>CW2 & CW2>CW1 & CW1>CW3,-20,
				FormulaBase.IF(CW2>CW3 & CW3>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW2 & CW2>CW3,-10,0))))); CWCondition2.Name="CWCondition2";
			// Group D scoring; DD1–DD4 here are filter copies, not the pivot series DD and DD1R
			// used for mode 13.
			FormulaData DDCondition1 = FormulaBase.IF(DD1>DD2 & DD2>DD3 & DD3>DD4,5,
				FormulaBase.IF(DD1>DD2 & DD2>DD4 & DD4>DD3 | DD1>DD3 & DD3>DD2 & DD2>DD4 | DD2>DD1 & DD1>DD3 & DD3>DD4,4,
				FormulaBase.IF(DD2>DD1 & DD1>DD4 & DD4>DD3,3,
				FormulaBase.IF(DD1>DD3 & DD3>DD4 & DD4>DD2 | DD1>DD4 & DD4>DD2 & DD2>DD3 | DD2>DD3 & DD3>DD1 & DD1>DD4 | DD3>DD1 & DD1>DD2 & DD2>DD4,2,
				FormulaBase.IF(DD1>DD4 & DD4>DD3 & DD3>DD2 | DD3>DD2 & DD2>DD1 & DD1>DD4,1,0))))); DDCondition1.Name="DDCondition1";
			FormulaData DDCondition2 = FormulaBase.IF(DD4>DD3 & DD3>DD2 & DD2>DD1,-5,
				FormulaBase.IF(DD3>DD4 & DD4>DD2 & DD2>DD1 | DD4>DD2 & DD2>DD3 & DD3>DD1 | DD4>DD3 & DD3>DD1 & DD1>DD2,-4,
				FormulaBase.IF(DD3>DD4 & DD4>DD1 & DD1>DD2,-3,
				FormulaBase.IF(DD2>DD4 & DD4>DD3 & DD3>DD1 | DD3>DD2 & DD2>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD3 & DD3>DD2 | DD4>DD2 & DD2>DD1 & DD1>DD3,-2,
				FormulaBase.IF(DD2>DD3 & DD3>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD2 & DD2>DD3,-1,0))))); DDCondition2.Name="DDCondition2";
			FormulaData DWCondition1 = FormulaBase.IF(DW1>DW2 & DW2>DW3 & DW3>DW4,50,
				FormulaBase.IF(DW1>DW2 & DW2>DW4 & DW4>DW3 | DW1>DW3 & DW3>DW2 & DW2>DW4 | DW2>DW1 & DW1>DW3 & DW3>DW4,40,
				FormulaBase.IF(DW2>DW1 & DW1>DW4 & DW4>DW3,30,
				FormulaBase.IF(DW1>DW3 & DW3>DW4 & DW4>DW2 | DW1>DW4 & DW4>DW2 & DW2>DW3 | DW2>DW3 & DW3>DW1 & DW1>DW4 | DW3>DW1 & DW1>DW2 & DW2>DW4,20,
				FormulaBase.IF(DW1>DW4 & DW4>DW3 & DW3>DW2 | DW3>DW2 & DW2>DW1 & DW1>DW4,10,0))))); DWCondition1.Name="DWCondition1";
			FormulaData DWCondition2 = FormulaBase.IF(DW4>DW3 & DW3>DW2 & DW2>DW1,-50,
				FormulaBase.IF(DW3>DW4 & DW4>DW2 & DW2>DW1 | DW4>DW2 & DW2>DW3 & DW3>DW1 | DW4>DW3 & DW3>DW1 & DW1>DW2,-40,
				FormulaBase.IF(DW3>DW4 & DW4>DW1 & DW1>DW2,-30,
				FormulaBase.IF(DW2>DW4 & DW4>DW3 & DW3>DW1 | DW3>DW2 & DW2>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW3 & DW3>DW2 | DW4>DW2 & DW2>DW1 & DW1>DW3,-20,
				FormulaBase.IF(DW2>DW3 & DW3>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW2 & DW2>DW3,-10,0))))); DWCondition2.Name="DWCondition2";
			FormulaData EDCondition1 = FormulaBase.IF(ED1>ED2 & ED2>ED3 & ED3>ED4,5,
				FormulaBase.IF(ED1>ED2 & ED2>ED4 & ED4>ED3 | ED1>ED3 & ED3>ED2 & ED2>ED4 | ED2>ED1 & ED1>ED3 & ED3>ED4,4,
				FormulaBase.IF(ED2>ED1 & ED1>ED4 & ED4>ED3,3,
				FormulaBase.IF(ED1>ED3 & ED3>ED4 & ED4>ED2 | ED1>ED4 & ED4>ED2 & ED2>ED3 | ED2>ED3 & ED3>ED1 & ED1>ED4 | ED3>ED1 & ED1>ED2 & ED2>ED4,2,
				FormulaBase.IF(ED1>ED4 & ED4>ED3 & ED3>ED2 | ED3>ED2 & ED2>ED1 & ED1>ED4,1,0))))); EDCondition1.Name="EDCondition1";
			FormulaData EDCondition2 = FormulaBase.IF(ED4>ED3 & ED3>ED2 & ED2>ED1,-5,
				FormulaBase.IF(ED3>ED4 & ED4>ED2 & ED2>ED1 | ED4>ED2 & ED2>ED3 & ED3>ED1 | ED4>ED3 & ED3>ED1 & ED1>ED2,-4,
				FormulaBase.IF(ED3>ED4 & ED4>ED1 & ED1>ED2,-3,
				FormulaBase.IF(ED2>ED4 & ED4>ED3 & ED3>ED1 | ED3>ED2 & ED2>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED3 & ED3>ED2 | ED4>ED2 & ED2>ED1 & ED1>ED3,-2,
				FormulaBase.IF(ED2>ED3 & ED3>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED2 & ED2>ED3,-1,0))))); EDCondition2.Name="EDCondition2";
			FormulaData EWCondition1 = FormulaBase.IF(EW1>EW2 & EW2>EW3 & EW3>EW4,50,
				FormulaBase.IF(EW1>EW2 & EW2>EW4 & EW4>EW3 | EW1>EW3 & EW3>EW2 & EW2>EW4 | EW2>EW1 & EW1>EW3 & EW3>EW4,40,
				FormulaBase.IF(EW2>EW1 & EW1>EW4 & EW4>EW3,30,
				FormulaBase.IF(EW1>EW3 & EW3>EW4 & EW4>EW2 | EW1>EW4 & EW4>EW2 & EW2>EW3 | EW2>EW3 & EW3>EW1 & EW1>EW4 | EW3>EW1 & EW1>EW2 & EW2>EW4,20,
				FormulaBase.IF(EW1>EW4 & EW4>EW3 & EW3>EW2 | EW3>EW2 & EW2>EW1 & EW1>EW4,10,0))))); EWCondition1.Name="EWCondition1";
			FormulaData EWCondition2 = FormulaBase.IF(EW4>EW3 & EW3>EW2 & EW2>EW1,-50,
				FormulaBase.IF(EW3>EW4 & EW4>EW2 & EW2>EW1 | EW4>EW2 & EW2>EW3 & EW3>EW1 | EW4>EW3 & EW3>EW1 & EW1>EW2,-40,
				FormulaBase.IF(EW3>EW4 & EW4>EW1 & EW1>EW2,-30,
				FormulaBase.IF(EW2>EW4 & EW4>EW3 & EW3>EW1 | EW3>EW2 & EW2>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW3 & EW3>EW2 | EW4>EW2 & EW2>EW1 & EW1>EW3,-20,
				FormulaBase.IF(EW2>EW3 & EW3>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW2 & EW2>EW3,-10,0))))); EWCondition2.Name="EWCondition2";
			FormulaData FDCondition1 = FormulaBase.IF(FD1>FD2 & FD2>FD3 & FD3>FD4,5,
				FormulaBase.IF(FD1>FD2 & FD2>FD4 & FD4>FD3 | FD1>FD3 & FD3>FD2 & FD2>FD4 | FD2>FD1 & FD1>FD3 & FD3>FD4,4,
				FormulaBase.IF(FD2>FD1 & FD1>FD4 & FD4>FD3,3,
				FormulaBase.IF(FD1>FD3 & FD3>FD4 & FD4>FD2 | FD1>FD4 & FD4>FD2 & FD2>FD3 | FD2>FD3 & FD3>FD1 & FD1>FD4 | FD3>FD1 & FD1>FD2 & FD2>FD4,2,
				FormulaBase.IF(FD1>FD4 & FD4>FD3 & FD3>FD2 | FD3>FD2 & FD2>FD1 & FD1>FD4,1,0))))); FDCondition1.Name="FDCondition1";
			// Any edit to one bearish chain has to match its bullish partner above, or the mirror
			// rule between the pair breaks.
			FormulaData FDCondition2 = FormulaBase.IF(FD4>FD3 & FD3>FD2 & FD2>FD1,-5,
				FormulaBase.IF(FD3>FD4 & FD4>FD2 & FD2>FD1 | FD4>FD2 & FD2>FD3 & FD3>FD1 | FD4>FD3 & FD3>FD1 & FD1>FD2,-4,
				FormulaBase.IF(FD3>FD4 & FD4>FD1 & FD1>FD2,-3,
				FormulaBase.IF(FD2>FD4 & FD4>FD3 & FD3>FD1 | FD3>FD2 & FD2>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD3 & FD3>FD2 | FD4>FD2 & FD2>FD1 & FD1>FD3,-2,
				FormulaBase.IF(FD2>FD3 & FD3>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD2 & FD2>FD3,-1,0))))); FDCondition2.Name="FDCondition2";
			FormulaData FWCondition1 = FormulaBase.IF(FW1>FW2 & FW2>FW3 & FW3>FW4,50,
				FormulaBase.IF(FW1>FW2 & FW2>FW4 & FW4>FW3 | FW1>FW3 & FW3>FW2 & FW2>FW4 | FW2>FW1 & FW1>FW3 & FW3>FW4,40,
				FormulaBase.IF(FW2>FW1 & FW1>FW4 & FW4>FW3,30,
				FormulaBase.IF(FW1>FW3 & FW3>FW4 & FW4>FW2 | FW1>FW4 & FW4>FW2 & FW2>FW3 | FW2>FW3 & FW3>FW1 & FW1>FW4 | FW3>FW1 & FW1>FW2 & FW2>FW4,20,
				FormulaBase.IF(FW1>FW4 & FW4>FW3 & FW3>FW2 | FW3>FW2 & FW2>FW1 & FW1>FW4,10,0))))); FWCondition1.Name="FWCondition1";
			FormulaData FWCondition2 = FormulaBase.IF(FW4>FW3 & FW3>FW2 & FW2>FW1,-50,
				FormulaBase.IF(FW3>FW4 & FW4>FW2 & FW2>FW1 | FW4>FW2 & FW2>FW3 & FW3>FW1 | FW4>FW3 & FW3>FW1 & FW1>FW2,-40,
				FormulaBase.IF(FW3>FW4 & FW4>FW1 & FW1>FW2,-30,
				FormulaBase.IF(FW2>FW4 & FW4>FW3 & FW3>FW1 | FW3>FW2 & FW2>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW3 & FW3>FW2 | FW4>FW2 & FW2>FW1 & FW1>FW3,-20,
				FormulaBase.IF(FW2>FW3 & FW3>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW2 & FW2>FW3,-10,0))))); FWCondition2.Name="FWCondition2";
			FormulaData GDCondition1 = FormulaBase.IF(GD1>GD2 & GD2>GD3 & GD3>GD4,5,
				FormulaBase.IF(GD1>GD2 & GD2>GD4 & GD4>GD3 | GD1>GD3 & GD3>GD2 & GD2>GD4 | GD2>GD1 & GD1>GD3 & GD3>GD4,4,
				FormulaBase.IF(GD2>GD1 & GD1>GD4 & GD4>GD3,3,
				FormulaBase.IF(GD1>GD3 & GD3>GD4 & GD4>GD2 | GD1>GD4 & GD4>GD2 & GD2>GD3 | GD2>GD3 & GD3>GD1 & GD1>GD4 | GD3>GD1 & GD1>GD2 & GD2>GD4,2,
				FormulaBase.IF(GD1>GD4 & GD4>GD3 & GD3>GD2 | GD3>GD2 & GD2>GD1 & GD1>GD4,1,0))))); GDCondition1.Name="GDCondition1";
			FormulaData GDCondition2 = FormulaBase.IF(GD4>GD3 & GD3>GD2 & GD2>GD1,-5,
				FormulaBase.IF(GD3>GD4 & GD4>GD2 & GD2>GD1 | GD4>GD2 & GD2>GD3 & GD3>GD1 | GD4>GD3 & GD3>GD1 & GD1>GD2,-4,
				FormulaBase.IF(GD3>GD4 & GD4>GD1 & GD1>GD2,-3,
				FormulaBase.IF(GD2>GD4 & GD4>GD3 & GD3>GD1 | GD3>GD2 & GD2>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD3 & GD3>GD2 | GD4>GD2 & GD2>GD1 & GD1>GD3,-2,
				FormulaBase.IF(GD2>GD3 & GD3>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD2 & GD2>GD3,-1,0))))); GDCondition2.Name="GDCondition2";
			FormulaData GWCondition1 = FormulaBase.IF(GW1>GW2 & GW2>GW3 & GW3>GW4,50,
				FormulaBase.IF(GW1>GW2 & GW2>GW4 & GW4>GW3 | GW1>GW3 & GW3>GW2 & GW2>GW4 | GW2>GW1 & GW1>GW3 & GW3>GW4,40,
				FormulaBase.IF(GW2>GW1 & GW1>GW4 & GW4>GW3,30,
				FormulaBase.IF(GW1>GW3 & GW3>GW4 & GW4>GW2 | GW1>GW4 & GW4>GW2 & GW2>GW3 | GW2>GW3 & GW3>GW1 & GW1>GW4 | GW3>GW1 & GW1>GW2 & GW2>GW4,20,
				FormulaBase.IF(GW1>GW4 & GW4>GW3 & GW3>GW2 | GW3>GW2 & GW2>GW1 & GW1>GW4,10,0))))); GWCondition1.Name="GWCondition1";
			FormulaData GWCondition2 = FormulaBase.IF(GW4>GW3 & GW3>GW2 & GW2>GW1,-50,
				FormulaBase.IF(GW3>GW4 & GW4>GW2 & GW2>GW1 | GW4>GW2 & GW2>GW3 & GW3>GW1 | GW4>GW3 & GW3>GW1 & GW1>GW2,-40,
				FormulaBase.IF(GW3>GW4 & GW4>GW1 & GW1>GW2,-30,
				FormulaBase.IF(GW2>GW4 & GW4>GW3 & GW3>GW1 | GW3>GW2 & GW2>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW3 & GW3>GW2 | GW4>GW2 & GW2>GW1 & GW1>GW3,-20,
				FormulaBase.IF(GW2>GW3 & GW3>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW2 & GW2>GW3,-10,0))))); GWCondition2.Name="GWCondition2";
			FormulaData HDCondition1 = FormulaBase.IF(HD1>HD2 & HD2>HD3 & HD3>HD4,5,
				FormulaBase.IF(HD1>HD2 & HD2>HD4 & HD4>HD3 | HD1>HD3 & HD3>HD2 & HD2>HD4 | HD2>HD1 & HD1>HD3 & HD3>HD4,4,
				FormulaBase.IF(HD2>HD1 & HD1>HD4 & HD4>HD3,3,
				FormulaBase.IF(HD1>HD3 & HD3>HD4 & HD4>HD2 | HD1>HD4 & HD4>HD2 & HD2>HD3 | HD2>HD3 & HD3>HD1 & HD1>HD4 | HD3>HD1 & HD1>HD2 & HD2>HD4,2,
				FormulaBase.IF(HD1>HD4 & HD4>HD3 & HD3>HD2 | HD3>HD2 & HD2>HD1 & HD1>HD4,1,0))))); HDCondition1.Name="HDCondition1";
			FormulaData HDCondition2 = FormulaBase.IF(HD4>HD3 & HD3>HD2 & HD2>HD1,-5,
				FormulaBase.IF(HD3>HD4 & HD4>HD2 & HD2>HD1 | HD4>HD2 & HD2>HD3 & HD3>HD1 | HD4>HD3 & HD3>HD1 & HD1>HD2,-4,
				FormulaBase.IF(HD3>HD4 & HD4>HD1 & HD1>HD2,-3,
				FormulaBase.IF(HD2>HD4 & HD4>HD3 & HD3>HD1 | HD3>HD2 & HD2>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD3 & HD3>HD2 | HD4>HD2 & HD2>HD1 & HD1>HD3,-2,
				FormulaBase.IF(HD2>HD3 & HD3>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD2 & HD2>HD3,-1,0))))); HDCondition2.Name="HDCondition2";
			FormulaData HWCondition1 = FormulaBase.IF(HW1>HW2 & HW2>HW3 & HW3>HW4,50,
				FormulaBase.IF(HW1>HW2 & HW2>HW4 & HW4>HW3 | HW1>HW3 & HW3>HW2 & HW2>HW4 | HW2>HW1 & HW1>HW3 & HW3>HW4,40,
				FormulaBase.IF(HW2>HW1 & HW1>HW4 & HW4>HW3,30,
				FormulaBase.IF(HW1>HW3 & HW3>HW4 & HW4>HW2 | HW1>HW4 & HW4>HW2 & HW2>HW3 | HW2>HW3 & HW3>HW1 & HW1>HW4 | HW3>HW1 & HW1>HW2 & HW2>HW4,20,
				FormulaBase.IF(HW1>HW4 & HW4>HW3 & HW3>HW2 | HW3>HW2 & HW2>HW1 & HW1>HW4,10,0))))); HWCondition1.Name="HWCondition1";
			FormulaData HWCondition2 = FormulaBase.IF(HW4>HW3 & HW3>HW2 & HW2>HW1,-50,
				FormulaBase.IF(HW3>HW4 & HW4>HW2 & HW2>HW1 | HW4>HW2 & HW2>HW3 & HW3>HW1 | HW4>HW3 & HW3>HW1 & HW1>HW2,-40,
				FormulaBase.IF(HW3>HW4 & HW4>HW1 & HW1>HW2,-30,
				FormulaBase.IF(HW2>HW4 & HW4>HW3 & HW3>HW1 | HW3>HW2 & HW2>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW3 & HW3>HW2 | HW4>HW2 & HW2>HW1 & HW1>HW3,-20,
				FormulaBase.IF(HW2>HW3 & HW3>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW2 & HW2>HW3,-10,0))))); HWCondition2.Name="HWCondition2";
			FormulaData IDCondition1 = FormulaBase.IF(ID1>ID2 & ID2>ID3 & ID3>ID4,5,
				FormulaBase.IF(ID1>ID2 & ID2>ID4 & ID4>ID3 | ID1>ID3 & ID3>ID2 & ID2>ID4 | ID2>ID1 & ID1>ID3 & ID3>ID4,4,
				FormulaBase.IF(ID2>ID1 & ID1>ID4 & ID4>ID3,3,
				FormulaBase.IF(ID1>ID3 & ID3>ID4 & ID4>ID2 | ID1>ID4 & ID4>ID2 & ID2>ID3 | ID2>ID3 & ID3>ID1 & ID1>ID4 | ID3>ID1 & ID1>ID2 & ID2>ID4,2,
				FormulaBase.IF(ID1>ID4 & ID4>ID3 & ID3>ID2 | ID3>ID2 & ID2>ID1 & ID1>ID4,1,0))))); IDCondition1.Name="IDCondition1";
			FormulaData IDCondition2 = FormulaBase.IF(ID4>ID3 & ID3>ID2 & ID2>ID1,-5,
				FormulaBase.IF(ID3>ID4 & ID4>ID2 & ID2>ID1 | ID4>ID2 & ID2>ID3 & ID3>ID1 | ID4>ID3 & ID3>ID1 & ID1>ID2,-4,
				FormulaBase.IF(ID3>ID4 & ID4>ID1 & ID1>ID2,-3,
				FormulaBase.IF(ID2>ID4 & ID4>ID3 & ID3>ID1 | ID3>ID2 & ID2>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID3 & ID3>ID2 | ID4>ID2 & ID2>ID1 & ID1>ID3,-2,
				FormulaBase.IF(ID2>ID3 & ID3>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID2 & ID2>ID3,-1,0))))); IDCondition2.Name="IDCondition2";
			FormulaData IWCondition1 = FormulaBase.IF(IW1>IW2 & IW2>IW3 & IW3>IW4,50,
				FormulaBase.IF(IW1>IW2 & IW2>IW4 & IW4>IW3 | IW1>IW3 & IW3>IW2 & IW2>IW4 | IW2>IW1 & IW1>IW3 & IW3>IW4,40,
				FormulaBase.IF(IW2>IW1 & IW1>IW4 & IW4>IW3,30,
				FormulaBase.IF(IW1>IW3 & IW3>IW4 & IW4>IW2 | IW1>IW4 & IW4>IW2 & IW2>IW3 | IW2>IW3 & IW3>IW1 & IW1>IW4 | IW3>IW1 & IW1>IW2 & IW2>IW4,20,
				FormulaBase.IF(IW1>IW4 & IW4>IW3 & IW3>IW2 | IW3>IW2 & IW2>IW1 & IW1>IW4,10,0))))); IWCondition1.Name="IWCondition1";
			FormulaData IWCondition2 = FormulaBase.IF(IW4>IW3 & IW3>IW2 & IW2>IW1,-50,
				FormulaBase.IF(IW3>IW4 & IW4>IW2 & IW2>IW1 | IW4>IW2 & IW2>IW3 & IW3>IW1 | IW4>IW3 & IW3>IW1 & IW1>IW2,-40,
				FormulaBase.IF(IW3>IW4 & IW4>IW1 & IW1>IW2,-30,
				FormulaBase.IF(IW2>IW4 & IW4>IW3 & IW3>IW1 | IW3>IW2 & IW2>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW3 & IW3>IW2 | IW4>IW2 & IW2>IW1 & IW1>IW3,-20,
				FormulaBase.IF(IW2>IW3 & IW3>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW2 & IW2>IW3,-10,0))))); IWCondition2.Name="IWCondition2";
			FormulaData JDCondition1 = FormulaBase.IF(JD1>JD2 & JD2>JD3 & JD3>JD4,5,
				FormulaBase.IF(JD1>JD2 & JD2>JD4 & JD4>JD3 | JD1>JD3 & JD3>JD2 & JD2>JD4 | JD2>JD1 & JD1>JD3 & JD3>JD4,4,
				FormulaBase.IF(JD2>JD1 & JD1>JD4 & JD4>JD3,3,
				FormulaBase.IF(JD1>JD3 & JD3>JD4 & JD4>JD2 | JD1>JD4 & JD4>JD2 & JD2>JD3 | JD2>JD3 & JD3>JD1 & JD1>JD4 | JD3>JD1 & JD1>JD2 & JD2>JD4,2,
				FormulaBase.IF(JD1>JD4 & JD4>JD3 & JD3>JD2 | JD3>JD2 & JD2>JD1 & JD1>JD4,1,0))))); JDCondition1.Name="JDCondition1";
			FormulaData JDCondition2 = FormulaBase.IF(JD4>JD3 & JD3>JD2 & JD2>JD1,-5,
				FormulaBase.IF(JD3>JD4 & JD4>JD2 & JD2>JD1 | JD4>JD2 & JD2>JD3 & JD3>JD1 | JD4>JD3 & JD3>JD1 & JD1>JD2,-4,
				FormulaBase.IF(JD3>JD4 & JD4>JD1 & JD1>JD2,-3,
				FormulaBase.IF(JD2>JD4 & JD4>JD3 & JD3>JD1 | JD3>JD2 & JD2>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD3 & JD3>JD2 | JD4>JD2 & JD2>JD1 & JD1>JD3,-2,
				FormulaBase.IF(JD2>JD3 & JD3>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD2 & JD2>JD3,-1,0))))); JDCondition2.Name="JDCondition2";
			FormulaData JWCondition1 = FormulaBase.IF(JW1>JW2 & JW2>JW3 & JW3>JW4,50,
				FormulaBase.IF(JW1>JW2 & JW2>JW4 & JW4>JW3 | JW1>JW3 & JW3>JW2 & JW2>JW4 | JW2>JW1 & JW1>JW3 & JW3>JW4,40,
				FormulaBase.IF(JW2>JW1 & JW1>JW4 & JW4>JW3,30,
				FormulaBase.IF(JW1>JW3 & JW3>JW4 & JW4>JW2 | JW1>JW4 & JW4>JW2 & JW2>JW3 | JW2>JW3 & JW3>JW1 & JW1>JW4 | JW3>JW1 & JW1>JW2 & JW2>JW4,20,
				FormulaBase.IF(JW1>JW4 & JW4>JW3 & JW3>JW2 | JW3>JW2 & JW2>JW1 & JW1>JW4,10,0))))); JWCondition1.Name="JWCondition1";
			// The last long-series score, for the slowest group J.
			FormulaData JWCondition2 = FormulaBase.IF(JW4>JW3 & JW3>JW2 & JW2>JW1,-50,
				FormulaBase.IF(JW3>JW4 & JW4>JW2 & JW2>JW1 | JW4>JW2 & JW2>JW3 & JW3>JW1 | JW4>JW3 & JW3>JW1 & JW1>JW2,-40,
				FormulaBase.IF(JW3>JW4 & JW4>JW1 & JW1>JW2,-30,
				FormulaBase.IF(JW2>JW4 & JW4>JW3 & JW3>JW1 | JW3>JW2 & JW2>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW3 & JW3>JW2 | JW4>JW2 & JW2>JW1 & JW1>JW3,-20,
				FormulaBase.IF(JW2>JW3 & JW3>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW2 & JW2>JW3,-10,0))))); JWCondition2.Name="JWCondition2";

			// WT is the long score alone, and TT adds the short score. TT − WT therefore equals
			// DCondition1 + DCondition2. With the long series fully fanned up (50) and the short
			// ones fanned up (5), WT = 50 and TT = 55.
			FormulaData WT=(WCondition1+WCondition2); WT.Name="WT";
			FormulaData TT=(WCondition1+WCondition2+DCondition1+DCondition2); TT.Name="TT";
			// Groups B to J repeat the same WT/TT split, so each pair differs only by that group's
			// short score.
			FormulaData BWT=(BWCondition1+BWCondition2); BWT.Name="BWT";
			FormulaData BTT=(BWCondition1+BWCondition2+BDCondition1+BDCondition2); BTT.Name="BTT";
			FormulaData CWT=(CWCondition1+CWCondition2); CWT.Name="CWT";
			FormulaData CTT=(CWCondition1+CWCondition2+CDCondition1+CDCondition2); CTT.Name="CTT";
			FormulaData DWT=(DWCondition1+DWCondition2); DWT.Name="DWT";
			FormulaData DTT=(DWCondition1+DWCondition2+DDCondition1+DDCondition2); DTT.Name="DTT";
			FormulaData EWT=(EWCondition1+EWCondition2); EWT.Name="EWT";
			FormulaData ETT=(EWCondition1+EWCondition2+EDCondition1+EDCondition2); ETT.Name="ETT";
			FormulaData FWT=(FWCondition1+FWCondition2); FWT.Name="FWT";
			FormulaData FTT=(FWCondition1+FWCondition2+FDCondition1+FDCondition2); FTT.Name="FTT";
			FormulaData GWT=(GWCondition1+GWCondition2); GWT.Name="GWT";
			FormulaData GTT=(GWCondition1+GWCondition2+GDCondition1+GDCondition2); GTT.Name="GTT";
			FormulaData HWT=(HWCondition1+HWCondition2); HWT.Name="HWT";
			FormulaData HTT=(HWCondition1+HWCondition2+HDCondition1+HDCondition2); HTT.Name="HTT";
			FormulaData IWT=(IWCondition1+IWCondition2); IWT.Name="IWT";
			FormulaData ITT=(IWCondition1+IWCondition2+IDCondition1+IDCondition2); ITT.Name="ITT";
			FormulaData JWT=(JWCondition1+JWCondition2); JWT.Name="JWT";
			FormulaData JTT=(JWCondition1+JWCondition2+JDCondition1+JDCondition2); JTT.Name="JTT";

			// Plain average over the ten groups, in the range -55 to 55. If every group had TT =
			// 55, TTTotal would be 55.
			FormulaData TTTotal=(TT+BTT+CTT+DTT+ETT+FTT+GTT+HTT+ITT+JTT)/10.0; TTTotal.Name="TTTotal";
			// Plain average of the ten long-only scores, in the range -50 to 50.
			FormulaData WTTotal=(WT+BWT+CWT+DWT+EWT+FWT+GWT+HWT+IWT+JWT)/10.0; WTTotal.Name="WTTotal";

			// Weights 1 to 10 sum to 55, so this is a weighted mean that counts the slower groups
			// most: group J weighs ten times the first group. If every group had TT = 55, the
			// result is again 55.
			FormulaData TTTotalW=(TT+2*BTT+3*CTT+4*DTT+5*ETT+6*FTT+7*GTT+8*HTT+9*ITT+10*JTT)/55.0; TTTotalW.Name="TTTotalW";
			FormulaData WTTotalW=(WT+2*BWT+3*CWT+4*DWT+5*EWT+6*FWT+7*GWT+8*HWT+9*IWT+10*JWT)/55.0; WTTotalW.Name="WTTotalW";

			// Because TT − WT is the short score, A1 is 1 whenever the first group's short score
			// is 0 or positive. For example, D2>D1>D4>D3 scores 3, so A1 = 1, while D4>D3>D2>D1
			// scores -5, so A1 = 0. A2 to A10 apply the same test to groups B to J.
			FormulaData A1=FormulaBase.IF(TT>=WT,1,0); A1.Name="A1";
			FormulaData A2=FormulaBase.IF(BTT>=BWT,1,0); A2.Name="A2";
			FormulaData A3=FormulaBase.IF(CTT>=CWT,1,0); A3.Name="A3";
			FormulaData A4=FormulaBase.IF(DTT>=DWT,1,0); A4.Name="A4";
			FormulaData A5=FormulaBase.IF(ETT>=EWT,1,0); A5.Name="A5";
			FormulaData A6=FormulaBase.IF(FTT>=FWT,1,0); A6.Name="A6";
			FormulaData A7=FormulaBase.IF(GTT>=GWT,1,0); A7.Name="A7";
			FormulaData A8=FormulaBase.IF(HTT>=HWT,1,0); A8.Name="A8";
			FormulaData A9=FormulaBase.IF(ITT>=IWT,1,0); A9.Name="A9";
			FormulaData A10=FormulaBase.IF(JTT>=JWT,1,0); A10.Name="A10";
			// The difference of the two averages is the mean of the ten short scores, so A11 is 1
			// when their sum is not negative. Scores of +5 in four groups and -2 in six sum to 8,
			// giving A11 = 1.
			FormulaData A11=FormulaBase.IF(TTTotal>=WTTotal,1,0); A11.Name="A11";
			// As A11, but the short scores are weighted 1 to 10, so a negative score in a slow
			// group can outweigh positive ones in fast groups.
			FormulaData A12=FormulaBase.IF(TTTotalW>=WTTotalW,1,0); A12.Name="A12";

			// A close equal to the previous close counts as up. CloseDn is the strict opposite, so
			// any bar with both closes known falls into exactly one of the two.
			FormulaData Closeup=CLOSE>=FormulaBase.REF(CLOSE,1.0); Closeup.Name="Closeup";
			FormulaData CloseDn=CLOSE<FormulaBase.REF(CLOSE,1.0); CloseDn.Name="CloseDn";

			// DALDARA selects the bar-colouring mode. Value 1 uses the weighted total (A12), value 2
			// uses the plain total (A11), values 3 to 7 use groups A1 to A5, values 8 to 12 use A6
			// to A10, value 13 uses the short-pivot band, and value 14 uses the Tenkan/Kijun band.
			// For any bar only one AA series is non-NaN in the chosen mode. The others return NaN
			// so that no bar is drawn on top of it.
			FormulaData AA1=FormulaBase.IF(DALDARA==1 & A12==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==2 & A11==0 & Closeup,STOCK,
				Double.NaN)); AA1.Name="AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Down-close bars use a brush matching their outline colour, while up-close bars in
			// AA1 use a white brush. The same hollow-versus-filled pattern repeats in every AA
			// pair below.
			FormulaData AA2=FormulaBase.IF(DALDARA==1 & A12==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==2 & A11==0 & CloseDn,STOCK,
				Double.NaN)); AA2.Name="AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Flag value 1 switches the outline from DarkRed to Green in modes 1 and 2. Modes 3 to
			// 12 use Blue for the same case.
			FormulaData AA3=FormulaBase.IF(DALDARA==1 & A12==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==2 & A11==1 & Closeup,STOCK,
				Double.NaN)); AA3.Name="AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData AA4=FormulaBase.IF(DALDARA==1 & A12==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==2 & A11==1 & CloseDn,STOCK,
				Double.NaN)); AA4.Name="AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

			// DALDARA values 3 to 7 are spread across AA5 to AA8 through nested IFs. Adding a mode
			// means extending all four of these chains in the same way.
			FormulaData AA5=FormulaBase.IF(DALDARA==3 & A1==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==4 & A2==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==5 & A3==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==6 & A4==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==7 & A5==0 & Closeup,STOCK,
				Double.NaN))))); AA5.Name="AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Filled counterpart of AA5 for down-closes when the chosen flag among A1 to A5 is 0.
			FormulaData AA6=FormulaBase.IF(DALDARA==3 & A1==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==4 & A2==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==5 & A3==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==6 & A4==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==7 & A5==0 & CloseDn,STOCK,
				Double.NaN))))); AA6.Name="AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Flag value 1 in modes 3 to 7 draws blue bars, hollow on up-closes.
			FormulaData AA7=FormulaBase.IF(DALDARA==3 & A1==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==4 & A2==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==5 & A3==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==6 & A4==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==7 & A5==1 & Closeup,STOCK,
				Double.NaN))))); AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8=FormulaBase.IF(DALDARA==3 & A1==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==4 & A2==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==5 & A3==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==6 & A4==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==7 & A5==1 & CloseDn,STOCK,
				Double.NaN))))); AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA values 8 to 12 map to flags A6 to A10, following the same four-series layout as
			// AA5 to AA8.
			FormulaData AA9=FormulaBase.IF(DALDARA==8 & A6==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==9 & A7==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==10 & A8==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==11 & A9==0 & Closeup,STOCK,FormulaBase.IF(DALDARA==12 & A10==0 & Closeup,STOCK,
				Double.NaN))))); AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Filled DarkRed counterpart of AA9 for down-closes in modes 8 to 12.
			FormulaData AA10=FormulaBase.IF(DALDARA==8 & A6==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==9 & A7==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==10 & A8==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==11 & A9==0 & CloseDn,STOCK,FormulaBase.IF(DALDARA==12 & A10==0 & CloseDn,STOCK,
				Double.NaN))))); AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Blue hollow bars when the chosen flag among A6 to A10 is 1 and the close is up.
			FormulaData AA11=FormulaBase.IF(DALDARA==8 & A6==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==9 & A7==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==10 & A8==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==11 & A9==1 & Closeup,STOCK,FormulaBase.IF(DALDARA==12 & A10==1 & Closeup,STOCK,
				Double.NaN))))); AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12=FormulaBase.IF(DALDARA==8 & A6==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==9 & A7==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==10 & A8==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==11 & A9==1 & CloseDn,STOCK,FormulaBase.IF(DALDARA==12 & A10==1 & CloseDn,STOCK,
				Double.NaN))))); AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 13 splits bars by the pivot band: a close below PLmn is DarkRed, at or above
			// PLmx is Blue, and between them is Gold. With PLmn = 99 and PLmx = 101, a close of 98
			// is DarkRed, 101 is Blue and 100 is Gold.
			FormulaData AA13=FormulaBase.IF(DALDARA==13 & CLOSE<PLmn & Closeup,STOCK,Double.NaN); AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA14=FormulaBase.IF(DALDARA==13 & CLOSE<PLmn & CloseDn,STOCK,Double.NaN); AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The test is inclusive, so a close exactly on PLmx counts as blue.
			FormulaData AA15=FormulaBase.IF(DALDARA==13 & CLOSE>=PLmx & Closeup,STOCK,Double.NaN); AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16=FormulaBase.IF(DALDARA==13 & CLOSE>=PLmx & CloseDn,STOCK,Double.NaN); AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA17=FormulaBase.IF(DALDARA==13 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,Double.NaN); AA17.Name="AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			// Filled gold bar for a down-close inside the band; AA17 covers up-closes.
			FormulaData AA18=FormulaBase.IF(DALDARA==13 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,Double.NaN); AA18.Name="AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 14 does the same thing against the lower and higher of Tenkan and Kijun. A
			// close exactly on MnTK, below MxTK, is gold.
			FormulaData AA19=FormulaBase.IF(DALDARA==14 & CLOSE<MnTK & Closeup,STOCK,Double.NaN); AA19.Name="AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// Filled red bar for a down-close below both Tenkan and Kijun.
			FormulaData AA20=FormulaBase.IF(DALDARA==14 & CLOSE<MnTK & CloseDn,STOCK,Double.NaN); AA20.Name="AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close exactly on MxTK counts as blue. When Tenkan equals Kijun the gold range is
			// empty and every bar is red or blue.
			FormulaData AA21=FormulaBase.IF(DALDARA==14 & CLOSE>=MxTK & Closeup,STOCK,Double.NaN); AA21.Name="AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA22=FormulaBase.IF(DALDARA==14 & CLOSE>=MxTK & CloseDn,STOCK,Double.NaN); AA22.Name="AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold bars in mode 14 mark closes between Tenkan and Kijun, hollow on up-closes and
			// filled on down-closes.
			FormulaData AA23=FormulaBase.IF(DALDARA==14 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,Double.NaN); AA23.Name="AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA24=FormulaBase.IF(DALDARA==14 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,Double.NaN); AA24.Name="AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// All 24 AA series have their text hidden, so only the coloured bars appear for them.
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			SETTEXTVISIBLE(AA5,false);
			SETTEXTVISIBLE(AA6,false);
			SETTEXTVISIBLE(AA7,false);
			SETTEXTVISIBLE(AA8,false);
			SETTEXTVISIBLE(AA9,false);
			SETTEXTVISIBLE(AA10,false);
			SETTEXTVISIBLE(AA11,false);
			SETTEXTVISIBLE(AA12,false);
			SETTEXTVISIBLE(AA13,false);
			SETTEXTVISIBLE(AA14,false);
			SETTEXTVISIBLE(AA15,false);
			SETTEXTVISIBLE(AA16,false);
			SETTEXTVISIBLE(AA17,false);
			SETTEXTVISIBLE(AA18,false);
			SETTEXTVISIBLE(AA19,false);
			SETTEXTVISIBLE(AA20,false);
			SETTEXTVISIBLE(AA21,false);
			SETTEXTVISIBLE(AA22,false);
			SETTEXTVISIBLE(AA23,false);
			SETTEXTVISIBLE(AA24,false);
		
			// Only the series listed here are drawn. The Butterworth copies, condition scores,
			// totals and flags exist just to decide which AA series carries each bar.
			return new FormulaPackage(new FormulaData[]{MID1,HL1,LL1,MID2,HL2,LL2,HL22,LL22,B_FILL,S_FILL,
				Tenkan,Kijun,Chikou,SenkouA,SenkouB,
				Bullish_Cloud,Bearish_Cloud,Bullish_IC,Bearish_IC,
				DD,DD1R,WD,
				UT,DT,
				AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24
			},"");
		}

		/// <summary>
		/// Display name for the formula; it does not change with any parameter.
		/// </summary>
		public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }

        /// <summary>
        /// Fixed text about the Ichimoku method only. It says nothing of the bands, filters or bar
        /// colouring computed in Run.
        /// </summary>
        public override string Description
		{
			get
			{
				return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
			}
		}
	}
}
