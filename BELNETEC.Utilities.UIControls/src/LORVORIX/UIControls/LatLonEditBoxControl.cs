/*
 * Edits one latitude or longitude in up to three masked boxes plus two direction buttons, and
 * holds the result as signed decimal degrees in latLon, where NullValue means no value.
 * UpdateFormat picks the visible boxes and their masks from format and isLat. Each box edit runs
 * ValAndCalcCoordinate, which checks the visible boxes and converts them through
 * ConvertLatLonText; on success it stores latLon and raises LatitudeLongitudeChanged, and the
 * button handlers only flip its sign. The LatitudeLongitude setter goes the other way through
 * SetLatLonText, and Validate shows errors through five error providers and resets latLon to
 * NullValue for empty or bad input.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using BELNETEC.Utilities.Properties;

namespace BELNETEC.LORVORIX.UIControls
{
	/// <summary>
	/// Chooses how the degree value is split across the boxes: one decimal box, integer degrees
	/// plus decimal minutes, or three integer boxes.
	/// </summary>
	public enum LatLonFormat
	{
		/// <summary>
		/// Degrees [decimal]
		/// </summary>
		DegreesDecimal,
		/// <summary>
		/// Degrees [integer] Minutes [decimal]
		/// </summary>
		DegreesMinutesDecimal,
		/// <summary>
		/// Degrees [integer] Minutes [integer] Seconds [integer]
		/// </summary>
		DegreesMinutesSeconds
	};

	public partial class LatLonEditBoxControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Sentinel for no coordinate; its magnitude lies far outside both ranges, so the range
		/// checks in SetLatLonText reject it, and the LatitudeLongitude setter ignores it.
		/// </summary>
		public const double NullValue = -Double.MaxValue;
		/// <summary>
		/// Width in pixels of each absolute separator column that holds the degree, minute or
		/// second sign.
		/// </summary>
		private const int sepLenght = 10;
		#region Windows Variables

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MaskedTextBox maskedTextBox3;
		private System.Windows.Forms.MaskedTextBox maskedTextBox2;
		private System.Windows.Forms.MaskedTextBox maskedTextBox1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ErrorProvider errorProvider2;
		private System.Windows.Forms.ErrorProvider errorProvider3;
		private System.Windows.Forms.ErrorProvider errorProvider4;
		private System.Windows.Forms.ErrorProvider errorProvider5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Windows Aux Variables

		/// <summary>
		/// Chooses the 90 or 180 limit, the width of the degree mask and which pair of labels the
		/// buttons show.
		/// </summary>
		private bool isLat = true;
		private LatLonFormat format = LatLonFormat.DegreesMinutesDecimal;
		/// <summary>
		/// Button texts: radioButton1 shows sN or sW and radioButton2 shows sS or sE.
		/// ConvertLatLonText reads the buttons by position, not by text.
		/// </summary>
		private string sN = "N";
		private string sS = "S";
		private string sW = "O";
		private string sE = "E";
		private string dot = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
		/// <summary>
		/// Last accepted value in signed decimal degrees. It is negative for the second button on a
		/// latitude and for the first button on a longitude, as ConvertLatLonText applies the sign.
		/// </summary>
		private double latLon = NullValue;

		#endregion

		public LatLonEditBoxControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Masks must exist before any value is written, because SetLatLonText derives its
			// format strings from the mask lengths.
			UpdateFormat();
			UpdateControlTypeLatLon();

			// Checking the first button runs radioButton1_CheckedChanged, which does nothing here
			// because latLon is still NullValue.
			radioButton1.Checked = true;
		}

		#region Methods

		/// <summary>
		/// Only empties the boxes. Each change runs its TextChanged handler, but
		/// ValAndCalcCoordinate fails on empty text, so latLon keeps its previous value until
		/// Validate resets it.
		/// </summary>
		public void Clear()
		{
			maskedTextBox1.Clear();
			maskedTextBox2.Clear();
			maskedTextBox3.Clear();
		}

		/// <summary>
		/// Order matters: first the direction check, then each box's own range check, then a full
		/// recomputation whose outcome picks the summary error on errorProvider4. Returns true for
		/// a valid value or when all boxes are empty.
		/// </summary>
		public bool Validate()
		{
			// Any value other than exactly zero, NullValue included, needs one of the two buttons
			// checked. SetLatLonText leaves both buttons unchecked only for zero.
			if ((LatitudeLongitude != 0) && (!radioButton1.Checked) && (!radioButton2.Checked))
			{
				errorProvider5.SetError(this, Resource.LatLonControlErrorCardinalDirNotSelected);
				return false;
			}
			else
			{
				errorProvider5.Clear();
			}

			// These checks flag only numbers outside a box's own range. Text that does not parse
			// passes here and is caught below as not a number.
			if (!MaskedTextBox1Validate())
			{
				return false;
			}

			if (!MaskedTextBox2Validate())
			{
				return false;
			}

			if (!MaskedTextBox3Validate())
			{
				return false;
			}

			bool isNum;
			bool isValid;
			// Runs after the box checks, so a failure here means a box did not parse or the total
			// is out of range. When the value is valid, this call also stores latLon and raises
			// the event.
			ValAndCalcCoordinate(out isNum, out isValid);

			// Checked before isNum because empty boxes never parse. An all-empty control is valid
			// and maps to NullValue, and the event is raised only if a value was held.
			if (AreLatLonBoxesEmpty())
			{
				errorProvider4.Clear();
				if (latLon != NullValue)
				{
					latLon = NullValue;
					if (LatitudeLongitudeChanged != null)
					{
						LatitudeLongitudeChanged(this, new EventArgs());
					}
				}

				return true;
			}

			// Reached when some boxes are filled and others are not, or when text does not parse,
			// e.g. 40 degrees with empty minutes.
			if (!isNum)
			{
				errorProvider4.SetError(this, Resource.LatLonControlErrorNF);
				if (latLon != NullValue)
				{
					latLon = NullValue;
					if (LatitudeLongitudeChanged != null)
					{
						LatitudeLongitudeChanged(this, new EventArgs());
					}
				}

				return false;
			}
			// Every box is in its own range but the sum is not. For example, a latitude of 90
			// degrees 30 minutes gives 90.5, which ValAndCalcCoordinate rejects.
			if ((isNum) && (!isValid))
			{
				if (isLat)
				{
					errorProvider4.SetError(this, Resource.LatLonControlErrorM90);
				}
				else
				{
					errorProvider4.SetError(this, Resource.LatLonControlErrorM180);
				}

				if (latLon != NullValue)
				{
					latLon = NullValue;
					if (LatitudeLongitudeChanged != null)
					{
						LatitudeLongitudeChanged(this, new EventArgs());
					}
				}

				return false;
			}
			else if ((isNum) && (isValid))
			{
				errorProvider4.Clear();
			}

			return true;
		}

		/// <summary>
		/// Only relabels the buttons; the sign rules go by button position, so relabelling does not
		/// change latLon.
		/// </summary>
		private void UpdateControlTypeLatLon()
		{
			if (isLat)
			{
				radioButton1.Text = sN;
				radioButton2.Text = sS;
			}
			else
			{
				radioButton1.Text = sW;
				radioButton2.Text = sE;
			}
		}

		/// <summary>
		/// Resizes the layout columns, shows or hides boxes 2 and 3, and sets the masks. In a mask,
		/// '0' is a required digit and '9' an optional one, so longitude degrees allow one more
		/// digit than latitude degrees. Hidden boxes also leave the tab order.
		/// </summary>
		private void UpdateFormat()
		{
			switch (format)
			{
				case LatLonFormat.DegreesDecimal:

					// Column 0 is a percent column, so 100 gives the single box all the percent
					// space. Columns 2 to 5 are zeroed to collapse the hidden boxes and their
					// separators.
					tableLayoutPanel1.ColumnStyles[0].Width = 100;

                    tableLayoutPanel1.ColumnStyles[1].Width = sepLenght;

					if (isLat)
					{
						maskedTextBox1.Mask = "90.00000";
					}
					else
					{
						maskedTextBox1.Mask = "990.00000";
					}

					tableLayoutPanel1.ColumnStyles[2].Width = 0;
					tableLayoutPanel1.ColumnStyles[3].Width = 0;
					maskedTextBox2.Visible = false;
					maskedTextBox2.TabStop = false;
					tableLayoutPanel1.ColumnStyles[4].Width = 0;
					tableLayoutPanel1.ColumnStyles[5].Width = 0;
					maskedTextBox3.Visible = false;
					maskedTextBox3.TabStop = false;

					return;


				case LatLonFormat.DegreesMinutesDecimal:

					// Degrees take a third of the percent space, and minutes, with three decimals,
					// take two thirds.
					tableLayoutPanel1.ColumnStyles[0].Width = 33.33F;
					tableLayoutPanel1.ColumnStyles[1].Width = sepLenght;

					if (isLat)
					{
						maskedTextBox1.Mask = "90";
					}
					else
					{
						maskedTextBox1.Mask = "990";
					}

					tableLayoutPanel1.ColumnStyles[2].Width = 66.66F;
					tableLayoutPanel1.ColumnStyles[3].Width = sepLenght;
					maskedTextBox2.Visible = true;
					maskedTextBox2.TabStop = true;
					maskedTextBox2.Mask = "90.000";
					tableLayoutPanel1.ColumnStyles[4].Width = 0;
					tableLayoutPanel1.ColumnStyles[5].Width = 0;
					maskedTextBox3.Visible = false;
					maskedTextBox3.TabStop = false;

					return;

				case LatLonFormat.DegreesMinutesSeconds:

					tableLayoutPanel1.ColumnStyles[0].Width = 33.33F;
					tableLayoutPanel1.ColumnStyles[1].Width = sepLenght;
					
					if (isLat)
					{
						maskedTextBox1.Mask = "90";
					}
					else
					{
						maskedTextBox1.Mask = "990";
					}

					tableLayoutPanel1.ColumnStyles[2].Width = 33.33F;
					tableLayoutPanel1.ColumnStyles[3].Width = sepLenght;
					maskedTextBox2.Visible = true;
					maskedTextBox2.TabStop = true;
					maskedTextBox2.Mask = "90";
					tableLayoutPanel1.ColumnStyles[4].Width = 33.33F;
					tableLayoutPanel1.ColumnStyles[5].Width = sepLenght;
					maskedTextBox3.Visible = true;
					maskedTextBox3.TabStop = true;
					maskedTextBox3.Mask = "90";

					return;
			}
		}

		/// <summary>
		/// An empty box is recognised by its mask. The compared strings hold one space per digit
		/// position before the mask's point, two for "90.00000" and three for "990.00000". Integer
		/// masks are compared with an empty string.
		/// </summary>
		private bool AreDegreesEmpty()
		{
			if (LatLonFormat == LatLonFormat.DegreesDecimal)
			{
				if (isLat)
				{
					if (maskedTextBox1.Text == "  .")
					{
						return true;
					}
				}
				else
				{
					if (maskedTextBox1.Text == "   .")
					{
						return true;
					}
				}
			}
			else
			{
				if (string.IsNullOrEmpty(maskedTextBox1.Text))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Public, unlike the other emptiness checks. A hidden minutes box counts as empty, and "
		/// ." matches the two positions before the point in "90.000".
		/// </summary>
		public bool AreMinutesEmpty()
		{
			if (LatLonFormat == LatLonFormat.DegreesDecimal)
			{
				return true;
			}

			if (LatLonFormat == LatLonFormat.DegreesMinutesDecimal)
			{
				if (maskedTextBox2.Text == "  .")
				{
					return true;
				}
			}
			else
			{
				if (string.IsNullOrEmpty(maskedTextBox2.Text))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Seconds exist only in DegreesMinutesSeconds; every other format reports them empty.
		/// </summary>
		private bool AreSecondsEmpty()
		{
			if (LatLonFormat == LatLonFormat.DegreesMinutesSeconds)
			{
				if (!string.IsNullOrEmpty(maskedTextBox3.Text))
				{
					return false;
				}
				else
				{
					return true;
				}
			}

			return true;
		}

		/// <summary>
		/// True when every box the current format shows is empty, which lets Validate accept a
		/// blank control.
		/// </summary>
		private bool AreLatLonBoxesEmpty()
		{
			switch (LatLonFormat)
			{
				case LatLonFormat.DegreesDecimal:
					{
						return AreDegreesEmpty();
					}
				case LatLonFormat.DegreesMinutesDecimal:
					{
						return (AreDegreesEmpty() && (AreMinutesEmpty()));
					}
				case LatLonFormat.DegreesMinutesSeconds:
					{
						return (AreDegreesEmpty() && (AreMinutesEmpty()) && AreSecondsEmpty());
					}
				default:
					return false;
			}
		}

		/// <summary>
		/// Sets isNum when the text parses, as a double in DegreesDecimal and as an int otherwise.
		/// Sets isValid when the number is within 0 to 90 for a latitude or 0 to 180 for a
		/// longitude, both ends included. The range starts at 0 because the buttons carry the sign.
		/// </summary>
		private void ValidateDegrees(string deeg, out bool isNum, out bool isValid)
		{
			isNum = false;
			isValid = false;
			double nbr = -1;

			// Blank text, or text that is only the point, fails to parse, so an empty box gives
			// isNum false.
			if (LatLonFormat == LatLonFormat.DegreesDecimal)
			{
				if (!double.TryParse(deeg, out nbr))
				{
					return;
				}
				else
				{
					isNum = true;
				}
			}
			else
			{
				int n = -1;
				if (!int.TryParse(deeg, out n))
				{
					return;
				}

				nbr = n;

				isNum = true;
			}

			if (IsLatitude == true)
			{
				isValid = ((nbr >= 0) && (nbr <= 90));
			}
			else
			{
				isValid = ((nbr >= 0) && (nbr <= 180));
			}

			return;
		}

		/// <summary>
		/// Minutes must be at least 0 and below 60. They parse as a double only in
		/// DegreesMinutesDecimal, so 59.999 passes and 60.000 does not.
		/// </summary>
		private void ValidateMinutes(string min, out bool isNum, out bool isValid)
		{
			isNum = false;
			isValid = false;
			double nbr = -1;

			if (LatLonFormat == LatLonFormat.DegreesMinutesDecimal)
			{
				if (!double.TryParse(min, out nbr))
				{
					return;
				}
				else
				{
					isNum = true;
				}
			}
			else
			{
				int n = -1;
				if (!int.TryParse(min, out n))
				{
					return;
				}

				nbr = n;

				isNum = true;
			}

			isValid = ((nbr >= 0) && (nbr < 60));
			return;
		}

		/// <summary>
		/// Seconds are parsed as integers only and must be within 0 to 59.
		/// </summary>
		private void ValidateSeconds(string sec, out bool isNum, out bool isValid)
		{
			isNum = false;
			isValid = false;
			int nbr = -1;

			if (!int.TryParse(sec, out nbr))
			{
				return;
			}
			else
			{
				isNum = true;
			}

			isValid = ((nbr >= 0) && (nbr < 60));
			return;
		}

		/// <summary>
		/// Combines the boxes into signed decimal degrees. Convert throws on text that does not
		/// parse, so its one caller, ValAndCalcCoordinate, validates the boxes first. Returns
		/// NullValue only for a format outside the three cases.
		/// </summary>
		protected double ConvertLatLonText()
		{
			LatLonFormat format = LatLonFormat;
			switch (format)
			{
				case LatLonFormat.DegreesDecimal:
					{
						double latText = Convert.ToDouble(maskedTextBox1.Text);
						// A latitude is negated when the second button is checked, and a longitude
						// when the first one is. With neither button checked, the value stays
						// positive.
						if ((radioButton2.Checked == true) && (isLat == true))
						{
							latText = -latText;
						}
						if ((radioButton1.Checked == true) && (isLat == false))
						{
							latText = -latText;
						}

						return latText;
					}
				case LatLonFormat.DegreesMinutesDecimal:
					{
						int lat = Convert.ToInt32(maskedTextBox1.Text);
						double min = Convert.ToDouble(maskedTextBox2.Text);
						// Minutes become fractions of a degree: 40 and 30.000 give 40 + 0.5 =
						// 40.5, or -40.5 with the second button checked on a latitude.
						min /= 60;
						double tmp = lat + min;
						if ((radioButton2.Checked == true) && (isLat == true))
						{
							tmp = -tmp;
						}
						if ((radioButton1.Checked == true) && (isLat == false))
						{
							tmp = -tmp;
						}

						return tmp;
					}
				case LatLonFormat.DegreesMinutesSeconds:
					{
						int lat = Convert.ToInt32(maskedTextBox1.Text);
						int min = Convert.ToInt32(maskedTextBox2.Text);
						int sec = Convert.ToInt32(maskedTextBox3.Text);
						// For example, 10, 15 and 36 give 10 + 0.25 + 0.01 = 10.26.
						double min_dec = min / 60.0;
						double sec_dec = sec / 60.0 / 60.0;
						double tmp = lat + sec_dec + min_dec;
						if ((radioButton2.Checked == true) && (isLat == true))
						{
							tmp = -tmp;
						}
						if ((radioButton1.Checked == true) && (isLat == false))
						{
							tmp = -tmp;
						}

						return tmp;
					}
			}

			return NullValue;
		}

		// Write the respective components of latitude or longitude
		// Return true if everything is Ok
		private bool SetLatLonText(double val)
		{
			// Clearing first means an out-of-range value returns with the boxes empty. Every later
			// write to a box runs its TextChanged handler, which recomputes latLon from the boxes
			// and buttons as they stand at that moment.
			Clear();

			double dirVal = val;
			// The sign is kept in dirVal and used only to set the buttons at the end; the boxes
			// show the magnitude.
			val = System.Math.Abs(val);
			
			if (isLat)
			{
				if (Math.Abs(val) > 90)
				{
					return false;
				}
			}
			else
			{
				if (Math.Abs(val) > 180)
				{
					return false;
				}
			}

			// Each box's text comes from a composite format string. Its width is the mask length,
			// and its decimals follow the part of the mask after the point. For example, the
			// latitude mask "90.00000" gives "{0,8:0.00000}", and 5.5 becomes " 5.50000".
			int deegMaskSize = maskedTextBox1.Mask.Length;
			int minMaskSize = maskedTextBox2.Mask.Length;
			int secMaskSize = maskedTextBox3.Mask.Length;

			string[] sparseMask1 = maskedTextBox1.Mask.Split(new string[] {"."}, StringSplitOptions.None);
			string decimalMask1 = "";
			if (sparseMask1.Length == 2)
			{
				decimalMask1 = "." + sparseMask1[1];
			}

			string[] sparseMask2 = maskedTextBox2.Mask.Split(new string[] {"."}, StringSplitOptions.None);
			string decimalMask2 = "";
			if (sparseMask2.Length == 2)
			{
				decimalMask2 = "." + sparseMask2[1];
			}

			string[] sparseMask3 = maskedTextBox3.Mask.Split(new string[] {"."}, StringSplitOptions.None);
			string decimalMask3 = "";
			if (sparseMask3.Length == 2)
			{
				decimalMask3 = "." + sparseMask3[1];
			}

			string regBoxDegS =
				"{0," + deegMaskSize.ToString() +
				":0" + decimalMask1.ToString() +
				"}";

			string regBoxMinS =
				"{0," + minMaskSize.ToString() +
				":00" + decimalMask2.ToString() + 
				"}";

			string regBoxSecS =
				"{0," + secMaskSize.ToString() +
				":00" + decimalMask3.ToString() +
				"}";

			try
			{
				LatLonFormat format = LatLonFormat;
				switch (format)
				{
					case LatLonFormat.DegreesDecimal:
						{
							string lat = string.Format(regBoxDegS, val);
							maskedTextBox1.Text = lat;
							break;
						}
					case LatLonFormat.DegreesMinutesDecimal:
						{
							int deg = (int)Math.Floor(val);
							// Multiplying by 0.6 and then by 100 is the same as multiplying by 60,
							// so 40.5 gives 40 degrees and 30.000 minutes.
							double decMin = (val - deg) * 0.6 / 1.0;
							decMin *= 100;
							string lat1 = string.Format(regBoxDegS, deg);
							maskedTextBox1.Text = lat1;
							string lat2 = string.Format(regBoxMinS, decMin);
							maskedTextBox2.Text = lat2;
							break;
						}
					case LatLonFormat.DegreesMinutesSeconds:

						{
							int deg = (int)Math.Floor(val);
							// Minutes and seconds are each cut down with Math.Floor, not rounded,
							// so any remainder below a second is dropped. For example, 12.5 gives
							// 12 degrees, 30 minutes and 0 seconds.
							double min = (val - deg) * 0.6 / 1.0 * 100;
							int decMin = (int)Math.Floor(min);
							int sec = (int)Math.Floor((min - decMin) * 0.6 / 1.0 * 100);
							string lat1 = string.Format(regBoxDegS, deg);
							maskedTextBox1.Text = lat1;
							string lat2 = string.Format(regBoxMinS, decMin);
							maskedTextBox2.Text = lat2;
							string lat3 = string.Format(regBoxSecS, sec);
							maskedTextBox3.Text = lat3;
							break;
						}
				}
			}
			catch(Exception)
			{
				Clear();
				return false;
			}

			// Both buttons are cleared first, so a value of zero leaves neither checked. The
			// mapping is the inverse of ConvertLatLonText; for example, a negative longitude
			// checks radioButton1. Each change runs a CheckedChanged handler, which adjusts
			// latLon's sign.
			radioButton1.Checked = false;
			radioButton2.Checked = false;

			if ((dirVal > 0) && (isLat == true))
			{
				radioButton1.Checked = true;
				radioButton2.Checked = false;
			}
			else if ((dirVal < 0) && (isLat == true))
			{
				radioButton1.Checked = false;
				radioButton2.Checked = true;
			}
			else if ((dirVal > 0) && (isLat == false))
			{
				radioButton1.Checked = false;
				radioButton2.Checked = true;
			}
			else if ((dirVal < 0) && (isLat == false))
			{
				radioButton1.Checked = true;
				radioButton2.Checked = false;
			}

			return true;
		}

		/// <summary>
		/// Checks the visible boxes in order and stops at the first failure with both outputs
		/// false, leaving latLon unchanged. Otherwise it converts the total and checks its range. A
		/// total within range is stored and always raises LatitudeLongitudeChanged, even when it
		/// equals the old value.
		/// </summary>
		private void ValAndCalcCoordinate(out bool isNum, out bool isValid)
		{
			isNum = false;
			isValid = false;
			double lat;

			LatLonFormat format = LatLonFormat;
			switch (format)
			{
				case LatLonFormat.DegreesDecimal:
					{
						bool isNum1;
						bool isValid1;
						ValidateDegrees(maskedTextBox1.Text, out isNum1, out isValid1);
						if ((isNum1 == false) || (isValid1 == false)) { return; }
					}
					break;
				case LatLonFormat.DegreesMinutesDecimal:
					{
						bool isNum1;
						bool isValid1;
						ValidateDegrees(maskedTextBox1.Text, out isNum1, out isValid1);
						if ((isNum1 == false) || (isValid1 == false)) { return; }
						ValidateMinutes(maskedTextBox2.Text, out isNum1, out isValid1);
						if ((isNum1 == false) || (isValid1 == false)) { return; }
					}
					break;
				case LatLonFormat.DegreesMinutesSeconds:
					{
						bool isNum1;
						bool isValid1;
						ValidateDegrees(maskedTextBox1.Text, out isNum1, out isValid1);
						if ((isNum1 == false) || (isValid1 == false)) { return; }
						ValidateMinutes(maskedTextBox2.Text, out isNum1, out isValid1);
						if ((isNum1 == false) || (isValid1 == false)) { return; }
						ValidateSeconds(maskedTextBox3.Text, out isNum1, out isValid1);
						if ((isNum1 == false) || (isValid1 == false)) { return; }
					}
					break;
			}

			// At this point every box parsed and is within its own range; isValid now only says
			// whether the combined total fits.
			isNum = true;

			lat = ConvertLatLonText();

			if (isLat)
			{
				if (Math.Abs(lat) > 90)
				{
					return;
				}
				latLon = lat;
			}
			else
			{
				if (Math.Abs(lat) > 180)
				{
					return;
				}
				latLon = lat;
			}

			if (LatitudeLongitudeChanged != null)
			{
				LatitudeLongitudeChanged(this, new EventArgs());
			}

			isValid = true;
		}

		private bool MaskedTextBox1Validate()
		{
			bool isNum;
			bool isValid;
			string txt = maskedTextBox1.Text;
			ValidateDegrees(txt, out isNum, out isValid);
			if ((isNum) && (!isValid))
			{

				if (isLat)
				{
					errorProvider1.SetError(maskedTextBox1, Resource.LatLonControlErrorM90);
				}
				else
				{
					errorProvider1.SetError(maskedTextBox1, Resource.LatLonControlErrorM180);
				}
				
				return false;
			}
			errorProvider1.Clear();
			return true;
		}

		private bool MaskedTextBox2Validate()
		{
			if (LatLonFormat == LatLonFormat.DegreesDecimal)
			{
				return true;
			}

			bool isNum;
			bool isValid;
			string txt = maskedTextBox2.Text;
			ValidateMinutes(txt, out isNum, out isValid);
			if ((isNum) && (!isValid))
			{
				errorProvider2.SetError(maskedTextBox2, Resource.LatLonControlErrorM60);
				return false;
			}
			errorProvider2.Clear();
			return true;
		}

		private bool MaskedTextBox3Validate()
		{
			if (LatLonFormat != LatLonFormat.DegreesMinutesSeconds)
			{
				return true;
			}

			bool isNum;
			bool isValid;
			string txt = maskedTextBox3.Text;
			ValidateSeconds(txt, out isNum, out isValid);
			if ((isNum) && (!isValid))
			{
				errorProvider3.SetError(maskedTextBox3, Resource.LatLonControlErrorM60);
				return false;
			}
			errorProvider3.Clear();
			return true;
		}

		#endregion

		#region Windows Events

		/// <summary>
		/// Recomputes on every edit but only clears the summary error; setting errors is left to
		/// Validate. The other two boxes' handlers do the same.
		/// </summary>
		private void maskedTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			bool isNum;
			bool isValid;
			ValAndCalcCoordinate(out isNum, out isValid);
			if (isNum & isValid)
			{
				errorProvider4.Clear();
			}
		}

		private void maskedTextBox2_TextChanged(object sender, System.EventArgs e)
		{
			bool isNum;
			bool isValid;
			ValAndCalcCoordinate(out isNum, out isValid);
			if (isNum & isValid)
			{
				errorProvider4.Clear();
			}
		}

		private void maskedTextBox3_TextChanged(object sender, System.EventArgs e)
		{
			bool isNum;
			bool isValid;
			ValAndCalcCoordinate(out isNum, out isValid);
			if (isNum & isValid)
			{
				errorProvider4.Clear();
			}
		}

		/// <summary>
		/// Moves focus between the boxes while typing. Every branch returns the base result, so
		/// this override consumes no key. keyData carries modifier bits, so keys pressed with
		/// Shift, Ctrl or Alt match none of the digit or arrow tests.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (maskedTextBox1.Focused == true)
			{
				int pos = maskedTextBox1.SelectionStart;
				int posMax = maskedTextBox1.Mask.Length;

				if (((keyData >= Keys.D0) && (keyData <= Keys.D9)) ||
					((keyData >= Keys.NumPad0) && (keyData <= Keys.NumPad9)) ||
					(keyData == Keys.Decimal))
				{
					// A digit typed at the last mask position is passed to the base handler, and
					// then focus moves to the next box. With mask "90", that happens when the
					// caret is at position 1.
					if (pos == (posMax-1))
					{
						bool r = base.ProcessCmdKey(ref msg, keyData);
						maskedTextBox2.Focus();
						return r;
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				// Right arrow at the end of the mask moves to the next box.
				if (keyData == Keys.Right)
				{
					if (pos == posMax)
					{
						maskedTextBox2.Focus();
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				return base.ProcessCmdKey(ref msg, keyData);
			}
			else if (maskedTextBox2.Focused == true)
			{
				int pos = maskedTextBox2.SelectionStart;
				int posMax = maskedTextBox2.Mask.Length;

				if (((keyData >= Keys.D0) && (keyData <= Keys.D9)) ||
					((keyData >= Keys.NumPad0) && (keyData <= Keys.NumPad9)) ||
					(keyData == Keys.Decimal))
				{
					if (pos == (posMax - 1))
					{
						bool r = base.ProcessCmdKey(ref msg, keyData);
						maskedTextBox3.Focus();
						return r;
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				// Backspace or Left at the start of the minutes box goes back to the degrees box.
				if (keyData == Keys.Back)
				{
					if (pos == 0)
					{
						maskedTextBox1.Focus();
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				if (keyData == Keys.Left)
				{
					if (pos == 0)
					{
						maskedTextBox1.Focus();
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				if (keyData == Keys.Right)
				{
					// Right arrow moves to the seconds box only in DegreesMinutesSeconds, the one
					// format that shows that box.
					if ((pos == posMax) && (LatLonFormat == LatLonFormat.DegreesMinutesSeconds))
					{
						maskedTextBox3.Focus();
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				return base.ProcessCmdKey(ref msg, keyData);
			}
			else if (maskedTextBox3.Focused == true)
			{
				int pos = maskedTextBox3.SelectionStart;
				int posMax = maskedTextBox3.Mask.Length;

				if (keyData == Keys.Back)
				{
					if (pos == 0)
					{
						// The caret goes to the end of the minutes text, so further Backspace
						// presses delete from its end.
						maskedTextBox2.Focus();
						maskedTextBox2.Select(maskedTextBox2.Text.Length, 0);
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				if (keyData == Keys.Left)
				{
					if (pos == 0)
					{
						maskedTextBox2.Focus();
						maskedTextBox2.Select(maskedTextBox2.Text.Length, 0);
					}

					return base.ProcessCmdKey(ref msg, keyData);
				}

				return base.ProcessCmdKey(ref msg, keyData);

			}
			else
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		private void LatLonEditBoxControl_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs on any change of the first button's Checked state, whether it became checked or
		/// unchecked. It forces latLon positive for a latitude or negative for a longitude, raising
		/// the event only when the sign actually changes. NullValue is left alone.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			if ((latLon != NullValue) && (isLat == true) && (latLon < 0))
			{
				latLon = Math.Abs(latLon);
				if (LatitudeLongitudeChanged != null)
				{
					LatitudeLongitudeChanged(this, new EventArgs());
				}
			}
			else if ((latLon != NullValue) && (isLat == false) && (latLon > 0))
			{
				latLon = -Math.Abs(latLon);
				if (LatitudeLongitudeChanged != null)
				{
					LatitudeLongitudeChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Mirrors the first handler: negative for a latitude, positive for a longitude.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if ((latLon != NullValue) && (isLat == true) && (latLon > 0))
			{
				latLon = -Math.Abs(latLon);
				if (LatitudeLongitudeChanged != null)
				{
					LatitudeLongitudeChanged(this, new EventArgs());
				}
			}
			else if ((latLon != NullValue) && (isLat == false) && (latLon < 0))
			{
				latLon = Math.Abs(latLon);
				if (LatitudeLongitudeChanged != null)
				{
					LatitudeLongitudeChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Selecting all text on focus or on click lets typing replace the previous entry.
		/// </summary>
		private void maskedTextBox1_Enter(object sender, System.EventArgs e)
		{
			maskedTextBox1.SelectAll();
		}

		private void maskedTextBox1_MouseClick(object sender, MouseEventArgs e)
		{
			maskedTextBox1.SelectAll();
		}

		private void maskedTextBox2_MouseClick(object sender, MouseEventArgs e)
		{
            maskedTextBox2.SelectAll();
		}

		private void maskedTextBox2_Enter(object sender, System.EventArgs e)
		{
            maskedTextBox2.SelectAll();
		}

		private void maskedTextBox3_Enter(object sender, System.EventArgs e)
		{
			maskedTextBox3.SelectAll();
		}

		private void maskedTextBox3_MouseClick(object sender, MouseEventArgs e)
		{
			maskedTextBox3.SelectAll();
		}

		#endregion

		#region Properties

		[DefaultValue(true)]
		public bool IsLatitude
		{
			get { return isLat; }
			// Relabels the buttons and re-masks the boxes, but does not rewrite the boxes from
			// latLon, unlike the LatLonFormat setter.
			set { isLat = value; UpdateControlTypeLatLon(); UpdateFormat(); }
		}

		[DefaultValue(LatLonFormat.DegreesMinutesDecimal)]
		public LatLonFormat LatLonFormat
		{
			get { return format; }
            set 
            {
				format = value; 
				// The value is copied before UpdateFormat because changing the masks can alter the
				// boxes' text and so rerun ValAndCalcCoordinate on it. The copy is then written
				// back in the new layout.
				double d = latLon;
				UpdateFormat();

				if (latLon != NullValue)
				{
					SetLatLonText(d);
				}
			}
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
                // The getter reads only the first box; the setter keeps all three boxes in step
                // and disables the buttons.
                return maskedTextBox1.ReadOnly;
			}

			set
			{
				maskedTextBox1.ReadOnly = value;
				maskedTextBox2.ReadOnly = value;
				maskedTextBox3.ReadOnly = value;
				radioButton1.Enabled = !value;
				radioButton2.Enabled = !value;
			}
		}

		/// <summary>
		/// Setting any label only refreshes the button texts. For a longitude, radioButton1 shows
		/// WesthLabel and radioButton2 shows EasthLabel.
		/// </summary>
		[DefaultValue("N")]
		[Localizable(true)]
		public string NorthLabel
		{
			get
			{
				return sN;
			}

			set
			{
				sN = value;
				UpdateControlTypeLatLon();
			}
		}

		[DefaultValue("S")]
		[Localizable(true)]
		public string SouthLabel
		{
			get
			{
				return sS;
			}

			set
			{
				sS = value;
				UpdateControlTypeLatLon();
			}
		}

		[DefaultValue("E")]
		[Localizable(true)]
		public string EasthLabel
		{
			get
			{
				return sE;
			}

			set
			{
				sE = value;
				UpdateControlTypeLatLon();
			}
		}

		[DefaultValue("W")]
		[Localizable(true)]
		public string WesthLabel
		{
			get
			{
				return sW;
			}

			set
			{
				sW = value;
				UpdateControlTypeLatLon();
			}
		}

		[DefaultValue(NullValue)]
		public double LatitudeLongitude
		{
			get
			{
				return latLon;
			}

			set
			{
				// NullValue is ignored, so a held value cannot be removed through this property;
				// the empty-boxes path in Validate is what resets it.
				if (value == NullValue)
				{
					return;
				}

				latLon = value;

				// latLon is stored first, and the event is raised whether or not SetLatLonText
				// accepted the value. An out-of-range value therefore stays in latLon while the
				// boxes are left empty.
				SetLatLonText(value);

				if (LatitudeLongitudeChanged != null)
				{
					LatitudeLongitudeChanged(this, new EventArgs());
				}
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised when latLon is recomputed from the boxes, when its sign flips, when it is set
		/// through LatitudeLongitude, and when Validate drops it to NullValue.
		/// </summary>
		public event EventHandler LatitudeLongitudeChanged;

		#endregion
	}
}
