/*
 * Drives the user, password, recovery, production and stock forms against fresh copies of the
 * template databases. Each test finds controls by name, sets their text or cell values and clicks
 * buttons. TemplateDatabaseTests copies the databases in its constructor and deletes the copy in
 * Dispose. xUnit builds a new instance for each test, so each test gets its own folder. Data
 * access and the managers are static, shared state, so the assembly attribute below runs tests one
 * at a time. ClickAnsweringMessageBoxes lets a click that opens modal message boxes finish and
 * reports how many it opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Forms.Tests
{
    /// <summary>
    /// Working copies of the template databases (DataBase/*.mdb, from BELNETEC.LORVORIX.DataAccess) for each test, with the data access set on them.
    /// </summary>
    public abstract class TemplateDatabaseTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) makes the folder unique per test
        /// instance, so no two tests share database files.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "lorvorix-forms-" + Guid.NewGuid().ToString("N"));

        protected TemplateDatabaseTests()
        {
            bool readOnly, recover;
            // Copies the templates from DataBase under the build output into folder. The readOnly
            // and recover outputs are ignored here; only the recovery test reads recover.
            DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), folder, false, "AB 1", out readOnly, out recover);
        }

        public void Dispose()
        {
            // Directory.Delete throws on a missing folder, hence the check. The recursive flag
            // also removes the "previous" and "other" sub-folders made by the recovery test.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// Searches every nested control. Single throws when no control, or more than one, has the
        /// name, so a renamed designer control fails the test here.
        /// </summary>
        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }
    }

    /// <summary>
    /// The forms of start, users and stock. Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class FormsTests : TemplateDatabaseTests
    {
        /// <summary>
        /// Clicks the button and closes the message boxes it opens, returning their count.
        /// </summary>
        static int ClickAnsweringMessageBoxes(Button button)
        {
            // Counts every box closed during the click; the caller asserts on it to tell how many
            // validation messages the click raised.
            int boxes = 0;
            // A Windows Forms timer ticks on the UI thread. While PerformClick blocks in a modal
            // box, that box's message loop still dispatches ticks, so the box can be closed and
            // the click can return.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // ToList copies Application.OpenForms first, because closing a form while
                    // enumerating the live collection would change it mid-loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        boxes++;
                        f.Close();
                    }
                };
                timer.Start();
                // When the click returns, the using block disposes the timer, so later boxes from
                // other steps are not closed or counted.
                button.PerformClick();
            }
            return boxes;
        }

        [Fact]
        public void FirstUserIsCreatedAsAnAdministratorWithItsPasswordEncrypted()
        {
            // As LoginForm does when there are no users.
            using (var form = new UserPropertiesForm(null, true, true))
            {
                form.Show();
                // The type combo is locked for the first user; the Administrator type is checked
                // after saving.
                Assert.False(Find<ComboBox>(form, "cbType").Enabled);
                Find<TextBox>(form, "txLoginName").Text = "skipper";
                Find<TextBox>(form, "txUserName").Text = "João Skipper";
                Find<TextBox>(form, "txPassword").Text = "Secret1";
                Find<TextBox>(form, "txPasswordConf").Text = "Secret1";
                Find<TextBox>(form, "txAddressStreet").Text = "Rua do Cais 1";
                Find<TextBox>(form, "txAddressPostalCode").Text = "2750";
                Find<TextBox>(form, "txAddressCity").Text = "Cascais";
                // Zero boxes means every field passed validation and the form accepted with OK.
                Assert.Equal(0, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonOk")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // The form only builds form.User; CreateUser writes it to the user database that
                // GetAllUsers reads below.
                Assert.True(UserManager.CreateUser(form.User));
            }

            List<User> users;
            Assert.True(UserManager.GetAllUsers(out users));
            User admin = users.Single();
            Assert.Equal(UserType.Administrator, admin.Type);
            // The stored value must equal CryptPassword of the plain text, so the plain password
            // itself is never what gets stored.
            Assert.Equal(UserManager.CryptPassword("Secret1"), admin.PasswordEncrypted);
            // The address is complete (two lines), so MainForm does not ask for it again.
            Assert.Equal("Rua do Cais 1\n2750 Cascais", admin.Address);
        }

        [Fact]
        public void UserIsNotCreatedWhenThePasswordsDiffer()
        {
            using (var form = new UserPropertiesForm(null, true, true))
            {
                form.Show();
                Find<TextBox>(form, "txLoginName").Text = "skipper";
                Find<TextBox>(form, "txUserName").Text = "João Skipper";
                Find<TextBox>(form, "txPassword").Text = "Secret1";
                Find<TextBox>(form, "txPasswordConf").Text = "Secret2";
                // Secret1 against Secret2 raises exactly one message, and form.User stays null, so
                // nothing could be saved.
                Assert.Equal(1, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonOk")));
                Assert.Null(form.User);
            }
        }

        [Fact]
        public void PasswordChangeRefusesAWrongCurrentPassword()
        {
            var user = new User { LoginName = "skipper", UserName = "Skipper", PasswordEncrypted = UserManager.CryptPassword("old1") };
            // With false, the form requires the current password before it accepts a new one.
            using (var form = new UserChangePasswordForm(user, false))
            {
                form.Show();
                Find<TextBox>(form, "txOldPassword").Text = "wrong";
                Find<TextBox>(form, "txNewPassword").Text = "new1";
                Find<TextBox>(form, "txNewPasswordConf").Text = "new1";
                // A wrong current password gives one message, leaves the form open, and leaves the
                // user's stored password as it was.
                Assert.Equal(1, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonOk")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal(UserManager.CryptPassword("old1"), user.PasswordEncrypted);

                // The same open form is retried with the right password; it then writes the new
                // encrypted password into the same User object.
                Find<TextBox>(form, "txOldPassword").Text = "old1";
                Assert.Equal(0, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonOk")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(UserManager.CryptPassword("new1"), user.PasswordEncrypted);
            }
        }

        [Fact]
        public void ForgottenPasswordIsReplacedWithoutTheCurrentOne()
        {
            var user = new User { LoginName = "skipper", UserName = "Skipper", PasswordEncrypted = UserManager.CryptPassword("old1") };
            // With true, the current-password field is hidden and only the new password and its
            // confirmation are checked.
            using (var form = new UserChangePasswordForm(user, true))
            {
                form.Show();
                Assert.False(Find<TextBox>(form, "txOldPassword").Visible);
                Find<TextBox>(form, "txNewPassword").Text = "new1";
                Find<TextBox>(form, "txNewPasswordConf").Text = "new1";
                Assert.Equal(0, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonOk")));
                Assert.Equal(UserManager.CryptPassword("new1"), user.PasswordEncrypted);
            }
        }

        [Fact]
        public void UserDataOfThePreviousVersionIsRecovered()
        {
            // The user database of version 9 of this vessel, with one user in it.
            string previous = Path.Combine(folder, "previous");
            bool readOnly, recover;
            // Data access is created on "previous" before the Insert, so the inserted user lands
            // in that copy's user database.
            DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), previous, false, "AB 1", out readOnly, out recover);
            UserMapper.Instance.Insert(new User { LoginName = "old", UserName = "Old Skipper", PasswordEncrypted = "x", Type = UserType.Operator, Address = "a\nb" }, null);
            // Single requires exactly one file matching database_user* in "previous".
            string newest = Directory.GetFiles(previous, "database_user*").Single();
            string other = Path.Combine(folder, "other");
            Directory.CreateDirectory(other);
            // The file goes alone into "other" under a name ending in v009, so the next data
            // access sees an older user database there.
            File.Copy(newest, Path.Combine(other, "database_user_vesselAB_1_v009.mdb"));

            // Creating data access over "other" detects that database and sets recover to true.
            var dao = DataAccessManager.CreateDataAccess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase"), other, false, "AB 1", out readOnly, out recover);
            Assert.True(recover);
            using (var form = new RecoverUserDBDataForm(dao))
            {
                form.Show();
                // Recovering shows one message and ends with OK; afterwards the current user
                // database holds only the recovered user.
                Assert.Equal(1, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonRecover")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("Old Skipper", UserMapper.Instance.LoadAll().Single().UserName);
        }

        /// <summary>
        /// Every Cod shares the FAO species and relevant area FROID 1, so catches and landings fall
        /// on the same stock line.
        /// </summary>
        static Specie Cod(int kg)
        {
            return new Specie { FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode("COD"), WeightOfFishKg = kg, RelevantArea = new RelevantArea { FROID = 1 } };
        }

        /// <summary>
        /// Marks the operation Finished and attaches a Data report. The stock test shows that
        /// Finished alone is not enough: unreported counts only with this report.
        /// </summary>
        static T Reported<T>(T operation) where T : StockOperation
        {
            operation.StateEnum = StockOperationStateEnum.Finished;
            operation.Reports = new List<ReportDBData> { new ReportDBData { DataTypeEnum = ReportDataTypeEnum.Data } };
            return operation;
        }

        [Fact]
        public void ProductionCannotUseMoreFishThanIsLeftToProcess()
        {
            Assert.True(OperationsManager.Initialize());
            FishProcessing fillets = new FishProcessing { Name = "Fillets", FishFreshnessType = FishProcessingManager.FishFreshnessTypes[0],
                FishStateOfPreservationType = FishProcessingManager.FishStateOfPreservationTypes[0], FishPresentationType = FishProcessingManager.FishPresentationTypes[0] };
            // Inserting the processing type gives fillets the ID written into the grid's cell 3
            // below.
            Assert.True(FishProcessingManager.InsertFishProcessingUsed(fillets));
            var fishing = new FishingOperation { OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity() } } };
            fishing.Species = new List<Specie> { Cod(100) };
            // The temporary operations are static manager state, so the finally block clears them
            // for the next test.
            OperationsManager.InsertTempOperations(new List<StockOperation> { Reported(fishing) });
            try
            {
                using (var form = new BELNETEC.LORVORIX.Operations.ProductionOperationWizardForm(TripManager.CurrentTripID))
                {
                    form.Show();
                    Find<Button>(form, "buttonNext").PerformClick();
                    DataGridViewRow row = Find<DataGridView>(form, "dataGridViewProduction").Rows.Cast<DataGridViewRow>().Single();
                    Assert.Equal(100, row.Cells[2].Value);
                    // Cells 3, 4 and 5 hold the processing type, the conversion factor and the
                    // product weight.
                    row.Cells[3].Value = fillets.ID;
                    row.Cells[4].Value = 2.5f;
                    // 50 kg of fillets at a factor of 2.5 would take 125 kg of the 100 kg caught.
                    row.Cells[5].Value = 50;
                    // One message is shown and no operation is built.
                    Assert.Equal(1, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonFinish")));
                    Assert.Null(form.Operation);

                    // 40 kg times 2.5 is exactly the 100 kg left, and it is accepted, so using all
                    // the remaining fish is allowed.
                    row.Cells[5].Value = 40;
                    Assert.Equal(0, ClickAnsweringMessageBoxes(Find<Button>(form, "buttonFinish")));
                    Specie product = form.Operation.Species.Single();
                    Assert.Equal(40, product.WeightOfFishKg);
                    // The product refers to the same FishProcessing instance that was inserted,
                    // not a copy.
                    Assert.Same(fillets, product.FishProcessing);
                }
            }
            finally
            {
                OperationsManager.ClearTempOperation();
            }
        }

        [Fact]
        public void StockShowsTheCatchLessTheLanding()
        {
            Assert.True(OperationsManager.Initialize());
            var fishing = new FishingOperation { OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity() } } };
            fishing.Species = new List<Specie> { Cod(100) };
            var landing = new LandingOperation { OperationData = new LandingReport { SpeciesLanded = new List<Specie> { Cod(40) } } };
            // A catch not yet reported is not in the stock.
            var unreported = new FishingOperation { OperationData = new FishingActivityReport { FishingActivities = new List<FishingActivity> { new FishingActivity() } } };
            unreported.Species = new List<Specie> { Cod(500) };
            unreported.StateEnum = StockOperationStateEnum.Finished;
            OperationsManager.InsertTempOperations(new List<StockOperation> { Reported(fishing), Reported(landing), unreported });
            try
            {
                using (var form = new StockForm())
                {
                    form.Show();
                    ListViewItem row = Find<ListView>(form, "listViewStock").Items.Cast<ListViewItem>().Single();
                    Assert.StartsWith("COD", row.SubItems[0].Text);
                    // The fourth sub-item is 100 caught minus 40 landed, 60. The unreported 500 kg
                    // is left out; counted, it would give 560.
                    Assert.Equal("60", row.SubItems[4].Text);
                }
            }
            finally
            {
                OperationsManager.ClearTempOperation();
            }
        }
    }
}
