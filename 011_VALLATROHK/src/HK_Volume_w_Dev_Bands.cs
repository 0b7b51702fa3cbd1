/*
 * Plots volume as sticks, a moving average of volume over N bars, and two bands above that average
 * at P and P2 population standard deviations. The space between the two bands is shaded. Run
 * builds these in order and returns the sticks, the average, both bands and the fill.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_w_Dev_Bands:FormulaBase
    {
        public double N, P, P2;
        public HK_Volume_w_Dev_Bands()
            : base()
        {
            // Defaults give a 60-bar window with bands at 1 and 2 deviations above the average.
            AddParam("N", "60", "0", "100", "", FormulaParamType.Default);
            AddParam("P", "1", "0", "100", "", FormulaParamType.Default);
            AddParam("P2", "2", "0", "100", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

#line 4 "FML Script/HK_Volume_w_Dev_Bands.fml"
DataProvider = DP;
#line 5 "FML Script/HK_Volume_w_Dev_Bands.fml"
var VV = V;
#line 5 "FML Script/HK_Volume_w_Dev_Bands.fml"
VV.Name = "VV";
#line 5 "FML Script/HK_Volume_w_Dev_Bands.fml"
VV.SetAttrs("VOLSTICK");
#line 6 "FML Script/HK_Volume_w_Dev_Bands.fml"
// Gives the volume sticks an empty display name; MA1 is named "MA" below.
SETNAME(VV, "");
#line 7 "FML Script/HK_Volume_w_Dev_Bands.fml"
var MA1 = MA(VOL, N);
#line 7 "FML Script/HK_Volume_w_Dev_Bands.fml"
MA1.Name = "MA1";
#line 7 "FML Script/HK_Volume_w_Dev_Bands.fml"
MA1.SetAttrs("width2,ColorBlue");
#line 8 "FML Script/HK_Volume_w_Dev_Bands.fml"
SETNAME(MA1, "MA");
#line 9 "FML Script/HK_Volume_w_Dev_Bands.fml"
// STDP is the population deviation of volume over the same N bars as MA1. Example: an average of
// 1000 and a deviation of 200 give UPPER1 1200 and UPPER2 1400 with the default P and P2. Only
// bands above the average are built.
var UPPER1 = (MA1 + P * STDP(VOL, N));
#line 9 "FML Script/HK_Volume_w_Dev_Bands.fml"
UPPER1.Name = "UPPER1";
#line 10 "FML Script/HK_Volume_w_Dev_Bands.fml"
var UPPER2 = (MA1 + P2 * STDP(VOL, N));
#line 10 "FML Script/HK_Volume_w_Dev_Bands.fml"
UPPER2.Name = "UPPER2";
#line 11 "FML Script/HK_Volume_w_Dev_Bands.fml"
// Condition 1 applies the fill between the two bands on every bar.
var AREA = FILLRGN(1, UPPER1, UPPER2);
#line 11 "FML Script/HK_Volume_w_Dev_Bands.fml"
AREA.SetAttrs("Brush#55008000");
#line 12 "FML Script/HK_Volume_w_Dev_Bands.fml"
SETTEXTVISIBLE(UPPER1, false);
#line 13 "FML Script/HK_Volume_w_Dev_Bands.fml"
SETTEXTVISIBLE(UPPER2, false);
#line 14 "FML Script/HK_Volume_w_Dev_Bands.fml"
SETTEXTVISIBLE(MA1, false);
#line 1 "FML Script/HK_Volume_w_Dev_Bands.fml"
return new FormulaPackage(new FormulaData[]{VV,MA1,UPPER1,UPPER2,AREA}, "");
        }


        public override string LongName { get { return "Vol"; } }
        public override string Description { get { return ""; } }
    }
}
