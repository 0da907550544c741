/*
 * A dialog for listing and maintaining application users. On load, FillUsersList fetches every
 * user through UserManager into mUsers and rebuilds the list view with one row per user, in the
 * same order. The create, edit, delete and change-password handlers each open a dialog or ask for
 * confirmation, save through UserManager and reload the list on success. On any failure they show
 * a message and leave the list untouched. The OK button only closes the form, since each handler
 * has already saved its own change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;
using System.Collections.Generic;
using TestProject;

namespace BELNETEC.LORVORIX
{
	/// <summary>
	/// Summary description for UserManagementForm.
	/// </summary>
	public class UserManagementForm : System.Windows.Forms.Form
	{
		#region Constructor/Destructor

        public UserManagementForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		
		#endregion
	
		#region " Form Events "

        /// <summary>
        /// Users in the same order as the rows of listViewUsers. It is replaced on every refill, so
        /// it must always be reloaded together with the list.
        /// </summary>
        private List<User> mUsers;

        private void UserManagementForm_Load(object sender, EventArgs e)
        {
            FillUsersList();
        }

        private void FillUsersList()
        {
            // If loading fails, the dialog closes with a Cancel result and no rows are built.
            if (!UserManager.GetAllUsers(out mUsers))
            {
                MessageBox.Show(Resources.ErrorGettingUsersData, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // Clearing first keeps rows and mUsers aligned after each refresh. Each row carries
            // login, name, type, Active/Deleted status and address, in that order.
            listViewUsers.Items.Clear();
            foreach (User u in mUsers)
            {
                ListViewItem newItem = listViewUsers.Items.Add(new ListViewItem(new string[] { u.LoginName, u.UserName, u.TypeAsString, u.Deleted ? Resources.Deleted : Resources.Active, u.DisplayAddress }));
            }
        }

        private User GetSelectedUser()
        {
            // Returns null when nothing is selected. MultiSelect is off in the designer, so more
            // than one selection is not expected.
            if (listViewUsers.SelectedIndices.Count != 1)
            {
                return null;
            }

            // A row index maps straight into mUsers because FillUsersList adds rows in list order.
            // Reordering the rows in the view would select the wrong user.
            return mUsers[listViewUsers.SelectedIndices[0]];
        }

        private void listViewUsers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click reuses the edit handler with null sender and args, which that handler
            // never reads.
            if (listViewUsers.SelectedIndices.Count == 1)
            {
                linkEditUser_LinkClicked(null, null);
            }
        }

        private void linkCreateUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog is opened with a null user. After OK, the User it returns is passed to
            // CreateUser.
            UserPropertiesForm userPropertiesForm = new UserPropertiesForm((User)null, false);
            if (userPropertiesForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (!UserManager.CreateUser(userPropertiesForm.User))
            {
                MessageBox.Show(Resources.ErrorSavingUserInDB, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The whole list is reloaded from UserManager rather than patched, so it reflects what
            // the store now holds.
            FillUsersList();
        }

        private void linkEditUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            User selectedUser = GetSelectedUser();
            if (selectedUser == null)
            {
                MessageBox.Show(Resources.MustSelectUser, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Certified users are blocked here and in the password handler. The delete handler
            // does not check this flag.
            if (selectedUser.IsCertifiedUser)
            {
                MessageBox.Show(Resources.UsersOfThisTypeCannotBeModified, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            UserPropertiesForm userPropertiesForm = new UserPropertiesForm(selectedUser, false);
            if (userPropertiesForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Each save passes an audit code for its operation: UserEdit here, and UserDelete and
            // UserChangePassword in the other handlers.
            if (!UserManager.UpdateUser(userPropertiesForm.User, AuditOperationCode.UserEdit))
            {
                MessageBox.Show(Resources.ErrorSavingUserData, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FillUsersList();

        }

        private void linkDeleteUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            User selectedUser = GetSelectedUser();
            if (selectedUser == null)
            {
                MessageBox.Show(Resources.MustSelectUser, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The comparison is by ID, so the logged-in user cannot delete their own account even
            // when the object in mUsers is a different instance.
            if (selectedUser.ID == UserManager.LoggedUser.ID)
            {
                MessageBox.Show(Resources.CannotDeleteCurrentUser, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A user already marked deleted is refused rather than saved a second time with the
            // UserDelete code.
            if (selectedUser.Deleted)
            {
                MessageBox.Show(Resources.CurrentUserAlreadyDeleted, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only Yes goes on; No, Cancel or closing the box leave the user unchanged.
            if (MessageBox.Show(string.Format(Resources.ReallyDeleteUser, selectedUser.UserName), Resources.Users, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // This is a soft delete: the record is kept with Deleted set and saved through
            // UpdateUser with the UserDelete audit code.
            selectedUser.Deleted = true;
            // If the update fails, Deleted stays true on this object in mUsers, because the list
            // is not reloaded.
            if (!UserManager.UpdateUser(selectedUser, AuditOperationCode.UserDelete))
            {
                MessageBox.Show(Resources.ErrorSavingUserData, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FillUsersList();
        }

        private void linkChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            User selectedUser = GetSelectedUser();
            if (selectedUser == null)
            {
                MessageBox.Show(Resources.MustSelectUser, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (selectedUser.IsCertifiedUser)
            {
                MessageBox.Show(Resources.UsersOfThisTypeCannotBeModified, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The password dialog works on the selected user. The User it returns is saved with
            // the UserChangePassword code.
            UserChangePasswordForm userChangePasswordForm = new UserChangePasswordForm(selectedUser, false);
            if (userChangePasswordForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (!UserManager.UpdateUser(userChangePasswordForm.User, AuditOperationCode.UserChangePassword))
            {
                MessageBox.Show(Resources.ErrorSavingUserData, Resources.Users, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FillUsersList();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here, because every change has already been saved by its own
            // handler.
            Close();
        }

		#endregion
	
		#region " Disposable Support "

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose call, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
	
		#region " Windows Form Designer generated code "

		/// <summary>
		/// Layout, captions and column headers for these controls come from the form's resource
		/// file through ApplyResources in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.ListView listViewUsers;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private TestProject.GradientPanel gradientPanel1;
		private System.Windows.Forms.LinkLabel linkCreateUser;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel linkChangePassword;
		private System.Windows.Forms.LinkLabel linkDeleteUser;
		private System.Windows.Forms.LinkLabel linkEditUser;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private Button buttonOk;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserManagementForm));
            this.gradientPanel1 = new TestProject.GradientPanel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.linkEditUser = new System.Windows.Forms.LinkLabel();
            this.linkChangePassword = new System.Windows.Forms.LinkLabel();
            this.linkDeleteUser = new System.Windows.Forms.LinkLabel();
            this.linkCreateUser = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewUsers = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.AccessibleDescription = null;
            this.gradientPanel1.AccessibleName = null;
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.BackgroundImage = null;
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.linkEditUser);
            this.gradientPanel1.Controls.Add(this.linkChangePassword);
            this.gradientPanel1.Controls.Add(this.linkDeleteUser);
            this.gradientPanel1.Controls.Add(this.linkCreateUser);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.listViewUsers);
            this.gradientPanel1.Font = null;
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleDescription = null;
            this.buttonOk.AccessibleName = null;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.BackgroundImage = null;
            this.buttonOk.Font = null;
            this.buttonOk.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // linkEditUser
            // 
            this.linkEditUser.AccessibleDescription = null;
            this.linkEditUser.AccessibleName = null;
            resources.ApplyResources(this.linkEditUser, "linkEditUser");
            this.linkEditUser.BackColor = System.Drawing.Color.Transparent;
            this.linkEditUser.Font = null;
            this.linkEditUser.Name = "linkEditUser";
            this.linkEditUser.TabStop = true;
            this.linkEditUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEditUser_LinkClicked);
            // 
            // linkChangePassword
            // 
            this.linkChangePassword.AccessibleDescription = null;
            this.linkChangePassword.AccessibleName = null;
            resources.ApplyResources(this.linkChangePassword, "linkChangePassword");
            this.linkChangePassword.BackColor = System.Drawing.Color.Transparent;
            this.linkChangePassword.Font = null;
            this.linkChangePassword.Name = "linkChangePassword";
            this.linkChangePassword.TabStop = true;
            this.linkChangePassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkChangePassword_LinkClicked);
            // 
            // linkDeleteUser
            // 
            this.linkDeleteUser.AccessibleDescription = null;
            this.linkDeleteUser.AccessibleName = null;
            resources.ApplyResources(this.linkDeleteUser, "linkDeleteUser");
            this.linkDeleteUser.BackColor = System.Drawing.Color.Transparent;
            this.linkDeleteUser.Font = null;
            this.linkDeleteUser.Name = "linkDeleteUser";
            this.linkDeleteUser.TabStop = true;
            this.linkDeleteUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeleteUser_LinkClicked);
            // 
            // linkCreateUser
            // 
            this.linkCreateUser.AccessibleDescription = null;
            this.linkCreateUser.AccessibleName = null;
            resources.ApplyResources(this.linkCreateUser, "linkCreateUser");
            this.linkCreateUser.BackColor = System.Drawing.Color.Transparent;
            this.linkCreateUser.Font = null;
            this.linkCreateUser.Name = "linkCreateUser";
            this.linkCreateUser.TabStop = true;
            this.linkCreateUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreateUser_LinkClicked);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // listViewUsers
            // 
            this.listViewUsers.AccessibleDescription = null;
            this.listViewUsers.AccessibleName = null;
            this.listViewUsers.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.listViewUsers, "listViewUsers");
            this.listViewUsers.BackgroundImage = null;
            this.listViewUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5});
            this.listViewUsers.Font = null;
            this.listViewUsers.FullRowSelect = true;
            this.listViewUsers.GridLines = true;
            this.listViewUsers.HideSelection = false;
            this.listViewUsers.MultiSelect = false;
            this.listViewUsers.Name = "listViewUsers";
            this.listViewUsers.ShowGroups = false;
            this.listViewUsers.UseCompatibleStateImageBehavior = false;
            this.listViewUsers.View = System.Windows.Forms.View.Details;
            this.listViewUsers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewUsers_MouseDoubleClick);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // UserManagementForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.gradientPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserManagementForm";
            this.Load += new System.EventHandler(this.UserManagementForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion


    }
}
