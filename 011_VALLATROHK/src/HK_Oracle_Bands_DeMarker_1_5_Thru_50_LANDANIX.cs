/*
 * Turns bar data into one signal series. A holds each rise of H over REF(H,1) and B each drop of L
 * below REF(L,1); ten ratios D5 to D50 compare MA of A with MA of A plus MA of B at windows 5 to
 * 50, scaled by 100. Each ratio becomes a 0/1 flag at 50, the flags are summed into Total, and
 * Total is compared with TotalA = MA(Total, 3). Only Event, where Total crosses above TotalA, is
 * returned.
 */
using System.Collections.Generic;             using System.Linq;                 using System.Text;
using System.Threading.Tasks;                 using JalveVel.Edge.Scripting;    using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeMarker_1_5_Thru_50_LANDANIX:FormulaBase
    {
        public HK_Oracle_Bands_DeMarker_1_5_Thru_50_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider  DP)
        {
            DataProvider=DP;// setting a global storage.

            FormulaData A=IF(H>REF(H,1), H - REF(H, 1),0);A.Name="A";
            // B is the drop REF(L,1) - L where L did not rise and 0 where it did, so an unchanged
            // L gives 0.
            FormulaData B=IF(L>REF(L,1),0,REF(L,1) - L);B.Name="B";
            // Example: MA(A,5) = 1.2 and MA(B,5) = 0.8 give D5 = 100 * 1.2 / 2.0 = 60; D10 to D50
            // differ only in the window.
            FormulaData D5=100*(MA(A, 5) / (MA(A, 5) + MA(B, 5)));D5.Name="D5";D5.SetAttrs("ColorGreen");
            FormulaData D10=100*(MA(A, 10) / (MA(A, 10) + MA(B, 10)));D10.Name="D10";D10.SetAttrs("ColorGreen");
            FormulaData D15=100*(MA(A, 15) / (MA(A, 15) + MA(B, 15)));D15.Name="D15";D15.SetAttrs("ColorGreen");
            FormulaData D20=100*(MA(A, 20) / (MA(A, 20) + MA(B, 20)));D20.Name="D20";D20.SetAttrs("ColorGreen");
            FormulaData D25=100*(MA(A, 25) / (MA(A, 25) + MA(B, 25)));D25.Name="D25";D25.SetAttrs("ColorGreen");
            FormulaData D30=100*(MA(A, 30) / (MA(A, 30) + MA(B, 30)));D30.Name="D30";D30.SetAttrs("ColorGreen");
            FormulaData D35=100*(MA(A, 35) / (MA(A, 35) + MA(B, 35)));D35.Name="D35";D35.SetAttrs("ColorGreen");
            FormulaData D40=100*(MA(A, 40) / (MA(A, 40) + MA(B, 40)));D40.Name="D40";D40.SetAttrs("ColorGreen");
            FormulaData D45=100*(MA(A, 45) / (MA(A, 45) + MA(B, 45)));D45.Name="D45";D45.SetAttrs("ColorGreen");
            FormulaData D50=100*(MA(A, 50) / (MA(A, 50) + MA(B, 50)));D50.Name="D50";D50.SetAttrs("ColorGreen");
            FormulaData A5=IF(D5>=50,1,0);A5.Name="A5";
            FormulaData A10=IF(D10>=50,1,0);A10.Name="A10";
            FormulaData A15=IF(D15>=50,1,0);A15.Name="A15";
            FormulaData A20=IF(D20>=50,1,0);A20.Name="A20";
            FormulaData A25=IF(D25>=50,1,0);A25.Name="A25";
            FormulaData A30=IF(D30>=50,1,0);A30.Name="A30";
            FormulaData A35=IF(D35>=50,1,0);A35.Name="A35";
            FormulaData A40=IF(D40>=50,1,0);A40.Name="A40";
            FormulaData A45=IF(D45>=50,1,0);A45.Name="A45";
            FormulaData A50=IF(D50>=50,1,0);A50.Name="A50";
            // Ten 0/1 flags times 10 keep Total within 0 to 100 in steps of 10; seven set flags
            // give 70.
            FormulaData Total=(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA=MA(Total, 3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event=CROSSABOVE(Total, TotalA);Event.Name="Event";Event.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[1] { Event }, "");
        }

        #region LongNameAndDescription
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

}
