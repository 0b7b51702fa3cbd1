/*
 * Grades each bar on three things and multiplies the grades into RNK: volume against its 90-bar
 * average, the high-low spread against its 90-bar average, and where the close sits inside that
 * spread. Each grade is a ladder of IF series in which every later step first requires all earlier
 * steps to be 0. At most one step is then nonzero on a bar, so the sum of the steps is the grade.
 * RNKA and RNKA2 smooth RNK over RA1 and RA2 bars, and two fills shade between them by which one
 * is higher.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_VPA_Rank : FormulaBase
    {
        
        public Double RA1;
        public Double RA2;
        
        public HK_VPA_Rank()
        {
            AddParam("RA1", "3", "0", "100", "");
            AddParam("RA2", "12", "0", "200", "");
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData VA = FormulaBase.SMA(this.V, 90); VA.Name = "VA";
            // SDVA is the deviation of the 90-bar volume average itself, not of raw volume, and it
            // only sets the lowest volume grade.
            FormulaData SDVA = FormulaBase.STD(VA, 90); SDVA.Name = "SDVA";

            // With VA 1000, a volume of 1500 fails the 2000 test but passes 1300, so VCon2 gives 4
            // and VT is 4.
            FormulaData VCon1 = FormulaBase.IF(this.V > 2 * VA, 5, 0); VCon1.Name = "VCon1";
            FormulaData VCon2 = FormulaBase.IF((VCon1 == 0) & (this.V > 1.3 * VA), 4, 0); VCon2.Name = "VCon2";
            FormulaData VCon3 = FormulaBase.IF((VCon1 == 0) & (VCon2 == 0) & (this.V > VA), 3, 0); VCon3.Name = "VCon3";
            FormulaData VCon4 = FormulaBase.IF((VCon1 == 0) & (VCon2 == 0) & (VCon3 == 0) & (this.V < VA) & 
            (this.V > VA * 0.7), 2, 0); VCon4.Name = "VCon4";
            // Volume exactly at VA matches no step, and neither does volume at or below 0.7 times
            // VA but not under VA minus SDVA, so VT and hence RNK are 0 on such bars.
            FormulaData VCon5 = FormulaBase.IF((VCon1 == 0) & (VCon2 == 0) & (VCon3 == 0) & (VCon4 == 0) & 
            (this.V < VA - SDVA), 1, 0); VCon5.Name = "VCon5";

            FormulaData VT = VCon1 + VCon2 + VCon3 + VCon4 + VCon5; VT.Name = "VT";

            FormulaData SPRD = (this.H - this.L); SPRD.Name = "SPRD";
            FormulaData SA = FormulaBase.SMA(SPRD, 90); SA.Name = "SA";

            // With SA 10, spreads of 12, 8, 6 and 4 score 4, 3, 2 and 1, while a spread of exactly
            // 10, 7 or 5 sits on a strict bound and scores 0.
            FormulaData SCon1 = FormulaBase.IF((SPRD > 1.5 * SA), 5, 0); SCon1.Name = "SCon1";
            FormulaData SCon2 = FormulaBase.IF((SCon1 == 0) & (SPRD > SA), 4, 0); SCon2.Name = "SCon2";
            FormulaData SCon3 = FormulaBase.IF((SCon1 == 0) & (SCon2 == 0) & (SPRD < SA) & (SPRD > SA * 0.7), 3, 0); SCon3.Name = "SCon3";
            FormulaData SCon4 = FormulaBase.IF((SCon1 == 0) & (SCon2 == 0) & (SCon3 == 0) & (SPRD > SA * 0.5) & (SPRD < SA * 0.7), 2, 0); SCon4.Name = "SCon4";
            FormulaData SCon5 = FormulaBase.IF((SCon1 == 0) & (SCon2 == 0) & (SCon3 == 0) & (SCon4 == 0) & (SPRD < SA * 0.5), 1, 0); SCon5.Name = "SCon5";

            FormulaData ST = SCon1 + SCon2 + SCon3 + SCon4 + SCon5; ST.Name = "ST";

            // With L 100 and H 110, a close of 108 clears 107.5 and scores 4, 107.2 scores 3, 105
            // scores 2 and 102 scores 1.
            FormulaData CCon1 = FormulaBase.IF((this.C > SPRD * 0.75 + this.L), 4, 0); CCon1.Name = "CCon1";
            FormulaData CCon2 = FormulaBase.IF((CCon1 == 0) & (this.C > SPRD * 0.7 + this.L), 3, 0); CCon2.Name = "CCon2";
            FormulaData CCon3 = FormulaBase.IF((CCon1 == 0) & (CCon2 == 0) & (this.C > SPRD * 0.3 + this.L) & (this.C < SPRD * 0.7 + this.L), 2, 0); CCon3.Name = "CCon3";
            FormulaData CCon4 = FormulaBase.IF((CCon1 == 0) & (CCon2 == 0) & (CCon3 == 0) & (this.C < SPRD * 0.3 + this.L), 1, 0); CCon4.Name = "CCon4";

            FormulaData CT = CCon1 + CCon2 + CCon3 + CCon4; CT.Name = "CT";

            
            // Ranges from 0 up to 5 times 5 times 4, which is 100; grades of 4, 4 and 4 give 64.
            FormulaData RNK = VT * ST * CT; RNK.Name = "RNK"; RNK.SetAttrs("Width2,ColorBlue");
            FormulaData RNKA = FormulaBase.SMA(RNK, RA1); RNKA.Name = "RNKA"; RNKA.SetAttrs("Width2,ColorGreen");
            FormulaData RNKA2 = FormulaBase.SMA(RNK, RA2); RNKA2.Name = "RNKA2"; RNKA2.SetAttrs("Width2,ColorRed");
            FormulaData FILLCLOSE_A = FILLRGN((RNKA > RNKA2), RNKA, RNKA2); FILLCLOSE_A.SetAttrs("Brush#5000FF00");
            FormulaData FILLCLOSE_B = FILLRGN((RNKA < RNKA2), RNKA, RNKA2); FILLCLOSE_B.SetAttrs("Brush#50FF0000");

            return new FormulaPackage(new FormulaData[] { RNK,
                                                          RNKA,
                                                          RNKA2,
                                                          FILLCLOSE_A,
                                                          FILLCLOSE_B }, "");
        }

        public override string LongName {
            get {
                return "Rank";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
} /* End of Namespace() */
