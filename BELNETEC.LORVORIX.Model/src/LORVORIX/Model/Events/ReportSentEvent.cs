/*
 * Events for a sent report. ReportSentEvent wraps a ReportDBData, starts Active with a one-minute
 * timeout, and describes the report by its type and destination entities. ReportNotConfirmedEvent
 * reuses that data, drops the timeout, raises priority to AboveNormal and appends a
 * no-confirmation note to the description.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Reports;

namespace BELNETEC.LORVORIX.Model.Events
{
    public class ReportSentEvent : Event
    {
        protected ReportDBData report;

        public ReportSentEvent(ReportDBData report)
        {
            this.EventState = EventState.Active;
            this.hasTimeOut = true;
            // TimeSpan arguments are hours, minutes and seconds, so this is one minute.
            this.timeOut = new TimeSpan(0, 1, 0);
            this.report = report;
        }

        public override EventType EventType
        {
            get { return BELNETEC.LORVORIX.Model.Events.EventType.ReportSent; }
        }

        public BELNETEC.LORVORIX.Protocol.Model.Report Report
        {
            get { return report.Report; }
        }

        public ReportDBData ReportDBData
        {
            get { return report; }
        }


        public override string Description
        {
            get
            {
                return Report.TypeAsString;
            }
        }

        public override string DetailedParams
        {
            get
            {
                string detailedParams;

                // Example: GUIID 12 with entities A and B builds the upper-cased report label, "
                // Nº 12", ", " plus the entities label, ": A," and " B,", and the last comma is
                // then removed.
                detailedParams = Resources.report.ToUpperInvariant() + " Nº " + this.ReportDBData.GUIID.ToString();                
                
                if (this.Report.ReportDestinationEntities != null)
                {
                    detailedParams += ", " + Resources.Entities + ":";
                    foreach (ReportDestinationEntity entity in this.Report.ReportDestinationEntities)
                    {
                        detailedParams += " " + entity.Name + ",";
                    }

                    // Without this Count check, an empty entity list would lose the colon after
                    // the entities label.
                    if (this.Report.ReportDestinationEntities.Count > 0)
                        detailedParams = detailedParams.Remove(detailedParams.Length-1);
                }
                return detailedParams;
            }
        }

    }

    public class ReportNotConfirmedEvent : ReportSentEvent
    {
        public override EventType EventType
        {
            get { return EventType.ReportNotConfirmed; }
        }

        public override string Description
        {
            get
            {
                return base.Description + " " + Resources.NoConfInExpectedTime;
            }
        }

        public ReportNotConfirmedEvent(ReportDBData report) : base(report)
        {
            // Runs after the base constructor, so it replaces the one-minute timeout set there.
            this.hasTimeOut = false;
            this.Priority = EventPriority.AboveNormal;
        }
    }
}
