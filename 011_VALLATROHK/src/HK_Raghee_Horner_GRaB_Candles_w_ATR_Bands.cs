/*
 * Builds EMA lines of the high, close and low over L1 bars and stacks bands above and below each
 * one, four on each side, at 1.618, 2.618, 4.25 and 6.85 times a smoothed ATR. Run computes TR
 * once and every band reuses it, so all twelve bands on a side widen and narrow together. Only the
 * close-based bands are joined by FILLRGN zones, which work outward from Cen in both directions.
 * The package returns the three EMA lines, all twenty-four bands, Cen and the eight zones.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Raghee_Horner_GRaB_Candles_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// EMA length for HB, CB and LB, read directly by Run; the constructor registers a Double
        /// parameter of the same name through AddParam.
        /// </summary>
        public double L1;
        public HK_Raghee_Horner_GRaB_Candles_w_ATR_Bands()
        {
            this.AddParam("L1", "64", "32", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // HB, CB and LB all use L1, so the three lines differ only in which price feeds EMA.
            FormulaData HB =  (FormulaBase.EMA(this.HIGH, L1));
            HB.Name = ("HB");
            HB.SetAttrs("width2,ColorGreen");
            FormulaData CB =  (FormulaBase.EMA(this.CLOSE, L1));
            CB.Name = ("CB");
            CB.SetAttrs("width2,ColorBlue");
            FormulaData LB =  (FormulaBase.EMA(this.LOW, L1));
            LB.Name = ("LB");
            LB.SetAttrs("width2,ColorRed");
            // ATR over 25 bars, multiplied by 1, is averaged by MA over 50 bars into TR, the
            // single width unit for every band.
            FormulaData A = (1 * this.ATR(25));
            A.Name = ("A");
            FormulaData TR = ( FormulaBase.MA(A, 50));
            TR.Name = ("TR");
            // Each band is its base line plus a multiplier times TR. Example: CB 100 and TR 2 give
            // UB4C = 100 + 6.85 * 2 = 113.7, and by the same rule UB3C 108.5, UB2C 105.236 and
            // UB1C 103.236.
            FormulaData UB4H =  (HB + (6.850) * TR);
            UB4H.Name = ("UB4H");
            UB4H.SetAttrs("width2,colorGreen");
            FormulaData UB4C =  (CB + (6.850) * TR);
            UB4C.Name = ("UB4C");
            UB4C.SetAttrs("width2,colorBlue");
            FormulaData UB4L =  (LB + (6.850) * TR);
            UB4L.Name = ("UB4L");
            UB4L.SetAttrs("width2,colorRed");
            this.SETTEXTVISIBLE(UB4H, false);
            this.SETTEXTVISIBLE(UB4C, false);
            this.SETTEXTVISIBLE(UB4L, false);
            FormulaData UB3H =  (HB + (4.25) * TR);
            UB3H.Name = ("UB3H");
            UB3H.SetAttrs("width2,ColorGreen");
            FormulaData UB3C =  (CB + (4.25) * TR);
            UB3C.Name = ("UB3C");
            UB3C.SetAttrs("width2,ColorBlue");
            FormulaData UB3L =  (LB + (4.25) * TR);
            UB3L.Name = ("UB3L");
            UB3L.SetAttrs("width2,ColorRed");
            this.SETTEXTVISIBLE(UB3H, false);
            this.SETTEXTVISIBLE(UB3C, false);
            this.SETTEXTVISIBLE(UB3L, false);
            FormulaData UB2H =  (HB + (2.618) * TR);
            UB2H.Name = ("UB2H");
            UB2H.SetAttrs("width2,ColorGreen");
            FormulaData UB2C =  (CB + (2.618) * TR);
            UB2C.Name = ("UB2C");
            UB2C.SetAttrs("width2,ColorBlue");
            FormulaData UB2L =  (LB + (2.618) * TR);
            UB2L.Name = ("UB2L");
            UB2L.SetAttrs("width2,ColorRed");
            this.SETTEXTVISIBLE(UB2H, false);
            this.SETTEXTVISIBLE(UB2C, false);
            this.SETTEXTVISIBLE(UB2L, false);
            FormulaData UB1H =  (HB + (1.618) * TR);
            UB1H.Name = ("UB1H");
            UB1H.SetAttrs("width2,ColorGreen");
            FormulaData UB1C =  (CB + (1.618) * TR);
            UB1C.Name = ("UB1C");
            UB1C.SetAttrs("width2,ColorBlue");
            FormulaData UB1L =  (LB + (1.618) * TR);
            UB1L.Name = ("UB1L");
            UB1L.SetAttrs("width2,ColorRed");
            this.SETTEXTVISIBLE(UB1H, false);
            this.SETTEXTVISIBLE(UB1C, false);
            this.SETTEXTVISIBLE(UB1L, false);
            // Cen takes CB's values through Clone and is styled on its own (Width4, text hidden),
            // while CB stays at width2.
            FormulaData Cen =  (CB.Clone());
            Cen.Name = ("Cen");
            Cen.SetAttrs("Width4,ColorBlue");
            this.SETTEXTVISIBLE(Cen, false);
            // Lower bands mirror the upper ones by subtraction. With CB 100 and TR 2, LB1C is
            // 96.764, LB2C 94.764, LB3C 91.5 and LB4C 86.3, each as far below its base as the
            // matching upper band is above it.
            FormulaData LB1H =  (HB - (1.618) * TR);
            LB1H.Name = ("LB1H");
            LB1H.SetAttrs("width2,ColorGreen");
            FormulaData LB1C =  (CB - (1.618) * TR);
            LB1C.Name = ("LB1C");
            LB1C.SetAttrs("width2,ColorBlue");
            FormulaData LB1L =  (LB - (1.618) * TR);
            LB1L.Name = ("LB1L");
            LB1L.SetAttrs("width2,ColorRed");
            this.SETTEXTVISIBLE(LB1H, false);
            this.SETTEXTVISIBLE(LB1C, false);
            this.SETTEXTVISIBLE(LB1L, false);
            FormulaData LB2H =  (HB - (2.618) * TR);
            LB2H.Name = ("LB2H");
            LB2H.SetAttrs("width2,ColorGreen");
            FormulaData LB2C =  (CB - (2.618) * TR);
            LB2C.Name = ("LB2C");
            LB2C.SetAttrs("width2,ColorBlue");
            FormulaData LB2L =  (LB - (2.618) * TR);
            LB2L.Name = ("LB2L");
            LB2L.SetAttrs("width2,ColorRed");
            this.SETTEXTVISIBLE(LB2H, false);
            this.SETTEXTVISIBLE(LB2C, false);
            this.SETTEXTVISIBLE(LB2L, false);
            FormulaData LB3H =  (HB - (4.25) * TR);
            LB3H.Name = ("LB3H");
            LB3H.SetAttrs("width2,ColorGreen");
            FormulaData LB3C =  (CB - (4.25) * TR);
            LB3C.Name = ("LB3C");
            LB3C.SetAttrs("width2,ColorBlue");
            FormulaData LB3L =  (LB - (4.25) * TR);
            LB3L.Name = ("LB3L");
            LB3L.SetAttrs("width2,ColorRed");
            this.SETTEXTVISIBLE(LB3H, false);
            this.SETTEXTVISIBLE(LB3C, false);
            this.SETTEXTVISIBLE(LB3L, false);
            FormulaData LB4H =  (HB - (6.850) * TR);
            LB4H.Name = ("LB4H");
            LB4H.SetAttrs("width2,ColorGreen");
            FormulaData LB4C =  (CB - (6.850) * TR);
            LB4C.Name = ("LB4C");
            LB4C.SetAttrs("width2,ColorBlue");
            FormulaData LB4L =  (LB - (6.850) * TR);
            LB4L.Name = ("LB4L");
            LB4L.SetAttrs("width2,ColorRed");
            this.SETTEXTVISIBLE(LB4H, false);
            this.SETTEXTVISIBLE(LB4C, false);
            this.SETTEXTVISIBLE(LB4L, false);
            // Zones join only neighbouring close-based bands. Z1 to Z4 step upward from Cen
            // through UB1C to UB4C, and Z5 to Z8 step downward through LB1C to LB4C. Each call
            // passes its inner band as both the condition and the first boundary.
            FormulaData Z1 = this.FILLRGN(Cen, Cen, UB1C);
            Z1.SetAttrs("ExtendLR,Brush#1598FB98");
            FormulaData Z2 = this.FILLRGN(UB1C, UB1C, UB2C);
            Z2.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData Z3 = this.FILLRGN(UB2C, UB2C, UB3C);
            Z3.SetAttrs("ExtendLR,Brush#15EEE8AA");
            FormulaData Z4 = this.FILLRGN(UB3C, UB3C, UB4C);
            Z4.SetAttrs("ExtendLR,Brush#2587CEFA");
            FormulaData Z5 = this.FILLRGN(Cen, Cen, LB1C);
            // Each downward zone repeats the SetAttrs string of the upward zone at the same
            // distance, so the shading is symmetric about Cen.
            Z5.SetAttrs("ExtendLR,Brush#1598FB98");
            FormulaData Z6 = this.FILLRGN(LB1C, LB1C, LB2C);
            Z6.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData Z7 = this.FILLRGN(LB2C, LB2C, LB3C);
            Z7.SetAttrs("ExtendLR,Brush#15EEE8AA");
            FormulaData Z8 = this.FILLRGN(LB3C, LB3C, LB4C);
            Z8.SetAttrs("ExtendLR,Brush#2587CEFA");
            // The returned order runs from the three EMA lines through the bands from top to
            // bottom with Cen in the middle, then the eight zones; A and TR are not returned.
            return new FormulaPackage(new FormulaData[]
          {
            HB,
            CB,
            LB,
            UB4H,
            UB4C,
            UB4L,
            UB3H,
            UB3C,
            UB3L,
            UB2H,
            UB2C,
            UB2L,
            UB1H,
            UB1C,
            UB1L,
            Cen,
            LB1H,
            LB1C,
            LB1L,
            LB2H,
            LB2C,
            LB2L,
            LB3H,
            LB3C,
            LB3L,
            LB4H,
            LB4C,
            LB4L,
            Z1,
            Z2,
            Z3,
            Z4,
            Z5,
            Z6,
            Z7,
            Z8
          }, "");
        }

        public override string LongName { get { return "Price"; } }

        public override string Description { get { return ""; } }
    }



}
