/*
 * Builds the same N-bar money-flow oscillator as the XA0 formula, but the event marks it dropping
 * below zero.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_XB0 : FormulaBase
	{
		public double N;
  
		public HK_Oracle_Bands_Chaikin_Money_Flow_XB0()
		{
			// N is registered with "3", "3" and "100" and is used as the period for both the AD
			// and the volume averages.
			AddParam("N", "3", "3", "100", "", FormulaParamType.Double);
		}
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData D = HIGH - LOW; D.Name = "D";
			FormulaData AD = IF (D == 0, 0, (CLOSE-LOW-(HIGH-CLOSE))/D*VOL); AD.Name = "AD";
			FormulaData MV = MA(VOL, N); MV.Name = "MV";
			FormulaData Osc = MA(AD, N) / MV; Osc.Name = "Osc";
			// Zero comes first here, so the event fires when zero crosses over Osc, that is, when
			// Osc falls beneath it.
			FormulaData Event = CROSS(0, Osc); Event.Name = "Event";
			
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
