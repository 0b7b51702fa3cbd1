/*
 * Computes a volume ratio: volume on bars that close above the prior close, divided by volume on
 * bars that close at or below it, over the last N bars, times 100. VRM1 and VRM2 average the ratio
 * over AN1 and AN2 bars. UZ and LZ put a 34-bar band around it, and four fills shade VR against
 * each average.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_VR_w_MAs : FormulaBase
    {
        
        public Double AN1;
        public Double AN2;
        public Double N;
        
        public HK_VR_w_MAs()
        {
            AddParam("AN1", "4", "0", "100", "");
            AddParam("AN2", "34", "0", "200", "");
            AddParam("N", "26", "5", "300", "");
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData LC = FormulaBase.REF(this.CLOSE, 1); LC.Name = "LC";
            // An unchanged close counts on the down side. Up-volume of 300000 against down-volume
            // of 200000 gives 150, and 100 means the two sides are equal.
            FormulaData VR = FormulaBase.SUM(FormulaBase.IF((this.CLOSE > LC), this.VOL, 0), N) / FormulaBase.SUM(FormulaBase.IF((this.CLOSE <= LC), this.VOL, 0), N) * 100; VR.Name = "VR";
            VR.SetAttrs("width2,ColorBlue");
            FormulaData VRM1 = FormulaBase.MA(VR, AN1); VRM1.Name = "VRM1";
            VRM1.SetAttrs("Width2,ColorRed");
            FormulaData VRM2 = FormulaBase.MA(VR, AN2); VRM2.Name = "VRM2";
            VRM2.SetAttrs("Width2,ColorBlack");
            // The band uses a fixed 34-bar window whatever AN2 is set to, although AN2 has the
            // same default.
            FormulaData UZ = FormulaBase.MA(VR, 34) + 1.3185 * FormulaBase.STD(VR, 34); UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = FormulaBase.MA(VR, 34) - 1.3185 * FormulaBase.STD(VR, 34); LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            // Above VRM2 this fill spans from VRM2 to the lower of VR and VRM1; below VRM2 the
            // next fill spans to the higher of the two.
            FormulaData FILLCLOSE_A = FILLRGN((VR > VRM2), FormulaBase.MIN(new FormulaData[] { VR, VRM1 }), VRM2); FILLCLOSE_A.SetAttrs("Brush#5000FFFF");
            FormulaData FILLCLOSE_B = FILLRGN((VR < VRM2), FormulaBase.MAX(new FormulaData[] { VRM1, VR }), VRM2); FILLCLOSE_B.SetAttrs("Brush#504169E1");
            // Strict comparisons leave bars where VR equals VRM1 unshaded.
            FormulaData FILLCLOSE_C = FILLRGN((VR > VRM1), VR, VRM1); FILLCLOSE_C.SetAttrs("Brush#FF0000FF");
            FormulaData FILLCLOSE_D = FILLRGN((VR < VRM1), VR, VRM1); FILLCLOSE_D.SetAttrs("Brush#FFFF0000");

            return new FormulaPackage(new FormulaData[] { VR,
                                                          VRM1,
                                                          VRM2,
                                                          UZ,
                                                          LZ,
                                                          FILLCLOSE_A,
                                                          FILLCLOSE_B,
                                                          FILLCLOSE_C,
                                                          FILLCLOSE_D }, "");
        }

        public override string LongName {
            get {
                return "Volatility Ratio";
            }
        }

        public override string Description {
            get {
                return "This Volatility ratio is derived from the Volatility Ratio used by Jack Schwager in \"Technical Analysis\" to identify wide-ranging days."+
                "\n\nDesigned to highlight breakouts from a trading range, this VR compared to true range for the indicator period.";
            }
        }
    }
} /* End of Namespace() */
