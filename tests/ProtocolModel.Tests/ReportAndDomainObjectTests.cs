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
            Assert.False(report.DomainObjectState.Updated);

            report.BeginEdit();
            report.MasterName = "After";
            report.EndEdit();
            Assert.Equal("After", report.MasterName);
            Assert.True(report.DomainObjectState.Updated);
        }

        [Fact]
        public void CopyFromRefusesAnotherType()
        {
            Assert.Throws<InvalidDomainObjectType>(() => new DepartureReport().CopyFrom(new DiscardReport()));
        }
    }
}
