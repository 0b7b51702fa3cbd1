/*
 * Builds a stochastic of an RSI over a 3-bar window and turns its most recent threshold crossing
 * into a two-state long/short signal, output both as lines and as shaded regions. The constructor
 * registers N and N2 as integer parameters. Run uses N inside the formula string passed to FML and
 * uses N2 directly in LLV and HHV.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// HK_PS_Stoch_RSI_2
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_Stoch_RSI_2 : FormulaBase
    {
        public double N;		  //2~100,10,参数1
		public double N2;		  //2~100,10,参数2
		
		public HK_PS_Stoch_RSI_2()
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
			// The value is a 3-bar sum of RSI minus its N2-bar low, divided by a 3-bar sum of the
			// N2-bar range, times 100, so it stays within 0 to 100. Example: distances 2, 4, 6
			// over ranges 10, 10, 10 give 12 / 30 * 100 = 40.
			FormulaData crossBelowLow = CROSS(20, SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3)*100);
			crossBelowLow.Name = "a";
			FormulaData crossAboveHigh = CROSS(SUM(D-LLV(D,N2),3)/SUM(HHV(D,N2)-LLV(D,N2),3)*100, 80);
			crossAboveHigh.Name = "b";

			// Long holds while the crossing tied to 80 is more recent than the one tied to 20, and
			// Short is the reverse. Equal counts give neither, since both tests are strict.
			FormulaData Long = (BARSSINCE(crossBelowLow) > BARSSINCE(crossAboveHigh));
			Long.Name = "Long";
			Long.SetAttrs( "ColorGreen" );
			FormulaData Short = (BARSSINCE(crossBelowLow) < BARSSINCE(crossAboveHigh));
			Short.Name = "Short";
			Short.SetAttrs( "ColorRed" );

			//==== IndiView_2 原始 ====
			
			FormulaData FILL0 = FILLRGN(Long>0, 0, Long);
			FILL0.SetAttrs( "Brush#50008000" );
			FormulaData FILL1 = FILLRGN(Short>0, 0, Short);
			FILL1.SetAttrs( "Brush#50800000" );
			
			
            return new FormulaPackage(new FormulaData[]{Long,Short,FILL0,FILL1},"");
        }
		
		public override string LongName
		{
			get{return "System";}
		}
		
		public override string Description
        {
			get{return "";}
		}
    }
}
