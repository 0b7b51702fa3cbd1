using System;
using System.Linq;
using SpreadsheetGear;
using SpreadsheetGear.CustomFunctions;

using JalveVel.Edge.DataProviders;

namespace JalveVel.Controls
{
    /// <summary>
    /// To create a spreadsheet formula, set the Workbook's Formula property to:
    ///     =ER(mode *,indicator *,parameter ,definition  *)
    /// where * is a required parameter
    /// possible mode values so far are
    ///     INTRADAY - intra day data
    /// possible indicators for intraday mode are as follows
    ///     Prices data  - OPEN, CLOSE, HIGH, LOW 
    ///     Config data  - CONFIG.P_DECIMALS, CONFIG.DECIMALS, CONFIG.SEC_TYPE, CONFIG.SEC_DESCRIPTION, CONFIG.CURRENCY, CONFIG.TICK_SIZE, CONFIG.TICK_VALUE
    ///     Greeks data  - GREEKS.DELTA, GREEKS.GAMMA, GREEKS.THETA, GREEKS.VEGA, GREEKS.RO
    /// examples
    ///     =ER("INTRADAY","CLOSE","","IB SPOT;EUR.USD")
    ///     =ER("INTRADAY","CONFIG.TICK_SIZE","","IB SPOT;EUR.USD")
    /// Retrieves the Open, Close, high, low from the providerCode and symbolCode given. 
    /// A cell reference can also be passed instead of a text parameter. 
    /// The unused argument (CYCLE) is always passed an empty string
    /// 
    /// </summary>
    public class CustomFunctionER : Function
    {
        public static readonly CustomFunctionER singleton = new CustomFunctionER();

        private CustomFunctionER() : base("ER", Volatility.VolatileNoThreadSafe, SpreadsheetGear.ValueType.NumberGeneral) { }

        /// <summary>
        /// Implementation
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="result"></param>
        public override void Evaluate(IArguments arguments, IValue result)
        {
            // The result starts as #N/A, so disabled intraday data or a wrong argument count
            // returns #N/A.
            ValueError err = ValueError.NA;
            // Exactly four arguments are required. The third, at index 2, is never read.
            if(IntradayDataProviders.Instance.EnableIntraday && arguments.Count == 4 )
            {
                // text mode parameter
                string mode = arguments.GetText(0);
                // text indicator parameter
                string indicator = arguments.GetText(1);
                // text definition parameter
                string definition = arguments.GetText(3);
                try
                {
                    // The mode is compared without regard to case. Any mode other than INTRADAY
                    // leaves #N/A.
                    if (String.Compare(mode, "INTRADAY", ignoreCase: true) == 0)
                    {
                        object value = IntradayDataProviders.Instance.DefaultProvider.GetData(definition, indicator);
                        if (value != null)
                        {
                            // Only a boxed double becomes a numeric result. Any other non-null
                            // type falls through and stays #N/A.
                            if (value.GetType() == typeof(double))
                            {
                                result.Number = (double)value;
                                err = ValueError.None;
                            }
                        }
                        else
                        {
                            // A null value from the provider is reported as #VALUE!, which is kept
                            // apart from #N/A for an unsupported mode.
                            err = ValueError.Value;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any provider failure is reported in the cell as #N/A instead of propagating
                    // out of the evaluation.
                    err = ValueError.NA;
                }

            }
            if (err != ValueError.None)
                result.Error = err;
        }
    }
}
