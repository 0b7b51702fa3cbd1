/*
 * Flags bars where two equal highs are followed by a lower high (FAH) or two equal lows by a
 * higher low (FAL), returning both as chart series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Failled_Auction : FormulaBase
    { 
        public HK_Failled_Auction() : base()
        {

        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first because the HIGH, LOW and REF series below read from this provider.
            this.DataProvider = DP; 
            #region EDIT_AREA 
            // Example: highs 10, 10, 9 give true on the 9 bar, while 10, 10, 11 gives false.
            FormulaData FAH = (REF(HIGH, 2) == REF(HIGH, 1)) & (REF(HIGH, 2)> HIGH);
            FAH.Name = "FAH";
            FAH.SetAttrs("width2,ColorGreen");

            // Mirrors FAH: lows 5, 5, 6 give true on the 6 bar.
            FormulaData FAL = (REF(LOW, 2) == REF(LOW, 1)) & (REF(LOW, 2) < LOW);
            FAL.Name = "FAL";
            FAL.SetAttrs("Width2,ColorRed");

            #endregion 
            
            return new FormulaPackage(new FormulaData[] { FAH, FAL }, "");
         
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
