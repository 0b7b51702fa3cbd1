/*
 * Turns one N-period exponential moving average of C into a 0/1 trend state and flags bars where
 * that state changes. Long holds while the average's last rise is more recent than its last fall.
 * Event is the only returned series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using JalveVel;

namespace VALLATRO
{
    namespace LANDERA
    {
        [UserCategory("LANDERA")]
        public class HK_Oracle_Bands_PS_EMA_XA0 : FormulaBase
        {
            public double N;
            /// <summary>
            /// Registers N as the tunable setting that Run reads as the EMA period.
            /// </summary>
            public HK_Oracle_Bands_PS_EMA_XA0()
            {
                AddParam("N", "5", "2", "100", "", FormulaParamType.Normal);
            }

            public override FormulaPackage Run(IDataProvider DP)
            {
                DataProvider = DP;

                FormulaData A = (EMA(C , N) > REF(EMA(C , N) , 1));
                A.Name = "A";

                FormulaData B = (EMA(C , N) < REF(EMA(C , N) , 1));
                B.Name = "B";

                // Long is false when both BARSSINCE counts are equal.
                FormulaData Long = (BARSSINCE(A) < BARSSINCE(B));
                Long.Name = "Long";
                Long.SetAttrs("ColorGreen" );

                // D forces the state to exactly 1 or 0.
                FormulaData D = IF(Long,1,0);
                D.Name = "D";

                // Since D is only 0 or 1, a cross of 0.5 can only happen where D changes between
                // them, such as 0 followed by 1.
                FormulaData Event = (CROSS(D , .5)) ;
                Event.Name = "Event";

                return (new FormulaPackage(new FormulaData[] { Event }, ""));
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
                    return "";
                }
            }
        }
    }
}
