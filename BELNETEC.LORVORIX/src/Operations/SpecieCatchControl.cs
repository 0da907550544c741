/*
 * A user control that builds a catch species by species: an entry panel on the left with species
 * picker, bait box, quantity control, area picker and an Add link, and a list view of what was
 * added. AddCatch builds a Specie from the entry controls and either appends it to mSpecies or
 * sums it into a listed one with the same species and bait flag. RemoveCatch drops the selected
 * one, and each change rebuilds the list through FillCatchList and sets HasChanges. Callers load
 * it with SetSpecies, read it with GetSpecies and check it with Validate; an attached
 * TestCanEditSpecie handler can refuse summing into or removing a listed species.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// The species whose catch, change or removal is being asked about.
    /// </summary>
    public class CatchControlEventArgs : EventArgs
    {
        public CatchControlEventArgs(Specie specie)
        {
            Specie = specie;
        }

        public Specie Specie { get; private set; }
    }

    /// <summary>
    /// A catch, species by species: the user picks a species of the entities database, types its
    /// quantities (SpecieCatchDataControl) and adds it to the list; a species added again sums
    /// onto the one listed.
    /// </summary>
    public class SpecieCatchControl : UserControl
    {
        /// <summary>
        /// Asked before a listed species is changed or removed; false refuses it.
        /// </summary>
        public delegate bool CatchControlHandler(object sender, CatchControlEventArgs e);

        /// <summary>
        /// With no handler every change is allowed; with several, the multicast call returns only
        /// the last handler's answer.
        /// </summary>
        public event CatchControlHandler TestCanEditSpecie;

        /// <summary>
        /// The working list. The list view items' Tag fields hold these same objects, which is how
        /// RemoveCatch finds the one to remove.
        /// </summary>
        private readonly List<Specie> mSpecies = new List<Specie>();
        private Label labelAddCapture, labelCaptureList;
        private SpecieFAOTypeSelectControl specieSelect;
        private CheckBox checkBait;
        private SpecieCatchDataControl catchData;
        private RelevantAreaPickerControl areaPicker;
        private ListView listCatches;
        private LinkLabel linkAdd, linkRemove;

        public SpecieCatchControl()
        {
            // Controls are built in code. The entry panel stacks its controls top-down without
            // wrapping and scrolls when they overflow.
            FlowLayoutPanel panelEntry = new FlowLayoutPanel { Name = "panelEntry", Dock = DockStyle.Left, Width = 430, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            labelAddCapture = new Label { Name = "labelAddCapture", AutoSize = true, Font = new Font(this.Font, FontStyle.Bold) };
            specieSelect = new SpecieFAOTypeSelectControl { Name = "specieSelect" };
            // Hidden by default, but AddCatch reads Checked even while it is hidden, and
            // ShowSelected sets it from the selected row.
            checkBait = new CheckBox { Name = "checkBait", Text = "Bait", AutoSize = true, Visible = false };
            catchData = new SpecieCatchDataControl { Name = "catchData", BackColor = System.Drawing.SystemColors.Control };
            // Hidden by default; AddCatch reads the selected area only while the picker is
            // visible.
            areaPicker = new RelevantAreaPickerControl { Name = "areaPicker", Visible = false };
            linkAdd = new LinkLabel { Name = "linkAdd", Text = Resources.Add, AutoSize = true };
            linkAdd.LinkClicked += delegate { AddCatch(); };
            panelEntry.Controls.AddRange(new Control[] { labelAddCapture, specieSelect, checkBait, catchData, areaPicker, linkAdd });

            labelCaptureList = new Label { Name = "labelCaptureList", Dock = DockStyle.Top, Height = 20, Font = new Font(this.Font, FontStyle.Bold) };
            listCatches = new ListView { Name = "listCatches", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            // Six columns, in the order FillCatchList writes its subitems.
            foreach (string header in new[] { "Species", "Weight [kg]", "Number", "Discarded [kg]", "Bait", "Area" })
                listCatches.Columns.Add(header, 90);
            listCatches.Columns[0].Width = 160;
            listCatches.SelectedIndexChanged += delegate { ShowSelected(); };
            linkRemove = new LinkLabel { Name = "linkRemove", Text = "Remove", Dock = DockStyle.Bottom };
            linkRemove.LinkClicked += delegate { RemoveCatch(); };

            // The Fill list is added first because docking is laid out from the last control
            // added: the left panel takes its strip first, then Remove at the bottom and the title
            // at the top, and the list fills what is left.
            this.Controls.Add(listCatches);
            this.Controls.Add(labelCaptureList);
            this.Controls.Add(linkRemove);
            this.Controls.Add(panelEntry);
            this.Size = new Size(900, 420);
        }

        [Localizable(true)]
        public string AddCaptureTitle
        {
            get { return labelAddCapture.Text; }
            set { labelAddCapture.Text = value; }
        }

        [Localizable(true)]
        public string CaptureListTitle
        {
            get { return labelCaptureList.Text; }
            set { labelCaptureList.Text = value; }
        }

        public Color LinkColor
        {
            get { return linkAdd.LinkColor; }
            set { linkAdd.LinkColor = value; linkRemove.LinkColor = value; }
        }

        [DefaultValue(false)]
        public bool ShowBaitControls
        {
            get { return checkBait.Visible; }
            set { checkBait.Visible = value; }
        }

        [DefaultValue(false)]
        public bool ShowRelevantAreaControls
        {
            get { return areaPicker.Visible; }
            set { areaPicker.Visible = value; }
        }

        [DefaultValue(false)]
        public bool ShowDiscardControls
        {
            get { return catchData.ShowDiscardControls; }
            set { catchData.ShowDiscardControls = value; }
        }

        [DefaultValue(false)]
        public bool ShowHeldInNetsControls
        {
            get { return catchData.ShowHeldInNetsControls; }
            set { catchData.ShowHeldInNetsControls = value; }
        }

        [DefaultValue(false)]
        public bool ShowImatureControls
        {
            get { return catchData.ShowImatureControls; }
            set { catchData.ShowImatureControls = value; }
        }

        [DefaultValue(false)]
        public bool ShowSizeControls
        {
            get { return catchData.ShowSizeControls; }
            set { catchData.ShowSizeControls = value; }
        }

        /// <summary>
        /// True once a species was added, changed or removed since SetSpecies.
        /// </summary>
        [Browsable(false)]
        public bool HasChanges { get; private set; }

        /// <summary>
        /// The caller's Specie objects go into the working list by reference, so summing in
        /// AddCatch changes them. HasChanges restarts at false.
        /// </summary>
        public void SetSpecies(List<Specie> species)
        {
            mSpecies.Clear();
            if (species != null)
                mSpecies.AddRange(species);
            FillCatchList(listCatches, mSpecies);
            HasChanges = false;
        }

        public List<Specie> GetSpecies()
        {
            // A new list, but it holds the same Specie objects.
            return new List<Specie>(mSpecies);
        }

        /// <summary>
        /// Every species listed must have a quantity, none negative.
        /// </summary>
        public new bool Validate()
        {
            // Checking stops at the first failing species, after a warning; an empty list passes.
            foreach (Specie specie in mSpecies)
            {
                if (specie.HasAnyNegativeQuantity)
                    return Refuse(string.Format(Resources.ValueCannotBeNegative, specie));
                if (specie.HasNoFish)
                    return Refuse(Resources.QuantitiesCannotBeZero);
            }
            return true;
        }

        /// <summary>
        /// One row per species: name, weight, number, weight discarded, bait and area.
        /// </summary>
        public static void FillCatchList(ListView list, List<Specie> species)
        {
            // BeginUpdate and EndUpdate hold off redrawing while the list is rebuilt; a null list
            // leaves it empty. Being static, this method can fill any list view.
            list.BeginUpdate();
            list.Items.Clear();
            if (species != null)
                foreach (Specie specie in species)
                {
                    ListViewItem item = new ListViewItem(new[] {
                        specie.ToString(),
                        specie.WeightOfFishKg.ToString(),
                        specie.NumberOfFish.ToString(),
                        specie.DiscardedWeightKg.ToString(),
                        specie.IsBait ? Resources.Yes : string.Empty,
                        specie.RelevantArea != null ? specie.RelevantArea.ToString() : string.Empty });
                    // Tag keeps the Specie itself, which RemoveCatch and ShowSelected read back.
                    item.Tag = specie;
                    list.Items.Add(item);
                }
            list.EndUpdate();
        }

        private void AddCatch()
        {
            string code = specieSelect.SelectedSpecieFAOCode;
            if (string.IsNullOrEmpty(code))
            {
                Refuse(Resources.MustSelectSpecie);
                return;
            }
            // When catchData.Validate returns false, the add stops without a further message here.
            if (!catchData.Validate())
                return;

            Specie specie = new Specie();
            specie.FAOSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode(code);
            specie.IsBait = checkBait.Checked;
            if (areaPicker.Visible)
                specie.RelevantArea = areaPicker.SelectedRelevantArea;
            catchData.ReadValues(specie);

            // The same species with the same bait flag counts as one line; e.g. 50 kg entered for
            // a species listed with 30 kg, neither bait, sums onto that line instead of adding a
            // second.
            Specie listed = mSpecies.Find(s => Specie.AreTheSameSpecie(s, specie) && s.IsBait == specie.IsBait);
            if (listed != null)
            {
                // The veto is asked only when summing into a listed species; a new species is
                // added without asking.
                if (!CanEdit(listed))
                    return;
                listed.SumValues(specie, 1);
            }
            else
                mSpecies.Add(specie);

            HasChanges = true;
            // Only the quantities are cleared; species, bait and area stay selected for the next
            // entry.
            catchData.Clear();
            FillCatchList(listCatches, mSpecies);
        }

        private void RemoveCatch()
        {
            if (listCatches.SelectedItems.Count == 0)
                return;
            // Removal is by reference, using the object stored in the item's Tag.
            Specie specie = (Specie)listCatches.SelectedItems[0].Tag;
            if (!CanEdit(specie))
                return;
            mSpecies.Remove(specie);
            HasChanges = true;
            FillCatchList(listCatches, mSpecies);
        }

        private void ShowSelected()
        {
            if (listCatches.SelectedItems.Count == 0)
                return;
            Specie specie = (Specie)listCatches.SelectedItems[0].Tag;
            // Selecting a row loads only its species and bait into the entry controls. Its
            // quantities are not shown, and adding it again sums onto the listed line.
            if (specie.FAOSpecie != null)
                specieSelect.SelectedSpecieFAOCode = specie.FAOSpecie.AlphaCode;
            checkBait.Checked = specie.IsBait;
        }

        private bool CanEdit(Specie specie)
        {
            return TestCanEditSpecie == null || TestCanEditSpecie(this, new CatchControlEventArgs(specie));
        }

        private bool Refuse(string message)
        {
            // Returning false lets callers write return Refuse(...) in a check.
            MessageBox.Show(this, message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            return false;
        }
    }
}
