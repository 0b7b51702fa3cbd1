/*
 * Marks bars where a single HULLMA of C, over period N, switches into leaning up. That is the
 * point where its most recent rise becomes nearer than its most recent fall.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA_XA0 : FormulaBase
    {
        public double N = 0.0;
        public HK_Oracle_Bands_PS_Hull_MA_XA0()
        {
            // Registers N with "5", "2" and "100"; Run reads the field N directly for both HULLMA
            // calls.
            AddParam("N", "5", "2", "100", "", FormulaParamType.NoOpt);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A = (HULLMA(C, N) > REF(HULLMA(C, N), 1d));
            A.Name = "A";
            FormulaData B = (HULLMA(C, N) < REF(HULLMA(C, N), 1d));
            B.Name = "B";
            // Equal BARSSINCE counts leave Long false.
            FormulaData Long = (BARSSINCE(A) < BARSSINCE(B));
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            // D is strictly 0 or 1, so crossing 0.5 can only mean D stepping from 0 to 1.
            FormulaData D = IF(Long, 1d, 0d);
            D.Name = "D";
            FormulaData event0 = CROSS(D, 0.5);
            event0.Name = "Event";
            return new FormulaPackage(new[] { event0 }, string.Empty);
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
                return string.Empty;
            }
        }
    }

} // namespace FML.HK
