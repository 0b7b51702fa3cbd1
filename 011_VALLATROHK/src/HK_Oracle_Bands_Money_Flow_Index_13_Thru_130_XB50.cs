/*
 * Scores Money Flow Index breadth across ten windows, 13 to 130 bars in steps of 13, and flags the
 * bars where that score drops below the fixed level 50. Typical price times volume is split into
 * positive and negative flow by comparing each bar with the previous one. Each window's MFI
 * becomes a 1 or 0 vote, and the votes are summed and scaled to 0 to 100. Only the crossing series
 * is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK;


[UserCategory("HK")]
public class HK_Oracle_Bands_Money_Flow_Index_13_Thru_130_XB50: FormulaBase
{
    public HK_Oracle_Bands_Money_Flow_Index_13_Thru_130_XB50()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        // Set first, since all price and volume series below are read from this provider's bars.
        DataProvider = DP;

        var TP = (HIGH + LOW + CLOSE) / 3.0;
        TP.Name = "TP";

        // TP of the previous bar, which decides whether this bar's flow counts as positive or
        // negative.
        var LTP = REF(TP, 1.0);
        LTP.Name = "LTP";

        var MF = TP * V;
        MF.Name = "MF";

        // A strictly higher TP routes the flow to PMF, while equal or lower TP routes it to NMF,
        // so an unchanged bar adds to negative flow.
        var PMF = IF(TP > LTP, MF, 0.0);
        PMF.Name = "PMF";

        var NMF = IF(TP <= LTP, MF, 0.0);
        NMF.Name = "NMF";

        // +MF / -MF

        var MR5 = MA(PMF, 13) / MA(NMF, 13);
        MR5.Name = "MR5";

        // With equal windows the ratio of averages equals the ratio of sums; MR 0.5 gives 100 -
        // 100/1.5 ≈ 33.3, so that window votes 0 at the threshold below.
        var MFI5 = 100.0 - 100.0 / (1.0 + MR5);
        MFI5.Name = "MFI5";

        var MR10 = MA(PMF, 26) / MA(NMF, 26);
        MR10.Name = "MR10";

        var MFI10 = 100.0 - 100.0 / (1.0 + MR10);
        MFI10.Name = "MFI10";

        var MR15 = MA(PMF, 39) / MA(NMF, 39);
        MR15.Name = "MR15";

        var MFI15 = 100.0 - 100.0 / (1.0 + MR15);
        MFI15.Name = "MFI15";

        var MR20 = MA(PMF, 52) / MA(NMF, 52);
        MR20.Name = "MR20";

        var MFI20 = 100.0 - 100.0 / (1.0 + MR20);
        MFI20.Name = "MFI20";

        var MR25 = MA(PMF, 65) / MA(NMF, 65);
        MR25.Name = "MR25";

        var MFI25 = 100.0 - 100.0 / (1.0 + MR25);
        MFI25.Name = "MFI25";

        var MR30 = MA(PMF, 78) / MA(NMF, 78);
        MR30.Name = "MR30";

        var MFI30 = 100.0 - 100.0 / (1.0 + MR30);
        MFI30.Name = "MFI30";

        var MR35 = MA(PMF, 91) / MA(NMF, 91);
        MR35.Name = "MR35";

        var MFI35 = 100.0 - 100.0 / (1.0 + MR35);
        MFI35.Name = "MFI35";

        var MR40 = MA(PMF, 104) / MA(NMF, 104);
        MR40.Name = "MR40";

        var MFI40 = 100.0 - 100.0 / (1.0 + MR40);
        MFI40.Name = "MFI40";

        var MR45 = MA(PMF, 117) / MA(NMF, 117);
        MR45.Name = "MR45";

        var MFI45 = 100.0 - 100.0 / (1.0 + MR45);
        MFI45.Name = "MFI45";

        var MR50 = MA(PMF, 130) / MA(NMF, 130);
        MR50.Name = "MR50";

        var MFI50 = 100.0 - 100.0 / (1.0 + MR50);
        MFI50.Name = "MFI50";

        // =IF(MFI5>=50,1,0)
        var A5 = IF(MFI5 >= 50.0, 1.0, 0.0);
        // A window votes 1 when its MFI is 50 or more, which for a positive ratio means positive
        // flow at least matches negative flow.
        A5.Name = "A5";

        // =IF(MFI10>=50,1,0)
        var A10 = IF(MFI10 >= 50.0, 1.0, 0.0);
        A10.Name = "A10";

        // =IF(MFI15>=50,1,0)
        var A15 = IF(MFI15 >= 50.0, 1.0, 0.0);
        A15.Name = "A15";

        // =IF(MFI20>=50,1,0)
        var A20 = IF(MFI20 >= 50.0, 1.0, 0.0);
        A20.Name = "A20";

        // =IF(MFI25>=50,1,0)
        var A25 = IF(MFI25 >= 50.0, 1.0, 0.0);
        A25.Name = "A25";

        // =IF(MFI30>=50,1,0)
        var A30 = IF(MFI30 >= 50.0, 1.0, 0.0);
        A30.Name = "A30";

        // =IF(MFI35>=50,1,0)
        var A35 = IF(MFI35 >= 50.0, 1.0, 0.0);
        A35.Name = "A35";

        // =IF(MFI40>=50,1,0)
        var A40 = IF(MFI40 >= 50.0, 1.0, 0.0);
        A40.Name = "A40";

        // =IF(MFI45>=50,1,0)
        var A45 = IF(MFI45 >= 50.0, 1.0, 0.0);
        A45.Name = "A45";

        // =IF(MFI50>=50,1,0)
        var A50 = IF(MFI50 >= 50.0, 1.0, 0.0);
        A50.Name = "A50";

        // =SUM(A5:A50)*10
        var Total = (
            A5 + 
            A10 + 
            A15+ 
            A20 + 
            A25 + 
            A30 + 
            A35 + 
            A40 + 
            A45 + 
            A50
        ) * 10.0;        
        // Sum of the ten votes times ten, for example four qualifying windows give 40.
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        var TotalA= MA(Total,3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // The level 50 corresponds to five of the ten windows voting 1, so a cross below marks the
        // bar where bullish windows fall to fewer than half.
        var crossabove = CROSSBELOW(Total, 50.0);
        crossabove.Name = "Event";
        crossabove.SetAttrs("width2,colorRed");

        // The package holds only the crossing series, named "Event" to match LongName.
        return new FormulaPackage(new[]
        {
            crossabove
        }, "");
    }

    public override string LongName
    {
        get { return "Event"; }
    }

    public override string Description
    {
        get { return ""; }
    }
}
