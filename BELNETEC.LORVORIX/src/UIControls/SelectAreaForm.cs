/*
 * Shows a list of areas in a modal dialog and returns the one the user clicks. ShowForm builds the
 * form, shows it with ShowDialog and then reads SelectedArea. Binding the list selects an item
 * automatically before the form loads. The loaded flag and the Load handler keep that automatic
 * pick from closing the dialog or being returned, so closing without a pick gives null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.UIControls
{
    public partial class SelectAreaForm : Form
    {
        /// <summary>
        /// This stays false while the constructor binds DataSource; without it, the selection event
        /// that binding fires would close the form before it is shown.
        /// </summary>
        private bool loaded = false;

        public Area SelectedArea
        {
            get;
            set;
        }

        public SelectAreaForm(List<Area> areas, Form owner)
        {
            InitializeComponent();
            Owner = owner;

            List<AreaView> dataSource = new List<AreaView>();

            // areas must not be null; each Area is wrapped so the list shows AreaView.ToString.
            foreach (Area area in areas)
                dataSource.Add(new AreaView(area));

            this.listBox1.DataSource = dataSource;
        
        }

        public static Area ShowForm(List<Area> areas, Form owner)
        {
            SelectAreaForm frm = new SelectAreaForm(areas, owner);
            frm.ShowDialog();
            return frm.SelectedArea;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listBox1.SelectedItem == null)
                return;

            // Every item comes from the AreaView list bound in the constructor, so the as cast
            // gives a value here.
            SelectedArea = (this.listBox1.SelectedItem as AreaView).Area;

            // After Load, the first real pick closes the form, which ends ShowDialog in ShowForm.
            if (loaded && SelectedArea != null)
                this.Close();
        }

        public class AreaView
        {
            public Area Area
            {
                get;
                set;
            }

            public AreaView(Area area)
            {
                this.Area = area;
            }

            public override string ToString()
            {
                return Area.Name + "\t\t" + Area.AreaTypeAsString;
            }
        }

        private void SelectAreaForm_Load(object sender, EventArgs e)
        {
            this.loaded = true;
            // Clears the item chosen by binding so the list opens with nothing selected; the
            // SelectedIndexChanged this fires sees a null item and returns early.
            this.listBox1.SelectedIndex = -1;
            this.SelectedArea = null;
        }
    }
}
