/*
 * Plots an oscillator and the bands around it. The oscillator is the gap between a short and a
 * long simple moving average of each bar's open-close midpoint, drawn as a color-stick series.
 * Bands sit at 1.3185 standard deviations around the oscillator's own 30-bar average. The area
 * between zero and the oscillator is filled with a different brush depending on its sign, and a
 * black zero line is added.
 */
using System.Drawing;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Expansion_Contraction_SMA_OC : FormulaBase
    {
        public double N;
        public double N2;

        public HK_Expansion_Contraction_SMA_OC()
        {
            AddParam("N", "18", "2", "100", "");
            AddParam("N2", "50", "4", "300", "");

        }

        public override FormulaPackage Run( IDataProvider DP)
        {
            DataProvider = DP;

            // Exp is positive when the N-bar average of (O+C)/2 sits above the N2-bar one. For
            // example, averages of 105 and 100 give an Exp of 5.
            FormulaData Exp = MA((O + C) / 2, N) - MA((O + C)/2, N2);
            Exp.Name = "Exp";
            Exp.SetAttrs("Colorstick");

            // UZ and LZ both use a fixed 30-bar window, whatever N and N2 are. With a 30-bar mean
            // of 2 and a deviation of 3, UZ is 5.9555 and LZ below is -1.9555.
            FormulaData UZ = MA(Exp, 30) + 1.3185 * STD(Exp, 30);
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");
            
            FormulaData LZ = MA(Exp, 30) - 1.3185 * STD(Exp, 30);
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");
            
            FormulaData FillPos = FILLRGN(Exp>0, 0, Exp);
            FillPos.SetAttrs ("Brush#50008000");

            FormulaData FillNeg = FILLRGN(Exp<0, 0, Exp);
            FillNeg.SetAttrs ("Brush#50800000");

            FormulaData ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");

            return new FormulaPackage
            (
                    Exp, UZ, LZ, FillPos, FillNeg, ZeroLine
            );
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
