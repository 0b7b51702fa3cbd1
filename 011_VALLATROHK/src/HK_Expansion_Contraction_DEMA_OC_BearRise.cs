using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Expansion_Contraction_DEMA_OC_BearRise : FormulaBase
    {
        public HK_Expansion_Contraction_DEMA_OC_BearRise()
        {
            AddParam("N", "18", "2", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "4", "300", "", FormulaParamType.Int);
        }

        public double N;
        public double N2;
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set before O and C are read to build Exp.
            DataProvider = DP;
            FormulaData Exp = EMA((O + C) / 2, N) - EMA((O + C) / 2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");


            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");


            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");


            // At most one of the four flags built from these conditions is 1 on a bar, because the
            // sign tests exclude each other and so do the direction tests.
            FormulaData Con1 = (Exp >= 0);
            Con1.Name = "Con1";


            FormulaData Con2 = (Exp < 0);
            Con2.Name = "Con2";


            FormulaData Con3 = (Exp > REF(Exp, 1));
            Con3.Name = "Con3";


            FormulaData Con4 = (Exp < REF(Exp, 1));
            Con4.Name = "Con4";


            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");


            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");


            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");


            // BearRise is 1 when Exp is below zero and above its previous value, for example -0.4
            // after -0.6.
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");


            // BearRise is only ever 0 or 1, so the 0.5 level sits between its two values, and
            // CROSS picks out the bar where it steps from 0 to 1.
            FormulaData COND = CROSS(BearRise, 0.5);
            COND.Name = "Event";
            COND.SetAttrs("Width2,ColorDarkRed");


            // A constant zero is returned as a second series with a black colour attribute, as a
            // reference for the event line.
            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");


            return new FormulaPackage(new FormulaData[] { COND, ZeroLine }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
