/*
 * Run turns the bar data into a 0-to-100 style score and returns one signal series from it, under
 * the "HK" user category. First it sets the data provider. It then builds ten pairs of threshold
 * tests on this.C, using LLV and HHV windows from 3 to 30 bars in steps of 3, each offset by 2.0 ×
 * ATR(10). Each pair becomes a 1.0/0.0 series by comparing the pair's BARSSINCE values. The ten
 * series are summed and scaled into Total. The returned FormulaPackage holds only Event, the
 * CROSSBELOW of Total against the fixed level 50.0.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using System.ComponentModel;
    using JalveVel.Edge;
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_3_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_3_XB50()
        {
        }

        /// <summary>
        /// Returns the same string that Run assigns as the Name of Event, the only series it
        /// returns.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This assignment comes first so that the provider passed to this call is in place
            // before this.C, this.L, this.H and ATR are evaluated below.
            this.DataProvider = DP;
            // A5 is set where this.C is above LLV(this.L, 3) plus twice ATR(10). For example, with
            // LLV at 100 and ATR at 1.5, the line is 103, so a value of 103.5 sets A5.
            FormulaData A5 = (this.C > (FormulaBase.LLV(this.L, 3.0) + (2.0 * this.ATR(10.0))));
            (A5).Name = "A5";
            // B5 is the mirror test, under HHV(this.H, 3) minus twice ATR(10). For example, with
            // HHV at 110 and ATR at 1.5, the line is 107, so 106 sets B5.
            FormulaData B5 = (this.C < (FormulaBase.HHV(this.H, 3.0) - (2.0 * this.ATR(10.0))));
            (B5).Name = "B5";
            // The strict < picks 1.0 only when A5's BARSSINCE value is smaller than B5's. For
            // example, 2 against 5 gives 1.0. Equal values, as when both tests hold on the same
            // bar, give 0.0.
            FormulaData AB5 = FormulaBase.IF(FormulaBase.BARSSINCE(A5) < FormulaBase.BARSSINCE(B5), 1.0, 0.0);
            (AB5).Name = "AB5";
            (AB5).SetAttrs("Colorstick");
            // The next nine blocks repeat the A/B/AB pattern with windows 6, 9, 12 … 30. The
            // numeric suffix is not the window (A10 uses 6, A50 uses 30). ATR(10) and the 2.0
            // multiplier are the same in every block.
            FormulaData A10 = (this.C > (FormulaBase.LLV(this.L, 6.0) + (2.0 * this.ATR(10.0))));
            (A10).Name = "A10";
            FormulaData B10 = (this.C < (FormulaBase.HHV(this.H, 6.0) - (2.0 * this.ATR(10.0))));
            (B10).Name = "B10";
            FormulaData AB10 = FormulaBase.IF(FormulaBase.BARSSINCE(A10) < FormulaBase.BARSSINCE(B10), 1.0, 0.0);
            (AB10).Name = "AB10";
            (AB10).SetAttrs("Colorstick");
            FormulaData A15 = (this.C > (FormulaBase.LLV(this.L, 9.0) + (2.0 * this.ATR(10.0))));
            (A15).Name = "A15";
            FormulaData B15 = (this.C < (FormulaBase.HHV(this.H, 9.0) - (2.0 * this.ATR(10.0))));
            (B15).Name = "B15";
            FormulaData AB15 = FormulaBase.IF(FormulaBase.BARSSINCE(A15) < FormulaBase.BARSSINCE(B15), 1.0, 0.0);
            (AB15).Name = "AB15";
            (AB15).SetAttrs("Colorstick");
            FormulaData A20 = (this.C > (FormulaBase.LLV(this.L, 12.0) + (2.0 * this.ATR(10.0))));
            (A20).Name = "A20";
            FormulaData B20 = (this.C < (FormulaBase.HHV(this.H, 12.0) - (2.0 * this.ATR(10.0))));
            (B20).Name = "B20";
            FormulaData AB20 = FormulaBase.IF(FormulaBase.BARSSINCE(A20) < FormulaBase.BARSSINCE(B20), 1.0, 0.0);
            (AB20).Name = "AB20";
            (AB20).SetAttrs("Colorstick");
            FormulaData A25 = (this.C > (FormulaBase.LLV(this.L, 15.0) + (2.0 * this.ATR(10.0))));
            (A25).Name = "A25";
            FormulaData B25 = (this.C < (FormulaBase.HHV(this.H, 15.0) - (2.0 * this.ATR(10.0))));
            (B25).Name = "B25";
            FormulaData AB25 = FormulaBase.IF(FormulaBase.BARSSINCE(A25) < FormulaBase.BARSSINCE(B25), 1.0, 0.0);
            (AB25).Name = "AB25";
            (AB25).SetAttrs("Colorstick");
            FormulaData A30 = (this.C > (FormulaBase.LLV(this.L, 18.0) + (2.0 * this.ATR(10.0))));
            (A30).Name = "A30";
            FormulaData B30 = (this.C < (FormulaBase.HHV(this.H, 18.0) - (2.0 * this.ATR(10.0))));
            (B30).Name = "B30";
            FormulaData AB30 = FormulaBase.IF(FormulaBase.BARSSINCE(A30) < FormulaBase.BARSSINCE(B30), 1.0, 0.0);
            (AB30).Name = "AB30";
            (AB30).SetAttrs("Colorstick");
            FormulaData A35 = (this.C > (FormulaBase.LLV(this.L, 21.0) + (2.0 * this.ATR(10.0))));
            (A35).Name = "A35";
            FormulaData B35 = (this.C < (FormulaBase.HHV(this.H, 21.0) - (2.0 * this.ATR(10.0))));
            (B35).Name = "B35";
            FormulaData AB35 = FormulaBase.IF(FormulaBase.BARSSINCE(A35) < FormulaBase.BARSSINCE(B35), 1.0, 0.0);
            (AB35).Name = "AB35";
            (AB35).SetAttrs("Colorstick");
            FormulaData A40 = (this.C > (FormulaBase.LLV(this.L, 24.0) + (2.0 * this.ATR(10.0))));
            (A40).Name = "A40";
            FormulaData B40 = (this.C < (FormulaBase.HHV(this.H, 24.0) - (2.0 * this.ATR(10.0))));
            (B40).Name = "B40";
            FormulaData AB40 = FormulaBase.IF(FormulaBase.BARSSINCE(A40) < FormulaBase.BARSSINCE(B40), 1.0, 0.0);
            (AB40).Name = "AB40";
            (AB40).SetAttrs("Colorstick");
            FormulaData A45 = (this.C > (FormulaBase.LLV(this.L, 27.0) + (2.0 * this.ATR(10.0))));
            (A45).Name = "A45";
            FormulaData B45 = (this.C < (FormulaBase.HHV(this.H, 27.0) - (2.0 * this.ATR(10.0))));
            (B45).Name = "B45";
            FormulaData AB45 = FormulaBase.IF(FormulaBase.BARSSINCE(A45) < FormulaBase.BARSSINCE(B45), 1.0, 0.0);
            (AB45).Name = "AB45";
            (AB45).SetAttrs("Colorstick");
            FormulaData A50 = (this.C > (FormulaBase.LLV(this.L, 30.0) + (2.0 * this.ATR(10.0))));
            (A50).Name = "A50";
            FormulaData B50 = (this.C < (FormulaBase.HHV(this.H, 30.0) - (2.0 * this.ATR(10.0))));
            (B50).Name = "B50";
            FormulaData AB50 = FormulaBase.IF(FormulaBase.BARSSINCE(A50) < FormulaBase.BARSSINCE(B50), 1.0, 0.0);
            (AB50).Name = "AB50";
            (AB50).SetAttrs("Colorstick");
            // Ten series are summed and then multiplied by 10.0. For example, with seven AB terms
            // at 1.0 and three at 0.0, Total is 70.
            FormulaData Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10.0;
            (Total).Name = "Total";
            (Total).SetAttrs("width2,ColorBlack");
            // TotalA is MA of Total with 3.0. It is named and styled but is not placed in the
            // returned package.
            FormulaData TotalA = FormulaBase.MA(Total, 3.0);
            (TotalA).Name = "TotalA";
            (TotalA).SetAttrs("Width2,ColorRed");
            // Because Total moves in steps of 10 when each AB term is 1.0 or 0.0, a move from 60
            // to 40 passes the 50.0 level. A move from 70 to 60 does not.
            FormulaData Event = FormulaBase.CROSSBELOW(Total, 50.0);
            (Event).Name = "Event";
            (Event).SetAttrs("ColorRed");
            // The array holds only Event. The AB series, Total and TotalA are not part of what the
            // caller receives from this package.
            return new FormulaPackage(new[]
            {(Event)}, "");
        }

        /// <summary>
        /// Returns an empty string, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
