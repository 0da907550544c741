/*
 * Lists the fishing gear on board and lets the user create, edit and soft-delete gear through a
 * properties dialog and FishingGearManager. On Load the manager's full list, deleted entries
 * included, is stored and filtered into mGears by the hide-deleted checkbox, and the ListView rows
 * are built from mGears in the same order. Because of that order, a selected row index maps
 * straight back to a gear object. Each successful create, edit or delete ends by re-running the
 * filter and rebuilding the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX
{
	public class FishingGearOnBoardManagementForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Assigned only on Load; every later refresh filters this same list object rather than
        /// fetching a new one.
        /// </summary>
        private List<BELNETEC.LORVORIX.Protocol.Model.FishingGear> mGearsWithDeleted;
        /// <summary>
        /// Row i of listViewGears shows element i of this list, which GetSelectedGear depends on;
        /// rebuilt by each FillGearsList call.
        /// </summary>
        private List<BELNETEC.LORVORIX.Protocol.Model.FishingGear> mGears;
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listViewGears;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
		private TestProject.GradientPanel gradientPanel1;
		private System.Windows.Forms.LinkLabel linkCreate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel linkDelete;
		private System.Windows.Forms.LinkLabel linkEdit;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.CheckBox ckHideDeleted;
		private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;

		public FishingGearOnBoardManagementForm()
		{
			InitializeComponent();
		}
		
		private void GearOnBoardManagementForm_Load(object sender, System.EventArgs e)
		{
			// A failed start only shows a message; loading still goes on to read the gear list.
			if (!BELNETEC.LORVORIX.Business.FishingGearManager.Initialize())
			{
				MessageBox.Show(this, BELNETEC.LORVORIX.Properties.Resources.ErrorStartingFishingGearManager, 
					BELNETEC.LORVORIX.Properties.Resources.AppName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand, 
					MessageBoxDefaultButton.Button1);
                }

            mGearsWithDeleted = BELNETEC.LORVORIX.Business.FishingGearManager.GearOnBoardWithDeleted;
            FillGearsList();
		}
		
		/// <summary>
		/// Rebuilds all rows in list order, 13 cells per row; the cell order must match the column
		/// order set in InitializeComponent, not the field numbering. Deleted and IsGillnet show
		/// Yes or a blank, and optional numbers go through Utils.OptionalIntFieldToString.
		/// </summary>
		public static void FillGearsList(ListView listViewGears, List<BELNETEC.LORVORIX.Protocol.Model.FishingGear> gears)
		{
			listViewGears.Items.Clear();
			foreach (BELNETEC.LORVORIX.Protocol.Model.FishingGear gearAux in gears)
			{
				listViewGears.Items.Add(new ListViewItem(new string[] { gearAux.Name,
					gearAux.Deleted ? Properties.Resources.Yes : string.Empty,
					gearAux.Type.ToString(),
					Utils.OptionalIntFieldToString(gearAux.QuantityOfGear),
					Utils.OptionalIntFieldToString(gearAux.TotalLengthOfGear),
					Utils.OptionalIntFieldToString(gearAux.MeshSizeMillimetres),
					Utils.OptionalIntFieldToString(gearAux.Capacity),
					Utils.OptionalIntFieldToString(gearAux.AverageNetLengthMeters),
					Utils.OptionalIntFieldToString(gearAux.AverageNetHeightMeters),
					gearAux.IsGillnet ? Properties.Resources.Yes : string.Empty,
					Utils.OptionalIntFieldToString(gearAux.AverageNumberOfHooks),
					Utils.OptionalIntFieldToString(gearAux.NumberOfNets),
					Utils.OptionalIntFieldToString(gearAux.NumberOfFleets)}));
				}
			}
		
		private BELNETEC.LORVORIX.Protocol.Model.FishingGear GetSelectedGear()
		{
			// MultiSelect is off, so the count is 0 or 1; with no selection the callers get null
			// and show a warning.
			if (listViewGears.SelectedIndices.Count != 1)
			{
				return null;
			}
            // Valid only while the rows were last built from mGears; no row sorting is set up, so
            // the indices stay aligned.
            return mGears[listViewGears.SelectedIndices[0]];
            }

		
		void listViewGears_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (listViewGears.SelectedIndices.Count == 1)
			{
				// Reuses the edit handler, which ignores its sender and arguments, so nulls are
				// passed.
				linkEdit_LinkClicked(null, null);
				}
			}

		void linkCreate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// A null gear opens the dialog for a new entry; its Gear is inserted only when the
			// dialog returns OK.
			FishingGearPropertiesForm frmGearProps = new FishingGearPropertiesForm(null);
			if (frmGearProps.ShowDialog() != DialogResult.OK)
			{
				return;
				}
			if (!BELNETEC.LORVORIX.Business.FishingGearManager.InsertGearOnBoard(frmGearProps.Gear))
			{
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.ErrorSavingNewFishingGear,
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return;
				}
            FillGearsList();
			}

		void linkEdit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			BELNETEC.LORVORIX.Protocol.Model.FishingGear selectedGear = GetSelectedGear();
			if (selectedGear == null)
			{
				MessageBox.Show(Properties.Resources.MustSelectFishingGear,
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
				}

            FishingGearPropertiesForm frmGearProps = new FishingGearPropertiesForm(selectedGear);
			if (frmGearProps.ShowDialog() != DialogResult.OK)
			{
				return;
				}
			// The properties form's Gear is saved, with GearEdit as the audit code.
			if (!BELNETEC.LORVORIX.Business.FishingGearManager.UpdateGearOnBoard(frmGearProps.Gear, Model.AuditOperationCode.GearEdit))
			{
				MessageBox.Show(Properties.Resources.ErrorSavingFishingGear,
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return;
				}
            FillGearsList();
			}
		
		void linkDelete_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			BELNETEC.LORVORIX.Protocol.Model.FishingGear selectedGear = GetSelectedGear();
			if (selectedGear == null)
			{
				MessageBox.Show(Properties.Resources.MustSelectFishingGear,
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
				}
			
			// Already-deleted gear stops here, so a second GearDelete update is never sent
			// for it.
			if (selectedGear.Deleted)
			{
				MessageBox.Show(Properties.Resources.CurrentFishingGearAlreadyDeleted,
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
				}
			
			// Any answer but Yes, including Cancel or closing the box, leaves the gear untouched.
			if (MessageBox.Show(string.Format(Properties.Resources.ReallyDeleteFishingGear, selectedGear.Name),
				this.Text,
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
				}
			// Deletion only sets the flag; the gear stays in the list and the update is logged as
			// GearDelete.
			selectedGear.Deleted = true;
			
			// The flag is set before this call, so if the update fails the early return leaves it
			// set in memory without refilling the list.
			if (!BELNETEC.LORVORIX.Business.FishingGearManager.UpdateGearOnBoard(selectedGear, Model.AuditOperationCode.GearDelete))
			{
				MessageBox.Show(Properties.Resources.ErrorSavingFishingGear,
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return;
				}
            FillGearsList();
            }

        void FillGearsList()
        {
            // Keeps a gear unless it is deleted and hiding is on: with the box checked a deleted
            // gear is dropped, with it unchecked every gear is kept.
            mGears = mGearsWithDeleted.FindAll(x => !x.Deleted || !ckHideDeleted.Checked);
            FillGearsList(listViewGears, mGears);
		}

		/// <summary>
		/// The box starts checked, and that value is set before this handler is attached, so
		/// initialization does not fire it; deleted gear is hidden on first Load.
		/// </summary>
		void ckHideDeleted_CheckedChanged(object sender, EventArgs e)
		{
            FillGearsList();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the controls and applies localized text and layout from the form's resources by
		/// control name. buttonOk carries DialogResult.OK, so it closes the form when shown as a
		/// dialog. The ListView columns are added in the order 4, 10, 1, 12, 13, 2, 3, 5, 6, 7, 11,
		/// 8, 9, which is the order FillGearsList fills cells.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingGearOnBoardManagementForm));
			this.gradientPanel1 = new TestProject.GradientPanel();
			this.ckHideDeleted = new System.Windows.Forms.CheckBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.linkEdit = new System.Windows.Forms.LinkLabel();
			this.linkDelete = new System.Windows.Forms.LinkLabel();
			this.linkCreate = new System.Windows.Forms.LinkLabel();
			this.listViewGears = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.AccessibleDescription = null;
			this.gradientPanel1.AccessibleName = null;
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.BackgroundImage = null;
			this.gradientPanel1.Controls.Add(this.ckHideDeleted);
			this.gradientPanel1.Controls.Add(this.buttonOk);
			this.gradientPanel1.Controls.Add(this.linkEdit);
			this.gradientPanel1.Controls.Add(this.linkDelete);
			this.gradientPanel1.Controls.Add(this.linkCreate);
			this.gradientPanel1.Controls.Add(this.listViewGears);
			this.gradientPanel1.Controls.Add(this.label1);
			this.gradientPanel1.Font = null;
			this.gradientPanel1.Name = "gradientPanel1";
			// 
			// ckHideDeleted
			// 
			this.ckHideDeleted.AccessibleDescription = null;
			this.ckHideDeleted.AccessibleName = null;
			resources.ApplyResources(this.ckHideDeleted, "ckHideDeleted");
			this.ckHideDeleted.BackColor = System.Drawing.Color.Transparent;
			this.ckHideDeleted.BackgroundImage = null;
			this.ckHideDeleted.Checked = true;
			this.ckHideDeleted.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckHideDeleted.Name = "ckHideDeleted";
			this.ckHideDeleted.UseVisualStyleBackColor = false;
			this.ckHideDeleted.CheckedChanged += new System.EventHandler(this.ckHideDeleted_CheckedChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleDescription = null;
			this.buttonOk.AccessibleName = null;
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.BackColor = System.Drawing.Color.Transparent;
			this.buttonOk.BackgroundImage = null;
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Font = null;
			this.buttonOk.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = false;
			// 
			// linkEdit
			// 
			this.linkEdit.AccessibleDescription = null;
			this.linkEdit.AccessibleName = null;
			resources.ApplyResources(this.linkEdit, "linkEdit");
			this.linkEdit.BackColor = System.Drawing.Color.Transparent;
			this.linkEdit.Name = "linkEdit";
			this.linkEdit.TabStop = true;
			this.linkEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEdit_LinkClicked);
			// 
			// linkDelete
			// 
			this.linkDelete.AccessibleDescription = null;
			this.linkDelete.AccessibleName = null;
			resources.ApplyResources(this.linkDelete, "linkDelete");
			this.linkDelete.BackColor = System.Drawing.Color.Transparent;
			this.linkDelete.Name = "linkDelete";
			this.linkDelete.TabStop = true;
			this.linkDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDelete_LinkClicked);
			// 
			// linkCreate
			// 
			this.linkCreate.AccessibleDescription = null;
			this.linkCreate.AccessibleName = null;
			resources.ApplyResources(this.linkCreate, "linkCreate");
			this.linkCreate.BackColor = System.Drawing.Color.Transparent;
			this.linkCreate.Name = "linkCreate";
			this.linkCreate.TabStop = true;
			this.linkCreate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreate_LinkClicked);
			// 
			// listViewGears
			// 
			this.listViewGears.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewGears.AccessibleDescription = null;
			this.listViewGears.AccessibleName = null;
			resources.ApplyResources(this.listViewGears, "listViewGears");
			this.listViewGears.AllowColumnReorder = true;
			this.listViewGears.BackgroundImage = null;
			this.listViewGears.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader4,
									this.columnHeader10,
									this.columnHeader1,
									this.columnHeader12,
									this.columnHeader13,
									this.columnHeader2,
									this.columnHeader3,
									this.columnHeader5,
									this.columnHeader6,
									this.columnHeader7,
									this.columnHeader11,
									this.columnHeader8,
									this.columnHeader9});
			this.listViewGears.FullRowSelect = true;
			this.listViewGears.GridLines = true;
			this.listViewGears.HideSelection = false;
			this.listViewGears.MultiSelect = false;
			this.listViewGears.Name = "listViewGears";
			this.listViewGears.ShowGroups = false;
			this.listViewGears.UseCompatibleStateImageBehavior = false;
			this.listViewGears.View = System.Windows.Forms.View.Details;
			this.listViewGears.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewGears_MouseDoubleClick);
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader10
			// 
			resources.ApplyResources(this.columnHeader10, "columnHeader10");
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader12
			// 
			resources.ApplyResources(this.columnHeader12, "columnHeader12");
			// 
			// columnHeader13
			// 
			resources.ApplyResources(this.columnHeader13, "columnHeader13");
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
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader11
			// 
			resources.ApplyResources(this.columnHeader11, "columnHeader11");
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// columnHeader9
			// 
			resources.ApplyResources(this.columnHeader9, "columnHeader9");
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// FishingGearOnBoardManagementForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.gradientPanel1);
			this.Font = null;
			this.Name = "FishingGearOnBoardManagementForm";
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Load += new System.EventHandler(this.GearOnBoardManagementForm_Load);
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
