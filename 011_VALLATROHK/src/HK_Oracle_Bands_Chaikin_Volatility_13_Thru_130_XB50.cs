/*
 * Builds the same ten-lookback range growth score and marks bars where it falls below a fixed
 * level of 50. Each EMA of the high-low range is turned into a percent change against its value as
 * many bars back, and every change of zero or more adds 10 to a score of 0 to 100. A 3-bar MA of
 * the score is also formed and styled. Only the Event series goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]

	public class HK_Oracle_Bands_Chaikin_Volatility_13_Thru_130_XB50: FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_13_Thru_130_XB50()
		{
		}
	

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Same ten-lookback scoring as the LANDANIX signal; a lookback change has to be copied to
			// all three files or the signals stop agreeing.
			FormulaData	EC5=	EMA(HIGH-LOW,13);
			EC5.Name = "EC5";
			FormulaData	CV5=	(((EC5-REF(EC5,13))/((REF(EC5,13)))*(100)));
			CV5.Name = "CV5";
			FormulaData	EC10=	EMA(HIGH-LOW,26);
			EC10.Name = "EC10";
			FormulaData	CV10=	(((EC10-REF(EC10,26))/((REF(EC10,26)))*(100)));
			CV10.Name = "CV10";
			FormulaData	EC15=	EMA(HIGH-LOW,39);
			EC15.Name = "EC15";
			FormulaData	CV15=	(((EC15-REF(EC15,39))/((REF(EC15,39)))*(100)));
			CV15.Name = "CV15";
			FormulaData	EC20=	EMA(HIGH-LOW,52);
			EC20.Name = "EC20";
			FormulaData	CV20=	(((EC20-REF(EC20,52))/((REF(EC20,52)))*(100)));
			CV20.Name = "CV20";
			FormulaData	EC25=	EMA(HIGH-LOW,65);
			EC25.Name = "EC25";
			FormulaData	CV25=	(((EC25-REF(EC25,65))/((REF(EC25,65)))*(100)));
			CV25.Name = "CV25";
			FormulaData	EC30=	EMA(HIGH-LOW,78);
			EC30.Name = "EC30";
			FormulaData	CV30=	(((EC30-REF(EC30,78))/((REF(EC30,78)))*(100)));
			CV30.Name = "CV30";
			FormulaData	EC35=	EMA(HIGH-LOW,91);
			EC35.Name = "EC35";
			FormulaData	CV35=	(((EC35-REF(EC35,91))/((REF(EC35,91)))*(100)));
			CV35.Name = "CV35";
			FormulaData	EC40=	EMA(HIGH-LOW,104);
			EC40.Name = "EC40";
			FormulaData	CV40=	(((EC40-REF(EC40,104))/((REF(EC40,104)))*(100)));
			CV40.Name = "CV40";
			FormulaData	EC45=	EMA(HIGH-LOW,117);
			EC45.Name = "EC45";
			FormulaData	CV45=	(((EC45-REF(EC45,117))/((REF(EC45,117)))*(100)));
			CV45.Name = "CV45";
			// REF(EC50, 130) looks 130 bars back, so this longest lookback has two values to
			// compare only from the 131st bar on.
			FormulaData	EC50=	EMA(HIGH-LOW,130);
			EC50.Name = "EC50";
			FormulaData	CV50=	(((EC50-REF(EC50,130))/((REF(EC50,130)))*(100)));
			CV50.Name = "CV50";
			// A CV of exactly 0 still sets its flag, because the test is >= 0.
			FormulaData	A5=	IF((CV5>=(0)),1,0);
			A5.Name = "A5";
			FormulaData	A10=	IF((CV10>=(0)),1,0);
			A10.Name = "A10";
			FormulaData	A15=	IF((CV15>=(0)),1,0);
			A15.Name = "A15";
			FormulaData	A20=	IF((CV20>=(0)),1,0);
			A20.Name = "A20";
			FormulaData	A25=	IF((CV25>=(0)),1,0);
			A25.Name = "A25";
			FormulaData	A30=	IF((CV30>=(0)),1,0);
			A30.Name = "A30";
			FormulaData	A35=	IF((CV35>=(0)),1,0);
			A35.Name = "A35";
			FormulaData	A40=	IF((CV40>=(0)),1,0);
			A40.Name = "A40";
			FormulaData	A45=	IF((CV45>=(0)),1,0);
			A45.Name = "A45";
			FormulaData	A50=	IF((CV50>=(0)),1,0);
			A50.Name = "A50";
			FormulaData	Total=	((A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*(10));
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData	TotalA=	MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Since the score moves in steps of 10, falling below 50 means going from 50 or more
			// to 40 or less. For example, five flags set, then four after one lookback turns
			// negative, gives 50 then 40.
			FormulaData	Event=	CROSSBELOW(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");

			return new FormulaPackage(new FormulaData[]{Event}, "");
		}

		/// <summary>
		/// All three classes return "Event" here, so their display names are the same.
		/// </summary>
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
