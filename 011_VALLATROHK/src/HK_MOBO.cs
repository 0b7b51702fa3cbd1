/*
 * Draws an upper and a lower line around SMA(CLOSE, 10), each offset by 0.8 times STD(CLOSE, 10),
 * both in the same blue width-2 style.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_MOBO : FormulaBase
    {
        public HK_MOBO()
        {
            
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MOBOUp = SMA(CLOSE, 10) + 0.8 * STD(CLOSE, 10);
            MOBOUp.Name = "MOBOUp";
            MOBOUp.SetAttrs("Width2,ColorBlue");
            // Adding -0.8 times the deviation mirrors MOBOUp. For example, with SMA 100 and STD 5
            // the two lines sit at 104 and 96.
            FormulaData MOBODn = SMA(CLOSE, 10) + -0.8 * STD(CLOSE, 10);
            MOBODn.Name = "MOBODn";
            MOBODn.SetAttrs("Width2,ColorBlue");
            return new FormulaPackage(new FormulaData[] { MOBOUp, MOBODn });

        }


        public override string LongName
        {
            get
            {
                return "";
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
