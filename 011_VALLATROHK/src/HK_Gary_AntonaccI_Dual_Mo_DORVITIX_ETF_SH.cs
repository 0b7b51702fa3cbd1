/*
 * Plots which of four assets leads, with one 0/1 flag and one filled band per asset. AGG, VEU, SPY
 * and SH closes each go through RORPCT with the same N. A flag is 1 only where its asset's value
 * strictly exceeds the largest of the other three. Since the comparison is strict, no more than
 * one flag can be 1 on a bar. Each flag feeds a FILLRGN series, and all four flags and four fills
 * are returned together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF_SH : FormulaBase
    {
        public string AGG = "";
        public string SH = "";
        public string SPY = "";
        public string VEU = "";
        /// <summary>
        /// One value drives all four RORPCT calls, so the four series are compared on the same
        /// setting.
        /// </summary>
        public double N;
        
        public HK_Gary_AntonaccI_Dual_Mo_DORVITIX_ETF_SH()
        {
            AddParam("AGG", "AGG", "", "", "", FormulaParamType.str);
            AddParam("N", "40", "0", "300", "", FormulaParamType.num);
            AddParam("SH", "SH", "", "", "", FormulaParamType.str);
            AddParam("SPY", "SPY", "", "", "", FormulaParamType.str);
            AddParam("VEU", "VEU", "", "", "", FormulaParamType.str);
        }

        public override string LongName { get { return "Binary"; } }
        public override string Description { get { return ""; } }
        public override FormulaPackage Run(IDataProvider DP)
        {
            #region Variable Intialization
            DataProvider = DP;
            #endregion

            #region FML/RETURN Formulas
            //Step 1 Collect Asset Class Market prices
            FormulaData SCA1 = FML(AGG, "C");
            SCA1.Name = "SCA1";

            FormulaData SCA2 = FML(VEU, "C");
            SCA2.Name = "SCA2";

            FormulaData SCA3 = FML(SPY, "C");
            SCA3.Name = "SCA3";
            // SCA4 adds SH as a fourth slot, and its A4 series joins every comparison below.
            FormulaData SCA4 = FML(SH, "C");
            SCA4.Name = "SCA4";

            //Step 2 Write FML code to perform calculation
            FormulaData A1 = RORPCT(SCA1, N);
            A1.Name = "A1";

            FormulaData A2 = RORPCT(SCA2, N);
            A2.Name = "A2";

            FormulaData A3 = RORPCT(SCA3, N);
            A3.Name = "A3";
            FormulaData A4 = RORPCT(SCA4, N);
            A4.Name = "A4";
            //Step 3 Write logic that looks for indicators that immediately follows logic x.
            FormulaData Binary1 = IF((A1 > MAX(A2, MAX(A3, A4))), 1, 0);
            Binary1.Name = "Binary1";
            Binary1.SetAttrs("Width2,ColorRED");


            FormulaData Binary2= IF((A2 > MAX(A1, MAX(A3, A4))), 1, 0);
            Binary2.Name = "Binary2";
            Binary2.SetAttrs("Width2,ColorBlue");

            FormulaData Binary3 = IF((A3 > MAX(A1, MAX(A2, A4))), 1, 0);
            Binary3.Name = "Binary3";
            Binary3.SetAttrs("Width2,ColorGreen");
             // Binary4 compares A4 against A1, A2 and A3 the same way, so a tie with any rival
             // keeps it at 0.
             FormulaData Binary4 = IF((A4 > MAX(A1, MAX(A2, A3))), 1, 0);
            Binary4.Name = "Binary4";
            Binary4.SetAttrs("Width2,ColorViolet");

            // Each FILLRGN is built from whether its flag equals 1, together with the levels 1 and
            // 0. With A1=4, A2=1, A3=3, A4=2 only Binary1 equals 1, so FillRed is the only fill
            // fed a true condition on that bar.
            FormulaData FillRed = FILLRGN(Binary1 == 1, 1, 0);
            FillRed.SetAttrs("ExtendLR,Brush#95FF0000");
            FormulaData FillBlue = FILLRGN(Binary2 == 1, 1, 0);
            FillBlue.SetAttrs("ExtendLR,Brush#9500FFFF");
           FormulaData FillGreen = FILLRGN(Binary3 == 1, 1, 0);
            FillGreen.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData FillPurple = FILLRGN(Binary4 == 1, 1, 0);
            FillPurple.SetAttrs("ExtendLR,Brush#95FF00FF");
            #endregion
            #region FormulaPackage
            // All eight series are returned. The flags come first, in asset order, and are
            // followed by their four matching fills.
            return new FormulaPackage(new FormulaData[] { Binary1, Binary2, Binary3,Binary4,FillRed, FillBlue,FillGreen,FillPurple}, "");
            #endregion
        }
    }
}
