/*
 * Emits the bars where an N-bar money-flow oscillator, average AD over average volume, crosses
 * above zero.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_XA0 : FormulaBase
	{
		public double N;
  
		public HK_Oracle_Bands_Chaikin_Money_Flow_XA0()
		{
			// Registers N with the strings "3", "3" and "100", and Run reads the field N as both
			// averaging periods.
			AddParam("N", "3", "3", "100", "", FormulaParamType.Double);
		}
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData D = HIGH - LOW; D.Name = "D";
			FormulaData AD = IF (D == 0, 0, (CLOSE-LOW-(HIGH-CLOSE))/D*VOL); AD.Name = "AD";
			FormulaData MV = MA(VOL, N); MV.Name = "MV";
			FormulaData Osc = MA(AD, N) / MV; Osc.Name = "Osc";
			// Osc comes first here, so the event is Osc moving from below zero to above it.
			FormulaData Event = CROSS(Osc, 0); Event.Name = "Event";
			
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		
		override public string LongName
		{
			get{
				return "Event";
			}
		}
		
		override public string Description
		{
			get{
				return "";
			}
		}
	}
}
