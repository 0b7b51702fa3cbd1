/*
 * Draws two exponential averages of the close, over N and N2 bars (144 and 169 by default). It
 * shades the gap between them in one color while A is at or above B, and in a second color
 * otherwise.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_RoadMap:FormulaBase
    {
        public double N, N2;
        public HK_RoadMap()
            : base()
        {
            AddParam("N", "144", "0", "200", "", FormulaParamType.Default);
            AddParam("N2", "169", "0", "250", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

#line 4 "FML Script/HK_RoadMap.fml"
DataProvider = DP;
#line 5 "FML Script/HK_RoadMap.fml"
// N and N2 are separate parameters, so A is not always the shorter average; the fills go only by
// which line is higher.
var A = EMA(CLOSE, N);
#line 5 "FML Script/HK_RoadMap.fml"
A.Name = "A";
#line 5 "FML Script/HK_RoadMap.fml"
A.SetAttrs("Width2,ColorDarkRed");
#line 6 "FML Script/HK_RoadMap.fml"
var B = EMA(CLOSE, N2);
#line 6 "FML Script/HK_RoadMap.fml"
B.Name = "B";
#line 6 "FML Script/HK_RoadMap.fml"
B.SetAttrs("Width2,ColorDarkRed");
#line 7 "FML Script/HK_RoadMap.fml"
// The conditions >= and < are complements, so a bar where A equals B goes to AREA1.
var AREA1 = FILLRGN((A >= B), A, B);
#line 7 "FML Script/HK_RoadMap.fml"
AREA1.SetAttrs("Brush#80FFD700");
#line 8 "FML Script/HK_RoadMap.fml"
var AREA2 = FILLRGN((A < B), A, B);
#line 8 "FML Script/HK_RoadMap.fml"
AREA2.SetAttrs("Brush#80880000");
#line 1 "FML Script/HK_RoadMap.fml"
return new FormulaPackage(new FormulaData[]{A,B,AREA1,AREA2}, "");
        }


        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }
}
