/*
 * Shows the zone levels of HK_Jackson_Zones as computed on the monthly period. Each line is an FML
 * lookup of one named output with a MONTH1 suffix, so no arithmetic happens here. Renaming any
 * output in the base formula breaks the matching lookup. The fetched lines get an m suffix and the
 * base formula's styling. The same four fills are rebuilt from the fetched series, because fills
 * are not among the names looked up.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Jackson_Zones_Monthly : FormulaBase
    {
        /// <summary>
        /// No parameters are registered; the base formula supplies every value.
        /// </summary>
        public HK_Jackson_Zones_Monthly()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The text in brackets must match a Name set in HK_Jackson_Zones; the part after #
            // selects the period.
            var cBPm = FML("HK.HK_Jackson_Zones[BP]#MONTH1");
            cBPm.Name = "BPm";
            cBPm.SetAttrs("Width2,ColorBlack");
            // The monthly range is fetched and named but not returned, so it is not drawn.
            var cRange = FML("HK.HK_Jackson_Zones[Range]#MONTH1");
            cRange.Name = "Rangem";

            // Every level below is the month's value, so it stays flat across the bars of that
            // month.
            var cEVm = FML("HK.HK_Jackson_Zones[EV]#MONTH1");
            cEVm.Name = "EVm";
            cEVm.SetAttrs("Width2,ColorRed");
            var cDVm = FML("HK.HK_Jackson_Zones[DV]#MONTH1");
            cDVm.Name = "DVm";
            cDVm.SetAttrs("Width2,ColorRed");
            var cBVm = FML("HK.HK_Jackson_Zones[BV]#MONTH1");
            cBVm.Name = "BVm";
            cBVm.SetAttrs("Width2,ColorGreen");
            var cAVm = FML("HK.HK_Jackson_Zones[AV]#MONTH1");
            cAVm.Name = "AVm";
            cAVm.SetAttrs("Width2,ColorGreen");

            var cRB2m = FML("HK.HK_Jackson_Zones[RB2]#MONTH1");
            cRB2m.Name = "RB2m";
            cRB2m.SetAttrs("Width2,ColorOrange");
            var cRB1m = FML("HK.HK_Jackson_Zones[RB1]#MONTH1");
            cRB1m.Name = "RB1m";
            cRB1m.SetAttrs("Width2,ColorOrange");
            var cSB2m = FML("HK.HK_Jackson_Zones[SB2]#MONTH1");
            cSB2m.Name = "SB2m";
            cSB2m.SetAttrs("Width2,ColorLime");
            var cSB1m = FML("HK.HK_Jackson_Zones[SB1]#MONTH1");
            cSB1m.Name = "SB1m";
            cSB1m.SetAttrs("Width2,ColorLime");

            // The fills pair 1.382 with the full range and 0.618 with the half range on each side,
            // as the daily formula does.
            var f1r = FILLRGN(1, cRB2m, cEVm);
            f1r.SetAttrs("Brush#33C71585");
            var f2r = FILLRGN(1, cRB1m, cDVm);
            f2r.SetAttrs("Brush#33EE82EE");
            var f3g = FILLRGN(1, cSB1m, cBVm);
            f3g.SetAttrs("Brush#338FBC8F");
            var f4g = FILLRGN(1, cSB2m, cAVm);
            f4g.SetAttrs("Brush#332E8857");

            SETTEXTVISIBLE(cBPm, false);
            SETTEXTVISIBLE(cEVm, false);
            SETTEXTVISIBLE(cDVm, false);
            SETTEXTVISIBLE(cBVm, false);
            SETTEXTVISIBLE(cBPm, false);
            SETTEXTVISIBLE(cAVm, false);
            SETTEXTVISIBLE(cRB2m, false);
            SETTEXTVISIBLE(cRB1m, false);
            SETTEXTVISIBLE(cSB2m, false);
            SETTEXTVISIBLE(cSB1m, false);

            // This list follows the base formula's order and leaves out the range.
            return new FormulaPackage(new FormulaData[] { cBPm, cEVm, cDVm, cBVm, cAVm, cRB2m, cRB1m, cSB2m, cSB1m, f1r, f2r, f3g, f4g }, "");
        }

        public override string LongName => "Monthly Zones";
        public override string Description => "";
    }
}
