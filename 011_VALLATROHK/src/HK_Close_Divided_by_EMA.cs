/*
 * Plots the same close-to-EMA ratio oscillator as HK_Close_Divided_EMA, with two differences:
 * Signal is an EMA of B, and the bands are centred on a 30-bar simple MA of B. The parameter N
 * allows periods up to 1000.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using static System.Net.Mime.MediaTypeNames;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Close_Divided_by_EMA : FormulaBase
    {
        public HK_Close_Divided_by_EMA()
        {
            // The default is a 10-bar EMA, and the allowed range is 0 to 1000. Sig defaults to a
            // 3-bar smoothing of B.
            AddParam("N", "10", "0", "1000", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public double N;
        public double SIG;
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;



            FormulaData B;
            B = C / EMA(C, N);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlack");

            FormulaData Signal;
            // With Sig = 3, Signal follows B closely. A larger Sig makes Signal lag further, so
            // FILL3 and FILL4 switch less often.
            Signal = EMA(B, SIG);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            FormulaData UZ;
            // The multiplier on STD widens or narrows both bands equally. With an MA of 1.00 and
            // an STD of 0.02, the bands sit at 1.02637 and 0.97363.
            UZ = (MA(B, 30) + 1.3185 * STD(B, 30));
            UZ.Name = "UZ";
            UZ.SetAttrs("Width2,ColorViolet");

            FormulaData LZ;
            LZ = (MA(B, 30) - 1.3185 * STD(B, 30));
            LZ.Name = "LZ";
            LZ.SetAttrs("Width2,ColorViolet");

            FormulaData OneLine;
            OneLine = 1;
            OneLine.Name = "OneLine";
            OneLine.SetAttrs("ColorBlack");

            FormulaData FILL1;
            // The condition picks which bars are shaded: FILL1 covers bars with B above 1, and
            // FILL2 covers bars with B below 1.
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


            // The series are packaged in order: lines first, then the fills. A bar where B equals
            // 1 or equals Signal meets neither fill condition in its pair.
            return new FormulaPackage(new FormulaData[] { B, Signal, UZ, LZ, OneLine, FILL1, FILL2, FILL3, FILL4 }, "");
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
