/*
 * Builds the same z-score as the long entry, the close against MA(C, LN1) scaled by STD(C, LN1).
 * Its Event is simply Z above -0.5, with no comparison of the short and long averages.
 */
using System.Security;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Mean_Reversion_Long_Exit: FormulaBase
    {
        public double LN1 = 0.0;
        public double LN2 = 0.0;
        
        public HK_Mean_Reversion_Long_Exit()
        {
            // LN1 drives both the average and the deviation that Z uses, so changing it moves both
            // the centre and the scale.
            AddParam("LN1", "10", "0", "100", "");            
            AddParam("LN2", "100", "0", "300", "");
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData SMA = MA(C, LN1);
            SMA.Name = "sma";
            FormulaData LMA = MA(C, LN2);
            LMA.Name = "lma";
            FormulaData STD1 = STD(C, LN1);
            STD1.Name = "dev";
            FormulaData Z = (C - SMA) / STD1;
            Z.Name = "z";
            Z.SetAttrs("Width2,ColorBlack");
            // With SMA 100 and STD1 4, a close of 98 gives exactly -0.5 and does not qualify. A
            // close of 99 gives -0.25 and does.
            FormulaData Event = Z > -0.5;

            Event.Name = "Event";
            Event.SetAttrs("Width2,Color Blue");

            return new FormulaPackage(new FormulaData[] { Event });


        }



        public override string LongName
        {
            get
            {
                return "Event";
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
