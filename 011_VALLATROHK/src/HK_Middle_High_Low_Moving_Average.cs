/*
 * Plots R, the midpoint of HHV(H, TP1) and LLV(L, TP1), together with MA(R, TP2). It shades
 * between the two lines in one of two colours depending on which is higher. Both parameters are
 * registered with a lower value of 3.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Middle_High_Low_Moving_Average : FormulaBase
    {
        public double TP1 = 0.0;
        public double TP2 = 0.0;

        public HK_Middle_High_Low_Moving_Average()
        {
            AddParam("tp1", "15", "3", "100", "");
            AddParam("TP2", "10", "3", "200", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Worked case: HHV 120 and LLV 100 give R = 110.
            FormulaData R = (HHV(H,TP1) + LLV(L,TP1)) / 2;
            R.Name = "R";
            R.SetAttrs("Width2,ColorGreen");
            FormulaData RA = MA(R,TP2);
            RA.Name = "RA";
            RA.SetAttrs("width2,ColorRed");
            // Both fills pass R and then RA, so only the condition picks the colour. Bars where R
            // equals RA get neither fill.
            FormulaData FILL_GREEN = FILLRGN(R>RA,R,RA);
            FILL_GREEN.SetAttrs("ExtendLR,Brush#50008000");
            FormulaData FILL_RED = FILLRGN(R<RA,R,RA);
            FILL_RED.SetAttrs("ExtendLR,Brush#50800000");            
            return new FormulaPackage(new FormulaData[] { R,RA,FILL_GREEN,FILL_RED });
        }

        public override string LongName
        {
            get { return "Ma's"; }
        }
        public override string Description
        {
            get { return ""; }
        }            
    }
}
