using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// Sets a new password on the user given, which the caller then saves. The current password
    /// is asked for and checked, except when the user forgot it: the login form then breaks the
    /// old password, and the audit records that.
    /// </summary>
    public partial class UserChangePasswordForm : LightForm
    {
        private User mUser;
        private bool mForgotPassword;

        public User User
        {
            get { return mUser; }
        }

        public UserChangePasswordForm(User user, bool forgotPassword)
        {
            InitializeComponent();
            mUser = user;
            mForgotPassword = forgotPassword;
        }

        private void UserChangePasswordForm_Load(object sender, EventArgs e)
        {
            lbUserName.Text = mUser.LoginName + " (" + mUser.UserName + ")";
            label1.Visible = txOldPassword.Visible = !mForgotPassword;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!mForgotPassword && UserManager.CryptPassword(txOldPassword.Text.Trim()) != mUser.PasswordEncrypted)
            {
                MessageBox.Show(this, Properties.Resources.InvalidPassword, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txOldPassword.Focus();
                return;
            }

            if (txNewPassword.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, Properties.Resources.PasswordCannotBeNull, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txNewPassword.Focus();
                return;
            }

            if (txNewPassword.Text != txNewPasswordConf.Text)
            {
                MessageBox.Show(this, Properties.Resources.PasswordAndConfMustBeEqual, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txNewPasswordConf.Focus();
                return;
            }

            mUser.PasswordEncrypted = UserManager.CryptPassword(txNewPassword.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
