/*
 * Plots a price channel from the highest high and lowest low of the prior PER bars, plus its
 * midline. Two pairs of bands sit around that midline, offset by P1 and P2 times the standard
 * deviation of closes. The zones between the highest high and highest low, and between the lowest
 * high and lowest low, are shaded.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Donchain_Channel_w_BB : FormulaBase
    {
        public double PER;
        /// <summary>
        /// Multiplier for the inner band pair HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier for the outer band pair HL2 and LL2.
        /// </summary>
        public double P2;

        public HK_Donchain_Channel_w_BB()
        {
            AddParam("per", "60", "10", "100");
            AddParam("P1", "1", ".8", "3");
            AddParam("P2", "2", "1.8", "4");
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData DCHH = HHV(REF(HIGH,1), PER); DCHH.Name = "DCHH"; DCHH.SetAttrs("Width2,ColorBlack");
            FormulaData DCLL = LLV(REF(LOW,1), PER); DCLL.Name = "DCLL"; DCLL.SetAttrs("Width2,ColorBlack");
            FormulaData DChl = HHV(REF(LOW,1), PER); DChl.Name = "DChl"; DChl.SetAttrs("Width2,ColorBlack");
            FormulaData DClh = LLV(REF(HIGH,1), PER); DClh.Name = "DClh"; DClh.SetAttrs("Width2,ColorBlack");

            FormulaData Height = DCHH-DCLL; Height.Name = "Height";

            // Midpoint of the channel; DCHH 110 and DCLL 90 give DC5 100.
            FormulaData DC5 = Height*0.5+DCLL; DC5.Name = "DC5"; DC5.SetAttrs("Width3,ColorBlue");

            // STDP(CLOSE,PER) includes the current close, unlike the channel, which skips it
            // through REF. With DC5 100, deviation 3, P1 1 and P2 2: HL 103, LL 97, HL2 106, LL2
            // 94.
            FormulaData HL = DC5+P1*STDP(CLOSE,PER); HL.Name = "HL"; HL.SetAttrs("Width2,ColorBlue");
            FormulaData LL = DC5-P1*STDP(CLOSE,PER); LL.Name = "LL"; LL.SetAttrs("Width2,ColorBlue");
            FormulaData HL2 = DC5+P2*STDP(CLOSE,PER); HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlue");
            FormulaData LL2 = DC5-P2*STDP(CLOSE,PER); LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlue");
            

            // Condition 1 shades on every bar; only these two edge zones are filled, not the area
            // between the bands.
            FormulaData aa11 = FILLRGN(1,DCHH,DChl); aa11.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData aa12 = FILLRGN(1,DClh,DCLL); aa12.SetAttrs("ExtendLR,Brush#4098FB98");


            SETTEXTVISIBLE(DC5,false);
            SETTEXTVISIBLE(HL,false);
            SETTEXTVISIBLE(LL,false);
            SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2,false);
            SETTEXTVISIBLE(DCHH,false);
            SETTEXTVISIBLE(DCLL,false);
            SETTEXTVISIBLE(DChl,false);
            SETTEXTVISIBLE(DClh,false);

            return new FormulaPackage(new FormulaData[] { DCHH,DCLL,DChl,DClh,DC5,HL,LL,HL2,LL2,aa11,aa12});
        }

        public override string LongName { get { return "Channel"; } }
        public override string Description { get { return ""; } }
    }
}
