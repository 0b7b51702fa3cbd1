/*
 * Builds a price-chart overlay from the high, low and close series. It draws a one-bar-lagged
 * typical-price average with two pairs of deviation bands around it. It ranks the close against
 * four Ichimoku lines into a signed score, and the score's sign chooses one of two families of
 * seven volatility-based levels, which are shaded band by band. It adds short and longer lagged
 * averages and recolours the price bars by where the close sits against them and by whether it
 * rose or fell. All the work happens in Run, which assigns the data provider before it reads any
 * price series and returns every drawn series in one package.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places this formula in the user category named "HK".
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
public class Color_HK_Ichimoku_Rank_w_PL_Dot_D_W_w_Dev_Stop : FormulaBase
{
		/// <summary>
		/// Parameter fields that Run reads. They are doubles even when they hold bar counts, so
		/// they go straight into HHV, LLV, MA, STDP and REF and into arithmetic such as 2 *
		/// KIJUNPERIOD.
		/// </summary>
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// BBN sets the window for two things: the typical-price average behind MID and the
		/// population standard deviation of the close that spaces all four bands.
		/// </summary>
		public double BBN;
		/// <summary>
		/// PZ1 and PZ2 multiply that deviation for the inner and outer band pairs. Their allowed
		/// ranges overlap (0.8 to 2 and 1.8 to 3), so PZ2 can be set below PZ1, and then HL2 and
		/// LL2 lie inside HL and LL.
		/// </summary>
		public double PZ1;
		public double PZ2;
		/// <summary>
		/// Declares the six user parameters by name, each with a default, a lower bound and an
		/// upper bound written as strings. Chikou_Plt has bounds 0 and 1, so it acts as an on/off
		/// switch.
		/// </summary>
		public Color_HK_Ichimoku_Rank_w_PL_Dot_D_W_w_Dev_Stop()
		{
			base.AddParam("TenkanPeriod","9","0","100","",FormulaParamType.PARAM_NORMAL);
			base.AddParam("KijunPeriod","26","0","200","",FormulaParamType.PARAM_NORMAL);
			base.AddParam("Chikou_Plt","0","0","1","",FormulaParamType.PARAM_NORMAL);
			base.AddParam("BBN","60","20","100","",FormulaParamType.PARAM_NORMAL);
			base.AddParam("Pz1","1",".8","2","",FormulaParamType.PARAM_NORMAL);
			base.AddParam("Pz2","2","1.8","3","",FormulaParamType.PARAM_NORMAL);
		}
		/// <summary>
		/// Builds every series as a whole-column FormulaData expression, with no per-bar loop. The
		/// order is bands, Ichimoku lines, ranking score, score-selected levels and fills, then the
		/// averages and coloured bars.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// This assignment must come first because base.H, base.L, base.C, base.CLOSE and
			// base.STOCK are read after it.
			base.DataProvider = DP;
			// Averages the typical price (H+L+C)/3 over BBN bars and then takes REF by 1, so each
			// bar shows the previous bar's average. With BBN 60, the value at bar t is the mean of
			// the typical prices of bars t-60 through t-1.
			FormulaData mid = (FormulaBase.REF((FormulaBase.MA((((base.H + base.L) + base.C) / (FormulaData)3),BBN)),1));
			mid.Name="MID";
			mid.SetAttrs("Width3,ColorBlue");
			// Each band is MID plus or minus a multiple of STDP(CLOSE, BBN). The deviation window
			// includes the current bar, while MID lags by one bar. With MID 100, deviation 2, PZ1
			// 1 and PZ2 2, the lines come out as HL 102, LL 98, HL2 104 and LL2 96.
			FormulaData hl = (mid + ((FormulaData)PZ1 * (FormulaBase.STDP(base.CLOSE,BBN))));
			hl.Name="HL";
			hl.SetAttrs("Width2,ColorBlack");
			FormulaData ll = (mid - ((FormulaData)PZ1 * (FormulaBase.STDP(base.CLOSE,BBN))));
			ll.Name="LL";
			ll.SetAttrs("Width2,ColorBlack");
			FormulaData hl2 = (mid + ((FormulaData)PZ2 * (FormulaBase.STDP(base.CLOSE,BBN))));
			hl2.Name="HL2";
			hl2.SetAttrs("Width2,ColorBlack");
			FormulaData ll2 = (mid - ((FormulaData)PZ2 * (FormulaBase.STDP(base.CLOSE,BBN))));
			ll2.Name="LL2";
			ll2.SetAttrs("Width2,ColorBlack");
			// Turns off the text display for the five band lines. They are still placed in the
			// returned package.
			base.SETTEXTVISIBLE(mid,false);
			base.SETTEXTVISIBLE(hl,false);
			base.SETTEXTVISIBLE(ll,false);
			base.SETTEXTVISIBLE(hl2,false);
			base.SETTEXTVISIBLE(ll2,false);
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
			// With a 9-bar high of 110 and low of 100, it equals 105.
			FormulaData tenkan = (((FormulaBase.HHV(base.H,TENKANPERIOD)) + (FormulaBase.LLV(base.L,TENKANPERIOD))) / (FormulaData)2);
			tenkan.Name="Tenkan";
			tenkan.SetAttrs("ColorCyan");
			// Kijun uses the same midpoint rule over KIJUNPERIOD bars, which is 26 by default.
			FormulaData kijun = (((FormulaBase.HHV(base.H,KIJUNPERIOD)) + (FormulaBase.LLV(base.L,KIJUNPERIOD))) / (FormulaData)2);
			kijun.Name="Kijun";
			kijun.SetAttrs("ColorMagenta");
			FormulaData chikou = (FormulaBase.IF((FormulaData)(CHIKOU_PLT == 0),(FormulaData)double.NaN,(FormulaBase.REF(base.C,-KIJUNPERIOD))));
			chikou.Name="Chikou";
			chikou.SetAttrs("ColorBlack");
			// SenkouA averages Tenkan and Kijun and then takes REF by KIJUNPERIOD. The value at a
			// bar is therefore the one computed KIJUNPERIOD bars earlier, which lines the cloud up
			// with the current close for the comparisons below.
			FormulaData senkouA = (FormulaBase.REF(((tenkan + kijun) / (FormulaData)2),KIJUNPERIOD));
			senkouA.Name="SenkouA";
			senkouA.SetAttrs("colorBlue");
			// SenkouB is the high/low midpoint over twice KIJUNPERIOD (52 bars with the default
			// 26), shifted back by KIJUNPERIOD like SenkouA.
			FormulaData senkouB = (FormulaBase.REF((((FormulaBase.HHV(base.H,(2 * KIJUNPERIOD))) + (FormulaBase.LLV(base.L,(2 * KIJUNPERIOD)))) / (FormulaData)2),KIJUNPERIOD));
			senkouB.Name="SenkouB";
			senkouB.SetAttrs("Colorred");
			// Fixes the ranking roles: sma1 is the close, sma2 Tenkan, sma3 Kijun, sma4 SenkouA
			// and sma5 SenkouB. Cloning the four Ichimoku series lets these copies carry their own
			// Name without renaming the originals.
			FormulaData sma1 = (base.CLOSE);
			sma1.Name="SMA1";
			FormulaData sma2 = (tenkan.Clone());
			sma2.Name="SMA2";
			FormulaData sma3 = (kijun.Clone());
			sma3.Name="SMA3";
			FormulaData sma4 = (senkouA.Clone());
			sma4.Name="SMA4";
			FormulaData sma5 = (senkouB.Clone());
			sma5.Name="SMA5";
			// Each condition chains four strict comparisons with &, so it holds only for one
			// complete ordering of the five series, largest first, and any tie inside the chain
			// makes it false and yields 0. P10 is the fully stacked case, close > Tenkan > Kijun >
			// SenkouA > SenkouB. With values 105, 104, 103, 102 and 101, P10 is 10.
			FormulaData p10 = (FormulaBase.IF(((((sma1 > sma2) & (sma2 > sma3)) & (sma3 > sma4)) & (sma4 > sma5)),(FormulaData)10,(FormulaData)0));
			p10.Name="P10";
			// The P9 conditions are the P10 stack with exactly one neighbouring pair swapped.
			// Con9A swaps the two Senkou lines, Con9B swaps Tenkan and Kijun, Con9C swaps close
			// and Tenkan, and Con9D swaps Kijun and SenkouA.
			FormulaData con9A = (FormulaBase.IF(((((sma1 > sma2) & (sma2 > sma3)) & (sma3 > sma5)) & (sma5 > sma4)),(FormulaData)9,(FormulaData)0));
			con9A.Name="Con9A";
			FormulaData con9B = (FormulaBase.IF(((((sma1 > sma3) & (sma3 > sma2)) & (sma2 > sma4)) & (sma4 > sma5)),(FormulaData)9,(FormulaData)0));
			con9B.Name="Con9B";
			FormulaData con9C = (FormulaBase.IF(((((sma2 > sma1) & (sma1 > sma3)) & (sma3 > sma4)) & (sma4 > sma5)),(FormulaData)9,(FormulaData)0));
			con9C.Name="Con9C";
			FormulaData con9D = (FormulaBase.IF(((((sma1 > sma2) & (sma2 > sma4)) & (sma4 > sma3)) & (sma3 > sma5)),(FormulaData)9,(FormulaData)0));
			con9D.Name="Con9D";
			// P9 adds the four conditions, each of which is 9 or 0.
			FormulaData p9 = (con9A + (con9B + (con9C + con9D)));
			p9.Name="P9";
			// The P8 conditions are the P10 stack with two non-touching neighbouring pairs
			// swapped, covering all three such pairs of swaps: Tenkan/Kijun with the Senkou pair,
			// close/Tenkan with the Senkou pair, and close/Tenkan with Kijun/SenkouA.
			FormulaData con8A = (FormulaBase.IF(((((sma1 > sma3) & (sma3 > sma2)) & (sma2 > sma5)) & (sma5 > sma4)),(FormulaData)8,(FormulaData)0));
			con8A.Name="Con8A";
			FormulaData con8B = (FormulaBase.IF(((((sma2 > sma1) & (sma1 > sma3)) & (sma3 > sma5)) & (sma5 > sma4)),(FormulaData)8,(FormulaData)0));
			con8B.Name="Con8B";
			FormulaData con8C = (FormulaBase.IF(((((sma2 > sma1) & (sma1 > sma4)) & (sma4 > sma3)) & (sma3 > sma5)),(FormulaData)8,(FormulaData)0));
			con8C.Name="Con8C";
			FormulaData p8 = (con8A + (con8B + con8C));
			p8.Name="P8";
			// P7 down to P1 each test their own hand-listed orderings, with 6, 7, 6, 4, 10, 6 and
			// 10 conditions per group. Each group's sum is its value times the number of its
			// conditions that hold.
			FormulaData con7A = (FormulaBase.IF(((((sma1 > sma2) & (sma2 > sma5)) & (sma5 > sma3)) & (sma3 > sma4)),(FormulaData)7,(FormulaData)0));
			con7A.Name="Con7A";
			FormulaData con7B = (FormulaBase.IF(((((sma2 > sma3) & (sma3 > sma1)) & (sma1 > sma4)) & (sma4 > sma5)),(FormulaData)7,(FormulaData)0));
			con7B.Name="Con7B";
			FormulaData con7C = (FormulaBase.IF(((((sma3 > sma1) & (sma1 > sma2)) & (sma2 > sma4)) & (sma4 > sma5)),(FormulaData)7,(FormulaData)0));
			con7C.Name="Con7C";
			FormulaData con7D = (FormulaBase.IF(((((sma1 > sma2) & (sma2 > sma4)) & (sma4 > sma5)) & (sma5 > sma3)),(FormulaData)7,(FormulaData)0));
			con7D.Name="Con7D";
			FormulaData con7E = (FormulaBase.IF(((((sma1 > sma3) & (sma3 > sma4)) & (sma4 > sma2)) & (sma2 > sma5)),(FormulaData)7,(FormulaData)0));
			con7E.Name="Con7E";
			FormulaData con7F = (FormulaBase.IF(((((sma1 > sma4) & (sma4 > sma2)) & (sma2 > sma3)) & (sma3 > sma5)),(FormulaData)7,(FormulaData)0));
			con7F.Name="Con7F";
			FormulaData p7 = (con7A + (con7B + (con7C + (con7D + (con7E + con7F)))));
			p7.Name="P7";
			FormulaData con6A = (FormulaBase.IF(((((sma2 > sma1) & (sma1 > sma5)) & (sma5 > sma3)) & (sma3 > sma4)),(FormulaData)6,(FormulaData)0));
			con6A.Name="Con6A";
			FormulaData con6B = (FormulaBase.IF(((((sma2 > sma3) & (sma3 > sma1)) & (sma1 > sma5)) & (sma5 > sma4)),(FormulaData)6,(FormulaData)0));
			con6B.Name="Con6B";
			FormulaData con6C = (FormulaBase.IF(((((sma3 > sma1) & (sma1 > sma2)) & (sma2 > sma5)) & (sma5 > sma4)),(FormulaData)6,(FormulaData)0));
			con6C.Name="Con6C";
			FormulaData con6D = (FormulaBase.IF(((((sma3 > sma2) & (sma2 > sma1)) & (sma1 > sma4)) & (sma4 > sma5)),(FormulaData)6,(FormulaData)0));
			con6D.Name="Con6D";
			FormulaData con6E = (FormulaBase.IF(((((sma1 > sma2) & (sma2 > sma5)) & (sma5 > sma4)) & (sma4 > sma3)),(FormulaData)6,(FormulaData)0));
			con6E.Name="Con6E";
			FormulaData con6F = (FormulaBase.IF(((((sma1 > sma4) & (sma4 > sma3)) & (sma3 > sma2)) & (sma2 > sma5)),(FormulaData)6,(FormulaData)0));
			con6F.Name="Con6F";
			FormulaData con6G = (FormulaBase.IF(((((sma2 > sma1) & (sma1 > sma4)) & (sma4 > sma5)) & (sma5 > sma3)),(FormulaData)6,(FormulaData)0));
			con6G.Name="Con6G";
			FormulaData p6 = (con6A + (con6B + (con6C + (con6D + (con6E + (con6F + con6G))))));
			p6.Name="P6";
			FormulaData con5A = (FormulaBase.IF(((((sma1 > sma3) & (sma3 > sma5)) & (sma5 > sma2)) & (sma2 > sma4)),(FormulaData)5,(FormulaData)0));
			con5A.Name="Con5A";
			FormulaData con5B = (FormulaBase.IF(((((sma3 > sma2) & (sma2 > sma1)) & (sma1 > sma5)) & (sma5 > sma4)),(FormulaData)5,(FormulaData)0));
			con5B.Name="Con5B";
			FormulaData con5C = (FormulaBase.IF(((((sma2 > sma1) & (sma1 > sma5)) & (sma5 > sma4)) & (sma4 > sma3)),(FormulaData)5,(FormulaData)0));
			con5C.Name="Con5C";
			FormulaData con5D = (FormulaBase.IF(((((sma3 > sma1) & (sma1 > sma4)) & (sma4 > sma2)) & (sma2 > sma5)),(FormulaData)5,(FormulaData)0));
			con5D.Name="Con5D";
			FormulaData con5E = (FormulaBase.IF(((((sma1 > sma4) & (sma4 > sma2)) & (sma2 > sma5)) & (sma5 > sma3)),(FormulaData)5,(FormulaData)0));
			con5E.Name="Con5E";
			FormulaData con5F = (FormulaBase.IF(((((sma2 > sma4) & (sma4 > sma1)) & (sma1 > sma3)) & (sma3 > sma5)),(FormulaData)5,(FormulaData)0));
			con5F.Name="Con5F";
			FormulaData p5 = (con5A + (con5B + (con5C + (con5D + (con5E + con5F)))));
			p5.Name="P5";
			FormulaData con4A = (FormulaBase.IF(((((sma1 > sma5) & (sma5 > sma2)) & (sma2 > sma3)) & (sma3 > sma4)),(FormulaData)4,(FormulaData)0));
			con4A.Name="Con4A";
			FormulaData con4B = (FormulaBase.IF(((((sma1 > sma3) & (sma3 > sma4)) & (sma4 > sma5)) & (sma5 > sma2)),(FormulaData)4,(FormulaData)0));
			con4B.Name="Con4B";
			FormulaData con4C = (FormulaBase.IF(((((sma2 > sma3) & (sma3 > sma4)) & (sma4 > sma1)) & (sma1 > sma5)),(FormulaData)4,(FormulaData)0));
			con4C.Name="Con4C";
			FormulaData con4D = (FormulaBase.IF(((((sma4 > sma1) & (sma1 > sma2)) & (sma2 > sma3)) & (sma3 > sma5)),(FormulaData)4,(FormulaData)0));
			con4D.Name="Con4D";
			FormulaData p4 = (con4A + (con4B + (con4C + con4D)));
			p4.Name="P4";
			FormulaData con3A = (FormulaBase.IF(((((sma1 > sma5) & (sma5 > sma3)) & (sma3 > sma2)) & (sma2 > sma4)),(FormulaData)3,(FormulaData)0));
			con3A.Name="Con3A";
			FormulaData con3B = (FormulaBase.IF(((((sma3 > sma1) & (sma1 > sma5)) & (sma5 > sma2)) & (sma2 > sma4)),(FormulaData)3,(FormulaData)0));
			con3B.Name="Con3B";
			FormulaData con3C = (FormulaBase.IF(((((sma1 > sma5) & (sma5 > sma2)) & (sma2 > sma4)) & (sma4 > sma3)),(FormulaData)3,(FormulaData)0));
			con3C.Name="Con3C";
			FormulaData con3D = (FormulaBase.IF(((((sma1 > sma3) & (sma3 > sma5)) & (sma5 > sma4)) & (sma4 > sma2)),(FormulaData)3,(FormulaData)0));
			con3D.Name="Con3D";
			FormulaData con3E = (FormulaBase.IF(((((sma3 > sma2) & (sma2 > sma4)) & (sma4 > sma1)) & (sma1 > sma5)),(FormulaData)3,(FormulaData)0));
			con3E.Name="Con3E";
			FormulaData con3F = (FormulaBase.IF(((((sma1 > sma4) & (sma4 > sma3)) & (sma3 > sma5)) & (sma5 > sma2)),(FormulaData)3,(FormulaData)0));
			con3F.Name="Con3F";
			FormulaData con3G = (FormulaBase.IF(((((sma2 > sma4) & (sma4 > sma1)) & (sma1 > sma5)) & (sma5 > sma3)),(FormulaData)3,(FormulaData)0));
			con3G.Name="Con3G";
			FormulaData con3H = (FormulaBase.IF(((((sma2 > sma4) & (sma4 > sma3)) & (sma3 > sma1)) & (sma1 > sma5)),(FormulaData)3,(FormulaData)0));
			con3H.Name="Con3H";
			FormulaData con3I = (FormulaBase.IF(((((sma4 > sma1) & (sma1 > sma3)) & (sma3 > sma2)) & (sma2 > sma5)),(FormulaData)3,(FormulaData)0));
			con3I.Name="Con3I";
			FormulaData con3J = (FormulaBase.IF(((((sma4 > sma2) & (sma2 > sma1)) & (sma1 > sma3)) & (sma3 > sma5)),(FormulaData)3,(FormulaData)0));
			con3J.Name="Con3J";
			FormulaData p3 = (con3A + (con3B + (con3C + (con3D + (con3E + (con3F + (con3G + (con3H + (con3I + con3J)))))))));
			p3.Name="P3";
			FormulaData con2A = (FormulaBase.IF(((((sma2 > sma5) & (sma5 > sma1)) & (sma1 > sma3)) & (sma3 > sma4)),(FormulaData)2,(FormulaData)0));
			con2A.Name="Con2A";
			FormulaData con2B = (FormulaBase.IF(((((sma2 > sma3) & (sma3 > sma5)) & (sma5 > sma1)) & (sma1 > sma4)),(FormulaData)2,(FormulaData)0));
			con2B.Name="Con2B";
			FormulaData con2C = (FormulaBase.IF(((((sma3 > sma1) & (sma1 > sma4)) & (sma4 > sma5)) & (sma5 > sma2)),(FormulaData)2,(FormulaData)0));
			con2C.Name="Con2C";
			FormulaData con2D = (FormulaBase.IF(((((sma1 > sma4) & (sma4 > sma5)) & (sma5 > sma2)) & (sma2 > sma3)),(FormulaData)2,(FormulaData)0));
			con2D.Name="Con2D";
			FormulaData con2E = (FormulaBase.IF(((((sma3 > sma4) & (sma4 > sma1)) & (sma1 > sma2)) & (sma2 > sma5)),(FormulaData)2,(FormulaData)0));
			con2E.Name="Con2E";
			FormulaData con2F = (FormulaBase.IF(((((sma4 > sma1) & (sma1 > sma2)) & (sma2 > sma5)) & (sma5 > sma3)),(FormulaData)2,(FormulaData)0));
			con2F.Name="Con2F";
			FormulaData p2 = (con2A + (con2B + (con2C + (con2D + (con2E + con2F)))));
			p2.Name="P2";
			FormulaData con1A = (FormulaBase.IF(((((sma3 > sma2) & (sma2 > sma5)) & (sma5 > sma1)) & (sma1 > sma4)),(FormulaData)1,(FormulaData)0));
			con1A.Name="Con1A";
			FormulaData con1B = (FormulaBase.IF(((((sma1 > sma5) & (sma5 > sma3)) & (sma3 > sma4)) & (sma4 > sma2)),(FormulaData)1,(FormulaData)0));
			con1B.Name="Con1B";
			FormulaData con1C = (FormulaBase.IF(((((sma2 > sma5) & (sma5 > sma1)) & (sma1 > sma4)) & (sma4 > sma3)),(FormulaData)1,(FormulaData)0));
			con1C.Name="Con1C";
			FormulaData con1D = (FormulaBase.IF(((((sma3 > sma1) & (sma1 > sma5)) & (sma5 > sma4)) & (sma4 > sma2)),(FormulaData)1,(FormulaData)0));
			con1D.Name="Con1D";
			FormulaData con1E = (FormulaBase.IF(((((sma1 > sma5) & (sma5 > sma4)) & (sma4 > sma2)) & (sma2 > sma3)),(FormulaData)1,(FormulaData)0));
			con1E.Name="Con1E";
			FormulaData con1F = (FormulaBase.IF(((((sma1 > sma4) & (sma4 > sma5)) & (sma5 > sma3)) & (sma3 > sma2)),(FormulaData)1,(FormulaData)0));
			con1F.Name="Con1F";
			FormulaData con1G = (FormulaBase.IF(((((sma3 > sma4) & (sma4 > sma2)) & (sma2 > sma1)) & (sma1 > sma5)),(FormulaData)1,(FormulaData)0));
			con1G.Name="Con1G";
			FormulaData con1H = (FormulaBase.IF(((((sma4 > sma2) & (sma2 > sma1)) & (sma1 > sma5)) & (sma5 > sma3)),(FormulaData)1,(FormulaData)0));
			con1H.Name="Con1H";
			FormulaData con1I = (FormulaBase.IF(((((sma4 > sma2) & (sma2 > sma3)) & (sma3 > sma1)) & (sma1 > sma5)),(FormulaData)1,(FormulaData)0));
			con1I.Name="Con1I";
			FormulaData con1J = (FormulaBase.IF(((((sma4 > sma3) & (sma3 > sma1)) & (sma1 > sma2)) & (sma2 > sma5)),(FormulaData)1,(FormulaData)0));
			con1J.Name="Con1J";
			FormulaData p1 = (con1A + (con1B + (con1C + (con1D + (con1E + (con1F + (con1G + (con1H + (con1I + con1J)))))))));
			p1.Name="P1";
			// The negative groups M1 to M9 use the same scheme with values -1 to -9. Their
			// condition counts (10, 6, 10, 4, 6, 7, 6, 3, 4) mirror those of P1 to P9.
			FormulaData conM1A = (FormulaBase.IF(((((sma5 > sma1) & (sma1 > sma3)) & (sma3 > sma2)) & (sma2 > sma4)),(FormulaData)(-1),(FormulaData)0));
			conM1A.Name="ConM1A";
			FormulaData conM1B = (FormulaBase.IF(((((sma5 > sma2) & (sma2 > sma1)) & (sma1 > sma3)) & (sma3 > sma4)),(FormulaData)(-1),(FormulaData)0));
			conM1B.Name="ConM1B";
			FormulaData conM1C = (FormulaBase.IF(((((sma3 > sma5) & (sma5 > sma1)) & (sma1 > sma2)) & (sma2 > sma4)),(FormulaData)(-1),(FormulaData)0));
			conM1C.Name="ConM1C";
			FormulaData conM1D = (FormulaBase.IF(((((sma5 > sma1) & (sma1 > sma2)) & (sma2 > sma4)) & (sma4 > sma3)),(FormulaData)(-1),(FormulaData)0));
			conM1D.Name="ConM1D";
			FormulaData conM1E = (FormulaBase.IF(((((sma2 > sma3) & (sma3 > sma5)) & (sma5 > sma4)) & (sma4 > sma1)),(FormulaData)(-1),(FormulaData)0));
			conM1E.Name="ConM1E";
			FormulaData conM1F = (FormulaBase.IF(((((sma3 > sma2) & (sma2 > sma4)) & (sma4 > sma5)) & (sma5 > sma1)),(FormulaData)(-1),(FormulaData)0));
			conM1F.Name="ConM1F";
			FormulaData conM1G = (FormulaBase.IF(((((sma2 > sma4) & (sma4 > sma5)) & (sma5 > sma1)) & (sma1 > sma3)),(FormulaData)(-1),(FormulaData)0));
			conM1G.Name="ConM1G";
			FormulaData conM1H = (FormulaBase.IF(((((sma2 > sma4) & (sma4 > sma3)) & (sma3 > sma5)) & (sma5 > sma1)),(FormulaData)(-1),(FormulaData)0));
			conM1H.Name="ConM1H";
			FormulaData conM1I = (FormulaBase.IF(((((sma3 > sma4) & (sma4 > sma1)) & (sma1 > sma5)) & (sma5 > sma2)),(FormulaData)(-1),(FormulaData)0));
			conM1I.Name="ConM1I";
			FormulaData conM1J = (FormulaBase.IF(((((sma4 > sma1) & (sma1 > sma5)) & (sma5 > sma2)) & (sma2 > sma3)),(FormulaData)(-1),(FormulaData)0));
			conM1J.Name="ConM1J";
			// M1 adds its ten conditions, each of which is -1 or 0.
			FormulaData m1 = (conM1A + (conM1B + (conM1C + (conM1D + (conM1E + (conM1F + (conM1G + (conM1H + (conM1I + conM1J)))))))));
			m1.Name="M1";
			FormulaData conM2A = (FormulaBase.IF(((((sma5 > sma2) & (sma2 > sma1)) & (sma1 > sma4)) & (sma4 > sma3)),(FormulaData)(-2),(FormulaData)0));
			conM2A.Name="ConM2A";
			FormulaData conM2B = (FormulaBase.IF(((((sma3 > sma5) & (sma5 > sma2)) & (sma2 > sma1)) & (sma1 > sma4)),(FormulaData)(-2),(FormulaData)0));
			conM2B.Name="ConM2B";
			FormulaData conM2C = (FormulaBase.IF(((((sma3 > sma2) & (sma2 > sma5)) & (sma5 > sma4)) & (sma4 > sma1)),(FormulaData)(-2),(FormulaData)0));
			conM2C.Name="ConM2C";
			FormulaData conM2D = (FormulaBase.IF(((((sma2 > sma5) & (sma5 > sma4)) & (sma4 > sma1)) & (sma1 > sma3)),(FormulaData)(-2),(FormulaData)0));
			conM2D.Name="ConM2D";
			FormulaData conM2E = (FormulaBase.IF(((((sma4 > sma1) & (sma1 > sma5)) & (sma5 > sma3)) & (sma3 > sma2)),(FormulaData)(-2),(FormulaData)0));
			conM2E.Name="ConM2E";
			FormulaData conM2F = (FormulaBase.IF(((((sma4 > sma3) & (sma3 > sma1)) & (sma1 > sma5)) & (sma5 > sma2)),(FormulaData)(-2),(FormulaData)0));
			conM2F.Name="ConM2F";
			FormulaData m2 = (conM2A + (conM2B + (conM2C + (conM2D + (conM2E + conM2F)))));
			m2.Name="M2";
			FormulaData conM3A = (FormulaBase.IF(((((sma5 > sma2) & (sma2 > sma3)) & (sma3 > sma1)) & (sma1 > sma4)),(FormulaData)(-3),(FormulaData)0));
			conM3A.Name="ConM3A";
			FormulaData conM3B = (FormulaBase.IF(((((sma5 > sma3) & (sma3 > sma1)) & (sma1 > sma2)) & (sma2 > sma4)),(FormulaData)(-3),(FormulaData)0));
			conM3B.Name="ConM3B";
			FormulaData conM3C = (FormulaBase.IF(((((sma5 > sma1) & (sma1 > sma3)) & (sma3 > sma4)) & (sma4 > sma2)),(FormulaData)(-3),(FormulaData)0));
			conM3C.Name="ConM3C";
			FormulaData conM3D = (FormulaBase.IF(((((sma2 > sma5) & (sma5 > sma3)) & (sma3 > sma4)) & (sma4 > sma1)),(FormulaData)(-3),(FormulaData)0));
			conM3D.Name="ConM3D";
			FormulaData conM3E = (FormulaBase.IF(((((sma3 > sma5) & (sma5 > sma1)) & (sma1 > sma4)) & (sma4 > sma2)),(FormulaData)(-3),(FormulaData)0));
			conM3E.Name="ConM3E";
			FormulaData conM3F = (FormulaBase.IF(((((sma5 > sma1) & (sma1 > sma4)) & (sma4 > sma2)) & (sma2 > sma3)),(FormulaData)(-3),(FormulaData)0));
			conM3F.Name="ConM3F";
			FormulaData conM3G = (FormulaBase.IF(((((sma2 > sma4) & (sma4 > sma5)) & (sma5 > sma3)) & (sma3 > sma1)),(FormulaData)(-3),(FormulaData)0));
			conM3G.Name="ConM3G";
			FormulaData conM3H = (FormulaBase.IF(((((sma3 > sma4) & (sma4 > sma2)) & (sma2 > sma5)) & (sma5 > sma1)),(FormulaData)(-3),(FormulaData)0));
			conM3H.Name="ConM3H";
			FormulaData conM3I = (FormulaBase.IF(((((sma4 > sma2) & (sma2 > sma5)) & (sma5 > sma1)) & (sma1 > sma3)),(FormulaData)(-3),(FormulaData)0));
			conM3I.Name="ConM3I";
			FormulaData conM3J = (FormulaBase.IF(((((sma4 > sma2) & (sma2 > sma3)) & (sma3 > sma5)) & (sma5 > sma1)),(FormulaData)(-3),(FormulaData)0));
			conM3J.Name="ConM3J";
			FormulaData m3 = (conM3A + (conM3B + (conM3C + (conM3D + (conM3E + (conM3F + (conM3G + (conM3H + (conM3I + conM3J)))))))));
			m3.Name="M3";
			FormulaData conM4A = (FormulaBase.IF(((((sma5 > sma3) & (sma3 > sma2)) & (sma2 > sma1)) & (sma1 > sma4)),(FormulaData)(-4),(FormulaData)0));
			conM4A.Name="ConM4A";
			FormulaData conM4B = (FormulaBase.IF(((((sma5 > sma1) & (sma1 > sma4)) & (sma4 > sma3)) & (sma3 > sma2)),(FormulaData)(-4),(FormulaData)0));
			conM4B.Name="ConM4B";
			FormulaData conM4C = (FormulaBase.IF(((((sma2 > sma5) & (sma5 > sma4)) & (sma4 > sma3)) & (sma3 > sma1)),(FormulaData)(-4),(FormulaData)0));
			conM4C.Name="ConM4C";
			FormulaData conM4D = (FormulaBase.IF(((((sma4 > sma3) & (sma3 > sma2)) & (sma2 > sma5)) & (sma5 > sma1)),(FormulaData)(-4),(FormulaData)0));
			conM4D.Name="ConM4D";
			FormulaData m4 = (conM4A + (conM4B + (conM4C + conM4D)));
			m4.Name="M4";
			FormulaData conM5A = (FormulaBase.IF(((((sma5 > sma3) & (sma3 > sma1)) & (sma1 > sma4)) & (sma4 > sma2)),(FormulaData)(-5),(FormulaData)0));
			conM5A.Name="ConM5A";
			FormulaData conM5B = (FormulaBase.IF(((((sma3 > sma5) & (sma5 > sma2)) & (sma2 > sma4)) & (sma4 > sma1)),(FormulaData)(-5),(FormulaData)0));
			conM5B.Name="ConM5B";
			FormulaData conM5C = (FormulaBase.IF(((((sma5 > sma2) & (sma2 > sma4)) & (sma4 > sma1)) & (sma1 > sma3)),(FormulaData)(-5),(FormulaData)0));
			conM5C.Name="ConM5C";
			FormulaData conM5D = (FormulaBase.IF(((((sma3 > sma4) & (sma4 > sma5)) & (sma5 > sma1)) & (sma1 > sma2)),(FormulaData)(-5),(FormulaData)0));
			conM5D.Name="ConM5D";
			FormulaData conM5E = (FormulaBase.IF(((((sma4 > sma5) & (sma5 > sma1)) & (sma1 > sma2)) & (sma2 > sma3)),(FormulaData)(-5),(FormulaData)0));
			conM5E.Name="ConM5E";
			FormulaData conM5F = (FormulaBase.IF(((((sma4 > sma2) & (sma2 > sma5)) & (sma5 > sma3)) & (sma3 > sma1)),(FormulaData)(-5),(FormulaData)0));
			conM5F.Name="ConM5F";
			FormulaData m5 = (conM5A + (conM5B + (conM5C + (conM5D + (conM5E + conM5F)))));
			m5.Name="M5";
			FormulaData conM6A = (FormulaBase.IF(((((sma5 > sma2) & (sma2 > sma3)) & (sma3 > sma4)) & (sma4 > sma1)),(FormulaData)(-6),(FormulaData)0));
			conM6A.Name="ConM6A";
			FormulaData conM6B = (FormulaBase.IF(((((sma3 > sma5) & (sma5 > sma4)) & (sma4 > sma1)) & (sma1 > sma2)),(FormulaData)(-6),(FormulaData)0));
			conM6B.Name="ConM6B";
			FormulaData conM6C = (FormulaBase.IF(((((sma3 > sma4) & (sma4 > sma5)) & (sma5 > sma2)) & (sma2 > sma1)),(FormulaData)(-6),(FormulaData)0));
			conM6C.Name="ConM6C";
			FormulaData conM6D = (FormulaBase.IF(((((sma5 > sma4) & (sma4 > sma1)) & (sma1 > sma2)) & (sma2 > sma3)),(FormulaData)(-6),(FormulaData)0));
			conM6D.Name="ConM6D";
			FormulaData conM6E = (FormulaBase.IF(((((sma4 > sma5) & (sma5 > sma1)) & (sma1 > sma3)) & (sma3 > sma2)),(FormulaData)(-6),(FormulaData)0));
			conM6E.Name="ConM6E";
			FormulaData conM6F = (FormulaBase.IF(((((sma4 > sma3) & (sma3 > sma5)) & (sma5 > sma1)) & (sma1 > sma2)),(FormulaData)(-6),(FormulaData)0));
			conM6F.Name="ConM6F";
			FormulaData conM6G = (FormulaBase.IF(((((sma4 > sma5) & (sma5 > sma2)) & (sma2 > sma1)) & (sma1 > sma3)),(FormulaData)(-6),(FormulaData)0));
			conM6G.Name="ConM6G";
			// The last three M6 conditions are added in one flat expression inside the nesting.
			// Addition gives the same seven-term sum either way.
			FormulaData m6 = (conM6A + (conM6B + (conM6C + (conM6D + (conM6E + conM6F + conM6G)))));
			m6.Name="M6";
			FormulaData conM7A = (FormulaBase.IF(((((sma5 > sma3) & (sma3 > sma2)) & (sma2 > sma4)) & (sma4 > sma1)),(FormulaData)(-7),(FormulaData)0));
			conM7A.Name="ConM7A";
			FormulaData conM7B = (FormulaBase.IF(((((sma5 > sma2) & (sma2 > sma4)) & (sma4 > sma3)) & (sma3 > sma1)),(FormulaData)(-7),(FormulaData)0));
			conM7B.Name="ConM7B";
			FormulaData conM7C = (FormulaBase.IF(((((sma3 > sma5) & (sma5 > sma4)) & (sma4 > sma2)) & (sma2 > sma1)),(FormulaData)(-7),(FormulaData)0));
			conM7C.Name="ConM7C";
			FormulaData conM7D = (FormulaBase.IF(((((sma5 > sma4) & (sma4 > sma1)) & (sma1 > sma3)) & (sma3 > sma2)),(FormulaData)(-7),(FormulaData)0));
			conM7D.Name="ConM7D";
			FormulaData conM7E = (FormulaBase.IF(((((sma5 > sma4) & (sma4 > sma2)) & (sma2 > sma1)) & (sma1 > sma3)),(FormulaData)(-7),(FormulaData)0));
			conM7E.Name="ConM7E";
			FormulaData conM7F = (FormulaBase.IF(((((sma4 > sma3) & (sma3 > sma5)) & (sma5 > sma2)) & (sma2 > sma1)),(FormulaData)(-7),(FormulaData)0));
			conM7F.Name="ConM7F";
			FormulaData m7 = (conM7A + (conM7B + (conM7C + (conM7D + (conM7E + conM7F)))));
			m7.Name="M7";
			// The three M8 conditions are exactly the three P8 orderings read in reverse, for
			// example SenkouA > SenkouB > Tenkan > Kijun > close reverses Con8A.
			FormulaData conM8A = (FormulaBase.IF(((((sma5 > sma3) & (sma3 > sma4)) & (sma4 > sma1)) & (sma1 > sma2)),(FormulaData)(-8),(FormulaData)0));
			conM8A.Name="ConM8A";
			FormulaData conM8B = (FormulaBase.IF(((((sma4 > sma5) & (sma5 > sma2)) & (sma2 > sma3)) & (sma3 > sma1)),(FormulaData)(-8),(FormulaData)0));
			conM8B.Name="ConM8B";
			FormulaData conM8C = (FormulaBase.IF(((((sma4 > sma5) & (sma5 > sma3)) & (sma3 > sma1)) & (sma1 > sma2)),(FormulaData)(-8),(FormulaData)0));
			conM8C.Name="ConM8C";
			FormulaData m8 = (conM8A + (conM8B + conM8C));
			m8.Name="M8";
			// The four M9 conditions are the four P9 orderings read in reverse, so a single
			// neighbouring swap of the fully inverted stack scores -9.
			FormulaData conM9A = (FormulaBase.IF(((((sma5 > sma3) & (sma3 > sma4)) & (sma4 > sma2)) & (sma2 > sma1)),(FormulaData)(-9),(FormulaData)0));
			conM9A.Name="ConM9A";
			FormulaData conM9B = (FormulaBase.IF(((((sma5 > sma4) & (sma4 > sma2)) & (sma2 > sma3)) & (sma3 > sma1)),(FormulaData)(-9),(FormulaData)0));
			conM9B.Name="ConM9B";
			FormulaData conM9C = (FormulaBase.IF(((((sma5 > sma4) & (sma4 > sma3)) & (sma3 > sma1)) & (sma1 > sma2)),(FormulaData)(-9),(FormulaData)0));
			conM9C.Name="ConM9C";
			FormulaData conM9D = (FormulaBase.IF(((((sma4 > sma5) & (sma5 > sma3)) & (sma3 > sma2)) & (sma2 > sma1)),(FormulaData)(-9),(FormulaData)0));
			conM9D.Name="ConM9D";
			FormulaData m9 = (conM9A + (conM9B + (conM9C + conM9D)));
			m9.Name="M9";
			// M10 is the exact reverse of the P10 stack, SenkouB > SenkouA > Kijun > Tenkan >
			// close, and scores -10.
			FormulaData m10 = (FormulaBase.IF(((((sma5 > sma4) & (sma4 > sma3)) & (sma3 > sma2)) & (sma2 > sma1)),(FormulaData)(-10),(FormulaData)0));
			m10.Name="M10";
			// Total adds the ten positive and ten negative group sums. A bar with a tie, or whose
			// ordering matches none of the listed conditions, gets 0. Downstream only the sign
			// matters, through the total >= 0 tests.
			FormulaData total = (p10 + (p9 + (p8 + (p7 + (p6 + (p5 + (p4 + (p3 + (p2 + (p1 + (m10 + (m9 + (m8 + (m7 + (m6 + (m5 + (m4 + (m3 + (m2 + m1)))))))))))))))))));
			total.Name="Total";
			total.SetAttrs("Width2,ColorBlack");
			FormulaData rt = (FormulaBase.REF(total,1));
			rt.Name="RT";
			rt.SetAttrs("width2,ColorBlue");
			// AVTR is the 20-bar average of the two-bar range, meaning the highest high minus the
			// lowest low of the current and previous bar. If those are 110 and 104, that bar
			// contributes 6.
			FormulaData avtr = (FormulaBase.MA(((FormulaBase.HHV(base.H,2)) - (FormulaBase.LLV(base.L,2))),20));
			avtr.Name="AVTR";
			// SD measures the spread of the same two-bar range over 20 bars with STD, unlike the
			// STDP used for the bands.
			FormulaData sd = (FormulaBase.STD(((FormulaBase.HHV(base.H,2)) - (FormulaBase.LLV(base.L,2))),20));
			sd.Name="SD";
			// Each BLV level takes the 20-bar highest of H minus (AVTR + k·SD), with k going 3, 2,
			// 1, 0, -1, -2, -3 from BLV7 to BLV1. Each BrV level takes the 20-bar lowest of L plus
			// the same offset. With H 110, L 100, AVTR 4 and SD 1, the candidates are BLV7 103 up
			// to BLV1 109 and BrV7 107 down to BrV1 101. Because SD is not negative, the
			// candidates are ordered on every bar, so BLV7 ≤ … ≤ BLV1 and BrV7 ≥ … ≥ BrV1 always
			// hold after HHV and LLV.
			FormulaData blv7 = (FormulaBase.HHV((base.H - (avtr + ((FormulaData)3 * sd))),20));
			blv7.Name="BLV7";
			FormulaData brv7 = (FormulaBase.LLV((base.L + (avtr + ((FormulaData)3 * sd))),20));
			brv7.Name="BrV7";
			FormulaData blv6 = (FormulaBase.HHV((base.H - (avtr + ((FormulaData)2 * sd))),20));
			blv6.Name="BLV6";
			FormulaData brv6 = (FormulaBase.LLV((base.L + (avtr + ((FormulaData)2 * sd))),20));
			brv6.Name="BrV6";
			FormulaData blv5 = (FormulaBase.HHV((base.H - (avtr + sd)),20));
			blv5.Name="BLV5";
			FormulaData brv5 = (FormulaBase.LLV((base.L + (avtr + sd)),20));
			brv5.Name="BrV5";
			FormulaData blv4 = (FormulaBase.HHV((base.H - avtr),20));
			blv4.Name="BLV4";
			FormulaData brv4 = (FormulaBase.LLV((base.L + avtr),20));
			brv4.Name="BrV4";
			FormulaData blv3 = (FormulaBase.HHV((base.H - (avtr - sd)),20));
			blv3.Name="BLV3";
			FormulaData brv3 = (FormulaBase.LLV((base.L + (avtr - sd)),20));
			brv3.Name="BrV3";
			FormulaData blv2 = (FormulaBase.HHV((base.H - (avtr - ((FormulaData)2 * sd))),20));
			blv2.Name="BLV2";
			FormulaData brv2 = (FormulaBase.LLV((base.L + (avtr - ((FormulaData)2 * sd))),20));
			brv2.Name="BrV2";
			FormulaData blv1 = (FormulaBase.HHV((base.H - (avtr - ((FormulaData)3 * sd))),20));
			blv1.Name="BLV1";
			FormulaData brv1 = (FormulaBase.LLV((base.L + (avtr - ((FormulaData)3 * sd))),20));
			brv1.Name="BrV1";
			// Each Val line takes its BLV level when Total is zero or positive and its BrV level
			// when Total is negative. A score of 0, including any tie, therefore selects the
			// levels below the highs.
			FormulaData val7 = (FormulaBase.IF(((total) >= (FormulaData)0),blv7,brv7));
			val7.Name="Val7";
			val7.SetAttrs("ColorBlack");
			FormulaData val6 = (FormulaBase.IF(((total) >= (FormulaData)0),blv6,brv6));
			val6.Name="Val6";
			val6.SetAttrs("ColorBlue");
			FormulaData val5 = (FormulaBase.IF(((total) >= (FormulaData)0),blv5,brv5));
			val5.Name="Val5";
			val5.SetAttrs("ColorCyan");
			FormulaData val4 = (FormulaBase.IF(((total) >= (FormulaData)0),blv4,brv4));
			val4.Name="Val4";
			val4.SetAttrs("ColorRed");
			FormulaData val3 = (FormulaBase.IF(((total) >= (FormulaData)0),blv3,brv3));
			val3.Name="Val3";
			val3.SetAttrs("ColorGreen");
			FormulaData val2 = (FormulaBase.IF(((total) >= (FormulaData)0),blv2,brv2));
			val2.Name="Val2";
			val2.SetAttrs("ColorLime");
			FormulaData val1 = (FormulaBase.IF(((total) >= (FormulaData)0),blv1,brv1));
			val1.Name="Val1";
			val1.SetAttrs("ColorGold");
			// The fill condition is the constant 1, so each region is shaded on every bar between
			// two neighbouring Val lines. That gives six bands from Val1/Val2 out to Val6/Val7.
			FormulaData fill1 = (base.FILLRGN((FormulaData)1,val1,val2));
			fill1.SetAttrs("Brush#45FFD700");
			FormulaData fill2 = (base.FILLRGN((FormulaData)1,val2,val3));
			fill2.SetAttrs("Brush#55ADFF2F");
			FormulaData fill3 = (base.FILLRGN((FormulaData)1,val3,val4));
			fill3.SetAttrs("Brush#35008000");
			FormulaData fill4 = (base.FILLRGN((FormulaData)1,val4,val5));
			fill4.SetAttrs("Brush#30FF0000");
			FormulaData fill5 = (base.FILLRGN((FormulaData)1,val5,val6));
			fill5.SetAttrs("Brush#2000FFFF");
			FormulaData fill6 = (base.FILLRGN((FormulaData)1,val6,val7));
			fill6.SetAttrs("Brush#30D3D3D3");
			// Turns off the text display for the seven Val lines, while their fills and lines stay
			// in the package.
			base.SETTEXTVISIBLE(val7,false);
			base.SETTEXTVISIBLE(val6,false);
			base.SETTEXTVISIBLE(val5,false);
			base.SETTEXTVISIBLE(val4,false);
			base.SETTEXTVISIBLE(val3,false);
			base.SETTEXTVISIBLE(val2,false);
			base.SETTEXTVISIBLE(val1,false);
			// DD is the 3-bar typical-price average lagged one bar. DD1 lags DD by one more bar,
			// so comparing DD with DD1 compares two consecutive DD values. WD is the same
			// construction over 15 bars.
			FormulaData dd = (FormulaBase.REF((FormulaBase.MA(((base.H + base.L) + base.C) / (FormulaData)3,3)),1));
			dd.Name="DD";
			dd.SetAttrs("Width2,ColorDarkGreen");
			FormulaData dd1 = (FormulaBase.REF(dd,1));
			dd1.Name="DD1";
			dd1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData wd = (FormulaBase.REF((FormulaBase.MA(((base.H + base.L) + base.C) / (FormulaData)3,15)),1));
			wd.Name="WD";
			wd.SetAttrs("Width3,ColorRed");
			base.SETTEXTVISIBLE(dd,false);
			base.SETTEXTVISIBLE(dd1,false);
			base.SETTEXTVISIBLE(wd,false);
			// Shades between DD and DD1 with one brush while DD rises and another while it falls.
			// On bars where DD equals DD1, neither region is shaded.
			FormulaData ddUp = (base.FILLRGN((dd > dd1),dd,dd1));
			ddUp.SetAttrs("Brush#5000FF00");
			FormulaData ddDown = (base.FILLRGN((dd < dd1),dd,dd1));
			ddDown.SetAttrs("Brush#80008000");
			// CloseUp uses >=, so an unchanged close counts as up, while CloseDn is strictly
			// lower. The two can never both be true on the same bar.
			FormulaData closeUp = ((base.CLOSE) >= (FormulaBase.REF(base.CLOSE,1)));
			closeUp.Name="Closeup";
			FormulaData closeDn = ((base.CLOSE) < (FormulaBase.REF(base.CLOSE,1)));
			closeDn.Name="CloseDn";
			// Each AA series carries the STOCK bar wherever its condition holds and NaN elsewhere,
			// so a bar appears only in the series whose test it passes. AA1 to AA4 split bars by
			// close below or at/above DD and by up or down, giving COLORRed below DD, COLORBlue at
			// or above it, and BRUSHWhite on up bars.
			FormulaData aa1 = (FormulaBase.IF((((base.CLOSE) < dd) & closeUp),base.STOCK,(FormulaData)double.NaN));
			aa1.Name="AA1";
			aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aa2 = (FormulaBase.IF((((base.CLOSE) < dd) & closeDn),base.STOCK,(FormulaData)double.NaN));
			aa2.Name="AA2";
			aa2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData aa3 = (FormulaBase.IF((((base.CLOSE) >= dd) & closeUp),base.STOCK,(FormulaData)double.NaN));
			aa3.Name="AA3";
			aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aa4 = (FormulaBase.IF((((base.CLOSE) >= dd) & closeDn),base.STOCK,(FormulaData)double.NaN));
			aa4.Name="AA4";
			aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// AA5 to AA8 repeat the same four-way split against WD instead of DD. A bar can
			// therefore qualify for one of AA1 to AA4 and one of AA5 to AA8 at once.
			FormulaData aa5 = (FormulaBase.IF((((base.CLOSE) < wd) & closeUp),base.STOCK,(FormulaData)double.NaN));
			aa5.Name="AA5";
			aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData aa6 = (FormulaBase.IF((((base.CLOSE) < wd) & closeDn),base.STOCK,(FormulaData)double.NaN));
			aa6.Name="AA6";
			aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData aa7 = (FormulaBase.IF((((base.CLOSE) >= wd) & closeUp),base.STOCK,(FormulaData)double.NaN));
			aa7.Name="AA7";
			aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData aa8 = (FormulaBase.IF((((base.CLOSE) >= wd) & closeDn),base.STOCK,(FormulaData)double.NaN));
			aa8.Name="AA8";
			aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Turns off the text display for all eight bar series.
			base.SETTEXTVISIBLE(aa1,false);
			base.SETTEXTVISIBLE(aa2,false);
			base.SETTEXTVISIBLE(aa3,false);
			base.SETTEXTVISIBLE(aa4,false);
			base.SETTEXTVISIBLE(aa5,false);
			base.SETTEXTVISIBLE(aa6,false);
			base.SETTEXTVISIBLE(aa7,false);
			base.SETTEXTVISIBLE(aa8,false);
			// Returns the band lines, the seven Val levels and their six fills, the DD and WD
			// averages with their fills, and the eight bar series in a single package, passing an
			// empty string as the second argument.
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[]{mid,hl,ll,hl2,ll2,val7,val6,val5,val4,val3,val2,val1,fill1,fill2,fill3,fill4,fill5,fill6,dd,dd1,wd,ddUp,ddDown,aa1,aa2,aa3,aa4,aa5,aa6,aa7,aa8},"");
		}
		/// <summary>
		/// Longer display name for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}
		/// <summary>
		/// Fixed background text on the Ichimoku method. It does not depend on any parameter or on
		/// the data.
		/// </summary>
		public override string Description
		{
			get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; }
		}
}
}
