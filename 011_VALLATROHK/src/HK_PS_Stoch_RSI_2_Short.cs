/*
 * Computes a stochastic of an RSI, with periods N and N2 registered as integer parameters, and
 * derives a long/short state from which threshold crossing came last. It outputs only an event
 * series, which flags where Short, a 0/1 series, crosses 0.5.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_PS_Stoch_RSI_2_Short
    /// </summary>
    [UserCategory("HK")]
	public class HK_PS_Stoch_RSI_2_Short : FormulaBase
    {
        public double N;		  //2~100,10,参数1
		public double N2;		  //2~100,10,参数2
		
		public HK_PS_Stoch_RSI_2_Short()
        {
		    // 输入指标参数名，以及参数的缺省值
			AddParam("N", "10", "2", "100", "", FormulaParamType.INTEGER);
			AddParam("N2", "10", "2", "100", "", FormulaParamType.INTEGER);
		}

        // 计算指标数据
		public override FormulaPackage Run(IDataProvider DP)
        {
            // 保存数据提供者
            DataProvider = DP;
			
			//==== IndiView_1 原始 ====
			
			FormulaData D = FML(DP,"RSI(N)[RSI]");
			D.Name = "D";
			// This divides the 3-bar sum of RSI above its N2-bar low by the 3-bar sum of the
			// N2-bar range and scales by 100. Distances 2, 4, 6 over ranges 10, 10, 10 give 40.
			FormulaData crossBelowLow = CROSS(20, SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3)*100);
			crossBelowLow.Name = "a";
			FormulaData crossAboveHigh = CROSS(SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3)*100, 80);
			crossAboveHigh.Name = "b";

			FormulaData Long = (BARSSINCE(crossBelowLow) > BARSSINCE(crossAboveHigh));
			Long.Name = "Long";
			Long.SetAttrs( "ColorGreen" );
			// Short holds while the crossing tied to 20 is more recent than the one tied to 80.
			// Equal counts leave both states false.
			FormulaData Short = (BARSSINCE(crossBelowLow) < BARSSINCE(crossAboveHigh));
			Short.Name = "Short";
			Short.SetAttrs( "ColorRed" );

			//==== IndiView_2 原始 ====
			
			FormulaData e1 = CROSS(Short,0.5);
			e1.Name = "Event";
			e1.SetAttrs( "Width2,ColorRed" );
			
			
            return new FormulaPackage(new FormulaData[]{e1},"");
        }
		
		public override string LongName
		{
			get{return "Event";}
		}
		
		public override string Description
        {
			get{return "";}
		}
    }
}
