/*
 * Plots a fast EMA of the close against a percentage envelope around a slower EMA, and shades the
 * gap whenever the fast line leaves the envelope. While the fast line stays inside the envelope,
 * neither fill is drawn.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_EMA_w_Bands : FormulaBase
    {
        public double LENGTH1;
        public double LENGTH2;
        public double PCT1;
        public double PCT2;

        public HK_EMA_w_Bands() 
        {


            AddParam("Length1", "10", "0", "200", "", FormulaParamType.UNDEFINED);
            AddParam("Length2", "40", "0", "500", "", FormulaParamType.UNDEFINED);
            AddParam("Pct1", ".01", "0", ".99", "", FormulaParamType.UNDEFINED);
            AddParam("Pct2", ".01", "0", ".99", "", FormulaParamType.UNDEFINED);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;


            FormulaData M1 = EMA(CLOSE, LENGTH1);
                M1.Name = "EMA1";
                M1.SetAttrs("Width4,ColorBlack");

             // UZ and LZ scale the same slow EMA up by PCT1 and down by PCT2. Example: a slow EMA
             // of 200 with both at .01 gives UZ 202 and LZ 198.
             FormulaData UZ = EMA(CLOSE, LENGTH2) * (1 + PCT1);
                UZ.Name = "UZ";
                UZ.SetAttrs("Width3,ColorGreen");

             FormulaData LZ = EMA(CLOSE, LENGTH2) *(1 - PCT2);
                LZ.Name = "LZ";
                LZ.SetAttrs("Width3,ColorRed");

             // MAX and MIN pick the upper and lower edges whichever of UZ and LZ is larger, so the
             // fills below always test against the proper edge.
             FormulaData MX = MAX(UZ, LZ);
                MX.Name = "MX";

             FormulaData MN = MIN(UZ, LZ);
                MN.Name = "MN";

             // Z1 fills from the upper edge up to M1 while M1 is above it, and Z2 fills down to M1
             // while M1 is below the lower edge.
             FormulaData Z1 = FILLRGN((M1 > MX), M1, MX);
                Z1.SetAttrs("Brush#8000FF00");

             FormulaData Z2 = FILLRGN((M1 < MN), M1, MN);
                Z2.SetAttrs("Brush#80FF4500");





         // MX and MN only bound the fills and are not returned.
         return new FormulaPackage(new FormulaData[] { M1, UZ, LZ, Z1, Z2 }, "");

         }
         public override string LongName
         {
             get { return "Plot on Price";}
         }

         public override string Description
         {
             get { return ""; }
         }
    }
}
