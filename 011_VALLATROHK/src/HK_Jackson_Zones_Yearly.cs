/*
 * Shows the zone levels of HK_Jackson_Zones as computed on the yearly period. Each line is fetched
 * through FML with a Year1 suffix, and no arithmetic happens here. The lookups depend on the Name
 * strings set in the base formula, so renaming an output there breaks the matching line. The
 * fetched series get a y suffix and the base formula's colours. The four shaded bands are rebuilt
 * here from those series.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jackson_Zones_Yearly : FormulaBase
    {
        /// <summary>
        /// No parameters are registered; the base formula supplies every value.
        /// </summary>
        public HK_Jackson_Zones_Yearly()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The name in brackets has to match a Name in HK_Jackson_Zones; the text after #
            // selects the yearly period.
            var cBPy = FML("HK.HK_Jackson_Zones[BP]#Year1");
            cBPy.Name = "BPy";
            cBPy.SetAttrs("Width2,ColorBlack");
            // The yearly range is fetched and named but not returned, so it is not drawn.
            var cRange = FML("HK.HK_Jackson_Zones[Range]#Year1");
            cRange.Name = "Rangey";

            // Each level holds the year's value, so it stays flat over all bars of that year.
            var cEVy = FML("HK.HK_Jackson_Zones[EV]#Year1");
            cEVy.Name = "EVy";
            cEVy.SetAttrs("Width2,ColorRed");
            var cDVy = FML("HK.HK_Jackson_Zones[DV]#Year1");
            cDVy.Name = "DVy";
            cDVy.SetAttrs("Width2,ColorRed");
            var cBVy = FML("HK.HK_Jackson_Zones[BV]#Year1");
            cBVy.Name = "BVy";
            cBVy.SetAttrs("Width2,ColorGreen");
            var cAVy = FML("HK.HK_Jackson_Zones[AV]#Year1");
            cAVy.Name = "AVy";
            cAVy.SetAttrs("Width2,ColorGreen");

            var cRB2y = FML("HK.HK_Jackson_Zones[RB2]#Year1");
            cRB2y.Name = "RB2y";
            cRB2y.SetAttrs("Width2,ColorOrange");
            var cRB1y = FML("HK.HK_Jackson_Zones[RB1]#Year1");
            cRB1y.Name = "RB1y";
            cRB1y.SetAttrs("Width2,ColorOrange");

            var cSB2y = FML("HK.HK_Jackson_Zones[SB2]#Year1");
            cSB2y.Name = "SB2y";
            cSB2y.SetAttrs("Width2,ColorLime");
            var cSB1y = FML("HK.HK_Jackson_Zones[SB1]#Year1");
            cSB1y.Name = "SB1y";
            cSB1y.SetAttrs("Width2,ColorLime");

            // Each fill pairs an outer level with its neighbour: 1.382 with the full range and
            // 0.618 with the half range, above and below BP.
            var f1r = FILLRGN(1, cRB2y, cEVy);
            f1r.SetAttrs("Brush#33C71585");
            var f2r = FILLRGN(1, cRB1y, cDVy);
            f2r.SetAttrs("Brush#33EE82EE");

            var f3g = FILLRGN(1, cSB1y, cBVy);
            f3g.SetAttrs("Brush#338FBC8F");
            var f4g = FILLRGN(1, cSB2y, cAVy);
            f4g.SetAttrs("Brush#332E8857");

            SETTEXTVISIBLE(cBPy, false);
            SETTEXTVISIBLE(cEVy, false);
            SETTEXTVISIBLE(cDVy, false);
            SETTEXTVISIBLE(cBVy, false);
            SETTEXTVISIBLE(cBPy, false);
            SETTEXTVISIBLE(cAVy, false);
            SETTEXTVISIBLE(cRB2y, false);
            SETTEXTVISIBLE(cRB1y, false);
            SETTEXTVISIBLE(cSB2y, false);
            SETTEXTVISIBLE(cSB1y, false);

            // This list keeps the base formula's output order and leaves out the range.
            return new FormulaPackage(new FormulaData[] { cBPy, cEVy, cDVy, cBVy, cAVy, cRB2y, cRB1y, cSB2y, cSB1y, f1r, f2r, f3g, f4g }, "");
        }

        public override string LongName => "Yearly Zones";
        public override string Description => "";
    }
}
