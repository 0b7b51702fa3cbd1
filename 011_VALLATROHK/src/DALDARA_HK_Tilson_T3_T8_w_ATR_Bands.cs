/*
 * Computes a price overlay: eight bands at fixed multiples of a smoothed ATR around the prior
 * bar's 60-bar typical-price average, with shading between neighbouring bands. Two curves, T3 and
 * T8, are weighted sums of six-stage EMA chains of the OHLC average, with periods 3 and 8, and the
 * gap between them is shaded by which is higher. Six series then recolour each bar by where its
 * close lies against both curves and whether it closed up or down.
 */
using System;
using System.Linq;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using ATime = System.DateTime;
using ACDC = System.Boolean;
using r = System.Double;
using rl = System.Double;
using i = System.Int32; // C#'s Int type
using min = System.Int32;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_Tilson_T3_T8_w_ATR_Bands : FormulaBase
	{
		public r DALDARA;
		/// <summary>
		/// DALDARA is declared with default 1 and range 0 to 1. It is read only by the bar-colouring
		/// conditions.
		/// </summary>
		public DALDARA_HK_Tilson_T3_T8_w_ATR_Bands() {AddParam("DALDARA", "1", "0", "1", "", FormulaParamType.Double);}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
	// REF(...,1) shifts the average back one bar, so a bar's own prices never enter its centre
	// line.
	FormulaData Base = REF(MA((H + L + C) / 3, 60), 1);
	Base.Name = "MID";
	Base.SetAttrs("Width3,ColorBlue");
	FormulaData Cen = Base.Clone();
	Cen.Name = "Base";
	FormulaData A = 1.0000 * ATR(30);
	A.Name = "A";
	FormulaData TR = MA(A, 60); // Trading Range derived from ATR
	TR.Name = "TR";
	// Each band sits a fixed multiple of TR from the centre; e.g. Cen 100 and TR 2 give UB1
	// 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror these below 100.
	FormulaData UB4 = Cen + 1.0000 * 6.85 * TR;
	UB4.Name = "UB4";
	UB4.SetAttrs("width2,colorGray");
	SETTEXTVISIBLE(UB4, false);
	FormulaData UB3 = Cen + 1.0000 * 4.25 * TR;
	UB3.Name = "UB3";
	UB3.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(UB3, false);
	FormulaData UB2 = Cen + 1.0000 * 2.618 * TR;
	UB2.Name = "UB2";
	UB2.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(UB2, false);
	FormulaData UB1 = Cen + 1.0000 * 1.618 * TR;
	UB1.Name = "UB1";
	UB1.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(UB1, false);
	FormulaData Cen2 = Cen.Clone();
	Cen2.Name = "Cen";
	Cen2.SetAttrs("Width3,ColorBlue");
	SETTEXTVISIBLE(Cen2, false);
	FormulaData LB1 = Cen - 1.0000 * 1.618 * TR;
	LB1.Name = "LB1";
	LB1.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(LB1, false);
	FormulaData LB2 = Cen - 1.0000 * 2.618 * TR;
	LB2.Name = "LB2";
	LB2.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(LB2, false);
	FormulaData LB3 = Cen - 1.0000 * 4.25 * TR;
	LB3.Name = "LB3";
	LB3.SetAttrs("width2,ColorOrange");
	SETTEXTVISIBLE(LB3, false);
	FormulaData LB4 = Cen - 1.0000 * 6.85 * TR;
	LB4.Name = "LB4";
	LB4.SetAttrs("width2,ColorGray");
	SETTEXTVISIBLE(LB4, false);
	// Each fill covers the gap from one band to the next one out, with matching brushes above and
	// below so the shading is symmetric.
	FormulaData FUR1 = FILLRGN(Cen2,Cen2,UB1);
	FUR1.SetAttrs("ExtendLR,Brush#1598FB98");
	FormulaData FUR2 = FILLRGN(UB1,UB1,UB2);
	FUR2.SetAttrs("ExtendLR,Brush#20FA8072");
	FormulaData FUR3 = FILLRGN(UB2,UB2,UB3);
	FUR3.SetAttrs("ExtendLR,Brush#15EEE8AA");
	FormulaData FUR4 = FILLRGN(UB3,UB3,UB4);
	FUR4.SetAttrs("ExtendLR,Brush#2587CEFA");
	FormulaData FLR1 = FILLRGN(Cen2, Cen2, LB1);
	FLR1.SetAttrs("ExtendLR,Brush#1598FB98");
	FormulaData FLR2 = FILLRGN(LB1, LB1, LB2);
	FLR2.SetAttrs("ExtendLR,Brush#20FA8072");
	FormulaData FLR3 = FILLRGN(LB2, LB2, LB3);
	FLR3.SetAttrs("ExtendLR,Brush#15EEE8AA");
	FormulaData FLR4 = FILLRGN(LB3, LB3, LB4);
	FLR4.SetAttrs("ExtendLR,Brush#2587CEFA");

	// Both curves start from this same bar average; only the EMA period differs, so T8 reacts more
	// slowly than T3.
	FormulaData A1 =    (O + H + L + C)/4.0000;
	A1.Name = "A1";
	FormulaData e1 =    EMA(A1, 3);
	e1.Name = "e1";
	FormulaData e2 =    EMA(e1, 3);
	e2.Name = "e2";
	FormulaData e3 =    EMA(e2, 3);
	e3.Name = "e3";
	FormulaData e4 =    EMA(e3, 3);
	e4.Name = "e4";
	FormulaData e5 =    EMA(e4, 3);
	e5.Name = "e5";
	FormulaData e6 =    EMA(e5, 3);
	e6.Name = "e6";
	FormulaData e1a =    EMA(A1, 8);
	e1a.Name = "e1a";
	FormulaData e2a =    EMA(e1a, 8);
	e2a.Name = "e2a";
	FormulaData e3a =    EMA(e2a, 8);
	e3a.Name = "e3a";
	FormulaData e4a =    EMA(e3a, 8);
	e4a.Name = "e4a";
	FormulaData e5a =    EMA(e4a, 8);
	e5a.Name = "e5a";
	FormulaData e6a =    EMA(e5a, 8);
	e6a.Name = "e6a";
	// The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032),
	// so a flat input gives the same flat value in T3 and T8.
	FormulaData c1  =   -0.236029032;
	c1.Name = "c1";
	FormulaData c2  =    1.853859096;
	c2.Name = "c2";
	FormulaData c3  =   -4.853631096;
	c3.Name = "c3";
	FormulaData c4  =    4.235801032;
	c4.Name = "c4";

	// Only stages three to six enter the sum; the first two stages of each chain feed later stages
	// but carry no weight.
	FormulaData T8 = ( c1*e6a+c2*e5a+c3*e4a+c4*e3a );
	T8.Name = "T8";
	T8.SetAttrs("Width2,ColorRed");
	FormulaData T3 = ( c1*e6+c2*e5+c3*e4+c4*e3 );
	T3.Name = "T3";
	T3.SetAttrs("Width2,ColorGreen");
	// Mx and Mn are the higher and lower curve bar by bar, so the colouring ignores which curve
	// leads.
	FormulaData Mx = MAX(T3,T8);
	Mx.Name = "Mx";
	FormulaData Mn = MIN(T3,T8);
	Mn.Name = "Mn";
	FormulaData DEF = FILLRGN(T3>T8,T3,T8);
	DEF.SetAttrs("Brush#500000FF");
	FormulaData OFF = FILLRGN(T3<T8,T3,T8);
	OFF.SetAttrs("Brush#50FF0000");
	// Using >= counts an unchanged close as up, so at most one of Closeup and CloseDn holds on a
	// bar.
	FormulaData Closeup = CLOSE>=REF(CLOSE,1);
	Closeup.Name = "Closeup";
	FormulaData CloseDn = CLOSE<REF(CLOSE,1);
	CloseDn.Name = "CloseDn";
	
	// Bars are coloured only when DALDARA is exactly 1. With any other value, all six series are NaN
	// and the bars keep their normal look.
	FormulaData AA1 = IF(DALDARA==1 & CLOSE >= Mx & Closeup, STOCK, r.NaN);
	AA1.Name = "AA1";
	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");
	FormulaData AA2 = IF(DALDARA==1 & CLOSE >= Mx & CloseDn, STOCK, r.NaN);
	AA2.Name = "AA2";
	AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");
	FormulaData AA3 = IF(DALDARA==1 & CLOSE < Mn & Closeup,STOCK,r.NaN);
	AA3.Name = "AA3";
	AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
	FormulaData AA4 = IF(DALDARA==1 & CLOSE < Mn & CloseDn,STOCK,r.NaN);
	AA4.Name = "AA4";
	AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
	FormulaData AA5 = IF(DALDARA==1 & CLOSE < Mx & CLOSE >= Mn & Closeup,STOCK,r.NaN);
	AA5.Name = "AA5";
	AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
	FormulaData AA6 = IF(DALDARA==1 & CLOSE < Mx & CLOSE >= Mn & CloseDn,STOCK,r.NaN);
	AA6.Name = "AA6";
	AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
	SETTEXTVISIBLE(AA1, false);
	SETTEXTVISIBLE(AA2, false);
	SETTEXTVISIBLE(AA3, false);
	SETTEXTVISIBLE(AA4, false);
	SETTEXTVISIBLE(AA5, false);
	SETTEXTVISIBLE(AA6, false);

			// Base, A, TR, the EMA stages, Mx, Mn and the up/down flags are intermediates and are
			// not returned.
			return new FormulaPackage(new FormulaData[]{UB4,UB3,UB2,UB1,Cen2, LB1, LB2, LB3, LB4, FUR1, FUR2, FUR3, FUR4, FLR1, FLR2, FLR3, FLR4, T8, T3, DEF, OFF, AA1, AA2, AA3, AA4, AA5, AA6}, "");
		}
		public override string LongName { get { return "Price";}}
		public override string Description { get { return "";}}
	}
}
