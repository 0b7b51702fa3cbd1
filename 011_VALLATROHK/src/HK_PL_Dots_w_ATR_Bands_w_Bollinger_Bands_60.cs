/*
 * Draws a price overlay from moving averages of the typical price (H+L+C)/3 over 60, 15 and 3
 * bars, each shifted back one bar. Around the 60-bar line MD it builds two standard-deviation band
 * pairs scaled by P and P2, and four ATR-scaled band pairs. It then shades regions between these
 * lines. Run derives each series from ones defined above it, so the statements must stay in
 * dependency order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PL_Dots_w_ATR_Bands_w_Bollinger_Bands_60 : FormulaBase
	{
		
		/// <summary>
		/// Scales the 60-bar population standard deviation of the close for HH and LL; registered
		/// as a parameter under the same name in the constructor. At zero, HH and LL both equal MD.
		/// </summary>
		public double P;
		
		/// <summary>
		/// Scales the same standard deviation for HH2 and LL2, whose span also sets A3, A5 and A7.
		/// </summary>
		public double P2;
		public HK_PL_Dots_w_ATR_Bands_w_Bollinger_Bands_60(){
			AddParam("P","1","0","100","",FormulaParamType.INTERGER);
			AddParam("P2","2","0","100","",FormulaParamType.INTERGER);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is assigned before any price series is read, since H, L, C and CLOSE
			// come from it.
			DataProvider = DP;
			// Name 'MD'
			FormulaData MD=REF(MA(((H+L+C)/3),60),1);
			MD.Name="MD";
			MD.SetAttrs("width3,ColorBlue");
			// Name 'WD'
			FormulaData WD=REF(MA(((H+L+C)/3),15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			// Name 'DD'
			FormulaData DD=REF(MA(((H+L+C)/3),3),1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorLime");
			// Name 'DD1'
			FormulaData DD1=REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorGreen");
			// Name 'MDup'
			FormulaData MDup=IF((MD>=REF(MD,1)),MD,double.NaN);
			MDup.Name="MDup";
			MDup.SetAttrs("colorCyan,partline,width2");
			// Name 'MDdn'
			FormulaData MDdn=IF((MD<REF(MD,1)),MD,double.NaN);
			MDdn.Name="MDdn";
			MDdn.SetAttrs("colorBlue,partline,width2");
			// Name 'WDup'
			FormulaData WDup=IF((WD>=REF(WD,1)),WD,double.NaN);
			WDup.Name="WDup";
			WDup.SetAttrs("colorRed,partline,width2");
			// Name 'WDdn'
			FormulaData WDdn=IF((WD<REF(WD,1)),WD,double.NaN);
			WDdn.Name="WDdn";
			WDdn.SetAttrs("colorDarkRed,partline,width2");
			// Name 'DDup'
			FormulaData DDup=IF((DD>=REF(DD,1)),DD,double.NaN);
			DDup.Name="DDup";
			DDup.SetAttrs("colorLime,partline,width2");
			// Name 'DDdn'
			FormulaData DDdn=IF((DD<REF(DD,1)),DD,double.NaN);
			DDdn.Name="DDdn";
			DDdn.SetAttrs("colorGreen,partline,width2");
			// Name 'DDMx'
			FormulaData DDMx=MAX(DD,DD1);
			DDMx.Name="DDMx";
			// Name 'DDMn'
			FormulaData DDMn=MIN(DD,DD1);
			DDMn.Name="DDMn";
			// Name 'Mx'
			FormulaData Mx=MAX(DDMx,WD);
			Mx.Name="Mx";
			// Name 'Mn'
			FormulaData Mn=MIN(DDMn,WD);
			Mn.Name="Mn";
			// Name 'HH'
			FormulaData HH=MD+(P*STDP(CLOSE,60));
			HH.Name="HH";
			HH.SetAttrs("width2,colorBlack");
			// Name 'LL'
			FormulaData LL=MD-(P*STDP(CLOSE,60));
			LL.Name="LL";
			LL.SetAttrs("width2,colorBlack");
			// Name 'HH2'
			FormulaData HH2=MD+(P2*STDP(CLOSE,60));
			HH2.Name="HH2";
			HH2.SetAttrs("width2,colorBlack");
			// Name 'LL2'
			FormulaData LL2=MD-(P2*STDP(CLOSE,60));
			LL2.Name="LL2";
			LL2.SetAttrs("width2,colorBlack");
			// Name 'Height'
			FormulaData Height=(HH2-LL2);
			Height.Name="Height";
			// Name 'A3'
			FormulaData A3=LL2+(Height*0.3);
			A3.Name="A3";
			A3.SetAttrs("Width2,ColorGreen");
			// Name 'A5'
			FormulaData A5=LL2+(Height*0.5);
			A5.Name="A5";
			A5.SetAttrs("Width2,ColorBlue");
			// Name 'A7'
			FormulaData A7=LL2+(Height*0.7);
			A7.Name="A7";
			A7.SetAttrs("Width2,ColorGreen");
			// Name 'A'
			FormulaData A=(1*ATR(10));
			A.Name="A";
			// Name 'TR'
			FormulaData TR=MA(A,60);
			TR.Name="TR";
			// Name 'UB4'
			FormulaData UB4=MD+(6.85*TR);
			UB4.Name="UB4";
			UB4.SetAttrs("colorViolet");
			// Name 'UB3'
			FormulaData UB3=MD+(4.25*TR);
			UB3.Name="UB3";
			UB3.SetAttrs("ColorOrange");
			// Name 'UB2'
			FormulaData UB2=MD+(2.618*TR);
			UB2.Name="UB2";
			UB2.SetAttrs("ColorViolet");
			// Name 'UB1'
			FormulaData UB1=MD+(1.618*TR);
			UB1.Name="UB1";
			UB1.SetAttrs("ColorOrange");
			// Name 'LB1'
			FormulaData LB1=MD-(1.618*TR);
			LB1.Name="LB1";
			LB1.SetAttrs("ColorOrange");
			// Name 'LB2'
			FormulaData LB2=MD-(2.618*TR);
			LB2.Name="LB2";
			LB2.SetAttrs("ColorViolet");
			// Name 'LB3'
			FormulaData LB3=MD-(4.25*TR);
			LB3.Name="LB3";
			LB3.SetAttrs("ColorOrange");
			// Name 'LB4'
			FormulaData LB4=MD-(6.85*TR);
			LB4.Name="LB4";
			LB4.SetAttrs("ColorViolet");
			// Name 'FILL1'
			FormulaData FILL1=FILLRGN((DD>=DD1),DD,DD1);
			FILL1.SetAttrs("Brush#FF7FFF00");
			// Name 'FILL2'
			FormulaData FILL2=FILLRGN((DD<DD1),DD,DD1);
			FILL2.SetAttrs("Brush#FF228822");
			// Name 'FILL3'
			FormulaData FILL3=FILLRGN((DD>=WD),DDMn,WD);
			FILL3.SetAttrs("Brush#25FF0000");
			// Name 'FILL4'
			FormulaData FILL4=FILLRGN((DD<WD),DDMx,WD);
			FILL4.SetAttrs("Brush#45FF0000");
			// Name 'FILL5'
			FormulaData FILL5=FILLRGN((Mn>MD),Mn,MD);
			FILL5.SetAttrs("Brush#250000FF");
			// Name 'FILL6'
			FormulaData FILL6=FILLRGN((Mx<MD),Mx,MD);
			FILL6.SetAttrs("Brush#450000FF");
			// Name 'GRID14'
			FormulaData GRID14=FILLRGN(1,HH2,A7);
			GRID14.SetAttrs("ExtendLR,Brush#407FFF00");
			// Name 'GRID2'
			FormulaData GRID2=FILLRGN(1,A3,A7);
			GRID2.SetAttrs("ExtendLR,Brush#30FFFF00");
			// Name 'GRID3'
			FormulaData GRID3=FILLRGN(1,A3,LL2);
			GRID3.SetAttrs("ExtendLR,Brush#40FF0000");
			// Name 'GRID5'
			FormulaData GRID5=FILLRGN(MD,MD,UB1);
			GRID5.SetAttrs("ExtendLR,Brush#2598FB98");
			// Name 'GRID6'
			FormulaData GRID6=FILLRGN(UB1,UB1,UB2);
			GRID6.SetAttrs("ExtendLR,Brush#30FA8072");
			// Name 'GRID7'
			FormulaData GRID7=FILLRGN(UB2,UB2,UB3);
			GRID7.SetAttrs("ExtendLR,Brush#25EEE8AA");
			// Name 'GRID8'
			FormulaData GRID8=FILLRGN(UB3,UB3,UB4);
			GRID8.SetAttrs("ExtendLR,Brush#3087CEFA");
			// Name 'GRID9'
			FormulaData GRID9=FILLRGN(MD,MD,LB1);
			GRID9.SetAttrs("ExtendLR,Brush#2598FB98");
			// Name 'GRID10'
			FormulaData GRID10=FILLRGN(LB1,LB1,LB2);
			GRID10.SetAttrs("ExtendLR,Brush#30FA8072");
			// Name 'GRID11'
			FormulaData GRID11=FILLRGN(LB2,LB2,LB3);
			GRID11.SetAttrs("ExtendLR,Brush#25EEE8AA");
			// Name 'GRID12'
			FormulaData GRID12=FILLRGN(LB3,LB3,LB4);
			GRID12.SetAttrs("ExtendLR,Brush#3087CEFA");
			// Only line series are listed here; the fill and grid series are left as they are.
			SETTEXTVISIBLE(MD,false);
			SETTEXTVISIBLE(WD,false);
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(MDup,false);
			SETTEXTVISIBLE(MDdn,false);
			SETTEXTVISIBLE(WDup,false);
			SETTEXTVISIBLE(WDdn,false);
			SETTEXTVISIBLE(DDup,false);
			SETTEXTVISIBLE(DDdn,false);
			SETTEXTVISIBLE(HH,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HH2,false);
			SETTEXTVISIBLE(LL2,false);
			SETTEXTVISIBLE(A3,false);
			SETTEXTVISIBLE(A5,false);
			SETTEXTVISIBLE(A7,false);
			SETTEXTVISIBLE(UB4,false);
			SETTEXTVISIBLE(UB3,false);
			SETTEXTVISIBLE(UB2,false);
			SETTEXTVISIBLE(UB1,false);
			SETTEXTVISIBLE(LB4,false);
			SETTEXTVISIBLE(LB3,false);
			SETTEXTVISIBLE(LB2,false);
			SETTEXTVISIBLE(LB1,false);
			// The helper series DDMx, DDMn, Mx, Mn, Height, A, TR, A3 and A7 are not returned;
			// they only feed the plotted lines and fills.
			return new FormulaPackage(new FormulaData[]{MD,WD,DD,DD1,MDup,MDdn,WDup,WDdn,DDup,DDdn,HH,LL,HH2,LL2,A5,UB4,UB3,UB2,UB1,LB1,LB2,LB3,LB4,FILL1,FILL2,FILL3,FILL4,FILL5,FILL6,GRID14,GRID2,GRID3,GRID5,GRID6,GRID7,GRID8,GRID9,GRID10,GRID11,GRID12},"");
		}

		public override string LongName {
			get {
				return "Plot on Price";
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
	}
}
