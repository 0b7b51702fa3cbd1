/*
 * Shows the zone levels of HK_Jackson_Zones as computed on the weekly period. Each line is a
 * lookup of one named output through FML with a WEEK1 suffix, so nothing is calculated locally. A
 * change to any output Name in the base formula breaks the matching lookup. The fetched series are
 * renamed with a w suffix and styled as in the base formula. The four shaded bands are rebuilt
 * here from those series.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jackson_Zones_Weekly : FormulaBase
    {
        /// <summary>
        /// No parameters are registered; the base formula supplies every value.
        /// </summary>
        public HK_Jackson_Zones_Weekly()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The bracketed name must equal a Name in HK_Jackson_Zones, and the text after #
            // chooses the weekly period.
            var cBPw = FML("HK.HK_Jackson_Zones[BP]#WEEK1");
            cBPw.Name = "BPw";
            cBPw.SetAttrs("Width2,ColorBlack");
            // The weekly range is fetched and named but left out of the returned list, so it is
            // not drawn.
            var cRangew = FML("HK.HK_Jackson_Zones[Range]#WEEK1");
            cRangew.Name = "Rangew";

            // Each level is the week's value, so it stays constant over the bars that belong to
            // that week.
            var cEVw = FML("HK.HK_Jackson_Zones[EV]#WEEK1");
            cEVw.Name = "EVw";
            cEVw.SetAttrs("Width2,ColorRed");
            var cDVw = FML("HK.HK_Jackson_Zones[DV]#WEEK1");
            cDVw.Name = "DVw";
            cDVw.SetAttrs("Width2,ColorRed");
            var cBVw = FML("HK.HK_Jackson_Zones[BV]#WEEK1");
            cBVw.Name = "BVw";
            cBVw.SetAttrs("Width2,ColorGreen");
            var cAVw = FML("HK.HK_Jackson_Zones[AV]#WEEK1");
            cAVw.Name = "AVw";
            cAVw.SetAttrs("Width2,ColorGreen");

            var cRB2w = FML("HK.HK_Jackson_Zones[RB2]#WEEK1");
            cRB2w.Name = "RB2w";
            cRB2w.SetAttrs("Width2,ColorOrange");
            var cRB1w = FML("HK.HK_Jackson_Zones[RB1]#WEEK1");
            cRB1w.Name = "RB1w";
            cRB1w.SetAttrs("Width2,ColorOrange");
            var cSB2w = FML("HK.HK_Jackson_Zones[SB2]#WEEK1");
            cSB2w.Name = "SB2w";
            cSB2w.SetAttrs("Width2,ColorLime");
            var cSB1w = FML("HK.HK_Jackson_Zones[SB1]#WEEK1");
            cSB1w.Name = "SB1w";
            cSB1w.SetAttrs("Width2,ColorLime");

            // Above BP, the fills span 1.0 to 1.382 ranges and 0.5 to 0.618 ranges of the weekly
            // bar; the other two fills mirror these below.
            var f1r = FILLRGN(1, cRB2w, cEVw);
            f1r.SetAttrs("Brush#33C71585");
            var f2r = FILLRGN(1, cRB1w, cDVw);
            f2r.SetAttrs("Brush#33EE82EE");
            var f3g = FILLRGN(1, cSB1w, cBVw);
            f3g.SetAttrs("Brush#338FBC8F");
            var f4g = FILLRGN(1, cSB2w, cAVw);
            f4g.SetAttrs("Brush#332E8857");

            SETTEXTVISIBLE(cBPw, false);
            SETTEXTVISIBLE(cEVw, false);
            SETTEXTVISIBLE(cDVw, false);
            SETTEXTVISIBLE(cBVw, false);
            SETTEXTVISIBLE(cBPw, false);
            SETTEXTVISIBLE(cAVw, false);
            SETTEXTVISIBLE(cRB2w, false);
            SETTEXTVISIBLE(cRB1w, false);
            SETTEXTVISIBLE(cSB2w, false);
            SETTEXTVISIBLE(cSB1w, false);

            // This list has the same order as the base formula's output, without the range.
            return new FormulaPackage(new FormulaData[] { cBPw, cEVw, cDVw, cBVw, cAVw, cRB2w, cRB1w, cSB2w, cSB1w, f1r, f2r, f3g, f4g }, "");
        }

        public override string LongName => "Weekly Zones";
        public override string Description => "";
    }
}
