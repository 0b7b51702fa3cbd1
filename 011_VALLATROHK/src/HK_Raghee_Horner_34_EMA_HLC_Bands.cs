/*
 * Plots 34-bar exponential moving averages of the highs, closes and lows as green, blue and red
 * lines, with no inputs. DataProvider is set before any price series is read.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategory("HK")]
    public class HK_Raghee_Horner_34_EMA_HLC_Bands : FormulaBase
    {
        public HK_Raghee_Horner_34_EMA_HLC_Bands()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            //(1) set DataProsivder
            this.DataProvider = DP;
            //(2) compute
            FormulaData HB = FormulaBase.EMA(this.HIGH, 34); HB.Name = "HB"; HB.SetAttrs("width2,ColorGreen");
            FormulaData CB = FormulaBase.EMA(this.CLOSE, 34); CB.Name = "CB"; CB.SetAttrs("width2,ColorBlue");
            FormulaData LB = FormulaBase.EMA(this.LOW, 34); LB.Name = "LB"; LB.SetAttrs("width2,ColorRed");
            base.SETTEXTVISIBLE(HB, false);
            base.SETTEXTVISIBLE(CB, false);
            base.SETTEXTVISIBLE(LB, false);

            //(3) return
            return new FormulaPackage(new FormulaData[]{
                HB, CB, LB
            }, "");
        }

        public override string LongName
        {
            get
            {
                return "";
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
