/*
 * Builds ten composite oscillators from closing prices, sums their 0/1 flags into a 0–100 Total,
 * and signals when Total falls below its own 3-bar moving average. Each composite averages an RSI
 * of C, an RSI of STREAK(C) and a shared percent rank of the one-bar percent change, then is
 * tested against 50. Run builds the series in dependency order and returns only the event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK

{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Connors_RSI_8_Thru_80_XBS()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {

            // Set first, so that C and every series derived from it in this call come from the
            // given provider.
            base.DataProvider = DP;
            // Close RSI periods go from 8 to 80 in steps of 8, and streak periods go 4, 8, then up
            // by 8 to 72. The numbers in the names are labels, not periods.
            FormulaData RSI5Formula = RSI(C, 8);
            RSI5Formula.Name = "RSI5";
            FormulaData RSISTREAK3Formula = RSI(STREAK(C), 4);
            RSISTREAK3Formula.Name = "RSISTREAK3";
            FormulaData RSI10Formula = RSI(C, 16);
            RSI10Formula.Name = "RSI10";
            FormulaData RSISTREAK5Formula = RSI(STREAK(C), 8);
            RSISTREAK5Formula.Name = "RSISTREAK5";
            FormulaData RSI15Formula = RSI(C, 24);
            RSI15Formula.Name = "RSI15";
            FormulaData RSISTREAK10Formula = RSI(STREAK(C), 16);
            RSISTREAK10Formula.Name = "RSISTREAK10";
            FormulaData RSI20Formula = RSI(C, 32);
            RSI20Formula.Name = "RSI20";
            FormulaData RSISTREAK15Formula = RSI(STREAK(C), 24);
            RSISTREAK15Formula.Name = "RSISTREAK15";
            FormulaData RSI25Formula = RSI(C, 40);
            RSI25Formula.Name = "RSI25";
            FormulaData RSISTREAK20Formula = RSI(STREAK(C), 32);
            RSISTREAK20Formula.Name = "RSISTREAK20";
            FormulaData RSI30Formula = RSI(C, 48);
            RSI30Formula.Name = "RSI30";
            FormulaData RSISTREAK25Formula = RSI(STREAK(C), 40);
            RSISTREAK25Formula.Name = "RSISTREAK25";
            FormulaData RSI35Formula = RSI(C, 56);
            RSI35Formula.Name = "RSI35";
            FormulaData RSISTREAK30Formula = RSI(STREAK(C), 48);
            RSISTREAK30Formula.Name = "RSISTREAK30";
            FormulaData RSI40Formula = RSI(C, 64);
            RSI40Formula.Name = "RSI40";
            FormulaData RSISTREAK35Formula = RSI(STREAK(C), 56);
            RSISTREAK35Formula.Name = "RSISTREAK35";
            FormulaData RSI45Formula = RSI(C, 72);
            RSI45Formula.Name = "RSI45";
            FormulaData RSISTREAK40Formula = RSI(STREAK(C), 64);
            RSISTREAK40Formula.Name = "RSISTREAK40";
            FormulaData RSI50Formula = RSI(C, 80);
            RSI50Formula.Name = "RSI50";
            FormulaData RSISTREAK45Formula = RSI(STREAK(C), 72);
            RSISTREAK45Formula.Name = "RSISTREAK45";
            // Percent change against the previous close. A close of 51 after 50 gives 100 * 1 / 50
            // = 2.
            FormulaData PCTCHGFormula = 100 * (C - REF(C, 1)) / REF(C, 1);
            PCTCHGFormula.Name = "PCTCHG";
            // A 100-bar percent rank of that change, computed once and added into all ten
            // composites.
            FormulaData PRANKFormula = PCTRANK(PCTCHGFormula, 100);
            PRANKFormula.Name = "PRANK";
            // Mean of three terms. CONNORSRSI5 uses RSI periods 8 and 4 and CONNORSRSI50 uses 80
            // and 72; the other composites step between these by 8.
            FormulaData CONNORSRSI5Formula = (RSI5Formula + RSISTREAK3Formula + PRANKFormula) / 3;
            CONNORSRSI5Formula.Name = "CONNORSRSI5";
            FormulaData CONNORSRSI10Formula = (RSI10Formula + RSISTREAK5Formula + PRANKFormula) / 3;
            CONNORSRSI10Formula.Name = "CONNORSRSI10";
            FormulaData CONNORSRSI15Formula = (RSI15Formula + RSISTREAK10Formula + PRANKFormula) / 3;
            CONNORSRSI15Formula.Name = "CONNORSRSI15";
            FormulaData CONNORSRSI20Formula = (RSI20Formula + RSISTREAK15Formula + PRANKFormula) / 3;
            CONNORSRSI20Formula.Name = "CONNORSRSI20";
            FormulaData CONNORSRSI25Formula = (RSI25Formula + RSISTREAK20Formula + PRANKFormula) / 3;
            CONNORSRSI25Formula.Name = "CONNORSRSI25";
            FormulaData CONNORSRSI30Formula = (RSI30Formula + RSISTREAK25Formula + PRANKFormula) / 3;
            CONNORSRSI30Formula.Name = "CONNORSRSI30";
            FormulaData CONNORSRSI35Formula = (RSI35Formula + RSISTREAK30Formula + PRANKFormula) / 3;
            CONNORSRSI35Formula.Name = "CONNORSRSI35";
            FormulaData CONNORSRSI40Formula = (RSI40Formula + RSISTREAK35Formula + PRANKFormula) / 3;
            CONNORSRSI40Formula.Name = "CONNORSRSI40";
            FormulaData CONNORSRSI45Formula = (RSI45Formula + RSISTREAK40Formula + PRANKFormula) / 3;
            CONNORSRSI45Formula.Name = "CONNORSRSI45";
            FormulaData CONNORSRSI50Formula = (RSI50Formula + RSISTREAK45Formula + PRANKFormula) / 3;
            CONNORSRSI50Formula.Name = "CONNORSRSI50";
            // The comparison is >=, so a composite sitting exactly on 50 counts as 1.
            FormulaData A5Formula = IF(CONNORSRSI5Formula >= 50, 1, 0);
            A5Formula.Name = "A5";
            FormulaData A10Formula = IF(CONNORSRSI10Formula >= 50, 1, 0);
            A10Formula.Name = "A10";
            FormulaData A15Formula = IF(CONNORSRSI15Formula >= 50, 1, 0);
            A15Formula.Name = "A15";
            FormulaData A20Formula = IF(CONNORSRSI20Formula >= 50, 1, 0);
            A20Formula.Name = "A20";
            FormulaData A25Formula = IF(CONNORSRSI25Formula >= 50, 1, 0);
            A25Formula.Name = "A25";
            FormulaData A30Formula = IF(CONNORSRSI30Formula >= 50, 1, 0);
            A30Formula.Name = "A30";
            FormulaData A35Formula = IF(CONNORSRSI35Formula >= 50, 1, 0);
            A35Formula.Name = "A35";
            FormulaData A40Formula = IF(CONNORSRSI40Formula >= 50, 1, 0);
            A40Formula.Name = "A40";
            FormulaData A45Formula = IF(CONNORSRSI45Formula >= 50, 1, 0);
            A45Formula.Name = "A45";
            FormulaData A50Formula = IF(CONNORSRSI50Formula >= 50, 1, 0);
            A50Formula.Name = "A50";
            // Total counts the composites at or above 50 and multiplies by 10. Six of ten gives
            // 60, and all ten give 100.
            FormulaData TOTALFormula = (A5Formula + A10Formula + A15Formula + A20Formula + A25Formula + A30Formula + A35Formula + A40Formula + A45Formula + A50Formula) * 10;
            TOTALFormula.Name = "Total";
            TOTALFormula.SetAttrs("width2,ColorBlack");
            // The 3-bar average that the event compares against. Totals of 70, 80 and 90 average
            // to 80.
            FormulaData TOTALA = MA(TOTALFormula, 3);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width2,ColorRed");
            // Total is compared with its own average, not a fixed level. After Totals of 70, 80
            // and 90 (average 80), a Total of 60 makes the average (80 + 90 + 60) / 3 ≈ 76.7, so
            // Total goes from above its average to below it.
            FormulaData EventFormula = CROSSBELOW(TOTALFormula, TOTALA);
            EventFormula.Name = "Event";
            EventFormula.SetAttrs("ColorRed");
            // Only the event series is returned; Total and TotalA set drawing attributes but are
            // not in the package.
            return new FormulaPackage(new FormulaData[] { EventFormula }, "");
        }

        /// <summary>
        /// This class uses the same long name as the other classes here, so the class name is what
        /// identifies it.
        /// </summary>
        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }

    }
}
