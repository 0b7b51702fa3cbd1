/*
 * Computes the same N-bar percentage gap as HK_Oracle_Bands_Bias_XA0 but passes 0 as the first
 * argument to CROSS and Osc as the second. This makes the zero-crossing test run in the opposite
 * direction.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class  HK_Oracle_Bands_Bias_XB0 : FormulaBase
    {
         public double N;public HK_Oracle_Bands_Bias_XB0(){AddParam("N","3","3","100","",FormulaParamType.Double);}
         public  override FormulaPackage Run(IDataProvider DP){ this.DataProvider = DP;
         // With N = 3, a close of 101 against an average of 100 gives an Osc of 1.
         var Osc = (((CLOSE - MA(CLOSE,(N))) / MA(CLOSE,(N))) * 100);
           Osc.Name = ("Osc");

           var Event = CROSS(0,Osc);
           Event.Name = ("Event");

     return new FormulaPackage(new FormulaData[]{Event},"");
         }//EndRun
            public  override string LongName => "Event";
    public override string Description => "";
    }
}
