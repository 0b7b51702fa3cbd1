/*
 * Compares smoothed upward moves in the high with smoothed downward moves in the low as a 0–100
 * ratio D. It reduces D to a flag, 1 when D is at least 50, and returns only CROSS(AB, 0.5) as its
 * single output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_XA0 : FormulaBase
    {
        public double N;
        
        public override string LongName{get {return "Event";}}
        public override string Description{get {return "";}}


        public HK_Oracle_Bands_DeMarker_1_XA0()
        {
            // N sets the MA length and is registered with default 5 and range 0 to 100.
            base.AddParam("N", "5", "0", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData A = IF((H > REF(H, 1)), (H - REF(H, 1)), 0);
            A.Name = "A";
            FormulaData B = IF((L > REF(L, 1)), 0, REF(L, 1) - L);
            B.Name = "B";
            // A and B are never negative, so D lies in 0 to 100. With MA(A,N)=3 and MA(B,N)=1, D =
            // 100*3/4 = 75, and AB is 1.
            FormulaData D = (100 * (MA(A, N) / (MA(A, N) + MA(B, N))));
            D.Name = "D";
            D.SetAttrs("ColorGreen");
            FormulaData AB = IF((D >= 50), 1, 0);
            AB.Name = "AB";
            FormulaData Event = CROSS(AB, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new [] { Event }, "");
        }
	}
}
