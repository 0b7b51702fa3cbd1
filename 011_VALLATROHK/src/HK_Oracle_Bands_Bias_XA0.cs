/*
 * Marks the bars where the close's percentage gap from its N-bar moving average crosses zero, with
 * Osc as the first argument of CROSS. N is registered in the constructor as a double parameter
 * with the values 3, 3 and 100.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class  HK_Oracle_Bands_Bias_XA0 : FormulaBase
    {
         public double N;public HK_Oracle_Bands_Bias_XA0(){AddParam("N","3","3","100","",FormulaParamType.Double);}
         public  override FormulaPackage Run(IDataProvider DP){ this.DataProvider = DP;
         // With N = 3, a close of 99 against an average of 100 gives an Osc of −1.
         var Osc = (((CLOSE - MA(CLOSE,(N))) / MA(CLOSE,(N))) * 100);
           Osc.Name = ("Osc");

           var Event = CROSS(Osc,0);
           Event.Name = ("Event");

     return new FormulaPackage(new FormulaData[]{Event},"");
         }//EndRun
            public  override string LongName => "Event";
    public override string Description => "";
    }
}
