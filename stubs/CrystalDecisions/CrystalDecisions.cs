// Stand-in for the Crystal Reports runtime (a report renderer that is not rebuilt here): only the
// CrystalDecisions.* members that Fenbevel/OpRisk/Reports uses. It renders nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Section
    {
        public Section(int index) { Index = index; }
        public int Index { get; private set; }
    }

    public class Sections
    {
        private readonly List<Section> sections = new List<Section>();
        public Section this[int index]
        {
            // Any index works here, making sections on demand; in Crystal Reports the section must
            // exist in the report.
            get
            {
                while (sections.Count <= index) sections.Add(new Section(sections.Count));
                return sections[index];
            }
        }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();
        public Sections Sections { get { return sections; } }
    }

    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        public ReportDefinition ReportDefinition { get { return reportDefinition; } }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }
}

namespace CrystalDecisions.Shared
{
    public class ExportOptions { }
    public class RequestContext { }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public class CachedReportConstants
    {
        public static TimeSpan DEFAULT_TIMEOUT { get { return TimeSpan.FromHours(6); } }
    }
}
