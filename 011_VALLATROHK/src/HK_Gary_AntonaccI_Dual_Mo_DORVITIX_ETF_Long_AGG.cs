/*
 * Produces one Event series that marks when the AGG-slot asset becomes the leader of three.
 * Closing prices for AGG, VEU and SPY go through RORPCT with a shared N. Three 0/1 flags are 1
 * only where one asset's value is strictly greater than both others. The AGG flag is passed to
 * CROSSABOVE at 0.05, and only that result is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF_Long_AGG : FormulaBase
    {
        public string AGG = "";
        public string SPY = "";
        public string VEU = "";
        /// <summary>
        /// Used unchanged in all three RORPCT calls, keeping the comparison on a common basis.
        /// </summary>
        public double N;
        
        public HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF_Long_AGG()
        {
            AddParam("AGG", "AGG", "", "", "", FormulaParamType.str);
            AddParam("N", "40", "0", "300", "", FormulaParamType.num);
            AddParam("SPY", "SPY", "", "", "", FormulaParamType.str);
            AddParam("VEU", "VEU", "", "", "", FormulaParamType.str);
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        public override FormulaPackage Run(IDataProvider DP)
        {

            #region Variable Intialization
            DataProvider = DP;
            #endregion

            #region FML/RETURN Formulas
            //Step 1 Collect Asset Class Market prices
            FormulaData SCA1 = FML(AGG, "C");
            // SCA1 holds the AGG slot, so A1 and Binary1 follow the AGG symbol.
            SCA1.Name = "SCA1";

            FormulaData SCA2 = FML(VEU, "C");
            SCA2.Name = "SCA2";

            FormulaData SCA3 = FML(SPY, "C");
            SCA3.Name = "SCA3";

            //Step 2 Write FML code to perform calculation
            FormulaData A1 = RORPCT(SCA1, N);
            A1.Name = "A1";

            FormulaData A2 = RORPCT(SCA2, N);
            A2.Name = "A2";

            FormulaData A3 = RORPCT(SCA3, N);
            A3.Name = "A3";
            //Step 3 Write logic that looks for indicators that immediately follows logic x.
            FormulaData Binary1 = IF((A1 > MAX(A2, A3)), 1, 0);
            Binary1.Name = "Binary1";
            Binary1.SetAttrs("Width2,ColorRED");


            FormulaData Binary2 = IF((A2 > MAX(A1, A3)), 1, 0);
            Binary2.Name = "Binary2";
            Binary2.SetAttrs("Width2,ColorBlue");

            FormulaData Binary3 = IF((A3 > MAX(A1, A2)), 1, 0);
            Binary3.Name = "Binary3";
            Binary3.SetAttrs("Width2,ColorGreen");
            
            // Because Binary1 only takes 0 or 1, rising through 0.05 means the flag turning from 0
            // to 1, for example flags 0, 0, 1 on three bars putting the event on the third bar.
            FormulaData Event = CROSSABOVE(Binary1, 0.05);
            Event.Name = "Event";

        

            #endregion
            #region FormulaPackage
            return new FormulaPackage(new FormulaData[] { Event }, "");
            #endregion
        }
    }
}
