/*
 * Strongly typed Crystal Reports document bound to an embedded .rpt resource, with one accessor
 * per report section. The resource names are fixed and their setters discard any value. The
 * section accessors index ReportDefinition.Sections by position, so they rely on the layout
 * keeping at least six sections in this order.
 */
namespace Fenbevel.OpRisk.Reports
{
    public class CryRptInstantReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public CryRptInstantReport()
        {
        }

        /// <summary>
        /// Short resource name; FullResourceName adds the namespace prefix.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CryRptInstantReport.rpt";
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Fixed at true; assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public override string FullResourceName
        {
            get
            {
                return "Fenbevel.OpRisk.Reports.CryRptInstantReport.rpt";
            }
            set
            {
                // do nothing
            }
        }


        
        /// <summary>
        /// Sections 0 to 2 precede the detail section at index 3, and Section4 and Section5 follow
        /// it.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }



        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }



        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }



        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection1
        {
            get
            {
                // Inserting or removing an earlier section in the layout shifts what this and
                // every later accessor returns.
                return ReportDefinition.Sections[3];
            }
        }



        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }



        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // This is the highest index read, so a report with fewer than six sections makes
                // this getter throw.
                return ReportDefinition.Sections[5];
            }
        }
    }
}
