/*
 * A chart indicator that builds one package of plotted series from the bars supplied to Run. It
 * draws two bands around lagged averages of the typical price, with shading where the shorter
 * band's outer line passes the longer band's wider line, and an Ichimoku-style set of lines with
 * cloud fills. It also draws a short lagged average pair with a coloured ribbon and eighteen
 * candle series, of which the DALDARA parameter picks one group of six. The constructor registers
 * the named parameters whose fields Run reads, and Run assigns DataProvider before evaluating any
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_TwoCCGreater_15_Trend_w_IC_DualBB_PL_Dots : FormulaBase
	{
		//Params
		public double N1;
		public double N2;
		public double N3;
		/// <summary>
		/// Selects the price that feeds the Trend average: 1 to 7 pick a source, and any other
		/// value falls through to the average of open, high, low and close.
		/// </summary>
		public double TYPE1;
		//BBW2: 60/15;40/10;100/25
		public double BBN2;
		//pz1: 1.2/.8/.9
		public double PZ1;
		//pz2: 2/1.4/1.8
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero makes Chikou NaN on every bar, and any other value plots it.
		/// </summary>
		public double CHIKOU_PLT;
		//BBN1: 20/15/30
		public double BBN1;
		/// <summary>
		/// 1, 2 and 3 each enable one six-candle colouring scheme; any other value leaves all
		/// eighteen candle series NaN.
		/// </summary>
		public double DALDARA;
		//Constructor
		public DALDARA_HK_TwoCCGreater_15_Trend_w_IC_DualBB_PL_Dots()
		{
			AddParam("N1","5","2","200","",FormulaParamType.Simple);
			AddParam("N2","17","3","400","", FormulaParamType.Simple);
			AddParam("N3","5","2","200","", FormulaParamType.Simple);
			// Each entry gives a name, then a default, then a range, so Type1 starts at 5 within 1
			// to 8.
			AddParam("Type1","5","1","8","", FormulaParamType.Simple);
			AddParam("BBN2","60","10","100","",FormulaParamType.Simple);
			AddParam("Pz1","1",".8","3","",FormulaParamType.Simple);
			AddParam("Pz2","2","1.8","4","",FormulaParamType.Simple);
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Simple);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.Simple);
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Simple);
			AddParam("BBN1","20","10","100","",FormulaParamType.Simple);
			AddParam("DALDARA","1","0","3","",FormulaParamType.Simple);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;
			//BB
			FormulaData MID1=REF(MA((H+L+C)/3,BBN1),1);
			MID1.Name="MID1";
			MID1.SetAttrs("Width3,ColorBrown");
			FormulaData HL1=MID1+PZ2*STDP(CLOSE,BBN1);
			HL1.Name="HL1";
			HL1.SetAttrs("Width2,ColorDarkOrange");
			FormulaData LL1=MID1-PZ2*STDP(CLOSE,BBN1);
			LL1.Name="LL1";
			LL1.SetAttrs("Width2,ColorDarkOrange");
			
			// The slower set over BBN2 gets two widths: PZ1 for the inner pair HL2/LL2 and PZ2 for
			// the outer pair HL22/LL22, so both sets share the PZ2 multiplier.
			FormulaData MID2=REF(MA((H+L+C)/3,BBN2),1);
			MID2.Name="MID2";
			MID2.SetAttrs("Width3,ColorBlue");
			FormulaData HL2=MID2+PZ1*STDP(CLOSE,BBN2);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2=MID2-PZ1*STDP(CLOSE,BBN2);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			FormulaData HL22=MID2+PZ2*STDP(CLOSE,BBN2);
			HL22.Name="HL22";
			HL22.SetAttrs("Width2,ColorBlack");
			FormulaData LL22=MID2-PZ2*STDP(CLOSE,BBN2);
			LL22.Name="LL22";
			LL22.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID1,false);
			SETTEXTVISIBLE(HL1,false);
			SETTEXTVISIBLE(LL1,false);
			SETTEXTVISIBLE(MID2,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			SETTEXTVISIBLE(HL22,false);
			SETTEXTVISIBLE(LL22,false);
			
			// Shading appears only on bars where the faster band's top rises above the slower
			// band's outer top, or its bottom drops below the outer bottom.
			FormulaData FillB1=FILLRGN(HL1>HL22,HL1,HL22);
			FillB1.SetAttrs("Brush#45A9A9A9");
			FormulaData FillS1=FILLRGN(LL1<LL22,LL1,LL22);
			FillS1.SetAttrs("Brush#45A9A9A9");
			
			//Kumo Cloud Overlay
			FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			// Like Tenkan, this is the midpoint of the highest high and lowest low in its window;
			// a high of 110 and a low of 90 give 100.
			FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			//plotted 26days prior
			FormulaData Chikou=IF(CHIKOU_PLT==0,NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair and feed both the cloud fills below and
			// the DALDARA 3 candles.
			FormulaData MnTK=MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			FormulaData MxTK=MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			FormulaData BLTK=Tenkan>=Kijun;
			BLTK.Name="BLTK";
			FormulaData BRTK=Tenkan<Kijun;
			BRTK.Name="BRTK";
			//plotted 26days prior
			FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			//plotted 26days prior
			FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB=MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";
			FormulaData MxSAB=MAX(SenkouA,SenkouB);
			MxSAB.Name="MxSAB";
			FormulaData BLSAB=SenkouA>=SenkouB;
			BLSAB.Name="BLSAB";
			FormulaData BRSAB=SenkouA<SenkouB;
			BRSAB.Name="BRSAB";
			// Green fills only while both Tenkan and Kijun are above the whole cloud, and the
			// sandy fill only while both are below it.
			FormulaData FillB2=FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			FillB2.SetAttrs("Brush#307FFF00");
			FormulaData FillS2=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			FillS2.SetAttrs("Brush#30F4A460");
			FormulaData FillBBLoc=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			FillBBLoc.SetAttrs("Brush#300000FF");
			// Equal Senkou values satisfy neither condition, so such bars get no cloud colour.
			FormulaData FillSBLoc=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			FillSBLoc.SetAttrs("Brush#30FF0000");
			FormulaData FillBK=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			FillBK.SetAttrs("Brush#3500FFFF");
			FormulaData FillSK=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			FillSK.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			
			//DALDARA Stock
			FormulaData DD=REF(MA((H+L+C)/3,3),1);
			// DD1 trails DD by one more bar, so PLmx and PLmn bracket the last two values of the
			// three-bar average.
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1=REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD=REF(MA((H+L+C)/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx=MAX(DD,DD1);
			PLmx.Name="PLmx";
			FormulaData PLmn=MIN(DD,DD1);
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			FormulaData FillG=FILLRGN(DD>DD1,DD,DD1);
			FillG.SetAttrs("Brush#5000FF00");
			FormulaData FillGD=FILLRGN(DD<DD1,DD,DD1);
			FillGD.SetAttrs("Brush#80008000");
			// Price is chosen by Type1 as in the Description (the default 5 is the open/close
			// midpoint) and is used only for the Trend average.
			FormulaData Price=IF(TYPE1 == 1, O, IF(TYPE1 == 2, H, IF(TYPE1 == 3, L, IF(TYPE1 == 4, C, IF(TYPE1 == 5, (O + C) / 2, IF(TYPE1 == 6, (H + L) / 2, IF(TYPE1 == 7, (H + L + C) / 3, (O + H + L + C) / 4)))))));
			Price.Name="Price";
			
			//Trend Color
			FormulaData Trend=IF((SUM(C<MA(Price,15),2)>1), -1, IF((SUM(C>MA(Price,15),2)>1), 1, 0));
			Trend.Name="Trend";
			Trend.SetAttrs("colorstick");
			// Equal closes count as up, which makes CloseDn the exact complement.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name="CloseDn";
			
			//Ada Candles
			FormulaData AA1=IF(DALDARA==1 & Trend==1 & Closeup ,STOCK,NaN);
			// With DALDARA 1 the six series split bars by Trend and by close direction; each holds
			// STOCK where its test passes and NaN elsewhere, so at most one draws per bar, with
			// white bodies on up closes.
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData AA2=IF(DALDARA==1 & Trend==1 & CloseDn ,STOCK, NaN);
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData AA3=IF(DALDARA==1 & Trend==-1 & Closeup,STOCK,NaN);
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA4=IF(DALDARA==1 & Trend==-1 & CloseDn,STOCK,NaN);
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA5=IF(DALDARA==1 & Trend==0 & Closeup,STOCK,NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA6=IF(DALDARA==1 & Trend==0 & CloseDn,STOCK,NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Closes below PLmn are red, those at or above PLmx blue and those between gold, so
			// the ranges never overlap; with DD 10 and DD1 12, a close of 9.5 is red, 12 blue and
			// 11 gold.
			FormulaData AA7=IF(DALDARA==2 & CLOSE<PLmn & Closeup,STOCK,NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA8=IF(DALDARA==2 & CLOSE<PLmn & CloseDn,STOCK, NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA9=IF(DALDARA==2 & CLOSE>=PLmx & Closeup,STOCK,NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA10=IF(DALDARA==2 & CLOSE>=PLmx & CloseDn,STOCK,NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA11=IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA12=IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Same three ranges as the DALDARA 2 scheme, measured against the Tenkan/Kijun bracket
			// instead.
			FormulaData AA13=IF(DALDARA==3 & CLOSE<MnTK & Closeup,STOCK,NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA14=IF(DALDARA==3 & CLOSE<MnTK & CloseDn,STOCK, NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA15=IF(DALDARA==3 & CLOSE>=MxTK & Closeup,STOCK,NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16=IF(DALDARA==3 & CLOSE>=MxTK & CloseDn,STOCK,NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA17=IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,NaN);
			AA17.Name="AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18=IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,NaN);
			AA18.Name="AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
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
			
			// PLmx, PLmn, MnTK, MxTK, Price, Trend, Closeup and CloseDn are left out of the
			// package and serve only as inputs to the series returned here.
			return new FormulaPackage(new FormulaData[]{MID1,HL1,LL1,MID2,HL2,LL2,HL22,LL22,FillB1,FillS1,Tenkan,Kijun,Chikou,SenkouA,SenkouB,FillB2,FillS2,FillBBLoc,FillSBLoc,FillBK,FillSK,DD,DD1,WD,FillG,FillGD,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18},"");
		}
		#region Param Tooltips
		public override string LongName
		{
			get { return "Bands"; }
		}
		public override string Description
		{
			// The text restates the Type1 price choice in formula syntax, followed by a list of
			// parameter triples; Run does not read it.
			get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
		}
		#endregion
	}
}
