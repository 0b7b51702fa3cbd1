/*
 * Plots a two-state trend signal for the symbol in SYM by comparing its FML close series SCl with
 * a PDS-bar MA of that series. Bars at or above the average set Entry to 1, and bars below it set
 * Exit to -1. Two fills, one between 0 and 1 and one between 0 and -1, shade whichever state
 * holds. Only the signal and fill series are returned, so the close and average are not drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_MTF : FormulaBase
    {
        public HK_MTF()
        {
            AddParam("Pds", "15", "2", "100");
            AddParam("SYM", "$SPX", "0", "0", "", FormulaParamType.Ticker);
        }

        public double PDS;
        public string SYM = "";
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData SCl = FML(SYM , "C");
            SCl.Name = "SCl";

            FormulaData x = MA(SCl , PDS);
            x.Name = "x";

            // A bar where SCl equals x goes to Entry, not Exit, because Exit needs SCl strictly
            // below x.
            FormulaData Entry = IF(SCl >= x , 1 , 0);
            Entry.Name = "Entry";
            Entry.SetAttrs("ColorGreen");

            FormulaData Exit = IF(SCl < x , -1 , 0);
            Exit.Name = "Exit";
            Exit.SetAttrs("ColorRed");

            FormulaData region = FILLRGN(Entry == 1 , 1 , 0);
            region.SetAttrs("Brush#70008000");

            FormulaData region0 = FILLRGN(Exit == -1 , 0 , -1);
            region0.SetAttrs("Brush#70800000");

            return new FormulaPackage(new FormulaData[] { Entry, Exit, region, region0 }, "");
        }

        public override String LongName
        {
            get
            {
                return "SPY System";
            }
        }

        public override String Description
        {
            get
            {
                return "";
            }
        }
    }
}
