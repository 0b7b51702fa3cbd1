/*
 * Builds an on-balance-volume series from close and volume. For each of five look-back lengths, N1
 * to N5, it derives a ROR series and a flag showing whether OBV sits above its N-bar moving
 * average. The moving averages feed only their flags, and the package returns the ten slope and
 * flag series in pairs, one pair per length.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    //OBV slope, ma vals, gtma vals
    [UserCategory("Alex Sample")]
    public class JP_OBVVals : FormulaBase
    {
        /// <summary>
        /// Five look-back lengths, each an INT parameter from 1 to 10000, with defaults of 10, 20,
        /// 30, 40 and 50.
        /// </summary>
        public double N1 = 0;
        public double N2 = 0;
        public double N3 = 0;
        public double N4 = 0;
        public double N5 = 0;
        
        public JP_OBVVals()
        {
            AddParam("N1", "10", "1", "10000", "", FormulaParamType.INT);
            AddParam("N2", "20", "1", "10000", "", FormulaParamType.INT);
            AddParam("N3", "30", "1", "10000", "", FormulaParamType.INT);
            AddParam("N4", "40", "1", "10000", "", FormulaParamType.INT);
            AddParam("N5", "50", "1", "10000", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        { 
            this.DataProvider = DP;
            
            // Each bar adds its volume when the close rose from the prior bar, subtracts it when
            // the close fell, and adds nothing when the close is unchanged; SUM with period 0 then
            // totals these steps. For example, closes of 10, 11, 11 and 10.5 with volumes of 100,
            // 200, 300 and 400 give steps of +200, 0 and -400 from the second bar on.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0);
            OBV.Name = "OBV";

            FormulaData OBVSlope1 = ROR(OBV, N1); OBVSlope1.Name = "SLOPE1";
            FormulaData OBVMA1 = MA(OBV, N1); OBVMA1.Name = "MA1";
            FormulaData OBVGTMA1 = OBV > OBVMA1; OBVGTMA1.Name = "GTMA1";
            

            FormulaData OBVSlope2 = ROR(OBV, N2); OBVSlope2.Name = "SLOPE2";
            FormulaData OBVMA2 = MA(OBV, N2); OBVMA2.Name = "MA2";
            FormulaData OBVGTMA2 = OBV > OBVMA2; OBVGTMA2.Name = "GTMA2";
            
            

            FormulaData OBVSlope3 = ROR(OBV, N3); OBVSlope3.Name = "SLOPE3";
            FormulaData OBVMA3 = MA(OBV, N3); OBVMA3.Name = "MA3";
            FormulaData OBVGTMA3 = OBV > OBVMA3; OBVGTMA3.Name = "GTMA3"; 
            

            FormulaData OBVSlope4 = ROR(OBV, N4); OBVSlope4.Name = "SLOPE4";
            FormulaData OBVMA4 = MA(OBV, N4); OBVMA4.Name = "MA4";
            FormulaData OBVGTMA4 = OBV > OBVMA4; OBVGTMA4.Name = "GTMA4";
            

            FormulaData OBVSlope5 = ROR(OBV, N5); OBVSlope5.Name = "SLOPE5";
            FormulaData OBVMA5 = MA(OBV, N5); OBVMA5.Name = "MA5";
            FormulaData OBVGTMA5 = OBV > OBVMA5; OBVGTMA5.Name = "GTMA5";
            
            return new FormulaPackage(new FormulaData[] { OBVSlope1, OBVGTMA1, OBVSlope2, OBVGTMA2, OBVSlope3, OBVGTMA3,
                                                        OBVSlope4, OBVGTMA4, OBVSlope5, OBVGTMA5 }, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
