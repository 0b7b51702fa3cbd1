/*
 * Combines four closing series into an inverted ratio. AA / AD is divided by AV / AX, scaled by
 * 100 and inverted to give ADL, which is then compared with its N2 and N3 averages through the
 * shared fills and shadows. SYM3 and SYM4 default to $AVVA and $DVCA and supply AV and AX.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_AMEX_Trin_Inverted : FormulaBase
    {
        // 画线参数
        public double N1;
        public double N2;
        public double N3;
        public string SYM1 = "";
        public string SYM2 = "";
        public string SYM3 = "";
        public string SYM4 = "";
        public HK_AMEX_Trin_Inverted()
        {
            AddParam("N1", "21", "0", "200", "", FormulaParamType.Int);
            AddParam("N2", "4", "0", "100", "", FormulaParamType.Int);
            AddParam("N3", "34", "0", "200", "", FormulaParamType.Int);
            AddParam("Sym1", "$ADVA", "", "", "", FormulaParamType.SYM);
            AddParam("Sym2", "$DECA", "", "", "", FormulaParamType.SYM);
            AddParam("Sym3", "$AVVA", "", "", "", FormulaParamType.SYM);
            AddParam("Sym4", "$DVCA", "", "", "", FormulaParamType.SYM);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData AA = FML(SYM1, "C"); AA.Name = "AA";
            FormulaData AD = FML(SYM2, "C"); AD.Name = "AD";
            FormulaData AV = FML(SYM3, "C"); AV.Name = "AV";
            FormulaData AX = FML(SYM4, "C"); AX.Name = "AX";
            // With AA 300, AD 100, AV 600 and AX 100 the ratios are 3 and 6 and their quotient is
            // 0.5. Times 100 that gives 50, so ADL is 1 / 50 = 0.02. ADL gets no MA of its own, so
            // it moves bar by bar, and a zero AD or AX leaves the division undefined.
            FormulaData ADL =1 / ((AA / AD / (AV / AX)) * 100); ADL.Name = "ADL"; ADL.SetAttrs("Width2,ColorBlack");
            // Because ADL is inverted, a larger AA / AD relative to AV / AX lowers it, and the
            // averages follow that direction.
            FormulaData ADLA = MA(ADL, N2); ADLA.Name = "ADLA"; ADLA.SetAttrs("width2,ColorBlue");
            FormulaData ADLA2 = MA(ADL, N3); ADLA2.Name = "ADLA2"; ADLA2.SetAttrs("Width2,ColorRed");
            FormulaData ADL_ADLA_Cross_UP = FILLRGN(ADL > ADLA, ADL, ADLA); ADL_ADLA_Cross_UP.SetAttrs("Brush#5000FFFF");
            FormulaData ADL_ADLA_Cross_DOWN = FILLRGN(ADL < ADLA, ADLA, ADL); ADL_ADLA_Cross_DOWN.SetAttrs("Brush#504169E1");
            FormulaData MaxX = MAX(ADL, ADLA); MaxX.Name = "MaxX";
            FormulaData MinX = MIN(ADL, ADLA); MinX.Name = "MinX";
            FormulaData Shadow_ADLA_ADLA2_UP = FILLRGN(MinX > ADLA2, MinX, ADLA2); Shadow_ADLA_ADLA2_UP.SetAttrs("Brush#4098FB98");
            FormulaData Shadow_ADLA_ADLA2_DOWN = FILLRGN(MaxX < ADLA2, MaxX, ADLA2); Shadow_ADLA_ADLA2_DOWN.SetAttrs("Brush#20FF0000");

            SETTEXTVISIBLE(ADL, false);
            SETTEXTVISIBLE(ADLA, false);
            SETTEXTVISIBLE(ADLA2, false);

            return new FormulaPackage(new FormulaData[] {
                ADL, ADLA, ADLA2,
                ADL_ADLA_Cross_UP, ADL_ADLA_Cross_DOWN,
                Shadow_ADLA_ADLA2_UP, Shadow_ADLA_ADLA2_DOWN }, "");
        }

        public override string LongName => "Osc";

        public override string Description => "";
    }
}
