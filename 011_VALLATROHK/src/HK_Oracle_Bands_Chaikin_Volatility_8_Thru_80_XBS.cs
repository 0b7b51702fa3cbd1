/*
 * Turns ten range-volatility readings into one event series that watches the score drop under its
 * own short average. For each length from 8 to 80 in steps of 8, it takes EMA of HIGH minus LOW
 * and its percent change against REF by the same length, and scores 1 when the change is not
 * negative. The ten scores, times 10, form Total. CROSSBELOW of Total against MA(Total, 3) is the
 * only series packaged.
 */
namespace VALLATRO.HK;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

[UserCategory("HK")]
public class HK_Oracle_Bands_Chaikin_Volatility_8_Thru_80_XBS : FormulaBase
{
    public HK_Oracle_Bands_Chaikin_Volatility_8_Thru_80_XBS()
    {
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        // The provider is set on the base class ahead of every series built from HIGH and LOW.
        DataProvider = DP;
        FormulaData EC5 = EMA(HIGH - LOW, 8);
        EC5.Name = "EC5";
        // Each length is used twice, as the EMA period and as the REF offset. For example, with 8,
        // EC5 at 1.5 against a REF value of 1.0 gives 50.
        FormulaData CV5 = (EC5 - REF(EC5, 8)) / REF(EC5, 8) * 100;
        CV5.Name = "CV5";
        FormulaData EC10 = EMA(HIGH - LOW, 16);
        EC10.Name = "EC10";
        FormulaData CV10 = (EC10 - REF(EC10, 16)) / REF(EC10, 16) * 100;
        CV10.Name = "CV10";
        FormulaData EC15 = EMA(HIGH - LOW, 24);
        EC15.Name = "EC15";
        FormulaData CV15 = (EC15 - REF(EC15, 24)) / REF(EC15, 24) * 100;
        CV15.Name = "CV15";
        FormulaData EC20 = EMA(HIGH - LOW, 32);
        EC20.Name = "EC20";
        FormulaData CV20 = (EC20 - REF(EC20, 32)) / REF(EC20, 32) * 100;
        CV20.Name = "CV20";
        FormulaData EC25 = EMA(HIGH - LOW, 40);
        EC25.Name = "EC25";
        FormulaData CV25 = (EC25 - REF(EC25, 40)) / REF(EC25, 40) * 100;
        CV25.Name = "CV25";
        FormulaData EC30 = EMA(HIGH - LOW, 48);
        EC30.Name = "EC30";
        FormulaData CV30 = (EC30 - REF(EC30, 48)) / REF(EC30, 48) * 100;
        CV30.Name = "CV30";
        FormulaData EC35 = EMA(HIGH - LOW, 56);
        EC35.Name = "EC35";
        FormulaData CV35 = (EC35 - REF(EC35, 56)) / REF(EC35, 56) * 100;
        CV35.Name = "CV35";
        FormulaData EC40 = EMA(HIGH - LOW, 64);
        EC40.Name = "EC40";
        FormulaData CV40 = (EC40 - REF(EC40, 64)) / REF(EC40, 64) * 100;
        CV40.Name = "CV40";
        FormulaData EC45 = EMA(HIGH - LOW, 72);
        EC45.Name = "EC45";
        FormulaData CV45 = (EC45 - REF(EC45, 72)) / REF(EC45, 72) * 100;
        CV45.Name = "CV45";
        FormulaData EC50 = EMA(HIGH - LOW, 80);
        EC50.Name = "EC50";
        FormulaData CV50 = (EC50 - REF(EC50, 80)) / REF(EC50, 80) * 100;
        CV50.Name = "CV50";
        // A change of exactly zero gives 1, so only falling readings score 0.
        FormulaData A5 = IF(CV5 >= 0, 1, 0);
        A5.Name = "A5";
        FormulaData A10 = IF(CV10 >= 0, 1, 0);
        A10.Name = "A10";
        FormulaData A15 = IF(CV15 >= 0, 1, 0);
        A15.Name = "A15";
        FormulaData A20 = IF(CV20 >= 0, 1, 0);
        A20.Name = "A20";
        FormulaData A25 = IF(CV25 >= 0, 1, 0);
        A25.Name = "A25";
        FormulaData A30 = IF(CV30 >= 0, 1, 0);
        A30.Name = "A30";
        FormulaData A35 = IF(CV35 >= 0, 1, 0);
        A35.Name = "A35";
        FormulaData A40 = IF(CV40 >= 0, 1, 0);
        A40.Name = "A40";
        FormulaData A45 = IF(CV45 >= 0, 1, 0);
        A45.Name = "A45";
        FormulaData A50 = IF(CV50 >= 0, 1, 0);
        A50.Name = "A50";
        // The score lies from 0 to 100 in steps of 10. For example, all ten lengths non-negative
        // gives 100 and none gives 0.
        FormulaData C = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        C.Name = "Total";
        C.SetAttrs("Width2,ColorBlack");
        // This 3-period MA of Total is the moving line that the event tests Total against.
        FormulaData TotalA = MA(C, 3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
        // This is the mirror of the CROSSABOVE test on the same two lines. Only this series
        // reaches the package.
        FormulaData XBS = CROSSBELOW(C, TotalA);
        XBS.Name = "Event";
        XBS.SetAttrs("ColorRed");

        FormulaPackage result = new FormulaPackage(new FormulaData[] { XBS }, "");

        return result;
    }

    public override string LongName { get { return @"Event"; } }

    public override string Description { get { return @""; } }
}
