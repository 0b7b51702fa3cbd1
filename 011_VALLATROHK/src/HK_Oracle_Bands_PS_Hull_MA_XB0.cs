/*
 * Marks bars where a single HULLMA of C, over period N, stops leaning up. The arguments to CROSS
 * are the reverse of the sibling formula that marks the start.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Hull_MA_XB0 : FormulaBase
    {
        public double N = 0.0;
        public HK_Oracle_Bands_PS_Hull_MA_XB0()
        {
            // N gets "5", "2" and "100" as its registered values; the field starts at 0.0.
            AddParam("N", "5", "2", "100", "", FormulaParamType.NoOpt);
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData A = (HULLMA(C, N) > REF(HULLMA(C, N), 1d));
            A.Name = "A";
            FormulaData B = (HULLMA(C, N) < REF(HULLMA(C, N), 1d));
            B.Name = "B";
            // Holds only while the last rise is nearer than the last fall.
            FormulaData Long = (BARSSINCE(A) < BARSSINCE(B));
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData D = IF(Long, 1d, 0d);
            D.Name = "D";
            // With 0.5 first, the crossing fires where D falls from 1 to 0, the mirror of CROSS(D,
            // 0.5).
            FormulaData event0 = CROSS(0.5, D);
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
