/*
 * Plots KRSI, the ratio of SMA(C, N1) to SMA(C, N2), and KRSIA, its SMA over SIG, plus UZ and LZ
 * zones from MA and STD of KRSI over 50 bars. Fills shade KRSI against KRSIA by which line is
 * higher. They also shade the pair against the level 1 when both lie above it or both below it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Kirkpatrick_Relative_Strength : FormulaBase
    {
        public double N1;
        public double N2;
        public double SIG;
        public HK_Kirkpatrick_Relative_Strength()
        {

            AddParam("N1", "5", "0", "100", "");
            AddParam("N2", "126", "0", "500", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Example: SMA values of 105 over N1 and 100 over N2 give KRSI 1.05, and equal
            // averages give exactly 1.
            FormulaData krsi = SMA(C, N1) / SMA(C, N2);
            krsi.Name = "KRSI";
            krsi.SetAttrs("width2,ColorBlue");

            FormulaData krsia = SMA(krsi, SIG);
            krsia.Name = "KRSIA";
            krsia.SetAttrs("Width2,ColorRed");

            // A bar where KRSI equals KRSIA meets neither this condition nor the next, so it gets
            // no fill.
            FormulaData colorFill1 = FILLRGN((krsi > krsia), krsi, krsia);
            colorFill1.SetAttrs("Brush#FF0000FF");

            FormulaData colorFill2 = FILLRGN((krsi < krsia), krsi, krsia);
            colorFill2.SetAttrs("Brush#FFFF0000");

            // Both lines must be at or above 1. With KRSI 1.05 and KRSIA 0.99 the minimum is 0.99,
            // so neither this fill nor colorFill4, which needs both below 1, applies.
            FormulaData colorFill3 = FILLRGN(MIN(krsi, krsia) >= 1, MIN(krsi, krsia), 1);
            colorFill3.SetAttrs("ExtendLR,Brush#50008000");

            FormulaData colorFill4 = FILLRGN(MAX(krsi, krsia) < 1, MAX(krsi, krsia), 1);
            colorFill4.SetAttrs("ExtendLR,Brush#50800000"); 

            // Example: MA 1.02 and STD 0.02 give UZ 1.02 + 0.02637 = 1.04637 and LZ 0.99363. The
            // 50-bar window is fixed and not tied to N1, N2 or SIG.
            FormulaData Uz = MA(krsi, 50) + 1.3185 * STD(krsi, 50);
            Uz.Name = "UZ";
            Uz.SetAttrs("width2,ColorBlack");
            FormulaData Lz = MA(krsi, 50) - 1.3185 * STD(krsi, 50);
            Lz.Name = "LZ";
            Lz.SetAttrs("width2,ColorBlack");


            return new FormulaPackage(new FormulaData[]
            {
                krsi, krsia,colorFill1,colorFill2 ,colorFill3,colorFill4,Uz,Lz
            });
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
    }
}
