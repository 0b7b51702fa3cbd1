/*
 * Draws a cloud chart from midpoint lines, each being the highest high plus the lowest low,
 * halved, over a short or a long window. Run builds Tenkan and Kijun first and derives the two
 * Senkou spans from them, shifted by the long window. It adds an optional shifted close and shades
 * between each pair of lines according to which is on top.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Ichimoku_Fast:FormulaBase
    {
        /// <summary>
        /// Hold the tenkan window, the kijun window and the Chikou switch that Run reads.
        /// </summary>
        public double TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT;
        public HK_Ichimoku_Fast()
            : base()
        {
            // Defaults are 5, 13 and 0, and Chikou_Plt ranges only over 0 to 1, so it works as an
            // on/off switch.
            AddParam("TenkanPeriod", "5", "0", "100", "", FormulaParamType.Default);
            AddParam("Kijunperiod", "13", "0", "100", "", FormulaParamType.Default);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {

#line 4 "FML Script/HK_Ichimoku_Fast.fml"
DataProvider = DP;
#line 5 "FML Script/HK_Ichimoku_Fast.fml"
// Example: a 5-bar highest high of 110 and lowest low of 90 give Tenkan 100.
var Tenkan = ((HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2);
#line 5 "FML Script/HK_Ichimoku_Fast.fml"
Tenkan.Name = "Tenkan";
#line 5 "FML Script/HK_Ichimoku_Fast.fml"
Tenkan.SetAttrs("ColorCyan");
#line 6 "FML Script/HK_Ichimoku_Fast.fml"
var Kijun = ((HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2);
#line 6 "FML Script/HK_Ichimoku_Fast.fml"
Kijun.Name = "Kijun";
#line 6 "FML Script/HK_Ichimoku_Fast.fml"
Kijun.SetAttrs("ColorMagenta");
#line 7 "FML Script/HK_Ichimoku_Fast.fml"
// With the switch at 0, every bar is NaN and the line carries no values. Any other value takes the
// close at offset minus the kijun window, the opposite direction from the Senkou shifts.
var Chikou = IF((CHIKOU_PLT == 0), System.Double.NaN, REF(C, (0 - KIJUNPERIOD)));
#line 7 "FML Script/HK_Ichimoku_Fast.fml"
Chikou.Name = "Chikou";
#line 7 "FML Script/HK_Ichimoku_Fast.fml"
Chikou.SetAttrs("ColorBlack");
#line 8 "FML Script/HK_Ichimoku_Fast.fml"
// SenkouA averages Tenkan and Kijun. SenkouB takes the midpoint over twice the kijun window, 26
// bars by default, and both are REF-shifted by the kijun window.
var SenkouA = REF(((Tenkan + Kijun) / 2), KIJUNPERIOD);
#line 8 "FML Script/HK_Ichimoku_Fast.fml"
SenkouA.Name = "SenkouA";
#line 8 "FML Script/HK_Ichimoku_Fast.fml"
SenkouA.SetAttrs("colorBlue");
#line 9 "FML Script/HK_Ichimoku_Fast.fml"
var SenkouB = REF(((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2), KIJUNPERIOD);
#line 9 "FML Script/HK_Ichimoku_Fast.fml"
SenkouB.Name = "SenkouB";
#line 9 "FML Script/HK_Ichimoku_Fast.fml"
SenkouB.SetAttrs("Colorred");
#line 10 "FML Script/HK_Ichimoku_Fast.fml"
// The cloud uses one brush when SenkouA is above SenkouB and another when it is below; equal bars
// fill with neither. The Tenkan/Kijun fills follow the same rule.
var FULLRGN1 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
#line 10 "FML Script/HK_Ichimoku_Fast.fml"
FULLRGN1.SetAttrs("Brush#250000FF");
#line 11 "FML Script/HK_Ichimoku_Fast.fml"
var FULLRGN2 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
#line 11 "FML Script/HK_Ichimoku_Fast.fml"
FULLRGN2.SetAttrs("Brush#25FF0000");
#line 12 "FML Script/HK_Ichimoku_Fast.fml"
var FILLRGN1 = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
#line 12 "FML Script/HK_Ichimoku_Fast.fml"
FILLRGN1.SetAttrs("Brush#2500FFFF");
#line 13 "FML Script/HK_Ichimoku_Fast.fml"
var FILLRGN2 = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
#line 13 "FML Script/HK_Ichimoku_Fast.fml"
FILLRGN2.SetAttrs("Brush#25FF00FF");
#line 1 "FML Script/HK_Ichimoku_Fast.fml"
return new FormulaPackage(new FormulaData[]{Tenkan,Kijun,Chikou,SenkouA,SenkouB,FULLRGN1,FULLRGN2,FILLRGN1,FILLRGN2}, "");
        }


        public override string LongName { get { return "Clouds"; } }
        public override string Description { get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; } }
    }
}
