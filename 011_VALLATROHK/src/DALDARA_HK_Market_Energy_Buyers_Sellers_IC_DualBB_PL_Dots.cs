/*
 * Draws a price overlay built from one-bar-lagged typical-price averages: two Bollinger-style band
 * pairs, the Tenkan/Kijun/Senkou lines with their cloud fills, and a short DD/DD1 line pair. It
 * also recolours bars according to the DALDARA mode. The constructor registers ten parameters. Run
 * reads the public fields with matching names, builds every series from the price data in one
 * pass, and returns 42 of them. Modes 1 to 10 compare smoothed buying and selling distances over a
 * 5·DALDARA-bar window, mode 11 tests the close against the DD/DD1 pair, and mode 12 tests it
 * against Tenkan/Kijun. Nothing is kept between calls to Run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Silences code-analysis rule CA1502 (excessive complexity) for the whole class.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No one will maintain this sample")]
	[UserCategory("HK")]
	public class DALDARA_HK_Market_Energy_Buyers_Sellers_IC_DualBB_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window for the Tenkan midpoint of highest high and lowest low (default 9).
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Drives the Kijun window and the lag of both Senkou lines. It is negated for the Chikou
		/// offset and doubled for the Senkou B window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// 0 turns the Chikou series into NaN so it draws nothing; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Averaging and deviation window for the second, longer band pair (default 60).
		/// </summary>
		public double BBN2;
		/// <summary>
		/// Deviation multiplier for the inner lines HL2/LL2 of the second band pair (default 1).
		/// </summary>
		public double PZ1;
		/// <summary>
		/// Deviation multiplier shared by the first band pair and the outer lines HL22/LL22 of the
		/// second pair (default 2).
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Bar-colouring mode. 1 to 10 selects a buy/sell window of 5·DALDARA bars, 11 and 12 use
		/// line-based rules, and any other value colours no bars.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// 1 measures pressure from the close; any other value measures it from the bar's low or
		/// high against the previous bar's extreme.
		/// </summary>
		public double TYPE;
		/// <summary>
		/// Smoothing length for the buy and sell distances before they are compared (default 150).
		/// </summary>
		public double LENGTH;
		/// <summary>
		/// Averaging and deviation window for the first, shorter band pair (default 20).
		/// </summary>
		public double BBN1;


		/// <summary>
		/// Each parameter is given as name, default, minimum and maximum. DALDARA runs from 0 to 12,
		/// covering the ten lookback windows plus the two line-based modes 11 and 12.
		/// </summary>
		public DALDARA_HK_Market_Energy_Buyers_Sellers_IC_DualBB_PL_Dots ()
		{
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "200", "");
			AddParam("Chikou_Plt", "0", "0", "1", "");
			AddParam("BBN2", "60", "20", "100", "");
			AddParam("Pz1", "1", ".8", "2", "");
			AddParam("Pz2", "2", "1.8", "3", "");
			AddParam("DALDARA", "2", "0", "12", "");
			AddParam("Type", "1", "1", "2", "");
			AddParam("Length", "150", "100", "200", "");
			AddParam("BBN1", "20", "10", "100", "");



		}


		/// <summary>
		/// Assigning DP comes first so that H, L, C, CLOSE and the other price series used below
		/// are read from the provider passed in.
		/// </summary>
		public override FormulaPackage Run (JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

                        // The centre is the previous bar's BBN1-bar mean of (H+L+C)/3, while the
                        // width uses the population deviation of CLOSE on the current bar. With
                        // MID1 = 100, deviation 1.5 and PZ2 = 2, HL1 = 103 and LL1 = 97.
                        FormulaData MID1 = REF(MA((H+L+C)/3,BBN1),1); MID1.Name="MID1"; MID1.SetAttrs("Width3,ColorBrown");
                        FormulaData HL1 = MID1 +PZ2*STDP(CLOSE,BBN1); HL1.Name="HL1";HL1.SetAttrs("Width2,ColorDarkOrange");
                        FormulaData LL1 = MID1 -PZ2*STDP(CLOSE,BBN1); LL1.Name="LL1";LL1.SetAttrs("Width2,ColorDarkOrange");
                        FormulaData MID2 = REF(MA((H+L+C)/3,BBN2),1); MID2.Name="MID2";MID2.SetAttrs("Width3,ColorBlue");
                        FormulaData HL2 = MID2 +PZ1*STDP(CLOSE,BBN2); HL2.Name="HL2";HL2.SetAttrs("Width2,ColorBlack");
                        FormulaData LL2 = MID2 -PZ1*STDP(CLOSE,BBN2); LL2.Name="LL2";LL2.SetAttrs("Width2,ColorBlack");
                        FormulaData HL22 = MID2 +PZ2*STDP(CLOSE,BBN2); HL22.Name="HL22";HL22.SetAttrs("Width2,ColorBlack");
                        FormulaData LL22 = MID2 -PZ2*STDP(CLOSE,BBN2); LL22.Name="LL22";LL22.SetAttrs("Width2,ColorBlack");

                        // Only the value labels are hidden; the lines are still returned and
                        // drawn.
                        SETTEXTVISIBLE(MID1,false);
                        SETTEXTVISIBLE(HL1,false);
                        SETTEXTVISIBLE(LL1,false);
                        SETTEXTVISIBLE(MID2,false);
                        SETTEXTVISIBLE(HL2,false);
                        SETTEXTVISIBLE(LL2,false);
                        SETTEXTVISIBLE(HL22,false);
                        SETTEXTVISIBLE(LL22,false);

                        // Shades only the stretches where the short band's edge lies outside the
                        // long band's outer edge: HL1 above HL22 at the top, LL1 below LL22 at the
                        // bottom.
                        FormulaData UPPER = FILLRGN(HL1>HL22,HL1,HL22); UPPER.SetAttrs("Brush#45A9A9A9");
                        FormulaData LOWER = FILLRGN(LL1<LL22,LL1,LL22); LOWER.SetAttrs("Brush#45A9A9A9");



			// Tenkan-Sen - Kijun Sen
			FormulaData _TenkanS = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; _TenkanS.Name = "Tenkan"; _TenkanS.SetAttrs("ColorCyan");
			// Same midpoint rule as Tenkan, but over KIJUNPERIOD bars. For example, a 26-bar high
			// of 110 and low of 100 give 105.
			FormulaData _KijunS = (HHV(H,KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; _KijunS.Name="Kijun"; _KijunS.SetAttrs("ColorMagenta");
			// Chikou Span - Chiken Span
			FormulaData _Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); _Chikou.Name = "Chikou"; _Chikou.SetAttrs("ColorBlack");

                        // These envelopes feed the A1/A2 fills and the DALDARA 12 bands.
                        FormulaData MnTK=MIN(_TenkanS,_KijunS); MnTK.Name="MnTK";
                        FormulaData MxTK=MAX(_TenkanS,_KijunS); MxTK.Name="MxTK";

                        FormulaData BLTK=_TenkanS>=_KijunS; BLTK.Name="BLTK";
                        FormulaData BRTK=_TenkanS<_KijunS; BRTK.Name="BRTK";


                // Senkou Span A, B (Cloud)  
			FormulaData _SenkouA = REF((_TenkanS + _KijunS) / 2, KIJUNPERIOD); _SenkouA.Name = "SenkouA";_SenkouA.SetAttrs("colorBlue");
			// Senkou B takes the midpoint over twice the Kijun window (52 bars at the defaults)
			// and applies the same KIJUNPERIOD lag as Senkou A.
			FormulaData _SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD); _SenkouB.Name = "SenkouB";_SenkouB.SetAttrs("Colorred");
                        // MnSAB and MxSAB are the bottom and top of the cloud on each bar,
                        // whichever Senkou line is higher.
                        FormulaData MnSAB=MIN(_SenkouA,_SenkouB); MnSAB.Name="MnSAB";
                        FormulaData MxSAB=MAX(_SenkouA,_SenkouB); MxSAB.Name="MxSAB";

                        FormulaData BLSAB=_SenkouA>=_SenkouB; BLSAB.Name="BLSAB";
                        FormulaData BRSAB=_SenkouA<_SenkouB; BRSAB.Name="BRSAB";



                        // A1 fills between the lower Tenkan/Kijun line and the cloud top only
                        // while both lines are above the cloud. A2 fills between the higher line
                        // and the cloud bottom only while both are below it.
                        FormulaData A1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB); A1.SetAttrs("Brush#307FFF00");
                        FormulaData A2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB); A2.SetAttrs("Brush#30F4A460");

			// The two cloud fills use strict comparisons. On a bar where Senkou A equals Senkou B
			// neither condition holds, so that bar is left unshaded.
			FormulaData _CloudU = FILLRGN(_SenkouA > _SenkouB, _SenkouA, _SenkouB); _CloudU.SetAttrs("Brush#300000FF");
			FormulaData _CloudD = FILLRGN(_SenkouB > _SenkouA, _SenkouA, _SenkouB); _CloudD.SetAttrs("Brush#30FF0000");

                        // The same pair of strict tests between Tenkan and Kijun, with its own two
                        // brushes. Bars where the two lines are equal get no fill.
                        FormulaData _KumoU = FILLRGN(_TenkanS > _KijunS, _TenkanS, _KijunS); _KumoU.SetAttrs("Brush#3500FFFF");
                        FormulaData _KumoD = FILLRGN(_KijunS > _TenkanS, _TenkanS, _KijunS); _KumoD.SetAttrs("Brush#30FF00FF");

                        // Only the labels are hidden; all five Ichimoku lines stay in the returned
                        // package.
                        SETTEXTVISIBLE(_TenkanS,false);
			SETTEXTVISIBLE(_KijunS,false);
        		SETTEXTVISIBLE(_Chikou,false);
        		SETTEXTVISIBLE(_SenkouA,false);
        		SETTEXTVISIBLE(_SenkouB,false);

                        // DD is the previous bar's 3-bar typical-price average and DD1 lags it by
                        // one more bar. PLmx and PLmn are the upper and lower of the pair that DALDARA
                        // 11 tests the close against.
                        FormulaData DD = REF(MA((H+L+C)/3,3),1); DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
                        // DD1 feeds only PLmx/PLmn and the fills below.
                        FormulaData DD1 = REF(DD,1); DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
                        // WD is the previous bar's 15-bar typical-price average. It is drawn but
                        // used in no condition.
                        FormulaData WD = REF(MA((H+L+C)/3,15),1); WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");

                        FormulaData PLmx = MAX(DD,DD1); PLmx.Name= "PLmx";
                        FormulaData PLmn = MIN(DD,DD1); PLmn.Name="PLmn";

                        SETTEXTVISIBLE(DD,false); SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);

                        // PLU shades while DD is above DD1 and PLU1 while it is below, with
                        // different brushes. Equal values leave that bar unshaded.
                        FormulaData PLU = FILLRGN(DD>DD1,DD,DD1); PLU.SetAttrs("Brush#5000FF00");
                        FormulaData PLU1 = FILLRGN(DD<DD1,DD,DD1); PLU1.SetAttrs("Brush#80008000");

                        // With TYPE 1, VBuy is the distance of the close above the lowest low of
                        // the last N bars (N = 5 here, 10 for VBuy2, up to 50). A 5-bar low of 95
                        // and a close of 100 give 5. Otherwise it is the bar's low minus the
                        // previous bar's N-bar lowest low, which turns negative when the bar sets
                        // a new low.
                        FormulaData VBuy1 = IF(TYPE==1,CLOSE-LLV(LOW,5),LOW-REF(LLV(LOW,5),1)); VBuy1.Name="VBuy1";
                        FormulaData VBuy2 = IF(TYPE==1,CLOSE-LLV(LOW,10),LOW-REF(LLV(LOW,10),1)); VBuy2.Name="VBuy2";
                        FormulaData VBuy3 = IF(TYPE==1,CLOSE-LLV(LOW,15),LOW-REF(LLV(LOW,15),1)); VBuy3.Name="VBuy3";
                        FormulaData VBuy4 = IF(TYPE==1,CLOSE-LLV(LOW,20),LOW-REF(LLV(LOW,20),1)); VBuy4.Name="VBuy4";
                        FormulaData VBuy5 = IF(TYPE==1,CLOSE-LLV(LOW,25),LOW-REF(LLV(LOW,25),1)); VBuy5.Name="VBuy5";
                        FormulaData VBuy6 = IF(TYPE==1,CLOSE-LLV(LOW,30),LOW-REF(LLV(LOW,30),1)); VBuy6.Name="VBuy6";
                        FormulaData VBuy7 = IF(TYPE==1,CLOSE-LLV(LOW,35),LOW-REF(LLV(LOW,35),1)); VBuy7.Name="VBuy7";
                        FormulaData VBuy8 = IF(TYPE==1,CLOSE-LLV(LOW,40),LOW-REF(LLV(LOW,40),1)); VBuy8.Name="VBuy8";
                        FormulaData VBuy9 = IF(TYPE==1,CLOSE-LLV(LOW,45),LOW-REF(LLV(LOW,45),1)); VBuy9.Name="VBuy9";
                        FormulaData VBuy10 = IF(TYPE==1,CLOSE-LLV(LOW,50),LOW-REF(LLV(LOW,50),1)); VBuy10.Name="VBuy10";

                        // Every buy distance is smoothed over the same LENGTH bars, whatever its
                        // own window.
                        FormulaData AvgBP1 = SMA(VBuy1,LENGTH); AvgBP1.Name="AvgBP1";
                        FormulaData AvgBP2 = SMA(VBuy2,LENGTH); AvgBP2.Name="AvgBP2";
                        FormulaData AvgBP3 = SMA(VBuy3,LENGTH); AvgBP3.Name="AvgBP3";
                        FormulaData AvgBP4 = SMA(VBuy4,LENGTH); AvgBP4.Name="AvgBP4";
                        FormulaData AvgBP5 = SMA(VBuy5,LENGTH); AvgBP5.Name="AvgBP5";
                        FormulaData AvgBP6 = SMA(VBuy6,LENGTH); AvgBP6.Name="AvgBP6";
                        FormulaData AvgBP7 = SMA(VBuy7,LENGTH); AvgBP7.Name="AvgBP7";
                        FormulaData AvgBP8 = SMA(VBuy8,LENGTH); AvgBP8.Name="AvgBP8";
                        FormulaData AvgBP9 = SMA(VBuy9,LENGTH); AvgBP9.Name="AvgBP9";
                        FormulaData AvgBP10 = SMA(VBuy10,LENGTH); AvgBP10.Name="AvgBP10";

                        // The divisor is twice the smoothed distance. When that is exactly 0, 1 is
                        // used instead so that BuyPCT below never divides by zero.
                        FormulaData VarZB1=IF(2*AvgBP1==0,1,2*AvgBP1); VarZB1.Name="VarZB1";
                        FormulaData VarZB2=IF(2*AvgBP2==0,1,2*AvgBP2); VarZB2.Name="VarZB2";
                        FormulaData VarZB3=IF(2*AvgBP3==0,1,2*AvgBP3); VarZB3.Name="VarZB3";
                        FormulaData VarZB4=IF(2*AvgBP4==0,1,2*AvgBP4); VarZB4.Name="VarZB4";
                        FormulaData VarZB5=IF(2*AvgBP5==0,1,2*AvgBP5); VarZB5.Name="VarZB5";
                        FormulaData VarZB6=IF(2*AvgBP6==0,1,2*AvgBP6); VarZB6.Name="VarZB6";
                        FormulaData VarZB7=IF(2*AvgBP7==0,1,2*AvgBP7); VarZB7.Name="VarZB7";
                        FormulaData VarZB8=IF(2*AvgBP8==0,1,2*AvgBP8); VarZB8.Name="VarZB8";
                        FormulaData VarZB9=IF(2*AvgBP9==0,1,2*AvgBP9); VarZB9.Name="VarZB9";
                        FormulaData VarZB10=IF(2*AvgBP10==0,1,2*AvgBP10); VarZB10.Name="VarZB10";

                        // BuyPCT gives the current distance as a percentage of the divisor. With
                        // AvgBP1 = 2.5 the divisor is 5, so VBuy1 = 5 gives 200; with a zero
                        // average the result is VBuy1 · 100.
                        FormulaData BuyPCT1 = VBuy1/VarZB1*100; BuyPCT1.Name="BuyPCT1";
                        FormulaData BuyPCT2 = VBuy2/VarZB2*100; BuyPCT2.Name="BuyPCT2";
                        FormulaData BuyPCT3 = VBuy3/VarZB3*100; BuyPCT3.Name="BuyPCT3";
                        FormulaData BuyPCT4 = VBuy4/VarZB4*100; BuyPCT4.Name="BuyPCT4";
                        FormulaData BuyPCT5 = VBuy5/VarZB5*100; BuyPCT5.Name="BuyPCT5";
                        FormulaData BuyPCT6 = VBuy6/VarZB6*100; BuyPCT6.Name="BuyPCT6";
                        FormulaData BuyPCT7 = VBuy7/VarZB7*100; BuyPCT7.Name="BuyPCT7";
                        FormulaData BuyPCT8 = VBuy8/VarZB8*100; BuyPCT8.Name="BuyPCT8";
                        FormulaData BuyPCT9 = VBuy9/VarZB9*100; BuyPCT9.Name="BuyPCT9";
                        FormulaData BuyPCT10 = VBuy10/VarZB10*100; BuyPCT10.Name="BuyPCT10";

                        // The mirror of VBuy. With TYPE 1 it is how far the close sits below the
                        // highest high of the window; otherwise it is the previous bar's highest
                        // high minus this bar's high, negative on a new high.
                        FormulaData VSell1 = IF(TYPE==1,HHV(HIGH,5)-CLOSE,REF(HHV(HIGH,5),1)-HIGH); VSell1.Name="VSell1";
			FormulaData VSell2 = IF(TYPE==1,HHV(HIGH,10)-CLOSE,REF(HHV(HIGH,10),1)-HIGH); VSell2.Name="VSell2";
			FormulaData VSell3 = IF(TYPE==1,HHV(HIGH,15)-CLOSE,REF(HHV(HIGH,15),1)-HIGH); VSell3.Name="VSell3";
			FormulaData VSell4 = IF(TYPE==1,HHV(HIGH,20)-CLOSE,REF(HHV(HIGH,20),1)-HIGH); VSell4.Name="VSell4";
			FormulaData VSell5 = IF(TYPE==1,HHV(HIGH,25)-CLOSE,REF(HHV(HIGH,25),1)-HIGH); VSell5.Name="VSell5";
			FormulaData VSell6 = IF(TYPE==1,HHV(HIGH,30)-CLOSE,REF(HHV(HIGH,30),1)-HIGH); VSell6.Name="VSell6";
			FormulaData VSell7 = IF(TYPE==1,HHV(HIGH,35)-CLOSE,REF(HHV(HIGH,35),1)-HIGH); VSell7.Name="VSell7";
			FormulaData VSell8 = IF(TYPE==1,HHV(HIGH,40)-CLOSE,REF(HHV(HIGH,40),1)-HIGH); VSell8.Name="VSell8";
			FormulaData VSell9 = IF(TYPE==1,HHV(HIGH,45)-CLOSE,REF(HHV(HIGH,45),1)-HIGH); VSell9.Name="VSell9";
			FormulaData VSell10 = IF(TYPE==1,HHV(HIGH,50)-CLOSE,REF(HHV(HIGH,50),1)-HIGH); VSell10.Name="VSell10";

                        // Smoothed over LENGTH exactly like the buy side, so BuyPCT and SellPCT
                        // for one window stay on a comparable scale.
                        FormulaData AvgSP1 = SMA(VSell1,LENGTH); AvgSP1.Name="AvgSP1";
			FormulaData AvgSP2 = SMA(VSell2,LENGTH); AvgSP2.Name="AvgSP2";
			FormulaData AvgSP3 = SMA(VSell3,LENGTH); AvgSP3.Name="AvgSP3";
			FormulaData AvgSP4 = SMA(VSell4,LENGTH); AvgSP4.Name="AvgSP4";
			FormulaData AvgSP5 = SMA(VSell5,LENGTH); AvgSP5.Name="AvgSP5";
			FormulaData AvgSP6 = SMA(VSell6,LENGTH); AvgSP6.Name="AvgSP6";
 			FormulaData AvgSP7 = SMA(VSell7,LENGTH); AvgSP7.Name="AvgSP7";
			FormulaData AvgSP8 = SMA(VSell8,LENGTH); AvgSP8.Name="AvgSP8";
			FormulaData AvgSP9 = SMA(VSell9,LENGTH); AvgSP9.Name="AvgSP9";
			FormulaData AvgSP10 = SMA(VSell10,LENGTH); AvgSP10.Name="AvgSP10";

			// Same zero guard as VarZB: a doubled average of 0 becomes a divisor of 1.
			FormulaData VarZS1=IF(2*AvgSP1==0,1,2*AvgSP1); VarZS1.Name="VarZS1";
			FormulaData VarZS2=IF(2*AvgSP2==0,1,2*AvgSP2); VarZS2.Name="VarZS2";
			FormulaData VarZS3=IF(2*AvgSP3==0,1,2*AvgSP3); VarZS3.Name="VarZS3";
			FormulaData VarZS4=IF(2*AvgSP4==0,1,2*AvgSP4); VarZS4.Name="VarZS4";
			FormulaData VarZS5=IF(2*AvgSP5==0,1,2* AvgSP5); VarZS5.Name="VarZS5";
			FormulaData VarZS6=IF(2*AvgSP6==0,1,2*AvgSP6); VarZS6.Name="VarZS6";
			FormulaData VarZS7=IF(2*AvgSP7==0,1,2*AvgSP7); VarZS7.Name="VarZS7";
			FormulaData VarZS8=IF(2*AvgSP8==0,1,2*AvgSP8); VarZS8.Name="VarZS8";
			FormulaData VarZS9=IF(2*AvgSP9==0,1,2*AvgSP9); VarZS9.Name="VarZS9";
			FormulaData VarZS10=IF(2*AvgSP10==0,1,2*AvgSP10); VarZS10.Name="VarZS10";

                        // SellPCT uses the same percentage formula as BuyPCT, giving the pair that
                        // the colouring conditions below compare.
                        FormulaData SellPCT1 = VSell1/VarZS1*100; SellPCT1.Name="SellPCT1";
			FormulaData SellPCT2 = VSell2/VarZS2*100; SellPCT2.Name="SellPCT2";
			FormulaData SellPCT3 = VSell3/VarZS3*100; SellPCT3.Name="SellPCT3";
			FormulaData SellPCT4 = VSell4/VarZS4*100; SellPCT4.Name="SellPCT4";
			FormulaData SellPCT5 = VSell5/VarZS5*100; SellPCT5.Name="SellPCT5";
			FormulaData SellPCT6 = VSell6/VarZS6*100; SellPCT6.Name="SellPCT6";
			FormulaData SellPCT7 = VSell7/VarZS7*100; SellPCT7.Name="SellPCT7";
			FormulaData SellPCT8 = VSell8/VarZS8*100; SellPCT8.Name="SellPCT8";
			FormulaData SellPCT9 = VSell9/VarZS9*100; SellPCT9.Name="SellPCT9";
			FormulaData SellPCT10 = VSell10/VarZS10*100; SellPCT10.Name="SellPCT10";

			// A close equal to the previous one counts as up, so Closeup and CloseDn between them
			// split each bar. In every mode this picks between the outlined and the filled variant
			// of a colour.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1); Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1); CloseDn.Name="CloseDn";

                        // DALDARA 1 to 10 picks the lookback of 5 * DALDARA bars. BuyPCT below SellPCT
                        // gives dark red bars, and a tie counts as buying and goes to blue. Any
                        // DALDARA outside 1 to 10 leaves these four series NaN, and DALDARA 0 draws no
                        // coloured bars at all.
                        FormulaData AALU = IF(DALDARA==1 & BuyPCT1<SellPCT1 & Closeup,STOCK,
			IF(DALDARA==2 & BuyPCT2<SellPCT2 & Closeup,STOCK,
			IF(DALDARA==3 & BuyPCT3<SellPCT3 & Closeup,STOCK,
			IF(DALDARA==4 & BuyPCT4<SellPCT4 & Closeup,STOCK,
			IF(DALDARA==5 & BuyPCT5<SellPCT5 & Closeup,STOCK,
			IF(DALDARA==6 & BuyPCT6<SellPCT6 & Closeup,STOCK,
			IF(DALDARA==7 & BuyPCT7<SellPCT7 & Closeup,STOCK,
			IF(DALDARA==8 & BuyPCT8<SellPCT8 & Closeup,STOCK,
			IF(DALDARA==9 & BuyPCT9<SellPCT9 & Closeup,STOCK,
			IF(DALDARA==10 & BuyPCT10<SellPCT10 & Closeup,STOCK,double.NaN))))))))));
			// AALU, AALD, AAHU and AAHD split a window's bars four ways: selling ahead or buying
			// ahead, times up-close or down-close. For comparable values exactly one of them holds
			// the bar and the other three are NaN. Up-close variants get a white brush, down-close
			// variants a solid one.
			AALU.Name="AA1"; AALU.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Example: DALDARA = 3, BuyPCT3 = 80, SellPCT3 = 120 and a lower close than the
			// previous bar. Only this series takes the bar and draws it filled dark red.
			FormulaData AALD = IF(DALDARA==1 & BuyPCT1<SellPCT1 & CloseDn,STOCK,
			IF(DALDARA==2 & BuyPCT2<SellPCT2 & CloseDn,STOCK,
			IF(DALDARA==3 & BuyPCT3<SellPCT3 & CloseDn,STOCK,
			IF(DALDARA==4 & BuyPCT4<SellPCT4 & CloseDn,STOCK,
			IF(DALDARA==5 & BuyPCT5<SellPCT5 & CloseDn,STOCK,
			IF(DALDARA==6 & BuyPCT6<SellPCT6 & CloseDn,STOCK,
			IF(DALDARA==7 & BuyPCT7<SellPCT7 & CloseDn,STOCK,
			IF(DALDARA==8 & BuyPCT8<SellPCT8 & CloseDn,STOCK,
			IF(DALDARA==9 & BuyPCT9<SellPCT9 & CloseDn,STOCK,
			IF(DALDARA==10 & BuyPCT10<SellPCT10 & CloseDn,STOCK,double.NaN))))))))));
			AALD.Name="AA2"; AALD.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

                        // Uses >= so that equal buy and sell percentages land here rather than in
                        // the dark-red pair.
                        FormulaData AAHU = IF(DALDARA==1 & BuyPCT1>=SellPCT1 & Closeup,STOCK,
			IF(DALDARA==2 & BuyPCT2>=SellPCT2 & Closeup,STOCK,
			IF(DALDARA==3 & BuyPCT3>=SellPCT3 & Closeup,STOCK,
			IF(DALDARA==4 & BuyPCT4>=SellPCT4 & Closeup,STOCK,
			IF(DALDARA==5 & BuyPCT5>=SellPCT5 & Closeup,STOCK,
			IF(DALDARA==6 & BuyPCT6>=SellPCT6 & Closeup,STOCK,
			IF(DALDARA==7 & BuyPCT7>=SellPCT7 & Closeup,STOCK,
			IF(DALDARA==8 & BuyPCT8>=SellPCT8 & Closeup,STOCK,
			IF(DALDARA==9 & BuyPCT9>=SellPCT9 & Closeup,STOCK,
			IF(DALDARA==10 & BuyPCT10>=SellPCT10 & Closeup,STOCK,double.NaN))))))))));
			AAHU.Name="AA3";AAHU.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Buying at or above selling on a down-close bar gives a solid blue bar.
			FormulaData AAHD = IF(DALDARA==1 & BuyPCT1>=SellPCT1 & CloseDn,STOCK,
			IF(DALDARA==2 & BuyPCT2>=SellPCT2 & CloseDn,STOCK,
			IF(DALDARA==3 & BuyPCT3>=SellPCT3 & CloseDn,STOCK,
			IF(DALDARA==4 & BuyPCT4>=SellPCT4 & CloseDn,STOCK,
			IF(DALDARA==5 & BuyPCT5>=SellPCT5 & CloseDn,STOCK,
			IF(DALDARA==6 & BuyPCT6>=SellPCT6 & CloseDn,STOCK,
			IF(DALDARA==7 & BuyPCT7>=SellPCT7 & CloseDn,STOCK,
			IF(DALDARA==8 & BuyPCT8>=SellPCT8 & CloseDn,STOCK,
			IF(DALDARA==9 & BuyPCT9>=SellPCT9 & CloseDn,STOCK,
			IF(DALDARA==10 & BuyPCT10>=SellPCT10 & CloseDn,STOCK,double.NaN))))))))));
			AAHD.Name="AA4";AAHD.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// DALDARA 11 colours bars against the DD/DD1 envelope: below PLmn is dark red, at or above
			// PLmx is blue, and between them (or on PLmn) is gold. A close exactly on PLmn, below
			// PLmx, is gold.
			FormulaData AALU1 = IF(DALDARA==11 & CLOSE<PLmn & Closeup,STOCK,double.NaN);
			AALU1.Name="AA5"; AALU1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AALD1 = IF(DALDARA==11 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
			AALD1.Name="AA6"; AALD1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

                        // Because PLmn ≤ PLmx, the close falls in exactly one of three bands:
                        // below PLmn, from PLmn up to but not including PLmx, or at or above PLmx.
                        FormulaData AAHU1 = IF(DALDARA==11 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
			AAHU1.Name="AA7";AAHU1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


			FormulaData AAHD1 = IF(DALDARA==11 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
			AAHD1.Name="AA8";AAHD1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// When DD equals DD1, PLmn equals PLmx and this band is empty. Every bar is then
			// either dark red or blue, never gold.
			FormulaData AAU1 = IF(DALDARA==11 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
			AAU1.Name="AA9";AAU1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


			FormulaData AAU1D = IF(DALDARA==11 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
			AAU1D.Name="AA10"; AAU1D.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// DALDARA 12 applies the same three-band rule against the Tenkan/Kijun pair, using MnTK
			// and MxTK in place of PLmn and PLmx.
			FormulaData AALU2 = IF(DALDARA==12 & CLOSE<MnTK & Closeup,STOCK,double.NaN);
			AALU2.Name="AA11"; AALU2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");


			FormulaData AALD2 = IF(DALDARA==12 & CLOSE<MnTK & CloseDn,STOCK,double.NaN);
			AALD2.Name="AA12"; AALD2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


			// At or above the higher of Tenkan and Kijun is blue. As in mode 11, when Tenkan
			// equals Kijun the gold band below has no width.
			FormulaData AAHU2 = IF(DALDARA==12 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
			AAHU2.Name="AA13";AAHU2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");


			FormulaData AAHD2 = IF(DALDARA==12 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
			AAHD2.Name="AA14";AAHD2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			// Example: Tenkan 105, Kijun 102 and close 103 with an up close give MnTK 102 ≤ 103 <
			// MxTK 105, so only AAU2 draws the bar, in gold with a white fill.
			FormulaData AAU2 = IF(DALDARA==12 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
			AAU2.Name="AA15";AAU2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");


			FormulaData AAU2D = IF(DALDARA==12 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
			AAU2D.Name="AA16"; AAU2D.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                        // All sixteen colouring series hide their labels; only the coloured bars
                        // appear.
                        SETTEXTVISIBLE(AALU,false);
			SETTEXTVISIBLE(AALD,false);
			SETTEXTVISIBLE(AAHU,false);
			SETTEXTVISIBLE(AAHD,false);
			SETTEXTVISIBLE(AALU1,false);
			SETTEXTVISIBLE(AALD1,false);
			SETTEXTVISIBLE(AAHU1,false);
			SETTEXTVISIBLE(AAHD1,false);
			SETTEXTVISIBLE(AAU1,false);
			SETTEXTVISIBLE(AAU1D,false);
			SETTEXTVISIBLE(AALU2,false);
			SETTEXTVISIBLE(AALD2,false);
			SETTEXTVISIBLE(AAHU2,false);
			SETTEXTVISIBLE(AAHD2,false);
			SETTEXTVISIBLE(AAU2,false);
			SETTEXTVISIBLE(AAU2D,false);




                        // Only these 42 series reach the chart. VBuy, VSell, the averages, the
                        // percentages and the envelope helpers serve only as inputs to the
                        // conditions above.
                        return (new FormulaPackage(new FormulaData[] {MID1,HL1,LL1,MID2,HL2,LL2,HL22,LL22,UPPER,LOWER,_TenkanS, _KijunS, _Chikou, _SenkouA, _SenkouB,A1, A2, _CloudU, _CloudD,_KumoU, _KumoD,DD,DD1,WD,PLU,PLU1,AALU,AALD,AAHU,AAHD,AALU1,AALD1,AAHU1,AAHD1,AAU1,AAU1D,AALU2,AALD2,AAHU2,AAHD2,AAU2,AAU2D}, ""));
		}


		/// <summary>
		/// Fixed display name, independent of the parameter values.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
			}
		}


		/// <summary>
		/// Fixed descriptive text about the cloud-chart technique; it does not depend on the
		/// parameters or the data.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. " +
					"He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\n" +
					"Ichimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'.";
			}
		}
	}
}
