/*
 * Cache wrapper that hands out CryRptInstantReport instances through ICachedReport. It reports
 * itself cacheable with the default timeout and does not share database logon info. Every setter
 * ignores its value.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Fenbevel.OpRisk.Reports
{
    /// <summary>
    /// Uses the toolbox image named report.bmp from the assembly of ExportOptions.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCryRptInstantReport : Component, ICachedReport
    {

        public CachedCryRptInstantReport()
        {
        }

        /// <summary>
        /// Hidden from the designer and not serialized, since setting it has no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        /// Each call builds a new report that carries this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CryRptInstantReport rpt = new CryRptInstantReport();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
