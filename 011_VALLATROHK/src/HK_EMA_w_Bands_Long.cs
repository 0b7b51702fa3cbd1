/*
 * Produces a single event series that marks where a fast EMA of the close crosses above the upper
 * edge of a percentage envelope around a slower EMA. The envelope arithmetic matches
 * HK_EMA_w_Bands.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_EMA_w_Bands_Long : FormulaBase
    {
        /// <summary>
        /// LENGTH1 and LENGTH2 set the fast and slow EMA lengths, and PCT1 and PCT2 set the upper
        /// and lower offsets as fractions of the slow EMA.
        /// </summary>
        public double LENGTH1;
        public double LENGTH2;
        public double PCT1;
        public double PCT2;

        public HK_EMA_w_Bands_Long()
        {


            AddParam("Length1", "10", "0", "200", "", FormulaParamType.UNDEFINED);
            AddParam("Length2", "40", "0", "500", "", FormulaParamType.UNDEFINED);
            AddParam("Pct1", ".01", "0", ".99", "", FormulaParamType.UNDEFINED);
            AddParam("Pct2", ".01", "0", ".99", "", FormulaParamType.UNDEFINED);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;


             FormulaData EMA1 = EMA(CLOSE, LENGTH1);
                EMA1.Name = "EMA1";
                EMA1.SetAttrs("Width2,ColorBlack");

             FormulaData UZ = EMA(CLOSE, LENGTH2) * (1 + PCT1);
                UZ.Name = "UZ";
                UZ.SetAttrs("Width2,ColorGreen");

             FormulaData LZ = EMA(CLOSE, LENGTH2) *(1 - PCT2);
                LZ.Name = "LZ";
                LZ.SetAttrs("Width2,ColorRed");
                        
             // Example: a slow EMA of 200 and PCT1 of .01 put UZ at 202, so the event fires on the
             // bar where EMA1 goes from below 202 to above it.
             FormulaData ZTA1 =  CROSSABOVE(EMA1, UZ);
                ZTA1.Name = "Event";
                ZTA1.SetAttrs("ColorGreen");

         // Only the event series is returned; the averages and band edges are not drawn.
         return new FormulaPackage(new FormulaData[] {  ZTA1 }, "");

         }
         public override string LongName
         {
             get { return "Event " ; }
         }

         public override string Description
         {
             get { return ""; }
         }
    }
}
