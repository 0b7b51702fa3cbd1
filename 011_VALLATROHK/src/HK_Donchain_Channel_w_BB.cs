using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Donchain_Channel_w_BB : FormulaBase
    {
        public double PER;
        public double P1;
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

            // Every line looks back PER bars ending at the previous bar, so the current bar never
            // moves the channel.
            FormulaData aa1 = HHV(REF(HIGH,1), PER); aa1.Name = "DCHH"; aa1.SetAttrs("Width2,ColorBlack");
            FormulaData aa2 = LLV(REF(LOW,1), PER); aa2.Name = "DCLL"; aa2.SetAttrs("Width2,ColorBlack");
            // DChl is the highest low in the window and DClh is the lowest high. That keeps DChl
            // at or below DCHH and DClh at or above DCLL, and these pairs bound the two shaded
            // edge zones.
            FormulaData aa3 = HHV(REF(LOW,1), PER); aa3.Name = "DChl"; aa3.SetAttrs("Width2,ColorBlack");
            FormulaData aa4 = LLV(REF(HIGH,1), PER); aa4.Name = "DClh"; aa4.SetAttrs("Width2,ColorBlack");

            FormulaData aa5 = aa1-aa2; aa5.Name = "Height";

            // The mid-line sits halfway up the channel. For example, DCHH 110 and DCLL 100 give
            // 105.
            FormulaData aa6 = aa5*0.5+aa2; aa6.Name = "DC5"; aa6.SetAttrs("Width3,ColorBlue");

            // The bands are offset from the channel mid-line, not from an average of closes, by
            // the population standard deviation of PER closes. With P1 1, P2 2 and a deviation of
            // 3 around a 105 mid-line, HL is 108 and HL2 is 111.
            FormulaData aa7 = aa6+P1*STDP(CLOSE,PER); aa7.Name = "HL"; aa7.SetAttrs("Width2,ColorBlue");
            FormulaData aa8 = aa6-P1*STDP(CLOSE,PER); aa8.Name = "LL"; aa8.SetAttrs("Width2,ColorBlue");
            FormulaData aa9 = aa6+P2*STDP(CLOSE,PER); aa9.Name = "HL2"; aa9.SetAttrs("Width2,ColorBlue");
            FormulaData aa10 = aa6-P2*STDP(CLOSE,PER); aa10.Name = "LL2"; aa10.SetAttrs("Width2,ColorBlue");
            

            // The condition 1 makes the fill apply on every bar.
            FormulaData aa11 = FILLRGN(1,aa1,aa3); aa11.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData aa12 = FILLRGN(1,aa4,aa2); aa12.SetAttrs("ExtendLR,Brush#4098FB98");


            SETTEXTVISIBLE(aa6,false);
            SETTEXTVISIBLE(aa7,false);
            SETTEXTVISIBLE(aa8,false);
            SETTEXTVISIBLE(aa9,false);
            SETTEXTVISIBLE(aa10,false);
            SETTEXTVISIBLE(aa1,false);
            SETTEXTVISIBLE(aa2,false);
            SETTEXTVISIBLE(aa3,false);
            SETTEXTVISIBLE(aa4,false);

            // Height is not returned, so it is used only in the sums and never drawn.
            return new FormulaPackage(new FormulaData[] { aa1,aa2,aa3,aa4,aa6,aa7,aa8,aa9,aa10,aa11,aa12});
        }

        public override string LongName { get { return "Channel"; } }
        public override string Description { get { return ""; } }
    }
}
