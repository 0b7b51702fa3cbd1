/*
 * Builds one oscillator, SpecK, as a weighted sum of twelve MA(ROR(C, n), m) terms scaled by 100
 * and 2485, then tags each bar by the sign of SpecK and by how it compares with REF(SpecK, 1).
 * Both classes derive the same intermediate series, and each Run returns only the series named
 * Event. HK_Pring_SpecK_ROR_BullRise takes Event from CROSS(BullRise, 0.5).
 * HK_Pring_SpecK_ROR_BullRise_XA0 ANDs that same cross with a test on REF of the two bear flags.
 * N1, N2 and N3 feed only SpecKMA1 and SpecKMA2, which Event does not read in either class.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;

namespace VALLATRO.HK
{
    /// <summary>
    /// In this variant Event rests only on BullRise, which is 1 where SpecK is at or above zero and
    /// greater than REF(SpecK, 1), and 0 on every other bar.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_SpecK_ROR_BullRise : FormulaBase
    {
        /// <summary>
        /// Run reads these as MA lengths: N1 for SpecKMA1, and N2 then N3 for the two passes that
        /// make SpecKMA2.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public HK_Pring_SpecK_ROR_BullRise()
            : base()
        {
            this.AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N2", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N3", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Run stores DP before any series is built, and every series below is derived from
            // this.C.
            this.DataProvider = DP;
            // Twelve smoothed rates of change with weights cycling 1,2,3,4 in three groups, so the
            // weights total 30. The longest term needs a 530-bar ROR and then a 195-bar MA, so
            // early bars lack the full sum. Keep this line identical across the LANDERA SpecK
            // formulas, or their signals stop agreeing.
            FormulaData SpecK = (MA(ROR(this.C, 10), 10) + MA(ROR(this.C, 15), 10) * 2 + MA(ROR(this.C, 20), 10) * 3 + MA(ROR(this.C, 30), 15) * 4 + MA(ROR(this.C, 50), 50) + MA(ROR(this.C, 65), 65) * 2 + MA(ROR(this.C, 75), 75) * 3 + MA(ROR(this.C, 100), 100) * 4 + MA(ROR(this.C, 195), 130) + MA(ROR(this.C, 265), 130) * 2 + MA(ROR(this.C, 390), 130) * 3 + MA(ROR(this.C, 530), 195) * 4) * 100/2485;
            // The expression above is evaluated left to right as (sum * 100) / 2485, so both
            // operators act on FormulaData. Grouping 100/2485 on its own would be integer
            // division, give 0 and zero out SpecK.
            SpecK.Name = "SpecK";
            SpecK.SetAttrs("ColorGreen");

            // Con1 and Con2 split every bar by sign, with exactly zero counted on the Con1 side.
            // Con3 and Con4 are both false on a bar where SpecK equals REF(SpecK, 1), so such a
            // bar sets none of the four flags below.
            FormulaData Con1 = SpecK >= 0;
            Con1.Name = "Con1";

            FormulaData Con2 = SpecK < 0;
            Con2.Name = "Con2";

            FormulaData Con3 = SpecK > REF(SpecK, 1);
            Con3.Name = "Con3";

            FormulaData Con4 = SpecK < REF(SpecK, 1);
            Con4.Name = "Con4";

            // Each flag is IF of two conditions and so yields 1 or 0 per bar. For example, SpecK
            // at 0.4 with REF(SpecK, 1) at 0.2 sets BullRise to 1 and the other three flags to 0.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");

            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");

            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // SpecKMA2 applies MA twice, first with N2 and then with N3, while SpecKMA1 applies it
            // once with N1.
            FormulaData SpecKMA2 = MA(MA(SpecK, N2), N3);
            SpecKMA2.Name = "SpecKMA2";
            SpecKMA2.SetAttrs("ColorBlue");

            FormulaData SpecKMA1 = MA(SpecK, N1);
            SpecKMA1.Name = "SpecKMA1";
            SpecKMA1.SetAttrs("ColorRed");

            // UZ and LZ lie at equal distance from MA(SpecK, 34). With that MA at 5 and STD(SpecK,
            // 34) at 2, UZ is 7.637 and LZ is 2.363.
            FormulaData UZ = MA(SpecK, 34) + 1.3185 * STD(SpecK, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(SpecK, 34) - 1.3185 * STD(SpecK, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // BullRise takes only the values 0 and 1, so the level 0.5 lies strictly between them
            // and BullRise can never equal it.
            FormulaData Event = CROSS(BullRise, 0.5);
            Event.Name = "Event";

            // The package holds the single series Event.
            return new FormulaPackage(new FormulaData[] {Event 
            }, "");
        }

        /// <summary>
        /// LongName is "Event" here and in the XA0 class, and Description is empty in both.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return @""; }
        }
    }

    /// <summary>
    /// Same pipeline as the class above. Only the Event expression differs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Pring_SpecK_ROR_BullRise_XA0 : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public HK_Pring_SpecK_ROR_BullRise_XA0()
            : base()
        {
            this.AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N2", "3", "3", "100", "", FormulaParamType.Integer);
            this.AddParam("N3", "3", "3", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Must match the SpecK formula in the other LANDERA SpecK classes, so this variant's
            // signals stay a subset of the plain BullRise event.
            FormulaData SpecK = (MA(ROR(this.C, 10), 10) + MA(ROR(this.C, 15), 10) * 2 + MA(ROR(this.C, 20), 10) * 3 + MA(ROR(this.C, 30), 15) * 4 + MA(ROR(this.C, 50), 50) + MA(ROR(this.C, 65), 65) * 2 + MA(ROR(this.C, 75), 75) * 3 + MA(ROR(this.C, 100), 100) * 4 + MA(ROR(this.C, 195), 130) + MA(ROR(this.C, 265), 130) * 2 + MA(ROR(this.C, 390), 130) * 3 + MA(ROR(this.C, 530), 195) * 4) * 100/2485;
            SpecK.Name = "SpecK";
            SpecK.SetAttrs("ColorGreen");

            FormulaData Con1 = SpecK >= 0;
            Con1.Name = "Con1";

            FormulaData Con2 = SpecK < 0;
            Con2.Name = "Con2";

            FormulaData Con3 = SpecK > REF(SpecK, 1);
            Con3.Name = "Con3";

            FormulaData Con4 = SpecK < REF(SpecK, 1);
            Con4.Name = "Con4";

            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");

            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");

            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            FormulaData SpecKMA2 = MA(MA(SpecK, N2), N3);
            SpecKMA2.Name = "SpecKMA2";
            SpecKMA2.SetAttrs("ColorBlue");

            FormulaData SpecKMA1 = MA(SpecK, N1);
            SpecKMA1.Name = "SpecKMA1";
            SpecKMA1.SetAttrs("ColorRed");

            FormulaData UZ = MA(SpecK, 34) + 1.3185 * STD(SpecK, 34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(SpecK, 34) - 1.3185 * STD(SpecK, 34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // BearFall and BearRise both require SpecK < 0, so their OR equals REF(Con2, 1) except
            // on a bar where SpecK equalled its own REF and neither flag was set. Event therefore
            // needs SpecK below zero at REF offset 1 together with CROSS(BullRise, 0.5) now.
            FormulaData Event = CROSS(BullRise, 0.5) & (REF(BearFall, 1) > 0 | REF(BearRise, 1) > 0);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] {Event 
            }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get { return @""; }
        }
    }
}
