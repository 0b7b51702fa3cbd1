/*
 * Builds a long/short switch that turns on only when two things agree: a cross of the close
 * through rolling four-bar high/low levels, and the ranking of four Tilson-weighted averages of
 * each bar's mean price. Four EMA chains feed four Tilson series. Their relative order is scored
 * from -5 to 5 in TD, and the sign of TD gates the Long and Short flags that come from the
 * crosses. Run returns the two shaded regions and Event, which marks bars where Short switches on.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_Tilson_Short : FormulaBase
    {
		public HK_PS_4_Day_Range_Switch_w_Tilson_Short() : base()
        {} // end HK_PS_4_Day_Range_Switch_w_Tilson_Short()

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before any price series is read; every later line works on O, H, L and C.
            DataProvider = DP;
            // Each bar's average of open, high, low and close, and the one input to all four EMA
            // chains; for example, O=10, H=12, L=9, C=11 gives 10.5.
            FormulaData A1 = (O + H + L + C) / 4;               A1.Name = "A1";
            // Six EMAs run in sequence, each smoothing the previous one with the same period 3;
            // only stages three to six enter T3.
            FormulaData e1 = EMA(A1,3);                         e1.Name = "e1";
            FormulaData e2 = EMA(e1,3);                         e2.Name = "e2";
            FormulaData e3 = EMA(e2,3);                         e3.Name = "e3";
            FormulaData e4 = EMA(e3,3);                         e4.Name = "e4";
            FormulaData e5 = EMA(e4,3);                         e5.Name = "e5";
            FormulaData e6 = EMA(e5,3);                         e6.Name = "e6";
            // for 5x moving average
            FormulaData e1a = EMA(A1, 5);                   e1a.Name = "e1a";
            FormulaData e2a = EMA(e1a, 5);                  e2a.Name = "e2a";
            FormulaData e3a = EMA(e2a, 5);                  e3a.Name = "e3a";
            FormulaData e4a = EMA(e3a, 5);                  e4a.Name = "e4a";
            FormulaData e5a = EMA(e4a, 5);                  e5a.Name = "e5a";
            FormulaData e6a = EMA(e5a, 5);                  e6a.Name = "e6a";
            // for 8x moving average
            FormulaData e1b = EMA(A1, 8);                   e1b.Name = "e1b";
            FormulaData e2b = EMA(e1b, 8);                  e2b.Name = "e2b";
            FormulaData e3b = EMA(e2b, 8);                  e3b.Name = "e3b";
            FormulaData e4b = EMA(e3b, 8);                  e4b.Name = "e4b";
            FormulaData e5b = EMA(e4b, 8);                  e5b.Name = "e5b";
            FormulaData e6b = EMA(e5b, 8);                  e6b.Name = "e6b";
            // for 13x moving average
            FormulaData e1c = EMA(A1, 13);                  e1c.Name = "e1c";
            FormulaData e2c = EMA(e1c, 13);                 e2c.Name = "e2c";
            FormulaData e3c = EMA(e2c, 13);                 e3c.Name = "e3c";
            FormulaData e4c = EMA(e3c, 13);                 e4c.Name = "e4c";
            FormulaData e5c = EMA(e4c, 13);                 e5c.Name = "e5c";
            FormulaData e6c = EMA(e5c, 13);                 e6c.Name = "e6c";
            // Calculate the Tilson SMAs
            FormulaData c1 = -0.2360290320;                     c1.Name = "c1";
            FormulaData c2 = 1.85385909600;                     c2.Name = "c2";
            FormulaData c3 = -4.8536310960;                     c3.Name = "c3";
            FormulaData c4 = 4.23580103200;                     c4.Name = "c4";
            FormulaData T13 = c1 * e6c + c2*e5c+ c3*e4c+c4*e3c;    T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");                      // Tilson Output for 13
            FormulaData T8 = c1 * e6b + c2*e5b + c3*e4b+c4*e3b;    T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2*e5a + c3*e4a + c4*e3a; T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2*e5 + c3*e4 + c4*e3;      T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 are copies of T3, T5, T8 and T13, shortest period first, so
            // SMA1>SMA2>SMA3>SMA4 means each faster average sits above every slower one.
            FormulaData SMA1 = T3.Clone();               SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone();               SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone();               SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone();               SMA4.Name = "SMA4";
            // Identify long signal
            FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4,5,0);          P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen"); //Set 5 green point
            FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, 4, 0);         Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, 4, 0);         Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, 4, 0);         Con4C.Name = "Con4C";
            // Each Con names a different strict ordering, so no two can hold on the same bar; the
            // sum is therefore 4 or 0, never 8 or 12.
            FormulaData P4 = Con4A + Con4B + Con4C;      P4.Name = "P4";P4.SetAttrs("Width2,PointDot,ColorGreen");    //Set 4 green point
            FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3,3,0);          P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen"); //Set 3 green point
            FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2, 0);         Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2, 0);         Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2, 0);         Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2, 0);         Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C +Con2D;                   P2.Name = "P2";P2.SetAttrs("Width2,PointDot,ColorGreen");     //Set 2 green point
            FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1, 0);         Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1, 0);         Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;        P1.Name = "P1";P1.SetAttrs("Width2,PointDot,ColorGreen");     // Set 1 green point
            // Identify short signal
            FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5, 0);       M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");    //Set -5 red point
            FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -4, 0);         ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -4, 0);         ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4, 0);         ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;       M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");     //Set -4 red point
            FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2,-3,0);         M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");     //Set -3 red point
            FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2, 0);         ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2, 0);         ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2, 0);         ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2, 0);         ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;        M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");    //Set -2 red point
            FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1, 0);         ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1, 0);         ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;        M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");    //Set -1 red point
            // At most one ordering test is true per bar, so TD takes a single value from -5 to 5.
            // The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 appear in neither list and
            // leave TD at 0, as ties do.
            FormulaData TD = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;   TD.Name = "TD"; TD.SetAttrs("ColorBlack"); //Combine all the screens together
            // If the close beats the prior bar's four-bar highest high (that bar and three back),
            // D1 drops to the current four-bar lowest low; otherwise it is the high from two bars
            // ago. For example, highs of 10, 11, 12 and 13 on bars one to four back give a maximum
            // of 13, so C=14 takes the first branch.
            FormulaData D1 = IF(C>REF(MAX(MAX(H,REF(H,3)),MAX(REF(H,1),REF(H,2))),1),MIN(MIN(L,REF(L,3)),MIN(REF(L,1),REF(L,2))),REF(H,2)); D1.Name = "D1";
            // Mirror of D1: a close under the prior bar's four-bar lowest low lifts D2 to the
            // current four-bar highest high; otherwise D2 is the low from two bars ago.
            FormulaData D2 = IF(C<REF(MIN(MIN(L,REF(L,3)),MIN(REF(L,1),REF(L,2))),1),MAX(MAX(H,REF(H,3)),MAX(REF(H,1),REF(H,2))),REF(L,2)); D2.Name = "D2";
            // a marks the close crossing up through D1, and b marks the close crossing down
            // through D2; these are the two switch events.
            FormulaData a = CROSS(C,D1); a.Name = "a";
            FormulaData b = CROSS(D2,C); b.Name = "b";
            // Long holds when the latest switch event was an up-cross (fewer bars since a than
            // since b) and the Tilson ranking is positive. Equal bar counts give neither Long nor
            // Short.
            FormulaData Long = ((BARSSINCE(a) < BARSSINCE(b))&TD>0); Long.Name = "Long"; Long.SetAttrs("ColorGreen"); 
            FormulaData Short = ((BARSSINCE(a) > BARSSINCE(b))&TD<0); Short.Name = "Short"; Short.SetAttrs("ColorRed");  
            // Shades from zero up to the flag wherever it is on; the two brushes differ only in
            // colour.
            FormulaData LongFillRGN = FILLRGN((Long > 0), 0, Long); LongFillRGN.SetAttrs("Brush#50008000");  
            FormulaData ShortFillRGN = FILLRGN((Short > 0), 0, Short); ShortFillRGN.SetAttrs("Brush#50800000");  
            // Short is a 0/1 flag, so crossing 0.5 picks out the bar where Short turns from 0 to
            // 1.
            FormulaData Event = CROSS(Short, .50); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[]{LongFillRGN, ShortFillRGN, Event}); 
        } // End HK_PS_4_Day_Range_Switch_w_Tilson_Short

		/// <summary>
		/// The name reported for this formula is that of its Event output.
		/// </summary>
		public override string LongName
        {
                get { return  "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
   } // End class HK_PS_4_Day_Range_Switch_w_Tilson_Short
}
