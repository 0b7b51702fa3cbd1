/*
 * Plots four simple moving averages of the Heikin-Ashi body midpoint, with lengths taken from the
 * integer parameters N1 to N4. The constructor registers the parameters, and Run reads the
 * matching public fields, builds the four averages and returns only those.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
    [UserCategory("HK")]
    public class HK_HA_Dots: FormulaBase
    {
        public double N1, N2, N3, N4;

        public HK_HA_Dots()
        {
            // Registers N1 to N4 as integer parameters whose names match the public fields that
            // Run passes to MA.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.FpInt);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.FpInt);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.FpInt);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.FpInt);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData HA = STOCKHEIKINASHI;
            HA.Name = "HC";
            FormulaData HO = HA["O"];
            HO.Name = "HO";
            FormulaData HH = HA["H"];
            HH.Name = "HH";
            FormulaData HL = HA["L"];
            HL.Name = "HL";
            // Price is the midpoint between the Heikin-Ashi open and close; for example, an open
            // of 10 and a close of 12 give 11.
            FormulaData Price = (HO + HA) / 2;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            SMA1.SetAttrs("Width2,ColorGreen");
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            SMA2.SetAttrs("Width2,ColorRed");
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            SMA3.SetAttrs("Width2,ColorBlue");
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            SMA4.SetAttrs("Width2,ColorBlack");
            return new FormulaPackage(new FormulaData[] { SMA1, SMA2, SMA3, SMA4 }, "");
        }

        public override string LongName => "MA's";

        public override string Description => "";
    }
}
