/*
 * Builds a chart overlay from the price series supplied through the data provider. Run first
 * selects a Price series and combines four weighted spreads between pairs of EMA calls into the
 * oscillator Data1, which is then smoothed into Data2. The sign of Data1 chooses between an upper
 * and a lower family of seven range-based levels, and the gaps between neighbouring levels are
 * filled. Run also adds lagged centre and deviation lines, short and medium lagged references with
 * a direction fill, and four bar series split by Data1 against Data2 and by whether the close
 * rose.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_AG_4_Osc_Comb_w_Dev_Stop_BB60_PL_Dots : FormulaBase
	{
        /// <summary>
        /// TYPE1 chooses the Price formula in Run: values 1 to 7 map to fixed formulas, and any
        /// other value, including the allowed maximum 8, yields the four-price mean.
        /// </summary>
        public Double TYPE1;
        public Double X1;
        public Double X2;
        public Double X3;
        public Double X4;
        public Double Y1;
        public Double Y2;
        public Double Y3;
        public Double Y4;
        /// <summary>
        /// BBN is the window for the lagged centre line MID and for the STDP width; PZ1 and PZ2
        /// scale that width for the inner and outer line pairs.
        /// </summary>
        public Double BBN;
        public Double PZ1;
        public Double PZ2;
		/// <summary>
		/// Registers the twelve user-facing parameters, each with a default and a range.
		/// </summary>
		public DALDARA_HK_AG_4_Osc_Comb_w_Dev_Stop_BB60_PL_Dots()
		{
			AddParam("Type1","5","1","8","",FormulaParamType.Integer);
			AddParam("X1","5","2","200","",FormulaParamType.Integer);
			AddParam("X2","5","2","200","",FormulaParamType.Integer);
			AddParam("X3","10","2","400","",FormulaParamType.Integer);
			AddParam("X4","25","2","300","",FormulaParamType.Integer);
			AddParam("Y1","17","3","300","",FormulaParamType.Integer);
			AddParam("Y2","35","3","300","",FormulaParamType.Integer);
			AddParam("Y3","70","3","500","",FormulaParamType.Integer);
			AddParam("Y4","85","3","600","",FormulaParamType.Integer);
			AddParam("BBN","60","10","100","",FormulaParamType.Integer);
			AddParam("Pz1","1",".8","3","",FormulaParamType.Integer);
			AddParam("Pz2","2","1.8","4","",FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			// With the default TYPE1 of 5, a bar with OPEN 10 and CLOSE 12 gives a Price of 11.
			var Price=IF(TYPE1==1, OPEN,IF(TYPE1==2,HIGH,IF(TYPE1==3,LOW,IF(TYPE1==4,CLOSE,IF(TYPE1==5,(OPEN+CLOSE)/2,IF(TYPE1==6,(HIGH+LOW)/2, IF(TYPE1==7, (HIGH+LOW+CLOSE)/3, (OPEN+HIGH+LOW+CLOSE)/4)))))));
			Price.Name="Price";
					
			// Each spread is multiplied by its index, so A4 counts four times as much as A1; their
			// sum is later divided by 10, which is the sum of the weights 1 to 4.
			var A1=(EMA(Price,X1)-EMA(Price,Y1))*1;
			A1.Name="A1";
			var A2=(EMA(Price,X2)-EMA(Price,Y2))*2;
			A2.Name="A2";
			var A3=(EMA(Price,X3)-EMA(Price,Y3))*3;
			A3.Name="A3";
			var A4=(EMA(Price,X4)-EMA(Price,Y4))*4;
			A4.Name="A4";
			
			// Data1 is MA applied three times with window 2. Its sign later picks the band family,
			// and its relation to Data2 picks the bar colour.
			var Data1=MA(MA(MA((A1+A2+A3+A4)/10,2),2),2);
			Data1.Name="Data1";
			var Data2=MA(Data1,5);
			Data2.Name="Data2";
			Data2.SetAttrs("width2,ColorBlue");
			
			// AVTR and SD are both taken over the two-bar span HHV(H,2)-LLV(L,2). Each level below
			// offsets AVTR by a multiple of SD from -3 to +3.
			var AVTR=MA(HHV(H,2)-LLV(L,2),20);
			AVTR.Name="AVTR";
			var SD=STD(HHV(H,2)-LLV(L,2),20);
			SD.Name="SD";
			var BLV7=HHV(H-AVTR-3*SD,20);
			BLV7.Name="BLV7";
			var BrV7=LLV(L+AVTR+3*SD,20);
			BrV7.Name="BrV7";
			var BLV6=HHV(H-AVTR-2*SD,20);
			BLV6.Name="BLV6";
			var BrV6=LLV(L+AVTR+2*SD,20);
			BrV6.Name="BrV6";
			var BLV5=HHV(H-AVTR-SD,20);
			BLV5.Name="BLV5";
			var BrV5=LLV(L+AVTR+SD,20);
			BrV5.Name="BrV5";
			var BLV4=HHV(H-AVTR,20);
			BLV4.Name="BLV4";
			var BrV4=LLV(L+AVTR,20);
			BrV4.Name="BrV4";
			var BLV3=HHV(H-AVTR+SD,20);
			BLV3.Name="BLV3";
			var BrV3=LLV(L+AVTR-SD,20);
			BrV3.Name="BrV3";
			var BLV2=HHV(H-AVTR+2*SD,20);
			BLV2.Name="BLV2";
			var BrV2=LLV(L+AVTR-2*SD,20);
			BrV2.Name="BrV2";
			var BLV1=HHV(H-AVTR+3*SD,20);
			BLV1.Name="BLV1";
			var BrV1=LLV(L+AVTR-3*SD,20);
			BrV1.Name="BrV1";
		
			// When Data1 is exactly 0 the BLV branch is taken, so the bands switch to BrV only
			// once Data1 turns negative.
			var Val7=IF(Data1>=0,BLV7,BrV7);
			Val7.Name="Val7";
			Val7.SetAttrs("ColorBlack");
			var Val6=IF(Data1>=0,BLV6,BrV6);
			Val6.Name="Val6";
			Val6.SetAttrs("ColorBlue");
			var Val5=IF(Data1>=0,BLV5,BrV5);
			Val5.Name="Val5";
			Val5.SetAttrs("ColorCyan");
			var Val4=IF(Data1>=0,BLV4,BrV4);
			Val4.Name="Val4";
			Val4.SetAttrs("ColorRed");
			var Val3=IF(Data1>=0,BLV3,BrV3);
			Val3.Name="Val3";
			Val3.SetAttrs("ColorGreen");
			var Val2=IF(Data1>=0,BLV2,BrV2);
			Val2.Name="Val2";
			Val2.SetAttrs("ColorLime");
			var Val1=IF(Data1>=0,BLV1,BrV1);
			Val1.Name="Val1";
			Val1.SetAttrs("ColorGold");
			
			// There is one FILLRGN per adjacent pair of levels, so the six fills cover the gaps
			// from Val1 to Val7.
			var Fill12 = FILLRGN(1, Val1, Val2);
			Fill12.SetAttrs("Brush#45FFD700");
			var Fill23 = FILLRGN(1, Val2, Val3);
			Fill23.SetAttrs("Brush#55ADFF2F");
			var Fill34 = FILLRGN(1, Val3, Val4);
			Fill34.SetAttrs("Brush#35008000");
			var Fill45 = FILLRGN(1, Val4, Val5);
			Fill45.SetAttrs("Brush#30FF0000");
			var Fill56 = FILLRGN(1, Val5, Val6);
			Fill56.SetAttrs("Brush#2000FFFF");
			var Fill67 = FILLRGN(1, Val6, Val7);
			Fill67.SetAttrs("Brush#30D3D3D3");
			
			// MID is lagged by REF(...,1), while the STDP width added to it is not. HL/LL and
			// HL2/LL2 sit PZ1 and PZ2 times that width on either side of MID.
			var MID=REF(MA((H+L+C)/3,BBN),1);
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			var HL=MID+PZ1 * STDP(CLOSE,BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");
			var LL=MID-PZ1* STDP(CLOSE,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			var HL2=MID+PZ2*STDP(CLOSE,BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			var LL2=MID-PZ2*STDP(CLOSE,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			var DD=REF(MA((H+L+C)/3,3),1);
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			var DD1=REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			var WD=REF(MA((H+L+C)/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			// The condition argument limits each fill to bars where DD is above, or below, DD1,
			// which gives separate up and down shading.
			var DDUpFill=FILLRGN(DD>DD1,DD,DD1);
			DDUpFill.SetAttrs("Brush#5000FF00");
			var DDDnFill=FILLRGN(DD<DD1,DD,DD1);
			DDDnFill.SetAttrs("Brush#80008000");
			
			// Closeup and CloseDn are complements, so a flat close counts as up.
			var Closeup=CLOSE>=REF(CLOSE,1);
			Closeup.Name="Closeup";
			var CloseDn=CLOSE<REF(CLOSE,1);
			CloseDn.Name="CloseDn";
			
			// Outside its condition each AA series is NaN. Because of the two splits, at most one
			// of the four holds on any bar.
			var AA1 = IF(Data1<Data2 & Closeup,STOCK,Double.NaN);
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			var AA2 = IF(Data1<Data2 & CloseDn,STOCK,Double.NaN);
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			var AA3 = IF(Data1>=Data2 & Closeup,STOCK,Double.NaN);
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			var AA4 = IF(Data1>=Data2 & CloseDn,STOCK,Double.NaN);
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			SETTEXTVISIBLE(AA1,false);
			SETTEXTVISIBLE(AA2,false);
			SETTEXTVISIBLE(AA3,false);
			SETTEXTVISIBLE(AA4,false);
			
			SETTEXTVISIBLE(Val1,false);
			SETTEXTVISIBLE(Val2,false);
			SETTEXTVISIBLE(Val3,false);
			SETTEXTVISIBLE(Val4,false);
			SETTEXTVISIBLE(Val5,false);
			SETTEXTVISIBLE(Val6,false);
			SETTEXTVISIBLE(Val7,false);
			
			// Data2, AVTR and the BLV/BrV levels are not in the package; they serve only as inputs
			// to the returned series.
			return new FormulaPackage(new[] { Val7, Val6, Val5, Val4, Val3, Val2, Val1, Fill12, Fill23, Fill34, Fill45, Fill56, Fill67 , MID, HL, LL, HL2, LL2,
                DD, DD1, WD, DDUpFill, DDDnFill, AA1, AA2, AA3, AA4 }, "");
		}

		
		public override string LongName
		{
		  //the long name of the formula
		  get { return "Bands";}
		}

		public override string Description
		{
			get { return "";}
		}

		
	}
}
