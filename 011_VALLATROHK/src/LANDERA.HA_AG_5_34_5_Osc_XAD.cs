/*
 * Takes the STOCKHEIKINASHI series, forms Price from its "O" field and HC, sets data1 to MA(Price,
 * 5) minus MA(Price, 34) and data2 to an EMA of that same difference with length 5. It returns a
 * package holding one series, Event, which is CROSS(data1, data2). The four bull/bear flags and
 * the UZ/LZ bands are built and styled in the same pass but are not put in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_AG_5_34_5_Osc_XAD : FormulaBase
    {
        public HK_HA_AG_5_34_5_Osc_XAD()
        {
        }

        /// <summary>
        /// Every series is rebuilt from DP on each call. The lengths are FormulaData values that
        /// are cast back to double at each use.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            var Length1  = (FormulaData)5;            Length1.Name = "Length1";
            var length2  = (FormulaData)34;            length2.Name = "length2";
            var length3  = (FormulaData)5;            length3.Name = "length3";
            var HC       = STOCKHEIKINASHI;                               HC.Name  = "HC";
            var HO       = HC["O"];              HO.Name  = "HO";
            var HH       = HC["H"];              HH.Name  = "HH";
            var HL       = HC["L"];              HL.Name  = "HL";

            
            // On a bar where HO is 10 and HC evaluates to 12, Price is (10 + 12) / 2 = 11.
            var Price    = (HO + HC) / 2;          Price.Name = "Price"; 
            var data1    = MA(Price, (double)Length1)-MA(Price, (double)length2);              data1.Name = "data1";
            var data2    = EMA(MA(Price, (double)Length1)-MA(Price, (double)length2),(double)length3);  data2.Name = "data2";             data2.SetAttrs("colorBlue"); 
            
            // A data1 of exactly zero counts as Con1, not Con2.
            var Con1     = data1 >= 0;             Con1.Name = "Con1";           
            var Con2     = data1 < 0;              Con2.Name = "Con2";           
            // When data1 equals REF(data1, 1), neither Con3 nor Con4 holds, so all four flags
            // below are 0 on that bar.
            var Con3     = data1 > REF(data1,1);   Con3.Name = "Con3";   
            var Con4     = data1 < REF(data1,1);   Con4.Name = "Con4";   
                                                                                                                 
            // Con1 and Con2 exclude each other, and so do Con3 and Con4, so at most one of these
            // four flags is 1 on a bar.
            var BullRise = IF(Con1 & Con3,1,0);    BullRise.Name = "BullRise";   BullRise.SetAttrs("ColorLime");       
            var BullFall = IF(Con1 & Con4 ,1,0);   BullFall.Name = "BullFall";   BullFall.SetAttrs("ColorGreen");      
            var BearFall = IF(Con2 & Con4,1,0);    BearFall.Name = "BearFall";   BearFall.SetAttrs("ColorRed");        
            var BearRise = IF(Con2 & Con3 ,1,0);   BearRise.Name = "BearRise";   BearRise.SetAttrs("ColorDarkRed");    
            // Example: an MA value of 0.2 and an STD of 0.4 give UZ = 0.2 + 1.3185 * 0.4 = 0.7274,
            // and LZ = 0.2 - 0.5274 = -0.3274.
            var UZ       = MA(MA(Price, (double)Length1)-MA(Price, (double)length2), 34) +1.3185 * STD(MA(Price, (double)Length1)-MA(Price, (double)length2), 34);    UZ.Name = "UZ";UZ.SetAttrs("Width2,colorViolet");
            var LZ       = MA(MA(Price, (double)Length1)-MA(Price, (double)length2), 34) -1.3185 * STD(MA(Price, (double)Length1)-MA(Price, (double)length2), 34);    LZ.Name = "LZ";LZ.SetAttrs("Width2,ColorViolet");    
            var Event = CROSS(data1, data2);Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] {  Event }, "");
        }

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
