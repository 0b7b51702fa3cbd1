/*
 * Builds Data1 as EMA of ROR(C, 14.0) over 19. It then splits Data1 into four series by its sign
 * and by how it compares with REF(Data1, 1.0), and shades each of them with FILLRGN down to zero.
 * Data1 also gets a band from MA and STD over 34, and B is REF of Data1 by 3. All twelve series
 * are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_19_EMA_14_ROR : FormulaBase
    {
        public HK_19_EMA_14_ROR()
        {
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData Data1 = EMA(ROR(C, 14.0), 19.0);
            Data1.Name = "Data1";
            Data1.SetAttrs("Colorstick");
            FormulaData B = REF(Data1, 3.0);
            B.Name = "B";
            B.SetAttrs("ColorBlue");
            // Con1 and Con2 split every bar by sign, with zero counted in Con1. Con3 and Con4 are
            // both false when Data1 equals REF(Data1, 1.0), so on such a bar all four of the
            // series below are 0.0.
            FormulaData Con1 = Data1 >= 0.0;
            Con1.Name = "Con1";
            FormulaData Con2 = Data1 < 0.0;
            Con2.Name = "Con2";
            FormulaData Con3 = Data1 > REF(Data1, 1.0);
            Con3.Name = "Con3";
            FormulaData Con4 = Data1 < REF(Data1, 1.0);
            Con4.Name = "Con4";
            // At most one of the four series is nonzero on any bar. Example: Data1 = 0.5 and
            // REF(Data1, 1.0) = 0.3 give BullRise = 0.5 and 0.0 for the other three.
            FormulaData BullRise = IF(Con1 & Con3, Data1, new FormulaData(0.0));
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, Data1, new FormulaData(0.0));
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, Data1, new FormulaData(0.0));
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, Data1, new FormulaData(0.0));
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            // The band is symmetric around MA(Data1, 34.0). With MA at 2 and STD at 1, the zones
            // are 3.3185 and 0.6815.
            FormulaData UpperZone = MA(Data1, 34.0) + 1.3185 * STD(Data1, 34.0);
            UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("Width2,ColorViolet");
            FormulaData LowerZone = MA(Data1, 34.0) - 1.3185 * STD(Data1, 34.0);
            LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("Width2,ColorViolet");
            FormulaData Osc1 = FILLRGN(new FormulaData(1.0), BullRise, new FormulaData(0.0));
            Osc1.SetAttrs("ExtendLR,Brush#5000FF00");
            FormulaData Osc2 = FILLRGN(new FormulaData(1.0), BullFall, new FormulaData(0.0));
            Osc2.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData Osc3 = FILLRGN(new FormulaData(1.0), BearRise, new FormulaData(0.0));
            Osc3.SetAttrs("ExtendLR,Brush#508B0000");
            FormulaData Osc4 = FILLRGN(new FormulaData(1.0), BearFall, new FormulaData(0.0));
            Osc4.SetAttrs("ExtendLR,Brush#50FF0000");
            return new FormulaPackage(new FormulaData[] { Data1, B, BullRise, BullFall, BearFall, BearRise, UpperZone, LowerZone, Osc1, Osc2, Osc3, Osc4 }, "");
        }
    }
}
