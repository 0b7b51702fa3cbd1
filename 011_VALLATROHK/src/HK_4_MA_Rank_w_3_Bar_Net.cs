/*
 * Builds a chart indicator that scores the stacking order of four moving averages of the bar's
 * (O+H+L+C)/4 price, and pairs that score with a level taken from recent breakouts. Run scores the
 * moving-average order into Total and computes level X from swing lows and highs. It then marks
 * each bar as Long, Short or Neutral. Only those three flags and their three filled bands are
 * returned; the other series serve only as steps in the calculation.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_3_Bar_Net : FormulaBase
	{

		/// <summary>
		/// Moving-average periods used by Run; each shares its name with a parameter registered in
		/// the constructor.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_MA_Rank_w_3_Bar_Net()
			:base()
		{
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Inherent);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Inherent);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Inherent);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Inherent);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider= DP;
		FormulaData F0=(O+H+L+C)/4;
		F0.Name="Price";
		FormulaData F1=MA(F0, N1);
		F1.Name="SMA1";
		FormulaData F2=MA(F0, N2);
		F2.Name="SMA2";
		FormulaData F3=MA(F0, N3);
		F3.Name="SMA3";
		FormulaData F4=MA(F0, N4);
		F4.Name="SMA4";
		// The comparisons are strict, so no two of the orderings tested below can hold on the same
		// bar, and at most one IF is non-zero. Equal averages match none and give 0. Example:
		// SMA1>SMA2>SMA3>SMA4 scores 5, and the full reverse scores -5.
		FormulaData F5=IF(F1>F2 & F2>F3 & F3>F4, 5, 0);
		F5.Name="P5";
		F5.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData F6=IF(F1>F2 & F2>F4 & F4>F3, 4, 0);
		F6.Name="Con4A";
		FormulaData F7=IF(F1>F3 & F3>F2 & F2>F4, 4, 0);
		F7.Name="Con4B";
		FormulaData F8=IF(F2>F1 & F1>F3 & F3>F4, 4, 0);
		F8.Name="Con4C";
		// Several orderings share a score, so their conditions are summed into one series; only
		// one can hold, so the sum is 0 or 4.
		FormulaData F9=F6+F7+F8;
		F9.Name="P4";
		F9.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData F10=IF(F2>F1 & F1>F4 & F4>F3, 3, 0);
		F10.Name="P3";
		F10.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData F11=IF(F1>F3 & F3>F4 & F4>F2, 2, 0);
		F11.Name="Con2A";
		FormulaData F12=IF(F1>F4 & F4>F2 & F2>F3, 2, 0);
		F12.Name="Con2B";
		FormulaData F13=IF(F2>F3 & F3>F1 & F1>F4, 2, 0);
		F13.Name="Con2C";
		FormulaData F14=IF(F3>F1 & F1>F2 & F2>F4, 2, 0);
		F14.Name="Con2D";
		FormulaData F15=F11+F12+F13+F14;
		F15.Name="P2";
		F15.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData F16=IF(F1>F4 & F4>F3 & F3>F2, 1, 0);
		F16.Name="Con1A";
		FormulaData F17=IF(F3>F2 & F2>F1 & F1>F4, 1, 0);
		F17.Name="Con1B";
		FormulaData F18=F16+F17;
		F18.Name="P1";
		F18.SetAttrs("Width2,PointDot,ColorGreen");
		FormulaData F19=IF(F4>F3 & F3>F2 & F2>F1, -5, 0);
		F19.Name="M5";
		F19.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData F20=IF(F3>F4 & F4>F2 & F2>F1, -4, 0);
		F20.Name="ConM4A";
		FormulaData F21=IF(F4>F2 & F2>F3 & F3>F1, -4, 0);
		F21.Name="ConM4B";
		FormulaData F22=IF(F4>F3 & F3>F1 & F1>F2, -4, 0);
		F22.Name="ConM4C";
		FormulaData F23=F20+F21+F22;
		F23.Name="M4";
		F23.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData F24=IF(F3>F4 & F4>F1 & F1>F2, -3, 0);
		F24.Name="M3";
		F24.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData F25=IF(F2>F4 & F4>F3 & F3>F1, -2, 0);
		F25.Name="ConM2A";
		FormulaData F26=IF(F3>F2 & F2>F4 & F4>F1, -2, 0);
		F26.Name="ConM2B";
		FormulaData F27=IF(F4>F1 & F1>F3 & F3>F2, -2, 0);
		F27.Name="ConM2C";
		FormulaData F28=IF(F4>F2 & F2>F1 & F1>F3, -2, 0);
		F28.Name="ConM2D";
		FormulaData F29=F25+F26+F27+F28;
		F29.Name="M2";
		F29.SetAttrs("Width2,PointDot,ColorRed");
		FormulaData F30=IF(F2>F3 & F3>F4 & F4>F1, -1, 0);
		F30.Name="ConM1A";
		FormulaData F31=IF(F4>F1 & F1>F2 & F2>F3, -1, 0);
		F31.Name="ConM1B";
		FormulaData F32=F30+F31;
		F32.Name="M1";
		F32.SetAttrs("Width2,PointDot,ColorRed");
		// Total is the score of the single matching ordering, from -5 to 5. Only 22 of the 24
		// possible orderings are listed, so the other two give 0, as ties do.
		FormulaData F33=F5+F9+F10+F15+F18+F19+F23+F24+F29+F32;
		F33.Name="Total";
		F33.SetAttrs("ColorBlack");
		FormulaData F34=CDL_THREE_OUTSIDE()<1;
		F34.Name="Event1";
		// VL1 holds the low of the latest bar whose high exceeded the highest high of the previous
		// 10 bars while Event1 was true. VH1 mirrors this with lows and the high.
		FormulaData F35=VALUEWHEN(L, H>REF(HHV(H, 10), 1) & F34==1);
		F35.Name="VL1";
		FormulaData F36=VALUEWHEN(H, L<REF(LLV(L, 10), 1) & F34==1);
		F36.Name="VH1";
		// On the same breakout bars, VL2 takes the nearest low 1 to 9 bars back that lies below
		// VL1, else the low 10 bars back. At that bar VL1 equals the bar's own low. VH2 mirrors
		// this for highs.
		FormulaData F37=VALUEWHEN(IF(REF(L, 1)<F35, REF(L, 1), IF(REF(L, 2)<F35, REF(L, 2), IF(REF(L, 3)<F35, REF(L, 3), IF(REF(L, 4)<F35, REF(L, 4), IF(REF(L, 5)<F35, REF(L, 5), IF(REF(L, 6)<F35, REF(L, 6), IF(REF(L, 7)<F35, REF(L, 7), IF(REF(L, 8)<F35, REF(L, 8), IF(REF(L, 9)<F35, REF(L, 9), REF(L, 10)))))))))), H>REF(HHV(H, 10), 1) & F34==1);
		F37.Name="VL2";
		FormulaData F38=VALUEWHEN(IF(REF(H, 1)>F36, REF(H, 1), IF(REF(H, 2)>F36, REF(H, 2), IF(REF(H, 3)>F36, REF(H, 3), IF(REF(H, 4)>F36, REF(H, 4), IF(REF(H, 5)>F36, REF(H, 5), IF(REF(H, 6)>F36, REF(H, 6), IF(REF(H, 7)>F36, REF(H, 7), IF(REF(H, 8)>F36, REF(H, 8), IF(REF(H, 9)>F36, REF(H, 9), REF(H, 10)))))))))), L<REF(LLV(L, 10), 1) & F34==1);
		F38.Name="VH2";
		// VL3 and VH3 repeat the search one step further: bars 2 to 10 back against VL2 or VH2,
		// else 11 bars back.
		FormulaData F39=VALUEWHEN(IF(REF(L, 2)<F37, REF(L, 2), IF(REF(L, 3)<F37, REF(L, 3), IF(REF(L, 4)<F37, REF(L, 4), IF(REF(L, 5)<F37, REF(L, 5), IF(REF(L, 6)<F37, REF(L, 6), IF(REF(L, 7)<F37, REF(L, 7), IF(REF(L, 8)<F37, REF(L, 8), IF(REF(L, 9)<F37, REF(L, 9), IF(REF(L, 10)<F37, REF(L, 10), REF(L, 11)))))))))), H>REF(HHV(H, 10), 1) & F34==1);
		F39.Name="VL3";
		FormulaData F40=VALUEWHEN(IF(REF(H, 2)>F38, REF(H, 2), IF(REF(H, 3)>F38, REF(H, 3), IF(REF(H, 4)>F38, REF(H, 4), IF(REF(H, 5)>F38, REF(H, 5), IF(REF(H, 6)>F38, REF(H, 6), IF(REF(H, 7)>F38, REF(H, 7), IF(REF(H, 8)>F38, REF(H, 8), IF(REF(H, 9)>F38, REF(H, 9), IF(REF(H, 10)>F38, REF(H, 10), REF(H, 11)))))))))), L<REF(LLV(L, 10), 1) & F34==1);
		F40.Name="VH3";
		FormulaData F41=C>F40;
		F41.Name="Buy";
		FormulaData F42=C<F39;
		F42.Name="Sell";
		// X follows whichever signal fired last. If Buy occurred 2 bars ago and Sell 7, then 2<7
		// and X is VL3. A more recent Sell gives VH3, and equal counts fall back to VL3. The first
		// bar is set to 0.
		FormulaData F43=IF(BARSCOUNT(C)==1, 0, IF(BARSSINCE(F41)<BARSSINCE(F42), F39, IF(BARSSINCE(F41)>BARSSINCE(F42), F40, F39)));
		F43.Name="X";
		F43.SetAttrs("CircleDot");
		// Long needs both a positive rank and a close above X; Short needs a negative rank and a
		// close below X.
		FormulaData F44=F33>0 & C>F43;
		F44.Name="Long";
		F44.SetAttrs("Width2,ColorBlack");
		FormulaData F45=F33<0 & C<F43;
		F45.Name="Short";
		F45.SetAttrs("Width2,ColorBlack");
		// Neutral covers every other case, such as a positive rank with the close at or below X,
		// so each bar gets exactly one of the three flags.
		FormulaData F46=NOT(F44) & NOT(F45);
		F46.Name="Neutral";
		F46.SetAttrs("Width2,ColorBlack");
		// Each band fills between 0 and 1 wherever its flag is set; the attribute string sets how
		// it is drawn.
		FormulaData F47=FILLRGN(F44>0, 0, 1);
		F47.Name="PlotUp";
		F47.SetAttrs("ExtendLR,Brush#80006400");
		FormulaData F48=FILLRGN(F45>0, 1, 0);
		F48.Name="PlotDn";
		F48.SetAttrs("ExtendLR,Brush#908B008B");
		FormulaData F49=FILLRGN(F46==1, 1, 0);
		F49.Name="PlotNeut";
		F49.SetAttrs("ExtendLR,Brush#504169E1");
			// Only the three flags and three bands are returned; every other series stays inside
			// this call.
			return new FormulaPackage(new FormulaData[]
			{
				F44,
				F45,
				F46,
				F47,
				F48,
				F49,
			}, "");
		}

	    public override string LongName
	    {
		    get
		    {
			    return "Rank";
		    }
	    }

		public override string Description
		{
			get { return ""; }
	    }
	}
}
