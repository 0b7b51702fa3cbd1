using System;
using JalveVel.Core;

namespace JalveVel.Reports
{
    // Handle sychronizing stats tab with source. SymbolChangedObservable is a singleton class with generic type
    //T = SymbolChangedObservable. This will create a One-way StatsView to Source version of the singleton.

    public class SymbolChangedObservable : Observable<SymbolChangedObservable>
    {
        #region "Private members"
        private SymbolSelectionChangedEventArgs symbolSelectionChangedEventArgs;
        private IObserver<SymbolChangedObservable> source;

        private static readonly SymbolChangedObservable singleton = new SymbolChangedObservable();
        #endregion
        #region "Properties"
        private SymbolChangedObservable()
        {}

        public static SymbolChangedObservable Instance
        {
            get { return singleton; }
        }

        public IObserver<SymbolChangedObservable> Source
        {
            get { return source; }
        }
        #endregion
        #region "Public methods"
        /// <summary>
        /// The selection is stored before notifying, so observers can read it through GetNewSymbol.
        /// </summary>
        public void SetNewSymbol(IObserver<SymbolChangedObservable> source, SymbolSelectionChangedEventArgs e)
        {
            this.source = source;
            this.symbolSelectionChangedEventArgs = e;
            this.NotifyAllButSource(source, this);
        }

        public SymbolSelectionChangedEventArgs GetNewSymbol()
        {
            return this.symbolSelectionChangedEventArgs;
        }
        #endregion
    }
}
