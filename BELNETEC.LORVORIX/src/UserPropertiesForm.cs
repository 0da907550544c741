using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// Creates a user (user null) or edits the one given, in place. The caller saves User through
    /// UserManager when the form returns OK. The address is kept as "street\npostal code city":
    /// an address without a line break counts as incomplete.
    /// </summary>
    public partial class UserPropertiesForm : LightForm
    {
        private User mUser;
        private bool mAdministratorOnly;
        private bool mFirstUser;

        /// <summary>
        /// The user created or edited; null until OK on a new user.
        /// </summary>
        public User User
        {
            get { return mUser; }
        }

        public UserPropertiesForm(User user, bool administratorOnly)
            : this(user, administratorOnly, false)
        {
        }

        /// <param name="administratorOnly">The user's type is Administrator and cannot be changed.</param>
        /// <param name="firstUser">No user exists nor is logged in: the first administrator is created.</param>
        public UserPropertiesForm(User user, bool administratorOnly, bool firstUser)
        {
            InitializeComponent();
            mUser = user;
            mAdministratorOnly = administratorOnly || firstUser;
            mFirstUser = firstUser;
        }

        private void UserPropertiesForm_Load(object sender, EventArgs e)
        {
            Text = (mUser == null) ? Properties.Resources.CreateNewUser : Properties.Resources.EditUser;

            cbType.Items.Add(UserType.Operator);
            cbType.Items.Add(UserType.Administrator);
            cbType.Format += delegate (object s, ListControlConvertEventArgs ce)
            {
                ce.Value = ((UserType)ce.ListItem == UserType.Administrator) ? Properties.Resources.Administrator : Properties.Resources.Operator;
            };

            // Only an administrator chooses the type of a user; an operator editing his own data
            // keeps his type.
            bool loggedAdmin = !mFirstUser && UserManager.LoggedUser != null && UserManager.IsLoggedUserAdmin;
            cbType.Enabled = !mAdministratorOnly && loggedAdmin;

            // The password of an existing user changes only in UserChangePasswordForm.
            txPassword.Enabled = txPasswordConf.Enabled = (mUser == null);

            if (mUser == null)
            {
                cbType.SelectedItem = mAdministratorOnly ? UserType.Administrator : UserType.Operator;
                return;
            }

            txLoginName.Text = mUser.LoginName;
            txUserName.Text = mUser.UserName;
            cbType.SelectedItem = mAdministratorOnly ? UserType.Administrator : mUser.Type;

            string[] lines = (mUser.Address ?? "").Trim().Split('\n');
            txAddressStreet.Text = lines[0].Trim();
            if (lines.Length > 1)
            {
                string place = lines[1].Trim();
                int space = place.IndexOf(' ');
                txAddressPostalCode.Text = (space < 0) ? place : place.Substring(0, space);
                txAddressCity.Text = (space < 0) ? "" : place.Substring(space + 1).Trim();
            }
        }

        private bool Warn(string message, Control control)
        {
            MessageBox.Show(this, message, Properties.Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
            return false;
        }

        private bool ValidateData()
        {
            string login = txLoginName.Text.Trim();
            if (login.Length < 3)
                return Warn(Properties.Resources.LoginWithThreeChars, txLoginName);

            // Login names are unique whatever their case, as UserManager.GetUser finds them.
            User sameLogin = mFirstUser ? null : UserManager.GetUser(login);
            if (sameLogin != null && sameLogin != mUser)
                return Warn(Properties.Resources.LoginAlreadyExists, txLoginName);

            if (txUserName.Text.Trim().Length == 0)
                return Warn(Properties.Resources.MustFillUserName, txUserName);
            if (txUserName.Text.Trim().Length < 3)
                return Warn(Properties.Resources.FullNameMustHaveThreeChars, txUserName);

            if (mUser == null)
            {
                if (txPassword.Text.Trim().Length == 0)
                    return Warn(Properties.Resources.PasswordCannotBeNull, txPassword);
                if (txPassword.Text != txPasswordConf.Text)
                    return Warn(Properties.Resources.PasswordAndConfMustBeEqual, txPasswordConf);
            }

            if (txAddressStreet.Text.Trim().Length < 3)
                return Warn(Properties.Resources.AddressStreetMustHaveThreeChars, txAddressStreet);
            if (txAddressPostalCode.Text.Trim().Length < 4)
                return Warn(Properties.Resources.AddressPostalCodeMustHaveFourChars, txAddressPostalCode);
            if (txAddressCity.Text.Trim().Length < 3)
                return Warn(Properties.Resources.AddressCityMustHaveThreeChars, txAddressCity);

            return true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
                return;

            if (mUser == null)
            {
                mUser = new User();
                mUser.PasswordEncrypted = UserManager.CryptPassword(txPassword.Text.Trim());
            }

            mUser.LoginName = txLoginName.Text.Trim();
            mUser.UserName = txUserName.Text.Trim();
            mUser.Type = (UserType)cbType.SelectedItem;
            mUser.Address = txAddressStreet.Text.Trim() + "\n" + txAddressPostalCode.Text.Trim() + " " + txAddressCity.Text.Trim();

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
