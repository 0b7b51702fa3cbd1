/*
 * Builds a Vortex-style trend vote over ten look-back lengths, 13 to 130 bars in steps of 13, and
 * returns one series that marks when that vote drops below half. For each length, the sum of |High
 * − previous Low| and the sum of |Low − previous High| are each divided by the sum of ATR(1) over
 * the same bars, giving a plus line and a minus line. Their difference scores 1 when it is not
 * negative. The ten scores times 10 form a Total from 0 to 100. Run packages only the bar-by-bar
 * crossing of Total below 50.
 */
namespace VALLATRO.HK {
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// HK Oracle Bands Vortex Osc 13 Thru 130 XB50 indicator formula.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Vortex_Osc_13_Thru_130_XB50 : FormulaBase {
        /// <summary>Initializes a new instance of the FML.HK.HK_Oracle_Bands_Vortex_Osc_13_Thru_130_XB50 class</summary>
        public HK_Oracle_Bands_Vortex_Osc_13_Thru_130_XB50() {
        }

        /// <summary>
        /// Calculates the indicator value(s) for a data provider containing price bar data.
        /// </summary>
        /// <param name="DP">Data provider</param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any series is built, since HIGH, LOW, CLOSE and the functions below
            // are evaluated against the base class's data provider.
            base.DataProvider = DP;
            // Denominator for the 13-bar pair: the ATR(1) values over the last 13 bars. VtxP5 and
            // VtxM5 share it, so both lines are scaled by the same range total.
            FormulaData trSum5 = SUM(ATR(1), 13);
            trSum5.Name = "trSum5";
            // The zero guard covers the whole ratio, so a flat stretch of bars, where the
            // true-range sum is zero, yields a clean 0.
            FormulaData vtxP5 = IF((trSum5 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 13) / trSum5);
            vtxP5.Name = "VtxP5";
            vtxP5.SetAttrs("ColorGreen");
            // Minus line: the distance from each low to the previous high. ABS keeps it positive
            // like the plus line, so the two are compared on the same scale.
            FormulaData vtxM5 = IF((trSum5 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 13) / trSum5);
            vtxM5.Name = "VtxM5";
            vtxM5.SetAttrs("ColorRed");
            // Positive when the plus line dominates: VtxP5 1.25 and VtxM5 0.9 give OST5 0.35. When
            // both lines hit the zero guard, OST5 is exactly 0, which the later vote counts as
            // non-negative.
            FormulaData ost5 = (vtxP5 - vtxM5);
            ost5.Name = "OST5";
            ost5.SetAttrs("Colorstick");
            // The same three steps repeat with look-backs 26, 39, and so on up to 130. In each
            // block the range sum and both reach sums must use the same length, or the ratios stop
            // comparing like totals.
            FormulaData trSum10 = SUM(ATR(1), 26);
            trSum10.Name = "trSum10";
            FormulaData vtxP10 = IF((trSum10 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 26) / trSum10);
            vtxP10.Name = "VtxP10";
            vtxP10.SetAttrs("ColorGreen");
            FormulaData vtxM10 = IF((trSum10 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 26) / trSum10);
            vtxM10.Name = "VtxM10";
            vtxM10.SetAttrs("ColorRed");
            FormulaData ost10 = (vtxP10 - vtxM10);
            ost10.Name = "OST10";
            ost10.SetAttrs("Colorstick");
            FormulaData trSum15 = SUM(ATR(1), 39);
            trSum15.Name = "trSum15";
            FormulaData vtxP15 = IF((trSum15 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 39) / trSum15);
            vtxP15.Name = "VtxP15";
            vtxP15.SetAttrs("ColorGreen");
            FormulaData vtxM15 = IF((trSum15 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 39) / trSum15);
            vtxM15.Name = "VtxM15";
            vtxM15.SetAttrs("ColorRed");
            FormulaData ost15 = (vtxP15 - vtxM15);
            ost15.Name = "OST15";
            ost15.SetAttrs("Colorstick");
            FormulaData trSum20 = SUM(ATR(1), 52);
            trSum20.Name = "trSum20";
            FormulaData vtxP20 = IF((trSum20 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 52) / trSum20);
            vtxP20.Name = "VtxP20";
            vtxP20.SetAttrs("ColorGreen");
            FormulaData vtxM20 = IF((trSum20 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 52) / trSum20);
            vtxM20.Name = "VtxM20";
            vtxM20.SetAttrs("ColorRed");
            FormulaData ost20 = (vtxP20 - vtxM20);
            ost20.Name = "OST20";
            ost20.SetAttrs("Colorstick");
            FormulaData trSum25 = SUM(ATR(1), 65);
            trSum25.Name = "trSum25";
            FormulaData vtxP25 = IF((trSum25 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 65) / trSum25);
            vtxP25.Name = "VtxP25";
            vtxP25.SetAttrs("ColorGreen");
            FormulaData vtxM25 = IF((trSum25 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 65) / trSum25);
            vtxM25.Name = "VtxM25";
            vtxM25.SetAttrs("ColorRed");
            FormulaData ost25 = (vtxP25 - vtxM25);
            ost25.Name = "OST25";
            ost25.SetAttrs("Colorstick");
            FormulaData trSum30 = SUM(ATR(1), 78);
            trSum30.Name = "trSum30";
            FormulaData vtxP30 = IF((trSum30 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 78) / trSum30);
            vtxP30.Name = "VtxP30";
            vtxP30.SetAttrs("ColorGreen");
            FormulaData vtxM30 = IF((trSum30 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 78) / trSum30);
            vtxM30.Name = "VtxM30";
            vtxM30.SetAttrs("ColorRed");
            FormulaData ost30 = (vtxP30 - vtxM30);
            ost30.Name = "OST30";
            ost30.SetAttrs("Colorstick");
            FormulaData trSum35 = SUM(ATR(1), 91);
            trSum35.Name = "trSum35";
            FormulaData vtxP35 = IF((trSum35 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 91) / trSum35);
            vtxP35.Name = "VtxP35";
            vtxP35.SetAttrs("ColorGreen");
            FormulaData vtxM35 = IF((trSum35 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 91) / trSum35);
            vtxM35.Name = "VtxM35";
            vtxM35.SetAttrs("ColorRed");
            FormulaData ost35 = (vtxP35 - vtxM35);
            ost35.Name = "OST35";
            ost35.SetAttrs("Colorstick");
            FormulaData trSum40 = SUM(ATR(1), 104);
            trSum40.Name = "trSum40";
            FormulaData vtxP40 = IF((trSum40 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 104) / trSum40);
            vtxP40.Name = "VtxP40";
            vtxP40.SetAttrs("ColorGreen");
            FormulaData vtxM40 = IF((trSum40 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 104) / trSum40);
            vtxM40.Name = "VtxM40";
            vtxM40.SetAttrs("ColorRed");
            FormulaData ost40 = (vtxP40 - vtxM40);
            ost40.Name = "OST40";
            ost40.SetAttrs("Colorstick");
            FormulaData trSum45 = SUM(ATR(1), 117);
            trSum45.Name = "trSum45";
            FormulaData vtxP45 = IF((trSum45 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 117) / trSum45);
            vtxP45.Name = "VtxP45";
            vtxP45.SetAttrs("ColorGreen");
            FormulaData vtxM45 = IF((trSum45 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 117) / trSum45);
            vtxM45.Name = "VtxM45";
            vtxM45.SetAttrs("ColorRed");
            FormulaData ost45 = (vtxP45 - vtxM45);
            ost45.Name = "OST45";
            ost45.SetAttrs("Colorstick");
            FormulaData trSum50 = SUM(ATR(1), 130);
            trSum50.Name = "trSum50";
            FormulaData vtxP50 = IF((trSum50 == 0), 0, SUM(ABS((HIGH - REF(LOW, 1))), 130) / trSum50);
            vtxP50.Name = "VtxP50";
            vtxP50.SetAttrs("ColorGreen");
            FormulaData vtxM50 = IF((trSum50 == 0), 0, SUM(ABS((LOW - REF(HIGH, 1))), 130) / trSum50);
            vtxM50.Name = "VtxM50";
            vtxM50.SetAttrs("ColorRed");
            FormulaData ost50 = (vtxP50 - vtxM50);
            ost50.Name = "OST50";
            ost50.SetAttrs("Colorstick");
            // Parameters of a fixed reference grid on Total's 0 to 100 scale. They are constants
            // rather than price-derived, so the grid does not move with the market.
            FormulaData width = ((FormulaData)11);
            width.Name = "width";
            FormulaData lowest = ((FormulaData)0);
            lowest.Name = "lowest";
            FormulaData highest = ((FormulaData)110);
            highest.Name = "highest";
            // (110 − 0) / 11 = 10, so each band sits 10 below the one above it.
            FormulaData bandWidth = ((highest - lowest) / width);
            bandWidth.Name = "BandWidth";
            // Counting down from 110 puts band1 at 100 and band11 at 0. The eleven lines therefore
            // land on every value Total can take: 0, 10, …, 100.
            FormulaData band1 = (highest - bandWidth);
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - bandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - bandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - bandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - bandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - bandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - bandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - bandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - bandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - bandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // Last step of the chain: 10 − 10 = 0. Changing width, lowest or highest shifts every
            // band, because each one is derived from the previous band.
            FormulaData band11 = (band10 - bandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Typical price, (High + Low + Close) / 3. For example, a bar with high 12, low 10 and
            // close 11 gives 11.
            FormulaData nowprice = (((HIGH + LOW) + CLOSE) / 3);
            nowprice.Name = "TYP";
            // Vote of the 13-bar pair: 1 when OST5 is zero or positive, else 0. Ties at zero,
            // including guarded flat stretches, count as up votes.
            FormulaData A5 = (IF((ost5 >= 0), 1, 0));
            A5.Name = "A5";
            FormulaData A10 = (IF((ost10 >= 0), 1, 0));
            A10.Name = "A10";
            FormulaData A15 = (IF((ost15 >= 0), 1, 0));
            A15.Name = "A15";
            FormulaData A20 = (IF((ost20 >= 0), 1, 0));
            A20.Name = "A20";
            FormulaData A25 = (IF((ost25 >= 0), 1, 0));
            A25.Name = "A25";
            FormulaData A30 = (IF((ost30 >= 0), 1, 0));
            A30.Name = "A30";
            FormulaData A35 = (IF((ost35 >= 0), 1, 0));
            A35.Name = "A35";
            FormulaData A40 = (IF((ost40 >= 0), 1, 0));
            A40.Name = "A40";
            FormulaData A45 = (IF((ost45 >= 0), 1, 0));
            A45.Name = "A45";
            FormulaData A50 = (IF((ost50 >= 0), 1, 0));
            A50.Name = "A50";
            // Ten 0/1 votes times 10 give 0 to 100 in steps of 10. For example, seven non-negative
            // differences make Total 70.
            FormulaData tota = (((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10));
            tota.Name = "Total";
            tota.SetAttrs("Width2,ColorBlack");
            // Average of the last three Total values, which damps single-bar vote flips. For
            // example, 70, 60 and 50 average to 60.
            FormulaData totAve = MA(tota, 3);
            totAve.Name = "TotalA";
            totAve.SetAttrs("Width2,ColorRed");
            // Total moves only in tens, so being below 50 means at most four of the ten
            // differences are non-negative. A move from 60 to 40 is one case that crosses the
            // line.
            FormulaData event1 = CROSSBELOW(tota, 50);
            event1.Name = "Event";
            event1.SetAttrs("width2,colorRed");
            // The event series is the single element of the array, so it is the only output a
            // caller receives from Run.
            return new FormulaPackage(new FormulaData[] {
                    event1}, "");
        }

        /// <summary>
        /// Long name of the formula/indicator
        /// </summary>
        public override string LongName { get {return  "Event";}}
        /// <summary>Indicator description</summary>
        public override string Description {
            // The description is empty. LongName reports "Event", the same name given to the one
            // series Run returns.
            get { return "";}
        }
    }
}
