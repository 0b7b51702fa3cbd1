/*
 * Builds a chart study that ranks the order of two groups of four exponential moving averages of a
 * chosen price, then draws seven stop lines and colors each bar. The constructor registers the
 * eight averaging lengths and a price selector. Run reads these from the public fields and
 * computes a short-group rank DRank from -5 to 5 and a long-group rank WRank in tens from -50 to
 * 50. The sign of DRank decides whether the lines trail below recent highs or sit above recent
 * lows. Run returns the seven lines, six fills between neighbouring lines and four bar series.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	public class Color_HK_4_EMA_Rank_w_MTF_7_Dev_Stop_Centered : JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// N1 to N4 are the EMA lengths of the short group D1 to D4; N5 to N8 are those of the long
		/// group W1 to W4.
		/// </summary>
		public Double N1;
		public Double N2;
		public Double N3;
		public Double N4;
		public Double N5;
		public Double N6;
		public Double N7;
		public Double N8;
		/// <summary>
		/// Chooses the Price series in Run: 1 to 7 pick a single field or an average of fields, and
		/// any other value falls through to the four-field average (OPEN+HIGH+LOW+CLOSE)/4.
		/// </summary>
		public Double TYPE1;
		
		public Color_HK_4_EMA_Rank_w_MTF_7_Dev_Stop_Centered()
		{
			// Lengths are listed in increasing order within each group (3, 6, 9, 12 and 15, 30,
			// 45, 60), so D1 and W1 are the fastest averages.
			AddParam("N1", "3", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			AddParam("N2", "6", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			AddParam("N3", "9", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			
			AddParam("N4", "12", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			AddParam("N5", "15", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			AddParam("N6", "30", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			
			AddParam("N7", "45", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			AddParam("N8", "60", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
			AddParam("Type1", "5", "1", "8", "", JalveVel.Edge.Scripting.FormulaParamType.Number);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData Price=IF(TYPE1==1, OPEN, IF(TYPE1==2, HIGH, IF(TYPE1==3, LOW, IF(TYPE1==4, CLOSE, IF(TYPE1==5, (OPEN+CLOSE)/2, IF(TYPE1==6, (HIGH+LOW)/2, IF(TYPE1==7, (HIGH+LOW+CLOSE)/3, (OPEN+HIGH+LOW+CLOSE)/4)))))))   ; Price.Name="Price";
			
			FormulaData D1=EMA(Price, N1);	D1.Name="D1";
			FormulaData D2=EMA(Price, N2);	D2.Name="D2";
			FormulaData D3=EMA(Price, N3);	D3.Name="D3";
			FormulaData D4=EMA(Price, N4);	D4.Name="D4";
			FormulaData W1=EMA(Price, N5);	W1.Name="W1";
			FormulaData W2=EMA(Price, N6);	W2.Name="W2";
			FormulaData W3=EMA(Price, N7);	W3.Name="W3";
			FormulaData W4=EMA(Price, N8);	W4.Name="W4";
			
			// Each term tests one full strict ordering of D1 to D4, so at most one term in the
			// whole D set is nonzero on a bar. Orderings without a term score 0, and so does any
			// tie, since every comparison is strict. For example, D1>D2>D4>D3 differs from the
			// fully sorted order by one swapped pair and scores 4.
			FormulaData DP5=IF(D1>D2 & D2>D3 & D3>D4, 5, 0);	DP5.Name="DP5";
			FormulaData DP4C1=IF(D1>D2 & D2>D4 & D4>D3, 4, 0);	DP4C1.Name="DP4C1";
			FormulaData DP4C2=IF(D1>D3 & D3>D2 & D2>D4, 4, 0);	DP4C2.Name="DP4C2";
			FormulaData DP4C3=IF(D2>D1 & D1>D3 & D3>D4, 4, 0);	DP4C3.Name="DP4C3";
			FormulaData DP4=DP4C1+DP4C2+DP4C3;	DP4.Name="DP4";
			
			FormulaData DP3=IF(D2>D1 & D1>D4 & D4>D3, 3, 0);	DP3.Name="DP3";
			FormulaData DP2C1=IF(D1>D3 & D3>D4 & D4>D2, 2, 0);	DP2C1.Name="DP2C1";
			FormulaData DP2C2=IF(D1>D4 & D4>D2 & D2>D3, 2, 0);	DP2C2.Name="DP2C2";
			FormulaData DP2C3=IF(D2>D3 & D3>D1 & D1>D4, 2, 0);	DP2C3.Name="DP2C3";
			FormulaData DP2C4=IF(D3>D1 & D1>D2 & D2>D4, 2, 0);	DP2C4.Name="DP2C4";
			FormulaData DP2=DP2C1+DP2C2+DP2C3+DP2C4;	DP2.Name="DP2";
			
			FormulaData DP1C1=IF(D1>D4 & D4>D3 & D3>D2, 1, 0);	DP1C1.Name="DP1C1";
			FormulaData DP1C2=IF(D3>D2 & D2>D1 & D1>D4, 1, 0);	DP1C2.Name="DP1C2";
			FormulaData DP1=DP1C1+DP1C2;	DP1.Name="DP1";
			
			// The DM terms mirror the DP terms with negative scores; D4>D3>D2>D1, the reverse of
			// the DP5 order, gives -5.
			FormulaData DM5=IF(D4>D3 & D3>D2 & D2>D1, -5, 0);	DM5.Name="DM5";
			FormulaData DM4C1=IF(D3>D4 & D4>D2 & D2>D1, -4, 0);	DM4C1.Name="DM4C1";
			FormulaData DM4C2=IF(D4>D2 & D2>D3 & D3>D1, -4, 0);	DM4C2.Name="DM4C2";
			FormulaData DM4C3=IF(D4>D3 & D3>D1 & D1>D2, -4, 0);	DM4C3.Name="DM4C3";
			FormulaData DM4=DM4C1+DM4C2+DM4C3;	DM4.Name="DM4";
			
			FormulaData DM3=IF(D3>D4 & D4>D1 & D1>D2, -3, 0);	DM3.Name="DM3";
			FormulaData DM2C1=IF(D2>D4 & D4>D3 & D3>D1, -2, 0);	DM2C1.Name="DM2C1";
			FormulaData DM2C2=IF(D3>D2 & D2>D4 & D4>D1, -2, 0);	DM2C2.Name="DM2C2";
			FormulaData DM2C3=IF(D4>D1 & D1>D3 & D3>D2, -2, 0);	DM2C3.Name="DM2C3";
			FormulaData DM2C4=IF(D4>D2 & D2>D1 & D1>D3, -2, 0);	DM2C4.Name="DM2C4";
			FormulaData DM2=DM2C1+DM2C2+DM2C3+DM2C4;	DM2.Name="DM2";
			
			FormulaData DM1C1=IF(D2>D3 & D3>D4 & D4>D1, -1, 0);	DM1C1.Name="DM1C1";
			FormulaData DM1C2=IF(D4>D1 & D1>D2 & D2>D3, -1, 0);	DM1C2.Name="DM1C2";
			FormulaData DM1=DM1C1+DM1C2;	DM1.Name="DM1";
			
			// Because only one term can fire, DRank is a single value from -5 to 5 rather than a
			// sum of several matches.
			FormulaData DRank=DP5+DP4+DP3+DP2+DP1+DM5+DM4+DM3+DM2+DM1;	DRank.Name="DRank";
			
			// Same ordering table as the D group, with scores multiplied by 10. This keeps WRank
			// in tens, so its digits never overlap DRank's units when the two are added.
			FormulaData WP5=IF(W1>W2 & W2>W3 & W3>W4, 50, 0);	WP5.Name="WP5";
			FormulaData WP4C1=IF(W1>W2 & W2>W4 & W4>W3, 40, 0);	WP4C1.Name="WP4C1";
			FormulaData WP4C2=IF(W1>W3 & W3>W2 & W2>W4, 40, 0);	WP4C2.Name="WP4C2";
			FormulaData WP4C3=IF(W2>W1 & W1>W3 & W3>W4, 40, 0);	WP4C3.Name="WP4C3";
			FormulaData WP4=WP4C1+WP4C2+WP4C3;	WP4.Name="WP4";
			
			FormulaData WP3=IF(W2>W1 & W1>W4 & W4>W3, 30, 0);	WP3.Name="WP3";
			FormulaData WP2C1=IF(W1>W3 & W3>W4 & W4>W2, 20, 0);	WP2C1.Name="WP2C1";
			FormulaData WP2C2=IF(W1>W4 & W4>W2 & W2>W3, 20, 0);	WP2C2.Name="WP2C2";
			FormulaData WP2C3=IF(W2>W3 & W3>W1 & W1>W4, 20, 0);	WP2C3.Name="WP2C3";
			FormulaData WP2C4=IF(W3>W1 & W1>W2 & W2>W4, 20, 0);	WP2C4.Name="WP2C4";
			FormulaData WP2=WP2C1+WP2C2+WP2C3+WP2C4;	WP2.Name="WP2";
			
			FormulaData WP1C1=IF(W1>W4 & W4>W3 & W3>W2, 10, 0);	WP1C1.Name="WP1C1";
			FormulaData WP1C2=IF(W3>W2 & W2>W1 & W1>W4, 10, 0);	WP1C2.Name="WP1C2";
			FormulaData WP1=WP1C1+WP1C2;	WP1.Name="WP1";
			
			FormulaData WM5=IF(W4>W3 & W3>W2 & W2>W1, -50, 0);	WM5.Name="WM5";
			FormulaData WM4C1=IF(W3>W4 & W4>W2 & W2>W1, -40, 0);	WM4C1.Name="WM4C1";
			FormulaData WM4C2=IF(W4>W2 & W2>W3 & W3>W1, -40, 0);	WM4C2.Name="WM4C2";
			FormulaData WM4C3=IF(W4>W3 & W3>W1 & W1>W2, -40, 0);	WM4C3.Name="WM4C3";
			FormulaData WM4=WM4C1+WM4C2+WM4C3;	WM4.Name="WM4";
			
			FormulaData WM3=IF(W3>W4 & W4>W1 & W1>W2, -30, 0);	WM3.Name="WM3";
			FormulaData WM2C1=IF(W2>W4 & W4>W3 & W3>W1, -20, 0);	WM2C1.Name="WM2C1";
			FormulaData WM2C2=IF(W3>W2 & W2>W4 & W4>W1, -20, 0);	WM2C2.Name="WM2C2";
			FormulaData WM2C3=IF(W4>W1 & W1>W3 & W3>W2, -20, 0);	WM2C3.Name="WM2C3";
			FormulaData WM2C4=IF(W4>W2 & W2>W1 & W1>W3, -20, 0);	WM2C4.Name="WM2C4";
			FormulaData WM2=WM2C1+WM2C2+WM2C3+WM2C4;	WM2.Name="WM2";
			
			FormulaData WM1C1=IF(W2>W3 & W3>W4 & W4>W1, -10, 0);	WM1C1.Name="WM1C1";
			FormulaData WM1C2=IF(W4>W1 & W1>W2 & W2>W3, -10, 0);	WM1C2.Name="WM1C2";
			FormulaData WM1=WM1C1+WM1C2;	WM1.Name="WM1";
			
			FormulaData WRank=WP5+WP4+WP3+WP2+WP1+WM5+WM4+WM3+WM2+WM1;	WRank.Name="WRank";
			
			// TRank minus WRank equals DRank, so the test TRank > WRank below holds exactly when
			// DRank > 0, and WRank > TRank exactly when DRank < 0.
			FormulaData TRank=DRank+WRank;	TRank.Name="TRank"; TRank.SetAttrs("width2,ColorBlack");
			
			// AVTR and SD are the 20-bar mean and standard deviation of the range spanned by the
			// current and previous bar, from the higher high to the lower low.
			FormulaData AVTR=MA(HHV(H, 2) - LLV(L,2), 20);	AVTR.Name="AVTR";
			FormulaData SD=STD(HHV(H, 2) - LLV(L,2), 20);	SD.Name="SD";
			
			// With DRank > 0 each line is the 20-bar highest of H minus AVTR, shifted by a
			// multiple of SD; otherwise it is the 20-bar lowest of L plus AVTR, shifted the same
			// way. Example with H=100, L=90, AVTR=4 and SD=1: the first branch gives Val7=93,
			// Val4=96 and Val1=99, while the second gives Val7=97, Val4=94 and Val1=91. In both
			// branches Val7 lies farthest from price and Val1 nearest.
			FormulaData Val7=IF(TRank > WRank, HHV(H - AVTR - (3*SD), 20), LLV(L + AVTR + (3*SD), 20)); Val7.Name="Val7"; Val7.SetAttrs("colorBLack");
			FormulaData Val6=IF(TRank > WRank, HHV(H - AVTR - (2*SD), 20), LLV(L + AVTR + (2*SD), 20)); Val6.Name="Val6"; Val6.SetAttrs("colorBlue");
			FormulaData Val5=IF(TRank > WRank, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val5.Name="Val5"; Val5.SetAttrs("colorCyan");
			FormulaData Val4=IF(TRank > WRank, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val4.Name="Val4"; Val4.SetAttrs("colorRed");
			FormulaData Val3=IF(TRank > WRank, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val3.Name="Val3"; Val3.SetAttrs("colorGreen");
			FormulaData Val2=IF(TRank > WRank, HHV(H - AVTR + (2*SD), 20), LLV(L + AVTR - (2*SD), 20)); Val2.Name="Val2"; Val2.SetAttrs("colorLime");
			FormulaData Val1=IF(TRank > WRank, HHV(H - AVTR + (3*SD), 20), LLV(L + AVTR - (3*SD), 20)); Val1.Name="Val1"; Val1.SetAttrs("colorGold");
			
			// Each fill shades the band between two adjacent lines, giving six bands from Val1 out
			// to Val7.
			FormulaData Z1=FILLRGN(1, Val1, Val2); Z1.SetAttrs("Brush#45FFD700");
			FormulaData Z2=FILLRGN(1, Val2, Val3); Z2.SetAttrs("Brush#55ADFF2F");
			FormulaData Z3=FILLRGN(1, Val3, Val4); Z3.SetAttrs("Brush#35008000");
			FormulaData Z4=FILLRGN(1, Val4, Val5); Z4.SetAttrs("Brush#30FF0000");
			FormulaData Z5=FILLRGN(1, Val5, Val6); Z5.SetAttrs("Brush#2000FFFF");
			FormulaData Z6=FILLRGN(1, Val6, Val7); Z6.SetAttrs("Brush#30D3D3D3");
			
			// Each series keeps STOCK where its condition holds and NaN elsewhere. The four
			// conditions split bars by the sign of DRank and by whether the close fell against the
			// previous close. Bars with DRank equal to 0 match none of them.
			FormulaData A1=IF(WRank>TRank & CLOSE<REF(CLOSE, 1), STOCK, double.NaN); A1.Name="A1"; A1.SetAttrs("MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData A2=IF(WRank>TRank & CLOSE>=REF(CLOSE, 1), STOCK, double.NaN); A2.Name="A2"; A2.SetAttrs("MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData A3=IF(WRank<TRank & CLOSE>=REF(CLOSE, 1), STOCK, double.NaN); A3.Name="A3"; A3.SetAttrs("MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData A4=IF(WRank<TRank & CLOSE<REF(CLOSE, 1), STOCK, double.NaN); A4.Name="A4"; A4.SetAttrs("MONOSTOCK,BRUSHBlue,COLORBlue");
			
		
			// Hides the value text for the listed series so the many lines do not fill the chart
			// with numbers.
			SETTEXTVISIBLE(A1, false);
			SETTEXTVISIBLE(A2, false);
			SETTEXTVISIBLE(false);
			SETTEXTVISIBLE(Val7, false);
			SETTEXTVISIBLE(Val6, false);
			SETTEXTVISIBLE(Val5, false);
			SETTEXTVISIBLE(Val4, false);
			SETTEXTVISIBLE(Val3, false);
			SETTEXTVISIBLE(Val2, false);
			SETTEXTVISIBLE(Val1, false);
			
				
			// The package holds the seven lines from outermost to nearest, then the six fills,
			// then the four bar series.
			return new FormulaPackage(new FormulaData[] {Val7,Val6, Val5,Val4,Val3,  Val2, Val1,  Z1, Z2,Z3,Z4,Z5,Z6,    A1,A2,A3,A4}, "");
 
		}

		public override string LongName { 
			get { 
				return "Dev Stop";
			} 
		}

		public override string Description {
			get { 
				return "";
			} 
		}
	}
}
