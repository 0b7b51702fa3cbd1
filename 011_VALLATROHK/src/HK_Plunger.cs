/*
 * Measures, in ATR units, how far the close has pulled back from the latest breakout close in the
 * direction of the trend. Two EMAs of close pick the trend. VALUEWHEN holds the close of the most
 * recent breakout above the prior highest close, or below the prior lowest close. The distance to
 * the current close is divided by a 50-bar ATR, and the result is compared with itself LB bars
 * earlier.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Plunger : FormulaBase
    {
        /// <summary>
        /// HK_Plunger
        /// </summary>
        public HK_Plunger()
            : base()
        {
            // Each AddParam name matches a public field that Run reads: CHL, LB, N1 and N2.
            AddParam("CHL", "20", "0", "100");
            AddParam("LB", "1", "1", "100");
            AddParam("N1", "50", "0", "100");
            AddParam("N2", "100", "0", "300");
        }
        
        /// <summary>
        /// 参数1
        /// </summary>
        public double CHL;
        
        /// <summary>
        /// 参数2
        /// </summary>
        public double LB;
        
        /// <summary>
        /// 参数3
        /// </summary>
        public double N1;
        
        /// <summary>
        /// 参数4
        /// </summary>
        public double N2;
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
    // The trend is up only when the N1 EMA exceeds the N2 EMA; equal EMAs leave UPTREND at 0.
    FormulaData UPTREND = IF(EMA(C,N1)>EMA(C,N2), 1, 0);        UPTREND.Name="UPTREND";                 
    FormulaData DWNTREND = IF(EMA(C,N1)<EMA(C,N2), 1, 0);       DWNTREND.Name="DWNTREND";

    // REF(HHV(C,CHL),1) is the highest close of the CHL bars before this one. For example, a close
    // of 110 against a prior high of 108 sets UPHIGH to 110, which holds until the next such
    // breakout.
    FormulaData UPHIGH = VALUEWHEN(1, (C>REF(HHV(C, CHL),1)), C);      UPHIGH.Name = "UPHIGH";
    FormulaData DWNLOW = VALUEWHEN(1, (C<REF(LLV(C, CHL),1)), C);      DWNLOW.Name = "DWNLOW";


    // Example: UPHIGH=105, C=102 and ATR(50)=2 give PLUNGEUP=1.5. The ATR period is fixed at 50
    // and does not come from the parameters.
    FormulaData PLUNGEUP = (UPHIGH-C)/ATR(50); PLUNGEUP.Name="PLUNGEUP";
    FormulaData PLUNGEDWN = (C-DWNLOW)/ATR(50); PLUNGEDWN.Name="PLUNGEDWN";
    // Any bar without an uptrend, including equal EMAs, uses the distance from DWNLOW. ABS on the
    // next line then discards the sign.
    FormulaData PLNA = IF(UPTREND, PLUNGEUP, PLUNGEDWN); PLNA.Name="PLNA";
    FormulaData PLUNGER = ABS(PLNA);PLUNGER.Name = "PLUNGER";PLUNGER.SetAttrs("Width2,ColorBlue");

    // PlungerLB is PLUNGER lagged LB bars. The two fills that follow shade bars where PLUNGER is
    // above this lag and bars where it is below.
    FormulaData PlungerLB = REF(PLUNGER,LB); PlungerLB.Name = "PlungerLB";PlungerLB.SetAttrs("Width2,ColorRed");

    FormulaData RD1 = FILLRGN((PLUNGER>PlungerLB),PLUNGER,PlungerLB);RD1.SetAttrs("Brush#700000FF");
    FormulaData RD2 = FILLRGN((PLUNGER<PlungerLB),PLUNGER,PlungerLB);RD2.SetAttrs("Brush#70FF0000");
    return new FormulaPackage(new FormulaData[]{PLUNGER,PlungerLB,RD1, RD2}, "");
        }
        
        /// <summary>
        /// Osc
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Osc";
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
