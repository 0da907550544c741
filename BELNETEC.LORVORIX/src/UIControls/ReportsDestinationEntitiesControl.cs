using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// The recipients of a report: one check box per report destination entity of the entities
    /// database (TripManager.ReportDestinationEntities).
    /// </summary>
    public class ReportsDestinationEntitiesControl : UserControl
    {
        private CheckedListBox listEntities;

        public ReportsDestinationEntitiesControl()
        {
            listEntities = new CheckedListBox();
            listEntities.Name = "listEntities";
            listEntities.Dock = DockStyle.Fill;
            listEntities.CheckOnClick = true;
            listEntities.IntegralHeight = false;
            listEntities.DisplayMember = "Name";
            this.Controls.Add(listEntities);
            this.Size = new Size(300, 150);

            foreach (ReportDestinationEntity entity in TripManager.ReportDestinationEntities)
                listEntities.Items.Add(entity);
        }

        /// <summary>
        /// The entities ticked. Setting ticks those of the list with the same IDs and clears the
        /// others.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ReportDestinationEntity> SelectedDestinationEntities
        {
            get
            {
                List<ReportDestinationEntity> selected = new List<ReportDestinationEntity>();
                foreach (ReportDestinationEntity entity in listEntities.CheckedItems)
                    selected.Add(entity);
                return selected;
            }
            set
            {
                for (int i = 0; i < listEntities.Items.Count; i++)
                {
                    int id = ((ReportDestinationEntity)listEntities.Items[i]).ID;
                    listEntities.SetItemChecked(i, value != null && value.Exists(e => e.ID == id));
                }
            }
        }

        public bool IsEntitySelected(int id)
        {
            foreach (ReportDestinationEntity entity in listEntities.CheckedItems)
                if (entity.ID == id)
                    return true;
            return false;
        }

        /// <summary>
        /// A report needs at least one recipient; otherwise the user is told and false returned.
        /// </summary>
        public new bool Validate()
        {
            if (listEntities.CheckedItems.Count > 0)
                return true;

            MessageBox.Show(this, Resources.MustSelectRecipientType, Resources.AppName,
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            return false;
        }
    }
}
