/*
 * Computes the same N-length volume oscillator as its XA0 counterpart, but with the CROSS
 * arguments swapped, so zero comes first and the oscillator second.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_XB0 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public HK_Oracle_Bands_VZO_XB0() : base()
        {
            // N is an integer parameter registered with "3", "3" and "100", and it sets the length
            // of both EMAs below.
            base.AddParam("N", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            

            base.DataProvider = DP;

            var R=IF(this.C > REF(this.C, 1), this.V, -this.V); R.Name = "R";

            var VZO = 100 * (EMA(R, N) / EMA(this.V, N)); VZO.Name = "VZO";

             // Swapping the arguments relative to CROSS(VZO,0) reverses which side of zero the
             // oscillator moves from.
             var Event = CROSS(0,VZO); Event.Name = "Event"; 

            return new FormulaPackage(new FormulaData[] {Event }, "");

        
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
