/*
 * Counts how many of ten price-zone ratios are non-negative, scales that count to a 0–100 score,
 * and flags bars where the score falls under its 3-bar average. Run sets the data source first,
 * then builds each series from the one before it. Only the crossing series is returned.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_PZO_4_Thru_40_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PZO_4_Thru_40_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // A close above the previous close keeps +C. An equal or lower close becomes -C, so a
            // flat bar counts as down.
            FormulaData R = IF(C > REF(C,1),C,-C);
            R.Name = "R";
            // Each ratio is 100 times the EMA of the signed closes divided by the EMA of the plain
            // closes. If every bar rises, the ratio is exactly 100. The suffixes do not follow the
            // periods: PZO5 uses 4, and each later one adds 4, up to 40 for PZO50.
            FormulaData PZO5 = 100 * (EMA(R,4) / EMA(C,4));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R,8) / EMA(C,8));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R,12) / EMA(C,12));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R,16) / EMA(C,16));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R,20) / EMA(C,20));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R,24) / EMA(C,24));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R,28) / EMA(C,28));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R,32) / EMA(C,32));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R,36) / EMA(C,36));
            PZO45.Name = "PZO45";
            FormulaData PZO50 = 100 * (EMA(R,40) / EMA(C,40));
            PZO50.Name = "PZO50";
            
            // A ratio of exactly zero counts as a 1 here.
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
            
            // For example, six non-negative ratios give 6 * 10 = 60, so Total moves in steps of
            // ten.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // Totals of 80, 80, 80 followed by 50 move the average to 70, so Total drops from
            // level with its average to below it.
            var Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            
            // Event is the only series packaged, so Total and TotalA act only as inputs to it.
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
