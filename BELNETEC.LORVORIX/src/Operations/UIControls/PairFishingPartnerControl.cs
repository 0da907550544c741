/*
 * Edits the other vessels of an operation in one of two modes set by MaxElements. With 1, the text
 * boxes and country list are the vessel itself: it is read from them when asked for and written to
 * them when set. With more, the same fields are an entry form. Add validates them, appends a
 * vessel to mPartners and clears them, Remove drops the vessel picked in the list, and both
 * properties read and write mPartners. Text box lengths come from the bit sizes the report uses to
 * encode each field, and Validate warns through message boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// The other vessels of an operation (pair fishing partner, receiving or donor vessels): up
    /// to MaxElements of them, each with its name, CFR, radio call sign, external marking,
    /// country and master.
    /// </summary>
    public class PairFishingPartnerControl : UserControl
    {
        /// <summary>
        /// In single mode the getters read the fields instead of this list.
        /// </summary>
        private readonly List<PairFishingPartner> mPartners = new List<PairFishingPartner>();
        private int mMaxElements = 1;
        private TextBox txName, txCFR, txIRCS, txExternalID, txMasterName;
        private ComboBox cbCountry;
        private ListBox listPartners;
        private Button buttonAdd, buttonRemove;
        private Label labelName;

        public PairFishingPartnerControl()
        {
            this.SuspendLayout();
            labelName = AddLabel("Vessel name:", 0);
            txName = AddTextBox("txName", 0, ReportSerializer.ENCODING_VESSEL_NAME_STRING_LENGTH_BITS);
            AddLabel("CFR:", 1);
            txCFR = AddTextBox("txCFR", 1, ReportSerializer.ENCODING_CFR_NUMBER_STRING_LENGTH_BITS);
            AddLabel("Radio call sign:", 2);
            txIRCS = AddTextBox("txIRCS", 2, ReportSerializer.ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS);
            AddLabel("External marking:", 3);
            txExternalID = AddTextBox("txExternalID", 3, ReportSerializer.ENCODING_EXTERNAL_ID_STRING_LENGTH_BITS);
            AddLabel("Country:", 4);
            cbCountry = new ComboBox();
            cbCountry.Name = "cbCountry";
            cbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCountry.Location = new Point(110, 4 * 26 + 3);
            cbCountry.Width = 180;
            this.Controls.Add(cbCountry);
            AddLabel("Master name:", 5);
            txMasterName = AddTextBox("txMasterName", 5, ReportSerializer.ENCODING_MASTER_NAME_MAXCHARS_BITS);

            buttonAdd = new Button();
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Text = Resources.Add;
            buttonAdd.Location = new Point(300, 3);
            buttonAdd.Click += delegate { AddPartner(); };
            buttonRemove = new Button();
            buttonRemove.Name = "buttonRemove";
            buttonRemove.Text = "Remove";
            buttonRemove.Location = new Point(300, 32);
            // The list shows mPartners in order, so the selected index is also the index in
            // mPartners; with nothing selected the click does nothing.
            buttonRemove.Click += delegate { if (listPartners.SelectedIndex >= 0) { mPartners.RemoveAt(listPartners.SelectedIndex); RefreshList(); } };
            listPartners = new ListBox();
            listPartners.Name = "listPartners";
            listPartners.Location = new Point(385, 3);
            listPartners.Size = new Size(200, 150);
            listPartners.DisplayMember = "PartnerVesselName";
            this.Controls.Add(buttonAdd);
            this.Controls.Add(buttonRemove);
            this.Controls.Add(listPartners);

            // Countries are loaded once here, so WriteFields can only select a country found among
            // these items.
            foreach (Country country in AreasManager.Instance.Countries)
                cbCountry.Items.Add(country);

            this.Size = new Size(590, 6 * 26 + 6);
            this.ResumeLayout(false);
            // The default MaxElements of 1 hides the list and the Add and Remove buttons from the
            // start.
            UpdateMode();
        }

        /// <summary>
        /// How many vessels may be given; with one, the fields are the vessel itself.
        /// </summary>
        [DefaultValue(1)]
        public int MaxElements
        {
            get { return mMaxElements; }
            // Zero or a negative value is raised to 1; the mode switches at once by showing or
            // hiding the list controls, without moving data between the list and the fields.
            set { mMaxElements = Math.Max(1, value); UpdateMode(); }
        }

        /// <summary>
        /// When true a vessel must be given.
        /// </summary>
        [DefaultValue(false)]
        public bool JustOneElement { get; set; }

        /// <summary>
        /// The vessel given, or null when its fields are empty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PairFishingPartner PairFishingPartner
        {
            get
            {
                // In list mode the first vessel added stands for the list; in single mode a new
                // PairFishingPartner is built from the fields on each read, so changing the one
                // returned does not change the fields.
                if (mMaxElements > 1)
                    return mPartners.Count > 0 ? mPartners[0] : null;
                return IsEmpty() ? null : ReadFields();
            }
            set
            {
                // Setting goes through the list setter, so null clears the fields or the list.
                PairFishingPartnerList = value == null ? null : new List<PairFishingPartner> { value };
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PairFishingPartner> PairFishingPartnerList
        {
            get
            {
                // A copy is returned, so callers adding or removing items do not change mPartners.
                if (mMaxElements > 1)
                    return new List<PairFishingPartner>(mPartners);
                PairFishingPartner partner = PairFishingPartner;
                return partner == null ? new List<PairFishingPartner>() : new List<PairFishingPartner> { partner };
            }
            set
            {
                mPartners.Clear();
                if (value != null)
                    mPartners.AddRange(value);
                // In single mode only the first vessel is written to the fields; null or an empty
                // list clears them.
                if (mMaxElements > 1)
                    RefreshList();
                else
                    WriteFields(mPartners.Count > 0 ? mPartners[0] : null);
            }
        }

        /// <summary>
        /// Each vessel needs a name and a country; a required one must be given.
        /// </summary>
        public new bool Validate()
        {
            // Refuse shows its warning and returns false, so the chain turns false only after the
            // warning: with no vessels and JustOneElement true the message appears and the result
            // is false, while with JustOneElement false an empty list passes.
            if (mMaxElements > 1)
                return mPartners.Count > 0 || !JustOneElement || Refuse(Resources.MustFillRecptorVesselData);

            // Empty fields pass unless a vessel is required; once anything is typed, the name and
            // country are checked.
            if (IsEmpty())
                return !JustOneElement || Refuse(Resources.MustFillRecptorVesselData);
            return ValidateFields();
        }

        private bool ValidateFields()
        {
            // The label's text without its trailing colon names the field in the message.
            if (txName.Text.Trim().Length == 0)
                return Refuse(string.Format(Resources.MustFillField, labelName.Text.TrimEnd(':')));
            if (cbCountry.SelectedItem == null)
                return Refuse(Resources.MustSelectOtherVesselCountry);
            return true;
        }

        private void AddPartner()
        {
            // When the list is full nothing happens; RefreshList also disables Add at that point.
            if (mPartners.Count >= mMaxElements)
                return;
            if (!ValidateFields())
                return;
            mPartners.Add(ReadFields());
            // The fields are cleared so the next vessel can be typed.
            WriteFields(null);
            RefreshList();
        }

        private bool IsEmpty()
        {
            // The master name is not looked at, so fields holding only a master name count as
            // empty.
            return txName.Text.Trim().Length == 0 && txCFR.Text.Trim().Length == 0 && txIRCS.Text.Trim().Length == 0
                && txExternalID.Text.Trim().Length == 0 && cbCountry.SelectedItem == null;
        }

        private PairFishingPartner ReadFields()
        {
            PairFishingPartner partner = new PairFishingPartner();
            partner.PartnerVesselName = txName.Text.Trim();
            partner.PartnerVesselCFR = txCFR.Text.Trim();
            partner.PartnerVesselIRCS = txIRCS.Text.Trim();
            partner.PartnerVesselExternalID = txExternalID.Text.Trim();
            partner.PartnerVesselCountry = (Country)cbCountry.SelectedItem;
            partner.PartnerVesselMasterName = txMasterName.Text.Trim();
            return partner;
        }

        private void WriteFields(PairFishingPartner partner)
        {
            txName.Text = partner != null ? partner.PartnerVesselName : string.Empty;
            txCFR.Text = partner != null ? partner.PartnerVesselCFR : string.Empty;
            txIRCS.Text = partner != null ? partner.PartnerVesselIRCS : string.Empty;
            txExternalID.Text = partner != null ? partner.PartnerVesselExternalID : string.Empty;
            txMasterName.Text = partner != null ? partner.PartnerVesselMasterName : string.Empty;
            // A country that is not among the loaded items leaves none selected rather than being
            // added.
            cbCountry.SelectedItem = partner != null && partner.PartnerVesselCountry != null && cbCountry.Items.Contains(partner.PartnerVesselCountry)
                ? (object)partner.PartnerVesselCountry : null;
        }

        private void RefreshList()
        {
            listPartners.Items.Clear();
            foreach (PairFishingPartner partner in mPartners)
                listPartners.Items.Add(partner);
            buttonAdd.Enabled = mPartners.Count < mMaxElements;
        }

        private void UpdateMode()
        {
            bool list = mMaxElements > 1;
            listPartners.Visible = list;
            buttonAdd.Visible = list;
            buttonRemove.Visible = list;
        }

        private Label AddLabel(string text, int row)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            // Rows are 26 pixels apart and labels sit 3 pixels below their fields; for example,
            // row 4 puts the label at y 110 and the country box at y 107.
            label.Location = new Point(3, row * 26 + 6);
            this.Controls.Add(label);
            return label;
        }

        private TextBox AddTextBox(string name, int row, int lengthBits)
        {
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.Location = new Point(110, row * 26 + 3);
            textBox.Width = 180;
            // The field's length is bounded by the bits that encode it in the report.
            textBox.MaxLength = Converter.MaxValue(lengthBits);
            this.Controls.Add(textBox);
            return textBox;
        }

        private bool Refuse(string message)
        {
            MessageBox.Show(this, message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            return false;
        }
    }
}
