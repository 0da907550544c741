/*
 * A user control for building a list of MAR records. The user picks a code, quantity, state,
 * photos and observations, and the add button validates them before appending a MAR to mMARs and a
 * row to listViewMAR. The load handler fills the state combo with active state types, and
 * MARStateTypeSelected maps the combo index back through the same active filter. SetMAROperations
 * hands in a list and GetMAROperations returns that same object. mMARs and the listViewMAR rows
 * stay in the same order, which row removal relies on.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Protocol.Model.Operations;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;
using GALBEVIK.LORVORIX.Protocol.Serialization.ReportsSerializers;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using System;
using System.Linq;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    public class MAROperationControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds every loaded state type, inactive ones included, while the combo shows only the
        /// active ones, so combo indexes must be mapped through the Active filter.
        /// </summary>
        private List<MARStateType> mMARStateTypes;
        /// <summary>
        /// Shared with the caller of SetMAROperations and GetMAROperations, and index i matches row
        /// i of listViewMAR. It stays null until Load or SetMAROperations runs.
        /// </summary>
        private List<MAR> mMARs;
        private String mLastPhotosFolder;   // last folder used to load photos

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label stateLabel;
        private System.Windows.Forms.Label photoLabel;
        private System.Windows.Forms.Label observationLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.Label quantityLabel;
        public System.Windows.Forms.TextBox quantityTextBox;
        public System.Windows.Forms.ComboBox stateComboBox;
        public System.Windows.Forms.RichTextBox observationRichTextBox;
        private System.Windows.Forms.ListView listViewMAR;
        public System.Windows.Forms.ColumnHeader columnHeader8;
        public System.Windows.Forms.ColumnHeader columnHeader9;
        public System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.Button addMARButton;
        private System.Windows.Forms.Button removeMARButton;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox codeComboBox;
        private System.Windows.Forms.ListView listViewPhotos;
        private System.Windows.Forms.ImageList imageListPhotos;
        private System.Windows.Forms.LinkLabel linkLabelAddPhoto;
        private System.Windows.Forms.LinkLabel linkLabel1;

        public MAROperationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skipped in the designer so the data mapper is not called there. A list already given
        /// through SetMAROperations is kept; otherwise an empty one is made.
        /// </summary>
        private void MAROperationControl_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this))
            {
                return;
            }

            if (mMARs == null)
            {
                mMARs = new List<MAR>();
            }

            // Load state types
            mMARStateTypes = BELNETEC.LORVORIX.DataAccess.DataMappers.MARStateTypeMapper.Instance.LoadAll();
            List<string> items = new List<string>();
            foreach (MARStateType st in mMARStateTypes)
            {
                if (st.Active)
                {
                    items.Add(st.Presentation);
                }
            }

            // Because the combo is bound to a list of presentation strings, SelectedIndex is a
            // position among active types. Clearing SelectedItem leaves no state chosen by
            // default.
            this.stateComboBox.DataSource = items;
            this.stateComboBox.SelectedItem = null;
        }

        public MARStateType MARStateTypeSelected()
        {
            if (this.stateComboBox.SelectedItem == null)
            {
                return null;
            }

            // Relies on the combo having been filled in this same order with only active types.
            // For example, with A active, B inactive and C active, the combo lists A and C, so
            // index 1 maps to C.
            return mMARStateTypes.Where(st => st.Active).ElementAt(this.stateComboBox.SelectedIndex);
        }

        public List<MAR> GetMAROperations()
        {
            return this.mMARs;
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy, so later adds and removals change the
        /// caller's list. It appends one row per MAR with the same five columns that
        /// addMARButton_Click uses.
        /// </summary>
        public void SetMAROperations(List<MAR> MARs)
        {
            this.mMARs = MARs;
            foreach (MAR mar in MARs)
            {
                ListViewItem item = new ListViewItem(new string[] {mar.Code,
                                                                   mar.Quantity.ToString(),            
                                                                   mar.MARStateCode,                            
                                                                   mar.PhotosListToString(),
                                                                   mar.Observations});
                this.listViewMAR.Items.Add(item);
            }
        }

        private void ClearFields()
        {
            this.codeComboBox.SelectedItem = null;
            this.codeComboBox.Text = null;
            this.quantityTextBox.Text = "";
            this.stateComboBox.SelectedItem = null;
            this.listViewPhotos.Items.Clear();
            this.observationRichTextBox.Text = "";
        }

        /// <summary>
        /// The dialog opens in the folder of the last photo chosen, or in My Pictures the first
        /// time. Each file is loaded as a Bitmap and appended to imageListPhotos, and ImageIndex =
        /// Count - 1 points its item at the image just added. Tag keeps the full path for
        /// addMARButton_Click, while Text shows only the file name.
        /// </summary>
        private void linkLabelAddPhoto_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (OpenFileDialog oOpenFileDialog = new OpenFileDialog())
            {
                if (this.mLastPhotosFolder == null)
                {
                    oOpenFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                }
                else
                {
                    oOpenFileDialog.InitialDirectory = this.mLastPhotosFolder;
                }
                oOpenFileDialog.Multiselect = true;
                oOpenFileDialog.Filter = "Image Files|*.jpg;*.jpeg;*.png;...";

                if (oOpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string fileName in oOpenFileDialog.FileNames)
                    {
                        this.mLastPhotosFolder = System.IO.Path.GetDirectoryName(fileName);

                        // Create Image and add it to Image List
                        Image image = new System.Drawing.Bitmap(fileName);
                        imageListPhotos.Images.Add(image);

                        // Add image to ListView
                        ListViewItem itemImage = new ListViewItem()
                        {
                            Text = System.IO.Path.GetFileName(fileName),
                            Tag = fileName,
                            ImageIndex = imageListPhotos.Images.Count - 1
                        };
                        listViewPhotos.Items.Add(itemImage);
                    }
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.listViewPhotos.SelectedItems.Count < 1)
            {
                MessageBox.Show(this, "Tem de selecionar pelo menos uma foto para remover.", Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Selected items are copied first, so the loop does not walk SelectedItems while
                // removing from the list behind it.
                System.Collections.ArrayList itens = new System.Collections.ArrayList(listViewPhotos.SelectedItems);
                foreach (ListViewItem item in itens)
                {
                    listViewPhotos.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Fields are checked in the order code, quantity, state, photo count, observations, and
        /// the method returns at the first failure, so no partly filled MAR reaches mMARs. mMARs
        /// must already exist, created by Load or SetMAROperations.
        /// </summary>
        private void addMARButton_Click(object sender, EventArgs e)
        {
            MAR mar = new MAR();                
            
            // Codigo
            if (!Utils.StringFieldLengthValidate(this.codeComboBox.Text, this.codeLabel.Text, MARReportSerializer.ENCODING_MAR_CODE_LENGTH))
            {
                return;
            }
            mar.Code = this.codeComboBox.Text;            

            // Quantidade
            if (!Utils.IntFieldValidate(quantityTextBox.Text, quantityLabel.Text, MARReportSerializer.ENCODING_MAR_QUANTITY_BITS))
            {
                return;
            }
            // The text is read only after IntFieldValidate has accepted it against the quantity
            // bit limit.
            mar.Quantity = (uint)Utils.IntFieldRead(quantityTextBox.Text);

            // Estado
            MARStateType stateType = MARStateTypeSelected();
            if (stateType != null)
            {
                mar.MARStateCode = stateType.Code;
            }
            else
            {
                MessageBox.Show(this, Resources.NeedToSelectThe + this.stateLabel.Text + "' .",
                                Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Fotografias 
            // Verificar numero de fotografias inseridas
            int maxMarPhotos = 10;
            // Up to ten photos pass; with eleven or more, the limit message is shown and the add
            // stops.
            if (this.listViewPhotos.Items.Count > maxMarPhotos)
            {
                MessageBox.Show(this, string.Format(Resources.CannotAddMoreThatXPhotos, maxMarPhotos), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                                        MessageBoxDefaultButton.Button1);
                return;
            }
            // Colocar caminhos das photos na entidade fotografia
            mar.PhotosNames = new List<string>();
            // Inserir fotografias da MAR na lista
            foreach (ListViewItem item in this.listViewPhotos.Items)
            {
                // Stores each photo's full path from Tag; an item without a Tag adds null.
                mar.PhotosNames.Add(item.Tag?.ToString());
            }

            // Observacoes
            if (!Utils.OptionalStringFieldValidate(this.observationRichTextBox.Text, this.observationLabel.Text, MARReportSerializer.ENCODING_MAR_OBSERVATIONS_STRING_LENGTH_BITS))
            {
                return;
            }
            mar.Observations = this.observationRichTextBox.Text;

            // Add MAR to list
            mMARs.Add(mar);

            // The row is appended right after the record, so row i still describes mMARs[i].
            // Column order matches SetMAROperations.
            ListViewItem newItem = new ListViewItem(new string[] {mar.Code,                                                  
                                                                  mar.Quantity.ToString(),                                                                    
                                                                  mar.MARStateCode,    
                                                                  mar.PhotosListToString(),
                                                                  mar.Observations});
            this.listViewMAR.Items.Add(newItem);

            // Clear fields
            ClearFields();
        }

        /// <summary>
        /// Removes the same index from mMARs and listViewMAR to keep them aligned. MultiSelect is
        /// off, so at most one index is selected.
        /// </summary>
        private void removeMARButton_Click(object sender, EventArgs e)
        {
            if (this.listViewMAR.SelectedIndices.Count > 0)
            {
                foreach (int idx in this.listViewMAR.SelectedIndices)
                {
                    this.mMARs.RemoveAt(idx);
                    this.listViewMAR.Items.RemoveAt(idx);
                }
            }
        }

        /// <summary>
        /// Disposing components also disposes imageListPhotos, which is created inside that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources supplies text and geometry, including the captions that
        /// addMARButton_Click passes to the validators as field names. listViewMAR is a
        /// single-select, full-row details view whose five columns line up with the five strings
        /// per row. listViewPhotos draws its icons from imageListPhotos, and the Load handler is
        /// wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MAROperationControl));
            this.stateLabel = new System.Windows.Forms.Label();
            this.stateComboBox = new System.Windows.Forms.ComboBox();
            this.photoLabel = new System.Windows.Forms.Label();
            this.observationRichTextBox = new System.Windows.Forms.RichTextBox();
            this.observationLabel = new System.Windows.Forms.Label();
            this.codeLabel = new System.Windows.Forms.Label();
            this.quantityTextBox = new System.Windows.Forms.TextBox();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.listViewMAR = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.addMARButton = new System.Windows.Forms.Button();
            this.removeMARButton = new System.Windows.Forms.Button();
            this.codeComboBox = new System.Windows.Forms.ComboBox();
            this.listViewPhotos = new System.Windows.Forms.ListView();
            this.imageListPhotos = new System.Windows.Forms.ImageList(this.components);
            this.linkLabelAddPhoto = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // stateLabel
            // 
            resources.ApplyResources(this.stateLabel, "stateLabel");
            this.stateLabel.BackColor = System.Drawing.Color.Transparent;
            this.stateLabel.ForeColor = System.Drawing.Color.White;
            this.stateLabel.Name = "stateLabel";
            // 
            // stateComboBox
            // 
            this.stateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.stateComboBox, "stateComboBox");
            this.stateComboBox.FormattingEnabled = true;
            this.stateComboBox.Name = "stateComboBox";
            // 
            // photoLabel
            // 
            resources.ApplyResources(this.photoLabel, "photoLabel");
            this.photoLabel.BackColor = System.Drawing.Color.Transparent;
            this.photoLabel.ForeColor = System.Drawing.Color.White;
            this.photoLabel.Name = "photoLabel";
            // 
            // observationRichTextBox
            // 
            resources.ApplyResources(this.observationRichTextBox, "observationRichTextBox");
            this.observationRichTextBox.Name = "observationRichTextBox";
            // 
            // observationLabel
            // 
            resources.ApplyResources(this.observationLabel, "observationLabel");
            this.observationLabel.BackColor = System.Drawing.Color.Transparent;
            this.observationLabel.ForeColor = System.Drawing.Color.White;
            this.observationLabel.Name = "observationLabel";
            // 
            // codeLabel
            // 
            resources.ApplyResources(this.codeLabel, "codeLabel");
            this.codeLabel.BackColor = System.Drawing.Color.Transparent;
            this.codeLabel.ForeColor = System.Drawing.Color.White;
            this.codeLabel.Name = "codeLabel";
            // 
            // quantityTextBox
            // 
            resources.ApplyResources(this.quantityTextBox, "quantityTextBox");
            this.quantityTextBox.Name = "quantityTextBox";
            // 
            // quantityLabel
            // 
            resources.ApplyResources(this.quantityLabel, "quantityLabel");
            this.quantityLabel.ForeColor = System.Drawing.Color.White;
            this.quantityLabel.Name = "quantityLabel";
            // 
            // listViewMAR
            // 
            this.listViewMAR.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewMAR.AllowColumnReorder = true;
            resources.ApplyResources(this.listViewMAR, "listViewMAR");
            this.listViewMAR.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader1,
            this.columnHeader2});
            this.listViewMAR.FullRowSelect = true;
            this.listViewMAR.GridLines = true;
            this.listViewMAR.HideSelection = false;
            this.listViewMAR.MultiSelect = false;
            this.listViewMAR.Name = "listViewMAR";
            this.listViewMAR.ShowGroups = false;
            this.listViewMAR.UseCompatibleStateImageBehavior = false;
            this.listViewMAR.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // addMARButton
            // 
            resources.ApplyResources(this.addMARButton, "addMARButton");
            this.addMARButton.ForeColor = System.Drawing.Color.Black;
            this.addMARButton.Name = "addMARButton";
            this.addMARButton.UseVisualStyleBackColor = true;
            this.addMARButton.Click += new System.EventHandler(this.addMARButton_Click);
            // 
            // removeMARButton
            // 
            resources.ApplyResources(this.removeMARButton, "removeMARButton");
            this.removeMARButton.ForeColor = System.Drawing.Color.Black;
            this.removeMARButton.Name = "removeMARButton";
            this.removeMARButton.UseVisualStyleBackColor = true;
            this.removeMARButton.Click += new System.EventHandler(this.removeMARButton_Click);
            // 
            // codeComboBox
            // 
            resources.ApplyResources(this.codeComboBox, "codeComboBox");
            this.codeComboBox.FormattingEnabled = true;
            this.codeComboBox.Name = "codeComboBox";
            // 
            // listViewPhotos
            // 
            resources.ApplyResources(this.listViewPhotos, "listViewPhotos");
            this.listViewPhotos.HideSelection = false;
            this.listViewPhotos.LargeImageList = this.imageListPhotos;
            this.listViewPhotos.Name = "listViewPhotos";
            this.listViewPhotos.UseCompatibleStateImageBehavior = false;
            // 
            // imageListPhotos
            // 
            this.imageListPhotos.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListPhotos, "imageListPhotos");
            this.imageListPhotos.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // linkLabelAddPhoto
            // 
            resources.ApplyResources(this.linkLabelAddPhoto, "linkLabelAddPhoto");
            this.linkLabelAddPhoto.LinkColor = System.Drawing.Color.White;
            this.linkLabelAddPhoto.Name = "linkLabelAddPhoto";
            this.linkLabelAddPhoto.TabStop = true;
            this.linkLabelAddPhoto.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddPhoto_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = System.Drawing.Color.White;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // MAROperationControl
            // 
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.linkLabelAddPhoto);
            this.Controls.Add(this.listViewPhotos);
            this.Controls.Add(this.codeComboBox);
            this.Controls.Add(this.removeMARButton);
            this.Controls.Add(this.addMARButton);
            this.Controls.Add(this.listViewMAR);
            this.Controls.Add(this.quantityTextBox);
            this.Controls.Add(this.quantityLabel);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.observationLabel);
            this.Controls.Add(this.observationRichTextBox);
            this.Controls.Add(this.photoLabel);
            this.Controls.Add(this.stateComboBox);
            this.Controls.Add(this.stateLabel);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "MAROperationControl";
            this.Load += new System.EventHandler(this.MAROperationControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
