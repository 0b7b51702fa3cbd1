using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

#if ClientSide
using JalveVel.Client;
#endif

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Donchain_Channel_in_Eighths_XA1 : FormulaBase
    {
        public double PER;

        public HK_Donchain_Channel_in_Eighths_XA1()
        {
            this.AddParam("Per", "21", "0", "300", "", FormulaParamType.Period);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData hh = HHV( REF( HIGH, 1.0) , PER );
			hh.Name = "hh"; hh.SetAttrs("Width2,ColorBlue");

            FormulaData ll = LLV( REF( LOW, 1.0) , PER );
			ll.Name = "ll"; ll.SetAttrs("Width2,ColorBlue");

			FormulaData Height = (hh - ll);
			Height.Name = "Height"; 

            FormulaData A1 = ll + Height * (1.0 / 8.0);
			A1.Name = "A1"; A1.SetAttrs("Width2,ColorGold");

            FormulaData A2 = ll + Height * (2.0 / 8.0);
			A2.Name = "A2"; A2.SetAttrs("Width2,ColorRed");

            FormulaData A3 = ll + Height * (3.0 / 8.0);
			A3.Name = "A3"; A3.SetAttrs("Width2,ColorGreen");

            FormulaData A4 = ll + Height * (4.0 / 8.0);
			A4.Name = "A4"; A4.SetAttrs("Width2,ColorBlue");

            FormulaData A5 = ll + Height * (5.0 / 8.0);
			A5.Name = "A5"; A5.SetAttrs("Width2,ColorGreen");

            FormulaData A6 = ll + Height * (6.0 / 8.0);
			A6.Name = "A6"; A6.SetAttrs("Width2,ColorRed");

            FormulaData A7 = ll + Height * (7.0 / 8.0);
			A7.Name = "A7"; A7.SetAttrs("Width2,ColorGold");

			FormulaData Event = CROSSABOVE( C, A1 );
			Event.Name = "Event" ; Event.SetAttrs("width2,ColorGold");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }

        public override string Description { get { return ""; } }
    }
}
