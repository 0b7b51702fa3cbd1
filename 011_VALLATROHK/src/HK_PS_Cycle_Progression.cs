/*
 * Classifies bars by whether rising or falling closes dominated the last N bars, comparing each
 * close with the previous one. A means more rises than falls and B more falls than rises. Long
 * holds while A was seen more recently than B, and Short the reverse. A window with equal counts
 * therefore keeps the earlier state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_Cycle_Progression : FormulaBase
    {
        /// <summary>
        /// Window length for the rise and fall counts.
        /// </summary>
        public double N;

        public HK_PS_Cycle_Progression()
        {
            AddParam("N", "5", "2", "100", "", FormulaParamType.Period);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // With N = 5 and closes moving up, up, down, flat, up, rises = 3 and falls = 1, so A
            // is true and B false. An unchanged close counts toward neither.
            var B = SUM(IF(C > REF(C, 1), 1, 0), N) < SUM(IF(C < REF(C, 1), 1, 0), N);
            B.Name = "B";
            var A = SUM(IF(C > REF(C, 1), 1, 0), N) > SUM(IF(C < REF(C, 1), 1, 0), N);
            A.Name = "A";
            var Long = BARSSINCE(A) < BARSSINCE(B);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(A) > BARSSINCE(B);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            var oLong = FILLRGN((Long > 0), 0, Long);
            oLong.SetAttrs("Brush#50008000");
            var oShort = FILLRGN((Short > 0), 0, Short);
            oShort.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Long, Short, oLong, oShort }, "");
        }
        public override string LongName
        {
            get
            {
                return "System";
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
