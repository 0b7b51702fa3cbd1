/*
 * Republishes the output of the HK_3_Chaikin_Money_Flow_XAn225 formula as this formula's Event
 * series. The output is fetched through FML by its qualified name plus a #Week1 suffix.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_3_Chaikin_Money_Flow_XAn225_WKLY : FormulaBase
    {
        public HK_3_Chaikin_Money_Flow_XAn225_WKLY()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // The lookup is by string, so renaming that class or its namespace fails only at run
            // time.
            var Event = FML("HK.HK_3_Chaikin_Money_Flow_XAn225#Week1" ); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get
            {
                return "Event";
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
