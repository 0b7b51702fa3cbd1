/*
 * Scores ten lookbacks, 8 to 80 bars in steps of 8, by whether the averaged
 * accumulation-distribution value relative to the same-length volume average is non-negative. This
 * yields a 0 to 100 Total, and the returned Event is built by CROSSBELOW of Total against the
 * fixed level 50. The only difference from its sibling classes is the final crossing test.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_8_Thru_80_XB50 : JalveVel.Edge.Scripting.FormulaBase
    {
		public HK_Oracle_Bands_Chaikin_Money_Flow_8_Thru_80_XB50 ()
        {
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
			FormulaData D = HIGH-LOW;
			D.Name = "D";
			// AD is 0 on a zero-range bar. Otherwise it weighs volume by the close's place in the
			// range: high 10, low 8, close 8.5 gives (0.5 - 1.5) / 2 = -0.5, so AD is minus half
			// the volume.
			FormulaData AD = IF((D==0), 0, (((CLOSE-LOW)-(HIGH-CLOSE))/D)*VOL);
			AD.Name = "AD";
			FormulaData MV5 = MA(VOL, 8);
			MV5.Name = "MV5";
			FormulaData MV10 = MA(VOL, 16);
			MV10.Name = "MV10";
			FormulaData MV15 = MA(VOL, 24);
			MV15.Name = "MV15";
			FormulaData MV20 = MA(VOL, 32);
			MV20.Name = "MV20";
			FormulaData MV25 = MA(VOL, 40);
			MV25.Name = "MV25";
			FormulaData MV30 = MA(VOL, 48);
			MV30.Name = "MV30";
			FormulaData MV35 = MA(VOL, 56);
			MV35.Name = "MV35";
			FormulaData MV40 = MA(VOL, 64);
			MV40.Name = "MV40";
			FormulaData MV45 = MA(VOL, 72);
			MV45.Name = "MV45";
			FormulaData MV50 = MA(VOL, 80);
			MV50.Name = "MV50";
			// A ratio of exactly zero, including one forced by a zero volume average, counts as 1.
			FormulaData A5 = IF((IF((MV5==0), 0, ((MA(AD, 8))/MV5))>=0), 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF((IF((MV10==0), 0, ((MA(AD, 16))/MV10))>=0), 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF((IF((MV15==0), 0, ((MA(AD, 24))/MV15))>=0), 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF((IF((MV20==0), 0, ((MA(AD, 32))/MV20))>=0), 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF((IF((MV25==0), 0, ((MA(AD, 40))/MV25))>=0), 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF((IF((MV30==0), 0, ((MA(AD, 48))/MV30))>=0), 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF((IF((MV35==0), 0, ((MA(AD, 56))/MV35))>=0), 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF((IF((MV40==0), 0, ((MA(AD, 64))/MV40))>=0), 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF((IF((MV45==0), 0, ((MA(AD, 72))/MV45))>=0), 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF((IF((MV50==0), 0, ((MA(AD, 80))/MV50))>=0), 1, 0);
			A50.Name = "A50";
			// Each flag is worth 10 points, so Total moves in steps of 10 between 0 and 100.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The threshold is the constant 50, not TotalA, so TotalA does not feed this result.
			FormulaData Event = CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			return  new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
}
