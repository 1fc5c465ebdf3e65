/*
 * Displays the motherboard serial and part numbers and the part and serial numbers of four modules
 * in one grouped panel. Each string property passes straight through to the Text of one text box
 * built in InitializeComponent, so the control keeps no state of its own. The boxes are set
 * read-only, which blocks typing but not assignment from code, so the owning form fills them
 * through the setters.
 */
using System.Windows.Forms;

namespace G5Config.Controls
{
    public partial class PartNumbers : UserControl
    {
        public PartNumbers()
        {
            // Must run before any property is used, because every accessor dereferences a text box
            // field that stays null until this call creates it.
            InitializeComponent();
        }
        /// <summary>
        /// Reading returns whatever the box currently shows. Assigning null leaves the box empty,
        /// so the getter then returns an empty string rather than null.
        /// </summary>
        public string MotherboardSerialNumber
        {
            get
            {
                return MotherboardSerialNumberBox.Text;
            }
            set
            {
                MotherboardSerialNumberBox.Text = value;
            }
        }

        public string MotherboardPartNumber
        {
            get
            {
                return MotherboardPartNumberBox.Text;
            }
            set
            {
                MotherboardPartNumberBox.Text = value;
            }
        }

        public string Module1PartNumber
        {
            get
            {
                return Module1PartNumberBox.Text;
            }
            set
            {
                Module1PartNumberBox.Text = value;
            }
        }

        public string Module2PartNumber
        {
            get
            {
                return Module2PartNumberBox.Text;
            }
            set
            {
                Module2PartNumberBox.Text = value;
            }
        }

        public string Module3PartNumber
        {
            get
            {
                return Module3PartNumberBox.Text;
            }
            set
            {
                Module3PartNumberBox.Text = value;
            }
        }

        public string Module4PartNumber
        {
            get
            {
                return Module4PartNumberBox.Text;
            }
            set
            {
                Module4PartNumberBox.Text = value;
            }
        }

        /// <summary>
        /// Serial numbers pair with the part numbers by module index, 1 to 4, and each maps to its
        /// own read-only box.
        /// </summary>
        public string Module1SerialNumber
        {
            get
            {
                return Module1SerialNumberBox.Text;
            }
            set
            {
                Module1SerialNumberBox.Text = value;
            }
        }

        public string Module2SerialNumber
        {
            get
            {
                return Module2SerialNumberBox.Text;
            }
            set
            {
                Module2SerialNumberBox.Text = value;
            }
        }

        public string Module3SerialNumber
        {
            get
            {
                return Module3SerialNumberBox.Text;
            }
            set
            {
                Module3SerialNumberBox.Text = value;
            }
        }

        public string Module4SerialNumber
        {
            get
            {
                return Module4SerialNumberBox.Text;
            }
            set
            {
                // Nothing validates or trims the value, so any string is stored and shown exactly
                // as given.
                Module4SerialNumberBox.Text = value;
            }
        }
    }
}
