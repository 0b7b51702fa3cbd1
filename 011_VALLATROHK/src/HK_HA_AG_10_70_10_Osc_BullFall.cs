/*
 * Returns one event series from the Heikin-Ashi oscillator, taken from CROSS on the BullFall flag
 * at 0.5. Price averages STOCKHEIKINASHI and its "O" component. data1 is the gap between the
 * 10-bar and 70-bar MA of Price. data1 is then sorted into four 0/1 flags by its sign and by its
 * change from the previous bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_10_70_10_Osc_BullFall : FormulaBase
    {
        public HK_HA_AG_10_70_10_Osc_BullFall()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData Length1 = 10.0d;
            Length1.Name = "Length1";
            FormulaData length2 = 70.0d;
            length2.Name = "length2";
            FormulaData length3 = 10.0d;
            length3.Name = "length3";
            FormulaData HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            FormulaData HO = HC["O"];
            HO.Name = "HO";
            FormulaData HH = HC["H"];
            HH.Name = "HH";
            FormulaData HL = HC["L"];
            HL.Name = "HL";
            FormulaData Price = (HO + HC) / 2.0d;
 
            Price.Name = "Price";
            // data1 is at or above 0 when the 10-bar MA is not below the 70-bar MA. That is the
            // Con1 side BullFall needs, and 0 itself counts.
            FormulaData data1 = MA(Price, Length1) - MA(Price, length2);
            data1.Name = "data1";
            FormulaData data2 = EMA(MA(Price, Length1) - MA(Price, length2), length3);
            data2.Name = "data2";
            data2.SetAttrs("colorBlue");
            FormulaData Con1 = data1 >= 0.0d;
            Con1.Name = "Con1";
            FormulaData Con2 = data1 < 0.0d;
            Con2.Name = "Con2";
            FormulaData Con3 = data1 > REF(data1, 1.0d);
            Con3.Name = "Con3";
            FormulaData Con4 = data1 < REF(data1, 1.0d);
            Con4.Name = "Con4";
            // These flags hold 1 or 0 instead of data1's value, so a 0.5 threshold separates their
            // states at any scale. When data1 equals its previous value, all four are 0.
            FormulaData BullRise = IF(Con1 & Con3, 1.0d, 0.0d);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1.0d, 0.0d);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1.0d, 0.0d);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1.0d, 0.0d);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            FormulaData Upper = MA(MA(Price, Length1) - MA(Price, length2), 34.0d) + 1.3185d * STD(MA(Price, Length1) - MA(Price, length2), 34.0d);
            Upper.Name = "UZ";
            Upper.SetAttrs("Width2,colorViolet");
            FormulaData Lower = MA(MA(Price, Length1) - MA(Price, length2), 34.0d) - 1.3185d * STD(MA(Price, Length1) - MA(Price, length2), 34.0d);
            Lower.Name = "LZ";
            Lower.SetAttrs("Width2,ColorViolet");
            // BullFall is 1 only when data1 is at or above 0 and below its previous value.
            // Example: 0.4 after 0.6 sets it. Because the flag takes only 0 or 1, any crossing of
            // 0.5 is a change into or out of that state.
            FormulaData E001 = CROSS(BullFall, 0.5d);
            E001.Name = "Event";
 
            return new FormulaPackage(new FormulaData[] { E001 }, "");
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
