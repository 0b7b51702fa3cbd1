/*
 * Scores volatility across ten EMA periods of HIGH - LOW, from 9 to 90 in steps of 9, and flags
 * bars by where that score sits against a fixed level of 50. Each period yields a percent change
 * of its EMA against REF of that EMA at the same period. It also yields a flag of 1 when that
 * change is at least 0. The flags add up to a Total of 0 to 100 in steps of 10. Event is built
 * with CROSSABOVE on Total and 50, and it is the only series placed in the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Volatility_9_Thru_90_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Volatility_9_Thru_90_XA50()
        {

        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public override FormulaPackage Run(IDataProvider DP)
        {

            DataProvider = DP;

            var A1 = EMA(HIGH - LOW, 9); A1.Name = "EC5";
            // If A1 is 1.8 and REF(A1, 9) is 2.0, the change is (-0.2 / 2.0) * 100 = -10, so A3
            // below becomes 0.
            var A2 = (A1 - REF(A1, 9)) / REF(A1, 9) * 100; A2.Name = "CV5";


            var B1 = EMA(HIGH - LOW, 18); B1.Name = "EC10";
            var B2 = (B1 - REF(B1, 18)) / REF(B1, 18) * 100; B2.Name = "CV10";

            var C1 = EMA(HIGH - LOW, 27); C1.Name = "EC15";
            var C2 = (C1 - REF(C1, 27)) / REF(C1, 27) * 100; C2.Name = "CV15";

            var D1 = EMA(HIGH - LOW, 36); D1.Name = "EC20";
            var D2 = (D1 - REF(D1, 36)) / REF(D1, 36) * 100; D2.Name = "CV20";

            var E1 = EMA(HIGH - LOW, 45); E1.Name = "EC25";
            var E2 = (E1 - REF(E1, 45)) / REF(E1, 45) * 100; E2.Name = "CV25";

            var F1 = EMA(HIGH - LOW, 54); F1.Name = "EC30";
            var F2 = (F1 - REF(F1, 54)) / REF(F1, 54) * 100; F2.Name = "CV30";

            var G1 = EMA(HIGH - LOW, 63); G1.Name = "EC35";
            var G2 = (G1 - REF(G1, 63)) / REF(G1, 63) * 100; G2.Name = "CV35";

            var H1 = EMA(HIGH - LOW, 72); H1.Name = "EC40";
            var H2 = (H1 - REF(H1, 72)) / REF(H1, 72) * 100; H2.Name = "CV40";

            var I1 = EMA(HIGH - LOW, 81); I1.Name = "EC45";
            var I2 = (I1 - REF(I1, 81)) / REF(I1, 81) * 100; I2.Name = "CV45";

            var J1 = EMA(HIGH - LOW, 90); J1.Name = "EC50";
            var J2 = (J1 - REF(J1, 90)) / REF(J1, 90) * 100; J2.Name = "CV50";

            var A3 = IF(A2 >= 0, 1, 0); A3.Name = "A5";
            var B3 = IF(B2 >= 0, 1, 0); B3.Name = "A10";
            var C3 = IF(C2 >= 0, 1, 0); C3.Name = "A15";
            var D3 = IF(D2 >= 0, 1, 0); D3.Name = "A20";
            var E3 = IF(E2 >= 0, 1, 0); E3.Name = "A25";
            var F3 = IF(F2 >= 0, 1, 0); F3.Name = "A30";
            var G3 = IF(G2 >= 0, 1, 0); G3.Name = "A35";
            var H3 = IF(H2 >= 0, 1, 0); H3.Name = "A40";
            var I3 = IF(I2 >= 0, 1, 0); I3.Name = "A45";
            var J3 = IF(J2 >= 0, 1, 0); J3.Name = "A50";

            // Six flags at 1 give 60, which is above 50, while five give exactly 50.
            var K2 = (A3 + B3 + C3 + D3 + E3 + F3 + G3 + H3 + I3 + J3) * 10; K2.Name = "Total"; K2.SetAttrs("Width2,ColorBlack");
            var K3 = MA(K2, 3); K3.Name = "TotalA"; K3.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, the level 50 is one of its possible values.
            var Event = CROSSABOVE(K2, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorGreen");

            // Total and TotalA are named and styled, but only Event goes into the package.
            return new FormulaPackage(new FormulaData[1] { Event }, "");

        }
    }
}
