/*
 * Tests three operation-wizard controls hosted in a plain Form. Most are given their data before
 * Show, so their load handlers run on data already set, as the wizards do it. The MAR test edits
 * the state-type mapper's cached objects, so it clears that cache before and after itself;
 * otherwise other tests would see the edited list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// Operation wizards' controls, filled before their form shows, as the wizards do. Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class OperationControlsTests : TemplateDatabaseTests
    {
        [Fact]
        public void MarStateIsTheActiveOneShownInTheCombo()
        {
            // Clears the mapper cache so LoadAll loads fresh state types, whose Active flag is
            // then changed on the cached objects the control reads.
            MARStateTypeMapper.Instance.CleanLoadedMap();
            try
            {
                // The first state type is inactive, so the combo starts at the second.
                MARStateTypeMapper.Instance.LoadAll().Single(st => st.Code == "ALI").Active = false;
                using (var form = new Form())
                {
                    var control = new MAROperationControl();
                    form.Controls.Add(control);
                    form.Show();
                    // Index 0 gives INJ rather than ALI, showing that inactive types are left out
                    // of the combo.
                    control.stateComboBox.SelectedIndex = 0;
                    Assert.Equal("INJ", control.MARStateTypeSelected().Code);
                }
            }
            finally
            {
                MARStateTypeMapper.Instance.CleanLoadedMap();
            }
        }

        [Fact]
        public void DiscardedWeightWrittenBeforeShowingOpensTheDiscardPanel()
        {
            using (var form = new Form())
            {
                var shown = new SpecieCatchDataControl { Name = "shown", ShowDiscardControls = true };
                // unset never sets ShowDiscardControls, yet its panel shows too, so a written
                // discarded weight of 5 kg opens the panel either way.
                var unset = new SpecieCatchDataControl { Name = "unset", Top = 300 };
                form.Controls.AddRange(new Control[] { shown, unset });
                shown.WriteValues(new Specie { DiscardedWeightKg = 5 });
                unset.WriteValues(new Specie { DiscardedWeightKg = 5 });
                form.Show();
                Assert.True(shown.Controls.Find("discardPanel", true).Single().Visible);
                Assert.True(unset.Controls.Find("discardPanel", true).Single().Visible);
            }
        }

        [Fact]
        public void TranshipmentKeepsItsStoredTimeWhenSetBeforeLoad()
        {
            AreasManager.Instance.Initialize();
            DateTime stored = new DateTime(2024, 5, 1, 10, 30, 0, DateTimeKind.Utc);
            var operation = new TranshipmentOperation(StockOperationType.TranshipmentFrom) { OperationData = new TranshipmentReport {
                OperationLatLongTime = new LatLongTime { TimeUTC = stored, LatitudeDegrees = 60, LongitudeDegrees = -10 },
                OtherVesselCountry = new Country { ID = 184 }, OtherVesselRC = "ABCD" } };
            using (var form = new Form())
            {
                var control = new TranshipmentGenericDataControl();
                form.Controls.Add(control);
                control.SetData(operation);
                form.Show();
                // GetData after Show must return the stored UTC time, so loading the control did
                // not replace the time given by SetData.
                control.GetData(operation);
                Assert.Equal(stored, operation.OperationData.OperationLatLongTime.TimeUTC);
            }
        }
    }
}
