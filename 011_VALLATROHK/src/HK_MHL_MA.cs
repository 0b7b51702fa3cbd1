/*
 * Plots two smoothings of the midpoint between HHV(HIGH, LB) and LLV(LOW, LB): an SMA named MS and
 * an EMA named ME, both over N bars. It then shades the gap between them. The two fills use the
 * same pair of lines and differ only in which line must be on top, so one colour marks bars where
 * ME is above MS and the other marks the reverse.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_MHL_MA : FormulaBase
    {
        public double LB = 0.0;
        public double N = 0.0;

        public HK_MHL_MA()
        {
            AddParam("LB", "15", "0", "200", "");
            AddParam("N", "50", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MHL = (HHV(HIGH, LB) + LLV(LOW, LB)) / 2;
            MHL.Name = "MHL";
            FormulaData MS = SMA(MHL, N);
            MS.Name = "MS";
            MS.SetAttrs("width2,ColorRed");
            FormulaData ME = EMA(MHL, N);
            ME.Name = "ME";
            ME.SetAttrs("Width2,ColorBlue");            
            // Bars where ME equals MS meet neither this condition nor the one below, so they get
            // no shading at all.
            FormulaData FILL_GREEN = FILLRGN(ME > MS,ME,MS);            
            FILL_GREEN.SetAttrs("Brush#650000FF");
            FormulaData FILL_RED = FILLRGN(ME < MS, MS,ME);      
            FILL_RED.SetAttrs("Brush#65FF0000");
            return new FormulaPackage(new FormulaData[] { MS,ME,FILL_GREEN,FILL_RED });
        }
        public override string LongName
        {
            get { return "Bands"; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
