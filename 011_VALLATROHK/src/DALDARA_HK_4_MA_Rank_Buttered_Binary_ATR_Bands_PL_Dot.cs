/*
 * Overlays a price chart with lagged typical-price averages, shaded regions between them and
 * ATR-scaled bands, then recolours price bars by one of thirteen modes. Run first draws the lines
 * and fills. It then builds 22 two-pole Butterworth filters of the open-close midpoint and
 * arranges them into ten groups, each with a four-filter short set and a four-filter long set. It
 * scores how ordered each set is, and those scores collapse into 0/1 flags. The integer parameter
 * DALDARA, held in a field and read inside Run, picks which flag or which price test decides the
 * bar colouring.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK {
        /// <summary>
        /// The class is registered under the "LANDERA" user category. Run builds every series from
        /// the current data provider and returns only the ones listed at the end. The ranking
        /// series in between exist only to feed the bar-colouring series AA1 to AA18.
        /// </summary>
        [UserCategory("HK")]
	public class DALDARA_HK_4_MA_Rank_Buttered_Binary_ATR_Bands_PL_Dot: FormulaBase
	{
		/// <summary>
		/// Mode selector compared inside Run with the values 1 to 13. Modes 1 and 2 use the
		/// combined flags, 3 to 12 use one group's flag each, and 13 compares the close with the
		/// two short lines. Any other value, including 0, leaves all eighteen AA series NaN on
		/// every bar, so only the lines, fills and bands carry values.
		/// </summary>
		public double DALDARA;		
		
		public DALDARA_HK_4_MA_Rank_Buttered_Binary_ATR_Bands_PL_Dot()
		{
			// Declares DALDARA as an integer parameter with default 3 and range 0 to 13, matching the
			// modes tested further down.
			AddParam("DALDARA","3", "0","13","",FormulaParamType.INT);
		}

		/// <summary>
		/// Builds every series top to bottom in one call. Later steps depend on bindings made
		/// earlier, so statements cannot be freely reordered: the DD1 variable is rebound midway,
		/// and expressions above that point use the first DD1 while those below use the filter
		/// copy. Only the 37 series in the final array are returned. The Butterworth filters, rank
		/// scores and flags feed the AA bar series and are not themselves in the package.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, and the price series H, L, C,
			// OPEN and CLOSE used below are all read after this assignment.
			DataProvider = DP;
			
			// DD is the 3-bar moving average of the typical price (H+L+C)/3, shifted back one bar
			// so that each bar shows the average as of the previous bar.
			FormulaData DD=REF((MA((H+L+C)/(FormulaData)3,3)),1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD1 is DD one more bar back, two bars behind the current bar in total. DD and DD1
			// are the two fastest lines, and their order shows whether the short average rose on
			// the last completed bar.
			FormulaData DD1=REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// WD uses the same lagged typical price over a 15-bar window, giving the slower line
			// that the short pair is compared with in the PL fills.
			FormulaData WD=REF(MA((H+L+C)/(FormulaData)3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn are the bar-by-bar upper and lower of DD and DD1. They bound the short
			// pair for the PL fills and supply the price thresholds for mode 13.
			FormulaData PLmx=MAX(DD,DD1);
			PLmx.Name="PLmx";
			FormulaData PLmn=MIN(DD,DD1);
			PLmn.Name="PLmn";
			// Mx3 and Mn3 span DD, DD1 and WD together, so the PR fills below trigger only when
			// all three lines are on the same side of MID.
			FormulaData Mx3=MAX(DD,MAX(DD1,WD));
			Mx3.Name="Mx3";
			FormulaData Mn3=MIN(DD,MIN(DD1,WD));
			Mn3.Name="Mn3";
			// Hides the value text for the three lines; they are still placed in the returned
			// package.
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// P34 shades between DD and DD1 on bars where DD is above, and M34 on bars where it is
			// below. On a bar where the two are equal, neither fill condition holds.
			FormulaData  P34=FILLRGN(DD>DD1,DD,DD1);
			P34.SetAttrs("Brush#6000FF00");
			FormulaData  M34=FILLRGN(DD<DD1,DD,DD1);
			M34.SetAttrs("Brush#90008000");
			// MID is the same lagged typical price over 60 bars. It is the centre of the ATR bands
			// and the line the PR fills compare against.
			FormulaData MID=REF((MA((H+L+C)/(FormulaData)3,60)),1);
			MID.Name="MID";
			MID.SetAttrs("Width4,ColorBlue");
			FormulaData Base=(MA(MID,60));
			Base.Name="Base";
			// PL1 requires the lower of the short pair to be above WD, so both short lines sit
			// above it, and PL2 requires the upper to be below WD. When WD lies between DD and
			// DD1, neither applies. Example: DD 10.4, DD1 10.1 and WD 10.2 give PLmn 10.1 below WD
			// and PLmx 10.4 above it, so both conditions fail.
			FormulaData PL1=FILLRGN(PLmn>WD,PLmn,WD);
			PL1.SetAttrs("Brush#307FFF00");
			FormulaData  PL2=FILLRGN(PLmx<WD,WD,PLmx);
			PL2.SetAttrs("Brush#30FF8000");
			// Same test one level out: PR1 needs all three short lines above MID, and PR2 needs
			// all three below it.
			FormulaData  PR1=FILLRGN(Mn3>MID,Mn3,MID);
			PR1.SetAttrs("Brush#157FFF00");
			FormulaData  PR2=FILLRGN(Mx3<MID,MID,Mx3);
			PR2.SetAttrs("Brush#10FF8000");
			// From here MID carries the name "Base", and that is the name it has in the returned
			// package. The Base variable above is a separate series and is not returned.
			MID.Name="Base";
			// Cen is a second reference to the MID object, not a new series, so naming or styling
			// Cen would change MID itself.
			FormulaData Cen=MID;
			// A is the ATR over 30 bars and TR is its 60-bar moving average, the smoothed range
			// that sets the spacing between the bands.
			FormulaData A=(FormulaData)1*ATR(30);
			A.Name="A";
			FormulaData TR=(MA(A,60));
			TR.Name="TR";
			// The upper bands sit at Cen plus 6.85, 4.25, 2.618 and 1.618 times TR. Example: Cen
			// 100 and TR 2 give UB4 113.7, UB3 108.5, UB2 105.236 and UB1 103.236.
			FormulaData UB4=Cen+(FormulaData)6.85*TR;
			UB4.Name="UB4";
			UB4.SetAttrs("width2,colorOrange");
			SETTEXTVISIBLE(UB4,false);
			FormulaData UB3=Cen+(FormulaData)4.25*TR;
			UB3.Name="UB3";
			UB3.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB3,false);
			FormulaData  UB2=Cen+(FormulaData)2.618*TR;
			UB2.Name="UB2";
			UB2.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB2,false);
			FormulaData UB1=Cen+(FormulaData)1.618*TR;
			UB1.Name="UB1";
			UB1.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB1,false);
			// Cen1 comes from Clone so that it can be named "Cen" and given its own width and
			// colour while MID keeps the name "Base". Setting these through Cen would have renamed
			// MID.
			FormulaData  Cen1=Cen.Clone();
			Cen1.Name="Cen";
			Cen1.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen1,false);
			// The lower bands mirror the upper ones below Cen with the same multipliers. With Cen
			// 100 and TR 2, LB1 is 96.764, LB2 94.764, LB3 91.5 and LB4 86.3.
			FormulaData LB1=Cen-(FormulaData)1.618*TR;
			LB1.Name="LB1";
			LB1.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB1,false);
			FormulaData LB2=Cen-(FormulaData)2.618*TR;
			LB2.Name="LB2";
			LB2.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB2,false);
			FormulaData LB3=Cen-(FormulaData)4.25*TR;
			LB3.Name="LB3";
			LB3.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB3,false);
			FormulaData LB4=Cen-(FormulaData)6.85*TR;
			LB4.Name="LB4";
			LB4.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB4,false);
			// Twenty-two two-pole Butterworth filters of the open-close midpoint, with periods
			// rising from 3 for Butt1 to 250 for Butt22. The index matters for the groups below:
			// Butt1 to Butt13 have periods 3, 5, 8, 10, 12, 15, 20, 25, 30, 35, 40, 45 and 50, and
			// Butt14 to Butt22 have 60, 75, 100, 125, 150, 175, 200, 225 and 250.
			FormulaData Butt1=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,3);
			Butt1.Name="Butt1";
			FormulaData Butt2=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
			Butt2.Name="Butt2";
			FormulaData Butt3=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
			Butt3.Name="Butt3";
			FormulaData Butt4=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,10);
			Butt4.Name="Butt4";
			FormulaData Butt5=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
			Butt5.Name="Butt5";
			FormulaData Butt6=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,15);
			Butt6.Name="Butt6";
			FormulaData Butt7=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,20);
			Butt7.Name="Butt7";
			FormulaData Butt8=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,25);
			Butt8.Name="Butt8";
			FormulaData Butt9=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,30);
			Butt9.Name="Butt9";
			FormulaData Butt10=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,35);
			Butt10.Name="Butt10";
			FormulaData Butt11=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,40);
			Butt11.Name="Butt11";
			FormulaData Butt12=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,45);
			Butt12.Name="Butt12";
			FormulaData Butt13=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
			Butt13.Name="Butt13";
			FormulaData Butt14=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,60);
			Butt14.Name="Butt14";
			FormulaData Butt15=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,75);
			Butt15.Name="Butt15";
			FormulaData Butt16=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,100);
			Butt16.Name="Butt16";
			FormulaData Butt17=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,125);
			Butt17.Name="Butt17";
			FormulaData Butt18=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,150);
			Butt18.Name="Butt18";
			FormulaData Butt19=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,175);
			Butt19.Name="Butt19";
			FormulaData Butt20=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,200);
			Butt20.Name="Butt20";
			FormulaData Butt21=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,225);
			Butt21.Name="Butt21";
			FormulaData Butt22=BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,250);
			Butt22.Name="Butt22";
			// In group A, the short set D1 to D4 uses periods 3, 5, 8 and 10, and the long set W1
			// to W4 uses 15, 25, 40 and 50. Each member is taken through Clone so it can carry its
			// own name, because assigning Name through a plain reference would rename the shared
			// Butt series. In every set, member 1 has the shortest period and member 4 the
			// longest.
			FormulaData D1= Butt1.Clone();
			D1.Name="D1";
			FormulaData W1= Butt6.Clone();
			W1.Name="W1";
			FormulaData D2= Butt2.Clone();
			D2.Name="D2";
			FormulaData W2= Butt8.Clone();
			W2.Name="W2";
			FormulaData D3= Butt3.Clone();
			D3.Name="D3";
			FormulaData W3= Butt11.Clone();
			W3.Name="W3";
			FormulaData D4= Butt4.Clone();
			D4.Name="D4";
			FormulaData W4= Butt13.Clone();
			W4.Name="W4";
			// Each group from B on shifts both of its sets one filter along the Butt list from the
			// group before. Group B uses 5, 8, 10 and 12 for the short set and 25, 40, 50 and 60
			// for the long set.
			FormulaData BD1= Butt2.Clone();
			BD1.Name="BD1";
			FormulaData BW1= Butt8.Clone();
			BW1.Name="BW1";
			FormulaData BD2= Butt3.Clone();
			BD2.Name="BD2";
			FormulaData BW2= Butt11.Clone();
			BW2.Name="BW2";
			FormulaData BD3= Butt4.Clone();
			BD3.Name="BD3";
			FormulaData BW3= Butt13.Clone();
			BW3.Name="BW3";
			FormulaData BD4= Butt5.Clone();
			BD4.Name="BD4";
			FormulaData BW4= Butt14.Clone();
			BW4.Name="BW4";
			// Group C uses 8, 10, 12 and 15 for the short set and 40, 50, 60 and 75 for the long
			// set.
			FormulaData CD1= Butt3.Clone();
			CD1.Name="CD1";
			FormulaData CW1= Butt11.Clone();
			CW1.Name="CW1";
			FormulaData CD2= Butt4.Clone();
			CD2.Name="CD2";
			FormulaData CW2= Butt13.Clone();
			CW2.Name="CW2";
			FormulaData CD3= Butt5.Clone();
			CD3.Name="CD3";
			FormulaData CW3= Butt14.Clone();
			CW3.Name="CW3";
			FormulaData CD4= Butt6.Clone();
			CD4.Name="CD4";
			FormulaData CW4= Butt15.Clone();
			CW4.Name="CW4";
			// This reassigns DD1 to a copy of Butt4 for group D's short set. PLmx, PLmn, Mx3, Mn3
			// and the fills above were built from the earlier DD1 object. That earlier object is
			// kept as DD1Line and is the one placed in the returned array.
			FormulaData DD1Line=DD1;
			DD1= Butt4.Clone();
			DD1.Name="DD1";
			// Group D's long set uses 50, 60, 75 and 100, and its short set DD1 to DD4 uses 10,
			// 12, 15 and 20.
			FormulaData DW1= Butt13.Clone();
			DW1.Name="DW1";
			FormulaData DD2= Butt5.Clone();
			DD2.Name="DD2";
			FormulaData DW2= Butt14.Clone();
			DW2.Name="DW2";
			FormulaData DD3= Butt6.Clone();
			DD3.Name="DD3";
			FormulaData DW3= Butt15.Clone();
			DW3.Name="DW3";
			FormulaData DD4= Butt7.Clone();
			DD4.Name="DD4";
			FormulaData DW4= Butt16.Clone();
			DW4.Name="DW4";
			// Groups E to J continue the one-filter shift, ending with group J at 35, 40, 45 and
			// 50 for the short set and 175, 200, 225 and 250 for the long set.
			FormulaData ED1= Butt5.Clone();
			ED1.Name="ED1";
			FormulaData EW1= Butt14.Clone();
			EW1.Name="EW1";
			FormulaData ED2= Butt6.Clone();
			ED2.Name="ED2";
			FormulaData EW2= Butt15.Clone();
			EW2.Name="EW2";
			FormulaData ED3= Butt7.Clone();
			ED3.Name="ED3";
			FormulaData EW3= Butt16.Clone();
			EW3.Name="EW3";
			FormulaData ED4= Butt8.Clone();
			ED4.Name="ED4";
			FormulaData EW4= Butt17.Clone();
			EW4.Name="EW4";
			FormulaData FD1= Butt6.Clone();
			FD1.Name="FD1";
			FormulaData FW1= Butt15.Clone();
			FW1.Name="FW1";
			FormulaData FD2= Butt7.Clone();
			FD2.Name="FD2";
			FormulaData FW2= Butt16.Clone();
			FW2.Name="FW2";
			FormulaData FD3= Butt8.Clone();
			FD3.Name="FD3";
			FormulaData FW3= Butt17.Clone();
			FW3.Name="FW3";
			FormulaData FD4= Butt9.Clone();
			FD4.Name="FD4";
			FormulaData FW4= Butt18.Clone();
			FW4.Name="FW4";
			FormulaData GD1= Butt7.Clone();
			GD1.Name="GD1";
			FormulaData GW1= Butt16.Clone();
			GW1.Name="GW1";
			FormulaData GD2= Butt8.Clone();
			GD2.Name="GD2";
			FormulaData GW2= Butt17.Clone();
			GW2.Name="GW2";
			FormulaData GD3= Butt9.Clone();
			GD3.Name="GD3";
			FormulaData GW3= Butt18.Clone();
			GW3.Name="GW3";
			FormulaData GD4= Butt10.Clone();
			GD4.Name="GD4";
			FormulaData GW4= Butt19.Clone();
			GW4.Name="GW4";
			FormulaData HD1= Butt8.Clone();
			HD1.Name="HD1";
			FormulaData HW1= Butt17.Clone();
			HW1.Name="HW1";
			FormulaData HD2= Butt9.Clone();
			HD2.Name="HD2";
			FormulaData HW2= Butt18.Clone();
			HW2.Name="HW2";
			FormulaData HD3= Butt10.Clone();
			HD3.Name="HD3";
			FormulaData HW3= Butt19.Clone();
			HW3.Name="HW3";
			FormulaData HD4= Butt11.Clone();
			HD4.Name="HD4";
			FormulaData HW4= Butt20.Clone();
			HW4.Name="HW4";
			FormulaData ID1= Butt9.Clone();
			ID1.Name="ID1";
			FormulaData IW1= Butt18.Clone();
			IW1.Name="IW1";
			FormulaData ID2= Butt10.Clone();
			ID2.Name="ID2";
			FormulaData IW2= Butt19.Clone();
			IW2.Name="IW2";
			FormulaData ID3= Butt11.Clone();
			ID3.Name="ID3";
			FormulaData IW3= Butt20.Clone();
			IW3.Name="IW3";
			FormulaData ID4= Butt12.Clone();
			ID4.Name="ID4";
			FormulaData IW4= Butt21.Clone();
			IW4.Name="IW4";
			FormulaData JD1= Butt10.Clone();
			JD1.Name="JD1";
			FormulaData JW1= Butt19.Clone();
			JW1.Name="JW1";
			FormulaData JD2= Butt11.Clone();
			JD2.Name="JD2";
			FormulaData JW2= Butt20.Clone();
			JW2.Name="JW2";
			FormulaData JD3= Butt12.Clone();
			JD3.Name="JD3";
			FormulaData JW3= Butt21.Clone();
			JW3.Name="JW3";
			FormulaData JD4= Butt13.Clone();
			JD4.Name="JD4";
			FormulaData JW4= Butt22.Clone();
			JW4.Name="JW4";
			// DCondition1 scores the order of D1 to D4 on each bar. It gives 5 when D1>D2>D3>D4
			// strictly, then 4, 3, 2 and 1 for orders further from that one, and 0 for every other
			// case. Because & binds tighter than |, each | separates one full three-comparison
			// chain naming a single ordering. Example: D1 10, D2 9, D3 11 and D4 8 give
			// D3>D1>D2>D4, which matches a chain in the score-2 branch, so DCondition1 is 2.
			FormulaData DCondition1= IF(D1>D2 & D2>D3 & D3>D4,(FormulaData)5,IF(D1>D2 & D2>D4 & D4>D3 | D1>D3 & D3>D2 & D2>D4 | D2>D1 & D1>D3 & D3>D4,(FormulaData)4,IF(D2>D1 & D1>D4 & D4>D3,(FormulaData)3,IF(D1>D3 & D3>D4 & D4>D2 | D1>D4 & D4>D2 & D2>D3 | D2>D3 & D3>D1 & D1>D4 | D3>D1 & D1>D2 & D2>D4,(FormulaData)2,IF(D1>D4 & D4>D3 & D3>D2 | D3>D2 & D2>D1 & D1>D4,(FormulaData)1,(FormulaData)0)))));
			DCondition1.Name="DCondition1";
			// DCondition2 is the mirror image: each ordering it lists is the reverse of one in
			// DCondition1, scored with the opposite sign, from -5 for D4>D3>D2>D1. No ordering
			// appears in both, so at most one of the pair is nonzero and their sum lies in -5 to
			// 5. D2>D4>D1>D3 and D3>D1>D4>D2 appear in neither and score 0. So does any bar where
			// two members are equal, because every chain uses strict >. Example: D1 8, D2 11, D3 9
			// and D4 10 give D2>D4>D3>D1, a score of -2.
			FormulaData DCondition2=IF(D4>D3 & D3>D2 & D2>D1,(FormulaData)(-5),IF(D3>D4 & D4>D2 & D2>D1 | D4>D2 & D2>D3 & D3>D1 | D4>D3 & D3>D1 & D1>D2,(FormulaData)(-4),IF(D3>D4 & D4>D1 & D1>D2,(FormulaData)(-3),IF(D2>D4 & D4>D3 & D3>D1 | D3>D2 & D2>D4 & D4>D1 | D4>D1 & D1>D3 & D3>D2 | D4>D2 & D2>D1 & D1>D3,(FormulaData)(-2),IF(D2>D3 & D3>D4 & D4>D1 | D4>D1 & D1>D2 & D2>D3,(FormulaData)(-1),(FormulaData)0)))));
			DCondition2.Name="DCondition2";
			// The long-set scorers use the same orderings and branch order as the short ones with
			// every score multiplied by ten, so WCondition1 plus WCondition2 lies in -50 to 50.
			FormulaData WCondition1=IF(W1>W2 & W2>W3 & W3>W4,(FormulaData)50,IF(W1>W2 & W2>W4 & W4>W3 | W1>W3 & W3>W2 & W2>W4 | W2>W1 & W1>W3 & W3>W4,(FormulaData)40,IF(W2>W1 & W1>W4 & W4>W3,(FormulaData)30,IF(W1>W3 & W3>W4 & W4>W2 | W1>W4 & W4>W2 & W2>W3 | W2>W3 & W3>W1 & W1>W4 | W3>W1 & W1>W2 & W2>W4,(FormulaData)20,IF(W1>W4 & W4>W3 & W3>W2 | W3>W2 & W2>W1 & W1>W4,(FormulaData)10,(FormulaData)0)))));
			WCondition1.Name="WCondition1";
			FormulaData WCondition2= IF(W4>W3 & W3>W2 & W2>W1,(FormulaData)(-50),IF(W3>W4 & W4>W2 & W2>W1 | W4>W2 & W2>W3 & W3>W1 | W4>W3 & W3>W1 & W1>W2,(FormulaData)(-40),IF(W3>W4 & W4>W1 & W1>W2,(FormulaData)(-30),IF(W2>W4 & W4>W3 & W3>W1 | W3>W2 & W2>W4 & W4>W1 | W4>W1 & W1>W3 & W3>W2 | W4>W2 & W2>W1 & W1>W3,(FormulaData)(-20),IF(W2>W3 & W3>W4 & W4>W1 | W4>W1 & W1>W2 & W2>W3,(FormulaData)(-10),(FormulaData)0)))));
			WCondition2.Name="WCondition2";
			// Groups B to J repeat the same four scorers on their own sets with identical branch
			// lists, which keeps every group's scores on one scale.
			FormulaData BDCondition1= IF(BD1>BD2 & BD2>BD3 & BD3>BD4,(FormulaData)5,IF(BD1>BD2 & BD2>BD4 & BD4>BD3 | BD1>BD3 & BD3>BD2 & BD2>BD4 | BD2>BD1 & BD1>BD3 & BD3>BD4,(FormulaData)4,IF(BD2>BD1 & BD1>BD4 & BD4>BD3,(FormulaData)3,IF(BD1>BD3 & BD3>BD4 & BD4>BD2 | BD1>BD4 & BD4>BD2 & BD2>BD3 | BD2>BD3 & BD3>BD1 & BD1>BD4 | BD3>BD1 & BD1>BD2 & BD2>BD4,(FormulaData)2,IF(BD1>BD4 & BD4>BD3 & BD3>BD2 | BD3>BD2 & BD2>BD1 & BD1>BD4,(FormulaData)1,(FormulaData)0)))));
			BDCondition1.Name="BDCondition1";
			FormulaData BDCondition2=IF(BD4>BD3 & BD3>BD2 & BD2>BD1,(FormulaData)(-5),IF(BD3>BD4 & BD4>BD2 & BD2>BD1 | BD4>BD2 & BD2>BD3 & BD3>BD1 | BD4>BD3 & BD3>BD1 & BD1>BD2,(FormulaData)(-4),IF(BD3>BD4 & BD4>BD1 & BD1>BD2,(FormulaData)(-3),IF(BD2>BD4 & BD4>BD3 & BD3>BD1 | BD3>BD2 & BD2>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD3 & BD3>BD2 | BD4>BD2 & BD2>BD1 & BD1>BD3,(FormulaData)(-2),IF(BD2>BD3 & BD3>BD4 & BD4>BD1 | BD4>BD1 & BD1>BD2 & BD2>BD3,(FormulaData)(-1),(FormulaData)0)))));
			BDCondition2.Name="BDCondition2";
			FormulaData BWCondition1=IF(BW1>BW2 & BW2>BW3 & BW3>BW4,(FormulaData)50,IF(BW1>BW2 & BW2>BW4 & BW4>BW3 | BW1>BW3 & BW3>BW2 & BW2>BW4 | BW2>BW1 & BW1>BW3 & BW3>BW4,(FormulaData)40,IF(BW2>BW1 & BW1>BW4 & BW4>BW3,(FormulaData)30,IF(BW1>BW3 & BW3>BW4 & BW4>BW2 | BW1>BW4 & BW4>BW2 & BW2>BW3 | BW2>BW3 & BW3>BW1 & BW1>BW4 | BW3>BW1 & BW1>BW2 & BW2>BW4,(FormulaData)20,IF(BW1>BW4 & BW4>BW3 & BW3>BW2 | BW3>BW2 & BW2>BW1 & BW1>BW4,(FormulaData)10,(FormulaData)0)))));
			BWCondition1.Name="BWCondition1";
			FormulaData BWCondition2= IF(BW4>BW3 & BW3>BW2 & BW2>BW1,(FormulaData)(-50),IF(BW3>BW4 & BW4>BW2 & BW2>BW1 | BW4>BW2 & BW2>BW3 & BW3>BW1 | BW4>BW3 & BW3>BW1 & BW1>BW2,(FormulaData)(-40),IF(BW3>BW4 & BW4>BW1 & BW1>BW2,(FormulaData)(-30),IF(BW2>BW4 & BW4>BW3 & BW3>BW1 | BW3>BW2 & BW2>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW3 & BW3>BW2 | BW4>BW2 & BW2>BW1 & BW1>BW3,(FormulaData)(-20),IF(BW2>BW3 & BW3>BW4 & BW4>BW1 | BW4>BW1 & BW1>BW2 & BW2>BW3,(FormulaData)(-10),(FormulaData)0)))));
			BWCondition2.Name="BWCondition2";
			FormulaData CDCondition1= IF(CD1>CD2 & CD2>CD3 & CD3>CD4,(FormulaData)5,IF(CD1>CD2 & CD2>CD4 & CD4>CD3 | CD1>CD3 & CD3>CD2 & CD2>CD4 | CD2>CD1 & CD1>CD3 & CD3>CD4,(FormulaData)4,IF(CD2>CD1 & CD1>CD4 & CD4>CD3,(FormulaData)3,IF(CD1>CD3 & CD3>CD4 & CD4>CD2 | CD1>CD4 & CD4>CD2 & CD2>CD3 | CD2>CD3 & CD3>CD1 & CD1>CD4 | CD3>CD1 & CD1>CD2 & CD2>CD4,(FormulaData)2,IF(CD1>CD4 & CD4>CD3 & CD3>CD2 | CD3>CD2 & CD2>CD1 & CD1>CD4,(FormulaData)1,(FormulaData)0)))));
			CDCondition1.Name="CDCondition1";
			FormulaData CDCondition2=IF(CD4>CD3 & CD3>CD2 & CD2>CD1,(FormulaData)(-5),IF(CD3>CD4 & CD4>CD2 & CD2>CD1 | CD4>CD2 & CD2>CD3 & CD3>CD1 | CD4>CD3 & CD3>CD1 & CD1>CD2,(FormulaData)(-4),IF(CD3>CD4 & CD4>CD1 & CD1>CD2,(FormulaData)(-3),IF(CD2>CD4 & CD4>CD3 & CD3>CD1 | CD3>CD2 & CD2>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD3 & CD3>CD2 | CD4>CD2 & CD2>CD1 & CD1>CD3,(FormulaData)(-2),IF(CD2>CD3 & CD3>CD4 & CD4>CD1 | CD4>CD1 & CD1>CD2 & CD2>CD3,(FormulaData)(-1),(FormulaData)0)))));
			CDCondition2.Name="CDCondition2";
			FormulaData CWCondition1=IF(CW1>CW2 & CW2>CW3 & CW3>CW4,(FormulaData)50,IF(CW1>CW2 & CW2>CW4 & CW4>CW3 | CW1>CW3 & CW3>CW2 & CW2>CW4 | CW2>CW1 & CW1>CW3 & CW3>CW4,(FormulaData)40,IF(CW2>CW1 & CW1>CW4 & CW4>CW3,(FormulaData)30,IF(CW1>CW3 & CW3>CW4 & CW4>CW2 | CW1>CW4 & CW4>CW2 & CW2>CW3 | CW2>CW3 & CW3>CW1 & CW1>CW4 | CW3>CW1 & CW1>CW2 & CW2>CW4,(FormulaData)20,IF(CW1>CW4 & CW4>CW3 & CW3>CW2 | CW3>CW2 & CW2>CW1 & CW1>CW4,(FormulaData)10,(FormulaData)0)))));
			CWCondition1.Name="CWCondition1";
			FormulaData CWCondition2= IF(CW4>CW3 & CW3>CW2 & CW2>CW1,(FormulaData)(-50),IF(CW3>CW4 & CW4>CW2 & CW2>CW1 | CW4>CW2 & CW2>CW3 & CW3>CW1 | CW4>CW3 & CW3>CW1 & CW1>CW2,(FormulaData)(-40),IF(CW3>CW4 & CW4>CW1 & CW1>CW2,(FormulaData)(-30),IF(CW2>CW4 & CW4>CW3 & CW3>CW1 | CW3>CW2 & CW2>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW3 & CW3>CW2 | CW4>CW2 & CW2>CW1 & CW1>CW3,(FormulaData)(-20),IF(CW2>CW3 & CW3>CW4 & CW4>CW1 | CW4>CW1 & CW1>CW2 & CW2>CW3,(FormulaData)(-10),(FormulaData)0)))));
			CWCondition2.Name="CWCondition2";
			// Here DD1 is the Butt4 copy bound above, not the lagged typical-price line, so group
			// D is scored only on filters.
			FormulaData DDCondition1=IF(DD1>DD2 & DD2>DD3 & DD3>DD4,(FormulaData)5,IF(DD1>DD2 & DD2>DD4 & DD4>DD3 | DD1>DD3 & DD3>DD2 & DD2>DD4 | DD2>DD1 & DD1>DD3 & DD3>DD4,(FormulaData)4,IF(DD2>DD1 & DD1>DD4 & DD4>DD3,(FormulaData)3,IF(DD1>DD3 & DD3>DD4 & DD4>DD2 | DD1>DD4 & DD4>DD2 & DD2>DD3 | DD2>DD3 & DD3>DD1 & DD1>DD4 | DD3>DD1 & DD1>DD2 & DD2>DD4,(FormulaData)2,IF(DD1>DD4 & DD4>DD3 & DD3>DD2 | DD3>DD2 & DD2>DD1 & DD1>DD4,(FormulaData)1,(FormulaData)0)))));
			DDCondition1.Name="DDCondition1";
			FormulaData DDCondition2=IF(DD4>DD3 & DD3>DD2 & DD2>DD1,(FormulaData)(-5),IF(DD3>DD4 & DD4>DD2 & DD2>DD1 | DD4>DD2 & DD2>DD3 & DD3>DD1 | DD4>DD3 & DD3>DD1 & DD1>DD2,(FormulaData)(-4),IF(DD3>DD4 & DD4>DD1 & DD1>DD2,(FormulaData)(-3),IF(DD2>DD4 & DD4>DD3 & DD3>DD1 | DD3>DD2 & DD2>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD3 & DD3>DD2 | DD4>DD2 & DD2>DD1 & DD1>DD3,(FormulaData)(-2),IF(DD2>DD3 & DD3>DD4 & DD4>DD1 | DD4>DD1 & DD1>DD2 & DD2>DD3,(FormulaData)(-1),(FormulaData)0)))));
			DDCondition2.Name="DDCondition2";
			FormulaData DWCondition1=IF(DW1>DW2 & DW2>DW3 & DW3>DW4,(FormulaData)50,IF(DW1>DW2 & DW2>DW4 & DW4>DW3 | DW1>DW3 & DW3>DW2 & DW2>DW4 | DW2>DW1 & DW1>DW3 & DW3>DW4,(FormulaData)40,IF(DW2>DW1 & DW1>DW4 & DW4>DW3,(FormulaData)30,IF(DW1>DW3 & DW3>DW4 & DW4>DW2 | DW1>DW4 & DW4>DW2 & DW2>DW3 | DW2>DW3 & DW3>DW1 & DW1>DW4 | DW3>DW1 & DW1>DW2 & DW2>DW4,(FormulaData)20,IF(DW1>DW4 & DW4>DW3 & DW3>DW2 | DW3>DW2 & DW2>DW1 & DW1>DW4,(FormulaData)10,(FormulaData)0)))));
			DWCondition1.Name="DWCondition1";
			FormulaData DWCondition2= IF(DW4>DW3 & DW3>DW2 & DW2>DW1,(FormulaData)(-50),IF(DW3>DW4 & DW4>DW2 & DW2>DW1 | DW4>DW2 & DW2>DW3 & DW3>DW1 | DW4>DW3 & DW3>DW1 & DW1>DW2,(FormulaData)(-40),IF(DW3>DW4 & DW4>DW1 & DW1>DW2,(FormulaData)(-30),IF(DW2>DW4 & DW4>DW3 & DW3>DW1 | DW3>DW2 & DW2>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW3 & DW3>DW2 | DW4>DW2 & DW2>DW1 & DW1>DW3,(FormulaData)(-20),IF(DW2>DW3 & DW3>DW4 & DW4>DW1 | DW4>DW1 & DW1>DW2 & DW2>DW3,(FormulaData)(-10),(FormulaData)0)))));
			DWCondition2.Name="DWCondition2";
			FormulaData EDCondition1=IF(ED1>ED2 & ED2>ED3 & ED3>ED4,(FormulaData)5,IF(ED1>ED2 & ED2>ED4 & ED4>ED3 | ED1>ED3 & ED3>ED2 & ED2>ED4 | ED2>ED1 & ED1>ED3 & ED3>ED4,(FormulaData)4,IF(ED2>ED1 & ED1>ED4 & ED4>ED3,(FormulaData)3,IF(ED1>ED3 & ED3>ED4 & ED4>ED2 | ED1>ED4 & ED4>ED2 & ED2>ED3 | ED2>ED3 & ED3>ED1 & ED1>ED4 | ED3>ED1 & ED1>ED2 & ED2>ED4,(FormulaData)2,IF(ED1>ED4 & ED4>ED3 & ED3>ED2 | ED3>ED2 & ED2>ED1 & ED1>ED4,(FormulaData)1,(FormulaData)0)))));
			EDCondition1.Name="EDCondition1";
			FormulaData EDCondition2= IF(ED4>ED3 & ED3>ED2 & ED2>ED1,(FormulaData)(-5),IF(ED3>ED4 & ED4>ED2 & ED2>ED1 | ED4>ED2 & ED2>ED3 & ED3>ED1 | ED4>ED3 & ED3>ED1 & ED1>ED2,(FormulaData)(-4),IF(ED3>ED4 & ED4>ED1 & ED1>ED2,(FormulaData)(-3),IF(ED2>ED4 & ED4>ED3 & ED3>ED1 | ED3>ED2 & ED2>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED3 & ED3>ED2 | ED4>ED2 & ED2>ED1 & ED1>ED3,(FormulaData)(-2),IF(ED2>ED3 & ED3>ED4 & ED4>ED1 | ED4>ED1 & ED1>ED2 & ED2>ED3,(FormulaData)(-1),(FormulaData)0)))));
			EDCondition2.Name="EDCondition2";
			FormulaData EWCondition1=IF(EW1>EW2 & EW2>EW3 & EW3>EW4,(FormulaData)50,IF(EW1>EW2 & EW2>EW4 & EW4>EW3 | EW1>EW3 & EW3>EW2 & EW2>EW4 | EW2>EW1 & EW1>EW3 & EW3>EW4,(FormulaData)40,IF(EW2>EW1 & EW1>EW4 & EW4>EW3,(FormulaData)30,IF(EW1>EW3 & EW3>EW4 & EW4>EW2 | EW1>EW4 & EW4>EW2 & EW2>EW3 | EW2>EW3 & EW3>EW1 & EW1>EW4 | EW3>EW1 & EW1>EW2 & EW2>EW4,(FormulaData)20,IF(EW1>EW4 & EW4>EW3 & EW3>EW2 | EW3>EW2 & EW2>EW1 & EW1>EW4,(FormulaData)10,(FormulaData)0)))));
			EWCondition1.Name="EWCondition1";
			FormulaData EWCondition2= IF(EW4>EW3 & EW3>EW2 & EW2>EW1,(FormulaData)(-50),IF(EW3>EW4 & EW4>EW2 & EW2>EW1 | EW4>EW2 & EW2>EW3 & EW3>EW1 | EW4>EW3 & EW3>EW1 & EW1>EW2,(FormulaData)(-40),IF(EW3>EW4 & EW4>EW1 & EW1>EW2,(FormulaData)(-30),IF(EW2>EW4 & EW4>EW3 & EW3>EW1 | EW3>EW2 & EW2>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW3 & EW3>EW2 | EW4>EW2 & EW2>EW1 & EW1>EW3,(FormulaData)(-20),IF(EW2>EW3 & EW3>EW4 & EW4>EW1 | EW4>EW1 & EW1>EW2 & EW2>EW3,(FormulaData)(-10),(FormulaData)0)))));
			EWCondition2.Name="EWCondition2";
			FormulaData FDCondition1=IF(FD1>FD2 & FD2>FD3 & FD3>FD4,(FormulaData)5,IF(FD1>FD2 & FD2>FD4 & FD4>FD3 | FD1>FD3 & FD3>FD2 & FD2>FD4 | FD2>FD1 & FD1>FD3 & FD3>FD4,(FormulaData)4,IF(FD2>FD1 & FD1>FD4 & FD4>FD3,(FormulaData)3,IF(FD1>FD3 & FD3>FD4 & FD4>FD2 | FD1>FD4 & FD4>FD2 & FD2>FD3 | FD2>FD3 & FD3>FD1 & FD1>FD4 | FD3>FD1 & FD1>FD2 & FD2>FD4,(FormulaData)2,IF(FD1>FD4 & FD4>FD3 & FD3>FD2 | FD3>FD2 & FD2>FD1 & FD1>FD4,(FormulaData)1,(FormulaData)0)))));
			FDCondition1.Name="FDCondition1";
			FormulaData FDCondition2=IF(FD4>FD3 & FD3>FD2 & FD2>FD1,(FormulaData)(-5),IF(FD3>FD4 & FD4>FD2 & FD2>FD1 | FD4>FD2 & FD2>FD3 & FD3>FD1 | FD4>FD3 & FD3>FD1 & FD1>FD2,(FormulaData)(-4),IF(FD3>FD4 & FD4>FD1 & FD1>FD2,(FormulaData)(-3),IF(FD2>FD4 & FD4>FD3 & FD3>FD1 | FD3>FD2 & FD2>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD3 & FD3>FD2 | FD4>FD2 & FD2>FD1 & FD1>FD3,(FormulaData)(-2),IF(FD2>FD3 & FD3>FD4 & FD4>FD1 | FD4>FD1 & FD1>FD2 & FD2>FD3,(FormulaData)(-1),(FormulaData)0)))));
			FDCondition2.Name="FDCondition2";
			FormulaData FWCondition1=IF(FW1>FW2 & FW2>FW3 & FW3>FW4,(FormulaData)50,IF(FW1>FW2 & FW2>FW4 & FW4>FW3 | FW1>FW3 & FW3>FW2 & FW2>FW4 | FW2>FW1 & FW1>FW3 & FW3>FW4,(FormulaData)40,IF(FW2>FW1 & FW1>FW4 & FW4>FW3,(FormulaData)30,IF(FW1>FW3 & FW3>FW4 & FW4>FW2 | FW1>FW4 & FW4>FW2 & FW2>FW3 | FW2>FW3 & FW3>FW1 & FW1>FW4 | FW3>FW1 & FW1>FW2 & FW2>FW4,(FormulaData)20,IF(FW1>FW4 & FW4>FW3 & FW3>FW2 | FW3>FW2 & FW2>FW1 & FW1>FW4,(FormulaData)10,(FormulaData)0)))));
			FWCondition1.Name="FWCondition1";
			FormulaData FWCondition2= IF(FW4>FW3 & FW3>FW2 & FW2>FW1,(FormulaData)(-50),IF(FW3>FW4 & FW4>FW2 & FW2>FW1 | FW4>FW2 & FW2>FW3 & FW3>FW1 | FW4>FW3 & FW3>FW1 & FW1>FW2,(FormulaData)(-40),IF(FW3>FW4 & FW4>FW1 & FW1>FW2,(FormulaData)(-30),IF(FW2>FW4 & FW4>FW3 & FW3>FW1 | FW3>FW2 & FW2>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW3 & FW3>FW2 | FW4>FW2 & FW2>FW1 & FW1>FW3,(FormulaData)(-20),IF(FW2>FW3 & FW3>FW4 & FW4>FW1 | FW4>FW1 & FW1>FW2 & FW2>FW3,(FormulaData)(-10),(FormulaData)0)))));
			FWCondition2.Name="FWCondition2";
			FormulaData GDCondition1=IF(GD1>GD2 & GD2>GD3 & GD3>GD4,(FormulaData)5,IF(GD1>GD2 & GD2>GD4 & GD4>GD3 | GD1>GD3 & GD3>GD2 & GD2>GD4 | GD2>GD1 & GD1>GD3 & GD3>GD4,(FormulaData)4,IF(GD2>GD1 & GD1>GD4 & GD4>GD3,(FormulaData)3,IF(GD1>GD3 & GD3>GD4 & GD4>GD2 | GD1>GD4 & GD4>GD2 & GD2>GD3 | GD2>GD3 & GD3>GD1 & GD1>GD4 | GD3>GD1 & GD1>GD2 & GD2>GD4,(FormulaData)2,IF(GD1>GD4 & GD4>GD3 & GD3>GD2 | GD3>GD2 & GD2>GD1 & GD1>GD4,(FormulaData)1,(FormulaData)0)))));
			GDCondition1.Name="GDCondition1";
			FormulaData GDCondition2=IF(GD4>GD3 & GD3>GD2 & GD2>GD1,(FormulaData)(-5),IF(GD3>GD4 & GD4>GD2 & GD2>GD1 | GD4>GD2 & GD2>GD3 & GD3>GD1 | GD4>GD3 & GD3>GD1 & GD1>GD2,(FormulaData)(-4),IF(GD3>GD4 & GD4>GD1 & GD1>GD2,(FormulaData)(-3),IF(GD2>GD4 & GD4>GD3 & GD3>GD1 | GD3>GD2 & GD2>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD3 & GD3>GD2 | GD4>GD2 & GD2>GD1 & GD1>GD3,(FormulaData)(-2),IF(GD2>GD3 & GD3>GD4 & GD4>GD1 | GD4>GD1 & GD1>GD2 & GD2>GD3,(FormulaData)(-1),(FormulaData)0)))));
			GDCondition2.Name="GDCondition2";
			FormulaData GWCondition1=IF(GW1>GW2 & GW2>GW3 & GW3>GW4,(FormulaData)50,IF(GW1>GW2 & GW2>GW4 & GW4>GW3 | GW1>GW3 & GW3>GW2 & GW2>GW4 | GW2>GW1 & GW1>GW3 & GW3>GW4,(FormulaData)40,IF(GW2>GW1 & GW1>GW4 & GW4>GW3,(FormulaData)30,IF(GW1>GW3 & GW3>GW4 & GW4>GW2 | GW1>GW4 & GW4>GW2 & GW2>GW3 | GW2>GW3 & GW3>GW1 & GW1>GW4 | GW3>GW1 & GW1>GW2 & GW2>GW4,(FormulaData)20,IF(GW1>GW4 & GW4>GW3 & GW3>GW2 | GW3>GW2 & GW2>GW1 & GW1>GW4,(FormulaData)10,(FormulaData)0)))));
			GWCondition1.Name="GWCondition1";
			FormulaData GWCondition2= IF(GW4>GW3 & GW3>GW2 & GW2>GW1,(FormulaData)(-50),IF(GW3>GW4 & GW4>GW2 & GW2>GW1 | GW4>GW2 & GW2>GW3 & GW3>GW1 | GW4>GW3 & GW3>GW1 & GW1>GW2,(FormulaData)(-40),IF(GW3>GW4 & GW4>GW1 & GW1>GW2,(FormulaData)(-30),IF(GW2>GW4 & GW4>GW3 & GW3>GW1 | GW3>GW2 & GW2>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW3 & GW3>GW2 | GW4>GW2 & GW2>GW1 & GW1>GW3,(FormulaData)(-20),IF(GW2>GW3 & GW3>GW4 & GW4>GW1 | GW4>GW1 & GW1>GW2 & GW2>GW3,(FormulaData)(-10),(FormulaData)0)))));
			GWCondition2.Name="GWCondition2";
			FormulaData HDCondition1=IF(HD1>HD2 & HD2>HD3 & HD3>HD4,(FormulaData)5,IF(HD1>HD2 & HD2>HD4 & HD4>HD3 | HD1>HD3 & HD3>HD2 & HD2>HD4 | HD2>HD1 & HD1>HD3 & HD3>HD4,(FormulaData)4,IF(HD2>HD1 & HD1>HD4 & HD4>HD3,(FormulaData)3,IF(HD1>HD3 & HD3>HD4 & HD4>HD2 | HD1>HD4 & HD4>HD2 & HD2>HD3 | HD2>HD3 & HD3>HD1 & HD1>HD4 | HD3>HD1 & HD1>HD2 & HD2>HD4,(FormulaData)2,IF(HD1>HD4 & HD4>HD3 & HD3>HD2 | HD3>HD2 & HD2>HD1 & HD1>HD4,(FormulaData)1,(FormulaData)0)))));
			HDCondition1.Name="HDCondition1";
			FormulaData HDCondition2=IF(HD4>HD3 & HD3>HD2 & HD2>HD1,(FormulaData)(-5),IF(HD3>HD4 & HD4>HD2 & HD2>HD1 | HD4>HD2 & HD2>HD3 & HD3>HD1 | HD4>HD3 & HD3>HD1 & HD1>HD2,(FormulaData)(-4),IF(HD3>HD4 & HD4>HD1 & HD1>HD2,(FormulaData)(-3),IF(HD2>HD4 & HD4>HD3 & HD3>HD1 | HD3>HD2 & HD2>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD3 & HD3>HD2 | HD4>HD2 & HD2>HD1 & HD1>HD3,(FormulaData)(-2),IF(HD2>HD3 & HD3>HD4 & HD4>HD1 | HD4>HD1 & HD1>HD2 & HD2>HD3,(FormulaData)(-1),(FormulaData)0)))));
			HDCondition2.Name="HDCondition2";
			FormulaData HWCondition1=IF(HW1>HW2 & HW2>HW3 & HW3>HW4,(FormulaData)50,IF(HW1>HW2 & HW2>HW4 & HW4>HW3 | HW1>HW3 & HW3>HW2 & HW2>HW4 | HW2>HW1 & HW1>HW3 & HW3>HW4,(FormulaData)40,IF(HW2>HW1 & HW1>HW4 & HW4>HW3,(FormulaData)30,IF(HW1>HW3 & HW3>HW4 & HW4>HW2 | HW1>HW4 & HW4>HW2 & HW2>HW3 | HW2>HW3 & HW3>HW1 & HW1>HW4 | HW3>HW1 & HW1>HW2 & HW2>HW4,(FormulaData)20,IF(HW1>HW4 & HW4>HW3 & HW3>HW2 | HW3>HW2 & HW2>HW1 & HW1>HW4,(FormulaData)10,(FormulaData)0)))));
			HWCondition1.Name="HWCondition1";
			FormulaData HWCondition2= IF(HW4>HW3 & HW3>HW2 & HW2>HW1,(FormulaData)(-50),IF(HW3>HW4 & HW4>HW2 & HW2>HW1 | HW4>HW2 & HW2>HW3 & HW3>HW1 | HW4>HW3 & HW3>HW1 & HW1>HW2,(FormulaData)(-40),IF(HW3>HW4 & HW4>HW1 & HW1>HW2,(FormulaData)(-30),IF(HW2>HW4 & HW4>HW3 & HW3>HW1 | HW3>HW2 & HW2>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW3 & HW3>HW2 | HW4>HW2 & HW2>HW1 & HW1>HW3,(FormulaData)(-20),IF(HW2>HW3 & HW3>HW4 & HW4>HW1 | HW4>HW1 & HW1>HW2 & HW2>HW3,(FormulaData)(-10),(FormulaData)0)))));
			HWCondition2.Name="HWCondition2";
			FormulaData IDCondition1=IF(ID1>ID2 & ID2>ID3 & ID3>ID4,(FormulaData)5,IF(ID1>ID2 & ID2>ID4 & ID4>ID3 | ID1>ID3 & ID3>ID2 & ID2>ID4 | ID2>ID1 & ID1>ID3 & ID3>ID4,(FormulaData)4,IF(ID2>ID1 & ID1>ID4 & ID4>ID3,(FormulaData)3,IF(ID1>ID3 & ID3>ID4 & ID4>ID2 | ID1>ID4 & ID4>ID2 & ID2>ID3 | ID2>ID3 & ID3>ID1 & ID1>ID4 | ID3>ID1 & ID1>ID2 & ID2>ID4,(FormulaData)2,IF(ID1>ID4 & ID4>ID3 & ID3>ID2 | ID3>ID2 & ID2>ID1 & ID1>ID4,(FormulaData)1,(FormulaData)0)))));
			IDCondition1.Name="IDCondition1";
			FormulaData IDCondition2=IF(ID4>ID3 & ID3>ID2 & ID2>ID1,(FormulaData)(-5),IF(ID3>ID4 & ID4>ID2 & ID2>ID1 | ID4>ID2 & ID2>ID3 & ID3>ID1 | ID4>ID3 & ID3>ID1 & ID1>ID2,(FormulaData)(-4),IF(ID3>ID4 & ID4>ID1 & ID1>ID2,(FormulaData)(-3),IF(ID2>ID4 & ID4>ID3 & ID3>ID1 | ID3>ID2 & ID2>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID3 & ID3>ID2 | ID4>ID2 & ID2>ID1 & ID1>ID3,(FormulaData)(-2),IF(ID2>ID3 & ID3>ID4 & ID4>ID1 | ID4>ID1 & ID1>ID2 & ID2>ID3,(FormulaData)(-1),(FormulaData)0)))));
			IDCondition2.Name="IDCondition2";
			FormulaData IWCondition1=IF(IW1>IW2 & IW2>IW3 & IW3>IW4,(FormulaData)50,IF(IW1>IW2 & IW2>IW4 & IW4>IW3 | IW1>IW3 & IW3>IW2 & IW2>IW4 | IW2>IW1 & IW1>IW3 & IW3>IW4,(FormulaData)40,IF(IW2>IW1 & IW1>IW4 & IW4>IW3,(FormulaData)30,IF(IW1>IW3 & IW3>IW4 & IW4>IW2 | IW1>IW4 & IW4>IW2 & IW2>IW3 | IW2>IW3 & IW3>IW1 & IW1>IW4 | IW3>IW1 & IW1>IW2 & IW2>IW4,(FormulaData)20,IF(IW1>IW4 & IW4>IW3 & IW3>IW2 | IW3>IW2 & IW2>IW1 & IW1>IW4,(FormulaData)10,(FormulaData)0)))));
			IWCondition1.Name="IWCondition1";
			FormulaData IWCondition2= IF(IW4>IW3 & IW3>IW2 & IW2>IW1,(FormulaData)(-50),IF(IW3>IW4 & IW4>IW2 & IW2>IW1 | IW4>IW2 & IW2>IW3 & IW3>IW1 | IW4>IW3 & IW3>IW1 & IW1>IW2,(FormulaData)(-40),IF(IW3>IW4 & IW4>IW1 & IW1>IW2,(FormulaData)(-30),IF(IW2>IW4 & IW4>IW3 & IW3>IW1 | IW3>IW2 & IW2>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW3 & IW3>IW2 | IW4>IW2 & IW2>IW1 & IW1>IW3,(FormulaData)(-20),IF(IW2>IW3 & IW3>IW4 & IW4>IW1 | IW4>IW1 & IW1>IW2 & IW2>IW3,(FormulaData)(-10),(FormulaData)0)))));
			IWCondition2.Name="IWCondition2";
			FormulaData JDCondition1=IF(JD1>JD2 & JD2>JD3 & JD3>JD4,(FormulaData)5,IF(JD1>JD2 & JD2>JD4 & JD4>JD3 | JD1>JD3 & JD3>JD2 & JD2>JD4 | JD2>JD1 & JD1>JD3 & JD3>JD4,(FormulaData)4,IF(JD2>JD1 & JD1>JD4 & JD4>JD3,(FormulaData)3,IF(JD1>JD3 & JD3>JD4 & JD4>JD2 | JD1>JD4 & JD4>JD2 & JD2>JD3 | JD2>JD3 & JD3>JD1 & JD1>JD4 | JD3>JD1 & JD1>JD2 & JD2>JD4,(FormulaData)2,IF(JD1>JD4 & JD4>JD3 & JD3>JD2 | JD3>JD2 & JD2>JD1 & JD1>JD4,(FormulaData)1,(FormulaData)0)))));
			JDCondition1.Name="JDCondition1";
			FormulaData JDCondition2=IF(JD4>JD3 & JD3>JD2 & JD2>JD1,(FormulaData)(-5),IF(JD3>JD4 & JD4>JD2 & JD2>JD1 | JD4>JD2 & JD2>JD3 & JD3>JD1 | JD4>JD3 & JD3>JD1 & JD1>JD2,(FormulaData)(-4),IF(JD3>JD4 & JD4>JD1 & JD1>JD2,(FormulaData)(-3),IF(JD2>JD4 & JD4>JD3 & JD3>JD1 | JD3>JD2 & JD2>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD3 & JD3>JD2 | JD4>JD2 & JD2>JD1 & JD1>JD3,(FormulaData)(-2),IF(JD2>JD3 & JD3>JD4 & JD4>JD1 | JD4>JD1 & JD1>JD2 & JD2>JD3,(FormulaData)(-1),(FormulaData)0)))));
			JDCondition2.Name="JDCondition2";
			FormulaData JWCondition1=IF(JW1>JW2 & JW2>JW3 & JW3>JW4,(FormulaData)50,IF(JW1>JW2 & JW2>JW4 & JW4>JW3 | JW1>JW3 & JW3>JW2 & JW2>JW4 | JW2>JW1 & JW1>JW3 & JW3>JW4,(FormulaData)40,IF(JW2>JW1 & JW1>JW4 & JW4>JW3,(FormulaData)30,IF(JW1>JW3 & JW3>JW4 & JW4>JW2 | JW1>JW4 & JW4>JW2 & JW2>JW3 | JW2>JW3 & JW3>JW1 & JW1>JW4 | JW3>JW1 & JW1>JW2 & JW2>JW4,(FormulaData)20,IF(JW1>JW4 & JW4>JW3 & JW3>JW2 | JW3>JW2 & JW2>JW1 & JW1>JW4,(FormulaData)10,(FormulaData)0)))));
			JWCondition1.Name="JWCondition1";
			FormulaData JWCondition2= IF(JW4>JW3 & JW3>JW2 & JW2>JW1,(FormulaData)(-50),IF(JW3>JW4 & JW4>JW2 & JW2>JW1 | JW4>JW2 & JW2>JW3 & JW3>JW1 | JW4>JW3 & JW3>JW1 & JW1>JW2,(FormulaData)(-40),IF(JW3>JW4 & JW4>JW1 & JW1>JW2,(FormulaData)(-30),IF(JW2>JW4 & JW4>JW3 & JW3>JW1 | JW3>JW2 & JW2>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW3 & JW3>JW2 | JW4>JW2 & JW2>JW1 & JW1>JW3,(FormulaData)(-20),IF(JW2>JW3 & JW3>JW4 & JW4>JW1 | JW4>JW1 & JW1>JW2 & JW2>JW3,(FormulaData)(-10),(FormulaData)0)))));
			JWCondition2.Name="JWCondition2";
			// WT is a group's long score and TT is its long plus short score. TT minus WT is
			// therefore exactly the short score, which is all that the A flags below end up
			// testing.
			FormulaData WT=WCondition1+WCondition2;
			WT.Name="WT";
			FormulaData TT=WCondition1+WCondition2+DCondition1+DCondition2;
			TT.Name="TT";
			FormulaData BWT=BWCondition1+BWCondition2;
			BWT.Name="BWT";
			FormulaData BTT=BWCondition1+BWCondition2+BDCondition1+BDCondition2;
			BTT.Name="BTT";
			FormulaData CWT=CWCondition1+CWCondition2;
			CWT.Name="CWT";
			FormulaData CTT=CWCondition1+CWCondition2+CDCondition1+CDCondition2;
			CTT.Name="CTT";
			FormulaData DWT=DWCondition1+DWCondition2;
			DWT.Name="DWT";
			FormulaData DTT=DWCondition1+DWCondition2+DDCondition1+DDCondition2;
			DTT.Name="DTT";
			FormulaData EWT=EWCondition1+EWCondition2;
			EWT.Name="EWT";
			FormulaData ETT=EWCondition1+EWCondition2+EDCondition1+EDCondition2;
			ETT.Name="ETT";
			FormulaData FWT=FWCondition1+FWCondition2;
			FWT.Name="FWT";
			FormulaData FTT=FWCondition1+FWCondition2+FDCondition1+FDCondition2;
			FTT.Name="FTT";
			FormulaData GWT=GWCondition1+GWCondition2;
			GWT.Name="GWT";
			FormulaData GTT=GWCondition1+GWCondition2+GDCondition1+GDCondition2;
			GTT.Name="GTT";
			FormulaData HWT=HWCondition1+HWCondition2;
			HWT.Name="HWT";
			FormulaData HTT=HWCondition1+HWCondition2+HDCondition1+HDCondition2;
			HTT.Name="HTT";
			FormulaData IWT=IWCondition1+IWCondition2;
			IWT.Name="IWT";
			FormulaData ITT=IWCondition1+IWCondition2+IDCondition1+IDCondition2;
			ITT.Name="ITT";
			FormulaData JWT=JWCondition1+JWCondition2;
			JWT.Name="JWT";
			FormulaData JTT=JWCondition1+JWCondition2+JDCondition1+JDCondition2;
			JTT.Name="JTT";
			// TTTotal and WTTotal average the ten groups with equal weight, so their difference is
			// the mean short score over all groups.
			FormulaData TTTotal= (TT+BTT+CTT+DTT+ETT+FTT+GTT+HTT+ITT+JTT)/(FormulaData)10;
			TTTotal.Name="TTTotal";
			FormulaData WTTotal= (WT+BWT+CWT+DWT+EWT+FWT+GWT+HWT+IWT+JWT)/(FormulaData)10;
			WTTotal.Name="WTTotal";
			// The weighted totals give group A weight 1 up to group J weight 10 and divide by 55,
			// the sum of 1 to 10. Groups built from longer filters therefore count more.
			FormulaData TTTotalW= (TT+(FormulaData)2*BTT+(FormulaData)3*CTT+(FormulaData)4*DTT+(FormulaData)5*ETT+(FormulaData)6*FTT+(FormulaData)7*GTT+(FormulaData)8*HTT+(FormulaData)9*ITT+(FormulaData)10*JTT)/(FormulaData)55;
			TTTotalW.Name="TTTotalW";
			FormulaData WTTotalW= (WT+(FormulaData)2*BWT+(FormulaData)3*CWT+(FormulaData)4*DWT+(FormulaData)5*EWT+(FormulaData)6*FWT+(FormulaData)7*GWT+(FormulaData)8*HWT+(FormulaData)9*IWT+(FormulaData)10*JWT)/(FormulaData)55;
			WTTotalW.Name="WTTotalW";
			// A1 is 1 when TT>=WT, which reduces to DCondition1+DCondition2 >= 0 because the long
			// scores cancel. A short score of exactly 0 counts as 1. Example: a long score of 40
			// and a short score of -2 give TT 38 against WT 40, so A1 is 0. A2 to A10 apply the
			// same test to groups B to J.
			FormulaData A1=IF((TT>=WT),(FormulaData)1,(FormulaData)0);
			A1.Name="A1";
			FormulaData A2=IF((BTT>=BWT),(FormulaData)1,(FormulaData)0);
			A2.Name="A2";
			FormulaData A3=IF((CTT>=CWT),(FormulaData)1,(FormulaData)0);
			A3.Name="A3";
			FormulaData A4=IF((DTT>=DWT),(FormulaData)1,(FormulaData)0);
			A4.Name="A4";
			FormulaData A5=IF((ETT>=EWT),(FormulaData)1,(FormulaData)0);
			A5.Name="A5";
			FormulaData A6=IF((FTT>=FWT),(FormulaData)1,(FormulaData)0);
			A6.Name="A6";
			FormulaData A7=IF((GTT>=GWT),(FormulaData)1,(FormulaData)0);
			A7.Name="A7";
			FormulaData A8=IF((HTT>=HWT),(FormulaData)1,(FormulaData)0);
			A8.Name="A8";
			FormulaData A9=IF((ITT>=IWT),(FormulaData)1,(FormulaData)0);
			A9.Name="A9";
			FormulaData A10=IF((JTT>=JWT),(FormulaData)1,(FormulaData)0);
			A10.Name="A10";
			// A11 is 1 when the ten short scores sum to zero or more. Example: a short score of -5
			// in group A, +1 in group J and 0 elsewhere gives TTTotal minus WTTotal of -0.4, so
			// A11 is 0.
			FormulaData A11=IF((TTTotal>=WTTotal),(FormulaData)1,(FormulaData)0);
			A11.Name="A11";
			// A12 tests the weighted version. With the same scores, the weighted difference is
			// (-5*1 + 1*10)/55, about 0.09, so A12 is 1 while A11 is 0.
			FormulaData A12=IF((TTTotalW>=WTTotalW),(FormulaData)1,(FormulaData)0);
			A12.Name="A12";
			// Closeup uses >= and CloseDn uses <, so on a bar where both closes are available
			// exactly one of them holds. An unchanged close counts as up.
			FormulaData Closeup=CLOSE>=REF(CLOSE,1);
			Closeup.Name="Closeup";
			FormulaData CloseDn=CLOSE<REF(CLOSE,1);
			CloseDn.Name="CloseDn";
			// Mode 1 follows A12 and mode 2 follows A11. Each AA series returns STOCK only on bars
			// that match its mode, flag value and close direction, and NaN elsewhere. In modes 1
			// and 2, AA1 to AA4 cover the four flag and direction pairs, so each bar with a prior
			// close lands in exactly one of them.
			FormulaData AA1=IF((DALDARA==1 & A12==0)&Closeup,STOCK,IF((DALDARA==2 & A11==0)&Closeup,STOCK,(FormulaData)double.NaN));
			AA1.Name="AA1";
			// Up bars get a white brush and down bars a brush in the outline colour, while the
			// outline colour marks the flag: dark red where the flag is 0.
			AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA2=IF((DALDARA==1 & A12==0)&CloseDn,STOCK,IF((DALDARA==2 & A11==0)&CloseDn,STOCK,(FormulaData)double.NaN));
			AA2.Name="AA2";
			AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Flag value 1 in modes 1 and 2 is drawn green, with a white brush on up bars and a
			// green brush on down bars.
			FormulaData AA3=IF((DALDARA==1 & A12==1)&Closeup,STOCK,IF((DALDARA==2 & A11==1)&Closeup,STOCK,(FormulaData)double.NaN));
			AA3.Name="AA3";
			AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData AA4=IF((DALDARA==1 & A12==1)&CloseDn,STOCK,IF((DALDARA==2 & A11==1)&CloseDn,STOCK,(FormulaData)double.NaN));
			AA4.Name="AA4";
			AA4.SetAttrs("width3,MONOSTOCK,BRUSHGreen,COLORGreen");
			// Modes 3 to 7 select groups one to five (A1 to A5), and modes 8 to 12 select groups
			// six to J (A6 to A10). For a given DALDARA value, at most one branch of each nested IF
			// can match.
			FormulaData AA5=IF((DALDARA==3 & A1==0)&Closeup,STOCK,IF((DALDARA==4 & A2==0)&Closeup,STOCK,IF((DALDARA==5 & A3==0)&Closeup,STOCK,IF((DALDARA==6 & A4==0)&Closeup ,STOCK,IF((DALDARA==7 & A5==0)&Closeup ,STOCK, (FormulaData)double.NaN)))));
			AA5.Name="AA5";
			AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA6=IF((DALDARA==3 & A1==0)&CloseDn,STOCK,IF((DALDARA==4 & A2==0)&CloseDn,STOCK,IF((DALDARA==5 & A3==0)&CloseDn,STOCK,IF((DALDARA==6 & A4==0)&CloseDn ,STOCK,IF((DALDARA==7 & A5==0)&CloseDn ,STOCK, (FormulaData)double.NaN)))));
			AA6.Name="AA6";
			AA6.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Flag value 1 in modes 3 to 12 is drawn blue instead of green.
			FormulaData AA7=IF((DALDARA==3 & A1==1)&Closeup,STOCK,IF((DALDARA==4 & A2==1)&Closeup,STOCK,IF((DALDARA==5 & A3==1)&Closeup,STOCK,IF((DALDARA==6 & A4==1)&Closeup ,STOCK,IF((DALDARA==7 & A5==1)&Closeup ,STOCK, (FormulaData)double.NaN)))));
			AA7.Name="AA7";
			AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8=IF((DALDARA==3 & A1==1)&CloseDn,STOCK,IF((DALDARA==4 & A2==1)&CloseDn,STOCK,IF((DALDARA==5 & A3==1)&CloseDn,STOCK,IF((DALDARA==6 & A4==1)&CloseDn ,STOCK,IF((DALDARA==7 & A5==1)&CloseDn ,STOCK, (FormulaData)double.NaN)))));
			AA8.Name="AA8";
			AA8.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
			// AA9 to AA12 repeat the AA5 to AA8 pattern for modes 8 to 12, with the same colours
			// for the same flag and direction.
			FormulaData AA9=IF((DALDARA==8 & A6==0)&Closeup,STOCK,IF((DALDARA==9 & A7==0)&Closeup,STOCK,IF((DALDARA==10 & A8==0)&Closeup,STOCK,IF((DALDARA==11 & A9==0)&Closeup ,STOCK,IF((DALDARA==12 & A10==0)&Closeup ,STOCK, (FormulaData)double.NaN)))));
			AA9.Name="AA9";
			AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA10=IF((DALDARA==8 & A6==0)&CloseDn,STOCK,IF((DALDARA==9 & A7==0)&CloseDn,STOCK,IF((DALDARA==10 & A8==0)&CloseDn,STOCK,IF((DALDARA==11 & A9==0)&CloseDn ,STOCK,IF((DALDARA==12 & A10==0)&CloseDn ,STOCK, (FormulaData)double.NaN)))));
			AA10.Name="AA10";
			AA10.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA11=IF((DALDARA==8 & A6==1)&Closeup,STOCK,IF((DALDARA==9 & A7==1)&Closeup,STOCK,IF((DALDARA==10 & A8==1)&Closeup,STOCK,IF((DALDARA==11 & A9==1)&Closeup ,STOCK,IF((DALDARA==12 & A10==1)&Closeup ,STOCK, (FormulaData)double.NaN)))));
			AA11.Name="AA11";
			AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12=IF((DALDARA==8 & A6==1)&CloseDn,STOCK,IF((DALDARA==9 & A7==1)&CloseDn,STOCK,IF((DALDARA==10 & A8==1)&CloseDn,STOCK,IF((DALDARA==11 & A9==1)&CloseDn ,STOCK,IF((DALDARA==12 & A10==1)&CloseDn ,STOCK, (FormulaData)double.NaN)))));
			AA12.Name="AA12";
			AA12.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 13 ignores the rank flags and compares the close with PLmn and PLmx, the lower
			// and upper of DD and DD1. A close below both is dark red, a close at or above the
			// upper is blue, and a close strictly between them is gold.
			FormulaData AA13=IF((DALDARA==13 & CLOSE<PLmn)&Closeup,STOCK,(FormulaData)double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA14=IF((DALDARA==13 & CLOSE<PLmn)&CloseDn,STOCK,(FormulaData)double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORRed");
			// A close at or above PLmx takes this pair even when DD equals DD1, since PLmx then
			// equals PLmn.
			FormulaData AA15=IF((DALDARA==13 & CLOSE>=PLmx)&Closeup,STOCK,(FormulaData)double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16=IF((DALDARA==13 & CLOSE>=PLmx)&CloseDn,STOCK,(FormulaData)double.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
			// The gold case needs PLmn < CLOSE < PLmx strictly. A close exactly equal to PLmn
			// while below PLmx passes none of the three mode-13 tests, so no AA series carries
			// that bar. Example: DD 10, DD1 10.5 and a close of 10 fall into none.
			FormulaData AA17=IF((DALDARA==13 & CLOSE>PLmn & CLOSE<PLmx)&Closeup,STOCK,(FormulaData)double.NaN);
			AA17.Name="AA17";
			AA17.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18=IF((DALDARA==13 & CLOSE>PLmn & CLOSE<PLmx)&CloseDn,STOCK,(FormulaData)double.NaN);
			AA18.Name="AA18";
			AA18.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text for all eighteen bar series.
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
			
			// Returns 37 series in a fixed order: DD, DD1Line, WD, the two short-pair fills, MID,
			// the four PL and PR fills, the bands from UB4 down through Cen1 to LB4, and then AA1
			// to AA18.
			return new FormulaPackage(new FormulaData[] {  DD,DD1Line,WD,P34,M34,MID,PL1,PL2,PR1,PR2,UB4,UB3,UB2,UB1,Cen1,LB1,LB2,LB3 ,LB4,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18 }, "");
		}
		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}
		/// <summary>
		/// The description is an empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}


}
