/*
 * Scores money flow over ten lookbacks from 9 to 90 bars in steps of 9 and emits one signal
 * series. Each bar's money flow is where the close sits within the high–low range, times volume.
 * For each lookback, the average of that flow over average volume becomes 1 when nonnegative and 0
 * otherwise. The ten flags sum to a 0–100 score, and the returned Event marks the score falling
 * under its own 3-bar average.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Money_Flow_9_Thru_90_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Money_Flow_9_Thru_90_XBS()
		{
		}
		
		override public FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// A zero-range bar gets AD 0 instead of dividing by zero. For example, high 10, low 8
			// and close 9.5 give (1.5-0.5)/2 = 0.5 times volume.
			FormulaData D = HIGH - LOW; D.Name = "D";
			FormulaData AD = IF (D == 0, 0, (CLOSE-LOW-(HIGH-CLOSE))/D*VOL); AD.Name = "AD";
			FormulaData MV5 = MA(VOL,9); MV5.Name = "MV5";
			FormulaData MV10 = MA(VOL,18); MV10.Name = "MV10";
			FormulaData MV15 = MA(VOL,27); MV15.Name = "MV15";
			FormulaData MV20 = MA(VOL,36); MV20.Name = "MV20";
			FormulaData MV25 = MA(VOL,45); MV25.Name = "MV25";
			FormulaData MV30 = MA(VOL,54); MV30.Name = "MV30";
			FormulaData MV35 = MA(VOL,63); MV35.Name = "MV35";
			FormulaData MV40 = MA(VOL,72); MV40.Name = "MV40";
			FormulaData MV45 = MA(VOL,81); MV45.Name = "MV45";
			FormulaData MV50 = MA(VOL,90); MV50.Name = "MV50";

			// A zero volume average yields ratio 0, which still counts as 1.
			FormulaData A5 = IF(IF (MV5 == 0, 0, MA(AD,9)/MV5) >= 0, 1, 0); A5.Name = "A5";
			FormulaData A10 = IF(IF (MV10 == 0, 0, MA(AD,18)/MV10) >= 0, 1, 0); A10.Name = "A10";
			FormulaData A15 = IF(IF (MV15 == 0, 0, MA(AD,27)/MV15) >= 0, 1, 0); A15.Name = "A15";
			FormulaData A20 = IF(IF (MV20 == 0, 0, MA(AD,36)/MV20) >= 0, 1, 0); A20.Name = "A20";
			FormulaData A25 = IF(IF (MV25 == 0, 0, MA(AD,45)/MV25) >= 0, 1, 0); A25.Name = "A25";
			FormulaData A30 = IF(IF (MV30 == 0, 0, MA(AD,54)/MV30) >= 0, 1, 0); A30.Name = "A30";
			FormulaData A35 = IF(IF (MV35 == 0, 0, MA(AD,63)/MV35) >= 0, 1, 0); A35.Name = "A35";
			FormulaData A40 = IF(IF (MV40 == 0, 0, MA(AD,72)/MV40) >= 0, 1, 0); A40.Name = "A40";
			FormulaData A45 = IF(IF (MV45 == 0, 0, MA(AD,81)/MV45) >= 0, 1, 0); A45.Name = "A45";
			FormulaData A50 = IF(IF (MV50 == 0, 0, MA(AD,90)/MV50) >= 0, 1, 0); A50.Name = "A50";

			// For example, seven nonnegative lookbacks give 70.
			FormulaData Total = (A5 +A10 +A15 +A20 +A25 +A30 +A35 +A40 +A45 +A50)*10; Total.Name = "Total";Total.SetAttrs ("width2,ColorBlack");
			FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA";TotalA.SetAttrs ("Width2,ColorRed");
			FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";Event.SetAttrs ("width2,colorRed");
			
			// Only Event goes into the package.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		
		override public string LongName
		{
			get{
				return "Event";
			}
		}
		
		override public string Description
		{
			get{
				return "";
			}
		}
	}
}
