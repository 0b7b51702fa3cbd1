/*
 * Builds a price-chart overlay from bar data. It draws two pairs of deviation bands around a
 * lagged average, Ichimoku-style lines with shaded clouds, and short pivot averages with fills. It
 * also colours the candles. Run takes the provider, derives every series from high, low and close,
 * and returns them in one package. Twenty trend trigger factors, over look-backs of 3 to 60 bars
 * in steps of 3, are reduced to 0/1 flags and summed. The DALDARA setting picks which flag, the
 * sum, or which pair of levels decides each candle's colour.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK{
	/// <summary>
	/// Indicator formula: the constructor declares the settings, and Run turns the current bar data
	/// into the plotted series.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Trend_Trigger_Factor_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length in bars for both the band centre average and the standard deviation of
		/// close.
		/// </summary>
		public double BBN;
		/// <summary>
		/// Multiplier of the close deviation for the inner band pair, HL and LL.
		/// </summary>
		public double P1;
		/// <summary>
		/// Multiplier of the close deviation for the outer band pair, HL2 and LL2.
		/// </summary>
		public double P2;
		/// <summary>
		/// Window for the Tenkan midpoint of highest high and lowest low.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Window for the Kijun midpoint. It is also the lag applied to both senkou lines and the
		/// forward offset of Chikou. Twice this value is the Senkou B window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Compared exactly with 0: at 0 the Chikou series is all NaN, and any other value plots
		/// it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Chooses the candle-colouring rule used by the AA series at the end of Run.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_OB20_Trend_Trigger_Factor_3_Thru_60_IC_BB60_PL_Dots()
		{
			// Each parameter name matches one of the fields above apart from letter case, for
			// example TenkanPeriod and TENKANPERIOD. All are declared as floats, so the period
			// fields can carry fractional values.
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.FLOAT_TYPE);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.FLOAT_TYPE);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.FLOAT_TYPE);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.FLOAT_TYPE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.FLOAT_TYPE);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.FLOAT_TYPE);
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.FLOAT_TYPE);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{

			// Assigned before anything else, since every series below is built from H, L, C or
			// CLOSE.
			this.DataProvider = DP;
			// The centre is the BBN-bar average of the typical price (H+L+C)/3, taken one bar
			// back, so the current bar's own prices never move it.
			FormulaData mid = REF(MA((H + L + C) / 3, BBN), 1);
			mid.Name = "MID";
			mid.SetAttrs("Width3,ColorBlue");
			// The bands add or subtract multiples of the population deviation of close on the
			// current bar. For example, with mid 100, deviation 2, P1 1 and P2 2, the lines sit at
			// 102/98 and 104/96.
			FormulaData hbup = mid + P1 * STDP(CLOSE, BBN);
			hbup.Name = "HL";
			hbup.SetAttrs("Width2,ColorBlack");
			FormulaData lbdn = mid - P1 * STDP(CLOSE, BBN);
			lbdn.Name = "LL";
			lbdn.SetAttrs("Width2,ColorBlack");
			FormulaData hb2up = mid + P2 * STDP(CLOSE, BBN);
			hb2up.Name = "HL2";
			hb2up.SetAttrs("Width2,ColorBlack");
			FormulaData lb2dn = mid - P2 * STDP(CLOSE, BBN);
			lb2dn.Name = "LL2";
			lb2dn.SetAttrs("Width2,ColorBlack");
			// HIDE TEXT OF CURVES
			SETTEXTVISIBLE(mid, false);
			SETTEXTVISIBLE(hbup, false);
			SETTEXTVISIBLE(lbdn, false);
			SETTEXTVISIBLE(hb2up, false);
			SETTEXTVISIBLE(lb2dn, false);
			
			
			// Midpoint of the range over the window: with a 9-bar highest high of 110 and lowest
			// low of 100, Tenkan is 105.
			FormulaData tenkan = (HHV(H,TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; 
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");
			FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; 
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");
			// REF with a negative count reads KIJUNPERIOD bars the other way from the positive
			// counts used elsewhere. The CHIKOU_PLT test is a plain double comparison made once,
			// not per bar.
			FormulaData chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -(KIJUNPERIOD)));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			 
			//begin cloud formulae
			FormulaData MnTK = MIN(tenkan, kijun);
			// MnTK and MxTK bound the Tenkan–Kijun pair. The first two fills and the DALDARA 23
			// colouring test against them.
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(tenkan, kijun);
			MxTK.Name = "MxTK";
			(tenkan >= kijun).Name = "BLTK";
			(tenkan < kijun).Name = "BRTK";

			// Senkou A is the Tenkan–Kijun average taken KIJUNPERIOD bars back, so with the
			// default 26 it needs that many bars of history before it has a value.
			FormulaData senkouA = REF((tenkan + kijun)/2, KIJUNPERIOD);
			senkouA.Name = "SenkouA";
			senkouA.SetAttrs("colorBlue");
			// Senkou B is the range midpoint over 2×KIJUNPERIOD bars (52 by default), lagged by
			// the same KIJUNPERIOD.
			FormulaData senkouB =REF(((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)))/2, KIJUNPERIOD);
			senkouB.Name = "SenkouB";
			senkouB.SetAttrs("Colorred");
			// MnSAB and MxSAB are the bottom and top of the cloud, whichever senkou line is higher
			// on each bar.
			FormulaData MnSAB = MIN(senkouA, senkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(senkouA, senkouB);
			MxSAB.Name = "MxSAB";
			(senkouA >= senkouB).Name = "BLSAB";
			(senkouA < senkouB).Name = "BRSAB";

			// Shaded only where the whole Tenkan–Kijun pair lies above the cloud top. If either
			// line touches or enters the cloud, neither this fill nor the next applies.
			FormulaData Rsky1Beargreen = FILLRGN((MnTK > MxSAB), MnTK, MxSAB); // light green
			Rsky1Beargreen.SetAttrs("Brush#307FFF00");
			
			// The mirror case: shaded only where the upper of Tenkan and Kijun is below the cloud
			// bottom.
			FormulaData Rsky4BullYellow = FILLRGN((MxTK < MnSAB), MxTK, MnSAB); // sandy brown
			Rsky4BullYellow.SetAttrs("Brush#30F4A460");
			
			// Cloud colour follows which senkou line is on top. On bars where the two are equal,
			// neither this fill nor the next one draws.
			FormulaData Rsky2Bullblue = FILLRGN((senkouA > senkouB), senkouA, senkouB); //light blue
			Rsky2Bullblue.SetAttrs("Brush#300000FF"); 
			
			FormulaData Rsky3Bearred = FILLRGN((senkouB > senkouA), senkouA, senkouB);//light red
			Rsky3Bearred.SetAttrs("Brush#30FF0000");
			
			// Shades the Tenkan–Kijun gap by which line leads. Equal values give no fill.
			FormulaData Rsky5Bullcyan = FILLRGN((tenkan > kijun), tenkan, kijun); 
			Rsky5Bullcyan.SetAttrs("Brush#3500FFFF");
			
			FormulaData Rsky6Bearmagenta = FILLRGN((kijun > tenkan), tenkan, kijun); 
			Rsky6Bearmagenta.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(tenkan, false);
			SETTEXTVISIBLE(kijun, false);
			SETTEXTVISIBLE(chikou, false);
			SETTEXTVISIBLE(senkouA, false);
			SETTEXTVISIBLE(senkouB, false);

			// DD is the 3-bar typical-price average, one bar back. WD below is the 15-bar version.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen"); 
			// DD1 is DD one bar earlier, so the pair shows DD's latest step.
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed"); 
			// Upper and lower of the pivot pair. For example, DD 101 and DD1 99 give PLmx 101 and
			// PLmn 99.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";
			
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);
			// Green shading where DD rose from the prior bar and the second shading where it fell.
			// Where DD is unchanged, nothing is drawn.
			FormulaData PLup = FILLRGN((DD > DD1), DD, DD1);
			PLup.SetAttrs("Brush#5000FF00"); 
			FormulaData PLdn = FILLRGN((DD < DD1), DD, DD1);
			PLdn.SetAttrs("Brush#80008000");
			


			// For n = 3, Bp1 takes the highest high of the last 3 bars minus the lowest low of the
			// 3 bars before them. Sp1 takes the earlier window's highest high minus the recent
			// lowest low. Ttf1 scales their difference by their mean. Example: recent high 12,
			// earlier low 8, earlier high 11, recent low 9 give Bp 4, Sp 2, and Ttf 2/3×100 ≈
			// 66.7.
			FormulaData Bp1 = HHV(H,3)-REF(LLV(L,3),3);
			Bp1.Name = "Bp1";
	        FormulaData Sp1 = REF(HHV(H,3),3)-LLV(L,3);
			Sp1.Name = "Sp1";
    	    FormulaData ttf1 = ((Bp1-Sp1)/(0.5*(Bp1+Sp1)))*100;
			ttf1.Name = "Ttf1";
				
			// The same formula repeats with n rising by 3 each time up to 60. Each needs 2n bars
			// of history before both windows are filled.
			FormulaData Bp2 = HHV(H,6)-REF(LLV(L,6),6);
			Bp2.Name = "Bp2";
	        FormulaData Sp2 = REF(HHV(H,6),6)-LLV(L,6);
			Sp2.Name = "Sp2";
    	    FormulaData ttf2 = ((Bp2-Sp2)/(0.5*(Bp2+Sp2)))*100;
			ttf2.Name = "Ttf2";
				
			FormulaData Bp3= HHV(H,9)-REF(LLV(L,9),9);
			Bp3.Name = "Bp3";
	        FormulaData Sp3 = REF(HHV(H,9),9)-LLV(L,9);
			Sp3.Name = "Sp3";
    	    FormulaData ttf3 = ((Bp3-Sp3)/(0.5*(Bp3+Sp3)))*100;
			ttf3.Name = "Ttf3";
				
			FormulaData Bp4= HHV(H,12)-REF(LLV(L,12),12);
			Bp4.Name = "Bp4";
	        FormulaData Sp4 = REF(HHV(H,12),12)-LLV(L,12);
			Sp4.Name = "Sp4";
    	    FormulaData ttf4 = ((Bp4-Sp4)/(0.5*(Bp4+Sp4)))*100;
			ttf4.Name = "Ttf4";
				
			FormulaData bp5= HHV(H,15)-REF(LLV(L,15),15);
			bp5.Name = "bp5";
	        FormulaData sp5 = REF(HHV(H,15),15)-LLV(L,15);
			sp5.Name = "sp5";
    	    FormulaData ttf5 = ((bp5-sp5)/(0.5*(bp5+sp5)))*100;
			ttf5.Name = "ttf5";
				
			FormulaData bp6 = HHV(H,18)-REF(LLV(L,18),18);
			bp6.Name = "bp6";
	        FormulaData sp6 = REF(HHV(H,18),18)-LLV(L,18);
			sp6.Name = "sp6";
    	    FormulaData ttf6 = ((bp6-sp6)/(0.5*(bp6+sp6)))*100;
			ttf6.Name = "ttf6";
				
			FormulaData bp7 = HHV(H,21)-REF(LLV(L,21),21);
			bp7.Name = "bp7";
	        FormulaData sp7 = REF(HHV(H,21),21)-LLV(L,21);
			sp7.Name = "sp7";
    	    FormulaData ttf7 = ((bp7-sp7)/(0.5*(bp7+sp7)))*100;
			ttf7.Name = "ttf7";
				
			FormulaData bp8 = HHV(H,24)-REF(LLV(L,24),24);
			bp8.Name = "bp8";
	        FormulaData sp8 = REF(HHV(H,24),24)-LLV(L,24);
			sp8.Name = "sp8";
    	    FormulaData ttf8 = ((bp8-sp8)/(0.5*(bp8+sp8)))*100;
			ttf8.Name = "ttf8";
				
			FormulaData bp9 = HHV(H,27)-REF(LLV(L,27),27);
			bp9.Name = "bp9";
	        FormulaData sp9 = REF(HHV(H,27),27)-LLV(L,27);
			sp9.Name = "sp9";
    	    FormulaData ttf9 = ((bp9-sp9)/(0.5*(bp9+sp9)))*100;
			ttf9.Name = "ttf9";
				
			FormulaData bp10 = HHV(H,30)-REF(LLV(L,30),30);
			bp10.Name = "bp10";
	        FormulaData sp10 = REF(HHV(H,30),30)-LLV(L,30);
			sp10.Name = "sp10";
    	    FormulaData ttf10 = ((bp10-sp10)/(0.5*(bp10+sp10)))*100;
			ttf10.Name = "ttf10";
				
			FormulaData Bp11= HHV(H,33)-REF(LLV(L,33),33);
			Bp11.Name = "Bp11";
	        FormulaData Sp11 = REF(HHV(H,33),33)-LLV(L,33);
			Sp11.Name = "Sp11";
    	    FormulaData Ttf11 = ((Bp11-Sp11)/(0.5*(Bp11+Sp11)))*100;
			Ttf11.Name = "Ttf11";
				
			FormulaData Bp12= HHV(H,36)-REF(LLV(L,36),36);
			Bp12.Name = "Bp12";
	        FormulaData Sp12 = REF(HHV(H,36),36)-LLV(L,36);
			Sp12.Name = "Sp12";
    	    FormulaData Ttf12 = ((Bp12-Sp12)/(0.5*(Bp12+Sp12)))*100;
			Ttf12.Name = "Ttf12";
				
			FormulaData Bp13= HHV(H,39)-REF(LLV(L,39),39);
			Bp13.Name = "Bp13";
	        FormulaData Sp13 = REF(HHV(H,39),39)-LLV(L,39);
			Sp13.Name = "Sp13";
    	    FormulaData Ttf13 = ((Bp13-Sp13)/(0.5*(Bp13+Sp13)))*100;
			Ttf13.Name = "Ttf13";
				
			FormulaData Bp14= HHV(H,42)-REF(LLV(L,42),42);
			Bp14.Name = "Bp14";
	        FormulaData Sp14 = REF(HHV(H,42),42)-LLV(L,42);
			Sp14.Name = "Sp14";
    	    FormulaData Ttf14 = ((Bp14-Sp14)/(0.5*(Bp14+Sp14)))*100;
			Ttf14.Name = "Ttf14";
				
			FormulaData Bp15= HHV(H,45)-REF(LLV(L,45),45);
			Bp15.Name = "Bp15";
	        FormulaData Sp15 = REF(HHV(H,45),45)-LLV(L,45);
			Sp15.Name = "Sp15";
    	    FormulaData Ttf15 = ((Bp15-Sp15)/(0.5*(Bp15+Sp15)))*100;
			Ttf15.Name = "Ttf15";
				
			FormulaData Bp16= HHV(H,48)-REF(LLV(L,48),48);
			Bp16.Name = "Bp16";
	        FormulaData Sp16 = REF(HHV(H,48),48)-LLV(L,48);
			Sp16.Name = "Sp16";
    	    FormulaData Ttf16 = ((Bp16-Sp16)/(0.5*(Bp16+Sp16)))*100;
			Ttf16.Name = "Ttf16";
				
			FormulaData Bp17= HHV(H,51)-REF(LLV(L,51),51);
			Bp17.Name = "Bp17";
	        FormulaData Sp17 = REF(HHV(H,51),51)-LLV(L,51);
			Sp17.Name = "Sp17";
    	    FormulaData Ttf17 = ((Bp17-Sp17)/(0.5*(Bp17+Sp17)))*100;
			Ttf17.Name = "Ttf17";
				
			FormulaData Bp18= HHV(H,54)-REF(LLV(L,54),54);
			Bp18.Name = "Bp18";
	        FormulaData Sp18 = REF(HHV(H,54),54)-LLV(L,54);
			Sp18.Name = "Sp18";
    	    FormulaData Ttf18 = ((Bp18-Sp18)/(0.5*(Bp18+Sp18)))*100;
			Ttf18.Name = "Ttf18";
				
			FormulaData Bp19= HHV(H,57)-REF(LLV(L,57),57);
			Bp19.Name = "Bp19";
	        FormulaData Sp19 = REF(HHV(H,57),57)-LLV(L,57);
			Sp19.Name = "Sp19";
    	    FormulaData Ttf19 = ((Bp19-Sp19)/(0.5*(Bp19+Sp19)))*100;
			Ttf19.Name = "Ttf19";
				
			// The longest look-back: 60 bars plus the 60 before them, so Ttf20 and A20 need 120
			// bars.
			FormulaData Bp20= HHV(H,60)-REF(LLV(L,60),60);
			Bp20.Name = "Bp20";
	        FormulaData Sp20 = REF(HHV(H,60),60)-LLV(L,60);
			Sp20.Name = "Sp20";
    	    FormulaData Ttf20 = ((Bp20-Sp20)/(0.5*(Bp20+Sp20)))*100;
			Ttf20.Name = "Ttf20";
			
			// Each flag is 1 when its factor is zero or positive and 0 when it is negative.
			FormulaData A1 = IF(ttf1>= 0, 1, 0); A1.Name = "A1"; FormulaData A2 = IF(ttf2>= 0, 1, 0); A2.Name = "A2"; FormulaData A3 = IF(ttf3>= 0, 1, 0); A3.Name = "A3";
			FormulaData A4 = IF(ttf4>= 0, 1, 0); A4.Name = "A4"; FormulaData A5 = IF(ttf5>= 0, 1, 0); A5.Name = "A5"; FormulaData A6 = IF(ttf6>= 0, 1, 0); A6.Name = "A6";
			FormulaData A7 = IF(ttf7>= 0, 1, 0); A7.Name = "A7"; FormulaData A8 = IF(ttf8>= 0, 1, 0); A8.Name = "A8"; FormulaData A9 = IF(ttf9>= 0, 1, 0); A9.Name = "A9";
			FormulaData A10 = IF(ttf10>= 0, 1, 0); A10.Name = "A10"; FormulaData A11 = IF(Ttf11 >= 0, 1, 0); A11.Name = "A11"; FormulaData A12 = IF(Ttf12 >= 0, 1, 0); A12.Name = "A12";
			FormulaData A13 = IF(Ttf13 >= 0, 1, 0); A13.Name = "A13"; FormulaData A14 = IF(Ttf14 >= 0, 1, 0); A14.Name = "A14"; FormulaData A15 = IF(Ttf15 >= 0, 1, 0); A15.Name = "A15";
			FormulaData A16 = IF(Ttf16 >= 0, 1, 0); A16.Name = "A16"; FormulaData A17 = IF(Ttf17 >= 0, 1, 0); A17.Name = "A17"; FormulaData A18 = IF(Ttf18 >= 0, 1, 0); A18.Name = "A18";
			FormulaData A19 = IF(Ttf19 >= 0, 1, 0); A19.Name = "A19"; FormulaData A20 = IF(Ttf20 >= 0, 1, 0); A20.Name = "A20";
			
			// Counts the flags set, from 0 to 20. For example, if only the five shortest factors
			// are negative, Total is 15.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack"); 

			FormulaData Trend_Line = MA(Total, 5);
			Trend_Line.Name = "TotalA";
			Trend_Line.SetAttrs("Width3,ColorRed"); 
				
			// The two conditions are complementary: an unchanged close counts as up, so every bar
			// falls into exactly one of them.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1); 
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";
			
			// DALDARA selects the bar-colouring rule. A setting of 1 compares Total with the previous
			// bar's Total. A setting k from 2 to 21 uses flag A(k−1). This series draws down bars
			// on up closes, hollow. DALDARA is compared for exact equality, so a fractional setting,
			// 0, or any value outside 1–23 matches no branch and the bar stays NaN.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup , STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup , STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup , STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup , STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup , STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup , STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup , STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup , STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup , STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup , STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup , STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup , STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup , STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup , STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup , STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup , STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup , STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup , STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup , STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup , STOCK, double.NaN)))))))))))))))))))));
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			// Same selection as AA1 but on down closes, drawn as filled dark-red candles. For
			// example, DALDARA 5 tests A4, the 12-bar factor.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn , STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn , STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn , STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn , STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn , STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn , STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn , STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn , STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn , STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn , STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn , STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn , STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn , STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn , STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn , STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn , STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn , STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn , STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn , STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn , STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// The complement of AA1: the chosen flag is 1, or Total did not fall. Between them,
			// AA1 to AA4 colour every bar that has data when DALDARA is from 1 to 21.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total,1) & Closeup , STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup , STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup , STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup , STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup , STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup , STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup , STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup , STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup , STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup , STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup , STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup , STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup , STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup , STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup , STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup , STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup , STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup , STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup , STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup , STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup , STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			// Filled blue candles for down closes when the chosen flag is 1, or when DALDARA is 1
			// and Total did not fall.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total,1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn , STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn , STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn , STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn , STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn , STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn , STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn , STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn , STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn , STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn , STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn , STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn , STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn , STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn , STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn , STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn , STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn , STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn , STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn , STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn , STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// DALDARA 22 colours by the pivot pair. A close below the lower of DD/DD1 is red. A close
			// at or above the higher is blue. A close between them (or on PLmn) is gold. Each colour
			// has a hollow form for up closes and a filled form for down closes.
			FormulaData AA5 = IF( DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Gold covers closes from PLmn up to just below PLmx. With PLmn 99 and PLmx 101, a
			// close of 98 is red, 99 or 100 is gold, and 101 is blue.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// DALDARA 23 applies the same three-way split to the lower and upper of Tenkan and Kijun
			// instead of the pivot pair.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// With Tenkan 105 and Kijun 103, a close of 104 is gold, 102 is red, and 105 is blue.
			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // HIDE TEXT OF CURVES
			SETTEXTVISIBLE(AA1, false);SETTEXTVISIBLE(AA2, false);SETTEXTVISIBLE(AA3, false);SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);SETTEXTVISIBLE(AA6, false);SETTEXTVISIBLE(AA7, false);SETTEXTVISIBLE(AA8, false);
			SETTEXTVISIBLE(AA9, false);SETTEXTVISIBLE(AA10, false);SETTEXTVISIBLE(AA11, false);SETTEXTVISIBLE(AA12, false);
			SETTEXTVISIBLE(AA13, false);SETTEXTVISIBLE(AA14, false);SETTEXTVISIBLE(AA15, false);SETTEXTVISIBLE(AA16, false);
			// Only the series listed here are returned, in this order: bands, Ichimoku lines,
			// cloud fills, pivot lines and fills, then the sixteen candle series. On any bar, the
			// candle series not chosen for it hold NaN.
			return new FormulaPackage(new FormulaData[] {
			mid, hbup, lbdn, hb2up, lb2dn, 
			tenkan, kijun, chikou, senkouA, senkouB,
			Rsky1Beargreen, Rsky4BullYellow, Rsky2Bullblue, Rsky3Bearred, Rsky5Bullcyan, Rsky6Bearmagenta,
			DD, DD1, WD, PLup, PLdn,
			AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,  AA11, AA12, AA13, AA14, AA15, AA16}, "");
		}
		/// <summary>
		/// The display name differs from the class name.
		/// </summary>
		public override string LongName { get { return "Clouds"; } }
		public override string Description { get { return ""; } }
	}
}
