/*
 * Base report view bound to a strategy. It keeps a subscription to the strategy's completed event
 * and, when that fires, runs UpdateView on the control's UI thread. Subclasses fill in the empty
 * virtual hooks, which outside code reaches through the internal On… and
 * DoSetStrategyControlValues wrappers. They raise the click events through the protected Raise
 * methods. Views compare equal by ViewId alone.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveVel.Reports
{
    internal class EdgeView : XtraUserControl
    {
        private Strategy strategy;
        private bool isDisplayed = false;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The strategy's event holds a reference to this control, so unhooking here stops
                // it from keeping the disposed view alive. Removing with a new delegate works
                // because delegates compare equal by target and method.
                if (strategy != null)
                    strategy.completed -= new EventHandler<StrategyCompletedEventArgs>(strategy_completed);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Size = new System.Drawing.Size(733, 623);
            this.Load += new System.EventHandler(this.View_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The setter moves the completed subscription to the new strategy, and Dispose unhooks
        /// whichever strategy is current.
        /// </summary>
        internal Strategy Strategy
        {
            get { return strategy; }
            set
            {
                // Assigning the same strategy again unsubscribes and then resubscribes, leaving
                // exactly one handler.
                if (strategy != null)
                    strategy.completed -= new EventHandler<StrategyCompletedEventArgs>(strategy_completed);
                strategy = value;
                if (strategy != null)
                    strategy.completed += new EventHandler<StrategyCompletedEventArgs>(strategy_completed);
            }
        }

        internal EdgeView(Strategy strategy) : this()
        {
            // Subscribes directly rather than through the Strategy setter, so strategy must not be
            // null. The parameterless constructor has already built the control by this point.
            strategy.completed += new EventHandler<StrategyCompletedEventArgs>(strategy_completed);
            this.strategy = strategy;
        }

        protected EdgeView()
        {
            InitializeComponent();
            this.isDisplayed = false;
        }

        internal void DoSetStrategyControlValues()
        {
            SetStrategyControlValues();
        }

        internal void OnUpdate()
        {
            // Sets control values before UpdateView. A completed event runs UpdateView alone.
            SetStrategyControlValues();
            UpdateView();
        }

        protected virtual void UpdateView()
        {
        }

        internal void OnPreShowView()
        {
            PreShowView();
        }

        protected virtual void PreShowView()
        {
        }

        internal void OnPreHideView()
        {
            PreHideView();
        }

        protected virtual void PreHideView()
        {
        }

        internal virtual Dictionary<string, object> GetMenuPageNames()
        {
            return new Dictionary<string, object>();
        }

        protected virtual void RaiseEdgeEventClicked(object sender, EdgeEventClickedEventArgs e)
        {
            EdgeEventClicked?.Invoke(this, e);
        }
        internal event EventHandler<EdgeEventClickedEventArgs> EdgeEventClicked;

        protected virtual void RaiseTradeListItemClicked(object sender, TradeListItemClickedEventArgs e)
        {
            TradeListItemClicked?.Invoke(this, e);
        }
        internal event EventHandler<TradeListItemClickedEventArgs> TradeListItemClicked;

        protected virtual void RaiseSymbolClicked(object sender, SymbolClickedEventArgs e)
        {
            SymbolClicked?.Invoke(this, e);
        }

        public event EventHandler<SymbolClickedEventArgs> SymbolClicked;

        protected virtual void RaiseSymbolDoubleClicked(object sender, SymbolClickedEventArgs e)
        {
            // Unlike the other Raise methods, which pass this view as sender, this one forwards
            // the original sender.
            SymbolDoubleClicked?.Invoke(sender, e);
        }

        public event EventHandler<SymbolClickedEventArgs> SymbolDoubleClicked;

        private void strategy_completed(object sender, StrategyCompletedEventArgs e)
        {
            // completed may fire off the UI thread. BeginInvoke posts the same handler to the
            // control's thread without waiting, and that second call takes the else branch.
            if (InvokeRequired)
            {
                EventHandler<StrategyCompletedEventArgs> ev = new EventHandler<StrategyCompletedEventArgs>(strategy_completed);
                this.BeginInvoke(ev, sender, e);
            }
            else
                UpdateView();
        }

        internal virtual string Description
        {
            get { return string.Empty; }
        }

        internal virtual string Title
        {
            get { return string.Empty; }
        }

        internal bool IsDisplayed
        {
            get { return isDisplayed; }
            set { isDisplayed = value; }
        }

        protected void View_Load(object sender, EventArgs e)
        {
        }

        protected virtual void SetStrategyControlValues()
        {
        }
        /// <summary>
        /// Equals and GetHashCode rely only on ViewId, so two view instances with the same id count
        /// as equal, including in collection lookups and Remove.
        /// </summary>
        internal virtual int ViewId
        {
            get { return 153; }
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            EdgeView p = obj as EdgeView;
            if (p == null)
                return false;
            return this.ViewId.Equals(p.ViewId);
        }

        public override int GetHashCode()
        {
            return this.ViewId;
        }
        public static bool operator ==(EdgeView a, EdgeView b)
        {
            // object.Equals handles null on either side before calling the Equals override, so a
            // == null does not recurse into this operator.
            return object.Equals(a, b);
        }
        public static bool operator !=(EdgeView a, EdgeView b)
        {
            return !object.Equals(a, b);
        }
    }
}
