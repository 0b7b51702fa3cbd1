/*
 * Plots close divided by its N1-period EMA as an oscillator around 1, along with a Signal line,
 * upper and lower bands around a 30-bar EMA of the ratio, and four shaded regions. Run derives
 * each series from earlier ones: B first, then Signal and the bands from B, then fills that
 * compare B with 1 and with Signal. Run returns all of them together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using static System.Net.Mime.MediaTypeNames;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Close_Divided_EMA : FormulaBase
    {
        public HK_Close_Divided_EMA()
        {
            // This parameter is named N1, not N, so settings from the other LANDERA formulas do
            // not carry over by name.
            AddParam("N1", "10", "0", "300", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N1;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;



            FormulaData B;
            // B sits above 1 exactly when the close is above its EMA; for example, a close of 105
            // over an EMA of 100 gives B = 1.05.
            B = C / EMA(C, N1);
            B.Name = "B";
            B.SetAttrs("Width2,ColorBlack");

            FormulaData Signal;
            // Signal here is a simple MA of B, while the bands below are centred on an EMA of B;
            // HK_Close_Divided_by_EMA uses the opposite pairing.
            Signal = MA(B,SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            // With a 30-bar EMA of 1.00 and a 30-bar STD of 0.02, UZ = 1.00 + 1.3185 * 0.02 =
            // 1.02637, and LZ mirrors it at 0.97363.
            UZ =( EMA(B, 30)+ 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (EMA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData FILL1;
            // FILL1 and FILL2 shade between the 1 line and B on whichever side B lies, and FILL3
            // and FILL4 do the same for B against Signal.
            FILL1 = FILLRGN(1 < B, 1, B);
            FILL1.SetAttrs("Brush#33008000");

            FormulaData FILL2;
            FILL2 = FILLRGN(1 > B, 1, B);
            FILL2.SetAttrs("Brush#33800000");

            FormulaData FILL3;
            FILL3 = FILLRGN(B > Signal, B, Signal);
            FILL3.SetAttrs("Brush#66008000");

            FormulaData FILL4;
            FILL4 = FILLRGN(B < Signal, B, Signal);
            FILL4.SetAttrs("Brush#66800000");

            return new FormulaPackage(new FormulaData[] {B, Signal, UZ,LZ, OneLine, FILL1, FILL2, FILL3, FILL4}, "");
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
