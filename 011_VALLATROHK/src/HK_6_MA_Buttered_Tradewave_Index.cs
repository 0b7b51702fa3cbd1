/*
 * Measures how far the close sits from each of six BUTTERWORTHFILTER_2POLE series of the
 * open-close midpoint, as a fraction of the close, and draws the six results as an oscillator
 * around a zero line. The distances are grouped in the same pairs as the other HK_6_MA formulas
 * (lengths 5 and 12, 8 and 9, 34 and 50). Each pair gets two FILLRGN regions, one for each
 * ordering of its two lines. The package holds the six distances, the six fills and the zero line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_6_MA_Buttered_Tradewave_Index : FormulaBase
    {
        public HK_6_MA_Buttered_Tradewave_Index()
        {
        }

    
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            FormulaData EM1 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 5);
            EM1.Name = ("EM1");
            EM1.SetAttrs("width2,ColorGreen");
            FormulaData EM2 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12);
            EM2.Name = ("EM2");
            EM2.SetAttrs("Width2,ColorRed");
            FormulaData EM3 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 8);
            EM3.Name = ("EM3");
            EM3.SetAttrs("Width2,ColorDarkGreen");
            FormulaData EM4 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 9);
            EM4.Name = ("EM4");
            EM4.SetAttrs("Width2,ColorDarkRed");
            FormulaData EM5 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 34);
            EM5.Name = ("EM5");
            EM5.SetAttrs("Width2,ColorBlue");
            FormulaData EM6 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 50);
            EM6.Name = ("EM6");
            EM6.SetAttrs("Width3,ColorBlack");
            // Dividing by CLOSE makes the distance relative instead of in price units. Example:
            // close 100 and EM1 98 give (100 - 98) / 100 = 0.02; close 50 and EM1 51 give -0.02,
            // so the value is negative whenever the close is under its line.
            FormulaData IDX1 = (this.CLOSE - EM1) / this.CLOSE;
            IDX1.Name = ("IDX1");
            IDX1.SetAttrs("width2,ColorGreen");
            FormulaData IDX2 = (this.CLOSE - EM2) / this.CLOSE;
            IDX2.Name = ("IDX2");
            IDX2.SetAttrs("width2,ColorRed");
            FormulaData IDX3 = (this.CLOSE - EM3) / this.CLOSE;
            IDX3.Name = ("IDX3");
            IDX3.SetAttrs("width2,ColorDarkGreen");
            FormulaData IDX4 = (this.CLOSE - EM4) / this.CLOSE;
            IDX4.Name = ("IDX4");
            IDX4.SetAttrs("width2,ColorDarkGreen");
            FormulaData IDX5 = (this.CLOSE - EM5) / this.CLOSE;
            IDX5.Name = ("IDX5");
            IDX5.SetAttrs("width2,ColorBlue");
            FormulaData IDX6 = (this.CLOSE - EM6) / this.CLOSE;
            IDX6.Name = ("IDX6");
            IDX6.SetAttrs("width2,ColorBlack");
            // Value text is hidden for the six oscillator lines; the fills get no SETTEXTVISIBLE
            // call.
            this.SETTEXTVISIBLE(IDX1, false);
            this.SETTEXTVISIBLE(IDX2, false);
            this.SETTEXTVISIBLE(IDX3, false);
            this.SETTEXTVISIBLE(IDX4, false);
            this.SETTEXTVISIBLE(IDX5, false);
            this.SETTEXTVISIBLE(IDX6, false);
            FormulaData Mx1 = FormulaBase.MAX(IDX1, IDX2);
            Mx1.Name = ("Mx1");
            FormulaData Mn1 = FormulaBase.MIN(IDX1, IDX2);
            Mn1.Name = ("Mn1");
            FormulaData Mx2 = FormulaBase.MAX(IDX3, IDX4);
            Mx2.Name = ("Mx2");
            FormulaData Mn2 = FormulaBase.MIN(IDX3, IDX4);
            Mn2.Name = ("Mn2");
            FormulaData Mx3 = FormulaBase.MAX(IDX5, IDX6);
            Mx3.Name = ("Mx3");
            FormulaData Mn3 = FormulaBase.MIN(IDX5, IDX6);
            Mn3.Name = ("Mn3");
            // Each pair has two fills with opposite strict conditions: Z1 covers bars where IDX1 <
            // IDX2 and Z2 covers bars where IDX2 < IDX1. Each bar of the pair is therefore painted
            // by at most one of them, and bars with equal values are painted by neither.
            FormulaData Z1 = this.FILLRGN(IDX1 < IDX2, IDX1, IDX2);
            Z1.SetAttrs("Brush#30008000");
            FormulaData Z2 = this.FILLRGN(IDX2 < IDX1, IDX2, IDX1);
            Z2.SetAttrs("Brush#30FF0000");
            FormulaData Z3 = this.FILLRGN(IDX3 < IDX4, IDX3, IDX4);
            Z3.SetAttrs("Brush#70008000");
            FormulaData Z4 = this.FILLRGN(IDX4 < IDX3, IDX4, IDX3);
            Z4.SetAttrs("Brush#70FF0000");
            FormulaData Z5 = this.FILLRGN(IDX5 < IDX6, IDX5, IDX6);
            Z5.SetAttrs("Brush#300000FF");
            FormulaData Z6 = this.FILLRGN(IDX6 < IDX5, IDX6, IDX5);
            Z6.SetAttrs("Brush#30FF8C00");
            // Assigning the constant 0 to a FormulaData gives a flat reference line. An IDX series
            // crosses it on the bars where the close crosses that filter line.
            FormulaData Z = 0;
            Z.Name = ("Z");
            Z.SetAttrs("width3,ColorBlack");
            this.SETTEXTVISIBLE(Z, false);
            return new FormulaPackage(new FormulaData[]
          {
            IDX1,
            IDX2,
            IDX3,
            IDX4,
            IDX5,
            IDX6,
            Z1,
            Z2,
            Z3,
            Z4,
            Z5,
            Z6,
            Z
          }, "");
        }
        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return ""; } }
    }
}
