/*
 * Computes one signal series per bar from a -5 to +5 score for the ordering of four moving
 * averages of the bar's mean price, combined with the direction of a smoothed 14-bar ROR of the
 * close. Run builds each series from earlier ones in a fixed order. Bars that are neither Long
 * (positive score, rising oscillator) nor Short (negative score, falling oscillator) are Neutral.
 * Only the Event series is returned, and it marks the bars where Neutral begins.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_19_EMA_14_ROR_Osc_Neutral : FormulaBase
    {
        /// <summary>
        /// Averaging periods, registered as parameters under these names in the constructor and
        /// used by SMA1 to SMA4 in order.
        /// </summary>
        public double N1, N2, N3, N4; 

        public HK_4_MA_Rank_w_19_EMA_14_ROR_Osc_Neutral()
        {
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Default );
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Default );
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Default );
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Default );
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
            // The provider is stored first, since the price series and functions used below rely
            // on it.
            DataProvider = DP; 

            //Define basic variables for calculation on your scripts 

			FormulaData Price;
			// Each bar's price is the mean of its open, high, low and close.
			Price = (O + H + L + C)/4.0; Price.Name = "Price"; 
			
			FormulaData SMA1;
			SMA1 = MA(Price, N1) ; SMA1.Name = "SMA1";
			FormulaData SMA2;
			SMA2 = MA(Price, N2) ; SMA2.Name = "SMA2";
			FormulaData SMA3;
			SMA3 = MA(Price, N3) ; SMA3.Name = "SMA3";
			FormulaData SMA4;
			SMA4 = MA(Price, N4) ; SMA4.Name = "SMA4";
			
			FormulaData P5;
			// 22 of the 24 strict orderings of the four averages carry a weight, and each negative
			// pattern is the exact reverse of a positive one. The conditions exclude each other,
			// so at most one term is nonzero on a bar. Any tie between averages fails them all.
			P5 = IF((SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4),5,0); P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData Con4A;
			Con4A = IF((SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3),4,0); Con4A.Name = "Con4A";
			FormulaData Con4B;
			Con4B = IF((SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4),4,0); Con4B.Name = "Con4B";
			FormulaData Con4C;
			Con4C = IF((SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4),4,0); Con4C.Name = "Con4C";
			FormulaData P4;
			// The three +4 patterns are mutually exclusive, so P4 is 4 or 0.
			P4 = Con4A + Con4B + Con4C; P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData P3;
			P3 = IF((SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3),3,0); P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData Con2A;
			Con2A = IF((SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2),2,0); Con2A.Name = "Con2A";
			FormulaData Con2B;
			Con2B = IF((SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3),2,0); Con2B.Name = "Con2B";
			FormulaData Con2C;
			Con2C = IF((SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4),2,0); Con2C.Name = "Con2C";
			FormulaData Con2D;
			Con2D = IF((SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4),2,0); Con2D.Name = "Con2D";
			FormulaData P2;
			P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			
			FormulaData Con1A;
			Con1A = IF((SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2),1,0); Con1A.Name = "Con1A";
			FormulaData Con1B;
			Con1B = IF((SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4),1,0); Con1B.Name = "Con1B";
			FormulaData P1;
			P1 = Con1A + Con1B; P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
		
			FormulaData M5;
			M5 = IF((SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1),-5,0); M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM4A;
			ConM4A = IF((SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1),-4,0); ConM4A.Name = "ConM4A";
			FormulaData ConM4B;
			ConM4B = IF((SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1),-4,0); ConM4B.Name = "ConM4B";
			FormulaData ConM4C;
			ConM4C = IF((SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2),-4,0); ConM4C.Name = "ConM4C";
			FormulaData M4;
			M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData M3;
			M3 = IF((SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2),-3,0); M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM2A;
			ConM2A = IF((SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1),-2,0); ConM2A.Name = "ConM2A";
			FormulaData ConM2B;
			ConM2B = IF((SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1),-2,0); ConM2B.Name = "ConM2B";
			FormulaData ConM2C;
			ConM2C = IF((SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2),-2,0); ConM2C.Name = "ConM2C";
			FormulaData ConM2D;
			ConM2D = IF((SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3),-2,0); ConM2D.Name = "ConM2D";
			FormulaData M2;
			M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			
			FormulaData ConM1A;
			ConM1A = IF((SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1),-1,0); ConM1A.Name = "ConM1A";
			FormulaData ConM1B;
			ConM1B = IF((SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3),-1,0); ConM1B.Name = "ConM1B";
			FormulaData M1;
			M1 = ConM1A + ConM1B; M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");			

			
			FormulaData Total;
			// Total ranges from -5 to +5. It is 0 on ties and for the unscored orderings 2>4>1>3
			// and 3>1>4>2, and such bars can never be Long or Short.
			Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			
			FormulaData Data1;
			// This is a 19-bar EMA of the 14-bar ROR of the close. The conditions below test its
			// sign and compare it with the previous bar.
			Data1 = EMA(ROR(C,14), 19); Data1.Name = "Data1";
			
			FormulaData Con1;
			Con1 = Data1>=0; Con1.Name = "Con1";
			
			FormulaData Con2;
			Con2 = Data1<0; Con2.Name = "Con2";
			
			FormulaData Con3;
			// An unchanged Data1 makes both Con3 and Con4 false, so no Rise or Fall flag is set
			// and the bar ends up Neutral.
			Con3 = Data1>REF(Data1, 1); Con3.Name = "Con3";
			
			FormulaData Con4;
			Con4 = Data1<REF(Data1, 1); Con4.Name = "Con4";
			
			FormulaData BullRise;
			BullRise = IF((Con1 & Con3),1,0); BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			
			FormulaData BullFall;
			BullFall = IF((Con1 & Con4),1,0); BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			
			FormulaData BearFall;
			BearFall = IF((Con2 & Con4),1,0); BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			
			FormulaData BearRise;
			BearRise = IF((Con2 & Con3),1,0); BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			
			FormulaData Long;
			// & binds tighter than |, so this is a positive Total with either rising flag, which
			// is simply a positive Total with Data1 rising.
			Long = Total>0 & BullRise==1 | Total>0 & BearRise==1; Long.Name = "Long";
			Long.SetAttrs("Width2,ColorBlack");
			
			FormulaData Short;
			// Short needs a negative Total and Data1 falling. Example: Total -2 and Data1 going
			// from 0.4 to 0.1 sets BullFall, so Short is 1.
			Short = Total<0 & BullFall==1 | Total<0 & BearFall==1; Short.Name = "Short";
			Short.SetAttrs("Width2,ColorBlack");
			
			FormulaData Neutral;
			// Long and Short cannot both hold, since they need opposite signs of Total, so exactly
			// one of the three states is 1 on each bar.
			Neutral = NOT(Long) & NOT(Short); Neutral.Name = "Neutral";
			Neutral.SetAttrs("Width2,ColorBlack");
			
			FormulaData Event;
			// Neutral is 0 or 1, so crossing above 0.5 fires only on a bar where the state turns
			// Neutral after a Long or Short bar. A run of Neutral bars yields one event, at its
			// start.
			Event = CROSSABOVE(Neutral, 0.5); Event.Name = "Event";
			Event.SetAttrs("ColorBlue");

			// Only Event is packaged, so the other series are computed solely to produce it.
			return new FormulaPackage(new FormulaData[] { Event }, ""); 
        }
    }
}
