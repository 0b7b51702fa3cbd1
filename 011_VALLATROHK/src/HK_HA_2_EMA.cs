/***************************************************************
代码说明:HA 2EMA
**************************************************************/

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_2_EMA : FormulaBase
    {
       
        /// <summary>
        /// N1 and N2 are the EMA lengths for MA1 and MA2, defaulting to 12 and 26.
        /// </summary>
        public double N1;
        public double N2;

        public HK_HA_2_EMA()
        {
            AddParam("N1", "12", "0", "100", "", FormulaParamType.Default);
            AddParam("N2", "26", "0", "200", "", FormulaParamType.Default);
        }


        public override string LongName
        {
            get { return "MA's"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var HC = STOCKHEIKINASHI;
            HC.Name = "HC";   //设定名字
            var HO = HC["O"];
            HO.Name = "HO";  //设定名字
            (HC["H"]).Name = "HH";   //设定名字
            (HC["L"]).Name = "HL";    //设定名字
            // Price is the midpoint of HO and HC, so both EMAs smooth that midpoint instead of HC
            // alone.
            var C = (HO + HC) / 2;
            C.Name = "Price";
            var D = EMA(C, N1);
            D.Name = "MA1";
            D.SetAttrs("Width2,ColorBlue");
            var E = EMA(C, N2);
            E.Name = "MA2";
            E.SetAttrs("Width2,ColorRed");
            // The two FILLRGN calls use opposite strict conditions, F where MA1 is above MA2 and G
            // where MA2 is above MA1, so on a bar where the two are equal neither condition is
            // true.
            var F = FILLRGN((D > E), D, E);
            F.SetAttrs("ExtendLR,Brush#3000FF00");
            var G = FILLRGN((E > D), E, D);
            G.SetAttrs("ExtendLR,Brush#50008000");
            // The package order is MA1, MA2 and then the two fills, F before G.
            return new FormulaPackage(new[] {D, E, F, G}, "");
        }
    }
}
