/*
 * Computes one volume oscillator with a user-set length N and flags the bars where it crosses
 * zero. The first argument passed to CROSS is the oscillator and the second is zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_VZO_XA0 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public HK_Oracle_Bands_VZO_XA0() : base()
        {
            // Registers N as an integer parameter with the strings "3", "3" and "100"; Run reads
            // the field N as both EMA lengths.
            base.AddParam("N", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            

            base.DataProvider = DP;

            var R=IF(this.C > REF(this.C, 1), this.V, -this.V); R.Name = "R";

            // Because each bar's R is ±volume, the ratio of the two EMAs keeps VZO between −100
            // and 100.
            var VZO = 100 * (EMA(R, N) / EMA(this.V, N)); VZO.Name = "VZO";

             var Event = CROSS(VZO,0); Event.Name = "Event"; 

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
