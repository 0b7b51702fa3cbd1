using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
	/*
		N:=5;
        N1:=5;
        N2:=20;
        N3:=60;
       	N4:=120;
        Price:=(O+H+L+C)/4 ;
        SMA1:=MA(Price,N1);
        SMA2:=MA(Price,N2) ;
        SMA3:=MA(Price,N3) ;
        SMA4:=MA(Price,N4) ;
        P5:= IF(SMA1 > SMA2 AND SMA2 > SMA3 AND SMA3 > SMA4 ,5,0),Width2,PointDot,Color00FF00;
        Con4A:=IF(SMA1>SMA2 AND SMA2>SMA4 AND SMA4>SMA3,4,0);
        Con4B:=IF(SMA1>SMA3 AND SMA3>SMA2 AND SMA2>SMA4,4,0);
        Con4C:=IF(SMA2>SMA1 AND SMA1>SMA3 AND SMA3>SMA4,4,0);
        P4:= Con4A+Con4B+Con4C ,Width2,PointDot,Color00FF00;
        P3:= IF(SMA2 > SMA1 AND SMA1 > SMA4 AND SMA4 > SMA3 ,3,0),Width2,PointDot,Color00FF00;
        Con2A:=IF(SMA1>SMA3 AND SMA3>SMA4 AND SMA4>SMA2,2,0);
        Con2B:=IF(SMA1>SMA4 AND SMA4>SMA2 AND SMA2>SMA3,2,0);
        Con2C:=IF(SMA2>SMA3 AND SMA3>SMA1 AND SMA1>SMA4,2,0);
        Con2D:=IF(SMA3>SMA1 AND SMA1>SMA2 AND SMA2>SMA4,2,0);
        P2:= Con2A+Con2B+Con2C+Con2D ,Width2,PointDot,Color00FF00;
        Con1A:=IF(SMA1>SMA4 AND SMA4>SMA3 AND SMA3>SMA2,1,0);
        Con1B:=IF(SMA3>SMA2 AND SMA2>SMA1 AND SMA1>SMA4,1,0);
        P1:= Con1A+Con1B ,Width2,PointDot,Color00FF00;
        M5:=IF(SMA4 > SMA3 AND SMA3 > SMA2 AND SMA2 > SMA1,-5,0),Width2,PointDot,ColorFF0000;
        ConM4A:=IF(SMA3>SMA4 AND SMA4>SMA2 AND SMA2>SMA1,-4,0);
        ConM4B:=IF(SMA4>SMA2 AND SMA2>SMA3 AND SMA3>SMA1,-4,0);
        ConM4C:=IF(SMA4>SMA3 AND SMA3>SMA1 AND SMA1>SMA2,-4,0);
        M4:= ConM4A+ConM4B+ConM4C ,Width2,PointDot,ColorFF0000;
        M3:= IF(SMA3 > SMA4 AND SMA4 > SMA1 AND SMA1 > SMA2,-3,0),Width2,PointDot,ColorFF0000;
        ConM2A:=IF(SMA2>SMA4 AND SMA4>SMA3 AND SMA3>SMA1,-2,0);
        ConM2B:=IF(SMA3>SMA2 AND SMA2>SMA4 AND SMA4>SMA1,-2,0);
        ConM2C:=IF(SMA4>SMA1 AND SMA1>SMA3 AND SMA3>SMA2,-2,0);
        ConM2D:=IF(SMA4>SMA2 AND SMA2>SMA1 AND SMA1>SMA3,-2,0);
        M2:= ConM2A+ConM2B+ConM2C+ConM2D ,Width2,PointDot,ColorFF0000;
        ConM1A:=IF(SMA2>SMA3 AND SMA3>SMA4 AND SMA4>SMA1,-1,0);
        ConM1B:=IF(SMA4>SMA1 AND SMA1>SMA2 AND SMA2>SMA3,-1,0);
        M1:= ConM1A+ConM1B ,Width2,PointDot,ColorFF0000;
        Total:=P5+P4+P3+P2+P1+M5+M4+M3+M2+M1, ColorBlack;
        Var1:=  SLOPE(L-EMA(C,13),N)>REF(SLOPE(L-EMA(C,13),N),1);
        Var2:=  SLOPE(H-EMA(C,13),N)<REF(SLOPE(H-EMA(C,13),N),1);
        a:=(BARSSINCE(VAR1)<BARSSINCE(VAR2))=1;
        b:=(BARSSINCE(VAR1)<BARSSINCE(VAR2))=0;
        Long:=BARSSINCE(a)<BARSSINCE(b)AND Total>0,ColorGreen;
        SHORT:=BARSSINCE(a)>BARSSINCE(b)AND Total<0,ColorRed;
        FILLRGN(LONG>0,0,LONG),BRUSH(50008000);
        FILLRGN(SHORT>0,0,SHORT),BRUSH(50800000);
        Event:=CROSS(SHORT,0.5) ;

	*/
	[UserCategoryAttribute("HK")]
	public class HK_PS_Bull_Power_Bear_Power_2_w_4MA_Rank_Short : FormulaBase
	{
		/// <summary>
		/// The five public fields hold the periods registered in the constructor; their names must
		/// match the AddParam names so the engine can fill them before Run.
		/// </summary>
		public double N = 0;
		public double N1 = 0;
		public double N2 = 0;
        public double N3 = 0;
        public double N4 = 0;

        public HK_PS_Bull_Power_Bear_Power_2_w_4MA_Rank_Short()
		{
            // Each AddParam gives name, default, minimum and maximum; N is the regression window
            // for both slope series, N1 to N4 are the four moving average periods.
            AddParam("N","5","2","100","",FormulaParamType.Integer);
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            // The defaults keep N1 < N2 < N3 < N4, but the ranges overlap, so out-of-order
            // settings change what each rank means.
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "16", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;

            // Average price of each bar; with O=10, H=12, L=9, C=11 it is 42/4 = 10.5.
            FormulaData Price = (O+H+L+C)/4;
            Price.Name = "Price";

            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Each IF tests one strict ordering of the four averages, so at most one term is
            // nonzero per bar.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // The Con terms of one rank never hold together, so their sum is a single rank series.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";

            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";

            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";

            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";

            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";

            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The M terms mirror the P terms with the order reversed, so a fully ascending stack
            // scores -5.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";

            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";

            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";

            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";

            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";

            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";

            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // Total is in -5..5. Equal averages or an unscored ordering give 0, which blocks both
            // zones.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            // True when the N-bar regression slope of low minus the 13-period close EMA rose from
            // the previous bar.
            FormulaData Var1 = SLOPELR(L - EMA(C, 13d),N) > REF(SLOPELR(L - EMA(C, 13d), N),1);
            Var1.Name = "Var1";

            // True when the same slope taken on the high fell from the previous bar.
            FormulaData Var2 = SLOPELR(H - EMA(C, 13d), N) < REF(SLOPELR(H - EMA(C, 13d), N), 1);
            Var2.Name = "Var2";

            // a and b are complements; a holds when the low slope last rose more recently than the
            // high slope last fell.
            FormulaData a = IF(BARSSINCE(Var1) < BARSSINCE(Var2), 1, 0) == 1;
            a.Name = "a";

            FormulaData b = IF(BARSSINCE(Var1) < BARSSINCE(Var2), 1, 0) == 0;
            b.Name = "b";

            FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & Total > 0;
            Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			// Short needs b to have held more recently than a, and Total below 0. Both being
			// equally recent sets neither zone.
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & Total < 0;
            Short.Name = "Short";
			Short.SetAttrs("ColorRed");

            FormulaData r1 = FILLRGN(Long > 0, 0, Long);
            r1.SetAttrs("Brush#50008000");

            // Only bars where Short is 1 are shaded, from 0 up to 1.
            FormulaData r2 = FILLRGN(Short > 0, 0, Short);
            r2.SetAttrs("Brush#50800000");

            // This is the one line that differs from the long script: the event fires on the first
            // bar of each short zone, since Short is 0 or 1 and crosses 0.5 only on entry.
            FormulaData Event = CROSS(Short,0.5);
            Event.Name = "Event";

			// Only the two shaded regions and Event are returned; the intermediate series are not
			// plotted.
			return new FormulaPackage(new FormulaData[] { r1, r2,Event}, "");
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
