/*
 * Makes four toggle-style check boxes behave as a single-choice selector: checking one unchecks
 * the previous choice and styles the new one white on blue in bold, while the others keep the
 * colours and font taken from the third box. Init lazily builds the button list and captures those
 * styles, and SelectedModule, Reset, ToggleModule and UpdateButtons each call it first. The public
 * members only set Checked and Visible; every resulting change comes back through the
 * CheckedChanged handlers into UpdateButtons. LastButton is the shared state naming the box
 * currently styled as selected.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace G5Config.Controls.Flex
{
    /// <summary>
    /// Used on the main form, to allow selection of the current module used by
    /// the meter point configuration screen based on above/below position
    /// </summary>
    public partial class MainFormModuleSelector : UserControl
    {
        /// <summary>
        /// Index order 0 to 3 matches Module1 to Module4; null until Init first runs.
        /// </summary>
        protected List<CheckBox> Buttons;

        /// <summary>
        /// The box currently styled as selected, or null when none is.
        /// </summary>
        private CheckBox LastButton;

        private Color BtnForeColor;
        
        private Color BtnBackColor;

        private Font BoldFont;

        private Font RegularFont;

        public MainFormModuleSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Example: with Module1 current, checking Module3 unchecks Module1, which re-enters here
        /// and returns early because Module3 is checked; control then returns here to restore
        /// Module1's style and make Module3 bold, blue and current.
        /// </summary>
        private void UpdateButtons(CheckBox changed)
        {
            Init();

            if ( changed == null )
            {
                return;
            }

            // Unchecking LastButton below raises this handler while LastButton is still current and
            // another button is checked. Returning here lets the restyle after it run alone.
            if ( changed == LastButton )
            {
                if ( changed.Checked || Buttons.Any( btn => btn.Checked ) )
                {
                    return;
                }

                // Unchecked with nothing else selected: it is no longer the current button.
                changed.Font = RegularFont;
                // Falls through to the else branch below, which restores the normal colours.
                LastButton = null;
            }

            if ( changed.Checked )
            {
                if ( LastButton != null )
                {
                    LastButton.Checked = false;
                    LastButton.ForeColor = BtnForeColor;
                    LastButton.BackColor = BtnBackColor;
                    LastButton.Font = RegularFont;
                }

                changed.ForeColor = Color.White;
                changed.BackColor = Color.Blue;
                changed.Font = BoldFont;
                LastButton = changed;
            }
            else
            {
                // Only colours are reset here; fonts are reset on the paths above and in Reset.
                changed.ForeColor = BtnForeColor;
                changed.BackColor = BtnBackColor;
            }
        }

        /// <summary>
        /// Runs its body once, because Buttons is non-null afterwards; BoldFont is a new Font
        /// derived from the third box's font.
        /// </summary>
        private void Init()
        {
            if ( Buttons == null )
            {
                Buttons = new List<CheckBox>
                {
                    Module1SelectedChk,
                    Module2SelectedChk,
                    Module3SelectedChk,
                    Module4SelectedChk
                };
                BtnBackColor = Module3SelectedChk.BackColor;
                BtnForeColor = Module3SelectedChk.ForeColor;
                BoldFont = new Font(Module3SelectedChk.Font, FontStyle.Bold);
                RegularFont = Module3SelectedChk.Font;
            }
        }

        /// <summary>
        /// Gets/Sets the currently selected module
        /// </summary>
        public int SelectedModule
        {
            get
            {
                Init();

                // With nothing checked, FirstOrDefault gives null and IndexOf(null) gives -1, the
                // same value used for no selection.
                return Buttons?.IndexOf(Buttons?.FirstOrDefault(( btn ) => { return btn.Checked; } )) ?? -1;
            }
            set
            {
                Init();

                // Any negative value clears every box; a value above 3 throws from the list
                // indexer.
                if ( value < 0 )
                {
                    foreach ( CheckBox chk in Buttons )
                    {
                        chk.Checked = false;
                    }

                    return;
                }
                // Checking raises UpdateButtons, which unchecks the previous choice; setting an
                // already checked box raises nothing.
                Buttons[value].Checked = true;
            }
        }

        /// <summary>
        /// LastButton is cleared before unchecking, so each uncheck handler treats its box as
        /// non-current and only restores colours.
        /// </summary>
        public void Reset()
        {
            Init();
            LastButton = null;

            foreach ( CheckBox chk in Buttons )
            {
                chk.Visible = true;
                chk.ForeColor = BtnForeColor;
                chk.BackColor = BtnBackColor;
                chk.Checked = false;
                chk.Font = RegularFont;
            }
        }

        /// <summary>
        /// Showing a module also checks it and so makes it the selection; hiding also unchecks it.
        /// id must be 0 to 3.
        /// </summary>
        public void ToggleModule( int id, bool enable )
        {
            Init();
            Buttons[id].Checked = enable;
            Buttons[id].Visible = enable;
        }

        /// <summary>
        /// All four handlers pass the box that changed to UpdateButtons.
        /// </summary>
        private void Module1SelectedChk_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateButtons((CheckBox)sender);
        }

        private void Module2SelectedChk_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateButtons((CheckBox)sender);
        }

        private void Module3SelectedChk_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateButtons((CheckBox)sender);
        }

        private void Module4SelectedChk_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateButtons((CheckBox)sender);
        }
    }
}
