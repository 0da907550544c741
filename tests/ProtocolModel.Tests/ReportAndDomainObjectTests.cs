/*
 * Checks the protocol model's report and domain-object behaviour: a report's XML output, and the
 * edit cycle of BeginEdit, CancelEdit, EndEdit, CommitEdit and RollBackEdit together with the
 * DomainObjectState.Updated flag. It also covers lookup and removal of PropertyChanged handlers
 * held in an EventHandlerList, hashing of equal countries and CopyFrom's type check. Each test
 * builds its own objects, so none depends on another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using Xunit;

namespace ProtocolModel.Tests
{
    public class ReportAndDomainObjectTests
    {
        [Fact]
        public void ReportToXmlWritesTheSubclassMembersAndLeavesOutXmlIgnore()
        {
            // VesselName holds a value only so that its absence from the XML shows the member is
            // left out; MasterName must appear as its own element.
            var report = new DepartureReport { MasterName = "Master One", VesselName = "Hidden Name" };

            string xml = report.ReportToXml();

            Assert.Contains("<DepartureReport", xml);
            Assert.Contains("<MasterName>Master One</MasterName>", xml);
            Assert.DoesNotContain("Hidden Name", xml);
        }

        [Fact]
        public void CancelEditRestoresTheValueAndEndEditMarksTheObjectUpdated()
        {
            var report = new DepartureReport { MasterName = "Before" };

            report.BeginEdit();
            report.MasterName = "After";
            report.CancelEdit();
            Assert.Equal("Before", report.MasterName);
            // Cancelling the only edit restores the value and leaves Updated false; ending the
            // next edit sets it.
            Assert.False(report.DomainObjectState.Updated);

            report.BeginEdit();
            report.MasterName = "After";
            report.EndEdit();
            Assert.Equal("After", report.MasterName);
            Assert.True(report.DomainObjectState.Updated);
        }

        [Fact]
        public void CancelledEditAndRollBackKeepAnEarlierUpdate()
        {
            var report = new DepartureReport { MasterName = "A" };
            report.BeginEdit();
            report.MasterName = "B";
            report.EndEdit();
            // CommitEdit makes "B" the value that a later RollBackEdit returns to, and the Updated
            // flag set by EndEdit survives both the cancelled edit and the rollback.
            report.CommitEdit();

            report.BeginEdit();
            report.MasterName = "C";
            report.CancelEdit();
            Assert.True(report.DomainObjectState.Updated);
            report.RollBackEdit();
            Assert.Equal("B", report.MasterName);
            Assert.True(report.DomainObjectState.Updated);
        }

        /// <summary>
        /// Keeps its event handlers in an EventHandlerList keyed by static objects instead of
        /// delegate fields, and two events share that list, so the PropertyChanged handler has to
        /// be found among other entries. notYetMade stays null and is read only by the indexer.
        /// </summary>
        class Holder
        {
            static readonly object ChangedKey = new object(), OtherKey = new object();
            EventHandlerList notYetMade = null;
            readonly EventHandlerList events = new EventHandlerList();
            public event PropertyChangedEventHandler PropertyChanged { add { events.AddHandler(ChangedKey, value); } remove { events.RemoveHandler(ChangedKey, value); } }
            public event EventHandler Other { add { events.AddHandler(OtherKey, value); } remove { events.RemoveHandler(OtherKey, value); } }
            public string this[int i] { get { return notYetMade == null ? "" : "x"; } }
        }

        [Fact]
        public void UnsubscribeFindsPropertyChangedBehindOtherHandlers()
        {
            var holder = new Holder();
            holder.PropertyChanged += (s, e) => { };
            holder.Other += (s, e) => { };

            // Exactly one subscriber comes back even though Other also has a handler in the same
            // list.
            Assert.Single(DomainObject.GetEventSubscribers(holder, "PropertyChanged"));
            DomainObject.UnsubscribePropertyChangedEventHandlers(holder);
            Assert.Empty(DomainObject.GetEventSubscribers(holder, "PropertyChanged"));
        }

        [Fact]
        public void EqualCountriesHashAlike()
        {
            var set = new HashSet<Country> { new Country { ID = Country.ID_PORTUGAL, Code = "PRT", Description_PT = "Portugal" } };
            // The probe sets only ID, yet it must hash alike and compare equal to the stored
            // country, whose Code and Description_PT are set.
            Assert.Contains(new Country { ID = Country.ID_PORTUGAL }, set);
        }

        [Fact]
        public void CopyFromRefusesAnotherType()
        {
            // Passing a DiscardReport to a DepartureReport's CopyFrom must raise
            // InvalidDomainObjectType.
            Assert.Throws<InvalidDomainObjectType>(() => new DepartureReport().CopyFrom(new DiscardReport()));
        }
    }
}
