/*
 * Builds a chart overlay from one price series: ATR bands around a doubly smoothed typical price,
 * Ichimoku lines with shaded regions, two short typical-price averages, and twenty bar-colouring
 * series. Run derives every series in order from high, low and close, reading the parameter
 * fields, and returns a fixed list of plotted series. Many intermediates, such as MID, Base, TR
 * and KST, only feed later steps and are not returned. KST and the close-against-previous-close
 * flags drive the colouring, where DALDARA switches one group of series on and leaves the rest
 * NaN.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	/// <summary>
	/// Chart study that draws ATR bands around a smoothed typical price and Ichimoku lines with
	/// shaded clouds. It colours price bars by one of three modes chosen with DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Pring_KST_10_13_15_20_w_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double TYPE1;
		/// <summary>
		/// Length of the typical-price average under MID; the later smoothing of MID and of ATR
		/// uses a fixed 60 instead.
		/// </summary>
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero leaves the Chikou line as NaN throughout; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Colouring mode, matching the 0 to 3 range registered in the constructor.
		/// </summary>
		public double DALDARA;

		public 	DALDARA_HK_Pring_KST_10_13_15_20_w_IC_ATR_Bands_PL_Dots ()
		{
			// Each call passes the name and then three numeric strings; for DALDARA these are 1, 0
			// and 3.
			AddParam("N1","5","2","200","",FormulaParamType.UNSPECIFIED);
			AddParam("N2","17","3","400","",FormulaParamType.UNSPECIFIED);
			AddParam("N3","5","2","200","",FormulaParamType.UNSPECIFIED);
			AddParam("Type1","5","1","8","",FormulaParamType.UNSPECIFIED);
			AddParam("BBN","60","10","100","",FormulaParamType.UNSPECIFIED);
			AddParam("Pz1","1",".8","3","",FormulaParamType.UNSPECIFIED);
			AddParam("Pz2","2","1.8","4","",FormulaParamType.UNSPECIFIED);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.UNSPECIFIED);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.UNSPECIFIED);
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.UNSPECIFIED);
			AddParam("DALDARA","1","0","3","",FormulaParamType.UNSPECIFIED);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any price array such as H, L or C is read below.
			DataProvider=DP;
			
			// Average of (H+L+C)/3 over BBN bars, taken from the previous bar, so the current
			// bar's prices do not move it.
			FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
			MID.Name="MID"; MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base = MA(MID,60);
			Base.Name="Base";
			// TR smooths this 10-bar ATR over 60 bars, and all eight bands are Base plus or minus
			// a multiple of TR.
			FormulaData A = 1*ATR(10);
			A.Name="A";
			FormulaData TR = MA(A,60);
			TR.Name="TR";
			// Worked example: with Base 100 and TR 2, UB4 is 113.7, UB1 is 103.236 and LB1 is
			// 96.764; the bands are symmetric about Base.
			FormulaData UB4 = Base+6.85*TR;
			UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,FALSE);
			FormulaData UB3 = Base+4.25*TR;
			UB3.Name="UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,FALSE);
			FormulaData UB2 = Base+2.618*TR;
			UB2.Name="UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2,FALSE);
			FormulaData UB1 = Base+1.618*TR;
			UB1.Name="UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1,FALSE);
			// Cen plots the Base values under its own name and style.
			FormulaData Cen = Base.Clone();
			Cen.Name="Cen"; Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,FALSE);
			FormulaData LB1 = Base-1.618*TR;
			LB1.Name="LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1,FALSE);
			FormulaData LB2 = Base-2.618*TR;
			LB2.Name="LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,FALSE);
			FormulaData LB3 = Base-4.25*TR;
			LB3.Name="LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3,FALSE);
			FormulaData LB4 = Base-6.85*TR;
			LB4.Name="LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,FALSE);
			// Midpoint of the highest high and lowest low over the period; a high of 110 and a low
			// of 100 give 105.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan"; Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			// The negative offset makes each bar show the close from KIJUNPERIOD bars later.
			FormulaData Chikou = IF(CHIKOU_PLT==0, ParseData(double.NaN), REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			FormulaData BLTK = Tenkan>=Kijun;
			BLTK.Name="BLTK";
			FormulaData BRTK = Tenkan<Kijun;
			BRTK.Name="BRTK";
			// The positive offset shows, on each bar, the Tenkan/Kijun average from KIJUNPERIOD
			// bars earlier.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");SETTEXTVISIBLE(SenkouA,FALSE);
			// Same midpoint as Kijun but over twice KIJUNPERIOD, 52 bars with the default 26, then
			// shifted forward like SenkouA.
			FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");SETTEXTVISIBLE(SenkouB,FALSE);
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name="MxSAB";
			FormulaData BLSAB = SenkouA>=SenkouB;
			BLSAB.Name="BLSAB";
			FormulaData BRSAB = SenkouA<SenkouB;
			BRSAB.Name="BRSAB";
			// Shades where even the lower of Tenkan and Kijun sits above the top of the cloud; the
			// next fill is the mirror case, with the higher of the two below the cloud's bottom.
			FormulaData BA=FILLRGN(MnTK>MxSAB,MnTK,MxSAB); BA.SetAttrs("Brush#307FFF00");
			FormulaData BELMTTK=FILLRGN(MxTK<MnSAB,MxTK,MnSAB); BELMTTK.SetAttrs("Brush#30F4A460");
			// BC1 and BC2 split the cloud by which Senkou line is higher; on bars where the two
			// are equal neither fills.
			FormulaData BC1=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); BC1.SetAttrs("Brush#300000FF");
			FormulaData BC2=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); BC2.SetAttrs("Brush#30FF0000");
			// Where Tenkan equals Kijun, neither Bullish nor Bearish shades anything.
			FormulaData Bullish=FILLRGN(Tenkan>Kijun,Tenkan,Kijun); Bullish.SetAttrs("Brush#3500FFFF");
			FormulaData Bearish=FILLRGN(Kijun>Tenkan,Tenkan,Kijun); Bearish.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,FALSE);
			SETTEXTVISIBLE(Kijun,FALSE);
			SETTEXTVISIBLE(Chikou,FALSE);
			SETTEXTVISIBLE(SenkouA,FALSE);
			SETTEXTVISIBLE(SenkouB,FALSE);
			
			// Three-bar typical-price average from the previous bar; DD1 is the same value one bar
			// further back, so PLmx and PLmn bracket the last two readings.
			FormulaData DD=REF(MA((H+L+C)/3,3),1);
			DD.Name="DD"; DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1=REF(DD,1);
			DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD=REF(MA((H+L+C)/3,15),1);
			WD.Name="WD"; WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx=MAX(DD,DD1);
			PLmx.Name="PLmx";
			FormulaData PLmn=MIN(DD,DD1);
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,FALSE);
			SETTEXTVISIBLE(DD1,FALSE);
			SETTEXTVISIBLE(WD,FALSE);
			// Y1 and Y2 shade between DD and DD1 by direction; equal values leave the bar
			// unshaded.
			FormulaData Y1=FILLRGN(DD>DD1,DD,DD1); Y1.SetAttrs("Brush#5000FF00");
			FormulaData Y2=FILLRGN(DD<DD1,DD,DD1); Y2.SetAttrs("Brush#80008000");			
			
			
			// Each of ROR(C,n) for n of 10, 13, 15 and 20 is smoothed by an EMA of the same length
			// and weighted 1 to 4; dividing by 10, the sum of the weights, gives a weighted mean,
			// so terms 4, 2, 1, 1 give 15/10 = 1.5.
			FormulaData KST = (EMA(ROR(C,10),10)*1+EMA(ROR(C,13),13)*2+EMA(ROR(C,15),15)*3+EMA(ROR(C,20),20)*4 )/10;
			KST.Name = "KST";

			// Zero counts as non-negative, so Con1 and Con2 cover every bar between them.
			FormulaData Con1 = KST >= 0;
			Con1.Name = "Con1";
			FormulaData Con2 = KST < 0;
			Con2.Name = "Con2";
			// When KST equals its previous value, neither Con3 nor Con4 holds, none of the four
			// Bull/Bear flags is set, and mode 1 colours nothing on that bar.
			FormulaData Con3 = KST > REF(KST,1);
			Con3.Name = "Con3";
			FormulaData Con4 = KST < REF(KST,1);
			Con4.Name = "Con4";
			
			// Each flag is 1 or 0, and the AA conditions test it with ==1.
			FormulaData BullRise = IF((Con1 & Con3), 1, 0);
			BullRise.Name = "BullRise";BullRise.SetAttrs(" Width2,ColorLime");
			FormulaData BullFall = IF((Con1 & Con4), 1, 0);
			BullFall.Name = "BullFall"; BullFall.SetAttrs(" Width2,ColorGreen");
			FormulaData BearFall = IF((Con2 & Con4), 1, 0);
			BearFall.Name = "BearFall"; BearFall.SetAttrs(" Width2,ColorRed");
			FormulaData BearRise = IF((Con2 & Con3), 1, 0);
			BearRise.Name = "BearRise"; BearRise.SetAttrs(" Width2,ColorDarkRed");
			
			// An unchanged close counts as up, so Closeup and CloseDn together cover every bar.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			
			// DALDARA picks the colouring mode: 1 for KST state, 2 for the position against PLmn/PLmx,
			// and 3 for the position against Tenkan/Kijun. With DALDARA at 0, every AA series is NaN
			// and no bars are coloured. Within a mode, the close-up and close-down pairs never
			// overlap.
			FormulaData AA1 = IF((DALDARA==1 & BullFall==1 & Closeup), STOCK, ParseData(double.NaN));
			// Across all modes, up closes get a white brush and down closes a brush filled with
			// the outline colour.
			AA1.Name = "AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen"); 
			FormulaData AA2 = IF((DALDARA==1 & BullFall==1 & CloseDn), STOCK, ParseData(double.NaN));
			AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen"); 
			FormulaData AA3 = IF((DALDARA==1 & BullRise==1 & Closeup), STOCK, ParseData(double.NaN));
			AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime"); 
			FormulaData AA4 = IF((DALDARA==1 & BullRise==1 & CloseDn), STOCK, ParseData(double.NaN));
			AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime"); 
			
			FormulaData AA5 = IF((DALDARA==1 & BearFall==1 & Closeup), STOCK, ParseData(double.NaN));
			AA5.Name = "AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed"); 
			FormulaData AA6 = IF((DALDARA==1 & BearFall==1 & CloseDn), STOCK,ParseData(double.NaN));
			AA6.Name = "AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed"); 
			
			FormulaData AA7 = IF((DALDARA==1 & BearRise==1 & Closeup), STOCK,ParseData(double.NaN));
			AA7.Name = "AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA8 = IF((DALDARA==1 & BearRise==1 & CloseDn), STOCK,ParseData(double.NaN));
			AA8.Name = "AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			
			
			// When DD equals DD1, PLmn equals PLmx, the gold range in AA13 and AA14 is empty, and
			// every close falls in the red or the blue series.
			FormulaData AA9 = IF((DALDARA==2 & CLOSE<PLmn & Closeup), STOCK,ParseData(double.NaN));
			AA9.Name = "AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA10 = IF((DALDARA==2 & CLOSE<PLmn & CloseDn), STOCK,ParseData(double.NaN));
			AA10.Name = "AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			FormulaData AA11 = IF((DALDARA==2 & CLOSE>=PLmx & Closeup), STOCK,ParseData(double.NaN));
			AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA12 = IF((DALDARA==2 & CLOSE>=PLmx & CloseDn), STOCK,ParseData(double.NaN));
			AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			
			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA13 = IF((DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup), STOCK,ParseData(double.NaN));
			AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData AA14 = IF((DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn), STOCK,ParseData(double.NaN));
			AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			
			
			// Mode 3 uses the same split against the Tenkan/Kijun range. A close exactly on MnTK,
			// below MxTK, is gold.
			FormulaData AA15 = IF((DALDARA==3 & CLOSE<MnTK & Closeup), STOCK,ParseData(double.NaN));
			AA15.Name = "AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed"); 
			FormulaData AA16 = IF((DALDARA==3 & CLOSE<MnTK & CloseDn), STOCK,ParseData(double.NaN));
			AA16.Name = "AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed"); 
			FormulaData AA17 = IF((DALDARA==3 & CLOSE>=MxTK & Closeup), STOCK,ParseData(double.NaN));
			AA17.Name = "AA17";AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue"); 
			FormulaData AA18 = IF((DALDARA==3 & CLOSE>=MxTK & CloseDn), STOCK,ParseData(double.NaN));
			AA18.Name = "AA18";AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue"); 
			
			FormulaData AA19 = IF((DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & Closeup), STOCK,ParseData(double.NaN));
			AA19.Name = "AA19";AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold"); 
			FormulaData AA20 = IF((DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn), STOCK,ParseData(double.NaN));
			AA20.Name = "AA20";AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold"); 
			
			// The labels of all twenty colouring series are hidden, as for the lines above.
			SETTEXTVISIBLE(AA1,FALSE);
			SETTEXTVISIBLE(AA2,FALSE);
			SETTEXTVISIBLE(AA3,FALSE);
			SETTEXTVISIBLE(AA4,FALSE);
			SETTEXTVISIBLE(AA5,FALSE);
			SETTEXTVISIBLE(AA6,FALSE);
			SETTEXTVISIBLE(AA7,FALSE);
			SETTEXTVISIBLE(AA8,FALSE);
			SETTEXTVISIBLE(AA9,FALSE);
			SETTEXTVISIBLE(AA10,FALSE);
			
			SETTEXTVISIBLE(AA11,FALSE);
			SETTEXTVISIBLE(AA12,FALSE);
			SETTEXTVISIBLE(AA13,FALSE);
			SETTEXTVISIBLE(AA14,FALSE);
			SETTEXTVISIBLE(AA15,FALSE);
			SETTEXTVISIBLE(AA16,FALSE);
			SETTEXTVISIBLE(AA17,FALSE);
			SETTEXTVISIBLE(AA18,FALSE);
			SETTEXTVISIBLE(AA19,FALSE);
			SETTEXTVISIBLE(AA20,FALSE);
			
			// Only the series listed here are returned; intermediates such as MID, Base, TR, KST,
			// the Con flags and the MnSAB/MxSAB pair are computed but left out.
			return new FormulaPackage(new FormulaData[] {UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,
				SenkouA,SenkouB,BA,BELMTTK,BC1,BC2,Bullish,Bearish,DD,DD1,WD,Y1,Y2,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,
				AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20
				}, "");
		}

		public override string LongName {
			get {
				// Short name reported by the study.
				return "Bands";
			}
		}
		public override string Description {
			get {
				// The Price formula maps Type1 from 1 to 7 to a single price choice and sends any
				// other value to (Open+High+Low+Close)/4; the default Type1 of 5 gives
				// (Open+Close)/2, and the first combo, 5/17/5, matches the default N1, N2 and N3.
				return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));"+
				"\nPossible combos:"+
				"\n5/17/5_"+
				"\n5/35/5"+
				"\n_10/70/10_"+
				"\n4/34/4_"+
				"\n25/85/25"+
				"\n_25/175/25";
			}
		}
	}
}
