/*
 * Groups the named data series of one workbook under a base symbol. WorkbookSecurity holds the
 * workbook wrapper and a list of WorkbookSecurityData items. Each item points back to its security
 * and reads its values from that wrapper by ordinal and date.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace JalveVel.Reports
{
    public class WorkbookSecurity
    {
        #region Public Properties
        public string BaseSymbol { get; set; }
        #endregion
        #region Readonly
        public DataSeriesWorkbookWrapper WorkbookWrapper
        {
            get { return workbookWrapper; }
        }
        public WorkbookSecurity(DataSeriesWorkbookWrapper workbookWrapper)
        {
            this.workbookWrapper = workbookWrapper;
            securityDataList = new List<WorkbookSecurityData>();
        }

        public List<WorkbookSecurityData> SecurityDataList
        {
            get
            {
                return securityDataList;
            }
        }


        /// <summary>
        /// Returns the WorkbookSecurityData item for the given
        /// data name
        /// </summary>
        public WorkbookSecurityData this[string dataName]
        {
            get
            {
                // The name match ignores case. The result is null when no item has the name, and
                // the first item when several share it.
                return this.securityDataList.Find(x => string.Compare(x.DataName, dataName, true) == 0);
            }
        }

        public DateTime LastDate
        {
            get
            {
                // Enumerable.Last throws if the wrapper returns no quote dates.
                return workbookWrapper.GetQuoteDateTimes().Last();
            }
        }
        #endregion

        #region privates
        DataSeriesWorkbookWrapper workbookWrapper;
        List<WorkbookSecurityData> securityDataList;
        #endregion
    }

    public class WorkbookSecurityData
    {
        #region Readonlys
        public string Symbol
        {
            get
            {
                // For example, BaseSymbol "ES" and DataName "Close" give "ES[Close]"; Security
                // must be set before this is read.
                return this.Security.BaseSymbol + "[" + this.DataName + "]";
            }
        }
        #endregion
        #region Public Members
        public string DataName;
        public int Ordinal;
        public WorkbookSecurity Security;
        #endregion
        #region Data
        public double DataValue(DateTime quoteDateTime)
        {
            // Ordinal selects the series inside the wrapper; Security must be set first.
            return Security.WorkbookWrapper.GetDataValue(Ordinal, quoteDateTime);
        }

        #endregion

    }
}
