
/*
 * Builds one oscillator line from a chosen bar price: Run picks a price series by TYPE1, compares
 * fast and slow averages of it, smooths the gap and returns only data2.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class AGET_Osc_Value : FormulaBase
    {
        //INPUT PARAMS
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;

        /// <summary>
        /// The four parameters registered here carry the same names as the public fields N1, N2, N3
        /// and TYPE1 that Run reads, with Type1 differing only in case.
        /// </summary>
        public AGET_Osc_Value()
        {
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "17", "3", "400", "", FormulaParamType.Integer);
            AddParam("N3", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.Integer);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // TYPE1 values 1 to 4 take Open, High, Low or Close, and 5 to 7 take two- or
            // three-price averages. Any other value, such as 8, falls through to the four-price
            // average. With the default 5, an Open of 10 and a Close of 12 give a Price of 11.
            DataProvider = DP;


            // Price=If(TYPE1==1,Open,If(TYPE1==2,High,If(TYPE1==3,Low,If( TYPE1==4,Close, If(TYPE1==5,(Open+Close)/2,If(TYPE1==6, (High+Low)/2,If(TYPE1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));
            //Possible combos:5/17/5_5/35/5_10/70/10_4/34/4_25/85/25_25/175/25
            //##########################################################
            FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			Price.Name = "Price";
			FormulaData data1 = EMA(Price, N1) - EMA(Price, N2);
			data1.Name = "data1";

			// data2 is an N3-period EMA of the gap between a simple N1-period average and an
			// N2-period EMA. With the defaults 5/17/5, a 5-bar mean is compared with a 17-bar EMA
			// and the difference is smoothed over 5 bars.
			FormulaData data2 = EMA(MA(Price, N1) - EMA(Price, N2), N3);
			data2.Name = "data2";
			data2.SetAttrs("colorBlue");
			// data2 is the only series placed in outputs, and its text label is switched off here.
			SETTEXTVISIBLE(data2, false);
			//##########################################################
            FormulaData[] outputs = new FormulaData[]{
				data2
				};

            return new FormulaPackage(outputs, "");
        }

        public override string LongName { get { return "Osc"; } }
        public override string Description { get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:5/17/5_5/35/5_10/70/10_4/34/4_25/85/25_25/175/25\n"; } }
    }

}
