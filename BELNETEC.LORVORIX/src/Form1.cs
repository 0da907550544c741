/*
 * Wizard form whose pages show sample controls. Two grid pages each bind a newly built list of
 * four sample Person records when they load. The fifth tab reloads areas of type FishZone into its
 * picker whenever it is entered. The constructor builds the designer layout first, then gives a
 * Form2 instance to the inherited AdvanceModeForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Utilities.UI;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Business;

namespace BELNETEC.LORVORIX
{
    public partial class Form1 : BELNETEC.LORVORIX.UIControls.GenericWizardForm
    {

        #region Attributes

        /// <summary>
        /// Both grid-page load handlers write this field, and each load replaces it with a new
        /// list. The field then refers to whichever page loaded last, while each grid keeps the
        /// list it was given.
        /// </summary>
        private List<Person> persons;

        #endregion

        #region Constructor

        public Form1()
        {
            // Must run before any code touches the controls it creates.
            InitializeComponent();

            Form2 form = new Form2();
            AdvanceModeForm = form;
        }


        #endregion

        #region Methods

        #region Overrided


        #endregion

        #region Private

        #endregion

        #endregion

        private void genericWizPage2_Load(object sender, EventArgs e)
        {

			//Load Persons
			persons = new List<Person>();
			// Phone is an int, so numbers above 2,147,483,647 would not fit; these nine-digit
			// samples do.
			persons.Add(new Person(1, "Zé", 954475221, true));
			persons.Add(new Person(2, "Manuel", 215664755, true));
			persons.Add(new Person(3, "Maria", 225402414, false));
			persons.Add(new Person(4, "Ana", 545566987, true));

			// Binding the list exposes Person's four public properties to the grid.
			crDataGridView1.DataSource = persons;

        }

		private void genericWizPage1_Load(object sender, EventArgs e)
		{

			//Load Persons
			persons = new List<Person>();
			persons.Add(new Person(1, "Zé", 954475221, true));
			persons.Add(new Person(2, "Manuel", 215664755, true));
			persons.Add(new Person(3, "Maria", 225402414, false));
			persons.Add(new Person(4, "Ana", 545566987, true));

			crDataGridView2.DataSource = persons;

		}

        private void Form1_Load(object sender, EventArgs e)
        {
            // Replaces the designer's title with one split by Environment.NewLine, so the header
            // shows two lines.
            genericWizPage1.PageTitle = "test" + Environment.NewLine + "newu line";
        }

        private void mTabControl_Selected(object sender, TabControlEventArgs e)
        {

        }

        private void tabPage3_Enter(object sender, EventArgs e)
        {
           
        }

        private void tabPage1_Enter(object sender, EventArgs e)
        {
           
        }

        private void latLonDateControl1_DataUpdated(object sender, EventArgs e)
        {
           DateTime locTime = latLonDateControl1.DateTime;
        }

        private void tabPage5_Enter(object sender, EventArgs e)
        {
            // Runs on every entry into the tab, so the picker's areas are fetched again from the
            // AreasManager instance each time.
            fishZonePickerControl1.AreasData = AreasManager.Instance.GetTopAreasList(BELNETEC.LORVORIX.Model.GIS.AreaType.FishZone);
        }

        private void fishZonePickerControl1_DataSelected(object sender, EventArgs e)
        {
            
        }


    }

    /// <summary>
    /// Row type for the sample grids; data binding reads its public get/set properties.
    /// </summary>
    class Person
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Phone { get; set; }
        public bool Enable { get; set; }

        public Person(int id, string name, int phone, bool enable)
        { 
            ID = id;
            Name = name;
            Phone = phone;
            Enable = enable;
        }
    }
}
