/*
 * Flags bars where both the 10-period ADX and the MACD line move down, with an unchanged ADX also
 * accepted, and returns that boolean series alone.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.Scan
{
/// <summary>
/// Coordinated ADX and MACD
/// </summary>
[UserCategory("TASC")]
    public class CAM_PB : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var MACDM = FML("MACD(12,26,9)[MACD]");
            MACDM.Name = "MACDM";

            var ADX10 = FML("DMI(10)[ADX]");
            ADX10.Name = "ADX10";

            // MACD must fall strictly. ADX 30.0 then 29.5 with MACD 1.2 then 1.2 gives false, but
            // MACD 1.2 then 1.1 fires.
            var Event = ADX10 <= REF(ADX10, 1) & MACDM < REF(MACDM, 1);
            Event.Name = "Event";

            return new FormulaPackage(new[] { Event }, "");
        }

        public override string LongName => "Coordinated ADX and MACD Pullback";

        public override string Description => "";
    }
}
