/*
 * Draws an EMA of the close with envelope bands set a fixed percentage above and below it. The
 * area between the average and each band is shaded. Two integer parameters supply the percentage
 * and the EMA length.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pct_Bands : JalveVel.Edge.Scripting.FormulaBase
    {
        public double PCT;
        public double PDS;

        public HK_Pct_Bands() : base()
        {
            base.AddParam("Pct", "5", ".1", "15", "", FormulaParamType.Integer);
            base.AddParam("Pds", "21", "6", "1000", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            // The PDS field sets the EMA length of the centre line that both bands scale from.
            var MV = EMA(this.C,PDS);MV.Name = "MV";MV.SetAttrs("ColorBlack");
            // Because PCT is a double, PCT/100 keeps its fraction. For example, with PCT=5 and
            // MV=200, TBnd is 210 and LBnd is 190.
            var TBnd = MV * (1+PCT/100);TBnd.Name = "TBnd"; TBnd.SetAttrs("ColorBlack");;
            var LBnd = MV * (1-PCT/100);LBnd.Name = "LBnd"; LBnd.SetAttrs("ColorBlack");;
            // The fill runs only on bars where TBnd is above MV, which holds when MV and PCT are
            // both positive.
            var CB1 = this.FILLRGN(TBnd>MV,MV,TBnd); CB1.SetAttrs("Brush#50008000");
            // The lower fill mirrors the upper one and needs LBnd to be below MV.
            var CB2 = this.FILLRGN(LBnd<MV,MV,LBnd); CB2.SetAttrs("Brush#50800000");

        return new FormulaPackage(new FormulaData[] {MV,TBnd,LBnd,CB1,CB2 }, "");
        
       }

        public override string LongName
        {
            get
            {
                return "MA's";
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
