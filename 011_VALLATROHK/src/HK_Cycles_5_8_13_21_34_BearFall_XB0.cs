/*
 * Computes the same five-window oscillator OST and four 0/1 trend flags as
 * HK_Cycles_5_8_13_21_34_BearFall, but the returned Event adds a condition on the prior bar. For n
 * from 5 to 34, the position of C within the LLV(L, n) to HHV(H, n) range is EMA-smoothed,
 * rescaled within its own range, weighted 1 to 5 and averaged into OST ×100. Event fires on the
 * BearFall crossing only when the bar before carried BullFall or BullRise.
 */
using JalveVel;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

//indicator

/*
P0:=EMA((CLOSE-LLV(LOW,5))/(HHV(HIGH,5)-LLV(LOW,5)),3);
P1:=EMA((CLOSE-LLV(LOW,8))/(HHV(HIGH,8)-LLV(LOW,8)),3);
P2:=EMA((CLOSE-LLV(LOW,13))/(HHV(HIGH,13)-LLV(LOW,13)),3);
P3:=EMA((CLOSE-LLV(LOW,21))/(HHV(HIGH,21)-LLV(LOW,21)),3);
P4:=EMA((CLOSE-LLV(LOW,34))/(HHV(HIGH,34)-LLV(LOW,34)),3);
A0:=EMA((P0-LLV(P0,5))/(HHV(P0,5)-LLV(P0,5)),3);
A1:=EMA((P1-LLV(P1,8))/(HHV(P1,8)-LLV(P1,8)),3);
A2:=EMA((P2-LLV(P2,13))/(HHV(P2,13)-LLV(P2,13)),3);
A3:=EMA((P3-LLV(P3,21))/(HHV(P3,21)-LLV(P3,21)),3);
A4:=EMA((P4-LLV(P4,34))/(HHV(P4,34)-LLV(P4,34)),3);
OST:MA(MA((A0+2*A1+3*A2+4*A3+5*A4)/15,2),2)*100;
Con1:OST>=50;
Con2:OST<50;
Con3:OST>REF(OST,1);
Con4:OST<REF(OST,1);
BullRise:IF(Con1&&Con3,1,0),COLORLIME;
BullFall:IF(Con1&&Con4,1,0),COLORGREEN;
BearFall:IF(Con2&&Con4,1,0),COLORRED;
BearRise:IF(Con2&&Con3,1,0),COLORDARKRED;
Signal:MA(OST,2),LINETHICK2,COLORBLUE;
UZ:MA(OST,34)+1.3185*STD(OST,34),LINETHICK2,COLORVIOLET;
LZ:MA(OST,34)-1.3185*STD(OST,34),LINETHICK2,COLORVIOLET;
Event:CROSS(BearFall,0.5) AND (REF(BullFall,1)>0 OR REF(BullRise,1)>0);
*/

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_5_8_13_21_34_BearFall_XB0 : FormulaBase
    {
        public HK_Cycles_5_8_13_21_34_BearFall_XB0()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            #region 5_8_13_21_34_

            DataProvider = DP; 

            // The IF keeps each divisor either positive or 1: with HHV(H, n) equal to LLV(L, n),
            // the ratio becomes C minus LLV(L, n) over 1.
            FormulaData P0 = (EMA((C - LLV(L, 5))/IF(HHV(H, 5) > LLV(L, 5), HHV(H, 5) - LLV(L, 5), (FormulaData)1), 3)); P0.Name = "P0";
            FormulaData P1 = (EMA((C - LLV(L, 8))/IF(HHV(H, 8) > LLV(L, 8), HHV(H, 8) - LLV(L, 8), (FormulaData)1), 3)); P1.Name = "P1";
            FormulaData P2 = (EMA((C - LLV(L, 13))/IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3)); P2.Name = "P2";
            FormulaData P3 = (EMA((C - LLV(L, 21))/IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3)); P3.Name = "P3";
            FormulaData P4 = (EMA((C - LLV(L, 34))/IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3)); P4.Name = "P4";
            
            // Each A-series uses the same window as the P-series it rescales, so A4 measures P4
            // against its own 34-bar LLV and HHV.
            FormulaData A0 = (EMA((P0 - LLV(P0, 5))/(HHV(P0, 5) - LLV(P0, 5)), 3)); A0.Name = "A0";
            FormulaData A1 = (EMA((P1 - LLV(P1, 8))/(HHV(P1, 8) - LLV(P1, 8)), 3)); A1.Name = "A1";
            FormulaData A2 = (EMA((P2 - LLV(P2, 13))/(HHV(P2, 13) - LLV(P2, 13)), 3)); A2.Name = "A2";
            FormulaData A3 = (EMA((P3 - LLV(P3, 21))/(HHV(P3, 21) - LLV(P3, 21)), 3)); A3.Name = "A3";
            FormulaData A4 = (EMA((P4 - LLV(P4, 34))/(HHV(P4, 34) - LLV(P4, 34)), 3)); A4.Name = "A4";

            FormulaData OST = ((MA(MA((A0 + 2 * A1 + 3 * A2 + 4 * A3+ 5 * A4)/15, 2), 2)) * 100); OST.Name = "OST";
            // An OST of exactly 50 counts toward Con1; Con3 and Con4 are strict, so an unchanged
            // OST meets neither and leaves every flag at 0.
            FormulaData Con1 = (OST >= 50); Con1.Name = "Con1";
            FormulaData Con2 = (OST < 50); Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";

            FormulaData BullRise = (IF((Con1 & Con3), 1, 0)); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = (IF((Con1 & Con4), 1, 0)); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = (IF((Con2 & Con4), 1, 0)); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = (IF((Con2 & Con3), 1, 0)); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = (MA(OST, 2)); Signal.Name = "Signal";Signal.SetAttrs("width2,ColorBlue");
            FormulaData UZ = ((MA(OST, 34) + 1.3185 * STD(OST, 34))); UZ.Name = "UZ";UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = ((MA(OST, 34) - 1.3185 * STD(OST, 34))); LZ.Name = "LZ";LZ.SetAttrs("width2,ColorViolet");

            #region TriggerCombination1
            // REF(…, 1) reads the previous bar's flags, which are only 0 or 1, so > 0 asks whether
            // that bar was BullFall or BullRise, meaning OST was at or above 50 and moving.
            // Example: OST goes 55, then 52 (BullFall), then 48; BearFall turns on with BullFall
            // set one bar back, so Event fires. Had OST been flat at 52, no bull flag would be set
            // and Event stays off.
            FormulaData Event = (CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0)); Event.Name = "Event";

            #region Result
            return new FormulaPackage(new FormulaData[] { Event }, "");
            #endregion
            #endregion

            #endregion       
        }

        #region formular info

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

        #endregion
    }
}
