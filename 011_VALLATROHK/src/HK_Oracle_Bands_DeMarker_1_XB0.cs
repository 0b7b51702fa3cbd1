/*
 * Computes the same high/low ratio D and 0/1 flag AB as HK_Oracle_Bands_DeMarker_1_XA0, but
 * returns CROSS(0.5, AB), with the flag as the second argument.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_XB0 : FormulaBase
    {
        public double N;
        
        public override string LongName{get {return "Event";}}
        public override string Description{get {return "";}}


        public HK_Oracle_Bands_DeMarker_1_XB0()
        {
            // N sets the MA length, default 5, range 0 to 100.
            base.AddParam("N", "5", "0", "100", "", FormulaParamType.Integer);
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData A = IF((H > REF(H, 1)), (H - REF(H, 1)), 0);
            A.Name = "A";
            FormulaData B = IF((L > REF(L, 1)), 0, REF(L, 1) - L);
            B.Name = "B";
            // With MA(A,N)=1 and MA(B,N)=3, D = 100*1/4 = 25, so AB is 0.
            FormulaData D = (100 * (MA(A, N) / (MA(A, N) + MA(B, N))));
            D.Name = "D";
            D.SetAttrs("ColorGreen");
            FormulaData AB = IF((D >= 50), 1, 0);
            AB.Name = "AB";
            // The argument order is the reverse of XA0's CROSS(AB, 0.5). The two classes therefore
            // report the flag's transition in opposite directions, as CROSS defines it.
            FormulaData Event = CROSS(0.5, AB);
            Event.Name = "Event";
            return new FormulaPackage(new [] { Event }, "");
        }
	}
}
