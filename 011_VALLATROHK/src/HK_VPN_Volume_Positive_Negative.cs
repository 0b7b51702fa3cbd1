/*
 * Builds an oscillator of up-volume minus down-volume, counting a bar only when its typical price
 * moves by at least a tenth of the ATR. VPD and VND are summed over PDS bars and their difference
 * is scaled by average volume and by the period into VPN. VPNA smooths VPN over APDS bars, and a
 * 34-bar band is drawn around VPN. MMax and MMin let the zero-line fills shade only where both
 * lines sit on the same side of zero.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_VPN_Volume_Positive_Negative : FormulaBase
    {
        
        public Double APDS;
        public Double PDS;
        
        public HK_VPN_Volume_Positive_Negative()
        {
            AddParam("APDS", "3", "0", "100", "");
            AddParam("pds", "30", "5", "100", "");
        }
        
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData APR1 = (this.HIGH + this.LOW + this.CLOSE) / 3; APR1.Name = "Apr";
            // A move smaller than a tenth of the PDS-bar ATR counts toward neither side, so that
            // bar adds no volume to VP or VN.
            FormulaData AT = this.ATR(PDS) * 0.1; AT.Name = "At";
            // REF with 1 reads the previous bar's typical price.
            FormulaData VPD = FormulaBase.IF((APR1 >= FormulaBase.REF(APR1, 1) + AT), this.VOLUME, 0); VPD.Name = "Vpd";
            FormulaData VND = FormulaBase.IF((APR1 <= FormulaBase.REF(APR1, 1) - AT), this.VOLUME, 0); VND.Name = "VNd";
            FormulaData VP = FormulaBase.SUM(VPD, PDS); VP.Name = "VP";
            FormulaData VN = FormulaBase.SUM(VND, PDS); VN.Name = "VN";

            // If MA is the plain mean of the same PDS bars, then the divisor times PDS equals the
            // window's total volume, which keeps VPN within -100 to 100. For example, VP 600000,
            // VN 300000 and an average volume of 20000 over 30 bars give 300000 / 20000 / 30 * 100
            // = 50.
            FormulaData VPN = ((VP - VN) / FormulaBase.MA(this.VOLUME, PDS)) / PDS * 100; VPN.Name = "VPN";
            VPN.SetAttrs("Width2,Color.Blue");
            FormulaData VPNA = FormulaBase.EMA(VPN, APDS); VPNA.Name = "VPNA";
            VPNA.SetAttrs("Width2,Color.Red");
            FormulaData MMax = FormulaBase.MAX(new FormulaData[] { VPN, VPNA }); MMax.Name = "MMax";
            FormulaData MMin = FormulaBase.MIN(new FormulaData[] { VPN, VPNA }); MMin.Name = "MMin";
            // MMin above zero means VPN and VPNA are both positive, and MMax below zero means both
            // are negative.
            FormulaData FILLCLOSE_C = FILLRGN((MMin > 0), MMin, 0); FILLCLOSE_C.SetAttrs("Brush#200000FF");
            FormulaData FILLCLOSE_D = FILLRGN((MMax < 0), MMax, 0); FILLCLOSE_D.SetAttrs("Brush#30FF7F50");
            FormulaData FILLCLOSE_A = FILLRGN((VPN > VPNA), VPN, VPNA); FILLCLOSE_A.SetAttrs("Brush#600000FF");
            FormulaData FILLCLOSE_B = FILLRGN((VPNA > VPN), VPNA, VPN); FILLCLOSE_B.SetAttrs("Brush#50FF0000");
            FormulaData UpperZone = FormulaBase.MA(VPN, 34) + 1.3185 * FormulaBase.STD(VPN, 34); UpperZone.Name = "UpperZone";
            UpperZone.SetAttrs("Width1,ColorBlack");
            FormulaData LowerZone = FormulaBase.MA(VPN, 34) - 1.3185 * FormulaBase.STD(VPN, 34); LowerZone.Name = "LowerZone";
            LowerZone.SetAttrs("Width1,ColorBlack");

            return new FormulaPackage(new FormulaData[] { VPN,
                                                          VPNA,
                                                          FILLCLOSE_C,
                                                          FILLCLOSE_D,
                                                          FILLCLOSE_A,
                                                          FILLCLOSE_B,
                                                          UpperZone,
                                                          LowerZone }, "");
        }

        public override string LongName {
            get {
                return "Osc";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
} /* End of Namespace() */
