/*
 * Implements IReportFilter2 with settable expression, operator type and value, so report filters
 * can be built in code.
 */
using RightNow.AddIns.AddInViews;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
    class ReportFilter : IReportFilter2
    {
        public string Expression
        {
            get;
            set;
        }

        public ReportFilterOperatorType OperatorType
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }
    }
}
