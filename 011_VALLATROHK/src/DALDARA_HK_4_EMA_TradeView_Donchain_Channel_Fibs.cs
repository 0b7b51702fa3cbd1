/*
 * Draws three things on one price chart. The first is a Donchian-style channel from the previous
 * PER bars, with five Fibonacci levels and shaded zones. The second is four EMA lines with bands
 * filled between neighbouring pairs. The third is price bars recoloured by where the close sits
 * against two of those EMAs. The constructor registers the parameters, whose names match the
 * public fields that Run reads. Run builds every series from the ones before it and returns them
 * together in one package, keeping nothing else between calls.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Combines the channel with Fibonacci levels, the four-EMA bands and trend-coloured price bars
	/// chosen by DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_4_EMA_TradeView_Donchain_Channel_Fibs : FormulaBase
	{
		public double PER;
		public double P1;
		public double P2;
		public double P3;
		public double P4;
		public double DALDARA;

		public DALDARA_HK_4_EMA_TradeView_Donchain_Channel_Fibs()
		{
			// Each AddParam passes its three numeric strings as default, lowest and highest value;
			// Per is the channel look-back, and P1 to P4 are the EMA lengths, 8, 9, 24 and 50 by
			// default.
			AddParam("Per", "63", "0", "600", "", FormulaParamType.Double);
			AddParam("P1", "8", "2", "100", "", FormulaParamType.Double);
			AddParam("P2", "9", "3", "100", "", FormulaParamType.Double);
			AddParam("P3", "24", "10", "200", "", FormulaParamType.Double);
			AddParam("P4", "50", "30", "200", "", FormulaParamType.Double);
			// DALDARA selects the bar colouring: 1 compares close with MA1 and MA2, 2 with MA1 and
			// MA3, and 0 draws no coloured bars.
			AddParam("DALDARA", "1", "0", "2", "", FormulaParamType.Double);

		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// DataProvider must be assigned first, because HIGH, LOW and CLOSE below are read from
			// it.
			DataProvider=DP;

//Donchain頻道
FormulaData hh=HHV(REF(HIGH,1),PER);           hh.Name="hh";		hh.SetAttrs("Width2,ColorBlack");
// REF(...,1) shifts one bar back, so each window covers the PER bars before the current one and
// the current bar can close outside the channel; hh and ll are the outer edges, hl (highest low)
// and lh (lowest high) the inner ones.
FormulaData hl=HHV(REF(LOW,1),PER);            hl.Name="hl";		hl.SetAttrs("Width2,ColorBlack");
FormulaData lh=LLV(REF(HIGH,1),PER);           lh.Name="lh";		lh.SetAttrs("Width2,ColorBlack");
FormulaData ll=LLV(REF(LOW,1),PER);            ll.Name="ll";		ll.SetAttrs("Width2,ColorBlack");

//Fibonacci數值顯示
FormulaData Height=hl-lh;    								Height.Name="Height";
// Levels run from lh toward hl by fractions of Height: lh=100 and hl=120 give Height=20 and A1 to
// A5 of 104.72, 107.64, 110, 112.36 and 115.72; if lh is above hl, Height is negative and the
// levels fall below lh.
FormulaData A1=lh+Height*0.236;								A1.Name="A1";	A1.SetAttrs("Width2,ColorBlack");
FormulaData A2=lh+Height*0.382;								A2.Name="A2";	A2.SetAttrs("Width2,ColorBlack");
FormulaData A3=lh+Height*0.500;								A3.Name="A3";	A3.SetAttrs("Width2,ColorBlue");
FormulaData A4=lh+Height*0.618;								A4.Name="A4";	A4.SetAttrs("Width2,ColorBlack");
FormulaData A5=lh+Height*0.786;								A5.Name="A5";	A5.SetAttrs("Width2,ColorBlack");

//Fibonacci色彩顯示
FormulaData BB1=FILLRGN(1,hh ,hl);  							BB1.SetAttrs("Brush#10FF0000");
// A constant condition of 1 fills on every bar; the eight fills tile hh down to ll without gaps,
// and BB1/BB8, BB2/BB7, BB3/BB6 and BB4/BB5 share brushes, so the shading mirrors around A3.
FormulaData BB2=FILLRGN(1,hl ,A5);  							BB2.SetAttrs("Brush#15FFD700");
FormulaData BB3=FILLRGN(1,A5 ,A4);  							BB3.SetAttrs("Brush#1598FB98");
FormulaData BB4=FILLRGN(1,A4 ,A3);  							BB4.SetAttrs("Brush#1500FFFF");
FormulaData BB5=FILLRGN(1,A3 ,A2);  							BB5.SetAttrs("Brush#1500FFFF");
FormulaData BB6=FILLRGN(1,A2 ,A1);  							BB6.SetAttrs("Brush#1598FB98");
FormulaData BB7=FILLRGN(1,A1 ,lh);  							BB7.SetAttrs("Brush#15FFD700");
FormulaData BB8=FILLRGN(1,lh ,ll);  							BB8.SetAttrs("Brush#10FF0000");

//除去Fibonacci文本
SETTEXTVISIBLE(hh,false);
SETTEXTVISIBLE(ll,false);
SETTEXTVISIBLE(hl,false);
SETTEXTVISIBLE(lh,false);
SETTEXTVISIBLE(A1,false);
SETTEXTVISIBLE(A2,false);
SETTEXTVISIBLE(A3,false);
SETTEXTVISIBLE(A4,false);
SETTEXTVISIBLE(A5,false);

//歷史數據引用並定義
FormulaData MA1=EMA(CLOSE,P1);							MA1.Name="MA1";		MA1.SetAttrs("width3,ColorBlue");
// MA2 and MA3 share a line colour, so the filled bands are what set them apart.
FormulaData MA2=EMA(CLOSE,P2);   						MA2.Name="MA2";		MA2.SetAttrs("width3,ColorRed");
FormulaData MA3=EMA(CLOSE,P3);   						MA3.Name="MA3";		MA3.SetAttrs("width3,ColorRed");
FormulaData MA4=EMA(CLOSE,P4);							MA4.Name="MA4";		MA4.SetAttrs("width4,ColorBlack");

//除去MA文本
SETTEXTVISIBLE(MA1,false);
SETTEXTVISIBLE(MA2,false);
SETTEXTVISIBLE(MA3,false);
SETTEXTVISIBLE(MA4,false);

//MA帶
FormulaData BB95=FILLRGN(MA1>MA2 ,MA1,MA2);						BB95.SetAttrs("ExtendLR,Brush#FF0000FF");   
// Each pair of fills uses opposite strict tests, so between two neighbouring EMAs one brush shows
// per bar, chosen by which line is on top, and neither shows on a bar where they are equal.
FormulaData BB96=FILLRGN(MA1<MA2 ,MA2,MA1);						BB96.SetAttrs("ExtendLR,Brush#FFFF0000");   
FormulaData BB97=FILLRGN(MA2>MA3 ,MA2,MA3);						BB97.SetAttrs("ExtendLR,Brush#400000FF");  
FormulaData BB98=FILLRGN(MA2<MA3 ,MA3,MA2);						BB98.SetAttrs("ExtendLR,Brush#25FF0000");   
FormulaData BB99=FILLRGN(MA3>MA4 ,MA3,MA4);						BB99.SetAttrs("ExtendLR,Brush#200000FF"); 
FormulaData BBA0=FILLRGN(MA3<MA4 ,MA4,MA3);						BBA0.SetAttrs("ExtendLR,Brush#159932CC");

//DALDARA Trends設計
FormulaData MX1=MAX(MA1,MA2);												MX1.Name="Mx1";
// MX1/MN1 are the upper and lower of MA1 and MA2 on each bar, MX2/MN2 of MA1 and MA3; mode 1
// compares the close with the first pair, mode 2 with the second.
FormulaData MN1=MIN(MA1,MA2);												MN1.Name="Mn1";
FormulaData MX2=MAX(MA1,MA3);												MX2.Name="Mx2";
FormulaData MN2=MIN(MA1,MA3);												MN2.Name="Mn2";
// CXUP uses >=, so a close equal to the prior close counts as up; CXUP and CXDN never hold
// together.
FormulaData CXUP=CLOSE>=REF(CLOSE,1);								CXUP.Name="Closeup";
FormulaData CXDN=CLOSE<REF(CLOSE,1);								CXDN.Name="CloseDn";
//APC模式1設立
FormulaData AA1=IF((FormulaData)(DALDARA==1) & CLOSE<MN1 & CXUP ,STOCK,double.NaN);		AA1.Name="AA1";		AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// DALDARA==1 is one bool for the whole run, converted to a series so it can be and-ed with the
// per-bar tests. A bar takes the STOCK value only when its test holds and NaN otherwise. In each
// mode the three zones split the bars: below MN, at or above MX, and in between. The up/down test
// then picks the White brush or the zone colour.
FormulaData AA2=IF((FormulaData)(DALDARA==1) & CLOSE<MN1 & CXDN ,STOCK,double.NaN);		AA2.Name="AA2";		AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// A close exactly on MN1 or MN, below the upper line, is gold.
FormulaData AA3=IF((FormulaData)(DALDARA==1) & CLOSE>=MX1 & CXUP,STOCK,double.NaN);		AA3.Name="AA3";		AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA4=IF((FormulaData)(DALDARA==1) & CLOSE>=MX1 & CXDN,STOCK,double.NaN);		AA4.Name="AA4";		AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
// Example in mode 1: MA1=10, MA2=11 and a close of 10.5 up from 10.2 give MN1=10 <= 10.5 < MX1=11
// with CXUP, so only AA5 is set.
FormulaData AA5=IF((FormulaData)(DALDARA==1) & CLOSE<MX1 & CLOSE>=MN1 & CXUP,STOCK,double.NaN);		AA5.Name="AA5";		AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA6=IF((FormulaData)(DALDARA==1) & CLOSE<MX1 & CLOSE>=MN1 & CXDN,STOCK,double.NaN);		AA6.Name="AA6";		AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
//APC模式2設立
FormulaData AA7=IF((FormulaData)(DALDARA==2) & CLOSE<MN2 & CXUP ,STOCK,double.NaN);		AA7.Name="AA7";		AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// Mode 2 repeats the six cases against MX2 and MN2; any DALDARA other than exactly 1 or 2,
// including 0, leaves all twelve series NaN.
FormulaData AA8=IF((FormulaData)(DALDARA==2) & CLOSE<MN2 & CXDN ,STOCK,double.NaN);		AA8.Name="AA8";		AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
FormulaData AA9=IF((FormulaData)(DALDARA==2) & CLOSE>=MX2 & CXUP,STOCK,double.NaN);		AA9.Name="AA9";		AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA10=IF((FormulaData)(DALDARA==2) & CLOSE>=MX2 & CXDN,STOCK,double.NaN);		AA10.Name="AA10";	AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
FormulaData AA11=IF((FormulaData)(DALDARA==2) & CLOSE<MX2 & CLOSE>=MN2 & CXUP,STOCK,double.NaN); 	AA11.Name="AA11";	AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA12=IF((FormulaData)(DALDARA==2) & CLOSE<MX2 & CLOSE>=MN2 & CXDN,STOCK,double.NaN);		AA12.Name="AA12";	AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

//除去AA文本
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

// Height, the MX/MN helpers and CXUP/CXDN only feed other series and are left out of the package.
return new FormulaPackage(new 
        FormulaData[] {hh,hl,lh,ll,A1,A2,A3,A4,A5,BB1,BB2,BB3,BB4,BB5,BB6,BB7,BB8,MA1,MA2,MA3,MA4,BB95,BB96,BB97,BB98,BB99,BBA0,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12}, "");


		}
		public override string LongName
		{
			get
			{
				// Short name for this formula; Description stays empty.
				return "Bands";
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
