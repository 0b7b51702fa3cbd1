/*
 * Scores trend agreement across ten price-zone ratios with periods 5 to 50, and marks bars where
 * that score rises through its own 3-bar average. Closes are signed by direction, then each ratio
 * becomes a 0/1 flag. The ten flags are summed into a 0–100 score and smoothed, and only the
 * crossing series is returned.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PZO_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PZO_5_Thru_50_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // An unchanged close gets the negative sign, the same as a falling one.
            FormulaData R = IF(C > REF(C,1),C,-C);
            R.Name = "R";
            // Here each suffix equals its EMA period. The value is 100 * EMA(R,n) / EMA(C,n), so
            // bars that are mostly up push it toward +100 and mostly down toward -100.
            FormulaData PZO5 = 100 * (EMA(R,5) / EMA(C,5));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R,10) / EMA(C,10));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R,15) / EMA(C,15));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R,20) / EMA(C,20));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R,25) / EMA(C,25));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R,30) / EMA(C,30));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R,35) / EMA(C,35));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R,40) / EMA(C,40));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R,45) / EMA(C,45));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R,50) / EMA(C,50));
            PZO50.Name = "PZO50";
            
            // Using >= means a ratio sitting at zero still votes as positive.
            FormulaData A5 = IF(PZO5 >= 0,1,0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0,1,0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0,1,0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0,1,0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0,1,0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0,1,0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0,1,0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0,1,0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0,1,0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0,1,0);
            A50.Name = "A50";
            
            // Seven non-negative ratios give 70, and all ten give 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // This is a 3-bar average, so an average of 70 results from Totals of 60, 70 and 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Event is the mirror of a falling cross and is styled green. It fires when Total
            // moves from at or under TotalA to above it.
            var Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
