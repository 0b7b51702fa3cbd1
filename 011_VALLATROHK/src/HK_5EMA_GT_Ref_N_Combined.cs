/*
 * Scores how far five EMAs of the bar's open-close midpoint agree in direction. Each EMA is
 * compared with its own value RN bars earlier. It adds its weight (1 for N1 up to 5 for N5) when
 * it is at or above that earlier value, and subtracts the weight otherwise. The five terms sum
 * into Binary, which is drawn against a zero line and shaded above or below zero.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_5EMA_GT_Ref_N_Combined : FormulaBase
    {
        /// <summary>
        /// These public fields share the names given to AddParam. Run reads N1 to N5 as the EMA
        /// periods and RN as the look-back in bars.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double RN;

        public HK_5EMA_GT_Ref_N_Combined()
            : base()
        {
            this.AddParam("N1", "3", "2", "100", "", FormulaParamType.INT);
            this.AddParam("N2", "6", "4", "150", "", FormulaParamType.INT);
            this.AddParam("N3", "9", "6", "200", "", FormulaParamType.INT);
            this.AddParam("N4", "12", "8", "250", "", FormulaParamType.INT);
            this.AddParam("N5", "15", "10", "300", "", FormulaParamType.INT);
            this.AddParam("RN", "2", "0", "100", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData MA1 = EMA((O + C) / 2, N1);
            MA1.Name = "MA1";
            FormulaData MA1R = REF(MA1,RN);
            MA1R.Name = "MA1R";
            // The >= test means an unchanged EMA counts as rising and scores its positive weight.
            FormulaData Ham1 = IF((MA1 >= MA1R), 1, -1);
            Ham1.Name = "Bam1";
            FormulaData MA2 = EMA((O + C) / 2, N2);
            MA2.Name = "MA2";
            FormulaData MA2R = REF(MA2,RN);
            MA2R.Name = "MA2R";
            FormulaData Bam2 = IF((MA2 >= MA2R), 2, -2);
            Bam2.Name = "Bam2";
            FormulaData MA3 = EMA((O + C) / 2, N3);
            MA3.Name = "MA3";
            FormulaData MA3R = REF(MA3, RN);
            MA3R.Name = "MA3R";
            FormulaData Bam3 = IF((MA3 >= MA3R), 3, -3);
            Bam3.Name = "Bam3";
            FormulaData MA4 = EMA((O + C) / 2, N4);
            MA4.Name = "MA4";
            FormulaData MA4R = REF(MA4, RN);
            MA4R.Name = "MA4R";
            FormulaData Bam4 = IF((MA4 >= MA4R), 4, -4);
            Bam4.Name = "Bam4";
            FormulaData MA5 = EMA((O + C) / 2, N5);
            MA5.Name = "MA5";
            FormulaData MA5R = REF(MA5, RN);
            MA5R.Name = "MA5R";
            FormulaData Bam5 = IF((MA5 >= MA5R), 5, -5);
            Bam5.Name = "Bam5";
            // Binary is always odd and lies in -15..15, so it is never zero. All-rising gives 15,
            // and flipping any one term's sign changes the sum by an even amount. Example: N1 and
            // N2 rising with the rest falling gives 1 + 2 - 3 - 4 - 5 = -9.
            FormulaData Binary = Ham1 + Bam2 + Bam3 + Bam4 + Bam5;
            Binary.Name = "Binary";
            Binary.SetAttrs("Width2,ColorBlue");
            FormulaData ZLine = 0;
            ZLine.Name = "ZLine";
            ZLine.SetAttrs("Width2,ColorBlack");
            // Each fill spans Binary to zero only on bars whose sign matches its condition.
            // Because Binary is never zero, exactly one of the two fills applies on each bar.
            FormulaData colorOffIR = FILLRGN((Binary > 0), Binary, 0);
            colorOffIR.SetAttrs("ExtendLR,Brush#5000FFFF");
            FormulaData colorOffOR = FILLRGN((Binary < 0), Binary, 0);
            colorOffOR.SetAttrs("ExtendLR,Brush#504169E1");
            return new FormulaPackage(new FormulaData[] { Binary, ZLine, colorOffIR, colorOffOR }, "");
        }

        #region abstract methods

        public override string LongName
        {
            get
            {
                return "Binary Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion abstract methods
    }
}
