/*
 * Draws a momentum oscillator whose slow EMA periods default to 233 and 377, and colours it by
 * state. Run reads N1–N3 as EMA periods and takes two fast–slow EMA gaps, each reduced by its own
 * EMA over its slow period. Their difference forms DATA1, which four series split by sign and by
 * rise or fall against the previous bar to drive four fills. The constructor registers the three
 * integer periods with their ranges.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Timers;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Wave_C_Long_Term_Momentum : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;

        public HK_Wave_C_Long_Term_Momentum()
            : base()
        {
            AddParam("N1", "8", "0", "300", "", FormulaParamType.INT);
            AddParam("N2", "233", "0", "500", "", FormulaParamType.INT);
            AddParam("N3", "377", "0", "600", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // HK_Wave_C_Long_Term_Momentum
            //
            // HK_Wave_C_Long_Term_Momentum: Osc
            // C1 = EMA(CLOSE,N1)-EMA(CLOSE,N2);
            // C1C = C1-EMA(C1,N2);COLORTEAL;LINETHICK2
            // C2 = EMA(CLOSE,N1)-EMA(CLOSE,N3);
            // C2C = C2-EMA(C2,N3);COLORDARKBLUE;LINETHICK2
            // ZL:0,COLORBLACK;LINETHICK2;
            // DATA1:C2C-C1C,COLORBLACK,LINETHICK2;
            // CON1:DATA1>=0;
            // CON2:DATA1<0;
            // CON3:DATA1>REF(DATA1,1);
            // CON4:DATA1<REF(DATA1,1);
            // BULLRISE:=IF(CON1 AND CON3,DATA1,0),COLORBLACK,LINETHICK2;
            // BULLFALL:=IF(CON1 AND CON4,DATA1,0),COLORBLACK,LINETHICK2;
            // BEARFALL:=IF(CON2 AND CON4,DATA1,0),COLORBLACK,LINETHICK2;
            // BEARRISE:=IF(CON2 AND CON3,DATA1,0),COLORBLACK,LINETHICK2;
            // FILLRGN(1,BULLRISE,0),EXTENDLR,BRUSH(3000FFFF);
            // FILLRGN(1,BULLFALL,0),EXTENDLR,BRUSH(304169E1);
            // FILLRGN(1,BEARRISE,0),EXTENDLR,BRUSH(9000FFFF);
            // FILLRGN(1,BEARFALL,0),EXTENDLR,BRUSH(904169E1);
            FormulaData C1 = EMA(CLOSE, N1) - EMA(CLOSE, N2);
            C1.Name = "C1";
            // C1C removes C1's own N2 EMA from it; for example, C1 at 2.0 against an EMA of 2.5
            // gives −0.5.
            FormulaData C1C_ = (C1 - EMA(C1, N2));
            C1C_.Name = "C1C";
            C1C_.SetAttrs("Width2,ColorTeal");
            FormulaData C2 = EMA(CLOSE, N1) - EMA(CLOSE, N3);
            C2.Name = "C2";
            FormulaData C2C_ = (C2 - EMA(C2, N3));
            C2C_.Name = "C2C";
            C2C_.SetAttrs("Width2,ColorDarkBlue");
            // A constant zero series plotted as the reference line, which is also the lower edge
            // of each fill.
            FormulaData ZL_ = 0;
            ZL_.Name = "ZL";
            ZL_.SetAttrs("Width2,ColorBlack");
            // DATA1 turns positive once the N3-based histogram rises above the N2-based one; for
            // example, C2C −0.2 minus C1C −0.5 gives 0.3.
            FormulaData DATA1_ = (C2C_ - C1C_);
            DATA1_.Name = "Data1";
            DATA1_.SetAttrs("Width2,ColorBlack");
            // CON1 also accepts a DATA1 of exactly zero; equal consecutive values leave CON3 and
            // CON4 both false.
            FormulaData CON1_ = (DATA1_ >= 0);
            CON1_.Name = "Con1";
            FormulaData CON2_ = (DATA1_ < 0);
            CON2_.Name = "Con2";
            FormulaData CON3_ = (DATA1_ > REF(DATA1_, 1));
            CON3_.Name = "Con3";
            FormulaData CON4_ = (DATA1_ < REF(DATA1_, 1));
            CON4_.Name = "Con4";
            // Exactly one of these four series carries DATA1 when the sign and a strict rise or
            // fall are known, and all are 0 otherwise; DATA1 at 0.3 after 0.4 makes BullFall 0.3
            // and the others 0.
            FormulaData BullRise_ = IF(((CON1_ & CON3_)), DATA1_, 0);
            BullRise_.Name = "BullRise";
            BullRise_.SetAttrs("Width2,ColorBlack");
            FormulaData BullFall_ = IF(((CON1_ & CON4_)), DATA1_, 0);
            BullFall_.Name = "BullFall";
            BullFall_.SetAttrs("Width2,ColorBlack");
            FormulaData BearFall_ = IF(((CON2_ & CON4_)), DATA1_, 0);
            BearFall_.Name = "BearFall";
            BearFall_.SetAttrs("Width2,ColorBlack");
            FormulaData BearRise_ = IF(((CON2_ & CON3_)), DATA1_, 0);
            BearRise_.Name = "BearRise";
            BearRise_.SetAttrs("Width2,ColorBlack");
            // With condition 1 each fill covers every bar between its series and zero, so shading
            // appears only where that series is nonzero.
            FormulaData _FILLRGN1_ = FILLRGN(1, BullRise_, 0);
            _FILLRGN1_.SetAttrs("ExtendLR,Brush#3000FFFF");
            FormulaData _FILLRGN2_ = FILLRGN(1, BullFall_, 0);
            _FILLRGN2_.SetAttrs("ExtendLR,Brush#304169E1");
            FormulaData _FILLRGN3_ = FILLRGN(1, BearRise_, 0);
            _FILLRGN3_.SetAttrs("ExtendLR,Brush#9000FFFF");
            FormulaData _FILLRGN4_ = FILLRGN(1, BearFall_, 0);
            _FILLRGN4_.SetAttrs("ExtendLR,Brush#904169E1");
            return new FormulaPackage(new [] { C1C_,C2C_,ZL_,DATA1_,BullRise_,BullFall_,BearFall_,BearRise_,_FILLRGN1_,_FILLRGN2_,_FILLRGN3_,_FILLRGN4_}, "");
        }

        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
