/*
 * Blends six close-price EMA spreads into one smoothed oscillator, OST, and draws it as four
 * coloured segments split by sign and bar-to-bar direction. An N-bar average, a zero line, a
 * 34-bar band and shaded fills are drawn around it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Guppy_MMA : FormulaBase
	{
		//定义参数：
		public double N;
		
		//构造函数必须要留着
		public HK_Guppy_MMA()
		{
			AddParam("n", "5", "2", "100", "");
		}

		//必须实现的函数
		public override FormulaPackage Run(IDataProvider DP)
		{
			//不能丢掉这一句：
			this.DataProvider = DP;

			//输入公式
			FormulaData OS1=  EMA(CLOSE,3) - EMA(CLOSE,30); OS1.Name = "OS1";
			// Each OS line, with OS1 above, is a short EMA minus a longer EMA of the close, with
			// periods rising in step from 3/30 to 15/60.
			FormulaData OS2=  EMA(CLOSE,5) - EMA(CLOSE,35); OS2.Name = "OS2";
			FormulaData OS3=  EMA(CLOSE,8) - EMA(CLOSE,40); OS3.Name = "OS3";
			FormulaData OS4=  EMA(CLOSE,10) - EMA(CLOSE,45); OS4.Name = "OS4";
			FormulaData OS5=  EMA(CLOSE,12) - EMA(CLOSE,50); OS5.Name = "OS5";
			FormulaData OS6=  EMA(CLOSE,15) - EMA(CLOSE,60); OS6.Name = "OS6";
		
			// Weights 1 to 6 sum to 21, so dividing gives a weighted mean that leans on the slower
			// spreads. If every OS is 2, (2+4+6+8+10+12)/21 = 2. Two 2-bar MA passes then smooth
			// it.
			FormulaData OST = MA( MA( (OS1+ OS2*2 +OS3 *3 +OS4 *4 +OS5 *5 +OS6 *6) /21 ,2),2);OST.Name = "OST";
			FormulaData Con1 = OST >=0 ;Con1.Name = "Con1";
			FormulaData Con2 = OST <0;Con2.Name = "Con2";
			// When OST equals its previous value, neither Con3 nor Con4 holds, so all four
			// segments are 0 on that bar. An OST of exactly 0 counts as Con1.
			FormulaData Con3 = OST > REF(OST , 1);Con3.Name = "Con3";
			FormulaData Con4 = OST < REF(OST , 1);Con4.Name = "Con4";
		
			// On any bar at most one of these four carries OST and the rest are 0, which is the
			// baseline FR1 to FR4 fill against.
			FormulaData BullRise =  IF(Con1 & Con3, OST, 0);BullRise.Name = "BullRise";BullRise.SetAttrs("Width2,ColorLime");
			FormulaData BullFall =  IF(Con1 & Con4, OST, 0);BullFall.Name = "BullFall";BullFall.SetAttrs("Width2,ColorGreen");
			FormulaData BearFall =  IF(Con2 & Con4, OST, 0);BearFall.Name = "BearFall";BearFall.SetAttrs("Width2,ColorRed");
			FormulaData BearRise =  IF(Con2 & Con3, OST, 0);BearRise.Name = "BearRise";BearRise.SetAttrs("Width2,ColorDarkRed");
		
			// OSTAvg averages OST over N bars, and FR5 and FR6 shade between the two.
			FormulaData OSTAvg = MA( OST, N); OSTAvg.Name = "OSTAvg";OSTAvg.SetAttrs("width2,ColorBlue");
			FormulaData ZeroLine = 0; ZeroLine.Name = "ZeroLine";ZeroLine.SetAttrs("ColorBlack");
			// UpperZone and LowerZone share the 34-bar mean and deviation, so they stay symmetric
			// around MA(OST,34).
			FormulaData UpperZone = MA( OST, 34)+ 1.3185* STD(OST,34);UpperZone.Name = "UpperZone"; UpperZone.SetAttrs("width2,colorViolet");
			FormulaData LowerZone = MA( OST, 34)- 1.3185* STD(OST,34);LowerZone.Name = "LowerZone"; LowerZone.SetAttrs("width2,colorViolet");
		
			FormulaData FR1= FILLRGN(1,BullRise ,0);FR1.SetAttrs( "Brush#5000FF00");FormulaData FR2 =FILLRGN(1,BullFall ,0);FR2.SetAttrs(  "Brush#50006400");
			FormulaData FR3= FILLRGN(1,BearRise ,0);FR3.SetAttrs( "Brush#508B0000");	FormulaData FR4 =FILLRGN(1,BearFall ,0);	FR4.SetAttrs(  "Brush#50FF0000");
			FormulaData FR5=FILLRGN( OST > OSTAvg ,OST ,OSTAvg );FR5.SetAttrs( "Brush#FF0000FF");FormulaData FR6 =FILLRGN(OST <OSTAvg ,OST, OSTAvg);FR6.SetAttrs(  "Brush#FFFF0000");
		
		//输出数据
			return new FormulaPackage(new FormulaData[] {BullRise,BullFall,BearFall,BearRise,OSTAvg,ZeroLine,UpperZone,LowerZone,FR1,FR2,FR3,FR4,FR5,FR6} , "");
		}

		//以下写的东西不需要改
		public override string LongName
		{
			get { return "Osc"; }
		}
		public override string Description
		{
			get { return ""; }
		}
	}
}
