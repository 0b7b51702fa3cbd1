/*
 * Plots bands for another symbol's prices on the chart. It uses the symbol's high, low and close
 * to build moving averages of the typical price (H+L+C)/3, each shifted back one bar. Bands are
 * drawn at the 60-bar average plus or minus P and P2 times the 60-bar population standard
 * deviation of the close. The wider band is split into 30/50/70% levels with shaded zones. Every
 * series is built in one pass in Run and returned together.
 */
using JalveVel.Edge;using JalveVel.Edge.Scripting;using JalveVel.Edge.Scripting.DataProvider;using System;using System.Collections.Generic;using System.Drawing;using System.Linq;using System.Text;
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_PL_Dots_w_Bollinger_Bands_60_Index:FormulaBase
	{
		public double P;
		public double P2;
		public string SYM1 = "";
	
		public HK_PL_Dots_w_Bollinger_Bands_60_Index()
		{
			AddParam("Sym1","SPY" ,"", "", "", FormulaParamType.Symbol);
			AddParam("P","1","0","100", "", FormulaParamType.Number);
			AddParam("P2","2","0","100", "", FormulaParamType.Number);
			
		}

		public override FormulaPackage Run(IDataProvider DP)
		{ 
			this.DataProvider = DP;
			
			
// All later series come from the symbol in SYM1, not from the chart's own data.
var SH = FML(SYM1,"H"); SH.Name="SH"; var SL = FML(SYM1,"L"); SL.Name="SL"; var SC = FML(SYM1,"C"); SC.Name="SC"; var SO = FML(SYM1,"O"); SO.Name="SO";


var MD = REF(MA((SH+SL+SC)/3,(60)), 1);  MD.Name="MD"; MD.SetAttrs("width2,ColorBlue");
var WD = REF(MA((SH+SL+SC)/3,(15)), 1);  WD.Name="WD"; WD.SetAttrs("Width2,ColorRed");
var DD = REF(MA((SH+SL+SC)/3,(3)), 1);   DD.Name="DD"; DD.SetAttrs("Width2,ColorLime");
// DD1 lags DD one more bar, so comparing the two shows whether the 3-bar average rose or fell.
var DD1 = REF(DD, 1);                    DD1.Name="DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");

// This local P hides the field P, which is why the band lines below use this.P.
var P = FILLRGN(DD>=DD1, DD, DD1);
P.SetAttrs("Brush#FF7FFF00");
var Q = FILLRGN(DD<DD1, DD, DD1);
Q.SetAttrs("Brush#FF228822");


// Example: with MD=100, STDP=2, P=1 and P2=2, HH=102, LL=98, HH2=104 and LL2=96.
var HH = MD + this.P *STDP(SC,60);  HH.Name="HH"; HH.SetAttrs("width2,colorBlack");
var LL = MD - this.P *STDP(SC,60);  LL.Name="LL"; LL.SetAttrs("width2,colorBlack");
var HH2 = MD + this.P2 *STDP(SC,60);  HH2.Name="HH2"; HH2.SetAttrs("width2,colorBlack");
var LL2 = MD - this.P2 *STDP(SC,60);  LL2.Name="LL2"; LL2.SetAttrs("width2,colorBlack");
var Height = HH2-LL2;              Height.Name="Height";

// With Height=8 from that example, A3=98.4, A5=100 and A7=101.6.
var A3 = LL2 + Height*0.3;  A3.Name="A3";  A3.SetAttrs("Width2,ColorGreen");
var A5 = LL2 + Height*0.5;  A5.Name="A5";  A5.SetAttrs("Width2,ColorBlue");
var A7 = LL2 + Height*0.7;  A7.Name="A7";  A7.SetAttrs("Width2,ColorGreen");

var F1 = FILLRGN(1, HH2, A7 ); F1.SetAttrs("ExtendLR,Brush#407FFF00");
var F2 = FILLRGN(1, A3, A7 ); F2.SetAttrs("ExtendLR,Brush#30FFFF00");
var F3 = FILLRGN(1, A3, LL2 ); F3.SetAttrs("ExtendLR,Brush#30FF0000");



SETTEXTVISIBLE(HH,false);SETTEXTVISIBLE(LL,false);
SETTEXTVISIBLE(HH2,false);SETTEXTVISIBLE(LL2,false);
SETTEXTVISIBLE(A3,false);SETTEXTVISIBLE(A5,false);SETTEXTVISIBLE(A7,false);
SETTEXTVISIBLE(MD,false);SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);

			 // A3 and A7 are left out of this list and only feed the fills F1 to F3.
			 return new FormulaPackage(new FormulaData[]{MD, WD, DD, DD1,P,Q,HH,LL,HH2,LL2,A5,F1,F2,F3}, "");
		}
		public override string LongName {
			get {
			return "Bands";
			}
		}
		
		public override string Description {
			get {
				return "";
			}
		}
	}
}
