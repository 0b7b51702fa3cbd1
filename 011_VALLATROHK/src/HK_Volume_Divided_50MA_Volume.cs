/*
 * Plots volume relative to its own N1-bar average, plus a SIG-bar average of that ratio. Bands sit
 * at 1.3185 standard deviations around the ratio's 30-bar mean. Shading marks where the ratio is
 * above or below 1, and above or below its signal line.
 */
using System;

using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_Divided_50MA_Volume : FormulaBase
    {
        public double N1;
        public double SIG;

        #region Object Methods
        public HK_Volume_Divided_50MA_Volume()
        {
            // N1 defaults to 50 within 0 to 300, and Sig defaults to 3 within 0 to 100.
            AddParam("N1", "50", "0", "300", "", FormulaParamType.Value);
            AddParam("Sig", "3", "0", "100", "", FormulaParamType.Value);
        }
        #endregion
        #region Function Methods
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // A volume of 150 against an N1-bar average of 100 gives B = 1.5. The OneLine at 1
            // marks average volume.
            FormulaData B = V / MA(V, N1); B.Name = "B"; B.SetAttrs("Width2,ColorBlack");
            FormulaData Signal = MA(B, SIG); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue");
            // The bands use a fixed 30-bar window, not N1, so changing N1 does not change their
            // length.
            FormulaData UZ = MA(B,30) + 1.3185 * STD(B,30); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(B,30) - 1.3185 * STD(B,30); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            FormulaData OneLine = 1; OneLine.Name = "OneLine"; OneLine.SetAttrs("ColorBlack");
            // The first pair fills between 1 and B, and the second pair fills between B and
            // Signal. Each pair uses one brush for above and another for below.
            FormulaData PlotUp1 = FILLRGN((1 < B), 1, B); PlotUp1.SetAttrs("Brush#33008000");
            FormulaData PlotDn1 = FILLRGN((1 > B), 1,B); PlotDn1.SetAttrs("Brush#33800000");
            FormulaData PlotUp2 = FILLRGN((B > Signal), B,Signal); PlotUp2.SetAttrs("Brush#66008000");
            FormulaData PlotDn2 = FILLRGN((B < Signal), B,Signal); PlotDn2.SetAttrs("Brush#66800000");
            return new FormulaPackage(new FormulaData[]{B,Signal,UZ,LZ,OneLine,PlotUp1,PlotDn1,PlotUp2,PlotDn2}, "");
        }

        public override string LongName { get { return "Osc"; } }

        public override string Description { get { return ""; } }

        #endregion
    }
}
