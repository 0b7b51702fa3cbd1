/*
 * Draws a chart overlay from one bar series. It has 50- and 200-bar moving averages of the
 * open/close midpoint with shading between them, four ATR-scaled bands around the 200-bar average,
 * a 3/6/18-bar EMA ribbon and 28 conditional series that recolour candles. Run reads every price
 * from the provider it is given and builds intermediate series: trend states, Tenkan/Kijun
 * midpoints, band widths and close direction. It then combines them in IF conditions. For any
 * DALDARA value, every candle series tied to a different value is NaN on every bar. Only the
 * series collected in the final array are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_50_SMA_200_SMA_w_3_6_EMA_Trigger_ATR_Bands : FormulaBase
	{
		/// <summary>
		/// Window length for the Tenkan high/low midpoint. It defaults to 9, with a declared range
		/// of 0..100.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window length for the Kijun high/low midpoint. It defaults to 26, with a declared range
		/// of 0..100.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Compared in Run by exact equality with 1, 2, 3 and 4 to enable one group of candle
		/// series.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_50_SMA_200_SMA_w_3_6_EMA_Trigger_ATR_Bands()
		{
			// Each AddParam passes the name, the default, the minimum and the maximum as strings,
			// then an empty string and the integer parameter type.
			AddParam("Tenkanperiod","9",@"0","100","",FormulaParamType.Int);
			AddParam("KijunPeriod","26",@"0","100","",FormulaParamType.Int);
			// DALDARA selects the bar colouring rule, with a range of 0..4. See the rules below.
			AddParam("DALDARA","1",@"0","4","",FormulaParamType.Int);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any price series such as O, C, H, L or CLOSE is read below.
			this.DataProvider = DP;
			// Midpoint of open and close. For example, O=10 and C=12 give 11.
			FormulaData Price_ = ((O + C) / (FormulaData)2D);
			Price_.Name = "Price";
			// maA is the 50-bar average of the midpoint, and maB below is the 200-bar average of
			// the same series.
			FormulaData maA = FormulaBase.MA(Price_,50d);
			maA.Name = "MA1"
			;
			maA.SetAttrs("Width2,ColorCyan");
			FormulaData maB = FormulaBase.MA(Price_,200d);
			maB.Name = "MA2"
			;
			maB.SetAttrs("Width2,ColorMagenta");
			// Both fills use strict comparisons, so bars where the two averages are exactly equal
			// get neither shade.
			FormulaData fillrgn = FILLRGN(((maA) > (maB)),maA,maB);
			fillrgn.SetAttrs("Brush#1500FFFF");
			FormulaData fillrgn_1 = FILLRGN(((maA) < (maB)),maA,maB);
			fillrgn_1.SetAttrs("Brush#15FF00FF");
			SETTEXTVISIBLE(maA,false);
			SETTEXTVISIBLE(maB,false);
			// These trend averages use CLOSE, not the midpoint, so they can differ from maA/maB.
			// All six state series below compare against them.
			FormulaData mA = FormulaBase.MA(CLOSE,50d);
			mA.Name = "ML1"
			;
			FormulaData mA_1 = FormulaBase.MA(CLOSE,200d);
			mA_1.Name = "ML2"
			;
			// Each state needs one strict ordering of the 50- and 200-bar averages and of the
			// close against each. The six orderings are distinct, and the two missing combinations
			// are impossible. So on a bar with no ties exactly one state is non-zero, and any
			// equality leaves all six at 0.
			FormulaData recP_ = FormulaBase.IF((mA) < (mA_1) & (CLOSE) < (mA_1) & (CLOSE) > (mA),(FormulaData)1D,(FormulaData)0D);
			recP_.Name = "RecP"
			;
			recP_.SetAttrs("ColorLightGreen");
			FormulaData warnP_ = FormulaBase.IF((mA) > (mA_1) & (CLOSE) > (mA_1) & (CLOSE) < (mA),(FormulaData)(-1D),(FormulaData)0D);
			warnP_.Name = "WarnP"
			;
			warnP_.SetAttrs("ColorOrange");
			FormulaData acumP_ = FormulaBase.IF((mA) < (mA_1) & (CLOSE) > (mA_1) & (CLOSE) > (mA),(FormulaData)2D,(FormulaData)0D);
			acumP_.Name = "AcumP"
			;
			acumP_.SetAttrs("ColorGreen");
			FormulaData dispP_ = FormulaBase.IF((mA) > (mA_1) & (CLOSE) < (mA_1) & (CLOSE) < (mA),(FormulaData)(-2D),(FormulaData)0D);
			dispP_.Name = "DispP"
			;
			dispP_.SetAttrs("ColorRed");
			FormulaData bullP_ = FormulaBase.IF((mA) > (mA_1) & (CLOSE) > (mA_1) & (CLOSE) > (mA),(FormulaData)3D,(FormulaData)0D);
			bullP_.Name = "BullP"
			;
			bullP_.SetAttrs("ColorDarkGreen");
			FormulaData bearP_ = FormulaBase.IF((mA) < (mA_1) & (CLOSE) < (mA_1) & (CLOSE) < (mA),(FormulaData)(-3D),(FormulaData)0D);
			bearP_.Name = "BearP"
			;
			bearP_.SetAttrs("ColorDarkRed");
			// Because at most one state is non-zero, Total is that state's value or 0. For
			// example, mA=100, mA_1=110 and CLOSE=105 make only RecP true, so Total=1.
			FormulaData total_ = (((((recP_) + (warnP_)) + (acumP_)) + (dispP_)) + (bullP_)) + (bearP_);
			total_.Name = "Total"
			;
			total_.SetAttrs("Width2,ColorBlack");
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A 9-bar high of
			// 20 and low of 10 give 15.
			FormulaData tenkan_ = ((FormulaBase.HHV(H,TENKANPERIOD) + FormulaBase.LLV(L,TENKANPERIOD)) / (FormulaData)2D);
			tenkan_.Name = "Tenkan"
			;
			tenkan_.SetAttrs("ColorCyan");
			FormulaData kijun_ = ((FormulaBase.HHV(H,KIJUNPERIOD) + FormulaBase.LLV(L,KIJUNPERIOD)) / (FormulaData)2D);
			kijun_.Name = "Kijun"
			;
			kijun_.SetAttrs("ColorMagenta");
			// Orders the two midpoints whichever is higher. Rule 4 uses mnTK_ as the lower edge
			// and mxTK_ as the upper edge.
			FormulaData mnTK_ = FormulaBase.MIN(tenkan_,kijun_);
			mnTK_.Name = "MnTK"
			;
			FormulaData mxTK_ = FormulaBase.MAX(tenkan_,kijun_);
			mxTK_.Name = "MxTK"
			;
			FormulaData blTK_ = ((tenkan_) >= (kijun_));
			blTK_.Name = "BLTK"
			;
			FormulaData brTK_ = ((tenkan_) < (kijun_));
			brTK_.Name = "BRTK"
			;
			FormulaData senkouA_ = FormulaBase.REF((((tenkan_) + (kijun_)) / (FormulaData)2D),KIJUNPERIOD);
			senkouA_.Name = "SenkouA"
			;
			senkouA_.SetAttrs("colorBlue");
			FormulaData senkouB_ = FormulaBase.REF(((FormulaBase.HHV(H,(2D * KIJUNPERIOD)) + FormulaBase.LLV(L,(2D * KIJUNPERIOD))) / (FormulaData)2D),KIJUNPERIOD);
			senkouB_.Name = "SenkouB"
			;
			senkouB_.SetAttrs("Colorred");
			FormulaData mnSAB_ = FormulaBase.MIN(senkouA_,senkouB_);
			mnSAB_.Name = "MnSAB"
			;
			FormulaData mxSAB_ = FormulaBase.MAX(senkouA_,senkouB_);
			mxSAB_.Name = "MxSAB"
			;
			FormulaData blSAB_ = ((senkouA_) >= (senkouB_));
			blSAB_.Name = "BLSAB"
			;
			FormulaData brSAB_ = ((senkouA_) < (senkouB_));
			brSAB_.Name = "BRSAB"
			;
			// Same formula as maB: the 200-bar average of the open/close midpoint, used as the
			// band centre.
			FormulaData base_ = FormulaBase.MA(Price_,200d);
			base_.Name = "Base"
			;
			// Band unit: the 10-bar ATR times 1.3, then averaged over 200 bars in tR_ so the band
			// width changes slowly.
			FormulaData a_ = ((FormulaData)1.3D * ATR(10d));
			a_.Name = "A"
			;
			FormulaData tR_ = FormulaBase.MA(a_,200d);
			tR_.Name = "TR"
			;
			// Upper and lower bands sit symmetrically at 1.618, 2.618, 4.25 and 6.85 units from
			// base_. With base_=100 and tR_=2, UB1..UB4 are 103.236, 105.236, 108.5 and 113.7, and
			// LB1..LB4 mirror them below 100.
			FormulaData uB4_ = (base_) + (((FormulaData)6.85D) * (tR_));
			uB4_.Name = "UB4"
			;
			uB4_.SetAttrs("crossdot,colorViolet");
			FormulaData uB3_ = (base_) + (((FormulaData)4.25D) * (tR_));
			uB3_.Name = "UB3"
			;
			uB3_.SetAttrs("ColorOrange");
			FormulaData uB2_ = (base_) + (((FormulaData)2.618D) * (tR_));
			uB2_.Name = "UB2"
			;
			uB2_.SetAttrs("crossdot,ColorViolet");
			FormulaData uB1_ = (base_) + (((FormulaData)1.618D) * (tR_));
			uB1_.Name = "UB1"
			;
			uB1_.SetAttrs("ColorOrange");
			FormulaData cen_ = base_.Clone();
			cen_.Name = "Cen"
			;
			cen_.SetAttrs("Width2,ColorBlack");
			FormulaData lB1_ = (base_) - (((FormulaData)1.618D) * (tR_));
			lB1_.Name = "LB1"
			;
			lB1_.SetAttrs("ColorOrange");
			FormulaData lB2_ = (base_) - (((FormulaData)2.618D) * (tR_));
			lB2_.Name = "LB2"
			;
			lB2_.SetAttrs("crossdot,ColorViolet");
			FormulaData lB3_ = (base_) - (((FormulaData)4.25D) * (tR_));
			lB3_.Name = "LB3"
			;
			lB3_.SetAttrs("ColorOrange");
			FormulaData lB4_ = (base_) - (((FormulaData)6.85D) * (tR_));
			lB4_.Name = "LB4"
			;
			lB4_.SetAttrs("Crossdot,ColorViolet");
			// Each B line shows the upper band when both of the last two closes are at or above
			// base_, and the lower band when both are below. Otherwise it is NaN, leaving a gap.
			// With base_=100 and closes 101 then 99, each count is 1, so B1 is NaN. Closes 101
			// then 102 give a count of 2, so B1 is UB1.
			FormulaData b1 = FormulaBase.IF((FormulaBase.SUM(((CLOSE) >= (base_)),2d) > (FormulaData)1D),uB1_,FormulaBase.IF((FormulaBase.SUM(((CLOSE) < (base_)),2d) > (FormulaData)1D),lB1_,(FormulaData)double.NaN));
			b1.Name = "B1"
			;
			b1.SetAttrs("Width2,ColorBlack");
			FormulaData b2 = FormulaBase.IF((FormulaBase.SUM(((CLOSE) >= (base_)),2d) > (FormulaData)1D),uB2_,FormulaBase.IF((FormulaBase.SUM(((CLOSE) < (base_)),2d) > (FormulaData)1D),lB2_,(FormulaData)double.NaN));
			b2.Name = "B2"
			;
			b2.SetAttrs("Width2,ColorBlack");
			FormulaData b3 = FormulaBase.IF((FormulaBase.SUM(((CLOSE) >= (base_)),2d) > (FormulaData)1D),uB3_,FormulaBase.IF((FormulaBase.SUM(((CLOSE) < (base_)),2d) > (FormulaData)1D),lB3_,(FormulaData)double.NaN));
			b3.Name = "B3"
			;
			b3.SetAttrs("Width2,ColorBlack");
			FormulaData b4 = FormulaBase.IF((FormulaBase.SUM(((CLOSE) >= (base_)),2d) > (FormulaData)1D),uB4_,FormulaBase.IF((FormulaBase.SUM(((CLOSE) < (base_)),2d) > (FormulaData)1D),lB4_,(FormulaData)double.NaN));
			b4.Name = "B4"
			;
			b4.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(b1,false);
			SETTEXTVISIBLE(b2,false);
			SETTEXTVISIBLE(b3,false);
			SETTEXTVISIBLE(b4,false);
			// The 3- and 6-bar EMAs feed rule 3 through pLmx_/pLmn_. The 18-bar EMA is only drawn,
			// wider and in a different colour.
			FormulaData a1_ = FormulaBase.EMA(CLOSE,3d);
			a1_.Name = "A1"
			;
			a1_.SetAttrs("Width2,ColorDarkGreen");
			FormulaData a2_ = FormulaBase.EMA(CLOSE,6d);
			a2_.Name = "A2"
			;
			a2_.SetAttrs("Width2,ColorDarkGreen");
			FormulaData a3_ = FormulaBase.EMA(CLOSE,18d);
			a3_.Name = "A3"
			;
			a3_.SetAttrs("Width3,ColorDarkRed");
			// Upper and lower edges of the 3/6 EMA pair, taken whichever EMA is higher.
			FormulaData pLmx_ = FormulaBase.MAX(a1_,a2_);
			pLmx_.Name = "PLmx"
			;
			FormulaData pLmn_ = FormulaBase.MIN(a1_,a2_);
			pLmn_.Name = "PLmn"
			;
			SETTEXTVISIBLE(a1_,false);
			SETTEXTVISIBLE(a2_,false);
			SETTEXTVISIBLE(a3_,false);
			// Like the average fills, strict comparisons leave bars where the two EMAs are equal
			// unshaded.
			FormulaData fillrgn_2 = FILLRGN(((a1_) > (a2_)),a1_,a2_);
			fillrgn_2.SetAttrs("Brush#5000FF00");
			FormulaData fillrgn_3 = FILLRGN(((a1_) < (a2_)),a1_,a2_);
			fillrgn_3.SetAttrs("Brush#80008000");
			// Closeup_ and CloseDn_ are exact complements, and an unchanged close counts as up. In
			// every rule, the up series uses a white brush and the down series uses a brush in its
			// outline colour.
			FormulaData closeup_ = ((CLOSE) >= (FormulaBase.REF(CLOSE,1d)));
			closeup_.Name = "Closeup"
			;
			FormulaData closeDn_ = ((CLOSE) < (FormulaBase.REF(CLOSE,1d)));
			closeDn_.Name = "CloseDn"
			;
			// Setting DALDARA picks one colouring rule. 1 uses the sign of Total, 2 uses the six
			// states, 3 uses the 3/6 EMA ribbon, and 4 uses the Tenkan/Kijun pair. Any other value
			// in the 0..4 range, such as 0, colours no bar. The condition "Total >= 0" also counts
			// Total == 0 as up, so bars with no state are coloured blue.
			FormulaData a_1 = FormulaBase.IF((FormulaData)(DALDARA == 1D) & (total_) >= (FormulaData)0D & closeup_,STOCK,(FormulaData)double.NaN);
			a_1.Name = "AA1"
			;
			a_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData a_2 = FormulaBase.IF((FormulaData)(DALDARA == 1D) & (total_) >= (FormulaData)0D & closeDn_,STOCK,(FormulaData)double.NaN);
			a_2.Name = "AA2"
			;
			a_2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData a_3 = FormulaBase.IF((FormulaData)(DALDARA == 1D) & (total_) < (FormulaData)0D & closeup_,STOCK,(FormulaData)double.NaN);
			a_3.Name = "AA3"
			;
			a_3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData a_4 = FormulaBase.IF((FormulaData)(DALDARA == 1D) & (total_) < (FormulaData)0D & closeDn_,STOCK,(FormulaData)double.NaN);
			a_4.Name = "AA4"
			;
			a_4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Rule 2 tests each state against its own value. Bars with Total 0 caused by ties
			// match none of AA5..AA16 and stay uncoloured, whereas rule 1 colours them blue.
			FormulaData a_5 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (recP_) == (FormulaData)1D & closeup_,STOCK,(FormulaData)double.NaN);
			a_5.Name = "AA5"
			;
			a_5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
			FormulaData a_6 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (recP_) == (FormulaData)1D & closeDn_,STOCK,(FormulaData)double.NaN);
			a_6.Name = "AA6"
			;
			a_6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
			FormulaData a_7 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (warnP_) == (FormulaData)(-1D) & closeup_,STOCK,(FormulaData)double.NaN);
			a_7.Name = "AA7"
			;
			a_7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
			FormulaData a_8 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (warnP_) == (FormulaData)(-1D) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_8.Name = "AA8"
			;
			a_8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
			FormulaData a_9 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (acumP_) == (FormulaData)2D & closeup_,STOCK,(FormulaData)double.NaN);
			a_9.Name = "AA9"
			;
			a_9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData a_10 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (acumP_) == (FormulaData)2D & closeDn_,STOCK,(FormulaData)double.NaN);
			a_10.Name = "AA10"
			;
			a_10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			FormulaData a_11 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (dispP_) == (FormulaData)(-2D) & closeup_,STOCK,(FormulaData)double.NaN);
			a_11.Name = "AA11"
			;
			a_11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData a_12 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (dispP_) == (FormulaData)(-2D) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_12.Name = "AA12"
			;
			a_12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData a_13 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (bullP_) == (FormulaData)3D & closeup_,STOCK,(FormulaData)double.NaN);
			a_13.Name = "AA13"
			;
			a_13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData a_14 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (bullP_) == (FormulaData)3D & closeDn_,STOCK,(FormulaData)double.NaN);
			a_14.Name = "AA14"
			;
			a_14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData a_15 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (bearP_) == (FormulaData)(-3D) & closeup_,STOCK,(FormulaData)double.NaN);
			a_15.Name = "AA15"
			;
			a_15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData a_16 = FormulaBase.IF((FormulaData)(DALDARA == 2D) & (bearP_) == (FormulaData)(-3D) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_16.Name = "AA16"
			;
			a_16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Rule 3 applies the same three zones to the lines of the 3- and 6-bar EMAs. Below the
			// lower line is red, at or above the upper line is blue, and between them (or on the
			// lower line) is gold.
			FormulaData a_17 = FormulaBase.IF((FormulaData)(DALDARA == 3D) & (CLOSE) < (pLmn_) & closeup_,STOCK,(FormulaData)double.NaN);
			a_17.Name = "AA17"
			;
			a_17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData a_18 = FormulaBase.IF((FormulaData)(DALDARA == 3D) & (CLOSE) < (pLmn_) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_18.Name = "AA18"
			;
			a_18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData a_19 = FormulaBase.IF((FormulaData)(DALDARA == 3D) & (CLOSE) >= (pLmx_) & closeup_,STOCK,(FormulaData)double.NaN);
			a_19.Name = "AA19"
			;
			a_19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData a_20 = FormulaBase.IF((FormulaData)(DALDARA == 3D) & (CLOSE) >= (pLmx_) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_20.Name = "AA20"
			;
			a_20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData a_21 = FormulaBase.IF((FormulaData)(DALDARA == 3D) & (CLOSE) >= (pLmn_) & (CLOSE) < (pLmx_) & closeup_,STOCK,(FormulaData)double.NaN);
			a_21.Name = "AA21"
			;
			a_21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData a_22 = FormulaBase.IF((FormulaData)(DALDARA == 3D) & (CLOSE) >= (pLmn_) & (CLOSE) < (pLmx_) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_22.Name = "AA22"
			;
			a_22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Under rule 4, a close below both Tenkan and Kijun is coloured red, and a close at or
			// above both is coloured blue. A close between them (or on mnTK_) is coloured gold.
			FormulaData a_23 = FormulaBase.IF((FormulaData)(DALDARA == 4D) & (CLOSE) < (mnTK_) & closeup_,STOCK,(FormulaData)double.NaN);
			a_23.Name = "AA23"
			;
			a_23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData a_24 = FormulaBase.IF((FormulaData)(DALDARA == 4D) & (CLOSE) < (mnTK_) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_24.Name = "AA24"
			;
			a_24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData a_25 = FormulaBase.IF((FormulaData)(DALDARA == 4D) & (CLOSE) >= (mxTK_) & closeup_,STOCK,(FormulaData)double.NaN);
			a_25.Name = "AA25"
			;
			a_25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData a_26 = FormulaBase.IF((FormulaData)(DALDARA == 4D) & (CLOSE) >= (mxTK_) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_26.Name = "AA26"
			;
			a_26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData a_27 = FormulaBase.IF((FormulaData)(DALDARA == 4D) & (CLOSE) >= (mnTK_) & (CLOSE) < (mxTK_) & closeup_,STOCK,(FormulaData)double.NaN);
			a_27.Name = "AA27"
			;
			a_27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData a_28 = FormulaBase.IF((FormulaData)(DALDARA == 4D) & (CLOSE) >= (mnTK_) & (CLOSE) < (mxTK_) & closeDn_,STOCK,(FormulaData)double.NaN);
			a_28.Name = "AA28"
			;
			a_28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hides the value text of all 28 candle series, matching the hidden text on the
			// averages, B lines and EMAs.
			SETTEXTVISIBLE(a_1,false);
			SETTEXTVISIBLE(a_2,false);
			SETTEXTVISIBLE(a_3,false);
			SETTEXTVISIBLE(a_4,false);
			SETTEXTVISIBLE(a_5,false);
			SETTEXTVISIBLE(a_6,false);
			SETTEXTVISIBLE(a_7,false);
			SETTEXTVISIBLE(a_8,false);
			SETTEXTVISIBLE(a_9,false);
			SETTEXTVISIBLE(a_10,false);
			SETTEXTVISIBLE(a_11,false);
			SETTEXTVISIBLE(a_12,false);
			SETTEXTVISIBLE(a_13,false);
			SETTEXTVISIBLE(a_14,false);
			SETTEXTVISIBLE(a_15,false);
			SETTEXTVISIBLE(a_16,false);
			SETTEXTVISIBLE(a_17,false);
			SETTEXTVISIBLE(a_18,false);
			SETTEXTVISIBLE(a_19,false);
			SETTEXTVISIBLE(a_20,false);
			SETTEXTVISIBLE(a_21,false);
			SETTEXTVISIBLE(a_22,false);
			SETTEXTVISIBLE(a_23,false);
			SETTEXTVISIBLE(a_24,false);
			SETTEXTVISIBLE(a_25,false);
			SETTEXTVISIBLE(a_26,false);
			SETTEXTVISIBLE(a_27,false);
			SETTEXTVISIBLE(a_28,false);
			// Series are returned in this order. Total, the states, Tenkan/Kijun and the UB/LB
			// bands feed conditions but are not in the array themselves.
			return new FormulaPackage(new FormulaData[] { maA, maB, fillrgn, fillrgn_1, b1, b2, b3, b4, a1_, a2_, a3_, fillrgn_2, fillrgn_3, a_1, a_2, a_3, a_4, a_5, a_6, a_7, a_8, a_9, a_10, a_11, a_12, a_13, a_14, a_15, a_16, a_17, a_18, a_19, a_20, a_21, a_22, a_23, a_24, a_25, a_26, a_27, a_28 }, "");
						
		}
		
		
		/// <summary>
		/// Short name shown for the formula. The description is an empty string.
		/// </summary>
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }
		
	}
}
