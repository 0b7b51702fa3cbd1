/*
 * Two chart formulas score how four exponential averages of the bar's mean price are ordered and
 * build stop-style levels from a 20-bar range average and its deviation. Each Run computes the
 * averages from the parameters N1 to N4, combines one exclusive ordering test per score into a
 * single Total from -5 to 5, and derives six levels whose side of price depends on the sign of
 * Total. Both classes do the same work and differ only in the final event. The bear class flags a
 * close crossing above the first level while Total is negative, and the bull class flags it while
 * Total is positive.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>
	/// Bear variant: only Event_C, the close crossing above Val_R1 on bars where the ordering score
	/// is negative, is handed back to the platform.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_Rank_XAV1_Bear_Trend: JalveVel.Edge.Scripting.FormulaBase
	{
		/// <summary>
		/// Each field shares its name with a parameter registered in the constructor, and Run reads
		/// them as the EMA periods.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		/// <summary>
		/// Registers N1 to N4 as integer parameters with defaults 5, 20, 60 and 120, so the default
		/// periods rise from the first average to the fourth.
		/// </summary>
		public HK_Dev_Stop_w_EMA_Rank_XAV1_Bear_Trend()
        {
			AddParam("N1", "5", "2", "200", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
			AddParam("N2", "20", "4", "250", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
			AddParam("N3", "60", "8", "300", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
			AddParam("N4", "120", "16", "350", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
        }

		/// <summary>
		/// Each step works on whole series bar by bar, so every IF and comparison below yields a
		/// value for each bar, not a single number.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned first so that O, H, L, C and the series functions below draw on the bars
			// passed in.
			DataProvider = DP;

			// Mean of open, high, low and close, e.g. O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";

			// The variable names do not follow the periods: EMA_16 uses N1, EMA_64 uses N2,
			// EMA_256 uses N3 and EMA_1024 uses N4.
			FormulaData EMA_16 = EMA(Price, N1);
			EMA_16.Name = "SMA1";

			FormulaData EMA_64 = EMA(Price, N2);
			EMA_64.Name = "SMA2";

			FormulaData EMA_256 = EMA(Price, N3);
			EMA_256.Name = "SMA3";

			FormulaData EMA_1024 = EMA(Price, N4);
			EMA_1024.Name = "SMA4";

			//Positive P
			FormulaData P_5 = IF(EMA_16 > EMA_64 & EMA_64 > EMA_256 & EMA_256 > EMA_1024, 5, 0);
			// Each test is a strict ordering of all four averages, so two tests can never hold on
			// the same bar, and a tie between any two averages fails every test.
			P_5.Name = "P5";
			P_5.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData temp4A_1 = IF(EMA_16 > EMA_64 & EMA_64 > EMA_1024 & EMA_1024 > EMA_256, 4, 0);
			temp4A_1.Name = "Con4A"; 
			FormulaData temp4B_1 = IF(EMA_16 > EMA_256 & EMA_256 > EMA_64 & EMA_64 > EMA_1024, 4, 0);
			temp4B_1.Name = "Con4B";
			FormulaData temp4C_1 = IF(EMA_64 > EMA_16 & EMA_16 > EMA_256 & EMA_256 > EMA_1024, 4, 0);
			temp4C_1.Name = "Con4C";

			// Since at most one of the three orderings can hold, the sum is either 4 or 0, never 8
			// or 12.
			FormulaData P_4 = temp4A_1 + temp4B_1 + temp4C_1;
			P_4.Name = "P4";
			P_4.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData P_3 = IF(EMA_64 > EMA_16 & EMA_16 > EMA_1024 & EMA_1024 > EMA_256, 3, 0);
			P_3.Name = "P3";
			P_3.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData temp2A_1 = IF(EMA_16 > EMA_256 & EMA_256 > EMA_1024 & EMA_1024 > EMA_64, 2, 0);
			temp2A_1.Name = "Con2A"; 
			FormulaData temp2B_1 = IF(EMA_16 > EMA_1024 & EMA_1024 > EMA_64 & EMA_64 > EMA_256, 2, 0);
			temp2B_1.Name = "Con2B";
			FormulaData temp2C_1 = IF(EMA_64 > EMA_256 & EMA_256 > EMA_16 & EMA_16 > EMA_1024, 2, 0);
			temp2C_1.Name = "Con2C";
			FormulaData temp2D_1 = IF(EMA_256 > EMA_16 & EMA_16 > EMA_64 & EMA_64 > EMA_1024, 2, 0);
			temp2D_1.Name = "Con2D";

			// Four exclusive orderings share score 2, so this series is 2 or 0 per bar.
			FormulaData P_2 = temp2A_1 + temp2B_1 + temp2C_1 + temp2D_1;
			P_2.Name = "P2";
			P_2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData temp1A_1 = IF(EMA_16 > EMA_1024 & EMA_1024 > EMA_256 & EMA_256 > EMA_64, 1, 0);
			temp1A_1.Name = "Con1A"; 
			FormulaData temp1B_1 = IF(EMA_256 > EMA_64 & EMA_64 > EMA_16 & EMA_16 > EMA_1024, 1, 0);
			temp1B_1.Name = "Con1B";

			FormulaData P_1 = temp1A_1 + temp1B_1;
			P_1.Name = "P1";
			P_1.SetAttrs("Width2,PointDot,ColorGreen");

			//Negative M
			FormulaData M_5 = IF(EMA_1024 > EMA_256 & EMA_256 > EMA_64 & EMA_64 > EMA_16, -5 , 0);
			// Exact mirror of P_5: the averages in descending order from N4 to N1 score -5.
			M_5.Name = "M5";
			M_5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData tempM4A_1 = IF(EMA_256 > EMA_1024 & EMA_1024 > EMA_64 & EMA_64 > EMA_16, -4, 0);
			tempM4A_1.Name = "ConM4A"; 
			FormulaData tempM4B_1 = IF(EMA_1024 > EMA_64 & EMA_64 > EMA_256 & EMA_256 > EMA_16, -4, 0);
			tempM4B_1.Name = "ConM4B";
			FormulaData tempM4C_1 = IF(EMA_1024 > EMA_256 & EMA_256 > EMA_16 & EMA_16 > EMA_64, -4, 0);
			tempM4C_1.Name = "ConM4C";

			// Same as P_4 on the negative side: at most one term is nonzero, giving -4 or 0.
			FormulaData M_4 = tempM4A_1 + tempM4B_1 + tempM4C_1;
			M_4.Name = "M4";
			M_4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M_3 = IF(EMA_256 > EMA_1024 & EMA_1024 > EMA_16 & EMA_16 > EMA_64, -3, 0);
			M_3.Name = "M3";
			M_3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData tempM2A_1 = IF(EMA_64 > EMA_1024 & EMA_1024 > EMA_256 & EMA_256 > EMA_16, -2, 0);
			tempM2A_1.Name = "ConM2A"; 
			FormulaData tempM2B_1 = IF(EMA_256 > EMA_64 & EMA_64 > EMA_1024 & EMA_1024 > EMA_16, -2, 0);
			tempM2B_1.Name = "ConM2B";
			FormulaData tempM2C_1 = IF(EMA_1024 > EMA_16 & EMA_16 > EMA_256 & EMA_256 > EMA_64, -2, 0);
			tempM2C_1.Name = "ConM2C";
			FormulaData tempM2D_1 = IF(EMA_1024 > EMA_64 & EMA_64 > EMA_16 & EMA_16 > EMA_256, -2, 0);
			tempM2D_1.Name = "ConM2D";
			
			FormulaData M_2 = tempM2A_1 + tempM2B_1 + tempM2C_1 + tempM2D_1 ;
			M_2.Name = "M2";
			M_2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData tempM1A_1 = IF(EMA_64 > EMA_256 & EMA_256 > EMA_1024 & EMA_1024 > EMA_16, -1, 0);
			tempM1A_1.Name = "ConM1A"; 
			FormulaData tempM1B_1 = IF(EMA_1024 > EMA_16 & EMA_16 > EMA_64 & EMA_64 > EMA_256, -1, 0);
			tempM1B_1.Name = "ConM1B";
			
			FormulaData M_1 = tempM1A_1 + tempM1B_1;
			M_1.Name = "M1";
			M_1.SetAttrs("Width2,PointDot,ColorRed");

			// At most one of the ten series is nonzero per bar, so Total is one score from -5 to
			// 5, or 0 when averages tie or the ordering matches none of the listed cases.
			FormulaData Total = P_5 + P_4 + P_3 + P_2 + P_1 + M_5 + M_4 + M_3 + M_2 + M_1;
			Total.Name = "Total";
			Total.SetAttrs("ColorStick,ColorBlack");
			
			// Average over 20 bars of the two-bar range, e.g. a highest high of 105 and lowest low
			// of 101 over the last two bars adds 4 to the average.
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L,2), 20);
			AVTR.Name = "AVTR";
			
			// Standard deviation of the same two-bar range over 20 bars, used below as the step
			// between levels.
			FormulaData SD = STD(HHV(H, 2) - LLV(L,2), 20);
			SD.Name = "SD";

			// With Total above zero the level sits under the highs, e.g. H=100, AVTR=3, SD=1 gives
			// 98 per bar, then the highest of those over 20 bars; otherwise it sits over the lows
			// at L+3-1, taking the lowest over 20 bars.
			FormulaData Val_R1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20) );
			Val_R1.Name = "Val1";
			Val_R1.SetAttrs("crossdot");

			// Val_R2 to Val_R6 move one SD further each: on the high side 97, 96, 95, 94, 93 in
			// the example above, on the low side correspondingly higher.
			FormulaData Val_R2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20) );
			Val_R2.Name = "Val2";
			Val_R2.SetAttrs("crossdot");

			FormulaData Val_R3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20) );
			Val_R3.Name = "Val3";
			Val_R3.SetAttrs("crossdot");

			FormulaData Val_R4 = IF(Total > 0, HHV(H - AVTR - 2*SD, 20), LLV(L + AVTR + 2*SD, 20) );
			Val_R4.Name = "Val4";
			Val_R4.SetAttrs("crossdot");

			FormulaData Val_R5 = IF(Total > 0, HHV(H - AVTR - 3*SD, 20), LLV(L + AVTR + 3*SD, 20) );
			Val_R5.Name = "Val5";
			Val_R5.SetAttrs("crossdot");

			FormulaData Val_R6 = IF(Total > 0, HHV(H - AVTR - 4*SD, 20), LLV(L + AVTR + 4*SD, 20) );
			Val_R6.Name = "Val6";
			Val_R6.SetAttrs("crossdot");

			// Val_R1 picks its branch bar by bar, so when Total has just changed sign, its
			// previous-bar value comes from the other branch than the current one.
			FormulaData Event_C = (Total < 0) & CROSSABOVE(C, Val_R1);
			Event_C.Name = "Event";
			Event_C.SetAttrs("Width2,ColorTeal");

			// Only the event series is packaged, with an empty second argument.
			return new JalveVel.Edge.Scripting.FormulaPackage(new[] {Event_C}, "");
		}

		/// <summary>
		/// Both classes return the same long name.
		/// </summary>
		public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
	}

	/// <summary>
	/// Bull variant: identical scoring and levels, differing from the bear class only in requiring
	/// a positive Total for the event.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_Rank_XAV1_Bull_Trend: JalveVel.Edge.Scripting.FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_Dev_Stop_w_EMA_Rank_XAV1_Bull_Trend()
        {
			AddParam("N1", "5", "2", "200", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
			AddParam("N2", "20", "4", "250", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
			AddParam("N3", "60", "8", "300", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
			AddParam("N4", "120", "16", "350", "", JalveVel.Edge.Scripting.FormulaParamType.INT);
        }

		/// <summary>
		/// Repeats the bear Run step for step down to Val_R6, so a change to scoring or levels must
		/// be made in both classes to keep them matched.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";

			FormulaData EMA_16 = EMA(Price, N1);
			EMA_16.Name = "SMA1";

			FormulaData EMA_64 = EMA(Price, N2);
			EMA_64.Name = "SMA2";

			FormulaData EMA_256 = EMA(Price, N3);
			EMA_256.Name = "SMA3";

			FormulaData EMA_1024 = EMA(Price, N4);
			EMA_1024.Name = "SMA4";

			//Positive P
			FormulaData P_5 = IF(EMA_16 > EMA_64 & EMA_64 > EMA_256 & EMA_256 > EMA_1024, 5, 0);
			P_5.Name = "P5";
			P_5.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData temp4A_1 = IF(EMA_16 > EMA_64 & EMA_64 > EMA_1024 & EMA_1024 > EMA_256, 4, 0);
			temp4A_1.Name = "Con4A"; 
			FormulaData temp4B_1 = IF(EMA_16 > EMA_256 & EMA_256 > EMA_64 & EMA_64 > EMA_1024, 4, 0);
			temp4B_1.Name = "Con4B";
			FormulaData temp4C_1 = IF(EMA_64 > EMA_16 & EMA_16 > EMA_256 & EMA_256 > EMA_1024, 4, 0);
			temp4C_1.Name = "Con4C";

			FormulaData P_4 = temp4A_1 + temp4B_1 + temp4C_1;
			P_4.Name = "P4";
			P_4.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData P_3 = IF(EMA_64 > EMA_16 & EMA_16 > EMA_1024 & EMA_1024 > EMA_256, 3, 0);
			P_3.Name = "P3";
			P_3.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData temp2A_1 = IF(EMA_16 > EMA_256 & EMA_256 > EMA_1024 & EMA_1024 > EMA_64, 2, 0);
			temp2A_1.Name = "Con2A"; 
			FormulaData temp2B_1 = IF(EMA_16 > EMA_1024 & EMA_1024 > EMA_64 & EMA_64 > EMA_256, 2, 0);
			temp2B_1.Name = "Con2B";
			FormulaData temp2C_1 = IF(EMA_64 > EMA_256 & EMA_256 > EMA_16 & EMA_16 > EMA_1024, 2, 0);
			temp2C_1.Name = "Con2C";
			FormulaData temp2D_1 = IF(EMA_256 > EMA_16 & EMA_16 > EMA_64 & EMA_64 > EMA_1024, 2, 0);
			temp2D_1.Name = "Con2D";

			FormulaData P_2 = temp2A_1 + temp2B_1 + temp2C_1 + temp2D_1;
			P_2.Name = "P2";
			P_2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData temp1A_1 = IF(EMA_16 > EMA_1024 & EMA_1024 > EMA_256 & EMA_256 > EMA_64, 1, 0);
			temp1A_1.Name = "Con1A"; 
			FormulaData temp1B_1 = IF(EMA_256 > EMA_64 & EMA_64 > EMA_16 & EMA_16 > EMA_1024, 1, 0);
			temp1B_1.Name = "Con1B";

			FormulaData P_1 = temp1A_1 + temp1B_1;
			P_1.Name = "P1";
			P_1.SetAttrs("Width2,PointDot,ColorGreen");

			//Negative M
			FormulaData M_5 = IF(EMA_1024 > EMA_256 & EMA_256 > EMA_64 & EMA_64 > EMA_16, -5 , 0);
			M_5.Name = "M5";
			M_5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData tempM4A_1 = IF(EMA_256 > EMA_1024 & EMA_1024 > EMA_64 & EMA_64 > EMA_16, -4, 0);
			tempM4A_1.Name = "ConM4A"; 
			FormulaData tempM4B_1 = IF(EMA_1024 > EMA_64 & EMA_64 > EMA_256 & EMA_256 > EMA_16, -4, 0);
			tempM4B_1.Name = "ConM4B";
			FormulaData tempM4C_1 = IF(EMA_1024 > EMA_256 & EMA_256 > EMA_16 & EMA_16 > EMA_64, -4, 0);
			tempM4C_1.Name = "ConM4C";

			FormulaData M_4 = tempM4A_1 + tempM4B_1 + tempM4C_1;
			M_4.Name = "M4";
			M_4.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData M_3 = IF(EMA_256 > EMA_1024 & EMA_1024 > EMA_16 & EMA_16 > EMA_64, -3, 0);
			M_3.Name = "M3";
			M_3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData tempM2A_1 = IF(EMA_64 > EMA_1024 & EMA_1024 > EMA_256 & EMA_256 > EMA_16, -2, 0);
			tempM2A_1.Name = "ConM2A"; 
			FormulaData tempM2B_1 = IF(EMA_256 > EMA_64 & EMA_64 > EMA_1024 & EMA_1024 > EMA_16, -2, 0);
			tempM2B_1.Name = "ConM2B";
			FormulaData tempM2C_1 = IF(EMA_1024 > EMA_16 & EMA_16 > EMA_256 & EMA_256 > EMA_64, -2, 0);
			tempM2C_1.Name = "ConM2C";
			FormulaData tempM2D_1 = IF(EMA_1024 > EMA_64 & EMA_64 > EMA_16 & EMA_16 > EMA_256, -2, 0);
			tempM2D_1.Name = "ConM2D";
			
			FormulaData M_2 = tempM2A_1 + tempM2B_1 + tempM2C_1 + tempM2D_1 ;
			M_2.Name = "M2";
			M_2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData tempM1A_1 = IF(EMA_64 > EMA_256 & EMA_256 > EMA_1024 & EMA_1024 > EMA_16, -1, 0);
			tempM1A_1.Name = "ConM1A"; 
			FormulaData tempM1B_1 = IF(EMA_1024 > EMA_16 & EMA_16 > EMA_64 & EMA_64 > EMA_256, -1, 0);
			tempM1B_1.Name = "ConM1B";
			
			FormulaData M_1 = tempM1A_1 + tempM1B_1;
			M_1.Name = "M1";
			M_1.SetAttrs("Width2,PointDot,ColorRed");

			// Ranges from -5 to 5 exactly as in the bear class, with 0 for ties or unlisted
			// orderings.
			FormulaData Total = P_5 + P_4 + P_3 + P_2 + P_1 + M_5 + M_4 + M_3 + M_2 + M_1;
			Total.Name = "Total";
			Total.SetAttrs("ColorStick,ColorBlack");
			
			FormulaData AVTR = MA(HHV(H, 2) - LLV(L,2), 20);
			AVTR.Name = "AVTR";
			
			FormulaData SD = STD(HHV(H, 2) - LLV(L,2), 20);
			SD.Name = "SD";

			// Here the event uses this level only when Total is positive, so the high-side branch
			// HHV(H - AVTR + SD, 20) is the one in force on event bars.
			FormulaData Val_R1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20) );
			Val_R1.Name = "Val1";
			Val_R1.SetAttrs("crossdot");

			FormulaData Val_R2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20) );
			Val_R2.Name = "Val2";
			Val_R2.SetAttrs("crossdot");

			FormulaData Val_R3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20) );
			Val_R3.Name = "Val3";
			Val_R3.SetAttrs("crossdot");

			FormulaData Val_R4 = IF(Total > 0, HHV(H - AVTR - 2*SD, 20), LLV(L + AVTR + 2*SD, 20) );
			Val_R4.Name = "Val4";
			Val_R4.SetAttrs("crossdot");

			FormulaData Val_R5 = IF(Total > 0, HHV(H - AVTR - 3*SD, 20), LLV(L + AVTR + 3*SD, 20) );
			Val_R5.Name = "Val5";
			Val_R5.SetAttrs("crossdot");

			FormulaData Val_R6 = IF(Total > 0, HHV(H - AVTR - 4*SD, 20), LLV(L + AVTR + 4*SD, 20) );
			Val_R6.Name = "Val6";
			Val_R6.SetAttrs("crossdot");

			// Flags the close crossing above the high-side level while the ordering score is
			// positive; unlike the bear event, no Width2 attribute is set.
			FormulaData Event_C = (Total > 0) & CROSSABOVE(C, Val_R1);
			Event_C.Name = "Event";
			Event_C.SetAttrs("ColorTeal");

			// As in the bear class, only the event series reaches the platform.
			return new JalveVel.Edge.Scripting.FormulaPackage(new[] {Event_C}, "");
		}

		/// <summary>
		/// Same name as the bear class, so the two are told apart by class name only.
		/// </summary>
		public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
	}
}
