/*
 * Builds a trend-scored stop indicator from four moving averages of the bar midpoint (open plus
 * close, halved), using the N1 to N4 fields as their periods. Run ranks the four averages, maps
 * each strict ordering to a score from -5 to 5, and sums the parts into Total. It then measures a
 * 20-bar two-bar range and its deviation, and builds six stop lines that trail below highs when
 * Total is positive and above lows otherwise. Shaded regions between neighbouring stop lines are
 * drawn separately for positive and negative Total.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Dev_Stop_Template : FormulaBase
{
    /// <summary>
    /// Periods read by Run for the four averages, A through D in that order.
    /// </summary>
    public double N1, N2, N3, N4;
    /// <summary>
    /// Registers each period with the string values given here, one AddParam call per field.
    /// </summary>
    public HK_Dev_Stop_Template() {
        AddParam("N1", "3", "2", "200");
        AddParam("N2", "5", "4", "250");
        AddParam("N3", "8", "8", "300");
        AddParam("N4", "10", "16", "350");
    }
    /// <summary>
    /// DataProvider must be set first, because O, C, H and L and the series helpers below read bars
    /// through it.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) {
        DataProvider = DP;
        var P = (O + C) / 2; P.Name = "Price";
        var A = MA(P, N1); A.Name = "SMA1";
        var B = MA(P, N2); B.Name = "SMA2";
        var Cm = MA(P, N3); Cm.Name = "SMA3";
        var D = MA(P, N4); D.Name = "SMA4";
        // Each IF tests one full strict ordering of A, B, Cm and D, so at most one fires per bar.
        // For example, A > B > Cm > D scores 5. Ties fail every test and give 0.
        var Pos5 = IF(A > B & B > Cm & Cm > D, 5, 0); Pos5.Name = "P5"; Pos5.SetAttrs("Width2,PointDot,ColorGreen");
        var Pos4a = IF(A > B & B > D & D > Cm, 4, 0); Pos4a.Name = "Con4A";
        var Pos4b = IF(A > Cm & Cm > B & B > D, 4, 0); Pos4b.Name = "Con4B";
        var Pos4c = IF(B > A & A > Cm & Cm > D, 4, 0); Pos4c.Name = "Con4C";
        // The three sub-cases cover different orderings, so the sum is 4 or 0, never 8 or 12.
        var Pos4 = Pos4a + Pos4b + Pos4c; Pos4.Name = "P4"; Pos4.SetAttrs("Width2,PointDot,ColorGreen");
        var Pos3 = IF(B > A & A > D & D > Cm, 3, 0); Pos3.Name = "P3"; Pos3.SetAttrs("Width2,PointDot,ColorGreen");
        var Pos2a = IF(A > Cm & Cm > D & D > B, 2, 0); Pos2a.Name = "Con2A";
        var Pos2b = IF(A > D & D > B & B > Cm, 2, 0); Pos2b.Name = "Con2B";
        var Pos2c = IF(B > Cm & Cm > A & A > D, 2, 0); Pos2c.Name = "Con2C";
        var Pos2d = IF(Cm > A & A > B & B > D, 2, 0); Pos2d.Name = "Con2D";
        var Pos2 = Pos2a + Pos2b + Pos2c + Pos2d; Pos2.Name = "P2"; Pos2.SetAttrs("Width2,PointDot,ColorGreen");
        var Pos1a = IF(A > D & D > Cm & Cm > B, 1, 0); Pos1a.Name = "Con1A";
        var Pos1b = IF(Cm > B & B > A & A > D, 1, 0); Pos1b.Name = "Con1B";
        var Pos1 = Pos1a + Pos1b; Pos1.Name = "P1"; Pos1.SetAttrs("Width2,PointDot,ColorGreen");
        var Neg5 = IF(D > Cm & Cm > B & B > A, -5, 0); Neg5.Name = "M5"; Neg5.SetAttrs("Width2,PointDot,ColorRed");
        var Neg4a = IF(Cm > D & D > B & B > A, -4, 0); Neg4a.Name = "ConM4A";
        var Neg4b = IF(D > B & B > Cm & Cm > A, -4, 0); Neg4b.Name = "ConM4B";
        var Neg4c = IF(D > Cm & Cm > A & A > B, -4, 0); Neg4c.Name = "ConM4C";
        var Neg4 = Neg4a + Neg4b + Neg4c; Neg4.Name = "M4"; Neg4.SetAttrs("Width2,PointDot,ColorRed");
        var Neg3 = IF(Cm > D & D > A & A > B, -3, 0); Neg3.Name = "M3"; Neg3.SetAttrs("Width2,PointDot,ColorRed");
        var Neg2a = IF(B > D & D > Cm & Cm > A, -2, 0); Neg2a.Name = "ConM2A";
        var Neg2b = IF(Cm > B & B > D & D > A, -2, 0); Neg2b.Name = "ConM2B";
        var Neg2c = IF(D > A & A > Cm & Cm > B, -2, 0); Neg2c.Name = "ConM2C";
        var Neg2d = IF(D > B & B > A & A > Cm, -2, 0); Neg2d.Name = "ConM2D";
        var Neg2 = Neg2a + Neg2b + Neg2c + Neg2d; Neg2.Name = "M2"; Neg2.SetAttrs("Width2,PointDot,ColorRed");
        var Neg1a = IF(B > Cm & Cm > D & D > A, -1, 0); Neg1a.Name = "ConM1A";
        var Neg1b = IF(D > A & A > B & B > Cm, -1, 0); Neg1b.Name = "ConM1B";
        // The 22 tested orderings leave B > D > A > Cm and Cm > A > D > B, which score 0 along
        // with ties.
        var Neg1 = Neg1a + Neg1b; Neg1.Name = "M1"; Neg1.SetAttrs("Width2,PointDot,ColorRed");
        var Total = Pos5 + Pos4 + Pos3 + Pos2 + Pos1 + Neg5 + Neg4 + Neg3 + Neg2 + Neg1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");
        // The range is the highest high minus the lowest low of the current and prior bar,
        // averaged over 20 bars. SD is its 20-bar standard deviation.
        var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
        var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

        // Total of zero takes the LLV branch, so a flat score plots the above-lows stops. With H =
        // 100, AVTR = 5 and SD = 1, the up inputs run from 96 for Val1 to 91 for Val6, before the
        // 20-bar HHV.
        var Val6 = IF(Total > 0, HHV(this.H - AVTR - 4 * SD, 20), LLV(this.L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
        var Val5 = IF(Total > 0, HHV(this.H - AVTR - 3 * SD, 20), LLV(this.L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
        var Val4 = IF(Total > 0, HHV(this.H - AVTR - 2 * SD, 20), LLV(this.L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
        var Val3 = IF(Total > 0, HHV(this.H - AVTR - 1 * SD, 20), LLV(this.L + AVTR + 1 * SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
        var Val2 = IF(Total > 0, HHV(this.H - AVTR, 20), LLV(this.L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
        var Val1 = IF(Total > 0, HHV(this.H - AVTR + 1 * SD, 20), LLV(this.L + AVTR - 1 * SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

        // Fills run only where Total > 0 here or Total < 0 below, so bars with Total of zero get
        // no shading. Each fill spans one adjacent pair of stop lines.
        var RegionGreenUp = FILLRGN(Total > 0, Val1, Val2); RegionGreenUp.SetAttrs("ExtendLR,Brush#2500FFFF");
        var RegionLightUp = FILLRGN(Total > 0, Val2, Val3); RegionLightUp.SetAttrs("ExtendLR,Brush#40C0C0C0");
        var RegionYellowUp = FILLRGN(Total > 0, Val3, Val4); RegionYellowUp.SetAttrs("ExtendLR,Brush#30FFFF00");
        var RegionTealUp = FILLRGN(Total > 0, Val4, Val5); RegionTealUp.SetAttrs("ExtendLR,Brush#40ADFF2F");
        var RegionPinkPurpleUp = FILLRGN(Total > 0, Val5, Val6); RegionPinkPurpleUp.SetAttrs("ExtendLR,Brush#25FF0000");

        var RegionGreenDn = FILLRGN(Total < 0, Val1, Val2); RegionGreenDn.SetAttrs("ExtendLR,Brush#4500FFFF");
        var RegionLightDn = FILLRGN(Total < 0, Val2, Val3); RegionLightDn.SetAttrs("ExtendLR,Brush#60C0C0C0");
        var RegionYellowDn = FILLRGN(Total < 0, Val3, Val4); RegionYellowDn.SetAttrs("ExtendLR,Brush#50FFFF00");
        var RegionTealDn = FILLRGN(Total < 0, Val4, Val5); RegionTealDn.SetAttrs("ExtendLR,Brush#60ADFF2F");
        var RegionPinkPurpleDn = FILLRGN(Total < 0, Val5, Val6); RegionPinkPurpleDn.SetAttrs("ExtendLR,Brush#45FF0000");
        // Output order is Total, then Val6 down to Val1, then the up fills, then the down fills.
        return new(new FormulaData[]
        {
            Total, Val6, Val5, Val4, Val3, Val2, Val1,
            RegionGreenUp, RegionLightUp, RegionYellowUp, RegionTealUp, RegionPinkPurpleUp,
            RegionGreenDn, RegionLightDn, RegionYellowDn, RegionTealDn, RegionPinkPurpleDn
        });
    }
    /// <summary>
    /// Description is left as an empty string.
    /// </summary>
    public override string LongName => "DevStop"; public override string Description => "";
}
