/*
 * Runs the login dialog, which shows only its upper part at first and gives each successful path
 * the same exit. On load it reads every user. If there are none, it makes the operator create a
 * first user and logs that user in at once; otherwise it fills the user combo and may preselect a
 * name. SearchUser resolves the typed name into mUser on every text or selection change, and the
 * OK, forgot-password and certificate paths all read that state. Each success goes through
 * DoLogin, which raises the caller's callback before the form closes with OK.
 */
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// Handler passed in by the constructor. DoLogin calls it directly, so callers must pass a
        /// non-null handler.
        /// </summary>
        private EventHandler<UserLoggedEventArgs> mUserLoggedInEvent;

        /// <summary>
        /// Every user returned by UserManager.GetAllUsers, deleted ones included. It is only read
        /// during load to fill the combo.
        /// </summary>
        List<User> mAllUsers;
        /// <summary>
        /// User matching the current combo text, or null when the text is blank or nothing matches.
        /// SearchUser rewrites it on each change, and validation and login read it.
        /// </summary>
        User mUser;

        /// <summary>
        /// Full designer size, saved before the form is shrunk so that linkShowMoreOptions can
        /// restore it.
        /// </summary>
        Size mFormOriginalSize;

        //--------------------------------------------------------------------
        public LoginForm(EventHandler<UserLoggedEventArgs> userLoggedInEvent)
        {
            InitializeComponent();
            this.mUserLoggedInEvent = userLoggedInEvent;
        }

        //--------------------------------------------------------------------
        private void LoginForm_Load(object sender, EventArgs e)
        {
            mFormOriginalSize = Size;

            // Adds the window chrome (outer height minus client height) to the link's Y, so the
            // client area ends at linkForgotPassword. For example, outer 400, client 370 and link
            // Y 200 give a height of 230, which hides the link and everything below it.
            Size = new System.Drawing.Size(
                Size.Width,
                linkForgotPassword.Location.Y + Size.Height - ClientSize.Height);

            // If the users cannot be read, the dialog closes with Cancel and the form stays empty.
            if (!UserManager.GetAllUsers(out mAllUsers))
            {
                MessageBox.Show(
                    Properties.Resources.ErrorGettingUsersData,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // Only a completely empty list leads to first-user creation. If every user is deleted,
            // Count is above zero but the combo stays empty.
            if (mAllUsers.Count == 0)
            {
                MessageBox.Show(
                    Properties.Resources.NoUsersInDBNeedToCreateOne + "\r\n"
                    + Properties.Resources.UserWillBeOfAdminType,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                UserPropertiesForm pf = new UserPropertiesForm(null, true, true);
                // Cancelling the creation form cancels the whole login.
                if (pf.ShowDialog() != DialogResult.OK)
                {
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                // The new user is saved before login. A failed save shows an error and cancels
                // instead of logging in an unsaved user.
                if (!UserManager.CreateUser(pf.User))
                {
                    MessageBox.Show(
                        Properties.Resources.ErrorSavingUserInDB,
                        Properties.Resources.Users,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                // The newly created user is logged in without a password prompt.
                DoLogin(pf.User);
            }
            else
            {
                // Deleted users never appear in the combo.
                foreach (User u in mAllUsers)
                    if (!u.Deleted)
                        cbUser.Items.Add(u);

                // With exactly one active user it is selected automatically. SearchUser only
                // resets and then looks up, so calling it explicitly after the index change is
                // harmless.
                if (cbUser.Items.Count == 1)
                {
                    cbUser.SelectedIndex = 0;
                    SearchUser();
                }
                else if (!string.IsNullOrEmpty(Settings.Default.LastUserLoggedIn))
                {
                    // Prefills the last user name from settings. If that name no longer matches a
                    // user, mUser stays null and validation reports that the user was not found.
                    cbUser.Text = Settings.Default.LastUserLoggedIn;
                    SearchUser();
                }
            }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Pesquisa o user na lista de users, em memória, e preenche os campos
        /// do form com a info do user
        /// </summary>
        private void SearchUser()
        {
            // Clears all state from the previous lookup first, so a password or user from an
            // earlier name never carries over. Blank text exits here with mUser null and the
            // password box enabled.
            mUser = null;
            txPassword.Text = null;
            txPassword.Enabled = true;
            ckRememberPassword.Checked = false;

            string userName = cbUser.Text.Trim();
            if (string.IsNullOrEmpty(userName))
                return;

            // The lookup goes through UserManager.GetUser, not the loaded list. On a match, the
            // checkbox takes the user's stored remember-password flag.
            if ((mUser = UserManager.GetUser(userName)) != null)
                ckRememberPassword.Checked = mUser.RememberPassword;

            // Called directly because setting Checked to the value it already has raises no
            // CheckedChanged event. Without this, txPassword could stay enabled while the box is
            // checked.
            ckRememberPassword_CheckedChanged(null, null);
        }

        //--------------------------------------------------------------------
        private bool ValidateUser()
        {
            // Checks run in order and stop at the first failure, each one showing its own message.
            // A blank name, an unknown name, an inspector, an observer or a deleted user all
            // return false.
            if (string.IsNullOrEmpty(cbUser.Text.Trim()))
            {
                MessageBox.Show(
                    Properties.Resources.MustChoseUser,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            if (mUser == null)
            {
                MessageBox.Show(
                    Properties.Resources.UserNotFound,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            // Inspectors and observers cannot log in here; they must use the certificate links.
            if (mUser.Type == UserType.Inspector)
            {
                MessageBox.Show(
                    Properties.Resources.InspectorsMustUseOptionEnterLikeInspector,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            if (mUser.Type == UserType.Observer)
            {
                MessageBox.Show(
                    Properties.Resources.ObserversMustUseOptionEnterLikeObserver,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            if (mUser.Deleted)
            {
                MessageBox.Show(
                    Properties.Resources.DeletedUserCannotBeUsed,
                    this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The callback runs before DialogResult is set to OK and the form closes.
        /// </summary>
        private void DoLogin(User user)
        {
            mUserLoggedInEvent(this, new UserLoggedEventArgs(user));
            this.DialogResult = DialogResult.OK;
            Close();
        }

        //--------------------------------------------------------------------
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!ValidateUser())
                return;

            // The password is checked unless both the stored flag and the checkbox are true. For
            // example, stored true with the box unchecked still asks for the password, and so does
            // stored false with the box checked.
            if (!mUser.RememberPassword || !ckRememberPassword.Checked)
            {
                // Passwords are compared in encrypted form. An empty encrypted result is treated
                // as a missing password.
                string passwordEncrypted = UserManager.CryptPassword(
                    txPassword.Text.Trim());

                if (string.IsNullOrEmpty(passwordEncrypted))
                {
                    MessageBox.Show(
                        Properties.Resources.MustFillPassword,
                        this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                if (mUser.PasswordEncrypted != passwordEncrypted)
                {
                    MessageBox.Show(
                        Properties.Resources.InvalidPassword,
                        this.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }

            // Saves a changed remember-password choice. If the save fails, only an error is shown
            // and login still goes ahead.
            if (ckRememberPassword.Checked != mUser.RememberPassword)
            {
                mUser.RememberPassword = ckRememberPassword.Checked;
                if (!UserManager.UpdateUser(mUser, AuditOperationCode.None))
                    MessageBox.Show(
                        Properties.Resources.ErrorSavingUserData,
                        Properties.Resources.Users,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }

            DoLogin(mUser);
        }

        //--------------------------------------------------------------------
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. The designer also assigns Cancel to
            // this button.
            this.DialogResult = DialogResult.Cancel;
        }

        //--------------------------------------------------------------------
        private void cbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo events rerun the lookup, so each keystroke resolves the user again.
            SearchUser();
        }

        //--------------------------------------------------------------------
        private void cbUser_TextChanged(object sender, EventArgs e)
        {
            SearchUser();
        }

        //--------------------------------------------------------------------
        private void ckRememberPassword_CheckedChanged(object sender, EventArgs e)
        {
            // A remembered password makes the password box unusable.
            txPassword.Enabled = !ckRememberPassword.Checked;
        }

        //--------------------------------------------------------------------
        private void linkForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any answer other than Yes to either of the two prompts stops the reset.
            if (!ValidateUser())
                return;

            if (MessageBox.Show(
                    "Quando um utilizador se esquece da sua palavra-chave é necessário criar uma palavra-chave nova.\r\n"
                    + "A palavra-chave anterior é substituída e não poderá ser utilizada para entrar na aplicação.\r\n"
                    + "A data e hora da operação ficam registadas no sistema, para consulta posterior.\r\n"
                    + "\r\nDeseja continuar?",
                    "Autenticação",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            if (MessageBox.Show(
                    "Confirma que deseja criar uma nova palavra-chave para o utilizador '" 
                    + mUser.UserName + "'?",
                    "Autenticação",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Error) != DialogResult.Yes)
            {
                return;
            }

            // The replacement password is entered in UserChangePasswordForm. Cancelling that form
            // aborts with nothing saved.
            UserChangePasswordForm fm = new UserChangePasswordForm(mUser, true);
            if (fm.ShowDialog() != DialogResult.OK)
                return;

            // The update is written with the UserClearPassword audit code. If it fails, the user
            // is not logged in.
            if (!UserManager.UpdateUser(fm.User, AuditOperationCode.UserClearPassword))
            {
                MessageBox.Show(
                    "Ocorreu um erro ao guardar os dados do utilizador na base de dados.",
                    "Utilizadores",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // A successful reset logs in mUser directly.
            DoLogin(mUser);
        }

        //--------------------------------------------------------------------
        private void linkShowMoreOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Restores the saved full size so the certificate login links become visible. The link
            // then hides itself, so the form cannot be shrunk again.
            Size = mFormOriginalSize;
            linkShowMoreOptions.Visible = false;
            Invalidate(true);
        }

        //--------------------------------------------------------------------
        private void linkLoginAsInspector_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoginAsCertifiedUser(UserType.Inspector);
        }

        //--------------------------------------------------------------------
        private void linkLoginAsObserver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoginAsCertifiedUser(UserType.Observer);
        }

        //--------------------------------------------------------------------
        private void LoginAsCertifiedUser(UserType userType)
        {
            // Picks the Portuguese label used in the prompts; any type other than Inspector is
            // shown as an observer.
            string userTypeString;
            if (userType == UserType.Inspector)
                userTypeString = "inspector";
            else
                userTypeString = "observador";

            if (MessageBox.Show(
                    this,
                    "Para entrar como " + userTypeString
                    + " tem de ter um ficheiro de certificado válido. "
                    + "Deseja continuar?",
                    "Diários de Pesca",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            // Only .cer files are offered. RestoreDirectory puts the current directory back after
            // the dialog closes.
            OpenFileDialog fm = new OpenFileDialog();
            fm.RestoreDirectory = true;
            fm.Title = "Abrir certificado";
            fm.Filter = "Ficheiros de Certificado (*.cer)|*.cer";
            if (fm.ShowDialog() != DialogResult.OK)
                return;

            string name;
            string privateKey;
            string message;
            try
            {
                // ValidateCertificate returns the holder's name and a message. A rejection shows
                // that message as a warning, and exceptions go to MainForm.HandleException.
                if (!UserManager.ValidateCertificate(
                    fm.FileName, userType, out name, out privateKey, out message))
                {
                    MessageBox.Show(
                        this,
                        message,
                        "Diários de Pesca",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            catch (Exception ex)
            {
                MainForm.HandleException("Erro ao abrir o certificado.", ex);
                return;
            }

            // The operator must confirm the name taken from the certificate before any user is
            // loaded or created.
            if (MessageBox.Show(
                    this,
                    "O certificado é válido e pertence ao " + userTypeString + " '"
                    + name
                    + "' . Deseja continuar?",
                    "Diários de Pesca",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            User u;
            try
            {
                // Fetches or creates the local user for this type and name. Any exception aborts
                // the login.
                UserManager.LoadOrCreateCertifiedUser(userType, name, out u);
            }
            catch (Exception ex)
            {
                MainForm.HandleException("Ocorreu um erro ao registar o utilizador.", ex);
                return;
            }

            DoLogin(u);
        }

        private void multLangSelecetControl1_LanguageChanged(object sender, EventArgs e)
        {
            // A language change restarts the application through MainForm instead of reapplying
            // resources to this form.
            MainForm.ForceAppRestart();
        }
    }
}
