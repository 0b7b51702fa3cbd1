namespace VALLATRO
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("Self Referencing")]
    [PanePlacement(Overlay = true)]
    public class KAMA_RECUR : FormulaBase
    {
        public double ERPERIOD;
        public double FASTPERIOD;
        public double SLOWPERIOD;

        public KAMA_RECUR()
        {
            AddParam("ERPeriod", "10", "2", "1000", "Efficiency ratio lookback");
            AddParam("FastPeriod", "2", "1", "100", "Fast EMA period bound");
            AddParam("SlowPeriod", "30", "2", "1000", "Slow EMA period bound");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");

            // Efficiency ratio: net move over period / total bar-to-bar
            // movement - 1 in a straight trend, near 0 in chop.
            FormulaData NetMove = ABS(C - REF(C, ERPERIOD));
            NetMove.Name = "NetMove";
            // Sum of absolute bar-to-bar changes, which is never less than NetMove, so ER stays in
            // 0..1.
            FormulaData Noise = SUM(ABS(C - REF(C, 1)), ERPERIOD);
            Noise.Name = "Noise";
            // Guarded division: no movement at all gives ER = 0
            FormulaData ER = IF(Noise != 0, NetMove / Noise, 0);
            ER.Name = "ER";

            // Smoothing constant bounds from the fast/slow period pair
            FormulaData Fast = 2.0 / (FASTPERIOD + 1.0);
            Fast.Name = "FastSC";
            FormulaData Slow = 2.0 / (SLOWPERIOD + 1.0);
            Slow.Name = "SlowSC";

            // SC = ER*(Fast - Slow) + Slow, then squared as K = SC*SC
            FormulaData SC = ER * (Fast - Slow) + Slow;
            SC.Name = "SC";
            // Squaring shrinks low values much more than high ones. Example: with ER at 0 the SC
            // is about 0.0645 and K about 0.0042; with ER at 1 the SC is 0.667 and K about 0.444.
            FormulaData K = SC * SC;
            K.Name = "K";

            // While K is missing (the first ERPeriod bars) the line takes the price, so it starts
            // from the price, as the engine's KAMA does, and not from the seed 0.
            FormulaData MyKama = RECUR(IF(ISNAN(K), 0, 1 - K), IF(ISNAN(K), C, K * C), 0);
            MyKama.Name = "MyKama";
            MyKama.SetAttrs(" width2");

            return new FormulaPackage(new FormulaData[] { MyKama });
        }

        public override string LongName
        {
            get
            {
                return "Kaufman Adaptive Moving Average (RECUR)";
            }
        }

        public override string Description
        {
            get
            {
                return "Perry Kaufman's Adaptive Moving Average written in chart script: an EMA whose smoothing constant follows the efficiency ratio - the net price move over ERPeriod bars divided by the sum of the bar-to-bar moves along the way. A clean trend scores near 1 and gets the fast smoothing constant; a choppy market scores near 0 and gets the slow one, with the squaring step making the slowdown decisive. A companion to VIDYA_RECUR: same RECUR shape, different adaptive-alpha recipe - edit the ER lines to design your own.";
            }
        }
    }
}
