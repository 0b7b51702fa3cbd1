/*
 * Computes the weighted, twice-smoothed oscillator OST from four EMA differences over a
 * TYPE1-selected price, and returns one Event series. Event marks where OST crosses above
 * UpperZone, the 34-period mean of OST plus 1.3185 times its 34-period STD. Run also builds the
 * sign and direction flags, OSTAvg and LowerZone, but Event depends only on OST and UpperZone.
 */
#region Using directives
using System.Runtime.ConstrainedExecution;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO;
#endregion

 
namespace VALLATRO.HK { 
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_4_EMA_Osc_XAUZ: FormulaBase	
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double ON; 
		public double TYPE1;
		
		public HK_4_EMA_Osc_XAUZ()
		{
			// With ascending N1 to N4, each EMA difference in Run is a faster average minus a
			// slower one.
			AddParam("N1","18","2","250","",FormulaParamType.NUMERIC);
			AddParam("N2","50","4","300","",FormulaParamType.NUMERIC);
			AddParam("N3","100","6","400","",FormulaParamType.NUMERIC);
			AddParam("N4","200","8","600","",FormulaParamType.NUMERIC);
			AddParam("ON","5","2","100","",FormulaParamType.NUMERIC);
			AddParam("Type1","5","1","8","",FormulaParamType.NUMERIC); 
			
		}
		
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		
		public override FormulaPackage Run(IDataProvider DP) 
		{
			
			base.DataProvider = DP;
			// TYPE1 from 1 to 7 maps to one price form, and any other value uses
			// (OPEN+HIGH+LOW+CLOSE)/4. For example, 10, 14, 9 and 11 give 11.
			FormulaData Price=FormulaBase.IF((FormulaData)(TYPE1==1),OPEN,FormulaBase.IF((FormulaData)(TYPE1==2),HIGH,FormulaBase.IF((FormulaData)(TYPE1==3),LOW,FormulaBase.IF((FormulaData)(TYPE1==4),CLOSE,FormulaBase.IF((FormulaData)(TYPE1==5),(OPEN+CLOSE)/2,FormulaBase.IF((FormulaData)(TYPE1==6),(HIGH+LOW)/2,FormulaBase.IF((FormulaData)(TYPE1==7),(HIGH+LOW+CLOSE)/3,(OPEN+HIGH+LOW+CLOSE)/4)))))));
			Price.Name="Price";
			FormulaData OS1=FormulaBase.EMA(Price, N1) -FormulaBase.EMA(Price, N2);
			OS1.Name="OS1";
			FormulaData OS2=FormulaBase.EMA(Price,N2) -FormulaBase.EMA(Price, N3);
			OS2.Name="OS2";
			FormulaData OS3=FormulaBase.EMA(Price,N3) -FormulaBase.EMA(Price, N4);
			OS3.Name="OS3";
			// For example, OS1 = 2, OS2 = 2 and OS3 = 2 give (2 + 4 + 6) / 6 = 2, so equal gaps
			// pass through unchanged before smoothing.
			FormulaData OST=FormulaBase.EMA((FormulaBase.EMA((((((OS1 +(OS2*2)) +(OS3*3))))/6),2)),2);
			OST.Name="OST";
			FormulaData Con1=OST >= 0;
			Con1.Name="Con1";
			FormulaData Con2=OST < 0;
			Con2.Name="Con2";
			// Neither Con3 nor Con4 is true when OST repeats its previous value.
			FormulaData Con3=OST > FormulaBase.REF(OST,1);
			Con3.Name="Con3";
			FormulaData Con4=OST < FormulaBase.REF(OST,1);
			Con4.Name="Con4";
			
			
		
			
			// The four flags cover the sign and direction combinations, and only one can be 1 at a
			// time.
			FormulaData BullRise =FormulaBase.IF((Con1 & Con3),1,0);
			BullRise.Name="BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall =FormulaBase.IF((Con1 & Con4),1,0);
			BullFall.Name="BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall =FormulaBase.IF((Con2 & Con4),1,0);
			BearFall.Name="BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise =FormulaBase.IF((Con2 & Con3),1,0);
			BearRise.Name="BearRise";  
			BearRise.SetAttrs("Width2,ColorDarkRed"); 
			 
			
			FormulaData OSTAvg=FormulaBase.EMA(OST,ON);
			OSTAvg.Name="OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			
			
			// MA 5 with STD 2 gives an UpperZone of 5 + 2.637 = 7.637.
			FormulaData UpperZone=FormulaBase.MA(OST,34)+(1.3185* FormulaBase.STD(OST,34));
			UpperZone.Name="UpperZone";
			UpperZone.SetAttrs("width2,colorViolet");
			FormulaData LowerZone=FormulaBase.MA(OST,34)-(1.3185* FormulaBase.STD(OST,34));
			LowerZone.Name="LowerZone";
            LowerZone.SetAttrs("width2,colorViolet");
			
			// UpperZone widens as OST becomes more volatile, so a more volatile OST must climb
			// further to trigger Event.
			FormulaData Event =(FormulaBase.CROSSABOVE(OST,UpperZone));
			Event.Name="Event";
			
             return new FormulaPackage( new FormulaData[]{Event},"");
			
		}
	}
}
