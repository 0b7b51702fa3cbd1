/*
 * Marks bars where high, low and volume all move the same way against the previous bar, and shades
 * those bars on either side of zero. There are no parameters.
 */
using System;

using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Volume_Reversal_Alerts : FormulaBase
    {
        #region Object Methods
        public HK_Volume_Reversal_Alerts()
        {
        }
        #endregion
        #region Function Methods

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // A is -1 when high, low and volume are all strictly lower than on the prior bar, and
            // 1 when all are strictly higher. Any mix or tie gives 0, and the lower test is
            // checked first.
            FormulaData A = IF(H < REF(H, 1) & L < REF(L, 1) & V < REF(V, 1), -1, IF(H > REF(H, 1) & L > REF(L, 1) & V > REF(V, 1), 1, 0)); A.Name = "A"; A.SetAttrs("Width2,ColorBlack");
            // The fills shade the band from 0 to 1 on up bars and from -1 to 0 on down bars. Each
            // marked bar therefore shows as a full block on its side of zero.
            FormulaData PlotUp1 = FILLRGN((A > 0), 0, 1); PlotUp1.Name = "PlotUp1"; PlotUp1.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData PlotDn1 = FILLRGN((A < 0), -1, 0); PlotDn1.Name = "PlotDn1"; PlotDn1.SetAttrs("ExtendLR,Brush#908B008B");

            return new FormulaPackage(new FormulaData[]{A, PlotUp1, PlotDn1}, "");
        }

        public override string LongName { get { return "Binary"; } }

        public override string Description { get { return ""; } }

        #endregion
    }
}
