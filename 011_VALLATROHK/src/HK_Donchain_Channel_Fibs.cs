/*
 * Draws a channel from the PER bars before the current one, marking its highest and lowest high
 * and low. It places five Fibonacci levels between the inner edges lh and hl and shades eight
 * fills from hh down to ll on every bar. Run needs DataProvider set before HIGH and LOW are read,
 * and it returns the lines and fills together. Height only feeds the levels.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Donchain_Channel_Fibs : FormulaBase
	{
		public double PER;

		public HK_Donchain_Channel_Fibs()
		{
			AddParam("Per", "63", "0", "600", "", FormulaParamType.Double);

		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider=DP;

//歷史數據引用並賦值
FormulaData hh=HHV(REF(HIGH,1), PER);		hh.Name="hh"; 		hh.SetAttrs("Width3,ColorBlack");
// REF(...,1) drops the current bar from each window, so a new extreme on the current bar moves the
// channel only from the next bar on.
FormulaData hl=HHV(REF(LOW,1),  PER);  	  	hl.Name="hl";		hl.SetAttrs("Width3,ColorBlack");
FormulaData lh=LLV(REF(HIGH,1), PER);   		lh.Name="lh";		lh.SetAttrs("Width3,ColorBlack");
FormulaData ll=LLV(REF(LOW,1),  PER);		ll.Name="ll";		ll.SetAttrs("Width3,ColorBlack");



//各個數據消息
FormulaData Height=hl-lh;									Height.Name="Height";
// Example: lh=50 and hl=60 give Height=10, A1=52.36 and A3=55, the wider blue midline; a negative
// Height puts the levels below lh.
FormulaData A1=lh+Height*0.236;										A1.Name="A1";	A1.SetAttrs("Width2,ColorBlack");
FormulaData A2=lh+Height*0.382;										A2.Name="A2";	A2.SetAttrs("Width2,ColorBlack");
FormulaData A3=lh+Height*0.500;										A3.Name="A3";	A3.SetAttrs("Width3,ColorBlue");
FormulaData A4=lh+Height*0.618;										A4.Name="A4";	A4.SetAttrs("Width2,ColorBlack");
FormulaData A5=lh+Height*0.786;										A5.Name="A5";	A5.SetAttrs("Width2,ColorBlack");

//Fib梯度顯示
FormulaData BB1=FILLRGN(1,hh ,hl);  										BB1.SetAttrs("Brush#10FF0000");
// The constant 1 fills on every bar, and BB1/BB8, BB2/BB7, BB3/BB6 and BB4/BB5 share one brush
// each, so the gradient mirrors around A3.
FormulaData BB2=FILLRGN(1,hl ,A5);  										BB2.SetAttrs("Brush#20FFD700");
FormulaData BB3=FILLRGN(1,A5 ,A4);  										BB3.SetAttrs("Brush#2098FB98");
FormulaData BB4=FILLRGN(1,A4 ,A3);  										BB4.SetAttrs("Brush#2000FFFF");
FormulaData BB5=FILLRGN(1,A3 ,A2);  										BB5.SetAttrs("Brush#2000FFFF");
FormulaData BB6=FILLRGN(1,A2 ,A1);  										BB6.SetAttrs("Brush#2098FB98");
FormulaData BB7=FILLRGN(1,A1 ,lh);  										BB7.SetAttrs("Brush#20FFD700");
FormulaData BB8=FILLRGN(1,lh ,ll);  										BB8.SetAttrs("Brush#10FF0000");

//除去文本，只保留通道
SETTEXTVISIBLE(hh,false);
SETTEXTVISIBLE(ll,false);
SETTEXTVISIBLE(hl,false);
SETTEXTVISIBLE(lh,false);
SETTEXTVISIBLE(A1,false);
SETTEXTVISIBLE(A2,false);
SETTEXTVISIBLE(A3,false);
SETTEXTVISIBLE(A4,false);
SETTEXTVISIBLE(A5,false);

//結果數據返回
return new FormulaPackage(new 
        FormulaData[] {hh,hl,lh,ll,A1,A2,A3,A4,A5,BB1,BB2,BB3,BB4,BB5,BB6,BB7,BB8}, "");


		}
		public override string LongName
		{
			get
			{
				return "Channel";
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
