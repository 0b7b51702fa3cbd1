/*
 * Flags bars whose high-low range holds most of the preceding five closes. It returns only a
 * shaded band over those bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Close_Cluster : FormulaBase
    {

        public HK_Close_Cluster()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

            this.DataProvider = DP;

            FormulaData HR = HIGH;
            HR.Name = "HR";
            FormulaData LR = LOW;
            LR.Name = "LR";

            // Each Bk is 1 when the close k bars back lies strictly inside the current bar's
            // range. A close equal to the high or low counts as 0.
            FormulaData B1 = IF ( REF(C,1) < HR & REF(C,1) > LR , 1 , 0);
            
            B1.Name = "B1";
            FormulaData B2 = IF ( REF(C,2) < HR & REF(C,2) > LR , 1 , 0);
            
            B2.Name = "B2";
            FormulaData B3 = IF ( REF(C,3) < HR & REF(C,3) > LR , 1 , 0);
            
            B3.Name = "B3";
            FormulaData B4 = IF ( REF(C,4) < HR & REF(C,4) > LR , 1 , 0);
            
            B4.Name = "B4";
            FormulaData B5 = IF ( REF(C,5) < HR & REF(C,5) > LR , 1 , 0);
            
            B5.Name = "B5";
            // At least three of the five prior closes must fall inside the range. For example,
            // B1..B5 of 1,0,1,1,0 sum to 3 and give 1.
            FormulaData Binary = IF( ( B1+B2+B3+B4+B5 >= 3 ),1, 0);
            Binary.Name = "Binary";
            Binary.SetAttrs("Width2,ColorBlack");
            // The shade fills between 1 and 0 only on bars where Binary is 1. The result is a band
            // over each cluster bar.
            FormulaData Shade = FILLRGN ( Binary == 1 ,1,0);
                                                
            Shade.SetAttrs("Brush#700000FF");

            return new FormulaPackage(new FormulaData[] { Shade });
        }

        public override string LongName
        {
            get { return "Binary"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
